/*
 * Builds in-memory test fixtures for cash-register journal handling: file paths under TestData,
 * cash-register DTOs with full configurations, a journal of four sample receipts, a category tree
 * and a manufacturer catalogue. The two configured register fixtures are rebuilt on every read.
 * Journal, CashRegister, Receipt, Records, Categories, Manufacturer and Model are built on first
 * read and kept in static fields; of these, only the manufacturer cache can be cleared, through
 * ForgetManufacturer. Receipt data flows from GetRegistrationReceipts through the record builders,
 * which look up shared category objects by name. SetRelations then sets the back references from
 * the records up to the cash register, so every receipt and record built here points at the same
 * cached category instances.
 */
using AlraNix.DTO;
using AlraNix.Enum;
using AlraNix.Helper;
using System;
using System.Collections.Generic;

namespace RalriDor
{
    /// <summary>
    /// Every member is static, so all fixture state belongs to the process and is shared by every
    /// test that reads it; a test that mutates a cached object such as Receipt or Categories
    /// changes it for every later reader.
    /// </summary>
    public static class TestDataProvider
    {
        /// <summary>
        /// Not readonly: reassigning this field changes the Filename that GetJournal gives to every
        /// journal built afterwards, including those inside the cached CashRegister if that has not
        /// been built yet.
        /// </summary>
        public static string SingleECR120JournalFile = "TestData/Sampos/ECR-120/3/EXRED12/$4560816.EJ";
        /// <summary>
        /// Becomes the FilesystemPath of ECR120WithValidConfiguration and, through it, of
        /// ECR1880WithValidConfiguration; since the field is not readonly, a reassignment reaches
        /// both fixtures on their next read.
        /// </summary>
        public static string SingleECR120Directory = "TestData/Sampos/ECR-120/7";
        public static string SingleECR1880Directory = "TestData/Sampos/ECR-18x/5";

        /// <summary>
        /// Like the paths above, these are relative paths, which the .NET file APIs resolve against
        /// the process's current working directory.
        /// </summary>
        public static string SingleLogo = "TestData/Sampos/ECR-120/Logos/Compass2.bmp";
        public static string SingleLogoBadFormat = "TestData/Sampos/ECR-120/Logos/badLogoFormat.png";
        public static string SingleLogoBadResolution = "TestData/Sampos/ECR-120/Logos/badLogoResolution.png";

        /// <summary>
        /// Returns a fresh ECR-120 fixture on each read, renamed to ECR-18x and given eight
        /// department groups; every other setting comes unchanged from
        /// ECR120WithValidConfiguration.
        /// </summary>
        public static ElectronicCashRegisterDTO ECR1880WithValidConfiguration
        {
            get
            {
                // Each read of ECR120WithValidConfiguration builds a new graph, and its Model is a
                // new object rather than the cached Model, so the edits below stay on this result
                // and leave the Model singleton's name alone.
                ElectronicCashRegisterDTO aResult = ECR120WithValidConfiguration;
                aResult.Model.Name = "ECR-18x";
                // Replaces whatever list the ECR-120 fixture left there, so the result holds
                // exactly the eight groups added below.
                aResult.Configuration.DepartmentConfiguration.DepartmentGroups = new List<DepartmentGroupDTO>();
                // The loop runs for i = 1..8, so GroupID and ID always match; for example, i = 3
                // gives GroupID 3, ID 3 and the name "Group 3", and every group prints to the
                // receipt printer.
                for (int i = 1; i < 9; i++)
                {
                    aResult.Configuration.DepartmentConfiguration.DepartmentGroups.Add(new DepartmentGroupDTO()
                    {
                        GroupID = i,
                        Name = "Group " + i,
                        OutputLocation = OutputLocation.ReceiptPrinter,
                        ID = i
                    });
                }
                return aResult;
            }
        }

