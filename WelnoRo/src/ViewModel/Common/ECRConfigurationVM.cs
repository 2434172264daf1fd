/*
 * Wraps a whole register configuration: the clerk, department, PLU and system sections as their
 * template view models, plus the logo. A section the register did not deliver stays null; the
 * logo is always there, so the DTO built from this view model always carries a logo configuration.
 */
using System.Windows;
using AlraNix.DTO;

namespace WelnoRo.ViewModel.Common
{
    /// <summary>
    /// Each section is its own view model that may be null, and each is converted only when
    /// present. The logo sits outside the sections and is handled separately in both directions.
    /// </summary>
    public class ECRConfigurationVM : AVM<ECRConfigurationDTO>
    {
        #region Constructor
        /// <summary>
        /// Logo is created here rather than in SetValues, so a configuration loaded without a logo
        /// still leaves an empty LogoVM in place for ToDataTransferObject to convert.
        /// </summary>
        public ECRConfigurationVM()
            : base()
        {
            Logo = new LogoVM();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the default Logo exists before
        /// SetValues may replace it.
        /// </summary>
        public ECRConfigurationVM(ECRConfigurationDTO pConfiguration)
            : this()
        {
            SetValues(pConfiguration);
        }
        #endregion

        #region Properties
        public ECRClerkConfigurationVM ClerkConfiguration
        {
            get { return (ECRClerkConfigurationVM)GetValue(ClerkConfigurationProperty); }
            set { SetValue(ClerkConfigurationProperty, value); }
        }
        public static readonly DependencyProperty ClerkConfigurationProperty =
            DependencyProperty.Register("ClerkConfiguration", typeof(ECRClerkConfigurationVM), typeof(ECRConfigurationVM), new UIPropertyMetadata(null));

        public ECRDepartmentConfigurationVM DepartmentConfiguration
        {
            get { return (ECRDepartmentConfigurationVM)GetValue(DepartmentConfigurationProperty); }
            set { SetValue(DepartmentConfigurationProperty, value); }
        }
        public static readonly DependencyProperty DepartmentConfigurationProperty =
            DependencyProperty.Register("DepartmentConfiguration", typeof(ECRDepartmentConfigurationVM), typeof(ECRConfigurationVM), new UIPropertyMetadata(null));

        public ECRSystemConfigurationVM SystemConfiguration
        {
            get { return (ECRSystemConfigurationVM)GetValue(SystemConfigurationProperty); }
            set { SetValue(SystemConfigurationProperty, value); }
        }
        public static readonly DependencyProperty SystemConfigurationProperty =
            DependencyProperty.Register("SystemConfiguration", typeof(ECRSystemConfigurationVM), typeof(ECRConfigurationVM), new UIPropertyMetadata(null));

        public ECRPLUConfigurationVM PLUConfiguration
        {
            get { return (ECRPLUConfigurationVM)GetValue(PLUConfigurationProperty); }
            set { SetValue(PLUConfigurationProperty, value); }
        }
        public static readonly DependencyProperty PLUConfigurationProperty =
            DependencyProperty.Register("PLUConfiguration", typeof(ECRPLUConfigurationVM), typeof(ECRConfigurationVM), new UIPropertyMetadata(null));

        public LogoVM Logo
        {
            get { return (LogoVM)GetValue(LogoProperty); }
            set { SetValue(LogoProperty, value); }
        }
        public static readonly DependencyProperty LogoProperty =
            DependencyProperty.Register("Logo", typeof(LogoVM), typeof(ECRConfigurationVM), new UIPropertyMetadata(null));
        #endregion

        #region Methods
        /// <summary>
        /// A view model built without a DTO creates one here; otherwise the held DTO is updated.
        /// Every section is written back whether or not it changed, and a section that is null here
        /// becomes null in the DTO, overwriting whatever section it held before.
        /// </summary>
        public override ECRConfigurationDTO ToDataTransferObject()
        {
            if (DataTransferObject == null)
            {
                DataTransferObject = new ECRConfigurationDTO();
            }
            DataTransferObject.ClerkConfiguration = ClerkConfiguration == null ? null : ClerkConfiguration.ToDataTransferObject();
            DataTransferObject.DepartmentConfiguration = DepartmentConfiguration == null ? null : DepartmentConfiguration.ToDataTransferObject();
            DataTransferObject.SystemConfiguration = SystemConfiguration == null ? null : SystemConfiguration.ToDataTransferObject();
            DataTransferObject.PLUConfiguration = PLUConfiguration == null ? null : PLUConfiguration.ToDataTransferObject();
            // The writer reads the logo's filename unchecked, so the logo configuration is never
            // left out; an empty filename writes no logo.
            if (DataTransferObject.LogoConfiguration == null)
            {
                // An existing logo configuration object is reused; only its LogoDTO is replaced
                // below.
                DataTransferObject.LogoConfiguration = new ECRLogoConfigurationDTO();
            }
            DataTransferObject.LogoConfiguration.LogoDTO = Logo.ToDataTransferObject();
            return DataTransferObject;
        }

        /// <summary>
        /// Each present section gets a new view model built from it, which loads and validates its
        /// own values; an absent section is set to null, replacing any earlier one. The logo is
        /// taken only when both LogoConfiguration and its LogoDTO are present; otherwise the
        /// current Logo is left as it is.
        /// </summary>
        protected override void SetValues(ECRConfigurationDTO pConfiguration)
        {
            ClerkConfiguration = pConfiguration.ClerkConfiguration == null ? null : new ECRClerkConfigurationVM(pConfiguration.ClerkConfiguration);
            DepartmentConfiguration = pConfiguration.DepartmentConfiguration == null ? null : new ECRDepartmentConfigurationVM(pConfiguration.DepartmentConfiguration);
            SystemConfiguration = pConfiguration.SystemConfiguration == null ? null : new ECRSystemConfigurationVM(pConfiguration.SystemConfiguration);
            PLUConfiguration = pConfiguration.PLUConfiguration == null ? null : new ECRPLUConfigurationVM(pConfiguration.PLUConfiguration);
            if (pConfiguration.LogoConfiguration != null && pConfiguration.LogoConfiguration.LogoDTO != null)
            {
                Logo = new LogoVM(pConfiguration.LogoConfiguration.LogoDTO);
            }
            // Held so that ToDataTransferObject updates this DTO instead of creating another.
            DataTransferObject = pConfiguration;
        }
        #endregion
    }
}
