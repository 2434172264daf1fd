/*
 * Routes template reads, stores, lookups and deletes for each cash-register configuration kind to
 * the matching DAO reached through DaoFactory.Instance, and keeps no state of its own. The store
 * methods check their argument first and then use the pUpdate flag to choose between the DAO's
 * Update and Create. Lookups, updates and deletes outside the store methods pass their argument
 * through unchecked. Each call fetches its DAO afresh, so nothing here depends on call order.
 */
using System.Collections.Generic;
using ObmeTra.Service.ServiceContract;
using AlraNix.DTO;
using PriroVo;
using PriroVo.Dao.Interface;

namespace ObmeTra.Service
{
    public class TemplateService : AService, ITemplateService
    {
         

        #region getAllTemplateEntries

        /// <summary>
        /// Each GetAll method returns the DAO's list directly, with no filtering or sorting in this
        /// class.
        /// </summary>
        public List<ECRPLUConfigurationDTO> GetAllPluConfigurationTemplates()
        {
            return DaoFactory.Instance.ECRPluConfiguration.GetAll();
        }

        public List<ECRDepartmentConfigurationDTO> GetAllDepartmentConfigurationTemplates()
        {
            return DaoFactory.Instance.DepartmentConfiguration.GetAll();

        }

        public List<ECRSystemConfigurationDTO> GetAllSystemConfigurationTemplates()
        {
            return DaoFactory.Instance.ECRSystemConfiguration.GetAll();
        }
        
        public List<ECRLogoConfigurationDTO> GetAllLogoConfigurationTemplates()
        {
            return  DaoFactory.Instance.LogoConfigurationDao.GetAll();
        }

        public List<ECRClerkConfigurationDTO> GetAllClerkConfigurationTemplates()
        {
           return  DaoFactory.Instance.ClerkConfigurationDao.GetAll();
        }
        
        #endregion 

       
        #region storeConfigurationTemplate

        /// <summary>
        /// A null template throws ArgumentNullException and a null or empty ConfigurationName
        /// throws ArgumentException before the DAO is touched; pUpdate false (the default) sends
        /// the template to Create, true sends it to Update, and the DAO's result is returned.
        /// </summary>
        public ECRSystemConfigurationDTO StoreConfigurationTemplate(ECRSystemConfigurationDTO pConf, bool pUpdate = false)
        {
            if(pConf == null)
            {
                throw new System.ArgumentNullException("pConf");
            }
            if(string.IsNullOrEmpty(pConf.ConfigurationName))
            {
                throw new System.ArgumentException("name cannot be empty");
            }
            if(pUpdate)
            {
                return DaoFactory.Instance.ECRSystemConfiguration.Update(pConf);
            }
            return DaoFactory.Instance.ECRSystemConfiguration.Create(pConf);
        }

        /// <summary>
        /// Unlike the other store overloads, this one checks only for null, so a generic
        /// configuration with an empty name still reaches the DAO.
        /// </summary>
        public ECRConfigurationDTO StoreConfigurationTemplate(ECRConfigurationDTO pConf, bool pUpdate = false)
        {
            if (pConf == null)
            {
                throw new System.ArgumentNullException("pConf");
            }
            if (pUpdate)
            {
                return DaoFactory.Instance.ConfigurationDao.Update(pConf);
            }
            return DaoFactory.Instance.ConfigurationDao.Create(pConf);
        }

        public ECRLogoConfigurationDTO StoreConfigurationTemplate(ECRLogoConfigurationDTO pConf, bool pUpdate = false)
        {
            if(pConf == null)
            {
                throw new System.ArgumentNullException("pConf");
            }
            if(string.IsNullOrEmpty(pConf.ConfigurationName))
            {
                throw new System.ArgumentException("name cannot be empty");
            }
            // pUpdate is accepted but not read here: the logo DAO's CreateUpdate receives the
            // template whichever value is passed.
            return DaoFactory.Instance.LogoConfigurationDao.CreateUpdate(pConf);
        }

        public ECRDepartmentConfigurationDTO StoreConfigurationTemplate(ECRDepartmentConfigurationDTO pConf, bool pUpdate = false)
        {
            if (pConf == null)
            {
                throw new System.ArgumentNullException("pConf");
            }
            if (string.IsNullOrEmpty(pConf.ConfigurationName))
            {
                throw new System.ArgumentException("name cannot be empty");
            }
            // The branches are in the reverse order to the system overload but choose the same
            // way: false creates and true updates.
            if(!pUpdate)
            {
                return DaoFactory.Instance.DepartmentConfiguration.Create(pConf);
            }
            return DaoFactory.Instance.DepartmentConfiguration.Update(pConf);
        }

