/*
 * Maps between tax IDs 1 to 4 and tax rates for a journal at a given time. A rate is taken from
 * the journal's latest "taxrate setting" receipt dated before that time, which FilterService
 * finds. If that lookup fails for any reason, a fixed standard table is used instead.
 * GetTaxIDByTaxRate reverses the lookup by trying each ID in turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraNix.DTO;
using ObmeTra.Service.ServiceContract;

namespace ObmeTra.Service
{
    public class TaxService : AService, ITaxService
    {
        #region ITaxService Member
        public int GetTaxIDByTaxRate(JournalDTO pJournal, DateTime pDateTime, double pTaxRate)
        {
            // IDs 1 to 4 are tried in order, and the first within 0.1 of pTaxRate wins. Using the
            // standard table, 7.0 gives 19 for ID 1 (a difference of 12) and then 7 for ID 2, so 2
            // is returned. A rate of 0 always matches ID 3 before ID 4. The method returns 0 if
            // nothing matches.
            for (int t = 1; t < 5; t++)
            {
                double taxRate = this.GetTaxRateByTaxID(pJournal, t, pDateTime);
                if ( Math.Abs(taxRate - pTaxRate) < 0.1 )
                {
                    return t;
                }
            }
            return 0;
        }

        public double GetTaxRateByTaxID(JournalDTO pJournal, int pTaxID, DateTime pDateTime)
        {
            try
            {
                return this.GetTaxRateFromJournalConfigurationSettings(pJournal, pTaxID, pDateTime);
            }
            catch (Exception)
            {                
                // Any exception from the journal lookup lands here, including the one thrown when
                // no setting exists. An ID outside 1 to 4 then makes this fallback throw.
                return this.GetStandardTaxRateByTaxID(pTaxID);
            }
            
        }
        #endregion

        /// <summary>
        /// Tries to look up the tax rate of a specified tax id while looking at a journal.
        /// It looks in the journal for recordsfields containing configuration changes of the taxrate
        /// and assumes that the last change made is the current legal tax rate
        /// </summary>
        private double GetTaxRateFromJournalConfigurationSettings(JournalDTO pJournal, int pTaxID, DateTime pFromDate)
        {
            // If the "taxrate setting" category name does not resolve, the list is empty and the
            // method ends in the exception below.
            List<ReceiptDTO> taxRateReceipts = ServiceFactory.Instance.FilterService.FilterReceiptsByCategoryName("taxrate setting", pJournal.Receipts);

            if (taxRateReceipts != null)
            {
                // Newest first, so the first receipt dated strictly before pFromDate is the latest
                // earlier setting; a setting at exactly pFromDate is ignored.
                taxRateReceipts = (from items in taxRateReceipts orderby items.DateTime descending select items).ToList();
                // For example, pTaxID 2 looks for records in category "Tax Rate 2".
                String requiredTaxIDName = "Tax Rate " + pTaxID;
                foreach (ReceiptDTO rec in taxRateReceipts)
                {
                    if (rec.DateTime < pFromDate)
                    {
                        foreach (JournalRecordDTO record in rec.Records)
                        {
                            if (record.Categorie.Name == requiredTaxIDName)
                            {
                                // Only the first typed field's value is used. A matching record
                                // with no fields is passed over, and the search continues.
                                foreach (JournalRecordFieldDTO field in record.TypedFields)
                                {
                                    return AlraNix.Helper.ConvertHelper.StringToDouble(field.Value.ToString());
                                }
                            }
                        }
                    }

                }
            }

            throw new Exception("Taxrate has never changed");

        }

        public double GetStandardTaxRateByTaxID(int pTaxID)
        {
            // IDs 1 and 2 map to 19 and 7, and IDs 3 and 4 map to 0. Any other ID throws, so the
            // default branch is never reached.
            if (pTaxID < 1 || pTaxID > 4)
            {
                throw new ArgumentException("TaxID: " + pTaxID + " is not valid");
            }

            switch (pTaxID)
            {
                case 1:
                    return 19;
                case 2:
                    return 7;
                case 3:
                    return 0;
                case 4:
                    return 0;
                default:
                    return 0;
            }
        }
    }
}
