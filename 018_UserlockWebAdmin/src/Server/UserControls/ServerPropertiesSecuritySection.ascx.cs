/*
 * Web section for the server's security permissions: a DevExpress grid bound through
 * ObjectDataSource1 to the nested SecurityHelper, which reads and changes the server's permission
 * list. Page_Load localizes the grid, and on a backup server it hides the command column so that
 * no rows can be created, edited or deleted. The insert and update handlers copy the edit form's
 * twelve allow/deny check boxes into e.NewValues, whose keys match, ignoring case, the parameter
 * names of SecurityHelper.Insert and Update. Each helper change saves the Security part of the
 * server properties at once. HtmlRowPrepared renders each row's account icon and name and its
 * localized rights lists.
 */
using System;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.Data;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.ConfigurationSections;
using ObtaTia.UserLockLibrary.ConfigurationSections.Server;
using Permissions = ObtaTia.UserLockLibrary.Permissions;
using Properties = ObtaTia.UserLockLibrary.Properties;
using Resources = ObtaTia.UserLockLibrary.Properties.Resources;
using SqlGenerator = ObtaTia.DocumentLibrary.DatabaseHelper.SqlGenerator;

namespace UserlockWebAdmin.Server.UserControls
{
    public class ServerPropertiesSecuritySection : SectionControlBase
    {
        #region Winform Redirection

        /// <summary>
        /// Names the Windows Forms security section type for the base class; it shares this class's
        /// short name, hence the fully qualified name.
        /// </summary>
        protected override Type WinFormControlType
        {
            get { return typeof(ObtaTia.UserLockLibrary.ConfigurationSections.Server.ServerPropertiesSecuritySection); }
        }
        #endregion Winform Redirection

        protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
        protected DevExpress.Web.ASPxGridView.ASPxGridView PermissionsGridView;

        public Permissions _Permissions;
        public ServerProperties ULServerProperties;
        private bool _PermissionDeny = false;
        #region Page Events
        protected void Page_Load(object sender, EventArgs e)
        {
            // SetStyles hands back the grid, and the result is assigned to the field again.
            PermissionsGridView = SetStyles(PermissionsGridView);
            // On a backup server the command column's buttons and the column itself are hidden,
            // leaving the permissions read-only in this grid; HtmlRowPrepared then shifts its
            // account cell from index 1 to 0 to match.
            if (UserLockServer.ServerType == ServerMode.Backup)
            {
                // The 'as' cast leaves the column untouched if column 0 is not a command column.
                var commandColumn = PermissionsGridView.Columns[0] as GridViewCommandColumn;
                if (commandColumn != null) {
                    commandColumn.DeleteButton.Visible = false;
                    commandColumn.NewButton.Visible = false;
                    commandColumn.EditButton.Visible = false;
                    PermissionsGridView.Columns[0].Visible = false;

                }
            }
                // Column captions and command texts are set on every load from localized strings,
                // looked up by key through GetString or taken from Resources.
                PermissionsGridView.Columns["AccountName"].Caption = GetString("groupControlGroupUser.Text");
                PermissionsGridView.Columns["AllowedRights"].Caption = GetString("labelControlAllow.Text");
                PermissionsGridView.Columns["DeniedRights"].Caption = GetString("labelControlDeny.Text");

                ((GridViewCommandColumn)PermissionsGridView.Columns[0]).DeleteButton.Text = Properties.Resources.Delete;
                ((GridViewCommandColumn)PermissionsGridView.Columns[0]).NewButton.Text = Resources.New;
                ((GridViewCommandColumn)PermissionsGridView.Columns[0]).EditButton.Text = Resources.Edit;
                PermissionsGridView.SettingsText.PopupEditFormCaption = GetString("groupControlPermissionsAccount.Text");
                PermissionsGridView.SettingsText.CommandUpdate = Resources.Update;
                PermissionsGridView.SettingsText.CommandCancel = Resources.Cancel;
                PermissionsGridView.SettingsText.EmptyDataRow = Resources.NoDataToDisplay;
            }
        #endregion Page Events

