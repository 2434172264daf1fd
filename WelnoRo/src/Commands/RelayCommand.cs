/*
 * ICommand that forwards Execute and CanExecute to delegates. CanExecuteChanged is hooked to
 * CommandManager.RequerySuggested, so a button re-asks CanExecute whenever WPF requeries.
 */
using System;
using System.Windows.Input;

namespace WelnoRo.Commands
{
    /// <summary>
    /// Commands built from lambdas, bound in XAML.
    /// </summary>
    public class RelayCommand : ICommand
    {
        #region Fields
        private readonly Action<object> mExecute;
        private readonly Predicate<object> mCanExecute;
        #endregion

        #region Constructor
        /// <summary>
        /// Leaving pCanExecute out makes the command always executable.
        /// </summary>
        public RelayCommand(Action<object> pExecute, Predicate<object> pCanExecute = null)
        {
            // Rejects a null action right away, so Execute never has to check for one.
            if (pExecute == null)
                throw new ArgumentNullException("pExecute");
            mExecute = pExecute;
            mCanExecute = pCanExecute;
        }
        #endregion

        #region ICommand
        public event EventHandler CanExecuteChanged
        {
            // Subscribers are attached to the static RequerySuggested event, not stored in this
            // instance.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object pParameter)
        {
            // Example: with a predicate p => p != null, CanExecute(null) is false; without a
            // predicate it is true.
            return mCanExecute == null || mCanExecute(pParameter);
        }

        public void Execute(object pParameter)
        {
            // Execute does not check CanExecute; that is left to the caller.
            mExecute(pParameter);
        }
        #endregion
    }
}
