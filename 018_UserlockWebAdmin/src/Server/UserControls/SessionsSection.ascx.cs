/*
 * Shows and edits the synchronisation settings of a ServerProperties object and offers two
 * maintenance buttons. Page_Load only fills captions from resources. LoadProperties stores the
 * object in ULServerProperties and fills the text boxes, and ApplyProperties writes back only the
 * sync interval. The button handlers call methods on the stored object, so LoadProperties must
 * already have run on this control instance during the same request, or that field is null.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace UserlockWebAdmin.Server.UserControls
{
    public class ServerPropertiesSynchronisationSection : SectionControlBase
    {
        protected DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabelPrimaryServer;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox textEditPrimaryServer;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox textEditBackupServer;
        protected DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabelBackupServer;
        protected System.Web.UI.WebControls.Label LabelSetting;
        protected DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditSyncDatabaseEvery;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox textEditSyncDatabaseEveryMinutes;
        protected DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabelMinute;
        protected System.Web.UI.WebControls.Label LabelStatus;
        protected DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabelReplicationTime;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox textEditLastSuccessfullReplication;
        protected System.Web.UI.WebControls.Label LabelMaintenance;
        protected DevExpress.Web.ASPxEditors.ASPxButtonEdit buttonEditEnforceSync;
        protected DevExpress.Web.ASPxEditors.ASPxButtonEdit buttonEditTestCnx;

        /// <summary>
        /// Set only by LoadProperties, and read by both button handlers.
        /// </summary>
        private ObtaTia.UserLockLibrary.ServerProperties ULServerProperties;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            ObtaTia.UserLockLibrary.ServerMode serverMode = UserLockServer.ServerType;
            this.ASPxLabelPrimaryServer.Text = GetString("labelControlPrimaryServer.Text");
            this.ASPxLabelBackupServer.Text = GetString("labelControlBackupServer.Text");
            this.LabelSetting.Text = GetString("groupControlSetting.Text");
            this.checkEditSyncDatabaseEvery.Text = GetString("checkEditSyncDatabaseEvery.Properties.Caption");
            this.ASPxLabelMinute.Text = GetString("labelControlMinutes.Text");
            this.LabelStatus.Text = GetString("groupControlStatus.Text");
            this.ASPxLabelReplicationTime.Text = GetString("labelControlReplicationTime.Text");
            this.LabelMaintenance.Text = GetString("groupControlMaintenance.Text");
            this.buttonEditEnforceSync.Buttons[0].Text = GetString("buttonEditEnforceSync.Properties.Buttons1");
            this.buttonEditTestCnx.Buttons[0].Text = GetString("buttonEditTestCnx.Properties.Buttons1");
        }

        protected override System.Type WinFormControlType
        {
            get { return typeof(ObtaTia.UserLockLibrary.ConfigurationSections.Server.ServerPropertiesSynchronisationSection); }
        }

        public override void LoadProperties(object propertyObject)
        {
            // A non-ServerProperties argument leaves the field null and the controls unchanged.
            ULServerProperties = propertyObject as ObtaTia.UserLockLibrary.ServerProperties;
            if (null != ULServerProperties)
            {

                // The primary box shows SyncServer and the backup box shows ServerName; neither is
                // written back by ApplyProperties.
                this.textEditPrimaryServer.Text = ULServerProperties.SyncServer;
                this.textEditBackupServer.Text = ULServerProperties.ServerName;
                // A SyncTimeout of 0 means no periodic sync: the box is cleared and the minutes
                // field left empty. For example, 15 gives a checked box and the text "15".
                this.checkEditSyncDatabaseEvery.Checked = (ULServerProperties.SyncTimeout != 0);
                this.textEditSyncDatabaseEveryMinutes.Text = ULServerProperties.SyncTimeout == 0
                                                                 ? string.Empty
                                                                 : ULServerProperties.SyncTimeout.ToString();
                // Display only; the value's own ToString decides the format.
                this.textEditLastSuccessfullReplication.Text = ULServerProperties.LastSync.ToString();
            }
        }

        public override void ApplyProperties(object propertyObject)
        {
            ObtaTia.UserLockLibrary.ServerProperties serverProperties = (ObtaTia.UserLockLibrary.ServerProperties)propertyObject;
            // Writes 0 when unchecked or empty, so "30" with the box cleared still gives 0.
            // Otherwise Convert.ToInt32 parses the text: non-numeric text throws FormatException
            // and out-of-range text throws OverflowException.
            serverProperties.SyncTimeout = (this.checkEditSyncDatabaseEvery.Checked == false || string.IsNullOrEmpty(this.textEditSyncDatabaseEveryMinutes.Text)) ? 0 : Convert.ToInt32(this.textEditSyncDatabaseEveryMinutes.Text);
        }

        protected void buttonEditEnforceSync_ButtonClick(object source, DevExpress.Web.ASPxEditors.ButtonEditClickEventArgs e)
        {
            // Shows Success when the returned text contains "succ" anywhere (case-sensitive
            // match); any other reply shows Failed.
            this.buttonEditEnforceSync.Text = (this.ULServerProperties.GetEnforceSync().Contains("succ"))
                ? ObtaTia.UserLockLibrary.Properties.Resources.Success
                : ObtaTia.UserLockLibrary.Properties.Resources.Failed;

        }

        protected void buttonEditTestCnx_ButtonClick(object source, DevExpress.Web.ASPxEditors.ButtonEditClickEventArgs e)
        {
            // Puts the raw text returned by the connection test straight into the button edit.
            this.buttonEditTestCnx.Text = this.ULServerProperties.GetTestCnxSync();
        }
    }
}
