using System.Windows;
using WelnoRo.ViewModel;

namespace WelnoRo
{
    /// <summary>
    /// Main window (App's StartupUri): hosts the register browser, the journal viewer and the
    /// configurator of one MainVM.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            DataContext = new MainVM();
        }
    }
}
