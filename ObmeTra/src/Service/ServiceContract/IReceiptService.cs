/*
 * Public contract that reads a receipt's gross and tax amounts and tax IDs per rate, as well as
 * its tax and payment records.
 */
using System;
using System.Collections.Generic;
using AlraNix.DTO;

namespace ObmeTra.Service.ServiceContract
{
  public interface IReceiptService {
   #region methods

   double GetGrossAmountByTaxRate(ReceiptDTO pReceipt, double pTaxRate);

   int GetTaxIDByTaxRate(ReceiptDTO pReceipt, double pTaxRate);

   List<JournalRecordDTO> GetTaxRecords(ReceiptDTO pReceipt);

   JournalRecordDTO GetTaxRecordByTaxID(ReceiptDTO pReceipt, Int32 pTaxID);

   /// <summary>
   /// Unlike GetGrossAmountByTaxRate, this method takes the rate as Int32 rather than double.
   /// </summary>
   double GetTaxAmountByTaxRate(ReceiptDTO pReceipt, Int32 pTaxRate);

   List<JournalRecordDTO> GetPaymentRecords(ReceiptDTO pReceipt);

     #endregion methods
  }
}
