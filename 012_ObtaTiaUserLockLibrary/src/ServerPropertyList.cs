using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Groups of server properties read and written by ServerProperties.GetInfo and SetInfo.
    /// </summary>
    [Flags]
    public enum ServerPropertyList
    {
        None = 0,
        General = 1,
        UserStatus = 2,
        License = 4,
        Logs = 8,
        TerminalServer = 16,
        Synchronisation = 32,
        AdminAccount = 64,
        Security = 128,
        Advanced = 256,
        All = 511
    }
}
