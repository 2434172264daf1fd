/*
 * Selects receipts by category, following child categories recursively, or by category names that
 * CategorieService resolves. It also narrows journals by an inclusive date range or receipt-number
 * range. The journal filters build a new JournalDTO that holds the matching receipts and copies
 * BelongsToECR and Filename from the source. The receipt objects are shared rather than copied,
 * and the source journal is left unchanged. TaxService uses the name-based filter to find tax-rate
 * setting receipts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraNix.DTO;
using ObmeTra.Service.ServiceContract;
using log4net;

namespace ObmeTra.Service
{
    public class FilterService : IFilterService
    {        
        public List<ReceiptDTO> FilterReceiptsByCategory(CategorieDTO pCat, List<ReceiptDTO> pReceipts)
        {          
            List<ReceiptDTO> result = new List<ReceiptDTO>();
            foreach (ReceiptDTO r in pReceipts)
            {
                // under the category by the receipt's kind or by one of its records (categories of records share names: by ID)
                if (r.Categorie.Name == pCat.Name || r.Records.Exists(pRecord => pRecord.Categorie.ID == pCat.ID))
                {
                    result.Add(r);
                }
            }

            // Each child's matches are appended, so a receipt that matches both a parent and a
            // child appears twice in result until the step below removes duplicates.
            if (pCat.Children != null && pCat.Children.Count > 0)
            {
                foreach (CategorieDTO c in pCat.Children)
                {
                    result.AddRange(this.FilterReceiptsByCategory(c, pReceipts));
                }
            }

            // each receipt once, in the order of the receipts given
            var found = new HashSet<ReceiptDTO>(result);
            // Equality follows ReceiptDTO's own equality. A receipt that occurs twice in pReceipts
            // is kept twice.
            return pReceipts.Where(found.Contains).ToList();
        }

        /// <summary>
        /// Both bounds are inclusive. If pFrom is later than pTo, the result is an empty journal.
        /// </summary>
        public JournalDTO FilterJournalByDate(JournalDTO pJournal, DateTime pFrom, DateTime pTo)
        {
            List<ReceiptDTO> result = new List<ReceiptDTO>();
            foreach (ReceiptDTO r in pJournal.Receipts)
            {
                if (r.DateTime >= pFrom && r.DateTime <= pTo)
                {
                    result.Add(r);
                }
            }

            return this.CopyJournal(pJournal, result);
        }

        /// <summary>
        /// Both bounds are inclusive: 5 to 7 keeps receipts 5, 6 and 7.
        /// </summary>
        public JournalDTO FilterJournalByBonNumber(JournalDTO pJournal, int pFrom, int pTo)
        {
            List<ReceiptDTO> result = new List<ReceiptDTO>();
            foreach (ReceiptDTO r in pJournal.Receipts)
            {
                if (r.ReceiptNumber >= pFrom && r.ReceiptNumber <= pTo)
                {
                    result.Add(r);
                }
            }

            return this.CopyJournal(pJournal, result);
        }

        /// <summary>
        /// Names that do not resolve are skipped, so no known names gives an empty list. Receipts
        /// found through several categories are reduced to one with Distinct and then ordered by
        /// ReceiptNumber, unlike the input order kept by FilterReceiptsByCategory.
        /// </summary>
        public List<ReceiptDTO> FilterReceiptsByCategoryNames(List<String> pCategoryNames, List<ReceiptDTO> pReceipts)
        {
            List<ReceiptDTO> result = new List<ReceiptDTO>();
            IEnumerable <CategorieDTO> categories = this.CategoryNamesToCategoryDTOs(pCategoryNames);
            foreach (CategorieDTO c in categories)
            {
                result.AddRange(this.FilterReceiptsByCategory(c, pReceipts));
            }
            result = (from receipt in result.Distinct() select receipt into sorted orderby sorted.ReceiptNumber select sorted).ToList();            
            return result;
        }

        public List<ReceiptDTO> FilterReceiptsByCategoryName(String pName, List<ReceiptDTO> pReceipts)
        {
            List<String> names = new List<string>();
            names.Add(pName);
            return this.FilterReceiptsByCategoryNames(names, pReceipts);
        }

        #region Helper
        /// <summary>
        /// Only Receipts, BelongsToECR and Filename are set; all other journal properties keep
        /// their defaults. The receipts still point back to the original journal through
        /// BelongsToJournal.
        /// </summary>
        private JournalDTO CopyJournal(JournalDTO pJournal, List<ReceiptDTO> pReceipts)
        {
            return new JournalDTO()
            {

                Receipts = pReceipts,
                BelongsToECR = pJournal.BelongsToECR,                
                Filename = pJournal.Filename

            };
        }

        private IEnumerable<CategorieDTO> CategoryNamesToCategoryDTOs(IEnumerable<String> pNames)
        {
            List<CategorieDTO> result = new List<CategorieDTO>();
            foreach (String s in pNames)
            {
                CategorieDTO categorie = ServiceFactory.Instance.CategorieService.GetByName(s);
                // GetByName returning null means the name is unknown.
                if (categorie != null)
                {
                    result.Add(categorie);
                }
            }
            return result;
        }
        #endregion
    }
}
