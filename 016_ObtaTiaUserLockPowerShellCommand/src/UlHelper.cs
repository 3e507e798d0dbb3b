using System;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    /// <summary>
    /// Runs the body of a cmdlet for this module.
    /// </summary>
    public static class UlHelper
    {
        /// <summary>
        /// Name of this module, as Get-UserLockCommand queries it.
        /// </summary>
        public const string ModuleName = "UserLockPowerShell";

        /// <summary>
        /// Runs the body with the module name. Errors thrown by the body (ThrowTerminatingError
        /// included) go through to the cmdlet unchanged.
        /// </summary>
        public static void Invoke(Action<string> body)
        {
            body(ModuleName);
        }
    }
}
