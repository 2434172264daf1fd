/*
 * One electronic journal of a register. The receipts are read from the journal file on
 * LoadJournal; Receipts holds the ones shown, which FilterByCategory narrows to a category
 * (an empty CategoryVM, without DTO, shows all again).
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using AlraNix.DTO;
using WelnoRo.DataAccess;

namespace WelnoRo.ViewModel.Common
{
    public class JournalVM : AVM<JournalDTO>
    {
        #region Static
        public static readonly DependencyProperty ReceiptsProperty = DependencyProperty.Register("Receipts", typeof(ObservableCollection<ReceiptVM>), typeof(JournalVM), new UIPropertyMetadata(null));

        public static readonly DependencyProperty FileInfoProperty = DependencyProperty.Register("FileInfo", typeof(FileInfo), typeof(JournalVM), new UIPropertyMetadata(null));
        #endregion

        #region Fields
        private CategoryVM mFilter;
        #endregion

        #region Constructor
        public JournalVM()
        {
        }

        public JournalVM(JournalDTO pJournal, ElectronicCashRegisterVM pOwner) : this()
        {
            DataTransferObject = pJournal;
            Owner = pOwner;
            FileInfo = pJournal.FileInfo;
            if (pJournal.Receipts != null && pJournal.Receipts.Count > 0)
            {
                ShowReceipts(pJournal.Receipts);
            }
        }
        #endregion

        #region Properties
        public ElectronicCashRegisterVM Owner { get; private set; }

        /// <summary>
        /// The receipts shown; null until the journal is loaded.
        /// </summary>
        public ObservableCollection<ReceiptVM> Receipts
        {
            get { return (ObservableCollection<ReceiptVM>)GetValue(ReceiptsProperty); }
            set { SetValue(ReceiptsProperty, value); }
        }

        public FileInfo FileInfo
        {
            get { return (FileInfo)GetValue(FileInfoProperty); }
            set { SetValue(FileInfoProperty, value); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reads the journal file through DataFacade.LoadJournal; with pApplyFilter the category
        /// chosen before is applied again to the new receipts.
        /// </summary>
        public void LoadJournal(bool pApplyFilter)
        {
            // Only the receipts are taken over: the stored journal (its ID) stays the wrapped DTO.
            DataTransferObject.Receipts = DataFacade.Instance.LoadJournal(DataTransferObject).Receipts;
            if (pApplyFilter && mFilter != null)
            {
                FilterByCategory(mFilter);
                return;
            }
            ShowReceipts(DataTransferObject.Receipts);
        }

        public void FilterByCategory(CategoryVM pCategory)
        {
            mFilter = pCategory;
            if (DataTransferObject == null || DataTransferObject.Receipts == null)
                return;
            if (pCategory == null || pCategory.DataTransferObject == null)
            {
                ShowReceipts(DataTransferObject.Receipts);
                return;
            }
            ShowReceipts(DataFacade.Instance.FilterReceiptsByCategory(pCategory.DataTransferObject, DataTransferObject.Receipts));
        }

        private void ShowReceipts(IEnumerable<ReceiptDTO> pReceipts)
        {
            Receipts = new ObservableCollection<ReceiptVM>((pReceipts ?? Enumerable.Empty<ReceiptDTO>()).Select(r => new ReceiptVM(r)));
        }

        public override string ToString()
        {
            return FileInfo != null ? FileInfo.Name : "";
        }
        #endregion
    }
}
