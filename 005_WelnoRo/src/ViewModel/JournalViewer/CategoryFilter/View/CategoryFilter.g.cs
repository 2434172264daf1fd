#pragma warning disable 1591

namespace WelnoRo.ViewModel.JournalViewer.CategoryFilter.View {
    using WelnoRo.ViewModel.Common;
    
    
    /// <summary>
    /// CategoryFilter
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public class CategoryFilter : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        #line 15 "..\..\..\..\..\GallaLiaEasy_Client\Code_Files\ViewModel\JournalViewer\CategoryFilter\View\CategoryFilter.xaml"
        
        #line default
        #line hidden

        private bool _contentLoaded;
        
        /// <summary>
        /// CategoryFilter
        /// </summary>
        public CategoryFilter() {
            this.InitializeComponent();
        }
        private void SelectedCategoryChanged(object pSender, System.Windows.RoutedPropertyChangedEventArgs<object> pE) {
        
            //Hole aktuellen DatenKontext
            CategoryFilterVM lViewModel = base.DataContext as CategoryFilterVM;
            if(null == lViewModel) {
                return;
            }
        
            //Setze Auswahl
            CategoryVM lSelectedCategory = pE.NewValue as CategoryVM;    
            if(null == lSelectedCategory) {
                return;
            }
        
            lViewModel.SelectedCategory = lSelectedCategory;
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
            System.Uri resourceLocater = new System.Uri("/WelnoRo;component/viewmodel/journalviewer/categoryfilter/view/categoryfil" +
                    "ter.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\..\GallaLiaEasy_Client\Code_Files\ViewModel\JournalViewer\CategoryFilter\View\CategoryFilter.xaml"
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
            
            #line 18 "..\..\..\..\..\GallaLiaEasy_Client\Code_Files\ViewModel\JournalViewer\CategoryFilter\View\CategoryFilter.xaml"
            ((System.Windows.Controls.TreeView)(target)).SelectedItemChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.SelectedCategoryChanged);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