        /// <summary>
        /// Builds a new, fully populated ECR-120 fixture on every read: the register with one
        /// journal holding the four sample receipts and their back references, plus clerk, PLU,
        /// department, system and logo configurations.
        /// </summary>
        public static ElectronicCashRegisterDTO ECR120WithValidConfiguration
        {
            get
            {
                // GetECR attaches the cached Model. GetJournal both creates the journal and adds
                // it to aResult.Journals, so the receipts appended here can be reached from the
                // register before SetRelations walks it.
                ElectronicCashRegisterDTO aResult = GetECR();
                GetJournal(aResult).Receipts.AddRange(GetRegistrationReceipts());
                // SetRelations returns the instance it was given, so this assignment does not swap
                // the register for another object.
                aResult = SetRelations(aResult);
                aResult.FilesystemPath = TestDataProvider.SingleECR120Directory;
                // The new model copies type and manufacturer from the cached Model but carries its
                // own name. This keeps the singleton's "ECR 18x" name intact and lets
                // ECR1880WithValidConfiguration rename this copy; the manufacturer object stays
                // shared with Model.
                aResult.Model = new ECRModelDTO() { ECRModelType = Model.ECRModelType, BelongsToManufacturer = Model.BelongsToManufacturer, Name = "ECR-120" };
                // Configuration is created fresh here, so any section not assigned below keeps
                // whatever default ECRConfigurationDTO gives it.
                aResult.Configuration = new ECRConfigurationDTO()
                {
                    ConfigurationName = "new config"
                };
                aResult.Configuration.ClerkConfiguration = new ECRClerkConfigurationDTO()
                {
                    ConfigurationName = "ConfigurationName 1",
                    Clerks = new List<ClerkDTO>()
                };

                // Eight clerks with IDs 1..8. Odd IDs are Normal with PIN "123" and even IDs are
                // Training with PIN "321", so clerk 4 is Training with "321". Every clerk gets ID
                // 0 and a name built as "BEDIENER 0" + i + "s", so clerk 3 is "BEDIENER 03s".
                for (int i = 1; i <= 8; i++)
                {
                    ClerkType type = ClerkType.Normal;
                    string pin = "123";
                    if (i % 2 == 0)
                    {
                        type = ClerkType.Training;
                        pin = "321";
                    }
                    aResult.Configuration.ClerkConfiguration.Clerks.Add(new ClerkDTO()
                    {
                        ClerkID = i,
                        ClerkType = type,
                        ID = 0,
                        Name = "BEDIENER 0" + i + "s",
                        Pin = pin
                    });
                }
                List<PluDTO> aPlus = new List<PluDTO>();
                // Builds 200 PLUs, all priced 123 in department 1. The name index starts at 0
                // while PluID starts at 1, so "PLU 0" has PluID 1 and "PLU 199" has PluID 200.
                for (int i = 0; i < 200; i++)
                {
                    PluDTO plu = new PluDTO();
                    plu.DepartmentID = 1;
                    plu.Name = "PLU " + i;
                    plu.Price = 123;
                    plu.PluID = i + 1;
                    aPlus.Add(plu);
                }

                aResult.Configuration.PLUConfiguration = new ECRPLUConfigurationDTO();
                aResult.Configuration.PLUConfiguration.Plus = aPlus;

                aResult.Configuration.DepartmentConfiguration = new ECRDepartmentConfigurationDTO()
                {
                    ConfigurationName = "departmenconfig 1",
                    Departments = new List<DepartmentDTO>()

                };
                // Forty departments with IDs 1..40 and names padded to two digits, for example 7
                // gives "Dep 07" and 12 gives "Dep 12". Parity picks the other settings: even IDs
                // are Normal, Positive, TaxID 1 and odd IDs are Single, Negative, TaxID 2, so
                // department 7 is Single, Negative, TaxID 2.
                for (int i = 1; i <= 40; i++)
                {
                    DepartmentDTO dep = new DepartmentDTO();
                    dep.DepartmentID = i;
                    string number = (i < 10 ? "0" + i : i.ToString());
                    dep.Name = "Dep " + number;
                    dep.NormalSingle = (i % 2 == 0) ? NormalSingle.Normal : NormalSingle.Single;
                    dep.ID = 0;
                    dep.PositiveNegative = (i % 2 == 0) ? PositiveNegative.Positive : PositiveNegative.Negative;
                    dep.Price = 123;
                    dep.TaxID = (i %2 ==0) ? 1:2;
                    aResult.Configuration.DepartmentConfiguration.Departments.Add(dep);
                }
                ECRSystemConfigurationDTO aSys = new ECRSystemConfigurationDTO();
                aSys.ConfigurationName = "systemconfig 1";
                aSys.CalculationModePassword = "0000";
                // Assigned again further down with CalculationMode.Devide, and that later value is
                // what the returned configuration carries.
                aSys.ForeignCurrencyCalculationMode = CalculationMode.Multiple;
                aSys.ClerkLoginEachTransaction = Compulsory.NotCompulsory;
                aSys.ClerkSecurityCodeCompulsory = Compulsory.NotCompulsory;
                aSys.ClerkSystemActivity = ActiveInactive.Inactive;
                aSys.DateFormat = DateFormat.DDMMYY;
                aSys.DatePrintActivity = ActiveInactive.Active;
                aSys.DecimalPointPosition = DecimalPointPosition.Xxx;
                aSys.ElectronicJournalInputMode = ElectronicJournalInputMode.FullRegistration;
                aSys.ElectronicJournalPrintMode = NormalCompressed.Compressed;
                aSys.EuropeanRoundingMode = EuropeanRoundingMode.SwitzerlandRounding;
                aSys.FooterLine1 = "Footer1";
                aSys.FooterLine2 = "Footer2";
                aSys.FooterLine3 = "Footer3";
                aSys.FooterLine4 = "Footer4";
                // The four foreign currencies share rate 2 and a currency decimal point of 2. Only
                // DecimalPointReturn differs: it is 2 for currencies 1 and 3 and 1 for currencies
                // 2 and 4.
                aSys.ForeignCurrency1 = new ForeignCurrencyDTO()
                {
                    ForeignCurrencyID = 1,
                    DecimalPointCurrency = 2,
                    Name = "Fremd1",
                    Rate = 2,
                    DecimalPointReturn = 2
                };
                aSys.ForeignCurrency2 = new ForeignCurrencyDTO()
                {
                    ForeignCurrencyID = 2,
                    DecimalPointCurrency = 2,
                    Name = "Fremd2",
                    Rate = 2,
                    DecimalPointReturn = 1
                };
                aSys.ForeignCurrency3 = new ForeignCurrencyDTO()
                {
                    ForeignCurrencyID = 3,
                    DecimalPointCurrency = 2,
                    Name = "Fremd3",
                    Rate = 2,
                    DecimalPointReturn = 2
                };
                aSys.ForeignCurrency4 = new ForeignCurrencyDTO()
                {
                    ForeignCurrencyID = 4,
                    DecimalPointCurrency = 2,
                    Name = "Fremd4",
                    Rate = 2,
                    DecimalPointReturn = 1
                };
                // This second assignment replaces the Multiple set earlier in the method.
                aSys.ForeignCurrencyCalculationMode = CalculationMode.Devide;
                aSys.FractionRoundingMode = FractionRoundingMode.RoundOff;
                aSys.GtonZReportPrint = ActiveInactive.Active;
                aSys.GraphicalHeaderPrint = ActiveInactive.Inactive;
                aSys.HeaderLine1 = "header1";
                aSys.HeaderLine2 = "header2";
                aSys.HeaderLine3 = "header3";
                aSys.HeaderLine4 = "header4";
                aSys.HeaderLine5 = "header5";
                aSys.HeaderLine6 = "header6";
                aSys.JournalActivity = JournalActivity.Standard;
                aSys.Language = Language.English;
                aSys.LineDistanceMode = LineDistanceMode.One;
                aSys.MemorySharing = MemorySharing.TwohundredPLU;
                aSys.MultipleReceiptActivity = ActiveInactive.Inactive;
                aSys.NoSalePrint = ActiveInactive.Active;
                aSys.OpenOnNoSale = ActiveInactive.Active;
                aSys.PaymentCardName = "Karte123";
                aSys.PaymentCashName = "Cash123";
                aSys.PaymentChangeName = "Change123";
                aSys.PaymentCheckName = "Check123";
                aSys.PaymentMediaCounterOnZReportPrint = ActiveInactive.Active;
                aSys.Percent1Rate = 10;
                aSys.Percent2Rate = 10;
                aSys.Percent1Sign = PlusMinus.Plus;
                aSys.Percent2Sign = PlusMinus.Minus;
                aSys.PlusMinus1Price = 1234;
                aSys.PlusMinus2Price = 1234;
                aSys.PowerSaveMode = PowerSaveMode.FiveteenMinutes;
                aSys.TotalTaxAmountPrintActivity = ActiveInactive.Active;
                aSys.PrinterFontSize = FontSize.SmallSize;
                aSys.RefundTotalOnZReport = ActiveInactive.Active;
                aSys.SubtotalWhenSubtotalPressed = ActiveInactive.Active;
                aSys.TaxCalculationMode = TaxCalculationMode.AddOnTax;
                aSys.TaxDetailsPrintPosition = PrintPosition.AfterTenderAmount;
                // TaxIDs 1..4 here match the TaxID values used by the sample tax records and sale
                // lines; the departments above refer only to TaxIDs 1 and 2.
                aSys.TaxRate1 = new TaxRateDTO()
                {
                    Rate = 19000,
                    TaxID = 1
                };
                aSys.TaxRate2 = new TaxRateDTO()
                {
                    Rate = 7000,
                    TaxID = 2
                };
                aSys.TaxRate3 = new TaxRateDTO()
                {
                    Rate = 1000,
                    TaxID = 3
                };
                aSys.TaxRate4 = new TaxRateDTO()
                {
                    Rate = 0,
                    TaxID = 4
                };
                aSys.TaxAmountSplitPerRatePrintActivity = ActiveInactive.Active;
                aSys.TaxSymbolOfRideHandSideOfAmount = ActiveInactive.Active;
                aSys.TimeFormat = TimeFormat.TwelveHours;
                aSys.TimePrintActivity = ActiveInactive.Active;
                aSys.TotalTaxableAmountOutOfTaxPrintActivity = ActiveInactive.Active;
                aSys.TrainingModePassword = "0000";
                aSys.VoidTotalOnZReport = ActiveInactive.Active;
                aSys.WarningBeepFullElectronicJournalAtEnd = ActiveInactive.Inactive;
                aSys.WarningBeepFullElectronicJournalAtStart = ActiveInactive.Inactive;
                aSys.XzReportHeaderPrint = ActiveInactive.Active;
                aSys.ZCounterPrint = ActiveInactive.Active;
                aSys.ZReportPassword = "0000";
                aSys.ZeroPriceRegistration = ActiveInactive.Active;
                aSys.ZeroSkipOnZ1Z2Report = ActiveInactive.Active;
                aResult.Configuration.SystemConfiguration = aSys;
                // Only the configuration name is set, so this fixture's logo configuration carries
                // no logo data.
                aResult.Configuration.LogoConfiguration = new ECRLogoConfigurationDTO()
                {
                    ConfigurationName = "logoconfig 1"

                };

                return aResult;

            }
        }

