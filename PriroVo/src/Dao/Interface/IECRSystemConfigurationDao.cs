/*
 * Data access for ECR system configurations; all members come from IDao.
 */
using AlraNix.DTO;

namespace PriroVo.Dao.Interface
{
    public interface IECRSystemConfigurationDao : IDao<ECRSystemConfigurationDTO>
    {
    }
}