        #region Binding
        /// <summary>
        /// Left empty: no values are copied here, because grid rows reach the server through
        /// SecurityHelper, which saves on each change.
        /// </summary>
        public override void LoadProperties(object propertyObject)
        {
        }

        /// <summary>
        /// Left empty for the same reason: each insert, update or delete in the grid is saved by
        /// SecurityHelper on its own.
        /// </summary>
        public override void ApplyProperties(object propertyObject)
        {
        }

        void UpdateButtons()
        {
        }

        protected void imageListBoxControlGroupUser_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion Binding

        #region Security

        /// <summary>
        /// Fills the update values from the edit-form check boxes, one allow and one deny flag for
        /// each of the six rights. AccountName is not set, because the name box is disabled for
        /// existing rows (see DisplayNameEdit_DataBinding). Every named check box must exist in the
        /// template, or the matching Checked read throws on null.
        /// </summary>
        protected void PermissionsGridView_RowUpdating(object sender, ASPxDataUpdatingEventArgs e)
        {
            var checkEditProtectedAccountAllow = PermissionsGridView.FindEditFormTemplateControl("checkEditProtectedAccountAllow") as ASPxCheckBox;
            var checkEditCustomMessagesAllow = PermissionsGridView.FindEditFormTemplateControl("checkEditCustomMessagesAllow") as ASPxCheckBox;
            var checkEditUserSessionsAllow = PermissionsGridView.FindEditFormTemplateControl("checkEditUserSessionsAllow") as ASPxCheckBox;
            var checkEditAgentDistributionAllow = PermissionsGridView.FindEditFormTemplateControl("checkEditAgentDistributionAllow") as ASPxCheckBox;
            var checkEditServerPropertiesAllow = PermissionsGridView.FindEditFormTemplateControl("checkEditServerPropertiesAllow") as ASPxCheckBox;
            var checkEditPermissionsAllow = PermissionsGridView.FindEditFormTemplateControl("checkEditPermissionsAllow") as ASPxCheckBox;
            var checkEditProtectedAccountDeny = PermissionsGridView.FindEditFormTemplateControl("checkEditProtectedAccountDeny") as ASPxCheckBox;
            var checkEditCustomMessagesDeny = PermissionsGridView.FindEditFormTemplateControl("checkEditCustomMessagesDeny") as ASPxCheckBox;
            var checkEditUserSessionsDeny = PermissionsGridView.FindEditFormTemplateControl("checkEditUserSessionsDeny") as ASPxCheckBox;
            var checkEditAgentDistributionDeny = PermissionsGridView.FindEditFormTemplateControl("checkEditAgentDistributionDeny") as ASPxCheckBox;
            var checkEditServerPropertiesDeny = PermissionsGridView.FindEditFormTemplateControl("checkEditServerPropertiesDeny") as ASPxCheckBox;
            var checkEditPermissionsDeny = PermissionsGridView.FindEditFormTemplateControl("checkEditPermissionsDeny") as ASPxCheckBox;

            e.NewValues["AllowProtectedAccounts"] = checkEditProtectedAccountAllow.Checked;
            e.NewValues["AllowMessages"] = checkEditCustomMessagesAllow.Checked;
            e.NewValues["AllowUserSessions"] = checkEditUserSessionsAllow.Checked;
            e.NewValues["AllowAgentDistribution"] = checkEditAgentDistributionAllow.Checked;
            e.NewValues["AllowServerProperties"] = checkEditServerPropertiesAllow.Checked;
            e.NewValues["AllowPermissions"] = checkEditPermissionsAllow.Checked;

            e.NewValues["DenyProtectedAccounts"] = checkEditProtectedAccountDeny.Checked;
            e.NewValues["DenyMessages"] = checkEditCustomMessagesDeny.Checked;
            e.NewValues["DenyUserSessions"] = checkEditUserSessionsDeny.Checked;
            e.NewValues["DenyAgentDistribution"] = checkEditAgentDistributionDeny.Checked;
            e.NewValues["DenyServerProperties"] = checkEditServerPropertiesDeny.Checked;
            e.NewValues["DenyPermissions"] = checkEditPermissionsDeny.Checked;
        }