     /// <summary>
    /// key=manufactur, value=Dictionary mit key= Devicemodel und value= pathTOFilesytem.
    /// Mit TestDataProvider.FileDirDictionarys[Manufacturer.Gallalia]["ECR-18x_c"] erhaelt man den Pfad zum Root in der TestData directory
    /// </summary>
        public static Dictionary<Manufacturer,Dictionary<string,string>> FileDirDictionarys
        {
            // Builds new outer and inner dictionaries on every read, so a caller that adds entries
            // changes only its own copy. The Obnevel entry maps to an empty dictionary, so
            // indexing it with any model key throws KeyNotFoundException; only Gallalia has a
            // model path.
            get
            {
                Dictionary<Manufacturer, Dictionary<string, string>> aResult = new Dictionary<Manufacturer, Dictionary<string, string>>();
                Dictionary<string, string> aSam4sCash = new Dictionary<string, string>();
                aResult.Add(AlraNix.Enum.Manufacturer.Obnevel, aSam4sCash);
                Dictionary<string, string> aSamposCash = new Dictionary<string, string>();
                // GetModelBylJournalFilename searches these values, so passing exactly this path
                // there returns "Gallalia - ECR-18x_c".
                aSamposCash.Add("ECR-18x_c", "TestData/Sampos/ECR-18x/3");
                aResult.Add(AlraNix.Enum.Manufacturer.Gallalia, aSamposCash);
          
                                  
                return aResult;

            }

        }

        /// <summary>
        /// The first read calls InitManufacturer. Later reads return the same list and the same DTO
        /// objects until ForgetManufacturer clears the cache.
        /// </summary>
        public static List<ManufacturerDTO> Manufacturer
        {
            get
            {
                if (mManufacturer == null)
                {
                    InitManufacturer();
                }
                return mManufacturer;

            }
        }

        /// <summary>
        /// forgets the manufacturers handed out so far (TestHelper.ResetDatabase: the database that held them is gone)
        /// </summary>
        internal static void ForgetManufacturer()
        {
            // Only the cached reference is dropped. Lists and DTOs already handed out stay with
            // their callers, and the next read builds new objects that carry the same IDs but are
            // different instances.
            mManufacturer = null;
        }

        /// <summary>
        /// Builds two manufacturers, Gallalia with ID 1 and Obnevel with ID 2. Each has two
        /// cash-register models and one "Unknown Model" of type UnknownModel, and every model
        /// points back to its manufacturer, so the graph is cyclic. Name holds a display string
        /// that differs from the enum name stored in AsEnum.
        /// </summary>
        private static void InitManufacturer()
        {
            ManufacturerDTO sam = new ManufacturerDTO();
            sam.AsEnum = AlraNix.Enum.Manufacturer.Gallalia;
            sam.ID = 1;
            sam.Name = "Sampos";
            sam.ECRModels = new List<ECRModelDTO>();
            ECRModelDTO ecr120 = new ECRModelDTO()
            {
                BelongsToManufacturer = sam,
                Name = "ECR-120",
                ECRModelType = ECRModelType.CashRegister
            };
            ECRModelDTO ecr18 = new ECRModelDTO()
            {
                BelongsToManufacturer = sam,
                Name = "ECR-18x",
                ECRModelType = ECRModelType.CashRegister
            };
            ECRModelDTO unknownModel = new ECRModelDTO()
            {
                BelongsToManufacturer = sam,
                Name = "Unknown Model",
                ECRModelType = ECRModelType.UnknownModel
            };
            sam.ECRModels.Add(ecr120);
            sam.ECRModels.Add(ecr18);
            sam.ECRModels.Add(unknownModel);

            ManufacturerDTO sam4 = new ManufacturerDTO();
            sam4.AsEnum = AlraNix.Enum.Manufacturer.Obnevel;
            sam4.ID = 2;
            sam4.Name = "Sam4s";
            sam4.ECRModels = new List<ECRModelDTO>();

            ECRModelDTO psb = new ECRModelDTO()
            {
                BelongsToManufacturer = sam4,
                Name = "Plusbox",
                ECRModelType = ECRModelType.CashRegister
            };
            ECRModelDTO er94x = new ECRModelDTO()
            {
                BelongsToManufacturer = sam4,
                Name = "ER-94x",
                ECRModelType = ECRModelType.CashRegister
            };
            ECRModelDTO unknownModel1 = new ECRModelDTO()
            {
                BelongsToManufacturer = sam4,
                Name = "Unknown Model",
                ECRModelType = ECRModelType.UnknownModel
            };
            sam4.ECRModels.Add(psb);
            sam4.ECRModels.Add(er94x);
            sam4.ECRModels.Add(unknownModel1);
            // The list puts ID 1 before ID 2 and is published only after both graphs are complete.
            mManufacturer = new List<ManufacturerDTO>() { sam,sam4};

        }

