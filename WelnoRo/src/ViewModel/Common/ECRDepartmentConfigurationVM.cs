/*
 * A department template (or the register's current department configuration): its name, ID and the
 * departments, each a DepartmentVM with its own validation.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using AlraNix.DTO;

namespace WelnoRo.ViewModel.Common
{
    /// <summary>
    /// Turns each DepartmentDTO of the configuration into a DepartmentVM, one per entry and in list
    /// order, and builds the list back the same way.
    /// </summary>
    public class ECRDepartmentConfigurationVM : ATemplateVM<ECRDepartmentConfigurationDTO>
    {
        public ECRDepartmentConfigurationVM(ECRDepartmentConfigurationDTO pConfiguration)
            : base()
        {
            SetValues(pConfiguration);
        }

        #region Properties
        public ObservableCollection<DepartmentVM> Departments
        {
            get { return (ObservableCollection<DepartmentVM>)GetValue(DepartmentsProperty); }
            set { SetValue(DepartmentsProperty, value); }
        }
        public static readonly DependencyProperty DepartmentsProperty =
            DependencyProperty.Register("Departments", typeof(ObservableCollection<DepartmentVM>), typeof(ECRDepartmentConfigurationVM), new UIPropertyMetadata(null));
        #endregion

        #region Methods
        /// <summary>
        /// DataTransferObject is set by SetValues in the constructor, so no null check is made. The
        /// department list is replaced by a new one made from Departments as it stands now, so
        /// edits to the collection reach the DTO; each DepartmentVM returns its own updated DTO.
        /// </summary>
        public override ECRDepartmentConfigurationDTO ToDataTransferObject()
        {
            DataTransferObject.ID = ID;
            DataTransferObject.ConfigurationName = ConfigurationName;
            DataTransferObject.IsCurrentConfiguration = IsCurrentConfiguration;
            DataTransferObject.Departments = new List<DepartmentDTO>();
            foreach (DepartmentVM department in Departments)
            {
                DataTransferObject.Departments.Add(department.ToDataTransferObject());
            }
            return DataTransferObject;
        }

        protected override void SetValues(ECRDepartmentConfigurationDTO pConfiguration)
        {
            ID = pConfiguration.ID;
            ConfigurationName = pConfiguration.ConfigurationName;
            IsCurrentConfiguration = pConfiguration.IsCurrentConfiguration;
            // Every load starts from a new collection; a DTO with a null department list leaves it
            // empty, which ToDataTransferObject turns into an empty list. Each new DepartmentVM
            // validates its values as they load.
            Departments = new ObservableCollection<DepartmentVM>();
            if (pConfiguration.Departments != null)
            {
                foreach (DepartmentDTO department in pConfiguration.Departments)
                {
                    Departments.Add(new DepartmentVM(department));
                }
            }
            DataTransferObject = pConfiguration;
            OriginalDataTransferObject = new ECRDepartmentConfigurationDTO(pConfiguration);
        }
        #endregion
    }
}
