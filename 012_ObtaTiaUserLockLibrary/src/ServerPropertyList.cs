using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Groups of server properties read and written by ServerProperties.GetInfo and SetInfo. The
    /// other names are the spellings the consoles use for the same groups.
    /// </summary>
    [Flags]
    public enum ServerPropertyList
    {
        None = 0,
        General = 1,
        UserStatus = 2,
        LicenseKey = 4,
        License = 4,
        Logs = 8,
        TerminalServer = 16,
        Synchronisation = 32,
        AdminAccount = 64,
        Permissions = 128,
        Security = 128,
        MpTrackTime = 256,
        Advanced = 256,
        All = 511
    }
}
