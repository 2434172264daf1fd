/*
 * Wraps a manufacturer DTO for binding and builds one ECRModelVM for each model in its ECRModels
 * list. Each of those models points back to this manufacturer as its owner. ToString returns the
 * name, which is what a control shows for the item when it has no template.
 */
using System;
using System.Collections.ObjectModel;
using AlraNix.DTO;
using System.Windows;

namespace WelnoRo.ViewModel.Common {
    public class ManufacturerVM : AVM<ManufacturerDTO> {
        #region Static
        public static readonly DependencyProperty NameProperty = DependencyProperty.Register("Name", typeof(String), typeof(ManufacturerVM), new UIPropertyMetadata(""));

        public static readonly DependencyProperty IDProperty = DependencyProperty.Register("ID", typeof(Int64), typeof(ManufacturerVM), new UIPropertyMetadata((Int64)0));

        public static readonly DependencyProperty ModelsProperty = DependencyProperty.Register("Models", typeof(ObservableCollection<ECRModelVM>), typeof(ManufacturerVM), new UIPropertyMetadata(null));
        #endregion

        #region Constructor
        /// <summary>
        /// Private, so every instance comes through the DTO constructor; it creates Models first
        /// because that constructor adds to it.
        /// </summary>
        private ManufacturerVM() {
            Models = new ObservableCollection<ECRModelVM>();
        }

        public ManufacturerVM(ManufacturerDTO pManufacturerDTO) : this() {
            DataTransferObject = pManufacturerDTO;
            ID = pManufacturerDTO.ID;
            Name = pManufacturerDTO.Name;
            // A null model list leaves Models empty instead of failing.
            if (pManufacturerDTO.ECRModels != null)
            {
                foreach (ECRModelDTO ecrModelDTO in pManufacturerDTO.ECRModels)
                {
                    // Passing this makes each model's BelongsToManufacturer this same instance, so
                    // the two objects reference each other.
                    Models.Add(new ECRModelVM(ecrModelDTO, this));
                }
            }
        }
        #endregion

        #region Properties
        public String Name {
            get { return (String)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        public Int64 ID {
            get { return (Int64)GetValue(IDProperty); }
            set { SetValue(IDProperty, value); }
        }

        public ObservableCollection<ECRModelVM> Models {
            get { return (ObservableCollection<ECRModelVM>)GetValue(ModelsProperty); }
            set { SetValue(ModelsProperty, value); }
        }

        #endregion

        #region Methods
        public override string ToString() {
            return Name;
        }
        #endregion
    }
}
