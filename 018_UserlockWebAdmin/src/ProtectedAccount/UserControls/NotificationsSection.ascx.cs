/*
 * Copies a protected account's popup and email notification settings between the account object
 * and the section's editors. Page_Load sets every caption through GetString. When the server runs
 * in backup mode, Page_Load also disables all eight editors, so the values can be seen but not
 * changed. LoadProperties fills the editors from the account, and ApplyProperties writes the same
 * eight values back with the same pairing. A setting added to one of these methods needs the
 * matching line in the other, or it will load without saving or save without loading.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount;

namespace UserlockWebAdmin.ProtectedAccount.UserControls
{
    /// <summary>
    /// This class allows the management of the Notifications Section of a protected account.
    /// </summary>
    public partial class NotificationsSection : SectionControlBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only editing is blocked here; the captions below are still set, and LoadProperties
            // still fills the disabled editors.
            if (UserLockServer.ServerType == ServerMode.Backup)
            {
                textEditRecipientEmail.Enabled = false;
                textEditRecipientPopup.Enabled = false;
                checkEditEmailLogoff.Enabled = false;
                checkEditEmailLogon.Enabled = false;
                checkEditEmailRefusedLogon.Enabled = false;
                checkEditPopupLogoff.Enabled = false;
                checkEditPopupLogon.Enabled = false;
                checkEditPopupRefusedLogon.Enabled = false;
            }

            LabelPopup.Text = GetString("groupControlPopup.Text");

            labelControlRecipientPopup.Text = GetString("labelControlRecipientPopup.Text");

            checkEditPopupLogon.Text = GetString("checkEditPopupLogon.Properties.Caption");

            checkEditPopupLogoff.Text = GetString("checkEditPopupLogoff.Properties.Caption");

            checkEditPopupRefusedLogon.Text = GetString("checkEditPopupRefusedLogon.Properties.Caption");

            LabelEmail.Text = GetString("groupControlEmail.Text");

            labelControlRecipientEmail.Text = GetString("labelControlRecipientEmail.Text");

            checkEditEmailLogon.Text = GetString("checkEditEmailLogon.Properties.Caption");

            checkEditEmailLogoff.Text = GetString("checkEditEmailLogoff.Properties.Caption");

            checkEditEmailRefusedLogon.Text = GetString("checkEditEmailRefusedLogon.Properties.Caption");

        }

        /// <summary>
        /// Returns the library's own NotificationsSection type. It differs from this web control of
        /// the same name, which is why the name is fully qualified.
        /// </summary>
        protected override Type WinFormControlType
        {
            get { return typeof(ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount.NotificationsSection); }
        }

        /// <summary>
        /// The argument must be a ProtectedAccount, because the as-cast gives null for any other
        /// object. Each Logon, Logoff or RefusedLogon checkbox maps to the account's login, logoff
        /// or Failed...LoginNotification flag for its channel.
        /// </summary>
        public override void LoadProperties(object propertyObject)
        {
            ObtaTia.UserLockLibrary.ProtectedAccount protectedAccountObject = propertyObject as ObtaTia.UserLockLibrary.ProtectedAccount;

            textEditRecipientPopup.Text = protectedAccountObject.PopupRecipient;
            checkEditPopupLogon.Checked = protectedAccountObject.PopupLoginNotification;
            checkEditPopupLogoff.Checked = protectedAccountObject.PopupLogoffNotification;
            checkEditPopupRefusedLogon.Checked = protectedAccountObject.FailedPopupLoginNotification;

            textEditRecipientEmail.Text = protectedAccountObject.EmailRecipient;
            checkEditEmailLogon.Checked = protectedAccountObject.EmailLoginNotification;
            checkEditEmailLogoff.Checked = protectedAccountObject.EmailLogoffNotification;
            checkEditEmailRefusedLogon.Checked = protectedAccountObject.FailedEmailLoginNotification;
        }

        /// <summary>
        /// Mirrors LoadProperties. The recipient texts are stored exactly as typed, with no
        /// trimming or checking, and each checkbox state goes into the same flag it was loaded
        /// from.
        /// </summary>
        public override void ApplyProperties(object propertyObject)
        {
            ObtaTia.UserLockLibrary.ProtectedAccount protectedAccountObject = propertyObject as ObtaTia.UserLockLibrary.ProtectedAccount;

            protectedAccountObject.PopupRecipient = textEditRecipientPopup.Text;
            protectedAccountObject.PopupLoginNotification = checkEditPopupLogon.Checked;
            protectedAccountObject.PopupLogoffNotification = checkEditPopupLogoff.Checked;
            protectedAccountObject.FailedPopupLoginNotification = checkEditPopupRefusedLogon.Checked;

            protectedAccountObject.EmailRecipient = textEditRecipientEmail.Text;
            protectedAccountObject.EmailLoginNotification = checkEditEmailLogon.Checked;
            protectedAccountObject.EmailLogoffNotification = checkEditEmailLogoff.Checked;
            protectedAccountObject.FailedEmailLoginNotification = checkEditEmailRefusedLogon.Checked;
        }

    }
}
