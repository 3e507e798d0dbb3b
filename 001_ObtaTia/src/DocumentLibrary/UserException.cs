using System;

namespace ObtaTia.DocumentLibrary
{
    /// <summary>
    /// This exception is to be set when a user caused error has occured.  User caused errors are ones that the user
    /// may not realise the mistake made in the configuration.
    /// </summary>
    public class UserException : Exception
    {
        /// <summary>
        /// Create an user exception
        /// </summary>
        /// <param name="message">Message to the user</param>
        public UserException(string message)
            : base(message)
        {
        }
    }
}
