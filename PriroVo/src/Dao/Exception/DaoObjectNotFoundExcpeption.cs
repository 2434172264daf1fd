/*
 * Exception with the fixed message that a DaoObject was not found.
 */
namespace PriroVo.Dao.Exception
{
    using System;

    class DaoObjectNotFoundExcpeption : System.Exception
    {
        public DaoObjectNotFoundExcpeption()
            : base("DaoObject was not found")
        {
        }
    }
}
