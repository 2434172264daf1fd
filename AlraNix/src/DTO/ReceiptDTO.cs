/*
 * Groups the journal records of one receipt with its category, time stamp, receipt and register
 * numbers, clerk, and the journal it belongs to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AlraNix.DTO
{
    public class ReceiptDTO
    {
        public CategorieDTO Categorie { get; set; }
        public DateTime DateTime { get; set; }
        public long ReceiptNumber { get; set; }
        public long ECRNumber { get; set; }
        public long ClerkID { get; set; }
        public string ClerkName { get; set; }
        public JournalDTO BelongsToJournal { get; set; }
        public List<JournalRecordDTO> Records { get; set; }

        #region  overrides
        /// <summary>
        /// Reads Categorie.Name, so Categorie must be set; a null Categorie throws
        /// NullReferenceException.
        /// </summary>
        public override string ToString()
        {
            return Categorie.Name + " " + DateTime;
        }
        #endregion
    }
}
