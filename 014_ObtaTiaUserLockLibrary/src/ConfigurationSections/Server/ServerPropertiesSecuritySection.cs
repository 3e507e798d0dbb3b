/*
 * Edits the security part of the server properties: per-account allow and deny rights, each in a
 * full and a read-only (RO) form, for six areas, plus the audit notification mail settings.
 * Accounts come from a user or group picker and go into both the image list box and the shared
 * _Permissions list. CheckEditAllowDeny_CheckStateChanged keeps the 24 check boxes consistent by
 * finding partner boxes through their control names. DisplayPermission copies a Permission into
 * the boxes and UpdatePermission copies them back, flagging any newly added deny. ApplyProperties
 * writes everything to ServerProperties, asking for confirmation first when a deny was added, and
 * OnPropertiesApplied refreshes the SMTP warning.
 */
#region Using Statements

using System;
using System.Windows.Forms;
using System.Security.Principal;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using ObtaTia.RemoteAccessLibrary;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.UserLockLibrary.ConfigurationSections;
using ObtaTia.UserLockLibrary.Controls;
using ObtaTia.UserLockLibrary.Properties;

using NativeLibrary;
using SystemRoutines = NativeLibrary.SystemRoutines;

#endregion

namespace ObtaTia.UserLockLibrary.ConfigurationSections.Server
{
    public partial class ServerPropertiesSecuritySection : PropertySection
    {
        #region Private Fields

        /// <summary>
        /// Permission list that ApplyProperties hands to ServerProperties; GetAccount appends new
        /// accounts here and to the list box together.
        /// </summary>
        private Permissions _Permissions;
        private Permissions _PermissionsOld;
        /// <summary>
        /// Server whose address, name, type and connection rights drive the account picker, SID
        /// lookup and Remove button state; it must be set before GetAccount or UpdateButtons run.
        /// </summary>
        private ServerProperties _ServerProperties;
        /// <summary>
        /// Set by UpdatePermission when a deny box turns on over a flag that was off;
        /// ApplyProperties then asks the user to confirm before saving.
        /// </summary>
        private bool _PermissionDeny;
        /// <summary>
        /// Copied from the server in OnPropertiesApplied and read by UpdateSmtpStatus to pick the
        /// warning text.
        /// </summary>
        private bool _IsSmtpConfigured;

        #endregion

        #region Private Methods

        /// <summary>
        /// Tells GetAccount which picker to open and whether the new Permission is for a user or a
        /// group.
        /// </summary>
        private enum SelectAccountEnum
        {
            User,
            Group
        }

        /// <summary>
        /// InitializeComponent must run first, because the next two lines use controls it creates;
        /// the Add button gets its User/Group popup menu here.
        /// </summary>
        public ServerPropertiesSecuritySection()
        {
            this.InitializeComponent();
            memoNotifications.Text = Resources.SecurityNotifications;
            dropDownButtonAdd.DropDownControl = CreateDXPopupMenuAdd();
        }

        /// <summary>
        /// Chooses one warning for the information label. With auditing on, an empty or whitespace
        /// recipient takes priority, then missing SMTP settings; with auditing off, or when both
        /// are fine, the text is cleared.
        /// </summary>
        private void UpdateSmtpStatus()
        {
            if (checkEditAuditNotifications.Checked)
            {
                if (string.IsNullOrWhiteSpace(textEditAuditRecipient.Text))
                {
                    labelControlInformation.Text = Resources.WarningMailRecipientsNotConfigured;
                }
                else
                {
                    if (_IsSmtpConfigured == false)
                        labelControlInformation.Text = Resources.WarningSmtpSettingsNotConfigured;
                    else
                        labelControlInformation.Text = string.Empty;
                }
            }
            else
            {
                labelControlInformation.Text = string.Empty;
            }


            // The icon and label are shown together, and only while there is warning text, so
            // clearing the text hides both.
            pictureEditWarning.Visible = !string.IsNullOrWhiteSpace(labelControlInformation.Text);
            labelControlInformation.Visible = pictureEditWarning.Visible;
        }

        #endregion Private Methods

        #region Overrides of StandardPropertiesControlBase

