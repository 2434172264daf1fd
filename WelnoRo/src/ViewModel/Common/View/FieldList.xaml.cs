/*
 * Code-behind for the FieldList user control; its constructor only loads the XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using WelnoRo.DataAccess;

namespace WelnoRo.ViewModel.Common.View
{
    /// <summary>
    /// Interaction logic for FieldList.xaml
    /// </summary>
    public partial class FieldList : UserControl
    {
        public FieldList()
        {
            InitializeComponent();
        }
    }
}
