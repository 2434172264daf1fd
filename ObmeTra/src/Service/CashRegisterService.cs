/*
 * Loads electronic cash register data from a directory, keeps a local copy under an
 * "ECRData/<manufacturer>/<serial>/" tree, and passes store and lookup calls through to the cash
 * register DAO from DaoFactory. LoadFromDirectory uses ParseInitFile to read the first line of
 * INITFILE.INI into a DTO. It then attaches a model from ManufacturerService and journals from
 * JournalService. If the directory is not yet the local target, it copies it there and calls
 * itself again on the copy. LoadJournals fills in journals that have no receipts through
 * JournalService, and then SetRelations sets back-references down the register, journal, receipt
 * and record tree. Every public method logs when it starts, and every one except GetAll logs a
 * failure and rethrows it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using log4net;
using AlraNix.DTO;
using AlraNix.Enum;
using AlraNix.Helper;
using PriroVo;
using PriroVo.Dao.Interface;
using ObmeTra.Service.ServiceContract;

namespace ObmeTra.Service
{
    public class CashRegisterService : ICashRegisterService
    {
        #region Fields
        /// <summary>
        /// One logger is shared by all instances, named after this class through reflection.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region ICashRegisterService Member
        /// <summary>
        /// Returns whatever the DAO's CreateUpdate returns. pDTO.Name is read before the try block,
        /// so a null pDTO throws there and the DAO is never called.
        /// </summary>
        public ElectronicCashRegisterDTO Store(ElectronicCashRegisterDTO pDTO)
        {
            Log.Info("Trying to Store ECR: " + pDTO.Name);
            try
            {
                return DaoFactory.Instance.CashRegisterDao.CreateUpdate(pDTO);
            }
            catch (Exception ex)
            {
                Log.Error("Store failed.", ex);
                throw;
            }            
        }

        /// <summary>
        /// The list overload of SetRelations used here only copies the DAO's list into a new list.
        /// On failure this method does not rethrow. It returns the current value of registers: the
        /// empty list if the DAO threw, or the DAO's own result if the copy step threw, which is
        /// null when the DAO returned null.
        /// </summary>
        public List<ElectronicCashRegisterDTO> GetAll()
        {
            Log.Info("Trying to fetch all ECR");
            List<ElectronicCashRegisterDTO> registers = new List<ElectronicCashRegisterDTO>();
            try
            {
                registers = DaoFactory.Instance.CashRegisterDao.GetAll();
                registers = this.SetRelations(registers);
                return registers;
            }
            catch (Exception ex)
            {
                Log.Error("Fetching of all ECR failed", ex);
                return registers;
            }

        }


        public ElectronicCashRegisterDTO LoadFromDirectory(string pDir)
        {
            Log.Info("Trying to load cashregister from directory");
            try
            {
                // An empty or missing path fails here, before the trailing-character check below
                // could work on an empty string.
                if (!Directory.Exists(pDir))
                {
                    throw new ArgumentException("Directory does not exist " + pDir);
                }

                try
                {
                    // Only a forward slash counts as a trailing separator, so "D:/ecr" becomes
                    // "D:/ecr/" while "D:\ecr\" becomes "D:\ecr\/". The path must end in "/" so
                    // that file names can be joined to it and so that it can equal the target path
                    // compared below.
                    string slash = pDir.Substring(pDir.Length - 1, 1);
                    if (slash != "/")
                    {
                        pDir = pDir + "/";
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Preparing directory failed", ex);
                    throw;
                }

                ElectronicCashRegisterDTO result;
                // Only directories that contain INITFILE.INI are supported; without it the method
                // throws NotImplementedException.
                if (File.Exists(pDir + "INITFILE.INI"))
                {
                    Log.Info("Initfile of cashregister found");
                    result = this.ParseInitFile(pDir + "INITFILE.INI");
                    // The model always comes from the manufacturer service's unknown model for the
                    // manufacturer passed here; the init file plays no part in choosing it.
                    result.Model = ServiceFactory.Instance.ManufacturerService.GetUnknownModelByManufacturer(Manufacturer.Gallalia);
                    try
                    {
                        // A journal read failure is logged as a warning and rethrown, so the outer
                        // catch logs it a second time as an error.
                        result.Journals = ServiceFactory.Instance.JournalService.FromDirectory(pDir, false);                        
                    }
                    catch (Exception ex)
                    {
                        Log.Warn("Error while reading journals from " + pDir, ex);
                        throw;
                    }                    
                }
                else
                {
                    throw new NotImplementedException("SAMSUNG machines are not implemented yet");
                }

                // Falls back to "Unknown" when the model or its manufacturer is null.
                String manufacturer = "Unknown";
                if (result.Model != null && result.Model.BelongsToManufacturer != null)
                {
                    manufacturer = result.Model.BelongsToManufacturer.Name;
                }
                // ParseInitFile always sets Serial from a substring, so the current-time fallback
                // applies only if Serial is null.
                String serialnumber = result.Serial ?? DateTime.Now.ToString();

                // Example: manufacturer "X" and serial "12345678" give "ECRData/X/12345678/". The
                // path is relative, so it resolves against the process's current directory.
                String inCashRegisterDirectoryPath = "ECRData/" + manufacturer + "/" + serialnumber + "/";
                // This is an exact string comparison. On the first call from an outside directory
                // it fails, so the files are copied and the method runs again on the copy, where
                // pDir already ends in "/" and matches. That second pass parses and reads journals
                // again from the copy, and its result replaces the one built here.
                if (pDir != inCashRegisterDirectoryPath)
                {
                    String copiedDir = this.CopyECRToLocalFileSystem(pDir, inCashRegisterDirectoryPath);
                    return this.LoadFromDirectory(copiedDir);
                    
                }


                // The path is set only on the pass that loads from the local copy.
                result.FilesystemPath = inCashRegisterDirectoryPath;

                return result;
            }
            catch (Exception ex)
            {
                Log.Error("Error while loading cashregister from directory!", ex);
                throw;
            }
        }

        /// <summary>
        /// Journals whose Receipts are null or empty are replaced in place in pRegister.Journals by
        /// JournalService.LoadJournal; journals that already have receipts are left as they are.
        /// The same register object is changed and returned after its back-references are set. A
        /// null Journals list throws and is rethrown.
        /// </summary>
        public ElectronicCashRegisterDTO LoadJournals(ElectronicCashRegisterDTO pRegister)
        {
            Log.Info("Trying to load journals from cashregister: " + pRegister.Name);
            try
            {
                for (int i = 0; i < pRegister.Journals.Count; i++)
                {
                    if (pRegister.Journals[i].Receipts == null || pRegister.Journals[i].Receipts.Count < 1)
                    {
                        pRegister.Journals[i] = ServiceFactory.Instance.JournalService.LoadJournal(pRegister.Journals[i]);                        
                    }
                }
                pRegister = this.SetRelations(pRegister);
                return pRegister;
            }
            catch (Exception ex)
            {
                Log.Error("Loading of journals of cashregister: " + pRegister.Name + " failed", ex);
                throw;
            }
            

        }

        public bool CashRegisterExists(ElectronicCashRegisterDTO pCashRegister)
        {
            Log.Info("trying to determine if cashregister: " + pCashRegister.Name + " already exists");
            try
            {
                // The DAO decides what counts as existing; this method only logs and rethrows
                // failures.
                return DaoFactory.Instance.CashRegisterDao.Exists(pCashRegister);
            }
            catch (Exception ex)
            {
                Log.Error("determination failed", ex);
                throw;
            }
        }

        public ElectronicCashRegisterDTO GetBySerial(String pSerial)
        {
            Log.Info("Trying to get a register by its serial");            
            try
            {
                return DaoFactory.Instance.CashRegisterDao.GetBySerial(pSerial);
            } 
            catch (Exception ex)
            {
                Log.Error("getting register by serial failed", ex);
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Sets each journal's register, each receipt's journal and each record's receipt, and
        /// returns the same instance. A null Journals, Receipts or Records collection anywhere in
        /// the tree throws, which is logged and rethrown.
        /// </summary>
        private ElectronicCashRegisterDTO SetRelations(ElectronicCashRegisterDTO pRegister)
        {
            Log.Info("Trying to set relations of cashregister: " + pRegister.Name);
            try
            {
                foreach (JournalDTO j in pRegister.Journals)
                {
                    j.BelongsToECR = pRegister;
                    foreach (ReceiptDTO r in j.Receipts)
                    {
                        r.BelongsToJournal = j;
                        foreach (JournalRecordDTO record in r.Records)
                        {
                            record.BelongsToReceipt = r;
                        }
                    }
                }
                return pRegister;
            }
            catch (Exception ex)
            {
                Log.Error("Setting relations of cashregister failed", ex);
                throw;
            }

        }

        /// <summary>
        /// Copies the register references into a new list in the same order. It does not touch
        /// journals or set any back-references. A null list throws ArgumentNullException, which is
        /// logged and rethrown.
        /// </summary>
        private List<ElectronicCashRegisterDTO> SetRelations(List<ElectronicCashRegisterDTO> pRegisters)
        {
            Log.Info("Trying to set relations to a list of cashregisters");
            try
            {
                if (pRegisters == null)
                {
                    throw new ArgumentNullException("pRegisters");
                }
                List<ElectronicCashRegisterDTO> result = new List<ElectronicCashRegisterDTO>();
                foreach (ElectronicCashRegisterDTO ec in pRegisters)
                {                    
                    result.Add(ec);                    
                }
                return result;
            }
            catch (Exception ex)
            {
                Log.Error("setting relations failed", ex);
                throw;
            }
        }

        private String CopyECRToLocalFileSystem(String pFromDir, String pToDir)
        {
            Log.Info("copyieing cashregister-files to local filesystem");
            try
            {
                // CreateDirectory also creates any missing parent folders such as "ECRData/X/".
                if (!Directory.Exists(pToDir))
                {
                    Directory.CreateDirectory(pToDir);
                }
                FileHelper.CopyDirectoryRecursive(pFromDir, pToDir);
                // The target path is returned so the caller can load from it next.
                return pToDir;
            }
            catch (Exception ex)
            {
                Log.Error("copying of cashregisterfiles failed", ex);
                throw;
            }
        }

        /// <summary>
        /// Conversion runs in two phases, slicing fixed-width fields and then converting them. Each
        /// phase wraps its failure in a new Exception with its own message, and the outer catch
        /// logs it again and rethrows.
        /// </summary>
        private ElectronicCashRegisterDTO ParseInitFile(String pFile)
        {
            Log.Info("trying to parse info file of ECR");
            try
            {
                if (!File.Exists(pFile))
                {
                    Log.Error("InitFile was not found");
                    throw new ArgumentException("InitFile not found " + pFile);
                }

                ElectronicCashRegisterDTO result = new ElectronicCashRegisterDTO();
                
                String FW_Version;
                String serial;
                String ECRNumber;
                String taxid;
                String sdCardNumber;
                String checksum;
                
                try
                {
                    Log.Info("Reading initstring");
                    // Only this one line of the file is read; the position 1 is passed to
                    // FileHelper.ReadLine.
                    String initString = FileHelper.ReadLine(pFile, 1);
                    Log.Info("InitString is " + initString.Length + " characters long");

                    Log.Info("Trying to determine FW-Version of ECR");
                    // Fixed-width layout: [0,5) firmware version, [6,14) serial, [14,18) register
                    // number, [30,41) tax ID, [41,45) SD card number, [45,53) checksum. Character
                    // 5 and characters 18 to 29 are skipped. A line shorter than 53 characters
                    // makes Substring throw.
                    FW_Version = initString.Substring(0, 5);
                    Log.Info("Version is " + FW_Version);

                    Log.Info("Trying to determine ECRSerial");
                    serial = initString.Substring(6, 8);
                    Log.Info("Serial is " + serial);

                    Log.Info("Trying to determine ECRNumber");
                    ECRNumber = initString.Substring(14, 4);
                    Log.Info("ECRNumber is " + ECRNumber);

                    Log.Info("Trying to determine taxID");
                    taxid = initString.Substring(30, 11);
                    Log.Info("TaxID is " + taxid);

                    Log.Info("trying to determine sdCardNumber");
                    sdCardNumber = initString.Substring(41, 4);
                    Log.Info("sdCardnumber is " + sdCardNumber);

                    Log.Info("Trying to determine checksum");
                    checksum = initString.Substring(45, 8);
                    Log.Info("Checksum is " + checksum);                                                                    
                }
                catch (Exception ex)
                {
                    Log.Error("reading init string failed", ex);
                    throw new Exception("reading init string failed", ex);
                }

                try
                {
                    Log.Info("Casting values");

                    Log.Info("Parsing softwareversion to double");
                    // Every "Q" is removed before conversion, so "Q1.20" is passed on as "1.20".
                    if (FW_Version.Contains("Q"))
                    {
                        FW_Version = FW_Version.Replace("Q", "");
                    }
                    result.SoftwareVersion = ConvertHelper.StringToDouble(FW_Version);
                    Log.Info("Softwareversion is " + result.SoftwareVersion);

                    // Serial, tax ID and checksum are stored as raw substrings, untrimmed.
                    result.Serial = serial;

                    Log.Info("Parsing ECRNumber as int");
                    // Int32.Parse accepts surrounding spaces and leading zeros, so "0012" becomes
                    // 12. Other non-digit characters throw FormatException, which is wrapped as a
                    // casting failure.
                    result.ECRNumber = Int32.Parse(ECRNumber);
                    Log.Info("ECRNumber is now: " + result.ECRNumber);

                    result.TaxID = taxid;

                    Log.Info("Parsing SDCardnumber as integer");
                    result.SDCardNumber = Int32.Parse(sdCardNumber);
                    Log.Info("SD-Cardnumber is now " + result.SDCardNumber);

                    result.Checksum = checksum;

                }
                catch (Exception ex)
                {
                    Log.Error("Casting of values failed", ex);
                    throw new Exception("Casting of values failed", ex);
                }

                return result;
            }
            catch (Exception ex)
            {
                Log.Error("parsing of initfile failed", ex);
                throw;
            }
        }
        
    }
}
