/*
 * One record (line) of a receipt: its category and its typed fields.
 */
using System.Collections.ObjectModel;
using AlraNix.DTO;

namespace WelnoRo.ViewModel.Common
{
    public class JournalRecordVM : AVM<JournalRecordDTO>
    {
        #region Constructor
        public JournalRecordVM(JournalRecordDTO pRecord)
        {
            DataTransferObject = pRecord;
            Category = pRecord.Categorie != null ? new CategoryVM(pRecord.Categorie) : new CategoryVM();
            Fields = new ObservableCollection<JournalRecordFieldVM>();
            if (pRecord.TypedFields != null)
            {
                foreach (JournalRecordFieldDTO field in pRecord.TypedFields)
                {
                    Fields.Add(new JournalRecordFieldVM(field, this));
                }
            }
        }
        #endregion

        #region Properties
        public CategoryVM Category { get; private set; }

        public ObservableCollection<JournalRecordFieldVM> Fields { get; private set; }
        #endregion
    }
}
