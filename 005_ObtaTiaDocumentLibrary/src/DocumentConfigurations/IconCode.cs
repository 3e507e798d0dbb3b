namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    /// <summary>
    /// Image indexes of the tree images, for the Icon attribute of document types.
    /// </summary>
    public static class IconCode
    {
        /// <summary>
        /// "reporter.ico": a report over a period.
        /// </summary>
        public const int TimeHistory = 41;
        /// <summary>
        /// "notification.ico", the image of e-mail notification actions.
        /// </summary>
        public const int SmtpMail = 30;
    }
}
