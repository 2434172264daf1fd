/*
 * Records one export run with its register, the export date and the produced files; the parameters
 * used are marked NotMapped, so they are kept in memory only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;

namespace AlraNix.DTO
{
    public class ExportResultDTO
    {
        [Key]
        public long ID { get; set; }
        public ElectronicCashRegisterDTO BelongsToRegister { get; set; }
        public DateTime ExportDate { get; set; }
        [NotMapped]
        public ExportParamterDTO Parameter { get; set; }
        public List<FileInfo> ExportFiles { get; set; }
    }
}
