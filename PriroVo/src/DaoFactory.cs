using PriroVo.Dao.Interface;
using System;

namespace PriroVo
{
    /// <summary>
    /// Factory for data access objects according to the factory pattern
    /// </summary>
    public class DaoFactory
    {
        /// <summary>the category data access object</summary>
        private ICategorieDao mCategorieDao;
        /// <summary>the data field description data access object</summary>
        private IDatafieldDescriptionDao mDatafieldDescriptionDao;
        /// <summary>the electronical cash register data access object</summary>
        private ICashRegisterDao mCashRegisterDao;
        /// <summary> THe ECR model data access object. </summary>
        private IECRModelDao mModelDao;
        /// <summary>the journal data access object</summary>
        private IJournalDao mJournalDao;
        /// <summary> the cash register manufacturer data access object. </summary>
        private IManufacturerDao mManufacturerDao;
        /// <summary> the configuration data access object. </summary>
        private IConfigurationDao mConfigurationDao;
        /// <summary>the config department data access object</summary>
        private IECRDepartmentConfigurationDao mDepartmentConfiguration;
        /// <summary>Logo Configuration Data Access Object</summary>
        private IECRLogoConfigurationDao mLogoConfigurationDao;
        /// <summary>PLU Configuration Data Access Object</summary>
        private IECRPluConfigurationDao mECRPluConfiguration;
        /// <summary> The System Data Access Object. </summary>
        private IECRSystemConfigurationDao mECRSystemConfiguration;
        /// <summary> The Clerk Data-Access-Object. </summary>
        private IECRClerkConfigurationDao mClerkConfigurationDao;
        /// <summary> The instance of the dao factory. Singleton - Pattern. </summary>
        private static DaoFactory mInstance;

        /// <summary>
        /// the category data access object
        /// </summary>
        public ICategorieDao CategorieDao
        {
            get
            {
                if (mCategorieDao == null)
                {
                    mCategorieDao = new Dao.CategorieDao();
                }
                return mCategorieDao;
            }
        }
        
        /// <summary>
        /// the data field description data access object
        /// </summary>
        public IDatafieldDescriptionDao DatafieldDescriptionDao
        {
            get
            {
                if (mDatafieldDescriptionDao == null)
                {
                    mDatafieldDescriptionDao = new Dao.DatafieldDescriptionDao();
                }
                return mDatafieldDescriptionDao;
            }
        }
        /// <summary>the electronical cash register data access object</summary>
        public ICashRegisterDao CashRegisterDao
        {
            get
            {
                if (mCashRegisterDao == null)
                {
                    mCashRegisterDao = new Dao.CashRegisterDao();
                }
                return mCashRegisterDao;
            }
        }

        /// <summary> The Getter/Setter for the ECRModel data access object. </summary>
        public IECRModelDao ModelDao
        {
            get
            {
                if (mModelDao == null)
                {
                    mModelDao = new Dao.ECRModelDao();
                }

                return mModelDao;
            }
        }

        /// <summary>the journal data access object</summary>
        public IJournalDao JournalDao
        {
            get
            {
                if (mJournalDao == null)
                {
                    mJournalDao = new Dao.JournalDao();
                }

                return mJournalDao;
            }
        }

        /// <summary> the cash register manufacturer data access object. </summary>
        public IManufacturerDao ManufacturerDao
        {
            get
            {
                if (mManufacturerDao == null)
                {
                    mManufacturerDao = new Dao.ManufacturerDao();
                }

                return mManufacturerDao;
            }
        }

        /// <summary> the ECR configuration data access object. </summary>
        public IConfigurationDao ConfigurationDao
        {
            get
            {
                if (mConfigurationDao == null)
                {
                    mConfigurationDao = new Dao.ConfigurationDao();
                }

                return mConfigurationDao;
            }
        }

        /// <summary>the department configuration data access object</summary>
        public IECRDepartmentConfigurationDao DepartmentConfiguration
        {
            get
            {
                if (mDepartmentConfiguration == null)
                {
                    mDepartmentConfiguration = new Dao.ECRDepartmentConfigurationDao();
                }
                return mDepartmentConfiguration;
            }
        }

        /// <summary>Logo Configuration Data Access Object</summary>
        public IECRLogoConfigurationDao LogoConfigurationDao
        {
            get
            {
                if (mLogoConfigurationDao == null)
                {
                    mLogoConfigurationDao = new Dao.ECRLogoConfigurationDao();
                }
                return mLogoConfigurationDao;
            }
        }

        /// <summary>Plu Configuration Data Access Object</summary>
        public IECRPluConfigurationDao ECRPluConfiguration
        {
            get
            {
                if (mECRPluConfiguration == null)
                {
                    mECRPluConfiguration = new Dao.ECRPluConfigurationDao();
                }

                return mECRPluConfiguration;
            }
        }

        /// <summary> System Configuration Data Access Object. </summary>
        public IECRSystemConfigurationDao ECRSystemConfiguration
        {
            get
            {
                if (mECRSystemConfiguration == null)
                {
                    mECRSystemConfiguration = new Dao.ECRSystemConfigurationDao();
                }

                return mECRSystemConfiguration;
            }
        }

        /// <summary> Clerk Configuration DAO </summary>
        public IECRClerkConfigurationDao ClerkConfigurationDao
        {
            get
            {
                if (mClerkConfigurationDao == null)
                {
                    mClerkConfigurationDao = new Dao.ECRClerkConfigurationDao();
                }

                return mClerkConfigurationDao;
            }
        }
    
        /// <summary>
        /// empty constructor. the instance can only be get over the static getter <see cref="Instance"/>
        /// </summary>
        private DaoFactory()
        {

        }
        /// <summary>
        /// the static getter for the DaoFactory. If no instance exists it creates a new one, otherwise it returns the existing instance.
        /// </summary>
        public static DaoFactory Instance
        {
            get
            {
                return mInstance ?? (mInstance = new DaoFactory());
            }
        }

    }
}
