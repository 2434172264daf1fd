/*
 * Resizes the journal viewer's filter column as the filter expander closes and opens: collapsing
 * narrows FilterColumn to 25 device-independent units and expanding widens it to 250. Both
 * handlers ignore events whose sender is not an Expander, and both widths are fixed values rather
 * than an earlier size being restored.
 */
namespace WelnoRo.ViewModel.JournalViewer.View {
    /// <summary>
    /// JournalViewer
    /// </summary>
    public partial class JournalViewer : global::System.Windows.Controls.UserControl {

        public JournalViewer() {
            this.InitializeComponent();
        }
        #region "FilterCollapsedHandler"
        
        
        #line 32 "..\..\..\..\..\..\..\WelnoRo\ViewModel\JournalViewer\View\JournalViewer.xaml"
        /// <summary>
        /// Runs when the filter collapses; the column keeps a fixed width of 25 rather than
        /// shrinking to nothing.
        /// </summary>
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
            // An event raised by anything other than an Expander leaves the column width
            // unchanged.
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
        /// <summary>
        /// Counterpart of the collapse handler; whatever width the column had before is replaced by
        /// a fixed 250.
        /// </summary>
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
    }
}
