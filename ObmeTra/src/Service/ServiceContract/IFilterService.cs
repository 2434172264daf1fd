/*
 * Internal contract to filter a receipt list by a CategorieDTO, returning a list of receipts.
 */
using System.Collections.Generic;
using AlraNix.DTO;

namespace ObmeTra.Service.ServiceContract
{
 internal interface IFilterService {
  #region methods

  List<ReceiptDTO> FilterReceiptsByCategory(CategorieDTO pCat, List<ReceiptDTO> pReceipts);

  #endregion methods
 }
}
