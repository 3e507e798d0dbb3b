/*
 * Provides a drop-down editor for choosing which session events raise notifications, turning
 * CheckEdit boxes into a Notifications set of EventSessionChange values and back. Each box is tied
 * to an enum member by the part of its Name after the first underscore. SetNotifications must run
 * before GetNotifications or any box handler, because it fills _CheckEditList, stores the first
 * set as the baseline that Cancel restores, and attaches the group-box handlers. Group boxes on
 * the popup stand for hidden TableLayoutPanels named in their Tag. OK makes the current selection
 * the new baseline.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ObtaTia.DocumentLibrary;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.Controls
{
    public class EventSessionControl : DevExpress.XtraEditors.XtraUserControl
    {
        // Global
        bool _Initialize;

        // Properties
        Notifications _CredentialNotificationsOld;
        /// <summary>
        /// return true if have initialize notification on controls
        /// </summary>
        public bool CredNotifsInitialized { get { return (_CredentialNotificationsOld == null) ? false : true; } }

        // Fields
        private List<Control> _CheckEditList;

        /// <summary>
        /// Constructor for EventSessionControl
        /// </summary>
        public EventSessionControl()
        {
            InitializeComponent();
            // Shrinks the control to the drop-down editor's size (543x20 in the designer) instead
            // of the designer's 544x344, so only the editor takes space and the event boxes appear
            // in its popup.
            this.Size = this.popupContainerEditSelect.Size;

            // Runs after InitializeComponent, since it overwrites the designer captions.
            this.TranslateCheckEditText();
        }

        #region Private Methods

        private void TranslateCheckEditText()
        {
            // The list is assumed to hold only CheckEdit controls, because the lambda below casts
            // each element without a type check.
            List<Control> _checkList = this.GetAllControls(typeof(DevExpress.XtraEditors.CheckEdit));

            foreach (EventSessionChange name in Enum.GetValues(typeof(EventSessionChange)))
            {
                DevExpress.XtraEditors.CheckEdit checkEdit = (DevExpress.XtraEditors.CheckEdit)_checkList.Find(ctrl =>
                {
                    // IndexOf returns -1 when a name has no underscore, so the +1 yields 0 and the
                    // whole name is compared; "checkEdit_OnRasLogon" yields "OnRasLogon".
                    string sname = ((DevExpress.XtraEditors.CheckEdit)ctrl).Name.Substring(((DevExpress.XtraEditors.CheckEdit)ctrl).Name.IndexOf('_') + 1);
                    return sname.Equals(name.ToString());
                });
                if (checkEdit != null)
                { // control exists
                    checkEdit.Text = EnumTranlater.Translate(name);
                }
            }

            // These assignments come after the enum loop, so the group boxes and section labels
            // take resource captions even if an enum name matched them.
            this.checkEdit_InteractiveAllLogonLockDisconnect.Text = Resources.Event_InteractiveLock;
            this.checkEdit_InteractiveAllLogonUnlockReconnect.Text = Resources.Event_InteractiveUnlock;
            this.checkEdit_InteractiveAllLogonDeniedWindows.Text = Resources.Event_LogonDeniedWindows;
            this.checkEdit_RasAllLogonDeniedWindows.Text = Resources.Event_LogonDeniedWindows;
            this.checkEdit_IisAllLogonDeniedWindows.Text = Resources.Event_LogonDeniedWindows;
            this.labelControlInteractiveSessions.Text = Resources.InteractiveSessions;
            this.labelControlRasSessions.Text = Resources.RasSessions;
            this.labelControlIisSessions.Text = Resources.IisSessions;
        }

        /// <summary>
        /// Get notifications from controls
        /// </summary>
        /// <returns>notifications</returns>
        public Notifications GetNotifications()
        {
            Notifications notifications = new Notifications();
            // _CheckEditList is filled only by SetNotifications; before that call it is null and
            // this loop fails.
            foreach (DevExpress.XtraEditors.CheckEdit chkBox in _CheckEditList)
            {
                if (chkBox.Checked)
                {
                    string nameEnum = chkBox.Name.Substring(chkBox.Name.IndexOf('_') + 1);
                    EventSessionChange evCh;
                    // Checked boxes whose name suffix is not an enum name are left out, so only
                    // matching boxes reach the result.
                    if (Enum.TryParse<EventSessionChange>(nameEnum, out evCh))
                    {
                        notifications.Add(Convert.ToUInt32(evCh));
                    }
                    // else skip this event_e
                }
            }

            return notifications;
        }

        /// <summary>
        /// Sets notifications on controls
        /// </summary>
        /// <param name="notifications">notifications</param>
        public void SetNotifications(Notifications notifications)
        {
            // While set, checkEdit_CheckedChanged ignores changes, so loading a set is not undone
            // by the at-least-one-checked rule.
            _Initialize = true;

            // Only the first set passed in becomes the Cancel baseline; later calls, including the
            // one from Cancel, leave it unchanged.
            if (_CredentialNotificationsOld == null)
            {
                _CredentialNotificationsOld = notifications;
            }

            // Rebuilt on every call; the filter in SetPopupContainerEdit_EditValue shows that the
            // list includes the boxes inside the table panels.
            this._CheckEditList = this.popupContainerControlEvent.GetAllControls(typeof(DevExpress.XtraEditors.CheckEdit));
            foreach (int eventCh in Enum.GetValues(typeof(EventSessionChange)))
            {
                // Boxes are only ever checked here, never unchecked, so a box left checked from
                // earlier stays checked; Cancel clears all boxes before calling this for that
                // reason.
                if (notifications.Contains((uint)eventCh))
                {
                    string nameEnum = Enum.GetName(typeof(EventSessionChange), eventCh);
                    DevExpress.XtraEditors.CheckEdit checkBox = (DevExpress.XtraEditors.CheckEdit)_CheckEditList.Find(ctrl =>
                    {
                        string name = ((DevExpress.XtraEditors.CheckEdit)ctrl).Name.Substring(((DevExpress.XtraEditors.CheckEdit)ctrl).Name.IndexOf('_') + 1);
                        return name.Equals(nameEnum);
                    });
                    if (checkBox != null)
                    { // control exists
                        checkBox.Checked = true;
                    }
                }
            }
            // Runs after the individual boxes are set, so each group box reflects its panel's
            // final state.
            LogonDeniedWindowsSimplified(this.tableLayoutPanel_InteractiveAllLogonLockDisconnect, this.checkEdit_InteractiveAllLogonLockDisconnect);
            LogonDeniedWindowsSimplified(this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect, this.checkEdit_InteractiveAllLogonUnlockReconnect);
            LogonDeniedWindowsSimplified(this.tableLayoutPanel_InteractiveAllLogonDeniedWindows, this.checkEdit_InteractiveAllLogonDeniedWindows);

            LogonDeniedWindowsSimplified(this.tableLayoutPanel_RasAllLogonDeniedWindows, this.checkEdit_RasAllLogonDeniedWindows);

            LogonDeniedWindowsSimplified(this.tableLayoutPanel_IisAllLogonDeniedWindows, this.checkEdit_IisAllLogonDeniedWindows);

            _Initialize = false;
            this.SetPopupContainerEdit_EditValue();
        }

        private void SetPopupContainerEdit_EditValue()
        {
            // Counts only boxes not placed in a TableLayoutPanel, so the group box stands for its
            // hidden panel. With the 14 boxes placed directly on the popup, 3 checked gives "3 "
            // plus Resources.Events.
            int checkEditCountSelected = this._CheckEditList.Where(ctrl => ((DevExpress.XtraEditors.CheckEdit)ctrl).Checked &&
                ((DevExpress.XtraEditors.CheckEdit)ctrl).Parent.GetType() != typeof(TableLayoutPanel)).Count();

            int checkEditCount = this._CheckEditList.Where(ctrl => ((DevExpress.XtraEditors.CheckEdit)ctrl).Parent.GetType() != typeof(TableLayoutPanel)).Count();

            // Zero checked gives Resources.NoEvent and all checked gives Resources.AllEvents. Only
            // a partial count shows a number.
            if (checkEditCountSelected == 0)
            {
                this.popupContainerEditSelect.EditValue = Resources.NoEvent;
            }
            else if (checkEditCountSelected == checkEditCount)
            {
                this.popupContainerEditSelect.EditValue = Resources.AllEvents;
            }
            else
            {
                this.popupContainerEditSelect.EditValue = string.Format("{0} {1}", checkEditCountSelected, Resources.Events);
            }
        }

        /// <summary>
        /// It's for set simplified checkbox LogonDeniedWindows
        /// </summary>
        /// <param name="tableLayoutPanel">container for LogonDeniedWindowsXXX</param>
        /// <param name="checkEditAll">check all in tableLayoutPanel</param>
        private void LogonDeniedWindowsSimplified(TableLayoutPanel tableLayoutPanel, DevExpress.XtraEditors.CheckEdit checkEditAll)
        {
            // Detaches the group handler so that setting CheckState below does not push the state
            // back onto every box in the panel. The += at the end also starts with -= so the
            // handler is never attached twice.
            checkEditAll.CheckStateChanged -= checkEditAll_CheckStateChanged;

            List<Control> ctrlsLogonDeniedWindows = tableLayoutPanel.GetAllControls(typeof(DevExpress.XtraEditors.CheckEdit));
            int checkCount = 0, unCheckCount = 0;
            foreach (DevExpress.XtraEditors.CheckEdit chkBox in ctrlsLogonDeniedWindows)
            {
                if (chkBox.Checked) checkCount++;
                else unCheckCount++;
            }

            // With 2 of 4 panel boxes checked, neither count is zero, so the group shows
            // Indeterminate. An empty panel has checkCount 0 and shows Unchecked.
            if (checkCount == 0)
            {
                checkEditAll.CheckState = CheckState.Unchecked;
            }
            else if (unCheckCount == 0)
            {
                checkEditAll.CheckState = CheckState.Checked;
            }
            else
            {
                // AllowGrayed is enabled only long enough to show the mixed state. Turning it off
                // again makes user clicks toggle only between checked and unchecked.
                checkEditAll.Properties.AllowGrayed = true;
                checkEditAll.CheckState = CheckState.Indeterminate;
                checkEditAll.Properties.AllowGrayed = false;
            }

            checkEditAll.CheckStateChanged += checkEditAll_CheckStateChanged;
        }
        #endregion

        #region Events

        private void checkEdit_CheckedChanged(object sender, EventArgs e)
        {
            // This handler is attached only to the boxes placed directly on the popup. Boxes
            // inside the hidden panels report Visible false, so they do not count toward the rule
            // below.
            if (_Initialize) return; // if it is initial set, skip change event

            // Re-checking the sender raises this handler again, but one visible box is then
            // checked, so it stops there.
            DevExpress.XtraEditors.CheckEdit checkEdit = sender as DevExpress.XtraEditors.CheckEdit;
            // Check, that minimaly one event is checked, if no checked then unchecked event will be checked
            if (_CheckEditList.Where(ctrl => ((DevExpress.XtraEditors.CheckEdit)ctrl).Checked && ((DevExpress.XtraEditors.CheckEdit)ctrl).Visible).Count() == 0)
                checkEdit.Checked = true;
        }

        private void checkEditAll_CheckStateChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.CheckEdit checkEditAll = sender as DevExpress.XtraEditors.CheckEdit;

            // The Tag holds the name of the sibling panel. Find searches only the direct children
            // of the parent, without recursing, and [0] throws if no control has that name.
            TableLayoutPanel tableLayoutPanel = checkEditAll.Parent.Controls.Find(checkEditAll.Tag.ToString(), false)[0] as TableLayoutPanel;
            List<Control> ctrlsLogonDeniedWindows = tableLayoutPanel.GetAllControls(typeof(DevExpress.XtraEditors.CheckEdit));
            foreach (DevExpress.XtraEditors.CheckEdit chkBox in ctrlsLogonDeniedWindows)
            {
                // Each assignment raises that box's CheckedChanged, so OnChanged subscribers
                // receive one call per box in the panel.
                chkBox.Checked = checkEditAll.Checked;
            }
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            // set the control to default values (all controls is unchecked)
            this._Initialize = true;
            // Clearing under _Initialize keeps the at-least-one rule from re-checking boxes
            // midway, so SetNotifications then rebuilds from an empty state.
            foreach( DevExpress.XtraEditors.CheckEdit chkEdit in this._CheckEditList){
                chkEdit.Checked = false;
            }
            this._Initialize = false;
            // sets the controls to the selected values
            this.SetNotifications(this._CredentialNotificationsOld);

            this.SetPopupContainerEdit_EditValue();

            // Close PopupEdit
            (((Control)sender).Parent as DevExpress.XtraEditors.PopupContainerControl).OwnerEdit.CancelPopup();
        }

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            // Stores the confirmed selection as the new baseline, so a later Cancel returns to it
            // rather than to the first loaded set.
            this._CredentialNotificationsOld = this.GetNotifications();

            this.SetPopupContainerEdit_EditValue();

            // Close PopupEdit
            (((Control)sender).Parent as DevExpress.XtraEditors.PopupContainerControl).OwnerEdit.ClosePopup();
        }

        /// <summary>
        /// OnChanged event of control
        /// </summary>
        public event EventHandler OnChanged
        {
            // Subscribes the handler to every CheckEdit inside the popup at the time of the call.
            // The sender is therefore the box that changed, not this control, and a group-box
            // click fires it once per affected box.
            add
            {
                List<Control> ctrls = this.popupContainerControlEvent.GetAllControls(typeof(DevExpress.XtraEditors.CheckEdit));
                foreach (DevExpress.XtraEditors.CheckEdit chkBox in ctrls)
                {
                    chkBox.CheckedChanged += value;
                }
            }
            // Must receive the same delegate as add, and it reaches the same boxes because the
            // popup's boxes are looked up again.
            remove
            {
                List<Control> ctrls = this.popupContainerControlEvent.GetAllControls(typeof(DevExpress.XtraEditors.CheckEdit));
                foreach (DevExpress.XtraEditors.CheckEdit chkBox in ctrls)
                {
                    chkBox.CheckedChanged -= value;
                }
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null in InitializeComponent, so only base disposal runs unless
            // something assigns it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the popup. The panels start hidden and hold the per-reason boxes. Each group
        /// box's Tag names its panel, and only the boxes placed directly on the popup get
        /// checkEdit_CheckedChanged. Tag values must match panel Name values exactly for
        /// checkEditAll_CheckStateChanged to work.
        /// </summary>
        private void InitializeComponent()
        {
            this.popupContainerControlEvent = new DevExpress.XtraEditors.PopupContainerControl();
            this.tableLayoutPanel_RasAllLogonDeniedWindows = new System.Windows.Forms.TableLayoutPanel();
            this.checkEdit_OnRasLogonDeniedWindowsPassword = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnRasLogonDeniedWindowsRestriction = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnRasLogonDeniedWindowsLockedOut = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnRasLogonDeniedWindowsTimeRestriction = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel_IisAllLogonDeniedWindows = new System.Windows.Forms.TableLayoutPanel();
            this.checkEdit_OnIisLogonDeniedWindowsPassword = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnIisLogonDeniedWindowsRestriction = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnIisLogonDeniedWindowsLockedOut = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnIisLogonDeniedWindowsTimeRestriction = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_IisAllLogonDeniedWindows = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_RasAllLogonDeniedWindows = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnIisLogonDeniedUserLock = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnRasLogonDeniedUserLock = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnIisLogoff = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnRasLogoff = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnIisLogon = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnRasLogon = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlIisSessions = new DevExpress.XtraEditors.LabelControl();
            this.labelControlRasSessions = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect = new System.Windows.Forms.TableLayoutPanel();
            this.checkEdit_OnInteractiveReconnection = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnInteractiveUnlock = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel_InteractiveAllLogonLockDisconnect = new System.Windows.Forms.TableLayoutPanel();
            this.checkEdit_OnInteractiveLock = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnInteractiveDisconnection = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.checkEdit_InteractiveAllLogonUnlockReconnect = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_InteractiveAllLogonLockDisconnect = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_InteractiveAllLogonDeniedWindows = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlInteractiveSessions = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit_OnInteractiveLogonDeniedUserLock = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnInteractiveLogoff = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnInteractiveLogon = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows = new System.Windows.Forms.TableLayoutPanel();
            this.checkEdit_OnTerminalLogonDeniedWindowsTimeRestriction = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnTerminalLogonDeniedWindowsLockedOut = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnTerminalLogonDeniedWindowsRestriction = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnInteractiveLogonDeniedWindowsPassword = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnInteractiveLogonDeniedWindowsRestriction = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnInteractiveLogonDeniedWindowsLockedOut = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnTerminalLogonDeniedWindowsPassword = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_OnInteractiveLogonDeniedWindowsTimeRestriction = new DevExpress.XtraEditors.CheckEdit();
            this.popupContainerEditSelect = new DevExpress.XtraEditors.PopupContainerEdit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControlEvent)).BeginInit();
            this.popupContainerControlEvent.SuspendLayout();
            this.tableLayoutPanel_RasAllLogonDeniedWindows.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogonDeniedWindowsPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogonDeniedWindowsRestriction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogonDeniedWindowsLockedOut.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogonDeniedWindowsTimeRestriction.Properties)).BeginInit();
            this.tableLayoutPanel_IisAllLogonDeniedWindows.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogonDeniedWindowsPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogonDeniedWindowsRestriction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogonDeniedWindowsLockedOut.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogonDeniedWindowsTimeRestriction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_IisAllLogonDeniedWindows.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_RasAllLogonDeniedWindows.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogonDeniedUserLock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogonDeniedUserLock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogoff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogoff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogon.Properties)).BeginInit();
            this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveReconnection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveUnlock.Properties)).BeginInit();
            this.tableLayoutPanel_InteractiveAllLogonLockDisconnect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveDisconnection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_InteractiveAllLogonUnlockReconnect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_InteractiveAllLogonLockDisconnect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_InteractiveAllLogonDeniedWindows.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogonDeniedUserLock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogoff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogon.Properties)).BeginInit();
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnTerminalLogonDeniedWindowsTimeRestriction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnTerminalLogonDeniedWindowsLockedOut.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnTerminalLogonDeniedWindowsRestriction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogonDeniedWindowsPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogonDeniedWindowsRestriction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogonDeniedWindowsLockedOut.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnTerminalLogonDeniedWindowsPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogonDeniedWindowsTimeRestriction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditSelect.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // popupContainerControlEvent
            // 
            this.popupContainerControlEvent.Appearance.BackColor = System.Drawing.Color.White;
            this.popupContainerControlEvent.Appearance.Options.UseBackColor = true;
            this.popupContainerControlEvent.Controls.Add(this.tableLayoutPanel_RasAllLogonDeniedWindows);
            this.popupContainerControlEvent.Controls.Add(this.tableLayoutPanel_IisAllLogonDeniedWindows);
            this.popupContainerControlEvent.Controls.Add(this.checkEdit_IisAllLogonDeniedWindows);
            this.popupContainerControlEvent.Controls.Add(this.checkEdit_RasAllLogonDeniedWindows);
            this.popupContainerControlEvent.Controls.Add(this.checkEdit_OnIisLogonDeniedUserLock);
            this.popupContainerControlEvent.Controls.Add(this.checkEdit_OnRasLogonDeniedUserLock);
            this.popupContainerControlEvent.Controls.Add(this.checkEdit_OnIisLogoff);
            this.popupContainerControlEvent.Controls.Add(this.checkEdit_OnRasLogoff);
            this.popupContainerControlEvent.Controls.Add(this.checkEdit_OnIisLogon);
            this.popupContainerControlEvent.Controls.Add(this.checkEdit_OnRasLogon);
            this.popupContainerControlEvent.Controls.Add(this.labelControlIisSessions);
            this.popupContainerControlEvent.Controls.Add(this.labelControlRasSessions);
            this.popupContainerControlEvent.Controls.Add(this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect);
            this.popupContainerControlEvent.Controls.Add(this.tableLayoutPanel_InteractiveAllLogonLockDisconnect);
            this.popupContainerControlEvent.Controls.Add(this.simpleButtonCancel);
            this.popupContainerControlEvent.Controls.Add(this.simpleButtonOK);
            this.popupContainerControlEvent.Controls.Add(this.checkEdit_InteractiveAllLogonUnlockReconnect);
            this.popupContainerControlEvent.Controls.Add(this.checkEdit_InteractiveAllLogonLockDisconnect);
            this.popupContainerControlEvent.Controls.Add(this.checkEdit_InteractiveAllLogonDeniedWindows);
            this.popupContainerControlEvent.Controls.Add(this.labelControlInteractiveSessions);
            this.popupContainerControlEvent.Controls.Add(this.checkEdit_OnInteractiveLogonDeniedUserLock);
            this.popupContainerControlEvent.Controls.Add(this.checkEdit_OnInteractiveLogoff);
            this.popupContainerControlEvent.Controls.Add(this.checkEdit_OnInteractiveLogon);
            this.popupContainerControlEvent.Controls.Add(this.tableLayoutPanel_InteractiveAllLogonDeniedWindows);
            this.popupContainerControlEvent.Location = new System.Drawing.Point(0, 29);
            this.popupContainerControlEvent.Name = "popupContainerControlEvent";
            this.popupContainerControlEvent.Size = new System.Drawing.Size(541, 303);
            this.popupContainerControlEvent.TabIndex = 1;
            // 
            // tableLayoutPanel_RasAllLogonDeniedWindows
            // 
            this.tableLayoutPanel_RasAllLogonDeniedWindows.ColumnCount = 1;
            this.tableLayoutPanel_RasAllLogonDeniedWindows.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_RasAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnRasLogonDeniedWindowsPassword, 0, 0);
            this.tableLayoutPanel_RasAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnRasLogonDeniedWindowsRestriction, 0, 1);
            this.tableLayoutPanel_RasAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnRasLogonDeniedWindowsLockedOut, 0, 2);
            this.tableLayoutPanel_RasAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnRasLogonDeniedWindowsTimeRestriction, 0, 3);
            this.tableLayoutPanel_RasAllLogonDeniedWindows.Location = new System.Drawing.Point(465, 107);
            this.tableLayoutPanel_RasAllLogonDeniedWindows.Name = "tableLayoutPanel_RasAllLogonDeniedWindows";
            this.tableLayoutPanel_RasAllLogonDeniedWindows.RowCount = 4;
            this.tableLayoutPanel_RasAllLogonDeniedWindows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_RasAllLogonDeniedWindows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_RasAllLogonDeniedWindows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_RasAllLogonDeniedWindows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_RasAllLogonDeniedWindows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_RasAllLogonDeniedWindows.Size = new System.Drawing.Size(268, 101);
            this.tableLayoutPanel_RasAllLogonDeniedWindows.TabIndex = 44;
            this.tableLayoutPanel_RasAllLogonDeniedWindows.Visible = false;
            // 
            // checkEdit_OnRasLogonDeniedWindowsPassword
            // 
            this.checkEdit_OnRasLogonDeniedWindowsPassword.Location = new System.Drawing.Point(3, 3);
            this.checkEdit_OnRasLogonDeniedWindowsPassword.Name = "checkEdit_OnRasLogonDeniedWindowsPassword";
            this.checkEdit_OnRasLogonDeniedWindowsPassword.Properties.Caption = "OnRasLogonDeniedWindowsPassword";
            this.checkEdit_OnRasLogonDeniedWindowsPassword.Size = new System.Drawing.Size(262, 19);
            this.checkEdit_OnRasLogonDeniedWindowsPassword.TabIndex = 9;
            // 
            // checkEdit_OnRasLogonDeniedWindowsRestriction
            // 
            this.checkEdit_OnRasLogonDeniedWindowsRestriction.Location = new System.Drawing.Point(3, 28);
            this.checkEdit_OnRasLogonDeniedWindowsRestriction.Name = "checkEdit_OnRasLogonDeniedWindowsRestriction";
            this.checkEdit_OnRasLogonDeniedWindowsRestriction.Properties.Caption = "OnRasLogonDeniedWindowsRestriction";
            this.checkEdit_OnRasLogonDeniedWindowsRestriction.Size = new System.Drawing.Size(262, 19);
            this.checkEdit_OnRasLogonDeniedWindowsRestriction.TabIndex = 10;
            // 
            // checkEdit_OnRasLogonDeniedWindowsLockedOut
            // 
            this.checkEdit_OnRasLogonDeniedWindowsLockedOut.Location = new System.Drawing.Point(3, 53);
            this.checkEdit_OnRasLogonDeniedWindowsLockedOut.Name = "checkEdit_OnRasLogonDeniedWindowsLockedOut";
            this.checkEdit_OnRasLogonDeniedWindowsLockedOut.Properties.Caption = "OnRasLogonDeniedWindowsLockedOut";
            this.checkEdit_OnRasLogonDeniedWindowsLockedOut.Size = new System.Drawing.Size(262, 19);
            this.checkEdit_OnRasLogonDeniedWindowsLockedOut.TabIndex = 11;
            // 
            // checkEdit_OnRasLogonDeniedWindowsTimeRestriction
            // 
            this.checkEdit_OnRasLogonDeniedWindowsTimeRestriction.Location = new System.Drawing.Point(3, 78);
            this.checkEdit_OnRasLogonDeniedWindowsTimeRestriction.Name = "checkEdit_OnRasLogonDeniedWindowsTimeRestriction";
            this.checkEdit_OnRasLogonDeniedWindowsTimeRestriction.Properties.Caption = "OnRasLogonDeniedWindowsTimeRestriction";
            this.checkEdit_OnRasLogonDeniedWindowsTimeRestriction.Size = new System.Drawing.Size(262, 19);
            this.checkEdit_OnRasLogonDeniedWindowsTimeRestriction.TabIndex = 12;
            // 
            // tableLayoutPanel_IisAllLogonDeniedWindows
            // 
            this.tableLayoutPanel_IisAllLogonDeniedWindows.ColumnCount = 1;
            this.tableLayoutPanel_IisAllLogonDeniedWindows.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_IisAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnIisLogonDeniedWindowsPassword, 0, 0);
            this.tableLayoutPanel_IisAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnIisLogonDeniedWindowsRestriction, 0, 1);
            this.tableLayoutPanel_IisAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnIisLogonDeniedWindowsLockedOut, 0, 2);
            this.tableLayoutPanel_IisAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnIisLogonDeniedWindowsTimeRestriction, 0, 3);
            this.tableLayoutPanel_IisAllLogonDeniedWindows.Location = new System.Drawing.Point(465, 3);
            this.tableLayoutPanel_IisAllLogonDeniedWindows.Name = "tableLayoutPanel_IisAllLogonDeniedWindows";
            this.tableLayoutPanel_IisAllLogonDeniedWindows.RowCount = 4;
            this.tableLayoutPanel_IisAllLogonDeniedWindows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_IisAllLogonDeniedWindows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_IisAllLogonDeniedWindows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_IisAllLogonDeniedWindows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_IisAllLogonDeniedWindows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_IisAllLogonDeniedWindows.Size = new System.Drawing.Size(258, 101);
            this.tableLayoutPanel_IisAllLogonDeniedWindows.TabIndex = 43;
            this.tableLayoutPanel_IisAllLogonDeniedWindows.Visible = false;
            // 
            // checkEdit_OnIisLogonDeniedWindowsPassword
            // 
            this.checkEdit_OnIisLogonDeniedWindowsPassword.Location = new System.Drawing.Point(3, 3);
            this.checkEdit_OnIisLogonDeniedWindowsPassword.Name = "checkEdit_OnIisLogonDeniedWindowsPassword";
            this.checkEdit_OnIisLogonDeniedWindowsPassword.Properties.Caption = "OnIisLogonDeniedWindowsPassword";
            this.checkEdit_OnIisLogonDeniedWindowsPassword.Size = new System.Drawing.Size(252, 19);
            this.checkEdit_OnIisLogonDeniedWindowsPassword.TabIndex = 13;
            // 
            // checkEdit_OnIisLogonDeniedWindowsRestriction
            // 
            this.checkEdit_OnIisLogonDeniedWindowsRestriction.Location = new System.Drawing.Point(3, 28);
            this.checkEdit_OnIisLogonDeniedWindowsRestriction.Name = "checkEdit_OnIisLogonDeniedWindowsRestriction";
            this.checkEdit_OnIisLogonDeniedWindowsRestriction.Properties.Caption = "OnIisLogonDeniedWindowsRestriction";
            this.checkEdit_OnIisLogonDeniedWindowsRestriction.Size = new System.Drawing.Size(252, 19);
            this.checkEdit_OnIisLogonDeniedWindowsRestriction.TabIndex = 14;
            // 
            // checkEdit_OnIisLogonDeniedWindowsLockedOut
            // 
            this.checkEdit_OnIisLogonDeniedWindowsLockedOut.Location = new System.Drawing.Point(3, 53);
            this.checkEdit_OnIisLogonDeniedWindowsLockedOut.Name = "checkEdit_OnIisLogonDeniedWindowsLockedOut";
            this.checkEdit_OnIisLogonDeniedWindowsLockedOut.Properties.Caption = "OnIisLogonDeniedWindowsLockedOut";
            this.checkEdit_OnIisLogonDeniedWindowsLockedOut.Size = new System.Drawing.Size(252, 19);
            this.checkEdit_OnIisLogonDeniedWindowsLockedOut.TabIndex = 15;
            // 
            // checkEdit_OnIisLogonDeniedWindowsTimeRestriction
            // 
            this.checkEdit_OnIisLogonDeniedWindowsTimeRestriction.Location = new System.Drawing.Point(3, 78);
            this.checkEdit_OnIisLogonDeniedWindowsTimeRestriction.Name = "checkEdit_OnIisLogonDeniedWindowsTimeRestriction";
            this.checkEdit_OnIisLogonDeniedWindowsTimeRestriction.Properties.Caption = "OnIisLogonDeniedWindowsTimeRestriction";
            this.checkEdit_OnIisLogonDeniedWindowsTimeRestriction.Size = new System.Drawing.Size(252, 19);
            this.checkEdit_OnIisLogonDeniedWindowsTimeRestriction.TabIndex = 16;
            // 
            // checkEdit_IisAllLogonDeniedWindows
            // 
            this.checkEdit_IisAllLogonDeniedWindows.Location = new System.Drawing.Point(305, 242);
            this.checkEdit_IisAllLogonDeniedWindows.Name = "checkEdit_IisAllLogonDeniedWindows";
            this.checkEdit_IisAllLogonDeniedWindows.Properties.Caption = "Logon denied by Windows";
            this.checkEdit_IisAllLogonDeniedWindows.Size = new System.Drawing.Size(218, 19);
            this.checkEdit_IisAllLogonDeniedWindows.TabIndex = 42;
            this.checkEdit_IisAllLogonDeniedWindows.Tag = "tableLayoutPanel_IisAllLogonDeniedWindows";
            this.checkEdit_IisAllLogonDeniedWindows.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // checkEdit_RasAllLogonDeniedWindows
            // 
            this.checkEdit_RasAllLogonDeniedWindows.Location = new System.Drawing.Point(305, 118);
            this.checkEdit_RasAllLogonDeniedWindows.Name = "checkEdit_RasAllLogonDeniedWindows";
            this.checkEdit_RasAllLogonDeniedWindows.Properties.Caption = "Logon denied by Windows";
            this.checkEdit_RasAllLogonDeniedWindows.Size = new System.Drawing.Size(218, 19);
            this.checkEdit_RasAllLogonDeniedWindows.TabIndex = 41;
            this.checkEdit_RasAllLogonDeniedWindows.Tag = "tableLayoutPanel_RasAllLogonDeniedWindows";
            this.checkEdit_RasAllLogonDeniedWindows.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // checkEdit_OnIisLogonDeniedUserLock
            // 
            this.checkEdit_OnIisLogonDeniedUserLock.Location = new System.Drawing.Point(305, 217);
            this.checkEdit_OnIisLogonDeniedUserLock.Name = "checkEdit_OnIisLogonDeniedUserLock";
            this.checkEdit_OnIisLogonDeniedUserLock.Properties.Caption = "Logon denied by UserLock";
            this.checkEdit_OnIisLogonDeniedUserLock.Size = new System.Drawing.Size(218, 19);
            this.checkEdit_OnIisLogonDeniedUserLock.TabIndex = 39;
            this.checkEdit_OnIisLogonDeniedUserLock.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // checkEdit_OnRasLogonDeniedUserLock
            // 
            this.checkEdit_OnRasLogonDeniedUserLock.Location = new System.Drawing.Point(305, 93);
            this.checkEdit_OnRasLogonDeniedUserLock.Name = "checkEdit_OnRasLogonDeniedUserLock";
            this.checkEdit_OnRasLogonDeniedUserLock.Properties.Caption = "Logon denied by UserLock";
            this.checkEdit_OnRasLogonDeniedUserLock.Size = new System.Drawing.Size(218, 19);
            this.checkEdit_OnRasLogonDeniedUserLock.TabIndex = 40;
            this.checkEdit_OnRasLogonDeniedUserLock.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // checkEdit_OnIisLogoff
            // 
            this.checkEdit_OnIisLogoff.Location = new System.Drawing.Point(305, 195);
            this.checkEdit_OnIisLogoff.Name = "checkEdit_OnIisLogoff";
            this.checkEdit_OnIisLogoff.Properties.Caption = "Logoff";
            this.checkEdit_OnIisLogoff.Size = new System.Drawing.Size(218, 19);
            this.checkEdit_OnIisLogoff.TabIndex = 38;
            this.checkEdit_OnIisLogoff.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // checkEdit_OnRasLogoff
            // 
            this.checkEdit_OnRasLogoff.Location = new System.Drawing.Point(305, 68);
            this.checkEdit_OnRasLogoff.Name = "checkEdit_OnRasLogoff";
            this.checkEdit_OnRasLogoff.Properties.Caption = "Logoff";
            this.checkEdit_OnRasLogoff.Size = new System.Drawing.Size(218, 19);
            this.checkEdit_OnRasLogoff.TabIndex = 37;
            this.checkEdit_OnRasLogoff.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // checkEdit_OnIisLogon
            // 
            this.checkEdit_OnIisLogon.Location = new System.Drawing.Point(305, 170);
            this.checkEdit_OnIisLogon.Name = "checkEdit_OnIisLogon";
            this.checkEdit_OnIisLogon.Properties.Caption = "Logon";
            this.checkEdit_OnIisLogon.Size = new System.Drawing.Size(218, 19);
            this.checkEdit_OnIisLogon.TabIndex = 35;
            this.checkEdit_OnIisLogon.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // checkEdit_OnRasLogon
            // 
            this.checkEdit_OnRasLogon.Location = new System.Drawing.Point(305, 43);
            this.checkEdit_OnRasLogon.Name = "checkEdit_OnRasLogon";
            this.checkEdit_OnRasLogon.Properties.Caption = "Logon";
            this.checkEdit_OnRasLogon.Size = new System.Drawing.Size(218, 19);
            this.checkEdit_OnRasLogon.TabIndex = 36;
            this.checkEdit_OnRasLogon.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // labelControlIisSessions
            // 
            this.labelControlIisSessions.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelControlIisSessions.Location = new System.Drawing.Point(307, 146);
            this.labelControlIisSessions.Name = "labelControlIisSessions";
            this.labelControlIisSessions.Size = new System.Drawing.Size(77, 16);
            this.labelControlIisSessions.TabIndex = 33;
            this.labelControlIisSessions.Text = "IIS sessions";
            // 
            // labelControlRasSessions
            // 
            this.labelControlRasSessions.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelControlRasSessions.Location = new System.Drawing.Point(307, 19);
            this.labelControlRasSessions.Name = "labelControlRasSessions";
            this.labelControlRasSessions.Size = new System.Drawing.Size(131, 16);
            this.labelControlRasSessions.TabIndex = 34;
            this.labelControlRasSessions.Text = "Wi-Fi / VPN sessions";
            // 
            // tableLayoutPanel_InteractiveAllLogonUnlockReconnect
            // 
            this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect.ColumnCount = 1;
            this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect.Controls.Add(this.checkEdit_OnInteractiveReconnection, 0, 1);
            this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect.Controls.Add(this.checkEdit_OnInteractiveUnlock, 0, 0);
            this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect.Location = new System.Drawing.Point(3, 259);
            this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect.Name = "tableLayoutPanel_InteractiveAllLogonUnlockReconnect";
            this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect.RowCount = 2;
            this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect.Size = new System.Drawing.Size(231, 47);
            this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect.TabIndex = 32;
            this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect.Visible = false;
            // 
            // checkEdit_OnInteractiveReconnection
            // 
            this.checkEdit_OnInteractiveReconnection.Location = new System.Drawing.Point(3, 26);
            this.checkEdit_OnInteractiveReconnection.Name = "checkEdit_OnInteractiveReconnection";
            this.checkEdit_OnInteractiveReconnection.Properties.Caption = "OnInteractiveReconnection";
            this.checkEdit_OnInteractiveReconnection.Size = new System.Drawing.Size(225, 19);
            this.checkEdit_OnInteractiveReconnection.TabIndex = 17;
            // 
            // checkEdit_OnInteractiveUnlock
            // 
            this.checkEdit_OnInteractiveUnlock.Location = new System.Drawing.Point(3, 3);
            this.checkEdit_OnInteractiveUnlock.Name = "checkEdit_OnInteractiveUnlock";
            this.checkEdit_OnInteractiveUnlock.Properties.Caption = "OnInteractiveUnlock";
            this.checkEdit_OnInteractiveUnlock.Size = new System.Drawing.Size(225, 19);
            this.checkEdit_OnInteractiveUnlock.TabIndex = 0;
            // 
            // tableLayoutPanel_InteractiveAllLogonLockDisconnect
            // 
            this.tableLayoutPanel_InteractiveAllLogonLockDisconnect.ColumnCount = 1;
            this.tableLayoutPanel_InteractiveAllLogonLockDisconnect.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_InteractiveAllLogonLockDisconnect.Controls.Add(this.checkEdit_OnInteractiveLock, 0, 0);
            this.tableLayoutPanel_InteractiveAllLogonLockDisconnect.Controls.Add(this.checkEdit_OnInteractiveDisconnection, 0, 1);
            this.tableLayoutPanel_InteractiveAllLogonLockDisconnect.Location = new System.Drawing.Point(3, 206);
            this.tableLayoutPanel_InteractiveAllLogonLockDisconnect.Name = "tableLayoutPanel_InteractiveAllLogonLockDisconnect";
            this.tableLayoutPanel_InteractiveAllLogonLockDisconnect.RowCount = 2;
            this.tableLayoutPanel_InteractiveAllLogonLockDisconnect.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_InteractiveAllLogonLockDisconnect.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_InteractiveAllLogonLockDisconnect.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_InteractiveAllLogonLockDisconnect.Size = new System.Drawing.Size(231, 47);
            this.tableLayoutPanel_InteractiveAllLogonLockDisconnect.TabIndex = 31;
            this.tableLayoutPanel_InteractiveAllLogonLockDisconnect.Visible = false;
            // 
            // checkEdit_OnInteractiveLock
            // 
            this.checkEdit_OnInteractiveLock.Location = new System.Drawing.Point(3, 3);
            this.checkEdit_OnInteractiveLock.Name = "checkEdit_OnInteractiveLock";
            this.checkEdit_OnInteractiveLock.Properties.Caption = "OnInteractiveLock";
            this.checkEdit_OnInteractiveLock.Size = new System.Drawing.Size(225, 19);
            this.checkEdit_OnInteractiveLock.TabIndex = 0;
            // 
            // checkEdit_OnInteractiveDisconnection
            // 
            this.checkEdit_OnInteractiveDisconnection.Location = new System.Drawing.Point(3, 26);
            this.checkEdit_OnInteractiveDisconnection.Name = "checkEdit_OnInteractiveDisconnection";
            this.checkEdit_OnInteractiveDisconnection.Properties.Caption = "OnInteractiveDisconnection";
            this.checkEdit_OnInteractiveDisconnection.Size = new System.Drawing.Size(225, 19);
            this.checkEdit_OnInteractiveDisconnection.TabIndex = 18;
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.Location = new System.Drawing.Point(469, 274);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(63, 23);
            this.simpleButtonCancel.TabIndex = 30;
            this.simpleButtonCancel.Text = "Cancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOK.Location = new System.Drawing.Point(400, 274);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(63, 23);
            this.simpleButtonOK.TabIndex = 29;
            this.simpleButtonOK.Text = "OK";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // checkEdit_InteractiveAllLogonUnlockReconnect
            // 
            this.checkEdit_InteractiveAllLogonUnlockReconnect.Location = new System.Drawing.Point(20, 118);
            this.checkEdit_InteractiveAllLogonUnlockReconnect.Name = "checkEdit_InteractiveAllLogonUnlockReconnect";
            this.checkEdit_InteractiveAllLogonUnlockReconnect.Properties.Caption = "Unlock / Reconnection";
            this.checkEdit_InteractiveAllLogonUnlockReconnect.Size = new System.Drawing.Size(257, 19);
            this.checkEdit_InteractiveAllLogonUnlockReconnect.TabIndex = 26;
            this.checkEdit_InteractiveAllLogonUnlockReconnect.Tag = "tableLayoutPanel_InteractiveAllLogonUnlockReconnect";
            this.checkEdit_InteractiveAllLogonUnlockReconnect.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // checkEdit_InteractiveAllLogonLockDisconnect
            // 
            this.checkEdit_InteractiveAllLogonLockDisconnect.Location = new System.Drawing.Point(20, 93);
            this.checkEdit_InteractiveAllLogonLockDisconnect.Name = "checkEdit_InteractiveAllLogonLockDisconnect";
            this.checkEdit_InteractiveAllLogonLockDisconnect.Properties.Caption = "Lock / Disconnection";
            this.checkEdit_InteractiveAllLogonLockDisconnect.Size = new System.Drawing.Size(257, 19);
            this.checkEdit_InteractiveAllLogonLockDisconnect.TabIndex = 27;
            this.checkEdit_InteractiveAllLogonLockDisconnect.Tag = "tableLayoutPanel_InteractiveAllLogonLockDisconnect";
            this.checkEdit_InteractiveAllLogonLockDisconnect.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // checkEdit_InteractiveAllLogonDeniedWindows
            // 
            this.checkEdit_InteractiveAllLogonDeniedWindows.Location = new System.Drawing.Point(20, 168);
            this.checkEdit_InteractiveAllLogonDeniedWindows.Name = "checkEdit_InteractiveAllLogonDeniedWindows";
            this.checkEdit_InteractiveAllLogonDeniedWindows.Properties.Caption = "Logon denied by Windows";
            this.checkEdit_InteractiveAllLogonDeniedWindows.Size = new System.Drawing.Size(257, 19);
            this.checkEdit_InteractiveAllLogonDeniedWindows.TabIndex = 28;
            this.checkEdit_InteractiveAllLogonDeniedWindows.Tag = "tableLayoutPanel_InteractiveAllLogonDeniedWindows";
            this.checkEdit_InteractiveAllLogonDeniedWindows.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // labelControlInteractiveSessions
            // 
            this.labelControlInteractiveSessions.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelControlInteractiveSessions.Location = new System.Drawing.Point(22, 19);
            this.labelControlInteractiveSessions.Name = "labelControlInteractiveSessions";
            this.labelControlInteractiveSessions.Size = new System.Drawing.Size(132, 16);
            this.labelControlInteractiveSessions.TabIndex = 25;
            this.labelControlInteractiveSessions.Text = "Interactive sessions";
            // 
            // checkEdit_OnInteractiveLogonDeniedUserLock
            // 
            this.checkEdit_OnInteractiveLogonDeniedUserLock.Location = new System.Drawing.Point(20, 143);
            this.checkEdit_OnInteractiveLogonDeniedUserLock.Name = "checkEdit_OnInteractiveLogonDeniedUserLock";
            this.checkEdit_OnInteractiveLogonDeniedUserLock.Properties.Caption = "Logon denied by UserLock";
            this.checkEdit_OnInteractiveLogonDeniedUserLock.Size = new System.Drawing.Size(257, 19);
            this.checkEdit_OnInteractiveLogonDeniedUserLock.TabIndex = 22;
            this.checkEdit_OnInteractiveLogonDeniedUserLock.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // checkEdit_OnInteractiveLogoff
            // 
            this.checkEdit_OnInteractiveLogoff.Location = new System.Drawing.Point(20, 68);
            this.checkEdit_OnInteractiveLogoff.Name = "checkEdit_OnInteractiveLogoff";
            this.checkEdit_OnInteractiveLogoff.Properties.Caption = "Logoff";
            this.checkEdit_OnInteractiveLogoff.Size = new System.Drawing.Size(257, 19);
            this.checkEdit_OnInteractiveLogoff.TabIndex = 23;
            this.checkEdit_OnInteractiveLogoff.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // checkEdit_OnInteractiveLogon
            // 
            this.checkEdit_OnInteractiveLogon.Location = new System.Drawing.Point(20, 43);
            this.checkEdit_OnInteractiveLogon.Name = "checkEdit_OnInteractiveLogon";
            this.checkEdit_OnInteractiveLogon.Properties.Caption = "Logon";
            this.checkEdit_OnInteractiveLogon.Size = new System.Drawing.Size(257, 19);
            this.checkEdit_OnInteractiveLogon.TabIndex = 24;
            this.checkEdit_OnInteractiveLogon.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // tableLayoutPanel_InteractiveAllLogonDeniedWindows
            // 
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.ColumnCount = 2;
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnTerminalLogonDeniedWindowsTimeRestriction, 1, 3);
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnTerminalLogonDeniedWindowsLockedOut, 1, 2);
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnTerminalLogonDeniedWindowsRestriction, 1, 1);
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnInteractiveLogonDeniedWindowsPassword, 0, 0);
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnInteractiveLogonDeniedWindowsRestriction, 0, 1);
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnInteractiveLogonDeniedWindowsLockedOut, 0, 2);
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnTerminalLogonDeniedWindowsPassword, 1, 0);
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.Controls.Add(this.checkEdit_OnInteractiveLogonDeniedWindowsTimeRestriction, 0, 3);
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.Location = new System.Drawing.Point(465, 209);
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.Name = "tableLayoutPanel_InteractiveAllLogonDeniedWindows";
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.RowCount = 4;
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.Size = new System.Drawing.Size(467, 101);
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.TabIndex = 45;
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.Visible = false;
            // 
            // checkEdit_OnTerminalLogonDeniedWindowsTimeRestriction
            // 
            this.checkEdit_OnTerminalLogonDeniedWindowsTimeRestriction.Location = new System.Drawing.Point(236, 78);
            this.checkEdit_OnTerminalLogonDeniedWindowsTimeRestriction.Name = "checkEdit_OnTerminalLogonDeniedWindowsTimeRestriction";
            this.checkEdit_OnTerminalLogonDeniedWindowsTimeRestriction.Properties.Caption = "OnTerminalLogonDeniedWindowsTimeRestriction";
            this.checkEdit_OnTerminalLogonDeniedWindowsTimeRestriction.Size = new System.Drawing.Size(228, 19);
            this.checkEdit_OnTerminalLogonDeniedWindowsTimeRestriction.TabIndex = 12;
            // 
            // checkEdit_OnTerminalLogonDeniedWindowsLockedOut
            // 
            this.checkEdit_OnTerminalLogonDeniedWindowsLockedOut.Location = new System.Drawing.Point(236, 53);
            this.checkEdit_OnTerminalLogonDeniedWindowsLockedOut.Name = "checkEdit_OnTerminalLogonDeniedWindowsLockedOut";
            this.checkEdit_OnTerminalLogonDeniedWindowsLockedOut.Properties.Caption = "OnTerminalLogonDeniedWindowsLockedOut";
            this.checkEdit_OnTerminalLogonDeniedWindowsLockedOut.Size = new System.Drawing.Size(228, 19);
            this.checkEdit_OnTerminalLogonDeniedWindowsLockedOut.TabIndex = 11;
            // 
            // checkEdit_OnTerminalLogonDeniedWindowsRestriction
            // 
            this.checkEdit_OnTerminalLogonDeniedWindowsRestriction.Location = new System.Drawing.Point(236, 28);
            this.checkEdit_OnTerminalLogonDeniedWindowsRestriction.Name = "checkEdit_OnTerminalLogonDeniedWindowsRestriction";
            this.checkEdit_OnTerminalLogonDeniedWindowsRestriction.Properties.Caption = "OnTerminalLogonDeniedWindowsRestriction";
            this.checkEdit_OnTerminalLogonDeniedWindowsRestriction.Size = new System.Drawing.Size(228, 19);
            this.checkEdit_OnTerminalLogonDeniedWindowsRestriction.TabIndex = 10;
            // 
            // checkEdit_OnInteractiveLogonDeniedWindowsPassword
            // 
            this.checkEdit_OnInteractiveLogonDeniedWindowsPassword.Location = new System.Drawing.Point(3, 3);
            this.checkEdit_OnInteractiveLogonDeniedWindowsPassword.Name = "checkEdit_OnInteractiveLogonDeniedWindowsPassword";
            this.checkEdit_OnInteractiveLogonDeniedWindowsPassword.Properties.Caption = "OnInteractiveLogonDeniedWindowsPassword";
            this.checkEdit_OnInteractiveLogonDeniedWindowsPassword.Size = new System.Drawing.Size(220, 19);
            this.checkEdit_OnInteractiveLogonDeniedWindowsPassword.TabIndex = 0;
            // 
            // checkEdit_OnInteractiveLogonDeniedWindowsRestriction
            // 
            this.checkEdit_OnInteractiveLogonDeniedWindowsRestriction.Location = new System.Drawing.Point(3, 28);
            this.checkEdit_OnInteractiveLogonDeniedWindowsRestriction.Name = "checkEdit_OnInteractiveLogonDeniedWindowsRestriction";
            this.checkEdit_OnInteractiveLogonDeniedWindowsRestriction.Properties.Caption = "OnInteractiveLogonDeniedWindowsRestriction";
            this.checkEdit_OnInteractiveLogonDeniedWindowsRestriction.Size = new System.Drawing.Size(220, 19);
            this.checkEdit_OnInteractiveLogonDeniedWindowsRestriction.TabIndex = 5;
            // 
            // checkEdit_OnInteractiveLogonDeniedWindowsLockedOut
            // 
            this.checkEdit_OnInteractiveLogonDeniedWindowsLockedOut.Location = new System.Drawing.Point(3, 53);
            this.checkEdit_OnInteractiveLogonDeniedWindowsLockedOut.Name = "checkEdit_OnInteractiveLogonDeniedWindowsLockedOut";
            this.checkEdit_OnInteractiveLogonDeniedWindowsLockedOut.Properties.Caption = "OnInteractiveLogonDeniedWindowsLockedOut";
            this.checkEdit_OnInteractiveLogonDeniedWindowsLockedOut.Size = new System.Drawing.Size(220, 19);
            this.checkEdit_OnInteractiveLogonDeniedWindowsLockedOut.TabIndex = 6;
            // 
            // checkEdit_OnTerminalLogonDeniedWindowsPassword
            // 
            this.checkEdit_OnTerminalLogonDeniedWindowsPassword.Location = new System.Drawing.Point(236, 3);
            this.checkEdit_OnTerminalLogonDeniedWindowsPassword.Name = "checkEdit_OnTerminalLogonDeniedWindowsPassword";
            this.checkEdit_OnTerminalLogonDeniedWindowsPassword.Properties.Caption = "OnTerminalLogonDeniedWindowsPassword";
            this.checkEdit_OnTerminalLogonDeniedWindowsPassword.Size = new System.Drawing.Size(228, 19);
            this.checkEdit_OnTerminalLogonDeniedWindowsPassword.TabIndex = 9;
            // 
            // checkEdit_OnInteractiveLogonDeniedWindowsTimeRestriction
            // 
            this.checkEdit_OnInteractiveLogonDeniedWindowsTimeRestriction.Location = new System.Drawing.Point(3, 78);
            this.checkEdit_OnInteractiveLogonDeniedWindowsTimeRestriction.Name = "checkEdit_OnInteractiveLogonDeniedWindowsTimeRestriction";
            this.checkEdit_OnInteractiveLogonDeniedWindowsTimeRestriction.Properties.Caption = "OnInteractiveLogonDeniedWindowsTimeRestriction";
            this.checkEdit_OnInteractiveLogonDeniedWindowsTimeRestriction.Size = new System.Drawing.Size(220, 19);
            this.checkEdit_OnInteractiveLogonDeniedWindowsTimeRestriction.TabIndex = 7;
            // 
            // popupContainerEditSelect
            // 
            this.popupContainerEditSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.popupContainerEditSelect.EditValue = "All events";
            this.popupContainerEditSelect.Location = new System.Drawing.Point(0, 0);
            this.popupContainerEditSelect.Name = "popupContainerEditSelect";
            this.popupContainerEditSelect.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popupContainerEditSelect.Properties.PopupControl = this.popupContainerControlEvent;
            this.popupContainerEditSelect.Properties.PopupSizeable = false;
            this.popupContainerEditSelect.Properties.ShowPopupCloseButton = false;
            this.popupContainerEditSelect.Size = new System.Drawing.Size(543, 20);
            this.popupContainerEditSelect.TabIndex = 2;
            // 
            // EventSessionControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.popupContainerEditSelect);
            this.Controls.Add(this.popupContainerControlEvent);
            this.Name = "EventSessionControl";
            this.Size = new System.Drawing.Size(544, 344);
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControlEvent)).EndInit();
            this.popupContainerControlEvent.ResumeLayout(false);
            this.popupContainerControlEvent.PerformLayout();
            this.tableLayoutPanel_RasAllLogonDeniedWindows.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogonDeniedWindowsPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogonDeniedWindowsRestriction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogonDeniedWindowsLockedOut.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogonDeniedWindowsTimeRestriction.Properties)).EndInit();
            this.tableLayoutPanel_IisAllLogonDeniedWindows.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogonDeniedWindowsPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogonDeniedWindowsRestriction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogonDeniedWindowsLockedOut.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogonDeniedWindowsTimeRestriction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_IisAllLogonDeniedWindows.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_RasAllLogonDeniedWindows.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogonDeniedUserLock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogonDeniedUserLock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogoff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogoff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnIisLogon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnRasLogon.Properties)).EndInit();
            this.tableLayoutPanel_InteractiveAllLogonUnlockReconnect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveReconnection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveUnlock.Properties)).EndInit();
            this.tableLayoutPanel_InteractiveAllLogonLockDisconnect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveDisconnection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_InteractiveAllLogonUnlockReconnect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_InteractiveAllLogonLockDisconnect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_InteractiveAllLogonDeniedWindows.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogonDeniedUserLock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogoff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogon.Properties)).EndInit();
            this.tableLayoutPanel_InteractiveAllLogonDeniedWindows.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnTerminalLogonDeniedWindowsTimeRestriction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnTerminalLogonDeniedWindowsLockedOut.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnTerminalLogonDeniedWindowsRestriction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogonDeniedWindowsPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogonDeniedWindowsRestriction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogonDeniedWindowsLockedOut.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnTerminalLogonDeniedWindowsPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_OnInteractiveLogonDeniedWindowsTimeRestriction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditSelect.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControlEvent;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEditSelect;
        private DevExpress.XtraEditors.CheckEdit checkEdit_InteractiveAllLogonUnlockReconnect;
        private DevExpress.XtraEditors.CheckEdit checkEdit_InteractiveAllLogonLockDisconnect;
        private DevExpress.XtraEditors.CheckEdit checkEdit_InteractiveAllLogonDeniedWindows;
        private DevExpress.XtraEditors.LabelControl labelControlInteractiveSessions;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnInteractiveLogonDeniedUserLock;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnInteractiveLogoff;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnInteractiveLogon;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_InteractiveAllLogonUnlockReconnect;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnInteractiveReconnection;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnInteractiveUnlock;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_InteractiveAllLogonLockDisconnect;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnInteractiveLock;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnInteractiveDisconnection;
        private DevExpress.XtraEditors.CheckEdit checkEdit_IisAllLogonDeniedWindows;
        private DevExpress.XtraEditors.CheckEdit checkEdit_RasAllLogonDeniedWindows;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnIisLogonDeniedUserLock;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnRasLogonDeniedUserLock;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnIisLogoff;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnRasLogoff;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnIisLogon;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnRasLogon;
        private DevExpress.XtraEditors.LabelControl labelControlIisSessions;
        private DevExpress.XtraEditors.LabelControl labelControlRasSessions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_IisAllLogonDeniedWindows;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnIisLogonDeniedWindowsPassword;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnIisLogonDeniedWindowsRestriction;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnIisLogonDeniedWindowsLockedOut;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnIisLogonDeniedWindowsTimeRestriction;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_RasAllLogonDeniedWindows;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnRasLogonDeniedWindowsPassword;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnRasLogonDeniedWindowsRestriction;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnRasLogonDeniedWindowsLockedOut;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnRasLogonDeniedWindowsTimeRestriction;
        /// <summary>
        /// Its two columns hold the Interactive and Terminal denial boxes, so one group box covers
        /// all eight.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_InteractiveAllLogonDeniedWindows;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnTerminalLogonDeniedWindowsTimeRestriction;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnTerminalLogonDeniedWindowsLockedOut;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnTerminalLogonDeniedWindowsRestriction;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnInteractiveLogonDeniedWindowsPassword;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnInteractiveLogonDeniedWindowsRestriction;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnInteractiveLogonDeniedWindowsLockedOut;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnTerminalLogonDeniedWindowsPassword;
        private DevExpress.XtraEditors.CheckEdit checkEdit_OnInteractiveLogonDeniedWindowsTimeRestriction;
    }
}
