/*
 * Edits name, description, manufacturer and model of one register. Save writes the values into
 * the register view model itself and stores it (DataFacade.StoreRegister); GetValidECR returns
 * that same instance, so the browser's list shows the edit without being reloaded.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using WelnoRo.Commands;
using WelnoRo.DataAccess;
using WelnoRo.ViewModel.Common;

namespace WelnoRo.ViewModel.CashRegisterEditor
{
    /// <summary>
    /// Name, description, manufacturer and model are edited as copies in this object's own
    /// properties. They are written back to the register only when SaveCommand runs, so closing
    /// without saving leaves the register as it was.
    /// </summary>
    public class CashRegisterEditorVM : DependencyObject
    {
        #region Static
        public static readonly DependencyProperty NameProperty = DependencyProperty.Register("Name", typeof(string), typeof(CashRegisterEditorVM), new UIPropertyMetadata(""));

        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(CashRegisterEditorVM), new UIPropertyMetadata(""));

        /// <summary>
        /// Every change of manufacturer runs SelectedManufacturerChangedCallback, which may replace
        /// SelectedModel.
        /// </summary>
        public static readonly DependencyProperty SelectedManufacturerProperty = DependencyProperty.Register("SelectedManufacturer", typeof(ManufacturerVM), typeof(CashRegisterEditorVM), new UIPropertyMetadata(null, SelectedManufacturerChangedCallback));

        public static readonly DependencyProperty SelectedModelProperty = DependencyProperty.Register("SelectedModel", typeof(ECRModelVM), typeof(CashRegisterEditorVM), new UIPropertyMetadata(null));
        #endregion

        #region Fields
        /// <summary>
        /// The register being edited; GetValidECR returns this same reference.
        /// </summary>
        private readonly ElectronicCashRegisterVM mCashRegister;
        #endregion

        #region Constructor
        public CashRegisterEditorVM(ElectronicCashRegisterVM pCashRegister)
        {
            mCashRegister = pCashRegister;
            // pCashRegister must not be null, because it is dereferenced straight away.
            Serial = pCashRegister.Serial;
            Name = pCashRegister.Name;
            Description = pCashRegister.Description;
            // Manufacturers are read once, when the editor is constructed.
            Manufacturers = new ObservableCollection<ManufacturerVM>(DataFacade.Instance.GetAllManufacturer());
            // A register without a model leaves both selections null, so Save stays disabled.
            // Choosing manufacturer M then runs the callback: a null SelectedModel is not among
            // M's models, so the callback sets M's unknown model and Save becomes enabled.
            if (pCashRegister.Model != null)
            {
                // Matched by ID, so the selection is an item of Manufacturers rather than the
                // register's own manufacturer object.
                SelectedManufacturer = Manufacturers.FirstOrDefault(m => m.ID == pCashRegister.Model.BelongsToManufacturer.ID);
                // This must follow the manufacturer assignment. The callback may just have set
                // SelectedModel to the unknown model, and this line replaces it with the
                // register's model found by ID, or with null when no model matches.
                SelectedModel = SelectedManufacturer != null ? SelectedManufacturer.Models.FirstOrDefault(m => m.ID == pCashRegister.Model.ID) : null;
            }
            // Saving is possible only while a model is selected.
            SaveCommand = new RelayCommand(SaveExecute, p => SelectedModel != null);
        }
        #endregion

        #region Properties
        public string Serial { get; private set; }

        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        public ObservableCollection<ManufacturerVM> Manufacturers { get; private set; }

        /// <summary>
        /// The model list follows SelectedManufacturer.Models; a model of another manufacturer is
        /// replaced by the new manufacturer's "unknown" model.
        /// </summary>
        public ManufacturerVM SelectedManufacturer
        {
            get { return (ManufacturerVM)GetValue(SelectedManufacturerProperty); }
            set { SetValue(SelectedManufacturerProperty, value); }
        }

        public ECRModelVM SelectedModel
        {
            get { return (ECRModelVM)GetValue(SelectedModelProperty); }
            set { SetValue(SelectedModelProperty, value); }
        }

        public RelayCommand SaveCommand { get; private set; }
        #endregion

        #region Methods
        /// <summary>
        /// Keeps the model consistent with the newly chosen manufacturer.
        /// </summary>
        private static void SelectedManufacturerChangedCallback(DependencyObject pD, DependencyPropertyChangedEventArgs pE)
        {
            var vm = pD as CashRegisterEditorVM;
            var manufacturer = pE.NewValue as ManufacturerVM;
            // Nothing changes when the manufacturer is cleared to null, or when the current model
            // is already among the new manufacturer's models, for example when the same
            // manufacturer is chosen again.
            if (vm == null || manufacturer == null || manufacturer.Models.Contains(vm.SelectedModel))
            {
                return;
            }
            // The unknown model is looked up by the manufacturer DTO's enum value.
            ECRModelVM unknown = DataFacade.Instance.GetUnknownModelOfManufacturer(manufacturer.DataTransferObject.AsEnum);
            // The matching instance from manufacturer.Models is preferred, so the selection is one
            // of that list's items. When the list has no model with that ID, the returned object
            // is used instead.
            vm.SelectedModel = manufacturer.Models.FirstOrDefault(m => m.ID == unknown.ID) ?? unknown;
        }

        /// <summary>
        /// Writes the edits into the shared register instance, then stores it.
        /// </summary>
        private void SaveExecute(object pParameter)
        {
            mCashRegister.Name = Name;
            mCashRegister.Description = Description;
            mCashRegister.Model = SelectedModel;
            DataFacade.Instance.StoreRegister(mCashRegister);
            // Recomputed after Model is set and the register is stored, because the model decides
            // whether the register can be configured.
            mCashRegister.IsConfigureable = DataFacade.Instance.CashRegisterIsConfigureable(mCashRegister.DataTransferObject);
        }

        /// <summary>
        /// The edited register: the instance given to the constructor.
        /// </summary>
        public ElectronicCashRegisterVM GetValidECR()
        {
            return mCashRegister;
        }
        #endregion
    }
}
