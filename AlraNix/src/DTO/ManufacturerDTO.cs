/*
 * Stores a manufacturer in the Manufacturer table by name, together with its enum value as an
 * integer and the cash register models it makes.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using AlraNix.Enum;

namespace AlraNix.DTO
{
    [Table("Manufacturer")]
    public class ManufacturerDTO
    {
        #region  properties
        [Required]
        public string Name { get; set; }

        [Key]
        public long ID { get; set; }

        public int ManufacturerAsInt { get; set; }

        [NotMapped]
        public Manufacturer AsEnum
        {
            get { return (Manufacturer)ManufacturerAsInt; }
            // Setting the enum also overwrites Name with the enum member's name; writing
            // ManufacturerAsInt directly leaves Name unchanged.
            set
            {
                ManufacturerAsInt = (int)value;
                Name = value.ToString();
            }
        }

        public List<ECRModelDTO> ECRModels { get; set; }
        #endregion

        #region  overrides
        public override string ToString()
        {
            return Name;
        }
        #endregion
    }
}