        /// <summary>
        /// Journal, CashRegister, Receipt and Records share one lazy build: whichever is read first
        /// calls InitData, which fills all four fields from the same object graph. Later reads of
        /// the others return parts of that graph without rebuilding it.
        /// </summary>
        public static JournalDTO Journal
        {
            get
            {
                if (mJournal == null)
                {
                    InitData();
                }
                return mJournal;
            }

        }

        /// <summary>
        /// The cached register that owns Journal. Unlike ECR120WithValidConfiguration, this code
        /// sets no Configuration or FilesystemPath on it, and its Model is the cached Model itself.
        /// </summary>
        public static ElectronicCashRegisterDTO CashRegister
        {
            get
            {
                if (mCashRegister == null)
                {
                    InitData();
                }
                return mCashRegister;
            }


        }

        /// <summary>
        /// The first of the four sample receipts: one PLU sale of two units at 1.99, paid as "BAR".
        /// </summary>
        public static ReceiptDTO Receipt
        {
            get
            {
                if (mReceipt == null)
                {
                    InitData();
                }
                return mReceipt;
            }

        }

        /// <summary>
        /// The same list instance as Receipt.Records, so adding or removing a record through either
        /// one changes both.
        /// </summary>
        public static List<JournalRecordDTO> Records
        {
            get
            {
                if (mRecords == null)
                {
                    InitData();
                }
                return mRecords;
            }

        }

        /// <summary>
        /// Built once by InitCategories. The record builders reach it through GetCategoryByName, so
        /// building the first record also builds the category tree.
        /// </summary>
        public static List<CategorieDTO> Categories
        {
            get
            {
                if (mCategories == null)
                {
                    InitCategories();
                }
                return mCategories;
            }

        }

        /// <summary>
        /// Walks from the register to its journals, receipts and records and sets each child's back
        /// reference to its parent, then returns the same register. Journals, Receipts and Records
        /// must each be non-null, because foreach over a null collection throws
        /// NullReferenceException; GetECR, GetJournal and GetRegistrationReceipts set all three
        /// before either caller gets here.
        /// </summary>
        private static ElectronicCashRegisterDTO SetRelations(ElectronicCashRegisterDTO pCashRegister)
        {
            foreach (JournalDTO aJournal in pCashRegister.Journals)
            {
                // GetJournal and the record builders already set some of these links; repeating
                // them here also covers any journal, receipt or record added without those
                // helpers.
                aJournal.BelongsToECR = pCashRegister;
                foreach (ReceiptDTO aReceipt in aJournal.Receipts)
                {
                    aReceipt.BelongsToJournal = aJournal;
                    foreach (JournalRecordDTO aRecord in aReceipt.Records)
                    {
                        aRecord.BelongsToReceipt = aReceipt;
                    }
                }
            }
            return pCashRegister;
        }

        /// <summary>
        /// Builds one register graph and publishes its parts into the four caches. These fields are
        /// assigned only here, so the cached journal, register, receipt and records always belong
        /// to the same graph.
        /// </summary>
        private static void InitData()
        {

            ElectronicCashRegisterDTO aECR = GetECR();
            JournalDTO aJournal = GetJournal(aECR);
            List<ReceiptDTO> aReceipts = GetRegistrationReceipts();
            // The receipts must be in the journal before SetRelations runs below; otherwise their
            // BelongsToJournal would stay unset.
            aJournal.Receipts.AddRange(aReceipts);
            mJournal = aJournal;
            mCashRegister = SetRelations(aECR);
            // Index 0 is the "Pommes" PLU receipt, and Records refers to that receipt's own list,
            // not a copy of it.
            mRecords = aReceipts[0].Records;
            mReceipt = aReceipts[0];
        }
        /// <summary>
        /// Null until Model is first read.
        /// </summary>
        private static ECRModelDTO mModel;
        /// <summary>
        /// The model gets its own new ManufacturerDTO, not one from the Manufacturer list, so
        /// reference comparisons between the two never match. This code sets no ID on that
        /// manufacturer, and its Name is the enum's text "Gallalia". The model name "ECR 18x" uses
        /// a space, unlike the "ECR-18x" used in the catalogue and in the fixtures.
        /// </summary>
        private static void InitModel()
        {
            
            ECRModelDTO aModel = new ECRModelDTO();
            aModel.ECRModelType = ECRModelType.CashRegister;
            aModel.BelongsToManufacturer = new ManufacturerDTO();
            aModel.BelongsToManufacturer.AsEnum = AlraNix.Enum.Manufacturer.Gallalia;
            aModel.BelongsToManufacturer.Name = AlraNix.Enum.Manufacturer.Gallalia.ToString();
            aModel.Name = "ECR 18x";
            mModel = aModel;
        }

        /// <summary>
        /// GetECR attaches this exact instance, so every register it creates shares one model
        /// object until ECR120WithValidConfiguration swaps in its own copy.
        /// </summary>
        public static ECRModelDTO Model
        {
            get
            {
                if (mModel == null)
                {
                    InitModel();
                }
                return mModel;
            }

        }

