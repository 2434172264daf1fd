/*
 * Handles the configurator view's events for picking a bitmap image and for saving clerk,
 * department, product and system templates under a new name. Each save handler asks for a name
 * through a localized dialog and checks it against stored names through DataFacade. Only then does
 * it pass the name to the matching template list of the CashRegisterConfiguratorVM held in
 * DataContext. When a combo box moves away from a template with unsaved edits, the user is asked
 * first. The old selection is then either restored or its changes are reverted.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using WelnoRo.DataAccess;
using WelnoRo.ViewModel.Common.Interface;
using WelnoRo.ViewModel.Common.View;
using WelnoRo.LanguageManager;

namespace WelnoRo.ViewModel.CashRegisterConfigurator.View {
    /// <summary>
    /// Interaction logic for CashRegisterConfigurator1880.xaml
    /// </summary>
    public partial class CashRegisterConfigurator1880 : UserControl {
        public CashRegisterConfigurator1880() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Writes the path the picker returns into the text box; a cancelled dialog keeps any
        /// earlier path.
        /// </summary>
        private void SelectImageClick(object pSender, RoutedEventArgs pE) {
            var path = ShowImageSelection();
            if (path != "") {
                ImagePathTextBox.Text = path;
            }
        }

        /// <summary>
        /// Opens a file picker limited to .bmp files and returns the chosen path; the path stays
        /// empty unless ShowDialog reports true.
        /// </summary>
        private static string ShowImageSelection() {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.FileName = "Image";
            dlg.DefaultExt = ".bmp"; 
            dlg.Filter = "Images (.bmp)|*.bmp"; 
            bool? result = dlg.ShowDialog();
            string path = "";
            if (result.Value) {
                path = dlg.FileName; 
            } 
            return path;
        }

        /// <summary>
        /// Trys to display a dialog for choosing the name of a configuration.
        /// </summary>
        /// <returns>
        /// returns the name of a configuration. label <c>null</c> if no name was given.
        /// </returns>
        private string ShowConfigurationNameDialog() {
            var dialog = new StringDialog();
            dialog.Title = LanguageManager.LanguageManager.GetValueByName("Configuration_ChooseNameForConfiguration");
            dialog.ApplyButton.Content = LanguageManager.LanguageManager.GetValueByName("General_OK");
            dialog.CancelButton.Content = LanguageManager.LanguageManager.GetValueByName("General_Cancel");
            // Prefills the field with a localized default name that the user can accept or
            // overwrite.
            dialog.Value.Text = LanguageManager.LanguageManager.GetValueByName("Configuration_NewTemplate");
            dialog.ShowDialog();
            var result = dialog.Result;
            // A false Result means the dialog was dismissed, and the null returned then makes
            // every save handler stop.
            if (result)
                return dialog.Value.Text;
            return null;
        }

        private void SaveClerkTemplateClickedHandler(object pSender, RoutedEventArgs pE) {
            var name = ShowConfigurationNameDialog();
            // A null or empty name ends the save without touching the view model.
            if (string.IsNullOrEmpty(name))
                return;

            var nameIsInUse = DataFacade.Instance.ClerkConfigurationNameExists(name);

            // A taken name shows a message and then calls this handler again, so the user is asked
            // until they enter a free name or cancel; the outer call returns, so the template is
            // saved at most once.
            if (nameIsInUse) {
                MessageBox.Show(LanguageManager.LanguageManager.GetValueByName("Configuration_ErrorMessageConfigurationWithSameNameExists"));
                SaveClerkTemplateClickedHandler(this, new RoutedEventArgs());
                return;
            }

            // The name check runs before this check, so without a CashRegisterConfiguratorVM the
            // dialog still appears but nothing is saved.
            var dataContext = DataContext as CashRegisterConfiguratorVM;
            if (dataContext == null)
                return;
            dataContext.ClerkTemplates.SaveSelectedTemplateAs(name);
        }

        private void SaveDepartmentTemplateClickedHandler(object pSender, RoutedEventArgs pE) {
            var name = ShowConfigurationNameDialog();
            if (string.IsNullOrEmpty(name))
                return;

            var nameIsInUse = DataFacade.Instance.DepartmentConfigurationNameExists(name);
            // Same name check and retry loop as the clerk handler, against stored department
            // names.
            if (nameIsInUse) {
                MessageBox.Show(LanguageManager.LanguageManager.GetValueByName("Configuration_ErrorMessageConfigurationWithSameNameExists"));
                SaveDepartmentTemplateClickedHandler(this, new RoutedEventArgs());
                return;
            }

            var dataContext = DataContext as CashRegisterConfiguratorVM;
            if (dataContext == null)
                return;
            dataContext.DepartmentTemplates.SaveSelectedTemplateAs(name);
        }

        private void SavePluTemplateClickedHandler(object pSender, RoutedEventArgs pE) {
            var name = ShowConfigurationNameDialog();
            if (string.IsNullOrEmpty(name))
                return;

            var nameIsInUse = DataFacade.Instance.PLUConfigurationNameExists(name);
            // Same name check and retry loop, against stored product template names.
            if (nameIsInUse) {
                MessageBox.Show(LanguageManager.LanguageManager.GetValueByName("Configuration_ErrorMessageConfigurationWithSameNameExists"));
                SavePluTemplateClickedHandler(this, new RoutedEventArgs());
                return;
            }

            var dataContext = DataContext as CashRegisterConfiguratorVM;
            if (dataContext == null)
                return;
            dataContext.PluTemplates.SaveSelectedTemplateAs(name);
        }

        private void SaveSystemConfigurationClickedHandler(object pSender, RoutedEventArgs pE) {
            var name = ShowConfigurationNameDialog();
            if (string.IsNullOrEmpty(name))
                return;

            var nameIsInUse = DataFacade.Instance.SystemConfigurationNameExists(name);
            // Same name check and retry loop, against stored system configuration names.
            if (nameIsInUse) {
                MessageBox.Show(LanguageManager.LanguageManager.GetValueByName("Configuration_ErrorMessageConfigurationWithSameNameExists"));
                SaveSystemConfigurationClickedHandler(this, new RoutedEventArgs());
                return;
            }

            var dataContext = DataContext as CashRegisterConfiguratorVM;
            if (dataContext == null)
                return;
            dataContext.SystemTemplates.SaveSelectedTemplateAs(name);
        }

        private void SelectedTemplateChanged(object pSender, SelectionChangedEventArgs pE) {

            // Only a change that leaves a previous item matters; a first selection has nothing in
            // RemovedItems.
            if (pE.RemovedItems == null || pE.RemovedItems.Count <= 0)
                return;

            // Only the template being left is checked, and only when it is an IRevertable with
            // pending edits.
            var revertable = pE.RemovedItems[0] as IRevertable;
            if (revertable == null)
                return;

            if (!revertable.ChangesMade)
                return;

            var comboBox = (ComboBox)pSender;

            if (comboBox.Items.Count < 1)
                return;
            MessageBoxResult msgResult = MessageBox.Show("Ungespeicherte Änderungen gefunden. Änderungen werden verworfen. Fortfahren?",
                                         "Abbrechen?",
                                         MessageBoxButton.OKCancel);
            // Cancel puts the old template back as the selection and keeps its edits; OK discards
            // them through RevertChanges, so they do not reappear when that template is chosen
            // again.
            if (msgResult == MessageBoxResult.Cancel)
            {
                comboBox.SelectedItem = revertable;
                return;
            }

            revertable.RevertChanges();
        }
    }
}
