/*
 * Internal exception type whose two constructors pass the message and optional cause straight to
 * System.Exception.
 */
using System;

namespace ObmeTra.Service.Exception
{
    /// <summary>
    /// Written as System.Exception because this namespace's own Exception segment would otherwise
    /// shadow the name.
    /// </summary>
    class ServiceCallException : System.Exception
    {
        public ServiceCallException(String pMessage) : base(pMessage)
        {
            
        }

        public ServiceCallException(String pMessage, System.Exception pInnerException) : base(pMessage, pInnerException)
        {

        }
    }
}
