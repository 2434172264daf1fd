/*
 * Data access for ECR configuration templates; all members come from IDao.
 */
using AlraNix.DTO;

namespace PriroVo.Dao.Interface
{
    public interface IConfigurationDao : IDao<ECRConfigurationDTO>
    {
    }
}
