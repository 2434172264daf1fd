/*
 * Internal journal record contract: build a record from data fields, filter a record list, look up
 * fields by name and read a tax rate.
 */
using System.Collections.Generic;
using AlraNix.DTO;

namespace ObmeTra.Service.ServiceContract
{
  internal interface IJournalRecordService {
   #region methods

   /// <summary>
   /// The parameter order here is pP2 then pP1, the reverse of ICategorieService.Resolve.
   /// </summary>
   JournalRecordDTO CreateRecord(List<string> pDataFields, string pP2, string pP1);

   List<JournalRecordDTO> FilterUnknownCategories(List<JournalRecordDTO> pRecords);

   JournalRecordFieldDTO GetFieldByFieldName(JournalRecordDTO pRecord, string pName);

   List<JournalRecordFieldDTO> GetFieldsByFieldName(JournalRecordDTO pRecord, string pName);

   double GetTaxRate(JournalRecordDTO pRecord);

     #endregion methods
  }
}
