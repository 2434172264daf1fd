using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using log4net;
using AlraNix.DTO;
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

        public JournalDTO Merge(List<JournalDTO> pJournalsToMerge)
        {
            throw new NotImplementedException();
        }

        public JournalDTO LoadJournal(JournalDTO pJournal)
        {
            throw new NotImplementedException();
        }
        #endregion

        public JournalDTO SetRelations(JournalDTO pJournal)
        {
            throw new NotImplementedException();
        }

        #region private
        private static JournalDTO CreateJournal(FileInfo pInfo)
        {
            return new JournalDTO { FileInfo = pInfo, Receipts = new List<ReceiptDTO>() };
        }
        #endregion
    }
}
