/*
 * Loads the control's markup and adds no logic of its own.
 */
namespace WelnoRo.ViewModel.Common.View {
    /// <summary>
    /// DriveSelectionView
    /// </summary>
    public partial class DriveSelectionView : global::System.Windows.Controls.UserControl {

        public DriveSelectionView() {
            this.InitializeComponent();
        }
    }
}
