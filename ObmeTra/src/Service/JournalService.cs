using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using log4net;
using AlraNix.DTO;
using AlraNix.Enum;
using ObmeTra.Service.ServiceContract;

namespace ObmeTra.Service
{
    public class JournalService : AService, IJournalService
    {
        #region Fields
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>the register's journal files lie in its EXRED folders</summary>
        private const string JOURNAL_FOLDER_PATTERN = "EXRED*";
        private const string JOURNAL_FILE_PATTERN = "*.EJ";
        /// <summary>a journal record is one line "P1;P2;field1;...;field6"</summary>
        private const char FIELD_DELIMITER = ';';
        /// <summary>date and time fields of a receipt header</summary>
        private const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
        #endregion

        #region IJournalService Member
        public JournalDTO Store(JournalDTO pJournal)
        {
            return PriroVo.DaoFactory.Instance.JournalDao.Create(pJournal);
        }

        /// <summary>
        /// the journals of a register directory: the *.EJ files of its EXRED folders (never those below Export/)
        /// </summary>
        public List<JournalDTO> FromDirectory(String pDirectoryName, Boolean pLoadJournals)
        {
            Log.Info("Searching journals in " + pDirectoryName);
            var files = Directory.GetDirectories(pDirectoryName, JOURNAL_FOLDER_PATTERN)
                .SelectMany(folder => new DirectoryInfo(folder).GetFiles(JOURNAL_FILE_PATTERN))
                .OrderBy(file => file.FullName);
            return files.Select(file => pLoadJournals ? FromMetaData(file) : CreateJournal(file)).ToList();
        }

        /// <summary>
        /// the journal of a file, loaded
        /// </summary>
        public JournalDTO FromMetaData(FileInfo pInfo)
        {
            return LoadJournal(CreateJournal(pInfo));
        }

        /// <summary>
        /// the receipts of the journals in one journal of their register; a receipt read from several journal files counts once
        /// </summary>
        public JournalDTO Merge(List<JournalDTO> pJournalsToMerge)
        {
            Log.Info("Merging " + pJournalsToMerge.Count + " journals");
            return new JournalDTO
            {
                BelongsToECR = pJournalsToMerge.Select(pJournal => pJournal.BelongsToECR).FirstOrDefault(),
                Receipts = pJournalsToMerge.SelectMany(pJournal => pJournal.Receipts)
                    .GroupBy(pReceipt => new { pReceipt.ReceiptNumber, pReceipt.DateTime })
                    .Select(pSame => pSame.First()).ToList()
            };
        }

        /// <summary>
        /// the journal file read into receipts. A receipt starts at a header record (P2 of the general header), whose fields are
        /// date, time, receipt number, ECR number, clerk ID and clerk name, and holds the records up to the next header
        /// </summary>
        public JournalDTO LoadJournal(JournalDTO pJournal)
        {
            Log.Info("Loading journal " + pJournal.Filename);
            string headerP2 = ServiceFactory.Instance.CategorieService.GetHeaderCategory(Manufacturer.Gallalia).PRange.HexFrom;
            pJournal.Receipts = new List<ReceiptDTO>();
            ReceiptDTO receipt = null;
            foreach (string line in File.ReadAllLines(pJournal.Filename))
            {
                if (line.Trim().Length == 0)
                {
                    continue;
                }
                string[] parts = line.Split(FIELD_DELIMITER);
                JournalRecordDTO record = ServiceFactory.Instance.JournalRecordService.CreateRecord(parts.Skip(2).ToList(), parts[1], parts[0]);
                if (record.P2 == headerP2)
                {
                    receipt = CreateReceipt(record);
                    receipt.BelongsToJournal = pJournal;
                    pJournal.Receipts.Add(receipt);
                }
                else if (receipt == null)
                {
                    Log.Warn("record before the first receipt header skipped: " + line);
                }
                else
                {
                    record.BelongsToReceipt = receipt;
                    receipt.Records.Add(record);
                }
            }
            return pJournal;
        }
        #endregion

        /// <summary>
        /// receipts and records point to the journal and receipt holding them
        /// </summary>
        public JournalDTO SetRelations(JournalDTO pJournal)
        {
            foreach (ReceiptDTO receipt in pJournal.Receipts)
            {
                receipt.BelongsToJournal = pJournal;
                foreach (JournalRecordDTO record in receipt.Records)
                {
                    record.BelongsToReceipt = receipt;
                }
            }
            return pJournal;
        }

        #region private
        private static JournalDTO CreateJournal(FileInfo pInfo)
        {
            return new JournalDTO { FileInfo = pInfo, Receipts = new List<ReceiptDTO>() };
        }

        /// <summary>
        /// a receipt of a header record: its category is the receipt kind (the P1 category above the header), or the unknown
        /// category its P1 resolved to
        /// </summary>
        private static ReceiptDTO CreateReceipt(JournalRecordDTO pHeader)
        {
            List<string> fields = pHeader.PlainFields;
            return new ReceiptDTO
            {
                Categorie = (pHeader.Categorie.CategoryType == CategoryType.Header) ? pHeader.Categorie.Parent : pHeader.Categorie,
                DateTime = DateTime.ParseExact(fields[0] + " " + fields[1], DATE_TIME_FORMAT, CultureInfo.InvariantCulture),
                ReceiptNumber = long.Parse(fields[2], CultureInfo.InvariantCulture),
                ECRNumber = long.Parse(fields[3], CultureInfo.InvariantCulture),
                ClerkID = long.Parse(fields[4], CultureInfo.InvariantCulture),
                ClerkName = fields[5],
                Records = new List<JournalRecordDTO>()
            };
        }
        #endregion
    }
}
