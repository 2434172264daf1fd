using System.Windows;
using WelnoRo.ViewModel.Common;

namespace WelnoRo.ViewModel.ECRExporter.View
{
    /// <summary>
    /// The browser sets the register (ElectronicCashRegisterVM) as DataContext; the dialog's
    /// content works on an ECRExporterVM for it.
    /// </summary>
    public partial class ExportDialog : Window
    {
        public ExportDialog()
        {
            InitializeComponent();
            DataContextChanged += (pSender, pE) => ExportPanel.DataContext = new ECRExporterVM(pE.NewValue as ElectronicCashRegisterVM);
        }
    }
}
