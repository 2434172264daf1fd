using System.IO;
using System.Data.Entity;
using PriroVo.Database;


namespace RalriDor.TestData
{
    public static class TestHelper
    {
        /// <summary>
        /// an empty database again: a new shared context, through which the database is deleted and created anew
        /// </summary>
        public static void ResetDatabase()
        {
            DatabaseContext.Instance.Context.Database.Connection.Close();
            DatabaseContext.Instance.Context.Dispose();
            DatabaseContext.Instance.Context = new EFContext();
            DatabaseContext.Instance.Context.Database.Delete();
            DatabaseContext.Instance.Context.Database.Create();
            TestDataProvider.ForgetManufacturer();
        }
    }
}
