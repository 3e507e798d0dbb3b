/*
 * Declares the dual COM interface through which COM callers send one e-mail message, passing
 * recipients, content, server settings and credentials as plain arguments.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace ComNetLib
{
    [ComVisible(true)]
    [Guid("3CD08485-8865-47E8-AF9B-529DDD0AECED")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMailClient
    {
        void SendMail(
            string to, string cc, string bcc, 
            string from, string subject, string body,
            string smtpServer, int port, int authentication, string userName, string password, 
            bool enableSsl);
    }
}
