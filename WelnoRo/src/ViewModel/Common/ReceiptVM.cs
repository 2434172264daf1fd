/*
 * One receipt of a journal, as the ReceiptView shows it: number, date, clerk, category caption
 * and its records.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using AlraNix.DTO;

namespace WelnoRo.ViewModel.Common
{
    /// <summary>
    /// Every value is copied once in the constructor, so later changes to the ReceiptDTO do not
    /// show here.
    /// </summary>
    public class ReceiptVM : AVM<ReceiptDTO>
    {
        #region Constructor
        /// <summary>
        /// pReceipt must not be null.
        /// </summary>
        public ReceiptVM(ReceiptDTO pReceipt)
        {
            DataTransferObject = pReceipt;
            ReceiptNumber = pReceipt.ReceiptNumber;
            DateTime = pReceipt.DateTime;
            ClerkName = pReceipt.ClerkName;
            // A receipt without category shows an empty caption.
            CategoryCaption = pReceipt.Categorie != null ? LanguageManager.LanguageManager.GetCaptionFromCategory(pReceipt.Categorie) : "";
            // A null record list gives an empty Records collection; each record becomes its own
            // JournalRecordVM, in the DTO's order.
            Records = new ObservableCollection<JournalRecordVM>((pReceipt.Records ?? Enumerable.Empty<JournalRecordDTO>()).Select(r => new JournalRecordVM(r)));
        }
        #endregion

        #region Properties
        public long ReceiptNumber { get; private set; }

        public DateTime DateTime { get; private set; }

        public string ClerkName { get; private set; }

        public string CategoryCaption { get; private set; }

        public ObservableCollection<JournalRecordVM> Records { get; private set; }
        #endregion
    }
}
