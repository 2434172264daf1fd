using PriroVo.Dao.Interface;
namespace PriroVo.Dao
{
    using System.Linq;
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
            if (loadedObject != null)
            {
                loadedObject.BelongsToManufacturer = DaoFactory.Instance.ManufacturerDao.GetByID(loadedObject.ManufacturerForeignKey);
            }
            return loadedObject;
        }

        #endregion
    }
}
