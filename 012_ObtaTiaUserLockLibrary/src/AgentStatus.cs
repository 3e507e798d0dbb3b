using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// State of the agent on a computer. The values index the agent distribution statistics
    /// (STATISTIC AGENTDISTRIBUTION "status:count"). The other names are the spellings the consoles
    /// use; [Flags] only makes ToString give the real name.
    /// </summary>
    [Flags]
    public enum AgentStatus
    {
        NotInstalled = 0,

        AGENTSTATUS_INSTALLED = 1,
        Started = 1,
        Redirected = 1,
        Installed = 1,

        Unknown = 2,

        WaitingReboot = 3,
        Created = 3,
        Installing = 3,

        CorruptedInstall = 4,
        Manual = 4,
        Uninstalling = 4,

        AndroidSent = 5,
        Upgrading = 5
    }
}
