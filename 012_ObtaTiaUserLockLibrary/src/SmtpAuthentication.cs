namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// How the server authenticates to its SMTP server (SERVER GET/SET SMTP_AUTHENTICATION, sent
    /// as the int): none, the service's Windows account, or the account and password given.
    /// </summary>
    public enum SmtpAuthentication
    {
        None,
        Windows,
        ProvideCredentials
    }
}
