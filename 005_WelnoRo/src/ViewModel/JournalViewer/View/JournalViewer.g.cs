namespace WelnoRo.ViewModel.JournalViewer.View {
    /// <summary>
    /// JournalViewer
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public class JournalViewer : global::System.Windows.Controls.UserControl, global::System.Windows.Markup.IComponentConnector {
        
        
        #line 12 "..\..\..\..\..\..\..\WelnoRo\ViewModel\JournalViewer\View\JournalViewer.xaml"
        internal System.Windows.Controls.ColumnDefinition FilterColumn;
        
        
        #line default
        #line hidden
        
        private bool _contentLoaded;

        public JournalViewer() {
            this.InitializeComponent();
        }
        #region "FilterCollapsedHandler"
        
        
        #line 32 "..\..\..\..\..\..\..\WelnoRo\ViewModel\JournalViewer\View\JournalViewer.xaml"
        private void FilterCollapsedHandler(object pSender, global::System.Windows.RoutedEventArgs pE)
        
        #line default
        #line hidden
        
        {
            #region "Cast"
            
            #line 34 "..\..\..\..\..\..\..\WelnoRo\ViewModel\JournalViewer\View\JournalViewer.xaml"
            global::System.Windows.Controls.Expander Control = pSender as global::System.Windows.Controls.Expander;
            
            #line default
            #line hidden
            #endregion
            #region "NullCheck"
            
            #line 35 "..\..\..\..\..\..\..\WelnoRo\ViewModel\JournalViewer\View\JournalViewer.xaml"
            if ((Control == null)) {
                return;
            }
            
            #line default
            #line hidden
            #endregion
            #region "Collapse"
            
            #line 36 "..\..\..\..\..\..\..\WelnoRo\ViewModel\JournalViewer\View\JournalViewer.xaml"
            FilterColumn.Width = new global::System.Windows.GridLength(25);
            #endregion
        }
        #endregion
        #region "FilterExpandHandler"
        
        
        #line 39 "..\..\..\..\..\..\..\WelnoRo\ViewModel\JournalViewer\View\JournalViewer.xaml"
        private void FilterExpandedHandler(object pSender, global::System.Windows.RoutedEventArgs pE)
        
        #line default
        #line hidden
        
        {
            #region "Cast"
            
            #line 41 "..\..\..\..\..\..\..\WelnoRo\ViewModel\JournalViewer\View\JournalViewer.xaml"
            global::System.Windows.Controls.Expander Control = pSender as global::System.Windows.Controls.Expander;
            
            #line default
            #line hidden
            #endregion
            #region "NullCheck"
            
            #line 42 "..\..\..\..\..\..\..\WelnoRo\ViewModel\JournalViewer\View\JournalViewer.xaml"
            if ((Control == null)) {
                return;
            }
            
            #line default
            #line hidden
            #endregion
            #region "Expand"
            
            #line 43 "..\..\..\..\..\..\..\WelnoRo\ViewModel\JournalViewer\View\JournalViewer.xaml"
            FilterColumn.Width = new global::System.Windows.GridLength(250);
            #endregion
        }
        #endregion
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/WelnoRo;component/viewmodel/journalviewer/view/journalviewer.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\..\..\..\WelnoRo\ViewModel\JournalViewer\View\JournalViewer.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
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
            this.FilterColumn = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 2:
            
            #line 31 "..\..\..\..\..\..\..\WelnoRo\ViewModel\JournalViewer\View\JournalViewer.xaml"
            ((global::System.Windows.Controls.Expander)(target)).Expanded += new System.Windows.RoutedEventHandler(this.FilterExpandedHandler);
            
            #line default
            #line hidden
            
            #line 32 "..\..\..\..\..\..\..\WelnoRo\ViewModel\JournalViewer\View\JournalViewer.xaml"
            ((global::System.Windows.Controls.Expander)(target)).Collapsed += new System.Windows.RoutedEventHandler(this.FilterCollapsedHandler);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}
