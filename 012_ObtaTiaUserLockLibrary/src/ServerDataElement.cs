using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Groups of cached server data dropped by UserLockServer.Refresh (statistics are dropped with
    /// the data they are built from). Summary and UserPasswordChangedDate are the names two callers
    /// use where the group they mean is not clear from the code, each declared before the group it
    /// currently stands for.
    /// </summary>
    [Flags]
    public enum ServerDataElement
    {
        Summary = 1,
        AgentDistribution = 1,
        AgentDistributionProperties = 2,
        UserPasswordChangedDate = 4,
        UserSessions = 4,
        Messages = 8,
        Properties = 16,
        ProtectedAccounts = 32,
        All = 63
    }
}
