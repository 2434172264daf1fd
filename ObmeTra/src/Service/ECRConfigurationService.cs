/*
 * Converts cash-register configuration between fixed-layout binary programming files and DTOs,
 * with full read and write support only for the ECR-120. ReadFromDirectory picks a programming
 * subfolder through GetConfigDir and passes one file path to each section reader, and each reader
 * returns an empty DTO when its file is missing. Readers walk bytes by fixed record layouts or,
 * for the system file, by fixed offsets; the writers validate their DTO and then rebuild the same
 * layouts. WriteConfiguration writes every section twice, first under the target directory and
 * then under the register's FilesystemPath, each time inside the CLOVER_PROGRAMMINGDATA_DIRECTORY
 * subfolder.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using ObmeTra.Service.ServiceContract;
using AlraNix.DTO;
using AlraNix.Enum;
using AlraNix.Helper;
using PriroVo.Query;

#endregion

namespace ObmeTra.Service
{
    /// <summary>
    /// The only instance state is the read-only model table; every buffer and counter lives inside
    /// a single call. The write methods change the DTOs they are given: they trim department and
    /// PLU names, pad and convert clerk names, and fill empty clerk PINs. Callers see those edits
    /// after the call returns.
    /// </summary>
    public class ECRConfigurationService : AService, IECRConfigurationService
    {
        #region const

        /// <summary>
        /// Primary subfolder: GetConfigDir tries it before the fallback, and every writer puts its
        /// file here. Paths are joined by plain string concatenation, so with pDirectory "D:" the
        /// clerk read path becomes "D:/PRGMODE//PRG_CLK.BIN".
        /// </summary>
        private const string CLOVER_PROGRAMMINGDATA_DIRECTORY = "/PRGMODE/";
        /// <summary>
        /// Consulted only when the primary subfolder does not exist under the given directory. No
        /// writer targets it, so data read from here is written back under the primary subfolder.
        /// </summary>
        private const string CLOVER_PROGRAMMINGDATA_FALLBACK_DIRECTORY = "/PRGINIT/";
        /// <summary>
        /// Used when reading. The clerk writer builds its file name from its own literal without
        /// the leading slash, so renaming this file means changing both places.
        /// </summary>
        private const string CLOVER_CLERK_CONFIG_FILE = "/PRG_CLK.BIN";
        private const string CLOVER_PLU_CONFIG_FILE = "/PRG_PLU.BIN";
        private const string CLOVER_DEPARTMENT_CONFIG_FILE = "/PRG_DEPT.BIN";
        private const string CLOVER_SYSTEM_CONFIG_FILE = "/PRG_MODE.BIN";
        /// <summary>
        /// Only WriteLogoECR120 uses this name; ReadFromDirectory never reads a logo back.
        /// </summary>
        private const string CLOVER_LOGO_FILE = "/GRAPHHD.BIN";

        #endregion

        #region Fields
        /// <summary>
        /// Keys are compared exactly and case-sensitively. So "ecr-120" in lower case is not found
        /// here, even though the read and write switches lower-case the model name before matching.
        /// </summary>
        private readonly Dictionary<string, bool> mIsConfigurableDictionary = new Dictionary<string, bool>
                                                                                  {
                                                                                      {"ECR-120",true },
                                                                                      {"ECR-18x",true }
                                                                                  };


        #endregion

        #region public
        /// <summary>
        /// Returns the flag stored under the model's name, or false when the name is not a key,
        /// because FirstOrDefault on an empty bool sequence yields false.
        /// </summary>
        public bool IsConfigurable(ECRModelDTO pModel)
        {
            if (mIsConfigurableDictionary != null)
            {
                   return mIsConfigurableDictionary.Where(keyValuePair => keyValuePair.Key == pModel.Name).Select(keyValuePair => keyValuePair.Value).FirstOrDefault();
            }
            return false;
        }

        /// <summary>
        /// Both argument checks run before the model switch, so an empty directory throws
        /// ArgumentNullException even for an unsupported model. The model name is lower-cased
        /// before matching, so "ECR-120" and "ecr-120" take the same branch.
        /// </summary>
        public ECRConfigurationDTO ReadFromDirectory(ElectronicCashRegisterDTO pCashRegister, string pDirectory)
        {
            if (string.IsNullOrEmpty(pDirectory)) throw new ArgumentNullException("pDirectory");
            if (pCashRegister == null) throw new ArgumentNullException("pCashRegister");
            var model = pCashRegister.Model.Name.ToLower();
            var ecrConfiguration = new ECRConfigurationDTO();
            switch (model)
            {
                case "ecr-120":
                    // A null result means neither subfolder exists. In that case the method
                    // returns an empty configuration instead of throwing.
                    var configDir = GetConfigDir(pCashRegister, pDirectory);
                    if (string.IsNullOrEmpty(configDir)) return new ECRConfigurationDTO();
                    // Read Clerks
                    var currentFile = configDir + CLOVER_CLERK_CONFIG_FILE;
                    // Each reader checks for its own file, so a folder holding only some of the
                    // four files yields a configuration whose missing sections are empty DTOs. No
                    // logo is read, so LogoConfiguration keeps whatever a new ECRConfigurationDTO
                    // holds.
                    ecrConfiguration.ClerkConfiguration = ReadClerkConfigurationECR120(currentFile);
                    // Read Plu
                    currentFile = configDir + CLOVER_PLU_CONFIG_FILE;
                    ecrConfiguration.PLUConfiguration = ReadPluConfigurationECR120(currentFile);
                    // Read Department
                    currentFile = configDir + CLOVER_DEPARTMENT_CONFIG_FILE;
                    ecrConfiguration.DepartmentConfiguration = ReadDepartmentConfigurationECR120(currentFile);
                    // Read System
                    currentFile = configDir + CLOVER_SYSTEM_CONFIG_FILE;
                    ecrConfiguration.SystemConfiguration = ReadSystemConfigurationECR120(currentFile);
                    break;
                case "ecr-18x":
                    // No file is read for this model; pDirectory only has to be non-empty. The
                    // configuration is taken from
                    // RalriDor.TestDataProvider.ECR1880WithValidConfiguration, and its logo is
                    // replaced by a new ECRLogoDTO before returning.
                    ecrConfiguration = RalriDor.TestDataProvider.ECR1880WithValidConfiguration.Configuration;
                    ecrConfiguration.LogoConfiguration.LogoDTO = new ECRLogoDTO();

                    return ecrConfiguration;
                default:
                    // Reached for any model name other than the two above, after both arguments
                    // have passed their checks.
                    throw new NotImplementedException("model not implemented yet");
            }

            return ecrConfiguration;
        }

        /// <summary>
        /// Returns the primary path when that folder exists, otherwise the fallback path when that
        /// one exists, otherwise null. The test is Directory.Exists on the concatenated strings, so
        /// the folders must already be present.
        /// </summary>
        private string GetConfigDir(ElectronicCashRegisterDTO pCashRegister, string pDirectory)
        {
            if (Directory.Exists(pDirectory + CLOVER_PROGRAMMINGDATA_DIRECTORY))
            {
                return pDirectory + CLOVER_PROGRAMMINGDATA_DIRECTORY;
            }
            if (Directory.Exists(pDirectory + CLOVER_PROGRAMMINGDATA_FALLBACK_DIRECTORY))
            {
                return pDirectory + CLOVER_PROGRAMMINGDATA_FALLBACK_DIRECTORY;
            }
            return null;
        }

        /// <summary>
        /// Sections are written in the order clerks, PLUs, departments, system, logo, and each
        /// writer validates its own input just before writing. A failure in a later section
        /// therefore leaves the earlier files in place. For example, valid clerks and PLUs with
        /// only 39 departments produce PRG_CLK.BIN and PRG_PLU.BIN in the target folder before the
        /// department writer throws.
        /// </summary>
        public void WriteConfiguration(ElectronicCashRegisterDTO pCashRegister, string pTargetDirectory)
        {
            if (pCashRegister == null) throw new ArgumentNullException("pCashRegister");
            if (string.IsNullOrEmpty(pTargetDirectory)) throw new ArgumentNullException("pTargetDirectory");

            // Only the ECR-120 can be written. An ecr-18x register, although readable above, falls
            // to the default branch and throws NotImplementedException.
            string model = pCashRegister.Model.Name.ToLower();

            switch (model)
            {
                case "ecr-120":
                    // Write config to directory
                    WriteClerkConfigurationECR120(pTargetDirectory, pCashRegister.Configuration.ClerkConfiguration);
                    WritePluConfigurationECR120(pTargetDirectory, pCashRegister.Configuration.PLUConfiguration);
                    WriteDepartmentConfigurationECR120(pTargetDirectory, pCashRegister.Configuration.DepartmentConfiguration);
                    WriteSystemConfigurationECR120(pTargetDirectory, pCashRegister.Configuration.SystemConfiguration);
                    // The logo writer returns without writing when no logo filename is set, so a
                    // register without a logo still gets the four section files.
                    WriteLogoECR120(pTargetDirectory, pCashRegister.Configuration.LogoConfiguration);
                    
                    // Write config to connected ecr
                    WriteClerkConfigurationECR120(pCashRegister.FilesystemPath, pCashRegister.Configuration.ClerkConfiguration);
                    // This second pass validates the DTOs as the first pass left them: clerk names
                    // already padded and converted, empty PINs already "000", and department and
                    // PLU names already trimmed. An empty FilesystemPath makes the clerk writer
                    // throw ArgumentNullException, but only after every file under
                    // pTargetDirectory has been written.
                    WritePluConfigurationECR120(pCashRegister.FilesystemPath, pCashRegister.Configuration.PLUConfiguration);
                    WriteDepartmentConfigurationECR120(pCashRegister.FilesystemPath, pCashRegister.Configuration.DepartmentConfiguration);
                    WriteSystemConfigurationECR120(pCashRegister.FilesystemPath, pCashRegister.Configuration.SystemConfiguration);
                    WriteLogoECR120(pCashRegister.FilesystemPath, pCashRegister.Configuration.LogoConfiguration);
                    break;
                default:
                    throw new NotImplementedException();
            }
        }
        #endregion

        #region private

        /// <summary>
        /// Reads the bytes from RangeFrom to RangeTo as one number through
        /// BinaryHelper.GetByteRangeAsNumber and pairs it with the given ID. The system reader
        /// passes four-byte ranges, such as 16–19 for rate 1.
        /// </summary>
        private TaxRateDTO GetTaxRate(Range pRange, byte[] pContent, int pTaxID)
        {
            var taxRate = new TaxRateDTO();
            taxRate.TaxID = pTaxID;
            var value = BinaryHelper.GetByteRangeAsNumber(pContent, pRange.RangeFrom, pRange.RangeTo);
            taxRate.Rate = value;
            return taxRate;
        }

        /// <summary>
        /// Decodes the system file by absolute offsets, which must agree with
        /// WriteSystemConfigurationECR120, the method that lays the same fields into a 403-byte
        /// buffer. Bit flags sit in bytes 0–2 and 12–14, whole-byte enumerations in bytes 4–11,
        /// numbers and passwords in 16–49, and sign flags in byte 50. Text fields and four currency
        /// blocks follow. Bytes 3 and 15 are never read; the writer sets them to zero.
        /// </summary>
        private ECRSystemConfigurationDTO ReadSystemConfigurationECR120(string pFilename)
        {
            var currentFile = pFilename;
            if (!File.Exists(currentFile)) return new ECRSystemConfigurationDTO();
            var source = FileHelper.ReadAsByteArray(currentFile);

            var systemConfiguration = new ECRSystemConfigurationDTO();

            // Byte 0 packs eight flags, one per bit from bit 0 upward. A set bit selects the first
            // enum member named, so a set bit 0 means DDMMYY and a clear one MMDDYY.
            systemConfiguration.DateFormat = BinaryHelper.GetBitOfByteArray(source, 0, 0) ? DateFormat.DDMMYY : DateFormat.MMDDYY;
            systemConfiguration.TimeFormat = BinaryHelper.GetBitOfByteArray(source, 0, 1) ? TimeFormat.TwentyFourHours : TimeFormat.TwelveHours;
            systemConfiguration.JournalActivity = BinaryHelper.GetBitOfByteArray(source, 0, 2) ? JournalActivity.Standard : JournalActivity.Dynamic;
            systemConfiguration.ElectronicJournalInputMode = BinaryHelper.GetBitOfByteArray(source, 0, 3) ? ElectronicJournalInputMode.FullRegistration : ElectronicJournalInputMode.OnlySalesReceipt;
            // Bits 4, 5 and 6 of byte 0 are read inverted: a cleared bit means Active. The writer
            // passes 0 instead of 1 as IntegerToBoolean's second argument for exactly these three
            // bits, so both sides have to change together.
            systemConfiguration.WarningBeepFullElectronicJournalAtEnd = !BinaryHelper.GetBitOfByteArray(source, 0, 5) ? ActiveInactive.Active : ActiveInactive.Inactive;
            systemConfiguration.WarningBeepFullElectronicJournalAtStart = !BinaryHelper.GetBitOfByteArray(source, 0, 4) ? ActiveInactive.Active : ActiveInactive.Inactive;
            systemConfiguration.ClerkSystemActivity = !BinaryHelper.GetBitOfByteArray(source, 0, 6) ? ActiveInactive.Active : ActiveInactive.Inactive;
            systemConfiguration.ClerkSecurityCodeCompulsory = BinaryHelper.GetBitOfByteArray(source, 0, 7) ? Compulsory.Compulsory : Compulsory.NotCompulsory;

            // Byte 1 uses bits 0–4 and 6. Bits 5 and 7 are ignored here and left clear by the
            // writer.
            systemConfiguration.ClerkLoginEachTransaction = BinaryHelper.GetBitOfByteArray(source, 1, 0) ? Compulsory.Compulsory : Compulsory.NotCompulsory;
            systemConfiguration.ZeroPriceRegistration = BinaryHelper.GetBitOfByteArray(source, 1, 1) ? ActiveInactive.Active : ActiveInactive.Inactive;
            systemConfiguration.ForeignCurrencyCalculationMode = BinaryHelper.GetBitOfByteArray(source, 1, 2) ? CalculationMode.Multiple : CalculationMode.Devide;
            systemConfiguration.MultipleReceiptActivity = BinaryHelper.GetBitOfByteArray(source, 1, 3) ? ActiveInactive.Active : ActiveInactive.Inactive;
            systemConfiguration.OpenOnNoSale = BinaryHelper.GetBitOfByteArray(source, 1, 4) ? ActiveInactive.Active : ActiveInactive.Inactive;
            systemConfiguration.ZeroSkipOnZ1Z2Report = BinaryHelper.GetBitOfByteArray(source, 1, 6) ? ActiveInactive.Active : ActiveInactive.Inactive;

            // Only bits 2 and 3 of byte 2 carry data.
            systemConfiguration.PrinterFontSize = BinaryHelper.GetBitOfByteArray(source, 2, 2) ? FontSize.SmallSize : FontSize.NormalSize;
            systemConfiguration.ElectronicJournalPrintMode = BinaryHelper.GetBitOfByteArray(source, 2, 3) ? NormalCompressed.Compressed : NormalCompressed.Normal;
            // Bytes 4 to 11 each hold one enumeration as a plain number, compared in turn with the
            // members' numeric values. A byte that matches no member raises no error and leaves
            // the property at whatever a new ECRSystemConfigurationDTO holds.
            var DP = BinaryHelper.GetByteAsInteger(source, 4);
            if (DP == (int)DecimalPointPosition.X)
            {
                systemConfiguration.DecimalPointPosition = DecimalPointPosition.X;
            }
            else if (DP == (int)DecimalPointPosition.Xx)
            {
                systemConfiguration.DecimalPointPosition = DecimalPointPosition.Xx;
            }
            else if (DP == (int)DecimalPointPosition.Xxx)
            {
                systemConfiguration.DecimalPointPosition = DecimalPointPosition.Xxx;
            }
            else if (DP == (int)DecimalPointPosition.Xxxx)
            {
                systemConfiguration.DecimalPointPosition = DecimalPointPosition.Xxxx;
            }
            // Byte 5 is recognised only for the three tax modes listed. The writer fills it by
            // Convert.ToByte of the same enum value.
            var TC = BinaryHelper.GetByteAsInteger(source, 5);
            if (TC == (int)TaxCalculationMode.None)
            {
                systemConfiguration.TaxCalculationMode = TaxCalculationMode.None;
            }
            else if (TC == (int)TaxCalculationMode.AddOnTax)
            {
                systemConfiguration.TaxCalculationMode = TaxCalculationMode.AddOnTax;
            }
            else if (TC == (int)TaxCalculationMode.VATCalculation)
            {
                systemConfiguration.TaxCalculationMode = TaxCalculationMode.VATCalculation;
            }
            var FR = BinaryHelper.GetByteAsInteger(source, 6);
            if (FR == (int)FractionRoundingMode.RoundDown)
            {
                systemConfiguration.FractionRoundingMode = FractionRoundingMode.RoundDown;
            }
            else if (FR == (int)FractionRoundingMode.RoundOff)
            {
                systemConfiguration.FractionRoundingMode = FractionRoundingMode.RoundOff;
            }
            else if (FR == (int)FractionRoundingMode.RoundUp)
            {
                systemConfiguration.FractionRoundingMode = FractionRoundingMode.RoundUp;
            }
            var ER = BinaryHelper.GetByteAsInteger(source, 7);
            if (ER == (int)EuropeanRoundingMode.NoEuropeanRounding)
            {
                systemConfiguration.EuropeanRoundingMode = EuropeanRoundingMode.NoEuropeanRounding;
            }
            else if (ER == (int)EuropeanRoundingMode.SwitzerlandRounding)
            {
                systemConfiguration.EuropeanRoundingMode = EuropeanRoundingMode.SwitzerlandRounding;
            }
            else if (ER == (int)EuropeanRoundingMode.DanishRounding)
            {
                systemConfiguration.EuropeanRoundingMode = EuropeanRoundingMode.DanishRounding;
            }
            var LD = BinaryHelper.GetByteAsInteger(source, 8);
            if (LD == (int)LineDistanceMode.ZeroFifty)
            {
                systemConfiguration.LineDistanceMode = LineDistanceMode.ZeroFifty;
            }
            else if (LD == (int)LineDistanceMode.ZeroSeventyFive)
            {
                systemConfiguration.LineDistanceMode = LineDistanceMode.ZeroSeventyFive;
            }
            else if (LD == (int)LineDistanceMode.One)
            {
                systemConfiguration.LineDistanceMode = LineDistanceMode.One;
            }
            else if (LD == (int)LineDistanceMode.OneTwentyFive)
            {
                systemConfiguration.LineDistanceMode = LineDistanceMode.OneTwentyFive;
            }
            else if (LD == (int)LineDistanceMode.OneFivty)
            {
                systemConfiguration.LineDistanceMode = LineDistanceMode.OneFivty;
            }
            else if (LD == (int)LineDistanceMode.OneSeventyFive)
            {
                systemConfiguration.LineDistanceMode = LineDistanceMode.OneSeventyFive;
            }
            else if (LD == (int)LineDistanceMode.Two)
            {
                systemConfiguration.LineDistanceMode = LineDistanceMode.Two;
            }
            else if (LD == (int)LineDistanceMode.TwoTwentyFive)
            {
                systemConfiguration.LineDistanceMode = LineDistanceMode.TwoTwentyFive;
            }
            else if (LD == (int)LineDistanceMode.TwoFivty)
            {
                systemConfiguration.LineDistanceMode = LineDistanceMode.TwoFivty;
            }
            else if (LD == (int)LineDistanceMode.TwoSeventyFive)
            {
                systemConfiguration.LineDistanceMode = LineDistanceMode.TwoSeventyFive;
            }
            // Only two languages are decoded from byte 9. Any other value leaves Language
            // unchanged from the DTO's initial value.
            var L = BinaryHelper.GetByteAsInteger(source, 9);
            if (L == (int)Language.German)
            {
                systemConfiguration.Language = Language.German;
            }
            else if (L == (int)Language.English)
            {
                systemConfiguration.Language = Language.English;
            }
            // The writer fills byte 10 differently from its neighbours. It encodes the enum
            // value's decimal text with ByteEncoding.Number and keeps the first byte, while this
            // reader compares the raw byte with the enum value. Any change to MemorySharing values
            // therefore has to be checked on both sides.
            var MS = BinaryHelper.GetByteAsInteger(source, 10);
            if (MS == (int)MemorySharing.ZeroPLU)
            {
                systemConfiguration.MemorySharing = MemorySharing.ZeroPLU;
            }
            else if (MS == (int)MemorySharing.TwohundredPLU)
            {
                systemConfiguration.MemorySharing = MemorySharing.TwohundredPLU;
            }
            else if (MS == (int)MemorySharing.FivehundredPLU)
            {
                systemConfiguration.MemorySharing = MemorySharing.FivehundredPLU;
            }
            else if (MS == (int)MemorySharing.ThousendPLU)
            {
                systemConfiguration.MemorySharing = MemorySharing.ThousendPLU;
            }
            var PW = BinaryHelper.GetByteAsInteger(source, 11);
            if (PW == (int)PowerSaveMode.Off)
            {
                systemConfiguration.PowerSaveMode = PowerSaveMode.Off;
            }
            else if (PW == (int)PowerSaveMode.FiveteenMinutes)
            {
                systemConfiguration.PowerSaveMode = PowerSaveMode.FiveteenMinutes;
            }
            else if (PW == (int)PowerSaveMode.ThirtyMinutes)
            {
                systemConfiguration.PowerSaveMode = PowerSaveMode.ThirtyMinutes;
            }
            else if (PW == (int)PowerSaveMode.SixtyMinutes)
            {
                systemConfiguration.PowerSaveMode = PowerSaveMode.SixtyMinutes;
            }

            // In byte 12, bit 2 is unused. The test on bit 4 is negated but still yields Active
            // when the bit is set, unlike the inverted bits of byte 0.
            systemConfiguration.DatePrintActivity = BinaryHelper.GetBitOfByteArray(source, 12, 0) ? ActiveInactive.Active : ActiveInactive.Inactive;
            systemConfiguration.TimePrintActivity = BinaryHelper.GetBitOfByteArray(source, 12, 1) ? ActiveInactive.Active : ActiveInactive.Inactive;
            systemConfiguration.SubtotalWhenSubtotalPressed = BinaryHelper.GetBitOfByteArray(source, 12, 3) ? ActiveInactive.Active : ActiveInactive.Inactive;
            systemConfiguration.TaxSymbolOfRideHandSideOfAmount = !BinaryHelper.GetBitOfByteArray(source, 12, 4) ? ActiveInactive.Inactive : ActiveInactive.Active;
            systemConfiguration.TaxDetailsPrintPosition = BinaryHelper.GetBitOfByteArray(source, 12, 5) ? PrintPosition.BeforeTotalAmount : PrintPosition.AfterTenderAmount;
            systemConfiguration.TaxAmountSplitPerRatePrintActivity = BinaryHelper.GetBitOfByteArray(source, 12, 6) ? ActiveInactive.Active : ActiveInactive.Inactive;
            systemConfiguration.TotalTaxAmountPrintActivity = BinaryHelper.GetBitOfByteArray(source, 12, 7) ? ActiveInactive.Active : ActiveInactive.Inactive;

            // Byte 13 uses all eight bits, and a set bit means Active for each of them.
            systemConfiguration.TaxableAmountSplitPerRatePrintActivity = BinaryHelper.GetBitOfByteArray(source, 13, 0) ? ActiveInactive.Active : ActiveInactive.Inactive;
            systemConfiguration.TotalTaxableAmountPrintActivity = BinaryHelper.GetBitOfByteArray(source, 13, 1) ? ActiveInactive.Active : ActiveInactive.Inactive;
            systemConfiguration.TaxableAmountOutOfTaxSplitPerRatePrintActivity = BinaryHelper.GetBitOfByteArray(source, 13, 2) ? ActiveInactive.Active : ActiveInactive.Inactive;
            systemConfiguration.TotalTaxableAmountOutOfTaxPrintActivity = BinaryHelper.GetBitOfByteArray(source, 13, 3) ? ActiveInactive.Active : ActiveInactive.Inactive;
            systemConfiguration.NoSalePrint = BinaryHelper.GetBitOfByteArray(source, 13, 4) ? ActiveInactive.Active : ActiveInactive.Inactive;
            systemConfiguration.XzReportHeaderPrint = BinaryHelper.GetBitOfByteArray(source, 13, 5) ? ActiveInactive.Active : ActiveInactive.Inactive;
            systemConfiguration.ZCounterPrint = BinaryHelper.GetBitOfByteArray(source, 13, 6) ? ActiveInactive.Active : ActiveInactive.Inactive;
            systemConfiguration.GtonZReportPrint = BinaryHelper.GetBitOfByteArray(source, 13, 7) ? ActiveInactive.Active : ActiveInactive.Inactive;

            // Byte 14 uses bits 0, 2, 3 and 5. Bit 5, the graphical header, is inverted both here
            // and in the writer, which turns Active into 0 before setting the bit.
            systemConfiguration.PaymentMediaCounterOnZReportPrint = BinaryHelper.GetBitOfByteArray(source, 14, 0) ? ActiveInactive.Active : ActiveInactive.Inactive;
            systemConfiguration.VoidTotalOnZReport = BinaryHelper.GetBitOfByteArray(source, 14, 2) ? ActiveInactive.Active : ActiveInactive.Inactive;
            systemConfiguration.RefundTotalOnZReport = BinaryHelper.GetBitOfByteArray(source, 14, 3) ? ActiveInactive.Active : ActiveInactive.Inactive;
            systemConfiguration.GraphicalHeaderPrint = !BinaryHelper.GetBitOfByteArray(source, 14, 5) ? ActiveInactive.Active : ActiveInactive.Inactive;

            // Four tax rates follow byte 15, four bytes each at 16–19, 20–23, 24–27 and 28–31,
            // tagged with IDs 1 to 4. The writer fills the same start offsets from eight-digit
            // zero-padded text.
            systemConfiguration.TaxRate1 = GetTaxRate(new Range(16, 19), source, 1);
            systemConfiguration.TaxRate2 = GetTaxRate(new Range(20, 23), source, 2);
            systemConfiguration.TaxRate3 = GetTaxRate(new Range(24, 27), source, 3);
            systemConfiguration.TaxRate4 = GetTaxRate(new Range(28, 31), source, 4);

            // Two four-byte amounts at 32–39 and two two-byte percentages at 40–43 are decoded as
            // numbers. Their signs are not stored here but in byte 50.
            systemConfiguration.PlusMinus1Price = BinaryHelper.GetByteRangeAsNumber(source, 32, 35);
            systemConfiguration.PlusMinus2Price = BinaryHelper.GetByteRangeAsNumber(source, 36, 39);
            systemConfiguration.Percent1Rate = BinaryHelper.GetByteRangeAsNumber(source, 40, 41);
            systemConfiguration.Percent2Rate = BinaryHelper.GetByteRangeAsNumber(source, 42, 43);

            // Each password takes two bytes (44–45, 46–47, 48–49) and is taken through
            // GetByteRangeAsItIs rather than as a number. The writer produces these bytes from the
            // password text zero-padded to four characters.
            systemConfiguration.CalculationModePassword = BinaryHelper.GetByteRangeAsItIs(source, 44, 45);
            systemConfiguration.TrainingModePassword = BinaryHelper.GetByteRangeAsItIs(source, 46, 47);
            systemConfiguration.ZReportPassword = BinaryHelper.GetByteRangeAsItIs(source, 48, 49);


            // Byte 50 holds the signs of the four adjustments in bits 0–3; a set bit means Minus.
            systemConfiguration.PlusMinus1Sign = BinaryHelper.GetBitOfByteArray(source, 50, 0) ? PlusMinus.Minus : PlusMinus.Plus;
            systemConfiguration.PlusMinus2Sign = BinaryHelper.GetBitOfByteArray(source, 50, 1) ? PlusMinus.Minus : PlusMinus.Plus;
            systemConfiguration.Percent1Sign = BinaryHelper.GetBitOfByteArray(source, 50, 2) ? PlusMinus.Minus : PlusMinus.Plus;
            systemConfiguration.Percent2Sign = BinaryHelper.GetBitOfByteArray(source, 50, 3) ? PlusMinus.Minus : PlusMinus.Plus;

            // Header texts start every 24 bytes from 51, so header n starts at 51 + 24·(n−1); the
            // third header, for example, starts at 99. Each range ends where the next begins, and
            // the writer lays six 24-byte headers there. Trim removes leading and trailing white
            // space from the fixed-width text.
            systemConfiguration.HeaderLine1 = BinaryHelper.GetByteRangeAsAscii(source, 51, 75).Trim();
            systemConfiguration.HeaderLine2 = BinaryHelper.GetByteRangeAsAscii(source, 75, 99).Trim();
            systemConfiguration.HeaderLine3 = BinaryHelper.GetByteRangeAsAscii(source, 99, 123).Trim();
            systemConfiguration.HeaderLine4 = BinaryHelper.GetByteRangeAsAscii(source, 123, 147).Trim();
            systemConfiguration.HeaderLine5 = BinaryHelper.GetByteRangeAsAscii(source, 147, 171).Trim();
            systemConfiguration.HeaderLine6 = BinaryHelper.GetByteRangeAsAscii(source, 171, 195).Trim();

            // The four footers continue the same 24-byte steps from 195 up to 291.
            systemConfiguration.FooterLine1 = BinaryHelper.GetByteRangeAsAscii(source, 195, 219).Trim();
            systemConfiguration.FooterLine2 = BinaryHelper.GetByteRangeAsAscii(source, 219, 243).Trim();
            systemConfiguration.FooterLine3 = BinaryHelper.GetByteRangeAsAscii(source, 243, 267).Trim();
            systemConfiguration.FooterLine4 = BinaryHelper.GetByteRangeAsAscii(source, 267, 291).Trim();

            // Payment names are 12-byte fields from 291 in the order cash, check, change, card,
            // ending at 339.
            systemConfiguration.PaymentCashName = BinaryHelper.GetByteRangeAsAscii(source, 291, 303).Trim();
            systemConfiguration.PaymentCheckName = BinaryHelper.GetByteRangeAsAscii(source, 303, 315).Trim();
            systemConfiguration.PaymentChangeName = BinaryHelper.GetByteRangeAsAscii(source, 315, 327).Trim();
            systemConfiguration.PaymentCardName = BinaryHelper.GetByteRangeAsAscii(source, 327, 339).Trim();

            // Currency blocks are 16 bytes apart, starting at 339, 355, 371 and 387.
            // GetForeignCurrency uses only RangeFrom, so the differing RangeTo of the fourth block
            // has no effect. That block ends at 403, the fixed length the writer checks.
            systemConfiguration.ForeignCurrency1 = GetForeignCurrency(new Range(339, 354), source, 1);
            systemConfiguration.ForeignCurrency2 = GetForeignCurrency(new Range(355, 370), source, 2);
            systemConfiguration.ForeignCurrency3 = GetForeignCurrency(new Range(371, 386), source, 3);
            systemConfiguration.ForeignCurrency4 = GetForeignCurrency(new Range(387, 403), source, 4);

            return systemConfiguration;
        }

        /// <summary>
        /// Reads one currency block relative to RangeFrom: a name range of ten bytes, the currency
        /// decimal-point byte at +10, the return decimal-point byte at +11 and the rate from +12 to
        /// +15. For the block at 355 that gives the name from 355, single bytes at 365 and 366, and
        /// the rate over 367–370. ECR120ForeignCurrencyToByteArray builds the block in the same
        /// order.
        /// </summary>
        private ForeignCurrencyDTO GetForeignCurrency(Range pRange, byte[] pContent, int pForeignCurrencyID)
        {
            var name = BinaryHelper.GetByteRangeAsAscii(pContent, pRange.RangeFrom, pRange.RangeFrom + 10);
            var DecimalPointCurrency = BinaryHelper.GetByteAsInteger(pContent, (pRange.RangeFrom + 10));
            var DecimalPointReturn = BinaryHelper.GetByteAsInteger(pContent, (pRange.RangeFrom + 11));
            var Rate = BinaryHelper.GetByteRangeAsNumber(pContent, pRange.RangeFrom + 12, pRange.RangeFrom + 15);
            return new ForeignCurrencyDTO
                       {
                           ForeignCurrencyID = pForeignCurrencyID,
                           DecimalPointReturn = DecimalPointReturn,
                           DecimalPointCurrency = DecimalPointCurrency,
                           Rate = Rate,
                           Name = name.Trim(),
                       };
        }


        /// <summary>
        /// Reads the department file as back-to-back 18-byte records: name in 0–11, option flags in
        /// 12, tax byte in 13 and price in 14–17. A position counter walks each record and resets
        /// after byte 17, where the finished record is appended. IDs are not stored in the file;
        /// they are counted from 1 in file order, so the order the writer uses decides the IDs read
        /// back. Trailing bytes that do not complete a record never reach the list.
        /// </summary>
        private ECRDepartmentConfigurationDTO ReadDepartmentConfigurationECR120(string pFilename)
        {
            var currentFile = pFilename;
            if (!File.Exists(currentFile)) return new ECRDepartmentConfigurationDTO();
            var source = FileHelper.ReadAsByteArray(currentFile);

            var FromToNameRange = new Range(0, 11);
            var FromToDataOptionRange = new Range(12, 12);
            var FromToTaxIDeRange = new Range(13, 13);
            var FromToPriceRange = new Range(14, 17);
            // LastRange coincides with the final price byte. The price branch handles that byte
            // first, so the record is closed only once its price is complete.
            var LastRange = new Range(17, 17);

            var departmentList = new List<DepartmentDTO>();

            var currentIndex = 0;
            var departmentDTO = new DepartmentDTO();
            var currentDepartmentID = 1;
            // Price digits collect here as hex text, with the last byte ending up leftmost.
            var currentPrice = "";
            foreach (var currentByte in source)
            {
                // All three decodings are made for every byte, but each field uses only one of
                // them: the name the character, the price the hex text, and the tax ID the decimal
                // value.
                var currentChar = ConvertHelper.ByteToAsciiChar(currentByte);
                var hexValue = ConvertHelper.ByteToHexadecimal(currentByte);
                var decValue = ConvertHelper.HexadecimalToDecimal(hexValue);


                if (FromToNameRange.IsInRange(currentIndex))
                {
                    departmentDTO.Name += currentChar;
                }
                else if (FromToDataOptionRange.IsInRange(currentIndex))
                {
                    // A set bit 0 gives Single and a set bit 1 gives Negative, the same bits the
                    // writer sets with BinaryHelper.SetBit.
                    var isNormalSingle = BinaryHelper.GetBitOfByte(currentByte, 0, true);
                    departmentDTO.NormalSingle = !isNormalSingle ? NormalSingle.Normal : NormalSingle.Single;
                    var isPositiveNegative = BinaryHelper.GetBitOfByte(currentByte, 1, true);
                    departmentDTO.PositiveNegative = !isPositiveNegative ? PositiveNegative.Positive : PositiveNegative.Negative;
                }
                else if (FromToPriceRange.IsInRange(currentIndex))
                {
                    // Prepending turns little-endian bytes into a digit string. Bytes 0x78, 0x56,
                    // 0x34, 0x12 at 14–17 give "78", then "5678", "345678" and finally "12345678",
                    // which Convert.ToInt32 reads as 12345678. This relies on two-character hex
                    // text per byte and only decimal digits in each nibble, as the writer
                    // produces.
                    currentPrice = hexValue + currentPrice;
                }
                else if (FromToTaxIDeRange.IsInRange(currentIndex))
                {
                    // Only byte 13 reaches this branch, so TaxID becomes that byte's decimal value
                    // added to the fresh DTO's initial TaxID. For example, a byte 0x03 gives 3
                    // when TaxID starts at 0.
                    departmentDTO.TaxID += decValue;
                }

                // Closes the record: the name is trimmed, the next sequential ID is assigned and
                // the collected price is parsed. Then the counter, the price text and the DTO are
                // reset for the next 18 bytes.
                if (LastRange.IsInRange(currentIndex))
                {
                    currentIndex = 0;


                    departmentDTO.Name = departmentDTO.Name.Trim();
                    departmentDTO.DepartmentID = currentDepartmentID;
                    currentDepartmentID++;
                    // The collected hex text is parsed as a decimal number, so a price byte whose
                    // hex text contains a letter, such as 0x1A, makes Convert.ToInt32 throw
                    // FormatException.
                    departmentDTO.Price = Convert.ToInt32(currentPrice);
                    currentPrice = "";

                    departmentList.Add(departmentDTO);
                    departmentDTO = new DepartmentDTO();
                }
                else
                {
                    currentIndex++;
                }
            }


            var result = new ECRDepartmentConfigurationDTO { Departments = departmentList };

            return result;
        }

        /// <summary>
        /// Reads the PLU file the same way as departments: name in 0–11, department byte at 13 and
        /// price in 14–17. A record closes whenever LastRange accepts the current position. Byte
        /// 12, which the writer fills with a fixed value, is never examined. PLU IDs are counted
        /// from 1 in file order.
        /// </summary>
        private ECRPLUConfigurationDTO ReadPluConfigurationECR120(string pFilename)
        {
            var currentFile = pFilename;
            if (!File.Exists(currentFile)) return new ECRPLUConfigurationDTO();
            var source = FileHelper.ReadAsByteArray(currentFile);

            var FromToNameRange = new Range(0, 11);
            var FromToDepartmentIDRange = new Range(13, 13);
            var FromToPriceRange = new Range(14, 17);
            // Built with one argument, unlike the two-argument ranges in the department and clerk
            // readers. The record closes exactly when IsInRange accepts the current position.
            var LastRange = new Range(17);

            var pluList = new List<PluDTO>();

            var currentIndex = 0;
            var pluDTO = new PluDTO();
            var currentPLUID = 1;
            var currentPrice = "";
            foreach (var currentByte in source)
            {
                var currentChar = ConvertHelper.ByteToAsciiChar(currentByte);
                var hexValue = ConvertHelper.ByteToHexadecimal(currentByte);
                var decValue = ConvertHelper.HexadecimalToDecimal(hexValue);

                if (FromToNameRange.IsInRange(currentIndex))
                {
                    pluDTO.Name += currentChar;
                }
                else if (FromToDepartmentIDRange.IsInRange(currentIndex))
                {
                    // The department byte stores its decimal digits as hex nibbles. Department 12
                    // is the byte 0x12, whose decimal value 18 turns back into the text "12" and
                    // then the number 12, reversing the writer. A zero byte is mapped to
                    // department 1, so a zero in the file still yields a non-zero department.
                    var depID = Convert.ToInt32(ConvertHelper.DecimalToHexadecimal(decValue));
                    pluDTO.DepartmentID += depID > 0 ? depID : 1;
                }
                else if (FromToPriceRange.IsInRange(currentIndex))
                {
                    // Same little-endian digit collection as in the department reader.
                    currentPrice = hexValue + currentPrice;
                }

                if (LastRange.IsInRange(currentIndex))
                {
                    currentIndex = 0;
                    pluDTO.Name = pluDTO.Name.Trim();
                    pluDTO.PluID = currentPLUID;
                    currentPLUID++;
                    // Parsing the collected text as decimal fails with FormatException for price
                    // bytes that are not two decimal digits in hex form.
                    pluDTO.Price = Convert.ToInt32(currentPrice);
                    currentPrice = "";
                    pluList.Add(pluDTO);
                    pluDTO = new PluDTO();
                }
                else
                {
                    currentIndex++;
                }
            }
            var result = new ECRPLUConfigurationDTO { Plus = pluList };
            return result;
        }

        /// <summary>
        /// Reads 16-byte clerk records: name in 0–11, type in 12, byte 13 unused, and a three-digit
        /// PIN packed into 14–15. Clerk IDs are counted from 1 in file order. When the file is
        /// missing, the returned DTO has no Clerks list set here.
        /// </summary>
        private ECRClerkConfigurationDTO ReadClerkConfigurationECR120(string pFileName)
        {
            var currentFile = pFileName;
            if (!File.Exists(currentFile)) return new ECRClerkConfigurationDTO();

            var source = FileHelper.ReadAsByteArray(currentFile);

            var FromToNameRange = new Range(0, 11);
            var FromToClerkTypeRange = new Range(12, 12);
            var FromToPinRange = new Range(14, 15);
            var LastRange = new Range(15, 15);

            var result = new ECRClerkConfigurationDTO();
            result.Clerks = new List<ClerkDTO>();
            var clerkDTO = new ClerkDTO();
            var currentIndex = 0;
            var currentClerkID = 1;
            foreach (var currentByte in source)
            {
                var currentChar = ConvertHelper.ByteToAsciiChar(currentByte);
                var hexValue = ConvertHelper.ByteToHexadecimal(currentByte);
                var decValue = ConvertHelper.HexadecimalToDecimal(hexValue);

                if (FromToNameRange.IsInRange(currentIndex))
                {
                    clerkDTO.Name += currentChar;
                }
                else if (FromToClerkTypeRange.IsInRange(currentIndex))
                {
                    // Any non-zero type byte means Training. The writer stores the type as a bool,
                    // which BinaryWriter writes as one byte: 1 for Training and 0 otherwise.
                    clerkDTO.ClerkType = decValue == 0 ? ClerkType.Normal : ClerkType.Training;
                }
                else if (FromToPinRange.IsInRange(currentIndex))
                {
                    // The PIN is rebuilt from two bytes. The first byte's hex text gives the last
                    // two digits, and the second character of the second byte's hex text gives the
                    // leading digit. PIN "123" is written as 0x23 then 0x01, which yields "23" and
                    // then "1" + "23" = "123". Substring(1, 1) needs two-character hex text for
                    // the second byte.
                    if (currentIndex == FromToPinRange.RangeFrom) clerkDTO.Pin = hexValue;
                    else if (currentIndex == FromToPinRange.RangeTo)
                    {
                        var tempPin = clerkDTO.Pin;
                        clerkDTO.Pin = hexValue.Substring(1, 1) + tempPin;
                    }
                }

                // At byte 15 the PIN is already complete, so the record is closed. The reset
                // counter makes the next byte position 0 of the following record.
                if (LastRange.IsInRange(currentIndex))
                {
                    clerkDTO.Name = clerkDTO.Name.Trim();
                    clerkDTO.ClerkID = currentClerkID;
                    currentClerkID++;
                    result.Clerks.Add(clerkDTO);
                    clerkDTO = new ClerkDTO();
                    currentIndex = 0;
                }
                else
                {
                    currentIndex++;
                }
            }

            return result;
        }
        #endregion

        #region Produce methods

        /// <summary>
        /// Writes the logo only when a filename is set; otherwise it returns without touching the
        /// folder or any existing logo file. The image is loaded through System.Drawing, mirrored
        /// horizontally, turned into bytes by ImageHelper, and passed through
        /// BinaryHelper.InvertByteArray before being written to GRAPHHD.BIN. Image size and format
        /// are not checked here.
        /// </summary>
        private void WriteLogoECR120(string pTargetDirectory, ECRLogoConfigurationDTO pLogoConfiguration)
        {
            if (pLogoConfiguration == null || pLogoConfiguration.LogoDTO == null || string.IsNullOrEmpty(pLogoConfiguration.LogoDTO.Filename)) return;
            byte[] imageBytes;
            // Both bitmaps are disposed before the output is written, so the source image file is
            // no longer held open by System.Drawing at that point.
            using (var logo = new Bitmap(pLogoConfiguration.LogoDTO.Filename))
            {
                using (var bmp = ImageHelper.RotateBitmap(RotateFlipType.RotateNoneFlipX, logo))
                {
                    imageBytes = ImageHelper.ConvertBitmapToByteArray(bmp);
                }
            }
            imageBytes = BinaryHelper.InvertByteArray(imageBytes);

            // The folder is created if missing and any existing logo file is deleted, as for the
            // other sections.
            var targetDirectory = pTargetDirectory + CLOVER_PROGRAMMINGDATA_DIRECTORY;
            var filename = targetDirectory + CLOVER_LOGO_FILE;
            
            PrepareOutputFileAndDirectory(targetDirectory, filename);
            using (var file = new FileStream(filename, FileMode.Create))
            {
                using (var binaryWriter = new BinaryWriter(file))
                {
                    binaryWriter.Write(imageBytes);
                }
            }
        }

        /// <summary>
        /// Builds the whole system file in memory before touching the disk, so an exception during
        /// encoding leaves any existing file untouched. A new byte array starts zeroed, so bits and
        /// bytes not assigned below stay zero. Offsets mirror ReadSystemConfigurationECR120.
        /// </summary>
        private void WriteSystemConfigurationECR120(string pTargetDirectory, ECRSystemConfigurationDTO pSystemConfiguration)
        {
            if (string.IsNullOrEmpty(pTargetDirectory)) throw new ArgumentNullException("pTargetDirectory");
            // 403 = 51 fixed bytes + ten 24-byte texts + four 12-byte payment names + four 16-byte
            // currency blocks. The length check before writing relies on this sum.
            var contentLength = 403;
            var content = new byte[contentLength];
            var dataOption1 = new BitArray(8, false);
            // Each flag is cast to its enum's integer and turned into a bit by
            // ConvertHelper.IntegerToBoolean with a second argument of 1. Bits 4–6 use 0 instead,
            // matching the reader's inverted reading of exactly those bits.
            dataOption1[0] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.DateFormat, 1);
            dataOption1[1] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.TimeFormat, 1);
            dataOption1[2] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.JournalActivity, 1);
            dataOption1[3] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.ElectronicJournalInputMode, 1);
            dataOption1[4] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.WarningBeepFullElectronicJournalAtStart, 0);
            dataOption1[5] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.WarningBeepFullElectronicJournalAtEnd, 0);
            dataOption1[6] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.ClerkSystemActivity, 0);
            dataOption1[7] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.ClerkSecurityCodeCompulsory, 1);
            content[0] = ConvertHelper.BitArrayToByte(dataOption1);

            var dataOption2 = new BitArray(8, false);
            dataOption2[0] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.ClerkLoginEachTransaction, 1);
            dataOption2[1] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.ZeroPriceRegistration, 1);
            dataOption2[2] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.ForeignCurrencyCalculationMode, 1);
            dataOption2[3] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.MultipleReceiptActivity, 1);
            dataOption2[4] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.OpenOnNoSale, 1);
            dataOption2[6] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.ZeroSkipOnZ1Z2Report, 1);
            content[1] = ConvertHelper.BitArrayToByte(dataOption2);

            var dataOption3 = new BitArray(8, false);
            dataOption3[2] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.PrinterFontSize, 1);
            dataOption3[3] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.ElectronicJournalPrintMode, 1);
            content[2] = ConvertHelper.BitArrayToByte(dataOption3);

            content[3] = ConvertHelper.BitArrayToByte(new BitArray(8, false)); // Should be 0
            // Bytes 4–11 take the enum values directly through Convert.ToByte, which throws
            // OverflowException for a value below 0 or above 255.
            var tempInt = (int)pSystemConfiguration.DecimalPointPosition;
            content[4] = Convert.ToByte(tempInt);
            tempInt = (int)pSystemConfiguration.TaxCalculationMode;
            content[5] = Convert.ToByte(tempInt);
            tempInt = (int)pSystemConfiguration.FractionRoundingMode;
			content[6] = Convert.ToByte(tempInt);
            tempInt = (int)pSystemConfiguration.EuropeanRoundingMode;
            content[7] = Convert.ToByte(tempInt);
            tempInt = (int)pSystemConfiguration.LineDistanceMode;
            content[8] = Convert.ToByte(tempInt);
            tempInt = (int)pSystemConfiguration.Language;
            content[9] = Convert.ToByte(tempInt);
            tempInt = (int)pSystemConfiguration.MemorySharing;
            // Only byte 10 goes through the Number encoding of the value's decimal text, and only
            // the first byte of that result is kept.
            content[10] = ConvertHelper.StringToByteArray(tempInt.ToString(), ByteEncoding.Number)[0];
            tempInt = (int)pSystemConfiguration.PowerSaveMode;
            content[11] = Convert.ToByte(tempInt);

            var printOption1 = new BitArray(8, false);
            printOption1[0] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.DatePrintActivity, 1);
            printOption1[1] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.TimePrintActivity, 1);
            printOption1[3] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.SubtotalWhenSubtotalPressed, 1);
            printOption1[4] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.TaxSymbolOfRideHandSideOfAmount, 1);
            printOption1[5] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.TaxDetailsPrintPosition, 1);
            printOption1[6] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.TaxAmountSplitPerRatePrintActivity, 1);
            printOption1[7] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.TotalTaxAmountPrintActivity, 1);
            content[12] = ConvertHelper.BitArrayToByte(printOption1);

            var printOption2 = new BitArray(8, false);
            printOption2[0] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.TaxableAmountSplitPerRatePrintActivity, 1);
            printOption2[1] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.TotalTaxableAmountPrintActivity, 1);
            printOption2[2] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.TaxableAmountOutOfTaxSplitPerRatePrintActivity, 1);
            printOption2[3] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.TotalTaxableAmountOutOfTaxPrintActivity, 1);
            printOption2[4] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.NoSalePrint, 1);
            printOption2[5] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.XzReportHeaderPrint, 1);
            printOption2[6] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.ZCounterPrint, 1);
            printOption2[7] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.GtonZReportPrint, 1);
            content[13] = ConvertHelper.BitArrayToByte(printOption2);

            var printOption3 = new BitArray(8, false);
            printOption3[0] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.PaymentMediaCounterOnZReportPrint, 1);
            printOption3[2] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.VoidTotalOnZReport, 1);
            printOption3[3] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.RefundTotalOnZReport, 1);
            var graphicalHeaderPrint = pSystemConfiguration.GraphicalHeaderPrint == ActiveInactive.Active ? 0 : 1; // Dieser Parameter wird umgedreht übertragen
            printOption3[5] = ConvertHelper.IntegerToBoolean(graphicalHeaderPrint, 1);
            content[14] = ConvertHelper.BitArrayToByte(printOption3);


            content[15] = ConvertHelper.BitArrayToByte(new BitArray(8, false)); // Should be 0

            var taxRate1 = pSystemConfiguration.TaxRate1.Rate;
            // Each tax rate becomes eight-digit zero-padded text, is encoded with
            // ByteEncoding.Number, and is copied from its offset. The next rate starts four bytes
            // later, so an encoding longer than four bytes would be overwritten by the following
            // field.
            var sizedNumber = ConvertHelper.StringToSize(taxRate1.ToString(), 8, "0", true);
            var convContent = ConvertHelper.StringToByteArray(sizedNumber, ByteEncoding.Number);
            WriteToContent(content, 16, convContent);

            var taxRate2 = pSystemConfiguration.TaxRate2.Rate;
            sizedNumber = ConvertHelper.StringToSize(taxRate2.ToString(), 8, "0", true);
            convContent = ConvertHelper.StringToByteArray(sizedNumber, ByteEncoding.Number);
            WriteToContent(content, 20, convContent);

            var taxRate3 = pSystemConfiguration.TaxRate3.Rate;
            sizedNumber = ConvertHelper.StringToSize(taxRate3.ToString(), 8, "0", true);
            convContent = ConvertHelper.StringToByteArray(sizedNumber, ByteEncoding.Number);
            WriteToContent(content, 24, convContent);

            var taxRate4 = pSystemConfiguration.TaxRate4.Rate;
            sizedNumber = ConvertHelper.StringToSize(taxRate4.ToString(), 8, "0", true);
            convContent = ConvertHelper.StringToByteArray(sizedNumber, ByteEncoding.Number);
            WriteToContent(content, 28, convContent);

            // Pluspreis 1
            var pp1 = pSystemConfiguration.PlusMinus1Price;
            // Both amounts use the same eight-digit form at 32 and 36, matching the reader's
            // four-byte ranges 32–35 and 36–39.
            sizedNumber = ConvertHelper.StringToSize(pp1.ToString(), 8, "0", true);
            convContent = ConvertHelper.StringToByteArray(sizedNumber, ByteEncoding.Number);
            WriteToContent(content, 32, convContent);

            // Pluspreis 2
            var pp2 = pSystemConfiguration.PlusMinus2Price;
            sizedNumber = ConvertHelper.StringToSize(pp2.ToString(), 8, "0", true);
            convContent = ConvertHelper.StringToByteArray(sizedNumber, ByteEncoding.Number);
            WriteToContent(content, 36, convContent);



            // Percent1
            var p1 = pSystemConfiguration.Percent1Rate;
            // Percentages are padded to four digits for the two-byte slots at 40 and 42.
            sizedNumber = ConvertHelper.StringToSize(p1.ToString(), 4, "0", true);
            convContent = ConvertHelper.StringToByteArray(sizedNumber, ByteEncoding.Number);
            WriteToContent(content, 40, convContent);
            var p2 = pSystemConfiguration.Percent2Rate;
            sizedNumber = ConvertHelper.StringToSize(p2.ToString(), 4, "0", true);
            convContent = ConvertHelper.StringToByteArray(sizedNumber, ByteEncoding.Number);
            WriteToContent(content, 42, convContent);

            // Calc mode key password
            var calcMode = ConvertHelper.StringToSize(pSystemConfiguration.CalculationModePassword, 4, "0", false);
            // Passwords are padded to four characters and encoded like numbers into the two-byte
            // slots at 44, 46 and 48. Their padding flag is false here, while the numeric fields
            // above pass true.
            convContent = ConvertHelper.StringToByteArray(calcMode, ByteEncoding.Number);
            WriteToContent(content, 44, convContent);

            // Training Mode Password
            var trainMode = ConvertHelper.StringToSize(pSystemConfiguration.TrainingModePassword, 4, "0", false);
            convContent = ConvertHelper.StringToByteArray(trainMode, ByteEncoding.Number);
            WriteToContent(content, 46, convContent);

            // Z-Report Password
            var zReport = ConvertHelper.StringToSize(pSystemConfiguration.ZReportPassword, 4, "0", false);
            convContent = ConvertHelper.StringToByteArray(zReport, ByteEncoding.Number);
            WriteToContent(content, 48, convContent);

            // Option Register
            var optionRegister = new BitArray(8, false);
            // Set bits record Minus signs for the four adjustments, in the bits of byte 50 the
            // reader expects.
            optionRegister[0] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.PlusMinus1Sign, 1);
            optionRegister[1] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.PlusMinus2Sign, 1);
            optionRegister[2] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.Percent1Sign, 1);
            optionRegister[3] = ConvertHelper.IntegerToBoolean((int)pSystemConfiguration.Percent2Sign, 1);
            content[50] = ConvertHelper.BitArrayToByte(optionRegister);

            // Text fields become fixed 24-byte arrays and are chained: WriteToContent returns the
            // next free index. Header 1 goes to 51 and header 2 to 75, and after six headers and
            // four footers the index stands at 291.
            convContent = ConvertHelper.StringToByteArray(pSystemConfiguration.HeaderLine1, 24);
            var curIndex = 51;
            curIndex = WriteToContent(content, curIndex, convContent);
            convContent = ConvertHelper.StringToByteArray(pSystemConfiguration.HeaderLine2, 24);
            curIndex = WriteToContent(content, curIndex, convContent);
            convContent = ConvertHelper.StringToByteArray(pSystemConfiguration.HeaderLine3, 24);
            curIndex = WriteToContent(content, curIndex, convContent);
            convContent = ConvertHelper.StringToByteArray(pSystemConfiguration.HeaderLine4, 24);
            curIndex = WriteToContent(content, curIndex, convContent);
            convContent = ConvertHelper.StringToByteArray(pSystemConfiguration.HeaderLine5, 24);
            curIndex = WriteToContent(content, curIndex, convContent);
            convContent = ConvertHelper.StringToByteArray(pSystemConfiguration.HeaderLine6, 24);
            curIndex = WriteToContent(content, curIndex, convContent);

            convContent = ConvertHelper.StringToByteArray(pSystemConfiguration.FooterLine1, 24);
            curIndex = WriteToContent(content, curIndex, convContent);
            convContent = ConvertHelper.StringToByteArray(pSystemConfiguration.FooterLine2, 24);
            curIndex = WriteToContent(content, curIndex, convContent);
            convContent = ConvertHelper.StringToByteArray(pSystemConfiguration.FooterLine3, 24);
            curIndex = WriteToContent(content, curIndex, convContent);
            convContent = ConvertHelper.StringToByteArray(pSystemConfiguration.FooterLine4, 24);
            curIndex = WriteToContent(content, curIndex, convContent);

            // The four payment names use 12-byte arrays, moving the index from 291 to 339.
            convContent = ConvertHelper.StringToByteArray(pSystemConfiguration.PaymentCashName, 12);
            curIndex = WriteToContent(content, curIndex, convContent);
            convContent = ConvertHelper.StringToByteArray(pSystemConfiguration.PaymentCheckName, 12);
            curIndex = WriteToContent(content, curIndex, convContent);
            convContent = ConvertHelper.StringToByteArray(pSystemConfiguration.PaymentChangeName, 12);
            curIndex = WriteToContent(content, curIndex, convContent);
            convContent = ConvertHelper.StringToByteArray(pSystemConfiguration.PaymentCardName, 12);
            curIndex = WriteToContent(content, curIndex, convContent);

            // Each currency block is 16 bytes, so the four blocks take the index from 339 to 403.
            convContent = ECR120ForeignCurrencyToByteArray(pSystemConfiguration.ForeignCurrency1);
            curIndex = WriteToContent(content, curIndex, convContent);
            convContent = ECR120ForeignCurrencyToByteArray(pSystemConfiguration.ForeignCurrency2);
            curIndex = WriteToContent(content, curIndex, convContent);
            convContent = ECR120ForeignCurrencyToByteArray(pSystemConfiguration.ForeignCurrency3);
            curIndex = WriteToContent(content, curIndex, convContent);
            convContent = ECR120ForeignCurrencyToByteArray(pSystemConfiguration.ForeignCurrency4);
            curIndex = WriteToContent(content, curIndex, convContent);
            // A converter that returns more or fewer bytes than its slot shifts every later field,
            // and the final index then differs from 403. This check throws before any file is
            // touched. Running past the end of the buffer throws IndexOutOfRangeException earlier,
            // inside WriteToContent.
            if (curIndex != 403) throw new Exception("Error while generating Systemconfigurationfile. ByteLength do not match");

            // Output always lands in the primary subfolder, and any existing system file there is
            // deleted before the new one is created.
            var outputDir = pTargetDirectory + CLOVER_PROGRAMMINGDATA_DIRECTORY;
            var filename = outputDir + CLOVER_SYSTEM_CONFIG_FILE;

            PrepareOutputFileAndDirectory(outputDir, filename);
            using (var tempFileStream = new FileStream(filename, FileMode.Create))
            {
                using (var binaryWriter = new BinaryWriter(tempFileStream))
                {
                    binaryWriter.Write(content);
                }
            }


        }

        /// <summary>
        /// Copies bytes one by one from pFromByte and returns the index just after the last byte
        /// written, which callers chain as the start of the next field. Copying 24 bytes from 51
        /// returns 75. With pSkipZeroBytes set, zero bytes are dropped without advancing the index.
        /// Writing past the array end throws IndexOutOfRangeException.
        /// </summary>
        private static int WriteToContent(byte[] pContent, int pFromByte, IEnumerable<byte> pContentToWrite, bool pSkipZeroBytes = false)
        {
            foreach (var currentByte in pContentToWrite)
            {
                if (pSkipZeroBytes == true && currentByte == 0) continue;
                pContent[pFromByte] = currentByte;
                pFromByte++;
            }
            return pFromByte;
        }

        /// <summary>
        /// Builds the 16-byte currency block that GetForeignCurrency reads: ten name bytes, the
        /// currency and return decimal-point bytes, then the rate. Each decimal-point value is
        /// padded to two digits, and only the first byte of StringToByteArrayNative's result is
        /// kept. If the parts add up to more than 16 bytes the copy throws
        /// IndexOutOfRangeException; unfilled bytes stay zero.
        /// </summary>
        private byte[] ECR120ForeignCurrencyToByteArray(ForeignCurrencyDTO pForeignCurrency)
        {
            var convName = ConvertHelper.StringToByteArray(pForeignCurrency.Name, 10);

            var tempValue = pForeignCurrency.DecimalPointCurrency;
            var convDecCurrencyTemp = ConvertHelper.StringToSize(tempValue.ToString(), 2, "0", true);
            var convDecCurrency = ConvertHelper.StringToByteArrayNative(convDecCurrencyTemp)[0];

            tempValue = pForeignCurrency.DecimalPointReturn;
            var convDecReturnTemp = ConvertHelper.StringToSize(tempValue.ToString(), 2, "0", true);
            var convDecReturn = ConvertHelper.StringToByteArrayNative(convDecReturnTemp)[0];


            var tempStringRate = ConvertHelper.StringToSize(pForeignCurrency.Rate.ToString(), 8, "0", true);
            var convRate = ConvertHelper.StringToByteArray(tempStringRate, ByteEncoding.Number);

            var result = new byte[16];
            var curCounter = 0;
            foreach (var currentByte in convName)
            {
                result[curCounter] = currentByte;
                curCounter++;
            }

            result[curCounter++] = convDecCurrency;
            result[curCounter++] = convDecReturn;

            foreach (var currentByte in convRate)
            {
                result[curCounter] = currentByte;
                curCounter++;
            }
            return result;
        }

        /// <summary>
        /// Validates the list before writing: exactly 40 entries, each with a non-zero ID not above
        /// 40, a name of 1 to 12 characters after trimming, and a price of at most eight digits
        /// once commas are removed. Names are trimmed in the caller's DTOs. Records are written in
        /// list order and the IDs themselves are not written, so list order decides which ID each
        /// department gets when read back.
        /// </summary>
        private void WriteDepartmentConfigurationECR120(string pTargetDirectory, ECRDepartmentConfigurationDTO pECRDepartmentConfiguration)
        {
            if (string.IsNullOrEmpty(pTargetDirectory)) throw new ArgumentNullException("pTargetDirectory");
            if (pECRDepartmentConfiguration == null) throw new ArgumentNullException("pECRDepartmentConfiguration");
            if (pECRDepartmentConfiguration.Departments == null || pECRDepartmentConfiguration.Departments.Count < 1) //Minimum 1 PLU is mandatory for the ECR-120
            {
                throw new ArgumentException("PluList cannot be null or empty");
            }
            if (pECRDepartmentConfiguration.Departments.Count != 40) throw new ArgumentException("Number of Departments doesnt match the specifications for ECR120");

            foreach (var currentDepartment in pECRDepartmentConfiguration.Departments)
            {
                currentDepartment.Name = currentDepartment.Name.Trim();
                if (currentDepartment.DepartmentID == 0) throw new ArgumentException("departmentID cannot be 0");
                if (string.IsNullOrEmpty(currentDepartment.Name)) throw new ArgumentException("Every department has to have a name");
                if (currentDepartment.Name.Length > 12) throw new ArgumentException("Name of department is too long (max 12 chars)");
                if (currentDepartment.Price.ToString().Replace(",", "").Length > 8) throw new ArgumentException("Price of a department is to high (max 8 digits)"); //Max price is 99999999
                if (currentDepartment.DepartmentID > 40) throw new ArgumentException("Departmentrelation is not valid (departmentID > 40)");
            }

            var outputDir = pTargetDirectory + CLOVER_PROGRAMMINGDATA_DIRECTORY;

            var filename = outputDir + CLOVER_DEPARTMENT_CONFIG_FILE;

            PrepareOutputFileAndDirectory(outputDir, filename);

            using (var tempFileStream = new FileStream(filename, FileMode.Create))
            {
                using (var binaryWriter = new BinaryWriter(tempFileStream))
                {
                    foreach (var currentDepartment in pECRDepartmentConfiguration.Departments)
                    {
                        // ProgrammName
                        var progName = ConvertHelper.StringToSize(currentDepartment.Name, 12, " ", false);
                        // The name is padded with spaces to 12 characters and encoded with
                        // default(ByteEncoding), the enum's zero value. The reader trims the
                        // padding again.
                        var progNameByte = ConvertHelper.StringToByteArray(progName, default(ByteEncoding));
                        binaryWriter.Write(progNameByte);


                        // DataOption 1
                        byte dataOption = 0;

                        // Bit 0 marks Single and bit 1 marks Negative; all other bits of this byte
                        // stay clear.
                        if (currentDepartment.NormalSingle == NormalSingle.Single) dataOption = BinaryHelper.SetBit(dataOption, 0);
                        if (currentDepartment.PositiveNegative == PositiveNegative.Negative) dataOption = BinaryHelper.SetBit(dataOption, 1);

                        binaryWriter.Write(dataOption);

                        // Taxmethod
                        var tempHexStr = currentDepartment.TaxID.ToString();
                        // The tax ID's decimal text is read as hexadecimal, so its digits become
                        // the byte's nibbles. TaxID 3 gives the byte 0x03, which the reader turns
                        // back into 3. TaxID 100 reads as 0x100 = 256, and Convert.ToByte throws
                        // OverflowException.
                        var tempDecStr = ConvertHelper.HexadecimalToDecimal(tempHexStr).ToString();
                        var tempdec2Hex = Convert.ToByte(tempDecStr);
                        binaryWriter.Write(tempdec2Hex);


                        // Preis
                        var tempPP1Str = currentDepartment.Price.ToString().Replace(",", "");
                        // The price is stored as packed digits, least significant pair first.
                        // "12345678" reversed is "87654321", split into "87", "65", "43", "21".
                        // Each pair is reversed to "78", "56", "34", "12" and read as hex, giving
                        // the bytes 0x78, 0x56, 0x34, 0x12. The Substring calls need eight
                        // characters, which StringToSize supplies for shorter prices.
                        tempPP1Str = StringHelper.ReverseString(tempPP1Str);
                        tempPP1Str = ConvertHelper.StringToSize(tempPP1Str, 8, "0", false);
                        var posonecon = tempPP1Str.Substring(0, 2);
                        var postwocon = tempPP1Str.Substring(2, 2);
                        var posthreecon = tempPP1Str.Substring(4, 2);
                        var posfourcon = tempPP1Str.Substring(6, 2);

                        posonecon = StringHelper.ReverseString(posonecon);
                        postwocon = StringHelper.ReverseString(postwocon);
                        posthreecon = StringHelper.ReverseString(posthreecon);
                        posfourcon = StringHelper.ReverseString(posfourcon);





                        // HexadecimalToDecimal followed by Convert.ToByte turns the text "78" into
                        // the byte value 0x78, that is 120.
                        posonecon = ConvertHelper.HexadecimalToDecimal(posonecon).ToString();
                        postwocon = ConvertHelper.HexadecimalToDecimal(postwocon).ToString();
                        posthreecon = ConvertHelper.HexadecimalToDecimal(posthreecon).ToString();
                        posfourcon = ConvertHelper.HexadecimalToDecimal(posfourcon).ToString();




                        var pos1Byte = Convert.ToByte(posonecon);
                        var pos2Byte = Convert.ToByte(postwocon);
                        var pos3Byte = Convert.ToByte(posthreecon);
                        var pos4Byte = Convert.ToByte(posfourcon);

                        // Bytes are written in the order built, least significant pair first,
                        // which is what the reader's prepending of each byte's hex text undoes.
                        binaryWriter.Write(pos1Byte);
                        binaryWriter.Write(pos2Byte);
                        binaryWriter.Write(pos3Byte);
                        binaryWriter.Write(pos4Byte);
                    }
                    binaryWriter.Close();
                }
            }
        }

        /// <summary>
        /// Validates, then writes one record per PLU in list order in the reader's layout: padded
        /// name, a fixed byte, the department byte and four price bytes. It requires at least one
        /// PLU, each with a non-zero department not above 40, a non-empty trimmed name, and a price
        /// of at most eight digits. PLU IDs are not written, so list order sets the IDs read back.
        /// </summary>
        private void WritePluConfigurationECR120(string pTargetDirectory, ECRPLUConfigurationDTO pPLUConfiguration)
        {
            if (string.IsNullOrEmpty(pTargetDirectory)) throw new ArgumentNullException("pTargetDirectory");
            if (pPLUConfiguration == null) throw new ArgumentNullException("pPLUConfiguration");
            if (pPLUConfiguration.Plus == null || pPLUConfiguration.Plus.Count < 1) //Minimum 1 PLU is mandatory for the ECR-120
            {
                throw new ArgumentException("PluList cannot be null or empty");
            }

            foreach (var currentPLU in pPLUConfiguration.Plus)
            {
                currentPLU.Name = currentPLU.Name.Trim();
                if (currentPLU.DepartmentID == 0) throw new ArgumentException("PLU has to be assigned to a department");
                if (string.IsNullOrEmpty(currentPLU.Name)) throw new ArgumentException("Every PLU has to have a name");
                if (currentPLU.Price.ToString().Replace(",", "").Length > 8) throw new ArgumentException("Price of a PLU is to high (max 8 digits)"); //Max price is 99999999
                if (currentPLU.DepartmentID > 40) throw new ArgumentException("Departmentrelation is not valid (departmentID > 40)");
            }

            var outputDir = pTargetDirectory + CLOVER_PROGRAMMINGDATA_DIRECTORY;


            // filename muss in uppercase sein
            var filename = outputDir + CLOVER_PLU_CONFIG_FILE;

            PrepareOutputFileAndDirectory(outputDir, filename);
            using (var tempFileStream = new FileStream(filename, FileMode.Create))
            {
                using (var binaryWriter = new BinaryWriter(tempFileStream))
                {
                    foreach (var currentPlu in pPLUConfiguration.Plus)
                    {
                        var progName = ConvertHelper.StringToSize(currentPlu.Name, 12, " ", false);
                        var progNameByte = ConvertHelper.StringToByteArray(progName, default(ByteEncoding));
                        binaryWriter.Write(progNameByte);
                        // Byte 12 of every PLU record is the constant hex 80, that is 128, and the
                        // reader does not examine it.
                        binaryWriter.Write(Convert.ToByte(ConvertHelper.HexadecimalToDecimal("80")));
                        var deptHex = currentPlu.DepartmentID;
                        // The department ID uses the same nibble form as the department tax byte:
                        // department 12 becomes the byte 0x12, and department 40 becomes 0x40
                        // (64). The reader reverses this conversion.
                        var tempDecStr = ConvertHelper.HexadecimalToDecimal(deptHex.ToString());
                        var tempdec2Hex = Convert.ToByte(tempDecStr);
                        binaryWriter.Write(tempdec2Hex);

                        // Price bytes are built exactly as in the department writer, least
                        // significant digit pair first.
                        var tempPPStr = currentPlu.Price.ToString().Replace(",", "");
                        tempPPStr = StringHelper.ReverseString(tempPPStr);
                        tempPPStr = ConvertHelper.StringToSize(tempPPStr, 8, "0", false);
                        var pos1Con = tempPPStr.Substring(0, 2);
                        var pos2Con = tempPPStr.Substring(2, 2);
                        var pos3Con = tempPPStr.Substring(4, 2);
                        var pos4Con = tempPPStr.Substring(6, 2);

                        pos1Con = StringHelper.ReverseString(pos1Con);
                        pos2Con = StringHelper.ReverseString(pos2Con);
                        pos3Con = StringHelper.ReverseString(pos3Con);
                        pos4Con = StringHelper.ReverseString(pos4Con);


                        pos1Con = ConvertHelper.HexadecimalToDecimal(pos1Con).ToString();
                        pos2Con = ConvertHelper.HexadecimalToDecimal(pos2Con).ToString();
                        pos3Con = ConvertHelper.HexadecimalToDecimal(pos3Con).ToString();
                        pos4Con = ConvertHelper.HexadecimalToDecimal(pos4Con).ToString();

                        var pos1Byte = Convert.ToByte(pos1Con);
                        var pos2Byte = Convert.ToByte(pos2Con);
                        var pos3Byte = Convert.ToByte(pos3Con);
                        var pos4Byte = Convert.ToByte(pos4Con);

                        binaryWriter.Write(pos1Byte);
                        binaryWriter.Write(pos2Byte);
                        binaryWriter.Write(pos3Byte);
                        binaryWriter.Write(pos4Byte);
                    }
                    binaryWriter.Close();
                }
            }
        }

        /// <summary>
        /// Requires exactly eight clerks, each with a name of 1 to 12 characters. Names are padded
        /// to 12 and empty PINs set to "000" directly in the caller's DTOs before anything is
        /// written. Each clerk becomes a 16-byte record: the padded name, a type byte, a zero byte
        /// and two PIN bytes. The folder and file are prepared inline here rather than through
        /// PrepareOutputFileAndDirectory, with the same effect.
        /// </summary>
        private void WriteClerkConfigurationECR120(string pOutputDir, ECRClerkConfigurationDTO pConfig)
        {
            if (string.IsNullOrEmpty(pOutputDir)) throw new ArgumentNullException("pOutputDir");
            if (pConfig == null) throw new ArgumentNullException("pConfig");
            if (pConfig.Clerks == null || pConfig.Clerks.Count != 8) throw new ArgumentException("Clerk count doesn t match the specifications of ECR-120");
            var curCounter = 0;
            foreach (var currentClerk in pConfig.Clerks)
            {
                if (string.IsNullOrEmpty(currentClerk.Name))
                {
                    // The index in the message is zero-based and counts clerks in list order.
                    throw new ArgumentException("Clerkname of entry " + curCounter + " cannot be empty");
                }
                if (currentClerk.Name.Length > 12) throw new ArgumentException("Clerkname is too long (max 12 characters)");
                currentClerk.Name = ConvertHelper.StringToSize(currentClerk.Name, 12, " ", false);
                // A default PIN is set before writing; the later padding to three characters
                // leaves it as three zeros.
                if (string.IsNullOrEmpty(currentClerk.Pin)) currentClerk.Pin = "000"; // Default value
                curCounter++;
            }


            var outputDir = pOutputDir + CLOVER_PROGRAMMINGDATA_DIRECTORY;
            if (!Directory.Exists(outputDir)) Directory.CreateDirectory(outputDir);
            // The folder path already ends in a slash, so this literal joins to
            // ".../PRGMODE/PRG_CLK.BIN".
            var filename = outputDir + "PRG_CLK.BIN";
            if (File.Exists(filename)) File.Delete(filename);

            using (var tempFileStream = new FileStream(filename, FileMode.Create))
            {
                using (var binaryWriter = new BinaryWriter(tempFileStream))
                {
                    foreach (var currentClerk in pConfig.Clerks)
                    {
                        // ConvertHelper.FixEsZett runs after validation, and its result is padded
                        // to 12 again before encoding. The name left in the DTO is this converted,
                        // padded form.
                        currentClerk.Name = ConvertHelper.FixEsZett(currentClerk.Name);
                        // ProgrammName
                        currentClerk.Name = ConvertHelper.StringToSize(currentClerk.Name, 12, " ", false);
                        var progName = ConvertHelper.StringToByteArray(currentClerk.Name, default(ByteEncoding));
                        binaryWriter.Write(progName);

                        // SpvByte 0 oder 1 (00000001).
                        binaryWriter.Write(currentClerk.ClerkType == ClerkType.Training);

                        // Dummy / Reserved
                        binaryWriter.Write(Convert.ToByte("00"));

                        // PinCode
                        currentClerk.Pin = ConvertHelper.StringToSize(currentClerk.Pin, 3, "0", true);
                        // The PIN, padded to three characters, is split the way the reader
                        // expects. For "123", the last two digits "23" are read as hex into the
                        // byte 0x23. "0" plus the first digit gives "01", which Convert.ToByte
                        // parses as decimal into the byte 1.
                        var pos1Con = currentClerk.Pin.Substring(1, 2);
                        var pos2Con = "0" + currentClerk.Pin.Substring(0, 1);
                        pos1Con = ConvertHelper.HexadecimalToDecimal(pos1Con).ToString();
                        var pos1Byte = Convert.ToByte(pos1Con);
                        var pos2Byte = Convert.ToByte(pos2Con);
                        binaryWriter.Write(pos1Byte);
                        binaryWriter.Write(pos2Byte);
                    }
                    binaryWriter.Close();
                }
            }
        }

        /// <summary>
        /// Creates the folder when missing and then deletes any existing file, so the FileStream
        /// that follows starts a new file in an existing folder.
        /// </summary>
        private void PrepareOutputFileAndDirectory(string pDir, string pFilename)
        {
            PrepareOutputDirectory(pDir);
            PrepareOutputFile(pFilename);
        }

        private void PrepareOutputDirectory(string pDir)
        {
            if (!Directory.Exists(pDir)) Directory.CreateDirectory(pDir);
        }

        private void PrepareOutputFile(string pFilename)
        {
            if (File.Exists(pFilename)) File.Delete(pFilename);
        }
        #endregion
    }
}
