/*
 * Holds a named list of PLU entries as one PLU configuration, with an ID and a
 * current-configuration flag. The copy constructor rebuilds each entry. Equality compares the
 * scalar fields and then the entries pairwise in list order, so the same entries in a different
 * order are unequal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;

namespace AlraNix.DTO
{

    public class ECRPLUConfigurationDTO : IEquatable<ECRPLUConfigurationDTO>
    {
        #region  ctor
        public ECRPLUConfigurationDTO() { }

        /// <summary>
        /// Always creates a new list, so the copy gets an empty Plus list even when the source list
        /// is null; each entry is rebuilt with the new configuration passed as its second argument.
        /// </summary>
        public ECRPLUConfigurationDTO(ECRPLUConfigurationDTO pDTO) 
        {
            IsCurrentConfiguration = pDTO.IsCurrentConfiguration;
            ID = pDTO.ID;
            Plus = new List<PluDTO>();
            if (pDTO.Plus != null)
            {
                foreach (var pluDTO in pDTO.Plus)
                {
                    Plus.Add(new PluDTO(pluDTO,this));
                }
            }
          
            ConfigurationName = pDTO.ConfigurationName;
        }
        #endregion
        #region  properties
        public bool IsCurrentConfiguration { get; set; }
        [Key]
        public long ID { get; set; }
        public string ConfigurationName { get; set; }
        public List<PluDTO> Plus { get; set; }
        #endregion
        #region  equalitay
        public override bool Equals(object obj)
        {
            return Equals(obj as ECRPLUConfigurationDTO);
        }

        public bool Equals(ECRPLUConfigurationDTO pOther)
        {
            if (pOther == null){return false;}
            if (ConfigurationName != pOther.ConfigurationName){return false;}
            if (ID != pOther.ID){return false;}
            if (IsCurrentConfiguration != pOther.IsCurrentConfiguration){return false;}
            // A null list counts as zero entries, so null and an empty list compare equal. After
            // this check both lists have the same count, so the loop cannot index past
            // pOther.Plus.
            if ((Plus?.Count ?? 0)!=(pOther.Plus?.Count ?? 0)){return false;}
            for (var i = 0; i < (Plus?.Count ?? 0); i++)
            {
                if (Plus[i].Equals(pOther.Plus[i])==false)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion
        #region  overrides
        /// <summary>
        /// Appends the entry count, 0 for a null list; for example, name "Base" with three entries
        /// gives "Base amount 3".
        /// </summary>
        public override string ToString()
        {
            int plucount=0;
            if (Plus!=null)
            {
                plucount = Plus.Count;
            }
            if (string.IsNullOrEmpty(ConfigurationName)==false)
            {
                return ConfigurationName + " amount " + plucount;
            }
            return "no name. amount " + plucount;
        }
        #endregion
    }
}