        /// <summary>
        /// Locks the account name once it is bound to a value, so an existing row's account can't
        /// be renamed; on a new row the value is null and the box stays editable. The sender must
        /// be an ASPxTextBox.
        /// </summary>
        protected void DisplayNameEdit_DataBinding(object sender, EventArgs e)
        {
            var text = sender as ASPxTextBox;
            if (text.Value != null)
                text.Enabled = false;
        }

        /// <summary>
        /// Same as RowUpdating, but it also sends AccountName from the name box, which
        /// SecurityHelper.Insert resolves to a SID.
        /// </summary>
        protected void PermissionsGridView_RowInserting(object sender, ASPxDataInsertingEventArgs e)
        {
            var accountName = PermissionsGridView.FindEditFormTemplateControl("DisplayNameEdit") as ASPxTextBox;
            var checkEditProtectedAccountAllow = PermissionsGridView.FindEditFormTemplateControl("checkEditProtectedAccountAllow") as ASPxCheckBox;
            var checkEditCustomMessagesAllow = PermissionsGridView.FindEditFormTemplateControl("checkEditCustomMessagesAllow") as ASPxCheckBox;
            var checkEditUserSessionsAllow = PermissionsGridView.FindEditFormTemplateControl("checkEditUserSessionsAllow") as ASPxCheckBox;
            var checkEditAgentDistributionAllow = PermissionsGridView.FindEditFormTemplateControl("checkEditAgentDistributionAllow") as ASPxCheckBox;
            var checkEditServerPropertiesAllow = PermissionsGridView.FindEditFormTemplateControl("checkEditServerPropertiesAllow") as ASPxCheckBox;
            var checkEditPermissionsAllow = PermissionsGridView.FindEditFormTemplateControl("checkEditPermissionsAllow") as ASPxCheckBox;
            var checkEditProtectedAccountDeny = PermissionsGridView.FindEditFormTemplateControl("checkEditProtectedAccountDeny") as ASPxCheckBox;
            var checkEditCustomMessagesDeny = PermissionsGridView.FindEditFormTemplateControl("checkEditCustomMessagesDeny") as ASPxCheckBox;
            var checkEditUserSessionsDeny = PermissionsGridView.FindEditFormTemplateControl("checkEditUserSessionsDeny") as ASPxCheckBox;
            var checkEditAgentDistributionDeny = PermissionsGridView.FindEditFormTemplateControl("checkEditAgentDistributionDeny") as ASPxCheckBox;
            var checkEditServerPropertiesDeny = PermissionsGridView.FindEditFormTemplateControl("checkEditServerPropertiesDeny") as ASPxCheckBox;
            var checkEditPermissionsDeny = PermissionsGridView.FindEditFormTemplateControl("checkEditPermissionsDeny") as ASPxCheckBox;

            e.NewValues["AccountName"] = accountName.Value;
            e.NewValues["AllowProtectedAccounts"] = checkEditProtectedAccountAllow.Checked;
            e.NewValues["AllowMessages"] = checkEditCustomMessagesAllow.Checked;
            e.NewValues["AllowUserSessions"] = checkEditUserSessionsAllow.Checked;
            e.NewValues["AllowAgentDistribution"] = checkEditAgentDistributionAllow.Checked;
            e.NewValues["AllowServerProperties"] = checkEditServerPropertiesAllow.Checked;
            e.NewValues["AllowPermissions"] = checkEditPermissionsAllow.Checked;

            e.NewValues["DenyProtectedAccounts"] = checkEditProtectedAccountDeny.Checked;
            e.NewValues["DenyMessages"] = checkEditCustomMessagesDeny.Checked;
            e.NewValues["DenyUserSessions"] = checkEditUserSessionsDeny.Checked;
            e.NewValues["DenyAgentDistribution"] = checkEditAgentDistributionDeny.Checked;
            e.NewValues["DenyServerProperties"] = checkEditServerPropertiesDeny.Checked;
            e.NewValues["DenyPermissions"] = checkEditPermissionsDeny.Checked;

        }

