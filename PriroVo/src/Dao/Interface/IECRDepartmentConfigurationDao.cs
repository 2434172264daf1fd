/*
 * Data access for ECR department configurations; all members come from IDao.
 */
using AlraNix.DTO;

namespace PriroVo.Dao.Interface
{
    public interface IECRDepartmentConfigurationDao : IDao<ECRDepartmentConfigurationDTO>
    {
    }
}
