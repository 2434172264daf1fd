/*
 * One tax rate of the system configuration (the rate in hundredths of a percent), validated
 * through DataFacade on every change.
 */
using System.Collections.Generic;
using System.Windows;
using AlraNix.DTO;
using WelnoRo.DataAccess;

namespace WelnoRo.ViewModel.Common
{
    /// <summary>
    /// Wraps a TaxRateDTO; of its values only Rate triggers validation.
    /// </summary>
    public class TaxRateVM : AVM<TaxRateDTO>
    {
        public TaxRateVM()
            : base()
        {
            // Built before the chained SetValues, whose Rate assignment can fire the callback that
            // writes to Validation.
            Validation = new DataValidationVM();
        }

        public TaxRateVM(TaxRateDTO pTaxRate)
            : this()
        {
            // pTaxRate must not be null.
            SetValues(pTaxRate);
        }

        #region Properties
        public long ID
        {
            get { return (long)GetValue(IDProperty); }
            set { SetValue(IDProperty, value); }
        }
        /// <summary>
        /// The default is boxed as long so it matches the property type, as Register requires.
        /// </summary>
        public static readonly DependencyProperty IDProperty =
            DependencyProperty.Register("ID", typeof(long), typeof(TaxRateVM), new UIPropertyMetadata((long)0));

        public int TaxID
        {
            get { return (int)GetValue(TaxIDProperty); }
            set { SetValue(TaxIDProperty, value); }
        }
        /// <summary>
        /// TaxID carries no callback and is never validated.
        /// </summary>
        public static readonly DependencyProperty TaxIDProperty =
            DependencyProperty.Register("TaxID", typeof(int), typeof(TaxRateVM), new UIPropertyMetadata(0));

        public int Rate
        {
            get { return (int)GetValue(RateProperty); }
            set { SetValue(RateProperty, value); }
        }
        /// <summary>
        /// With the rate in hundredths of a percent, 1900 stands for 19.00 %. A loaded rate of 0
        /// equals the default, so it fires no validation on load.
        /// </summary>
        public static readonly DependencyProperty RateProperty =
            DependencyProperty.Register("Rate", typeof(int), typeof(TaxRateVM), new UIPropertyMetadata(0, new PropertyChangedCallback(GeneralValidationCallback)));

        public DataValidationVM Validation
        {
            get { return (DataValidationVM)GetValue(ValidationProperty); }
            set { SetValue(ValidationProperty, value); }
        }
        public static readonly DependencyProperty ValidationProperty =
            DependencyProperty.Register("Validation", typeof(DataValidationVM), typeof(TaxRateVM), new UIPropertyMetadata(null));
        #endregion

        #region Validation
        /// <summary>
        /// Static, as the metadata requires; the instance comes from pD, and other owners are
        /// ignored.
        /// </summary>
        private static void GeneralValidationCallback(DependencyObject pD, DependencyPropertyChangedEventArgs pE)
        {
            TaxRateVM Me = pD as TaxRateVM;
            if (Me == null)
            {
                return;
            }
            Me.Validate();
        }

        private void Validate()
        {
            // Passes the whole view model, so the check sees its current values.
            List<string> messages = DataFacade.Instance.ValidationTaxRate(this);
            Validation.SetMessages(messages);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Overwrites the wrapped DTO, the constructor's object if there was one, and returns that
        /// same instance.
        /// </summary>
        public override TaxRateDTO ToDataTransferObject()
        {
            if (DataTransferObject == null)
            {
                DataTransferObject = new TaxRateDTO();
            }
            DataTransferObject.ID = ID;
            DataTransferObject.TaxID = TaxID;
            DataTransferObject.Rate = Rate;
            return DataTransferObject;
        }

        /// <summary>
        /// Properties are set before DataTransferObject, and OriginalDataTransferObject is a
        /// separate instance that ToDataTransferObject never writes to.
        /// </summary>
        protected override void SetValues(TaxRateDTO pTaxRate)
        {
            ID = pTaxRate.ID;
            TaxID = pTaxRate.TaxID;
            Rate = pTaxRate.Rate;
            DataTransferObject = pTaxRate;
            OriginalDataTransferObject = new TaxRateDTO(pTaxRate);
        }
        #endregion
    }
}
