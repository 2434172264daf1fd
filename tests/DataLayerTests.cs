using System.Linq;
using AlraNix.DTO;
using PriroVo;
using RalriDor;
using RalriDor.TestData;
using Xunit;

namespace Tests
{
    [Collection("Database")]
    public class DataLayerTests
    {
        public DataLayerTests()
        {
            TestHelper.ResetDatabase();
        }

        [Fact]
        public void RegisterWithModelAndJournalsIsStoredAndFound()
        {
            var register = new ElectronicCashRegisterDTO
            {
                Name = "Front desk", Serial = "12345678",
                Model = TestDataProvider.Manufacturer[0].ECRModels[0],
                Journals = new System.Collections.Generic.List<JournalDTO> { new JournalDTO { Filename = "/card/EXRED01/$0000001.EJ" } }
            };
            DaoFactory.Instance.CashRegisterDao.Create(register);

            var all = DaoFactory.Instance.CashRegisterDao.GetAll();
            Assert.Single(all);
            Assert.Equal("ECR-120", all[0].Model.Name);
            Assert.Single(all[0].Journals);
            Assert.Equal("Front desk", DaoFactory.Instance.CashRegisterDao.GetBySerial("12345678").Name);
        }
    }
}
