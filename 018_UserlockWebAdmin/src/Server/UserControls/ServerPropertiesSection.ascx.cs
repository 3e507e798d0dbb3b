/*
 * Maps a ServerProperties object to and from the web controls for terminal-server settings.
 * Page_Load disables the inputs when the server runs standalone and fills captions from resources.
 * LoadProperties copies values into the controls, and ApplyProperties writes them back. Two
 * checkboxes show the negation of their property, and the combo's index stands for the JoinMode
 * numeric value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace UserlockWebAdmin.Server.UserControls
{
    public class ServerPropertiesTerminalServerSection : SectionControlBase
    {
        protected DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditNotDisplayErrors;
        protected DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditNotNotifyRefusedCnx;
        protected DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditNotRestrictLogonConsole;
        protected DevExpress.Web.ASPxEditors.ASPxCheckBox checkEditTsScreenSaverAsLock;
        protected DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabelTryToJoin;
        protected DevExpress.Web.ASPxEditors.ASPxComboBox comboBoxEditJoinMode;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // In standalone mode the four checkboxes and the join combo are disabled, but the
            // captions below are still set.
            if (UserLockServer.ServerType == ObtaTia.UserLockLibrary.ServerMode.Standalone)
            {
                this.checkEditNotDisplayErrors.Enabled = false;
                this.checkEditNotNotifyRefusedCnx.Enabled = false;
                this.checkEditNotRestrictLogonConsole.Enabled = false;
                this.checkEditTsScreenSaverAsLock.Enabled = false;
                this.comboBoxEditJoinMode.Enabled = false;
            }

            this.checkEditNotDisplayErrors.Text = GetString("checkEditNotDisplayErrors.Properties.Caption");
            this.checkEditNotNotifyRefusedCnx.Text = GetString("checkEditNotNotifyRefusedCnx.Properties.Caption");
            this.checkEditNotRestrictLogonConsole.Text = GetString("checkEditNotRestrictLogonConsole.Properties.Caption");
            this.checkEditTsScreenSaverAsLock.Text = GetString("checkEditTsScreenSaverAsLock.Properties.Caption");
            this.ASPxLabelTryToJoin.Text = GetString("labelControlJoinMode.Text");
            // The combo must already hold at least three items, in the same order as JoinMode's
            // numeric values, because the index is cast to and from that enum.
            this.comboBoxEditJoinMode.Items[0].Text = ObtaTia.UserLockLibrary.Properties.Resources.Never;
            this.comboBoxEditJoinMode.Items[1].Text = ObtaTia.UserLockLibrary.Properties.Resources.IfNewSessionNotAllowed;
            this.comboBoxEditJoinMode.Items[2].Text = ObtaTia.UserLockLibrary.Properties.Resources.Always;

        }

        protected override System.Type WinFormControlType
        {
            get { return typeof(ObtaTia.UserLockLibrary.ConfigurationSections.Server.ServerPropertiesTerminalServerSection); }
        }

        public override void LoadProperties(object propertyObject)
        {
            // The as-cast means any other type or null leaves the controls as they were.
            ObtaTia.UserLockLibrary.ServerProperties serverProperties = propertyObject as ObtaTia.UserLockLibrary.ServerProperties;
            if (null != serverProperties)
            {
                // Inverted: TsDisplayErrors true leaves the box unchecked, and false checks it.
                // The same holds for TsProtectConsole two lines down.
                this.checkEditNotDisplayErrors.Checked = !serverProperties.TsDisplayErrors;
                this.checkEditNotNotifyRefusedCnx.Checked = serverProperties.TsDisableRefusedConnections;
                this.checkEditNotRestrictLogonConsole.Checked = !serverProperties.TsProtectConsole;
                this.checkEditTsScreenSaverAsLock.Checked = serverProperties.TsScreenSaverAsLock;
                // The enum's numeric value selects the item; for example, value 2 selects the
                // third item.
                this.comboBoxEditJoinMode.SelectedIndex = (int) serverProperties.TsJoinMode;
            }
        }

        public override void ApplyProperties(object propertyObject)
        {
            // Direct cast: a wrong type throws InvalidCastException, and null fails on the next
            // line, unlike the tolerant load.
            ObtaTia.UserLockLibrary.ServerProperties serverProperties = (ObtaTia.UserLockLibrary.ServerProperties)propertyObject;
            // Negates again, so a load followed by an apply leaves both inverted properties
            // unchanged.
            serverProperties.TsDisplayErrors = !this.checkEditNotDisplayErrors.Checked;
            serverProperties.TsDisableRefusedConnections = this.checkEditNotNotifyRefusedCnx.Checked;
            serverProperties.TsProtectConsole = !this.checkEditNotRestrictLogonConsole.Checked;
            serverProperties.TsScreenSaverAsLock = this.checkEditTsScreenSaverAsLock.Checked;
            // The index is cast straight back to JoinMode, so no selection (-1) becomes JoinMode
            // value -1.
            serverProperties.TsJoinMode = (ObtaTia.UserLockLibrary.JoinMode) this.comboBoxEditJoinMode.SelectedIndex;
        }
    }
}
