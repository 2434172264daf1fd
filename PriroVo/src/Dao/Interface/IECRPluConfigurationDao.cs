/*
 * Data access for ECR PLU configurations; all members come from IDao.
 */
using AlraNix.DTO;

namespace PriroVo.Dao.Interface
{
    public interface IECRPluConfigurationDao : IDao<ECRPLUConfigurationDTO>
    {
    }
}
