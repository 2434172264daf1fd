/*
 * Stores PLU configurations and their PLUs through the shared Entity Framework context. Creating
 * an existing configuration first reloads it and its PLUs from the database, and only in that case
 * replaces the argument with a new instance built from it before adding. Updating copies the
 * incoming values onto the tracked entity and replaces all stored PLUs with new ones linked to it.
 * CreateUpdate picks between the two through Exists, and GetAll attaches each configuration's PLUs
 * with one query per configuration.
 */
using PriroVo.Dao.Interface;
namespace PriroVo.Dao
{
    using System.Linq;
    using System.Collections.Generic;
    using AlraNix.DTO;

    internal class ECRPluConfigurationDao : ADao, IECRPluConfigurationDao
    {
        #region IDao<ECRPLUConfigurationDTO> implementation

        /// <summary>
        /// Create an Object in the database.
        /// </summary> 
        /// <param name="pObject">object.</param>
        public ECRPLUConfigurationDTO Create(ECRPLUConfigurationDTO pObject)
        {
            if (pObject == null)
            {
                throw new System.ArgumentNullException("pObject");
            }

            // For a new object this block is skipped, and the caller's own instance is the one
            // added and returned.
            if (this.Exists(pObject))
            {
                // The new instance is built only on this path, so the object added below differs
                // from the argument only when the ID already exists.
                pObject = new ECRPLUConfigurationDTO(pObject);

                ECRPLUConfigurationDTO daoPLUConfiguration = GetByID(pObject.ID);
                Context.Entry(daoPLUConfiguration).Reload();

                // Each PLU is reloaded on its own, because reloading the configuration does not
                // refresh the entities it references.
                foreach (var plu in daoPLUConfiguration.Plus)
                {
                    Context.Entry(plu).Reload();
                }
            }

            {
                // Add runs in both cases; with an existing ID, the refreshed entity and the new
                // instance are both in the context when SaveChanges runs.
                ECRPLUConfigurationDTO configuration = this.Context.PluConfigurationTemplate.Add(pObject);
                this.Context.SaveChanges();
                return configuration;
            }
        }

        public ECRPLUConfigurationDTO CreateUpdate(ECRPLUConfigurationDTO pObject)
        {
            // Exists returns false only for negative IDs or IDs with no row, so an ID of 0 is
            // still looked up before going to Create.
            if (this.Exists(pObject))
            {
                return this.Update(pObject);
            }
            else 
            {
                return this.Create(pObject);
            }

        }

        public ECRPLUConfigurationDTO GetByName(string pName)
        {
            // Returns the first configuration with an exactly matching name, or null.
            var loadedObject = this.Context.PluConfigurationTemplate.Where(item => item.ConfigurationName == pName).FirstOrDefault();

            return loadedObject;
        }

        /// <summary>
        /// Load a Object by it's id.
        /// </summary>
        /// <param name="pID"></param>
        /// <returns>loaded Object</returns>
        public ECRPLUConfigurationDTO GetByID(long pID)
        {
            // No ID check here; an ID with no matching row returns null.
            var loadedObject = this.Context.PluConfigurationTemplate.Where(item => item.ID == pID).FirstOrDefault();

            return loadedObject;
        }

        /// <summary>
        /// Update an existing Object.
        /// </summary>  
        /// <param name="pObject">Object to Update</param>  
        public ECRPLUConfigurationDTO Update(ECRPLUConfigurationDTO pObject)
        {
            if (pObject.ID < 1)
            {
                throw new System.ArgumentException("ID cannot be < 1");
            }
            ECRPLUConfigurationDTO configuration = GetByID(pObject.ID);
            // A null PLU list counts as empty, so every stored PLU of the configuration is then
            // removed and none is added.
            var plus = (pObject.Plus ?? new List<PluDTO>()).ToList();
            // SetValues copies pObject's scalar values onto the tracked entity.
            this.Context.Entry(configuration).CurrentValues.SetValues(pObject);
            // All PLU rows tied to this configuration are marked for removal, so the incoming list
            // fully replaces them.
            this.Context.Plus.RemoveRange(this.Context.Plus.Where(items => items.BelongsToConfigurationID == configuration.ID).ToList());
            // Each incoming PLU becomes a new PluDTO bound to the tracked configuration; one
            // SaveChanges below writes both the removals and the additions.
            configuration.Plus = plus.Select(plu => new PluDTO(plu, configuration)).ToList();
            this.Context.SaveChanges();
            return configuration;
        }

        public List<ECRPLUConfigurationDTO> Update(List<ECRPLUConfigurationDTO> pObjects)
        {
            throw new System.NotSupportedException();
        }

        public List<ECRPLUConfigurationDTO> Create(List<ECRPLUConfigurationDTO> pObjects)
        {
            throw new System.NotSupportedException();
        }

        public List<ECRPLUConfigurationDTO> CreateUpdate(List<ECRPLUConfigurationDTO> pObjects)
        {
            throw new System.NotSupportedException();
        }

        public ECRPLUConfigurationDTO Get(ECRPLUConfigurationDTO pObject)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Remove Object from database.
        /// </summary>  
        /// <param name="pObject">Object to update</param>  
        public void Delete(ECRPLUConfigurationDTO pObject)
        {
            // Loading by ID gives Remove an entity that this context tracks; there is no ID check
            // here, so an ID with no row passes null to Remove.
            this.Context.PluConfigurationTemplate.Remove(GetByID(pObject.ID));
            this.Context.SaveChanges();
        }

        /// <summary>
        /// Check existens of the object
        /// </summary>
        /// <param name="pObject">DTOObject</param>
        /// <returns>exists true/false</returns>
        public bool Exists(ECRPLUConfigurationDTO pObject)
        {
            // Only negative IDs are answered without a query; for 0 and above the database is
            // asked.
            if (pObject.ID < 0)
            {
                return false;
            }
            return this.Context.PluConfigurationTemplate.Where(items => items.ID == pObject.ID).Any();
        }

        #endregion

        /// <summary>
        /// load a list of all Objects
        /// </summary>
        /// <returns></returns>
        public List<ECRPLUConfigurationDTO> GetAll()
        {
            // Configurations come back in no set order, and unlike the clerk DAO, nothing is
            // reloaded here.
            List<ECRPLUConfigurationDTO> configurationen = this.Context.PluConfigurationTemplate.Select(items => items).ToList();
            foreach (var configuration in configurationen)
            {
                // One PLU query runs for each configuration, matched through the
                // BelongsToConfiguration navigation property.
                List<PluDTO> plus = this.Context.Plus.Where(items => items.BelongsToConfiguration.ID == configuration.ID).ToList();
                configuration.Plus = plus;
            }
            return configurationen;
        }
    }

}
