/*
 * Internal journal contract: store, load and merge several journals into one, and build journals
 * from a directory or from a file's FileInfo metadata.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AlraNix.DTO;

namespace ObmeTra.Service.ServiceContract 
{
internal interface IJournalService {
    JournalDTO Store(JournalDTO pJournal);
    List<JournalDTO> FromDirectory(String pDirectoryName, Boolean pLoadJournals);
    JournalDTO FromMetaData(FileInfo pInfo);
    JournalDTO Merge(List<JournalDTO> pJournalsToMerge);
    JournalDTO LoadJournal(JournalDTO pJournal);
    }
}
