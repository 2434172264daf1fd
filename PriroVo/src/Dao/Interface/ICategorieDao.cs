/*
 * Category DAO contract that extends IDao with tree navigation (root, parent, children), field
 * descriptions, deleting all entries, switching model by file name, and lookups by P1 and P2
 * codes.
 */
using AlraNix.DTO;
using AlraNix.Enum;

namespace PriroVo.Dao.Interface
{
    public interface ICategorieDao : IDao<CategorieDTO>
    {
        CategorieDTO GetRoot();
        void SwitchModel(string pFilename);
        void DeleteAll();
        CategorieDTO GetFieldDescriptions(CategorieDTO pCategory);
        CategorieDTO LoadChildren(CategorieDTO pCat);
        CategorieDTO GetParent(CategorieDTO pDataTransferObject);
        CategorieDTO GetP1Category(string pP1);
        CategorieDTO GetCategoryByP1P2(string pP1, string pP2, Manufacturer pManufacturer);
    }
}
