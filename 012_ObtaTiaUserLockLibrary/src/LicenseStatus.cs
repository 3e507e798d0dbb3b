using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Licence state worked out by UserLockServer.GetLicenseStatus from the licence and maintenance
    /// end dates; Unknown, NoKeyEntered and UserModifiedKey are the states of the licence pages
    /// before a key is read.
    /// </summary>
    public enum LicenseStatus
    {
        Valid = 1,
        Expired = 2,
        ExpireInLessThanOneDay = 3,
        ExpireInLessThanOneWeek = 4,
        MaintenanceExpired = 5,
        MaintenanceExpireInLessThanOneWeek = 6,
        MaintenanceExpiresInLessThanOneMonth = 7,
        Unknown = 8,
        NoKeyEntered = 9,
        UserModifiedKey = 10
    }
}