        /// <summary>
        /// Applies changes made in the UI to the underlying object
        /// </summary>
        public override void ApplyProperties(Object propertyObject)
        {
            // Throws InvalidCastException if the section is applied to anything other than
            // ServerProperties.
            ServerProperties serverProperties = (ServerProperties)propertyObject;

            // On No, IsModified is reset and the method returns before any assignment, so the
            // permissions and the audit settings are all left unsaved.
            if (_PermissionDeny)
            {
                DialogResult dialogResult = XtraMessageBox.Show(Resources.PermissionsDenyContinue, Global.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dialogResult == DialogResult.No)
                {
                    IsModified = false;
                    return;
                }
            }

            // Assigns the section's own list instance rather than a copy, so later edits to
            // _Permissions reach this ServerProperties object too.
            serverProperties.Permissions = _Permissions;
            serverProperties.AuditNotifications = checkEditAuditNotifications.Checked;
            serverProperties.AuditRecipient = textEditAuditRecipient.Text;
        }

        #endregion

        #region Overrides of PropertyPanelSection

        /// <summary>
        /// Runs after a successful apply: reads whether the server has SMTP configured, then
        /// refreshes the warning, because that state can change independently of this section.
        /// </summary>
        public override void OnPropertiesApplied(object propertyObject)
        {
            base.OnPropertiesApplied(propertyObject);

            var serverProperties = (ServerProperties)propertyObject;

            _IsSmtpConfigured = serverProperties.UserLockServer.IsSmtpConfigured;

            UpdateSmtpStatus();
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Sets all 24 boxes from one Permission. Each assignment raises the events wired in the
        /// designer, so the allow/deny linking rules also run while values are displayed.
        /// </summary>
        private void DisplayPermission(Permission permission)
        {
            checkEditAgentDistributionAllow.Checked = permission.AllowAgentDistribution;
            checkEditAgentDistributionDeny.Checked = permission.DenyAgentDistribution;
            checkEditAgentDistributionAllowRO.Checked = permission.AllowAgentDistributionRO;
            checkEditAgentDistributionDenyRO.Checked = permission.DenyAgentDistributionRO;

            checkEditCustomMessagesAllow.Checked = permission.AllowMessages;
            checkEditCustomMessagesDeny.Checked = permission.DenyMessages;
            checkEditCustomMessagesAllowRO.Checked = permission.AllowMessagesRO;
            checkEditCustomMessagesDenyRO.Checked = permission.DenyMessagesRO;

            checkEditPermissionsAllow.Checked = permission.AllowPermissions;
            checkEditPermissionsDeny.Checked = permission.DenyPermissions;
            checkEditPermissionsAllowRO.Checked = permission.AllowPermissionsRO;
            checkEditPermissionsDenyRO.Checked = permission.DenyPermissionsRO;

            checkEditProtectedAccountAllow.Checked = permission.AllowProtectedAccounts;
            checkEditProtectedAccountDeny.Checked = permission.DenyProtectedAccounts;
            checkEditProtectedAccountAllowRO.Checked = permission.AllowProtectedAccountsRO;
            checkEditProtectedAccountDenyRO.Checked = permission.DenyProtectedAccountsRO;

            checkEditServerPropertiesAllow.Checked = permission.AllowServerProperties;
            checkEditServerPropertiesDeny.Checked = permission.DenyServerProperties;
            checkEditServerPropertiesAllowRO.Checked = permission.AllowServerPropertiesRO;
            checkEditServerPropertiesDenyRO.Checked = permission.DenyServerPropertiesRO;

            checkEditUserSessionsAllow.Checked = permission.AllowUserSessions;
            checkEditUserSessionsDeny.Checked = permission.DenyUserSessions;
            checkEditUserSessionsAllowRO.Checked = permission.AllowUserSessionsRO;
            checkEditUserSessionsDenyRO.Checked = permission.DenyUserSessionsRO;
        }

        /// <summary>
        /// Copies the boxes back into the Permission, area by area, and always marks the section
        /// modified.
        /// </summary>
        private void UpdatePermission(Permission permission)
        {
            permission.AllowAgentDistribution = checkEditAgentDistributionAllow.Checked;
            // The old deny flag must be read before the next line overwrites it. For example,
            // DenyAgentDistribution false with its box now checked sets _PermissionDeny; a deny
            // that was already true does not.
            if (!permission.DenyAgentDistribution && checkEditAgentDistributionDeny.Checked)
                _PermissionDeny = true;
            permission.DenyAgentDistribution = checkEditAgentDistributionDeny.Checked;

            permission.AllowAgentDistributionRO = checkEditAgentDistributionAllowRO.Checked;
            if (!permission.DenyAgentDistributionRO && checkEditAgentDistributionDenyRO.Checked)
                _PermissionDeny = true;
            permission.DenyAgentDistributionRO = checkEditAgentDistributionDenyRO.Checked;

            permission.AllowMessages = checkEditCustomMessagesAllow.Checked;
            if (!permission.DenyMessages && checkEditCustomMessagesDeny.Checked)
                _PermissionDeny = true;
            permission.DenyMessages = checkEditCustomMessagesDeny.Checked;

            permission.AllowMessagesRO = checkEditCustomMessagesAllowRO.Checked;
            if (!permission.DenyMessagesRO && checkEditCustomMessagesDenyRO.Checked)
                _PermissionDeny = true;
            permission.DenyMessagesRO = checkEditCustomMessagesDenyRO.Checked;

            permission.AllowPermissions = checkEditPermissionsAllow.Checked;
            if (!permission.DenyPermissions && checkEditPermissionsDeny.Checked)
                _PermissionDeny = true;
            permission.DenyPermissions = checkEditPermissionsDeny.Checked;

            permission.AllowPermissionsRO = checkEditPermissionsAllowRO.Checked;
            if (!permission.DenyPermissionsRO && checkEditPermissionsDenyRO.Checked)
                _PermissionDeny = true;
            permission.DenyPermissionsRO = checkEditPermissionsDenyRO.Checked;

            permission.AllowProtectedAccounts = checkEditProtectedAccountAllow.Checked;
            if (!permission.DenyProtectedAccounts && checkEditProtectedAccountDeny.Checked)
                _PermissionDeny = true;
            permission.DenyProtectedAccounts = checkEditProtectedAccountDeny.Checked;

            permission.AllowProtectedAccountsRO = checkEditProtectedAccountAllowRO.Checked;
            if (!permission.DenyProtectedAccountsRO && checkEditProtectedAccountDenyRO.Checked)
                _PermissionDeny = true;
            permission.DenyProtectedAccountsRO = checkEditProtectedAccountDenyRO.Checked;

            permission.AllowServerProperties = checkEditServerPropertiesAllow.Checked;
            if (!permission.DenyServerProperties && checkEditServerPropertiesDeny.Checked)
                _PermissionDeny = true;
            permission.DenyServerProperties = checkEditServerPropertiesDeny.Checked;

            permission.AllowServerPropertiesRO = checkEditServerPropertiesAllowRO.Checked;
            if (!permission.DenyServerPropertiesRO && checkEditServerPropertiesDenyRO.Checked)
                _PermissionDeny = true;
            permission.DenyServerPropertiesRO = checkEditServerPropertiesDenyRO.Checked;

            permission.AllowUserSessions = checkEditUserSessionsAllow.Checked;
            if (!permission.DenyUserSessions && checkEditUserSessionsDeny.Checked)
                _PermissionDeny = true;
            permission.DenyUserSessions = checkEditUserSessionsDeny.Checked;

            permission.AllowUserSessionsRO = checkEditUserSessionsAllowRO.Checked;
            if (!permission.DenyUserSessionsRO && checkEditUserSessionsDenyRO.Checked)
                _PermissionDeny = true;
            permission.DenyUserSessionsRO = checkEditUserSessionsDenyRO.Checked;

            // Set even when no box differs from the Permission, so calling this alone makes the
            // section count as changed.
            IsModified = true;
        }

        /// <summary>
        /// Detaches CheckChanged from all 24 boxes so they can be set without it running;
        /// CheckStateChanged stays attached. Calls must pair with Enabled_CheckedChanged,
        /// Disbled_CheckedChanged first, or the handler is attached twice.
        /// </summary>
        private void Disbled_CheckedChanged()
        {
            checkEditProtectedAccountAllow.CheckedChanged -= new EventHandler(CheckChanged);
            checkEditProtectedAccountDeny.CheckedChanged -= new EventHandler(CheckChanged);
            checkEditProtectedAccountAllowRO.CheckedChanged -= new EventHandler(CheckChanged);
            checkEditProtectedAccountDenyRO.CheckedChanged -= new EventHandler(CheckChanged);

            checkEditCustomMessagesAllow.CheckedChanged -= new EventHandler(CheckChanged);
            checkEditCustomMessagesDeny.CheckedChanged -= new EventHandler(CheckChanged);
            checkEditCustomMessagesAllowRO.CheckedChanged -= new EventHandler(CheckChanged);
            checkEditCustomMessagesDenyRO.CheckedChanged -= new EventHandler(CheckChanged);

            checkEditUserSessionsAllow.CheckedChanged -= new EventHandler(CheckChanged);
            checkEditUserSessionsDeny.CheckedChanged -= new EventHandler(CheckChanged);
            checkEditUserSessionsAllowRO.CheckedChanged -= new EventHandler(CheckChanged);
            checkEditUserSessionsDenyRO.CheckedChanged -= new EventHandler(CheckChanged);

            checkEditAgentDistributionAllow.CheckedChanged -= new EventHandler(CheckChanged);
            checkEditAgentDistributionDeny.CheckedChanged -= new EventHandler(CheckChanged);
            checkEditAgentDistributionAllowRO.CheckedChanged -= new EventHandler(CheckChanged);
            checkEditAgentDistributionDenyRO.CheckedChanged -= new EventHandler(CheckChanged);

            checkEditServerPropertiesAllow.CheckedChanged -= new EventHandler(CheckChanged);
            checkEditServerPropertiesDeny.CheckedChanged -= new EventHandler(CheckChanged);
            checkEditServerPropertiesAllowRO.CheckedChanged -= new EventHandler(CheckChanged);
            checkEditServerPropertiesDenyRO.CheckedChanged -= new EventHandler(CheckChanged);
            
            checkEditPermissionsAllow.CheckedChanged -= new EventHandler(CheckChanged);
            checkEditPermissionsDeny.CheckedChanged -= new EventHandler(CheckChanged);
            checkEditPermissionsAllowRO.CheckedChanged -= new EventHandler(CheckChanged);
            checkEditPermissionsDenyRO.CheckedChanged -= new EventHandler(CheckChanged);
        }

        /// <summary>
        /// Reattaches CheckChanged to all 24 boxes, undoing Disbled_CheckedChanged.
        /// </summary>
        private void Enabled_CheckedChanged()
        {
            checkEditProtectedAccountAllow.CheckedChanged += new EventHandler(CheckChanged);
            checkEditProtectedAccountDeny.CheckedChanged += new EventHandler(CheckChanged);
            checkEditProtectedAccountAllowRO.CheckedChanged += new EventHandler(CheckChanged);
            checkEditProtectedAccountDenyRO.CheckedChanged += new EventHandler(CheckChanged);
            
            checkEditCustomMessagesAllow.CheckedChanged += new EventHandler(CheckChanged);
            checkEditCustomMessagesDeny.CheckedChanged += new EventHandler(CheckChanged);
            checkEditCustomMessagesAllowRO.CheckedChanged += new EventHandler(CheckChanged);
            checkEditCustomMessagesDenyRO.CheckedChanged += new EventHandler(CheckChanged);
            
            checkEditUserSessionsAllow.CheckedChanged += new EventHandler(CheckChanged);
            checkEditUserSessionsDeny.CheckedChanged += new EventHandler(CheckChanged);
            checkEditUserSessionsAllowRO.CheckedChanged += new EventHandler(CheckChanged);
            checkEditUserSessionsDenyRO.CheckedChanged += new EventHandler(CheckChanged);

            checkEditAgentDistributionAllow.CheckedChanged += new EventHandler(CheckChanged);
            checkEditAgentDistributionDeny.CheckedChanged += new EventHandler(CheckChanged);
            checkEditAgentDistributionAllowRO.CheckedChanged += new EventHandler(CheckChanged);
            checkEditAgentDistributionDenyRO.CheckedChanged += new EventHandler(CheckChanged);

            checkEditServerPropertiesAllow.CheckedChanged += new EventHandler(CheckChanged);
            checkEditServerPropertiesDeny.CheckedChanged += new EventHandler(CheckChanged);
            checkEditServerPropertiesAllowRO.CheckedChanged += new EventHandler(CheckChanged);
            checkEditServerPropertiesDenyRO.CheckedChanged += new EventHandler(CheckChanged);

            checkEditPermissionsAllow.CheckedChanged += new EventHandler(CheckChanged);
            checkEditPermissionsDeny.CheckedChanged += new EventHandler(CheckChanged);
            checkEditPermissionsAllowRO.CheckedChanged += new EventHandler(CheckChanged);
            checkEditPermissionsDenyRO.CheckedChanged += new EventHandler(CheckChanged);
        }

        /// <summary>
        /// Both entries share one click handler, which tells them apart by caption.
        /// </summary>
        private DevExpress.Utils.Menu.DXPopupMenu CreateDXPopupMenuAdd()
        {
            DevExpress.Utils.Menu.DXPopupMenu dxPopupMenu = new DevExpress.Utils.Menu.DXPopupMenu();

            dxPopupMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(Resources.User, new EventHandler(menuButtonAdd_Click)));
            dxPopupMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(Resources.Group, new EventHandler(menuButtonAdd_Click)));

