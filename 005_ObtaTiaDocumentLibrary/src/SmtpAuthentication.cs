/*
 * Ways SMTP sending can authenticate: none, Windows, or explicitly supplied credentials.
 */
namespace ObtaTia.DocumentLibrary
{
    public enum SmtpAuthentication
    {
        None,
        Windows,
        ProvideCredentials
    }
}
