namespace WelnoRo.ViewModel.Common.Interface
{
    public interface IRevertable
    {
        #region Properties

        /// <summary>
        /// Boolean value to check if changes where made
        /// </summary>
        bool ChangesMade { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Undo changes that where made
        /// </summary>
        void RevertChanges();

        #endregion

    }
}
