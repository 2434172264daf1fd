/*
 * Public contract for cash register records: store and list ElectronicCashRegisterDTO values, load
 * one from a directory, attach its journals, check existence and look one up by serial.
 */
using System.Collections.Generic;
using AlraNix.DTO;

namespace ObmeTra.Service.ServiceContract 
{
  public interface ICashRegisterService {
   #region methods

   ElectronicCashRegisterDTO Store(ElectronicCashRegisterDTO pDTO);

   List<ElectronicCashRegisterDTO> GetAll();

   ElectronicCashRegisterDTO LoadFromDirectory(string pDir);

   ElectronicCashRegisterDTO LoadJournals(ElectronicCashRegisterDTO pCashRegister);

   bool CashRegisterExists(ElectronicCashRegisterDTO pCashRegister);

   ElectronicCashRegisterDTO GetBySerial(string pSerial);

     #endregion methods
  }
}
