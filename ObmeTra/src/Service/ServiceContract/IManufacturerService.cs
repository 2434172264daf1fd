/*
 * Internal contract whose only member lists all manufacturers as ManufacturerDTO values.
 */
using System.Collections.Generic;
using AlraNix.DTO;
using AlraNix.Enum;

namespace ObmeTra.Service.ServiceContract
{
    internal interface IManufacturerService
    {
     #region methods

     List<ManufacturerDTO> GetAll();

     #endregion methods
    }
}
