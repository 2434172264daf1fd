/*
 * Cash register DAO contract that adds lookup by serial to IDao.
 */
using AlraNix.DTO;

namespace PriroVo.Dao.Interface
{
    public interface ICashRegisterDao : IDao<ElectronicCashRegisterDTO>
    {
        ElectronicCashRegisterDTO GetBySerial(string pSerial);
    }
}
