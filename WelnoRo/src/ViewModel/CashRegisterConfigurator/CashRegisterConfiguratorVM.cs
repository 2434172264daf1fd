/*
 * Holds the state of a cash register configuration page and writes that configuration to a
 * removable drive. Setting the current register, either directly or through SetECR, runs a change
 * callback. The callback loads the register's stored configuration and refreshes the drive list.
 * It then hands each configuration section to its template list, selects the standard entries and
 * shows the page that matches the register's model name. The Generate command first checks the
 * chosen drive. It then copies the four selected templates and the logo into the register and
 * applies them to the drive. After success it reloads and reselects the same way the callback
 * does.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using WelnoRo.DataAccess;
using WelnoRo.ViewModel.Common;
using WelnoRo.Commands;
using WelnoRo.LanguageManager;

namespace WelnoRo.ViewModel.CashRegisterConfigurator
{
    public class CashRegisterConfiguratorVM : MainViewModel
    {
        public CashRegisterConfiguratorVM()
            : base("Configurator")
        {
            // Commands and template lists are created before DriveSelection and Logo, and all four
            // exist before any register can be set. The change callback calls RefreshDrives and
            // SetPersistentTemplate on them without null checks.
            InitCommands();
            InitTemplates();
            // The drive list is built for DriveType.Removable, so Generate only sees drives
            // offered by this object.
            DriveSelection = new DriveSelectionVM(DriveType.Removable, "");
            Logo = new LogoVM();
        }
        private void InitTemplates()
        {
            ClerkTemplates = new TemplateListVM<ECRClerkConfigurationVM>();
            DepartmentTemplates = new TemplateListVM<ECRDepartmentConfigurationVM>();
            SystemTemplates = new TemplateListVM<ECRSystemConfigurationVM>();
            PluTemplates = new TemplateListVM<ECRPLUConfigurationVM>();
        }
        private void InitCommands()
        {
            GenerateCommand = new RelayCommand(GenerateExecute, GenerateCanExecute);
        }
        public RelayCommand GenerateCommand { get; set; }
        /// <summary>
        /// Without a register the command stays disabled. Otherwise DataFacade decides from the
        /// register's configuration whether generation may run.
        /// </summary>
        private bool GenerateCanExecute(object pObj)
        {
            if (CurrentECR == null)
            {
                return false;
            }
            return DataFacade.Instance.IsConfigurationValid(CurrentECR);
        }
        private void GenerateExecute(object pObj)
        {
            string nSelectedDrive = DriveSelection.SelectedDrive;
            // No drive chosen (or the drive dialog cancelled) counts as a drive that is not ready.
            if (string.IsNullOrEmpty(nSelectedDrive) || !new DriveInfo(nSelectedDrive).IsReady)
            {
                MessageBox.Show(LanguageManager.LanguageManager.GetValueByName("Error_DriveNotReady"));
                return;
            }

            // The sections are pushed in a fixed order: clerk, department, system, PLU, then logo.
            // After that, ApplyConfiguration writes them to the drive. Any exception from any of
            // these steps shows one generic failure message and skips the reload below, so the
            // user's current selections stay on screen.
            try
            {
                CurrentECR.SetClerkConfiguration(ClerkTemplates.SelectedItem);
                CurrentECR.SetDepartmentConfiguration(DepartmentTemplates.SelectedItem);
                CurrentECR.SetSystemConfiguration(SystemTemplates.SelectedItem);
                CurrentECR.SetPluConfiguration(PluTemplates.SelectedItem);
                CurrentECR.SetLogoConfiguration(Logo);
                DataFacade.Instance.ApplyConfiguration(DriveSelection.SelectedDrive, CurrentECR);
            }
            catch (Exception)
            {
                MessageBox.Show(LanguageManager.LanguageManager.GetValueByName("Configuration_GenerationFailed"));
                return;
            }
            // This runs only after a successful write. The register's configuration is reloaded
            // first because SetCurrentConfigurations reads CurrentECR.CurrentConfiguration. The
            // standard entries are selected again after that, in the same order the change
            // callback uses.
            CurrentECR.LoadCurrentConfiguration();
            SetCurrentConfigurations();
            SelectCurrentConfigurations();
            MessageBox.Show(LanguageManager.LanguageManager.GetValueByName("Configuration_GenerationComplete"));
        }
        /// <summary>
        /// Each of the four lists is reset with SelectStandard, so the page returns to the same
        /// selection after every register change and every successful generation.
        /// </summary>
        private void SelectCurrentConfigurations()
        {
            ClerkTemplates.SelectStandard();
            DepartmentTemplates.SelectStandard();
            SystemTemplates.SelectStandard();
            PluTemplates.SelectStandard();
        }

        //TemplateListVMs
        public TemplateListVM<ECRClerkConfigurationVM> ClerkTemplates
        {
            get { return (TemplateListVM<ECRClerkConfigurationVM>)GetValue(ClerkTemplatesProperty); }
            set { SetValue(ClerkTemplatesProperty, value); }
        }

        // Using a DependencyProperty as the backing store for ClerkTemplates.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ClerkTemplatesProperty =
            DependencyProperty.Register("ClerkTemplates", typeof(TemplateListVM<ECRClerkConfigurationVM>), typeof(CashRegisterConfiguratorVM), new UIPropertyMetadata(null));

        public TemplateListVM<ECRDepartmentConfigurationVM> DepartmentTemplates
        {
            get { return (TemplateListVM<ECRDepartmentConfigurationVM>)GetValue(DepartmentTemplatesProperty); }
            set { SetValue(DepartmentTemplatesProperty, value); }
        }

        // Using a DependencyProperty as the backing store for DepartmentTemplates.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty DepartmentTemplatesProperty =
            DependencyProperty.Register("DepartmentTemplates", typeof(TemplateListVM<ECRDepartmentConfigurationVM>), typeof(CashRegisterConfiguratorVM), new UIPropertyMetadata(null));

        public TemplateListVM<ECRPLUConfigurationVM> PluTemplates
        {
            get { return (TemplateListVM<ECRPLUConfigurationVM>)GetValue(PluTemplatesProperty); }
            set { SetValue(PluTemplatesProperty, value); }
        }

        // Using a DependencyProperty as the backing store for PluTemplates.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty PluTemplatesProperty =
            DependencyProperty.Register("PluTemplates", typeof(TemplateListVM<ECRPLUConfigurationVM>), typeof(CashRegisterConfiguratorVM), new UIPropertyMetadata(null));

        public TemplateListVM<ECRSystemConfigurationVM> SystemTemplates
        {
            get { return (TemplateListVM<ECRSystemConfigurationVM>)GetValue(SystemTemplatesProperty); }
            set { SetValue(SystemTemplatesProperty, value); }
        }

        // Using a DependencyProperty as the backing store for SystemTemplates.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SystemTemplatesProperty =
            DependencyProperty.Register("SystemTemplates", typeof(TemplateListVM<ECRSystemConfigurationVM>), typeof(CashRegisterConfiguratorVM), new UIPropertyMetadata(null));

        public DriveSelectionVM DriveSelection
        {
            get { return (DriveSelectionVM)GetValue(DriveSelectionProperty); }
            set { SetValue(DriveSelectionProperty, value); }
        }

        // Using a DependencyProperty as the backing store for DriveSelection.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty DriveSelectionProperty =
            DependencyProperty.Register("DriveSelection", typeof(DriveSelectionVM), typeof(CashRegisterConfiguratorVM), new UIPropertyMetadata(null));

        /// <summary>
        /// Assigning a different register through this property runs CurrentECRChangedCallback. WPF
        /// skips the callback when the same instance is assigned again, which is why SetECR calls
        /// the callback itself in that case.
        /// </summary>
        public ElectronicCashRegisterVM CurrentECR
        {
            get { return (ElectronicCashRegisterVM)GetValue(CurrentECRProperty); }
            set { SetValue(CurrentECRProperty, value); }
        }

        // Using a DependencyProperty as the backing store for CurrentECR.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty CurrentECRProperty =
            DependencyProperty.Register("CurrentECR", typeof(ElectronicCashRegisterVM), typeof(CashRegisterConfiguratorVM), new UIPropertyMetadata(null,CurrentECRChangedCallback));

        private static void CurrentECRChangedCallback(DependencyObject pD, DependencyPropertyChangedEventArgs pE)
        {
            // The callback is static and shared by all instances, so it first recovers the view
            // model. It returns silently if the object is of another type.
            CashRegisterConfiguratorVM Me = pD as CashRegisterConfiguratorVM;
            if (Me == null)
            {
                return;
            }
            // No register selected: both pages stay hidden instead of reading a null register.
            if (Me.CurrentECR == null)
            {
                Me.SetAllViewsCollapsed();
                return;
            }
            // The order matters: the stored configuration must be loaded before
            // SetCurrentConfigurations reads it. The drive list is refreshed so Generate sees the
            // drives present now. The view is chosen last, once the data shown in it is in place.
            Me.CurrentECR.LoadCurrentConfiguration();
            Me.DriveSelection.RefreshDrives();
            Me.SetCurrentConfigurations();
            Me.SelectCurrentConfigurations();
            Me.SetViewByECRModel();
        }
        private void SetAllViewsCollapsed()
        {
            ECR120ConfigVisibility = Visibility.Collapsed;
            ECR1880ConfigVisibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Both pages are collapsed first, so at most one is visible. The match is exact and
        /// case-sensitive: "ECR-120" shows the ECR120 page, "ECR-18x" shows the ECR1880 page, and
        /// any other name, such as "ECR-121", leaves both hidden.
        /// </summary>
        private void SetViewByECRModel()
        {
            SetAllViewsCollapsed();
            if (CurrentECR.Model.Name == "ECR-120")
            {
                ECR120ConfigVisibility = Visibility.Visible;
            }
            else if (CurrentECR.Model.Name == "ECR-18x")
            {
                ECR1880ConfigVisibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// The default is Collapsed, so neither page shows before a register has been set.
        /// </summary>
        public Visibility ECR120ConfigVisibility
        {
            get { return (Visibility)GetValue(ECR120ConfigVisibilityProperty); }
            set { SetValue(ECR120ConfigVisibilityProperty, value); }
        }

        // Using a DependencyProperty as the backing store for ECR120ConfigVisibility.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ECR120ConfigVisibilityProperty =
            DependencyProperty.Register("ECR120ConfigVisibility", typeof(Visibility), typeof(CashRegisterConfiguratorVM), new UIPropertyMetadata(Visibility.Collapsed));

        public Visibility ECR1880ConfigVisibility
        {
            get { return (Visibility)GetValue(ECR1880ConfigVisibilityProperty); }
            set { SetValue(ECR1880ConfigVisibilityProperty, value); }
        }

        // Using a DependencyProperty as the backing store for ECR1880ConfigVisibility.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ECR1880ConfigVisibilityProperty =
            DependencyProperty.Register("ECR1880ConfigVisibility", typeof(Visibility), typeof(CashRegisterConfiguratorVM), new UIPropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// Each section of the register's current configuration goes to the template list of the
        /// same kind. CurrentECR and its CurrentConfiguration must both be non-null here; both
        /// callers load the configuration just before this call.
        /// </summary>
        private void SetCurrentConfigurations()
        {
            ClerkTemplates.SetPersistentTemplate(CurrentECR.CurrentConfiguration.ClerkConfiguration);
            DepartmentTemplates.SetPersistentTemplate(CurrentECR.CurrentConfiguration.DepartmentConfiguration);
            SystemTemplates.SetPersistentTemplate(CurrentECR.CurrentConfiguration.SystemConfiguration);
            PluTemplates.SetPersistentTemplate(CurrentECR.CurrentConfiguration.PLUConfiguration);
        }
        public void SetECR(ElectronicCashRegisterVM pECR)
        {
            // The same register again raises no change callback, so it is reloaded here.
            if (pECR == CurrentECR)
            {
                // The callback ignores its event args and reads CurrentECR directly, so empty args
                // are enough. If both the passed register and CurrentECR are null, this path
                // collapses both pages.
                CurrentECRChangedCallback(this, new DependencyPropertyChangedEventArgs());
                return;
            }
            // A different register, including null, goes through the dependency property, which
            // raises the change callback.
            CurrentECR = pECR;
        }

        /// <summary>
        /// The logo written with the configuration; both pages bind their logo path box to it.
        /// </summary>
        public LogoVM Logo
        {
            // One LogoVM is created in the constructor and kept across register changes; the
            // change callback never resets it. Generate passes it to SetLogoConfiguration together
            // with the selected templates.
            get { return (LogoVM)GetValue(LogoProperty); }
            set { SetValue(LogoProperty, value); }
        }
        public static readonly DependencyProperty LogoProperty =
            DependencyProperty.Register("Logo", typeof(LogoVM), typeof(CashRegisterConfiguratorVM), new UIPropertyMetadata(null));
    }
}
