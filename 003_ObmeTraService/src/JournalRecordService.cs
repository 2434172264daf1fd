using System;
using System.Collections.Generic;
using System.Linq;
using AlraNix.DTO;
using ObmeTra.Service.ServiceContract;

namespace ObmeTra.Service
{
    public class JournalRecordService : AService, IJournalRecordService
    {
        #region IJournalRecordService Member
        public JournalRecordDTO CreateRecord(List<string> pDataFields, string p2, string p1)
        {
            throw new NotImplementedException();
        }

        public List<JournalRecordDTO> FilterUnknownCategories(List<JournalRecordDTO> pRecords)
        {
            throw new NotImplementedException();
        }

        public JournalRecordFieldDTO GetFieldByFieldName(JournalRecordDTO pRecord, string pName)
        {
            throw new NotImplementedException();
        }

        public List<JournalRecordFieldDTO> GetFieldsByFieldName(JournalRecordDTO pRecord, string pName)
        {
            throw new NotImplementedException();
        }

        public double GetTaxRate(JournalRecordDTO pRecord)
        {
            throw new NotImplementedException();
        }
        #endregion

        public JournalRecordFieldDTO GetFieldByIndex(JournalRecordDTO pRecord, int pIndex)
        {
            throw new NotImplementedException();
        }

        public JournalRecordFieldDTO GetFieldByValue(JournalRecordDTO pRecord, string pValue)
        {
            throw new NotImplementedException();
        }
    }
}
