using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;

namespace AlraNix.DTO
{
    [Table("Journal")]
    public class JournalDTO
    {
        #region  properties
        [Key]
        public long ID { get; set; }
        public string Filename { get; set; }
        public ElectronicCashRegisterDTO BelongsToECR { get; set; }

        /// <summary>
        /// the journal file, derived from Filename (journals are re-read from their files)
        /// </summary>
        [NotMapped]
        public FileInfo FileInfo
        {
            get { return string.IsNullOrEmpty(Filename) ? null : new FileInfo(Filename); }
            set { Filename = (value != null) ? value.FullName : null; }
        }
        [NotMapped]
        public List<ReceiptDTO> Receipts { get; set; }
        [NotMapped]
        public ReceiptNumberProgressionDTO ZNumberProgression { get; set; }
        [NotMapped]
        public ReceiptNumberProgressionDTO ReceiptNumberProgression { get; set; }
        #endregion

        #region  overrides
        public override string ToString()
        {
            return Filename;
        }
        #endregion
    }
}
