/*
 * This control's handlers react to hovering and clicks in the register browser. Hovering an image
 * toggles the ShowInfo flag of its register. Menu items and buttons open the edit, export and
 * loader dialogs, and the configure button runs the selected register's ConfigureCommand. Per-item
 * handlers take their register from the sender's DataContext. Button handlers take it from the
 * control's CashRegisterBrowserVM and its SelectedCashRegister, guarded by the ECRSelector
 * selection. Every dialog is opened with ShowDialog, so the steps after it run only once it is
 * closed: an edit puts the editor's register back in place, and a load rebuilds the list through
 * Init only for a valid register.
 */
namespace WelnoRo.ViewModel.CashRegisterBrowser.View {
    /// <summary>
    /// CashRegisterBrowser
    /// </summary>
    public partial class CashRegisterBrowser : global::System.Windows.Controls.UserControl {

        public CashRegisterBrowser() {
            this.InitializeComponent();
        }
        #region "ToolTipHandler"
        
        
        #line 53 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
        /// <summary>
        /// Sets ShowInfo on the register bound to the image, which opens its info popup;
        /// ClosePopUpHandler clears it again.
        /// </summary>
        private void OpenPopUpHandler(object pSender, global::System.Windows.Input.MouseEventArgs pE)
        
        #line default
        #line hidden
        
        {
            #region "Cast"
            
            #line 55 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            // The sender is cast directly to Image, so attaching this handler to another element
            // type throws InvalidCastException. A DataContext that is not a register yields null
            // through the as cast.
            global::WelnoRo.ViewModel.Common.ElectronicCashRegisterVM VM = ((global::System.Windows.Controls.Image) (pSender)).DataContext as global::WelnoRo.ViewModel.Common.ElectronicCashRegisterVM;
            
            #line default
            #line hidden
            #endregion
            #region "NullCheck"
            
            #line 56 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            // Nothing happens when the image is not bound to an ElectronicCashRegisterVM.
            if ((VM == null)) {
                return;
            }
            
            #line default
            #line hidden
            #endregion
            #region "PopUpOpen"
            
            #line 57 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            VM.ShowInfo = true;
            
            #line default
            #line hidden
            #endregion
        }
        
        
        #line 60 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
        /// <summary>
        /// Counterpart of OpenPopUpHandler, with the same cast and null rules; it sets ShowInfo
        /// back to false.
        /// </summary>
        private void ClosePopUpHandler(object pSender, global::System.Windows.Input.MouseEventArgs pE)
        
        #line default
        #line hidden
        
        {
            #region "Cast"
            
            #line 62 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            global::WelnoRo.ViewModel.Common.ElectronicCashRegisterVM VM = ((global::System.Windows.Controls.Image) (pSender)).DataContext as global::WelnoRo.ViewModel.Common.ElectronicCashRegisterVM;
            
            #line default
            #line hidden
            #endregion
            #region "NullCheck"
            
            #line 63 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            if ((VM == null)) {
                return;
            }
            
            #line default
            #line hidden
            #endregion
            #region "PopUpClose"
            
            #line 64 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            VM.ShowInfo = false;
            
            #line default
            #line hidden
            #endregion
        }
        #endregion
        #region "EditControl"
        
        
        #line 70 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
        /// <summary>
        /// Edits the register of the clicked menu item. The item is taken from pE.OriginalSource,
        /// the element that raised the click, rather than from pSender.
        /// </summary>
        private void MenuEditClick(object pSender, global::System.Windows.RoutedEventArgs pE)
        
        #line default
        #line hidden
        
        {
            #region "Cast"
            
            #line 73 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            // OriginalSource must be a MenuItem; a click that originates in any other element type
            // makes this direct cast throw.
            global::System.Windows.Controls.MenuItem Control = ((global::System.Windows.Controls.MenuItem) (pE.OriginalSource));
            
            #line default
            #line hidden
            #endregion
            #region "Cast"
            
            #line 76 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            // The menu item's DataContext is the register of its row; any other object gives null.
            global::WelnoRo.ViewModel.Common.ElectronicCashRegisterVM ECRVM = Control.DataContext as global::WelnoRo.ViewModel.Common.ElectronicCashRegisterVM;
            
            #line default
            #line hidden
            #endregion
            #region "NullCheck"
            
            #line 77 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            if ((ECRVM == null)) {
                return;
            }
            
            #line default
            #line hidden
            #endregion
            #region "VMandMVCreation"
            
            #line 79 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            global::WelnoRo.ViewModel.CashRegisterEditor.View.EditCashRegisterDialog DialogGUI = new global::WelnoRo.ViewModel.CashRegisterEditor.View.EditCashRegisterDialog();
            
            #line default
            #line hidden
            