        /// <summary>
        /// Rewrites the cells of each data row: it adds an icon before the account name and shows
        /// the rights as localized lists.
        /// </summary>
        protected void PermissionsGridView_HtmlRowPrepared(object sender, ASPxGridViewTableRowEventArgs e)
        {
            // The account cell index is 1 after the command column, or 0 on a backup server where
            // Page_Load hides that column; with two data columns after it, the allowed rights
            // would sit at cell 2 normally and at cell 1 on a backup.
            var columnNumber = 1;
            if (UserLockServer.ServerType == ServerMode.Backup)
            {
                columnNumber=0;
            }

            // Rows with one cell or none are skipped, since they carry no permission columns.
            if (e.Row.Cells.Count > 1)
            {
                var permission = (Permission)PermissionsGridView.GetRow(e.VisibleIndex);
                // The icon file is user.png or group.png depending on IsUser; the account name is
                // appended to the image tag as given.
                e.Row.Cells[columnNumber].Text = ("<img src=\"" + UserLockWebPage.GetUrl(String.Format("/images/icons/{0}.png", permission.IsUser ? "user" : "group")) + "\" align=\"left\" style=\"margin:0 5px 0 0;\" />" + permission.AccountName);
                // A column's VisibleIndex is its cell index, the command column shown or not.
                e.Row.Cells[PermissionsGridView.Columns["AllowedRights"].VisibleIndex].Text = GetULRightsTraduction(permission.AllowedRights);
                e.Row.Cells[PermissionsGridView.Columns["DeniedRights"].VisibleIndex].Text = GetULRightsTraduction(permission.DeniedRights);

            }
        }

