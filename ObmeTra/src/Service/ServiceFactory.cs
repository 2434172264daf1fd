/*
 * Holds one instance of each service in public fields, created together when the factory is first
 * built. Services reach each other through Instance, so they all share this single set of objects.
 */
using ObmeTra.Service.ServiceContract;

namespace ObmeTra.Service
{
    public class ServiceFactory
    {
        public CashRegisterService CashRegisterService = new CashRegisterService();
        public CategorieService CategorieService = new CategorieService();
        public ECRConfigurationService ECRConfigurationService = new ECRConfigurationService();
        public FileExportService FileExportService = new FileExportService();
        public FilterService FilterService = new FilterService();
        public ManufacturerService ManufacturerService = new ManufacturerService();
        public JournalService JournalService = new JournalService();
        public JournalRecordService JournalRecordService = new JournalRecordService();
        public ReceiptService ReceiptService = new ReceiptService();
        public TaxService TaxService = new TaxService();
        public JournalValidationService JournalValidationService = new JournalValidationService();
        public TemplateService TemplateService = new TemplateService();
        public ValidationService ValidationService = new ValidationService();

        private static ServiceFactory mInstance;
        public static ServiceFactory Instance
        {
            // The factory is created on the first read of Instance, and every later read returns
            // that same object.
            get { return mInstance ?? (mInstance = new ServiceFactory()); }
        }

        /// <summary>
        /// The constructor is private, so outside code can get a factory only through Instance.
        /// </summary>
        private ServiceFactory()
        {
        }
    }
}
