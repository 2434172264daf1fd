/*
 * Public contract with a single Export call that turns an ExportParamterDTO into an
 * ExportResultDTO.
 */
using AlraNix.DTO;

namespace ObmeTra.Service.ServiceContract 
{
   
 public interface IFileExportService {
 #region methods

 ExportResultDTO Export(ExportParamterDTO pParameter);

 #endregion methods
 }
}
