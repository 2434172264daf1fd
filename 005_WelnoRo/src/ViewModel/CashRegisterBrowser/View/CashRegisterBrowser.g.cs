namespace WelnoRo.ViewModel.CashRegisterBrowser.View {
    /// <summary>
    /// CashRegisterBrowser
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public class CashRegisterBrowser : global::System.Windows.Controls.UserControl, global::System.Windows.Markup.IComponentConnector, global::System.Windows.Markup.IStyleConnector {
        
        
        #line 17 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
        internal System.Windows.Controls.ListBox ECRSelector;
        
        
        #line default
        #line hidden
        
        
        #line 24 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
        internal System.Windows.Controls.Button EditButton;
        
        
        #line default
        #line hidden
        
        
        #line 25 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
        internal System.Windows.Controls.Button ExportButton;
        
        
        #line default
        #line hidden
        
        
        #line 26 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
        internal System.Windows.Controls.Button ConfigureButton;
        
        
        #line default
        #line hidden
        
        private bool _contentLoaded;

        public CashRegisterBrowser() {
            this.InitializeComponent();
        }
        #region "ToolTipHandler"
        
        
        #line 53 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
        private void OpenPopUpHandler(object pSender, global::System.Windows.Input.MouseEventArgs pE)
        
        #line default
        #line hidden
        
        {
            #region "Cast"
            
            #line 55 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            global::WelnoRo.ViewModel.Common.ElectronicCashRegisterVM VM = ((global::System.Windows.Controls.Image) (pSender)).DataContext as global::WelnoRo.ViewModel.Common.ElectronicCashRegisterVM;
            
            #line default
            #line hidden
            #endregion
            #region "NullCheck"
            
            #line 56 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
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
        private void MenuEditClick(object pSender, global::System.Windows.RoutedEventArgs pE)
        
        #line default
        #line hidden
        
        {
            #region "Cast"
            
            #line 73 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            global::System.Windows.Controls.MenuItem Control = ((global::System.Windows.Controls.MenuItem) (pE.OriginalSource));
            
            #line default
            #line hidden
            #endregion
            #region "Cast"
            
            #line 76 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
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
            global::WelnoRo.ViewModel.CashRegisterEditor.CashRegisterEditorVM DialogVM = new global::WelnoRo.ViewModel.CashRegisterEditor.CashRegisterEditorVM(ECRVM);
            
            #line default
            #line hidden
            #endregion
            #region "OpenCashRegisterDialog"
            
            #line 82 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            DialogGUI.DataContext = DialogVM;
            DialogGUI.ShowDialog();
            
            #line default
            #line hidden
            #endregion
            #region "RefreshGUI"
            
            #line 84 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            Control.DataContext = DialogVM.GetValidECR();
            #endregion
        }
        #endregion
        #region "ExportDialog"
        
        
        #line 91 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
        private void MenuOpenExportDialogHandler(object pSender, global::System.Windows.RoutedEventArgs pE)
        
        #line default
        #line hidden
        
        {
            #region "Cast"
            
            #line 94 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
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
            DialogGUI.DataContext = VM;
            DialogGUI.ShowDialog();
            #endregion
        }
        #endregion
        #region "Drive Loader"
        
        
        #line 103 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
        private void OpenDriveLoaderHandler(object pSender, global::System.Windows.RoutedEventArgs pE)
        
        #line default
        #line hidden
        
        {
            #region "Cast"
            
            #line 106 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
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
            if ((DialogVM.IncomingRegister != null)) {
                if ((DialogVM.IncomingRegister.IsECRValid == true)) {
                    BrowserVM.Init();
                }
            }
            #endregion
        }
        #endregion
        #region "EditButton"
        
        
        #line 123 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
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
            global::WelnoRo.ViewModel.CashRegisterEditor.CashRegisterEditorVM DialogVM = new global::WelnoRo.ViewModel.CashRegisterEditor.CashRegisterEditorVM(EcrBrowserVM.SelectedCashRegister);
            
            #line default
            #line hidden
            #endregion
            #region "OpenCashRegisterDialog"
            
            #line 133 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            DialogGUI.DataContext = DialogVM;
            DialogGUI.ShowDialog();
            
            #line default
            #line hidden
            #endregion
            #region "RefreshGUI"
            
            #line 135 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            EcrBrowserVM.SelectedCashRegister = DialogVM.GetValidECR();
            #endregion
        }
        #endregion
        #region "Export Button"
        
        
        #line 141 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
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
            DialogGUI.DataContext = EcrBrowserVM.SelectedCashRegister;
            DialogGUI.ShowDialog();
            #endregion
        }
        #endregion
        #region "Configure Button"
        
        
        #line 156 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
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
            if ((EcrBrowserVM.SelectedCashRegister.IsConfigureable == false)) {
                return;
            }
            
            #line default
            #line hidden
            #endregion
            #region "Refresh"
            
            #line 162 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            EcrBrowserVM.SelectedCashRegister.ConfigureCommand.Execute("");
            #endregion
        }
        #endregion
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (this._contentLoaded) {
                return;
            }
            this._contentLoaded = true;
            global::System.Uri resourceLocater = new global::System.Uri("/WelnoRo;component/viewmodel/cashregisterbrowser/view/cashregisterbrowser." +
                    "xaml", global::System.UriKind.Relative);
            
            #line 1 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            global::System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal global::System.Delegate _CreateDelegate(global::System.Type delegateType, string handler) {
            return global::System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.ECRSelector = ((global::System.Windows.Controls.ListBox)(target));
            return;
            case 5:
            this.EditButton = ((global::System.Windows.Controls.Button)(target));
            
            #line 166 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            this.EditButton.Click += new System.Windows.RoutedEventHandler(this.ButtonEditClick);
            
            #line default
            #line hidden
            return;
            case 6:
            this.ExportButton = ((global::System.Windows.Controls.Button)(target));
            
            #line 170 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            this.ExportButton.Click += new System.Windows.RoutedEventHandler(this.ButtonOpenExportDialogHandler);
            
            #line default
            #line hidden
            return;
            case 7:
            this.ConfigureButton = ((global::System.Windows.Controls.Button)(target));
            
            #line 174 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            this.ConfigureButton.Click += new System.Windows.RoutedEventHandler(this.ButtonConfigureClick);
            
            #line default
            #line hidden
            return;
            case 8:
            
            #line 179 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.OpenDriveLoaderHandler);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 2:
            
            #line 69 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuEditClick);
            
            #line default
            #line hidden
            return;
            case 3:
            
            #line 90 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuOpenExportDialogHandler);
            
            #line default
            #line hidden
            return;
            case 4:
            
            #line 52 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            ((System.Windows.Controls.Image)(target)).MouseEnter += new System.Windows.Input.MouseEventHandler(this.OpenPopUpHandler);
            
            #line default
            #line hidden
            
            #line 59 "..\..\..\..\..\..\..\WelnoRo\ViewModel\CashRegisterBrowser\View\CashRegisterBrowser.xaml"
            ((System.Windows.Controls.Image)(target)).MouseLeave += new System.Windows.Input.MouseEventHandler(this.ClosePopUpHandler);
            
            #line default
            #line hidden
            return;
            }
        }
    }
}
