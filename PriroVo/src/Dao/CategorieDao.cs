/*
 * Stores and looks up categories through the context inherited from ADao, and keeps every category
 * in AllCategoryCache, which GetAll fills and each write clears. SwitchModel parses a model file
 * into a tree of new categories linked by Parent and Children, with field descriptions shared
 * between them. It then empties the store with DeleteAll and passes only the root to Create, and
 * the Entity Framework Add also adds every untracked category and description reachable from it.
 * Other lookups find categories by ID, name, hex range or P1/P2 pair, and GetFieldDescriptions and
 * LoadChildren fill navigation lists on request.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Data.Entity;
using System.Linq;
using AlraNix.DTO;
using PriroVo.Dao.Interface;
using AlraNix.Enum;
using System.Data.Entity.Validation;
using System.IO;

namespace PriroVo.Dao
{
    class CategorieDao : ADao , ICategorieDao
    {

        #region Database ReadOnly

        public List<CategorieDTO> AllCategoryCache { get; set; }

        public List<CategorieDTO> GetAll()
        {
            // The cache is used only when it holds two or more categories; with zero or one, the
            // query runs again on every call.
            if(this.AllCategoryCache!=null && this.AllCategoryCache.Count>1) return this.AllCategoryCache;

            var result = (from items in this.Context.Categories
                          select items).ToList();

            // The cache and the returned list are the same object, so a caller changing the
            // returned list also changes the cache.
            AllCategoryCache = result;

            return result;
        }

        public CategorieDTO GetRoot()
        {
            // Category ID 1 is preferred when it is of root type; otherwise the first root-type
            // category is returned, or null when there is none.
            var result = (from iten in this.Context.Categories
                          where iten.ID == 1
                          select iten).FirstOrDefault();
                          

            if (result != null && result.CategoryType == CategoryType.RootCategory)
                return result;
            else
            {
                return (from item in this.Context.Categories
                        where item.CategorieTypeInt == (int)CategoryType.RootCategory
                        select item).FirstOrDefault();
            }
        }



        #endregion

        /// <summary>
        /// replaces the stored categories by the model of a file. Its lines (# starts a comment):
        /// "CategoryType;Name;Parent name;HexFrom;HexUntil" for a category (the root has no parent), and
        /// "Fields;Category name;FieldName:Type;..." for the fields, in order, of every category of that name
        /// </summary>
        public void SwitchModel(string pFilename)
        {
            // A later category with the same name replaces an earlier one in categoriesByName for
            // parent lookups, while categories keeps them all, so a Fields line reaches every
            // category of that name.
            var categoriesByName = new Dictionary<string, CategorieDTO>();
            var categories = new List<CategorieDTO>();
            var descriptions = new Dictionary<string, DatafieldDescriptionDTO>();
            CategorieDTO root = null;
            // Order in the file matters: a parent must come before its children or the lookup
            // below throws KeyNotFoundException, and a Fields line affects only categories read
            // above it.
            foreach (var line in File.ReadAllLines(pFilename))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                    continue;
                var parts = line.Split(';');
                if (parts[0] == "Fields")
                {
                    foreach (var category in categories.Where(pCategory => pCategory.Name == parts[1]))
                    {
                        // Positions count from zero after the category name; for example
                        // "Fields;Cash;Amount:decimal;Date:DateTime" gives Amount position 0 and
                        // Date position 1. A second Fields line for the same name replaces the
                        // list.
                        category.DatafieldDescriptions = parts.Skip(2).Select((pField, pPosition) => new DatafieldDescriptionOrderDTO
                        {
                            Position = pPosition,
                            DatafieldDescription = GetDescription(descriptions, pField)
                        }).ToList();
                    }
                    continue;
                }
                var categorie = new CategorieDTO
                {
                    CategoryType = (CategoryType)System.Enum.Parse(typeof(CategoryType), parts[0]),
                    Name = parts[1],
                    PRange = new PRangeDTO { HexFrom = parts[3], HexUntil = parts[4] },
                    Children = new List<CategorieDTO>()
                };
                // An empty parent field marks the root, and a later root line replaces an earlier
                // one.
                if (parts[2].Length == 0)
                {
                    root = categorie;
                }
                else
                {
                    categorie.Parent = categoriesByName[parts[2]];
                    categorie.Parent.Children.Add(categorie);
                }
                categoriesByName[categorie.Name] = categorie;
                categories.Add(categorie);
            }

            // Parsing finishes before anything is deleted, so a file that throws while being read
            // leaves the stored categories unchanged.
            this.DeleteAll();
            this.Create(root);
            this.AllCategoryCache = null;
        }

        /// <summary>
        /// one description for each "Name:Type" of the model file
        /// </summary>
        private static DatafieldDescriptionDTO GetDescription(Dictionary<string, DatafieldDescriptionDTO> pDescriptions, string pField)
        {
            // The key is the whole "Name:Type" text, so the same name with two types gives two
            // descriptions; an entry without a colon throws at the split.
            if (!pDescriptions.ContainsKey(pField))
            {
                var nameAndType = pField.Split(':');
                pDescriptions[pField] = new DatafieldDescriptionDTO { Name = nameAndType[0], TypeAsString = nameAndType[1] };
            }
            return pDescriptions[pField];
        }


        public CategorieDTO Create(AlraNix.DTO.CategorieDTO pObject)
        {
            // Add also attaches everything reachable from pObject, which is how SwitchModel stores
            // a whole tree through this call.
            CategorieDTO result = this.Context.Categories.Add(pObject);
            this.Context.SaveChanges();
            this.AllCategoryCache = null;
            return result;
        }

        public List<CategorieDTO> Create(List<AlraNix.DTO.CategorieDTO> pObjects)
        {
            var result = new List<CategorieDTO>();
            foreach (var item in pObjects)
            {
                result.Add(this.Context.Categories.Add(item));
            }
            this.Context.SaveChanges();
            this.AllCategoryCache = null;

            return result;
        }

        public CategorieDTO CreateUpdate(AlraNix.DTO.CategorieDTO pObject)
        {
            // Existence is judged by name, not by ID.
            if (this.Exists(pObject))
                return this.Update(pObject);
            else
                return this.Create(pObject);
        }

        public List<CategorieDTO> CreateUpdate(List<AlraNix.DTO.CategorieDTO> pObjects)
        {
            var result = new List<CategorieDTO>();
            foreach (var categorieDTO in pObjects)
            {
                // This query reads the database, so categories added earlier in this loop but not
                // yet saved are not found by it.
                var alreadyExists = (from item in this.Context.Categories
                                     where item.Name == categorieDTO.Name
                                     select item).FirstOrDefault();
                if (alreadyExists != null)
                    throw new NotImplementedException();
                else
                {
                    result.Add(this.Context.Categories.Add(categorieDTO));
                }
            }
            // All added categories are written with one SaveChanges.
            this.Context.SaveChanges();
            this.AllCategoryCache = null;

            return result;
            }

        public CategorieDTO Get(CategorieDTO pObject)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns null when no category has the name, whereas GetByID throws.
        /// </summary>
        public CategorieDTO GetByName(string pName)
        {
            var result = (from item in this.Context.Categories
                          where item.Name == pName
                          select item).FirstOrDefault();
            
            return result;
        }

        public CategorieDTO GetByID(long pID)
        {
            var result = (from item in this.Context.Categories
                          where item.ID == pID
                          select item).FirstOrDefault();

            if (result == null)
                throw new ArgumentException("Category with ID: " + pID + " not found");

            return result;

        }

        public CategorieDTO Update(CategorieDTO pObject)
        {
            throw new NotImplementedException();
        }

        public List<CategorieDTO> Update(List<CategorieDTO> pObjects)
        {
            throw new NotImplementedException();
        }

        public void Delete(CategorieDTO pObject)
        {
            throw new NotImplementedException();
        }

        public bool Exists(CategorieDTO pObject)
        {
            var entity = (from item in this.Context.Categories
                          where item.Name == pObject.Name
                          select item).FirstOrDefault();
            // True when at least one category has the given name.
            return (entity !=null) ? true : false;
        }

        public void DeleteAll()
        {
            // Every category is loaded and marked for removal, then written in a single
            // SaveChanges.
            var entities = (from items in this.Context.Categories
                            select items);
            foreach (var item in entities)
            {
                this.Context.Categories.Remove(item);
            }


            this.Context.SaveChanges();
            this.AllCategoryCache = null;
        }

        public CategorieDTO GetFieldDescriptions(CategorieDTO pCategory)
        {
            // loaded with the model or by an earlier call
            if (pCategory.DatafieldDescriptions != null)
                return pCategory;
            // by ID: categories of the same name each have their own descriptions, and a tracked category given the
            // descriptions of another one would take them over
            var descriptions = (from item in this.Context.Categories
                                   where item.ID == pCategory.ID
                                   select item.DatafieldDescriptions).FirstOrDefault();

            // Null when no category has that ID; the category is returned unchanged.
            if (descriptions == null)
                return pCategory;

            foreach (var item in descriptions)
            {
              // Each order entry gets its description from the DatafieldDescription DAO by its
              // stored ID.
              item.DatafieldDescription =  DaoFactory.Instance.DatafieldDescriptionDao.GetByID(item.DatafieldDescriptionID);
            }
            pCategory.DatafieldDescriptions = descriptions;






            return pCategory;
        }

        public CategorieDTO LoadChildren(CategorieDTO pCat)
        {
            // Matches on the parent's ID and replaces whatever Children list pCat had.
            var result = (from items in this.Context.Categories
                          where items.Parent.ID == pCat.ID
                          select items).ToList();


            pCat.Children = result;
            return pCat;
        }

        public CategorieDTO GetParent(AlraNix.DTO.CategorieDTO pDataTransferObject)
        {
            // Scans every category's Children and matches children by name, so with duplicate
            // names it returns the parent of the first match found; it throws when none matches.
            var result = from item in this.Context.Categories
                         select item;

            foreach (var item in result)
            {
                if (item.Children != null)
                {
                    foreach (var it in item.Children)
                    {
                        if (it.Name == pDataTransferObject.Name)
                        {
                            return item;
                        }
                    }
                }
            }
            throw new ArgumentException("Parent not found: " + pDataTransferObject);
        }

        public CategorieDTO GetP1Category(string pP1)
        {
            // Finds a category whose range starts and ends at pP1, or null.
            return (from item in this.Context.Categories
                    where item.PRange.HexFrom == pP1 && item.PRange.HexUntil == pP1
                    select item).FirstOrDefault();

        }

        public CategorieDTO GetCategoryByP1P2(string pP1, string pP2, Manufacturer pManufacturer)
        {
            // Works on the cached list and returns the first P2_Range category whose HexFrom
            // equals pP2 and whose parent's HexFrom equals pP1, or null.
            var allCats = this.GetAll();
            foreach (var item in allCats)
            {
                if (item.CategoryType != CategoryType.P2_Range)
                    continue;
                if (item.PRange.HexFrom == pP2 && item.Parent.PRange.HexFrom == pP1)
                    return item;
            }

            return null;

        }
    }
}
