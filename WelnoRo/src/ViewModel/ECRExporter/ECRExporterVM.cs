/*
 * Export parameters of one register: file format, filter by date range or by receipt-number
 * range. Export runs DataFacade.Export and lists the written files.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using AlraNix.DTO;
using AlraNix.Enum;
using WelnoRo.Commands;
using WelnoRo.DataAccess;
using WelnoRo.ViewModel.Common;

namespace WelnoRo.ViewModel.ECRExporter
{
    /// <summary>
    /// View model for the export panel; because it is a DependencyObject, its inputs and Message
    /// are dependency properties that bindings can watch, and the export itself runs through
    /// ExportCommand.
    /// </summary>
    public class ECRExporterVM : DependencyObject
    {
        #region Static
        /// <summary>
        /// Both date bounds start at today's date at midnight; DateTo is widened to the end of its
        /// day only when the export parameters are built.
        /// </summary>
        public static readonly DependencyProperty DateFromProperty = DependencyProperty.Register("DateFrom", typeof(DateTime), typeof(ECRExporterVM), new UIPropertyMetadata(DateTime.Today));

        public static readonly DependencyProperty DateToProperty = DependencyProperty.Register("DateTo", typeof(DateTime), typeof(ECRExporterVM), new UIPropertyMetadata(DateTime.Today));

        /// <summary>
        /// Receipt-number bounds start at 0; both these and the date bounds are always sent with
        /// the export, with the chosen FilterType travelling alongside them.
        /// </summary>
        public static readonly DependencyProperty ReceiptNumberFromProperty = DependencyProperty.Register("ReceiptNumberFrom", typeof(int), typeof(ECRExporterVM), new UIPropertyMetadata(0));

        public static readonly DependencyProperty ReceiptNumberToProperty = DependencyProperty.Register("ReceiptNumberTo", typeof(int), typeof(ECRExporterVM), new UIPropertyMetadata(0));

        /// <summary>
        /// Holds the message of the last failed export's exception; it starts empty and is cleared
        /// at the start of each run.
        /// </summary>
        public static readonly DependencyProperty MessageProperty = DependencyProperty.Register("Message", typeof(string), typeof(ECRExporterVM), new UIPropertyMetadata(""));
        #endregion

        #region Constructor
        public ECRExporterVM(ElectronicCashRegisterVM pCashRegister)
        {
            CashRegister = pCashRegister;
            ExportFileFormat = new EnumVM<ExportFileFormat>();
            FilterType = new EnumVM<FilterType>();
            ExportFiles = new ObservableCollection<string>();
            // The command can run only while a register was supplied; the export dialog passes
            // null when its DataContext is not an ElectronicCashRegisterVM, so a null register
            // disables export instead of reaching ToDataTransferObject in ExportExecute.
            ExportCommand = new RelayCommand(ExportExecute, p => CashRegister != null);
        }
        #endregion

        #region Properties
        public ElectronicCashRegisterVM CashRegister { get; private set; }

        public EnumVM<ExportFileFormat> ExportFileFormat { get; private set; }

        public EnumVM<FilterType> FilterType { get; private set; }

        public DateTime DateFrom
        {
            get { return (DateTime)GetValue(DateFromProperty); }
            set { SetValue(DateFromProperty, value); }
        }

        public DateTime DateTo
        {
            get { return (DateTime)GetValue(DateToProperty); }
            set { SetValue(DateToProperty, value); }
        }

        public int ReceiptNumberFrom
        {
            get { return (int)GetValue(ReceiptNumberFromProperty); }
            set { SetValue(ReceiptNumberFromProperty, value); }
        }

        public int ReceiptNumberTo
        {
            get { return (int)GetValue(ReceiptNumberToProperty); }
            set { SetValue(ReceiptNumberToProperty, value); }
        }

        /// <summary>
        /// Full names of the files the last export wrote.
        /// </summary>
        public ObservableCollection<string> ExportFiles { get; private set; }

        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        public RelayCommand ExportCommand { get; private set; }
        #endregion

        #region Methods
        private void ExportExecute(object pParameter)
        {
            // Results and message of the previous run are cleared first, so a failed run shows an
            // empty file list beside its error.
            ExportFiles.Clear();
            Message = "";
            // DateTo example: 5 March at any time of day becomes 5 March 23:59:59.9999999, one
            // tick before 6 March, while DateFrom is passed exactly as set.
            var parameter = new ExportParamterDTO
            {
                ExportFileFormat = ExportFileFormat.GetEnum(),
                FilterType = FilterType.GetEnum(),
                DateFrom = DateFrom,
                // the whole last day belongs to the range
                DateTo = DateTo.Date.AddDays(1).AddTicks(-1),
                ReceiptNumberFrom = ReceiptNumberFrom,
                ReceiptNumberTo = ReceiptNumberTo,
                CashRegisterToExport = CashRegister.ToDataTransferObject()
            };
            try
            {
                // Only exceptions from the export itself and from listing its files are caught;
                // building the parameter above runs outside the try.
                ExportResultDTO result = DataFacade.Instance.Export(parameter);
                // A null result or file list leaves ExportFiles empty without setting any message.
                if (result != null && result.ExportFiles != null)
                {
                    foreach (FileInfo file in result.ExportFiles)
                    {
                        ExportFiles.Add(file.FullName);
                    }
                }
            }
            catch (Exception ex)
            {
                Message = ex.Message;
            }
        }
        #endregion
    }
}
