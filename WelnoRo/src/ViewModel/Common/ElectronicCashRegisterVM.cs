/*
 * Wraps a register DTO for the browser, the editor, the export dialog and the configurator.
 * This part holds the register's own values, its journals and the Configure command; the
 * configuration members are in ElectronicCashRegisterVM.Configuration.cs, which fills the DTO's
 * Configuration through FillConfiguration.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using AlraNix.DTO;
using WelnoRo.Commands;
using WelnoRo.DataAccess;

namespace WelnoRo.ViewModel.Common
{
    public partial class ElectronicCashRegisterVM : AVM<ElectronicCashRegisterDTO>
    {
        #region Static
        /// <summary>
        /// Each static field here registers the WPF dependency property behind the instance
        /// property of the same name. The string properties default to an empty string, Model and
        /// Journals to null, and the two flags to false until SetValues assigns them.
        /// </summary>
        public static readonly DependencyProperty NameProperty = DependencyProperty.Register("Name", typeof(string), typeof(ElectronicCashRegisterVM), new UIPropertyMetadata(""));

        public static readonly DependencyProperty SerialProperty = DependencyProperty.Register("Serial", typeof(string), typeof(ElectronicCashRegisterVM), new UIPropertyMetadata(""));

        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(ElectronicCashRegisterVM), new UIPropertyMetadata(""));

        public static readonly DependencyProperty ModelProperty = DependencyProperty.Register("Model", typeof(ECRModelVM), typeof(ElectronicCashRegisterVM), new UIPropertyMetadata(null));

        public static readonly DependencyProperty FilesystemPathProperty = DependencyProperty.Register("FilesystemPath", typeof(string), typeof(ElectronicCashRegisterVM), new UIPropertyMetadata(""));

        public static readonly DependencyProperty ShowInfoProperty = DependencyProperty.Register("ShowInfo", typeof(bool), typeof(ElectronicCashRegisterVM), new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsECRValidProperty = DependencyProperty.Register("IsECRValid", typeof(bool), typeof(ElectronicCashRegisterVM), new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsConfigureableProperty = DependencyProperty.Register("IsConfigureable", typeof(bool), typeof(ElectronicCashRegisterVM), new UIPropertyMetadata(false));

        public static readonly DependencyProperty JournalsProperty = DependencyProperty.Register("Journals", typeof(ObservableCollection<JournalVM>), typeof(ElectronicCashRegisterVM), new UIPropertyMetadata(null));
        #endregion

        #region Constructor
        public ElectronicCashRegisterVM()
        {
            // Journals has to exist before any call to SetValues, because SetValues clears and
            // refills this collection rather than replacing it. Without this line the DTO
            // constructor would throw on Journals.Clear().
            Journals = new ObservableCollection<JournalVM>();
            // The can-execute predicate reads IsConfigureable each time it is asked, so its answer
            // follows whatever the last SetValues call decided.
            ConfigureCommand = new RelayCommand(ConfigureExecute, p => IsConfigureable);
        }

        /// <summary>
        /// Chaining to the parameterless constructor creates Journals and ConfigureCommand before
        /// SetValues runs.
        /// </summary>
        public ElectronicCashRegisterVM(ElectronicCashRegisterDTO pDto) : this()
        {
            SetValues(pDto);
        }
        #endregion

        #region Events
        public delegate void ChangeViewEventHandler(object pSender, ChangeViewEventArgs pArgs);

        /// <summary>
        /// Asks MainVM (through the browser) to show another view.
        /// </summary>
        public event ChangeViewEventHandler ChangeView;

        /// <summary>
        /// Carries only the name of the view to show. In this class ConfigureExecute raises it,
        /// with "ECRConfiguration".
        /// </summary>
        public class ChangeViewEventArgs
        {
            public string ViewName;
        }
        #endregion

        #region Properties
        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        public string Serial
        {
            get { return (string)GetValue(SerialProperty); }
            set { SetValue(SerialProperty, value); }
        }

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        /// <summary>
        /// The register's model; its BelongsToManufacturer is the manufacturer.
        /// </summary>
        public ECRModelVM Model
        {
            get { return (ECRModelVM)GetValue(ModelProperty); }
            set { SetValue(ModelProperty, value); }
        }

        public string FilesystemPath
        {
            get { return (string)GetValue(FilesystemPathProperty); }
            set { SetValue(FilesystemPathProperty, value); }
        }

        /// <summary>
        /// Opens the info popup in the browser while the mouse is on the info icon.
        /// </summary>
        public bool ShowInfo
        {
            get { return (bool)GetValue(ShowInfoProperty); }
            set { SetValue(ShowInfoProperty, value); }
        }

        /// <summary>
        /// True when the DTO names a register: a serial and a model.
        /// </summary>
        public bool IsECRValid
        {
            get { return (bool)GetValue(IsECRValidProperty); }
            set { SetValue(IsECRValidProperty, value); }
        }

        public bool IsConfigureable
        {
            get { return (bool)GetValue(IsConfigureableProperty); }
            set { SetValue(IsConfigureableProperty, value); }
        }

        public ObservableCollection<JournalVM> Journals
        {
            get { return (ObservableCollection<JournalVM>)GetValue(JournalsProperty); }
            set { SetValue(JournalsProperty, value); }
        }

        public RelayCommand ConfigureCommand { get; set; }
        #endregion

        #region Methods
        protected override void SetValues(ElectronicCashRegisterDTO pDto)
        {
            // The DTO reference is kept so that ToDataTransferObject writes back into this same
            // object instead of building a new one.
            DataTransferObject = pDto;
            Name = pDto.Name;
            Serial = pDto.Serial;
            Description = pDto.Description;
            FilesystemPath = pDto.FilesystemPath;
            // With no model in the DTO, Model becomes null. A model whose BelongsToManufacturer is
            // null is wrapped together with a new ManufacturerVM over an empty ManufacturerDTO.
            // Any other model goes through the single-argument constructor.
            Model = pDto.Model == null ? null : pDto.Model.BelongsToManufacturer == null
                ? new ECRModelVM(pDto.Model, new ManufacturerVM(new ManufacturerDTO()))
                : new ECRModelVM(pDto.Model);
            // Clearing first means that calling SetValues again replaces the journals instead of
            // adding to them. A null journal list leaves the collection empty, and each JournalVM
            // gets this register as its owner argument.
            Journals.Clear();
            if (pDto.Journals != null)
            {
                foreach (JournalDTO journal in pDto.Journals)
                {
                    Journals.Add(new JournalVM(journal, this));
                }
            }
            // For example, Serial "" with a model gives false, and Serial "A1" with a null model
            // gives false. Only a non-empty serial together with a model gives true.
            IsECRValid = !string.IsNullOrEmpty(pDto.Serial) && pDto.Model != null;
            // The && skips the DataFacade call when there is no model, so a register without a
            // model is never configurable.
            IsConfigureable = pDto.Model != null && DataFacade.Instance.CashRegisterIsConfigureable(pDto);
        }

        /// <summary>
        /// Writes the edited values, the journals and the configuration (FillConfiguration, which
        /// always includes a logo configuration) into the DTO.
        /// </summary>
        public override ElectronicCashRegisterDTO ToDataTransferObject()
        {
            // A view model built with the parameterless constructor has no DTO yet. The new one is
            // stored, so later calls reuse it.
            if (DataTransferObject == null)
            {
                DataTransferObject = new ElectronicCashRegisterDTO();
            }
            DataTransferObject.Name = Name;
            DataTransferObject.Serial = Serial;
            DataTransferObject.Description = Description;
            DataTransferObject.FilesystemPath = FilesystemPath;
            // When Model is null, the DTO's Model and ECRModelKey keep whatever values they
            // already had.
            if (Model != null)
            {
                DataTransferObject.Model = Model.ToDataTransferObject();
                DataTransferObject.ECRModelKey = Model.ID;
            }
            // The DTO's journal list is rebuilt from the current collection on every call and
            // replaces the previous list.
            DataTransferObject.Journals = Journals.Select(j => j.ToDataTransferObject()).ToList();
            // This runs last and overwrites pDto.Configuration on every call, so it always
            // reflects CurrentConfiguration as it stands at that moment.
            FillConfiguration(DataTransferObject);
            return DataTransferObject;
        }

        /// <summary>
        /// Sets pDto.Configuration from the current configuration (ElectronicCashRegisterVM.Configuration.cs).
        /// </summary>
        partial void FillConfiguration(ElectronicCashRegisterDTO pDto);

        private void ConfigureExecute(object pParameter)
        {
            // Copying the event into a local before the null check keeps a handler removed between
            // the check and the call from causing a null invocation. With no subscriber, the
            // command does nothing.
            ChangeViewEventHandler handler = ChangeView;
            if (handler != null)
            {
                handler(this, new ChangeViewEventArgs { ViewName = "ECRConfiguration" });
            }
        }

        /// <summary>
        /// WPF falls back to ToString when it displays this object as plain text, so the register
        /// appears by its name there.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
        #endregion
    }
}
