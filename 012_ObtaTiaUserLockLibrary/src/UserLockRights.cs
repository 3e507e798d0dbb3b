using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Rights of the connected account, as answered to CHECKRIGHTS and stored in the low 12 bits of
    /// the permission ACEs (RIGHTS GET/SET): one write bit and one read-only bit per console part.
    /// The other names are the spellings the consoles use: a single bit where they
    /// test write or read-only access, both bits where they only ask whether the part may be seen.
    /// The members stay in increasing order of value, each name before the one it repeats: Mono then
    /// keeps this order and ToString gives the last name of a value.
    /// </summary>
    [Flags]
    public enum UserLockRights
    {
        None = 0,

        ProtectedAccountW = 0x001,
        Modify = 0x001,
        ULAdmin = 0x001,
        AddEditDeleteUsers = 0x001,
        Write = 0x001,
        AllowConfigurationRequestProcessed = 0x001,
        Administration = 0x001,
        Edit = 0x001,
        ModifyProtectedAccounts = 0x001,
        SiteAdministration = 0x001,
        EditAccounts = 0x001,
        RightFullControl = 0x001,
        ProtectedAccounts = 0x001,

        MessagingW = 0x002,
        Customs = 0x002,
        Messages = 0x002,

        SessionW = 0x004,
        SessionsEdit = 0x004,
        UserSessions = 0x004,

        AgentDistributionW = 0x008,
        CanAccessAgentDistribution = 0x008,
        Settings = 0x008,
        UpdateComponents = 0x008,
        ModifySettings = 0x008,
        ComputerWrite = 0x008,
        ManageAgents = 0x008,
        AgentDistribution = 0x008,

        ServerPropertiesW = 0x010,
        ServerPropertiesWrite = 0x010,
        ServerConfiguration = 0x010,
        ModifyServerLicense = 0x010,
        AdministratorRights = 0x010,
        ServerModify = 0x010,
        UlConfiguration = 0x010,
        ConfigEditDbConnection = 0x010,
        Settings_ServersEdit = 0x010,
        ServerChangeSettings = 0x010,
        ServerProperties = 0x010,

        SecurityW = 0x020,
        SecurityWrite = 0x020,
        UlPermissions = 0x020,
        Permissions = 0x020,

        ProtectedAccountRO = 0x040,
        ProtectedAccountReadOnly = 0x040,
        Read = 0x040,
        ViewConfigurationRequestProcessed = 0x040,
        ModifyUserLockObjects = 0x040,
        GetIADObjects = 0x040,
        View = 0x040,
        RemoveGroups = 0x040,
        SiteMetadata = 0x040,
        EffectiveRestrictions = 0x040,
        RightReadOnlySnap = 0x040,
        UsersLock = 0x040,
        ProtectedAccountsRO = 0x040,
        ProtectedAccountsView = ProtectedAccounts | ProtectedAccountsRO,
        ProtectedAccountsDisplay = ProtectedAccounts | ProtectedAccountsRO,

        MessagingRO = 0x080,
        MessagesRO = 0x080,
        MessagesView = Messages | MessagesRO,
        ViewMessages = Messages | MessagesRO,

        SessionRO = 0x100,
        SessionsRead = 0x100,
        UserSessionsRO = 0x100,
        UserSessionsView = UserSessions | UserSessionsRO,
        ViewSessions = UserSessions | UserSessionsRO,
        Lock = UserSessions | UserSessionsRO,
        Reports = UserSessions | UserSessionsRO,
        ReportsExecute = UserSessions | UserSessionsRO,

        CanConnectAgentDistribution = 0x200,
        Tools = 0x200,
        ViewSettings = 0x200,
        ComputerSharedInformation = 0x200,
        AgentDistributionRO = 0x200,
        AgentDeploymentView = AgentDistribution | AgentDistributionRO,
        ViewAgentDistribution = AgentDistribution | AgentDistributionRO,
        UserStatusView = AgentDistribution | AgentDistributionRO,

        ServerPropertiesRead = 0x400,
        DocumentConfigurations = 0x400,
        Configure = 0x400,
        ServerModifyAdmin = 0x400,
        ViewOnly = 0x400,
        ConfigEditDbConnectionInform = 0x400,
        Settings_ServersView = 0x400,
        ServerSetLicense = 0x400,
        ActiveSessions = 0x400,
        ServerPropertiesRO = 0x400,
        GetProperties = ServerProperties | ServerPropertiesRO,

        SecurityRO = 0x800,
        SecurityRead = 0x800,
        UlPermissionsRO = 0x800,
        PermissionsRO = 0x800,
        ViewServerConfiguration = ServerProperties | ServerPropertiesRO | Permissions | PermissionsRO,

        AllAccess = 0xFFF
    }
}
