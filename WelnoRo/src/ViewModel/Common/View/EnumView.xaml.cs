/*
 * Code-behind for an empty user control; the constructor only loads its markup.
 */
using System.Windows.Controls;

namespace WelnoRo.ViewModel.Common.View
{
    /// <summary>
    ///     Interaction logic for EnumView.xaml
    /// </summary>
    public partial class EnumView : UserControl
    {
        public EnumView()
        {
            InitializeComponent();
        }
    }
}
