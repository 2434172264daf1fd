/*
 * Holds a range bounded by two hexadecimal strings as an Entity Framework complex type; the values
 * are kept as text and are not parsed here.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace AlraNix.DTO
{
    [ComplexType]
    public class PRangeDTO
    {
        #region  ctor
        public PRangeDTO() { }
        public PRangeDTO(PRangeDTO pPRange)
        {
            HexFrom = pPRange.HexFrom;
            HexUntil = pPRange.HexUntil;
        }
        #endregion

        #region  properties
        public string HexFrom { get; set; }
        public string HexUntil { get; set; }
        #endregion
        public override string ToString()
        {
            return HexFrom + " - " + HexUntil;
        }
    }
}
