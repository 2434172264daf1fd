/*
 * Carries the settings of one export request: the output format, a receipt number range, a date
 * range, the filter type and the cash register to export.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using AlraNix.Enum;

namespace AlraNix.DTO
{
    public class ExportParamterDTO
    {
        public ExportFileFormat ExportFileFormat { get; set; }
        public int ReceiptNumberFrom { get; set; }
        public int ReceiptNumberTo { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public FilterType FilterType { get; set; }
        public ElectronicCashRegisterDTO CashRegisterToExport { get; set;}
    }
}
