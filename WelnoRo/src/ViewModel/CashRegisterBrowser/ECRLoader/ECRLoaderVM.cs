/*
 * Loads a register from a directory (the register's card or a copy of it) and stores it. A
 * register that is already managed keeps the name, description and model given to it in the program.
 * IncomingRegister is the loaded register; the browser reloads its list when it is valid.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using WelnoRo.Commands;
using WelnoRo.DataAccess;
using WelnoRo.ViewModel.Common;

namespace WelnoRo.ViewModel.CashRegisterBrowser.ECRLoader
{
    public class ECRLoaderVM : DependencyObject
    {
        #region Static
        /// <summary>
        /// Directory defaults to an empty string, so LoadCommand stays disabled until a path or
        /// drive is entered.
        /// </summary>
        public static readonly DependencyProperty DirectoryProperty = DependencyProperty.Register("Directory", typeof(string), typeof(ECRLoaderVM), new UIPropertyMetadata(""));

        /// <summary>
        /// Stays null until a load gets past StoreRegister; the browser tests it for null after the
        /// dialog closes.
        /// </summary>
        public static readonly DependencyProperty IncomingRegisterProperty = DependencyProperty.Register("IncomingRegister", typeof(ElectronicCashRegisterVM), typeof(ECRLoaderVM), new UIPropertyMetadata(null));

        public static readonly DependencyProperty MessageProperty = DependencyProperty.Register("Message", typeof(string), typeof(ECRLoaderVM), new UIPropertyMetadata(""));
        #endregion

        #region Constructor
        public ECRLoaderVM()
        {
            // Drives are read once, when the view model is created, and only drives whose IsReady
            // is true are listed. A drive inserted later appears only when the dialog is opened
            // again.
            Drives = new ObservableCollection<string>(DriveInfo.GetDrives().Where(d => d.IsReady).Select(d => d.Name));
            // CanExecute is false for a null or empty Directory.
            LoadCommand = new RelayCommand(LoadExecute, p => !string.IsNullOrEmpty(Directory));
        }
        #endregion

        #region Properties
        /// <summary>
        /// Ready drives, offered as directories to load from.
        /// </summary>
        public ObservableCollection<string> Drives { get; private set; }

        public string Directory
        {
            get { return (string)GetValue(DirectoryProperty); }
            set { SetValue(DirectoryProperty, value); }
        }

        public ElectronicCashRegisterVM IncomingRegister
        {
            get { return (ElectronicCashRegisterVM)GetValue(IncomingRegisterProperty); }
            set { SetValue(IncomingRegisterProperty, value); }
        }

        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        public RelayCommand LoadCommand { get; private set; }
        #endregion

        #region Methods
        /// <summary>
        /// Loads, merges and stores in one pass. Any exception is caught and its text goes to
        /// Message. If the exception comes before the assignment of IncomingRegister, that property
        /// keeps its previous value.
        /// </summary>
        private void LoadExecute(object pParameter)
        {
            try
            {
                ElectronicCashRegisterVM incoming = DataFacade.Instance.CashregisterLoadFromDirectory(Directory);
                // For a serial that is already managed, the stored record's name, description and
                // model overwrite the loaded values. Reading a card again therefore keeps what was
                // set in the program.
                if (DataFacade.Instance.CashRegisterIsAlreadyManaged(incoming))
                {
                    ElectronicCashRegisterVM managed = DataFacade.Instance.GetCashRegisterBySerial(incoming.Serial);
                    incoming.Name = managed.Name;
                    incoming.Description = managed.Description;
                    incoming.Model = managed.Model;
                }
                // Holds the instance that StoreRegister returns, not the loaded one.
                IncomingRegister = DataFacade.Instance.StoreRegister(incoming);
                // On success the message is the register's ToString text.
                Message = IncomingRegister.ToString();
            }
            catch (Exception ex)
            {
                Message = ex.Message;
            }
        }
        #endregion
    }
}
