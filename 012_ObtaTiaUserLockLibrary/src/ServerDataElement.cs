using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Groups of cached server data dropped by UserLockServer.Refresh. The other names are the
    /// spellings the consoles use for the same groups (statistics are dropped with the data they are
    /// built from).
    /// </summary>
    [Flags]
    public enum ServerDataElement
    {
        AgentStatistics = 1,
        Summary = 1,
        AgentDistribution = 1,
        AgentDistributionProperties = 2,
        Sessions = 4,
        SessionsData = 4,
        UserPasswordChangedDate = 4,
        ReportedUserSessions = 4,
        ReportedUsers = 4,
        MachineSessions = 4,
        UserStatistics = 4,
        SessionStatistics = 4,
        MachineStatistics = 4,
        UserSessions = 4,
        Messages = 8,
        Properties = 16,
        ProtectedAccounts = 32,
        All = 63
    }
}
