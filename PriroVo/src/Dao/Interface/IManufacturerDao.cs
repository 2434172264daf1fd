/*
 * Data access for manufacturers; all members come from IDao.
 */
using AlraNix.DTO;

namespace PriroVo.Dao.Interface
{
    public interface IManufacturerDao : IDao<ManufacturerDTO>
    {
    }
}
