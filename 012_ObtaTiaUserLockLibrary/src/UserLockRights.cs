using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Rights of the connected account, as answered to CHECKRIGHTS and stored in the low 12 bits of
    /// the permission ACEs (RIGHTS GET/SET): one write bit and one read-only bit per console part.
    /// The View names (and GetProperties) hold both bits of a part, for the callers that only ask
    /// whether the part may be seen; ViewServerConfiguration those of the server properties and
    /// the permissions.
    /// </summary>
    [Flags]
    public enum UserLockRights
    {
        None = 0,
        ProtectedAccounts = 0x001,
        Messages = 0x002,
        UserSessions = 0x004,
        AgentDistribution = 0x008,
        ServerProperties = 0x010,
        Permissions = 0x020,
        ProtectedAccountsRO = 0x040,
        ProtectedAccountsView = ProtectedAccounts | ProtectedAccountsRO,
        MessagesRO = 0x080,
        MessagesView = Messages | MessagesRO,
        UserSessionsRO = 0x100,
        UserSessionsView = UserSessions | UserSessionsRO,
        AgentDistributionRO = 0x200,
        ViewAgentDistribution = AgentDistribution | AgentDistributionRO,
        ServerPropertiesRO = 0x400,
        GetProperties = ServerProperties | ServerPropertiesRO,
        PermissionsRO = 0x800,
        ViewServerConfiguration = ServerProperties | ServerPropertiesRO | Permissions | PermissionsRO,
        AllAccess = 0xFFF
    }
}
