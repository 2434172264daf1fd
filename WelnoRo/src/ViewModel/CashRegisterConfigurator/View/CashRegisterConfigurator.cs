/*
 * Code-behind for the till configurator view, which handles four template save buttons, the
 * template combo boxes and an image picker. Each save handler asks for a name through a modal
 * string dialog, rejects names already known to DataFacade by asking again, and then passes the
 * name to the matching template collection on the view model taken from DataContext. All combo
 * boxes share one selection handler that protects unsaved edits on IRevertable templates. The
 * image button copies the chosen bitmap path into the text box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WelnoRo.DataAccess;
using WelnoRo.LanguageManager;
using WelnoRo.ViewModel.Common.Interface;
using WelnoRo.ViewModel.Common.View;
using Microsoft.Win32;

namespace WelnoRo.ViewModel.CashRegisterConfigurator.View
{
    /// <summary>
    ///     Interaction logic for CashRegisterConfigurator.xaml
    /// </summary>
    public partial class CashRegisterConfigurator
    {
        public CashRegisterConfigurator()
        {
            InitializeComponent();
        }

        private void SelectImageClick(object pSender, RoutedEventArgs pE)
        {
            // A cancelled dialog returns an empty string and keeps any path already in the text box.
            string filename = ShowImageSelection();

            if (filename != "")
            {
                ImagePathTextBox.Text = filename;
            }
        }

        private static string ShowImageSelection()
        {
            // Configure open file dialog box
            var dlg = new OpenFileDialog
            {
                FileName = "Image",
                DefaultExt = ".bmp",
                Filter = "Images (.bmp)|*.bmp"
            };

            // Show open file dialog box
            bool? result = dlg.ShowDialog();

            // Starts empty so every path that doesn't confirm the dialog returns an empty string
            // rather than null.
            var name = "";

            // Process open file dialog box results
            if (result.Value)
            {
                name = dlg.FileName;
            }

            return name;
        }



        /// <summary>
        /// The input is pre-filled with a localised default name. The method returns the text only
        /// when the dialog reports a positive Result, and null otherwise.
        /// </summary>
        private string ShowConfigurationNameDialog()
        {
            var stringDialog = new StringDialog();
            stringDialog.Title = LanguageManager.LanguageManager.GetValueByName("Configuration_ChooseNameForConfiguration");
            stringDialog.ApplyButton.Content = LanguageManager.LanguageManager.GetValueByName("General_OK");
            stringDialog.CancelButton.Content = LanguageManager.LanguageManager.GetValueByName("General_Cancel");
            stringDialog.Value.Text = LanguageManager.LanguageManager.GetValueByName("Configuration_NewTemplate");


            stringDialog.ShowDialog();

            if (stringDialog.Result)
            {
                return stringDialog.Value.Text;
            }
            else
            {
                return null;
            }

        }

        private void SaveClerkTemplateClickedHandler(object pSender, RoutedEventArgs pE)
        {
            var name = ShowConfigurationNameDialog();

            // Both cancel (null) and a blank entry end the save without storing anything.
            if (String.IsNullOrEmpty(name)) return;

            if (DataFacade.Instance.ClerkConfigurationNameExists(name))
            {
                MessageBox.Show(LanguageManager.LanguageManager.GetValueByName("Configuration_ErrorMessageConfigurationWithSameNameExists"));
                // Calling itself opens the name dialog again, and this repeats until an unused
                // name is entered or the user cancels. The return stops the outer call from also
                // saving.
                SaveClerkTemplateClickedHandler(this, new RoutedEventArgs());
                return;
            }

            // The view model is looked up only after a valid name exists. If DataContext is not a
            // CashRegisterConfiguratorVM, the chosen name is dropped silently.
            var vm = DataContext as CashRegisterConfiguratorVM;
            if (vm == null) return;

            vm.ClerkTemplates.SaveSelectedTemplateAs(name);
        }

        /// <summary>
        /// Follows the same steps as the clerk handler, but checks department names and saves to
        /// the department templates.
        /// </summary>
        private void SaveDepartmentTemplateClickedHandler(object pSender, RoutedEventArgs pE)
        {
            var name = ShowConfigurationNameDialog();

            if (String.IsNullOrEmpty(name)) return;

            if (DataFacade.Instance.DepartmentConfigurationNameExists(name))
            {
                MessageBox.Show(LanguageManager.LanguageManager.GetValueByName("Configuration_ErrorMessageConfigurationWithSameNameExists"));
                SaveDepartmentTemplateClickedHandler(this, new RoutedEventArgs());
                return;
            }

            var vm = DataContext as CashRegisterConfiguratorVM;
            if (vm == null) return;

            vm.DepartmentTemplates.SaveSelectedTemplateAs(name);
        }

        /// <summary>
        /// Follows the same steps as the clerk handler, but checks PLU names and saves to the PLU
        /// templates.
        /// </summary>
        private void SavePluTemplateClickedHandler(object pSender, RoutedEventArgs pE)
        {
            var name = ShowConfigurationNameDialog();

            if (String.IsNullOrEmpty(name)) return;

            if (DataFacade.Instance.PLUConfigurationNameExists(name))
            {
                MessageBox.Show(LanguageManager.LanguageManager.GetValueByName("Configuration_ErrorMessageConfigurationWithSameNameExists"));
                SavePluTemplateClickedHandler(this, new RoutedEventArgs());
                return;
            }

            var vm = DataContext as CashRegisterConfiguratorVM;
            if (vm == null) return;

            vm.PluTemplates.SaveSelectedTemplateAs(name);
        }

        /// <summary>
        /// Follows the same steps as the clerk handler, but checks system configuration names and
        /// saves to the system templates.
        /// </summary>
        private void SaveSystemConfigurationClickedHandler(object pSender, RoutedEventArgs pE)
        {
            var name = ShowConfigurationNameDialog();

            if (String.IsNullOrEmpty(name)) return;

            if (DataFacade.Instance.SystemConfigurationNameExists(name))
            {
                MessageBox.Show(LanguageManager.LanguageManager.GetValueByName("Configuration_ErrorMessageConfigurationWithSameNameExists"));
                SaveSystemConfigurationClickedHandler(this, new RoutedEventArgs());
                return;
            }

            var vm = DataContext as CashRegisterConfiguratorVM;
            if (vm == null) return;

            vm.SystemTemplates.SaveSelectedTemplateAs(name);
        }

        private void SelectedTemplateChanged(object pSender, SelectionChangedEventArgs pE)
        {
            // The first selection in a box has no removed item, so there is nothing to protect.
            if (pE.RemovedItems == null || pE.RemovedItems.Count <= 0) return;

            // Only the first removed item is checked, which is the previously selected template in
            // a single-selection combo box.
            var originTemplate = pE.RemovedItems[0] as IRevertable;

            if (originTemplate == null) return;
            if (!originTemplate.ChangesMade) return;

            var sender = (ComboBox) pSender;
            if (sender.Items.Count < 1) return;

            var result = MessageBox.Show("Ungespeicherte Änderungen gefunden. Änderungen werden verworfen. Fortfahren?", "Abbrechen?", MessageBoxButton.OKCancel);

            if (result == MessageBoxResult.Cancel)
            {
                // Restoring the old selection raises SelectionChanged again with the newly picked
                // item as the removed one. That nested call prompts only if that item also reports
                // changes.
                sender.SelectedItem = originTemplate;
                return;
            }

            // Confirming discards the old template's edits, so its ChangesMade no longer triggers
            // this prompt.
            originTemplate.RevertChanges();
        }
    }
}
