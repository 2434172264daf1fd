/*
 * Describes one tax rate as a tax ID and a rate, mapped as an Entity Framework complex type that
 * supports copying and value comparison.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;

namespace AlraNix.DTO
{
    [ComplexType]
    public class TaxRateDTO : IEquatable<TaxRateDTO>
    {
        #region ctor

        public TaxRateDTO()
        { }
        /// <summary>
        /// Copies all three values, ID included.
        /// </summary>
        public TaxRateDTO(TaxRateDTO pOther)
        {
            TaxID = pOther.TaxID;
            Rate = pOther.Rate;
            ID = pOther.ID;
        }
        #endregion

        #region  required
        [Key]
        public long ID { get; set; }
        public int TaxID { get; set; }
        /// <summary>
        /// value between 0-9999, shows only 2 decimal points in the ui
        /// </summary>
        public int Rate { get; set; }
        #endregion

        #region  equality

        /// <summary>
        /// Equal only when TaxID, Rate and ID all match; Rate is compared as the stored integer,
        /// for example 1900 for a rate displayed as 19.00. pOther must not be null.
        /// </summary>
        public bool Equals(TaxRateDTO pOther)
        {
            if (TaxID != pOther.TaxID) { return false; }
            if (Rate != pOther.Rate) { return false; }
            if (ID != pOther.ID) { return false; }
            return true;
        }
        #endregion
    }
}
