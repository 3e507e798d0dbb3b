namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Use of the licensed session count, see UserLockServer.GetLicenseUseStatus.
    /// </summary>
    public enum LicenseUseStatus
    {
        Ok,
        NinetyPercentUsed,
        AllUsed
    }
}