        /// <summary>
        /// pUpdate has no default value in this overload, so every caller storing a PLU template
        /// must state create or update explicitly.
        /// </summary>
        public ECRPLUConfigurationDTO StoreConfigurationTemplate(ECRPLUConfigurationDTO pConf, bool pUpdate)
        {

            if (pConf == null)
            {
                throw new System.ArgumentNullException("pConf");
            }
            if (string.IsNullOrEmpty(pConf.ConfigurationName))
            {
                throw new System.ArgumentException("name cannot be empty");
            }
            
            if(!pUpdate)
            {
                return DaoFactory.Instance.ECRPluConfiguration.Create(pConf);
            }
            return DaoFactory.Instance.ECRPluConfiguration.Update(pConf);
        }

        public ECRClerkConfigurationDTO StoreConfigurationTemplate(ECRClerkConfigurationDTO pConf, bool pUpdate = false)
        {
            if (pConf == null)
            {
                throw new System.ArgumentNullException("pConf");
            }
            if (string.IsNullOrEmpty(pConf.ConfigurationName))
            {
                throw new System.ArgumentException("name cannot be empty");
            }
            // The timestamp is set on the caller's object before the branch, so update and create
            // both store the current local time, and the argument stays changed even if the DAO
            // then throws.
            pConf.DateTime = System.DateTime.Now;
            if (pUpdate)
            {
                return DaoFactory.Instance.ClerkConfigurationDao.Update(pConf);
            }
            // A newly created clerk template is marked as not current; the flag is cleared on
            // pConf before the new instance is built from it on the next line, and the caller's
            // object keeps the false flag as well.
            pConf.IsCurrentConfiguration = false;
            return DaoFactory.Instance.ClerkConfigurationDao.Create(new ECRClerkConfigurationDTO(pConf));
           }
        #endregion

     

        /// <summary>
        /// The lookup methods pass pName straight to the DAO's GetByName; what an unknown or null
        /// name yields is left to the DAO.
        /// </summary>
        public ECRSystemConfigurationDTO GetSystemConfigurationByName(string pName)
        {
            return DaoFactory.Instance.ECRSystemConfiguration.GetByName(pName);
        }

        

        
        public ECRPLUConfigurationDTO GetPluConfigurationByName(string pName)
        {
            return DaoFactory.Instance.ECRPluConfiguration.GetByName(pName);
        }

        public ECRDepartmentConfigurationDTO GetDepartmentConfigurationByName(string pName)
        {
            return DaoFactory.Instance.DepartmentConfiguration.GetByName(pName);
        }

        public ECRClerkConfigurationDTO GetClerkConfigurationByname(string pName)
        {
            return DaoFactory.Instance.ClerkConfigurationDao.GetByName(pName);
            
        }

        /// <summary>
        /// The delete overloads hand their argument to the DAO with no null or name check.
        /// </summary>
        public void DeleteConfigurationTemplate(ECRClerkConfigurationDTO pClerkConfiguration)
        {
            DaoFactory.Instance.ClerkConfigurationDao.Delete(pClerkConfiguration);
        }

        /// <summary>
        /// Updates made here bypass the name checks of StoreConfigurationTemplate; this department
        /// variant returns the DAO's result, while the PLU variant below discards it.
        /// </summary>
        public ECRDepartmentConfigurationDTO UpdateConfiguration(ECRDepartmentConfigurationDTO pDTO)
        {
            return DaoFactory.Instance.DepartmentConfiguration.Update(pDTO);
        }

        public void DeleteConfigurationTemplate(ECRDepartmentConfigurationDTO pConfig)
        {
            DaoFactory.Instance.DepartmentConfiguration.Delete(pConfig);
        }

        public void UpdateConfiguration(ECRPLUConfigurationDTO pDTO)
        {
            DaoFactory.Instance.ECRPluConfiguration.Update(pDTO);
        }

        public void DeleteConfigurationTemplate(ECRPLUConfigurationDTO pConfig)
        {
            DaoFactory.Instance.ECRPluConfiguration.Delete(pConfig);
        }

        public void DeleteConfigurationTemplate(ECRSystemConfigurationDTO pConfig)
        {
            DaoFactory.Instance.ECRSystemConfiguration.Delete(pConfig);
        }
    }
}
