/*
 * Stores and reads electronic cash registers through the Context inherited from ADao, saving right
 * after each create or update. Serial is the main key: Exists, and therefore CreateUpdate, match
 * by serial, and Update looks up by serial first and falls back to ID. Read methods fill in
 * journals and model through the DaoFactory singleton's journal and model DAOs. Get and Delete
 * throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraNix.DTO;

namespace PriroVo.Dao
{
    class CashRegisterDao : ADao, Interface.ICashRegisterDao
    {
        /// <summary>
        /// Returns the instance that Add gave back, after saving at once, so each call is its own
        /// save.
        /// </summary>
        public ElectronicCashRegisterDTO Create(ElectronicCashRegisterDTO pObject)
        {
            ElectronicCashRegisterDTO temp = Context.CashRegister.Add(pObject);
            Context.SaveChanges();

            return temp;
        }

        public List<ElectronicCashRegisterDTO> Create(List<ElectronicCashRegisterDTO> pObjects)
        {
            // ToList forces the lazy Select to run now. Each item is saved on its own, so if one
            // fails, the items before it stay saved.
            return pObjects.Select(Create).ToList();
        }

        public ElectronicCashRegisterDTO CreateUpdate(ElectronicCashRegisterDTO pObject)
        {
            // Existence is decided by Serial alone, so an object with a new serial but an existing
            // ID goes to Create, not Update.
            if (Exists(pObject))
            {
                return Update(pObject);
            }
            return Create(pObject);
        }

        public List<ElectronicCashRegisterDTO> CreateUpdate(List<ElectronicCashRegisterDTO> pObjects)
        {
            return pObjects.Select(CreateUpdate).ToList();
        }

        public ElectronicCashRegisterDTO Get(ElectronicCashRegisterDTO pObject)
        {
            throw new NotSupportedException();
        }

        public ElectronicCashRegisterDTO GetByName(string pName)
        {
            var cregister = Context.CashRegister.Where(item => item.Name == pName).FirstOrDefault();

            if (cregister == null)
            {
                throw new ArgumentException("Cashregister with name " + pName + " not found");
            }

            // Reads the register again by ID so that the result goes through GetByID's model join.
            return GetByID(cregister.ID);
        }

        public ElectronicCashRegisterDTO GetByID(long pID)
        {
            // Inner join: a register whose Model ID has no row in Models is not found, and GetByID
            // throws as if the ID were missing.
            var joined = from item in Context.CashRegister
                         join model in Context.Models on item.Model.ID equals model.ID
                         select new { item, model };

            var cregister = joined.Where(h => h.item.ID == pID).Select(h => h.item).FirstOrDefault();

            if (cregister == null)
            {
                throw new ArgumentException("CashRegister with ID " + pID + " not found");
            }

            return cregister;
        }

        public ElectronicCashRegisterDTO Update(ElectronicCashRegisterDTO pObject)
        {
            ElectronicCashRegisterDTO crToUpdate;
            try
            {
                // Any exception here leads to the ID fallback. That includes the
                // ArgumentNullException that GetBySerial throws for an empty serial. For example,
                // Serial "" with ID 5 updates the register with ID 5.
                crToUpdate = GetBySerial(pObject.Serial);
            }
            catch (System.Exception)
            {
                try
                {
                    crToUpdate = GetByID(pObject.ID);
                }
                catch (System.Exception exception)
                {
                    throw new ArgumentException("the object that has to be updated was not found", exception);
                }
            }

            // Fields are copied onto the stored entity, not onto pObject, and the stored entity is
            // what gets returned.
            crToUpdate.Checksum = pObject.Checksum;
            crToUpdate.ECRNumber = pObject.ECRNumber;
            crToUpdate.Journals = pObject.Journals;
            crToUpdate.Model = pObject.Model;
            crToUpdate.Name = pObject.Name;
            crToUpdate.Description = pObject.Description;
            crToUpdate.SDCardNumber = pObject.SDCardNumber;
            // When the register was found by ID, this replaces its stored serial with the caller's
            // serial.
            crToUpdate.Serial = pObject.Serial;
            crToUpdate.SoftwareVersion = pObject.SoftwareVersion;
            crToUpdate.TaxID = pObject.TaxID;
            
            Context.SaveChanges();

            return crToUpdate;
        }

        public List<ElectronicCashRegisterDTO> Update(List<ElectronicCashRegisterDTO> pObjects)
        {
            return pObjects.Select(Update).ToList();
        }

        public void Delete(ElectronicCashRegisterDTO pObject)
        {
            throw new NotSupportedException();
        }

        public bool Exists(ElectronicCashRegisterDTO pObject)
        {
            var exists = Context.CashRegister.Where(item => item.Serial == pObject.Serial).FirstOrDefault();

            return exists != null;
        }

        public List<ElectronicCashRegisterDTO> GetAll()
        {
            // Joins on ECRModelKey, not on Model.ID as GetByID does. Registers without a matching
            // model row are left out.
            var joined = from items in Context.CashRegister
                            join model in Context.Models on items.ECRModelKey equals model.ID
                            select items;


            var cashRegisters = joined.ToList();

            // Each register triggers two more lookups, one for journals and one for the model, so
            // the cost grows with the number of registers.
            foreach (ElectronicCashRegisterDTO cashRegister in cashRegisters)
            {
                cashRegister.Journals = DaoFactory.Instance.JournalDao.GetByCashRegister(cashRegister);
                cashRegister.Model = DaoFactory.Instance.ModelDao.GetByID(cashRegister.ECRModelKey);
            }


            return cashRegisters;
        }
        
        public ElectronicCashRegisterDTO GetBySerial(string pSerial)
        {
            if (string.IsNullOrEmpty(pSerial))
            {
                throw new ArgumentNullException("pSerial");
            }

            var cashRegister = Context.CashRegister.Where(item => item.Serial == pSerial).FirstOrDefault();

            if (cashRegister == null)
            {
                throw new ArgumentException("Cashregister with serial: " + pSerial + " not found");
            }
            // Journals and model are fetched only when they are not already loaded.
            cashRegister.Journals = cashRegister.Journals ?? DaoFactory.Instance.JournalDao.GetByCashRegister(cashRegister);
            cashRegister.Model = cashRegister.Model ?? DaoFactory.Instance.ModelDao.GetByID(cashRegister.ECRModelKey);

            return cashRegister;
        }
    }
}
