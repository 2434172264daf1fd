/*
 * Stores configuration templates through the template service against a database that the
 * constructor resets before each test; joining the Database collection keeps these tests from
 * running in parallel with the data-layer tests. The tests check that a template stored again
 * under a new name becomes a new row with its own ID while the stored source keeps its values, and
 * that storing templates adds no part of a listed register's configuration as a template.
 */
using System.Linq;
using AlraNix.DTO;
using ObmeTra.Service;
using RalriDor;
using RalriDor.TestData;
using Xunit;

namespace Tests
{
    [Collection("Database")]
    public class ConfiguratorTests
    {
        public ConfiguratorTests()
        {
            TestHelper.ResetDatabase();
        }

        /// <summary>"save as" as DataFacade.SaveClerkConfiguration does it: an edited copy that still
        /// carries the source's ID is stored as a new row with its own ID; the source keeps its clerks.</summary>
        [Fact]
        public void TemplateSavedUnderNewNameGetsItsOwnIDAndLeavesTheSource()
        {
            var templates = ServiceFactory.Instance.TemplateService;
            templates.StoreConfigurationTemplate(TestDataProvider.ECR120WithValidConfiguration.Configuration.ClerkConfiguration, false);
            var source = templates.GetAllClerkConfigurationTemplates().Single();
            var copy = new ECRClerkConfigurationDTO(source) { ConfigurationName = "Copy" };
            copy.Clerks.Single(c => c.ClerkID == 1).Name = "Copied";

            // The copy still carries source.ID and is wrapped in one more copy before storing, yet
            // the store must give it a new ID and leave the source row's clerk 1 with its old
            // name.
            long id = templates.StoreConfigurationTemplate(new ECRClerkConfigurationDTO(copy), false).ID;

            Assert.NotEqual(source.ID, id);
            var all = templates.GetAllClerkConfigurationTemplates();
            Assert.Equal(2, all.Count);
            Assert.NotEqual("Copied", all.Single(t => t.ID == source.ID).Clerks.Single(c => c.ClerkID == 1).Name);
            Assert.Equal("Copied", all.Single(t => t.ID == id).Clerks.Single(c => c.ClerkID == 1).Name);
        }

        /// <summary>ECRSystemConfigurationVM.ToDataTransferObject writes the edit onto the listed template itself</summary>
        [Fact]
        public void SystemTemplateSavedUnderNewNameLeavesTheStoredSource()
        {
            var templates = ServiceFactory.Instance.TemplateService;
            templates.StoreConfigurationTemplate(TestDataProvider.ECR120WithValidConfiguration.Configuration.SystemConfiguration, false);
            var source = templates.GetAllSystemConfigurationTemplates().Single();
            string name = source.ConfigurationName;
            // Here the listed template object itself is edited, ID included, and stored again; the
            // row it was read from must keep its old name and header line.
            source.ConfigurationName = "Copy";
            source.HeaderLine1 = "Edited";

            long id = templates.StoreConfigurationTemplate(source, false).ID;

            var all = templates.GetAllSystemConfigurationTemplates();
            Assert.Equal(name, all.Single(t => t.ID != id).ConfigurationName);
            Assert.NotEqual("Edited", all.Single(t => t.ID != id).HeaderLine1);
            Assert.Equal("Edited", all.Single(t => t.ID == id).HeaderLine1);
        }

        /// <summary>the browser's registers are tracked entities; ToDataTransferObject hangs the current
        /// configuration on them, which a template save must not store</summary>
        [Fact]
        public void TemplateSavesStoreNoConfigurationOfAListedRegister()
        {
            var registers = ServiceFactory.Instance.CashRegisterService;
            registers.Store(TestDataProvider.ECR120WithValidConfiguration);
            var listed = registers.GetAll().Single();
            // The listed register gets a configuration named Actual; after the clerk and
            // department templates are stored, each template list holds only what was saved, so
            // nothing of that configuration shows up as a template.
            listed.Configuration = new ECRConfigurationDTO(TestDataProvider.ECR120WithValidConfiguration.Configuration) { ConfigurationName = "Actual" };
            var templates = ServiceFactory.Instance.TemplateService;
            var source = TestDataProvider.ECR120WithValidConfiguration.Configuration;

            templates.StoreConfigurationTemplate(source.ClerkConfiguration, false);
            templates.StoreConfigurationTemplate(source.DepartmentConfiguration, false);

            Assert.Single(templates.GetAllClerkConfigurationTemplates());
            Assert.Single(templates.GetAllDepartmentConfigurationTemplates());
            Assert.Empty(templates.GetAllPluConfigurationTemplates());
            Assert.Empty(templates.GetAllSystemConfigurationTemplates());
        }
    }
}
