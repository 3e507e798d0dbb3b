/*
 * Holds SMTP settings read from the EmailSettingsSection of an XML configuration file and turns
 * them into objects for sending mail. The constructors load a file, from a default path under
 * common application data or a given path, and hand the document to Load, which fills the
 * properties. GetSmtpClient, GetNewMessage and GetNewMessageOld then read those properties, so
 * they reflect whatever Load or later property setters left behind. A user name and password are
 * read only when Authentication is ProvideCredentials, and a non-empty stored password is passed
 * through ConfigurationBase.EncryptDecryptString before it is kept.
 */
using System;
using System.Net.Mail;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
namespace ObtaTia.DocumentConfigurations.DocumentConfigurations
{
    public class EmailSmtpSettings : ObtaTia.DocumentLibrary.IEmailSmtpSettings
    {
        private string m_SmtpServer;
        private string m_From;
        private int m_SmtpPort;
        private bool m_EnableSsl;
        private ObtaTia.DocumentLibrary.SmtpAuthentication m_Authentication;
        private string m_UserName;
        /// <summary>
        /// Holds the value returned by EncryptDecryptString in Load, and GetSmtpClient and
        /// GetNewMessageOld pass it on unchanged.
        /// </summary>
        private string m_Password;

        public void Load(XmlDocument configuration)
        {
            // Every setting below is read from the Configuration/EmailSettingsSection element of
            // the loaded document.
            var e = new ObtaTia.DocumentLibrary.XmlSection(configuration.SelectSingleNode("Configuration/EmailSettingsSection"));
            this.SmtpServer = e.ReadString("SmtpServer", string.Empty);
            this.From = e.ReadString("From", string.Empty);
            this.SmtpPort = e.ReadInt("SmtpPort", 25);
            this.EnableSsl = e.ReadBool("EnableSsl", false);
            // The setting is stored as an integer and cast without a range check. A number that
            // matches no member reaches the default branch in GetSmtpClient, which sets no
            // credentials, and maps to 1 in GetNewMessageOld.
            this.Authentication = (ObtaTia.DocumentLibrary.SmtpAuthentication)e.ReadInt("Authentication", 0);

            // For the other modes UserName and Password are not assigned, so on a freshly
            // constructed instance they stay null.
            if (this.Authentication == ObtaTia.DocumentLibrary.SmtpAuthentication.ProvideCredentials)
            {
                this.UserName = e.ReadString("UserName", string.Empty);
                string textValue = e.ReadString("Password", string.Empty);
                // An empty stored password skips EncryptDecryptString and becomes an empty string.
                // Otherwise the call gets false, the stored text and the simple type name of
                // EmailSettingsSection.
                if (!string.IsNullOrEmpty(textValue))
                {
                    this.Password = ObtaTia.DocumentLibrary.DocumentConfigurations.ConfigurationBase.EncryptDecryptString(false, textValue, typeof(ObtaTia.DocumentConfigurations.ConfigurationSections.EmailSettingsSection).Name);                   
                }
                else
                {
                    this.Password = string.Empty;
                }
            }
        }
        public static string DefaultConfigLocation
        {
            get
            {
                // Example: with common application data at C:\ProgramData and application name
                // App, this gives C:\ProgramData\ObtaTia\App\Default.xml.
                return string.Format("{0}\\ObtaTia\\{1}\\Default.xml", System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), ObtaTia.DocumentLibrary.Global.ApplicationName);
            }
        }
        #region IEmailSmtpSettings Members

        /// <summary>
        /// The settings saved in the default configuration file.
        /// </summary>
        public EmailSmtpSettings()
            : this(DefaultConfigLocation)
        {
        }
       
