/*
 * A system template (or the register's current system configuration). Option values are EnumVMs;
 * texts, passwords, payment names, charges and discounts are validated through DataFacade on every
 * change and share one DataValidationVM; tax rates and foreign currencies validate themselves.
 */
using System.Collections.Generic;
using System.Windows;
using AlraNix.DTO;
using AlraNix.Enum;
using WelnoRo.DataAccess;

namespace WelnoRo.ViewModel.Common
{
    /// <summary>
    /// Holds one system configuration as three kinds of members: EnumVM option pickers, validated
    /// text and number dependency properties, and nested tax rate and foreign currency view models.
    /// Loading goes through SetValues and saving through ToDataTransferObject, which writes every
    /// member back into the DTO held since loading.
    /// </summary>
    public class ECRSystemConfigurationVM : ATemplateVM<ECRSystemConfigurationDTO>
    {
        #region Constructor
        /// <summary>
        /// The only constructor, and it needs a DTO, since SetValues reads every value from it.
        /// Everything SetValues touches is created first: Validation, because the setters it calls
        /// trigger Validate, and the forty-seven EnumVMs, because SetValues calls SelectValue on
        /// each one.
        /// </summary>
        public ECRSystemConfigurationVM(ECRSystemConfigurationDTO pConfiguration)
            : base()
        {
            // Must come first: the first string or number that SetValues changes runs Validate,
            // which ends in Validation.SetMessages on this object.
            Validation = new DataValidationVM();
            // Here and for several other options, the property and the enum type share a name; as
            // a type argument the name can only mean the enum type. Each EnumVM starts with no
            // arguments and gets its selection later in SetValues.
            DateFormat = new EnumVM<DateFormat>();
            TimeFormat = new EnumVM<TimeFormat>();
            JournalActivity = new EnumVM<JournalActivity>();
            ElectronicJournalInputMode = new EnumVM<ElectronicJournalInputMode>();
            WarningBeepFullElectronicJournalAtEnd = new EnumVM<ActiveInactive>();
            WarningBeepFullElectronicJournalAtStart = new EnumVM<ActiveInactive>();
            ClerkSystemActivity = new EnumVM<ActiveInactive>();
            ClerkSecurityCodeCompulsory = new EnumVM<Compulsory>();
            ClerkLoginEachTransaction = new EnumVM<Compulsory>();
            ZeroPriceRegistration = new EnumVM<ActiveInactive>();
            ForeignCurrencyCalculationMode = new EnumVM<CalculationMode>();
            MultipleReceiptActivity = new EnumVM<ActiveInactive>();
            OpenOnNoSale = new EnumVM<ActiveInactive>();
            ZeroSkipOnZ1Z2Report = new EnumVM<ActiveInactive>();
            PrinterFontSize = new EnumVM<FontSize>();
            ElectronicJournalPrintMode = new EnumVM<NormalCompressed>();
            DecimalPointPosition = new EnumVM<DecimalPointPosition>();
            TaxCalculationMode = new EnumVM<TaxCalculationMode>();
            FractionRoundingMode = new EnumVM<FractionRoundingMode>();
            EuropeanRoundingMode = new EnumVM<EuropeanRoundingMode>();
            LineDistanceMode = new EnumVM<LineDistanceMode>();
            Language = new EnumVM<Language>();
            MemorySharing = new EnumVM<MemorySharing>();
            PowerSaveMode = new EnumVM<PowerSaveMode>();
            DatePrintActivity = new EnumVM<ActiveInactive>();
            TimePrintActivity = new EnumVM<ActiveInactive>();
            SubtotalWhenSubtotalPressed = new EnumVM<ActiveInactive>();
            TaxSymbolOfRideHandSideOfAmount = new EnumVM<ActiveInactive>();
            TaxDetailsPrintPosition = new EnumVM<PrintPosition>();
            TaxAmountSplitPerRatePrintActivity = new EnumVM<ActiveInactive>();
            TotalTaxAmountPrintActivity = new EnumVM<ActiveInactive>();
            TotalTaxableAmountOutOfTaxPrintActivity = new EnumVM<ActiveInactive>();
            TaxableAmountSplitPerRatePrintActivity = new EnumVM<ActiveInactive>();
            TotalTaxableAmountPrintActivity = new EnumVM<ActiveInactive>();
            TaxableAmountOutOfTaxSplitPerRatePrintActivity = new EnumVM<ActiveInactive>();
            NoSalePrint = new EnumVM<ActiveInactive>();
            XzReportHeaderPrint = new EnumVM<ActiveInactive>();
            ZCounterPrint = new EnumVM<ActiveInactive>();
            GtonZReportPrint = new EnumVM<ActiveInactive>();
            PaymentMediaCounterOnZReportPrint = new EnumVM<ActiveInactive>();
            VoidTotalOnZReport = new EnumVM<ActiveInactive>();
            RefundTotalOnZReport = new EnumVM<ActiveInactive>();
            GraphicalHeaderPrint = new EnumVM<ActiveInactive>();
            PlusMinus1Sign = new EnumVM<PlusMinus>();
            PlusMinus2Sign = new EnumVM<PlusMinus>();
            Percent1Sign = new EnumVM<PlusMinus>();
            Percent2Sign = new EnumVM<PlusMinus>();
            // Runs last, once every member it fills exists.
            SetValues(pConfiguration);
        }
        #endregion

