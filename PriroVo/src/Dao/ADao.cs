/*
 * Subclasses reach the database through Context, which reads DatabaseContext.Instance.Context anew
 * on every access.
 */
namespace PriroVo.Dao
{
    using PriroVo.Database;

    internal abstract class ADao
    {
        protected EFContext Context
        {
            get
            {
                return DatabaseContext.Instance.Context;
            }
        }
    }
}
