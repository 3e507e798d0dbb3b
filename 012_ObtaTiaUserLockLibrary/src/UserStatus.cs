using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Status of a reported user (the "status" field of the report lines).
    /// </summary>
    public enum UserStatus
    {
        Unknown = 0,
        Unprotected = 1,
        Protected = 2,
        Inactive = 3,
        New = 4,
        Risk = 5,
        HighRisk = 6
    }
}
