/*
 * Stores clerk configurations and their clerks through the shared Entity Framework context.
 * Creating a configuration that already exists first reloads it and its clerks from the database,
 * then adds the instance given. Updating copies the incoming values onto the tracked entity and
 * replaces every stored clerk with new ones linked to it. CreateUpdate picks one of these two
 * paths through Exists, and GetAll returns configurations with their clerks refreshed from the
 * database.
 */
using PriroVo.Dao.Interface;
namespace PriroVo.Dao
{
    using System.Linq;
    using System.Collections.Generic;
    using AlraNix.DTO;
    using System;

    internal class ECRClerkConfigurationDao : ADao, IECRClerkConfigurationDao
    {
        #region IDao<ECRClerkConfigurationDTO> implementation

        /// <summary>
        /// Create an Object in the database.
        /// </summary> 
        /// <param name="pObject">object.</param>
        public ECRClerkConfigurationDTO Create(ECRClerkConfigurationDTO pObject)
        {
            // From here on, Create works with the new instance built from the argument; that
            // instance is what gets added and returned.
            pObject = new ECRClerkConfigurationDTO(pObject);

            // Exists hack to get the latest clerks from Database
            if (this.Exists(pObject))
            {
                // Exists has just confirmed the ID, so GetByID finds the tracked entity; Reload
                // then overwrites its in-memory values with the database values.
                ECRClerkConfigurationDTO daoClerkConfiguration = GetByID(pObject.ID);
                Context.Entry(daoClerkConfiguration).Reload();

                // Each clerk is reloaded one by one, because reloading the configuration does not
                // refresh the entities it references.
                foreach (var clerk in daoClerkConfiguration.Clerks)
                {
                    Context.Entry(clerk).Reload();
                }
            }

            {
                ECRClerkConfigurationDTO tmp = null;
                try
                {
                    // Add runs whether or not the ID already exists; with an existing ID, the
                    // refreshed entity and this instance are both in the context when SaveChanges
                    // runs.
                    tmp = this.Context.ClerkConfigurationTemplate.Add(pObject);
                }
                catch (System.Exception e)
                {
                    throw;
                }

                try
                {
                    this.Context.SaveChanges();
                }
                catch (System.Exception e)
                {
                    // The error message goes to the console before the exception is rethrown
                    // unchanged to the caller.
                    Console.WriteLine(e.Message);
                    throw;
                }

                return tmp;
            }
        }

        public List<ECRClerkConfigurationDTO> Create(List<ECRClerkConfigurationDTO> pObjects)
        {
            List<ECRClerkConfigurationDTO> list = new List<ECRClerkConfigurationDTO>();
            // Creates the items one at a time, in input order, with a separate SaveChanges for
            // each; an empty input returns an empty list.
            foreach (ECRClerkConfigurationDTO dtoObject in pObjects)
            {
                list.Add(this.Create(dtoObject));
            }
            return list;
        }

        public ECRClerkConfigurationDTO CreateUpdate(ECRClerkConfigurationDTO pObject)
        {
            // An ID below 1 makes Exists false, so such objects always take the Create path.
            if (this.Exists(pObject))
            {
                return this.Update(pObject);
            }
            else
            {
                return this.Create(pObject);
            }
        }

        public ECRClerkConfigurationDTO GetByName(string pName)
        {
            // Returns the first configuration with an exactly matching name, or null if none
            // matches.
            var loadedObject = this.Context.ClerkConfigurationTemplate.Where(item => item.ConfigurationName == pName).FirstOrDefault();

            return loadedObject;
        }

        /// <summary>
        /// Load a Object by it's id.
        /// </summary>
        /// <param name="pID"></param>
        /// <returns>loaded Object</returns>
        public ECRClerkConfigurationDTO GetByID(long pID)
        {
            // Rejects 0 and negative IDs before querying; a valid ID with no row returns null.
            if (pID < 1)
            {
                throw new System.ArgumentException("Id has to be > 0");
            }

            var loadedObject = this.Context.ClerkConfigurationTemplate.Where(item => item.ID == pID).FirstOrDefault();
            return loadedObject;
        }

