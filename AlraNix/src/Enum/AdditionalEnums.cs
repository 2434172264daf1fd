/*
 * Declares the enums behind the integer columns of the DTOs. Each DTO saves the number and casts
 * it back, so renumbering a member or inserting one in the middle changes the meaning of values
 * already saved. Most enums start at 0 with their first member, so default(T) and a fresh integer
 * column read as that member. A few enums assign their numbers explicitly and in a different
 * order.
 */
using System;

namespace AlraNix.Enum
{
    /// <summary>
    /// Active is 1, so the default value 0 means Inactive.
    /// </summary>
    public enum ActiveInactive
    {
        Active = 1,
        Inactive = 0
    }

    public enum ApplicationLanguage
    {
        English = 0,
        German
    }
    public enum CalculationMode
    {
        Devide = 0,
        Multiple
    }
    
    
    
    public enum CategoryAttributeType
    {
        Unknown = 0,
        PClassification,
        DatafieldType
    }
    /// <summary>
    /// Numbered 0 to 8 implicitly, e.g. P2_Range is 5 and Header is 8.
    /// </summary>
    public enum CategoryType
    {
        NoCateory = 0,
        RootCategory,
        P1,
        P1_Range,
        P2,
        P2_Range,
        AggregatingCategory,
        UnknownCategory,
        Header
    }
    /// <summary>
    /// Training is 1 here but 2 in ClerkType2.
    /// </summary>
    public enum ClerkType
    {
        Normal = 0,
        Training = 1,
    }
    public enum ClerkType2
    {
        Normal = 0,
        Supervisor = 1,
        Training = 2,
    }
    public enum Compulsory
    {
        NotCompulsory = 0,
        Compulsory,
    }
    public enum Conversion
    {
        Domestic = 0,
        ForeignCurrency1,
        ForeignCurrency2,
        ForeignCurrency3,
        ForeignCurrency4,
    }
    /// <summary>
    /// MMDDYY is 0, so the default is MMDDYY even though DDMMYY is listed first.
    /// </summary>
    public enum DateFormat
    {
        DDMMYY = 1,
        MMDDYY = 0,
    }
    public enum DecimalPointPosition
    {
        X = 0,
        Xx,
        Xxx,
        Xxxx,
    }
    public enum ECRModelType
    {
        CashRegister = 0,
        UnknownModel            
    }
    public enum ElectronicJournalInputMode
    {
        OnlySalesReceipt        = 0,
        FullRegistration
    }
    /// <summary>
    /// Yes is 0, so an unset value reads as Yes.
    /// </summary>
    public enum EnumYesNo
    {
        Yes = 0,
        No,
    }
    public enum EuropeanRoundingMode
    {
        NoEuropeanRounding      = 0,
        SwitzerlandRounding,
        DanishRounding
    }
    public enum ExportFileFormat
    {
        Txt                     = 0,
        IDEA,
        BinExport
    }
    public enum FilterType
    {
        ByDate = 0,
        ByBonNumber

    }
    public enum FontSize
    {
        NormalSize = 0,
        SmallSize,
    }
    public enum FractionRoundingMode
    {
        RoundDown       = 0,
        RoundOff,
        RoundUp
    }
    /// <summary>
    /// Members other than NoLimit carry the number of their digit count, e.g. FourDigits is 4;
    /// NoLimit is 0.
    /// </summary>
    public enum Halo
    {
        NoLimit         = 0,
        OneDigit,
        TwoDigits,
        ThreeDigits,
        FourDigits,
        FiveDigits,
        SixDigits,
        SevenDigits,
    }
    public enum InternalExternal
    {
        Internal = 0,
        External,
    }
    public enum JournalActivity
    {
        Dynamic = 0,
        Standard
    }
    public enum Language
    {
        English = 0,
        German,
    }
    /// <summary>
    /// Ten members numbered 0 to 9 in the order listed.
    /// </summary>
    public enum LineDistanceMode
    {
        ZeroFifty = 0,
        ZeroSeventyFive,
        One,
        OneTwentyFive,
        OneFivty,
        OneSeventyFive,
        Two,
        TwoTwentyFive,
        TwoFivty,
        TwoSeventyFive,
    }
    public enum LoadingState
    {
        Loading = 0,
        IsLoaded,
        NotLoaded
    }
    public enum ManualAuto
    {
        Manual = 0,
        Auto
    }
    public enum Manufacturer
    {
        Gallalia = 0,
        Obnevel
    }
    public enum MemorySharing
    {
        ZeroPLU = 0,
        TwohundredPLU,
        FivehundredPLU,
        ThousendPLU,
    }
    public enum NormalCompressed
    {
        Normal = 0,
        Compressed
    }
    public enum NormalSingle
    {
        Normal = 0,
        Single,
    }
    /// <summary>
    /// Ok is 0, so every unset clerk flag reads as Ok.
    /// </summary>
    public enum OkNotOk
    {
        Ok = 0,
        NotOk,
    }
    public enum OpenNotOpen
    {
        Open = 0,
        NotOpen
    }
    public enum OpenPreset
    {
        OpenAndPreset  = 0,
        PresetOnly,
        OpenOnly
    }
    public enum OrderRec
    {
        Item = 0,
        Group
    }
    public enum OrderRecordOutputType
    {
        Receipt               = 0,
        KitchenPrinter1,
        KitchenPrinter2
    }
    public enum OutputLocation
    {
        ReceiptPrinter        = 0,
        KitchenPrinterOne,
        KitchenPrinterTwo,
        None
    }
    public enum PLUType
    {
        Normal          = 0,
        CondimentAllowed,
        Condiment,
        Preparation
    }
    public enum PlusMinus
    {
        Plus = 0,
        Minus
    }
    public enum PositiveNegative
    {
        Positive = 0,
        Negative,
    }
    public enum PowerSaveMode
    {
        Off = 0,
        FiveteenMinutes,
        ThirtyMinutes,
        SixtyMinutes,
    }
    public enum PricePrintType
    {
        TotalAmount = 0,
        UnitPrice,
        NoPrint
    }
    public enum PrintPosition
    {
        AfterTenderAmount = 0,
        BeforeTotalAmount
    }
    public enum ReportType
    {
        Z1 = 0,
        Z2
    }
    public enum SoundNoSound
    {
        Sound = 0,
        NoSound
    }
    public enum TaxCalculationMode
    {
        None = 0,
        AddOnTax,
        VATCalculation,
    }
    /// <summary>
    /// TwelveHours is 0 and is the default, even though TwentyFourHours is listed first.
    /// </summary>
    public enum TimeFormat
    {
        TwentyFourHours = 1,
        TwelveHours = 0,
    }
    public enum WithWithout
    {
        With = 0,
        Without
    }
}

namespace AlraNix.Helper
{
    /// <summary>
    /// Uses explicit values 0 and 1 and is declared in the Helper namespace rather than Enum.
    /// </summary>
    public enum ByteEncoding
    {
        Ascii = 0,
        Number = 1
    }
    
}
