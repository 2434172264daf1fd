/*
 * One PLU of a PLU configuration. Name, department and price are validated through DataFacade
 * on every change; the DTO's other values are kept as they are.
 */
using System.Collections.Generic;
using System.Windows;
using AlraNix.DTO;
using WelnoRo.DataAccess;

namespace WelnoRo.ViewModel.Common
{
    /// <summary>
    /// Wraps a PluDTO: Name, DepartmentID and Price run validation on change, ID and PluID do not.
    /// </summary>
    public class PluVM : AVM<PluDTO>
    {
        public PluVM()
            : base()
        {
            // Must precede the chained SetValues, whose property sets fire
            // GeneralValidationCallback and so reach Validation.SetMessages.
            Validation = new DataValidationVM();
        }

        public PluVM(PluDTO pPlu)
            : this()
        {
            // pPlu must not be null.
            SetValues(pPlu);
        }

        #region Properties
        public long ID
        {
            get { return (long)GetValue(IDProperty); }
            set { SetValue(IDProperty, value); }
        }
        /// <summary>
        /// Boxed as long, since Register needs the default to match the property type.
        /// </summary>
        public static readonly DependencyProperty IDProperty =
            DependencyProperty.Register("ID", typeof(long), typeof(PluVM), new UIPropertyMetadata((long)0));

        public int PluID
        {
            get { return (int)GetValue(PluIDProperty); }
            set { SetValue(PluIDProperty, value); }
        }
        /// <summary>
        /// PluID has no callback, so renumbering a PLU is not validated.
        /// </summary>
        public static readonly DependencyProperty PluIDProperty =
            DependencyProperty.Register("PluID", typeof(int), typeof(PluVM), new UIPropertyMetadata(0));

        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }
        /// <summary>
        /// Name defaults to the empty string, not null; an empty name from the DTO causes no
        /// validation on load.
        /// </summary>
        public static readonly DependencyProperty NameProperty =
            DependencyProperty.Register("Name", typeof(string), typeof(PluVM), new UIPropertyMetadata("", new PropertyChangedCallback(GeneralValidationCallback)));

        public int DepartmentID
        {
            get { return (int)GetValue(DepartmentIDProperty); }
            set { SetValue(DepartmentIDProperty, value); }
        }
        /// <summary>
        /// On load the callback fires only for values that differ from the default 0, so a PLU with
        /// department 0 and price 0 is not validated until one of them changes.
        /// </summary>
        public static readonly DependencyProperty DepartmentIDProperty =
            DependencyProperty.Register("DepartmentID", typeof(int), typeof(PluVM), new UIPropertyMetadata(0, new PropertyChangedCallback(GeneralValidationCallback)));

        public int Price
        {
            get { return (int)GetValue(PriceProperty); }
            set { SetValue(PriceProperty, value); }
        }
        public static readonly DependencyProperty PriceProperty =
            DependencyProperty.Register("Price", typeof(int), typeof(PluVM), new UIPropertyMetadata(0, new PropertyChangedCallback(GeneralValidationCallback)));

        public DataValidationVM Validation
        {
            get { return (DataValidationVM)GetValue(ValidationProperty); }
            set { SetValue(ValidationProperty, value); }
        }
        public static readonly DependencyProperty ValidationProperty =
            DependencyProperty.Register("Validation", typeof(DataValidationVM), typeof(PluVM), new UIPropertyMetadata(null));
        #endregion

        #region Validation
        /// <summary>
        /// A static callback as the metadata requires; it finds the instance through pD and ignores
        /// other owners.
        /// </summary>
        private static void GeneralValidationCallback(DependencyObject pD, DependencyPropertyChangedEventArgs pE)
        {
            PluVM Me = pD as PluVM;
            if (Me == null)
            {
                return;
            }
            Me.Validate();
        }

        private void Validate()
        {
            // DataFacade gets the whole view model, so the check sees name, department and price
            // as they are now, not just the changed one.
            List<string> messages = DataFacade.Instance.ValidationPlu(this);
            Validation.SetMessages(messages);
        }
        #endregion

        #region Methods
        /// <summary>
        /// The reused DTO is the object given to the constructor, so it receives the edits too; a
        /// fresh PluDTO is made only when none is wrapped.
        /// </summary>
        public override PluDTO ToDataTransferObject()
        {
            if (DataTransferObject == null)
            {
                DataTransferObject = new PluDTO();
            }
            DataTransferObject.ID = ID;
            DataTransferObject.PluID = PluID;
            DataTransferObject.Name = Name;
            DataTransferObject.DepartmentID = DepartmentID;
            DataTransferObject.Price = Price;
            return DataTransferObject;
        }

        /// <summary>
        /// Values go to the properties before the DTO is stored; OriginalDataTransferObject is a
        /// separate instance from the copy constructor, untouched by later ToDataTransferObject
        /// calls.
        /// </summary>
        protected override void SetValues(PluDTO pPlu)
        {
            ID = pPlu.ID;
            PluID = pPlu.PluID;
            Name = pPlu.Name;
            DepartmentID = pPlu.DepartmentID;
            Price = pPlu.Price;
            DataTransferObject = pPlu;
            OriginalDataTransferObject = new PluDTO(pPlu);
        }
        #endregion
    }
}
