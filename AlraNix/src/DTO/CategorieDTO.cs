/*
 * Holds a category row mapped to the Categorie table, linked to a parent, child categories,
 * attributes, datafield descriptions and a range object. The copy constructor gives the copy its
 * own lists, so adding or removing items on the copy leaves the source's lists alone. Only the
 * attributes and the range are rebuilt as new objects, though; children, datafield descriptions
 * and the parent remain the source's instances. The category type is saved as an integer column
 * and read back as an enum.
 */
using AlraNix.Enum;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AlraNix.DTO
{
    [Table("Categorie")]
    public class CategorieDTO : IEquatable<CategorieDTO>
    {
        public CategorieDTO()
        {
        }
        public CategorieDTO(CategorieDTO pCat)
        {
            // A null source leaves every property at its default value.
            if (pCat == null)
                return;
            //copy attributes
            if (pCat.Attributes != null)
            {
                // Each attribute goes through its own copy constructor, so editing a copied
                // attribute does not change the source.
                this.Attributes = new List<CategoryAttributeDTO>();
                foreach (var attribute in pCat.Attributes)
                    this.Attributes.Add(new CategoryAttributeDTO(attribute));
            }

            this.CategoryType = pCat.CategoryType;

            //copy children
            if (pCat.Children != null)
            {
                // The list is new, but it holds the same child instances as the source.
                this.Children = new List<CategorieDTO>();
                foreach (var kid in pCat.Children)
                    this.Children.Add(kid);
            }

            //copy datafield descriptions
            if (pCat.DatafieldDescriptions != null)
            {
                this.DatafieldDescriptions = new List<DatafieldDescriptionOrderDTO>();
                foreach (var desc in pCat.DatafieldDescriptions)
                    this.DatafieldDescriptions.Add(desc);
            }

            this.Description = pCat.Description;
            this.ID = pCat.ID;
            this.IsHeader = pCat.IsHeader;
            this.Name = pCat.Name;
            this.PRange = new PRangeDTO(pCat.PRange);
            this.Parent = pCat.Parent;

        }
        [Key]
        public Int64 ID { get; set; }
        public String Name { get; set; }
        /// <summary>
        /// Integer behind CategoryType, e.g. 2 reads back as P1 and 8 as Header.
        /// </summary>
        public int CategorieTypeInt { get; set; }
        [NotMapped]
        public CategoryType CategoryType
        {
            get { return (CategoryType)CategorieTypeInt; }
            set { CategorieTypeInt = (Int32)value; }
        }
        public Boolean IsHeader { get; set; }
        public List<CategoryAttributeDTO> Attributes { get; set; }
        public PRangeDTO PRange { get; set; }
        public List<DatafieldDescriptionOrderDTO> DatafieldDescriptions { get; set; }
        public List<CategorieDTO> Children { get; set; }
        public CategorieDTO Parent { get; set; }
        public String Description { get; set; }

        /// <summary>
        /// Two categories are equal when their names match; ID, type and hierarchy are ignored.
        /// </summary>
        public bool Equals(CategorieDTO pOther)
        {
            return this.Name == pOther.Name;
        }
        public override string ToString()
        {
            return Name;
        }
    }
}
