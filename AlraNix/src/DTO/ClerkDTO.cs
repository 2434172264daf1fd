/*
 * Holds a clerk row in the Clerk table: identity fields, a PIN, a rate and a set of permission
 * flags. Each flag is saved as an integer column and read back through an unmapped enum property
 * that casts in both directions. The copy constructor copies scalar values and the foreign key ID.
 * The two-argument constructor also attaches the configuration object, and Clone uses it so a
 * clone points at the same configuration instance. Equality covers only identity, name, type and
 * PIN.
 */
using AlraNix.Enum;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AlraNix.DTO
{
    [Table("Clerk")]
    public class ClerkDTO : ICloneable, IEquatable<ClerkDTO>
    {
        public ClerkDTO()
        {
        }
        /// <summary>
        /// Copies every scalar, including BelongsToConfigurationID, but leaves the
        /// BelongsToConfiguration navigation property null.
        /// </summary>
        public ClerkDTO(ClerkDTO pClerkDTO)
        {
            this.ClerkID = pClerkDTO.ClerkID;
            this.Name = pClerkDTO.Name;
            this.ClerkType = pClerkDTO.ClerkType;
            this.Pin = pClerkDTO.Pin;
            ID = pClerkDTO.ID;
            this.Rate = pClerkDTO.Rate;
            this.Halo = pClerkDTO.Halo;
            this.Lalo = pClerkDTO.Lalo;
            this.PlusMinusOne = pClerkDTO.PlusMinusOne;
            this.PlusMinusTwo = pClerkDTO.PlusMinusTwo;
            this.ConditionClear = pClerkDTO.ConditionClear;
            this.Void = pClerkDTO.Void;
            this.Return = pClerkDTO.Return;
            this.PercentOne = pClerkDTO.PercentOne;
            this.PercentTwo = pClerkDTO.PercentTwo;
            this.ClerkType2 = pClerkDTO.ClerkType2;
            this.NegativeEntry = pClerkDTO.NegativeEntry;
            this.TaxExemption = pClerkDTO.TaxExemption;
            this.Po = pClerkDTO.Po;
            this.ExtraInvoice = pClerkDTO.ExtraInvoice;
            this.AllVoid = pClerkDTO.AllVoid;
            this.NegativeTotal = pClerkDTO.NegativeTotal;
            this.BelongsToConfigurationID = pClerkDTO.BelongsToConfigurationID;
        }
        /// <summary>
        /// Runs the scalar copy first, then attaches the configuration object as given, without
        /// copying it.
        /// </summary>
        public ClerkDTO(ClerkDTO pClerkDTO, ECRClerkConfigurationDTO pBelongsToConfiguration)
            : this(pClerkDTO)
        {
            this.BelongsToConfiguration = pBelongsToConfiguration;
        }
        /// <summary>
        /// Each XxxAsInt/Xxx pair below follows the same pattern: the integer is the saved value
        /// and the enum is a cast view of it. Because OkNotOk.Ok is 0, a new clerk reads every such
        /// flag as Ok.
        /// </summary>
        public Int32 NegativeTotalAsInt { get; set; }
        [NotMapped]
        public OkNotOk NegativeTotal
        {
            get { return (OkNotOk)NegativeTotalAsInt; }
            set { NegativeTotalAsInt = (Int32)value; }
        }
        public Int32 AllVoidAsInt { get; set; }
        [NotMapped]
        public OkNotOk AllVoid
        {
            get { return (OkNotOk)AllVoidAsInt; }
            set { AllVoidAsInt = (Int32)value; }
        }

        public Int32 ExtraInvoiceAsInt { get; set; }
        [NotMapped]
        public OkNotOk ExtraInvoice
        {
            get { return (OkNotOk)ExtraInvoiceAsInt; }
            set { ExtraInvoiceAsInt = (Int32)value; }
        }
        public Int32 PoAsInt { get; set; }
        [NotMapped]
        public OkNotOk Po
        {
            get { return (OkNotOk)PoAsInt; }
            set { PoAsInt = (Int32)value; }
        }
        public Int32 TaxExemptionAsInt { get; set; }
        [NotMapped]
        public OkNotOk TaxExemption
        {
            get { return (OkNotOk)TaxExemptionAsInt; }
            set { TaxExemptionAsInt = (Int32)value; }
        }
        public Int32 NegativeEntryAsInt { get; set; }
        [NotMapped]
        public OkNotOk NegativeEntry
        {
            get { return (OkNotOk)NegativeEntryAsInt; }
            set { NegativeEntryAsInt = (Int32)value; }
        }
        public Int32 VoidAsInt { get; set; }
        [NotMapped]
        public OkNotOk Void
        {
            get { return (OkNotOk)VoidAsInt; }
            set { VoidAsInt = (Int32)value; }
        }
        public Int32 ReturnAsInt { get; set; }
        [NotMapped]
        public OkNotOk Return
        {
            get { return (OkNotOk)ReturnAsInt; }
            set { ReturnAsInt = (Int32)value; }
        } 
        public Int32 PercentOneAsInt { get; set; }
        [NotMapped]
        public OkNotOk PercentOne
        {
            get { return (OkNotOk)PercentOneAsInt; }
            set { PercentOneAsInt = (Int32)value; }
        }
        public Int32 PercentTwoAsInt { get; set; }
        [NotMapped]
        public OkNotOk PercentTwo
        {
            get { return (OkNotOk)PercentTwoAsInt; }
            set { PercentTwoAsInt = (Int32)value; }
        }
        public Int32 PlusMinusTwoAsInt { get; set; }
        [NotMapped]
        public OkNotOk PlusMinusTwo
        {
            get { return (OkNotOk)PlusMinusTwoAsInt; }
            set { PlusMinusTwoAsInt = (Int32)value; }
        }
        public Int32 PlusMinusOneAsInt { get; set; }
        [NotMapped]
        public OkNotOk PlusMinusOne
        {
            get { return (OkNotOk)PlusMinusOneAsInt; }
            set { PlusMinusOneAsInt = (Int32)value; }
        }
        public Int32 ConditionClearAsInt { get; set; }
        [NotMapped]
        public OkNotOk ConditionClear
        {
            get { return (OkNotOk)ConditionClearAsInt; }
            set { ConditionClearAsInt = (Int32)value; }
        }
        /// <summary>
        /// Lalo uses the Halo enum too, e.g. 3 reads back as ThreeDigits. A value outside 0 to 7
        /// still casts without error and comes back as an unnamed enum value.
        /// </summary>
        public Int32 LaloAsInt { get; set; }
        [NotMapped]
        public Halo Lalo
        {
            get { return (Halo)LaloAsInt; }
            set { LaloAsInt = (Int32)value; }
        }
        /// <summary>
        /// The column name is spelled HaloAsint, unlike the AsInt spelling used by the other
        /// backing properties.
        /// </summary>
        public Int32 HaloAsint { get; set; }
        [NotMapped]
        public Halo Halo
        {
            get { return (Halo)HaloAsint; }
            set { HaloAsint = (Int32)value; }
        }
        public Int32 Rate { get; set; }
        public Int64 ID { get; set; }
        public Int32 ClerkID { get; set; }
        public String Name { get; set; }
        /// <summary>
        /// 0 reads as Normal and 1 as Training.
        /// </summary>
        public Int32 ClerkTypeAsInt { get; set; }
        [NotMapped]
        public ClerkType ClerkType
        {
            get
            {
                return (ClerkType)ClerkTypeAsInt;
            }
            set
            {
                ClerkTypeAsInt = (Int32)value;
            }
        }
        /// <summary>
        /// Numbered differently from ClerkType: here Supervisor is 1 and Training is 2, so the same
        /// integer means different things in the two columns.
        /// </summary>
        public Int32 ClerkType2AsInt { get; set; }
        public ClerkType2 ClerkType2
        {
            get { return (ClerkType2)ClerkType2AsInt; }
            set { ClerkType2AsInt = (Int32)value; }
        }
        public String Pin { get; set; }

        /// <summary>
        /// Ties this navigation property to the BelongsToConfigurationID column.
        /// </summary>
        [ForeignKey("BelongsToConfigurationID")]
        public ECRClerkConfigurationDTO BelongsToConfiguration { get; set; }
        public Int64 BelongsToConfigurationID { get; set; }
        /// <summary>
        /// A null argument or one that is not a clerk becomes null through the as cast, and the
        /// typed overload then returns false.
        /// </summary>
        public override bool Equals(object pObj)
        {
            ClerkDTO rOther = pObj as ClerkDTO;
            return this.Equals(rOther);
        }

        /// <summary>
        /// Compares only ID, ClerkID, Name, ClerkType and Pin. Rate, ClerkType2 and every
        /// permission flag are ignored, so two clerks that differ only in flags count as equal.
        /// </summary>
        public bool Equals(ClerkDTO pOther)
        {
            if (pOther == null)
                return false;
            if (this.ID != pOther.ID)
                return false;
            if (ClerkID != pOther.ClerkID)
                return false;
            if (Name != pOther.Name)
                return false;
            if (ClerkType != pOther.ClerkType)
                return false;
            if (Pin != pOther.Pin)
                return false;
            return true;
        }
        /// <summary>
        /// Returns the text of a number from GetHashCode, not the clerk's name.
        /// </summary>
        public override string ToString()
        {
            return GetHashCode().ToString();
        }
        /// <summary>
        /// Passes its own configuration reference, so the clone shares that configuration object.
        /// </summary>
        public object Clone()
        {
            return new ClerkDTO(this, this.BelongsToConfiguration);

        }
    }
}
