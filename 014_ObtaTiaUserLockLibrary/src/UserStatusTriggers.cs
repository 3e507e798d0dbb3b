using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Reasons recorded with a user status change (the Triggers and OldTriggers columns of the
    /// UserStatus table). Each reason is one bit; the resource UserStatusTriggers_n labels bit n.
    /// </summary>
    [Flags]
    public enum UserStatusTriggers : uint
    {
        None = 0,
        Active = 1,
        AlootMaxSessions = 2,
        BypassUlPrivilege = 4,
        NoPluginAssigned = 8,
        ReadInvalidSignature = 16,
        ReadFromCatalog = 32,
        Initialized = 64,
        InactiveLastLogon = 128,
        InactiveActivationTime = 256,
        RefreshConfiguration = 512,
        LdapDistinguishedName = 1024,
        ResetInvalidAccessType = 2048,
        CheckMaxConcurrentSessions = 4096,
        InitialAccessFromClient = 8192,
        VpnIpAssignment = 16384
    }
}
