using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Kind of protected account (GET "id" TYPE answers USER, GROUP or OU). The values index the
    /// protected account statistics (STATISTIC PROTECTEDACCOUNTS "type:count"). The other names are
    /// the spellings the consoles use; [Flags] only makes ToString give the real name.
    /// </summary>
    [Flags]
    public enum ProtectedAccountType
    {
        None = 0,

        AUT_USER = 1,
        UserPrincipal = 1,
        UserAccount = 1,
        UlProtected = 1,
        User = 1,

        AUT_GROUP = 2,
        SecurityGroup = 2,
        Alias = 2,
        WebGroup = 2,
        Group = 2,

        AUT_OU = 3,
        OrganizationalUnit = 3,
        Ou = 3
    }
}
