using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AlraNix.DTO;
using AlraNix.Enum;
using AlraNix.Helper;
using ObmeTra.Service.ServiceContract;

namespace ObmeTra.Service
{
    public class JournalRecordService : AService, IJournalRecordService
    {
        #region Fields
        /// <summary>the name of a field the category model does not describe</summary>
        private const string UNKNOWN_FIELD_NAME = "UnknownFieldType";
        #endregion

        #region IJournalRecordService Member
        /// <summary>
        /// a record of the journal: its category resolved by P1/P2, its fields named and typed as the category describes them
        /// </summary>
        public JournalRecordDTO CreateRecord(List<string> pDataFields, string pP2, string pP1)
        {
            CategorieDTO categorie = ServiceFactory.Instance.CategorieService.Resolve(pP1, pP2, Manufacturer.Gallalia);
            categorie = ServiceFactory.Instance.CategorieService.GetFieldDefinitions(categorie);
            var descriptions = (categorie.DatafieldDescriptions ?? new List<DatafieldDescriptionOrderDTO>())
                .OrderBy(pDescription => pDescription.Position).ToList();

            var record = new JournalRecordDTO
            {
                P1 = pP1,
                P2 = pP2,
                PlainFields = pDataFields,
                Categorie = categorie,
                TypedFields = new List<JournalRecordFieldDTO>()
            };
            for (int i = 0; i < pDataFields.Count; i++)
            {
                var field = new JournalRecordFieldDTO { BelongsToRecord = record, Name = UNKNOWN_FIELD_NAME, Type = typeof(string), Value = pDataFields[i] };
                if (i < descriptions.Count)
                {
                    field.Name = descriptions[i].DatafieldDescription.Name;
                    field.Type = descriptions[i].DatafieldDescription.Type;
                    field.Value = ConvertValue(pDataFields[i], field.Type);
                }
                record.TypedFields.Add(field);
            }
            return record;
        }

        public List<JournalRecordDTO> FilterUnknownCategories(List<JournalRecordDTO> pRecords)
        {
            return pRecords.Where(pRecord => !ServiceFactory.Instance.CategorieService.IsUnknownCategory(pRecord.Categorie)).ToList();
        }

        /// <summary>
        /// the first field of that name, null when the record has none
        /// </summary>
        public JournalRecordFieldDTO GetFieldByFieldName(JournalRecordDTO pRecord, string pName)
        {
            return GetFieldsByFieldName(pRecord, pName).FirstOrDefault();
        }

        public List<JournalRecordFieldDTO> GetFieldsByFieldName(JournalRecordDTO pRecord, string pName)
        {
            return pRecord.TypedFields.Where(pField => pField.Name == pName).ToList();
        }

        /// <summary>
        /// the rate configured for the record's TaxID at the time of its receipt
        /// </summary>
        public double GetTaxRate(JournalRecordDTO pRecord)
        {
            JournalRecordFieldDTO taxId = GetFieldByFieldName(pRecord, "TaxID");
            if (taxId == null)
            {
                throw new ArgumentException("record has no TaxID: " + pRecord);
            }
            return ServiceFactory.Instance.TaxService.GetTaxRateByTaxID(pRecord.BelongsToReceipt.BelongsToJournal,
                Convert.ToInt32(taxId.Value), pRecord.BelongsToReceipt.DateTime);
        }
        #endregion

        public JournalRecordFieldDTO GetFieldByIndex(JournalRecordDTO pRecord, int pIndex)
        {
            return pRecord.TypedFields[pIndex];
        }

        /// <summary>
        /// the first field whose value reads as the text, null when there is none
        /// </summary>
        public JournalRecordFieldDTO GetFieldByValue(JournalRecordDTO pRecord, string pValue)
        {
            return pRecord.TypedFields.FirstOrDefault(pField => pField.Value.ToString() == pValue);
        }

        #region private
        private static object ConvertValue(string pValue, Type pType)
        {
            if (pType == typeof(double))
            {
                return ConvertHelper.StringToDouble(pValue);
            }
            return Convert.ChangeType(pValue, pType, CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
