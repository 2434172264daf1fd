/*
 * Provides an empty abstract base class; TaxService derives from it.
 */
namespace ObmeTra.Service
{
    public abstract class AService
    {
        #region C-Tors
        #endregion
    }
}
