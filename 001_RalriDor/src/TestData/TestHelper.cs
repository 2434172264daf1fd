using System.IO;
using System.Linq;
using System.Data.Entity;
using PriroVo.Database;


namespace RalriDor.TestData
{
    public static class TestHelper
    {
        /// <summary>
        /// an empty database again: the database is deleted and created anew through the shared context
        /// </summary>
        public static void ResetDatabase()
        {
            DatabaseContext.Instance.Context.Database.Connection.Close();
            foreach (var entry in DatabaseContext.Instance.Context.ChangeTracker.Entries().ToList())
            {
                entry.State = EntityState.Detached;
            }
            DatabaseContext.Instance.Context.Database.Delete();
            DatabaseContext.Instance.Context.Database.Create();
        }
    }
}
