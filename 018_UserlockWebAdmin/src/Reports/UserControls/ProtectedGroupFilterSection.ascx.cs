/*
 * Report filter section that lists the server's group-type protected accounts in a combo box, each
 * item showing the display name with the account name as its value. Page_Load stores the server
 * name in a client-hidden text box, fills the combo, selects its first item, and then gates the
 * filter on maintenance status. When maintenance is insufficient, a warning shows and both editors
 * are disabled while the combo stays visible. Otherwise the combo is shown only while the check
 * box is checked.
 */
using System;
using ObtaTia.UserLockLibrary.ConfigurationSections;
using DevExpress.Web.ASPxEditors;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.Properties;

namespace UserlockWebAdmin.Reports.UserControls
{
    public partial class ProtectedGroupFilterSection : SectionControlBase
    {
        #region Properties

        protected override Type WinFormControlType
        {
            get { return typeof(ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedGroupFilterSection); }
        }

        #endregion Properties

        #region Methods

        protected void Page_Load(object sender, EventArgs e)
        {
            (SeverNameTextBox as ASPxTextBox).Text = UserLockServer.ServerName;
            // The text is set above, so the value is present on the page even though the box is
            // not shown in the browser.
            SeverNameTextBox.ClientVisible = false;

            foreach(ObtaTia.UserLockLibrary.ProtectedAccount protectedAccount in UserLockServer.ProtectedAccounts)
            {
                if(protectedAccount.Type == ProtectedAccountType.Group)
                {
                    GroupProtectedComboBox.Items.Add(protectedAccount.DisplayAccountName, protectedAccount.AccountName);
                }
            }

            // Preselects the first group so the combo has a value without any user choice.
            GroupProtectedComboBox.SelectedIndex = 0;

            #region Maintenance

            bool maintenanceSufficient = UserLockServer.IsMaintenanceSufficient(new DateTime(2012, 7, 1));
            // The warning text is built on every load; only Visible decides whether it appears.
            LabelMaintenance.Text = string.Format("<b><font color=red>{0}</font><br>{1}</b>", Resources.Warning,
                                                  Resources.MaintenanceExpired);
            LabelMaintenance.Visible = !maintenanceSufficient;

            if(!maintenanceSufficient)
            {
                GroupProtectedCheckBox.Enabled = false;
                GroupProtectedComboBox.ClientVisible = true;
                GroupProtectedComboBox.Enabled = false;
            }
            else
            {
                // Visibility follows the check box's Checked value at load time.
                GroupProtectedComboBox.ClientVisible = GroupProtectedCheckBox.Checked;
            }

            #endregion Maintenance

            GroupProtectedCheckBox.Text = GetString("GroupProtected.CheckBoxText");
        }

        #endregion Methods
    }
}
