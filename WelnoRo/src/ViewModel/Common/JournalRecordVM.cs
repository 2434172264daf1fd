/*
 * One record (line) of a receipt: the caption of its category and its typed fields.
 */
using System.Collections.ObjectModel;
using AlraNix.DTO;

namespace WelnoRo.ViewModel.Common
{
    /// <summary>
    /// A read-only record view: values are taken once in the constructor and nothing is written
    /// back to the DTO.
    /// </summary>
    public class JournalRecordVM : AVM<JournalRecordDTO>
    {
        #region Constructor
        public JournalRecordVM(JournalRecordDTO pRecord)
        {
            DataTransferObject = pRecord;
            // A record without category gets an empty caption rather than null.
            CategoryCaption = pRecord.Categorie != null ? LanguageManager.LanguageManager.GetCaptionFromCategory(pRecord.Categorie) : "";
            Fields = new ObservableCollection<JournalRecordFieldVM>();
            // Without typed fields, Fields stays an empty collection; each field view model
            // receives this record as its second argument.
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
        public string CategoryCaption { get; private set; }

        public ObservableCollection<JournalRecordFieldVM> Fields { get; private set; }
        #endregion
    }
}
