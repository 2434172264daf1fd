/*
 * A clerk template (or the register's current clerk configuration): its name, ID and the clerks,
 * each a ClerkVM with its own validation.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using AlraNix.DTO;

namespace WelnoRo.ViewModel.Common
{
    /// <summary>
    /// Converts between one clerk configuration DTO and a bindable collection holding one ClerkVM
    /// per ClerkDTO, in the DTO's order.
    /// </summary>
    public class ECRClerkConfigurationVM : ATemplateVM<ECRClerkConfigurationDTO>
    {
        public ECRClerkConfigurationVM(ECRClerkConfigurationDTO pConfiguration)
            : base()
        {
            SetValues(pConfiguration);
        }

        #region Properties
        public ObservableCollection<ClerkVM> Clerks
        {
            get { return (ObservableCollection<ClerkVM>)GetValue(ClerksProperty); }
            set { SetValue(ClerksProperty, value); }
        }
        public static readonly DependencyProperty ClerksProperty =
            DependencyProperty.Register("Clerks", typeof(ObservableCollection<ClerkVM>), typeof(ECRClerkConfigurationVM), new UIPropertyMetadata(null));
        #endregion

        #region Methods
        /// <summary>
        /// The only constructor runs SetValues, which sets DataTransferObject, so it is used here
        /// without a null check. The clerk list is rebuilt from Clerks as it stands now, so clerks
        /// added to or removed from the collection reach the DTO in collection order.
        /// </summary>
        public override ECRClerkConfigurationDTO ToDataTransferObject()
        {
            DataTransferObject.ID = ID;
            DataTransferObject.ConfigurationName = ConfigurationName;
            DataTransferObject.IsCurrentConfiguration = IsCurrentConfiguration;
            DataTransferObject.Clerks = new List<ClerkDTO>();
            foreach (ClerkVM clerk in Clerks)
            {
                DataTransferObject.Clerks.Add(clerk.ToDataTransferObject());
            }
            return DataTransferObject;
        }

        protected override void SetValues(ECRClerkConfigurationDTO pConfiguration)
        {
            ID = pConfiguration.ID;
            ConfigurationName = pConfiguration.ConfigurationName;
            IsCurrentConfiguration = pConfiguration.IsCurrentConfiguration;
            // A fresh collection on each load, and an empty one when the DTO has no clerk list, so
            // ToDataTransferObject can always loop over it and then writes an empty list rather
            // than null.
            Clerks = new ObservableCollection<ClerkVM>();
            if (pConfiguration.Clerks != null)
            {
                foreach (ClerkDTO clerk in pConfiguration.Clerks)
                {
                    Clerks.Add(new ClerkVM(clerk));
                }
            }
            DataTransferObject = pConfiguration;
            OriginalDataTransferObject = new ECRClerkConfigurationDTO(pConfiguration);
        }
        #endregion
    }
}