            #line 80 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            // The editor receives the register instance itself, so its SaveCommand writes straight
            // into this object.
            global::WelnoRo.ViewModel.CashRegisterEditor.CashRegisterEditorVM DialogVM = new global::WelnoRo.ViewModel.CashRegisterEditor.CashRegisterEditorVM(ECRVM);
            
            #line default
            #line hidden
            #endregion
            #region "OpenCashRegisterDialog"
            
            #line 82 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            DialogGUI.DataContext = DialogVM;
            // Blocks until the dialog is closed, whether or not Save was used; the refresh below
            // runs in both cases.
            DialogGUI.ShowDialog();
            
            #line default
            #line hidden
            #endregion
            #region "RefreshGUI"
            
            #line 84 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            // GetValidECR returns the instance the editor was built with, so the menu item keeps
            // the same register object, now carrying any saved values.
            Control.DataContext = DialogVM.GetValidECR();
            #endregion
        }
        #endregion
        #region "ExportDialog"
        
        
        #line 91 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
        /// <summary>
        /// Opens the export dialog for the register bound to the sender. There is no null check
        /// here, so a sender without a register DataContext gives the dialog a null DataContext.
        /// </summary>
        private void MenuOpenExportDialogHandler(object pSender, global::System.Windows.RoutedEventArgs pE)
        
        #line default
        #line hidden
        
        {
            #region "Cast"
            
            #line 94 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            // Cast to FrameworkElement, so any element derived from it can raise this handler, not
            // only an Image or a MenuItem.
            global::WelnoRo.ViewModel.Common.ElectronicCashRegisterVM VM = ((global::System.Windows.FrameworkElement) (pSender)).DataContext as global::WelnoRo.ViewModel.Common.ElectronicCashRegisterVM;
            
            #line default
            #line hidden
            #endregion
            #region "VMandMVCreation"
            
            #line 95 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            global::WelnoRo.ViewModel.ECRExporter.View.ExportDialog DialogGUI = new global::WelnoRo.ViewModel.ECRExporter.View.ExportDialog();
            
            #line default
            #line hidden
            #endregion
            #region "Execution"
            
            #line 97 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            // The export dialog binds directly to the register view model; no separate view model
            // is created for it.
            DialogGUI.DataContext = VM;
            DialogGUI.ShowDialog();
            #endregion
        }
        #endregion
        #region "Drive Loader"
        
        
        #line 103 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
        /// <summary>
        /// Opens the loader dialog and, once it closes, reloads the browser list if a valid
        /// register came in.
        /// </summary>
        private void OpenDriveLoaderHandler(object pSender, global::System.Windows.RoutedEventArgs pE)
        
        #line default
        #line hidden
        
        {
            #region "Cast"
            
            #line 106 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            // The control's own DataContext is the browser view model; without one the handler
            // does nothing.
            CashRegisterBrowserVM BrowserVM = this.DataContext as CashRegisterBrowserVM;
            
            #line default
            #line hidden
            #endregion
            #region "NullCheck"
            
            #line 107 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            if ((BrowserVM == null)) {
                return;
            }
            
            #line default
            #line hidden
            #endregion
            #region "VMandMVCreation"
            
            #line 109 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            // A new loader view model is made for each opening, so the drive list, Directory and
            // Message start fresh every time.
            global::WelnoRo.ViewModel.CashRegisterBrowser.ECRLoader.ECRLoaderVM DialogVM = new global::WelnoRo.ViewModel.CashRegisterBrowser.ECRLoader.ECRLoaderVM();
            
            #line default
            #line hidden
            
            #line 110 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            global::WelnoRo.ViewModel.CashRegisterBrowser.ECRLoader.View.ECRLoaderDialog DialogGUI = new global::WelnoRo.ViewModel.CashRegisterBrowser.ECRLoader.View.ECRLoaderDialog();
            
            #line default
            #line hidden
            #endregion
            #region "Execution"
            
            #line 112 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            DialogGUI.DataContext = DialogVM;
            DialogGUI.ShowDialog();
            #endregion
            #region "Refresh"
            
            #line 114 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            // IncomingRegister stays null when no load succeeded, and then nothing is refreshed. A
            // register that was stored but is not valid also leaves the list as it is.
            if ((DialogVM.IncomingRegister != null)) {
                if ((DialogVM.IncomingRegister.IsECRValid == true)) {
                    // Init runs only for a register whose IsECRValid is true.
                    BrowserVM.Init();
                }
            }
            #endregion
        }
        #endregion
        #region "EditButton"
        
        
        #line 123 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
        /// <summary>
        /// Edits the register selected in the browser. It needs both the browser view model and a
        /// selection in ECRSelector.
        /// </summary>
        private void ButtonEditClick(object pSender, global::System.Windows.RoutedEventArgs pE)
        
        #line default
        #line hidden
        
        {
            #region "Cast"
            
            #line 126 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            CashRegisterBrowserVM EcrBrowserVM = this.DataContext as CashRegisterBrowserVM;
            
            #line default
            #line hidden
            #endregion
            #region "NullCheck"
            
            #line 127 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            if ((EcrBrowserVM == null)) {
                return;
            }
            
            #line default
            #line hidden
            #endregion
            #region "HasSelection"
            
            #line 128 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            // The selection is checked on the ECRSelector control, but the register that is edited
            // is the view model's SelectedCashRegister.
            if ((ECRSelector.SelectedItem == null)) {
                return;
            }
            
            #line default
            #line hidden
            #endregion
            #region "VMandMVCreation"
            
            #line 130 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            global::WelnoRo.ViewModel.CashRegisterEditor.View.EditCashRegisterDialog DialogGUI = new global::WelnoRo.ViewModel.CashRegisterEditor.View.EditCashRegisterDialog();
            
            #line default
            #line hidden
            
            #line 131 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            // CashRegisterEditorVM reads pCashRegister.Serial at once, so SelectedCashRegister
            // must not be null at this point.
            global::WelnoRo.ViewModel.CashRegisterEditor.CashRegisterEditorVM DialogVM = new global::WelnoRo.ViewModel.CashRegisterEditor.CashRegisterEditorVM(EcrBrowserVM.SelectedCashRegister);
            
            #line default
            #line hidden
            #endregion
            #region "OpenCashRegisterDialog"
            
            #line 133 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            DialogGUI.DataContext = DialogVM;
            // Blocks until the editor is closed, saved or not.
            DialogGUI.ShowDialog();
            
            #line default
            #line hidden
            #endregion
            #region "RefreshGUI"
            
            #line 135 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            // The editor returns the instance it was given, so the browser keeps the same register
            // selected after the dialog closes.
            EcrBrowserVM.SelectedCashRegister = DialogVM.GetValidECR();
            #endregion
        }
        #endregion
        #region "Export Button"
        
        
        #line 141 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
        /// <summary>
        /// Exports the selected register, behind the same two guards as ButtonEditClick.
        /// </summary>
        private void ButtonOpenExportDialogHandler(object pSender, global::System.Windows.RoutedEventArgs pE)
        
        #line default
        #line hidden
        
        {
            #region "Cast"
            
            #line 144 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            CashRegisterBrowserVM EcrBrowserVM = this.DataContext as CashRegisterBrowserVM;
            
            #line default
            #line hidden
            #endregion
            #region "NullCheck"
            
            #line 145 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            if ((EcrBrowserVM == null)) {
                return;
            }
            
            #line default
            #line hidden
            #endregion
            #region "HasSelection"
            
            #line 146 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            if ((ECRSelector.SelectedItem == null)) {
                return;
            }
            
            #line default
            #line hidden
            #endregion
            #region "VMandMVCreation"
            
            #line 148 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            global::WelnoRo.ViewModel.ECRExporter.View.ExportDialog DialogGUI = new global::WelnoRo.ViewModel.ECRExporter.View.ExportDialog();
            
            #line default
            #line hidden
            #endregion
            #region "Execution"
            
            #line 150 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            // The export dialog binds to the selected register itself.
            DialogGUI.DataContext = EcrBrowserVM.SelectedCashRegister;
            DialogGUI.ShowDialog();
            #endregion
        }
        #endregion
        #region "Configure Button"
        
        
        #line 156 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
        /// <summary>
        /// Runs configuration for the selected register, but only when it reports itself as
        /// configurable.
        /// </summary>
        private void ButtonConfigureClick(object pSender, global::System.Windows.RoutedEventArgs pE)
        
        #line default
        #line hidden
        
        {
            #region "Cast"
            
            #line 158 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            CashRegisterBrowserVM EcrBrowserVM = this.DataContext as CashRegisterBrowserVM;
            
            #line default
            #line hidden
            #endregion
            #region "NullCheck"
            
            #line 159 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            if ((EcrBrowserVM == null)) {
                return;
            }
            
            #line default
            #line hidden
            #endregion
            #region "NullCheck"
            
            #line 160 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            if ((EcrBrowserVM.SelectedCashRegister == null)) {
                return;
            }
            
            #line default
            #line hidden
            #endregion
            #region "NullCheck"
            
            #line 161 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            // CashRegisterEditorVM's save recomputes IsConfigureable after storing, so changing
            // the model can turn this action on or off. A register that is not configurable is
            // skipped without any message.
            if ((EcrBrowserVM.SelectedCashRegister.IsConfigureable == false)) {
                return;
            }
            
            #line default
            #line hidden
            #endregion
            #region "Refresh"
            
            #line 162 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            // Execute is called with an empty string as its parameter, and CanExecute is not
            // consulted first.
            EcrBrowserVM.SelectedCashRegister.ConfigureCommand.Execute("");
            #endregion
        }
        #endregion
    }
}
