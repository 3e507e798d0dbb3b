using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Kinds of session, one bit each, combined in restrictions (TimeFrame, TimeQuota, Workstation,
    /// CustomSessionLimit: 1 to 31) and sent as their int on the wire. Interactive is Workstation
    /// and Terminal together, Network the WiFi/VPN sessions (the fourth of the five group
    /// restriction kinds), All the five kinds.
    /// </summary>
    [Flags]
    public enum SessionType
    {
        None = 0,
        Workstation = 1,
        Terminal = 2,
        Interactive = 3,
        RAS = 4,
        Network = 8,
        IIS = 16,
        All = 31,

        // A reported user whose account no longer exists in the directory (never set with others).
        SAM_ACCOUNT_NOT_EXISTS = 32
    }
}
