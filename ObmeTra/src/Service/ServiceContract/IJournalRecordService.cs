using System.Collections.Generic;
using AlraNix.DTO;

namespace ObmeTra.Service.ServiceContract
{
  internal interface IJournalRecordService {
   #region methods

   JournalRecordDTO CreateRecord(List<string> pDataFields, string p2, string p1);

   List<JournalRecordDTO> FilterUnknownCategories(List<JournalRecordDTO> pRecords);

   JournalRecordFieldDTO GetFieldByFieldName(JournalRecordDTO pRecord, string pName);

   List<JournalRecordFieldDTO> GetFieldsByFieldName(JournalRecordDTO pRecord, string pName);

   double GetTaxRate(JournalRecordDTO pRecord);

     #endregion methods
  }
}
