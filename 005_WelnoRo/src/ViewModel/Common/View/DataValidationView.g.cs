#pragma warning disable 1591

namespace WelnoRo.ViewModel.Common.View {
    
    
    /// <summary>
    /// DataValidationView
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public class DataValidationView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        #line 15 "..\..\..\..\..\GallaLiaEasy_Client\Code_Files\ViewModel\Common\View\DataValidationView.xaml"
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// DataValidationView
        /// </summary>
        public DataValidationView() {
            this.InitializeComponent();
        }
        
        //Zeigt Nachrichten an
        private void ShowMessagesHandler(object pSender, System.Windows.Input.MouseEventArgs pE) {
        
            //Validierungs-ViewModel
            DataValidationVM lViewModel = base.DataContext as DataValidationVM;
            if(null == lViewModel) {
                return;
            }
        
            lViewModel.ShowMessages = true;
        }
        
        //Schließt Nachrichten
        private void CloseMessagesHandler(object pSender, System.Windows.Input.MouseEventArgs pE) {
        
            //Validierungs-ViewModel
            DataValidationVM lViewModel = base.DataContext as DataValidationVM;
            if(null == lViewModel) {
                return;
            }
        
            lViewModel.ShowMessages = false;
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (this._contentLoaded) {
                return;
            }
            this._contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/WelnoRo;component/viewmodel/common/view/datavalidationview.xaml", System.UriKind.Relative);

            #line 1 "..\..\..\..\..\GallaLiaEasy_Client\Code_Files\ViewModel\Common\View\DataValidationView.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);

            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            
            #line 18 "..\..\..\..\..\GallaLiaEasy_Client\Code_Files\ViewModel\Common\View\DataValidationView.xaml"
            ((System.Windows.Controls.Image)(target)).MouseEnter += new System.Windows.Input.MouseEventHandler(this.ShowMessagesHandler);
            
            #line default
            #line hidden
            
            #line 19 "..\..\..\..\..\GallaLiaEasy_Client\Code_Files\ViewModel\Common\View\DataValidationView.xaml"
            ((System.Windows.Controls.Image)(target)).MouseLeave += new System.Windows.Input.MouseEventHandler(this.CloseMessagesHandler);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
