/*
 * Data access for data field descriptions; all members come from IDao.
 */
using AlraNix.DTO;

namespace PriroVo.Dao.Interface
{
    public interface IDatafieldDescriptionDao : IDao<DatafieldDescriptionDTO>
    {
    }
}
