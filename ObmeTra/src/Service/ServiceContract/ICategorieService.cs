/*
 * Public category contract: resolve a CategorieDTO from the strings pP1 and pP2 or from a
 * JournalRecordDTO, each with a Manufacturer, and also store, look up, navigate the category tree
 * and write all categories to a file.
 */
using AlraNix.DTO;
using System.Collections.Generic;
using AlraNix.Enum;

namespace ObmeTra.Service.ServiceContract
{
  public interface ICategorieService {
   #region methods

   CategorieDTO Resolve(string pP1, string pP2,Manufacturer pManufacturer);

   CategorieDTO Resolve(JournalRecordDTO pRecord, Manufacturer pManufacturer);

   List<CategorieDTO> GetAll();

   CategorieDTO GetByName(string pName);
   bool IsUnknownCategory(CategorieDTO pCategorie);

   CategorieDTO Store(CategorieDTO pCategorie);

   /// <summary>
   /// Takes a whole list yet returns one CategorieDTO, as does RenewCategories below.
   /// </summary>
   CategorieDTO Store(List<CategorieDTO> pCategories);

   CategorieDTO RenewCategories(List<CategorieDTO> pCategories);

   CategorieDTO GetFieldDefinitions(CategorieDTO pCategorie);

   CategorieDTO GetRoot();

   CategorieDTO LoadChildren(CategorieDTO pCat);

   CategorieDTO LoadParent(CategorieDTO pDataTransferObject);

   void AllCategoriesToFile(string pFilename);

   CategorieDTO GetHeaderCategory(Manufacturer pManufacturer);

     #endregion methods
  }
}
