/*
 * Maps pairs of hexadecimal codes (P1, P2) from journal records to nodes of a category tree, and
 * reads, stores and replaces that tree, with most data access going through
 * DaoFactory.Instance.CategorieDao. Resolution first asks the DAO for a direct match. Otherwise it
 * walks down from the root in three stages: a P1_Range node, a P1 node inside it, and a P2_Range
 * node inside that one. When a stage finds nothing, it falls back to a copy of the root's header
 * child or to the UnknownCategory child of the last level reached. GetRoot and GetAll load the
 * shipped category model first when no root is stored, and renewing wraps delete and store in one
 * database transaction. Most methods log a failure and rethrow the same exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraNix;
using AlraNix.DTO;
using AlraNix.Helper;
using ObmeTra.Service.ServiceContract;
using PriroVo;
using AlraNix.Enum;
using PriroVo.Dao.Interface;

namespace ObmeTra.Service
{
    /// <summary>
    /// Implements ICategorieService on top of AService and declares no instance fields of its own,
    /// so every call reads the current tree from the DAO.
    /// </summary>
    public class CategorieService : AService, ICategorieService
    {
        /// <summary>
        /// Logger named after this class, found by reflection on the declaring type of the static
        /// initializer.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>the category model shipped with the program, loaded when the database holds no root category</summary>
        private static readonly string CATEGORY_MODEL_FILE = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Categories", "CategoryModel.txt");

        /// <summary>
        /// Returns what the DAO builds from pCategorie's field descriptions; unlike GetRoot and
        /// GetAll it does not load the category model first.
        /// </summary>
        public CategorieDTO GetFieldDefinitions(CategorieDTO pCategorie)
        {
            Log.Info("Trying to get fielddefinition from categorie");
            try
            {
                return DaoFactory.Instance.CategorieDao.GetFieldDescriptions(pCategorie);
            }
            catch (Exception ex)
            {
                Log.Error("fetching of fielddefinitions failed", ex);
                // A bare throw rethrows with the original stack trace after the failure is logged;
                // the other methods follow the same pattern.
                throw;
            }
        }
        public CategorieDTO GetRoot()
        {
            Log.Info("trying to get root-categorie");
            try
            {
                // Runs before the DAO read, so on a database without a root the model file is
                // handed to the DAO before the root is fetched.
                LoadModelIfMissing();
                return DaoFactory.Instance.CategorieDao.GetRoot();
            }
            catch (Exception ex)
            {
                Log.Error("fetching of root-categorie failed", ex);
                throw;
            }
        }
        public CategorieDTO LoadChildren(CategorieDTO pCat)
        {
            // pCat.Name is read for the log before the try, so a null pCat fails here without
            // reaching the error log below.
            Log.Info("trying to get children of categorie: " + pCat.Name);
            try
            {
                return DaoFactory.Instance.CategorieDao.LoadChildren(pCat);

            }
            catch (Exception ex)
            {
                Log.Error("fetching of children of categorie: " + pCat.Name + "failed", ex);
                throw;
            }
        }


        /// <summary>
        /// Validates both codes before searching: null gives ArgumentNullException, and empty or
        /// non-hex gives ArgumentException. These checks sit outside the try, so invalid input is
        /// thrown without the error log and only failures of the search itself are logged.
        /// </summary>
        public CategorieDTO Resolve(string pP1, string pP2, Manufacturer pManufacturer)
        {
            Log.Info("ServiceMethodCall. Parameter: P1 =>"  + pP1 +" P2 => " + pP2 +" Manufacturer: =>" + pManufacturer);
            if (pP1 == null)
            {
                throw new ArgumentNullException("pP1");
            }
            if (pP2 == null)
            {
                throw new ArgumentNullException("pP2");
            }
            // After the null checks above, IsNullOrEmpty here can only catch the empty string.
            if (String.IsNullOrEmpty(pP1))
            {
                throw new ArgumentException("P1 cannot be empty");
            }
            if (String.IsNullOrEmpty(pP2))
            {
                throw new ArgumentException("P2 cannot be empty");
            }
            if (! ConvertHelper.IsHexValue(pP1))
            {
                throw new ArgumentException("P1 has to be hexValue");
            }
            if (!ConvertHelper.IsHexValue(pP2))
            {
                throw new ArgumentException("P2 has to be hexValue");
            }
            Log.Info("Trying to resolve Categorie 1"); 
            try
            {
                // A successful search never yields null: an unmatched or partly matched pair
                // yields an UnknownCategory node or the header copy.
                CategorieDTO categoryFoundByP1P2 = SearchByP1P2(pP1, pP2, pManufacturer);
                Log.Info("Returning Categorie: " + categoryFoundByP1P2);
                return categoryFoundByP1P2;
            }
            catch (Exception ex)
            {
                Log.Error("resolvation of categorie: " + pP1 + "/" + pP2  + " failed", ex);
                throw;
            }
        }
        /// <summary>
        /// Returns the same result as the code-based overload, but when that result is an
        /// UnknownCategory it first logs a warning listing the result, its parent, both codes and
        /// each typed field as "(Type) Value" on its own tab-indented line; two typed fields give
        /// two such lines.
        /// </summary>
        public CategorieDTO Resolve(JournalRecordDTO pRecord, Manufacturer pManufacturer)
        {
            CategorieDTO result = Resolve(pRecord.P1, pRecord.P2, pManufacturer);
            if (IsUnknownCategory(result))
            {
                string message = "Entry was assigned to an unknown-Category. Please update model. ";
                message += "Categorie: " + result + " of " + result.Parent;
                message += " classified as P1 => " + pRecord.P1 + " P2 => " + pRecord.P2;
                message += "\n\tfields: \n";
                // TypedFields may be null; the message then ends in " None" instead of field
                // lines.
                if (pRecord.TypedFields != null)
                {
                    foreach (JournalRecordFieldDTO journalRecordField in pRecord.TypedFields)
                    {
                        message += "\t (" + journalRecordField.Type + ") " + journalRecordField.Value + "\n";
                    }
                }
                else
                    message += " None";
                Log.Warn(message);
            }
            return result;
        }
        /// <summary>
        /// Only one manufacturer value is handled, returning a copy of the root's header child with
        /// Parent set to the root; any other value raises NotImplementedException, which the catch
        /// logs and rethrows.
        /// </summary>
        public CategorieDTO GetHeaderCategory(Manufacturer pManufacturer)
        {
            Log.Info("ServiceMethodCall. Fetching HeaderCategory");
            try
            {
                if (pManufacturer == Manufacturer.Gallalia)
                {
                    // GetRoot here also loads the model when no root is stored.
                    CategorieDTO root = GetRoot();
                    return GetHeaderCategory(root);
                }
                throw new NotImplementedException("manufacturer not implemented");
            }
            catch (Exception ex)
            {
                Log.Error("header categorie could not be fetched", ex);
                throw;
            }
        }
        public List<CategorieDTO> GetAll()
        {
            Log.Info("ServiceMethodCall. Fetching all Categories");
            try
            {
                // Same order as GetRoot: any model load happens before the list is read.
                LoadModelIfMissing();
                return DaoFactory.Instance.CategorieDao.GetAll();
            }
            catch (Exception ex)
            {
                Log.Error("fetching of all categories failed", ex);
                throw;
            }
        }
        public CategorieDTO GetByName(string pName)
        {
            Log.Info("Fetching categorie by name: " + pName);
            try
            {
                // Null and empty names both raise ArgumentNullException, and since the check sits
                // inside the try it is also logged.
                if (string.IsNullOrEmpty(pName))
                {
                    throw new ArgumentNullException("pName");
                }
                return DaoFactory.Instance.CategorieDao.GetByName(pName);
            }
            catch (Exception ex)
            {
                Log.Error("fetching of categorie by name failed", ex);
                throw;
            }
        }
        /// <summary>
        /// True only when CategoryType equals UnknownCategory; null input throws instead of
        /// returning false.
        /// </summary>
        public Boolean IsUnknownCategory(CategorieDTO pCategorie)
        {
            try
            {
                if (pCategorie == null)
                {
                    throw new ArgumentNullException("pCategorie");
                }
                Log.Info("Trying to determine of categorie: " + pCategorie.Name +" is unknown");
                return pCategorie.CategoryType == CategoryType.UnknownCategory;
            }
            catch (Exception ex)
            {
                Log.Error("could not determine if categorie is an unknown categorie", ex);
                throw;
            }
        }
        public CategorieDTO Store(CategorieDTO pCategorie)
        {
            try
            {
                if (pCategorie == null)
                {
                    throw new ArgumentNullException("pCategorie");
                }
                Log.Info("tryning to store categorie: " + pCategorie.Name);
                // The node is passed to CreateUpdate as given; unlike the list overload, no Parent
                // references are set here.
                return DaoFactory.Instance.CategorieDao.CreateUpdate(pCategorie);
            }
            catch (Exception ex)
            {
                Log.Error("storing of categorie failed", ex);
                throw;
            }
        }
        /// <summary>
        /// Turns a flat list into one tree through BuildHierarchy and saves it through its root.
        /// Only the root object is handed to CreateUpdate, so other list entries reach it only
        /// through the root's Children.
        /// </summary>
        public CategorieDTO Store(List<CategorieDTO> pCategories)
        {
            try
            {
                Log.Info("Trying to store a list of categories");
                CategorieDTO root = BuildHierarchy(pCategories);
                return DaoFactory.Instance.CategorieDao.CreateUpdate(root);
            }
            catch (Exception ex)
            {
                Log.Error("storing of a list of categories failed", ex);
                throw;
            }
        }
        /// <summary>
        /// Replaces the whole stored tree: it validates the list, then deletes all categories and
        /// stores the new ones inside one transaction.
        /// </summary>
        public CategorieDTO RenewCategories(List<CategorieDTO> pCategories)
        {
            try
            {
                Log.Info("Tryining to renew cateogories");
                if (pCategories == null)
                {
                    throw new ArgumentNullException("pCategories");
                }
                // Checked before the transaction starts, so an empty list leaves the stored
                // categories untouched instead of deleting them.
                if (pCategories.Count < 1)
                {
                    throw new ArgumentException("CategorieList cannot be empty");
                }
                // the old categories come back when the new ones cannot be stored
                using (var transaction = PriroVo.Database.DatabaseContext.Instance.Context.Database.BeginTransaction())
                {
                    DaoFactory.Instance.CategorieDao.DeleteAll();
                    CategorieDTO root = Store(pCategories);
                    // Commit is reached only if Store returned; any exception leaves the
                    // transaction uncommitted when the using block disposes it.
                    transaction.Commit();
                    return root;
                }
            }
            catch (Exception ex)
            {
                Log.Error("renewing of categories failed", ex);
                throw;
            }
        }
        /// <summary>
        /// Asks the DAO for the parent of the given node; the node's own Parent property is not
        /// consulted here.
        /// </summary>
        public CategorieDTO LoadParent(CategorieDTO pDataTransferObject)
        {
            try
            {
                Log.Info("trying to load parent from categorie");
                return DaoFactory.Instance.CategorieDao.GetParent(pDataTransferObject);
            }
            catch (Exception ex)
            {
                Log.Error("loading parent of categorie failed", ex);
                throw;
            }
        }
        /// <summary>
        /// Writes the whole tree, as rendered by ConvertHelper.CategorieHierarchyToString, to
        /// pFilename; going through GetAll means the model is loaded first when no root exists.
        /// </summary>
        public void AllCategoriesToFile(string pFilename)
        {
            try
            {
                Log.Info("trying to write cateogories to file");
                List<CategorieDTO> cats = GetAll();

                String treeStr = ConvertHelper.CategorieHierarchyToString(cats);


                FileHelper.WriteFile(pFilename, treeStr);
            }
            catch (Exception ex)
            {
                Log.Error("writing categories to file failed", ex);
                throw;
            }
        }
        #region Private

        /// <summary>
        /// Hands CATEGORY_MODEL_FILE to the DAO only when GetRoot returns null; any stored root,
        /// even with an incomplete tree under it, prevents the load.
        /// </summary>
        private void LoadModelIfMissing()
        {
            if (DaoFactory.Instance.CategorieDao.GetRoot() == null)
            {
                Log.Info("no root categorie stored: loading the category model " + CATEGORY_MODEL_FILE);
                DaoFactory.Instance.CategorieDao.SwitchModel(CATEGORY_MODEL_FILE);
            }
        }

        /// <summary>
        /// Picks the node to store for a flat list. An empty list gives a new empty CategorieDTO,
        /// and a one-element list returns that element unchanged without Parent wiring. With three
        /// elements where the second is RootCategory, the second is returned with Parent set
        /// through its whole subtree. Only the first RootCategory entry counts, and a longer list
        /// without one throws.
        /// </summary>
        private CategorieDTO BuildHierarchy(List<CategorieDTO> pCategories)
        {
            try
            {
                Log.Info("tryining to build categoriehierarchy");
                if (pCategories == null)
                {
                    throw new ArgumentNullException("pCategories");
                }
                if (pCategories.Count < 1)
                {
                    return new CategorieDTO();
                }
                if (pCategories.Count == 1)
                {
                    return pCategories[0];
                }
                foreach (CategorieDTO categorie in pCategories)
                {
                    if (categorie.CategoryType == CategoryType.RootCategory)
                    {
                        CategorieDTO root = SetParentReferencesOfChildren(categorie);
                        return root;
                    }
                }
                throw new Exception("Rootcategorie not found");
            }
            catch (Exception ex)
            {
                Log.Error("building of categoriehierarchy failed", ex);
                throw;
            }
        }
        /// <summary>
        /// Walks the subtree depth-first in pre-order, setting each child's Parent to the node
        /// whose Children list holds it, so the tree gets its back references; recursion depth
        /// equals tree depth. Returns the node it was given.
        /// </summary>
        private CategorieDTO SetParentReferencesOfChildren(CategorieDTO pCategorie)
        {
            try
            {
                Log.Info("tryining to set parentreferences of child-categories");
                if (pCategorie == null)
                {
                    throw new ArgumentNullException("pCategorie");
                }
                if (pCategorie.Children != null)
                {
                    foreach (CategorieDTO child in pCategorie.Children)
                    {
                        child.Parent = pCategorie;
                        SetParentReferencesOfChildren(child);
                    }
                }
                return pCategorie;
            }
            catch (Exception ex)
            {
                Log.Error("setting of parentreferences of child-categories failed", ex);
                throw;
            }
        }
        /// <summary>
        /// A direct DAO lookup wins. Otherwise the tree from the root is narrowed stage by stage,
        /// and the first stage that finds nothing decides which UnknownCategory is returned.
        /// </summary>
        private CategorieDTO SearchByP1P2(string pP1, string pP2, Manufacturer pManufacturer)
        {
            Log.Info("Tryining to resolve p1 / p2-code");
            try
            {
                if (string.IsNullOrEmpty(pP1))
                {
                    throw new ArgumentNullException("pP1");
                }
                if (string.IsNullOrEmpty(pP2))
                {
                    throw new ArgumentNullException("pP2");
                }

                // A non-null DAO hit is returned as is, with no tree walk and no range checks
                // here.
                CategorieDTO foundCategorie = DaoFactory.Instance.CategorieDao.GetCategoryByP1P2(pP1, pP2, pManufacturer);
                if (foundCategorie != null)
                {
                    return foundCategorie;
                }
                // the search starts at the root (the model is loaded if missing)
                List<CategorieDTO> cats = new List<CategorieDTO> { GetRoot() };
                // The list holds only the root, so the loop body runs once for it.
                foreach (CategorieDTO categorieDto in cats)
                {
                    // Stage one looks for a P1_Range node whose range contains P1; without one,
                    // the UnknownCategory among the stored root's direct children is returned.
                    CategorieDTO p1RangeCategorie = SearchByP1P2Recursive(categorieDto, pP1, CategoryType.P1_Range);
                    if (p1RangeCategorie == null) return GetUnknownCategorieByKategorie(DaoFactory.Instance.CategorieDao.GetRoot());

                    // Stage two searches only below the matched P1_Range node, so P1 nodes
                    // elsewhere in the tree are never considered.
                    CategorieDTO p1Categorie = SearchByP1P2Recursive(p1RangeCategorie, pP1, CategoryType.P1);
                    if (p1Categorie == null) return GetUnknownCategorieByKategorie(p1RangeCategorie);

                    // Stage three matches P2 against P2_Range nodes under the P1 node. Without a
                    // match, the root's header is tried, but only when its HexFrom equals P2 as a
                    // string: a header with HexFrom "0" rejects P2 "00", and the P1 node's
                    // UnknownCategory child is returned instead.
                    CategorieDTO p2Categorie = SearchByP1P2Recursive(p1Categorie, pP2, CategoryType.P2_Range);
                    if (p2Categorie == null)
                    {
                        p2Categorie = GetHeaderCategory(p1Categorie);
                        if (p2Categorie == null || (p2Categorie.PRange.HexFrom != pP2))
                            return GetUnknownCategorieByKategorie(p1Categorie);
                    }

                    return p2Categorie;
                }
                CategorieDTO root = DaoFactory.Instance.CategorieDao.GetRoot();
                return GetUnknownCategorieByKategorie(root);
            }
            catch (Exception ex)
            {
                Log.Error("resolvation of p1 / p2-code failed", ex);
                throw;
            }
        }
        /// <summary>
        /// Ignores where pCat sits in the tree and always takes the first Header child of the
        /// stored root, loading the root's children through the service only when they are null. It
        /// returns a new CategorieDTO built from that child with Parent set to pCat, so the stored
        /// header's own Parent is not changed. Throws when the root has no children or no Header
        /// child.
        /// </summary>
        private CategorieDTO GetHeaderCategory(CategorieDTO pCat)
        {
            try
            {
                Log.Info("trying to get header of categorie");
                // first we need to navigate to root-node
                var mainNode = DaoFactory.Instance.CategorieDao.GetRoot();
                
                if (mainNode.Children == null)
                {
                    mainNode = ServiceFactory.Instance.CategorieService.LoadChildren(mainNode);
                    if (mainNode.Children == null || mainNode.Children.Count < 1)
                    {
                        throw new Exception("Root has no children");
                    }
                }

                CategorieDTO header = null;
                foreach (CategorieDTO child in mainNode.Children)
                {
                    if (child.CategoryType == CategoryType.Header)
                    {
                        header = new CategorieDTO(child); // But we need to copy here
                        break;
                    }
                }
                if (header == null)
                {
                    throw new Exception("General Header not found. Please check the metadatamodel");
                }
                header.Parent = pCat;
                return header;
            }
            catch (Exception ex)
            {
                Log.Error("fetching header of categorie failed", ex);
                throw;
            }
        }
        /// <summary>
        /// Post-order depth-first search: children are searched before the node itself, so the
        /// deepest match in the first matching branch wins over a matching ancestor. A node matches
        /// when its CategoryType equals pType and its PRange contains the code; null means nothing
        /// in the subtree matched.
        /// </summary>
        private CategorieDTO SearchByP1P2Recursive(
            CategorieDTO pCat, string pP1OrP2, CategoryType pType)
        {
            Log.Info("tryining to search recursive by p1 / p2-Code ");
            try
            {
                if (HasChildren(pCat))
                {
                    foreach (CategorieDTO categorieDto in pCat.Children)
                    {
                        CategorieDTO result = SearchByP1P2Recursive(categorieDto, pP1OrP2, pType);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                }
                if (pCat.CategoryType == pType && CategorieContainsInRange(pCat, pP1OrP2))
                {
                    return pCat;
                }
            }
            catch (Exception ex)
            {
                Log.Error("searching recursive by p1 p2 failed", ex);
                throw;
            }
            return null;
        }
        /// <summary>
        /// True for a non-null, non-empty Children list; null input throws ArgumentNullException,
        /// so callers must not pass a null node.
        /// </summary>
        private Boolean HasChildren(CategorieDTO pCategoy)
        {
            try
            {
                Log.Info("trying to determine of a categorie has children");
                if (pCategoy == null)
                {
                    throw new ArgumentNullException("pCategoy");
                }
                return pCategoy.Children != null && pCategoy.Children.Count > 0;
            }
            catch (Exception ex)
            {
                Log.Error("determination of categoriechildren failed", ex);
                throw;
            }
        }
        /// <summary>
        /// The range is inclusive at both ends, since !(toDec &lt; pDec) means pDec &lt;= toDec.
        /// With HexFrom converting to 16 and HexUntil to 31, codes converting to 16 or 31 are
        /// inside and 32 is not.
        /// </summary>
        private Boolean CategorieContainsInRange(CategorieDTO pCategory, string pP)
        {
            try
            {
                Log.Info("trying to determine if " + pP + " is in range of cateogorie: " +pCategory);
                if (string.IsNullOrEmpty(pP))
                {
                    throw new ArgumentNullException("pP");
                }
                if (pCategory == null)
                {
                    throw new ArgumentNullException("pCategory");
                }
                int fromDec = ConvertHelper.HexadecimalToDecimal(pCategory.PRange.HexFrom);
                int toDec = ConvertHelper.HexadecimalToDecimal(pCategory.PRange.HexUntil);
                int pDec = ConvertHelper.HexadecimalToDecimal(pP);
                return (fromDec <= pDec) && !(toDec < pDec);
            }
            catch (Exception ex)
            {
                Log.Error("could not determine if a p-Code is in range of a categorie", ex);
                throw;
            }
        }
        /// <summary>
        /// Checks only the direct children of pCategorie and returns the first UnknownCategory one.
        /// No children are loaded here, so a node whose Children list is null or empty throws
        /// ArgumentException.
        /// </summary>
        private CategorieDTO GetUnknownCategorieByKategorie(CategorieDTO pCategorie)
        {
            try
            {
                Log.Info("Trying to fetch unknown categorie");
                if (pCategorie == null)
                {
                    throw new ArgumentNullException("pCategorie");
                }
                if (pCategorie.Children == null || pCategorie.Children.Count < 1)
                {
                    throw new ArgumentException("Categorie has no children");
                }
                foreach (CategorieDTO child in pCategorie.Children)
                {
                    if (child.CategoryType == CategoryType.UnknownCategory)
                    {
                        return child;
                    }
                }
                throw new Exception("UnknownCategorie of " + pCategorie.Name + " not found. Please check your model");
            }
            catch (Exception ex)
            {
                Log.Error("fetching of unknown-category failed", ex);
                throw;
            }
        }
        /// <summary>
        /// Searches each node of pStack in order and returns the first non-null result; because
        /// Select is lazy, FirstOrDefault stops once a match is found and later siblings are not
        /// searched.
        /// </summary>
        private CategorieDTO SearchByAttributeRecursive(string pAttributeName, string pAttributeValue, IEnumerable<CategorieDTO> pStack, bool pValueIsRange = false)
        {
            try
            {
                Log.Info("searching categorie by categorieattribute and value");
                return pStack.Select(pCurrentCategorie => SearchByAttributeRecursive(pAttributeName, pAttributeValue, pCurrentCategorie, pValueIsRange))
                    .FirstOrDefault(pResult => pResult != null);
            }
            catch (Exception ex)
            {
                Log.Error("searching by categorieattribute failed", ex);
                throw;
            }

        }
        /// <summary>
        /// Pre-order search: the node's own attributes are checked before its children, which go to
        /// the list overload. An attribute matches on equal Key and either equal Value or, when
        /// pValueIsRange is set, a Value range containing pAttributeValue.
        /// </summary>
        private CategorieDTO SearchByAttributeRecursive(string pAttributeName, string pAttributeValue, CategorieDTO pCategorie, bool pValueIsRange = false)
        {
            try
            {
                Log.Info("searching categorie by categorieattribute and value");
                if (pValueIsRange)
                {
                    Console.WriteLine();
                }
                CategorieDTO currentCategorie = pCategorie;

                if (currentCategorie.Attributes != null)
                {
                    foreach (CategoryAttributeDTO attribute in currentCategorie.Attributes)
                    {
                        if (attribute.Key == pAttributeName)
                        {
                            if (pValueIsRange)
                            {
                                if (RangeContaining(attribute.Value, pAttributeValue))
                                {
                                    return currentCategorie;
                                }
                                // In range mode a missed range skips the equality test and moves
                                // on to the next attribute.
                                continue;
                            }
                            if (attribute.Value == pAttributeValue)
                            {
                                return currentCategorie;
                            }
                        }
                    }
                }
                if (currentCategorie.Children != null && currentCategorie.Children.Count > 0)
                {
                    return SearchByAttributeRecursive(pAttributeName, pAttributeValue, currentCategorie.Children, pValueIsRange);
                }
                return null;
            }
            catch (Exception ex)
            {
                Log.Error("searching by categorieattribute failed", ex);
                throw;
            }
        }
        /// <summary>
        /// Reads pRangeAsHexRange as from and until split on '-', then tests from &lt;= value &lt;=
        /// until, both ends inclusive. For "A-F" the bounds are "A" and "F", and parts after a
        /// second '-' are ignored. An empty value or a text without '-' gives false, and any
        /// exception caught by the outer catch, such as a null range reaching IsRange, is logged
        /// and also gives false.
        /// </summary>
        private Boolean RangeContaining(string pRangeAsHexRange, string pValueAsHex)
        {
            try
            {
                Log.Info("Trying to determine if " + pRangeAsHexRange + " containing " + pValueAsHex);
                if (String.IsNullOrEmpty(pValueAsHex))
                {
                    Log.Warn("Value was null or empty");
                    return false;
                }
                if (!IsRange(pRangeAsHexRange))
                {
                    Log.Info("The value declared as a range is no range: " + pRangeAsHexRange);
                    return false;
                }
                string range1;
                string range2;
                try
                {
                    range1 = pRangeAsHexRange.Split('-')[0];
                    range2 = pRangeAsHexRange.Split('-')[1];
                }
                catch (Exception)
                {
                    Log.Warn("Die Intervallgrenzen des Wertebereichs konnten nicht bestimmt werden. Range: " + pRangeAsHexRange);
                    return false;
                }
                int fromDec = ConvertHelper.HexadecimalToDecimal(range1);
                int untilDec = ConvertHelper.HexadecimalToDecimal(range2);
                int valueDec = ConvertHelper.HexadecimalToDecimal(pValueAsHex);
                bool result = valueDec >= fromDec && (valueDec <= untilDec);
                if (result)
                {
                    Log.Info("The value " + pValueAsHex + " is in " + pRangeAsHexRange);
                }
                else
                {
                    Log.Info("The value " + pValueAsHex + " is not in " + pRangeAsHexRange);
                }
                return result;
            }
            catch (Exception ex)
            {
                Log.Error("rangecontaining failed. returning false", ex);
                return false;
            }
        }
        /// <summary>
        /// Only checks whether a '-' appears anywhere in the text; a null pRange throws here, and
        /// RangeContaining catches it.
        /// </summary>
        private Boolean IsRange(string pRange)
        {
            bool result = pRange.Contains("-");
            Log.Info("Value " + pRange + " is range? " + result);
            return result;
        }
        #endregion
    }
}
