/*
 * Lets COM callers send mail: SendMail configures an SmtpClient from its arguments, builds a
 * MailMessage from delimited recipient strings and sends it synchronously. Recipient strings go
 * through Split, and MailAddressFromString parses each entry. SSL sends also install a
 * process-wide certificate check; with explicit credentials, they also rewrite the client's
 * private authentication module list through reflection.
 */
using System;
using System.Linq;

using System.Net;
using System.Net.Mail;
using System.Net.Security;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Net.Sockets;
using System.Reflection;

namespace ComNetLib
{
    [Guid("F56A903C-8346-461B-8B35-26CFA60E5B25")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("ComNetLib.SmtpMailClient")]
    [ComVisible(true)]
    public class SmtpMailClient : IMailClient
    {

        public SmtpMailClient()
        {
        }

        /// <summary>
        /// Reads the SmtpClient's non-public transport field and that object's non-public
        /// authenticationModules array, then copies the element at index 3 into indexes 0 and 1.
        /// Both private fields must exist and the array must hold at least four entries, or this
        /// throws.
        /// </summary>
        private static void HackSmtpAuthenticationModules(SmtpClient smtpClient)
        {
            FieldInfo transportField = smtpClient.GetType().GetField("transport", BindingFlags.Instance | BindingFlags.NonPublic);
            FieldInfo authenticationModulesField = transportField.GetValue(smtpClient).GetType().GetField("authenticationModules", BindingFlags.Instance | BindingFlags.NonPublic);
            Array authenticationModules = authenticationModulesField.GetValue(transportField.GetValue(smtpClient)) as Array;
            authenticationModules.SetValue(authenticationModules.GetValue(3), 0);
            authenticationModules.SetValue(authenticationModules.GetValue(3), 1);
        }
     
        

        public void SendMail(
            string to, string cc, string bcc,
            string from, string subject, string body,
            string smtpServer, int port, int authentication, string userName, string password,
            bool enableSsl)
        {
            if (enableSsl)
            {
                // The callback is set on the static ServicePointManager, so it stays in effect for
                // later connections across the process.
                ServicePointManager.ServerCertificateValidationCallback = 
                    new RemoteCertificateValidationCallback(RemoteCertificateValidationCallback);
            }

            var smtpClient = new SmtpClient(smtpServer, port);
            smtpClient.EnableSsl = enableSsl;
            // Value 1 uses the current account's credentials and 2 uses userName and password; any
            // other value sets no credentials.
            if (authentication == 1)
            {
                smtpClient.UseDefaultCredentials = true;
            }
            else if(authentication == 2)
            {
                smtpClient.Credentials = new NetworkCredential(userName, password);

                if (enableSsl)
                {
                    // hack: replace the first two authentication modules with the fourth one
                    HackSmtpAuthenticationModules(smtpClient);
                }
            }

            var message = new MailMessage();
            message.From = MailAddressFromString(from);
            
            // Unlike cc and bcc, to gets no blank check before Split, so it must not be null;
            // empty entries left by stray delimiters are skipped below.
            var arr = Split(to);
            foreach(var s in arr)
            {
                if (!string.IsNullOrWhiteSpace(s))
                    message.To.Add(MailAddressFromString(s));
            }

            if (!string.IsNullOrWhiteSpace(cc))
            {
                arr = Split(cc);
                foreach (var s in arr)
                {
                    if(!string.IsNullOrWhiteSpace(s))
                        message.CC.Add(MailAddressFromString(s));
                }
            }

            if (!string.IsNullOrWhiteSpace(bcc))
            {
                arr = Split(bcc);
                foreach (var s in arr)
                {
                    if (!string.IsNullOrWhiteSpace(s))
                        message.Bcc.Add(MailAddressFromString(s));
                }
            }
            message.Subject = subject;
            message.Body = body;

            try
            {
                // Send the email
                smtpClient.Send(message);
            }
            catch (SmtpException e)
            {
                // SmtpExceptions without an inner WebException are rethrown unchanged. The others
                // become a plain Exception whose message joins the outer, inner and any socket
                // message with newlines, so a COM caller gets the whole reason as one text.
                if (!(e.InnerException is WebException))
                    throw;

                string msg = string.Format("{0}\n{1}", e.Message, e.InnerException.Message);
                if (e.InnerException.InnerException is SocketException)
                    msg += string.Format("\n{0}", e.InnerException.InnerException.Message);
                throw new Exception(msg);
            }
        }

        private static string[] Split(string to)
        {
            // The delimiter is chosen once per string: "a@x;b@y,c@z" contains ';' and yields "a@x"
            // and "b@y,c@z".
            return to.Split(to.Contains(";") ? ';' : ',');
        }

        private MailAddress MailAddressFromString(string recipient)
        {
            string email;
            var arr = recipient.Split('[');
            var dspName = arr[0].Trim();
            if (arr.Length == 2)
            {
                email = arr[1].Split(']')[0];
                return new MailAddress(email, dspName);
            }
            else
                return new MailAddress(recipient);
        }


        public static bool RemoteCertificateValidationCallback(
            object sender,
            X509Certificate certificate,
            X509Chain chain,
            SslPolicyErrors sslPolicyErrors)
        {
            // Accepts a certificate only when no policy error was reported.
            return sslPolicyErrors == SslPolicyErrors.None;
        }

    }

}
