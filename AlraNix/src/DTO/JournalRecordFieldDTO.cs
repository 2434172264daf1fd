/*
 * Describes one named, typed value belonging to a journal record, storing its type as an
 * assembly-qualified name string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AlraNix.DTO
{
    public class JournalRecordFieldDTO
    {
        #region  properties
        public long ID { get; set; }
        public string TypeAsString { get; set; }
        [NotMapped]
        public Type Type
        {
            // Type.GetType returns null when the stored name cannot be resolved, and ToString then
            // shows empty parentheses, for example "() Qty => 5".
            get { return Type.GetType(TypeAsString); }
            set { TypeAsString = value.AssemblyQualifiedName; }
        }
        public string Name { get; set; }
        public object Value { get; set; }
        public JournalRecordDTO BelongsToRecord { get; set; }
        #endregion
        #region  overrides
        public override string ToString()
        {
           return "(" + Type + ") " + Name + " => " + Value;
        }
        #endregion
    }
}
