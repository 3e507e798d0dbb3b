namespace ObtaTia.UserLockLibrary.Internal
{
    /// <summary>
    /// Session event ids kept in the popup and email notification lists of a protected account.
    /// </summary>
    public enum NotificationID : uint
    {
        Logoff = NbLoginType.Logoff,
        Logon = NbLoginType.LoginOk,
        FailedLogin = NbLoginType.LoginKo
    }
}
