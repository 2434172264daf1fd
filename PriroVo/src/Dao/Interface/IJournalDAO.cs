/*
 * Journal DAO contract that adds fetching all journals of a cash register.
 */
using System.Collections.Generic;
using AlraNix.DTO;

namespace PriroVo.Dao.Interface
{
    public interface IJournalDao : IDao<JournalDTO>
    {
        List<JournalDTO> GetByCashRegister(ElectronicCashRegisterDTO pRegister);
    }
}
