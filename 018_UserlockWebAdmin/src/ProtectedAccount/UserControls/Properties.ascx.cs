/*
 * Builds the properties popup of a protected account. On load it reads the account, adds the
 * general, notification, workstation and hour sections, plus a group section when the account is
 * not a user, and fills them with LoadProperties. Apply and the OK callback both copy the section
 * values back with ApplyProperties and write them with SetInfo. Apply then shows a success
 * message, while the callback answers "ok" to the client.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using DevExpress.Web.ASPxGridView;

using ObtaTia.UserLockLibrary;


using UserlockWebAdmin.Controls;

namespace UserlockWebAdmin.ProtectedAccount.UserControls
{
    public partial class Properties : UserControlPage
    {
        #region Event handler

        protected void Page_Load(object sender, EventArgs e)
        {
            if (UserLockServer.ServerType != ServerMode.Backup)
            {
                AddButtons(true);
            }

            // The account is read again before LoadProperties fills the sections from it.
            _ProtectedAccount.GetInfo();

            ObtaTia.UserLockLibrary.ProtectedAccount existingItem = _ProtectedAccount;

            AddSection(ObtaTia.UserLockLibrary.Properties.Resources.General, "generalSection",
                "../ProtectedAccount/UserControls/ProtectedAccountGeneralSection.ascx");

            AddSection(ObtaTia.UserLockLibrary.Properties.Resources.Notifications, "notificationSection",
                "../ProtectedAccount/UserControls/NotificationsSection.ascx");

            AddSection(ObtaTia.UserLockLibrary.Properties.Resources.WorkstationRestrictions, "workstationSection",
                "../ProtectedAccount/UserControls/WorkstationsSection.ascx");

            AddSection(ObtaTia.UserLockLibrary.Properties.Resources.HourRestrictions, "hoursSection",
                "../ProtectedAccount/UserControls/HoursSection.ascx");

            // Only a group account gets the group section.
            if (!existingItem.IsUser)
            {
                AddSection(ObtaTia.UserLockLibrary.Properties.Resources.Group, "groupSection",
                    "../ProtectedAccount/UserControls/GroupSection.ascx");
            }

            if (UserLockServer.ServerType != ServerMode.Backup)
            {
                AddButtons(true);
            }

            (this.Page.Master as Popup).Title.Text = string.Format("{0} {1}", ObtaTia.UserLockLibrary.Properties.Resources.PropertiesFor, existingItem.AccountName);

            LoadProperties(existingItem);
        }

        public override void ApplyButton_Click(object sender, EventArgs e)
        {
            // ApplyProperties has to run before SetInfo, or the values written would not include
            // the edits made in the sections.
            ApplyProperties(_ProtectedAccount);
            _ProtectedAccount.SetInfo();
            (this.Page.Master as Popup).ErrorPopup.Windows[2].HeaderText = ObtaTia.UserLockLibrary.Properties.Resources.Apply;
            (this.Page.Master as Popup).OkPopupContent.Text = ObtaTia.UserLockLibrary.Properties.Resources.Success;
            (this.Page.Master as Popup).ErrorPopup.Windows[2].ShowOnPageLoad = true;
        }

        public override void OkCallback_Callback(object source, DevExpress.Web.ASPxCallback.CallbackEventArgs e)
        {
            ApplyProperties(_ProtectedAccount);
            _ProtectedAccount.SetInfo();
            e.Result = "ok";
        }
        #endregion
    }
}
