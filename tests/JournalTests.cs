/*
 * checks journal parsing and the services that read its result. Load writes the given lines to a
 * fresh temporary .EJ file and parses it with JournalService.FromMetaData. The tests then ask the
 * receipt, record, category, filter and validation services about the receipts it yields. The
 * first two fields of a line pick a category from the model stored in the database, and the test
 * data opens each receipt with a 00 line. The constructor loads that model after the reset, and
 * several tests count or navigate it.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using AlraNix.DTO;
using AlraNix.Enum;
using ObmeTra.Service;
using PriroVo.Database;
using RalriDor.TestData;
using Xunit;

namespace Tests
{
    /// <summary>
    /// the "Database" collection keeps these tests from running in parallel with the other database
    /// test classes.
    /// </summary>
    [Collection("Database")]
    public class JournalTests
    {
        /// <summary>two sales receipts (with an unknown P2 and an unknown P1) and a Z1 report</summary>
        private static readonly string[] SalesAndReport =
        {
            "01;00;2024-03-01;10:15:00;1;1;2;Anna",
            "01;10;5;Milk;2;0.99;1.98;2",
            "01;12;3;Bakery;1;10.00;10.00;1",
            "01;40;1;8.40;1.60;10.00",
            "01;40;2;1.85;0.13;1.98",
            "01;50;BAR;11.98",
            "01;99;x",
            "7F;10;y",
            "01;00;2024-03-01;10:20:00;2;1;2;Anna",
            "01;10;5;Milk;1;0.99;0.99;2",
            "01;40;2;0.93;0.06;0.99",
            "01;50;EC;0.99",
            "10;00;2024-03-01;18:00:00;3;1;1;Boss",
            "10;01;7",
            "10;02;VERST.m.ST1;10.00",
            "10;03;TL-Bargeld;1;11.98",
        };

        public JournalTests()
        {
            TestHelper.ResetDatabase();
            // the model is loaded into the empty database (this also drops the categories cached before the reset)
            ServiceFactory.Instance.CategorieService.GetRoot();
        }

        private static JournalDTO Load(params string[] pLines)
        {
            // each call writes a new randomly named file, so no test reads another's journal; the
            // .EJ extension matches the card's journal files.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".EJ");
            File.WriteAllLines(file, pLines);
            return ServiceFactory.Instance.JournalService.FromMetaData(new FileInfo(file));
        }

        [Fact]
        public void JournalLoadsIntoReceiptsWithTypedRecordsAndAmounts()
        {
            JournalDTO journal = Load(SalesAndReport);
            journal.BelongsToECR = new ElectronicCashRegisterDTO { Model = new ECRModelDTO { Name = "ECR-120" } };
            var receipts = ServiceFactory.Instance.ReceiptService;

            // the two 01;00 lines open Normal receipts and the 10;00 line opens a Financial Z1
            // report.
            Assert.Equal(new[] { "Normal", "Normal", "Financial Z1" }, journal.Receipts.Select(r => r.Categorie.Name));
            ReceiptDTO first = journal.Receipts[0];
            Assert.Equal(new System.DateTime(2024, 3, 1, 10, 15, 0), first.DateTime);
            Assert.Equal("Anna", first.ClerkName);
            // the 01;00 header is not a record; the seven lines after it follow in file order,
            // 01;99 as the Unknown Normal of its known 01 and 7F;10 as the plain Unknown, which
            // stays in receipt 1 instead of opening a receipt.
            Assert.Equal(new[] { "PLU +", "Department +", "Tax", "Tax", "Payment", "Unknown Normal", "Unknown" },
                first.Records.Select(r => r.Categorie.Name));
            // UnitPrice is the 0.99 of the 01;10 line, whose 1.98 equals 2 × 0.99; a PLU record
            // has no PaymentAmount field, so that lookup returns null rather than a zero field.
            Assert.Equal(0.99, ServiceFactory.Instance.JournalRecordService.GetFieldByFieldName(first.Records[0], "UnitPrice").Value);
            Assert.Null(ServiceFactory.Instance.JournalRecordService.GetFieldByFieldName(first.Records[0], "PaymentAmount"));
            // the 19 % gross 10.00 and tax 1.60 come from the 01;40;1 line and the 7 % gross 1.98
            // from 01;40;2; the payment 11.98 is the BAR line, also 10.00 + 1.98.
            Assert.Equal(10.00, receipts.GetGrossAmountByTaxRate(first, 19));
            Assert.Equal(1.98, receipts.GetGrossAmountByTaxRate(first, 7));
            Assert.Equal(1.60, receipts.GetTaxAmountByTaxRate(first, 19));
            Assert.Equal(11.98, receipts.GetPaymentAmount(first));
            // the Z number 7 comes from the 10;01 line, and the report's 19 % gross is its
            // VERST.m.ST1 total of 10.00.
            Assert.Equal(7, receipts.GetZReportNumber(journal.Receipts[2]));
            Assert.Equal(10.00, receipts.GetGrossAmountByTaxRate(journal.Receipts[2], 19));
        }

        /// <summary>the sample receipts of the TestDataProvider write their amounts with a point, in any culture</summary>
        [Fact]
        public void SampleReceiptAmountsReadAlikeInEveryCulture()
        {
            // the thread culture is saved, then restored in finally, so the cultures set in the
            // loop do not leak into later tests on this thread.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                foreach (string name in new[] { "en-US", "de-DE" })
                {
                    // de-DE uses a comma as decimal separator and a point for grouping, so a
                    // culture-bound parse of 1.99 would not give 1.99 there; both cultures must
                    // yield the same values.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
                    ReceiptDTO sale = RalriDor.TestDataProvider.ECR120WithValidConfiguration.Journals[0].Receipts[0];
                    Assert.Equal(1.99, ServiceFactory.Instance.JournalRecordService.GetFieldByFieldName(sale.Records[0], "UnitPrice").Value);
                    Assert.Equal(3.98, ServiceFactory.Instance.ReceiptService.GetPaymentAmount(sale));
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void RegisterJournalsLoadMergeAndRelateAsTheExportDoes()
        {
            // the same file backs two journals, so after loading every receipt appears twice
            // before the merge.
            string file = Load(SalesAndReport).Filename;
            var register = new ElectronicCashRegisterDTO
            {
                Journals = new List<JournalDTO> { new JournalDTO { Filename = file }, new JournalDTO { Filename = file } }
            };
            register = ServiceFactory.Instance.CashRegisterService.LoadJournals(register);

            // Merge keeps receipts 1, 2 and 3 once each; SetRelations links the merged journal to
            // the same register instance, its receipts to the journal and their records to their
            // receipt.
            JournalDTO merged = ServiceFactory.Instance.JournalService.Merge(register.Journals);
            merged = ServiceFactory.Instance.JournalService.SetRelations(merged);

            Assert.Same(register, merged.BelongsToECR);
            Assert.Equal(new long[] { 1, 2, 3 }, merged.Receipts.Select(r => r.ReceiptNumber));
            Assert.Same(merged, merged.Receipts[0].BelongsToJournal);
            Assert.Same(merged.Receipts[0], merged.Receipts[0].Records[0].BelongsToReceipt);
        }

        [Fact]
        public void UnknownCodesResolveToTheUnknownCategoryOfTheirLevel()
        {
            var categories = ServiceFactory.Instance.CategorieService;
            // an unknown P1 7F gives the top-level Unknown, P1 12 gives Unknown Report, and the
            // unknown P2 99 under the known 01 gives Unknown Normal.
            Assert.Equal("Unknown", categories.Resolve("7F", "10", Manufacturer.Gallalia).Name);
            Assert.Equal("Unknown Report", categories.Resolve("12", "10", Manufacturer.Gallalia).Name);
            Assert.Equal("Unknown Normal", categories.Resolve("01", "99", Manufacturer.Gallalia).Name);
        }

        [Fact]
        public void ModelFileLoadsOnceAndResolvesByP1P2()
        {
            var categories = ServiceFactory.Instance.CategorieService;
            // the count is taken after the constructor's GetRoot; the second GetRoot must not
            // store the model again, so 61 rows remain.
            int stored = DatabaseContext.Instance.Context.Categories.Count();
            categories.GetRoot();

            Assert.Equal(61, stored);
            Assert.Equal(stored, DatabaseContext.Instance.Context.Categories.Count());
            // the same P2 10 that gives PLU + under 01 resolves under P1 02 to the PLU + whose
            // parent is Trainee.
            CategorieDTO plu = categories.Resolve("02", "10", Manufacturer.Gallalia);
            Assert.Equal("PLU +", plu.Name);
            Assert.Equal("Trainee", plu.Parent.Name);
        }

        [Fact]
        public void ModelThatCannotBeRenewedStaysStored()
        {
            var categories = ServiceFactory.Instance.CategorieService;
            // two P1 categories with no root above them; RenewCategories must throw and leave the
            // 61 stored categories as they were.
            var noRoot = new List<CategorieDTO>
            {
                new CategorieDTO { Name = "Sales", CategoryType = CategoryType.P1, PRange = new PRangeDTO { HexFrom = "01", HexUntil = "01" } },
                new CategorieDTO { Name = "Reports", CategoryType = CategoryType.P1, PRange = new PRangeDTO { HexFrom = "10", HexUntil = "10" } }
            };

            Assert.ThrowsAny<System.Exception>(() => categories.RenewCategories(noRoot));
            Assert.Equal(61, DatabaseContext.Instance.Context.Categories.Count());
        }

        [Fact]
        public void FilterKeepsTheReceiptsUnderTheChosenCategoryOnce()
        {
            // receipts 1 and 2 are 01 sales, 1 with a payment and 2 without; receipt 3 is an 02
            // receipt holding only a payment; receipt 4 is a Z report.
            List<ReceiptDTO> receipts = Load(
                "01;00;2024-03-01;10:00:00;1;1;2;Anna", "01;10;5;Milk;1;0.99;0.99;2", "01;50;BAR;0.99",
                "01;00;2024-03-01;10:05:00;2;1;2;Anna", "01;10;5;Milk;1;0.99;0.99;2",
                "02;00;2024-03-01;10:10:00;3;1;9;Tom", "02;50;BAR;1.00",
                "10;00;2024-03-01;18:00:00;4;1;1;Boss", "10;01;7").Receipts;
            var categories = ServiceFactory.Instance.CategorieService;
            // categories are reached by loading children level by level from the root:
            // Registration, then its Normal, then Normal's Payment.
            CategorieDTO registration = categories.LoadChildren(categories.GetRoot()).Children.Single(c => c.Name == "Registration");
            CategorieDTO normal = categories.LoadChildren(registration).Children.Single(c => c.Name == "Normal");
            CategorieDTO payment = categories.LoadChildren(normal).Children.Single(c => c.Name == "Payment");
            var filter = ServiceFactory.Instance.FilterService;

            // Normal's Payment keeps only receipt 1, because receipt 3's payment is on an 02
            // receipt; Normal keeps 1 and 2; Registration adds 3 but not the report 4.
            Assert.Equal(new long[] { 1 }, filter.FilterReceiptsByCategory(payment, receipts).Select(r => r.ReceiptNumber));
            Assert.Equal(new long[] { 1, 2 }, filter.FilterReceiptsByCategory(normal, receipts).Select(r => r.ReceiptNumber));
            Assert.Equal(new long[] { 1, 2, 3 }, filter.FilterReceiptsByCategory(registration, receipts).Select(r => r.ReceiptNumber));
            // receipts 1 and 2 match both names, yet each comes back once.
            Assert.Equal(new long[] { 1, 2, 3 }, filter.FilterReceiptsByCategoryNames(new List<string> { "Registration", "Normal" }, receipts).Select(r => r.ReceiptNumber));
            Assert.Equal("Registration", categories.LoadParent(normal).Name);
        }

        [Fact]
        public void ProgressionReportsGapsInReceiptAndZNumbers()
        {
            // receipt numbers 1, 2, 4 skip 3 and Z numbers 7, 9 skip 8, so each progression spans
            // its first to last number and is flagged false.
            JournalDTO journal = ServiceFactory.Instance.JournalValidationService.CheckProgressionInReceiptNumbers(Load(
                "10;00;2024-03-01;18:00:00;1;1;1;Boss", "10;01;7",
                "01;00;2024-03-02;10:00:00;2;1;2;Anna", "01;50;BAR;0.99",
                "10;00;2024-03-02;18:00:00;4;1;1;Boss", "10;01;9"));

            Assert.Equal(new[] { 1, 4 }, new[] { journal.ReceiptNumberProgression.From, journal.ReceiptNumberProgression.To });
            Assert.False(journal.ReceiptNumberProgression.Progession);
            Assert.Equal(new[] { 7, 9 }, new[] { journal.ZNumberProgression.From, journal.ZNumberProgression.To });
            Assert.False(journal.ZNumberProgression.Progession);
        }

        [Fact]
        public void TaxRateOfARecordIsTheOneLastConfiguredBeforeItsReceipt()
        {
            // receipt 1 configures 16.00 before sale receipt 2; the sale's 01;40;1 line then reads
            // 16 while 01;40;2 still reads 7, and the 16 % gross is that line's 10.00.
            JournalDTO journal = Load(
                "30;00;2024-03-01;08:00:00;1;1;1;Boss", "30;01;16.00",
                "01;00;2024-03-01;10:00:00;2;1;2;Anna", "01;40;1;8.62;1.38;10.00", "01;40;2;0.93;0.06;0.99");
            ReceiptDTO sale = journal.Receipts[1];

            Assert.Equal(16.0, ServiceFactory.Instance.JournalRecordService.GetTaxRate(sale.Records[0]));
            Assert.Equal(7.0, ServiceFactory.Instance.JournalRecordService.GetTaxRate(sale.Records[1]));
            Assert.Equal(10.00, ServiceFactory.Instance.ReceiptService.GetGrossAmountByTaxRate(sale, 16));
        }

        [Fact]
        public void PayInReceiptWithoutPaymentRecordHasNoAmount()
        {
            // an 03 receipt with only its 00 line counts as pay-in or payout; with no payment
            // record its amount is 0 rather than an error.
            ReceiptDTO payIn = Load("03;00;2024-03-01;10:00:00;1;1;2;Anna").Receipts[0];

            Assert.True(ServiceFactory.Instance.ReceiptService.IsPayoutOrPayinReceipt(payIn));
            Assert.Equal(0.0, ServiceFactory.Instance.ReceiptService.GetPaymentAmount(payIn));
        }
    }
}
