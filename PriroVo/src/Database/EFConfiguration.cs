/*
 * Sets up Entity Framework for the MySQL client provider with its own migration history context.
 * That context takes the MySQL history model and then maps MigrationId, ContextKey and
 * ProductVersion as non-Unicode strings.
 */
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Migrations.History;
using MySql.Data.Entity;

namespace PriroVo.Database
{
    /// <summary>
    /// the MySQL provider (MariaDB) with a migration history whose key columns are non-Unicode as well
    /// </summary>
    public class EFConfiguration : MySqlEFConfiguration
    {
        public EFConfiguration()
        {
            // The key is the provider's invariant name, so only connections of the MySQL client
            // provider get this history context.
            SetHistoryContext("MySql.Data.MySqlClient", (pConnection, pSchema) => new NonUnicodeHistoryContext(pConnection, pSchema));
        }
    }

    public class NonUnicodeHistoryContext : MySqlHistoryContext
    {
        public NonUnicodeHistoryContext(DbConnection pConnection, string pDefaultSchema)
            : base(pConnection, pDefaultSchema)
        {
        }

        protected override void OnModelCreating(DbModelBuilder pModelBuilder)
        {
            // Calls the base first so that the three non-Unicode settings below replace the base
            // mapping of those columns and are not replaced by it.
            base.OnModelCreating(pModelBuilder);
            pModelBuilder.Entity<HistoryRow>().Property(h => h.MigrationId).IsUnicode(false);
            pModelBuilder.Entity<HistoryRow>().Property(h => h.ContextKey).IsUnicode(false);
            pModelBuilder.Entity<HistoryRow>().Property(h => h.ProductVersion).IsUnicode(false);
        }
    }
}
