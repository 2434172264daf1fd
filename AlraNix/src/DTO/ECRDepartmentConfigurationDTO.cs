/*
 * Holds a named department configuration, mapped to the DepartmentConfiguration table, with an ID,
 * a current-configuration flag, a list of departments and an optional list of department groups.
 * The copy constructor builds new department objects, and it rebuilds each group field by field.
 * Equals decides sameness from the name, the flag and the departments in order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AlraNix.DTO
{
    [Table("DepartmentConfiguration")]
    public class ECRDepartmentConfigurationDTO : IEquatable<ECRDepartmentConfigurationDTO>
    {
        #region  ctor
        public ECRDepartmentConfigurationDTO()
        { }

        public ECRDepartmentConfigurationDTO(ECRDepartmentConfigurationDTO pOther)
        {
            // pOther is dereferenced without a check, so callers must pass a non-null source.
            IsCurrentConfiguration = pOther.IsCurrentConfiguration;
            ConfigurationName = pOther.ConfigurationName;
            // Departments always ends up as a list, empty when the source had none, whereas
            // DepartmentGroups below stays null when the source's is null.
            Departments = new List<DepartmentDTO>();
            ID = pOther.ID;
            if (pOther.Departments != null)
            {
                foreach (DepartmentDTO departmentDTO in pOther.Departments)
                {
                    Departments.Add(new DepartmentDTO(departmentDTO));
                }
            }
            if (pOther.DepartmentGroups != null)
            {
                DepartmentGroups = new List<DepartmentGroupDTO>();
                foreach (DepartmentGroupDTO groupDTO in pOther.DepartmentGroups)
                {
                    // Each group is rebuilt from its ID, GroupID, Name and OutputLocation, so
                    // changing the copy's group objects does not touch the source's objects.
                    DepartmentGroups.Add(new DepartmentGroupDTO { ID = groupDTO.ID, GroupID = groupDTO.GroupID, Name = groupDTO.Name, OutputLocation = groupDTO.OutputLocation });
                }
            }
        }
        #endregion
        #region  properties
        public bool IsCurrentConfiguration { get; set; }
        [Key]
        public long ID { get; set; }
        public string ConfigurationName { get; set; }
        public List<DepartmentGroupDTO> DepartmentGroups { get; set; }
        public List<DepartmentDTO> Departments { get; set; }
        #endregion
        #region  equality
        public override bool Equals(object pObj)
        {
            return Equals(pObj as ECRDepartmentConfigurationDTO);
        }

        /// <summary>
        /// ID and DepartmentGroups take no part in the comparison, so two configurations with
        /// different IDs but the same name, flag and departments are equal.
        /// </summary>
        public bool Equals(ECRDepartmentConfigurationDTO pOther)
        {
            if (pOther == null)
            {
                return false;
            }
            if (ConfigurationName != pOther.ConfigurationName)
            {
                return false;
            }
            if (IsCurrentConfiguration != pOther.IsCurrentConfiguration)
            {
                return false;
            }
            // Null and empty department lists both count as 0, and comparing counts first keeps
            // the indexed loop within range of pOther.Departments.
            if ((Departments?.Count ?? 0) != (pOther.Departments?.Count ?? 0))
            {
                return false;
            }
            for (var i = 0; i < (Departments?.Count ?? 0);i++ )
            {
                if (Departments[i].Equals(pOther.Departments[i]) == false)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion
        #region  overrides
        public override string ToString()
        {
            int depCount = 0;
            if (Departments != null)
            {
                depCount = Departments.Count;
            }
            if (string.IsNullOrEmpty(ConfigurationName) == false)
            {
                return ConfigurationName + " amount " + depCount;
            }
            return "no name. amount " + depCount;
        }
        #endregion
    }
}
