/*
 * Places one data field description at a numbered position; DatafieldDescriptionID is the foreign
 * key behind the DatafieldDescription navigation property.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AlraNix.DTO
{
    public class DatafieldDescriptionOrderDTO
    {
        [Key]
        public long OrderID { get; set; }
        public int Position { get; set; }
        [ForeignKey("DatafieldDescription")]
        public long DatafieldDescriptionID { get; set; }
        public DatafieldDescriptionDTO DatafieldDescription { get; set; }
    }
}
