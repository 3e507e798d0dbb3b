namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Session event ids of the notification lists (Notifications) that the legacy per-kind
    /// notification flags stand for: accepted logon, logoff and logon refused by UserLock.
    /// </summary>
    public static class NbLoginType
    {
        public const uint Logoff = 0;
        public const uint LoginOk = 1;
        public const uint LoginKo = 4;
    }
}
