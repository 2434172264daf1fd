/*
 * tests the register, template and validation services. MakeCard builds a card folder in the temp
 * directory with an INITFILE.INI, whose first line holds register data at fixed offsets, and two
 * empty journals. The import tests read that folder with LoadFromDirectory and store the result.
 * The template test stores, changes, lists and deletes a clerk configuration. The validation tests
 * give each validator accepted and rejected values to pin its limits, after the constructor's
 * ResetDatabase.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using AlraNix.DTO;
using ObmeTra.Service;
using RalriDor;
using RalriDor.TestData;
using Xunit;

namespace Tests
{
    /// <summary>
    /// sharing the "Database" collection keeps these tests apart from the other database tests in
    /// time.
    /// </summary>
    [Collection("Database")]
    public class ServiceTests
    {
        public ServiceTests()
        {
            TestHelper.ResetDatabase();
        }

        /// <summary>a card folder: INITFILE.INI (line 1 at its offsets) and two journals in an EXRED folder</summary>
        internal static string MakeCard(string pSerial, string pInitLine = null)
        {
            // a GUID in N format, 32 hex digits without hyphens, gives each card its own folder.
            var dir = Path.Combine(Path.GetTempPath(), "card-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "EXRED01"));
            // with an 8-character serial the default line lays out Q1.05 and a space at 0–5, the
            // serial at 6–13, 0007 at 14–17, twelve X at 18–29, DE123456789 at 30–40, 0002 at
            // 41–44 and ABCDEF01 at 45–52; the import test expects version 1.05, number 7, that
            // tax ID and card number 2.
            File.WriteAllText(Path.Combine(dir, "INITFILE.INI"), (pInitLine ?? "Q1.05 " + pSerial + "0007" + "XXXXXXXXXXXX" + "DE123456789" + "0002" + "ABCDEF01") + "\r\nsecond line\r\n");
            // both journals are empty; the import test only checks that they are found and copied.
            File.WriteAllText(Path.Combine(dir, "EXRED01", "$0000001.EJ"), "");
            File.WriteAllText(Path.Combine(dir, "EXRED01", "$0000002.EJ"), "");
            return dir;
        }

        [Fact]
        public void ImportFromCardParsesCopiesAndStores()
        {
            var service = ServiceFactory.Instance.CashRegisterService;
            var register = service.LoadFromDirectory(MakeCard("87654321"));

            Assert.Equal(1.05, register.SoftwareVersion);
            Assert.Equal("87654321", register.Serial);
            Assert.Equal(7, register.ECRNumber);
            Assert.Equal("DE123456789", register.TaxID);
            Assert.Equal(2, register.SDCardNumber);
            Assert.Equal(2, register.Journals.Count);
            // the import copies the card to ECRData/Sampos/<serial>/ under the working directory
            // and points the journals at the full paths of the copies, not at the temp folder.
            Assert.Equal("ECRData/Sampos/87654321/", register.FilesystemPath);
            Assert.True(File.Exists("ECRData/Sampos/87654321/EXRED01/$0000002.EJ"));
            Assert.StartsWith(Path.GetFullPath("ECRData/Sampos/87654321/"), register.Journals[0].Filename);

            // CashRegisterExists is false before Store and true after; a register stored without a
            // model is listed as Unknown Model, with both journals.
            Assert.False(service.CashRegisterExists(register));
            service.Store(register);
            Assert.True(service.CashRegisterExists(register));
            var listed = service.GetAll().Single();
            Assert.Equal("Unknown Model", listed.Model.Name);
            Assert.Equal(2, listed.Journals.Count);
        }

        [Fact]
        public void ImportFailsWithoutInitFileOrWithShortLine()
        {
            var service = ServiceFactory.Instance.CashRegisterService;
            // the 14-character line ends right after the serial, before the fields at offset 14
            // onward; once the init file is deleted, LoadFromDirectory throws
            // NotImplementedException instead.
            var card = MakeCard("11111111", "Q1.05 11111111");
            Assert.Contains("reading init string failed", Assert.ThrowsAny<Exception>(() => service.LoadFromDirectory(card)).Message);
            File.Delete(Path.Combine(card, "INITFILE.INI"));
            Assert.Throws<NotImplementedException>(() => service.LoadFromDirectory(card));
        }

        [Fact]
        public void EditedRegisterIsReadBack()
        {
            var service = ServiceFactory.Instance.CashRegisterService;
            var register = service.LoadFromDirectory(MakeCard("22222222"));
            service.Store(register);

            var edited = service.GetBySerial("22222222");
            edited.Name = "Bar";
            edited.Description = "upstairs";
            edited.Model = TestDataProvider.Manufacturer[0].ECRModels.First(m => m.Name == "ECR-120");
            service.Store(edited);

            // a fresh EFContext reads the row straight from the database, and Include loads the
            // Model relation so its name can be compared.
            using (var context = new PriroVo.Database.EFContext())
            {
                var stored = context.CashRegister.Include("Model").Single(c => c.Serial == "22222222");
                Assert.Equal("Bar", stored.Name);
                Assert.Equal("upstairs", stored.Description);
                Assert.Equal("ECR-120", stored.Model.Name);
            }
        }

        [Fact]
        public void TemplateServiceStoresFindsUpdatesAndDeletes()
        {
            var templates = ServiceFactory.Instance.TemplateService;
            var clerks = TestDataProvider.ECR120WithValidConfiguration.Configuration.ClerkConfiguration;
            // an empty clerk configuration is rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => templates.StoreConfigurationTemplate(new ECRClerkConfigurationDTO(), false));

            templates.StoreConfigurationTemplate(clerks, false);
            var stored = templates.GetClerkConfigurationByname(clerks.ConfigurationName);
            // Clerks[1] is the clerk with ClerkID 2; the store with true writes the changed copy
            // over the stored one, and the list then shows it as the only template.
            stored.Clerks[1].Name = "Anna";
            templates.StoreConfigurationTemplate(stored, true);
            Assert.Equal("Anna", templates.GetAllClerkConfigurationTemplates().Single().Clerks.Single(c => c.ClerkID == 2).Name);

            // after deletion the lookup by name returns null.
            templates.DeleteConfigurationTemplate(stored);
            Assert.Null(templates.GetClerkConfigurationByname(clerks.ConfigurationName));
        }

        [Fact]
        public void ValidatorsAcceptValidAndRejectWhatTheyCheck()
        {
            var validation = ServiceFactory.Instance.ValidationService;
            // an empty register serves as context; each validator gets one value it accepts and
            // one it rejects, e.g. a 13-character clerk name, tax ID 5, department 41, a
            // 25-character message or a letter in the password.
            var none = new ElectronicCashRegisterDTO();
            Assert.Empty(validation.ValidateClerk(new ClerkDTO { Name = "Anna", Pin = "123" }, none));
            Assert.NotEmpty(validation.ValidateClerk(new ClerkDTO { Name = "ThirteenChars", Pin = "123" }, none));
            Assert.Empty(validation.ValidateDepartment(new DepartmentDTO { Name = "Food", DepartmentID = 1, TaxID = 1, Price = 100 }, none));
            Assert.NotEmpty(validation.ValidateDepartment(new DepartmentDTO { Name = "Food", DepartmentID = 1, TaxID = 5, Price = 100 }, none));
            Assert.Empty(validation.ValidatePlu(new PluDTO { Name = "Tea", DepartmentID = 40, Price = 1 }, none));
            Assert.NotEmpty(validation.ValidatePlu(new PluDTO { Name = "Tea", DepartmentID = 41, Price = 1 }, none));
            Assert.Empty(validation.ValidateHeaderFooterMessage(new string('x', 24), none));
            Assert.NotEmpty(validation.ValidateHeaderFooterMessage(new string('x', 25), none));
            Assert.Empty(validation.ValdidateSystempassword("1234", none));
            Assert.NotEmpty(validation.ValdidateSystempassword("12a4", none));
            Assert.Empty(validation.ValdidateTaxRate(new TaxRateDTO { Rate = 19000 }, none));
            Assert.Equal("Tax rate has to be value from 0 to 99999", validation.ValdidateTaxRate(new TaxRateDTO { Rate = 100000 }, none).Single());
            Assert.Empty(validation.ValdidateChargeDiscount(500, none));
            Assert.Equal("Charge / discount has to be value from 0 to 9999999", validation.ValdidateChargeDiscount(-1, none).Single());
            Assert.Empty(validation.ValidatePercentDiscount(9999, none));
            Assert.NotEmpty(validation.ValidatePercentDiscount(10000, none));
            Assert.Empty(validation.ValdidatePaymentName("Cash", none));
            Assert.NotEmpty(validation.ValdidatePaymentName(new string('x', 13), none));
            Assert.Empty(validation.ValdidateCurrency(new ForeignCurrencyDTO { Name = "Dollar", Rate = 2, DecimalPointCurrency = 2, DecimalPointReturn = 2 }, none));
            // a currency with an 11-character name and default other fields yields exactly the one
            // length message.
            Assert.Equal("currencyname is too long (max 10 chars)", validation.ValdidateCurrency(new ForeignCurrencyDTO { Name = new string('x', 11) }, none).Single());
        }

        [Fact]
        public void LogoMustBe384x192WithOneBitAPixel()
        {
            var validation = ServiceFactory.Instance.ValidationService;
            // GetTempFileName creates an empty file; the bitmap goes to a new path with .bmp
            // appended to that name.
            var good = Path.GetTempFileName() + ".bmp";
            var wrongSize = Path.GetTempFileName() + ".bmp";
            new Bitmap(384, 192, System.Drawing.Imaging.PixelFormat.Format1bppIndexed).Save(good, System.Drawing.Imaging.ImageFormat.Bmp);
            new Bitmap(100, 100, System.Drawing.Imaging.PixelFormat.Format1bppIndexed).Save(wrongSize, System.Drawing.Imaging.ImageFormat.Bmp);
            // 384 × 192 at one bit per pixel passes, while 100 × 100 yields exactly one message;
            // the register argument is null here.
            Assert.Empty(validation.ValidateLogo(new ECRLogoDTO { Filename = good }, null));
            Assert.Single(validation.ValidateLogo(new ECRLogoDTO { Filename = wrongSize }, null));
        }

        /// <summary>a card never configured has an empty configuration, which must not block Generate</summary>
        [Fact]
        public void EmptyConfigurationGivesNoMessageAnInvalidClerkOne()
        {
            var validation = ServiceFactory.Instance.ValidationService;
            // a configuration with no sections set yields no message; one 13-character clerk name
            // in the valid sample yields exactly one.
            Assert.Empty(validation.ValidateConfiguration(new ElectronicCashRegisterDTO { Configuration = new ECRConfigurationDTO() }));
            var register = TestDataProvider.ECR120WithValidConfiguration;
            register.Configuration.ClerkConfiguration.Clerks[0].Name = new string('x', 13);
            Assert.Single(validation.ValidateConfiguration(register));
        }

        /// <summary>a section left out leaves the others checked; PLUs beside a department section without departments do not relate</summary>
        [Fact]
        public void MissingSectionOrDepartmentListLeavesTheOtherChecks()
        {
            var validation = ServiceFactory.Instance.ValidationService;
            var register = TestDataProvider.ECR120WithValidConfiguration;
            // with the clerk section null only the empty PLU name is reported, so the missing
            // section is skipped rather than counted.
            register.Configuration.ClerkConfiguration = null;
            register.Configuration.PLUConfiguration.Plus[0].Name = "";
            Assert.Single(validation.ValidateConfiguration(register));
            // without a department list the PLUs are still checked, and a message starting with
            // plu-relation appears among the results.
            register.Configuration.DepartmentConfiguration.Departments = null;
            Assert.Contains(validation.ValidateConfiguration(register), e => e.StartsWith("plu-relation"));
        }
    }
}
