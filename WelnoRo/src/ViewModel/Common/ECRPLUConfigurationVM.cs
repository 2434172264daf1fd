/*
 * A PLU template (or the register's current PLU configuration): its name, ID and the PLUs,
 * each a PluVM with its own validation.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using AlraNix.DTO;

namespace WelnoRo.ViewModel.Common
{
    /// <summary>
    /// Pairs a PLU configuration DTO with one PluVM per PluDTO, kept in list order.
    /// </summary>
    public class ECRPLUConfigurationVM : ATemplateVM<ECRPLUConfigurationDTO>
    {
        public ECRPLUConfigurationVM(ECRPLUConfigurationDTO pConfiguration)
            : base()
        {
            SetValues(pConfiguration);
        }

        #region Properties
        public ObservableCollection<PluVM> Plus
        {
            get { return (ObservableCollection<PluVM>)GetValue(PlusProperty); }
            set { SetValue(PlusProperty, value); }
        }
        public static readonly DependencyProperty PlusProperty =
            DependencyProperty.Register("Plus", typeof(ObservableCollection<PluVM>), typeof(ECRPLUConfigurationVM), new UIPropertyMetadata(null));
        #endregion

        #region Methods
        /// <summary>
        /// Relies on SetValues having set DataTransferObject in the constructor. Plus is read
        /// afresh on each call, so a PLU added or removed in the UI changes the list written here;
        /// a configuration with no PLUs yields an empty list, not null.
        /// </summary>
        public override ECRPLUConfigurationDTO ToDataTransferObject()
        {
            DataTransferObject.ID = ID;
            DataTransferObject.ConfigurationName = ConfigurationName;
            DataTransferObject.IsCurrentConfiguration = IsCurrentConfiguration;
            DataTransferObject.Plus = new List<PluDTO>();
            foreach (PluVM plu in Plus)
            {
                DataTransferObject.Plus.Add(plu.ToDataTransferObject());
            }
            return DataTransferObject;
        }

        protected override void SetValues(ECRPLUConfigurationDTO pConfiguration)
        {
            ID = pConfiguration.ID;
            ConfigurationName = pConfiguration.ConfigurationName;
            IsCurrentConfiguration = pConfiguration.IsCurrentConfiguration;
            // Replaced, not cleared, on each load, so bindings see the property change; a null PLU
            // list in the DTO gives an empty collection.
            Plus = new ObservableCollection<PluVM>();
            if (pConfiguration.Plus != null)
            {
                foreach (PluDTO plu in pConfiguration.Plus)
                {
                    Plus.Add(new PluVM(plu));
                }
            }
            DataTransferObject = pConfiguration;
            OriginalDataTransferObject = new ECRPLUConfigurationDTO(pConfiguration);
        }
        #endregion
    }
}
