using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using AlraNix.Enum;

namespace AlraNix.DTO
{
    public class PluDTO : IEquatable<PluDTO>, ICloneable
    {
        #region  ctor
        public PluDTO()
        { }
        public PluDTO(PluDTO pPluDTO)
        {
            PluID = pPluDTO.PluID;
            DepartmentID = pPluDTO.DepartmentID;
            Name = pPluDTO.Name;
            Price = pPluDTO.Price;
            ID = pPluDTO.ID;
            PositiveNegativeAsInt = pPluDTO.PositiveNegativeAsInt;
            CondimentGroupID = pPluDTO.CondimentGroupID;
            PreparationTwoGroupID = pPluDTO.PreparationTwoGroupID;
            PreparationOneGroupID = pPluDTO.PreparationOneGroupID;
            LinkPlu1TableNumber = pPluDTO.LinkPlu1TableNumber;
            LinkPlu2TableNumber = pPluDTO.LinkPlu2TableNumber;
            LinkPlu3TableNumber = pPluDTO.LinkPlu3TableNumber;
            TicketCount = pPluDTO.TicketCount;
            PluTypeAsInt = pPluDTO.PluTypeAsInt;
            UnitWeight = pPluDTO.UnitWeight;
            TareTableNumber = pPluDTO.TareTableNumber;
            Tare2CompulsoryAsInt = pPluDTO.Tare2CompulsoryAsInt;
            ScaleAsInt = pPluDTO.ScaleAsInt;
            LaloAsInt = pPluDTO.LaloAsInt;
            HaloAsInt = pPluDTO.HaloAsInt;
            OutputLocationAsInt = pPluDTO.OutputLocationAsInt;
            OrderCount = pPluDTO.OrderCount;
            OrderRecAsInt = pPluDTO.OrderRecAsInt;
            PluGroupID = pPluDTO.PluGroupID;
            TakeOutTaxID = pPluDTO.TakeOutTaxID;
            TaxID = pPluDTO.TaxID;
            Price2 = pPluDTO.Price2;
            Price3 = pPluDTO.Price3;
            OpenPresetAsInt = pPluDTO.OpenPresetAsInt;
        }
        public PluDTO(PluDTO pPluDTO, ECRPLUConfigurationDTO pOwner)
            : this(pPluDTO)
        {
            BelongsToConfiguration = pOwner;
            BelongsToConfigurationID = pOwner.ID;
        }
        #endregion
        #region  properties
        //
        // Constraint light 
        //
        // 0 Off
        // 1 On
        //
        public int PositiveNegativeAsInt { get; set; }
        public PositiveNegative PositiveNegative
        {
            get { return ((PositiveNegative)PositiveNegativeAsInt); }
            set { PositiveNegativeAsInt = (int)value; }
        }
        //
        // Table number referenced to record the condiment 
        // group for those PLUs to be linked with condiment 
        // group PLU(s) 
        // 
        // 1-99, 0=Skip
        //
        public int CondimentGroupID { get; set; }
        //
        // Table number referenced to record the condiment 
        // 2 preparation group for those PLUs to be linked 
        // with condiment group PLU(s) 
        //
        // 1-99, 0=Skip
        //
        public int PreparationTwoGroupID { get; set; }
        //
        // Table number referenced to record the condiment 
        // 1 preparation group for those PLUs to be linked 
        // with condiment group PLU(s) 
        //
        // 1-99, 0=Skip
        //
        public int PreparationOneGroupID { get; set; }
        //
        // Table number referenced to record the linking 
        // PLU No.1 which interlocks to execute the special 
        // PLU 1 registration 
        //
        // 1-99, 0=Skip
        //
        public int LinkPlu1TableNumber { get; set; }
        //
        // Same as above 
        //
        // 1-99, 0=Skip
        //
        public int LinkPlu2TableNumber { get; set; }
        //
        // Same as above 
        //
        // 1-99, 0=Skip
        //
        public int LinkPlu3TableNumber { get; set; }
        //
        // Tickets printed at order period (kitchen 
        // printer) 
        //
        // 0-3
        //
        public int TicketCount { get; set; }
        //
        // P-LU Type 
        //
        // P-LU, Rang Set or Grouped slave
        //
        public int PluTypeAsInt { get; set; }
        public PLUType PLUType
        {
            get { return ((PLUType)PluTypeAsInt); }
            set { PluTypeAsInt = (int)value; }
        }
        //
        // Unit weight 
        //
        public int UnitWeight { get; set; }
        //
        // Table No. which record the tare data 
        //
        // 1-99, 0=skip
        //
        public int TareTableNumber { get; set; }
        //
        // Extra Tare Set by PLU compulsory/optional 
        //
        public int Tare2CompulsoryAsInt { get; set; }
        public Compulsory Tare2Compulsory
        {
            get { return ((Compulsory)Tare2CompulsoryAsInt); }
            set { Tare2CompulsoryAsInt = (int)value; }
        }
        //
        //Enable scales for this PLU
        //
        // 0/1
        //
        public int ScaleAsInt { get; set; }
        public ActiveInactive Scale
        {
            get { return ((ActiveInactive)ScaleAsInt); }
            set { ScaleAsInt = (int)value; }
        }
        //
        // Latching PLU / Halo-Periphery
        //
        // Latching or Halo-Periphery
        //
        public int LaloAsInt { get; set; }
        public Halo Lalo
        {
            get { return ((Halo)LaloAsInt); }
            set { LaloAsInt = (int)value; }
        }