            return dxPopupMenu;
        }

        private void menuButtonAdd_Click(object sender, EventArgs e)
        {
            var menuItem = sender as DevExpress.Utils.Menu.DXMenuItem;

            // Captions are compared with the same resource strings used to build the menu; a
            // sender that is not a DXMenuItem makes menuItem null and this line throws.
            if (menuItem.Caption == Resources.User)
                GetAccount(SelectAccountEnum.User);
            else if (menuItem.Caption == Resources.Group)
                GetAccount(SelectAccountEnum.Group);

            // Refreshes the Remove button after an account may have been added and selected.
            UpdateButtons();
        }

        

        /// <summary>
        /// Opens the picker against the server address, resolves the chosen name to a SID on the
        /// server, and adds a new Permission when the name is not already listed.
        /// </summary>
        private void GetAccount(SelectAccountEnum selectAccountEnum)
        {
            string name = string.Empty;
            bool isUser = false;

            switch (selectAccountEnum)
            {
                case SelectAccountEnum.Group:
                    name = AdObjectPicker.SelectGroup(Handle, _ServerProperties.UserLockServer.ServerAddress, true);
                    break;
                case SelectAccountEnum.User:
                    name = AdObjectPicker.SelectUser(Handle, _ServerProperties.UserLockServer.ServerAddress, true);
                    isUser = true;
                    break;
            }

            // A cancelled picker returns an empty name, so nothing is added.
            if (String.IsNullOrEmpty(name))
                return;

            // Names that cannot be resolved to a SID give null and are skipped without a message.
            SecurityIdentifier securityIdentifier = SystemRoutines.GetAccountSid(name, _ServerProperties.UserLockServer.ServerName);

            // A duplicate name shows an information message instead of being added twice.
            if (securityIdentifier != null)
            {
                if (!imageListBoxControlGroupUser.Items.Contains(name))
                {
                    var newPermission = new Permission(name, securityIdentifier, isUser, 0x0, 260);

                    _Permissions.Add(newPermission);
                    // Image index 0 is the user icon and 1 the group icon in imageCollection1; the
                    // list item is the Permission object itself.
                    imageListBoxControlGroupUser.Items.Add(newPermission, isUser ? 0 : 1);
                    // Selects the newly added last item, which raises SelectedIndexChanged for it.
                    imageListBoxControlGroupUser.SetSelected(imageListBoxControlGroupUser.Items.Count - 1, true);
                    IsModified = true;
                }
                else XtraMessageBox.Show(string.Format(Resources.AccountAlreadyOwnList, name),
                                                Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Keeps the 24 boxes consistent by deriving partner control names from the sender's name,
        /// so renaming any box breaks the Find calls below with a NullReferenceException.
        /// </summary>
        private void CheckEditAllowDeny_CheckStateChanged(object sender, EventArgs e)
        {
            var checkEdit = (DevExpress.XtraEditors.CheckEdit)sender;
            // An Allow name maps to its Deny name and any other to Allow, e.g.
            // checkEditPermissionsAllowRO gives checkEditPermissionsDenyRO.
            var checkBoxes = checkEdit.Name.Contains("Allow") ? checkEdit.Name.Replace("Allow", "Deny") : checkEdit.Name.Replace("Deny", "Allow");
            var list = Global.GetAllControls(groupControlPermissionsAccount, typeof(DevExpress.XtraEditors.CheckEdit));
            var checkEditOther = list.Find(ctrl => ((DevExpress.XtraEditors.CheckEdit)ctrl).Name == checkBoxes) as DevExpress.XtraEditors.CheckEdit;
            // Makes allow and deny exclusive: checking one clears a checked partner, while
            // unchecking one leaves the partner unchanged. The partner's own change re-enters this
            // handler and then stops.
            checkEditOther.Checked = checkEditOther.Checked ? !checkEdit.Checked : false;

            // Full allow implies read-only allow: checking ServerPropertiesAllow also checks
            // ServerPropertiesAllowRO, which in turn clears ServerPropertiesDenyRO.
            if (checkEdit.Name.EndsWith("Allow") && checkEdit.Checked)
            {
                checkBoxes = checkEdit.Name.Replace("Allow", "AllowRO");
                var checkEditReadOnly = list.Find(ctrl => ((DevExpress.XtraEditors.CheckEdit)ctrl).Name == checkBoxes) as DevExpress.XtraEditors.CheckEdit;
                checkEditReadOnly.Checked = true;
            }

            // Read-only deny implies full deny: checking UserSessionsDenyRO also checks
            // UserSessionsDeny, which then clears UserSessionsAllow.
            if (checkEdit.Name.EndsWith("DenyRO") && checkEdit.Checked)
            {
                checkBoxes = checkEdit.Name.Replace("DenyRO", "Deny");
                var checkEditReadOnly = list.Find(ctrl => ((DevExpress.XtraEditors.CheckEdit)ctrl).Name == checkBoxes) as DevExpress.XtraEditors.CheckEdit;
                checkEditReadOnly.Checked = true;
            }
        }

        

        /// <summary>
        /// Remove needs a selected account and a server type other than Backup. The connection must
        /// also lack the PermissionsRO right or hold the Permissions right, so a connection with
        /// PermissionsRO but without Permissions disables it.
        /// </summary>
        private void UpdateButtons()
        {
            simpleButtonRemove.Enabled = imageListBoxControlGroupUser.SelectedIndex != -1 &&
                                _ServerProperties.ServerType != ServerMode.Backup &&
                                (!_ServerProperties.UserLockServer.Connection.IsAllowed(UserLockRights.PermissionsRO) ||
                                _ServerProperties.UserLockServer.Connection.IsAllowed(UserLockRights.Permissions));

            // The recipient can only be edited while audit notifications are on.
            textEditAuditRecipient.Enabled = checkEditAuditNotifications.Checked;
        }

        /// <summary>
        /// Toggling auditing also raises the checkbox's Properties.CheckedChanged, wired to
        /// textEditAuditRecipient_TextChanged, so the SMTP warning is refreshed as well.
        /// </summary>
        private void checkEditAuditNotifications_CheckedChanged(object sender, EventArgs e)
        {
            UpdateButtons();
            IsModified = true;
        }

        /// <summary>
        /// Handles both recipient edits and the audit checkbox's property change, marking the
        /// section modified and re-evaluating the warning on each keystroke.
        /// </summary>
        private void textEditAuditRecipient_TextChanged(object sender, EventArgs e)
        {
            IsModified = true;
            UpdateSmtpStatus();
        }


        #endregion
    }
}