        /// <summary>
        /// Update an existing Object.
        /// </summary>  
        /// <param name="pObject">Object to Update</param>  
        public ECRClerkConfigurationDTO Update(ECRClerkConfigurationDTO pObject)
        {   
            ECRClerkConfigurationDTO configuration = this.GetByID(pObject.ID);
            // A null clerk list counts as empty, so the update then deletes every stored clerk of
            // this configuration and adds none.
            var clerks = (pObject.Clerks ?? new List<ClerkDTO>()).ToList();
            // SetValues copies pObject's scalar values onto the tracked entity, which keeps its
            // own identity in the context.
            this.Context.Entry(configuration).CurrentValues.SetValues(pObject);
            // Every clerk row tied to this configuration is marked for removal, so the incoming
            // list replaces the old one completely instead of being merged into it.
            this.Context.Clerks.RemoveRange(this.Context.Clerks.Where(items => items.BelongsToConfigurationID == configuration.ID).ToList());
            // Each incoming clerk becomes a new ClerkDTO bound to the tracked configuration; the
            // removals and these additions are all saved by the one SaveChanges below.
            configuration.Clerks = clerks.Select(clerk => new ClerkDTO(clerk, configuration)).ToList();
            this.Context.SaveChanges();
            return configuration;
        }

        public List<ECRClerkConfigurationDTO> Update(List<ECRClerkConfigurationDTO> pObjects)
        {
            throw new NotSupportedException();
        }

        public List<ECRClerkConfigurationDTO> CreateUpdate(List<ECRClerkConfigurationDTO> pObjects)
        {
            throw new NotSupportedException();
        }

        public ECRClerkConfigurationDTO Get(ECRClerkConfigurationDTO pObject)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Remove Object from database.
        /// </summary>  
        /// <param name="pObject">Object to update</param>  
        public void Delete(ECRClerkConfigurationDTO pObject)
        {
            // Unlike Exists, which only returns false, Delete throws for an ID below 1.
            if (pObject.ID < 1) 
            {
                throw new System.ArgumentException("ID cannot be < 1");
            }

            // Remove needs an entity that this context tracks, so the row is loaded by ID rather
            // than removing pObject itself.
            var dbObject = this.GetByID(pObject.ID);  // Sonst gibt es eine Exception beim Löschen
            this.Context.ClerkConfigurationTemplate.Remove(dbObject);
            this.Context.SaveChanges();
        }

        /// <summary>
        /// Check existens of the object
        /// </summary>
        /// <param name="pObject">DTOObject</param>
        /// <returns>exists true/false</returns>
        public bool Exists(ECRClerkConfigurationDTO pObject)
        {
            if (pObject.ID < 1)
            {
                return false;
            }
            // Any() lets the database check the row exists without loading it.
            return this.Context.ClerkConfigurationTemplate.Where(items => items.ID == pObject.ID).Any();
        }

        #endregion

       
        /// <summary>
        /// load a list of all Objects
        /// </summary>
        /// <returns></returns>
        public List<ECRClerkConfigurationDTO> GetAll()
        {
            // Configurations come back in ascending DateTime order.
            List<ECRClerkConfigurationDTO> configurationen = this.Context.ClerkConfigurationTemplate.OrderBy(items => items.DateTime).ToList();
            for (int i = 0; i < configurationen.Count; i++)
            {
                ECRClerkConfigurationDTO configuration = configurationen[i];
                // Clerks are loaded by a separate query for each configuration, so N
                // configurations cost N extra queries plus the reloads below.
                List<ClerkDTO> clerks = this.Context.Clerks.Where(items => items.BelongsToConfiguration.ID == configuration.ID).ToList();
                configuration.Clerks = clerks;
                // Answer to Exists Hack
                Context.Entry(configuration).Reload();
                foreach (var clerk in configuration.Clerks)
                {
                    Context.Entry(clerk).Reload();
                }
            }
            
            return configurationen;
        }
    }
}