        #region Options
        /// <summary>
        /// Plain properties, assigned once in the constructor and never replaced, so bindings reach
        /// the same EnumVM for the life of this view model. No callback of this class is attached
        /// to them, so changing an option does not refresh Validation.
        /// </summary>
        public EnumVM<DateFormat> DateFormat { get; private set; }
        public EnumVM<TimeFormat> TimeFormat { get; private set; }
        public EnumVM<JournalActivity> JournalActivity { get; private set; }
        public EnumVM<ElectronicJournalInputMode> ElectronicJournalInputMode { get; private set; }
        public EnumVM<ActiveInactive> WarningBeepFullElectronicJournalAtEnd { get; private set; }
        public EnumVM<ActiveInactive> WarningBeepFullElectronicJournalAtStart { get; private set; }
        public EnumVM<ActiveInactive> ClerkSystemActivity { get; private set; }
        public EnumVM<Compulsory> ClerkSecurityCodeCompulsory { get; private set; }
        public EnumVM<Compulsory> ClerkLoginEachTransaction { get; private set; }
        public EnumVM<ActiveInactive> ZeroPriceRegistration { get; private set; }
        public EnumVM<CalculationMode> ForeignCurrencyCalculationMode { get; private set; }
        public EnumVM<ActiveInactive> MultipleReceiptActivity { get; private set; }
        public EnumVM<ActiveInactive> OpenOnNoSale { get; private set; }
        public EnumVM<ActiveInactive> ZeroSkipOnZ1Z2Report { get; private set; }
        public EnumVM<FontSize> PrinterFontSize { get; private set; }
        public EnumVM<NormalCompressed> ElectronicJournalPrintMode { get; private set; }
        public EnumVM<DecimalPointPosition> DecimalPointPosition { get; private set; }
        public EnumVM<TaxCalculationMode> TaxCalculationMode { get; private set; }
        public EnumVM<FractionRoundingMode> FractionRoundingMode { get; private set; }
        public EnumVM<EuropeanRoundingMode> EuropeanRoundingMode { get; private set; }
        public EnumVM<LineDistanceMode> LineDistanceMode { get; private set; }
        public EnumVM<Language> Language { get; private set; }
        public EnumVM<MemorySharing> MemorySharing { get; private set; }
        public EnumVM<PowerSaveMode> PowerSaveMode { get; private set; }
        public EnumVM<ActiveInactive> DatePrintActivity { get; private set; }
        public EnumVM<ActiveInactive> TimePrintActivity { get; private set; }
        public EnumVM<ActiveInactive> SubtotalWhenSubtotalPressed { get; private set; }
        public EnumVM<ActiveInactive> TaxSymbolOfRideHandSideOfAmount { get; private set; }
        public EnumVM<PrintPosition> TaxDetailsPrintPosition { get; private set; }
        public EnumVM<ActiveInactive> TaxAmountSplitPerRatePrintActivity { get; private set; }
        public EnumVM<ActiveInactive> TotalTaxAmountPrintActivity { get; private set; }
        public EnumVM<ActiveInactive> TotalTaxableAmountOutOfTaxPrintActivity { get; private set; }
        public EnumVM<ActiveInactive> TaxableAmountSplitPerRatePrintActivity { get; private set; }
        public EnumVM<ActiveInactive> TotalTaxableAmountPrintActivity { get; private set; }
        public EnumVM<ActiveInactive> TaxableAmountOutOfTaxSplitPerRatePrintActivity { get; private set; }
        public EnumVM<ActiveInactive> NoSalePrint { get; private set; }
        public EnumVM<ActiveInactive> XzReportHeaderPrint { get; private set; }
        public EnumVM<ActiveInactive> ZCounterPrint { get; private set; }
        public EnumVM<ActiveInactive> GtonZReportPrint { get; private set; }
        public EnumVM<ActiveInactive> PaymentMediaCounterOnZReportPrint { get; private set; }
        public EnumVM<ActiveInactive> VoidTotalOnZReport { get; private set; }
        public EnumVM<ActiveInactive> RefundTotalOnZReport { get; private set; }
        public EnumVM<ActiveInactive> GraphicalHeaderPrint { get; private set; }
        /// <summary>
        /// Validate checks only the amounts PlusMinus1Price, PlusMinus2Price, Percent1Rate and
        /// Percent2Rate; these four sign options are not checked here.
        /// </summary>
        public EnumVM<PlusMinus> PlusMinus1Sign { get; private set; }
        public EnumVM<PlusMinus> PlusMinus2Sign { get; private set; }
        public EnumVM<PlusMinus> Percent1Sign { get; private set; }
        public EnumVM<PlusMinus> Percent2Sign { get; private set; }
        #endregion

