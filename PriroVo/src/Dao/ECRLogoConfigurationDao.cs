/*
 * Stores logo configurations through the shared Entity Framework context. Create adds the object
 * as given without an existence check, Update copies the incoming values and logo onto the tracked
 * entity, and CreateUpdate picks between them through Exists. Only the single-object create,
 * update and lookups and GetAll are implemented; the other members throw NotSupportedException.
 */
using PriroVo.Dao.Interface;
namespace PriroVo.Dao
{
    using System.Linq;
    using System.Collections.Generic;
    using AlraNix.DTO;

    internal partial class ECRLogoConfigurationDao : ADao, IECRLogoConfigurationDao
    {
        #region IDao implementation

        /// <summary>
        /// Create an Object in the database.
        /// </summary> 
        /// <param name="pObject">object.</param>
        public ECRLogoConfigurationDTO Create(ECRLogoConfigurationDTO pObject)
        {
            // The object is added as given, without a check for an existing ID; that check happens
            // only when the call comes through CreateUpdate.
            var tmp = this.Context.LogoConfigurationTemplate.Add(pObject);
            this.Context.SaveChanges();

            return tmp;
        }

        public ECRLogoConfigurationDTO CreateUpdate(ECRLogoConfigurationDTO pObject)
        {
            // An ID below 1 makes Exists false, so such objects always go to Create.
            if (this.Exists(pObject))
            {
                return this.Update(pObject);
            }
            else 
            {
                return this.Create(pObject);
            }
        }

        /// <summary>
        /// Load a Object by it's id.
        /// </summary>
        /// <param name="pID"></param>
        /// <returns>loaded Object</returns>
        public ECRLogoConfigurationDTO GetByID(long pID)
        {
            // No ID is rejected here; any ID with no matching row, 0 and negative ones included,
            // returns null.
            var loadedObject = this.Context.LogoConfigurationTemplate.Where(item => item.ID == pID).FirstOrDefault();

            return loadedObject;
        }

        /// <summary>
        /// Check existens of the object
        /// </summary>
        /// <param name="pObject">DTOObject</param>
        /// <returns>exists true/false</returns>
        public bool Exists(ECRLogoConfigurationDTO pObject)
        {
            // IDs below 1 return false without a query; any other ID loads the full row through
            // GetByID just to test it for null.
            if (pObject.ID < 1)
            {
                return false;
            }
            ECRLogoConfigurationDTO logoConfigurationObject = this.GetByID(pObject.ID);
            return logoConfigurationObject != null;
        }

        public List<ECRLogoConfigurationDTO> Create(List<ECRLogoConfigurationDTO> pObjects)
        {
            throw new System.NotSupportedException();
        }

        public List<ECRLogoConfigurationDTO> CreateUpdate(List<ECRLogoConfigurationDTO> pObjects)
        {
            throw new System.NotSupportedException();
        }

        public ECRLogoConfigurationDTO Get(ECRLogoConfigurationDTO pObject)
        {
            throw new System.NotSupportedException();
        }

        public ECRLogoConfigurationDTO GetByName(string pName)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Update an existing Object.
        /// </summary>  
        /// <param name="pObject">Object to Update</param>  
        public ECRLogoConfigurationDTO Update(ECRLogoConfigurationDTO pObject)
        {
            // Called directly with an unknown ID, GetByID returns null, and the Entry call below
            // then has no entity to work on.
            ECRLogoConfigurationDTO configuration = this.GetByID(pObject.ID);
            // SetValues copies only the values the context maps as scalar properties onto the
            // tracked entity.
            this.Context.Entry(configuration).CurrentValues.SetValues(pObject);
            // LogoDTO is assigned directly, so the logo reaches the tracked entity whether or not
            // SetValues covered it.
            configuration.LogoDTO = pObject.LogoDTO;
            this.Context.SaveChanges();
            return configuration;
        }

        public List<ECRLogoConfigurationDTO> Update(List<ECRLogoConfigurationDTO> pObjects)
        {
            throw new System.NotSupportedException();
        }

        public void Delete(ECRLogoConfigurationDTO pObject)
        {
            throw new System.NotSupportedException();
        }

        #endregion

        /// <summary>
        /// load a list of all Objects
        /// </summary>
        /// <returns></returns>
        public List<ECRLogoConfigurationDTO> GetAll()
        {
            // The Select is an identity projection, so every row comes back, in no set order and
            // without any reload.
            List<ECRLogoConfigurationDTO> logoConfigurations = this.Context.LogoConfigurationTemplate.Select(items => items).ToList();
            
            return logoConfigurations;
        }
    }

}
