/*
 * Edits the group concurrent-session limits of one or more protected accounts, using five pairs of
 * a combo box and a masked text edit, one pair per session kind. The constructor fills the combo
 * boxes. LoadProperties then fills each text edit from a named account property and derives the
 * matching combo box index from it. ApplyProperties writes the pairs back under the same property
 * names. With more than one account selected, or on a backup server or read-only connection, the
 * editors are disabled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount
{
    public partial class GroupSection : PropertySection
    {
        /// <summary>
        /// True when more than one account was passed to LoadProperties; it decides whether the
        /// session panel is disabled and the information label is shown.
        /// </summary>
        private bool _MultiSelection;

        public GroupSection()
        {
            InitializeComponent();

            // Items are loaded once here, so that later SelectedIndex assignments in
            // LoadProperties point into filled lists.
            LoadComboBoxItems(comboBoxEditGroupAllowedWorkstationSessions);
            LoadComboBoxItems(comboBoxEditGroupAllowedTerminalSessions);
            LoadComboBoxItems(comboBoxEditGroupAllowedInteractiveSessions);
            LoadComboBoxItems(comboBoxEditGroupAllowedRASSessions);
            LoadComboBoxItems(comboBoxEditGroupAllowedIISSessions);
        }

        public override void LoadProperties(object propertyObject)
        {
            // The cast throws if the caller passes anything other than a List of ProtectedAccount;
            // ApplyProperties expects the same type.
            var protectedAccounts = (List<ObtaTia.UserLockLibrary.ProtectedAccount>)propertyObject;

            _MultiSelection = protectedAccounts.Count > 1;

            // InitComponent must fill the text edit before ChangeSelectedIndex reads it. Each
            // property name string must match the one used in ApplyProperties.
            InitComponent(protectedAccounts, textEditGroupAllowedWorkstationSessions, "NbConcurrentGroupWorkstations");
            comboBoxEditGroupAllowedWorkstationSessions.SelectedIndex = ChangeSelectedIndex(textEditGroupAllowedWorkstationSessions);
            InitComponent(protectedAccounts, textEditGroupAllowedTerminalSessions, "NbConcurrentGroupTerminals");
            comboBoxEditGroupAllowedTerminalSessions.SelectedIndex = ChangeSelectedIndex(textEditGroupAllowedTerminalSessions);
            InitComponent(protectedAccounts, textEditGroupAllowedInteractiveSessions, "NbConcurrentGroupLogins");
            comboBoxEditGroupAllowedInteractiveSessions.SelectedIndex = ChangeSelectedIndex(textEditGroupAllowedInteractiveSessions);
            InitComponent(protectedAccounts, textEditGroupAllowedRASSessions, "RasNbConcurrentGroup");
            comboBoxEditGroupAllowedRASSessions.SelectedIndex = ChangeSelectedIndex(textEditGroupAllowedRASSessions);
            InitComponent(protectedAccounts, textEditGroupAllowedIISSessions, "IisNbConcurrentGroup");
            comboBoxEditGroupAllowedIISSessions.SelectedIndex = ChangeSelectedIndex(textEditGroupAllowedIISSessions);

            // Vertical auto-size with the width pinned to the section makes the information text
            // wrap instead of widening the label.
            labelControlInformation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControlInformation.Width = Width;
            labelControlInformation.Text = Properties.Resources.MultiSelectionControls;
            if (_MultiSelection)
            {
                labelControlInformation.Visible = true;
            }

            panelNbSessionsGroup.Enabled = !_MultiSelection;

            // Rights and server mode are taken from the first account only, so an empty list
            // throws when this index is reached.
            UserLockServer userLockServer = protectedAccounts[0].UserLockServer;

            // Editing is turned off on a Backup server, or when the connection has
            // ProtectedAccountsRO but lacks ProtectedAccounts.
            if (userLockServer.ServerType == ServerMode.Backup ||
                (userLockServer.Connection.IsAllowed(UserLockRights.ProtectedAccountsRO) &&
                 !userLockServer.Connection.IsAllowed(UserLockRights.ProtectedAccounts)))
            {
                DisabledControls();
            }
        }

        public override void ApplyProperties(object propertyObject)
        {
            var protectedAccounts = (List<ObtaTia.UserLockLibrary.ProtectedAccount>)propertyObject;
            // Writes each pair back under the same property names that LoadProperties read.
            ApplyComponent(protectedAccounts, comboBoxEditGroupAllowedWorkstationSessions, textEditGroupAllowedWorkstationSessions, "NbConcurrentGroupWorkstations");
            ApplyComponent(protectedAccounts, comboBoxEditGroupAllowedTerminalSessions, textEditGroupAllowedTerminalSessions, "NbConcurrentGroupTerminals");
            ApplyComponent(protectedAccounts, comboBoxEditGroupAllowedInteractiveSessions, textEditGroupAllowedInteractiveSessions, "NbConcurrentGroupLogins");
            ApplyComponent(protectedAccounts, comboBoxEditGroupAllowedRASSessions, textEditGroupAllowedRASSessions, "RasNbConcurrentGroup");
            ApplyComponent(protectedAccounts, comboBoxEditGroupAllowedIISSessions, textEditGroupAllowedIISSessions, "IisNbConcurrentGroup");
        }

        /// <summary>
        /// The designer wires every combo box and text edit to these two overrides, which only
        /// forward to the base handlers.
        /// </summary>
        public override void comboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            base.comboBoxEdit_SelectedIndexChanged(sender, e);
        }

        public override void textEdit_OnChanged(object sender, EventArgs e)
        {
            base.textEdit_OnChanged(sender, e);
        }
    }
}
