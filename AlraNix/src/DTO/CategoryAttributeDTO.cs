/*
 * Holds one key/value attribute of a category, typed by a CategoryAttributeType, and is mapped by
 * Entity Framework to the CategorieAttribute table with ID as key. The enum is persisted through
 * its integer backing property, and ToString renders the type, key and value for display.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using AlraNix.Enum;

namespace AlraNix.DTO
{
    [Table("CategorieAttribute")]
    public class CategoryAttributeDTO
    {
        public CategoryAttributeDTO()
        { }

        /// <summary>
        /// Copies all four values; assigning AttributeType writes through to AttributeTypeAsInt.
        /// </summary>
        public CategoryAttributeDTO(CategoryAttributeDTO pCategoryAttributeDTO)
        {
            ID = pCategoryAttributeDTO.ID;
            AttributeType = pCategoryAttributeDTO.AttributeType;
            Key = pCategoryAttributeDTO.Key;
            Value = pCategoryAttributeDTO.Value;
        }
        #region  properties
        [Key]
        public long ID { get; set; }
        public int AttributeTypeAsInt { get; set; }
        public CategoryAttributeType AttributeType
        {
            get { return ((CategoryAttributeType)AttributeTypeAsInt);}
            set { AttributeTypeAsInt = (int)(value);}
        }
        public string Key { get; set; }
        public string Value { get; set; }
        #endregion
        #region  overrides
        public override string ToString()
        {
            return "(" + AttributeType + ") " + Key + " => " + Value;
        }
        #endregion
    }
}