        #region Properties
        /// <summary>
        /// HeaderLine1 to HeaderLine6 and FooterLine1 to FooterLine4 each pass separately through
        /// ValidationHeaderFooter in Validate, so each failing line adds its own messages.
        /// </summary>
        public string HeaderLine1
        {
            get { return (string)GetValue(HeaderLine1Property); }
            set { SetValue(HeaderLine1Property, value); }
        }
        /// <summary>
        /// The default is an empty string, so loading an empty line into a fresh view model raises
        /// no callback; the final Validate in SetValues still checks it.
        /// </summary>
        public static readonly DependencyProperty HeaderLine1Property =
            DependencyProperty.Register("HeaderLine1", typeof(string), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata("", GeneralValidationCallback));
        public string HeaderLine2
        {
            get { return (string)GetValue(HeaderLine2Property); }
            set { SetValue(HeaderLine2Property, value); }
        }
        public static readonly DependencyProperty HeaderLine2Property =
            DependencyProperty.Register("HeaderLine2", typeof(string), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata("", GeneralValidationCallback));
        public string HeaderLine3
        {
            get { return (string)GetValue(HeaderLine3Property); }
            set { SetValue(HeaderLine3Property, value); }
        }
        public static readonly DependencyProperty HeaderLine3Property =
            DependencyProperty.Register("HeaderLine3", typeof(string), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata("", GeneralValidationCallback));
        public string HeaderLine4
        {
            get { return (string)GetValue(HeaderLine4Property); }
            set { SetValue(HeaderLine4Property, value); }
        }
        public static readonly DependencyProperty HeaderLine4Property =
            DependencyProperty.Register("HeaderLine4", typeof(string), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata("", GeneralValidationCallback));
        public string HeaderLine5
        {
            get { return (string)GetValue(HeaderLine5Property); }
            set { SetValue(HeaderLine5Property, value); }
        }
        public static readonly DependencyProperty HeaderLine5Property =
            DependencyProperty.Register("HeaderLine5", typeof(string), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata("", GeneralValidationCallback));
        public string HeaderLine6
        {
            get { return (string)GetValue(HeaderLine6Property); }
            set { SetValue(HeaderLine6Property, value); }
        }
        public static readonly DependencyProperty HeaderLine6Property =
            DependencyProperty.Register("HeaderLine6", typeof(string), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata("", GeneralValidationCallback));
        public string FooterLine1
        {
            get { return (string)GetValue(FooterLine1Property); }
            set { SetValue(FooterLine1Property, value); }
        }
        public static readonly DependencyProperty FooterLine1Property =
            DependencyProperty.Register("FooterLine1", typeof(string), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata("", GeneralValidationCallback));
        public string FooterLine2
        {
            get { return (string)GetValue(FooterLine2Property); }
            set { SetValue(FooterLine2Property, value); }
        }
        public static readonly DependencyProperty FooterLine2Property =
            DependencyProperty.Register("FooterLine2", typeof(string), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata("", GeneralValidationCallback));
        public string FooterLine3
        {
            get { return (string)GetValue(FooterLine3Property); }
            set { SetValue(FooterLine3Property, value); }
        }
        public static readonly DependencyProperty FooterLine3Property =
            DependencyProperty.Register("FooterLine3", typeof(string), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata("", GeneralValidationCallback));
        public string FooterLine4
        {
            get { return (string)GetValue(FooterLine4Property); }
            set { SetValue(FooterLine4Property, value); }
        }
        public static readonly DependencyProperty FooterLine4Property =
            DependencyProperty.Register("FooterLine4", typeof(string), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata("", GeneralValidationCallback));
        /// <summary>
        /// The three passwords share ValidationSystemPassword. A null from the DTO differs from the
        /// empty default, so it does raise the callback and is passed to the check as it is.
        /// </summary>
        public string CalculationModePassword
        {
            get { return (string)GetValue(CalculationModePasswordProperty); }
            set { SetValue(CalculationModePasswordProperty, value); }
        }
        public static readonly DependencyProperty CalculationModePasswordProperty =
            DependencyProperty.Register("CalculationModePassword", typeof(string), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata("", GeneralValidationCallback));
        public string ZReportPassword
        {
            get { return (string)GetValue(ZReportPasswordProperty); }
            set { SetValue(ZReportPasswordProperty, value); }
        }
        public static readonly DependencyProperty ZReportPasswordProperty =
            DependencyProperty.Register("ZReportPassword", typeof(string), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata("", GeneralValidationCallback));
        public string TrainingModePassword
        {
            get { return (string)GetValue(TrainingModePasswordProperty); }
            set { SetValue(TrainingModePasswordProperty, value); }
        }
        public static readonly DependencyProperty TrainingModePasswordProperty =
            DependencyProperty.Register("TrainingModePassword", typeof(string), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata("", GeneralValidationCallback));
        /// <summary>
        /// The four payment names go through ValidationPaymentName, one call each.
        /// </summary>
        public string PaymentCashName
        {
            get { return (string)GetValue(PaymentCashNameProperty); }
            set { SetValue(PaymentCashNameProperty, value); }
        }
        public static readonly DependencyProperty PaymentCashNameProperty =
            DependencyProperty.Register("PaymentCashName", typeof(string), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata("", GeneralValidationCallback));
        public string PaymentCheckName
        {
            get { return (string)GetValue(PaymentCheckNameProperty); }
            set { SetValue(PaymentCheckNameProperty, value); }
        }
        public static readonly DependencyProperty PaymentCheckNameProperty =
            DependencyProperty.Register("PaymentCheckName", typeof(string), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata("", GeneralValidationCallback));
        public string PaymentChangeName
        {
            get { return (string)GetValue(PaymentChangeNameProperty); }
            set { SetValue(PaymentChangeNameProperty, value); }
        }
        public static readonly DependencyProperty PaymentChangeNameProperty =
            DependencyProperty.Register("PaymentChangeName", typeof(string), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata("", GeneralValidationCallback));
        public string PaymentCardName
        {
            get { return (string)GetValue(PaymentCardNameProperty); }
            set { SetValue(PaymentCardNameProperty, value); }
        }
        public static readonly DependencyProperty PaymentCardNameProperty =
            DependencyProperty.Register("PaymentCardName", typeof(string), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata("", GeneralValidationCallback));
        /// <summary>
        /// An int, checked by ValidationChargeDiscountRate, the same check used for
        /// PlusMinus2Price.
        /// </summary>
        public int PlusMinus1Price
        {
            get { return (int)GetValue(PlusMinus1PriceProperty); }
            set { SetValue(PlusMinus1PriceProperty, value); }
        }
        public static readonly DependencyProperty PlusMinus1PriceProperty =
            DependencyProperty.Register("PlusMinus1Price", typeof(int), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata(0, GeneralValidationCallback));
        /// <summary>
        /// A DTO value of 0 equals the default, so on a fresh view model it raises no callback and
        /// is first checked by the final Validate in SetValues.
        /// </summary>
        public int PlusMinus2Price
        {
            get { return (int)GetValue(PlusMinus2PriceProperty); }
            set { SetValue(PlusMinus2PriceProperty, value); }
        }
        public static readonly DependencyProperty PlusMinus2PriceProperty =
            DependencyProperty.Register("PlusMinus2Price", typeof(int), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata(0, GeneralValidationCallback));
        /// <summary>
        /// A double, checked by ValidationChargeDiscountPercent together with Percent2Rate; a value
        /// such as 12.5 is passed on as it is, without rounding.
        /// </summary>
        public double Percent1Rate
        {
            get { return (double)GetValue(Percent1RateProperty); }
            set { SetValue(Percent1RateProperty, value); }
        }
        /// <summary>
        /// The default is written as 0.0 because WPF requires it to match the registered double
        /// type; a plain 0 is an int and registration would throw.
        /// </summary>
        public static readonly DependencyProperty Percent1RateProperty =
            DependencyProperty.Register("Percent1Rate", typeof(double), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata(0.0, GeneralValidationCallback));
        public double Percent2Rate
        {
            get { return (double)GetValue(Percent2RateProperty); }
            set { SetValue(Percent2RateProperty, value); }
        }
        public static readonly DependencyProperty Percent2RateProperty =
            DependencyProperty.Register("Percent2Rate", typeof(double), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata(0.0, GeneralValidationCallback));
        /// <summary>
        /// The four tax rates are whole view models with no callback here, and Validate does not
        /// look at them. SetValues replaces them with new objects on each load, so a binding must
        /// follow the property rather than keep the old object.
        /// </summary>
        public TaxRateVM TaxRate1
        {
            get { return (TaxRateVM)GetValue(TaxRate1Property); }
            set { SetValue(TaxRate1Property, value); }
        }
        /// <summary>
        /// Stays null until SetValues assigns a new TaxRateVM during construction.
        /// </summary>
        public static readonly DependencyProperty TaxRate1Property =
            DependencyProperty.Register("TaxRate1", typeof(TaxRateVM), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata(null));
        public TaxRateVM TaxRate2
        {
            get { return (TaxRateVM)GetValue(TaxRate2Property); }
            set { SetValue(TaxRate2Property, value); }
        }
        public static readonly DependencyProperty TaxRate2Property =
            DependencyProperty.Register("TaxRate2", typeof(TaxRateVM), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata(null));
        public TaxRateVM TaxRate3
        {
            get { return (TaxRateVM)GetValue(TaxRate3Property); }
            set { SetValue(TaxRate3Property, value); }
        }
        public static readonly DependencyProperty TaxRate3Property =
            DependencyProperty.Register("TaxRate3", typeof(TaxRateVM), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata(null));
        public TaxRateVM TaxRate4
        {
            get { return (TaxRateVM)GetValue(TaxRate4Property); }
            set { SetValue(TaxRate4Property, value); }
        }
        public static readonly DependencyProperty TaxRate4Property =
            DependencyProperty.Register("TaxRate4", typeof(TaxRateVM), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata(null));
        /// <summary>
        /// Same pattern as the tax rates: four ForeignCurrencyVMs, rebuilt by each SetValues and
        /// each converted back in ToDataTransferObject.
        /// </summary>
        public ForeignCurrencyVM ForeignCurrency1
        {
            get { return (ForeignCurrencyVM)GetValue(ForeignCurrency1Property); }
            set { SetValue(ForeignCurrency1Property, value); }
        }
        public static readonly DependencyProperty ForeignCurrency1Property =
            DependencyProperty.Register("ForeignCurrency1", typeof(ForeignCurrencyVM), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata(null));
        public ForeignCurrencyVM ForeignCurrency2
        {
            get { return (ForeignCurrencyVM)GetValue(ForeignCurrency2Property); }
            set { SetValue(ForeignCurrency2Property, value); }
        }
        public static readonly DependencyProperty ForeignCurrency2Property =
            DependencyProperty.Register("ForeignCurrency2", typeof(ForeignCurrencyVM), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata(null));
        public ForeignCurrencyVM ForeignCurrency3
        {
            get { return (ForeignCurrencyVM)GetValue(ForeignCurrency3Property); }
            set { SetValue(ForeignCurrency3Property, value); }
        }
        public static readonly DependencyProperty ForeignCurrency3Property =
            DependencyProperty.Register("ForeignCurrency3", typeof(ForeignCurrencyVM), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata(null));
        public ForeignCurrencyVM ForeignCurrency4
        {
            get { return (ForeignCurrencyVM)GetValue(ForeignCurrency4Property); }
            set { SetValue(ForeignCurrency4Property, value); }
        }
        public static readonly DependencyProperty ForeignCurrency4Property =
            DependencyProperty.Register("ForeignCurrency4", typeof(ForeignCurrencyVM), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata(null));
        /// <summary>
        /// One DataValidationVM for all twenty-one checked values, set once in the constructor;
        /// each Validate call hands it the whole message list.
        /// </summary>
        public DataValidationVM Validation
        {
            get { return (DataValidationVM)GetValue(ValidationProperty); }
            set { SetValue(ValidationProperty, value); }
        }
        /// <summary>
        /// The null default is replaced in the constructor before any callback can run.
        /// </summary>
        public static readonly DependencyProperty ValidationProperty =
            DependencyProperty.Register("Validation", typeof(DataValidationVM), typeof(ECRSystemConfigurationVM), new UIPropertyMetadata(null));
        #endregion

