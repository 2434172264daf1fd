/*
 * Shows or hides the validation messages from two mouse handlers that set ShowMessages on the
 * DataValidationVM held as DataContext; missing-comment warnings are switched off for the file and
 * back on at its end.
 */
#pragma warning disable 1591

namespace WelnoRo.ViewModel.Common.View {
    
    
    /// <summary>
    /// DataValidationView
    /// </summary>
    public partial class DataValidationView : System.Windows.Controls.UserControl {
        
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
            // A DataContext that is unset or of another type leaves the flag untouched instead of
            // throwing on the null view model.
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
    }
}

#pragma warning restore 1591
