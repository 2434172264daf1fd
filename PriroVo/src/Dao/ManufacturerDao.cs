/*
 * Adds and reads manufacturer rows. Both Create overloads, GetByName, GetByID, Exists and GetAll
 * work, and every other IDao member throws NotSupportedException, so existing manufacturers cannot
 * be changed or removed through this class.
 */
using PriroVo.Dao.Interface;
namespace PriroVo.Dao
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using AlraNix.DTO;

    /// <summary>
    /// Callers that reach CreateUpdate, Get, Update or Delete get NotSupportedException, not a
    /// database error.
    /// </summary>
    internal class ManufacturerDao : ADao, IManufacturerDao
    {
        #region IDao<ManufacturerDTO> implementation

        public ManufacturerDTO Create(ManufacturerDTO pObject)
        {
            // Adds pObject itself and saves at once; the same tracked instance is returned.
            var tmp = this.Context.Manufacturer.Add(pObject);
            this.Context.SaveChanges();
            return tmp;
        }

        public List<ManufacturerDTO> Create(List<ManufacturerDTO> pObjects)
        {
            // Items are saved one after the other, so a failure keeps the items before it.
            return pObjects.Select(Create).ToList();
        }

        public ManufacturerDTO CreateUpdate(ManufacturerDTO pObject)
        {
            throw new NotSupportedException();
        }

        public List<ManufacturerDTO> CreateUpdate(List<ManufacturerDTO> pObjects)
        {
            throw new NotSupportedException();
        }

        public ManufacturerDTO Get(ManufacturerDTO pObject)
        {
            throw new NotSupportedException();
        }

        public ManufacturerDTO GetByName(string pName)
        {
            // Returns the first manufacturer whose name matches exactly, or null.
            return this.Context.Manufacturer.Where(item => item.Name == pName).FirstOrDefault();
        }

        /// <summary>
        /// Load a Object by it's id.
        /// </summary>
        /// <param name="pID"></param>
        /// <returns>loaded Object</returns>
        public ManufacturerDTO GetByID(long pID)
        {
            // Returns null when no row has this ID.
            return this.Context.Manufacturer.Where(item => item.ID == pID).FirstOrDefault();
        }

        public ManufacturerDTO Update(ManufacturerDTO pObject)
        {
            throw new NotSupportedException();
        }

        public List<ManufacturerDTO> Update(List<ManufacturerDTO> pObjects)
        {
            throw new NotSupportedException();
        }

        public void Delete(ManufacturerDTO pObject)
        {
            throw new NotSupportedException();
        }

        public bool Exists(ManufacturerDTO pObject)
        {
            // There is no shortcut for IDs below 1, so an ID of 0 is looked up like any other.
            return this.Context.Manufacturer.Any(item => item.ID == pObject.ID);
        }

        public List<ManufacturerDTO> GetAll()
        {
            return this.Context.Manufacturer.ToList();
        }

        #endregion
    }
}
