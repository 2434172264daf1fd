/*
 * Wraps a register model DTO, exposing its name, ID, model type and owning manufacturer as
 * bindable properties. On request it writes the edited name, ID and type back into the DTO. A
 * model is built either by a ManufacturerVM that passes itself as owner, or on its own. In that
 * second case a new ManufacturerVM is built from the DTO's manufacturer.
 */
using System;
using AlraNix.Enum;
using System.Windows;
using AlraNix.DTO;

namespace WelnoRo.ViewModel.Common {
    public class ECRModelVM : AVM<ECRModelDTO> {
        #region Static
        public static readonly DependencyProperty ModelTypeProperty = DependencyProperty.Register("ModelType", typeof(ECRModelType), typeof(ECRModelVM), new UIPropertyMetadata(ECRModelType.UnknownModel));

        public static readonly DependencyProperty BelongsToManufacturerProperty = DependencyProperty.Register("BelongsToManufacturer", typeof(ManufacturerVM), typeof(ECRModelVM), new UIPropertyMetadata(null));

        public static readonly DependencyProperty NameProperty = DependencyProperty.Register("Name", typeof(String), typeof(ECRModelVM), new UIPropertyMetadata(""));

        public static readonly DependencyProperty IDProperty = DependencyProperty.Register("ID", typeof(Int64), typeof(ECRModelVM), new UIPropertyMetadata((Int64)0));
        #endregion

        #region Constructor
        private ECRModelVM() {
            // Gives every instance a placeholder owner; both public constructors chain here and
            // then replace it with the real one.
            BelongsToManufacturer = new ManufacturerVM(new ManufacturerDTO());
        }

        public ECRModelVM(ECRModelDTO pECRModelDTO, ManufacturerVM pOwner) : this() {
            DataTransferObject = pECRModelDTO;
            BelongsToManufacturer = pOwner;
            Name = pECRModelDTO.Name;
            ID = pECRModelDTO.ID;
            ModelType = pECRModelDTO.ECRModelType;
        }

        /// <summary>
        /// The DTO's BelongsToManufacturer must not be null, since the ManufacturerVM constructor
        /// reads its ID. That new manufacturer also builds its own ECRModelVMs, so this instance is
        /// not one of the entries in its Models.
        /// </summary>
        public ECRModelVM(ECRModelDTO pECRModelDTO) : this(pECRModelDTO, new ManufacturerVM(pECRModelDTO.BelongsToManufacturer)) {
        }
        #endregion

        #region Properties
        public ECRModelType ModelType {
            get { return (ECRModelType)GetValue(ModelTypeProperty); }
            set { SetValue(ModelTypeProperty, value); }
        }

        public ManufacturerVM BelongsToManufacturer {
            get { return (ManufacturerVM)GetValue(BelongsToManufacturerProperty); }
            set { SetValue(BelongsToManufacturerProperty, value); }
        }

        public String Name {
            get { return (String)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        public Int64 ID {
            get { return (Int64)GetValue(IDProperty); }
            set { SetValue(IDProperty, value); }
        }
        #endregion

        #region Methods
        public override ECRModelDTO ToDataTransferObject() {
            // Returns null when no DTO is wrapped. Otherwise it updates and returns the same DTO
            // instance and leaves that DTO's manufacturer untouched.
            if (DataTransferObject == null)
                return null;
            DataTransferObject.ECRModelType = ModelType;
            DataTransferObject.ID = ID;
            DataTransferObject.Name = Name;
            return DataTransferObject;
        }

        #endregion
    }
}
