using System;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    /// <summary>
    /// Cmdlet nouns shared by the Cmdlet attributes of this module.
    /// </summary>
    public static class Nouns
    {
        public const String UserLockUserAccount = "UserLockUserAccount";
        public const String UserLockCommand = "UserLockCommand";
        public const String UserLockProtectedAccountEffective = "UserLockProtectedAccountEffective";
    }
}
