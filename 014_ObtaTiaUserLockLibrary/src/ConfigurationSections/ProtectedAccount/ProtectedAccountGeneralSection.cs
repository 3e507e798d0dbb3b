/*
 * Lets a user view and edit session-limit and notification settings for one or more protected
 * accounts, passed in as a List<ProtectedAccount>. LoadProperties copies each account property
 * into its editor through base InitComponent calls keyed by property-name strings, and
 * ApplyProperties writes the values back with matching ApplyComponent calls, so the strings in
 * both methods must stay in step. LoadProperties must run first, because it stores the account
 * list that the advanced custom-limit dialog and ApplyProperties rely on. Editing controls are
 * disabled when more than one account is selected, when the server is a backup, or when the
 * connection has only read-only rights. Change handlers set IsModified, and LoadProperties clears
 * it at its end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.UserLockLibrary.Forms;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount
{
    public partial class ProtectedAccountGeneralSection : PropertySection
    {
        /// <summary>
        /// Notifications
        /// </summary>
        private Notifications _SameCredNotifs;

        /// <summary>
        /// Accounts captured by LoadProperties, or replaced by the advanced dialog on OK.
        /// ApplyProperties copies CustomSessionLimits from this list by index, so it must hold at
        /// least as many entries as the list passed to ApplyProperties.
        /// </summary>
        private List<UserLockLibrary.ProtectedAccount> _ProtectedAccountList;
        //Determine if is single selection or multi selection
        private bool _MultiSelection;

        /// <summary>
        /// Items for the four switch-style combos, in this order: index 0 is Disabled, 1 is Enabled
        /// and 2 is NotDefined. The checks for SelectedIndex == 1 elsewhere in this class depend on
        /// Enabled staying at index 1.
        /// </summary>
        public string[] ComboBoxText = new[]
        {Resources.Disabled, Resources.Enabled, Resources.NotDefined};

        /// <summary>
        /// Constructor
        /// </summary>
        public ProtectedAccountGeneralSection()
        {
            InitializeComponent();
            // The six session-count combos use the base default items. Only the four switch-style
            // combos below get ComboBoxText.
            LoadComboBoxItems(comboBoxEditAllowedIAP);
            LoadComboBoxItems(comboBoxEditAllowedWorkstationSessions);
            LoadComboBoxItems(comboBoxEditAllowedTerminalSessions);
            LoadComboBoxItems(comboBoxEditAllowedInteractiveSessions);
            LoadComboBoxItems(comboBoxEditAllowedRASSessions);
            LoadComboBoxItems(comboBoxEditAllowedIISSessions);
            LoadComboBoxItems(comboBoxEditAllowLogoffPrevious, ComboBoxText);
            LoadComboBoxItems(comboBoxEditOnlyOneActiveSession, ComboBoxText);
            LoadComboBoxItems(comboBoxEditWelcomeMessage, ComboBoxText);
            LoadComboBoxItems(comboBoxEditEnabledSameCredNotifs, ComboBoxText);
            groupControlAdvanced.Text = Resources.AdvancedCustomSessionLimits;
            eventSessionControlSameCredNotifs.Size = new System.Drawing.Size(eventSessionControlSameCredNotifs.Width + 1,
                eventSessionControlSameCredNotifs.Height);
        }

        /// <summary>
        /// Load the windows with the account.<br/>
        /// If there is one account only, the account name is the account short name.<br/>
        /// If there multiple accounts, the account name is : 'First account short name'; ['Second account short name'; ...]
        /// </summary>
        /// <param name="propertyObject"></param>
        /// <seealso cref="FrmProtectedAccounts"/>
        /// <seealso cref="FrmProtectedAccounts"/>
        public override void LoadProperties(object propertyObject)
        {
            // The list is read at index 0 further down, so at least one account is expected.
            IList protectedAccounts = GetProtectedAccountIList(propertyObject);
            //Determine if is single selection or multi selection
            _MultiSelection = ((List<UserLockLibrary.ProtectedAccount>)propertyObject).Count > 1;

            // For a single account, this fills the read-only name box. For several accounts, the
            // text is replaced just below.
            InitComponent(protectedAccounts, textEditAccountName, "AccountName");
            if (_MultiSelection)
            {
                string test = "";
                foreach (UserLockLibrary.ProtectedAccount protectedAccount in (List<UserLockLibrary.ProtectedAccount>)propertyObject)
                {
                    // The separator is added only once test is non-blank. For accounts "a", "b"
                    // and "c", the text grows as "a", then "a; b", then "a; b; c".
                    test = string.Format("{0}{1}{2}", test, string.IsNullOrWhiteSpace(test) ? "" : "; ", protectedAccount.AccountName);
                }
                textEditAccountName.Text = test;
            }

            InitComponent(protectedAccounts, textEditAllowedIAP, "NbConcurrentInitialAccessPoints");
            // The combo is set after its text box has been filled, because ChangeSelectedIndex
            // takes the text box as its input. The same order is repeated for each of the other
            // count rows.
            comboBoxEditAllowedIAP.SelectedIndex = ChangeSelectedIndex(textEditAllowedIAP);
            pictureEditAllowedClientSessions.ToolTip = Resources.ProtectedAccountsAllowedClientSessionsHelp;
            // Gives keyboard focus to the first limit combo when the section loads.
            comboBoxEditAllowedIAP.Select();

            InitComponent(protectedAccounts, textEditAllowedWorkstationSessions, "NbConcurrentWorkstations");
            comboBoxEditAllowedWorkstationSessions.SelectedIndex = ChangeSelectedIndex(textEditAllowedWorkstationSessions);
            pictureEditAllowedWorkstationSessions.ToolTip = Resources.ProtectedAccountsAllowedWorkstationSessionsHelp;

            InitComponent(protectedAccounts, textEditAllowedTerminalSessions, "NbConcurrentTerminals");
            comboBoxEditAllowedTerminalSessions.SelectedIndex = ChangeSelectedIndex(textEditAllowedTerminalSessions);
            pictureEditAllowedTerminalSessions.ToolTip = Resources.ProtectedAccountsAllowedTerminalSessionsHelp;

            InitComponent(protectedAccounts, textEditAllowedInteractiveSessions, "NbConcurrentLogins");
            comboBoxEditAllowedInteractiveSessions.SelectedIndex = ChangeSelectedIndex(textEditAllowedInteractiveSessions);
            pictureEditAllowedInteractiveSessions.ToolTip = Resources.ProtectedAccountsAllowedInteractiveSessionsHelp;

            InitComponent(protectedAccounts, textEditAllowedRASSessions, "RasNbConcurrent");
            comboBoxEditAllowedRASSessions.SelectedIndex = ChangeSelectedIndex(textEditAllowedRASSessions);
            pictureEditAllowedRASSessions.ToolTip = Resources.ProtectedAccountsAllowedRASSessionsHelp;

            InitComponent(protectedAccounts, textEditAllowedIISSessions, "IisNbConcurrentMax");
            comboBoxEditAllowedIISSessions.SelectedIndex = ChangeSelectedIndex(textEditAllowedIISSessions);
            pictureEditAllowedIISSessions.ToolTip = Resources.ProtectedAccountsAllowedIISSessionsHelp;

            InitComponent(protectedAccounts, comboBoxEditAllowLogoffPrevious, "AllowClosePreviousNew");
            InitComponent(protectedAccounts, comboBoxEditOnlyOneActiveSession, "OnlyOneActiveSession");
            InitComponent(protectedAccounts, comboBoxEditWelcomeMessage, "DisplayWelcomeMessageNew");
            InitComponent(protectedAccounts, comboBoxEditEnabledSameCredNotifs, "EnabledSameCredNotifs");
            // Only the first account's notifications are shown, even when several accounts are
            // selected. In that case, UpdateButtons disables the control.
            eventSessionControlSameCredNotifs.SetNotifications((((List<UserLockLibrary.ProtectedAccount>)propertyObject)[0].SameCredNotifs));

            _ProtectedAccountList = (List<UserLockLibrary.ProtectedAccount>) propertyObject;
            // The label count reflects only the first account's custom limits.
            NumberOfLimit = _ProtectedAccountList[0].CustomSessionLimits.Count;

            // Runs after every combo has been filled, because it reads the notification combo's
            // SelectedIndex to decide whether the notification control is enabled.
            UpdateButtons();
            // A backup server, or a connection that has ProtectedAccountsRO but lacks
            // ProtectedAccounts, makes the section read-only. Full rights always win over
            // read-only rights.
            if (_ProtectedAccountList[0].UserLockServer.ServerType == ServerMode.Backup ||
                (_ProtectedAccountList[0].UserLockServer.Connection.IsAllowed(UserLockRights.ProtectedAccountsRO) &&
                !_ProtectedAccountList[0].UserLockServer.Connection.IsAllowed(UserLockRights.ProtectedAccounts)))
            {
                DisabledControls();
            }
            // Filling the editors above fires their change handlers, which set IsModified.
            // Clearing it last means a freshly loaded section does not count as edited.
            IsModified = false;
        }

        public override void ApplyProperties(object propertyObject)
        {
            IList protectedAccount = GetProtectedAccountIList(propertyObject);

            // Each count setting is written from both its combo and its text box, under the same
            // property name that LoadProperties read.
            ApplyComponent(protectedAccount, comboBoxEditAllowedIAP, textEditAllowedIAP, "NbConcurrentInitialAccessPoints");
            ApplyComponent(protectedAccount, comboBoxEditAllowedWorkstationSessions, textEditAllowedWorkstationSessions, "NbConcurrentWorkstations");
            ApplyComponent(protectedAccount, comboBoxEditAllowedTerminalSessions, textEditAllowedTerminalSessions, "NbConcurrentTerminals");
            ApplyComponent(protectedAccount, comboBoxEditAllowedInteractiveSessions, textEditAllowedInteractiveSessions, "NbConcurrentLogins");
            ApplyComponent(protectedAccount, comboBoxEditAllowedRASSessions, textEditAllowedRASSessions, "RasNbConcurrent");
            ApplyComponent(protectedAccount, comboBoxEditAllowedIISSessions, textEditAllowedIISSessions, "IisNbConcurrentMax");

            ApplyComponent(protectedAccount, comboBoxEditAllowLogoffPrevious, "AllowClosePreviousNew");
            ApplyComponent(protectedAccount, comboBoxEditOnlyOneActiveSession, "OnlyOneActiveSession");
            ApplyComponent(protectedAccount, comboBoxEditWelcomeMessage, "DisplayWelcomeMessageNew");

            ApplyComponent(protectedAccount, comboBoxEditEnabledSameCredNotifs, "EnabledSameCredNotifs");
            // Notifications are written back only when the combo shows Enabled. When the control
            // holds an empty list, it is first reloaded from the first account, so the account
            // keeps its current notifications instead of receiving an empty list. Only the first
            // account is updated.
            if (comboBoxEditEnabledSameCredNotifs.SelectedIndex == 1)
            {
                if (eventSessionControlSameCredNotifs.GetNotifications().Count == 0)
                {
                    eventSessionControlSameCredNotifs.SetNotifications((((List<UserLockLibrary.ProtectedAccount>)propertyObject)[0]
                        .SameCredNotifs));
                }
                ((List<UserLockLibrary.ProtectedAccount>)propertyObject)[0].SameCredNotifs =
                    eventSessionControlSameCredNotifs.GetNotifications();
            }

            // Copies the custom limits edited through the advanced dialog onto the caller's
            // accounts, matching them by position.
            for (int i = 0; i < ((List<UserLockLibrary.ProtectedAccount>) propertyObject).Count; i++)
            {
                ((List<UserLockLibrary.ProtectedAccount>) propertyObject)[i].CustomSessionLimits =
                    _ProtectedAccountList[i].CustomSessionLimits;
            }
        }

        /// <summary>
        /// Retrieve the protected account IList
        /// </summary>
        /// <param name="propertyObject"></param>
        /// <returns></returns>
        private IList GetProtectedAccountIList(object propertyObject)
        {
            // Throws InvalidCastException if the object is not a List<ProtectedAccount>.
            List<UserLockLibrary.ProtectedAccount> protectedAccounts = (List<UserLockLibrary.ProtectedAccount>)propertyObject;
            // lets convert the generics to array list so we can pass it on into the ApplyComponent method.
            IList protectedAccountArrayList = new ArrayList();
            foreach (UserLockLibrary.ProtectedAccount protectedAccount in protectedAccounts)
                protectedAccountArrayList.Add(protectedAccount);

            // Returns a new ArrayList holding the same account references, in the same order, for
            // the base InitComponent and ApplyComponent helpers.
            return protectedAccountArrayList;
        }

        /// <summary>
        /// On modification: check the comboBoxEditEnabledSameCredNotifs and initialize the notifications.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChanged(object sender, EventArgs e)
        {
            // Handles the four switch-style combos. Any change marks the section modified, and the
            // same-credential combo also controls the notification editor.
            if (sender is ComboBoxEdit)
            {
                if ((ComboBoxEdit)sender == comboBoxEditEnabledSameCredNotifs)
                {
                    // The notification editor is enabled only while the combo shows Enabled (index
                    // 1).
                    eventSessionControlSameCredNotifs.Enabled = comboBoxEditEnabledSameCredNotifs.SelectedIndex == 1;
                    if (
                        eventSessionControlSameCredNotifs.Enabled && eventSessionControlSameCredNotifs.CredNotifsInitialized
                        && eventSessionControlSameCredNotifs.GetNotifications().Count == 0
                        )
                    {
                        // When the editor is being enabled and is initialized but holds no
                        // notifications, it is seeded with a new Notifications object after
                        // Reset(), so the user starts from that reset state.
                        Notifications notifications = new Notifications();
                        notifications.Reset();
                        eventSessionControlSameCredNotifs.SetNotifications(notifications);
                    }
                }
            }
            IsModified = true;
        }

        /// <summary>
        /// On combobox edit changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void comboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // set if IsModified
            base.comboBoxEdit_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// On text edit changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void textEdit_OnChanged(object sender, EventArgs e)
        {
            // set if IsModified
            base.textEdit_OnChanged(sender, e);
        }

        /// <summary>
        /// Sets the enabled state of every editing group from _MultiSelection, and must therefore
        /// run after _MultiSelection has been set.
        /// </summary>
        private void UpdateButtons()
        {
            labelControlInformation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            // Vertical autosize with a fixed width makes the text wrap to the section's width and
            // grow in height.
            labelControlInformation.Width = Width;
            labelControlInformation.Text = Properties.Resources.MultiSelectionControls;
            if (_MultiSelection)
            {
                // The label is shown here only for multi-selection. Nothing in this method hides
                // it.
                labelControlInformation.Visible = true;
            }
            panelNbClientsGroup.Enabled = !_MultiSelection;
            panelNbSessionsGroup.Enabled = !_MultiSelection;
            panelAdvanced.Enabled = !_MultiSelection;
            comboBoxEditAllowLogoffPrevious.Enabled = !_MultiSelection;
            comboBoxEditOnlyOneActiveSession.Enabled = !_MultiSelection;
            comboBoxEditWelcomeMessage.Enabled = !_MultiSelection;
            comboBoxEditEnabledSameCredNotifs.Enabled = !_MultiSelection;
            // The notification editor needs both a single selection and the Enabled choice (index
            // 1) in its combo.
            eventSessionControlSameCredNotifs.Enabled = !_MultiSelection &&
                                                        comboBoxEditEnabledSameCredNotifs.SelectedIndex == 1;
        }

        /// <summary>
        /// Display dialog to select which custom connection event to subscribe
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCustom_Click(object sender, EventArgs e)
        {
            // Opens the dialog on the current _SameCredNotifs. On OK, the edited notifications
            // replace that field and the section is marked modified. On cancel, nothing changes.
            CustomConnectionEventsForm frm = new CustomConnectionEventsForm(_SameCredNotifs);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                _SameCredNotifs = frm.CredentialNotifications;
                IsModified = true;
            }
        }

        /// <summary>
        /// Display dialog to add custom session limit or modify existing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonAdvanced_Click(object sender, EventArgs e)
        {
            // The dialog receives _ProtectedAccountList. On OK, its returned list replaces the
            // stored one, and ApplyProperties later copies the new limits onto the caller's
            // accounts.
            AdvancedCustomSessionLimitForm frm = new AdvancedCustomSessionLimitForm(_ProtectedAccountList);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                _ProtectedAccountList = frm.ProtectedAccountList;
                // Refreshes the label so it shows the first account's new limit count.
                NumberOfLimit = _ProtectedAccountList[0].CustomSessionLimits.Count;
                IsModified = true;
            }
        }

        private int NumberOfLimit
        {
            // The label allows HTML strings, so the count appears in bold. For example, a value of
            // 3 shows the resource text, two spaces, and then "<b>3</b>".
            set { labelControlAdvanced.Text = string.Format("{0}  <b>{1}</b>", Resources.NumberOfCustomLimitDefined, value); }
        }

        private void eventSessionControlSameCredNotifs_OnChanged(object sender, EventArgs e)
        {
            // Any edit inside the notification control marks the section modified, so the host
            // knows it has unsaved changes.
            IsModified = true;
        }
    }
}
