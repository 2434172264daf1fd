/*
 * The configuration part of the register view model: the configuration read from the register
 * ("Actual"), the sections and the logo the configurator puts in place before generating, and the DTO's
 * Configuration, which always carries a logo configuration.
 */
using System.Windows;
using AlraNix.DTO;
using WelnoRo.DataAccess;

namespace WelnoRo.ViewModel.Common
{
    public partial class ElectronicCashRegisterVM
    {
        #region Configuration
        public ECRConfigurationVM CurrentConfiguration
        {
            get { return (ECRConfigurationVM)GetValue(CurrentConfigurationProperty); }
            set { SetValue(CurrentConfigurationProperty, value); }
        }
        public static readonly DependencyProperty CurrentConfigurationProperty =
            DependencyProperty.Register("CurrentConfiguration", typeof(ECRConfigurationVM), typeof(ElectronicCashRegisterVM), new UIPropertyMetadata(null));

        /// <summary>
        /// Reads the configuration from the register's filesystem path. A register without a path
        /// has nothing to read and gets an empty configuration.
        /// </summary>
        public void LoadCurrentConfiguration()
        {
            if (string.IsNullOrEmpty(FilesystemPath))
            {
                CurrentConfiguration = new ECRConfigurationVM();
                return;
            }
            CurrentConfiguration = DataFacade.Instance.LoadConfigurationFromDir(this, FilesystemPath);
        }

        private ECRConfigurationVM GetConfigurationToSet()
        {
            if (CurrentConfiguration == null)
            {
                CurrentConfiguration = new ECRConfigurationVM();
            }
            return CurrentConfiguration;
        }

        public void SetClerkConfiguration(ECRClerkConfigurationVM pConfiguration)
        {
            GetConfigurationToSet().ClerkConfiguration = pConfiguration;
        }

        public void SetDepartmentConfiguration(ECRDepartmentConfigurationVM pConfiguration)
        {
            GetConfigurationToSet().DepartmentConfiguration = pConfiguration;
        }

        public void SetSystemConfiguration(ECRSystemConfigurationVM pConfiguration)
        {
            GetConfigurationToSet().SystemConfiguration = pConfiguration;
        }

        public void SetPluConfiguration(ECRPLUConfigurationVM pConfiguration)
        {
            GetConfigurationToSet().PLUConfiguration = pConfiguration;
        }

        public void SetLogoConfiguration(LogoVM pLogo)
        {
            GetConfigurationToSet().Logo = pLogo;
        }

        /// <summary>
        /// A register whose configuration was never read or set has none; otherwise the
        /// configuration comes with its logo configuration (ECRConfigurationVM).
        /// </summary>
        partial void FillConfiguration(ElectronicCashRegisterDTO pDto)
        {
            pDto.Configuration = CurrentConfiguration == null ? null : CurrentConfiguration.ToDataTransferObject();
        }
        #endregion
    }
}
