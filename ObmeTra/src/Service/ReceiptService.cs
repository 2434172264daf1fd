/*
 * Reads values out of receipts, whose journal records are grouped by category name, to answer tax,
 * payment, discount and report-type questions. Most public methods first ask IsFinancialZReport
 * whether the receipt is a financial Z1 or GT Z2 report. Z reports from the ECR-120 model are
 * scanned by label text; other receipts are read through named fields of their tax and payment
 * records. Many calls go through ServiceFactory.Instance rather than this, so they reach the
 * shared ReceiptService, JournalRecordService and TaxService. Lookups that find nothing mostly
 * return 0 or null, while an unhandled ECR model, a missing TaxID and an unset category throw.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ObmeTra.Service.ServiceContract;
using AlraNix.DTO;
using AlraNix.Enum;
using AlraNix.Helper;

namespace ObmeTra.Service
{
    public class ReceiptService : AService, IReceiptService
    {
        /// <summary>
        /// Matches the category name exactly and case-sensitively, and keeps the receipts' record
        /// order. It returns an empty list, never null, when nothing matches.
        /// </summary>
        private List<JournalRecordDTO> GetRecordsByCategoryName(ReceiptDTO pReceiptDTO, string pName)
        {
            var items = new List<JournalRecordDTO>();
            foreach (var jr in pReceiptDTO.Records)
            {
                if (jr.Categorie.Name == pName)
                {
                    items.Add(jr);
                }
            }
            return items;
        }


        /// <summary>
        /// For a Z report the amount is read from label text rather than typed fields. TaxService
        /// maps the rate to a tax number for the journal and date, and the value that follows the
        /// label built from that number is parsed.
        /// </summary>
        private double GetGrossAmountByTaxRateOfZReport(ReceiptDTO pReceipt, double pTaxRate)
        {
            // Only the ECR-120 layout is handled; any other model name throws
            // NotImplementedException.
            if (pReceipt.BelongsToJournal.BelongsToECR.Model.Name == "ECR-120")
            {
                int taxNr = ServiceFactory.Instance.TaxService.GetTaxIDByTaxRate(pReceipt.BelongsToJournal, pReceipt.DateTime, pTaxRate);

                //VERST.m.ST1 -> Steuer 1
                var valueStr = ServiceFactory.Instance.ReceiptService.GetNextValueAfterValue(pReceipt, "VERST.m.ST" + taxNr);

                // A label missing from every record yields 0 rather than an error.
                if (valueStr == null)
                {
                    return 0;
                }
                // The text is parsed with the invariant culture, so it must use a dot as decimal
                // separator; for example "19.50" gives 19.5.
                return Double.Parse(valueStr, CultureInfo.InvariantCulture);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        private double GetGrossAmountByTaxRateOfRegistrationReceipt(ReceiptDTO pReceipt, double pTaxRate)
        {
            List<JournalRecordDTO> taxRecords = ServiceFactory.Instance.ReceiptService.GetTaxRecords(pReceipt);
            foreach (JournalRecordDTO jr in taxRecords)
            {
                double taxRateActual = ServiceFactory.Instance.JournalRecordService.GetTaxRate(jr);
                // Rates match within 0.01, so a computed rate of 18.999 still matches a request of
                // 19. The first matching tax record wins.
                if (Math.Abs(taxRateActual - pTaxRate) <= 0.01)
                {
                    JournalRecordFieldDTO field = ServiceFactory.Instance.JournalRecordService.GetFieldByFieldName(jr, "GrossAmount");
                    // Any % sign is removed so that only the number reaches
                    // ConvertHelper.StringToDouble.
                    String strGrossAmount = field.Value.ToString().Replace("%", "");
                    double grossAmount = ConvertHelper.StringToDouble(strGrossAmount);
                    return grossAmount;
                }
            }
            return 0;
        }

        /// <summary>
        /// Dispatches on receipt kind. Either path returns 0 when no tax at the requested rate is
        /// found.
        /// </summary>
        public double GetGrossAmountByTaxRate(ReceiptDTO pReceipt, double pTaxRate)
        {
            if (IsFinancialZReport(pReceipt))
            {
                return GetGrossAmountByTaxRateOfZReport(pReceipt, pTaxRate);
            }
            return GetGrossAmountByTaxRateOfRegistrationReceipt(pReceipt, pTaxRate);
        }

        public int GetTaxIDByTaxRate(ReceiptDTO pReceipt, double pTaxRate)
        {
            if (pReceipt == null)
            {
                throw new ArgumentNullException("pReceipt");
            }

            // The rate is derived as TaxAmount / NetAmount * 100 and accepted strictly inside
            // ±0.3. For example, net 10.00 and tax 1.90 give 19.0, which lies in (18.7, 19.3) for
            // a request of 19. The wider band covers rounded amounts: net 0.84 and tax 0.16 give
            // about 19.05.
            const double tolarance = 0.3;
            double taxRateLowerEnd = pTaxRate - tolarance;
            double taxRateHigherEnd = pTaxRate + tolarance;
            IEnumerable<JournalRecordDTO> taxRecords = ServiceFactory.Instance.ReceiptService.GetTaxRecords(pReceipt);
            foreach (JournalRecordDTO jr in taxRecords)
            {
                JournalRecordFieldDTO netAmountField = ServiceFactory.Instance.JournalRecordService.GetFieldByFieldName(jr, "NetAmount");
                String netAmountStr = netAmountField.Value.ToString();
                JournalRecordFieldDTO taxAmountField = ServiceFactory.Instance.JournalRecordService.GetFieldByFieldName(jr, "TaxAmount");
                String taxAmountStr = taxAmountField.Value.ToString();
                double netAmount = ConvertHelper.StringToDouble(netAmountStr);
                double taxAmount = ConvertHelper.StringToDouble(taxAmountStr);
                double taxRate = (taxAmount / netAmount) * 100;
                if (taxRate < taxRateHigherEnd && taxRate > taxRateLowerEnd)
                {
                    JournalRecordFieldDTO taxIdField = ServiceFactory.Instance.JournalRecordService.GetFieldByFieldName(jr, "TaxID");
                    String taxIdStr = taxIdField.Value.ToString();
                    int taxId = ConvertHelper.StringToDecimal(taxIdStr);
                    return taxId;
                }
            }
            // 0 means no tax record fell inside the band.
            return 0;
        }

        public List<JournalRecordDTO> GetTaxRecords(ReceiptDTO pReceipt)
        {
            return ServiceFactory.Instance.ReceiptService.GetRecordsByCategoryName(pReceipt, "Tax");
        }

        public JournalRecordDTO GetTaxRecordByTaxID(ReceiptDTO pReceipt, int pTaxID)
        {
            IEnumerable<JournalRecordDTO> taxRecords = GetTaxRecords(pReceipt);
            foreach (JournalRecordDTO jr in taxRecords)
            {
                foreach (JournalRecordFieldDTO jrField in jr.TypedFields)
                {
                    // Only a field named TaxID is parsed, with int.Parse. The first record whose
                    // TaxID equals pTaxID is returned.
                    if (jrField.Name == "TaxID" && int.Parse(jrField.Value.ToString()) == pTaxID)
                    {
                        return jr;
                    }
                }
            }
            // Unlike the other lookups, a missing tax ID throws instead of returning a default.
            throw new Exception("TaxRecord with TaxID " + pTaxID + " not found in receipt");
        }

        /// <summary>
        /// pTaxRate is an int here, so fractional rates cannot be requested. It is widened to
        /// double for TaxService and for the comparison with record rates.
        /// </summary>
        public double GetTaxAmountByTaxRate(ReceiptDTO pReceipt, int pTaxRate)
        {
            if (IsFinancialZReport(pReceipt))
            {
                int taxNr = ServiceFactory.Instance.TaxService.GetTaxIDByTaxRate(pReceipt.BelongsToJournal, pReceipt.DateTime, pTaxRate);
                // A tax number of 0 is treated as no matching tax and returns 0 without scanning
                // the text.
                if (taxNr == 0)
                {
                    return 0.00;
                }

                string valueIdentifier = "MWST Satz" + taxNr;
                string valueStr = GetNextValueAfterValue(pReceipt, valueIdentifier);

                if (valueStr == null)
                {
                    return 0.00;
                }
                return Double.Parse(valueStr, CultureInfo.InvariantCulture);
            }

            // Other receipts use the same 0.01 rate match as the registration-receipt gross
            // lookup, but read the TaxAmount field.
            List<JournalRecordDTO> taxRecords = ServiceFactory.Instance.ReceiptService.GetTaxRecords(pReceipt);
            foreach (JournalRecordDTO jr in taxRecords)
            {
                double taxRateActual = ServiceFactory.Instance.JournalRecordService.GetTaxRate(jr);
                if (Math.Abs(taxRateActual - pTaxRate) <= 0.01)
                {
                    JournalRecordFieldDTO field = ServiceFactory.Instance.JournalRecordService.GetFieldByFieldName(jr, "TaxAmount");
                    double taxAmount = ConvertHelper.StringToDouble(field.Value.ToString());
                    return taxAmount;
                }
            }
            return 0.00;
        }

        /// <summary>
        /// This is the same exact-name filter as GetRecordsByCategoryName, using the category
        /// "Payment".
        /// </summary>
        public List<JournalRecordDTO> GetPaymentRecords(ReceiptDTO pReceipt)
        {
            var items = new List<JournalRecordDTO>();
            foreach (JournalRecordDTO jr in pReceipt.Records)
            {
                if (jr.Categorie.Name == "Payment")
                {
                    items.Add(jr);
                }
            }
            return items;
        }

        /// <summary>
        /// Both checks lower-case the category name, so "Financial Z1" and "FINANCIAL Z1" both
        /// count. The receipt's category and its name must be set.
        /// </summary>
        public bool IsFinancialZReport(ReceiptDTO pReceiptDTO)
        {
            return IsFinancialZ1Report(pReceiptDTO) || IsFinancialZ2Report(pReceiptDTO);
        }

        public bool IsFinancialZ1Report(ReceiptDTO pReceipt)
        {
            return pReceipt.Categorie.Name.ToLower() == "financial z1";
        }

        public bool IsFinancialZ2Report(ReceiptDTO pReceipt)
        {
            return pReceipt.Categorie.Name.ToLower() == "financial gt z2";
        }

        /// <summary>
        /// Positions are 1-based and receipts before pFromPosition are skipped. With [sale, Z1,
        /// sale, Z1] and pFromPosition 3, a Z1 search returns 4. 0 means none was found, and report
        /// types other than Z1 and Z2 never match.
        /// </summary>
        public int FindPositionOfNextReport(IEnumerable<ReceiptDTO> pReceipts, int pFromPosition, ReportType pReportType)
        {
            int position = 0;
            foreach (ReceiptDTO r in pReceipts)
            {
                position++;
                if (position >= pFromPosition)
                {
                    if (pReportType == ReportType.Z1 && ServiceFactory.Instance.ReceiptService.IsFinancialZ1Report(r))
                    {
                        return position;
                    }
                    if (pReportType == ReportType.Z2 && ServiceFactory.Instance.ReceiptService.IsFinancialZ2Report(r))
                    {
                        return position;
                    }
                }
            }
            return 0;
        }


        public double GetDiscount(ReceiptDTO pReceiptDTO)
        {
            if (ServiceFactory.Instance.ReceiptService.IsFinancialZReport(pReceiptDTO))
            {
                return GetDiscountFromZReport(pReceiptDTO);
            }
            return GetDiscountFromNormalReceipt(pReceiptDTO);
        }

        /// <summary>
        /// For ECR-120, each record's field at index 0 is compared case-insensitively with both
        /// search words. On a match, the field at index 1 is converted and added, and the sum of
        /// all matches is returned.
        /// </summary>
        private double GetDiscountFromZReport(ReceiptDTO pReceiptDTO)
        {
            double result = 0.0;

            if (pReceiptDTO.BelongsToJournal.BelongsToECR.Model.Name == "ECR-120")
            {
                var searches = new List<String>();
                searches.Add("TL-Coupon");
                searches.Add("TL-RABATT");

                foreach (JournalRecordDTO jr in pReceiptDTO.Records)
                {
                    foreach (string searchWord in searches)
                    {
                        var jrField0 = ServiceFactory.Instance.JournalRecordService.GetFieldByIndex(jr, 0); //Artikelbezeichnung
                        if (jrField0.Value.ToString().ToLower() == searchWord.ToLower())
                        {
                            var jrField1 = ServiceFactory.Instance.JournalRecordService.GetFieldByIndex(jr, 1);
                            double discount = ConvertHelper.StringToDouble(jrField1.Value.ToString());
                            result += discount;
                        }
                    }
                }
            }
            else
            {
                throw new NotImplementedException();
            }

            return result;
        }

        private double GetDiscountFromNormalReceipt(ReceiptDTO pReceipt)
        {
            double totalDiscount = 0.00;

            foreach (JournalRecordDTO jr in pReceipt.Records)
            {
                // Any category name containing "Item Discount" counts. Every field named Amount in
                // such a record is added, with dots turned into commas before conversion.
                if (jr.Categorie.Name.Contains("Item Discount"))
                {
                    foreach (JournalRecordFieldDTO jrFieldDTO in jr.TypedFields)
                    {
                        if (jrFieldDTO.Name == "Amount")
                        {
                            totalDiscount += ConvertHelper.StringToDouble(jrFieldDTO.Value.ToString().Replace(".", ","));
                        }
                    }
                }
            }
            return totalDiscount;
        }

        public bool FullVoidRecordExist(ReceiptDTO pReceipt)
        {
            return RecordCategoryExist("Full Void", pReceipt);
        }

        /// <summary>
        /// Compares category names exactly and stops at the first match.
        /// </summary>
        public bool RecordCategoryExist(string pCategoryName, ReceiptDTO pReceipt)
        {
            foreach (JournalRecordDTO jr in pReceipt.Records)
            {
                if (jr.Categorie.Name == pCategoryName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Takes the Counter field of the first record that has one and stores the StringToDecimal
        /// result as an int. The method returns 0 when no record has that field.
        /// </summary>
        public int GetZReportNumber(ReceiptDTO pReceiptDTO)
        {
            foreach (JournalRecordDTO jr in pReceiptDTO.Records)
            {
                JournalRecordFieldDTO field = ServiceFactory.Instance.JournalRecordService.GetFieldByFieldName(jr, "Counter");
                if (field != null)
                {
                    int number = ConvertHelper.StringToDecimal(field.Value.ToString());
                    return number;
                }
            }
            return 0;
        }

        /// <summary>
        /// Finds the first record with a field matching pValueName via GetFieldByValue, then
        /// returns the field at pIndex of that same record. This is a fixed position, not the field
        /// after the match. With the default 1, a record ["MWST Satz1", "3.80"] gives "3.80". The
        /// field value must be a string for the cast, and null means no record held the label.
        /// </summary>
        public string GetNextValueAfterValue(ReceiptDTO pReceiptDTO, string pValueName, int pIndex = 1)
        {
            foreach (JournalRecordDTO jr in pReceiptDTO.Records)
            {
                JournalRecordFieldDTO field = ServiceFactory.Instance.JournalRecordService.GetFieldByValue(jr, pValueName);
                if (field != null)
                {
                    field = ServiceFactory.Instance.JournalRecordService.GetFieldByIndex(jr, pIndex);
                    String valueAfter = (string) field.Value;
                    return valueAfter;
                }
            }
            return null;
        }

        public bool IsPayoutOrPayinReceipt(ReceiptDTO pReceiptDTO)
        {
            if (pReceiptDTO.Categorie == null)
            {
                throw new ArgumentException("Categorie has to be set");
            }

            var name = pReceiptDTO.Categorie.Name;
            if (name == null)
            {
                throw new ArgumentException("name of categorie has to be set");
            }
            // Both "R/A" and "payout receipt" count, compared exactly. A missing category or name
            // throws ArgumentException rather than returning false.
            return name == "R/A" || name == "payout receipt";
        }

        public double GetPaymentAmount(ReceiptDTO pRecipt)
        {
            List<JournalRecordDTO> payments = ServiceFactory.Instance.ReceiptService.GetPaymentRecords(pRecipt);
            if (payments.Count == 0)
            {
                return 0.00; //a receipt without payment record has no amount
            }
            // Only the first payment record is read, so any further payment records on the receipt
            // are not added.
            JournalRecordDTO firstPaymentRecord = payments[0];
            JournalRecordFieldDTO field = ServiceFactory.Instance.JournalRecordService.GetFieldByFieldName(firstPaymentRecord, "PaymentAmount");
            if (field == null)
            {
                return 0.00; //VOID Receipts does not have a amount!
            }
            // The field value must already be a boxed double, because the unboxing cast does no
            // string conversion.
            return (double) field.Value;
        }

        public bool IsPayoutReceipt(ReceiptDTO pReceiptDTO)
        {
            //payin receipts have an own Z-counter and should not be taken into account here
            if (pReceiptDTO.Categorie == null)
            {
                throw new ArgumentException("Categorie has to be set");
            }

            var name = pReceiptDTO.Categorie.Name;
            if (name == null)
            {
                throw new ArgumentException("name of categorie has to be set");
            }
            // Only "payout receipt" matches here, whereas IsPayoutOrPayinReceipt also accepts
            // "R/A".
            return name == "payout receipt";
        }
    }
}
