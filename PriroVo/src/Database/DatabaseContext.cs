namespace PriroVo.Database
{
    /// <summary>
    /// holds the one database context the data access objects share (singleton)
    /// </summary>
    public class DatabaseContext
    {
        private static DatabaseContext mInstance;

        public static DatabaseContext Instance
        {
            get { return mInstance ?? (mInstance = new DatabaseContext()); }
        }

        public EFContext Context { get; set; }

        private DatabaseContext()
        {
            Context = new EFContext();
        }
    }
}
