/*
 * Stores ECR system configuration templates in the SystemConfigurationTemplate set. Unlike the
 * other DAOs, Create and Update never hand the caller's instance to the context: both work with a
 * new copy made by the copy constructor. CreateUpdate routes through Exists as the configuration
 * DAO does, and every write saves at once.
 */
using PriroVo.Dao.Interface;
namespace PriroVo.Dao
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using AlraNix.DTO;

    /// <summary>
    /// Get throws NotSupportedException; every other IDao member works against
    /// SystemConfigurationTemplate.
    /// </summary>
    internal class ECRSystemConfigurationDao : ADao, IECRSystemConfigurationDao
    {
        #region IDao<ECRSystemConfigurationDTO> implementation

        /// <summary>
        /// Create an Object in the database.
        /// </summary> 
        /// <param name="pObject">object.</param>
        public ECRSystemConfigurationDTO Create(ECRSystemConfigurationDTO pObject)
        {
            // Only Create checks for null; the other members dereference pObject directly.
            if (pObject == null)
            {
                throw new ArgumentNullException("pObject");
            }
            // From here on pObject is the copy, so Exists and the reload below see whatever ID the
            // copy constructor carried over.
            pObject = new ECRSystemConfigurationDTO(pObject);

            // The source may carry unsaved edits; reload it before adding the copy
            if (this.Exists(pObject))
            {
                // Reload throws away unsaved changes on the tracked row with this ID, so only the
                // copy carries them into the new row.
                this.Context.Entry(GetByID(pObject.ID)).Reload();
            }
            // The copy is added as a new entity; the returned object is the copy, not the caller's
            // instance.
            ECRSystemConfigurationDTO configuration = this.Context.SystemConfigurationTemplate.Add(pObject);
            this.Context.SaveChanges();
            return configuration;
        }

        public List<ECRSystemConfigurationDTO> Create(List<ECRSystemConfigurationDTO> pObjects)
        {
            return pObjects.Select(Create).ToList();
        }

        public ECRSystemConfigurationDTO CreateUpdate(ECRSystemConfigurationDTO pObject)
        {
            // With an ID of 1 or more and a matching row this updates in place; otherwise Create
            // adds a copy as a new row.
            if (this.Exists(pObject))
            {
                return this.Update(pObject);
            }
            return this.Create(pObject);
        }

        public List<ECRSystemConfigurationDTO> CreateUpdate(List<ECRSystemConfigurationDTO> pObjects)
        {
            return pObjects.Select(CreateUpdate).ToList();
        }

        public ECRSystemConfigurationDTO Get(ECRSystemConfigurationDTO pObject)
        {
            throw new NotSupportedException();
        }

        public ECRSystemConfigurationDTO GetByName(string pName)
        {
            // First match by exact name, or null; names are not unique here.
            return this.Context.SystemConfigurationTemplate.Where(item => item.ConfigurationName == pName).FirstOrDefault();
        }

        /// <summary>
        /// Load a Object by it's id.
        /// </summary>
        /// <param name="pID"></param>
        /// <returns>loaded Object</returns>
        public ECRSystemConfigurationDTO GetByID(long pID)
        {
            // Returns null when no row has this ID.
            return this.Context.SystemConfigurationTemplate.Where(item => item.ID == pID).FirstOrDefault();
        }

        /// <summary>
        /// Update an existing Object.
        /// </summary>  
        /// <param name="pObject">Object to Update</param>  
        public ECRSystemConfigurationDTO Update(ECRSystemConfigurationDTO pObject)
        {
            // IDs below 1 belong to objects that were never stored.
            if (pObject.ID < 1)
            {
                throw new ArgumentException("ID cannot be < 1");
            }
            ECRSystemConfigurationDTO configuration = GetByID(pObject.ID);
            // The values come from a fresh copy of pObject rather than pObject itself, and are
            // matched by property name onto the tracked row.
            this.Context.Entry(configuration).CurrentValues.SetValues(new ECRSystemConfigurationDTO(pObject));
            this.Context.SaveChanges();
            return configuration;
        }

        public List<ECRSystemConfigurationDTO> Update(List<ECRSystemConfigurationDTO> pObjects)
        {
            return pObjects.Select(Update).ToList();
        }

        /// <summary>
        /// Remove Object from database.
        /// </summary>  
        /// <param name="pObject">Object to remove</param>  
        public void Delete(ECRSystemConfigurationDTO pObject)
        {
            // Looks the row up by ID again, so pObject itself need not be tracked.
            this.Context.SystemConfigurationTemplate.Remove(GetByID(pObject.ID));
            this.Context.SaveChanges();
        }

        public bool Exists(ECRSystemConfigurationDTO pObject)
        {
            // Objects with an ID below 1 count as new without a database query.
            if (pObject.ID < 1)
            {
                return false;
            }
            return this.Context.SystemConfigurationTemplate.Any(item => item.ID == pObject.ID);
        }

        #endregion

        /// <summary>
        /// load a list of all Objects
        /// </summary>
        /// <returns></returns>
        public List<ECRSystemConfigurationDTO> GetAll()
        {
            // Loads every row of the set into a new list.
            return this.Context.SystemConfigurationTemplate.ToList();
        }
    }
}
