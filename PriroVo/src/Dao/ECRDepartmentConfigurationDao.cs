/*
 * Persists department configuration templates and their departments through the context's
 * DepartmentConfigurationTemplate and Departments sets. Create adds a new instance built from the
 * input, after reloading any stored record with the same ID and that record's departments. Update
 * writes scalar values onto the tracked record and replaces all of its departments. CreateUpdate
 * chooses between the two using Exists, which looks the ID up. Each writing method calls
 * SaveChanges itself, so every call is saved on its own.
 */
using PriroVo.Dao.Interface;
using AlraNix.DTO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace PriroVo.Dao
{
    internal class ECRDepartmentConfigurationDao : ADao, IECRDepartmentConfigurationDao
    {
        #region IDao members

        public ECRDepartmentConfigurationDTO Create(ECRDepartmentConfigurationDTO pObject)
        {
            if (pObject == null)
                throw new System.ArgumentNullException("pObject");

            // The instance added to the context is a new object built from pObject, not the
            // caller's reference.
            pObject = new ECRDepartmentConfigurationDTO(pObject);

            // This object or one of its dependents should not be in the database; Reload everything
            if (Exists(pObject))
            {
                // Reloading the tracked record and each of its departments discards any unsaved
                // in-memory changes on them. This brings the context back in line with the
                // database before the new instance is added.
                ECRDepartmentConfigurationDTO ECRDepartmentConfiguration = GetByID(pObject.ID);
                Context.Entry(ECRDepartmentConfiguration).Reload();
                foreach(DepartmentDTO department in ECRDepartmentConfiguration.Departments)
                    Context.Entry(department).Reload();
            }

            // Add returns the entity it was given. That entity is what the caller gets back after
            // SaveChanges has run.
            ECRDepartmentConfigurationDTO createdModel = Context.DepartmentConfigurationTemplate.Add(pObject);
            Context.SaveChanges();

            return createdModel;
        }

        public List<ECRDepartmentConfigurationDTO> Create(List<ECRDepartmentConfigurationDTO> pObjects)
        {
            throw new NotImplementedException();
        }

        public ECRDepartmentConfigurationDTO CreateUpdate(ECRDepartmentConfigurationDTO pObject)
        {
            // Exists answers false for any ID below 1, so an unsaved object with ID 0 goes to
            // Create. An object with ID 5 that is already stored goes to Update.
            if (Exists(pObject))
                return Update(pObject);
            else
                return Create(pObject);
        }

        public List<ECRDepartmentConfigurationDTO> CreateUpdate(List<ECRDepartmentConfigurationDTO> pObjects)
        {
            throw new NotImplementedException();
        }

        public ECRDepartmentConfigurationDTO Get(ECRDepartmentConfigurationDTO pObject)
        {
            throw new NotImplementedException();
        }

        public ECRDepartmentConfigurationDTO GetByName(string pName)
        {
            // Returns the first template whose ConfigurationName equals pName, or null when none
            // matches.
            return Context.DepartmentConfigurationTemplate
                .Where(item => item.ConfigurationName == pName)
                .FirstOrDefault();
        }


        public ECRDepartmentConfigurationDTO GetByID(long pID)
        {
            return Context.DepartmentConfigurationTemplate.Where(item => item.ID == pID).FirstOrDefault();
        }

        public ECRDepartmentConfigurationDTO Update(ECRDepartmentConfigurationDTO pObject)
        {
            if (pObject.ID < 1)
                throw new ArgumentException("ID cannot be < 1");

            ECRDepartmentConfigurationDTO attachedModel = GetByID(pObject.ID);
            // Takes the incoming departments as a separate list, treating null as empty. This
            // happens before the stored department rows are removed and the collection is
            // reassigned.
            var departments = (pObject.Departments ?? new List<DepartmentDTO>()).ToList();
            // SetValues copies only scalar property values onto the tracked record. The
            // Departments collection is handled by the next two steps.
            Context.Entry(attachedModel).CurrentValues.SetValues(pObject);
            // Deletes every department row owned by this configuration, so the stored set is
            // replaced, not merged.
            Context.Departments.RemoveRange(Context.Departments.Where(items => items.BelongsToConfigurationID == attachedModel.ID).ToList());
            // Rebuilds each incoming department and points it at the tracked configuration, so
            // each one is inserted as a new row on save.
            attachedModel.Departments = departments.Select(department => new DepartmentDTO(department) { BelongsToConfiguration = attachedModel }).ToList();
            Context.SaveChanges();
            return attachedModel;
        }

        public List<ECRDepartmentConfigurationDTO> Update(List<ECRDepartmentConfigurationDTO> pObjects)
        {
            throw new NotImplementedException();
        }

        public void Delete(ECRDepartmentConfigurationDTO pObject)
        {
            // Removes the record found by ID and saves at once.
            Context.DepartmentConfigurationTemplate.Remove(GetByID(pObject.ID));
            Context.SaveChanges();
        }

        public bool Exists(ECRDepartmentConfigurationDTO pObject)
        {
            // IDs below 1 are treated as not stored and answered without a query.
            if (pObject.ID < 1)
                return false;

            ECRDepartmentConfigurationDTO model = GetByID(pObject.ID);

            return model != null;
        }

        public List<ECRDepartmentConfigurationDTO> GetAll()
        {
            List<ECRDepartmentConfigurationDTO> configs = Context.DepartmentConfigurationTemplate
                .Select(items => items)
                .ToList();
            for (int i = 0; i < configs.Count; ++i)
            {
                ECRDepartmentConfigurationDTO config = configs[i];
                // Fills Departments with a separate query per configuration, matching through
                // BelongsToConfiguration.ID.
                config.Departments = Context.Departments.Where(items => items.BelongsToConfiguration.ID == config.ID).ToList();

                // Any exception from the reloads is caught and ignored, so the loop carries on and
                // the list is still returned.
                try
                {
                    Context.Entry(config).Reload();
                    foreach(DepartmentDTO department in config.Departments)
                        Context.Entry(department).Reload();
                }
                catch(System.Exception) { 

                }
            }

            return configs;
        }

        #endregion
    }
}