        //
        // halo-periphery
        //
        public int HaloAsInt { get; set; }
        public Halo Halo
        {
            get { return ((Halo)HaloAsInt); }
            set { HaloAsInt = (int)value; }
        }
        //
        // Order out location 
        //
        public int OutputLocationAsInt { get; set; }
        public OutputLocation OrderOut
        {
            get { return ((OutputLocation)OutputLocationAsInt); }
            set { OutputLocationAsInt = (int)value; }
        }
        //
        // Order Counter for multiple coast/segmentation 
        // counts 
        // 
        // 0
        //
        public int OrderCount { get; set; }
        //
        // Order registration allow 
        //
        // 0/1
        //
        public int OrderRecAsInt { get; set; }
        public OrderRec OrderRec
        {
            get { return ((OrderRec)OrderRecAsInt); }
            set { OrderRecAsInt = (int)value; }
        }
        //
        // PLU Group No. 
        //
        // 0-9
        //
        public int PluGroupID { get; set; }
        //
        // Take out Tax No. 
        //
        public int TakeOutTaxID { get; set; }
        //
        // Tax Status 
        //
        // Tax0~15
        //
        public int TaxID { get; set; }
        //
        // PLU Price 2 
        // 
        public int Price2 { get; set; }
        //
        // PLU Price 3 
        // 
        public int Price3 { get; set; }
        //
        // Open clerk setting 
        //
        // No setting/TILL clerk is preset/TILL clerk is cancel
        // and OPEN accepted
        //
        public int OpenPresetAsInt { get; set; }
        public OpenPreset OpenPreset
        {
            get { return ((OpenPreset)OpenPresetAsInt); }
            set { OpenPresetAsInt = (int)value; }
        }
        [Key]
        public long ID { get; set; }
        //
        //PLU No.
        //
        public int PluID { get; set; }
        //
        //PLU Name.
        //
        public string Name { get; set; }
        //
        //PLU Price.
        //
        //0.00
        //
        public int Price { get; set; }
        //
        // Dept setting
        //
        // 1-99
        //
        public int DepartmentID { get; set; }
        //
        // Foreign Key to PLU configuration
        //
        [ForeignKey("BelongsToConfiguration")]
        public long BelongsToConfigurationID { get; set; }
        public ECRPLUConfigurationDTO BelongsToConfiguration { get; set; }
        #endregion  

        #region  equality
        public override bool Equals(object pObj)
        {
            return Equals(pObj as PluDTO);
        }

        public object Clone()
        {
            return new PluDTO(this) { BelongsToConfiguration = BelongsToConfiguration, BelongsToConfigurationID = BelongsToConfigurationID };
        }

        public bool Equals(PluDTO pOther)
        {
            if (pOther == null) { return false; }
            if (DepartmentID != pOther.DepartmentID) { return false; }
            if (ID != pOther.ID) { return false; }
            if (Name != pOther.Name) { return false; }
            if (PluID != pOther.PluID) { return false; }
            if (Price != pOther.Price) { return false; }
            return true;
        }
        #endregion
    }
}
