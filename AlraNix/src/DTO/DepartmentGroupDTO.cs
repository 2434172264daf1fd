using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using AlraNix.Enum;

namespace AlraNix.DTO
{
    [Table("DepartmentGroup")]
    public class DepartmentGroupDTO
    {
        #region  properties
        [Key]
        public long ID { get; set; }
        public int GroupID { get; set; }
        public string Name { get; set; }
        public int OutputLocationAsInt { get; set; }
        [NotMapped]
        public OutputLocation OutputLocation
        {
            get { return (OutputLocation)OutputLocationAsInt; }
            set { OutputLocationAsInt = (int)value; }
        }
        #endregion
    }
}
