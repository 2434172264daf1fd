/*
 * Stores ECR configuration templates in the context's ConfigurationTemplate set. Every write calls
 * SaveChanges at once. CreateUpdate uses Exists to choose between Update and Create, and each list
 * overload applies its single-item method to one item after the other.
 */
using PriroVo.Dao.Interface;
namespace PriroVo.Dao
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using AlraNix.DTO;

    /// <summary>
    /// The IDao members are implemented except Get, which throws NotSupportedException; GetAll
    /// comes on top.
    /// </summary>
    internal class ConfigurationDao : ADao, IConfigurationDao
    {
        #region IDao<ECRConfigurationDTO> implementation

        /// <summary>
        /// Create an Object in the database.
        /// </summary> 
        /// <param name="pObject">object.</param>
        public ECRConfigurationDTO Create(ECRConfigurationDTO pObject)
        {
            // Add attaches pObject itself as a new entity, and that same tracked instance is
            // returned after the save.
            var tmp = this.Context.ConfigurationTemplate.Add(pObject);
            this.Context.SaveChanges();
            return tmp;
        }

        public List<ECRConfigurationDTO> Create(List<ECRConfigurationDTO> pObjects)
        {
            // Each item is saved on its own, so if one item fails, the items before it stay
            // stored.
            return pObjects.Select(Create).ToList();
        }

        public ECRConfigurationDTO CreateUpdate(ECRConfigurationDTO pObject)
        {
            // Example: an object with ID 0 fails Exists and is created; one with ID 7 and a row 7
            // in the set is updated.
            if (this.Exists(pObject))
            {
                return this.Update(pObject);
            }
            return this.Create(pObject);
        }

        public List<ECRConfigurationDTO> CreateUpdate(List<ECRConfigurationDTO> pObjects)
        {
            return pObjects.Select(CreateUpdate).ToList();
        }

        public ECRConfigurationDTO Get(ECRConfigurationDTO pObject)
        {
            throw new NotSupportedException();
        }

        public ECRConfigurationDTO GetByName(string pName)
        {
            // Returns the first template with that exact name, or null if none matches; duplicate
            // names are not rejected here.
            return this.Context.ConfigurationTemplate.Where(item => item.ConfigurationName == pName).FirstOrDefault();
        }

        public ECRConfigurationDTO GetByID(long pID)
        {
            return this.Context.ConfigurationTemplate.Where(item => item.ID == pID).FirstOrDefault();
        }

        /// <summary>
        /// Update an existing Object: its name and the parts it points at.
        /// </summary>  
        /// <param name="pObject">Object to Update</param>  
        public ECRConfigurationDTO Update(ECRConfigurationDTO pObject)
        {
            // IDs below 1 mark objects that were never stored, so they cannot be updated.
            if (pObject.ID < 1)
            {
                throw new ArgumentException("ID cannot be < 1");
            }
            ECRConfigurationDTO configuration = GetByID(pObject.ID);
            // SetValues copies pObject's property values, matched by name, onto the tracked row
            // loaded by ID, and that row is what gets saved and returned.
            this.Context.Entry(configuration).CurrentValues.SetValues(pObject);
            this.Context.SaveChanges();
            return configuration;
        }

        public List<ECRConfigurationDTO> Update(List<ECRConfigurationDTO> pObjects)
        {
            return pObjects.Select(Update).ToList();
        }

        public void Delete(ECRConfigurationDTO pObject)
        {
            // The row is looked up again by ID, so pObject need not be the tracked instance.
            this.Context.ConfigurationTemplate.Remove(GetByID(pObject.ID));
            this.Context.SaveChanges();
        }

        public bool Exists(ECRConfigurationDTO pObject)
        {
            // An ID below 1 counts as not stored without asking the database.
            if (pObject.ID < 1)
            {
                return false;
            }
            return this.Context.ConfigurationTemplate.Any(item => item.ID == pObject.ID);
        }

        #endregion

        public List<ECRConfigurationDTO> GetAll()
        {
            return this.Context.ConfigurationTemplate.ToList();
        }
    }
}
