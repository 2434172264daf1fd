/*
 * Internal contract to read a register's ECR configuration from a directory, write it to a target
 * directory, and ask whether a model is configurable.
 */
using AlraNix.DTO;
using AlraNix.Enum;

namespace ObmeTra.Service.ServiceContract
{
 internal interface IECRConfigurationService {
  #region methods

  ECRConfigurationDTO ReadFromDirectory(ElectronicCashRegisterDTO pCashRegister, string pDirectory);

  void WriteConfiguration(ElectronicCashRegisterDTO pCashRegister, string pTargetDirectory);

  bool IsConfigurable(ECRModelDTO pModel);

  #endregion methods
 }
}
