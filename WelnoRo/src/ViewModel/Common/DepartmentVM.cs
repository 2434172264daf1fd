/*
 * One department of a department configuration. Name, number, tax and price are validated
 * through DataFacade on every change; the DTO's other values are kept as they are.
 */
using System.Collections.Generic;
using System.Windows;
using AlraNix.DTO;
using WelnoRo.DataAccess;

namespace WelnoRo.ViewModel.Common
{
    /// <summary>
    /// Exposes the DTO's five values as dependency properties for binding; DepartmentID, Name,
    /// TaxID and Price carry GeneralValidationCallback, while ID carries none, so a change to ID
    /// alone never refreshes Validation.
    /// </summary>
    public class DepartmentVM : AVM<DepartmentDTO>
    {
        /// <summary>
        /// Validation is created here, before any value is set, because each validated change ends
        /// in Validation.SetMessages; the DTO constructor chains through this one for that reason.
        /// </summary>
        public DepartmentVM()
            : base()
        {
            Validation = new DataValidationVM();
        }

        public DepartmentVM(DepartmentDTO pDepartment)
            : this()
        {
            SetValues(pDepartment);
        }

        #region Properties
        public long ID
        {
            get { return (long)GetValue(IDProperty); }
            set { SetValue(IDProperty, value); }
        }
        /// <summary>
        /// The default is written as (long)0 because WPF requires it to match the registered type;
        /// a plain 0 is an int and registration would throw.
        /// </summary>
        public static readonly DependencyProperty IDProperty =
            DependencyProperty.Register("ID", typeof(long), typeof(DepartmentVM), new UIPropertyMetadata((long)0));

        public int DepartmentID
        {
            get { return (int)GetValue(DepartmentIDProperty); }
            set { SetValue(DepartmentIDProperty, value); }
        }
        public static readonly DependencyProperty DepartmentIDProperty =
            DependencyProperty.Register("DepartmentID", typeof(int), typeof(DepartmentVM), new UIPropertyMetadata(0, new PropertyChangedCallback(GeneralValidationCallback)));

        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }
        public static readonly DependencyProperty NameProperty =
            DependencyProperty.Register("Name", typeof(string), typeof(DepartmentVM), new UIPropertyMetadata("", new PropertyChangedCallback(GeneralValidationCallback)));

        public int TaxID
        {
            get { return (int)GetValue(TaxIDProperty); }
            set { SetValue(TaxIDProperty, value); }
        }
        public static readonly DependencyProperty TaxIDProperty =
            DependencyProperty.Register("TaxID", typeof(int), typeof(DepartmentVM), new UIPropertyMetadata(0, new PropertyChangedCallback(GeneralValidationCallback)));

        public int Price
        {
            get { return (int)GetValue(PriceProperty); }
            set { SetValue(PriceProperty, value); }
        }
        public static readonly DependencyProperty PriceProperty =
            DependencyProperty.Register("Price", typeof(int), typeof(DepartmentVM), new UIPropertyMetadata(0, new PropertyChangedCallback(GeneralValidationCallback)));

        public DataValidationVM Validation
        {
            get { return (DataValidationVM)GetValue(ValidationProperty); }
            set { SetValue(ValidationProperty, value); }
        }
        public static readonly DependencyProperty ValidationProperty =
            DependencyProperty.Register("Validation", typeof(DataValidationVM), typeof(DepartmentVM), new UIPropertyMetadata(null));
        #endregion

        #region Validation
        /// <summary>
        /// Given in static metadata, so it receives the object as a DependencyObject and casts it
        /// back, ignoring any other type. WPF invokes it only when the new value differs from the
        /// old one.
        /// </summary>
        private static void GeneralValidationCallback(DependencyObject pD, DependencyPropertyChangedEventArgs pE)
        {
            DepartmentVM Me = pD as DepartmentVM;
            if (Me == null)
            {
                return;
            }
            Me.Validate();
        }

        /// <summary>
        /// DataFacade gets the whole view model, so all four validated values are checked together,
        /// whichever one changed.
        /// </summary>
        private void Validate()
        {
            List<string> messages = DataFacade.Instance.ValidationDepartment(this);
            Validation.SetMessages(messages);
        }
        #endregion

        #region Methods
        /// <summary>
        /// After the parameterless constructor there is no DTO yet, so one is created on first use;
        /// later calls update and return that same DTO.
        /// </summary>
        public override DepartmentDTO ToDataTransferObject()
        {
            if (DataTransferObject == null)
            {
                DataTransferObject = new DepartmentDTO();
            }
            DataTransferObject.ID = ID;
            DataTransferObject.DepartmentID = DepartmentID;
            DataTransferObject.Name = Name;
            DataTransferObject.TaxID = TaxID;
            DataTransferObject.Price = Price;
            return DataTransferObject;
        }

        /// <summary>
        /// ID is set first and raises no validation. The other four each run Validate only if they
        /// differ from the current value. Any property after the last one that runs was already
        /// equal to its new value, so that last run sees all four new values. On a fresh view
        /// model, a DTO holding 0, an empty name, 0 and 0 runs no validation at all.
        /// </summary>
        protected override void SetValues(DepartmentDTO pDepartment)
        {
            ID = pDepartment.ID;
            DepartmentID = pDepartment.DepartmentID;
            Name = pDepartment.Name;
            TaxID = pDepartment.TaxID;
            Price = pDepartment.Price;
            DataTransferObject = pDepartment;
            // A separate DTO built from the incoming one, kept beside the one that
            // ToDataTransferObject writes into.
            OriginalDataTransferObject = new DepartmentDTO(pDepartment);
        }
        #endregion
    }
}
