#pragma warning disable 1591

namespace WelnoRo.ViewModel.Common.View {
    
    
    /// <summary>
    /// ReceiptView
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public class ReceiptView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        #line 16 "..\..\..\..\..\GallaLiaEasy_Client\Code_Files\ViewModel\Common\View\ReceiptView.xaml"
        
        #line default
        #line hidden

        private bool _contentLoaded;
        
        /// <summary>
        /// ReceiptView
        /// </summary>
        public ReceiptView() {
            this.InitializeComponent();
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
            System.Uri resourceLocater = new System.Uri("/WelnoRo;component/viewmodel/common/view/receiptview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\..\GallaLiaEasy_Client\Code_Files\ViewModel\Common\View\ReceiptView.xaml"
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
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
