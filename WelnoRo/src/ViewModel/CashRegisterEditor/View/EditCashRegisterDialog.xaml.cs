/*
 * Code-behind for a WPF dialog window whose save handler just closes it.
 */
using System.Windows;

namespace WelnoRo.ViewModel.CashRegisterEditor.View
{
    public partial class EditCashRegisterDialog : Window
    {
        public EditCashRegisterDialog()
        {
            InitializeComponent();
        }

        private void SaveClicked(object pSender, RoutedEventArgs pE)
        {
            // No DialogResult is set first, so a ShowDialog caller gets false.
            this.Close();
        }
    }
}
