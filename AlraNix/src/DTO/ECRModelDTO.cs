/*
 * Describes a cash register model in the ECRModel table, linked to its manufacturer through
 * ManufacturerForeignKey and to the cash registers of that model. The model type enum is stored as
 * an integer column and exposed through an unmapped enum property.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using AlraNix.Enum;

namespace AlraNix.DTO
{
    [Table("ECRModel")]
    public class ECRModelDTO
    {
        /// <summary>
        /// used for serialization
        /// </summary>
        public int ECRModelTypeAsInt { get; set; }
        [Key]
        public long ID { get; set; }

        public string Name { get; set; }

        [ForeignKey("ManufacturerForeignKey")]
        public ManufacturerDTO BelongsToManufacturer { get; set; }
        public long ManufacturerForeignKey { get; set; }
        public List<ElectronicCashRegisterDTO> ElectronicCashRegisters { get; set; }

        [NotMapped]
        public ECRModelType ECRModelType
        {
            get { return (ECRModelType) ECRModelTypeAsInt; }
            set { ECRModelTypeAsInt = (int) value; }
        }
        /// <summary>
        /// Prefixes the name with the manufacturer; for example, Name "A" with no manufacturer
        /// loaded gives "Unknown Manufacturer: A".
        /// </summary>
        public override string ToString()
        {
            string man = "Unknown Manufacturer";
            if (BelongsToManufacturer != null)
            {
                man = BelongsToManufacturer.ToString();
            }
            return man + ": " + Name;
        }
    }
}
