using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Status of a reported user (the "status" field of the report lines). The other names are the
    /// spellings the consoles use; [Flags] only makes ToString give the real name.
    /// </summary>
    [Flags]
    public enum UserStatus
    {
        Unknown = 0,

        AutoLocked = 1,
        Unprotected = 1,

        Unlocked = 2,
        Protected = 2,

        ScheduledUnLock = 3,
        Inactive = 3,

        Locked = 4,
        New = 4,

        AutoUnlocked = 5,
        Risk = 5,

        UnLocked = 6,
        HighRisk = 6
    }
}
