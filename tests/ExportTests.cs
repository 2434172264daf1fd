using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlraNix.DTO;
using AlraNix.Enum;
using ObmeTra.Service;
using RalriDor;
using RalriDor.TestData;
using Xunit;

namespace Tests
{
    [Collection("Database")]
    public class ExportTests
    {
        private const string SERIAL = "EXP00001";
        private readonly string mCardDir;

        public ExportTests()
        {
            TestHelper.ResetDatabase();
            mCardDir = Path.Combine(Path.GetTempPath(), "ecr-export-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(mCardDir, "PRGMODE"));
            File.WriteAllText(Path.Combine(mCardDir, "INITFILE.INI"), "init");
            File.WriteAllBytes(Path.Combine(mCardDir, "PRGMODE", "PRG_MODE.BIN"), new byte[] { 1, 2, 3 });
            if (Directory.Exists("ECRData/Sampos/" + SERIAL))
            {
                Directory.Delete("ECRData/Sampos/" + SERIAL, true);
            }
        }

        /// <summary>
        /// the register as the editor stores it (model ECR-120) and as the program loads it again
        /// </summary>
        private ElectronicCashRegisterDTO StoreRegister()
        {
            var register = new ElectronicCashRegisterDTO
            {
                Name = "Front desk", Serial = SERIAL, FilesystemPath = mCardDir,
                Model = TestDataProvider.Manufacturer[0].ECRModels.First(m => m.Name == "ECR-120"),
                Journals = new List<JournalDTO>()
            };
            ServiceFactory.Instance.CashRegisterService.Store(register);
            return ServiceFactory.Instance.CashRegisterService.GetBySerial(SERIAL);
        }

        /// <summary>
        /// as DataFacade.Export: journals reloaded from their files, then exported
        /// </summary>
        private static ExportResultDTO Export(ExportParamterDTO pParameter)
        {
            var journals = pParameter.CashRegisterToExport.Journals;
            for (int i = 0; i < journals.Count; i++)
            {
                journals[i] = ServiceFactory.Instance.JournalService.FromMetaData(journals[i].FileInfo);
            }
            return ServiceFactory.Instance.FileExportService.Export(pParameter);
        }

        [Fact]
        public void BinaryExportCopiesTheCardFiles()
        {
            var result = Export(new ExportParamterDTO { ExportFileFormat = ExportFileFormat.BinExport, CashRegisterToExport = StoreRegister() });

            Assert.NotNull(result);
            Assert.Equal(2, result.ExportFiles.Count);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes("ECRData/Sampos/" + SERIAL + "/Export/BinExport/PRGMODE/PRG_MODE.BIN"));
            Assert.True(File.Exists("ECRData/Sampos/" + SERIAL + "/Export/BinExport/INITFILE.INI"));
        }
    }
}
