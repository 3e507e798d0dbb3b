/*
 * Server configuration control: on load it puts button rows around a list of property sections,
 * some of which depend on server mode or connection rights, and then fills them from the server's
 * Properties. Apply and the OK callback share GoodApply, which copies the sections back into
 * Properties and saves them with SetInfo. It returns "ok" on success or the exception message on
 * failure. The result is shown in the master page's popup windows, or returned to the client as
 * the callback result.
 */
using System;
using DevExpress.Web.ASPxCallback;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxPopupControl;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.Properties;
namespace UserlockWebAdmin.Server.UserControls
{
    public class ServerConfiguration : UserControlPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Buttons are added both before and after the sections, so they appear above and below
            // the list.
            AddButtons(true);
            AddSection(Resources.General, "generalSection", "../Server/UserControls/ServerPropertiesGeneralSection.ascx");
            AddSection(Resources.EmailSettingsEventNotifications, "emailSection", "../Server/UserControls/EmailSettingGeneralSection.ascx");
            AddSection(Resources.LicenceInformation, "licenceSection", "../Server/UserControls/LicenceGeneralSection.ascx");
            // The terminal-server section is shown only on a standalone terminal-server install.
            if (UserLockServer.ServerType == ServerMode.StandaloneTS)
            {
                AddSection(Resources.TerminalServer, "terminalSection", "../Server/UserControls/ServerPropertiesTerminalServerSection.ascx");
            }
            AddSection(Resources.Logs, "logsSection", "../Server/UserControls/ServerPropertiesLogsSection.ascx");
            // The synchronisation section is shown only when this server runs as a backup.
            if (UserLockServer.ServerType == ServerMode.Backup )
            {
                AddSection(Resources.Synchronisation, "synchroSection", "../Server/UserControls/ServerPropertiesSynchronisationSection.ascx");
            }
            // Rights are bit flags: the Security section appears only when the connection's rights
            // include the Permissions bit, so any rights value without that bit ANDs to 0 and the
            // section is left out.
            if ((UserLockServer.Connection.Rights&UserLockRights.Permissions)!=0)
            {
                AddSection(Resources.Security, "securitySection", "../Server/UserControls/ServerPropertiesSecuritySection.ascx");
            }
            AddButtons(true);

            // Invisible label reachable from client script under the instance name "noRefresh"; it
            // is added to Controls so it is rendered on the page.
            var hidden = new ASPxLabel();
            hidden.ClientInstanceName = "noRefresh";
            hidden.ClientVisible = false;
            this.Controls.Add(hidden);

            // Called after every section has been added, so each one is present when the server's
            // properties are loaded.
            LoadProperties(UserLockServer.Properties);

        }

        /// <summary>
        /// Applies the sections to the server properties and saves them, returning "ok" or the
        /// exception message. On failure it also puts the message into the master page's error
        /// window and sets that window to open on page load.
        /// </summary>
        private string GoodApply()
        {
            try
            {
                ApplyProperties(UserLockServer.Properties);
                UserLockServer.Properties.SetInfo();
                return "ok";

            }
            catch (Exception ex)
            {
                // Requires the master page to be a Popup and control 3 of error window 1 to be an
                // ASPxLabel; if either is not so, the cast throws from inside this catch.
                var errorControl = (ASPxLabel)((ContentControlCollectionItem)((Popup) Page.Master).ErrorPopup.Windows[1]).Controls[3];
                errorControl.Text = ex.Message;
                ((Popup) Page.Master).ErrorPopup.Windows[1].ShowOnPageLoad = true;
                return ex.Message;

            }

        }

        /// <summary>
        /// Only success is handled here; on failure GoodApply has already set up the error window,
        /// so nothing else is needed.
        /// </summary>
        public override void ApplyButton_Click(object sender, EventArgs e)
        {
           
            var res = GoodApply();
            if (res == "ok")
            {
                ((Popup) Page.Master).ErrorPopup.Windows[2].HeaderText = Resources.Apply;
                ((Popup) Page.Master).OkPopupContent.Text = Resources.Success;
                ((Popup)Page.Master).ErrorPopup.Windows[2].ShowOnPageLoad = true;
            }
            

        }

        /// <summary>
        /// The client receives the same string: "ok" or the error message.
        /// </summary>
        public override void OkCallback_Callback(object source, CallbackEventArgs e)
        {
            e.Result = GoodApply();
        }

    }
}
