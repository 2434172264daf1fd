using System;
using System.Windows;
using System.Collections.Generic;
using AlraNix.DTO;
using AlraNix.Enum;
using WelnoRo.DataAccess;
using WelnoRo.ViewModel.Common;

namespace WelnoRo.ViewModel.Common
{
    public class ClerkVM : AVM<ClerkDTO>
    {
        public ClerkVM()
            : base()
        {
            ClerkTypeEnum = new EnumVM<ClerkType>();
            Validation = new DataValidationVM();
            Pin = "000";
            ClerkID = 0;
            ID = 0;
            Name = "New Name";

            ClerkType2 = new EnumVM<ClerkType2>();
            Halo = new EnumVM<Halo>();
            Lalo = new EnumVM<Halo>();

            ConditionClear = new EnumVM<OkNotOk>();
            PlusMinusOne = new EnumVM<OkNotOk>();
            PlusMinusTwo = new EnumVM<OkNotOk>();
            PercentOne = new EnumVM<OkNotOk>();
            PercentTwo = new EnumVM<OkNotOk>();
            Return = new EnumVM<OkNotOk>();
            Void = new EnumVM<OkNotOk>();
            NegativeEntry = new EnumVM<OkNotOk>();
            AllVoid = new EnumVM<OkNotOk>();
            NegativeTotal = new EnumVM<OkNotOk>();
            TaxExemption = new EnumVM<OkNotOk>();
            Po = new EnumVM<OkNotOk>();
            ExtraInvoice = new EnumVM<OkNotOk>();
        }
        public ClerkVM(ClerkDTO pClerk)
            :this()
        {
            SetValues(pClerk);
        }

        //DependencyProperties


        public EnumVM<OkNotOk> ExtraInvoice
        {
            get { return (EnumVM<OkNotOk>)GetValue(ExtraInvoiceProperty); }
            set { SetValue(ExtraInvoiceProperty, value); }
        }

        // Using a DependencyProperty as the backing store for ExtraInvoice.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ExtraInvoiceProperty =
            DependencyProperty.Register("ExtraInvoice", typeof(EnumVM<OkNotOk>), typeof(ClerkVM), new UIPropertyMetadata(null));

        
        public EnumVM<OkNotOk> Po
        {
            get { return (EnumVM<OkNotOk>)GetValue(PoProperty); }
            set { SetValue(PoProperty, value); }
        }

        // Using a DependencyProperty as the backing store for PO.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty PoProperty =
            DependencyProperty.Register("Po", typeof(EnumVM<OkNotOk>), typeof(ClerkVM), new UIPropertyMetadata(null));

        
        public EnumVM<OkNotOk> TaxExemption
        {
            get { return (EnumVM<OkNotOk>)GetValue(TaxExemptionProperty); }
            set { SetValue(TaxExemptionProperty, value); }
        }

        // Using a DependencyProperty as the backing store for TaxExemption.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty TaxExemptionProperty =
            DependencyProperty.Register("TaxExemption", typeof(EnumVM<OkNotOk>), typeof(ClerkVM), new UIPropertyMetadata(null));

        
        public EnumVM<OkNotOk> NegativeTotal
        {
            get { return (EnumVM<OkNotOk>)GetValue(NegativeTotalProperty); }
            set { SetValue(NegativeTotalProperty, value); }
        }

        // Using a DependencyProperty as the backing store for NegativeTotal.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty NegativeTotalProperty =
            DependencyProperty.Register("NegativeTotal", typeof(EnumVM<OkNotOk>), typeof(ClerkVM), new UIPropertyMetadata(null));

        
        public EnumVM<OkNotOk> AllVoid
        {
            get { return (EnumVM<OkNotOk>)GetValue(AllVoidProperty); }
            set { SetValue(AllVoidProperty, value); }
        }

