using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlraNix.DTO;
using AlraNix.Enum;
using ObmeTra.Service;
using PriroVo.Database;
using RalriDor.TestData;
using Xunit;

namespace Tests
{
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
        }

        private static JournalDTO Load(params string[] pLines)
        {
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

            Assert.Equal(new[] { "Normal", "Normal", "Financial Z1" }, journal.Receipts.Select(r => r.Categorie.Name));
            ReceiptDTO first = journal.Receipts[0];
            Assert.Equal(new System.DateTime(2024, 3, 1, 10, 15, 0), first.DateTime);
            Assert.Equal("Anna", first.ClerkName);
            Assert.Equal(new[] { "PLU +", "Department +", "Tax", "Tax", "Payment", "Unknown Normal", "Unknown" },
                first.Records.Select(r => r.Categorie.Name));
            Assert.Equal(0.99, ServiceFactory.Instance.JournalRecordService.GetFieldByFieldName(first.Records[0], "UnitPrice").Value);
            Assert.Null(ServiceFactory.Instance.JournalRecordService.GetFieldByFieldName(first.Records[0], "PaymentAmount"));
            Assert.Equal(10.00, receipts.GetGrossAmountByTaxRate(first, 19));
            Assert.Equal(1.98, receipts.GetGrossAmountByTaxRate(first, 7));
            Assert.Equal(1.60, receipts.GetTaxAmountByTaxRate(first, 19));
            Assert.Equal(11.98, receipts.GetPaymentAmount(first));
            Assert.Equal(7, receipts.GetZReportNumber(journal.Receipts[2]));
            Assert.Equal(10.00, receipts.GetGrossAmountByTaxRate(journal.Receipts[2], 19));
        }
    }
}
