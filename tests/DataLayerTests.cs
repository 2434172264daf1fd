/*
 * Exercises the data-access objects from DaoFactory against the database, which each test's
 * constructor resets. The Database collection defined here turns off parallel runs, so the classes
 * marked with it never reach the database at the same time. RoundTrip drives one configuration DAO
 * through create, lookup by name, update, a check through a separate EFContext, and delete. The
 * other tests cover registers with model and journals, category trees, and a full comparison of a
 * stored system template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraNix.DTO;
using AlraNix.Enum;
using PriroVo;
using PriroVo.Dao.Interface;
using PriroVo.Database;
using RalriDor;
using RalriDor.TestData;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Classes that share the database join this collection by its name; DisableParallelization
    /// keeps the collection from running alongside any other.
    /// </summary>
    [CollectionDefinition("Database", DisableParallelization = true)]
    public class DatabaseCollection { }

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
                Journals = new List<JournalDTO> { new JournalDTO { Filename = "/card/EXRED01/$0000001.EJ" } }
            };
            DaoFactory.Instance.CashRegisterDao.Create(register);

            var all = DaoFactory.Instance.CashRegisterDao.GetAll();
            Assert.Single(all);
            Assert.Equal("ECR-120", all[0].Model.Name);
            Assert.Single(all[0].Journals);
            Assert.Equal("Front desk", DaoFactory.Instance.CashRegisterDao.GetBySerial("12345678").Name);
        }

        /// <summary>create, find by name, update (read back from a new context), delete</summary>
        private static void RoundTrip<T>(IDao<T> pDao, T pTemplate, Func<T, string> pName, Func<T, long> pID,
            Action<T> pChange, Func<EFContext, long, string> pReadChange, string pExpected)
        {
            var created = pDao.Create(pTemplate);
            var found = pDao.GetByName(pName(created));
            Assert.NotNull(found);
            pChange(found);
            pDao.Update(found);
            // The change is read back through a new EFContext, so the assertion sees the stored
            // rows rather than any objects the DAO still holds.
            using (var context = new EFContext())
            {
                Assert.Equal(pExpected, pReadChange(context, pID(found)));
            }
            // GetAll must be empty after the delete, which holds only because the database was
            // reset and this template was the only one created.
            pDao.Delete(found);
            Assert.Empty(pDao.GetAll());
        }

        [Fact]
        public void ConfigurationTemplatesAreCreatedFoundUpdatedAndDeleted()
        {
            var configuration = TestDataProvider.ECR120WithValidConfiguration.Configuration;
            // pReadChange picks the child with the lowest ID, so the edit made at index 0 is
            // checked there; this relies on index 0 being that child.
            RoundTrip(DaoFactory.Instance.ClerkConfigurationDao, configuration.ClerkConfiguration, c => c.ConfigurationName, c => c.ID,
                c => c.Clerks[0].Name = "Renamed", (ctx, id) => ctx.Clerks.Where(k => k.BelongsToConfigurationID == id).OrderBy(k => k.ClerkID).First().Name, "Renamed");
            RoundTrip(DaoFactory.Instance.DepartmentConfiguration, configuration.DepartmentConfiguration, c => c.ConfigurationName, c => c.ID,
                c => c.Departments[0].Price = 999, (ctx, id) => ctx.Departments.Where(d => d.BelongsToConfigurationID == id).OrderBy(d => d.DepartmentID).First().Price.ToString(), "999");
            // The lookup goes by ConfigurationName, so the PLU section is given a known name
            // first.
            configuration.PLUConfiguration.ConfigurationName = "plu config 1";
            RoundTrip(DaoFactory.Instance.ECRPluConfiguration, configuration.PLUConfiguration, c => c.ConfigurationName, c => c.ID,
                c => c.Plus[0].Name = "Coffee", (ctx, id) => ctx.Plus.Where(p => p.BelongsToConfigurationID == id).OrderBy(p => p.PluID).First().Name, "Coffee");
            RoundTrip(DaoFactory.Instance.ECRSystemConfiguration, configuration.SystemConfiguration, c => c.ConfigurationName, c => c.ID,
                c => c.HeaderLine1 = "Welcome", (ctx, id) => ctx.SystemConfigurationTemplate.Single(s => s.ID == id).HeaderLine1, "Welcome");
        }

        [Fact]
        public void CategoriesReadAfterACreateOrDeleteAreTheStoredOnes()
        {
            var dao = DaoFactory.Instance.CategorieDao;
            // Create stores the root together with its child, so one call gives two categories; a
            // later category created with Parent = root adds a third, and DeleteAll removes all
            // three.
            var root = new CategorieDTO { Name = "Root", CategoryType = CategoryType.RootCategory, PRange = new PRangeDTO { HexFrom = "00", HexUntil = "FF" },
                Children = new List<CategorieDTO> { new CategorieDTO { Name = "Sales", CategoryType = CategoryType.P1, PRange = new PRangeDTO { HexFrom = "01", HexUntil = "01" } } } };
            dao.Create(root);
            Assert.Equal(2, dao.GetAll().Count);
            dao.Create(new CategorieDTO { Name = "Reports", CategoryType = CategoryType.P1, PRange = new PRangeDTO { HexFrom = "02", HexUntil = "02" }, Parent = root });
            Assert.Equal(3, dao.GetAll().Count);
            dao.DeleteAll();
            Assert.Empty(dao.GetAll());
        }

        /// <summary>every setting of a system template is a column, the three taxable-amount print settings too</summary>
        [Fact]
        public void SystemTemplateReadBackEqualsWhatWasStored()
        {
            var system = TestDataProvider.ECR120WithValidConfiguration.Configuration.SystemConfiguration;
            system.TaxableAmountSplitPerRatePrintActivity = system.TotalTaxableAmountPrintActivity = system.TaxableAmountOutOfTaxSplitPerRatePrintActivity = ActiveInactive.Active;
            // Create returns the stored template with its ID, and Equals compares it against the
            // row read through a fresh context, so every setting, the three print flags included,
            // must survive storage.
            var created = DaoFactory.Instance.ECRSystemConfiguration.Create(system);
            using (var context = new EFContext())
            {
                Assert.True(created.Equals(context.SystemConfigurationTemplate.Single(s => s.ID == created.ID)));
            }
        }
    }
}