        // Using a DependencyProperty as the backing store for AllVoid.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty AllVoidProperty =
            DependencyProperty.Register("AllVoid", typeof(EnumVM<OkNotOk>), typeof(ClerkVM), new UIPropertyMetadata(null));

        
        public EnumVM<OkNotOk> NegativeEntry
        {
            get { return (EnumVM<OkNotOk>)GetValue(NegativeEntryProperty); }
            set { SetValue(NegativeEntryProperty, value); }
        }

        // Using a DependencyProperty as the backing store for NegativeEntry.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty NegativeEntryProperty =
            DependencyProperty.Register("NegativeEntry", typeof(EnumVM<OkNotOk>), typeof(ClerkVM), new UIPropertyMetadata(null));

        
        public EnumVM<OkNotOk> Void
        {
            get { return (EnumVM<OkNotOk>)GetValue(VoidProperty); }
            set { SetValue(VoidProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Void.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty VoidProperty =
            DependencyProperty.Register("Void", typeof(EnumVM<OkNotOk>), typeof(ClerkVM), new UIPropertyMetadata(null));

        
        public EnumVM<OkNotOk> Return
        {
            get { return (EnumVM<OkNotOk>)GetValue(ReturnProperty); }
            set { SetValue(ReturnProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Return.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ReturnProperty =
            DependencyProperty.Register("Return", typeof(EnumVM<OkNotOk>), typeof(ClerkVM), new UIPropertyMetadata(null));

        public EnumVM<OkNotOk> PercentTwo
        {
            get { return (EnumVM<OkNotOk>)GetValue(PercentTwoProperty); }
            set { SetValue(PercentTwoProperty, value); }
        }

        // Using a DependencyProperty as the backing store for PercentTwo.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty PercentTwoProperty =
            DependencyProperty.Register("PercentTwo", typeof(EnumVM<OkNotOk>), typeof(ClerkVM), new UIPropertyMetadata(null));
        
        public EnumVM<OkNotOk> PercentOne
        {
            get { return (EnumVM<OkNotOk>)GetValue(PercentOneProperty); }
            set { SetValue(PercentOneProperty, value); }
        }

        // Using a DependencyProperty as the backing store for PercentOne.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty PercentOneProperty =
            DependencyProperty.Register("PercentOne", typeof(EnumVM<OkNotOk>), typeof(ClerkVM), new UIPropertyMetadata(null));

        public EnumVM<OkNotOk> PlusMinusTwo
        {
            get { return (EnumVM<OkNotOk>)GetValue(PlusMinusTwoProperty); }
            set { SetValue(PlusMinusTwoProperty, value); }
        }

        // Using a DependencyProperty as the backing store for PlusMinusTwo.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty PlusMinusTwoProperty =
            DependencyProperty.Register("PlusMinusTwo", typeof(EnumVM<OkNotOk>), typeof(ClerkVM), new UIPropertyMetadata(null));

        public EnumVM<OkNotOk> PlusMinusOne
        {
            get { return (EnumVM<OkNotOk>)GetValue(PlusMinusOneProperty); }
            set { SetValue(PlusMinusOneProperty, value); }
        }

        // Using a DependencyProperty as the backing store for PlusMinusOne.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty PlusMinusOneProperty =
            DependencyProperty.Register("PlusMinusOne", typeof(EnumVM<OkNotOk>), typeof(ClerkVM), new UIPropertyMetadata(null));

        public EnumVM<OkNotOk> ConditionClear
        {
            get { return (EnumVM<OkNotOk>)GetValue(ConfitionClearProperty); }
            set { SetValue(ConfitionClearProperty, value); }
        }

        // Using a DependencyProperty as the backing store for ConfitionClear.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ConfitionClearProperty =
            DependencyProperty.Register("ConditionClear", typeof(EnumVM<OkNotOk>), typeof(ClerkVM), new UIPropertyMetadata(null));

        public EnumVM<Halo> Lalo
        {
            get { return (EnumVM<Halo>)GetValue(LaloProperty); }
            set { SetValue(LaloProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Lalo.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty LaloProperty =
            DependencyProperty.Register("Lalo", typeof(EnumVM<Halo>), typeof(ClerkVM), new UIPropertyMetadata(null));

        public EnumVM<Halo> Halo
        {
            get { return (EnumVM<Halo>)GetValue(HaloProperty); }
            set { SetValue(HaloProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Halo.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty HaloProperty =
            DependencyProperty.Register("Halo", typeof(EnumVM<Halo>), typeof(ClerkVM), new UIPropertyMetadata(null));

        public int Rate
        {
            get { return (int)GetValue(RateProperty); }
            set { SetValue(RateProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Rate.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty RateProperty =
            DependencyProperty.Register("Rate", typeof(int), typeof(ClerkVM), new UIPropertyMetadata(0));

        public EnumVM<ClerkType2> ClerkType2
        {
            get { return (EnumVM<ClerkType2>)GetValue(ClerkType2Property); }
            set { SetValue(ClerkType2Property, value); }
        }

        // Using a DependencyProperty as the backing store for ClerkType2.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ClerkType2Property =
            DependencyProperty.Register("ClerkType2", typeof(EnumVM<ClerkType2>), typeof(ClerkVM), new UIPropertyMetadata(null));

        public long ID
        {
            get { return (long)GetValue(IDProperty); }
            set { SetValue(IDProperty, value); }
        }

        // Using a DependencyProperty as the backing store for ID.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IDProperty =
            DependencyProperty.Register("ID", typeof(long), typeof(ClerkVM), new UIPropertyMetadata((long)0));

        private void Validate()
        {
            List<string> messages = DataFacade.Instance.ValidationClerk(ToDataTransferObject());
            Validation.SetMessages(messages);
        }
        public DataValidationVM Validation
        {
            get { return (DataValidationVM)GetValue(ValidationProperty); }
            set { SetValue(ValidationProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Validation.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ValidationProperty =
            DependencyProperty.Register("Validation", typeof(DataValidationVM), typeof(ClerkVM), new UIPropertyMetadata(null));

        public string Pin
        {
            get { return (string)GetValue(PinProperty); }
            set { SetValue(PinProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Pin.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty PinProperty =
            DependencyProperty.Register("Pin", typeof(string), typeof(ClerkVM), new UIPropertyMetadata("",new PropertyChangedCallback(GeneralValidationCallback)));

        #region Standard
        private static void GeneralValidationCallback(DependencyObject pD, DependencyPropertyChangedEventArgs pE)
        {
            ClerkVM Me = pD as ClerkVM;
            if (Me == null)
            {
                return;
            }
            Me.Validate();
        }
        public EnumVM<ClerkType> ClerkTypeEnum
        {
            get { return (EnumVM<ClerkType>)GetValue(ClerkTypeEnumProperty); }
            set { SetValue(ClerkTypeEnumProperty, value); }
        }  
        public static readonly DependencyProperty ClerkTypeEnumProperty =
            DependencyProperty.Register("ClerkTypeEnum", typeof(EnumVM<ClerkType>), typeof(ClerkVM), new UIPropertyMetadata(null));

        public int ClerkID
        {
            get { return (int)GetValue(ClerkIDProperty); }
            set { SetValue(ClerkIDProperty, value); }
        }

        // Using a DependencyProperty as the backing store for ClerkID.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ClerkIDProperty =
            DependencyProperty.Register("ClerkID", typeof(int), typeof(ClerkVM), new UIPropertyMetadata(0));

        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }
        public static readonly DependencyProperty NameProperty =
            DependencyProperty.Register("Name", typeof(string), typeof(ClerkVM), new UIPropertyMetadata("",new PropertyChangedCallback(GeneralValidationCallback)));
        #endregion
        public override  ClerkDTO ToDataTransferObject()
        {
            if (DataTransferObject == null)
            { 
                DataTransferObject = new ClerkDTO(); 
            }
            DataTransferObject.Name = Name;
            DataTransferObject.ID = ID;
            DataTransferObject.ClerkType = ClerkTypeEnum.GetEnum();
            DataTransferObject.ClerkID = ClerkID;
            DataTransferObject.Pin = Pin;

            if (ClerkType2 != null)
            {
                DataTransferObject.ClerkType2 = ClerkType2.GetEnum();
            }
            if (Halo != null)
            {
                DataTransferObject.Halo = Halo.GetEnum();
            }
            if (Lalo != null)
            {
                DataTransferObject.Lalo = Lalo.GetEnum();
            }
            DataTransferObject.Rate = Rate;
            if (ConditionClear != null)
            {
                DataTransferObject.ConditionClear = ConditionClear.GetEnum();
            }
            if (PlusMinusOne != null)
            {
                DataTransferObject.PlusMinusOne = PlusMinusOne.GetEnum();
            }
            if (PlusMinusTwo != null)
            {
                DataTransferObject.PlusMinusTwo = PlusMinusTwo.GetEnum();
            }
            if (PercentOne != null)
            {
                DataTransferObject.PercentOne = PercentOne.GetEnum();
            }
            if (PercentTwo != null)
            {
                DataTransferObject.PercentTwo = PercentTwo.GetEnum();
            }
            if (Return != null)
            {
                DataTransferObject.Return = Return.GetEnum();
            }
            if (Void != null)
            {
                DataTransferObject.Void = Void.GetEnum();
            }
            if (AllVoid != null)
            {
                DataTransferObject.AllVoid = AllVoid.GetEnum();
            }
            if (NegativeEntry != null)
            {
                DataTransferObject.NegativeEntry = NegativeEntry.GetEnum();
            }
            if (NegativeTotal != null)
            {
                DataTransferObject.NegativeTotal = NegativeTotal.GetEnum();
            }
            if (TaxExemption != null)
            {
                DataTransferObject.TaxExemption = TaxExemption.GetEnum();
            }
            if (Po != null)
            {
                DataTransferObject.Po = Po.GetEnum();
            }
            if (ExtraInvoice != null)
            {
                DataTransferObject.ExtraInvoice = ExtraInvoice.GetEnum();
            }
            return DataTransferObject;
        }
        protected sealed override void SetValues(ClerkDTO pClerk)
        {
            Pin = pClerk.Pin;
            ID = pClerk.ID;
            ClerkTypeEnum.SelectValue(pClerk.ClerkType);
            ClerkID = pClerk.ClerkID;
            Name = pClerk.Name;


            ClerkType2.SelectValue(pClerk.ClerkType2);
            Halo.SelectValue(pClerk.Halo);
            Lalo.SelectValue(pClerk.Lalo);
            Rate = pClerk.Rate;
            ConditionClear.SelectValue(pClerk.ConditionClear);
            PlusMinusOne.SelectValue(pClerk.PlusMinusOne);
            PlusMinusTwo.SelectValue(pClerk.PlusMinusTwo);
            PercentOne.SelectValue(pClerk.PercentOne);
            PercentTwo.SelectValue(pClerk.PercentTwo);
            Return.SelectValue(pClerk.Return);
            Void.SelectValue(pClerk.Void);
            NegativeEntry.SelectValue(pClerk.NegativeEntry);
            AllVoid.SelectValue(pClerk.AllVoid);
            NegativeTotal.SelectValue(pClerk.NegativeTotal);
            TaxExemption.SelectValue(pClerk.TaxExemption);
            Po.SelectValue(pClerk.Po);
            ExtraInvoice.SelectValue(pClerk.ExtraInvoice);
            this.DataTransferObject = pClerk;
            this.OriginalDataTransferObject = new ClerkDTO(pClerk);
        
        }
    }
}
