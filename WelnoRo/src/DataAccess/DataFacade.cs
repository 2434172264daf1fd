/*
 * Single shared entry point that turns view-model requests into calls on ServiceFactory.Instance
 * services, wrapping returned DTOs in view models or unwrapping view models into DTOs before
 * passing them on. Categories are the only data kept between calls: an in-memory list of
 * CategoryVM objects matched by name, filled on demand by the parent, root and all-categories
 * lookups, so repeated lookups of one name return the same view-model object. Cash registers,
 * manufacturers, journals, validation and configuration templates are passed straight through on
 * every call. Validation calls return the service's error strings, and template saves write the
 * stored ID back onto the view model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using log4net;
using log4net.Repository.Hierarchy;
using AlraNix.DTO;
using AlraNix.Enum;
using ObmeTra.Service;
using WelnoRo.LanguageManager;
using WelnoRo.ViewModel.Common;

namespace WelnoRo.DataAccess
{
    public class DataFacade
    {
        /// <summary>
        /// Created lazily by the Instance getter; the private constructor means this is the only
        /// way an instance comes into being.
        /// </summary>
        private static DataFacade mInstance;

        private DataFacade()
        {
            CategorieCache = new List<CategoryVM>();
        }

        public static DataFacade Instance
        {
            // Builds the instance on the first read and hands back that same object on every later
            // read.
            get { return mInstance ?? (mInstance = new DataFacade()); }
        }

        /// <summary>
        /// Category view models loaded so far. This class only ever adds to it and never removes or
        /// refreshes an entry, so a category keeps the data it was first loaded with for as long as
        /// the instance lives.
        /// </summary>
        private List<CategoryVM> CategorieCache { get; set; }

        /// <summary>
        /// Asks the category service for the parent of the given category and adds it to the cache
        /// if no entry shares its name. It then returns the cached entry, so calls for children of
        /// the same parent return the same CategoryVM instance.
        /// </summary>
        public CategoryVM LoadCategegoryParent(CategorieDTO pDataTransferObject)
        {
            CategorieDTO parent = ServiceFactory.Instance.CategorieService.LoadParent(pDataTransferObject);
            if (CategorieCacheContains(parent))
            {
                return GetCategoryFromCache(parent.Name);
            }
            AddCategorieToCache(parent);
            return GetCategoryFromCache(parent.Name);
        }

        #region caching

        /// <summary>
        /// Adds each DTO in list order. A DTO whose name is already cached is skipped, including a
        /// duplicate that appears later in the same list.
        /// </summary>
        private void AddCategorieToCache(IEnumerable<CategorieDTO> pList)
        {
            foreach (CategorieDTO sDto in pList)
            {
                AddCategorieToCache(sDto);
            }
        }

        /// <summary>
        /// Wraps the DTO in a new CategoryVM only when no cached entry has the same DTO name, so
        /// the first entry stored under a name is kept.
        /// </summary>
        private void AddCategorieToCache(CategorieDTO pCat)
        {
            if (!CategorieCacheContains(pCat))
            {
                CategorieCache.Add(new CategoryVM(pCat));
            }
        }

        /// <summary>
        /// Linear scan comparing cached DTO names with pCategorie.Name using string equality. The
        /// match is case-sensitive, and a null name matches only another null name.
        /// </summary>
        private bool CategorieCacheContains(CategorieDTO pCategorie)
        {
            foreach (CategoryVM cVm in CategorieCache)
            {
                if (cVm.DataTransferObject.Name == pCategorie.Name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Fetches every category from the service on each call. Only names not yet cached are
        /// added, so existing entries keep their view-model objects.
        /// </summary>
        private void AddAllCategoriesToCache()
        {
            List<CategorieDTO> allCatDtos = ServiceFactory.Instance.CategorieService.GetAll();
            AddCategorieToCache(allCatDtos);
        }

        #endregion

        /// <summary>
        /// Returns the first cached entry whose view-model Name equals pName. Throws
        /// ArgumentException naming the category when there is no match.
        /// </summary>
        private CategoryVM GetCategoryFromCache(string pName)
        {
            foreach (CategoryVM cat in CategorieCache)
            {
                if (cat.Name == pName)
                {
                    return cat;
                }
            }
            throw new ArgumentException("Category not found: " + pName);
        }

        /// <summary>
        /// Runs a full reload through AddAllCategoriesToCache, then returns the cache list itself
        /// rather than a copy. Adding or removing items in the returned list therefore changes what
        /// the other category lookups see.
        /// </summary>
        public List<CategoryVM> GetAllCategories()
        {
            AddAllCategoriesToCache();
            return CategorieCache;
        }

        /// <summary>
        /// Loads the root from the service, caches it if its name is new, and returns the cached
        /// view model for that name.
        /// </summary>
        public CategoryVM GetRootCategorie()
        {
            CategorieDTO dto = ServiceFactory.Instance.CategorieService.GetRoot();
            AddCategorieToCache(dto);

            return GetCategoryFromCache(dto.Name);
        }

        /// <summary>
        /// Bypasses the cache: every call asks the service to load children and builds fresh
        /// CategoryVM objects. These are not the instances returned by the cached lookups, and the
        /// result is empty when the loaded DTO has no Children list.
        /// </summary>
        public List<CategoryVM> GetChildren(CategorieDTO pCategory)
        {
            var children = new List<CategoryVM>();
            // Only the local parameter is replaced by the service's result; the caller's own
            // reference is not reassigned.
            pCategory = ServiceFactory.Instance.CategorieService.LoadChildren(pCategory);
            if (pCategory.Children != null)
            {
                foreach (CategorieDTO c in pCategory.Children)
                {
                    children.Add(new CategoryVM(c));
                }
            }
            return children;
        }

        /// <summary>
        /// Converts the view model to its DTO and lets the cash register service decide whether a
        /// matching register is already stored.
        /// </summary>
        public bool CashRegisterIsAlreadyManaged(ElectronicCashRegisterVM pCr)
        {
            return ServiceFactory.Instance.CashRegisterService.CashRegisterExists(pCr.ToDataTransferObject());
        }

        public ElectronicCashRegisterVM GetCashRegisterBySerial(string pSerial)
        {
            ElectronicCashRegisterDTO dto = ServiceFactory.Instance.CashRegisterService.GetBySerial(pSerial);
            return new ElectronicCashRegisterVM(dto);
        }

        /// <summary>
        /// Builds the ECRModelVM with a ManufacturerVM created from the model DTO's own
        /// BelongsToManufacturer, so the manufacturer view model reflects what the service
        /// returned, not pManu.
        /// </summary>
        public ECRModelVM GetUnknownModelOfManufacturer(Manufacturer pManu)
        {
            ECRModelDTO modelDto = ServiceFactory.Instance.ManufacturerService.GetUnknownModelByManufacturer(pManu);
            return new ECRModelVM(modelDto, new ManufacturerVM(modelDto.BelongsToManufacturer));
        }

        /// <summary>
        /// Stores the DTO form of the register and returns the same view-model object that was
        /// passed in; nothing from the store call is copied back onto it.
        /// </summary>
        public ElectronicCashRegisterVM StoreRegister(ElectronicCashRegisterVM pRegister)
        {
            ServiceFactory.Instance.CashRegisterService.Store(pRegister.ToDataTransferObject());
            return pRegister;
        }

        /// <summary>
        /// Produces one ElectronicCashRegisterVM per DTO, in the order the service returns them.
        /// </summary>
        public List<ElectronicCashRegisterVM> GetAllCashRegister()
        {
            List<ElectronicCashRegisterDTO> crs = ServiceFactory.Instance.CashRegisterService.GetAll();
            var crVms = new List<ElectronicCashRegisterVM>();
            foreach (ElectronicCashRegisterDTO cr in crs)
            {
                crVms.Add(new ElectronicCashRegisterVM(cr));
            }
            return crVms;
        }

        public ElectronicCashRegisterVM CashregisterLoadFromDirectory(string pDir)
        {
            Log.Info("Loading Cashregister from directory: " + pDir);

            ElectronicCashRegisterDTO dto;
            try
            {
                dto = ServiceFactory.Instance.CashRegisterService.LoadFromDirectory(pDir);
            }
            catch (Exception)
            {
                // A load failure is logged and rethrown with a bare throw, so callers still
                // receive the original exception with its stack trace.
                Log.Error("loading cashregister failed");
                throw;
            }

            return new ElectronicCashRegisterVM(dto);
        }

        public List<ManufacturerVM> GetAllManufacturer()
        {
            List<ManufacturerDTO> manis = ServiceFactory.Instance.ManufacturerService.GetAll();

            var mVms = new List<ManufacturerVM>();
            foreach (ManufacturerDTO mani in manis)
            {
                mVms.Add(new ManufacturerVM(mani));
            }

            return mVms;
        }

        /// <summary>
        /// Rejects an export without a register. It then replaces every journal in the register's
        /// Journals list, in place, with the journal fully loaded from its FileInfo, and hands the
        /// parameter to the export service. The caller's parameter object is therefore changed by
        /// the call.
        /// </summary>
        public ExportResultDTO Export(ExportParamterDTO pPara)
        {
            if (pPara.CashRegisterToExport == null)
            {
                throw new ArgumentException("CashRegister cannot be null");
            }

            for (int i = 0; i < pPara.CashRegisterToExport.Journals.Count; i++)
            {
                // An index loop is used because each list element itself is replaced, which a
                // foreach loop cannot do.
                pPara.CashRegisterToExport.Journals[i] = LoadJournal(pPara.CashRegisterToExport.Journals[i]);
            }

            return ServiceFactory.Instance.FileExportService.Export(pPara);
        }

        /// <summary>
        /// Builds a journal from the FileInfo of the one passed in. No other field of pJournal is
        /// passed to the service here.
        /// </summary>
        public JournalDTO LoadJournal(JournalDTO pJournal)
        {
            return ServiceFactory.Instance.JournalService.FromMetaData(pJournal.FileInfo);
        }

        public List<ReceiptDTO> FilterReceiptsByCategory(CategorieDTO pCategory, List<ReceiptDTO> pReceipts)
        {
            return ServiceFactory.Instance.FilterService.FilterReceiptsByCategory(pCategory, pReceipts);
        }

        /// <summary>
        /// Whether a register is configurable is decided by its model alone.
        /// </summary>
        public bool CashRegisterIsConfigureable(ElectronicCashRegisterDTO pDTO)
        {
            return ServiceFactory.Instance.ECRConfigurationService.IsConfigurable(pDTO.Model);
        }

        /// <summary>
        /// Returns an empty ECRConfigurationVM when the register's model is not configurable or
        /// nothing could be read from pFilesystemPath. Otherwise the configuration read from the
        /// directory is marked as the current one and named with the localized text stored under
        /// ConfigurationTemplateSelection_Actual. Each sub-configuration that is present gets the
        /// same name and flag; absent ones stay null.
        /// </summary>
        public ECRConfigurationVM LoadConfigurationFromDir(ElectronicCashRegisterVM pCashRegister, string pFilesystemPath)
        {
            if (!ServiceFactory.Instance.ECRConfigurationService.IsConfigurable(pCashRegister.Model.ToDataTransferObject()))
            {
                return new ECRConfigurationVM();
            }
            ECRConfigurationDTO dto = ServiceFactory.Instance.ECRConfigurationService.ReadFromDirectory(pCashRegister.DataTransferObject, pFilesystemPath);
            if (dto == null)
            {
                return new ECRConfigurationVM();
            }
            // The localized label is looked up once and shared by the whole configuration and all
            // its parts, so every part shows under the same name.
            string currentConfigurationName = LanguageManager.LanguageManager.GetValueByName("ConfigurationTemplateSelection_Actual");
            dto.IsCurrentConfiguration = true;
            dto.ConfigurationName = currentConfigurationName;
            if (dto.ClerkConfiguration != null)
            {
                dto.ClerkConfiguration.ConfigurationName = currentConfigurationName;
                dto.ClerkConfiguration.IsCurrentConfiguration = true;
            }
            if (dto.DepartmentConfiguration != null)
            {
                dto.DepartmentConfiguration.ConfigurationName = currentConfigurationName;
                dto.DepartmentConfiguration.IsCurrentConfiguration = true;
            }
            if (dto.LogoConfiguration != null)
            {
                dto.LogoConfiguration.ConfigurationName = currentConfigurationName;
                dto.LogoConfiguration.IsCurrentConfiguration = true;
            }
            if (dto.PLUConfiguration != null)
            {
                dto.PLUConfiguration.ConfigurationName = currentConfigurationName;
                dto.PLUConfiguration.IsCurrentConfiguration = true;
            }
            if (dto.SystemConfiguration != null)
            {
                dto.SystemConfiguration.ConfigurationName = currentConfigurationName;
                dto.SystemConfiguration.IsCurrentConfiguration = true;
            }

            return new ECRConfigurationVM(dto);
        }

        /// <summary>
        /// Hands the register's DTO and the target path to the configuration service's
        /// WriteConfiguration.
        /// </summary>
        public void ApplyConfiguration(string pPath, ElectronicCashRegisterVM pECR)
        {
            ElectronicCashRegisterDTO dto = pECR.ToDataTransferObject();
            ServiceFactory.Instance.ECRConfigurationService.WriteConfiguration(dto, pPath);
        }

        /// <summary>
        /// True only when the validation service reports no error messages for the register's DTO;
        /// the messages themselves are dropped.
        /// </summary>
        public bool IsConfigurationValid(ElectronicCashRegisterVM pCurrentECR)
        {
            ElectronicCashRegisterDTO dto = pCurrentECR.ToDataTransferObject();
            List<string> err = ServiceFactory.Instance.ValidationService.ValidateConfiguration(dto);
            return err.Count < 1;
        }

        /// <summary>
        /// Each Validation method checks one value and returns the service's error messages, where
        /// an empty list means valid, as IsConfigurationValid treats it. Every one of them passes a
        /// freshly constructed ElectronicCashRegisterDTO rather than a loaded register.
        /// </summary>
        public List<string> ValidationClerk(ClerkDTO pClerk)
        {
            return ServiceFactory.Instance.ValidationService.ValidateClerk(pClerk, new ElectronicCashRegisterDTO());
        }

        public List<string> ValidationDepartment(DepartmentVM pVM)
        {
            DepartmentDTO dto = pVM.ToDataTransferObject();
            return ServiceFactory.Instance.ValidationService.ValidateDepartment(dto, new ElectronicCashRegisterDTO());
        }

        public List<string> ValidationPlu(PluVM pPluVM)
        {
            PluDTO dto = pPluVM.ToDataTransferObject();
            return ServiceFactory.Instance.ValidationService.ValidatePlu(dto, new ElectronicCashRegisterDTO());
        }

        public List<string> ValidationHeaderFooter(string pHeader)
        {
            return ServiceFactory.Instance.ValidationService.ValidateHeaderFooterMessage(pHeader, new ElectronicCashRegisterDTO());
        }

        public List<string> ValidationSystemPassword(string pPassword)
        {
            return ServiceFactory.Instance.ValidationService.ValdidateSystempassword(pPassword, new ElectronicCashRegisterDTO());
        }

        /// <summary>
        /// The amount form goes to ValidateChargeDiscount; ValidationChargeDiscountPercent below
        /// sends the percentage form to ValidatePercentDiscount instead.
        /// </summary>
        public List<string> ValidationChargeDiscountRate(double pAmount)
        {
            return ServiceFactory.Instance.ValidationService.ValidateChargeDiscount(pAmount, new ElectronicCashRegisterDTO());
        }

        public List<string> ValidationChargeDiscountPercent(double pAmount)
        {
            return ServiceFactory.Instance.ValidationService.ValidatePercentDiscount(pAmount, new ElectronicCashRegisterDTO());
        }

        public List<string> ValidationTaxRate(TaxRateVM pTaxRateVM)
        {
            TaxRateDTO dto = pTaxRateVM.ToDataTransferObject();
            return ServiceFactory.Instance.ValidationService.ValdidateTaxRate(dto, new ElectronicCashRegisterDTO());
        }

        public List<string> ValidationPaymentName(string pValue)
        {
            return ServiceFactory.Instance.ValidationService.ValdidatePaymentName(pValue, new ElectronicCashRegisterDTO());
        }

        public List<string> ValidationCurrency(ForeignCurrencyVM pCurrency)
        {
            ForeignCurrencyDTO dto = pCurrency.ToDataTransferObject();
            return ServiceFactory.Instance.ValidationService.ValdidateCurrency(dto, new ElectronicCashRegisterDTO());
        }

        public List<string> ValidationLogo(LogoVM pLogoVM)
        {
            ECRLogoDTO dto = pLogoVM.ToDataTransferObject();
            return ServiceFactory.Instance.ValidationService.ValidateLogo(dto, new ElectronicCashRegisterDTO());
        }

        /// <summary>
        /// A name counts as taken when the template service finds a stored system configuration
        /// under it. The four NameExists methods work the same way, one per template type.
        /// </summary>
        public bool SystemConfigurationNameExists(string pName)
        {
            ECRSystemConfigurationDTO dto = ServiceFactory.Instance.TemplateService.GetSystemConfigurationByName(pName);
            return dto != null;
        }

        public bool PLUConfigurationNameExists(string pName)
        {
            ECRPLUConfigurationDTO dto = ServiceFactory.Instance.TemplateService.GetPluConfigurationByName(pName);
            return dto != null;
        }

        public bool DepartmentConfigurationNameExists(string pName)
        {
            ECRDepartmentConfigurationDTO dto = ServiceFactory.Instance.TemplateService.GetDepartmentConfigurationByName(pName);
            return dto != null;
        }

        public bool ClerkConfigurationNameExists(string pName)
        {
            ECRClerkConfigurationDTO dto = ServiceFactory.Instance.TemplateService.GetClerkConfigurationByname(pName);
            return dto != null;
        }

        /// <summary>
        /// When pUpdate is false, the DTO is passed through the ECRClerkConfigurationDTO
        /// constructor before it is stored. Only the clerk save method does this.
        /// </summary>
        public void SaveClerkConfiguration(ECRClerkConfigurationVM pConfig, bool pUpdate = false)
        {
            ECRClerkConfigurationDTO dto = pConfig.ToDataTransferObject();
            if (!pUpdate)
            {
                dto = new ECRClerkConfigurationDTO(dto);
            }
            // The stored template's ID is written back, so a template saved under a new name does
            // not keep its source's ID.
            pConfig.ID = ServiceFactory.Instance.TemplateService.StoreConfigurationTemplate(dto, pUpdate).ID;
        }

        /// <summary>
        /// Same store-then-write-back-ID flow as the other save methods, but it returns the view
        /// model so the caller can use it directly.
        /// </summary>
        public ECRDepartmentConfigurationVM SaveDepartmentConfiguration(ECRDepartmentConfigurationVM pConfig, bool pUpdate = false)
        {
            ECRDepartmentConfigurationDTO dto = pConfig.ToDataTransferObject();
            dto = ServiceFactory.Instance.TemplateService.StoreConfigurationTemplate(dto, pUpdate);
            pConfig.ID = dto.ID;
            return pConfig;
        }

        public void SavePluConfiguration(ECRPLUConfigurationVM pConfig, bool pUpdate = false)
        {
            ECRPLUConfigurationDTO dto = pConfig.ToDataTransferObject();
            pConfig.ID = ServiceFactory.Instance.TemplateService.StoreConfigurationTemplate(dto, pUpdate).ID;
        }

        public void SaveSystemConfiguration(ECRSystemConfigurationVM pConfig, bool pUpdate = false)
        {
            ECRSystemConfigurationDTO dto = pConfig.ToDataTransferObject();
            pConfig.ID = ServiceFactory.Instance.TemplateService.StoreConfigurationTemplate(dto, pUpdate).ID;
        }

        /// <summary>
        /// Stores like SaveSystemConfiguration but leaves the view model's ID unchanged, discarding
        /// the ID of the stored template.
        /// </summary>
        public void UpdateSystemConfiguration(ECRSystemConfigurationVM pSystemConfiguration, bool pUpdate = false)
        {
            ECRSystemConfigurationDTO dto = pSystemConfiguration.ToDataTransferObject();
            ServiceFactory.Instance.TemplateService.StoreConfigurationTemplate(dto, pUpdate);
        }

        /// <summary>
        /// A null result from the template service yields an empty list; otherwise there is one
        /// view model per stored template. The other three GetAll...Templates methods follow the
        /// same pattern.
        /// </summary>
        public IEnumerable<ECRSystemConfigurationVM> GetAllSystemConfigurationTemplates()
        {
            List<ECRSystemConfigurationDTO> dto = ServiceFactory.Instance.TemplateService.GetAllSystemConfigurationTemplates();
            var vm = new List<ECRSystemConfigurationVM>();
            if (dto == null)
            {
                return vm;
            }
            foreach (ECRSystemConfigurationDTO ecrSystemConfigurationDto in dto)
            {
                vm.Add(new ECRSystemConfigurationVM(ecrSystemConfigurationDto));
            }
            return vm;
        }

        public IEnumerable<ECRPLUConfigurationVM> GetAllPluConfigurationTemplates()
        {
            List<ECRPLUConfigurationDTO> dto = ServiceFactory.Instance.TemplateService.GetAllPluConfigurationTemplates();
            var vm = new List<ECRPLUConfigurationVM>();
            if (dto == null)
            {
                return vm;
            }
            foreach (ECRPLUConfigurationDTO ecrPluConfigurationDto in dto)
            {
                vm.Add(new ECRPLUConfigurationVM(ecrPluConfigurationDto));
            }
            return vm;
        }


        public List<ECRClerkConfigurationVM> GetAllClerkConfigurationTemplates()
        {
            List<ECRClerkConfigurationDTO> dto = ServiceFactory.Instance.TemplateService.GetAllClerkConfigurationTemplates();
            var vm = new List<ECRClerkConfigurationVM>();
            if (dto == null)
            {
                return vm;
            }
            foreach (ECRClerkConfigurationDTO ecrClerkConfigurationDto in dto)
            {
                vm.Add(new ECRClerkConfigurationVM(ecrClerkConfigurationDto));
            }
            return vm;
        }

        public List<ECRDepartmentConfigurationVM> GetAllDepartmentConfigurationTemplates()
        {
            List<ECRDepartmentConfigurationDTO> dto = ServiceFactory.Instance.TemplateService.GetAllDepartmentConfigurationTemplates();
            var vm = new List<ECRDepartmentConfigurationVM>();
            if (dto == null)
            {
                return vm;
            }
            foreach (ECRDepartmentConfigurationDTO ecrDepartmentConfigurationDto in dto)
            {
                vm.Add(new ECRDepartmentConfigurationVM(ecrDepartmentConfigurationDto));
            }
            return vm;
        }


        /// <summary>
        /// Overloads are chosen by template type. Each converts its view model to the matching DTO
        /// and asks the template service to delete it.
        /// </summary>
        public void DeleteConfiguration(ECRClerkConfigurationVM pClerkConfiguration)
        {
            ECRClerkConfigurationDTO dto = pClerkConfiguration.ToDataTransferObject();
            ServiceFactory.Instance.TemplateService.DeleteConfigurationTemplate(dto);
        }
        public void DeleteConfiguration(ECRDepartmentConfigurationVM pDepartmentConfiguration)
        {
            ECRDepartmentConfigurationDTO dto = pDepartmentConfiguration.ToDataTransferObject();
            ServiceFactory.Instance.TemplateService.DeleteConfigurationTemplate(dto);
        }
        public void DeleteConfiguration(ECRPLUConfigurationVM pConfig)
        {
            ECRPLUConfigurationDTO dto = pConfig.ToDataTransferObject();
            ServiceFactory.Instance.TemplateService.DeleteConfigurationTemplate(dto);
        }
        public void DeleteConfiguration(ECRSystemConfigurationVM pSystemConfiguration)
        {
            ECRSystemConfigurationDTO dto = pSystemConfiguration.ToDataTransferObject();
            ServiceFactory.Instance.TemplateService.DeleteConfigurationTemplate(dto);
        }

        /// <summary>
        /// The current method in this static initializer belongs to DataFacade, so the logger is
        /// named after that type.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
