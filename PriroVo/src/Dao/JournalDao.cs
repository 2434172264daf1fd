/*
 * Reads and changes journals through the context inherited from ADao, identifying them by ID.
 * Exists and GetByID look a journal up, and Update uses both to copy new values onto the tracked
 * entity. GetByCashRegister lists the journals of one register.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PriroVo.Dao.Interface;
using AlraNix.DTO;
using System.Data.Entity;

namespace PriroVo.Dao
{
    class JournalDao : ADao , IJournalDao
    {

        public JournalDTO Create(JournalDTO pObject)
        {
            throw new NotImplementedException();
        }

        public List<JournalDTO> Create(List<JournalDTO> pObjects)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The ID decides the path: an existing ID goes to Update, any other to Create.
        /// </summary>
        public JournalDTO CreateUpdate(JournalDTO pObject)
        {
            if (this.Exists(pObject))
                return this.Update(pObject);
            else
                return this.Create(pObject);
        }

        public List<JournalDTO> CreateUpdate(List<JournalDTO> pObjects)
        {
            throw new NotImplementedException();
        }

        public JournalDTO Get(JournalDTO pObject)
        {
            throw new NotImplementedException();
        }

        public JournalDTO GetByName(string pName)
        {
            throw new NotImplementedException();
        }

        public JournalDTO GetByID(long pID)
        {
            JournalDTO journal = (from item in this.Context.Journals
                                  where item.ID == pID
                                  select item).FirstOrDefault();

            if (journal == null)
                throw new ArgumentException("Journal with ID " + pID + " not found");

            return journal;
        }

        public JournalDTO Update(JournalDTO pObject)
        {
            if (!this.Exists(pObject))
                throw new ArgumentException("Journal with ID: " + pObject.ID + " not exists");

            // GetByID returns the tracked entity, and SetValues copies the scalar properties of
            // pObject with matching names onto it before saving; navigation properties are not
            // copied.
            JournalDTO journal = this.GetByID(pObject.ID);
            this.Context.Entry(journal).CurrentValues.SetValues(pObject);
            this.Context.SaveChanges();
            return journal;
        }

        public List<JournalDTO> Update(List<JournalDTO> pObjects)
        {
            throw new NotImplementedException();
        }

        public void Delete(JournalDTO pObject)
        {
            throw new NotImplementedException();
        }

        public bool Exists(JournalDTO pObject)
        {
            var result = from item in this.Context.Journals
                         where item.ID == pObject.ID
                         select item;
            // Any only asks whether a row exists, without loading the journal.
            return result.Any(); ;
        }

        public List<JournalDTO> GetAll()
        {
            throw new NotImplementedException();
        }

        public List<JournalDTO> GetByCashRegister(ElectronicCashRegisterDTO pRegister)
        {
            if (pRegister == null)
                throw new ArgumentNullException("pRegister");

            var journals = from items in this.Context.Journals
                           where items.BelongsToECR.ID == pRegister.ID
                           select items;

            return journals.ToList();
        }
    }
}
