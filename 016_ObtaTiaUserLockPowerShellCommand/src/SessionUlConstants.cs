/*
 * Holds a shared string constant used as an error id for invalid session types.
 */
using System;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    public class SessionUlConstants
    {
        #region Public Constants (1)

        public const String INVALID_SESSION_TYPE = "InvalidSessionType";
        #endregion Public Constants
    }
}
