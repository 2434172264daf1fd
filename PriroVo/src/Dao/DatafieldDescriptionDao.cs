/*
 * Reads datafield description records from the context's DatafieldDescriptions set and serves them
 * from a list held on this instance. GetAll loads the whole set into AllCache on its first call
 * and returns that same list on every later call. GetByID searches that list, so it also triggers
 * the load when called first. Within the shown code AllCache is only assigned while it is null, so
 * records added to the database after the first load are not seen by this instance.
 */
using PriroVo.Dao.Interface;
using AlraNix.DTO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PriroVo.Dao
{
    internal class DatafieldDescriptionDao : ADao, IDatafieldDescriptionDao
    {
        #region IDao members

        public DatafieldDescriptionDTO Create(DatafieldDescriptionDTO pObject)
        {
            throw new NotImplementedException();
        }

        public List<DatafieldDescriptionDTO> Create(List<DatafieldDescriptionDTO> pObjects)
        {
            throw new NotImplementedException();
        }

        public DatafieldDescriptionDTO CreateUpdate(DatafieldDescriptionDTO pObject)
        {
            throw new NotImplementedException();
        }

        public List<DatafieldDescriptionDTO> CreateUpdate(List<DatafieldDescriptionDTO> pObjects)
        {
            throw new NotImplementedException();
        }

        public DatafieldDescriptionDTO Get(DatafieldDescriptionDTO pObject)
        {
            throw new NotImplementedException();
        }

        public DatafieldDescriptionDTO GetByName(string pName)
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// Does a linear scan of the cached list and returns the first item whose ID equals pID. If
        /// nothing matches it returns null; for example, pID 0 with no stored record of ID 0 yields
        /// null.
        /// </summary>
        public DatafieldDescriptionDTO GetByID(long pID)
        {
            List<DatafieldDescriptionDTO> all = GetAll();
            foreach(DatafieldDescriptionDTO item in all)
            {
                if (item.ID == pID)
                    return item;
            }
            return null;
        }

        public DatafieldDescriptionDTO Update(DatafieldDescriptionDTO pObject)
        {
            throw new NotImplementedException();
        }

        public List<DatafieldDescriptionDTO> Update(List<DatafieldDescriptionDTO> pObjects)
        {
            throw new NotImplementedException();
        }

        public void Delete(DatafieldDescriptionDTO pObject)
        {
            throw new NotImplementedException();
        }

        public bool Exists(DatafieldDescriptionDTO pObject)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Null until the first GetAll. After that it holds the one list handed to every caller, so
        /// a caller that adds to or removes from the returned list changes what later GetAll and
        /// GetByID calls see.
        /// </summary>
        private List<DatafieldDescriptionDTO> AllCache { get; set; } 

        public List<DatafieldDescriptionDTO> GetAll()
        {
            if (AllCache == null) { 
                // The identity Select adds no filter or projection. ToList runs the query and
                // materializes the entire table in one go.
                AllCache = Context.DatafieldDescriptions
                    .Select(item => item).ToList();
            }
            return AllCache;
        }

        #endregion
    }
}
