/*
 * Reads electronic cash register models through the shared Entity Framework context. Only GetByID
 * is implemented: it loads the model row and then attaches its manufacturer through the
 * manufacturer DAO from DaoFactory, using the stored foreign key. Every other member, including
 * LoadByCashregister, throws NotSupportedException.
 */
using PriroVo.Dao.Interface;
namespace PriroVo.Dao
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using AlraNix.DTO;

    internal class ECRModelDao : ADao, IECRModelDao
    {
        #region IDao<ECRModelDTO> implementation

        /// <summary>
        /// load a Object by ID.
        /// </summary>
        /// <param name="pID"></param>
        /// <returns></returns>
        public ECRModelDTO GetByID(long pID)
        {
            ECRModelDTO loadedObject = this.Context.Models.Where(item => item.ID == pID).FirstOrDefault();
            // The manufacturer is looked up only when the model exists, so an unknown ID returns
            // null without a second lookup.
            if (loadedObject != null)
            {
                // The manufacturer comes from a separate DAO call keyed by ManufacturerForeignKey,
                // rather than from the model query.
                loadedObject.BelongsToManufacturer = DaoFactory.Instance.ManufacturerDao.GetByID(loadedObject.ManufacturerForeignKey);
            }
            return loadedObject;
        }

        public ECRModelDTO Create(ECRModelDTO pObject) { throw new NotSupportedException(); }
        public List<ECRModelDTO> Create(List<ECRModelDTO> pObjects) { throw new NotSupportedException(); }
        public ECRModelDTO CreateUpdate(ECRModelDTO pObject) { throw new NotSupportedException(); }
        public List<ECRModelDTO> CreateUpdate(List<ECRModelDTO> pObjects) { throw new NotSupportedException(); }
        public ECRModelDTO Get(ECRModelDTO pObject) { throw new NotSupportedException(); }
        public ECRModelDTO GetByName(string pName) { throw new NotSupportedException(); }
        public ECRModelDTO Update(ECRModelDTO pObject) { throw new NotSupportedException(); }
        public List<ECRModelDTO> Update(List<ECRModelDTO> pObjects) { throw new NotSupportedException(); }
        public void Delete(ECRModelDTO pObject) { throw new NotSupportedException(); }
        public bool Exists(ECRModelDTO pObject) { throw new NotSupportedException(); }
        public List<ECRModelDTO> GetAll() { throw new NotSupportedException(); }

        #endregion

        public ECRModelDTO LoadByCashregister(ElectronicCashRegisterDTO pCashRegister) { throw new NotSupportedException(); }
    }
}
