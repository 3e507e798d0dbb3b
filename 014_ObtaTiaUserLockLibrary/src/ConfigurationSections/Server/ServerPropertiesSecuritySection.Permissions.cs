using System;
using DevExpress.XtraEditors.Controls;

namespace ObtaTia.UserLockLibrary.ConfigurationSections.Server
{
    public partial class ServerPropertiesSecuritySection
    {
        /// <summary>
        /// Lists the accounts of the server's permissions (image 0 a user, 1 a group) and shows
        /// the first one's rights. The section edits a copy of the list, so nothing reaches the
        /// server before ApplyProperties. A connection that may only read the permissions gets
        /// the page disabled.
        /// </summary>
        public override void LoadProperties(object propertyObject)
        {
            _ServerProperties = (ServerProperties)propertyObject;
            _PermissionsOld = _ServerProperties.Permissions;
            _Permissions = _PermissionsOld != null ? new Permissions(_PermissionsOld) : new Permissions(null, _ServerProperties.UserLockServer.ServerName);
            _PermissionDeny = false;

            imageListBoxControlGroupUser.Items.Clear();
            foreach (Permission permission in _Permissions)
                imageListBoxControlGroupUser.Items.Add(permission, permission.IsUser ? 0 : 1);

            checkEditAuditNotifications.Checked = _ServerProperties.AuditNotifications;
            textEditAuditRecipient.Text = _ServerProperties.AuditRecipient;
            _IsSmtpConfigured = _ServerProperties.UserLockServer.IsSmtpConfigured;

            if (imageListBoxControlGroupUser.Items.Count > 0)
                imageListBoxControlGroupUser.SelectedIndex = 0;
            else
                DisplaySelectedPermission();

            UpdateButtons();
            UpdateSmtpStatus();
            IsModified = false;

            if (_ServerProperties.UserLockServer.Connection.IsAllowed(UserLockRights.PermissionsRO)
                && !_ServerProperties.UserLockServer.Connection.IsAllowed(UserLockRights.Permissions))
                DisabledControls();
        }

        /// <summary>
        /// The selected account's permission, null when none is selected.
        /// </summary>
        private Permission SelectedPermission
        {
            get
            {
                ImageListBoxItem item = imageListBoxControlGroupUser.SelectedItem;
                return item == null ? null : item.Value as Permission;
            }
        }

        /// <summary>
        /// Shows the selected account's rights without the boxes writing them back; with no
        /// selection every box is cleared and the rights panel disabled.
        /// </summary>
        private void DisplaySelectedPermission()
        {
            Permission permission = SelectedPermission;
            Disbled_CheckedChanged();
            DisplayPermission(permission ?? new Permission());
            Enabled_CheckedChanged();
            groupControlPermissionsAccount.Enabled = permission != null;
        }

        private void imageListBoxControlGroupUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            DisplaySelectedPermission();
            UpdateButtons();
        }

        /// <summary>
        /// A right ticked or cleared is written into the selected account's permission.
        /// </summary>
        private void CheckChanged(object sender, EventArgs e)
        {
            Permission permission = SelectedPermission;
            if (permission != null)
                UpdatePermission(permission);
        }

        /// <summary>
        /// Removes the selected account from the list and from the permissions; the next entry
        /// (or the last one) becomes the selection.
        /// </summary>
        private void simpleButtonRemove_Click(object sender, EventArgs e)
        {
            int index = imageListBoxControlGroupUser.SelectedIndex;
            Permission permission = SelectedPermission;
            if (permission == null)
                return;

            _Permissions.Remove(permission);
            imageListBoxControlGroupUser.Items.RemoveAt(index);
            if (imageListBoxControlGroupUser.Items.Count > 0)
                imageListBoxControlGroupUser.SelectedIndex = Math.Min(index, imageListBoxControlGroupUser.Items.Count - 1);
            else
                DisplaySelectedPermission();

            IsModified = true;
            UpdateButtons();
        }
    }
}
