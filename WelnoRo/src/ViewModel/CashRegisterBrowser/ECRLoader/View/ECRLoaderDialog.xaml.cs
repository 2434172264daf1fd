using System.Windows;

namespace WelnoRo.ViewModel.CashRegisterBrowser.ECRLoader.View
{
    /// <summary>
    /// Dialog of the ECRLoaderVM; the browser reads IncomingRegister after it is closed.
    /// </summary>
    public partial class ECRLoaderDialog : Window
    {
        public ECRLoaderDialog()
        {
            InitializeComponent();
        }
    }
}
