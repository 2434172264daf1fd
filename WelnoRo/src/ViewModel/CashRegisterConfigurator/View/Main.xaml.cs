/*
 * Code-behind for a WPF user control that only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace WelnoRo.ViewModel.CashRegisterConfigurator.View
{
    public partial class Main : UserControl
    {
        public Main()
        {
            InitializeComponent();
        }
    }
}
