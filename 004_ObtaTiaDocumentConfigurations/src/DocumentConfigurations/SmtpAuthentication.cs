/*
 * Defines three authentication modes; None is the default, zero value.
 */
namespace ObtaTia.DocumentConfigurations.DocumentConfigurations
{

    internal enum SmtpAuthentication
    {
        None,
        Windows,
        ProvideCredentials
    }
}
