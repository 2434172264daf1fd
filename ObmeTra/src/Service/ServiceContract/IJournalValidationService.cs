/*
 * Internal contract that checks receipt number progression, taking and returning a JournalDTO.
 */
using AlraNix.DTO;

namespace ObmeTra.Service.ServiceContract 
{
  internal interface IJournalValidationService {
    JournalDTO CheckProgressionInReceiptNumbers(JournalDTO pJournal);
   }
}
