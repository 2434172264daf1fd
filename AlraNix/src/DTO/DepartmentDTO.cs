/*
 * Holds a department row in the Department table: an ID, name, price, tax IDs, group and a set of
 * enum-typed settings saved as integer columns. The copy constructor copies each scalar setting
 * but not the link to its configuration. Equality compares every scalar setting, so any changed
 * field makes two departments unequal.
 */
using AlraNix.Enum;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AlraNix.DTO
{
    [Table("Department")]
    public class DepartmentDTO : IEquatable<DepartmentDTO>
    {
        public DepartmentDTO()
        {
        }
        /// <summary>
        /// BelongsToConfigurationID and BelongsToConfiguration are not copied, so the copy starts
        /// with ID 0 and a null configuration.
        /// </summary>
        public DepartmentDTO(DepartmentDTO pOther)
        {
            this.DepartmentID = pOther.DepartmentID;
            this.Name = pOther.Name;
            this.NormalSingle = pOther.NormalSingle;
            this.PositiveNegative = pOther.PositiveNegative;
            this.TaxID = pOther.TaxID;
            this.Price = pOther.Price;
            this.ID = pOther.ID;
            this.Hash = pOther.Hash;
            this.DepartmentGroupID = pOther.DepartmentGroupID;
            this.TakeOutTaxID = pOther.TakeOutTaxID;
            this.Halo = pOther.Halo;
            this.Lalo = pOther.Lalo;
        }

        /// <summary>
        /// ActiveInactive uses Active = 1 and Inactive = 0, so a new department reads Hash as
        /// Inactive.
        /// </summary>
        public Int32 HashAsInt { get; set; }
        public ActiveInactive Hash
        {
            get { return (ActiveInactive)HashAsInt; }
            set { HashAsInt = (Int32)value; }
        }
        public Int32 DepartmentGroupID { get; set; }
        public Int32 TakeOutTaxID { get; set; }
        public Int32 HaloAsInt { get; set; }
        /// <summary>
        /// Backed by HaloAsInt, e.g. 2 reads back as TwoDigits.
        /// </summary>
        public Halo Halo
        {
            get { return (Halo)HaloAsInt; }
            set { HaloAsInt = (Int32)value; }
        }
        public Int32 LaloAsInt { get; set; }
        public Halo Lalo
        {
            get { return (Halo)LaloAsInt; }
            set { LaloAsInt = (Int32)value; }
        }
        [Key]
        public Int64 ID { get; set; }
        public Int32 DepartmentID { get; set; }
        public String Name { get; set; }
        public Int32 NormalSingleAsInt { get; set; }
        [NotMapped]
        public NormalSingle NormalSingle
        {
            get { return (NormalSingle)NormalSingleAsInt; }
            set { NormalSingleAsInt = (Int32)value; }
        }
        public Int32 PositiveNegativeAsInt { get; set; }
        [NotMapped]
        public PositiveNegative PositiveNegative
        {
            get { return (PositiveNegative)PositiveNegativeAsInt; }
            set { PositiveNegativeAsInt = (Int32)value; }
        }
        public Int32 TaxID { get; set; }
        public Int32 Price { get; set; }
        public Int64 BelongsToConfigurationID { get; set; }
        /// <summary>
        /// Ties this navigation property to the BelongsToConfigurationID column.
        /// </summary>
        [ForeignKey("BelongsToConfigurationID")]
        public ECRDepartmentConfigurationDTO BelongsToConfiguration { get; set; }

        /// <summary>
        /// A null argument or one that is not a department becomes null through the as cast, and
        /// the typed overload then returns false.
        /// </summary>
        public override bool Equals(object pObj)
        {
            return this.Equals(pObj as DepartmentDTO);
        }
        /// <summary>
        /// Checks every scalar property except BelongsToConfigurationID and returns false at the
        /// first mismatch.
        /// </summary>
        public bool Equals(DepartmentDTO pOther)
        {
            if (pOther == null)
                return false;
            if (Name != pOther.Name)
                return false;
            if (ID != pOther.ID)
                return false;
            if (NormalSingle != pOther.NormalSingle)
                return false;
            if (PositiveNegative != pOther.PositiveNegative)
                return false;
            if (Price != pOther.Price)
                return false;
            if (Hash != pOther.Hash)
                return false;
            if (DepartmentGroupID != pOther.DepartmentGroupID)
                return false;
            if (TakeOutTaxID != pOther.TakeOutTaxID)
                return false;
            if (Halo != pOther.Halo)
                return false;
            if (Lalo != pOther.Lalo)
                return false;
            if (DepartmentID != pOther.DepartmentID)
                return false;
            if (TaxID != pOther.TaxID)
                return false;
            return true;
        }
    }
}
