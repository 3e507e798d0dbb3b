namespace ObtaTia.DocumentLibrary
{
    /// <summary>
    /// The SMTP settings that mail is sent with: server, port, sender and how to sign in.
    /// </summary>
    public interface IEmailSmtpSettings
    {
        string SmtpServer { get; set; }

        string From { get; set; }

        int SmtpPort { get; set; }

        bool EnableSsl { get; set; }

        SmtpAuthentication Authentication { get; set; }

        /// <summary>
        /// Used only with ProvideCredentials.
        /// </summary>
        string UserName { get; set; }

        /// <summary>
        /// Used only with ProvideCredentials.
        /// </summary>
        string Password { get; set; }
    }
}
