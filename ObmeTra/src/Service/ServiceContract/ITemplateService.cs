/*
 * Internal contract for configuration templates. Its overloads store a full ECR configuration or
 * its system, logo, department and PLU parts, and its getters list the stored templates for each
 * part.
 */
using AlraNix.DTO;
using System.Collections.Generic;

namespace ObmeTra.Service.ServiceContract
{
   internal interface ITemplateService {
    #region methods

    /// <summary>
    /// Each StoreConfigurationTemplate overload takes a pUpdate flag and returns the same DTO type
    /// it was given, so callers choose the overload by the type of template they pass.
    /// </summary>
    ECRConfigurationDTO StoreConfigurationTemplate(ECRConfigurationDTO pConf, bool pUpdate);

    ECRSystemConfigurationDTO StoreConfigurationTemplate(ECRSystemConfigurationDTO pConf, bool pUpdate);

    ECRLogoConfigurationDTO StoreConfigurationTemplate(ECRLogoConfigurationDTO pConf, bool pUpdate);

    ECRDepartmentConfigurationDTO StoreConfigurationTemplate(ECRDepartmentConfigurationDTO pConf, bool pUpdate);

    ECRPLUConfigurationDTO StoreConfigurationTemplate(ECRPLUConfigurationDTO pConf, bool pUpdate);

    List<ECRPLUConfigurationDTO> GetAllPluConfigurationTemplates();

    List<ECRDepartmentConfigurationDTO> GetAllDepartmentConfigurationTemplates();

    List<ECRSystemConfigurationDTO> GetAllSystemConfigurationTemplates();

    List<ECRLogoConfigurationDTO> GetAllLogoConfigurationTemplates();

    List<ECRClerkConfigurationDTO> GetAllClerkConfigurationTemplates();

     #endregion methods
   }
}
