using System;
using AlraNix.DTO;
using ObmeTra.Service.ServiceContract;

namespace ObmeTra.Service
{
    public class JournalValidationService : AService, IJournalValidationService
    {
        #region IJournalValidationService Member
        public JournalDTO CheckProgressionInReceiptNumbers(JournalDTO pJournal)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
