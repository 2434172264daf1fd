using System.IO;
using System.Data.Entity;
using PriroVo.Database;


namespace RalriDor.TestData
{
    public static class TestHelper
    {
        public static void ResetDatabase()
        {
            DatabaseContext.Instance.Context.Database.Connection.Close();
            File.Delete("PriroVo.Database.EFContext.sdf");
            File.Copy("EmtpyDB.sdf", "PriroVo.Database.EFContext.sdf");
        }
    }
}