        /// <summary>
        /// Builds four receipts, each with six records in the same order: one sale line, one
        /// payment, then tax records for TaxIDs 1 to 4. Only the tax record whose TaxID matches the
        /// sale line carries non-zero amounts. Receipts 1 to 3 sell a PLU and receipt 4 sells a
        /// department; all values are passed as text and parsed by the builders.
        /// </summary>
        private static List<ReceiptDTO> GetRegistrationReceipts()
        {
            ReceiptDTO aReceipt = GetReceipt();
            // Two units at 1.99 give 3.98. The TaxID 1 record splits this into net 3.721 plus tax
            // 0.259, which sums back to the gross of 3.98 and matches the "BAR" payment.
            JournalRecordDTO aPLUPlusRecord = GetPLUPlusRecord(aReceipt, "1", "Pommes (7%ST)", "2", "1.99", "3.98", "1");
            JournalRecordDTO aPayment = GetPaymentRecord(aReceipt, "BAR", "3.98");
            JournalRecordDTO aTax0 = GetTaxRecords(aReceipt, "1", "3.721", "0.259", "3.98");
            JournalRecordDTO aTax1 = GetTaxRecords(aReceipt, "2", "0", "0", "0");
            JournalRecordDTO aTax2 = GetTaxRecords(aReceipt, "3", "0", "0", "0");
            JournalRecordDTO aTax3 = GetTaxRecords(aReceipt, "4", "0", "0", "0");
            // The builders only point a record at its receipt and never add it to the receipt, so
            // the list is created and filled here. This order is the one that Records and any test
            // indexing into it see.
            aReceipt.Records = new List<JournalRecordDTO>();
            aReceipt.Records.Add(aPLUPlusRecord);
            aReceipt.Records.Add(aPayment);
            aReceipt.Records.Add(aTax0);
            aReceipt.Records.Add(aTax1);
            aReceipt.Records.Add(aTax2);
            aReceipt.Records.Add(aTax3);

            ReceiptDTO aReceipt2 = GetReceipt();
            // One unit at 1190, recorded under TaxID 2 as net 1000 plus tax 190, with gross and
            // the "CHECK" payment both 1190.
            JournalRecordDTO aPLUPlusRecord2 = GetPLUPlusRecord(aReceipt2, "2", "Porsche (19%ST)", "1", "1190", "1190", "2");
            JournalRecordDTO aPayment2 = GetPaymentRecord(aReceipt2, "CHECK", "1190");
            JournalRecordDTO aTax2_0 = GetTaxRecords(aReceipt2, "1", "0", "0", "0");
            JournalRecordDTO aTax2_1 = GetTaxRecords(aReceipt2, "2", "1000", "190", "1190");
            JournalRecordDTO aTax2_2 = GetTaxRecords(aReceipt2, "3", "0", "0", "0");
            JournalRecordDTO aTax2_3 = GetTaxRecords(aReceipt2, "4", "0", "0", "0");
            aReceipt2.Records = new List<JournalRecordDTO>();
            aReceipt2.Records.Add(aPLUPlusRecord2);
            aReceipt2.Records.Add(aPayment2);
            aReceipt2.Records.Add(aTax2_0);
            aReceipt2.Records.Add(aTax2_1);
            aReceipt2.Records.Add(aTax2_2);
            aReceipt2.Records.Add(aTax2_3);

            ReceiptDTO aReceipt3 = GetReceipt();
            // Receipts 3 and 4 carry no tax: the gross of 1 equals the net of 1 under TaxID 3 here
            // and under TaxID 4 in receipt 4.
            JournalRecordDTO aPLUPlusRecord3 = GetPLUPlusRecord(aReceipt3, "3", "Irgendwas (0%ST)", "1", "1", "1", "3");
            JournalRecordDTO aPayment3 = GetPaymentRecord(aReceipt3, "EC", "1");
            JournalRecordDTO aTax3_0 = GetTaxRecords(aReceipt3, "1", "0", "0", "0");
            JournalRecordDTO aTax3_1 = GetTaxRecords(aReceipt3, "2", "0", "0", "0");
            JournalRecordDTO aTax3_2 = GetTaxRecords(aReceipt3, "3", "1", "0", "1");
            JournalRecordDTO aTax3_3 = GetTaxRecords(aReceipt3, "4", "0", "0", "0");
            aReceipt3.Records = new List<JournalRecordDTO>();
            aReceipt3.Records.Add(aPLUPlusRecord3);
            aReceipt3.Records.Add(aPayment3);
            aReceipt3.Records.Add(aTax3_0);
            aReceipt3.Records.Add(aTax3_1);
            aReceipt3.Records.Add(aTax3_2);
            aReceipt3.Records.Add(aTax3_3);

            ReceiptDTO aReceipt4 = GetReceipt();
            // The only department sale. It is filed under "Department +" and has DepartmentID
            // where the PLU lines have PLUID.
            JournalRecordDTO aDepartmentPlusRecord4 = GetDepartmentPlusRecord(aReceipt4, "4", "Irgendeine Warengruppe (0%ST)", "1", "1", "1", "4");
            JournalRecordDTO aPayment4 = GetPaymentRecord(aReceipt4, "EC", "1");
            JournalRecordDTO aTax4_0 = GetTaxRecords(aReceipt4, "1", "0", "0", "0");
            JournalRecordDTO aTax4_1 = GetTaxRecords(aReceipt4, "2", "0", "0", "0");
            JournalRecordDTO aTax4_2 = GetTaxRecords(aReceipt4, "3", "0", "0", "0");
            JournalRecordDTO aTax4_3 = GetTaxRecords(aReceipt4, "4", "1", "0", "1");
            aReceipt4.Records = new List<JournalRecordDTO>();
            aReceipt4.Records.Add(aDepartmentPlusRecord4);
            aReceipt4.Records.Add(aPayment4);
            aReceipt4.Records.Add(aTax4_0);
            aReceipt4.Records.Add(aTax4_1);
            aReceipt4.Records.Add(aTax4_2);
            aReceipt4.Records.Add(aTax4_3);

            // The list order is the receipt order, and InitData relies on index 0 being the first
            // receipt built above.
            List<ReceiptDTO> aReceipts = new List<ReceiptDTO>();
            aReceipts.Add(aReceipt);
            aReceipts.Add(aReceipt2);
            aReceipts.Add(aReceipt3);
            aReceipts.Add(aReceipt4);
            return aReceipts;
        }


