/*
 * Writes a register's configuration to a card directory through the configuration service and
 * reads it back, checking field values, the sizes of the files in the PRGMODE folder, clerk
 * validation, and how copies, clones and Equals of the configuration DTOs behave. Each test
 * instance gets its own card and register directories under the temp folder with fresh GUID names,
 * and Dispose deletes whichever of them exist. Register hands out the ECR-120 test register with
 * its filesystem path pointed at that private register directory.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using AlraNix.DTO;
using AlraNix.Enum;
using ObmeTra.Service;
using RalriDor;
using Xunit;

namespace Tests
{
    public class ConfigurationTests : IDisposable
    {
        private readonly string mCard = Path.Combine(Path.GetTempPath(), "card-" + Guid.NewGuid());
        private readonly string mRegisterDir = Path.Combine(Path.GetTempPath(), "register-" + Guid.NewGuid());

        public void Dispose()
        {
            foreach (var dir in new[] { mCard, mRegisterDir }.Where(Directory.Exists))
            {
                Directory.Delete(dir, true);
            }
        }

        private ElectronicCashRegisterDTO Register()
        {
            var register = TestDataProvider.ECR120WithValidConfiguration;
            register.FilesystemPath = mRegisterDir;
            return register;
        }

        /// <summary>
        /// FileInfo.Length throws FileNotFoundException for a missing file, so each size check also
        /// asserts that the file exists in PRGMODE.
        /// </summary>
        private static long Size(string pDir, string pFile)
        {
            return new FileInfo(Path.Combine(pDir, "PRGMODE", pFile)).Length;
        }

        [Fact]
        public void ConfigurationWrittenToCardIsReadBackUnchanged()
        {
            var register = Register();
            var system = register.Configuration.SystemConfiguration;
            system.ZReportPassword = "1234";
            system.WarningBeepFullElectronicJournalAtStart = ActiveInactive.Active;
            system.HeaderLine2 = system.FooterLine3 = "Header and footer line 2";
            system.PaymentCardName = "Credit cards";
            system.ForeignCurrency1.Rate = 123456;
            // A one-digit PIN is set here and expected back as "005", so on this round trip "5"
            // comes back zero-padded to three characters.
            register.Configuration.ClerkConfiguration.Clerks[0].Pin = "5";
            var expected = new ECRConfigurationDTO(register.Configuration);
            expected.ClerkConfiguration.Clerks[0].Pin = "005";

            ServiceFactory.Instance.ECRConfigurationService.WriteConfiguration(register, mCard);
            var read = ServiceFactory.Instance.ECRConfigurationService.ReadFromDirectory(register, mCard);

            Assert.Equal(expected.ClerkConfiguration.Clerks, read.ClerkConfiguration.Clerks);
            Assert.Equal(expected.PLUConfiguration.Plus, read.PLUConfiguration.Plus);
            Assert.Equal(expected.DepartmentConfiguration.Departments, read.DepartmentConfiguration.Departments);
            // Departments are also compared as DepartmentID * 10 + TaxID, so department 3 with tax
            // ID 2 compares as 32, pinning both the order of departments and each one's tax ID.
            Assert.Equal(expected.DepartmentConfiguration.Departments.Select(d => d.DepartmentID * 10 + d.TaxID),
                read.DepartmentConfiguration.Departments.Select(d => d.DepartmentID * 10 + d.TaxID));
            // The name is copied over before comparing, so only the settings decide the equality
            // check of the system section.
            read.SystemConfiguration.ConfigurationName = expected.SystemConfiguration.ConfigurationName;
            Assert.True(expected.SystemConfiguration.Equals(read.SystemConfiguration));

            // Both directories are checked, so the write places the same files under the
            // register's FilesystemPath as well; with no logo set, no GRAPHHD.BIN is written.
            foreach (var dir in new[] { mCard, mRegisterDir })
            {
                Assert.Equal(403, Size(dir, "PRG_MODE.BIN"));
                Assert.Equal(8 * 16, Size(dir, "PRG_CLK.BIN"));
                Assert.Equal(40 * 18, Size(dir, "PRG_DEPT.BIN"));
                Assert.Equal(200 * 18, Size(dir, "PRG_PLU.BIN"));
                Assert.False(File.Exists(Path.Combine(dir, "PRGMODE", "GRAPHHD.BIN")));
            }
        }

        [Fact]
        public void LogoIsWrittenAsGraphhdBin()
        {
            Directory.CreateDirectory(mRegisterDir);
            var logo = Path.Combine(mRegisterDir, "logo.bmp");
            using (var bitmap = new Bitmap(384, 192, PixelFormat.Format1bppIndexed))
            {
                bitmap.Save(logo, ImageFormat.Bmp);
            }
            var register = Register();
            register.Configuration.LogoConfiguration.LogoDTO = new ECRLogoDTO(logo);

            ServiceFactory.Instance.ECRConfigurationService.WriteConfiguration(register, mCard);

            // The logo is a blank 384 by 192 one-bit bitmap: at one bit per pixel a row packs into
            // 384 / 8 = 48 bytes, and 48 * 192 = 9216 bytes is the expected file size.
            Assert.Equal(384 / 8 * 192, Size(mCard, "GRAPHHD.BIN"));
        }

        [Fact]
        public void ClerkWithoutNameIsRefused()
        {
            var register = Register();
            // An empty name on a single clerk, here index 3, is enough for WriteConfiguration to
            // throw ArgumentException.
            register.Configuration.ClerkConfiguration.Clerks[3].Name = "";
            Assert.Throws<ArgumentException>(() => ServiceFactory.Instance.ECRConfigurationService.WriteConfiguration(register, mCard));
        }

        [Fact]
        public void CardWithoutProgrammingDataGivesEmptyConfiguration()
        {
            // An existing but empty card directory reads back with null clerk and system sections,
            // and copying that result keeps the department section null instead of throwing.
            Directory.CreateDirectory(mCard);
            var read = ServiceFactory.Instance.ECRConfigurationService.ReadFromDirectory(Register(), mCard);
            Assert.Null(read.ClerkConfiguration);
            Assert.Null(read.SystemConfiguration);
            Assert.Null(new ECRConfigurationDTO(read).DepartmentConfiguration);
        }

        [Fact]
        public void CardWithoutSystemFileGivesASystemSectionThatCopies()
        {
            var register = Register();
            ServiceFactory.Instance.ECRConfigurationService.WriteConfiguration(register, mCard);
            // Only the system file is removed: the clerks still read back in full, and the system
            // section is still present, copies with a TaxRate1, passes header validation and fails
            // the four-number password rule.
            File.Delete(Path.Combine(mCard, "PRGMODE", "PRG_MODE.BIN"));

            var read = ServiceFactory.Instance.ECRConfigurationService.ReadFromDirectory(register, mCard);

            Assert.Equal(register.Configuration.ClerkConfiguration.Clerks.Count, read.ClerkConfiguration.Clerks.Count);
            Assert.NotNull(new ECRSystemConfigurationDTO(read.SystemConfiguration).TaxRate1);
            Assert.Empty(ServiceFactory.Instance.ValidationService.ValidateHeaderFooterMessage(read.SystemConfiguration.HeaderLine1, register));
            Assert.Contains("Password has to be 4 numbers", ServiceFactory.Instance.ValidationService.ValdidateSystempassword(read.SystemConfiguration.ZReportPassword, register));
        }

        /// <summary>copies and clones keep every setting and their owner, equal their source and leave it
        /// as it was; Equals gives false for null or another type and true for two empty sections</summary>
        [Fact]
        public void CopiesAndClonesKeepEverySettingAndEqualTheirSource()
        {
            // The three taxable-amount print flags are set before copying so the copy and Equals
            // cover them; changing one on the copy must then break equality while the source stays
            // as it was.
            var configuration = Register().Configuration;
            var system = configuration.SystemConfiguration;
            system.TaxableAmountSplitPerRatePrintActivity = system.TotalTaxableAmountPrintActivity = system.TaxableAmountOutOfTaxSplitPerRatePrintActivity = ActiveInactive.Active;
            var systemCopy = new ECRSystemConfigurationDTO(system);
            Assert.True(systemCopy.Equals(system));
            systemCopy.TotalTaxableAmountPrintActivity = ActiveInactive.Inactive;
            Assert.False(systemCopy.Equals(system));

            // The clone must equal the copied section, keep its changed Return value and point
            // each clerk's BelongsToConfiguration at the clone itself rather than at the source.
            var clerks = new ECRClerkConfigurationDTO(configuration.ClerkConfiguration) { ID = 7, DateTime = DateTime.Today, IsCurrentConfiguration = true };
            clerks.Clerks[0].Return = OkNotOk.NotOk;
            var clone = (ECRClerkConfigurationDTO)clerks.Clone();
            Assert.True(clone.Equals(clerks));
            Assert.Same(clerks, clerks.Clerks[0].BelongsToConfiguration);
            Assert.Same(clone, clone.Clerks[0].BelongsToConfiguration);
            Assert.Equal(OkNotOk.NotOk, clone.Clerks[0].Return);

            var plu = new ECRPLUConfigurationDTO(configuration.PLUConfiguration).Plus[0];
            plu.TaxID = 2;
            var pluClone = (PluDTO)plu.Clone();
            Assert.Equal(2, pluClone.TaxID);
            Assert.Same(plu.BelongsToConfiguration, pluClone.BelongsToConfiguration);

            // Comparing with null and with a string, the PLU's name, must give false rather than
            // throw, for a PLU, a PLU section and a system section alike.
            foreach (var other in new object[] { null, plu.Name })
            {
                Assert.False(plu.Equals(other));
                Assert.False(configuration.PLUConfiguration.Equals(other));
                Assert.False(system.Equals(other));
            }
            Assert.True(new ECRPLUConfigurationDTO().Equals(new ECRPLUConfigurationDTO()));
            Assert.True(new ECRSystemConfigurationDTO().Equals(new ECRSystemConfigurationDTO()));
        }

        [Fact]
        public void ReadingAnEcr18xCardLeavesAnEcr120RegisterItsModelAndConfiguration()
        {
            var register = Register();
            var configuration = register.Configuration;
            // Reading with a different register object of model ECR-18x must not change the
            // ECR-120 register's model or replace its configuration object.
            ServiceFactory.Instance.ECRConfigurationService.ReadFromDirectory(new ElectronicCashRegisterDTO { Model = new ECRModelDTO { Name = "ECR-18x" } }, mCard);

            Assert.Equal("ECR-120", register.Model.Name);
            Assert.Same(configuration, register.Configuration);
        }

        [Fact]
        public void OnlyKnownModelsAreConfigurable()
        {
            Assert.True(ServiceFactory.Instance.ECRConfigurationService.IsConfigurable(Register().Model));
            Assert.False(ServiceFactory.Instance.ECRConfigurationService.IsConfigurable(new ECRModelDTO { Name = "Unknown Model" }));
        }
    }
}
