/*
 * Root view model that owns the journal viewer, the register browser and the configurator, and
 * switches which of the viewer and configurator is visible. It reacts to three browser events. A
 * chosen journal is loaded into the viewer and shown, and a view request is routed to ChangeView.
 * A newly selected register is passed to the configurator only while that view is on screen.
 * ChangeView collapses both views before showing the requested one.
 */
using System;
using System.Windows;
using WelnoRo.ViewModel.CashRegisterConfigurator;
using WelnoRo.ViewModel.CashRegisterBrowser;
using WelnoRo.ViewModel.Common;
using WelnoRo.ViewModel.JournalViewer;

namespace WelnoRo.ViewModel {
    public class MainVM : DependencyObject {
        #region Static
        public static readonly DependencyProperty ViewerProperty = DependencyProperty.Register("Viewer", typeof(JournalViewerVM), typeof(MainVM), new UIPropertyMetadata(null));

        public static readonly DependencyProperty CashRegisterBrowserProperty = DependencyProperty.Register("CashRegisterBrowser", typeof(CashRegisterBrowserVM), typeof(MainVM), new UIPropertyMetadata(null));

        public static readonly DependencyProperty ECRConfiguratorProperty = DependencyProperty.Register("ECRConfigurator", typeof(CashRegisterConfiguratorVM), typeof(MainVM), new UIPropertyMetadata(null));
        #endregion
        #region Constructor
        public MainVM() {
            Viewer = new JournalViewerVM();
            CashRegisterBrowser = new CashRegisterBrowserVM();
            ECRConfigurator = new CashRegisterConfiguratorVM();
            // Must run after the three view models exist, since it subscribes to the browser's
            // events.
            InitEventHandler();
        }
        #endregion

        private void InitEventHandler() {
            CashRegisterBrowser.SelectedJournalChanged += SelectedJournalsChanged;
            CashRegisterBrowser.ChangeView += ChangeViewHandler;
            CashRegisterBrowser.SelectedCashRegisterChangedEvent += SelectedCashregisterChanged;
        }

        private void SelectedCashregisterChanged(object pSender, CashRegisterBrowserVM.SelectedCashRegisterChangedArgs pArgs) {
            if (ECRConfigurator == null)
                return;
            if (pArgs.Actual == null)
                return;
            // A register without a filesystem path, or a hidden configurator, is skipped;
            // ChangeView loads the current selection anyway when the configurator is shown later.
            if (string.IsNullOrEmpty(pArgs.Actual.FilesystemPath))
                return;
            if (ECRConfigurator.Visible != Visibility.Visible)
                return;
            ECRConfigurator.SetECR(pArgs.Actual);
        }

        private void ChangeViewHandler(object pSender, ElectronicCashRegisterVM.ChangeViewEventArgs pArgs) {
            ChangeView(pArgs.ViewName);
        }

        private void SelectedJournalsChanged(object pSender, CashRegisterBrowserVM.SelectedJournalChangedEventArgs pArgs) {
            // The journal is set before the switch, so the viewer is already filled when it
            // becomes visible.
            Viewer.SetJournal(pArgs.SelectedJournal);
            ChangeView("JournalViewer");
        }
        #region Properties
        /// <summary>
        /// Gets the JournalViewer VM.
        /// </summary>
        public JournalViewerVM Viewer {
            get { return (JournalViewerVM)GetValue(ViewerProperty); }
            set { SetValue(ViewerProperty, value); }
        }

        /// <summary>
        /// Gets the CashRegisterBrowser VM.
        /// </summary>
        public CashRegisterBrowserVM CashRegisterBrowser {
            get { return (CashRegisterBrowserVM)GetValue(CashRegisterBrowserProperty); }
            set { SetValue(CashRegisterBrowserProperty, value); }
        }

        /// <summary>
        /// Gets the ECRConfigurator VM.
        /// </summary>
        public CashRegisterConfiguratorVM ECRConfigurator {
            get { return (CashRegisterConfiguratorVM)GetValue(ECRConfiguratorProperty); }
            set { SetValue(ECRConfiguratorProperty, value); }
        }
        #endregion

        /// <summary>
        /// Only the viewer and the configurator have Visible toggled here; the browser stays as it
        /// is.
        /// </summary>
        private void SetAllViewsCollapsed() {
            Viewer.Visible = Visibility.Collapsed;
            ECRConfigurator.Visible = Visibility.Collapsed;
        }

        private void ChangeView(string pViewName) {
            // An empty name returns before anything is collapsed, so the current view stays on
            // screen.
            if (string.IsNullOrEmpty(pViewName))
                return;

            SetAllViewsCollapsed();

            switch (pViewName) {
                case "JournalViewer": {
                        Viewer.Visible = Visibility.Visible;
                        break;
                    }
                case "ECRConfiguration": {
                        ECRConfigurator.Visible = Visibility.Visible;
                        // Loads the browser's current register on every switch, without the path
                        // check used by SelectedCashregisterChanged.
                        ECRConfigurator.SetECR(CashRegisterBrowser.SelectedCashRegister);
                        break;
                    }
                default:
                    // An unknown name throws after both views were collapsed, so neither of them
                    // is left visible.
                    throw new NotImplementedException("View is not implemented");
            }
        }
    }
}