        public EmailSmtpSettings(string configurationFile)
        {
            // This is set before loading so that port 25 still holds if loading fails before
            // SmtpPort is read.
            this.SmtpPort = 25;
           
            // Any exception from opening or parsing the file, or from Load, is swallowed.
            // Properties assigned before the failure keep their values and the rest keep their
            // defaults.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(configurationFile);
                this.Load(doc);
            }
            catch
            {
            }

        }
        [SerializeProperty()]
        public string SmtpServer
        {
            get
            {
                return this.m_SmtpServer;
            }
            set
            {
                this.m_SmtpServer = value;
            }
        }
        [SerializeProperty()]
        public string From
        {
            get
            {
                return this.m_From;
            }
            set
            {
                this.m_From = value;
            }
        }
        [SerializeProperty()]
        public int SmtpPort
        {
            get
            {
                return this.m_SmtpPort;
            }
            set
            {
                this.m_SmtpPort = value;
            }
        }
        [SerializeProperty()]
        public bool EnableSsl
        {
            get
            {
                return this.m_EnableSsl;
            }
            set
            {
                this.m_EnableSsl = value;
            }
        }
        [SerializeProperty()]
        public ObtaTia.DocumentLibrary.SmtpAuthentication Authentication
        {
            get
            {
                return this.m_Authentication;
            }
            set
            {
                this.m_Authentication = value;
            }
        }
        [SerializeProperty()]
        public string UserName
        {
            get
            {
                return this.m_UserName;
            }
            set
            {
                this.m_UserName = value;
            }
        }
        [SerializeProperty()]
        public string Password
        {
            get
            {
                return this.m_Password;
            }
            set
            {
                this.m_Password = value;
            }
        }
        #endregion

        /// <summary>
        /// Through reflection it reads the non-public transport field of the client, then that
        /// object's non-public authenticationModules array, and copies the element at index 3 into
        /// indexes 0 and 1. This depends on those internal field names existing and on the array
        /// having at least four entries.
        /// </summary>
        static void SmtpClientpatch(SmtpClient sender)
        {

            System.Reflection.FieldInfo transportField = sender.GetType().GetField("transport", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            System.Reflection.FieldInfo authenticationModulesField = transportField.GetValue(sender).GetType().GetField("authenticationModules", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            System.Array arrayAM = authenticationModulesField.GetValue(transportField.GetValue(sender)) as System.Array;
            arrayAM.SetValue(arrayAM.GetValue(3), 0);
            arrayAM.SetValue(arrayAM.GetValue(3), 1);
        
        }




        public SmtpClient GetSmtpClient()
        {
            // A new client is built on every call and returned without being disposed, so the
            // caller owns it.
            var client = new SmtpClient(this.SmtpServer, this.SmtpPort);
            client.EnableSsl = this.EnableSsl;
            
            switch (this.Authentication)
            {
                case ObtaTia.DocumentLibrary.SmtpAuthentication.None:
                    break;
                case ObtaTia.DocumentLibrary.SmtpAuthentication.Windows:
                    // The client sends with the default network credentials of the current
                    // process.
                    client.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials;
        
                    break;
                case ObtaTia.DocumentLibrary.SmtpAuthentication.ProvideCredentials:
                    client.Credentials = new System.Net.NetworkCredential(this.UserName, this.Password);
                    // The reflection change is made only when explicit credentials are used and
                    // SSL is on.
                    if (this.EnableSsl)
                    {
                        SmtpClientpatch(client);

                    }
                    break;
                default:
                    break;
            }
            return client;
        }
        public MailMessage GetNewMessage()
        {
            var message = new MailMessage();
            // For example, application name App on machine HOST gives the display name "App
            // (HOST)". MailAddress throws if From is null or empty, which is the case after a
            // failed load.
            message.From = new MailAddress(this.From, string.Format("{0} ({1})", ObtaTia.DocumentLibrary.Global.ApplicationName, System.Environment.MachineName));
            return message;
        }
        public System.Web.Mail.MailMessage GetNewMessageOld()
        {
            var message = new System.Web.Mail.MailMessage();
            // The sender is written as one string, for example "App (HOST) <address>", where the
            // address is the From setting.
            message.From = string.Format("{0} ({1}) <{2}>", ObtaTia.DocumentLibrary.Global.ApplicationName, System.Environment.MachineName, this.From);
            //http://msdn.microsoft.com/en-us/library/system.web.mail.mailmessage.fields.aspx
            message.Fields["http://schemas.microsoft.com/cdo/configuration/smtpserver"] = this.SmtpServer;
            message.Fields["http://schemas.microsoft.com/cdo/configuration/smtpserverport"] = this.SmtpPort;
            message.Fields["http://schemas.microsoft.com/cdo/configuration/sendusing"] = 2; //Send messages using: cdoSendUsingPort=2 , cdoSendUsingPickup=1
            message.Fields["http://schemas.microsoft.com/cdo/configuration/smtpusessl"] = this.EnableSsl;
            // Maps None to 0, Windows to 2, and ProvideCredentials or any other value to 1.
            message.Fields["http://schemas.microsoft.com/cdo/configuration/smtpauthenticate"] = (this.Authentication == ObtaTia.DocumentLibrary.SmtpAuthentication.None) ? 0 :
                (this.Authentication == ObtaTia.DocumentLibrary.SmtpAuthentication.Windows) ? 2 : 1;
            // The user name and password are added only in this mode, which matches the only case
            // in which Load reads them.
            if (this.Authentication == ObtaTia.DocumentLibrary.SmtpAuthentication.ProvideCredentials)
            {
                message.Fields["http://schemas.microsoft.com/cdo/configuration/sendusername"] = this.UserName;
                message.Fields["http://schemas.microsoft.com/cdo/configuration/sendpassword"] = this.Password;
            }
            return message;

        }
    }
}
