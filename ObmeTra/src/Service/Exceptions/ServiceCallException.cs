/*
 * Internal exception type whose two constructors pass the message and optional cause straight to
 * System.Exception.
 */
using System;

namespace ObmeTra.Service.Exceptions
{
    /// <summary>
    /// The namespace is Exceptions, so the plain name Exception in the services stays System.Exception.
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
