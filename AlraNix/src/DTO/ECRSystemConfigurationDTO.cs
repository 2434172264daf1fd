/*
 * Holds a cash register's system configuration as one record that Entity Framework can store,
 * using its [Key] and [NotMapped] attributes. Each enum setting is stored as an int property,
 * which maps to a column, and is exposed through an unmapped enum property that casts the value in
 * both directions. The default constructor gives nested tax-rate and foreign-currency objects and
 * most text fields non-null starting values. The copy constructor builds a field-for-field copy
 * with fresh nested instances. Equals compares the settings one pair at a time and stops at the
 * first difference, and ToString supplies a display label.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using AlraNix.Enum;

namespace AlraNix.DTO
{
    /// <summary>
    /// Implementing IEquatable lets callers and generic collections use the typed Equals below.
    /// Equality is by value over the settings and includes ID and IsCurrentConfiguration, so two
    /// records with identical register settings but different keys compare unequal.
    /// </summary>
    public class ECRSystemConfigurationDTO : IEquatable<ECRSystemConfigurationDTO>
    {
        /// <summary>
        /// Int backing properties stay at zero, so each enum property starts as whatever its enum
        /// assigns to 0. ID starts at 0 and IsCurrentConfiguration at false. ConfigurationName is
        /// not set here and stays null, which ToString handles. Everything else is filled in so
        /// that Equals can call methods on nested objects and compare text without meeting null.
        /// </summary>
        public ECRSystemConfigurationDTO()
        {
            // All four tax-rate slots get an instance because Equals calls TaxRate1..4.Equals on
            // this object's values, and a null slot there would throw NullReferenceException
            // instead of returning false.
            TaxRate1 = new TaxRateDTO();
            TaxRate2 = new TaxRateDTO();
            TaxRate3 = new TaxRateDTO();
            TaxRate4 = new TaxRateDTO();
            // For the same reason, all four currency slots get an instance, each with an empty
            // Name instead of leaving Name at its default.
            ForeignCurrency1 = new ForeignCurrencyDTO { Name = "" };
            ForeignCurrency2 = new ForeignCurrencyDTO { Name = "" };
            ForeignCurrency3 = new ForeignCurrencyDTO { Name = "" };
            ForeignCurrency4 = new ForeignCurrencyDTO { Name = "" };
            // A chained assignment is evaluated right to left, so all three passwords receive the
            // same empty string. Empty matters here: Equals compares strings with !=, under which
            // null and "" are unequal, so a fresh object and one loaded with empty text compare
            // equal only if both use "".
            CalculationModePassword = ZReportPassword = TrainingModePassword = "";
            // All six header lines start empty, for the same string-comparison reason.
            HeaderLine1 = HeaderLine2 = HeaderLine3 = HeaderLine4 = HeaderLine5 = HeaderLine6 = "";
            // All four footer lines start empty, matching the header lines.
            FooterLine1 = FooterLine2 = FooterLine3 = FooterLine4 = "";
            // The four payment-media names start empty, so Equals and any display code see ""
            // rather than null.
            PaymentCashName = PaymentCheckName = PaymentChangeName = PaymentCardName = "";
        }

        /// <summary>
        /// pOther must not be null, because its properties are read immediately. ID and
        /// IsCurrentConfiguration are copied as well, so the new object carries the same key and
        /// current flag as its source. If the nested objects compare equal, it is therefore equal
        /// to the source under Equals.
        /// </summary>
        public ECRSystemConfigurationDTO(ECRSystemConfigurationDTO pOther)
        {
            ID = pOther.ID;
            IsCurrentConfiguration = pOther.IsCurrentConfiguration;
            ConfigurationName = pOther.ConfigurationName;
            // Enum settings are copied through their enum properties. Each getter reads the
            // source's int and each setter writes the same int into this object's backing
            // property, so even a stored number that no enum member names survives the round trip
            // unchanged.
            DateFormat = pOther.DateFormat;
            TimeFormat = pOther.TimeFormat;
            JournalActivity = pOther.JournalActivity;
            ElectronicJournalInputMode = pOther.ElectronicJournalInputMode;
            WarningBeepFullElectronicJournalAtEnd = pOther.WarningBeepFullElectronicJournalAtEnd;
            WarningBeepFullElectronicJournalAtStart = pOther.WarningBeepFullElectronicJournalAtStart;
            ClerkSystemActivity = pOther.ClerkSystemActivity;
            ClerkSecurityCodeCompulsory = pOther.ClerkSecurityCodeCompulsory;
            ClerkLoginEachTransaction = pOther.ClerkLoginEachTransaction;
            ZeroPriceRegistration = pOther.ZeroPriceRegistration;
            ForeignCurrencyCalculationMode = pOther.ForeignCurrencyCalculationMode;
            MultipleReceiptActivity = pOther.MultipleReceiptActivity;
            OpenOnNoSale = pOther.OpenOnNoSale;
            ZeroSkipOnZ1Z2Report = pOther.ZeroSkipOnZ1Z2Report;
            PrinterFontSize = pOther.PrinterFontSize;
            ElectronicJournalPrintMode = pOther.ElectronicJournalPrintMode;
            DecimalPointPosition = pOther.DecimalPointPosition;
            TaxCalculationMode = pOther.TaxCalculationMode;
            FractionRoundingMode = pOther.FractionRoundingMode;
            EuropeanRoundingMode = pOther.EuropeanRoundingMode;
            LineDistanceMode = pOther.LineDistanceMode;
            Language = pOther.Language;
            MemorySharing = pOther.MemorySharing;
            PowerSaveMode = pOther.PowerSaveMode;
            DatePrintActivity = pOther.DatePrintActivity;
            TimePrintActivity = pOther.TimePrintActivity;
            SubtotalWhenSubtotalPressed = pOther.SubtotalWhenSubtotalPressed;
            TaxSymbolOfRideHandSideOfAmount = pOther.TaxSymbolOfRideHandSideOfAmount;
            TaxDetailsPrintPosition = pOther.TaxDetailsPrintPosition;
            TaxAmountSplitPerRatePrintActivity = pOther.TaxAmountSplitPerRatePrintActivity;
            TotalTaxAmountPrintActivity = pOther.TotalTaxAmountPrintActivity;
            TotalTaxableAmountOutOfTaxPrintActivity = pOther.TotalTaxableAmountOutOfTaxPrintActivity;
            TaxableAmountSplitPerRatePrintActivity = pOther.TaxableAmountSplitPerRatePrintActivity;
            TotalTaxableAmountPrintActivity = pOther.TotalTaxableAmountPrintActivity;
            TaxableAmountOutOfTaxSplitPerRatePrintActivity = pOther.TaxableAmountOutOfTaxSplitPerRatePrintActivity;
            NoSalePrint = pOther.NoSalePrint;
            XzReportHeaderPrint = pOther.XzReportHeaderPrint;
            ZCounterPrint = pOther.ZCounterPrint;
            GtonZReportPrint = pOther.GtonZReportPrint;
            PaymentMediaCounterOnZReportPrint = pOther.PaymentMediaCounterOnZReportPrint;
            VoidTotalOnZReport = pOther.VoidTotalOnZReport;
            RefundTotalOnZReport = pOther.RefundTotalOnZReport;
            GraphicalHeaderPrint = pOther.GraphicalHeaderPrint;
            // Each tax rate is passed to TaxRateDTO's one-argument constructor, so this object
            // holds its own TaxRateDTO instances and replacing or editing a slot on the copy
            // leaves the source's object untouched. What that constructor copies, and how it
            // treats a null argument, is decided by TaxRateDTO.
            TaxRate1 = new TaxRateDTO(pOther.TaxRate1);
            TaxRate2 = new TaxRateDTO(pOther.TaxRate2);
            TaxRate3 = new TaxRateDTO(pOther.TaxRate3);
            TaxRate4 = new TaxRateDTO(pOther.TaxRate4);
            // Amounts, rates and their signs are value types, so assigning them gives this object
            // independent values.
            PlusMinus1Price = pOther.PlusMinus1Price;
            PlusMinus1Sign = pOther.PlusMinus1Sign;
            PlusMinus2Price = pOther.PlusMinus2Price;
            PlusMinus2Sign = pOther.PlusMinus2Sign;
            Percent1Rate = pOther.Percent1Rate;
            Percent1Sign = pOther.Percent1Sign;
            Percent2Rate = pOther.Percent2Rate;
            Percent2Sign = pOther.Percent2Sign;
            // Strings are immutable in .NET, so sharing the same string references with pOther
            // cannot let later edits leak between the two objects.
            CalculationModePassword = pOther.CalculationModePassword;
            ZReportPassword = pOther.ZReportPassword;
            TrainingModePassword = pOther.TrainingModePassword;
            HeaderLine1 = pOther.HeaderLine1;
            HeaderLine2 = pOther.HeaderLine2;
            HeaderLine3 = pOther.HeaderLine3;
            HeaderLine4 = pOther.HeaderLine4;
            HeaderLine5 = pOther.HeaderLine5;
            HeaderLine6 = pOther.HeaderLine6;
            FooterLine1 = pOther.FooterLine1;
            FooterLine2 = pOther.FooterLine2;
            FooterLine3 = pOther.FooterLine3;
            FooterLine4 = pOther.FooterLine4;
            PaymentCardName = pOther.PaymentCardName;
            PaymentCashName = pOther.PaymentCashName;
            PaymentChangeName = pOther.PaymentChangeName;
            PaymentCheckName = pOther.PaymentCheckName;
            // Foreign currencies follow the same pattern as tax rates: new ForeignCurrencyDTO
            // instances are built from the source's, so the two configurations don't share
            // currency objects.
            ForeignCurrency1 = new ForeignCurrencyDTO(pOther.ForeignCurrency1);
            ForeignCurrency2 = new ForeignCurrencyDTO(pOther.ForeignCurrency2);
            ForeignCurrency3 = new ForeignCurrencyDTO(pOther.ForeignCurrency3);
            ForeignCurrency4 = new ForeignCurrencyDTO(pOther.ForeignCurrency4);
        }

        public Boolean IsCurrentConfiguration { get; set; }
        /// <summary>
        /// [Key] makes ID the primary key for Entity Framework. A single long key is by convention
        /// treated as database-generated, so new records normally get their ID from the store, not
        /// from this class.
        /// </summary>
        [Key]
        public long ID { get; set; }
        public String ConfigurationName { get; set; }
        
        /// <summary>
        /// Stored value behind DateFormat. Entity Framework maps this int property, and [NotMapped]
        /// keeps the enum view below out of the model, so both views read and write this one
        /// number.
        /// </summary>
        public int DateFormatAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public DateFormat DateFormat
        {
            // The cast does no range check. For example, a stored 9 comes back as (DateFormat)9
            // even when DateFormat names no such member, and code switching on it would fall to
            // its default branch.
            get { return (DateFormat)DateFormatAsInt; }
            // Writing the enum stores its underlying value, so setting the enum and reading the
            // int property back gives the same number.
            set { DateFormatAsInt = (Int32)value; }
        }

        /// <summary>
        /// TimeFormat follows the same stored-int pattern as DateFormat. Every enum setting below
        /// repeats it, so the int property is the column and the enum property is only a typed
        /// view.
        /// </summary>
        public int TimeFormatAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public TimeFormat TimeFormat
        {
            get { return (TimeFormat)TimeFormatAsInt; }
            set { TimeFormatAsInt = (Int32)value; }
        }

        /// <summary>
        /// The getter and setter here use int and the others use Int32; both name the same 32-bit
        /// type, so the behaviour is identical.
        /// </summary>
        public int JournalActivityAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public JournalActivity JournalActivity
        {
            get { return (JournalActivity)JournalActivityAsInt; }
            set { JournalActivityAsInt = (int)value; }
        }
        
        /// <summary>
        /// This backing name ends in a lowercase "int". Under Entity Framework's default naming the
        /// column takes the property's name, so changing the spelling changes the mapped column.
        /// </summary>
        public int ElectronicJournalInputModeAsint { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ElectronicJournalInputMode ElectronicJournalInputMode
        {
            get { return (ElectronicJournalInputMode)ElectronicJournalInputModeAsint; }
            set { ElectronicJournalInputModeAsint = (Int32)value; }
        }

        /// <summary>
        /// The two electronic-journal warning settings are independent values of the same
        /// ActiveInactive type, each with its own column.
        /// </summary>
        public int WarningBeepFullElectronicJournalAtEndAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive WarningBeepFullElectronicJournalAtEnd
        {
            get { return (ActiveInactive)WarningBeepFullElectronicJournalAtEndAsInt; }
            set { WarningBeepFullElectronicJournalAtEndAsInt = (Int32)value; }
        }
        
        public int WarningBeepFullElectronicJournalAtStartAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive WarningBeepFullElectronicJournalAtStart
        {
            get { return (ActiveInactive)WarningBeepFullElectronicJournalAtStartAsInt; }
            set { WarningBeepFullElectronicJournalAtStartAsInt = (Int32)value; }
        }

        public int ClerkSystemActivityAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive ClerkSystemActivity
        {
            get { return (ActiveInactive)ClerkSystemActivityAsInt; }
            set { ClerkSystemActivityAsInt = (Int32)value; }
        }

        /// <summary>
        /// The clerk security-code and per-transaction login settings use the Compulsory enum
        /// rather than ActiveInactive, so their stored ints follow that enum's numbering.
        /// </summary>
        public int ClerkSecurityCodeCompulsoryAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public Compulsory ClerkSecurityCodeCompulsory
        {
            get { return (Compulsory)ClerkSecurityCodeCompulsoryAsInt; }
            set { ClerkSecurityCodeCompulsoryAsInt = (Int32)value; }
        }

        public int ClerkLoginEachTransactionAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public Compulsory ClerkLoginEachTransaction
        {
            get { return (Compulsory)ClerkLoginEachTransactionAsInt; }
            set { ClerkLoginEachTransactionAsInt = (Int32)value; }
        }

        /// <summary>
        /// Lowercase "int" again, as with ElectronicJournalInputModeAsint; the column name follows
        /// this exact spelling.
        /// </summary>
        public int ZeroPriceRegistrationAsint { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive ZeroPriceRegistration
        {
            get { return (ActiveInactive)ZeroPriceRegistrationAsint; }
            set { ZeroPriceRegistrationAsint = (Int32)value; }
        }

        /// <summary>
        /// This is the currency conversion setting, held as a CalculationMode value. This class
        /// ties it to CalculationModePassword by nothing but a similar name.
        /// </summary>
        public int ForeignCurrencyCalculationModeAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public CalculationMode ForeignCurrencyCalculationMode
        {
            get { return (CalculationMode)ForeignCurrencyCalculationModeAsInt; }
            set { ForeignCurrencyCalculationModeAsInt = (Int32)value; }
        }

        public int MultipleReceiptActivityAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive MultipleReceiptActivity
        {
            get { return (ActiveInactive)MultipleReceiptActivityAsInt; }
            set { MultipleReceiptActivityAsInt = (Int32)value; }
        }

        public int OpenOnNoSaleAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive OpenOnNoSale
        {
            get { return (ActiveInactive)OpenOnNoSaleAsInt; }
            set { OpenOnNoSaleAsInt = (Int32)value; }
        }

        public int ZeroSkipOnZ1Z2ReportAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive ZeroSkipOnZ1Z2Report
        {
            get { return (ActiveInactive)ZeroSkipOnZ1Z2ReportAsInt; }
            set { ZeroSkipOnZ1Z2ReportAsInt = (Int32)value; }
        }

        /// <summary>
        /// The font size, journal print mode and decimal point position are each stored the same
        /// way. Their ints are only as meaningful as the matching enum's numbering, so renumbering
        /// an enum changes how already stored rows read back.
        /// </summary>
        public int PrinterFontSizeAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public FontSize PrinterFontSize
        {
            get { return (FontSize)PrinterFontSizeAsInt; }
            set { PrinterFontSizeAsInt = (Int32)value; }
        }

        public int ElectronicJournalPrintModeAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public NormalCompressed ElectronicJournalPrintMode
        {
            get { return (NormalCompressed)ElectronicJournalPrintModeAsInt; }
            set { ElectronicJournalPrintModeAsInt = (Int32)value; }
        }

        public int DecimalPointPositionAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public DecimalPointPosition DecimalPointPosition
        {
            get { return (DecimalPointPosition)DecimalPointPositionAsInt; }
            set { DecimalPointPositionAsInt = (Int32)value; }
        }

        public int TaxCalculationModeAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public TaxCalculationMode TaxCalculationMode
        {
            get { return (TaxCalculationMode)TaxCalculationModeAsInt; }
            set { TaxCalculationModeAsInt = (Int32)value; }
        }

        public int FractionRoundingModeAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public FractionRoundingMode FractionRoundingMode
        {
            get { return (FractionRoundingMode)FractionRoundingModeAsInt; }
            set { FractionRoundingModeAsInt = (Int32)value; }
        }

        public int EuropeanRoundingModeAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public EuropeanRoundingMode EuropeanRoundingMode
        {
            get { return (EuropeanRoundingMode)EuropeanRoundingModeAsInt; }
            set { EuropeanRoundingModeAsInt = (Int32)value; }
        }

        public int LineDistanceModeAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public LineDistanceMode LineDistanceMode
        {
            get { return (LineDistanceMode)LineDistanceModeAsInt; }
            set { LineDistanceModeAsInt = (Int32)value; }
        }

        public int LanguageAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public Language Language
        {
            get { return (Language)LanguageAsInt; }
            set { LanguageAsInt = (Int32)value; }
        }


        public int MemorySharingAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public MemorySharing MemorySharing
        {
            get { return (MemorySharing)MemorySharingAsInt; }
            set { MemorySharingAsInt = (Int32)value; }
        }

        public int PowerSaveModeAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public PowerSaveMode PowerSaveMode
        {
            get { return (PowerSaveMode)PowerSaveModeAsInt; }
            set { PowerSaveModeAsInt = (Int32)value; }
        }

        public int DatePrintActivityAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive DatePrintActivity
        {
            get { return (ActiveInactive)DatePrintActivityAsInt; }
            set { DatePrintActivityAsInt = (Int32)value; }
        }

        public int TimePrintActivityAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive TimePrintActivity
        {
            get { return (ActiveInactive)TimePrintActivityAsInt; }
            set { TimePrintActivityAsInt = (Int32)value; }
        }

        public int SubtotalWhenSubtotalPressedAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive SubtotalWhenSubtotalPressed
        {
            get { return (ActiveInactive)SubtotalWhenSubtotalPressedAsInt; }
            set { SubtotalWhenSubtotalPressedAsInt = (Int32)value; }
        }

        /// <summary>
        /// The backing name differs from the enum property's name: TaxSymbolAsInt holds
        /// TaxSymbolOfRideHandSideOfAmount. A search for the column by the enum property's name
        /// won't find it.
        /// </summary>
        public int TaxSymbolAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive TaxSymbolOfRideHandSideOfAmount
        {
            get { return (ActiveInactive)TaxSymbolAsInt; }
            set { TaxSymbolAsInt = (Int32)value; }
        }

        /// <summary>
        /// TaxDetailsPositionAsInt holds TaxDetailsPrintPosition, which uses the PrintPosition enum
        /// rather than ActiveInactive.
        /// </summary>
        public int TaxDetailsPositionAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public PrintPosition TaxDetailsPrintPosition
        {
            get { return (PrintPosition)TaxDetailsPositionAsInt; }
            set { TaxDetailsPositionAsInt = (Int32)value; }
        }

        /// <summary>
        /// TaxSplitPerRateAsInt holds TaxAmountSplitPerRatePrintActivity, another case where the
        /// column name is shorter than the property it backs.
        /// </summary>
        public int TaxSplitPerRateAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive TaxAmountSplitPerRatePrintActivity
        {
            get { return (ActiveInactive)TaxSplitPerRateAsInt; }
            set { TaxSplitPerRateAsInt = (Int32)value; }
        }

        /// <summary>
        /// PrintTaxAmountAsInt holds TotalTaxAmountPrintActivity; the word order differs from the
        /// enum property's name.
        /// </summary>
        public int PrintTaxAmountAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive TotalTaxAmountPrintActivity
        {
            get { return (ActiveInactive)PrintTaxAmountAsInt; }
            set { PrintTaxAmountAsInt = (Int32)value; }
        }

        /// <summary>
        /// TotalTaxableAmountOutOfTaxAsInt holds TotalTaxableAmountOutOfTaxPrintActivity, dropping
        /// the PrintActivity suffix.
        /// </summary>
        public int TotalTaxableAmountOutOfTaxAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive TotalTaxableAmountOutOfTaxPrintActivity
        {
            get { return (ActiveInactive)TotalTaxableAmountOutOfTaxAsInt; }
            set { TotalTaxableAmountOutOfTaxAsInt = (Int32)value; }
        }

        public int NoSalePrintAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive NoSalePrint
        {
            get { return (ActiveInactive)NoSalePrintAsInt; }
            set { NoSalePrintAsInt = (Int32)value; }
        }

        public int XzReportHeaderPrintAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive XzReportHeaderPrint
        {
            get { return (ActiveInactive)XzReportHeaderPrintAsInt; }
            set { XzReportHeaderPrintAsInt = (Int32)value; }
        }

        public int ZCounterPrintAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive ZCounterPrint
        {
            get { return (ActiveInactive)ZCounterPrintAsInt; }
            set { ZCounterPrintAsInt = (Int32)value; }
        }

        public int GtonZReportPrintAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive GtonZReportPrint
        {
            get { return (ActiveInactive)GtonZReportPrintAsInt; }
            set { GtonZReportPrintAsInt = (Int32)value; }
        }

        public int PaymentMediaCounterOnZReportPrintAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive PaymentMediaCounterOnZReportPrint
        {
            get { return (ActiveInactive)PaymentMediaCounterOnZReportPrintAsInt; }
            set { PaymentMediaCounterOnZReportPrintAsInt = (Int32)value; }
        }

        public int VoidTotalOnZReportAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive VoidTotalOnZReport
        {
            get { return (ActiveInactive)VoidTotalOnZReportAsInt; }
            set { VoidTotalOnZReportAsInt = (Int32)value; }
        }

        public int RefundTotalOnZReportAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive RefundTotalOnZReport
        {
            get { return (ActiveInactive)RefundTotalOnZReportAsInt; }
            set { RefundTotalOnZReportAsInt = (Int32)value; }
        }

        public int GraphicalHeaderPrintAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive GraphicalHeaderPrint
        {
            get { return (ActiveInactive)GraphicalHeaderPrintAsInt; }
            set { GraphicalHeaderPrintAsInt = (Int32)value; }
        }

        /// <summary>
        /// Tax rates live in four fixed, named slots rather than a collection. The default
        /// constructor, the copy constructor and Equals each handle every slot by name, so adding a
        /// slot means editing all three.
        /// </summary>
        public TaxRateDTO TaxRate1 { get; set; }

        public TaxRateDTO TaxRate2 { get; set; }

        public TaxRateDTO TaxRate3 { get; set; }

        public TaxRateDTO TaxRate4 { get; set; }
        
        /// <summary>
        /// Each plus/minus amount is an int with no sign of its own. The direction is kept
        /// separately in PlusMinus1SignAsInt or PlusMinus2SignAsInt, and both the copy constructor
        /// and Equals treat amount and sign as separate fields.
        /// </summary>
        public int PlusMinus1Price { get; set; }

        public int PlusMinus2Price { get; set; }

        /// <summary>
        /// Percent rates are doubles. Equals compares them exactly, with no tolerance, so rates
        /// produced by arithmetic can fail to match values that look the same.
        /// </summary>
        public Double Percent1Rate { get; set; }

        public Double Percent2Rate { get; set; }

        /// <summary>
        /// The three passwords are ordinary string properties. The copy constructor copies them and
        /// Equals compares them case-sensitively, so changing only a password makes two
        /// configurations unequal.
        /// </summary>
        public String CalculationModePassword { get; set; }

        public String ZReportPassword { get; set; }

        public String TrainingModePassword { get; set; }

        /// <summary>
        /// The sign for each plus/minus amount and each percent rate uses the PlusMinus enum,
        /// stored as an int like the other settings.
        /// </summary>
        public int PlusMinus1SignAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public PlusMinus PlusMinus1Sign
        {
            get { return (PlusMinus)PlusMinus1SignAsInt; }
            set { PlusMinus1SignAsInt = (Int32)value; }
        }

        public int PlusMinus2SignAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public PlusMinus PlusMinus2Sign
        {
            get { return (PlusMinus)PlusMinus2SignAsInt; }
            set { PlusMinus2SignAsInt = (Int32)value; }
        }


        public int Percent1SignAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public PlusMinus Percent1Sign
        {
            get { return (PlusMinus)Percent1SignAsInt; }
            set { Percent1SignAsInt = (Int32)value; }
        }

        public int Percent2SignAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public PlusMinus Percent2Sign
        {
            get { return (PlusMinus)Percent2SignAsInt; }
            set { Percent2SignAsInt = (Int32)value; }
        }

        /// <summary>
        /// Six fixed header-line slots and four footer-line slots follow. The default constructor
        /// sets each one to "", and Equals compares each one separately.
        /// </summary>
        public String HeaderLine1 { get; set; }

        public String HeaderLine2 { get; set; }

        public String HeaderLine3 { get; set; }

        public String HeaderLine4 { get; set; }

        public String HeaderLine5 { get; set; }

        public String HeaderLine6 { get; set; }

        public String FooterLine1 { get; set; }

        public String FooterLine2 { get; set; }

        public String FooterLine3 { get; set; }

        public String FooterLine4 { get; set; }

        /// <summary>
        /// The names for the cash, check, change and card payment media. They start as "" and are
        /// compared exactly by Equals.
        /// </summary>
        public String PaymentCashName { get; set; }

        public String PaymentCheckName { get; set; }

        public String PaymentChangeName { get; set; }

        public String PaymentCardName { get; set; }

        /// <summary>
        /// Four fixed foreign-currency slots. Like the tax-rate slots, they are created in both
        /// constructors and compared by calling ForeignCurrencyDTO.Equals.
        /// </summary>
        public ForeignCurrencyDTO ForeignCurrency1 { get; set; }

        public ForeignCurrencyDTO ForeignCurrency2 { get; set; }

        public ForeignCurrencyDTO ForeignCurrency3 { get; set; }

        public ForeignCurrencyDTO ForeignCurrency4 { get; set; }


        /// <summary>
        /// These three tax printing settings come after the currency slots but follow the same
        /// int-plus-enum pattern. The copy constructor and Equals both include them.
        /// </summary>
        public int TaxableAmountSplitPerRatePrintActivityAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive TaxableAmountSplitPerRatePrintActivity
        {
            get { return (ActiveInactive)TaxableAmountSplitPerRatePrintActivityAsInt; }
            set { TaxableAmountSplitPerRatePrintActivityAsInt = (Int32)value; }
        }

        public int TotalTaxableAmountPrintActivityAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive TotalTaxableAmountPrintActivity
        {
            get { return (ActiveInactive)TotalTaxableAmountPrintActivityAsInt; }
            set { TotalTaxableAmountPrintActivityAsInt = (Int32)value; }
        }

        public int TaxableAmountOutOfTaxSplitPerRatePrintActivityAsInt { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public ActiveInactive TaxableAmountOutOfTaxSplitPerRatePrintActivity
        {
            get { return (ActiveInactive)TaxableAmountOutOfTaxSplitPerRatePrintActivityAsInt; }
            set { TaxableAmountOutOfTaxSplitPerRatePrintActivityAsInt = (Int32)value; }
        }

        /// <summary>
        /// The as-cast gives null when pObj is null or not an ECRSystemConfigurationDTO, and the
        /// typed overload then returns false. A subclass instance passes the cast and is compared
        /// field by field. There is no reference-equality shortcut, so comparing an object with
        /// itself still walks every check.
        /// </summary>
        public override bool Equals(Object pObj)
        {
            return Equals(pObj as ECRSystemConfigurationDTO);
        }

        /// <summary>
        /// Settings are checked in alphabetical order of property name and the method returns false
        /// at the first mismatch. Nested slots are called on this instance, so its TaxRate and
        /// ForeignCurrency values must be non-null. pOther's nested values are only passed in as
        /// arguments, and how they are handled is left to the nested types' Equals.
        /// </summary>
        public bool Equals(ECRSystemConfigurationDTO pOther)
        {
            if (pOther == null)
            {
                return false;
            }

            // String != compares content ordinally and case-sensitively. For example, "1234" vs
            // "1234 " is unequal, and null vs "" is unequal.
            if (CalculationModePassword != pOther.CalculationModePassword)
            {
                return false;
            }

            if (ClerkLoginEachTransaction != pOther.ClerkLoginEachTransaction)
            {
                return false;
            }

            if (ClerkSecurityCodeCompulsory != pOther.ClerkSecurityCodeCompulsory)
            {
                return false;
            }

            if (ClerkSystemActivity != pOther.ClerkSystemActivity)
            {
                return false;
            }

            // The default constructor leaves ConfigurationName null. Two freshly built objects
            // therefore compare equal here, but one with null and one with "" do not.
            if (ConfigurationName != pOther.ConfigurationName)
            {
                return false;
            }

            // Enum comparisons go through the getters, so they come down to comparing the two
            // stored ints.
            if (DateFormat != pOther.DateFormat)
            {
                return false;
            }

            if (DatePrintActivity != pOther.DatePrintActivity)
            {
                return false;
            }

            if (DecimalPointPosition != pOther.DecimalPointPosition)
            {
                return false;
            }

            if (ElectronicJournalInputMode != pOther.ElectronicJournalInputMode)
            {
                return false;
            }

            if (ElectronicJournalPrintMode != pOther.ElectronicJournalPrintMode)
            {
                return false;
            }

            if (EuropeanRoundingMode != pOther.EuropeanRoundingMode)
            {
                return false;
            }

            if (FooterLine1 != pOther.FooterLine1)
            {
                return false;
            }

            if (FooterLine2 != pOther.FooterLine2)
            {
                return false;
            }

            if (FooterLine3 != pOther.FooterLine3)
            {
                return false;
            }

            if (FooterLine4 != pOther.FooterLine4)
            {
                return false;
            }

            // Currency slots are compared with ForeignCurrencyDTO's own Equals, so what counts as
            // the same currency is decided there.
            if (!ForeignCurrency1.Equals(pOther.ForeignCurrency1))
            {
                return false;
            }

            if (!ForeignCurrency2.Equals(pOther.ForeignCurrency2))
            {
                return false;
            }

            if (!ForeignCurrency3.Equals(pOther.ForeignCurrency3))
            {
                return false;
            }

            if (!ForeignCurrency4.Equals(pOther.ForeignCurrency4))
            {
                return false;
            }

            if (ForeignCurrencyCalculationMode != pOther.ForeignCurrencyCalculationMode)
            {
                return false;
            }

            if (FractionRoundingMode != pOther.FractionRoundingMode)
            {
                return false;
            }

            if (GraphicalHeaderPrint != pOther.GraphicalHeaderPrint)
            {
                return false;
            }

            if (GtonZReportPrint != pOther.GtonZReportPrint)
            {
                return false;
            }

            if (HeaderLine1 != pOther.HeaderLine1)
            {
                return false;
            }

            if (HeaderLine2 != pOther.HeaderLine2)
            {
                return false;
            }

            if (HeaderLine3 != pOther.HeaderLine3)
            {
                return false;
            }

            if (HeaderLine4 != pOther.HeaderLine4)
            {
                return false;
            }

            if (HeaderLine5 != pOther.HeaderLine5)
            {
                return false;
            }

            if (HeaderLine6 != pOther.HeaderLine6)
            {
                return false;
            }

            // The key takes part in equality. A configuration and an otherwise identical copy
            // saved under a different ID are not equal.
            if (ID != pOther.ID)
            {
                return false;
            }

            if (IsCurrentConfiguration != pOther.IsCurrentConfiguration)
            {
                return false;
            }

            if (JournalActivity != pOther.JournalActivity)
            {
                return false;
            }

            if (Language != pOther.Language)
            {
                return false;
            }

            if (LineDistanceMode != pOther.LineDistanceMode)
            {
                return false;
            }

            if (MemorySharing != pOther.MemorySharing)
            {
                return false;
            }

            if (MultipleReceiptActivity != pOther.MultipleReceiptActivity)
            {
                return false;
            }

            if (NoSalePrint != pOther.NoSalePrint)
            {
                return false;
            }

            if (OpenOnNoSale != pOther.OpenOnNoSale)
            {
                return false;
            }

            if (PaymentCardName != pOther.PaymentCardName)
            {
                return false;
            }

            if (PaymentCashName != pOther.PaymentCashName)
            {
                return false;
            }

            if (PaymentChangeName != pOther.PaymentChangeName)
            {
                return false;
            }

            if (PaymentCheckName != pOther.PaymentCheckName)
            {
                return false;
            }

            if (PaymentMediaCounterOnZReportPrint != pOther.PaymentMediaCounterOnZReportPrint)
            {
                return false;
            }

            // Math.Abs of the difference is greater than zero whenever the two doubles differ at
            // all. For example, 0.1 + 0.2 vs 0.3 differ by about 5.6e-17 and fail this check. If
            // either side is NaN, the difference is NaN, NaN > 0 is false, and that pair passes.
            if (Math.Abs(Percent1Rate - pOther.Percent1Rate) > 0)
            {
                return false;
            }

            if (Percent1Sign != pOther.Percent1Sign)
            {
                return false;
            }

            // The second percent rate uses the same exact test, including the same NaN outcome.
            if (Math.Abs(Percent2Rate - pOther.Percent2Rate) > 0)
            {
                return false;
            }

            if (Percent2Sign != pOther.Percent2Sign)
            {
                return false;
            }

            // Plus/minus amounts are ints, so plain != is exact with no rounding concerns.
            if (PlusMinus1Price != pOther.PlusMinus1Price)
            {
                return false;
            }

            if (PlusMinus1Sign != pOther.PlusMinus1Sign)
            {
                return false;
            }

            if (PlusMinus2Price != pOther.PlusMinus2Price)
            {
                return false;
            }

            if (PlusMinus2Sign != pOther.PlusMinus2Sign)
            {
                return false;
            }

            if (PowerSaveMode != pOther.PowerSaveMode)
            {
                return false;
            }

            if (PrinterFontSize != pOther.PrinterFontSize)
            {
                return false;
            }

            if (RefundTotalOnZReport != pOther.RefundTotalOnZReport)
            {
                return false;
            }

            if (SubtotalWhenSubtotalPressed != pOther.SubtotalWhenSubtotalPressed)
            {
                return false;
            }

            if (TaxAmountSplitPerRatePrintActivity != pOther.TaxAmountSplitPerRatePrintActivity)
            {
                return false;
            }

            if (TaxCalculationMode != pOther.TaxCalculationMode)
            {
                return false;
            }

            if (TaxDetailsPrintPosition != pOther.TaxDetailsPrintPosition)
            {
                return false;
            }

            // Tax-rate slots are delegated to TaxRateDTO.Equals; a null TaxRate1 on this object
            // throws here rather than returning false.
            if (!TaxRate1.Equals(pOther.TaxRate1))
            {
                return false;
            }

            if (!TaxRate2.Equals(pOther.TaxRate2))
            {
                return false;
            }

            if (!TaxRate3.Equals(pOther.TaxRate3))
            {
                return false;
            }

            if (!TaxRate4.Equals(pOther.TaxRate4))
            {
                return false;
            }

            if (TaxSymbolOfRideHandSideOfAmount != pOther.TaxSymbolOfRideHandSideOfAmount)
            {
                return false;
            }

            if (TaxableAmountOutOfTaxSplitPerRatePrintActivity != pOther.TaxableAmountOutOfTaxSplitPerRatePrintActivity)
            {
                return false;
            }

            if (TaxableAmountSplitPerRatePrintActivity != pOther.TaxableAmountSplitPerRatePrintActivity)
            {
                return false;
            }

            if (TimeFormat != pOther.TimeFormat)
            {
                return false;
            }

            if (TimePrintActivity != pOther.TimePrintActivity)
            {
                return false;
            }

            if (TotalTaxAmountPrintActivity != pOther.TotalTaxAmountPrintActivity)
            {
                return false;
            }

            if (TotalTaxableAmountPrintActivity != pOther.TotalTaxableAmountPrintActivity)
            {
                return false;
            }

            if (TotalTaxableAmountOutOfTaxPrintActivity != pOther.TotalTaxableAmountOutOfTaxPrintActivity)
            {
                return false;
            }

            // The training-mode password is checked with the same case-sensitive rule as the other
            // passwords.
            if (TrainingModePassword != pOther.TrainingModePassword)
            {
                return false;
            }

            if (VoidTotalOnZReport != pOther.VoidTotalOnZReport)
            {
                return false;
            }

            if (WarningBeepFullElectronicJournalAtEnd != pOther.WarningBeepFullElectronicJournalAtEnd)
            {
                return false;
            }

            if (WarningBeepFullElectronicJournalAtStart != pOther.WarningBeepFullElectronicJournalAtStart)
            {
                return false;
            }

            if (XzReportHeaderPrint != pOther.XzReportHeaderPrint)
            {
                return false;
            }

            if (ZCounterPrint != pOther.ZCounterPrint)
            {
                return false;
            }

            // The Z-report password is compared last of the passwords because of the alphabetical
            // order, not because of any priority.
            if (ZReportPassword != pOther.ZReportPassword)
            {
                return false;
            }

            if (ZeroPriceRegistration != pOther.ZeroPriceRegistration)
            {
                return false;
            }

            if (ZeroSkipOnZ1Z2Report != pOther.ZeroSkipOnZ1Z2Report)
            {
                return false;
            }

            // Reached only when every check above found a match.
            return true;
        }

        /// <summary>
        /// Used for display, for example in lists. It returns ConfigurationName unless that is null
        /// or "", in which case it returns the fixed text "no name.". String.IsNullOrEmpty does not
        /// treat whitespace as empty, so a name of "  " is returned as it is.
        /// </summary>
        public override string ToString()
        {
            if (!String.IsNullOrEmpty(ConfigurationName))
            {
                return ConfigurationName;
            }
            return "no name.";
        }
    }
}
