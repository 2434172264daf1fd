/*
 * The templates of one configuration section for a combo box: the register's current ("Actual")
 * configuration first when there is one, then the stored templates. T decides which DataFacade
 * calls load, store and delete them. Every reload rebuilds the items from the database, so after
 * "save as", update or delete the list shows what is stored.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;
using AlraNix.DTO;
using log4net;
using WelnoRo.Commands;
using WelnoRo.DataAccess;
using WelnoRo.ViewModel.Common.Interface;

namespace WelnoRo.ViewModel.Common
{
    /// <summary>
    /// What a template list needs from each configuration section's view model.
    /// </summary>
    public interface ITemplateVM
    {
        long ID { get; set; }
        string ConfigurationName { get; set; }
        bool IsCurrentConfiguration { get; set; }
    }

    public class TemplateListVM<T> : DependencyObject where T : class, ITemplateVM
    {
        private static readonly ILog mLogger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private T mPersistentTemplate;

        #region Constructor
        public TemplateListVM()
        {
            Items = new ObservableCollection<T>();
            UpdateCommand = new RelayCommand(UpdateExecute, StoredTemplateSelected);
            DeleteCommand = new RelayCommand(DeleteExecute, StoredTemplateSelected);
        }
        #endregion

        #region Properties
        public ObservableCollection<T> Items { get; private set; }

        public RelayCommand UpdateCommand { get; private set; }

        public RelayCommand DeleteCommand { get; private set; }

        public T SelectedItem
        {
            get { return (T)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(T), typeof(TemplateListVM<T>), new UIPropertyMetadata(null));
        #endregion

        #region Methods
        /// <summary>
        /// Puts the register's current configuration at the top of the list (null: none) and
        /// reloads the stored templates.
        /// </summary>
        public void SetPersistentTemplate(T pTemplate)
        {
            mPersistentTemplate = pTemplate;
            LoadTemplates();
        }

        /// <summary>
        /// Selects the current configuration, or the first template when the register has none.
        /// </summary>
        public void SelectStandard()
        {
            SelectedItem = Items.Count > 0 ? Items[0] : null;
        }

        /// <summary>
        /// Stores a copy of the selected template, edits included, under the given name and selects
        /// it. The source keeps what it had before the edits.
        /// </summary>
        public void SaveSelectedTemplateAs(string pName)
        {
            if (SelectedItem == null)
            {
                return;
            }
            T copy = CopyTemplate(SelectedItem);
            copy.ConfigurationName = pName;
            copy.IsCurrentConfiguration = false;
            mLogger.Info("Saving " + typeof(T).Name + " as " + pName);
            Store(copy, false);
            LoadTemplates();
            SelectByName(pName);
        }

        private bool StoredTemplateSelected(object pObj)
        {
            return SelectedItem != null && !SelectedItem.IsCurrentConfiguration;
        }

        private void UpdateExecute(object pObj)
        {
            string name = SelectedItem.ConfigurationName;
            Store(SelectedItem, true);
            LoadTemplates();
            SelectByName(name);
        }

        private void DeleteExecute(object pObj)
        {
            Delete(SelectedItem);
            LoadTemplates();
            SelectStandard();
        }

        private void SelectByName(string pName)
        {
            foreach (T template in Items)
            {
                if (!template.IsCurrentConfiguration && template.ConfigurationName == pName)
                {
                    SelectedItem = template;
                    return;
                }
            }
            SelectStandard();
        }

        private void LoadTemplates()
        {
            // The items are replaced, so the selected one is reverted first: leaving it must not
            // ask about unsaved changes that were just stored, copied or deleted.
            var selected = SelectedItem as IRevertable;
            if (selected != null)
            {
                selected.RevertChanges();
            }
            Items.Clear();
            if (mPersistentTemplate != null)
            {
                Items.Add(mPersistentTemplate);
            }
            foreach (T template in GetAllTemplates())
            {
                Items.Add(template);
            }
        }
        #endregion

        #region Dispatch on T
        private static IEnumerable GetAllTemplates()
        {
            if (typeof(T) == typeof(ECRClerkConfigurationVM))
            {
                return DataFacade.Instance.GetAllClerkConfigurationTemplates();
            }
            if (typeof(T) == typeof(ECRDepartmentConfigurationVM))
            {
                return DataFacade.Instance.GetAllDepartmentConfigurationTemplates();
            }
            if (typeof(T) == typeof(ECRPLUConfigurationVM))
            {
                return DataFacade.Instance.GetAllPluConfigurationTemplates();
            }
            return DataFacade.Instance.GetAllSystemConfigurationTemplates();
        }

        /// <summary>
        /// A new view model over a copy of the template's DTO, so the stored copy shares no object
        /// with the source.
        /// </summary>
        private static T CopyTemplate(T pTemplate)
        {
            object template = pTemplate;
            if (typeof(T) == typeof(ECRClerkConfigurationVM))
            {
                return (T)(object)new ECRClerkConfigurationVM(new ECRClerkConfigurationDTO(((ECRClerkConfigurationVM)template).ToDataTransferObject()));
            }
            if (typeof(T) == typeof(ECRDepartmentConfigurationVM))
            {
                return (T)(object)new ECRDepartmentConfigurationVM(new ECRDepartmentConfigurationDTO(((ECRDepartmentConfigurationVM)template).ToDataTransferObject()));
            }
            if (typeof(T) == typeof(ECRPLUConfigurationVM))
            {
                return (T)(object)new ECRPLUConfigurationVM(new ECRPLUConfigurationDTO(((ECRPLUConfigurationVM)template).ToDataTransferObject()));
            }
            return (T)(object)new ECRSystemConfigurationVM(new ECRSystemConfigurationDTO(((ECRSystemConfigurationVM)template).ToDataTransferObject()));
        }

        private static void Store(T pTemplate, bool pUpdate)
        {
            object template = pTemplate;
            if (typeof(T) == typeof(ECRClerkConfigurationVM))
            {
                DataFacade.Instance.SaveClerkConfiguration((ECRClerkConfigurationVM)template, pUpdate);
            }
            else if (typeof(T) == typeof(ECRDepartmentConfigurationVM))
            {
                DataFacade.Instance.SaveDepartmentConfiguration((ECRDepartmentConfigurationVM)template, pUpdate);
            }
            else if (typeof(T) == typeof(ECRPLUConfigurationVM))
            {
                DataFacade.Instance.SavePluConfiguration((ECRPLUConfigurationVM)template, pUpdate);
            }
            else if (pUpdate)
            {
                DataFacade.Instance.UpdateSystemConfiguration((ECRSystemConfigurationVM)template, true);
            }
            else
            {
                DataFacade.Instance.SaveSystemConfiguration((ECRSystemConfigurationVM)template);
            }
        }

        private static void Delete(T pTemplate)
        {
            object template = pTemplate;
            if (typeof(T) == typeof(ECRClerkConfigurationVM))
            {
                DataFacade.Instance.DeleteConfiguration((ECRClerkConfigurationVM)template);
            }
            else if (typeof(T) == typeof(ECRDepartmentConfigurationVM))
            {
                DataFacade.Instance.DeleteConfiguration((ECRDepartmentConfigurationVM)template);
            }
            else if (typeof(T) == typeof(ECRPLUConfigurationVM))
            {
                DataFacade.Instance.DeleteConfiguration((ECRPLUConfigurationVM)template);
            }
            else
            {
                DataFacade.Instance.DeleteConfiguration((ECRSystemConfigurationVM)template);
            }
        }
        #endregion
    }
}
