using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Kinds of session, one bit each, combined in restrictions (TimeFrame, TimeQuota, Workstation,
    /// CustomSessionLimit: 1 to 31) and sent as their int on the wire. Interactive is Workstation
    /// and Terminal together, All the five kinds. The other names are the spellings the consoles use;
    /// each is declared before the name it repeats, so ToString gives the real name.
    /// </summary>
    [Flags]
    public enum SessionType
    {
        None = 0,

        ExcludeAnonymous = 1,
        Console = 1,
        SubSession = 1,
        LogonWithoutLogoff = 1,
        LogonDenied = 1,
        Local = 1,
        Workstation = 1,

        ExcludeNonAuthorithied = 2,
        RemoteDesktop = 2,
        FullSession = 2,
        LogoffWithoutLogon = 2,
        LogonDeniedWindows = 2,
        Remote = 2,
        Server = 2,
        Terminal = 2,

        NonAuthorithied = 3,
        ADMIN = 3,
        UserLock = 3,
        AppLock = 3,
        Completed = 3,
        ActiveOrLocked = 3,
        Interactive = 3,

        Ras = 4,
        Batch = 4,
        App = 4,
        Alert = 4,
        RAS = 4,

        /// <summary>
        /// WiFi/VPN sessions (the fourth of the five group restriction kinds).
        /// </summary>
        MobileDevice = 8,
        Citrix = 8,
        Network = 8,

        Iis = 16,
        Session = 16,
        Proxy = 16,
        MonitorClient = 16,
        ThreeTierPresentation = 16,
        IIS = 16,

        AllUsers = 31,
        AllSupported = 31,
        Interactive_RAS_IIS_RDP = 31,
        All = 31
    }
}