        /// <summary>
        /// Builds a comma-separated list of localized names for the flags set in a rights value. It
        /// tests each defined enum name as a substring of the value's ToString text, in the order
        /// Enum.GetValues gives, which is by underlying value. Example: for a value whose text is
        /// "Messages, UserSessions", the Messages and UserSessions cases each append their string.
        /// MergeWithComa adds each piece to result by reference, and a value whose text contains no
        /// defined name yields an empty string.
        /// </summary>
        private string GetULRightsTraduction(UserLockRights userLockRights)
        {
            string result=string.Empty;
            foreach (UserLockRights value in Enum.GetValues(typeof(UserLockRights)))
            {
                if (userLockRights.ToString().Contains(value.ToString()))
                {
                    switch (value)
                    {
                        case UserLockRights.AgentDistribution:
                            SqlGenerator.MergeWithComa(ref result, Properties.Resources.AgentDistribution);
                            break;
                        case UserLockRights.AllAccess:
                            SqlGenerator.MergeWithComa(ref result, Properties.Resources.AllUserLockRights);
                            break;
                        case UserLockRights.Messages:
                            SqlGenerator.MergeWithComa(ref result, Properties.Resources.Messages);
                            break;
                        case UserLockRights.None:
                            SqlGenerator.MergeWithComa(ref result, Properties.Resources.None);
                            break;
                        case UserLockRights.Permissions:
                            // Permissions is the only case whose text comes from GetString rather
                            // than Resources, so it uses the same wording as the edit-form label.
                            SqlGenerator.MergeWithComa(ref result, GetString("labelControlPermissions.Text"));
                            break;
                        case UserLockRights.ProtectedAccounts:
                            SqlGenerator.MergeWithComa(ref result, Properties.Resources.ProtectedAccounts);
                            break;
                        case UserLockRights.ServerProperties:
                            SqlGenerator.MergeWithComa(ref result, Properties.Resources.ServerConfiguration);
                            break;
                        case UserLockRights.UserSessions:
                            SqlGenerator.MergeWithComa(ref result, Properties.Resources.UserSessions);
                            break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// ObjectDataSource creates its data object with a parameterless constructor unless
        /// ObjectInstance is set, so the helper is supplied here, bound to this control's server.
        /// </summary>
        protected void ObjectDataSource1_ObjectCreating(object sender, System.Web.UI.WebControls.ObjectDataSourceEventArgs e)
        {
            e.ObjectInstance = new SecurityHelper(UserLockServer);
        }

        /// <summary>
        /// Data object behind ObjectDataSource1; its GetData, Delete, Update and Insert work
        /// directly on the server's Permissions, and each change is saved with
        /// SetInfo(ServerPropertyList.Security).
        /// </summary>
        public class SecurityHelper : UserLockDataSourceHelper
        {

            private UserLockServer _UserLockServer;
            public SecurityHelper(UserLockServer userLockServer)
            {
                _UserLockServer = userLockServer;
            }

            /// <summary>
            /// Returns the server's own Permissions collection to the grid, not a separate list.
            /// </summary>
            public Permissions GetData()
            {
                return _UserLockServer.Properties.Permissions;
            }

            /// <summary>
            /// Removes the entry by account name, then saves only the Security part of the
            /// properties.
            /// </summary>
            public void Delete(string accountName)
            {
                _UserLockServer.Properties.RemovePermissionEntry(accountName);
                _UserLockServer.Properties.SetInfo(ServerPropertyList.Security);
            }

            /// <summary>
            /// Changes only an entry already found by account name; if none is found, nothing
            /// happens and no error is raised.
            /// </summary>
            public void Update(string accountName, bool allowServerProperties, bool allowProtectedAccounts, bool allowMessages, bool allowUserSessions, bool allowAgentDistribution, bool allowPermissions, bool denyProtectedAccounts, bool denyMessages, bool denyUserSessions, bool denyAgentDistribution, bool denyServerProperties, bool denyPermissions)
            {
                Permission permission = _UserLockServer.Properties.Permissions.FindPermission(accountName);
                if (permission != null)
                {
                    // The new allow/deny flags go in together with the entry's current read-only
                    // flags, which are passed back unchanged along with the entry itself.
                    permission.Update(allowServerProperties, allowProtectedAccounts, allowMessages, allowUserSessions, allowAgentDistribution, allowPermissions, denyProtectedAccounts, denyMessages, denyUserSessions, denyAgentDistribution, denyServerProperties, denyPermissions, permission.AllowServerPropertiesRO, permission.AllowProtectedAccountsRO, permission.AllowMessagesRO, permission.AllowUserSessionsRO, permission.AllowAgentDistributionRO, permission.AllowPermissionsRO, permission.DenyProtectedAccountsRO, permission.DenyMessagesRO, permission.DenyUserSessionsRO, permission.DenyAgentDistributionRO, permission.DenyServerPropertiesRO, permission.DenyPermissionsRO, permission);
                    _UserLockServer.Properties.SetInfo(ServerPropertyList.Security);
                }
            }

            /// <summary>
            /// Resolves the account name to a SID on the server named in the properties. If no SID
            /// is found, or an entry with that SID already exists, it returns without changes, so
            /// the same account can't be added twice even under another spelling of its name.
            /// </summary>
            public void Insert(string accountName, bool allowServerProperties, bool allowProtectedAccounts, bool allowMessages, bool allowUserSessions, bool allowAgentDistribution, bool allowPermissions, bool denyProtectedAccounts, bool denyMessages, bool denyUserSessions, bool denyAgentDistribution, bool denyServerProperties, bool denyPermissions)
            {
                var use = (Enum)NativeLibrary.SidNameUse.SidTypeUnknown;
                var sid = NativeLibrary.SystemRoutines.GetAccountSid(accountName, ref use, _UserLockServer.Properties.UserLockServer.ServerName);
                if (sid != null)
                {
                    if (_UserLockServer.Properties.Permissions.FindPermission(sid) != null)
                        //already exists
                        return;

                    // Only an account of SID type user counts as a user; every other resolved type
                    // is stored as not a user and is shown with the group icon.
                    bool isUser = (NativeLibrary.SidNameUse.SidTypeUser == (NativeLibrary.SidNameUse)use);
                    var perm = new Permission(accountName, sid, isUser, 0, 0);

                    if (perm != null)
                    {
                        perm.Update(allowServerProperties, allowProtectedAccounts, allowMessages, allowUserSessions, allowAgentDistribution, allowPermissions, denyProtectedAccounts, denyMessages, denyUserSessions, denyAgentDistribution, denyServerProperties, denyPermissions, perm.AllowServerPropertiesRO, perm.AllowProtectedAccountsRO, perm.AllowMessagesRO, perm.AllowUserSessionsRO, perm.AllowAgentDistributionRO, perm.AllowPermissionsRO, perm.DenyProtectedAccountsRO, perm.DenyMessagesRO, perm.DenyUserSessionsRO, perm.DenyAgentDistributionRO, perm.DenyServerPropertiesRO, perm.DenyPermissionsRO, perm);
                        // The entry is added to the live collection before saving, so the grid
                        // shows it on its next GetData.
                        _UserLockServer.Properties.Permissions.Add(perm);
                        _UserLockServer.Properties.SetInfo(ServerPropertyList.Security);
                    }
                }
            }
        }

        #endregion Security

        /// <summary>
        /// Sets the localized texts of the edit form's labels each time the form is created; as in
        /// the update handlers, every named label must exist in the template, or setting its Text
        /// throws on null.
        /// </summary>
        protected void PermissionsGridView_HtmlEditFormCreated(object sender, ASPxGridViewEditFormEventArgs e)
        {
            var labelAccountName = PermissionsGridView.FindEditFormTemplateControl("ASPxLabelDisplayName") as ASPxLabel;
            var labelEditProtectedAccount = PermissionsGridView.FindEditFormTemplateControl("ASPxLabelProtectedAccount") as DevExpress.Web.ASPxEditors.ASPxLabel;
            var labelEditCustomMessages = PermissionsGridView.FindEditFormTemplateControl("ASPxLabelMessages") as ASPxLabel;
            var labelCheckEditUserSessions = PermissionsGridView.FindEditFormTemplateControl("ASPxLabelUserSessions") as ASPxLabel;
            var labelCheckEditAgentDistribution = PermissionsGridView.FindEditFormTemplateControl("ASPxLabelAgentDistribution") as ASPxLabel;
            var labelCheckEditServerProperties = PermissionsGridView.FindEditFormTemplateControl("ASPxLabelServerProperties") as ASPxLabel;
            var labelCheckEditPermissions = PermissionsGridView.FindEditFormTemplateControl("ASPxLabelPermissions") as ASPxLabel;
            var labelCheckEditAllow = PermissionsGridView.FindEditFormTemplateControl("ASPxLabelAllow") as ASPxLabel;
            var labelCheckEditDeny = PermissionsGridView.FindEditFormTemplateControl("ASPxLabelDeny") as ASPxLabel;

            labelAccountName.Text = (GetString("groupControlGroupUser.Text"));
            labelEditProtectedAccount.Text = (GetString("labelControlProtectedAccount.Text"));
            labelEditCustomMessages.Text = (GetString("labelControlMessages.Text"));
            labelCheckEditUserSessions.Text = (GetString("labelControlUserSessions.Text"));
            labelCheckEditAgentDistribution.Text = (GetString("labelControlAgentDistribution.Text"));
            labelCheckEditServerProperties.Text = (GetString("labelControlServerProperties.Text"));
            labelCheckEditPermissions.Text = (GetString("labelControlPermissions.Text"));
            labelCheckEditAllow.Text = (GetString("labelControlAllow.Text"));
            labelCheckEditDeny.Text = (GetString("labelControlDeny.Text"));
        }
    }
}
