/*
 * Passes the item newly selected in the control to SelectedCategory of the CategoryFilterVM held
 * as DataContext, ignoring the event when either is missing or of another type; missing-comment
 * warnings are off for the file.
 */
#pragma warning disable 1591

namespace WelnoRo.ViewModel.JournalViewer.CategoryFilter.View {
    using WelnoRo.ViewModel.Common;
    
    
    /// <summary>
    /// CategoryFilter
    /// </summary>
    public partial class CategoryFilter : System.Windows.Controls.UserControl {
        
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
            // A deselection or a non-category item leaves the previous SelectedCategory in place
            // rather than clearing it.
            if(null == lSelectedCategory) {
                return;
            }
        
            lViewModel.SelectedCategory = lSelectedCategory;
        }
    }
}

#pragma warning restore 1591
