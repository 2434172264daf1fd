/*
 * Holds a named set of clerks with an ID, an optional timestamp and an in-memory
 * current-configuration flag, mapped to the ClerkConfiguration table. The copy constructor and
 * Clone both rebuild the clerk list by wrapping each clerk in a new ClerkDTO that receives the new
 * configuration. Equals compares the scalar fields and then the clerks position by position.
 */
using System;
using AlraNix.Enum;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;

namespace AlraNix.DTO
{
    [Table("ClerkConfiguration")]
    public class ECRClerkConfigurationDTO : ICloneable, IEquatable<ECRClerkConfigurationDTO>
    {
        public ECRClerkConfigurationDTO()
        { }

        public ECRClerkConfigurationDTO(ECRClerkConfigurationDTO pConf)
        {
            // A null source leaves every property at its default, so Clerks stays null here,
            // unlike the non-null branch below, which always creates a list.
            if (pConf == null){return;}
            ConfigurationName = pConf.ConfigurationName;
            Clerks = new List<ClerkDTO>();
            if (pConf.Clerks!=null)
            {
                foreach (ClerkDTO clerkDTO in pConf.Clerks)
                {
                    Clerks.Add(new ClerkDTO(clerkDTO, this));
                }
            }
            DateTime = pConf.DateTime;
            IsCurrentConfiguration = pConf.IsCurrentConfiguration;
            ID = pConf.ID;
        }

        [Key]
        public long ID { get; set; }
        public DateTime? DateTime { get; set; }
        public string ConfigurationName { get; set; }
        public List<ClerkDTO> Clerks { get; set; }
        /// <summary>
        /// NotMapped keeps this flag out of the table, so it does not survive a round trip through
        /// the database.
        /// </summary>
        [NotMapped]
        public bool IsCurrentConfiguration { get; set; }

        public override string ToString()
        {
            int clerkCount = 0;
            if (Clerks != null)
            {
                clerkCount = Clerks.Count;
            }
            // Yields, for example, "Lunch amount 3", or "no name. amount 0" when the name is null
            // or empty and Clerks is null.
            if (string.IsNullOrEmpty(ConfigurationName)==false)
            {
                return ConfigurationName + " amount " + clerkCount;
            }
            return "no name. amount " + clerkCount;
        }

        public override bool Equals(object pObj)
        {
            return Equals(pObj as ECRClerkConfigurationDTO);
        }

        public bool Equals(ECRClerkConfigurationDTO pOther)
        {
            if (pOther == null){return false;}
            // Null and empty clerk lists both count as 0, so they compare equal, and checking
            // counts first keeps the indexed loop below within range of pOther.Clerks.
            if ((Clerks?.Count ?? 0) != (pOther.Clerks?.Count ?? 0)){return false;}
            if (ConfigurationName != pOther.ConfigurationName){return false;}
            if (DateTime != pOther.DateTime){return false;}
            if (ID != pOther.ID){return false;}
            if (IsCurrentConfiguration != pOther.IsCurrentConfiguration){return false;}
            // Order matters here: the same clerks in a different order make the configurations
            // unequal.
            for (var i = 0; i < (Clerks?.Count ?? 0); i++)
            {
                if (Clerks[i].Equals(pOther.Clerks[i])==false){return false;}
            }
            return true;
        }

        public object Clone()
        {
            var res = new ECRClerkConfigurationDTO();
            res.ID = ID;
            res.ConfigurationName = ConfigurationName;
            res.DateTime = DateTime;
            res.IsCurrentConfiguration = IsCurrentConfiguration;
            res.Clerks = new List<ClerkDTO>();
            foreach (var clerkDTO in Clerks ?? new List<ClerkDTO>())
            {
                res.Clerks.Add(new ClerkDTO(clerkDTO, res));
            }
            return res;
        }
    }
}
