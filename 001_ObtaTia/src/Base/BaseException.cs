using System;

namespace ObtaTia.Base
{
    /// <summary>
    /// Base exception carrying a numeric error code, kept in HResult
    /// </summary>
    public class BaseException : Exception
    {
        /// <summary>
        /// Create an exception with a message and an error code
        /// </summary>
        /// <param name="message">Message of the exception</param>
        /// <param name="errorCode">Error code, available afterwards as HResult</param>
        public BaseException(string message, int errorCode)
            : base(message)
        {
            HResult = errorCode;
        }
    }
}
