/*
 * Data access for ECR clerk configurations; all members come from IDao.
 */
using AlraNix.DTO;

namespace PriroVo.Dao.Interface
{
    public interface IECRClerkConfigurationDao : IDao<ECRClerkConfigurationDTO>
    {
    }
}