        #region Validation
        /// <summary>
        /// Static because it is given in static metadata; it recovers the instance with a cast and
        /// ignores any other object. WPF calls it only for a value that differs from the current
        /// one: setting HeaderLine1 from "A" to "A" runs nothing, from "A" to "B" runs all
        /// twenty-one checks.
        /// </summary>
        private static void GeneralValidationCallback(DependencyObject pD, DependencyPropertyChangedEventArgs pE)
        {
            ECRSystemConfigurationVM Me = pD as ECRSystemConfigurationVM;
            if (Me == null)
            {
                return;
            }
            Me.Validate();
        }

        /// <summary>
        /// Checks every validated value on each call, not only the one that changed: ten header and
        /// footer lines, three passwords, four payment names, two prices and two percents,
        /// twenty-one checks in all. Messages come in that fixed order and are appended without
        /// removing duplicates, so two lines failing the same way can add the same text twice.
        /// </summary>
        private void Validate()
        {
            // A new list on each call, so this list holds only the messages of the current run.
            var messages = new List<string>();
            // The array is built from the property values at this moment; a line changed later is
            // seen only by the next call.
            foreach (string line in new[] { HeaderLine1, HeaderLine2, HeaderLine3, HeaderLine4, HeaderLine5, HeaderLine6, FooterLine1, FooterLine2, FooterLine3, FooterLine4 })
            {
                messages.AddRange(DataFacade.Instance.ValidationHeaderFooter(line));
            }
            // Each password is checked on its own, so a failing password adds its messages after
            // those of all header and footer lines.
            foreach (string password in new[] { CalculationModePassword, ZReportPassword, TrainingModePassword })
            {
                messages.AddRange(DataFacade.Instance.ValidationSystemPassword(password));
            }
            foreach (string name in new[] { PaymentCashName, PaymentCheckName, PaymentChangeName, PaymentCardName })
            {
                messages.AddRange(DataFacade.Instance.ValidationPaymentName(name));
            }
            // The prices are ints and the percents doubles, each pair with its own check, so they
            // are listed one by one instead of in a loop.
            messages.AddRange(DataFacade.Instance.ValidationChargeDiscountRate(PlusMinus1Price));
            messages.AddRange(DataFacade.Instance.ValidationChargeDiscountRate(PlusMinus2Price));
            messages.AddRange(DataFacade.Instance.ValidationChargeDiscountPercent(Percent1Rate));
            messages.AddRange(DataFacade.Instance.ValidationChargeDiscountPercent(Percent2Rate));
            // Called even when the list is empty, so a run with no findings is handed over as
            // well.
            Validation.SetMessages(messages);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Writes every member into the DTO set by SetValues during construction, so no null check
        /// is needed, and writes each member whether or not it changed. Validation messages do not
        /// stop the write: values that failed a check are copied as they are.
        /// </summary>
        public override ECRSystemConfigurationDTO ToDataTransferObject()
        {
            // These three are inherited, not declared in this class.
            DataTransferObject.ID = ID;
            DataTransferObject.ConfigurationName = ConfigurationName;
            DataTransferObject.IsCurrentConfiguration = IsCurrentConfiguration;
            // Each of the forty-seven options becomes the value currently selected in its EnumVM,
            // read through GetEnum.
            DataTransferObject.DateFormat = DateFormat.GetEnum();
            DataTransferObject.TimeFormat = TimeFormat.GetEnum();
            DataTransferObject.JournalActivity = JournalActivity.GetEnum();
            DataTransferObject.ElectronicJournalInputMode = ElectronicJournalInputMode.GetEnum();
            DataTransferObject.WarningBeepFullElectronicJournalAtEnd = WarningBeepFullElectronicJournalAtEnd.GetEnum();
            DataTransferObject.WarningBeepFullElectronicJournalAtStart = WarningBeepFullElectronicJournalAtStart.GetEnum();
            DataTransferObject.ClerkSystemActivity = ClerkSystemActivity.GetEnum();
            DataTransferObject.ClerkSecurityCodeCompulsory = ClerkSecurityCodeCompulsory.GetEnum();
            DataTransferObject.ClerkLoginEachTransaction = ClerkLoginEachTransaction.GetEnum();
            DataTransferObject.ZeroPriceRegistration = ZeroPriceRegistration.GetEnum();
            DataTransferObject.ForeignCurrencyCalculationMode = ForeignCurrencyCalculationMode.GetEnum();
            DataTransferObject.MultipleReceiptActivity = MultipleReceiptActivity.GetEnum();
            DataTransferObject.OpenOnNoSale = OpenOnNoSale.GetEnum();
            DataTransferObject.ZeroSkipOnZ1Z2Report = ZeroSkipOnZ1Z2Report.GetEnum();
            DataTransferObject.PrinterFontSize = PrinterFontSize.GetEnum();
            DataTransferObject.ElectronicJournalPrintMode = ElectronicJournalPrintMode.GetEnum();
            DataTransferObject.DecimalPointPosition = DecimalPointPosition.GetEnum();
            DataTransferObject.TaxCalculationMode = TaxCalculationMode.GetEnum();
            DataTransferObject.FractionRoundingMode = FractionRoundingMode.GetEnum();
            DataTransferObject.EuropeanRoundingMode = EuropeanRoundingMode.GetEnum();
            DataTransferObject.LineDistanceMode = LineDistanceMode.GetEnum();
            DataTransferObject.Language = Language.GetEnum();
            DataTransferObject.MemorySharing = MemorySharing.GetEnum();
            DataTransferObject.PowerSaveMode = PowerSaveMode.GetEnum();
            DataTransferObject.DatePrintActivity = DatePrintActivity.GetEnum();
            DataTransferObject.TimePrintActivity = TimePrintActivity.GetEnum();
            DataTransferObject.SubtotalWhenSubtotalPressed = SubtotalWhenSubtotalPressed.GetEnum();
            DataTransferObject.TaxSymbolOfRideHandSideOfAmount = TaxSymbolOfRideHandSideOfAmount.GetEnum();
            DataTransferObject.TaxDetailsPrintPosition = TaxDetailsPrintPosition.GetEnum();
            DataTransferObject.TaxAmountSplitPerRatePrintActivity = TaxAmountSplitPerRatePrintActivity.GetEnum();
            DataTransferObject.TotalTaxAmountPrintActivity = TotalTaxAmountPrintActivity.GetEnum();
            DataTransferObject.TotalTaxableAmountOutOfTaxPrintActivity = TotalTaxableAmountOutOfTaxPrintActivity.GetEnum();
            DataTransferObject.TaxableAmountSplitPerRatePrintActivity = TaxableAmountSplitPerRatePrintActivity.GetEnum();
            DataTransferObject.TotalTaxableAmountPrintActivity = TotalTaxableAmountPrintActivity.GetEnum();
            DataTransferObject.TaxableAmountOutOfTaxSplitPerRatePrintActivity = TaxableAmountOutOfTaxSplitPerRatePrintActivity.GetEnum();
            DataTransferObject.NoSalePrint = NoSalePrint.GetEnum();
            DataTransferObject.XzReportHeaderPrint = XzReportHeaderPrint.GetEnum();
            DataTransferObject.ZCounterPrint = ZCounterPrint.GetEnum();
            DataTransferObject.GtonZReportPrint = GtonZReportPrint.GetEnum();
            DataTransferObject.PaymentMediaCounterOnZReportPrint = PaymentMediaCounterOnZReportPrint.GetEnum();
            DataTransferObject.VoidTotalOnZReport = VoidTotalOnZReport.GetEnum();
            DataTransferObject.RefundTotalOnZReport = RefundTotalOnZReport.GetEnum();
            DataTransferObject.GraphicalHeaderPrint = GraphicalHeaderPrint.GetEnum();
            // The sign options are written like every other option, separately from the amounts
            // further down.
            DataTransferObject.PlusMinus1Sign = PlusMinus1Sign.GetEnum();
            DataTransferObject.PlusMinus2Sign = PlusMinus2Sign.GetEnum();
            DataTransferObject.Percent1Sign = Percent1Sign.GetEnum();
            DataTransferObject.Percent2Sign = Percent2Sign.GetEnum();
            // Texts, passwords and payment names are copied as they are, null included.
            DataTransferObject.HeaderLine1 = HeaderLine1;
            DataTransferObject.HeaderLine2 = HeaderLine2;
            DataTransferObject.HeaderLine3 = HeaderLine3;
            DataTransferObject.HeaderLine4 = HeaderLine4;
            DataTransferObject.HeaderLine5 = HeaderLine5;
            DataTransferObject.HeaderLine6 = HeaderLine6;
            DataTransferObject.FooterLine1 = FooterLine1;
            DataTransferObject.FooterLine2 = FooterLine2;
            DataTransferObject.FooterLine3 = FooterLine3;
            DataTransferObject.FooterLine4 = FooterLine4;
            DataTransferObject.CalculationModePassword = CalculationModePassword;
            DataTransferObject.ZReportPassword = ZReportPassword;
            DataTransferObject.TrainingModePassword = TrainingModePassword;
            DataTransferObject.PaymentCashName = PaymentCashName;
            DataTransferObject.PaymentCheckName = PaymentCheckName;
            DataTransferObject.PaymentChangeName = PaymentChangeName;
            DataTransferObject.PaymentCardName = PaymentCardName;
            // Prices stay int and percents keep their double value, matching the DTO assignments.
            DataTransferObject.PlusMinus1Price = PlusMinus1Price;
            DataTransferObject.PlusMinus2Price = PlusMinus2Price;
            DataTransferObject.Percent1Rate = Percent1Rate;
            DataTransferObject.Percent2Rate = Percent2Rate;
            // Each nested view model converts itself, and the results replace the DTO's tax rates
            // and foreign currencies; the nested objects exist because SetValues created them.
            DataTransferObject.TaxRate1 = TaxRate1.ToDataTransferObject();
            DataTransferObject.TaxRate2 = TaxRate2.ToDataTransferObject();
            DataTransferObject.TaxRate3 = TaxRate3.ToDataTransferObject();
            DataTransferObject.TaxRate4 = TaxRate4.ToDataTransferObject();
            DataTransferObject.ForeignCurrency1 = ForeignCurrency1.ToDataTransferObject();
            DataTransferObject.ForeignCurrency2 = ForeignCurrency2.ToDataTransferObject();
            DataTransferObject.ForeignCurrency3 = ForeignCurrency3.ToDataTransferObject();
            DataTransferObject.ForeignCurrency4 = ForeignCurrency4.ToDataTransferObject();
            return DataTransferObject;
        }

        /// <summary>
        /// Rewrites the whole view model from one DTO: first the held and original DTOs, then the
        /// inherited values, the forty-seven options, the validated texts and numbers, then new tax
        /// rate and currency view models, and finally one explicit Validate.
        /// </summary>
        protected override void SetValues(ECRSystemConfigurationDTO pConfiguration)
        {
            // The DTO is taken first: validation reads only this view model's values, never the DTO.
            DataTransferObject = pConfiguration;
            // A separate DTO built from the incoming one, made before any value of this view model
            // is set.
            OriginalDataTransferObject = new ECRSystemConfigurationDTO(pConfiguration);
            ID = pConfiguration.ID;
            ConfigurationName = pConfiguration.ConfigurationName;
            IsCurrentConfiguration = pConfiguration.IsCurrentConfiguration;
            // SelectValue only moves each EnumVM's selection; none of these calls reaches this
            // class's Validate, which is private.
            DateFormat.SelectValue(pConfiguration.DateFormat);
            TimeFormat.SelectValue(pConfiguration.TimeFormat);
            JournalActivity.SelectValue(pConfiguration.JournalActivity);
            ElectronicJournalInputMode.SelectValue(pConfiguration.ElectronicJournalInputMode);
            WarningBeepFullElectronicJournalAtEnd.SelectValue(pConfiguration.WarningBeepFullElectronicJournalAtEnd);
            WarningBeepFullElectronicJournalAtStart.SelectValue(pConfiguration.WarningBeepFullElectronicJournalAtStart);
            ClerkSystemActivity.SelectValue(pConfiguration.ClerkSystemActivity);
            ClerkSecurityCodeCompulsory.SelectValue(pConfiguration.ClerkSecurityCodeCompulsory);
            ClerkLoginEachTransaction.SelectValue(pConfiguration.ClerkLoginEachTransaction);
            ZeroPriceRegistration.SelectValue(pConfiguration.ZeroPriceRegistration);
            ForeignCurrencyCalculationMode.SelectValue(pConfiguration.ForeignCurrencyCalculationMode);
            MultipleReceiptActivity.SelectValue(pConfiguration.MultipleReceiptActivity);
            OpenOnNoSale.SelectValue(pConfiguration.OpenOnNoSale);
            ZeroSkipOnZ1Z2Report.SelectValue(pConfiguration.ZeroSkipOnZ1Z2Report);
            PrinterFontSize.SelectValue(pConfiguration.PrinterFontSize);
            ElectronicJournalPrintMode.SelectValue(pConfiguration.ElectronicJournalPrintMode);
            DecimalPointPosition.SelectValue(pConfiguration.DecimalPointPosition);
            TaxCalculationMode.SelectValue(pConfiguration.TaxCalculationMode);
            FractionRoundingMode.SelectValue(pConfiguration.FractionRoundingMode);
            EuropeanRoundingMode.SelectValue(pConfiguration.EuropeanRoundingMode);
            LineDistanceMode.SelectValue(pConfiguration.LineDistanceMode);
            Language.SelectValue(pConfiguration.Language);
            MemorySharing.SelectValue(pConfiguration.MemorySharing);
            PowerSaveMode.SelectValue(pConfiguration.PowerSaveMode);
            DatePrintActivity.SelectValue(pConfiguration.DatePrintActivity);
            TimePrintActivity.SelectValue(pConfiguration.TimePrintActivity);
            SubtotalWhenSubtotalPressed.SelectValue(pConfiguration.SubtotalWhenSubtotalPressed);
            TaxSymbolOfRideHandSideOfAmount.SelectValue(pConfiguration.TaxSymbolOfRideHandSideOfAmount);
            TaxDetailsPrintPosition.SelectValue(pConfiguration.TaxDetailsPrintPosition);
            TaxAmountSplitPerRatePrintActivity.SelectValue(pConfiguration.TaxAmountSplitPerRatePrintActivity);
            TotalTaxAmountPrintActivity.SelectValue(pConfiguration.TotalTaxAmountPrintActivity);
            TotalTaxableAmountOutOfTaxPrintActivity.SelectValue(pConfiguration.TotalTaxableAmountOutOfTaxPrintActivity);
            TaxableAmountSplitPerRatePrintActivity.SelectValue(pConfiguration.TaxableAmountSplitPerRatePrintActivity);
            TotalTaxableAmountPrintActivity.SelectValue(pConfiguration.TotalTaxableAmountPrintActivity);
            TaxableAmountOutOfTaxSplitPerRatePrintActivity.SelectValue(pConfiguration.TaxableAmountOutOfTaxSplitPerRatePrintActivity);
            NoSalePrint.SelectValue(pConfiguration.NoSalePrint);
            XzReportHeaderPrint.SelectValue(pConfiguration.XzReportHeaderPrint);
            ZCounterPrint.SelectValue(pConfiguration.ZCounterPrint);
            GtonZReportPrint.SelectValue(pConfiguration.GtonZReportPrint);
            PaymentMediaCounterOnZReportPrint.SelectValue(pConfiguration.PaymentMediaCounterOnZReportPrint);
            VoidTotalOnZReport.SelectValue(pConfiguration.VoidTotalOnZReport);
            RefundTotalOnZReport.SelectValue(pConfiguration.RefundTotalOnZReport);
            GraphicalHeaderPrint.SelectValue(pConfiguration.GraphicalHeaderPrint);
            PlusMinus1Sign.SelectValue(pConfiguration.PlusMinus1Sign);
            PlusMinus2Sign.SelectValue(pConfiguration.PlusMinus2Sign);
            Percent1Sign.SelectValue(pConfiguration.Percent1Sign);
            Percent2Sign.SelectValue(pConfiguration.Percent2Sign);
            // From here each assignment that changes a value runs Validate at once, while later
            // values still hold their defaults or those of an earlier load. For example, setting
            // HeaderLine1 checks it together with footers, passwords and amounts not yet loaded;
            // the final Validate below hands over a full list once every value is in.
            HeaderLine1 = pConfiguration.HeaderLine1;
            HeaderLine2 = pConfiguration.HeaderLine2;
            HeaderLine3 = pConfiguration.HeaderLine3;
            HeaderLine4 = pConfiguration.HeaderLine4;
            HeaderLine5 = pConfiguration.HeaderLine5;
            HeaderLine6 = pConfiguration.HeaderLine6;
            FooterLine1 = pConfiguration.FooterLine1;
            FooterLine2 = pConfiguration.FooterLine2;
            FooterLine3 = pConfiguration.FooterLine3;
            FooterLine4 = pConfiguration.FooterLine4;
            // A password that differs from the current value triggers validation here, checked
            // alongside the header and footer lines already loaded above.
            CalculationModePassword = pConfiguration.CalculationModePassword;
            ZReportPassword = pConfiguration.ZReportPassword;
            TrainingModePassword = pConfiguration.TrainingModePassword;
            PaymentCashName = pConfiguration.PaymentCashName;
            PaymentCheckName = pConfiguration.PaymentCheckName;
            PaymentChangeName = pConfiguration.PaymentChangeName;
            PaymentCardName = pConfiguration.PaymentCardName;
            // The amounts are loaded after all texts, so a price or percent that differs from the
            // current value is validated with every text already in place.
            PlusMinus1Price = pConfiguration.PlusMinus1Price;
            PlusMinus2Price = pConfiguration.PlusMinus2Price;
            Percent1Rate = pConfiguration.Percent1Rate;
            Percent2Rate = pConfiguration.Percent2Rate;
            // New nested view models on every load; the previous ones are dropped, not updated.
            TaxRate1 = new TaxRateVM(pConfiguration.TaxRate1);
            TaxRate2 = new TaxRateVM(pConfiguration.TaxRate2);
            TaxRate3 = new TaxRateVM(pConfiguration.TaxRate3);
            TaxRate4 = new TaxRateVM(pConfiguration.TaxRate4);
            // The foreign currencies come last among the values, after everything Validate checks
            // has been loaded.
            ForeignCurrency1 = new ForeignCurrencyVM(pConfiguration.ForeignCurrency1);
            ForeignCurrency2 = new ForeignCurrencyVM(pConfiguration.ForeignCurrency2);
            ForeignCurrency3 = new ForeignCurrencyVM(pConfiguration.ForeignCurrency3);
            ForeignCurrency4 = new ForeignCurrencyVM(pConfiguration.ForeignCurrency4);
            // Values equal to the previous ones raise no callback, so the messages are renewed once more.
            Validate();
        }
        #endregion
    }
}
