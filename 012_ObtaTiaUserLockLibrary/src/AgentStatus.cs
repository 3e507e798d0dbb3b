using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// State of the agent on a computer. The values index the agent distribution statistics
    /// (STATISTIC AGENTDISTRIBUTION "status:count"). WaitingReboot and CorruptedInstall are the names
    /// 014 gives the two states its "waiting for reboot" tip is shown on, taken as Installing and
    /// Uninstalling; [Flags] only makes ToString give the real name.
    /// </summary>
    [Flags]
    public enum AgentStatus
    {
        NotInstalled = 0,

        Installed = 1,

        Unknown = 2,

        WaitingReboot = 3,
        Installing = 3,

        CorruptedInstall = 4,
        Uninstalling = 4,

        Upgrading = 5
    }
}