        /// <summary>
        /// Builds a tax record with plain fields [TaxID, net, tax, gross] exactly as given, and
        /// typed fields parsed from those same positions, so the two lists agree. TaxID goes
        /// through int.Parse, which throws FormatException on text such as "1.5"; the amounts go
        /// through ConvertHelper.StringToDouble. The record and all its fields get ID 1, and P1/P2
        /// are fixed at "01"/"02".
        /// </summary>
        private static JournalRecordDTO GetTaxRecords(ReceiptDTO pReceipt, string pTaxID,string pNetAmount,string pTaxAmount, string pGrossAmount)
        {
            JournalRecordDTO aTaxRecord = new JournalRecordDTO();
            aTaxRecord.BelongsToReceipt = pReceipt;
            // GetCategoryByName throws ArgumentException when no category has this name, so
            // renaming "Tax" in InitCategories breaks every call to this builder.
            aTaxRecord.Categorie = GetCategoryByName("Tax");
            aTaxRecord.ID = 1;
            aTaxRecord.P1 = "01";
            aTaxRecord.P2 = "02";
            aTaxRecord.PlainFields = new List<string>();
            aTaxRecord.PlainFields.Add(pTaxID);
            aTaxRecord.PlainFields.Add(pNetAmount);
            aTaxRecord.PlainFields.Add(pTaxAmount);
            aTaxRecord.PlainFields.Add(pGrossAmount);
            aTaxRecord.TypedFields = new List<JournalRecordFieldDTO>();
            JournalRecordFieldDTO taxID = new JournalRecordFieldDTO()
            {
                BelongsToRecord = aTaxRecord,
                ID = 1,
                Name = "TaxID",
                Type = typeof(int),
                Value = int.Parse(aTaxRecord.PlainFields[0])

            };
            JournalRecordFieldDTO netAmount = new JournalRecordFieldDTO()
            {
                BelongsToRecord = aTaxRecord,
                ID = 1,
                Name = "NetAmount",
                Type = typeof(double),
                Value = ConvertHelper.StringToDouble(aTaxRecord.PlainFields[1])

            };

            JournalRecordFieldDTO taxAmount = new JournalRecordFieldDTO()
            {
                BelongsToRecord = aTaxRecord,
                ID = 1,
                Name = "TaxAmount",
                Type = typeof(double),
                Value = ConvertHelper.StringToDouble(aTaxRecord.PlainFields[2])

            };
            JournalRecordFieldDTO grossAmount = new JournalRecordFieldDTO()
            {
                BelongsToRecord = aTaxRecord,
                ID = 1,
                Name = "GrossAmount",
                Type = typeof(double),
                Value = ConvertHelper.StringToDouble(aTaxRecord.PlainFields[3])

            };

            aTaxRecord.TypedFields.Add(taxID);
            aTaxRecord.TypedFields.Add(netAmount);
            aTaxRecord.TypedFields.Add(taxAmount);
            aTaxRecord.TypedFields.Add(grossAmount);
            return aTaxRecord;
        }

        /// <summary>
        /// Creates a bare register with ID 1, an empty Journals list for GetJournal to fill, and
        /// the shared cached Model.
        /// </summary>
        private static ElectronicCashRegisterDTO GetECR()
        {
            ElectronicCashRegisterDTO aECR = new ElectronicCashRegisterDTO();
            aECR.Name = "Cashregisternanme";
            aECR.Serial = "Serial";
            aECR.ID = 1;
            aECR.Journals = new List<JournalDTO>();
            aECR.Model = TestDataProvider.Model;
            return aECR;
        }

        /// <summary>
        /// Creates an empty journal for pECR and links it both ways, including adding it to
        /// pECR.Journals, which must already exist; GetECR provides that list. The journal is
        /// returned so the caller can add receipts to it.
        /// </summary>
        private static JournalDTO GetJournal(ElectronicCashRegisterDTO pECR)
        {
            JournalDTO aJournal = new JournalDTO();
            aJournal.ID = 1;
            aJournal.Receipts = new List<ReceiptDTO>();
            aJournal.Filename = TestDataProvider.SingleECR120JournalFile;
            aJournal.BelongsToECR = pECR;
            pECR.Journals.Add(aJournal);
            return aJournal;

        }



        /// <summary>
        /// Every receipt gets ReceiptNumber 1 and clerk 1, so receipts from here cannot be told
        /// apart by number. DateTime.Now makes the timestamp differ between calls and runs, so it
        /// cannot be compared against a fixed value. Records is left unset for the caller to fill.
        /// </summary>
        private static ReceiptDTO GetReceipt()
        {
            ReceiptDTO aReceipt = new ReceiptDTO();

            aReceipt.Categorie = GetCategoryByName("Receipt");
            aReceipt.ClerkID = 1;
            aReceipt.ClerkName = "Bed. 1";
            aReceipt.DateTime = DateTime.Now;
            aReceipt.ReceiptNumber = 1;
            return aReceipt;
        }

        /// <summary>
        /// Builds a department sale record with six plain fields [DepartmentID, name, quantity,
        /// unit price, gross, TaxID] and typed fields parsed from the same positions. ID, quantity
        /// and TaxID become int, the two prices become double and the name stays a string. The
        /// gross is stored as given, not computed, so callers must keep it equal to quantity times
        /// unit price themselves, for example 1 × 1 = 1 in receipt 4.
        /// </summary>
        private static JournalRecordDTO GetDepartmentPlusRecord(ReceiptDTO pReceipt, string pDepartmentID, string pDepartmentName, string pMulti,string pUnitPrice,string pSum,string pTaxID)
        {
            JournalRecordDTO aRecord = new JournalRecordDTO();
            aRecord.BelongsToReceipt = pReceipt;
            aRecord.Categorie = GetCategoryByName("Department +");
            aRecord.ID = 1;
            aRecord.P1 = "01";
            aRecord.P2 = "02";
            aRecord.PlainFields = new List<string>();
            aRecord.PlainFields.Add(pDepartmentID);
            aRecord.PlainFields.Add(pDepartmentName);
            aRecord.PlainFields.Add(pMulti);
            aRecord.PlainFields.Add(pUnitPrice);
            aRecord.PlainFields.Add(pSum);
            aRecord.PlainFields.Add(pTaxID);
            aRecord.TypedFields = new List<JournalRecordFieldDTO>();
            JournalRecordFieldDTO dep = new JournalRecordFieldDTO()
            {
                BelongsToRecord = aRecord,
                ID = 1,
                Name = "DepartmentID",
                Type = typeof(int),
                Value = int.Parse(aRecord.PlainFields[0])

            };
            JournalRecordFieldDTO depName = new JournalRecordFieldDTO()
            {
                BelongsToRecord = aRecord,
                ID = 1,
                Name = "Name",
                Type = typeof(string),
                Value = aRecord.PlainFields[1]

            };
            JournalRecordFieldDTO multi = new JournalRecordFieldDTO()
            {
                BelongsToRecord = aRecord,
                ID = 1,
                Name = "Multiplicator",
                Type = typeof(int),
                Value = int.Parse(aRecord.PlainFields[2])

            };
            JournalRecordFieldDTO unitPrice = new JournalRecordFieldDTO()
            {
                BelongsToRecord = aRecord,
                ID = 1,
                Name = "UnitPrice",
                Type = typeof(double),
                Value = ConvertHelper.StringToDouble(aRecord.PlainFields[3])

            };
            JournalRecordFieldDTO gross = new JournalRecordFieldDTO()
            {
                BelongsToRecord = aRecord,
                ID = 1,
                Name = "GrossAmount",
                Type = typeof(double),
                Value = ConvertHelper.StringToDouble(aRecord.PlainFields[4])

            };
            JournalRecordFieldDTO taxid = new JournalRecordFieldDTO()
            {
                BelongsToRecord = aRecord,
                ID = 1,
                Name = "TaxID",
                Type = typeof(int),
                Value = int.Parse(aRecord.PlainFields[5])

            };
            aRecord.TypedFields.Add(dep);
            aRecord.TypedFields.Add(depName);
            aRecord.TypedFields.Add(multi);
            aRecord.TypedFields.Add(unitPrice);
            aRecord.TypedFields.Add(gross);
            aRecord.TypedFields.Add(taxid);

            return aRecord;
        }

