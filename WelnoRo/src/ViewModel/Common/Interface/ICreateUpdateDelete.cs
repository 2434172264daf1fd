using WelnoRo.Commands;

namespace WelnoRo.ViewModel.Common.Interface
{
    interface ICreateUpdateDelete
    {
        #region Properties

        /// <summary>
        /// Create RelayCommand
        /// </summary>
        RelayCommand CreateCommand { get; set; }
        /// <summary>
        /// Update RelayCommand
        /// </summary>
        RelayCommand UpdateCommand { get; set; }
        /// <summary>
        /// Delete RelayCommand
        /// </summary>
        RelayCommand DeleteCommand { get; set; }

        #endregion


        #region methods

        /// <summary>
        /// Delete a Object related to a Command in the GUI
        /// </summary>
        /// <param name="pObject">Obj to be Delete</param>
        void Delete(object pObject);

        /// <summary>
        /// Verification if a Delete Command can be executed
        /// </summary>
        /// <param name="pObject">Obj to be checked</param>
        /// <returns>true or false</returns>
        bool DeleteCanExecute(object pObject);

        /// <summary>
        /// Update a Object related to a Command in the GUI
        /// </summary>
        /// <param name="pObject">Obj to be edited</param>
        void Update(object pObject);

        /// <summary>
        /// Verification if a Update Command can be executed
        /// </summary>
        /// <param name="pObject">Obj to be checked</param>
        /// <returns>true or false</returns>
        bool UpdateCanExecute(object pObject);

        /// <summary>
        /// Verification if a Create Command can be executed
        /// </summary>
        /// <param name="pObject">Obj to be checked</param>
        /// <returns>true or false</returns>
        bool CreateCanExecute(object pObject);

        /// <summary>
        /// Create a Object related to a Command in the GUI
        /// </summary>
        /// <param name="pObject">Obj to create</param>
        void Create(object pObject);

        #endregion
    }
}
