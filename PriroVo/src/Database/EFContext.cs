/*
 * Entity Framework 6 context with one DbSet per DTO type, which the DAO classes query and save
 * through; the attribute takes its configuration from EFConfiguration. The *Template sets hold the
 * configuration records, and Clerks, Departments and Plus hold their item rows.
 */
using AlraNix.DTO;
using System.Data.Entity;

namespace PriroVo.Database
{
    [DbConfigurationType(typeof(EFConfiguration))]
    public class EFContext : DbContext
    {
        public DbSet<CategorieDTO> Categories { get; set; }
        public DbSet<DatafieldDescriptionDTO> DatafieldDescriptions { get; set; }
        public DbSet<ElectronicCashRegisterDTO> CashRegister { get; set; }
        public DbSet<JournalDTO> Journals { get; set; }
        public DbSet<ECRModelDTO> Models { get; set; }
        public DbSet<ManufacturerDTO> Manufacturer { get; set; }

        public DbSet<ECRConfigurationDTO> ConfigurationTemplate { get; set; }
        public DbSet<ECRClerkConfigurationDTO> ClerkConfigurationTemplate { get; set; }
        /// <summary>
        /// Department templates live here. Their departments are rows in the Departments set and
        /// point back through BelongsToConfiguration.
        /// </summary>
        public DbSet<ECRDepartmentConfigurationDTO> DepartmentConfigurationTemplate { get; set; }
        public DbSet<ECRLogoConfigurationDTO> LogoConfigurationTemplate { get; set; }
        public DbSet<ECRPLUConfigurationDTO> PluConfigurationTemplate { get; set; }
        public DbSet<ECRSystemConfigurationDTO> SystemConfigurationTemplate { get; set; }
        public DbSet<ClerkDTO> Clerks { get; set; }
        public DbSet<DepartmentDTO> Departments { get; set; }
        public DbSet<PluDTO> Plus { get; set; }

        /// <summary>
        /// strings are stored non-Unicode: the MySQL provider cannot read the utf8mb3 columns nvarchar becomes on MariaDB
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder pModelBuilder)
        {
            // This convention covers every string property of every entity in the model, not just
            // selected columns.
            pModelBuilder.Properties<string>().Configure(p => p.IsUnicode(false));
        }
    }
}
