/*
 * Base of the view models that MainVM shows as a module (journal viewer, configurator). Visible
 * is switched by MainVM.ChangeView; a module starts collapsed.
 */
using System.Windows;

namespace WelnoRo.ViewModel
{
    public class MainViewModel : DependencyObject
    {
        #region Static
        public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register("Visible", typeof(Visibility), typeof(MainViewModel), new UIPropertyMetadata(Visibility.Collapsed));
        #endregion

        #region Constructor
        public MainViewModel(string pModuleName)
        {
            ModuleName = pModuleName;
        }
        #endregion

        #region Properties
        public string ModuleName { get; private set; }

        public Visibility Visible
        {
            get { return (Visibility)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }
        #endregion
    }
}
