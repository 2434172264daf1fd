using System.Collections.Generic;

namespace AlraNix.DTO
{
    public class JournalRecordDTO
    {
        #region  properties
        public long ID { get; set; }
        public string P1 { get; set; }
        public string P2 { get; set; }
        public List<string> PlainFields { get; set; }
        public List<JournalRecordFieldDTO> TypedFields { get; set; }
        public CategorieDTO Categorie { get; set; }
        public ReceiptDTO BelongsToReceipt { get; set; }
        #endregion

        #region  overrides
        public override string ToString()
        {
            return P1 + " " + P2 + " " + Categorie;
        }
        #endregion
    }
}
