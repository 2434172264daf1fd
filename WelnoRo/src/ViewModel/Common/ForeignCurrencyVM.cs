/*
 * One foreign currency of the system configuration, validated through DataFacade on every
 * change.
 */
using System.Collections.Generic;
using System.Windows;
using AlraNix.DTO;
using WelnoRo.DataAccess;

namespace WelnoRo.ViewModel.Common
{
    public class ForeignCurrencyVM : AVM<ForeignCurrencyDTO>
    {
        public ForeignCurrencyVM()
            : base()
        {
            // Validation must exist before SetValues runs in the chained constructor, because each
            // property set there can fire GeneralValidationCallback, which calls
            // Validation.SetMessages.
            Validation = new DataValidationVM();
        }

        public ForeignCurrencyVM(ForeignCurrencyDTO pForeignCurrency)
            : this()
        {
            // pForeignCurrency must not be null; SetValues reads its members at once.
            SetValues(pForeignCurrency);
        }

        #region Properties
        public long ID
        {
            get { return (long)GetValue(IDProperty); }
            set { SetValue(IDProperty, value); }
        }
        /// <summary>
        /// The default is boxed as long because Register rejects a default whose type differs from
        /// the property type, so a plain 0 would fail here. ID has no callback, so it is never
        /// validated.
        /// </summary>
        public static readonly DependencyProperty IDProperty =
            DependencyProperty.Register("ID", typeof(long), typeof(ForeignCurrencyVM), new UIPropertyMetadata((long)0));

        public int ForeignCurrencyID
        {
            get { return (int)GetValue(ForeignCurrencyIDProperty); }
            set { SetValue(ForeignCurrencyIDProperty, value); }
        }
        /// <summary>
        /// No callback here either: changing ForeignCurrencyID does not validate.
        /// </summary>
        public static readonly DependencyProperty ForeignCurrencyIDProperty =
            DependencyProperty.Register("ForeignCurrencyID", typeof(int), typeof(ForeignCurrencyVM), new UIPropertyMetadata(0));

        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }
        /// <summary>
        /// The callback runs only when the value actually changes, so loading a DTO whose Name is
        /// empty, equal to this default, runs no validation for it.
        /// </summary>
        public static readonly DependencyProperty NameProperty =
            DependencyProperty.Register("Name", typeof(string), typeof(ForeignCurrencyVM), new UIPropertyMetadata("", new PropertyChangedCallback(GeneralValidationCallback)));

        public int Rate
        {
            get { return (int)GetValue(RateProperty); }
            set { SetValue(RateProperty, value); }
        }
        public static readonly DependencyProperty RateProperty =
            DependencyProperty.Register("Rate", typeof(int), typeof(ForeignCurrencyVM), new UIPropertyMetadata(0, new PropertyChangedCallback(GeneralValidationCallback)));

        public int DecimalPointCurrency
        {
            get { return (int)GetValue(DecimalPointCurrencyProperty); }
            set { SetValue(DecimalPointCurrencyProperty, value); }
        }
        /// <summary>
        /// The two decimal-point settings are validated like Name and Rate on each change.
        /// </summary>
        public static readonly DependencyProperty DecimalPointCurrencyProperty =
            DependencyProperty.Register("DecimalPointCurrency", typeof(int), typeof(ForeignCurrencyVM), new UIPropertyMetadata(0, new PropertyChangedCallback(GeneralValidationCallback)));

        public int DecimalPointReturn
        {
            get { return (int)GetValue(DecimalPointReturnProperty); }
            set { SetValue(DecimalPointReturnProperty, value); }
        }
        public static readonly DependencyProperty DecimalPointReturnProperty =
            DependencyProperty.Register("DecimalPointReturn", typeof(int), typeof(ForeignCurrencyVM), new UIPropertyMetadata(0, new PropertyChangedCallback(GeneralValidationCallback)));

        public DataValidationVM Validation
        {
            get { return (DataValidationVM)GetValue(ValidationProperty); }
            set { SetValue(ValidationProperty, value); }
        }
        public static readonly DependencyProperty ValidationProperty =
            DependencyProperty.Register("Validation", typeof(DataValidationVM), typeof(ForeignCurrencyVM), new UIPropertyMetadata(null));
        #endregion

        #region Validation
        /// <summary>
        /// Property-changed callbacks must be static, so this one finds the instance through pD;
        /// any other owner type is ignored.
        /// </summary>
        private static void GeneralValidationCallback(DependencyObject pD, DependencyPropertyChangedEventArgs pE)
        {
            ForeignCurrencyVM Me = pD as ForeignCurrencyVM;
            if (Me == null)
            {
                return;
            }
            Me.Validate();
        }

        private void Validate()
        {
            // The whole view model is passed, so the check sees all current values, not just the
            // one that changed.
            List<string> messages = DataFacade.Instance.ValidationCurrency(this);
            Validation.SetMessages(messages);
        }
        #endregion

        #region Methods
        /// <summary>
        /// The wrapped DTO is reused and overwritten, so the object handed to the constructor
        /// receives the edited values too; a new DTO is made only when none is wrapped.
        /// </summary>
        public override ForeignCurrencyDTO ToDataTransferObject()
        {
            if (DataTransferObject == null)
            {
                DataTransferObject = new ForeignCurrencyDTO();
            }
            DataTransferObject.ID = ID;
            DataTransferObject.ForeignCurrencyID = ForeignCurrencyID;
            DataTransferObject.Name = Name;
            DataTransferObject.Rate = Rate;
            DataTransferObject.DecimalPointCurrency = DecimalPointCurrency;
            DataTransferObject.DecimalPointReturn = DecimalPointReturn;
            return DataTransferObject;
        }

        /// <summary>
        /// Properties are set before DataTransferObject, so validation fired during these sets
        /// reads the view model's values only. OriginalDataTransferObject is a separate instance
        /// built from the source, so later writes by ToDataTransferObject do not reach it.
        /// </summary>
        protected override void SetValues(ForeignCurrencyDTO pForeignCurrency)
        {
            ID = pForeignCurrency.ID;
            ForeignCurrencyID = pForeignCurrency.ForeignCurrencyID;
            Name = pForeignCurrency.Name;
            Rate = pForeignCurrency.Rate;
            DecimalPointCurrency = pForeignCurrency.DecimalPointCurrency;
            DecimalPointReturn = pForeignCurrency.DecimalPointReturn;
            DataTransferObject = pForeignCurrency;
            OriginalDataTransferObject = new ForeignCurrencyDTO(pForeignCurrency);
        }
        #endregion
    }
}
