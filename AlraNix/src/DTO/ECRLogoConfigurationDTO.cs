/*
 * Holds a named logo configuration in the LogoConfiguration table, with a flag marking whether it
 * is the current one and an optional logo. The copy constructor also copies the logo, so the copy
 * does not share the source's logo object. Equality compares name, ID, the current flag and the
 * logo.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AlraNix.DTO
{
    [Table("LogoConfiguration")]
    public class ECRLogoConfigurationDTO : IEquatable<ECRLogoConfigurationDTO>
    {
        public ECRLogoConfigurationDTO()
        {
        }

        /// <summary>
        /// A null source leaves every property at its default value.
        /// </summary>
        public ECRLogoConfigurationDTO(ECRLogoConfigurationDTO pLogoConfiguration)
        {
            if (pLogoConfiguration == null)
                return;

            this.ConfigurationName = pLogoConfiguration.ConfigurationName;
            this.IsCurrentConfiguration = pLogoConfiguration.IsCurrentConfiguration;
            this.ID = pLogoConfiguration.ID;
            // A null logo stays null; otherwise the ECRLogoDTO copy constructor builds a separate
            // logo object.
            this.LogoDTO = pLogoConfiguration.LogoDTO == null ? null : new ECRLogoDTO(pLogoConfiguration.LogoDTO);
        }

        public bool IsCurrentConfiguration { get; set; }

        [Key]
        public Int64 ID { get; set; }

        public String ConfigurationName { get; set; }

        public ECRLogoDTO LogoDTO { get; set; }

        public override bool Equals(object pObj)
        {
            return this.Equals(pObj as ECRLogoConfigurationDTO);
        }

        public bool Equals(ECRLogoConfigurationDTO pOther)
        {
            if (pOther == null)
                return false;
            if (this.ConfigurationName != pOther.ConfigurationName)
                return false;
            if (this.ID != pOther.ID)
                return false;
            if (this.IsCurrentConfiguration !=
                pOther.IsCurrentConfiguration)
                return false;
            // This two-argument call resolves to static object.Equals, which is true when both
            // logos are null, false when only one is null, and otherwise defers to the logo's own
            // Equals.
            if (!Equals(this.LogoDTO, pOther.LogoDTO))
                return false;
            return true;
        }

        public override string ToString()
        {
            // A null or empty name shows as "no name".
            if (!string.IsNullOrEmpty(this.ConfigurationName))
                return this.ConfigurationName;
            else
                return "no name";
        }
    }
}
