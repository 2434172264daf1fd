/*
 * Validation result of one edited value: the messages of the last DataFacade.Validation* call,
 * IsValid when there are none, and ShowMessages toggled by the DataValidationView's icon.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace WelnoRo.ViewModel.Common
{
    /// <summary>
    /// Holds the outcome of one validation; an empty message list means the value is valid.
    /// </summary>
    public class DataValidationVM : DependencyObject
    {
        #region Static
        public static readonly DependencyProperty ShowMessagesProperty = DependencyProperty.Register("ShowMessages", typeof(bool), typeof(DataValidationVM), new UIPropertyMetadata(false));

        /// <summary>
        /// Starts as true, because a value that has not been validated has no messages.
        /// </summary>
        public static readonly DependencyProperty IsValidProperty = DependencyProperty.Register("IsValid", typeof(bool), typeof(DataValidationVM), new UIPropertyMetadata(true));
        #endregion

        #region Constructor
        public DataValidationVM()
        {
            Messages = new ObservableCollection<string>();
        }
        #endregion

        #region Properties
        public ObservableCollection<string> Messages { get; private set; }

        public bool ShowMessages
        {
            get { return (bool)GetValue(ShowMessagesProperty); }
            set { SetValue(ShowMessagesProperty, value); }
        }

        public bool IsValid
        {
            get { return (bool)GetValue(IsValidProperty); }
            set { SetValue(IsValidProperty, value); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Replaces the messages rather than appending to them, and null counts as an empty list.
        /// Two messages give a Count of 2 and IsValid false; a following SetMessages(null) clears
        /// them and sets IsValid back to true.
        /// </summary>
        public void SetMessages(List<string> pMessages)
        {
            Messages.Clear();
            if (pMessages != null)
            {
                foreach (string message in pMessages)
                {
                    Messages.Add(message);
                }
            }
            // ShowMessages is left untouched, so an open message list stays open when the validity
            // changes.
            IsValid = Messages.Count < 1;
        }
        #endregion
    }
}
