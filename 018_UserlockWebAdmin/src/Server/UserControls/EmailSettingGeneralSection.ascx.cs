/*
 * Binds the SMTP sender, server and port of a ServerProperties object to three text boxes, and
 * runs a mail test. LoadProperties copies the values into the boxes. Either ApplyProperties method
 * copies them back. The test button first applies the box values and then calls GetSmtpTest with
 * the address typed into the button editor. All of these share the ULServerProperties field, which
 * must be set by a load or apply call before the test button is used.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.ConfigurationSections.Server;

namespace UserlockWebAdmin.Server.UserControls
{
    /// <summary>
    /// Email Settings General section
    /// </summary>
    public partial class EmailSettingGeneralSection : SectionControlBase
    {
        /// <summary>
        /// This is set by LoadProperties or ApplyProperties(object), and it is the object that the
        /// parameterless ApplyProperties and the test handler write to.
        /// </summary>
        ServerProperties ULServerProperties;

        protected void Page_Load(object sender, EventArgs e)
        {
            ASPxLabelFrom.Text = GetString("labelControlFrom.Text");
            ASPxLabelSMTPServer.Text = GetString("labelControlSMTPServer.Text");
            ASPxLabelPort.Text = GetString("labelControlPort.Text");
            ASPxLabelEmailTest.Text = GetString("labelControlEmailTest.Text");
        }
        protected override Type WinFormControlType
        {
            get
            {
                return typeof (ObtaTia.UserLockLibrary.ConfigurationSections.Server.EmailSettingGeneralSection);
            }
        }
        public override void LoadProperties(object propertyObject)
        {
            // The cast uses as. Any other object type leaves the field null, and the text boxes
            // keep their current text.
            ULServerProperties = propertyObject as ServerProperties;
            if(ULServerProperties != null)
            {
                textEditFrom.Text = ULServerProperties.SmtpFrom;
                textEditSMTPServer.Text = ULServerProperties.SmtpServer;
                textEditPort.Text = ULServerProperties.SmtpPort.ToString();        
            }
        }
        private void ApplyProperties()
        {
            ULServerProperties.SmtpFrom = textEditFrom.Text;
            ULServerProperties.SmtpServer = textEditSMTPServer.Text;
            // Convert.ToInt32 throws FormatException for text such as "abc" or an empty box; "587"
            // becomes 587. The sender and server values are already written to the object by then.
            ULServerProperties.SmtpPort = Convert.ToInt32(textEditPort.Text);
        }       
        public override void ApplyProperties(object propertyObject)
        {
            // This is a hard cast, so an object that is not a ServerProperties throws
            // InvalidCastException before anything is written.
            ULServerProperties = (ServerProperties)propertyObject;
            ApplyProperties();
        }

        protected void buttonEditTest_ButtonClick(object source, DevExpress.Web.ASPxEditors.ButtonEditClickEventArgs e)
        {
            ApplyProperties();
            // The form values are saved into the object first, so the test uses what is on screen
            // rather than the last loaded values. The second output of GetSmtpTest is discarded,
            // and only the returned text is shown.
            labelControlResult.Text = ULServerProperties.GetSmtpTest(buttonEditTest.Text, out _);
        }
    }
}
