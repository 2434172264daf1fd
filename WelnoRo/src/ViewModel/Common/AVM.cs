/*
 * Base of the view models that wrap a DTO. DataTransferObject is the wrapped DTO,
 * OriginalDataTransferObject a copy taken when the values were loaded (set by SetValues
 * overrides); ChangesMade compares that copy with the current ToDataTransferObject().
 */
using System;
using System.Windows;
using WelnoRo.ViewModel.Common.Interface;

namespace WelnoRo.ViewModel.Common
{
    public class AVM<T> : DependencyObject, IRevertable
    {
        #region Constructor
        /// <summary>
        /// Does not call SetValues; subclasses load their values themselves.
        /// </summary>
        public AVM()
        {
        }
        #endregion

        #region Properties
        public T DataTransferObject { get; set; }

        public T OriginalDataTransferObject { get; protected set; }

        public bool ChangesMade
        {
            get
            {
                if (OriginalDataTransferObject == null)
                    return false;
                return !OriginalDataTransferObject.Equals(ToDataTransferObject());
            }
        }
        #endregion

        #region Methods
        public virtual T ToDataTransferObject()
        {
            return DataTransferObject;
        }

        protected virtual void SetValues(T pDataTransferObject)
        {
            DataTransferObject = pDataTransferObject;
        }

        /// <summary>
        /// Loads a copy of the original DTO (through the DTO's copy constructor where it has one).
        /// </summary>
        public void RevertChanges()
        {
            if (OriginalDataTransferObject == null)
                return;
            var copyConstructor = typeof(T).GetConstructor(new[] { typeof(T) });
            T copy = copyConstructor != null ? (T)copyConstructor.Invoke(new object[] { OriginalDataTransferObject }) : OriginalDataTransferObject;
            SetValues(copy);
        }
        #endregion
    }
}
