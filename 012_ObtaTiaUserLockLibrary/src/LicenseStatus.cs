using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Licence state worked out by UserLockServer.GetLicenseStatus from the licence and maintenance
    /// end dates; Unknown, NoKeyEntered and UserModifiedKey are the states of the licence pages
    /// before a key is read. The other names are the spellings the consoles use; [Flags] only makes
    /// ToString give the real name.
    /// </summary>
    [Flags]
    public enum LicenseStatus
    {
        None = 1,
        NONE = 1,
        Valid = 1,

        LENGTH_EXPIRED = 2,
        Expired = 2,

        LENGTH_EXPIRE_IN_LESS_THAN_ONE_DAY = 3,
        ExpireInLessThanOneDay = 3,

        LENGTH_EXPIRE_IN_LESS_THAN_ONE_WEEK = 4,
        ExpireInLessThanOneWeek = 4,

        MAINTENANCE_EXPIRED = 5,
        MaintenanceExpired = 5,

        MAINTENANCE_EXPIRE_IN_LESS_THAN_ONE_WEEK = 6,
        MaintenanceExpireInLessThanOneWeek = 6,

        MAINTENANCE_EXPIRE_IN_LESS_THAN_ONE_MONTH = 7,
        MaintenanceExpiresInLessThanOneMonth = 7,

        Unknown = 8,
        NoKeyEntered = 9,
        UserModifiedKey = 10
    }
}
