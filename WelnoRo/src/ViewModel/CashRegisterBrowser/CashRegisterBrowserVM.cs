/*
 * The list of managed registers. Init reloads it through DataFacade.GetAllCashRegister. Choosing
 * a register raises SelectedCashRegisterChangedEvent, choosing one of its journals raises
 * SelectedJournalChanged, and a register's ChangeView request (Configure) is passed on; MainVM
 * subscribes to all three.
 */
using System.Collections.ObjectModel;
using System.Windows;
using WelnoRo.DataAccess;
using WelnoRo.ViewModel.Common;

namespace WelnoRo.ViewModel.CashRegisterBrowser
{
    /// <summary>
    /// A DependencyObject, so the three properties below are WPF dependency properties that the
    /// view can bind to.
    /// </summary>
    public class CashRegisterBrowserVM : DependencyObject
    {
        #region Static
        /// <summary>
        /// No default list is set here; the constructor assigns one before Init runs.
        /// </summary>
        public static readonly DependencyProperty CashRegistersProperty = DependencyProperty.Register("CashRegisters", typeof(ObservableCollection<ElectronicCashRegisterVM>), typeof(CashRegisterBrowserVM), new UIPropertyMetadata(null));

        /// <summary>
        /// Every change of the value goes through SelectedCashRegisterChangedCallback.
        /// </summary>
        public static readonly DependencyProperty SelectedCashRegisterProperty = DependencyProperty.Register("SelectedCashRegister", typeof(ElectronicCashRegisterVM), typeof(CashRegisterBrowserVM), new UIPropertyMetadata(null, SelectedCashRegisterChangedCallback));

        /// <summary>
        /// Every change of the value goes through SelectedJournalChangedCallback, which forwards
        /// only non-null journals.
        /// </summary>
        public static readonly DependencyProperty SelectedJournalProperty = DependencyProperty.Register("SelectedJournal", typeof(JournalVM), typeof(CashRegisterBrowserVM), new UIPropertyMetadata(null, SelectedJournalChangedCallback));
        #endregion

        #region Constructor
        /// <summary>
        /// The list must exist before Init, because Init unsubscribes from it and clears it.
        /// </summary>
        public CashRegisterBrowserVM()
        {
            CashRegisters = new ObservableCollection<ElectronicCashRegisterVM>();
            Init();
        }
        #endregion

        #region Events
        /// <summary>
        /// Handler type for SelectedJournalChanged; pSender is this browser.
        /// </summary>
        public delegate void SelectedJournalChangedEventHandler(object pSender, SelectedJournalChangedEventArgs pArgs);

        /// <summary>
        /// Handler type for SelectedCashRegisterChangedEvent; pSender is this browser.
        /// </summary>
        public delegate void SelectedCashRegisterChangedEventHandler(object pSender, SelectedCashRegisterChangedArgs pArgs);

        public event SelectedJournalChangedEventHandler SelectedJournalChanged;

        /// <summary>
        /// Raised with the register that asked for the view change as sender, not with this
        /// browser.
        /// </summary>
        public event ElectronicCashRegisterVM.ChangeViewEventHandler ChangeView;

        public event SelectedCashRegisterChangedEventHandler SelectedCashRegisterChangedEvent;

        /// <summary>
        /// Carries the journal that was chosen, which is never null.
        /// </summary>
        public class SelectedJournalChangedEventArgs
        {
            public JournalVM SelectedJournal;
        }

        /// <summary>
        /// Actual is the register that is now chosen, or null when the selection was cleared.
        /// </summary>
        public class SelectedCashRegisterChangedArgs
        {
            public ElectronicCashRegisterVM Actual;
        }
        #endregion

        #region Properties
        public ObservableCollection<ElectronicCashRegisterVM> CashRegisters
        {
            get { return (ObservableCollection<ElectronicCashRegisterVM>)GetValue(CashRegistersProperty); }
            set { SetValue(CashRegistersProperty, value); }
        }

        public ElectronicCashRegisterVM SelectedCashRegister
        {
            get { return (ElectronicCashRegisterVM)GetValue(SelectedCashRegisterProperty); }
            set { SetValue(SelectedCashRegisterProperty, value); }
        }

        public JournalVM SelectedJournal
        {
            get { return (JournalVM)GetValue(SelectedJournalProperty); }
            set { SetValue(SelectedJournalProperty, value); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reloads the registers; the selection is taken over by serial.
        /// </summary>
        public void Init()
        {
            // The serial is read before the list is cleared, because the registers loaded next are
            // new objects and can only be matched by serial.
            string selectedSerial = SelectedCashRegister != null ? SelectedCashRegister.Serial : null;
            // Unsubscribes from the old registers so they no longer forward ChangeView through
            // this browser.
            foreach (ElectronicCashRegisterVM register in CashRegisters)
            {
                register.ChangeView -= CashRegisterChangeView;
            }
            CashRegisters.Clear();
            // Each new register is subscribed before it is added, so it can forward ChangeView as
            // soon as it is in the list.
            foreach (ElectronicCashRegisterVM register in DataFacade.Instance.GetAllCashRegister())
            {
                register.ChangeView += CashRegisterChangeView;
                CashRegisters.Add(register);
                // If no new register has the old serial, SelectedCashRegister is left as it was;
                // if one does, the assignment can raise SelectedCashRegisterChangedEvent.
                if (register.Serial == selectedSerial)
                {
                    SelectedCashRegister = register;
                }
            }
        }

        private void CashRegisterChangeView(object pSender, ElectronicCashRegisterVM.ChangeViewEventArgs pArgs)
        {
            // Copies the handler first, so an unsubscribe between the null check and the call
            // cannot leave it null.
            ElectronicCashRegisterVM.ChangeViewEventHandler handler = ChangeView;
            if (handler != null)
            {
                handler(pSender, pArgs);
            }
        }

        private static void SelectedCashRegisterChangedCallback(DependencyObject pD, DependencyPropertyChangedEventArgs pE)
        {
            var vm = pD as CashRegisterBrowserVM;
            // With no subscriber there is nothing to raise.
            if (vm == null || vm.SelectedCashRegisterChangedEvent == null)
            {
                return;
            }
            // pE.NewValue is null when the selection is cleared, so Actual is null as well.
            vm.SelectedCashRegisterChangedEvent(vm, new SelectedCashRegisterChangedArgs { Actual = pE.NewValue as ElectronicCashRegisterVM });
        }

        private static void SelectedJournalChangedCallback(DependencyObject pD, DependencyPropertyChangedEventArgs pE)
        {
            var vm = pD as CashRegisterBrowserVM;
            var journal = pE.NewValue as JournalVM;
            // Clearing the journal selection raises no event, unlike clearing the register
            // selection.
            if (vm == null || journal == null || vm.SelectedJournalChanged == null)
            {
                return;
            }
            vm.SelectedJournalChanged(vm, new SelectedJournalChangedEventArgs { SelectedJournal = journal });
        }
        #endregion
    }
}
