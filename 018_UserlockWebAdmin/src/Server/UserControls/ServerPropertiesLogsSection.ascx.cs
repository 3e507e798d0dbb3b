/*
 * Edits the server's logging and database settings and can create the log tables in a chosen
 * database. LoadProperties and ApplyProperties keep the ServerProperties object in
 * _ServerProperties and move values between it and the controls. Table creation takes two steps
 * through the master page's popup: the create button only opens the confirmation window.
 * confirmYes_Click, wired in Page_Load, then calls CreateTable and shows the success or error
 * window with the connection's last message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.ConfigurationSections.Server;
using ObtaTia.UserLockLibrary.Properties;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxClasses;

namespace UserlockWebAdmin.Server.UserControls
{
    public partial class ServerPropertiesLogsSection : SectionControlBase
    {
        /// <summary>
        /// Set by LoadProperties or ApplyProperties, and read by confirmYes_Click, so one of them
        /// must have set it within the same request before the confirmation click is handled.
        /// </summary>
        private ServerProperties _ServerProperties;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The handler is attached on every load, postbacks included, because event wiring is
            // not kept between requests and must be in place before the click event is raised
            // after Page_Load.
            ASPxButton btn = (ASPxButton)((Popup)this.Page.Master).ErrorPopup.Windows[0].FindControl("ConfirmYes");
            btn.Click += new EventHandler(confirmYes_Click);

            checkEditLogLogonLogoff.Text = GetString("checkEditLogLogonLogoff.Properties.Caption");
            LabelDatabaseConfiguration.Text = GetString("groupControlDatabaseConfiguration.Text");
            checkEditDefaultDB.Text = GetString("checkEditDefaultDB.Properties.Caption");
            checkEditOtherDB.Text = GetString("checkEditOtherDB.Properties.Caption");
            EditCreateTablesButton.Text = GetString("simpleButtonCreateTables.Text");
            checkEditGreenwich.Text = GetString("checkEditGreenwich.Properties.Caption");
        }

        #region Overrides

        /// <summary>
        /// Informs the WinForm edit-type for accessing this section's UI elements
        /// </summary>
        protected override Type WinFormControlType
        {
            get { return typeof(ObtaTia.UserLockLibrary.ConfigurationSections.Server.ServerPropertiesLogsSection); }
        }

        /// <summary>
        /// Accepts the configuration-section to be applied for providing the UI values
        /// </summary>
        /// <param name="propertyObject">The configuration-section, as returned in <see cref="ApplyProperties"/></param>
        public override void LoadProperties(object propertyObject)
        {
            // An as-cast, so a wrong type leaves _ServerProperties null and the controls
            // unchanged.
            _ServerProperties = propertyObject as ServerProperties;
            if (_ServerProperties != null)
            {
                checkEditLogLogonLogoff.Checked = _ServerProperties.Logs;
                checkEditDefaultDB.Checked = _ServerProperties.DefaultDatabase;
                // The two radio buttons mirror one flag, so the other-database choice is the
                // inverse of DefaultDatabase.
                checkEditOtherDB.Checked = !(_ServerProperties.DefaultDatabase);
                buttonEditOtherDB.Text = _ServerProperties.ConnectionString;

                checkEditGreenwich.Checked = _ServerProperties.LogsGmt;
                // The connection string box is only hidden on the client, and ApplyProperties
                // still saves its text whichever database is chosen.
                if (checkEditDefaultDB.Checked)
                {
                    buttonEditOtherDB.ClientVisible = false;
                    return;
                }
                else
                {
                    buttonEditOtherDB.ClientVisible = true;
                }
            }
        }

        /// <summary>
        /// Applies the configuration-section with the provided object parameter.
        /// </summary>
        /// <param name="propertyObject">the configuration-section which will be applied in the 'LoadProperties' of the page.</param>
        public override void ApplyProperties(object propertyObject)
        {
            _ServerProperties = (ServerProperties)propertyObject;

            _ServerProperties.Logs = checkEditLogLogonLogoff.Checked;
            _ServerProperties.DefaultDatabase = checkEditDefaultDB.Checked;
            _ServerProperties.ConnectionString = buttonEditOtherDB.Text;
            _ServerProperties.LogsGmt = checkEditGreenwich.Checked;

            // Brings the connection box's visibility in line with the choice just saved, as
            // LoadProperties does.
            if (checkEditDefaultDB.Checked)
            {
                buttonEditOtherDB.ClientVisible = false;
                return;
            }
            else
            {
                buttonEditOtherDB.ClientVisible = true;
            }
        }

        #endregion
        #region Privates

        /// <summary>
        /// Creates the Tables of the designed database 
        /// if it is not a default one
        /// </summary>
        protected void EditCreateTablesButton_Click(object sender, EventArgs e)
        {
            ((Popup)this.Page.Master).ErrorPopup.Width = 400;
            ((Popup)this.Page.Master).ErrorPopup.Windows[0].ShowOnPageLoad = true;
        }

        #endregion

        /// <summary>
        /// Handles the ServerPropertiesLogsSection.pupupCreateTable yes-button's click event.
        /// </summary>
        /// <param name="sender">the button's sender</param>
        /// <param name="e">the button's args</param>
        private void confirmYes_Click(object sender, EventArgs e)
        {
            // Copies the current, possibly unsaved database choice first, so CreateTable works
            // with what is on screen and not only with the last saved choice.
            _ServerProperties.DefaultDatabase = checkEditDefaultDB.Checked;
            _ServerProperties.ConnectionString = buttonEditOtherDB.Text;

            bool bSuccess = _ServerProperties.CreateTable();
            ((Popup)this.Page.Master).ErrorPopup.Width = 260;
            ((Popup)this.Page.Master).ErrorPopup.Windows[0].ShowOnPageLoad = false;
            // Window 2 of the master popup reports success and window 1 reports failure, both
            // headed CreatingDatabase. The confirmation window 0 is closed just before, and its
            // width is reset to 260 from the 400 set when it was opened.
            if (bSuccess)
            {
                ((Popup)this.Page.Master).ErrorPopup.Windows[2].HeaderText = Resources.CreatingDatabase;
                ((Popup)this.Page.Master).OkPopupContent.Text = _ServerProperties.UserLockServer.Connection.LastMessage;
                ((Popup)this.Page.Master).ErrorPopup.Windows[2].ShowOnPageLoad = true;
            }
            else
            {
                ((Popup)this.Page.Master).ErrorPopup.Windows[1].HeaderText = Resources.CreatingDatabase;
                ((Popup)this.Page.Master).ErrorPopupContent.Text = _ServerProperties.UserLockServer.Connection.LastMessage;
                ((Popup)this.Page.Master).ErrorPopup.Windows[1].ShowOnPageLoad = true;
            }
        }
    }
}
