/*
 * The logo bitmap chosen for a register. Its filename is validated through DataFacade on every
 * change; an empty filename writes no logo.
 */
using System.Collections.Generic;
using System.Windows;
using AlraNix.DTO;
using WelnoRo.DataAccess;

namespace WelnoRo.ViewModel.Common
{
    /// <summary>
    /// Wraps an ECRLogoDTO; only Filename triggers validation, ID never does.
    /// </summary>
    public class LogoVM : AVM<ECRLogoDTO>
    {
        public LogoVM()
            : base()
        {
            // Created here, before the chained SetValues call, because setting Filename there runs
            // Validate, which writes to Validation.
            Validation = new DataValidationVM();
        }

        public LogoVM(ECRLogoDTO pECRLogo)
            : this()
        {
            // pECRLogo must not be null.
            SetValues(pECRLogo);
        }

        #region Properties
        public long ID
        {
            get { return (long)GetValue(IDProperty); }
            set { SetValue(IDProperty, value); }
        }
        /// <summary>
        /// The default is boxed as long to match the property type, which Register requires.
        /// </summary>
        public static readonly DependencyProperty IDProperty =
            DependencyProperty.Register("ID", typeof(long), typeof(LogoVM), new UIPropertyMetadata((long)0));

        public string Filename
        {
            get { return (string)GetValue(FilenameProperty); }
            set { SetValue(FilenameProperty, value); }
        }
        /// <summary>
        /// No callback fires when the loaded Filename equals the empty default, so such a logo is
        /// not validated on load.
        /// </summary>
        public static readonly DependencyProperty FilenameProperty =
            DependencyProperty.Register("Filename", typeof(string), typeof(LogoVM), new UIPropertyMetadata("", new PropertyChangedCallback(GeneralValidationCallback)));

        public DataValidationVM Validation
        {
            get { return (DataValidationVM)GetValue(ValidationProperty); }
            set { SetValue(ValidationProperty, value); }
        }
        public static readonly DependencyProperty ValidationProperty =
            DependencyProperty.Register("Validation", typeof(DataValidationVM), typeof(LogoVM), new UIPropertyMetadata(null));
        #endregion

        #region Validation
        /// <summary>
        /// Static, as the metadata requires; the instance comes from pD and other owners are
        /// skipped.
        /// </summary>
        private static void GeneralValidationCallback(DependencyObject pD, DependencyPropertyChangedEventArgs pE)
        {
            LogoVM Me = pD as LogoVM;
            if (Me == null)
            {
                return;
            }
            Me.Validate();
        }

        private void Validate()
        {
            List<string> messages = DataFacade.Instance.ValidationLogo(this);
            Validation.SetMessages(messages);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Writes ID and Filename into the wrapped DTO, which is the one given to the constructor
        /// if there was one, and returns that same object.
        /// </summary>
        public override ECRLogoDTO ToDataTransferObject()
        {
            if (DataTransferObject == null)
            {
                DataTransferObject = new ECRLogoDTO();
            }
            DataTransferObject.ID = ID;
            DataTransferObject.Filename = Filename;
            return DataTransferObject;
        }

        /// <summary>
        /// Filename is set before DataTransferObject is assigned; OriginalDataTransferObject gets
        /// its own instance, so ToDataTransferObject leaves it untouched.
        /// </summary>
        protected override void SetValues(ECRLogoDTO pECRLogo)
        {
            ID = pECRLogo.ID;
            Filename = pECRLogo.Filename;
            DataTransferObject = pECRLogo;
            OriginalDataTransferObject = new ECRLogoDTO(pECRLogo);
        }
        #endregion
    }
}