        /// <summary>
        /// Same field layout and parsing as GetDepartmentPlusRecord, but filed under "PLU +" with
        /// PLUID as the first typed field. The quantity must be an integer string, because
        /// int.Parse throws FormatException on a value like "1.5".
        /// </summary>
        private static JournalRecordDTO GetPLUPlusRecord(ReceiptDTO pReceipt, string pPLUID, string pPLUName, string pMulti, string pUnitPrice, string pSum, string pTaxID)
        {
            JournalRecordDTO aRecord = new JournalRecordDTO();
            aRecord.BelongsToReceipt = pReceipt;
            aRecord.Categorie = GetCategoryByName("PLU +");
            aRecord.ID = 1;
            aRecord.P1 = "01";
            aRecord.P2 = "02";
            aRecord.PlainFields = new List<string>();
            aRecord.PlainFields.Add(pPLUID);
            aRecord.PlainFields.Add(pPLUName);
            aRecord.PlainFields.Add(pMulti);
            aRecord.PlainFields.Add(pUnitPrice);
            aRecord.PlainFields.Add(pSum);
            aRecord.PlainFields.Add(pTaxID);
            aRecord.TypedFields = new List<JournalRecordFieldDTO>();
            JournalRecordFieldDTO plu = new JournalRecordFieldDTO()
            {
                BelongsToRecord = aRecord,
                ID = 1,
                Name = "PLUID",
                Type = typeof(int),
                Value = int.Parse(aRecord.PlainFields[0])

            };
            JournalRecordFieldDTO pluName = new JournalRecordFieldDTO()
            {
                BelongsToRecord = aRecord,
                ID = 1,
                Name = "Name",
                Type = typeof(string),
                Value = aRecord.PlainFields[1]

            };
            JournalRecordFieldDTO multi = new JournalRecordFieldDTO()
            {
                BelongsToRecord = aRecord,
                ID = 1,
                Name = "Multiplicator",
                Type = typeof(int),
                Value = int.Parse(aRecord.PlainFields[2])

            };
            JournalRecordFieldDTO unitPrice = new JournalRecordFieldDTO()
            {
                BelongsToRecord = aRecord,
                ID = 1,
                Name = "UnitPrice",
                Type = typeof(double),
                Value = ConvertHelper.StringToDouble(aRecord.PlainFields[3])

            };
            JournalRecordFieldDTO gross = new JournalRecordFieldDTO()
            {
                BelongsToRecord = aRecord,
                ID = 1,
                Name = "GrossAmount",
                Type = typeof(double),
                Value = ConvertHelper.StringToDouble(aRecord.PlainFields[4])

            };
            JournalRecordFieldDTO taxid = new JournalRecordFieldDTO()
            {
                BelongsToRecord = aRecord,
                ID = 1,
                Name = "TaxID",
                Type = typeof(int),
                Value = int.Parse(aRecord.PlainFields[5])

            };
            aRecord.TypedFields.Add(plu);
            aRecord.TypedFields.Add(pluName);
            aRecord.TypedFields.Add(multi);
            aRecord.TypedFields.Add(unitPrice);
            aRecord.TypedFields.Add(gross);
            aRecord.TypedFields.Add(taxid);

            return aRecord;
        }

        /// <summary>
        /// Stores two fields: the payment method as a string under MethodOfPayment and the amount
        /// as a double under PaymentAmount. Nothing checks the amount against the receipt's sale
        /// lines, so callers pass the matching total themselves, for example "3.98" for receipt 1.
        /// </summary>
        private static JournalRecordDTO GetPaymentRecord(ReceiptDTO pReceipt,string pType, string pAmount)
        {
            JournalRecordDTO aPaymentRecord = new JournalRecordDTO();
            aPaymentRecord.BelongsToReceipt = pReceipt;
            aPaymentRecord.Categorie = GetCategoryByName("Payment");
            aPaymentRecord.ID = 1;
            aPaymentRecord.P1 = "01";
            aPaymentRecord.P2 = "02";
            aPaymentRecord.PlainFields = new List<string>();
            aPaymentRecord.PlainFields.Add(pType);
            aPaymentRecord.PlainFields.Add(pAmount);
            aPaymentRecord.TypedFields = new List<JournalRecordFieldDTO>();
            JournalRecordFieldDTO paynmentType = new JournalRecordFieldDTO()
            {
                BelongsToRecord = aPaymentRecord,
                ID = 1,
                Name = "MethodOfPayment",
                Type = typeof(string),
                Value = aPaymentRecord.PlainFields[0]

            };
            JournalRecordFieldDTO amount = new JournalRecordFieldDTO()
            {
                BelongsToRecord = aPaymentRecord,
                ID = 1,
                Name = "PaymentAmount",
                Type = typeof(double),
                Value = ConvertHelper.StringToDouble(aPaymentRecord.PlainFields[1])

            };
            aPaymentRecord.TypedFields.Add(paynmentType);
            aPaymentRecord.TypedFields.Add(amount);
            return aPaymentRecord;
        }

        /// <summary>
        /// mRecords is filled only by InitData; mCategories stays null until Categories is first
        /// read.
        /// </summary>
        private static List<JournalRecordDTO> mRecords;
        private static List<CategorieDTO> mCategories;

