/*
 * Describes one foreign currency with its rate and decimal-point settings, mapped as an Entity
 * Framework complex type. It supports copying and field-by-field value comparison.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AlraNix.DTO
{
    [ComplexType]
    public class ForeignCurrencyDTO : IEquatable<ForeignCurrencyDTO>
    {
        #region  ctor
        public ForeignCurrencyDTO()
        { }
        /// <summary>
        /// Copies the five currency values; ID keeps its default.
        /// </summary>
        public ForeignCurrencyDTO(ForeignCurrencyDTO pOther)
        {
            ForeignCurrencyID = pOther.ForeignCurrencyID;
            Name = pOther.Name;
            Rate = pOther.Rate;
            DecimalPointCurrency = pOther.DecimalPointCurrency;
            DecimalPointReturn = pOther.DecimalPointReturn;
        }
        #endregion
        #region  required
        [Key]
        public long ID { get; set; }
        public int ForeignCurrencyID { get; set; }
        public string Name { get; set; }
        public int Rate { get; set; }
        public int DecimalPointReturn { get; set; }
        public int DecimalPointCurrency { get; set; }
        #endregion
        #region  equals
        /// <summary>
        /// All six fields, ID included, must match; the order of the checks only decides which
        /// difference returns first. pOther must not be null, since its properties are read
        /// directly.
        /// </summary>
        public bool Equals(ForeignCurrencyDTO pOther)
        {
            if (Name != pOther.Name) { return false; }
            if (DecimalPointCurrency != pOther.DecimalPointCurrency) { return false; }
            if (DecimalPointReturn != pOther.DecimalPointReturn) { return false; }
            if (ForeignCurrencyID != pOther.ForeignCurrencyID) { return false; }
            if (ID != pOther.ID) { return false; }
            if (Rate != pOther.Rate) { return false; }
            return true;
        }
        #endregion
    }
}
