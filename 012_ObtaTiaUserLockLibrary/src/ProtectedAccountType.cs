using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Kind of protected account (GET "id" TYPE answers USER, GROUP or OU). The values index the
    /// protected account statistics (STATISTIC PROTECTEDACCOUNTS "type:count").
    /// </summary>
    public enum ProtectedAccountType
    {
        None = 0,
        User = 1,
        Group = 2,
        Ou = 3
    }
}
