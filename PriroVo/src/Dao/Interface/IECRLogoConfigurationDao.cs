/*
 * Data access for ECR logo configurations; all members come from IDao.
 */
using AlraNix.DTO;

namespace PriroVo.Dao.Interface
{
    public interface IECRLogoConfigurationDao : IDao<ECRLogoConfigurationDTO>
    {
    }
}
