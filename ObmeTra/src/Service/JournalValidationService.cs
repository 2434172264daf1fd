using System;
using System.Collections.Generic;
using System.Linq;
using AlraNix.DTO;
using ObmeTra.Service.ServiceContract;

namespace ObmeTra.Service
{
    public class JournalValidationService : AService, IJournalValidationService
    {
        #region IJournalValidationService Member
        /// <summary>
        /// from, to and gaplessness of the receipt numbers and of the Z numbers (of the Financial Z1 reports) of the journal
        /// </summary>
        public JournalDTO CheckProgressionInReceiptNumbers(JournalDTO pJournal)
        {
            pJournal.ReceiptNumberProgression = GetProgression(pJournal.Receipts.Select(pReceipt => (int)pReceipt.ReceiptNumber));
            pJournal.ZNumberProgression = GetProgression(pJournal.Receipts
                .Where(ServiceFactory.Instance.ReceiptService.IsFinancialZ1Report)
                .Select(ServiceFactory.Instance.ReceiptService.GetZReportNumber));
            return pJournal;
        }
        #endregion

        #region private
        /// <summary>
        /// the numbers from the smallest to the largest, gapless when each follows the one before (0 - 0 when there are none)
        /// </summary>
        private static ReceiptNumberProgressionDTO GetProgression(IEnumerable<int> pNumbers)
        {
            List<int> numbers = pNumbers.OrderBy(pNumber => pNumber).ToList();
            var progression = new ReceiptNumberProgressionDTO { Progession = true };
            if (numbers.Count > 0)
            {
                progression.From = numbers.First();
                progression.To = numbers.Last();
                progression.Progession = numbers.Zip(numbers.Skip(1), (pBefore, pAfter) => pAfter - pBefore).All(pStep => pStep == 1);
            }
            return progression;
        }
        #endregion
    }
}
