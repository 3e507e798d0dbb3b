/*
 * Seven components valued 0 to 6 by declaration order, so reordering members changes their
 * numbers.
 */
namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    public enum ServerComponentConfigEnum
    {
        Server,
        ProtectedAccounts,
        Messages,
        UserSessions,
        AgentDistribution,
        SessionsContainer,
        RasSessions
    }
}
