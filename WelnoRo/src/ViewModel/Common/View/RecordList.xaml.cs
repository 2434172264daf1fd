/*
 * Code-behind for a WPF user control whose visual content is defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace WelnoRo.ViewModel.Common.View {
    /// <summary>
    /// Interaktionslogik für RecordList.xaml
    /// </summary>
    public partial class RecordList : UserControl {
        public RecordList() {
            // Builds the XAML-defined content; without this call the control renders empty.
            InitializeComponent();
        }
    }
}
