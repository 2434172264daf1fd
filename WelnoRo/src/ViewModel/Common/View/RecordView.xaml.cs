/*
 * Only loads the control's markup, with missing-comment warnings switched off for the file and
 * back on after it.
 */
#pragma warning disable 1591

namespace WelnoRo.ViewModel.Common.View {
    
    
    /// <summary>
    /// RecordView
    /// </summary>
    public partial class RecordView : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// RecordView
        /// </summary>
        public RecordView() {
            this.InitializeComponent();
        }
    }
}

#pragma warning restore 1591
