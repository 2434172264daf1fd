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

            long id = templates.StoreConfigurationTemplate(new ECRClerkConfigurationDTO(copy), false).ID;

            Assert.NotEqual(source.ID, id);
            var all = templates.GetAllClerkConfigurationTemplates();
            Assert.Equal(2, all.Count);
            Assert.NotEqual("Copied", all.Single(t => t.ID == source.ID).Clerks.Single(c => c.ClerkID == 1).Name);
            Assert.Equal("Copied", all.Single(t => t.ID == id).Clerks.Single(c => c.ClerkID == 1).Name);
        }
    }
}
