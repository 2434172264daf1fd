/*
 * Groups one cash register configuration out of five sub-configurations (clerk, PLU, department,
 * system and logo), each linked by its own foreign key ID, in the CashRegisterConfiguration table.
 * The copy constructor builds a deep copy through each sub-configuration's copy constructor. Value
 * equality compares the scalar fields first and then each sub-configuration in turn.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AlraNix.DTO
{
    [Table("CashRegisterConfiguration")]
    public class ECRConfigurationDTO : IEquatable<ECRConfigurationDTO>
    {
        public ECRConfigurationDTO()
        { }

        /// <summary>
        /// Department, PLU and system sub-configurations are copied only when present and stay null
        /// otherwise; clerk and logo are passed to their copy constructors without a null check.
        /// </summary>
        public ECRConfigurationDTO(ECRConfigurationDTO pConf)
        {
            ClerkConfiguration = new ECRClerkConfigurationDTO(pConf.ClerkConfiguration);
            DepartmentConfiguration = pConf.DepartmentConfiguration == null ? null : new ECRDepartmentConfigurationDTO(pConf.DepartmentConfiguration);
            ConfigurationName = pConf.ConfigurationName;
            ID = pConf.ID;
            IsCurrentConfiguration = pConf.IsCurrentConfiguration;
            LogoConfiguration = new ECRLogoConfigurationDTO(pConf.LogoConfiguration);
            PLUConfiguration = pConf.PLUConfiguration == null ? null : new ECRPLUConfigurationDTO(pConf.PLUConfiguration);
            SystemConfiguration = pConf.SystemConfiguration == null ? null : new ECRSystemConfigurationDTO(pConf.SystemConfiguration);
        }

        #region  properties
        [Key]
        public long ID { get; set; }

        public string ConfigurationName { get; set; }
        public long ClerkConfigurationID { get; set; }
        [ForeignKey("ClerkConfigurationID")]
        public ECRClerkConfigurationDTO ClerkConfiguration { get; set; }
        public long PluConfigurationID { get; set; }
        [ForeignKey("PluConfigurationID")]
        public ECRPLUConfigurationDTO PLUConfiguration { get; set; }
        public long DepartmentConfigurationID { get; set; }
        [ForeignKey("DepartmentConfigurationID")]
        public ECRDepartmentConfigurationDTO DepartmentConfiguration { get; set; }
        public long SystemConfigurationID { get; set; }
        [ForeignKey("SystemConfigurationID")]
        public ECRSystemConfigurationDTO SystemConfiguration { get; set; }
        public long LogoConfigurationID { get; set; }
        [ForeignKey("LogoConfigurationID")]
        public ECRLogoConfigurationDTO LogoConfiguration { get; set; }
        public bool IsCurrentConfiguration { get; set; }
        #endregion
        #region  Overrides
        public override bool Equals(object pObj)
        {
            return Equals(pObj as ECRConfigurationDTO);
        }

        /// <summary>
        /// Checks the cheap scalar fields first and returns at the first difference; a null
        /// argument is never equal.
        /// </summary>
        public bool Equals(ECRConfigurationDTO pOther)
        {
            if (pOther == null){return false;}
            if (ID != pOther.ID){return false;}
            if (IsCurrentConfiguration != pOther.IsCurrentConfiguration){return false;}
            if (ConfigurationName != pOther.ConfigurationName){return false;}
            // The two-argument call is the static object.Equals: two null sub-configurations count
            // as equal and one null as unequal; otherwise the first one's Equals(object) override
            // decides, which for PLU configurations compares their contents.
            if (Equals(ClerkConfiguration, pOther.ClerkConfiguration)==false){return false;}
            if (Equals(DepartmentConfiguration, pOther.DepartmentConfiguration) == false) { return false; }
            if (Equals(LogoConfiguration, pOther.LogoConfiguration) == false) { return false; }
            if (Equals(PLUConfiguration, pOther.PLUConfiguration) == false) { return false; }
            if (Equals(SystemConfiguration, pOther.SystemConfiguration) == false) { return false; }
            return true;
        }

        /// <summary>
        /// Falls back to a fixed label when the name is null or empty, so the text is never blank.
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(ConfigurationName)==false)
            {
                return ConfigurationName;
            }
            return "no name config";
        }
        #endregion
    }
}
