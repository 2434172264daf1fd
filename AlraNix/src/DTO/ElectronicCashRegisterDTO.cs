using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AlraNix.DTO
{
    [Table("CashRegister")]
    public class ElectronicCashRegisterDTO
    {
        #region  properties
        [Key]
        public long ID { get; set; }
        public string Name { get; set; }
        public string Serial { get; set; }
        public string Description { get; set; }
        [ForeignKey("ECRModelKey")]
        public ECRModelDTO Model { get; set; }
        public long ECRModelKey { get; set; }
        public List<JournalDTO> Journals { get; set; }
        public string FilesystemPath { get; set; }
        [NotMapped]
        public ECRConfigurationDTO Configuration { get; set; }
        public double SoftwareVersion { get; set; }
        public int ECRNumber { get; set; }
        public string TaxID { get; set; }
        public int SDCardNumber { get; set; }
        public string Checksum { get; set; }
        #endregion

        #region  overrides
        public override string ToString()
        {
            return Name + " (" + Serial + ")";
        }
        #endregion
    }
}
