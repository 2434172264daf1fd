/*
 * Loads the control's markup and nothing more; missing-comment warnings are disabled across the
 * file and restored at its end.
 */
#pragma warning disable 1591

namespace WelnoRo.ViewModel.Common.View {
    
    
    /// <summary>
    /// ReceiptView
    /// </summary>
    public partial class ReceiptView : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// ReceiptView
        /// </summary>
        public ReceiptView() {
            this.InitializeComponent();
        }
    }
}

#pragma warning restore 1591
