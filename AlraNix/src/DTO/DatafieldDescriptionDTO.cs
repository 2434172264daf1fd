/*
 * Describes a named data field and the categories it belongs to, and stores its .NET type in the
 * DatafieldDescription table as an assembly-qualified name string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AlraNix.DTO
{
    [Table("DatafieldDescription")]
    public class DatafieldDescriptionDTO
    {
        #region  Properties
        [Key]
        public long ID { get; set; }
        public string Name { get; set; }
        public string TypeAsString { get; set; }
        /// <summary>
        /// Not mapped: the getter resolves TypeAsString with Type.GetType, which returns null when
        /// the name cannot be resolved, and the setter stores the assembly-qualified name.
        /// </summary>
        [NotMapped]
        public Type Type
        {
            get { return Type.GetType(TypeAsString); }
            set { TypeAsString = value.AssemblyQualifiedName; }
        }
        public List<CategorieDTO> BelongsTo { get; set; }
        #endregion

        #region Overrides
        public override string ToString()
        {
            return Name + " (" + Type + ")";
        }
        #endregion
    }
}
