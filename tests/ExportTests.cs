/*
 * exercises the file export end to end: the constructor rebuilds a card folder under
 * ECRData/Sampos/EXP00001 with an init file, a binary program-mode file and one journal. Each test
 * stores a register that points at this folder, reloads its journals from the files and exports in
 * one format. It then reads the written files back from the Export folder inside the card folder.
 * Journal holds two sales receipts and one Z report, and the IDEA assertions trace their amounts.
 */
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
    /// <summary>
    /// the class shares the "Database" xUnit collection with the other test classes, so none of
    /// them runs in parallel with it; they share the database and, here, the card folder on disk.
    /// </summary>
    [Collection("Database")]
    public class ExportTests
    {
        private const string SERIAL = "EXP00001";
        /// <summary>
        /// this path is relative to the working directory, so it names the Export folder inside
        /// mCardDir, which the constructor deletes along with the card; every test thus starts
        /// without earlier exports.
        /// </summary>
        private const string EXPORT_DIR = "ECRData/Sampos/" + SERIAL + "/Export/";

        /// <summary>two sales receipts (19 % and 7 %, paid cash and by card) and a Z1 report</summary>
        private static readonly string[] Journal =
        {
            "01;00;2024-03-01;10:15:00;1;1;2;Anna",
            "01;10;5;Milk;1;107;107;2",
            "01;12;3;Bakery;1;119;119;1",
            "01;40;1;100;19;119",
            "01;40;2;100;7;107",
            "01;50;BAR;226",
            "01;00;2024-03-01;10:20:00;2;1;2;Anna",
            "01;10;5;Milk;2;107;214;2",
            "01;40;2;200;14;214",
            "01;50;EC;214",
            "10;00;2024-03-01;18:00:00;3;1;1;Boss",
            "10;01;7",
            "10;02;VERST.m.ST1;119",
            "10;02;VERST.m.ST2;321",
            "10;02;Gross;440",
            "10;03;TL-Bargeld;1;226",
            "10;04",
        };

        /// <summary>
        /// full path of the card folder, used as the register's FilesystemPath and to build the
        /// journal filename.
        /// </summary>
        private readonly string mCardDir;

        public ExportTests()
        {
            TestHelper.ResetDatabase();
            // the card's files where the import puts them, with the exports beside them
            mCardDir = Path.GetFullPath("ECRData/Sampos/" + SERIAL);
            // the recursive delete removes the previous test's card files and exports, so the
            // assertions below see only what this test wrote.
            if (Directory.Exists(mCardDir))
            {
                Directory.Delete(mCardDir, true);
            }
            Directory.CreateDirectory(Path.Combine(mCardDir, "PRGMODE"));
            File.WriteAllText(Path.Combine(mCardDir, "INITFILE.INI"), "init");
            File.WriteAllBytes(Path.Combine(mCardDir, "PRGMODE", "PRG_MODE.BIN"), new byte[] { 1, 2, 3 });
            Directory.CreateDirectory(Path.Combine(mCardDir, "EXRED01"));
            // the journal is the only EXRED file, so the card holds three files in all, which is
            // the count the binary export test expects.
            File.WriteAllLines(Path.Combine(mCardDir, "EXRED01", "$0000001.EJ"), Journal);
        }

        /// <summary>
        /// the register as the editor stores it (model ECR-120) and as the program loads it again
        /// </summary>
        private ElectronicCashRegisterDTO StoreRegister()
        {
            // the journal carries only its filename; its receipts are parsed later, by Export or
            // by LoadJournals.
            var register = new ElectronicCashRegisterDTO
            {
                Name = "Front desk", Serial = SERIAL, FilesystemPath = mCardDir,
                Model = TestDataProvider.Manufacturer[0].ECRModels.First(m => m.Name == "ECR-120"),
                Journals = new List<JournalDTO> { new JournalDTO { Filename = Path.Combine(mCardDir, "EXRED01", "$0000001.EJ") } }
            };
            ServiceFactory.Instance.CashRegisterService.Store(register);
            // the register is read back by serial, so the export works on what the service stored
            // rather than on the object built above.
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
                // each journal is replaced in place by one parsed from its file, so the
                // parameter's register carries receipts when FileExportService.Export reads it.
                journals[i] = ServiceFactory.Instance.JournalService.FromMetaData(journals[i].FileInfo);
            }
            return ServiceFactory.Instance.FileExportService.Export(pParameter);
        }

        /// <summary>
        /// pFrom and pTo default to 1 and 3, the numbers of the three receipts in Journal, so the
        /// default range exports all of them; each call stores the register again.
        /// </summary>
        private ExportResultDTO Export(ExportFileFormat pFormat, int pFrom = 1, int pTo = 3)
        {
            return Export(new ExportParamterDTO
            {
                ExportFileFormat = pFormat, FilterType = FilterType.ByBonNumber, ReceiptNumberFrom = pFrom, ReceiptNumberTo = pTo,
                CashRegisterToExport = StoreRegister()
            });
        }

        private static string[] Rows(string pFile)
        {
            // rows are split on '\n' only and empty entries are dropped, so a trailing newline
            // adds no row, while a row ending in \r\n keeps the \r in its last field.
            return File.ReadAllText(EXPORT_DIR + pFile).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void TxtExportWritesRegisterAndEveryReceiptWithItsRecords()
        {
            var result = Export(ExportFileFormat.Txt);

            // the export reports the register file first and the journal file second.
            Assert.Equal(new[] { "RegisterInfo.txt", "Journal.txt" }, result.ExportFiles.Select(f => f.Name));
            Assert.StartsWith("Front desk(", File.ReadAllText(EXPORT_DIR + "Txt/RegisterInfo.txt"));
            var journal = File.ReadAllText(EXPORT_DIR + "Txt/Journal.txt");
            Assert.StartsWith("3 receipts", journal);
            // the trailing space keeps Receipt#1 from matching a longer number; Record#5 of
            // receipt 1 is its payment, the fifth line after its 01;00 header (10, 12, 40, 40,
            // 50), and TL-Bargeld comes from the Z report.
            foreach (var number in new[] { "Receipt#1 ", "Receipt#2 ", "Receipt#3 ", "Record#5 Payment (01 / 50)", "TL-Bargeld" })
            {
                Assert.Contains(number, journal);
            }
        }

        [Fact]
        public void IdeaExportWritesReceiptsPositionsIndexAndInfo()
        {
            var result = Export(ExportFileFormat.IDEA);

            Assert.NotNull(result);
            var header = Rows("IDEA/BonHeader.csv").Skip(1).Select(r => r.Split(';')).ToList();
            Assert.Equal(new[] { "1", "2", "3" }, header.Select(r => r[6]));
            // UMS_BRUTTO, UMS_BR_0, UMS_BR_7, UMS_BR_19, UST_7, UST_19, ZAHLART
            Assert.Equal(new[] { "226", "0", "107", "119", "7", "19", "BAR" }, header[0].Skip(11).Take(7));
            // receipt 2's single 7 % tax line gives 214 both as total and as 7 % gross, with tax
            // 14, paid by EC; receipt 1 above sums its two tax lines, 119 + 107 = 226, the same as
            // its BAR payment.
            Assert.Equal(new[] { "214", "0", "214", "0", "14", "0", "EC" }, header[1].Skip(11).Take(7));
            // the Z report puts Gross 440 at index 11, VERST.m.ST2 321 at 13, equal to the 7 %
            // amounts 107 + 214, VERST.m.ST1 119 at 14, TL-Bargeld 226 at 18 and the Z number 7 at
            // 20.
            Assert.Equal(new[] { "Z1-Report", "440", "321", "119", "226", "7" }, new[] { 1, 11, 13, 14, 18, 20 }.Select(i => header[2][i]));
            // three positions: the two item lines of receipt 1 and the one of receipt 2;
            // subtracting one drops the heading row.
            Assert.Equal(3, Rows("IDEA/BonPositions.csv").Length - 1);
            Assert.All(Rows("IDEA/Report.csv"), r => Assert.Equal(9, r.Split(';').Length));
            // no word wrapped in braces may remain in the written index.
            Assert.DoesNotMatch("{[A-Za-z_]+}", File.ReadAllText(EXPORT_DIR + "IDEA/index.xml"));
            // the IDEA export also copies the journal under Binarys and keeps its EXRED01 folder.
            Assert.True(File.Exists(EXPORT_DIR + "IDEA/Binarys/EXRED01/$0000001.EJ"));
            // PdfReader fails on a file it cannot read as a PDF; page 1 must hold the receipt
            // range 1 - 3, with the parentheses backslash-escaped as PDF string syntax writes
            // them.
            var pdf = new iTextSharp.text.pdf.PdfReader(EXPORT_DIR + "IDEA/Info.PDF");
            Assert.StartsWith("%PDF", File.ReadAllText(EXPORT_DIR + "IDEA/Info.PDF"));
            Assert.Contains("1 - 3 \\(Fortlaufend\\)", System.Text.Encoding.ASCII.GetString(pdf.GetPageContent(1)));
        }

        [Fact]
        public void RecordWithoutPlainFieldsIsExportedWithEmptyColumns()
        {
            var register = ServiceFactory.Instance.CashRegisterService.LoadJournals(StoreRegister());
            // receipt 3 is the Z report, whose last record is the bare 10;04 line; its plain
            // fields are dropped in memory only.
            register.Journals[0].Receipts[2].Records.Last().PlainFields = null;

            // FileExportService is called directly because the Export helper would reload the
            // journals from their files and lose the change above.
            Assert.NotNull(ServiceFactory.Instance.FileExportService.Export(new ExportParamterDTO
            {
                ExportFileFormat = ExportFileFormat.IDEA, FilterType = FilterType.ByBonNumber, ReceiptNumberFrom = 1, ReceiptNumberTo = 3,
                CashRegisterToExport = register
            }));
            // the record without plain fields still yields rows of nine fields.
            Assert.All(Rows("IDEA/Report.csv"), r => Assert.Equal(9, r.Split(';').Length));
        }

        [Fact]
        public void ReceiptNumberFilterKeepsOnlyThatRange()
        {
            // the range 2 to 2 keeps only receipt 2, whose one Milk line is the single position.
            Export(ExportFileFormat.IDEA, 2, 2);

            Assert.Equal(new[] { "2" }, Rows("IDEA/BonHeader.csv").Skip(1).Select(r => r.Split(';')[6]));
            Assert.Single(Rows("IDEA/BonPositions.csv").Skip(1));
        }

        [Fact]
        public void BinaryExportCopiesTheCardFilesWithoutEarlierExports()
        {
            // the first run writes BinExport into the Export folder inside the card folder; the
            // second run must not copy that output back in.
            Export(ExportFileFormat.BinExport);
            var result = Export(ExportFileFormat.BinExport);

            // three files: INITFILE.INI, PRG_MODE.BIN and $0000001.EJ, as the constructor wrote
            // them.
            Assert.Equal(3, result.ExportFiles.Count);
            Assert.False(Directory.Exists(EXPORT_DIR + "BinExport/Export"));
            // the binary file arrives byte for byte under the same PRGMODE subfolder.
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(EXPORT_DIR + "BinExport/PRGMODE/PRG_MODE.BIN"));
            Assert.True(File.Exists(EXPORT_DIR + "BinExport/INITFILE.INI"));
        }
    }
}
