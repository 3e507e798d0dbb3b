/*
 * Edits and stores the settings of a group filter for an event report, read from and written to an
 * XML configuration node. LoadConfig fills the server combo from the user's UserLock server list
 * and the protected-group combo from the selected server's protected group accounts, restoring
 * saved selections by matching internal names. Two dictionaries map each combo index to the pair
 * of internal name and display name, so SaveConfig can write internal names. UpdateSection shows
 * only the layout panel that fits the chosen filter mode, and the change handlers do nothing until
 * loading has finished.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using ObtaTia.DocumentLibrary;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.Forms;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.ConfigurationSections
{
    public partial class ProtectedGroupFilterSection : EventReportSectionBase
    {
        /// <summary>
        /// Set only at the end of LoadConfig; until then the change handlers return at once, so
        /// combo changes made while filling the combos do not trigger reloads.
        /// </summary>
        private bool _IsLoaded;

        /// <summary>
        /// Maps each server combo index to { internal server name, display name }; the index is the
        /// one returned by ComboBoxItems.Add, so both stay aligned only if filled together.
        /// </summary>
        private Dictionary<int, string[]> _ServerList = new Dictionary<int, string[]>();
        /// <summary>
        /// Same layout as the server map, for protected group accounts; cleared together with the
        /// combo items before each refill.
        /// </summary>
        private Dictionary<int, string[]> _GroupProtectedList = new Dictionary<int, string[]>();

        public ProtectedGroupFilterSection()
        {
            InitializeComponent();

            memoEditNote.EditValue = Resources.MaintenanceExpired;

            SelectedGroup.CheckBoxText = Resources.Group;
            SelectedOU.CheckBoxText = Resources.OrganizationalUnit;

            // All three layout panels share one position, so they overlap; UpdateSection makes at
            // most one of them visible.
            tableLayoutPanelGroup.Location = new Point(tableLayoutPanelProtected.Location.X, tableLayoutPanelProtected.Location.Y);
            tableLayoutPanelOu.Location = new Point(tableLayoutPanelProtected.Location.X, tableLayoutPanelProtected.Location.Y);
            // Sizes the section to end 10 pixels below the note text.
            this.Height = memoEditNote.Location.Y + memoEditNote.Height + 10;
        }

        public override void LoadConfig(XmlNode xmlConfiguration)
        {
            base.LoadConfig(xmlConfiguration);

            XmlNode node = GetMyNode(xmlConfiguration);

            string[] serverList = Global.UserConfigNode.SelectSingleNode("UserLockServers").ReadStringList("ServerList", ';');
            string serverNameSelected = node.ReadString("ServerNameSelected", string.Empty);
            // Stays 0 when nothing was saved or no server matches, so the first server is
            // selected; for a list "A;B" with B saved, the loop sets it to 1.
            int serverSelectedIndex = 0;
            foreach (string servers in serverList)
            {
                UserLockServer userLockServer = new UserLockServer(servers);
                int index = ServerName.ComboBoxItems.Add(userLockServer.DisplayName);
                _ServerList.Add(index, new string[] { userLockServer.ServerName, userLockServer.DisplayName });
                if ((string.IsNullOrEmpty(serverNameSelected) == false) && (userLockServer.ServerName == serverNameSelected))
                {
                    serverSelectedIndex = index;
                }
            }
            // Set before _IsLoaded is true, so ServerName_OnChanged returns early here and the
            // group list is filled once below, with the saved selection.
            ServerName.SelectedIndex = serverSelectedIndex;
            Update();

            // Passes the saved account name so the matching protected group is reselected instead
            // of the first one.
            UpdateGroupProtectedList(node.ReadString("GroupProtectedSelected", string.Empty));

            _IsLoaded = true;

            // Runs after _IsLoaded is set, so the panels reflect the loaded filter mode.
            UpdateSection();
        }

        public override void SaveConfig(XmlNode xmlConfiguration)
        {
            base.SaveConfig(xmlConfiguration);

            XmlNode node = GetCreateMyNode(xmlConfiguration);

            // Stores the internal server name looked up through the index map, not the displayed
            // text.
            node.WriteString("ServerNameSelected", ServerNameIntern);
            // An unchecked protected-group option is saved as an empty string.
            node.WriteString("GroupProtectedSelected", GroupProtectedEx.Checked ? GroupProtectedIntern : "");
        }

        private string ServerNameIntern
        {
            get
            {
                string[] serverList;
                // Returns an empty string when the combo has no selection (index -1) or the index
                // has no entry in the map.
                if (_ServerList.TryGetValue(ServerName.SelectedIndex, out serverList))
                {
                    return serverList[0];
                }

                return "";
            }
        }

        private string GroupProtectedIntern
        {
            get
            {
                string[] groupProtectedList;
                if (_GroupProtectedList.TryGetValue(GroupProtectedEx.SelectedIndex, out groupProtectedList))
                {
                    return groupProtectedList[0];
                }

                return string.Empty;
            }
        }

        private void ServerName_OnChanged(object sender, EventArgs e)
        {
            if (_IsLoaded == false)
                return;

            Update();

            UpdateGroupProtectedList();
        }

        private void GroupProtected_OnChanged(object sender, EventArgs e)
        {
            // Reacts only when the sender's runtime type is exactly CheckEdit; any other sender is
            // ignored.
            if (sender.GetType() == typeof(CheckEdit))
            {
                bool check = ((CheckEdit) sender).Checked;

                if (check)
                {
                    UpdateGroupProtectedList();
                }
                else
                {
                    // Unchecking empties the combo without reading the server.
                    GroupProtectedEx.ComboBoxItems.Clear();
                }
            }
        }

        private bool IsServerValid()
        {
            // With no server selected, returns false without connecting or changing the note.
            if (string.IsNullOrEmpty(ServerName.SelectedText))
                return false;

            using (UserLockServer userLockServer = new UserLockServer(ServerNameIntern))
            {
                if (userLockServer.Connected == false)
                {
                    // An unreachable server replaces the note text and makes the check fail before
                    // maintenance is read.
                    memoEditNote.EditValue = Resources.ServerUnreachable;
                    return false;
                }

                bool maintenanceValid = userLockServer.IsMaintenanceSufficient(UserLockConfigBaseEx.RequiredMaintenanceForGroupFilter);

                memoEditNote.EditValue = Resources.MaintenanceExpired;

                return maintenanceValid;
            }
        }

        private void Update()
        {
        }

        private void UpdateGroupProtectedList()
        {
            UpdateGroupProtectedList(string.Empty);
        }

        private void UpdateGroupProtectedList(string groupProtectedSelected)
        {
            // With the option unchecked or no server selected, the current items are left as they
            // are.
            if ((GroupProtectedEx.Checked) && (string.IsNullOrEmpty(ServerName.SelectedText) == false))
            {
                // Both the combo and the index map are cleared before refilling so combo indexes
                // and map keys stay in step.
                GroupProtectedEx.ComboBoxItems.Clear();
                _GroupProtectedList.Clear();

                int groupProtectedSelectedIndex = 0;

                using (UserLockServer userLockServer = new UserLockServer(ServerNameIntern))
                {
                    foreach (UserLockLibrary.ProtectedAccount protectedAccount in userLockServer.ProtectedAccounts)
                    {
                        // Only protected accounts of type Group are listed; other account types
                        // are skipped.
                        if (protectedAccount.Type == ProtectedAccountType.Group)
                        {
                            int index = GroupProtectedEx.ComboBoxItems.Add(protectedAccount.DisplayAccountName);
                            _GroupProtectedList.Add(index, new string[] { protectedAccount.AccountName, protectedAccount.DisplayAccountName });

                            if ((string.IsNullOrEmpty(groupProtectedSelected) == false) && (protectedAccount.AccountName == groupProtectedSelected))
                            {
                                groupProtectedSelectedIndex = index;
                            }
                        }
                    }
                }
                // Defaults to index 0 when no account matches the requested name or the name is
                // empty.
                GroupProtectedEx.SelectedIndex = groupProtectedSelectedIndex;
            }
        }

        private void checkValueConfig1_Load(object sender, EventArgs e)
        {

        }

        private void simpleButtonBrowseOU_Click(object sender, EventArgs e)
        {
            OuBrowseForm ouBrowseForm = new OuBrowseForm();
            // The OU field changes only when the dialog closes with OK.
            if (ouBrowseForm.ShowDialog(this) == DialogResult.OK)
            {
                SelectedOU.TextValue = ouBrowseForm.SelectedOu;
            }
        }

        private void simpleButtonBrowseGroup_Click(object sender, EventArgs e)
        {
            // Queries groups through the selected server's internal name; an empty or null result
            // keeps the current value.
            string group = NativeLibrary.AdObjectPicker.SelectGroup(Handle, ServerNameIntern, true);
            if (string.IsNullOrEmpty(group) == false)
            {
                SelectedGroup.TextValue = group;
            }
        }    

        private void UpdateSection()
        {
            // The selected value is unboxed as int before the cast; the comparisons below name the
            // enum by its namespace because the field GroupFilterMode has the same name.
            GroupFilterMode modeSelected = (GroupFilterMode) (int) GroupFilterMode.SelectedValue;

            // ProtectedGroup
            bool enableProtectedGroup = modeSelected == DocumentConfigurations.GroupFilterMode.ProtectedGroup;
            tableLayoutPanelProtected.Visible = enableProtectedGroup;
            GroupProtectedEx.Grayed = enableProtectedGroup == false;
            ServerName.Grayed = enableProtectedGroup == false;

            // Group
            bool enableGroup = modeSelected == DocumentConfigurations.GroupFilterMode.Group;
            tableLayoutPanelGroup.Visible = enableGroup;
            SelectedGroup.Grayed = enableGroup == false;
            simpleButtonBrowseGroup.Enabled = enableGroup;

            // OU
            bool enableOu = (modeSelected == DocumentConfigurations.GroupFilterMode.OU) || (modeSelected == DocumentConfigurations.GroupFilterMode.ComputerOU);
            // The OU panel serves both the OU and ComputerOU modes.
            tableLayoutPanelOu.Visible = enableOu;
            SelectedOU.Grayed = enableOu == false;
            simpleButtonBrowseOU.Enabled = enableOu;
		}

        private void GroupFilterMode_OnChanged(object sender, EventArgs e)
        {
            // Ignores changes raised before LoadConfig has finished.
            if (_IsLoaded == false)
                return;

            UpdateSection();
        }
    }
}
