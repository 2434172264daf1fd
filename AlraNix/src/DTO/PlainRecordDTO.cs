/*
 * Keeps a raw record as two leading strings plus a list of field values; ToString shows both
 * strings and the field count, which is 0 for a null list.
 */
using System.Collections.Generic;

namespace AlraNix.DTO
{
    public class PlainRecordDTO
    {
        public string P1 { get; set; }
        public string P2 { get; set; }
        public List<string> Fields { get; set; }

        public override string ToString()
        {
            var count = (Fields != null) ? Fields.Count : 0;
            return P1 + " " + P2 + " Fields: " + count;
        }
    }
}
