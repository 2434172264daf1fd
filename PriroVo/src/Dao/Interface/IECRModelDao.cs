/*
 * ECR model DAO contract that adds model lookup for a given cash register.
 */
using AlraNix.DTO;

namespace PriroVo.Dao.Interface
{
    public interface IECRModelDao : IDao<ECRModelDTO>
    {
        ECRModelDTO LoadByCashregister(ElectronicCashRegisterDTO pCashRegister);
    }
}