        /// <summary>
        /// Builds the tree with All holding Receipt and "Unknown of all", and Receipt holding Tax,
        /// Payment, "PLU +" and "Department +". Parent is set on every node except All. Each
        /// category has one "desc1" double datafield description, and every category except All has
        /// a P range from "00" to "FF". Only All and Receipt get a Children list here.
        /// </summary>
        private static void InitCategories()
        {
            CategorieDTO all = new CategorieDTO()
            {
                Name = "All",
                CategoryType = CategoryType.RootCategory,
                DatafieldDescriptions = new List<DatafieldDescriptionOrderDTO>()
                {
                    new DatafieldDescriptionOrderDTO()
                    {
                        DatafieldDescription = new DatafieldDescriptionDTO()
                        {
                            Name = "desc1",
                            Type = typeof(double)
                        }
                    }

                },
                Description = "Descr1"
            };
            CategorieDTO receipt = new CategorieDTO()
            {
                Name = "Receipt",
                CategoryType = CategoryType.P1,
                DatafieldDescriptions = new List<DatafieldDescriptionOrderDTO>(),
                Description = "Descr1",
                PRange = new PRangeDTO()
                    {
                        HexFrom = "00",
                        HexUntil = "FF"

                    }
            };
            receipt.DatafieldDescriptions.Add(new DatafieldDescriptionOrderDTO()
            {
                DatafieldDescription = new DatafieldDescriptionDTO()
                {
                    Name = "desc1",
                    Type = typeof(double)
                }
            });

            CategorieDTO tax = new CategorieDTO()
            {
                Name = "Tax",
                CategoryType = CategoryType.P2_Range,
                DatafieldDescriptions = new List<DatafieldDescriptionOrderDTO>(),
                Description = "Descr1",
                PRange = new PRangeDTO()
                {
                    HexFrom = "00",
                    HexUntil = "FF"

                }
            };
            tax.DatafieldDescriptions.Add(new DatafieldDescriptionOrderDTO()
            {
                DatafieldDescription = new DatafieldDescriptionDTO()
                {
                    Name = "desc1",
                    Type = typeof(double)
                }
            });
            CategorieDTO unknownRecords = new CategorieDTO()
            {
                Name = "Unknown of all",
                CategoryType = CategoryType.UnknownCategory,
                DatafieldDescriptions = new List<DatafieldDescriptionOrderDTO>(),
                Description = "Descr1",
                PRange = new PRangeDTO()
                {
                    HexFrom = "00",
                    HexUntil = "FF"

                }
            };
            unknownRecords.DatafieldDescriptions.Add(new DatafieldDescriptionOrderDTO()
            {
                DatafieldDescription = new DatafieldDescriptionDTO()
                {
                    Name = "desc1",
                    Type = typeof(double)
                }
            });
            CategorieDTO payment = new CategorieDTO()
            {
                Name = "Payment",
                CategoryType = CategoryType.P2_Range,
                DatafieldDescriptions = new List<DatafieldDescriptionOrderDTO>()
                {
                    new DatafieldDescriptionOrderDTO()
                    {
                        DatafieldDescription = new DatafieldDescriptionDTO()
                        {
                            Name = "desc1",
                            Type = typeof(double)
                        }
                    }

                },
                Description = "Descr1",
                PRange = new PRangeDTO()
                {
                    HexFrom = "00",
                    HexUntil = "FF"

                }
            };

            CategorieDTO plus = new CategorieDTO()
            {
                Name = "PLU +",
                CategoryType = CategoryType.P2_Range,
                DatafieldDescriptions = new List<DatafieldDescriptionOrderDTO>()
                {
                    new DatafieldDescriptionOrderDTO()
                    {
                        DatafieldDescription = new DatafieldDescriptionDTO()
                        {
                            Name = "desc1",
                            Type = typeof(double)
                        }
                    }

                },
                Description = "Descr1",
                PRange = new PRangeDTO()
                {
                    HexFrom = "00",
                    HexUntil = "FF"

                }
            };
            CategorieDTO dep = new CategorieDTO()
            {
                Name = "Department +",
                CategoryType = CategoryType.P2_Range,
                DatafieldDescriptions = new List<DatafieldDescriptionOrderDTO>()
                {
                    new DatafieldDescriptionOrderDTO()
                    {
                        DatafieldDescription = new DatafieldDescriptionDTO()
                        {
                            Name = "desc1",
                            Type = typeof(double)
                        }
                    }

                },
                Description = "Descr1",
                PRange = new PRangeDTO()
                {
                    HexFrom = "00",
                    HexUntil = "FF"

                }
            };


            // The tree links are set only after all seven nodes exist, because parents and
            // children refer to each other.
            all.Children = new List<CategorieDTO>();
            receipt.Children = new List<CategorieDTO>();
            all.Children.Add(receipt);
            all.Children.Add(unknownRecords);
            receipt.Parent = all;
            unknownRecords.Parent = all;
            receipt.Children.Add(tax);
            receipt.Children.Add(payment);
            receipt.Children.Add(plus);
            receipt.Children.Add(dep);
            tax.Parent = receipt;
            payment.Parent = receipt;
            plus.Parent = receipt;
            dep.Parent = receipt;
            List<CategorieDTO> aReturn = new List<CategorieDTO>();
            aReturn.Add(all);
            aReturn.Add(receipt);
            aReturn.Add(unknownRecords);
            aReturn.Add(tax);
            aReturn.Add(payment);
            aReturn.Add(plus);
            aReturn.Add(dep);
            // Names in this list must stay unique, because GetCategoryByName returns the first
            // match. The list is flat, so lookups also reach nested nodes such as Tax without
            // walking Children.
            mCategories = aReturn; 
        }

        /// <summary>
        /// Searches Categories in order for an exact, case-sensitive name match; reading Categories
        /// builds the tree on first use. Returns the first match, or throws ArgumentException
        /// naming the missing category, for example "Category not found Taxes" for "Taxes".
        /// </summary>
        private static CategorieDTO GetCategoryByName(string pName)
        {
            foreach (CategorieDTO aCategorie in Categories)
            {
                if (aCategorie.Name == pName)
                {
                    return aCategorie;
                }
            }

            throw new ArgumentException("Category not found " + pName);
        }

        /// <summary>
        /// mCashRegister, mReceipt and mJournal are assigned only by InitData, together with
        /// mRecords, and stay null until one of their properties is read.
        /// </summary>
        private static ElectronicCashRegisterDTO mCashRegister;

        private static ReceiptDTO mReceipt;

        /// <summary>
        /// Reverse lookup over FileDirDictionarys: compares pFilename for exact, case-sensitive
        /// equality with each stored path and returns the manufacturer enum name, " - " and the
        /// model key. For example, "TestData/Sampos/ECR-18x/3" gives "Gallalia - ECR-18x_c". Any
        /// other string, including null or a path with different slashes or casing, gives "Unknown
        /// Model".
        /// </summary>
        public static string GetModelBylJournalFilename(string pFilename)
        {
            foreach (KeyValuePair<Manufacturer, Dictionary<string, string>> aItem in FileDirDictionarys)
            {
                foreach (KeyValuePair<string, string> aModelItem in aItem.Value)
                {
                    if (aModelItem.Value == pFilename)
                    {
                        return aItem.Key + " - " + aModelItem.Key;
                    }
                }
            }
            return "Unknown Model";
        
        
        }

        private static JournalDTO mJournal;

        /// <summary>
        /// Set by InitManufacturer and cleared by ForgetManufacturer; null means the next read of
        /// Manufacturer rebuilds the catalogue.
        /// </summary>
        private static List<ManufacturerDTO> mManufacturer;
    }
}
