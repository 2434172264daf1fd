/*
 * Turns a cash register's stored journals into export files in one of three formats and returns
 * the list of written files. Export picks the format. The TXT and IDEA paths first load, merge,
 * relate, filter and sort the journals through the shared ServiceFactory services, while the
 * binary path copies the register's raw file tree. The IDEA path writes semicolon-separated CSV
 * tables, a DTD, an index.xml filled from a template and a copy of the raw files, then a PDF
 * summary listing what was written before it. All output lands under ECRData/ relative to the
 * working directory, and most CSV writers delete their target first and then append line by line.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.draw;
using AlraNix.DTO;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using AlraNix.Enum;
using AlraNix.Helper;
using ObmeTra.Service.ServiceContract;
using System.Collections;
using System.Configuration;

namespace ObmeTra.Service
{
    /// <summary>
    /// Holds no state besides the readonly lookup tables below, so every call to Export recomputes
    /// its paths. Repeated exports of the same register and format write into the same folder.
    /// </summary>
    public class FileExportService : AService, IFileExportService
    {
        #region Properties / Fields

        /// <summary>
        /// Maps receipt category names to the BON_TYP text written into BonHeader.csv. The keys
        /// also serve as the category filter for the main IDEA tables: they are passed to
        /// FilterReceiptsByCategoryNames, whose result feeds both BonHeader.csv and
        /// BonPositions.csv. IDEACategoryToBonType compares against the keys case-insensitively and
        /// walks up parent categories.
        /// </summary>
        private readonly Dictionary<string, string> mClassifieingBonCategorieFilterAnMapping = new Dictionary<string, string>()
                                                       {
                                                           {"Normal", "Normal"},
                                                           {"Financial Z1", "Z1-Report"},
                                                           {"Financial GT Z2", "Z2-Report"},
                                                           {"Trainee", "Training"}
                                                       };

        /// <summary>
        /// Record category names that count as positions in BonPositions.csv. IsIDEARecordCategory
        /// matches them case-insensitively. A record of any other category is left out and does not
        /// advance BON_POS.
        /// </summary>
        private readonly List<string> mBonPositionCategoryClassifieingFilter = new List<string>
                                                   {
                                                       "Department +",
                                                       "Department -",
                                                       "PLU +",
                                                       "PLU -",
                                                       "Full void",
                                                       "Item Discount %",
                                                       "Item Discount (l)",
                                                       "Item Surcharge %",
                                                       "Item Surcharge (l)"
                                                   };


        /// <summary>
        /// Separators substituted into index.xml so that the table description states what the CSV
        /// writers emit. DoStandardDetailedOutput uses these constants, while the other writers put
        /// the same ";" and "\n" literally into their strings.
        /// </summary>
        private const string COLUMN_DELIMITER = ";";
        private const string RECORD_DELIMITER = "\n";
        /// <summary>
        /// XML character reference for a line feed, substituted where index.xml needs the record
        /// delimiter as escaped text rather than as a raw newline.
        /// </summary>
        private const string RECORD_DELIMITER_ASTEXT = "&#10;";
        private const string EXTENSION = ".csv";

        /// <summary>
        /// These names are shared by the writers, by IDEAGetTableDescriptionFile and by the name
        /// comparison in the PDF file list, so a change here reaches all three places at once.
        /// </summary>
        private const string FILENAME_BON_HEADER = "BonHeader.csv";
        private const string FILENAME_BON_POSITIONS = "BonPositions.csv";
        private const string FILENAME_INFO_FILE = "Info.PDF";
        private const string DETAILTABLES_SUBDIR = "";
        #region Detaillierte Tabellen


        /// <summary>
        /// Names of the five detail tables written by IDEAExportDetailedFiles. Each one is also
        /// substituted into index.xml.
        /// </summary>
        private const string FILENAME_BON_ALL = "All.csv";
        private const string FILENAME_BON = "Bon.csv";
        private const string FILENAME_PROGRAMMING_DATA = "ProgrammingData.csv";
        private const string FILENAME_REPORT = "Report.csv";
        private const string FILENAME_SERVICE = "Service.csv";
        private const string FILENAME_P1_P2_DEFINITIONS = "P1P2Definitions.csv";
        private const string NOT_EXIST_TEXT = "";
        /// <summary>
        /// Replaces the "." in amounts written to the CSV tables. index.xml is given the same
        /// symbol through {DECIMAL_SYMBOL}.
        /// </summary>
        private const string DECIMAL_SYMBOL = ",";

        /// <summary>
        /// Column header of the detail tables: DATE, P1 and P2, then six generic fields. Each name
        /// after the first is preceded by a space, and the string already ends with the record
        /// delimiter, so DoStandardDetailedOutput writes it unchanged as the first line.
        /// </summary>
        private const string BIN_COLUMN_HEADER = "DATE; " +
                                                  "P1; " +
                                                  "P2; " +
                                                  "FELD1; " +
                                                  "FELD2; " +
                                                  "FELD3; " +
                                                  "FELD4; " +
                                                  "FELD5; " +
                                                  "FELD6\n";

        /// <summary>
        /// DoStandardDetailedOutput pads every record line to this column count.
        /// </summary>
        private const int BIN_COLUMN_HEADER_COUNT = 9; // DATE + P1 + P2 + FIELDx = 1 + 1 + 1 + 6 = 9

        #endregion

        #endregion

        #region IFileExportService

        /// <summary>
        /// Resolves the output folder, dispatches on ExportFileFormat and wraps the written files
        /// into an ExportResultDTO stamped with the current time. Any exception from any step, an
        /// unsupported format included, is shown to the user and the method returns null. Callers
        /// therefore check for null instead of catching.
        /// </summary>
        public ExportResultDTO Export(ExportParamterDTO pParameter)
        {
            try
            {
                // The folder exists on disk before any format-specific work starts.
                var exportDir = GetExportDir(pParameter.CashRegisterToExport, pParameter.ExportFileFormat);
                var exportFiles = new List<FileInfo>();
                switch (pParameter.ExportFileFormat)
                {
                    // TXT and IDEA both need the fully loaded and filtered journal, while the
                    // binary format works straight from the register's files and skips that
                    // loading.
                    case ExportFileFormat.Txt:
                        {
                            var journalDto = PrepareAndLoadJournals(pParameter);
                            exportFiles.AddRange(TXTExport(journalDto, exportDir));
                            break;
                        }
                    case ExportFileFormat.IDEA:
                        {
                            var journalDto = PrepareAndLoadJournals(pParameter);
                            exportFiles.AddRange(IDEAExport(journalDto, exportDir, pParameter));
                            break;
                        }
                    case ExportFileFormat.BinExport:
                        {
                            exportFiles.AddRange(BinaryExport(exportDir, pParameter));
                            break;
                        }
                    default:
                        // Reached for formats that have no writer. The catch below turns this into
                        // a message and a null result.
                        throw new NotImplementedException();
                }



                return new ExportResultDTO
                {
                    BelongsToRegister = pParameter.CashRegisterToExport,
                    ExportDate = DateTime.Now,
                    Parameter = pParameter,
                    ExportFiles = exportFiles
                };
            }
            catch (Exception ex)
            {
                // After the message box the method falls through to return null.
                ShowExportError(ex);
            }
            return null;
        }

        /// <summary>
        /// shows the error of an export; kept apart from Export, so that Export runs where PresentationFramework is missing (Mono)
        /// </summary>
        private static void ShowExportError(Exception pException)
        {
            MessageBox.Show("Beim Exportieren ist ein Fehler passiert: " + pException.Message);
        }

        /// <summary>
        /// Relative root of all exports, resolved against the process's current directory. Every
        /// read of the property creates the folder if it does not exist yet.
        /// </summary>
        private string ExportDir
        {
            get
            {
                if (!Directory.Exists("ECRData/"))
                {
                    Directory.CreateDirectory("ECRData/");
                }
                return "ECRData/";
            }
        }

        /// <summary>
        /// Builds ECRData/{manufacturer}/{serial}/Export/{format}/ and creates it. The manufacturer
        /// and format parts come from concatenating those objects as strings, so their ToString
        /// output decides the folder names. For the format this is the enum member name, such as
        /// IDEA or BinExport.
        /// </summary>
        private string GetExportDir(ElectronicCashRegisterDTO pRegister, ExportFileFormat pFormat)
        {
            string exportDir = ExportDir + pRegister.Model.BelongsToManufacturer + "/" + pRegister.Serial + "/Export/" + pFormat + "/";

            if (!Directory.Exists(exportDir))
            {
                Directory.CreateDirectory(exportDir);
            }



            return exportDir;
        }

        /// <summary>
        /// Returns the path of a fresh output file. It joins an optional subfolder onto the export
        /// directory, creates the folder and deletes any existing file. Callers then append to the
        /// path, so this deletion is what stops a second export from adding rows to the first one's
        /// file.
        /// </summary>
        private static string PrepareOutputFile(string pFilename, string pExportDirectory, string pSubDir = "")
        {
            var exportDirectory = pExportDirectory;

            if (!string.IsNullOrEmpty(pSubDir))
            {
                exportDirectory = exportDirectory + pSubDir + "/";
            }

            if (!Directory.Exists(exportDirectory))
            {
                Directory.CreateDirectory(exportDirectory);
            }

            string fullpath = exportDirectory + pFilename;
            if (File.Exists(fullpath))
            {
                File.Delete(fullpath);
            }

            return fullpath;
        }



        /// <summary>
        /// Builds the journal that the TXT and IDEA writers consume. The steps must run in this
        /// order: load the register's journals, merge them into one, let SetRelations link the
        /// merged data, then filter to the requested range. Loading replaces CashRegisterToExport
        /// on the caller's parameter object, so the caller sees the loaded register afterwards.
        /// </summary>
        private JournalDTO PrepareAndLoadJournals(ExportParamterDTO pParameter)
        {
            //Journaldaten vollständig laden
            pParameter.CashRegisterToExport = ServiceFactory.Instance.CashRegisterService.LoadJournals(pParameter.CashRegisterToExport);
            var mergedJournal = ServiceFactory.Instance.JournalService.Merge(pParameter.CashRegisterToExport.Journals);

            mergedJournal = ServiceFactory.Instance.JournalService.SetRelations(mergedJournal);

            //Journal auf export Zeitraum filtern
            var journalToExport = FilterJournal(pParameter, mergedJournal);
            // Sorting by receipt number in ascending order gives BON_ID its order in the IDEA
            // tables. OrderBy is stable, so receipts with equal numbers keep their merged order.
            // The Select is an identity projection.
            journalToExport.Receipts = journalToExport.Receipts.Select(receipt => receipt).OrderBy(pReceipt => pReceipt.ReceiptNumber).ToList(); // Sortiere nach Receiptnumber aufsteigend.

            return journalToExport;
        }

        /// <summary>
        /// Narrows the journal by date or by receipt-number range, depending on FilterType. Any
        /// other filter type throws, and Export turns that into the error message.
        /// </summary>
        private JournalDTO FilterJournal(ExportParamterDTO pParameter, JournalDTO pJournal)
        {

            switch (pParameter.FilterType)
            {
                case FilterType.ByDate:
                    pJournal = ServiceFactory.Instance.FilterService.FilterJournalByDate(pJournal, pParameter.DateFrom, pParameter.DateTo);
                    break;
                case FilterType.ByBonNumber:
                    pJournal = ServiceFactory.Instance.FilterService.FilterJournalByBonNumber(pJournal, pParameter.ReceiptNumberFrom, pParameter.ReceiptNumberTo);
                    break;
                default:
                    throw new NotImplementedException("Filtertyp ist nicht implementiert: " + pParameter.FilterType);
            }
            // TXTExport reads the register back from BelongsToECR, so this assignment is what
            // feeds RegisterInfo.txt.
            pJournal.BelongsToECR = pParameter.CashRegisterToExport;
            return pJournal;
        }

        #region IDEA Export

        /// <summary>
        /// Writes the full IDEA package into one folder. The order matters: the PDF info file has
        /// to come last because it lists the FileInfo objects collected by every earlier step. The
        /// raw copies go to a Binarys subfolder, and the PDF recognises them by that folder name.
        /// </summary>
        private IEnumerable<FileInfo> IDEAExport(JournalDTO pJournal, string pExportDir, ExportParamterDTO pParameter)
        {
            var exportedFiles = new List<FileInfo>();

            //erstmal die "normalen Dateien"
            exportedFiles.AddRange(IDEAExportMainFiles(pJournal, pExportDir));

            //dann die detaillierten Dateien
            exportedFiles.AddRange(IDEAExportDetailedFiles(pJournal, pExportDir));

            //Definitionsdateien
            exportedFiles.AddRange(IDEAExportDefinitionFiles(pExportDir));

            // Copies the register's raw files into Binarys/. BinaryExport throws for any
            // manufacturer it does not handle, and that aborts the whole IDEA export.
            exportedFiles.AddRange(BinaryExport(pExportDir + "Binarys/", pParameter));

            // The PDF does not appear in its own file list, because it is added only after it has
            // been written.
            exportedFiles.Add(IDEAExportPDFInfoFile(pExportDir, pParameter, pJournal, exportedFiles));

            return exportedFiles;
        }

        /// <summary>
        /// Writes the two description files next to the tables: the DTD copied verbatim from its
        /// template, and index.xml with its placeholders filled in. Both targets are deleted first.
        /// The templates are read from Service/ExportTemplates, relative to the working directory.
        /// </summary>
        private IEnumerable<FileInfo> IDEAExportDefinitionFiles(string pExportDir)
        {
            var exportedFiles = new List<FileInfo>();
            //DTD-File
            var fileName = pExportDir + "gdpdu-01-08-2002.dtd";
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            var dtd = IDEAGetDefinitionFile();
            FileHelper.WriteFile(fileName, dtd);
            exportedFiles.Add(new FileInfo(fileName));

            //Index.xml
            var indexFilename = pExportDir + "index.xml";
            if (File.Exists(indexFilename))
            {
                File.Delete(indexFilename);
            }
            var indexContent = IDEAGetTableDescriptionFile();
            FileHelper.WriteFile(indexFilename, indexContent);
            exportedFiles.Add(new FileInfo(indexFilename));

            return exportedFiles;
        }

        /// <summary>
        /// Writes the three main tables. BonHeader.csv and BonPositions.csv receive the same
        /// filtered receipt list in the same order, and both number the receipts from 1 in that
        /// order, which keeps BON_ID consistent between the two files.
        /// </summary>
        private IEnumerable<FileInfo> IDEAExportMainFiles(JournalDTO pJournal, string pExportDir)
        {
            var exportedFiles = new List<FileInfo>();

            //Filtere alle Bons, die einen relevanten Kategorientyp haben und damit einen Kassenvorgang beschreiben
            var relevantReceiptsForMainFiles = ServiceFactory.Instance.FilterService.FilterReceiptsByCategoryNames(
                new List<string>(mClassifieingBonCategorieFilterAnMapping.Keys),
                pJournal.Receipts);

            //Berichtskopfdaten 
            exportedFiles.Add(IDEAExportBonHeader(relevantReceiptsForMainFiles, pExportDir));

            //Positionsdaten
            exportedFiles.Add(IDEAExportPositions(relevantReceiptsForMainFiles, pExportDir));

            //Positionsspezifikationsdaten
            exportedFiles.Add(IDEAExportParameterDefinitions(pExportDir));

            return exportedFiles;
        }

        /// <summary>
        /// Exportiert die P1 und P2 Informationen im Bezug zu ihren Feldtypen.
        /// </summary>
        /// <param name="pExportDir"></param>
        /// <returns></returns>
        private FileInfo IDEAExportParameterDefinitions(string pExportDir)
        {
            // Describes each P1 category and each of its P2 ranges as one CSV row apiece. The file
            // is deleted first because every row, the column header included, is appended.
            var filePath = pExportDir + FILENAME_P1_P2_DEFINITIONS;
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            FileHelper.Append(filePath, "P1; P2; Resolution; Field1; Field2; Field3; Field4; Field5; Field6\n");

            var categories = ServiceFactory.Instance.CategorieService.GetAll();
            // The header category supplies the P2 code and the field names of the receipt-header
            // row, which is written once per P1 category.
            var headerCategory = ServiceFactory.Instance.CategorieService.GetHeaderCategory(Manufacturer.Gallalia);
            string headerColumns = "";

            // Joins the field names with ";" and no trailing separator, so names A, B and C give
            // "A;B;C". Without descriptions the header row ends right after "Header;".
            if (headerCategory.DatafieldDescriptions != null)
            {
                int count = 1;
                foreach (var datafieldDescription in headerCategory.DatafieldDescriptions)
                {
                    headerColumns += datafieldDescription.DatafieldDescription.Name;
                    if (count != headerCategory.DatafieldDescriptions.Count)
                    {
                        headerColumns += ";";
                    }
                    count++;
                }
            }

            // Only categories of type P1 start a block. Each block has a header row first, then
            // one row per direct child of type P2_Range; children of other types are skipped.
            foreach (var c in categories)
            {
                if (c.CategoryType == CategoryType.P1)
                {
                    var p1p2 = c.PRange.HexFrom + ";";

                    var firstLine = p1p2;
                    firstLine += headerCategory.PRange.HexFrom + ";";
                    firstLine += c.Name + " Header;";
                    firstLine += headerColumns;
                    firstLine += "\n";

                    FileHelper.Append(filePath, firstLine);

                    foreach (var childCategorie in c.Children)
                    {
                        if (childCategorie.CategoryType == CategoryType.P2_Range)
                        {
                            var row = p1p2;
                            row += childCategorie.PRange.HexFrom + ";";
                            row += childCategorie.Name;

                            if (childCategorie.DatafieldDescriptions != null && childCategorie.DatafieldDescriptions.Count > 0)
                            {
                                row += ";";
                                int count = 1;
                                foreach (var datafieldDescription in childCategorie.DatafieldDescriptions)
                                {
                                    row += datafieldDescription.DatafieldDescription.Name;
                                    if (count != childCategorie.DatafieldDescriptions.Count)
                                    {
                                        row += ";";
                                    }
                                    count++;
                                }
                            }

                            // Pads the row to the nine header columns. A row with n field names
                            // already has 3+n columns and 2+n separators, and the loop adds 6-n
                            // more. With n = 2 it runs for i = 6..9 and adds four ";", for eight
                            // separators in total. With no fields it adds six. The header row
                            // above is not padded.
                            int endCount = 4;

                            if (childCategorie.DatafieldDescriptions != null)
                                endCount += childCategorie.DatafieldDescriptions.Count;

                            for (int i = endCount; i <= 9; i++)
                            {
                                row += ";";
                            }

                            row += "\n";
                            FileHelper.Append(filePath, row);
                        }
                    }

                }
            }

            return new FileInfo(filePath);
        }

        private FileInfo IDEAExportPDFInfoFile(string pExportDir,
                                               ExportParamterDTO pParameter,
                                               JournalDTO pExportedJournal,
                                               IEnumerable<FileInfo> pExportedFiles)
        {
            // Writes the summary PDF: a title with today's date, the register details, the applied
            // filter, the continuity of receipt and Z-report numbers, and a table of the packaged
            // files. An existing file is deleted first.
            var filepath = pExportDir + FILENAME_INFO_FILE;
            if (File.Exists(filepath))
            {
                File.Delete(filepath);
            }

            var doc = new Document();
            // The writer must be attached before doc.Open. The using declaration disposes the
            // stream when the method returns, after doc.Close has finished the document.
            using var stream = new FileStream(filepath, FileMode.Create);
            PdfWriter.GetInstance(doc, stream);
            doc.Open();
            doc.AddTitle(pParameter.ExportFileFormat + "-Export");

            // Title and metadata use the format's enum name, for example "IDEA-Export vom "
            // followed by today's short date.
            var title = new Paragraph(pParameter.ExportFileFormat + "-Export vom " + DateTime.Now.Date.ToShortDateString());
            title.ExtraParagraphSpace = 20;

            doc.Add(title);
            doc.Add(Chunk.Newline);
            var seperator = new LineSeparator(1f, 100f, BaseColor.Black, Element.ALIGN_LEFT, 0);
            doc.Add(seperator);
            doc.Add(Chunk.Newline);

            var dateFrom = FormatDate(pParameter.DateFrom);
            var dateTo = FormatDate(pParameter.DateTo);

            // The validation service returns the journal with its progression results attached.
            // The Z-number progression is read directly. The receipt-number progression may be
            // null, and then the PDF shows "0 - 0".
            pExportedJournal = ServiceFactory.Instance.JournalValidationService.CheckProgressionInReceiptNumbers(pExportedJournal);
            // For example, From 12 and To 15 with continuous numbering give "12 - 15
            // (Fortlaufend)".
            string zNumberProgression = pExportedJournal.ZNumberProgression.From + " - " + pExportedJournal.ZNumberProgression.To;
            zNumberProgression += pExportedJournal.ZNumberProgression.Progession ? (" (Fortlaufend)") : ("(Nicht fortlaufend!)");

            string receiptNumberProgression = "0 - 0";
            if (pExportedJournal.ReceiptNumberProgression != null)
            {
                receiptNumberProgression = pExportedJournal.ReceiptNumberProgression.From + " - " + pExportedJournal.ReceiptNumberProgression.To;
                receiptNumberProgression += pExportedJournal.ReceiptNumberProgression.Progession ? (" (Fortlaufend)") : ("(Nicht fortlaufend!)");
            }


            #region Kassen-Informationen

            title = new Paragraph("Kassendaten");
            title.Alignment = Element.ALIGN_LEFT;
            doc.Add(title);
            doc.Add(Chunk.Newline);
            PdfPTable registerTable = new PdfPTable(2);
            registerTable.AddCell("Konvertierungstool Softwareversion");
            // The version comes from the Version key in appSettings, the same key that index.xml
            // uses.
            registerTable.AddCell(ConfigurationManager.AppSettings.Get("Version"));
            registerTable.AddCell("Name der Kasse");
            registerTable.AddCell(pParameter.CashRegisterToExport.Name);
            registerTable.AddCell("Modell der Kasse");
            registerTable.AddCell(pParameter.CashRegisterToExport.Model.Name);
            registerTable.AddCell("Hersteller der Kasse");
            registerTable.AddCell(pParameter.CashRegisterToExport.Model.BelongsToManufacturer.Name);
            registerTable.AddCell("Beschreibung der Kasse");
            registerTable.AddCell(pParameter.CashRegisterToExport.Description);
            registerTable.AddCell("Seriennummer der Kasse");
            registerTable.AddCell(pParameter.CashRegisterToExport.Serial);
            doc.Add(registerTable);
            #endregion

            #region Filter Informationen

            title = new Paragraph("Journal-Filter");
            title.Alignment = Element.ALIGN_LEFT;
            doc.Add(title);
            doc.Add(Chunk.Newline);
            var filterTable = new PdfPTable(2);
            // Only the range of the chosen filter type is listed. The count below is that of the
            // whole filtered journal, not only of the receipts that passed the category filter for
            // the main tables.
            if (pParameter.FilterType == FilterType.ByDate)
            {
                filterTable.AddCell("Ausgewählter Zeitraum");
                filterTable.AddCell(dateFrom + " - " + dateTo);
            }
            else if (pParameter.FilterType == FilterType.ByBonNumber)
            {
                filterTable.AddCell("Ausgewählter Bonintervall");
                filterTable.AddCell(pParameter.ReceiptNumberFrom + " - " + pParameter.ReceiptNumberTo);
            }
            filterTable.AddCell("Anzahl der Journaleinträge");
            filterTable.AddCell(pExportedJournal.Receipts.Count.ToString());
            doc.Add(filterTable);


            #endregion

            #region Validierung

            title = new Paragraph("Validationsregeln");
            title.Alignment = Element.ALIGN_LEFT;
            doc.Add(title);
            doc.Add(Chunk.Newline);
            var validateTable = new PdfPTable(2);

            validateTable.AddCell("Bon-Nummern");
            validateTable.AddCell(receiptNumberProgression);

            validateTable.AddCell("Z-Berichtsnummern");
            validateTable.AddCell(zNumberProgression);
            doc.Add(validateTable);

            #endregion

            #region Gepackte Dateien

            title = new Paragraph("Dateien");
            title.Alignment = Element.ALIGN_LEFT;
            doc.Add(title);
            doc.Add(Chunk.Newline);
            var filesTable = new PdfPTable(2);
            // One wildcard row stands for all copied raw files, so the loop skips every file whose
            // folder name contains Binarys or TXT.
            filesTable.AddCell("Binarys/*.*");
            filesTable.AddCell("Originaldaten aus der Kasse. Kann wieder in das konvertierungstool zurückgeladen werden");
            foreach (var file in pExportedFiles)
            {
                string fileName = "";
                string description = "";
                if (file.DirectoryName != null)
                {
                    if (file.DirectoryName.Contains("Binarys") || file.DirectoryName.Contains("TXT"))
                    {
                        continue;
                    }

                    // The DTD and index.xml get their description by extension, and the three main
                    // tables by exact file name. The detail tables match none of these and are
                    // listed with an empty description.
                    if (file.Extension == ".dtd")
                    {
                        description = "XML-Definition für index.xml";
                    }
                    else if (file.Extension == ".xml")
                    {
                        description = "Metainformationen zu den Journaldateien";
                    }
                    else if (file.Name == FILENAME_P1_P2_DEFINITIONS)
                    {
                        description = "Vollständige Beschreibungen der P1 / P2 Kodierungen";
                    }
                    else if (file.Name == FILENAME_BON_POSITIONS)
                    {
                        description = "Positionen der einzelnen Bons";
                    }
                    else if (file.Name == FILENAME_BON_HEADER)
                    {
                        description = "Daten auf Bon-Ebene";
                    }

                    fileName = file.Name;
                }
                else
                {
                    // Files without a directory name are still listed by name, with an empty
                    // description.
                    fileName = file.Name;
                }

                filesTable.AddCell(fileName);
                filesTable.AddCell(description);
            }
            doc.Add(filesTable);

            #endregion

            doc.Close();
            return new FileInfo(filepath);
        }

        /// <summary>
        /// Keeps the date part only, in the current culture's short date format, as shown in the
        /// PDF filter table.
        /// </summary>
        private string FormatDate(DateTime pDate)
        {
            return pDate.Date.ToShortDateString();
        }

        /// <summary>
        /// Writes one BonHeader.csv row per receipt, numbered from 1. Most columns come straight
        /// from the receipt. The amount columns and the report links depend on whether the receipt
        /// is a Z report, a pay-in or pay-out, or an ordinary receipt.
        /// </summary>
        private FileInfo IDEAExportBonHeader(List<ReceiptDTO> pReceipts, string pExportDir)
        {
            string filepath = pExportDir + FILENAME_BON_HEADER;
            if (File.Exists(filepath))
            {
                File.Delete(filepath);
            }

            // The column names here and the order of the concatenation below must stay aligned.
            // The UMS_BRUTTO column receives umsatz_kasse, and the UMS_KASSE column receives
            // barumsatz.
            FileHelper.Append(filepath, "BON_ID;BON_TYP;P1; P2; CATEGORY; KASS_DAT;BON_NR; KASSE_NR; MITARBEITER_ID; MITARBEITER_NAME; BON_ZEIT; UMS_BRUTTO; UMS_BR_0; UMS_BR_7; UMS_BR_19; UST_7; UST_19;ZAHLART; UMS_KASSE; STORNO;Z-REPORTNUMBER;BELONGS_TO_REPORT\n");

            var bonIdInternal = 1;
            var headerCategorie = ServiceFactory.Instance.CategorieService.GetHeaderCategory(Manufacturer.Gallalia);
            // Every header row uses the header category's code as P2, while P1 comes from the
            // receipt's own category.
            string headerP2 = headerCategorie.PRange.HexFrom;

            foreach (var receipt in pReceipts)
            {
                // Both report links default to 0 and are set only by the branches below.
                var belongsToReport = 0;
                var zReportNumber = 0;

                var bon_id = bonIdInternal.ToString();
                var bon_typ = IDEACategoryToBonType(receipt.Categorie);
                var category = receipt.Categorie.Name;
                var kass_dat = receipt.DateTime.Date.ToShortDateString();
                var bon_nr = receipt.ReceiptNumber.ToString();
                var kasse_nr = receipt.ECRNumber.ToString();
                var mitarbeiter_id = receipt.ClerkID.ToString();
                var mitarbeiter_name = receipt.ClerkName;
                // TimeOfDay has no day part, so its default string starts with hh:mm:ss, and the
                // first eight characters drop any fraction. For example, 09:05:30.1234567 becomes
                // 09:05:30.
                var bon_zeit = receipt.DateTime.TimeOfDay.ToString().Substring(0, 8);
                var p1 = receipt.Categorie.PRange.HexFrom;
                var p2 = headerP2;
                var umsatz_brutto_0 = ServiceFactory.Instance.ReceiptService.GetGrossAmountByTaxRate(receipt, 0);
                var umsatz_brutto_7 = ServiceFactory.Instance.ReceiptService.GetGrossAmountByTaxRate(receipt, 7);
                var umsatz_brutto_19 = ServiceFactory.Instance.ReceiptService.GetGrossAmountByTaxRate(receipt, 19);
                var vstufe_7_saetze = ServiceFactory.Instance.ReceiptService.GetTaxAmountByTaxRate(receipt, 7);
                var vstufe_19_saetze = ServiceFactory.Instance.ReceiptService.GetTaxAmountByTaxRate(receipt, 19);
                var umsatz_brutto_0_str = umsatz_brutto_0.ToString();
                var umsatz_brutto_7_str = umsatz_brutto_7.ToString();
                var umsatz_brutto_19_str = umsatz_brutto_19.ToString();
                var vstufe_7_saetze_str = vstufe_7_saetze.ToString();
                var vstufe_19_saetze_str = vstufe_19_saetze.ToString();
                var zahlarten_as_string = GetZahlArtenAsString(receipt);
                var storno = IsCancelReceipt(receipt) ? "true" : "false";
                // Default for ordinary receipts: gross turnover is the sum of the 0, 7 and 19
                // percent gross amounts, and the cash value starts out equal to it.
                var umsatz_kasse = (umsatz_brutto_0 + umsatz_brutto_7 + umsatz_brutto_19).ToString();
                string barumsatz = umsatz_kasse;

                // Z reports take both figures from the report's own values through
                // GetNextValueAfterValue and fall back to "0" when nothing is found. A Z1 report
                // is linked to the position of the next Z2 report in the list, searched from its
                // own BON_ID.
                if (ServiceFactory.Instance.ReceiptService.IsFinancialZReport(receipt))
                {
                    zReportNumber = ServiceFactory.Instance.ReceiptService.GetZReportNumber(receipt);
                    umsatz_kasse = ServiceFactory.Instance.ReceiptService.GetNextValueAfterValue(receipt, "Gross", 1) ?? "0";
                    barumsatz = ServiceFactory.Instance.ReceiptService.GetNextValueAfterValue(receipt, "TL-Bargeld", 2) ?? "0";

                    if (ServiceFactory.Instance.ReceiptService.IsFinancialZ1Report(receipt))
                    {
                        belongsToReport = ServiceFactory.Instance.ReceiptService.FindPositionOfNextReport(pReceipts, bonIdInternal, ReportType.Z2);
                    }


                }
                else if (ServiceFactory.Instance.ReceiptService.IsPayoutOrPayinReceipt(receipt))
                {
                    // Pay-in and pay-out receipts put the payment into barumsatz. A pay-out is
                    // written as negative, so a payment of 50 becomes -50 with BON_TYP Auszahlung,
                    // which overrides the type derived from the category.
                    var ein_aus = ServiceFactory.Instance.ReceiptService.GetPaymentAmount(receipt);
                    barumsatz = ein_aus.ToString();
                    bon_typ = "Einzahlung";
                    if (ServiceFactory.Instance.ReceiptService.IsPayoutReceipt(receipt))
                    {
                        bon_typ = "Auszahlung";
                        ein_aus *= -1; //Auszahlung als negativer Posten führen
                        barumsatz = ein_aus.ToString();
                    }
                }
                else
                {
                    // Ordinary receipts carry no Z number and are linked to the next Z1 report
                    // after their BON_ID.
                    zReportNumber = 0;
                    belongsToReport = ServiceFactory.Instance.ReceiptService.FindPositionOfNextReport(pReceipts, bonIdInternal, ReportType.Z1);
                }

                // Only these two columns get "." replaced by the decimal comma. The per-rate
                // amounts and tax amounts are written as their plain ToString output.
                umsatz_kasse = umsatz_kasse.Replace(".", DECIMAL_SYMBOL);
                barumsatz = barumsatz.Replace(".", DECIMAL_SYMBOL);

                var belongsToReport_str = belongsToReport.ToString();


                var txt = bon_id + ";" +
                          bon_typ + ";" +
                          p1 + ";" +
                          p2 + ";" +
                          category + ";" +
                          kass_dat + ";" +
                          bon_nr + ";" +
                          kasse_nr + ";" +
                          mitarbeiter_id + ";" +
                          mitarbeiter_name + ";" +
                          bon_zeit + ";" +
                          umsatz_kasse + ";" +
                          umsatz_brutto_0_str + ";" +
                          umsatz_brutto_7_str + ";" +
                          umsatz_brutto_19_str + ";" +
                          vstufe_7_saetze_str + ";" +
                          vstufe_19_saetze_str + ";" +
                          zahlarten_as_string + ";" +
                          barumsatz + ";" +
                          storno + ";" +
                          zReportNumber + ";" +
                          belongsToReport_str +
                          "\n";

                FileHelper.Append(filepath, txt);

                // Incremented once for every receipt written, matching the numbering in
                // IDEAExportPositions.
                bonIdInternal++;
            }

            var file = new FileInfo(filepath);
            return file;
        }

        /// <summary>
        /// Writes one BonPositions.csv row per qualifying record. BON_ID counts receipts exactly as
        /// IDEAExportBonHeader does. BON_POS restarts at 1 for each receipt and counts only records
        /// that pass IsIDEARecordCategory. For example, records PLU +, a record of another
        /// category, and PLU - get positions 1 and 2.
        /// </summary>
        private FileInfo IDEAExportPositions(IEnumerable<ReceiptDTO> pReceipts, string pExportDir)
        {
            // PrepareOutputFile removes any earlier file, because every line below is appended.
            var filepath = PrepareOutputFile(FILENAME_BON_POSITIONS, pExportDir);

            FileHelper.Append(filepath, "BON_ID;P1;P2;RECORD_TYPE;BON_POS;ART_NR;WARENGR;POSTEXT;MENGE;STK_BR;GES_BR;ST_PROZ\n");

            int bonId = 1;
            foreach (var receipt in pReceipts)
            {
                var bon_id = bonId.ToString();

                int bon_pos = 1;
                foreach (var jr in receipt.Records)
                {
                    if (IsIDEARecordCategory(jr.Categorie))
                    {


                        // P1 comes from the receipt's category and P2 from the record's own
                        // category, so all rows of one receipt share their P1.
                        var p1 = receipt.Categorie.PRange.HexFrom;
                        var p2 = jr.Categorie.PRange.HexFrom;
                        var record_type = jr.Categorie.Name;
                        var boniPos = bon_pos.ToString();
                        var art_nr = GetPLUID(jr);
                        var warengr = GetDepartmentID(jr);
                        var postext = GetPositionText(jr);
                        var menge = GetAmount(jr);
                        var stk_br = GetSTKGross(jr);
                        var ges_br = GetGross(jr);
                        var st_proz = GetTaxRate(jr);

                        var line = bon_id + ";" +
                                   p1 + ";" +
                                   p2 + ";" +
                                   record_type + ";" +
                                   boniPos + ";" +
                                   art_nr + ";" +
                                   warengr + ";" +
                                   postext + ";" +
                                   menge + ";" +
                                   stk_br + ";" +
                                   ges_br + ";" +
                                   st_proz + "\n";

                        FileHelper.Append(filepath, line);



                        bon_pos++;
                    }

                }
                bonId++;
            }

            var file = new FileInfo(filepath);
            return file;
        }

        /// <summary>
        /// Writes one detail table to an already prepared path: the column header, then one line
        /// per receipt, followed by one line per record when pDoRecordExport is set. Every write
        /// appends, so the caller must pass a path whose old file PrepareOutputFile has already
        /// removed.
        /// </summary>
        private FileInfo DoStandardDetailedOutput(string pFilenName, IEnumerable<ReceiptDTO> pReceipts, bool pDoRecordExport)
        {
            //Datei immer im aktuellen Kontext halten, da auf diese während der Schleifendurchläufe zugegriffen wird.
            var filepath = pFilenName;

            FileHelper.Append(filepath, BIN_COLUMN_HEADER);

            foreach (var receipt in pReceipts)
            {
                // The receipt line always has nine columns, matching BIN_COLUMN_HEADER.
                var line = IDEABinOutputReceiptToLine(receipt);
                FileHelper.Append(filepath, line);

                if (pDoRecordExport)
                {
                    foreach (var record in receipt.Records)
                    {
                        // Record lines repeat the receipt's date in the DATE column, followed by
                        // P1, P2 and the raw fields.
                        line = receipt.DateTime.Date.ToShortDateString() + ";";
                        line += IDEABinOutputJournalRecordDTOToLine(record);

                        // Closes the last data column. Up to five fields, a line shorter than nine
                        // columns, get a separator and are padded below. Six or more fields end
                        // the line here, and the padding loop does not run.
                        if (record.PlainFields == null || record.PlainFields.Count + 3 < BIN_COLUMN_HEADER_COUNT)
                        {
                            line += COLUMN_DELIMITER;
                        }
                        else
                        {
                            line += RECORD_DELIMITER;
                        }

                        //Bereinigen der Datendatei, da es keine Existenzprüfung der Elemente gibt. Leere Elemente werden mit NOT_EXIST_TEXT 
                        //aufgefüllt, jeder Eintrag wird mit dem Spaltentrenner (COLUMN_DELIMITER) voneinander getrennt. Das letzt Element
                        //schließt mit dem Zeilentrenner (RECORD_DELIMITER) ab.
                        int columnsCount = 0;
                        if (record.PlainFields != null)
                        {
                            columnsCount = record.PlainFields.Count;
                        }


                        // Fills the remaining columns with NOT_EXIST_TEXT. With two fields the
                        // line so far is date;P1;P2;f1;f2; and j runs from 6 to 9, adding three
                        // separators and the final line break, which gives nine columns. With no
                        // fields j runs from 4 to 9.
                        for (var j = (columnsCount + 4); j <= BIN_COLUMN_HEADER_COUNT; j++)
                        {
                            line = line + NOT_EXIST_TEXT;
                            line += (j == BIN_COLUMN_HEADER_COUNT) ? RECORD_DELIMITER : COLUMN_DELIMITER;
                        }

                        FileHelper.Append(filepath, line);
                    }
                }
            }

            var file = new FileInfo(filepath);
            return file;
        }


        /// <summary>
        /// Writes the five detail tables: every receipt with its records, every receipt without
        /// them, then the Service, Report and Programming Data receipts. Of those three, only
        /// Report includes record lines. Each path is prepared first so that the appending writer
        /// starts on an empty file.
        /// </summary>
        private IEnumerable<FileInfo> IDEAExportDetailedFiles(JournalDTO pJournal, string pExportDir)
        {
            var returnFiles = new List<FileInfo>();

            //1. Detail alle Positionen

            var filepath = PrepareOutputFile(FILENAME_BON_ALL, pExportDir, DETAILTABLES_SUBDIR);
            returnFiles.Add(DoStandardDetailedOutput(filepath, pJournal.Receipts, true));

            //2. Detail alle Bons
            filepath = PrepareOutputFile(FILENAME_BON, pExportDir, DETAILTABLES_SUBDIR);
            returnFiles.Add(DoStandardDetailedOutput(filepath, pJournal.Receipts, false));

            //3. Detail Service
            var relevantReceiptsForDetails = ServiceFactory.Instance.FilterService.FilterReceiptsByCategoryName("Service", pJournal.Receipts);
            filepath = PrepareOutputFile(FILENAME_SERVICE, pExportDir, DETAILTABLES_SUBDIR);
            returnFiles.Add(DoStandardDetailedOutput(filepath, relevantReceiptsForDetails, false));

            //4. Detail Report
            relevantReceiptsForDetails = ServiceFactory.Instance.FilterService.FilterReceiptsByCategoryName("Report", pJournal.Receipts);
            filepath = PrepareOutputFile(FILENAME_REPORT, pExportDir, DETAILTABLES_SUBDIR);
            returnFiles.Add(DoStandardDetailedOutput(filepath, relevantReceiptsForDetails, true));

            //5. Detail ProgramminData
            relevantReceiptsForDetails = ServiceFactory.Instance.FilterService.FilterReceiptsByCategoryName("Programming Data", pJournal.Receipts);
            filepath = PrepareOutputFile(FILENAME_PROGRAMMING_DATA, pExportDir, DETAILTABLES_SUBDIR);
            returnFiles.Add(DoStandardDetailedOutput(filepath, relevantReceiptsForDetails, false));
            return returnFiles;
        }

        /// <summary>
        /// A receipt counts as cancelled when it holds a full-void record. The result fills STORNO
        /// as "true" or "false".
        /// </summary>
        private bool IsCancelReceipt(ReceiptDTO pReceiptDTO)
        {
            return ServiceFactory.Instance.ReceiptService.FullVoidRecordExist(pReceiptDTO);
        }

        //    Normal 
        //Einzahlung
        //    Auszahlung
        //    Z1-Report
        //    Z2-Report 

        private string IDEACategoryToBonType(CategorieDTO pCategorie)
        {
            // Matches the category name case-insensitively against the mapping keys and, if that
            // fails, retries with each parent in turn. A category with no match anywhere up its
            // chain yields "Normal". For example, a child of a category named "financial z1" gives
            // "Z1-Report".
            foreach (KeyValuePair<string, string> pair in mClassifieingBonCategorieFilterAnMapping)
            {
                if (pair.Key.ToLower() == pCategorie.Name.ToLower())
                {
                    return pair.Value;
                }
            }

            if (pCategorie.Parent != null)
            {
                return IDEACategoryToBonType(pCategorie.Parent);
            }

            return "Normal";
        }


        /// <summary>
        /// Copies each journal's file into the target folder under its own name, replacing an
        /// existing copy. A journal whose source file does not exist still appears in the returned
        /// list, pointing at a path where nothing was copied.
        /// </summary>
        private IEnumerable<FileInfo> IDEACopyBinaryJournals(ElectronicCashRegisterDTO pECR, string pExportDir)
        {
            if (!Directory.Exists(pExportDir))
            {
                Directory.CreateDirectory(pExportDir);
            }

            var filenames = new List<FileInfo>();

            foreach (var journal in pECR.Journals)
            {
                var newPath = pExportDir + journal.FileInfo.Name;

                //Datei im Repositoryordner überschreiben
                if (File.Exists(newPath))
                {
                    File.Delete(newPath);
                }

                if (File.Exists(journal.FileInfo.FullName))
                {
                    File.Copy(journal.FileInfo.FullName, newPath);
                }

                filenames.Add(new FileInfo(newPath));
            }

            return filenames;
        }

        /// <summary>
        /// This getter and the ones below each read one named field of the record. When the record
        /// lacks that field they return NOT_EXIST_TEXT, so the position row still gets its cell.
        /// </summary>
        private string GetSTKGross(JournalRecordDTO pJournalRecordDTO)
        {
            var jrf = ServiceFactory.Instance.JournalRecordService.GetFieldByFieldName(pJournalRecordDTO, "UnitPrice");
            if (jrf == null)
                return NOT_EXIST_TEXT;

            return jrf.Value.ToString();
        }

        /// <summary>
        /// Collects the MethodOfPayment value of every payment record and joins them with ", ",
        /// giving for example "Cash, Card". A receipt without payment records yields
        /// NOT_EXIST_TEXT.
        /// </summary>
        private string GetZahlArtenAsString(ReceiptDTO pReceiptDTO)
        {
            List<string> zahlarten = new List<string>();
            List<JournalRecordDTO> zahlungsRecords = ServiceFactory.Instance.ReceiptService.GetPaymentRecords(pReceiptDTO);
            foreach (var zahlungsRecord in zahlungsRecords)
            {
                JournalRecordFieldDTO jrf = ServiceFactory.Instance.JournalRecordService.GetFieldByFieldName(zahlungsRecord, "MethodOfPayment");
                zahlarten.Add(jrf.Value.ToString());
            }

            if (zahlarten.Count < 1)
                return NOT_EXIST_TEXT;

            string actualZahlArtString = "";
            var index = 1;
            foreach (var zahlart in zahlarten)
            {
                actualZahlArtString += zahlart;
                if (zahlarten.Count != index)
                    actualZahlArtString += ", ";
                index++;
            }
            return actualZahlArtString;
        }

        /// <summary>
        /// Any exception from the tax-rate lookup is swallowed, and the cell is written as
        /// NOT_EXIST_TEXT.
        /// </summary>
        private string GetTaxRate(JournalRecordDTO pJournalRecordDTO)
        {
            string taxRate;
            try
            {
                taxRate = ServiceFactory.Instance.JournalRecordService.GetTaxRate(pJournalRecordDTO).ToString();
            }
            catch (Exception)
            {
                taxRate = NOT_EXIST_TEXT;
            }
            return taxRate;
        }

        /// <summary>
        /// Discount and surcharge records carry their value in Amount rather than GrossAmount. The
        /// "." in the value's string becomes the decimal comma, so 2.50 is written as 2,50.
        /// </summary>
        private string GetGross(JournalRecordDTO pJournalRecordDTO)
        {
            var fieldName = "GrossAmount";
            if (pJournalRecordDTO.Categorie.Name.Contains("Item Discount") || pJournalRecordDTO.Categorie.Name.Contains("Item Surcharge"))
                fieldName = "Amount";

            var jrf = ServiceFactory.Instance.JournalRecordService.GetFieldByFieldName(pJournalRecordDTO, fieldName);
            if (jrf == null)
                return NOT_EXIST_TEXT;

            return jrf.Value.ToString().Replace(".", DECIMAL_SYMBOL);
        }

        private string GetAmount(JournalRecordDTO pJournalRecordDTO)
        {
            var jrf = ServiceFactory.Instance.JournalRecordService.GetFieldByFieldName(pJournalRecordDTO, "Multiplicator");
            if (jrf == null)
                return NOT_EXIST_TEXT;

            return jrf.Value.ToString();
        }

        /// <summary>
        /// Item discounts take their position text from the Text field. Every other record,
        /// surcharges included, uses Name.
        /// </summary>
        private string GetPositionText(JournalRecordDTO pJournalRecordDTO)
        {
            JournalRecordFieldDTO jrf;
            if (pJournalRecordDTO.Categorie.Name.Contains("Item Discount"))
            {
                jrf = ServiceFactory.Instance.JournalRecordService.GetFieldByFieldName(pJournalRecordDTO, "Text");
            }
            else
            {
                jrf = ServiceFactory.Instance.JournalRecordService.GetFieldByFieldName(pJournalRecordDTO, "Name");
            }

            if (jrf == null)
                return NOT_EXIST_TEXT;

            return jrf.Value.ToString();
        }

        private string GetPLUID(JournalRecordDTO pJournalRecordDTO)
        {
            var jrf = ServiceFactory.Instance.JournalRecordService.GetFieldByFieldName(pJournalRecordDTO, "PLUID");
            if (jrf == null)
                return NOT_EXIST_TEXT;

            return jrf.Value.ToString();
        }

        private string GetDepartmentID(JournalRecordDTO pJournalRecordDTO)
        {
            var jrf = ServiceFactory.Instance.JournalRecordService.GetFieldByFieldName(pJournalRecordDTO, "DepartmentID");
            if (jrf == null)
                return NOT_EXIST_TEXT;

            return jrf.Value.ToString();
        }

        private string GetRabatt(ReceiptDTO pReceiptDTO)
        {
            return ServiceFactory.Instance.ReceiptService.GetDiscount(pReceiptDTO).ToString();
        }

        /// <summary>
        /// Builds a receipt line in the nine columns of BIN_COLUMN_HEADER: date, receipt category
        /// code, header category code, the date again, the full time of day, the receipt number and
        /// three empty cells.
        /// </summary>
        private string IDEABinOutputReceiptToLine(ReceiptDTO pReceipt)
        {
            var headerCategory = ServiceFactory.Instance.CategorieService.GetHeaderCategory(Manufacturer.Gallalia);
            string bonLine;
            bonLine = pReceipt.DateTime.Date.ToShortDateString() + ";";
            bonLine = bonLine + pReceipt.Categorie.PRange.HexFrom + ";";
            bonLine = bonLine + headerCategory.PRange.HexFrom + ";";
            bonLine = bonLine + pReceipt.DateTime.Date.ToShortDateString() + ";";
            bonLine = bonLine + pReceipt.DateTime.TimeOfDay + ";";
            bonLine = bonLine + pReceipt.ReceiptNumber + ";";
            bonLine = bonLine + ";";
            bonLine = bonLine + ";";
            bonLine = bonLine + "\n";

            return bonLine;
        }

        /// <summary>
        /// Joins P1, P2 and every plain field with ";", turning "." into "," in each field. A null
        /// field list gives just P1;P2.
        /// </summary>
        private string IDEABinOutputJournalRecordDTOToLine(JournalRecordDTO pRecord)
        {
            string fieldLine = pRecord.P1 + ";" + pRecord.P2;

            foreach (var field in pRecord.PlainFields ?? new List<string>())
            {
                var value = field.Replace(".", ",");
                fieldLine = fieldLine + ";" + value;
            }
            return fieldLine;
        }
        /// <summary>
        /// Case-insensitive membership test against the position category list.
        /// </summary>
        private bool IsIDEARecordCategory(CategorieDTO pCategorie)
        {
            foreach (string s in mBonPositionCategoryClassifieingFilter)
            {
                if (pCategorie.Name.ToLower() == s.ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The DTD is returned unchanged from its template file.
        /// </summary>
        private string IDEAGetDefinitionFile()
        {
            return FileHelper.ReadFileAsString("Service/ExportTemplates/gdpdu-01-08-2002.dtd");
        }

        /// <summary>
        /// Fills the index.xml template. Each placeholder is replaced by the matching file name or
        /// delimiter constant, the current short date, the configured Version or a fixed
        /// application name. A placeholder this method does not list stays in the output as
        /// written.
        /// </summary>
        private string IDEAGetTableDescriptionFile()
        {
            string tableDescription = FileHelper.ReadFileAsString("Service/ExportTemplates/index.xml");
            tableDescription = tableDescription.Replace("{DATE}", DateTime.Now.Date.ToShortDateString());
            tableDescription = tableDescription.Replace("{CDNUMBER}", "1");
            tableDescription = tableDescription.Replace("{FILENAME_POSITIONS}", FILENAME_BON_POSITIONS);
            tableDescription = tableDescription.Replace("{COLUMNDELIMITER}", COLUMN_DELIMITER);
            tableDescription = tableDescription.Replace("{RECORDDELIMITER}", RECORD_DELIMITER);
            tableDescription = tableDescription.Replace("{FILENAME_BONHEADER}", FILENAME_BON_HEADER);
            tableDescription = tableDescription.Replace("{FILENAME_REPORTS}", FILENAME_REPORT);
            tableDescription = tableDescription.Replace("{FILENAME_PROGRAMMINGDATA}", FILENAME_PROGRAMMING_DATA);
            tableDescription = tableDescription.Replace("{FILENAME_SERVICE}", FILENAME_SERVICE);

            tableDescription = tableDescription.Replace("{FILENAME_BONALL}", FILENAME_BON_ALL);
            tableDescription = tableDescription.Replace("{FILENAME_BON}", FILENAME_BON);

            tableDescription = tableDescription.Replace("{DECIMAL_SYMBOL}", DECIMAL_SYMBOL);
            var version = ConfigurationManager.AppSettings.Get("Version");
            tableDescription = tableDescription.Replace("{SoftwareVersion}", version);
            tableDescription = tableDescription.Replace("{ApplicationName}", "MultiData-Management-Suite");

            tableDescription = tableDescription.Replace("{FILENAME_P1P2Definitions}", FILENAME_P1_P2_DEFINITIONS);

            tableDescription = tableDescription.Replace("{RECORDDELIMITER_ASTEXT}", RECORD_DELIMITER_ASTEXT);
            return tableDescription;
        }

        #endregion

        #region TXT Export

        /// <summary>
        /// Writes RegisterInfo.txt with the register's name and ID, and Journal.txt with a readable
        /// dump of every receipt, both into the same folder.
        /// </summary>
        private IEnumerable<FileInfo> TXTExport(JournalDTO pJournal, string pExportDir)
        {
            var registerInfoFile = TXTExportCashRegister(pJournal.BelongsToECR, pExportDir);
            var journalFile = TxtExportJournal(pJournal, pExportDir);
            return new List<FileInfo> { registerInfoFile, journalFile };
        }

        private FileInfo TXTExportCashRegister(ElectronicCashRegisterDTO pRegister, string pExportDir)
        {
            // The register comes from the journal's BelongsToECR, which FilterJournal sets.
            if (pRegister == null)
                throw new ArgumentNullException("pRegister", "Journals cannot be null");

            var txt = RegisterToString(pRegister);

            if (!Directory.Exists(pExportDir))
            {
                Directory.CreateDirectory(pExportDir);
            }

            var filepath = pExportDir + "RegisterInfo.txt";
            FileHelper.WriteFile(filepath, txt);

            var file = new FileInfo(filepath);
            return file;
        }

        private FileInfo TxtExportJournal(JournalDTO pJournal, string pExportDir)
        {
            // The old Journal.txt is deleted before the new text is written.
            var filepath = pExportDir + "Journal.txt";
            var txt = JournalToString(pJournal);

            if (File.Exists(filepath))
            {
                File.Delete(filepath);
            }

            FileHelper.WriteFile(filepath, txt);

            var file = new FileInfo(filepath);
            return file;
        }

        /// <summary>
        /// A register named Kasse1 with ID 7 gives "Kasse1(7)".
        /// </summary>
        private string RegisterToString(ElectronicCashRegisterDTO pRegister)
        {
            var output = pRegister.Name;
            output = output + "(" + pRegister.ID + ")";

            return output;
        }

        /// <summary>
        /// Builds the dump as one string: a count line, then for each receipt a banner, its number,
        /// date, record count, category and clerk. Each record follows with its category, P1/P2 and
        /// numbered typed fields.
        /// </summary>
        private string JournalToString(JournalDTO pJournal)
        {
            var output = "";
            output = output + pJournal.Receipts.Count + " receipts \n";

            foreach (var receipt in pJournal.Receipts)
            {
                output += "\n ###########################-Receipt-############################ \n";

                // A null record list is shown as zero records, and the record loop below is
                // skipped.
                var countrec = (receipt.Records != null) ? receipt.Records.Count : 0;

                output = output + "Receipt#" + receipt.ReceiptNumber + " Date:" + receipt.DateTime + " records: " + countrec + "\n";
                output = output + "Categorie: " + receipt.Categorie + " " + receipt.Categorie.PRange + " \n";
                output = output + "Clerk: " + receipt.ClerkName + "(" + receipt.ClerkID + ")\n";

                output += "\n ################################################################ \n";

                var i = 1;

                if (receipt.Records != null)
                    foreach (var record in receipt.Records)
                    {
                        output = output + "\nRecord#" + i + " " + record.Categorie.Name + " (" + record.P1 + " / " + record.P2 + ")\n";

                        // Records without typed fields still get their title line and separator,
                        // with no Fields block.
                        if (record.TypedFields != null)
                        {
                            output += "\tFields: \n";

                            var x = 1;


                            foreach (var field in record.TypedFields)
                            {
                                output = output + "\t\tField# " + x + "\t" + field.Name + " (" + field.Type + ") -> " +
                                         field.Value + "\n";
                                x++;
                            }
                        }

                        output += "\n ------------------------------------------ \n";
                        i++;
                    }
            }
            return output;
        }

        #endregion

        #region Binary Export

        /// <summary>
        /// Copies the register's raw folder tree into pExportDir. The register, its model and its
        /// manufacturer must all be set. Only one manufacturer value is handled, and any other one
        /// throws.
        /// </summary>
        private IEnumerable<FileInfo> BinaryExport(string pExportDir, ExportParamterDTO pParameter)
        {
            if (pParameter.CashRegisterToExport == null)
                throw new ArgumentException("Cashregister is null");

            if (pParameter.CashRegisterToExport.Model == null)
                throw new ArgumentException("Model of Register ist not set");

            if (pParameter.CashRegisterToExport.Model.BelongsToManufacturer == null)
                throw new ArgumentException("manufacturer of register is unknown");

            var returnVal = new List<FileInfo>();

            var sourceDirectories = new List<string>();

            if (pParameter.CashRegisterToExport.Model.BelongsToManufacturer.AsEnum == Manufacturer.Gallalia)
            {
                //Kopiere alle Journale
                sourceDirectories.Add(pParameter.CashRegisterToExport.FilesystemPath);

                foreach (var path in sourceDirectories)
                {
                    if (Directory.Exists(path))
                    {
                        // A FilesystemPath that does not exist is skipped, so the returned list is
                        // then empty.
                        returnVal.AddRange(FileHelper.CopyDirectoryRecursive(path, pExportDir, "Export"));
                    }
                }
            }
            else
            {
                throw new NotImplementedException("Manufacturer not implemented");
            }

            return returnVal;
        }

        #endregion

        #endregion
    }
}
