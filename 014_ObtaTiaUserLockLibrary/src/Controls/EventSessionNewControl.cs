/*
 * Lets the user pick which session events to be notified of, and turns those ticks into a
 * Notifications set and back. The designer lays out a popup of check boxes, one per event row
 * (logon denied by UserLock, logon denied by Windows, logon accepted, logoff, lock, unlock) and
 * session kind (interactive, RAS, IIS). GetNotifications turns ticked boxes into
 * EventSessionChange codes, and SetNotifications ticks boxes from codes. Each box change refreshes
 * the summary text in the drop-down editor, and the handler never lets the user untick the last
 * box. OK stores the current set as the snapshot, and Cancel restores the last snapshot.
 */
using ObtaTia.DocumentLibrary;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ObtaTia.UserLockLibrary.Controls
{
    public partial class EventSessionNewControl : UserControl
    {
        /// <summary>
        /// Snapshot that Cancel restores. SetNotifications fills it on its first call and OK
        /// replaces it. Later SetNotifications calls leave it unchanged.
        /// </summary>
        private Notifications _CredentialNotificationsOld;

        /// <summary>
        /// Set while Cancel clears every box before restoring the saved set.
        /// </summary>
        private bool _clearingChecks;

        public EventSessionNewControl()
        {
            // The designer assigns default texts and wires every box to checkEdit_CheckedChanged.
            // The resource strings below then replace those texts.
            InitializeComponent();

            // Makes the drop-down editor as wide as the control.
            // EventSessionNewControl_SizeChanged repeats this on each resize.
            popupContainerEditSelect.Size = new System.Drawing.Size(Width, popupContainerEditSelect.Height);

            labelSessionsInteractives.Text = Properties.Resources.SessionsInteractives;
            labelSessionsInteractives.ToolTip = Properties.Resources.SessionsInteractives_ToolTip;

            labelSessionsRas.Text = Properties.Resources.SessionsRas;
            labelSessionsIis.Text = Properties.Resources.SessionsIis;

            pictureLogonDeniedUL.ToolTip = Properties.Resources.LogonDeniedUL_Tooltip;
            labelLogonDeniedUserLock.Text = Properties.Resources.LogonDeniedUserLock;

            pictureLogonDeniedWin.ToolTip = Properties.Resources.LogonDeniedWin_Tooltip;
            labelLogonDeniedWindows.Text = Properties.Resources.LogonDeniedWindows;

            pictureLogon.ToolTip = Properties.Resources.Logon_Tooltip;
            labelLogon.Text = Properties.Resources.LogonAccepted; 

            pictureLogoff.ToolTip = Properties.Resources.Logoff_Tooltip;
            labelLogoff.Text = Properties.Resources.Logoff;
            
            pictureLockDisc.ToolTip = Properties.Resources.LockDisconnected_Tooltip;
            labelLockDisc.Text = Properties.Resources.LockDisconnected;

            pictureUnlockReco.ToolTip = Properties.Resources.UnlockReconnection_Tooltip;
            labelUnlockReco.Text = Properties.Resources.UnlockReconnection;

            buttonOK.Text = Properties.Resources.OK;
            buttonCancel.Text = Properties.Resources.Cancel;
        }

        /// <summary>
        /// Becomes true once a snapshot exists, either from the first SetNotifications call with a
        /// non-null set or from OK.
        /// </summary>
        public bool CredNotifsInitialized
        {
            get { return _CredentialNotificationsOld != null; }
        }

        /// <summary>
        /// Builds a new set from the boxes as they are now, not from the snapshot.
        /// </summary>
        public Notifications GetNotifications()
        {
            Notifications credentialNotifications = new Notifications();
            // Covers whatever CheckEdit controls Global.GetAllControls returns for the popup
            // panel, so the header labels and pictures are not included.
            List<Control> checks = Global.GetAllControls(popupContainerControlEvent, typeof(CheckEdit));
            foreach (CheckEdit check in checks)
            {
                if (check.Checked)
                {
                    // The mapping is keyed on the designer control names. If a box is renamed and
                    // its case here is not, that box falls through the switch and adds nothing.
                    switch (check.Name)
                    {   
                        case "check_OnInteractiveLogonDeniedUserLock":
                            credentialNotifications.Add((uint)EventSessionChange.Logon_Denied_By_UserLock); 
                            break;
                        // One ticked box expands to several codes. For example, the interactive
                        // Windows-denied box adds eight codes, the four plain ones plus the four
                        // UnlockWorkstation ones.
                        case "check_OnInteractiveLogonDeniedWindows":
                            credentialNotifications.Add((uint)EventSessionChange.Logon_Denied_By_Windows_08); 
                            credentialNotifications.Add((uint)EventSessionChange.Logon_Denied_By_Windows_09);
                            credentialNotifications.Add((uint)EventSessionChange.Logon_Denied_By_Windows_10);
                            credentialNotifications.Add((uint)EventSessionChange.Logon_Denied_By_Windows_11);
                            credentialNotifications.Add((uint)EventSessionChange.Logon_Denied_By_Windows_08_UnlockWorkstation);
                            credentialNotifications.Add((uint)EventSessionChange.Logon_Denied_By_Windows_09_UnlockWorkstation);
                            credentialNotifications.Add((uint)EventSessionChange.Logon_Denied_By_Windows_10_UnlockWorkstation);
                            credentialNotifications.Add((uint)EventSessionChange.Logon_Denied_By_Windows_11_UnlockWorkstation);
                            break;
                        case "check_OnInteractiveLogon":            
                            credentialNotifications.Add((uint)EventSessionChange.Logon_Accepted); 
                            break;
                        case "check_OnInteractiveLogoff":
                            credentialNotifications.Add((uint)EventSessionChange.Logoff); 
                            break;
                        // The lock row stands for two codes, so ticking it adds both Lock and
                        // Disconnection.
                        case "check_OnInteractiveLock":
                            credentialNotifications.Add((uint)EventSessionChange.Lock);
                            credentialNotifications.Add((uint)EventSessionChange.Disconnection);
                            break;
                        case "check_OnInteractiveUnlock":
                            credentialNotifications.Add((uint)EventSessionChange.Unlock);
                            credentialNotifications.Add((uint)EventSessionChange.Reconnection); 
                            break;

                        // The RAS and IIS Windows-denied boxes add only four codes each, with no
                        // UnlockWorkstation variants.
                        case "check_OnRasLogonDeniedUserLock":
                            credentialNotifications.Add((uint)EventSessionChange.RAS_Logon_Denied_By_UserLock); 
                            break;
                        case "check_OnRasLogonDeniedWindows":
                            credentialNotifications.Add((uint)EventSessionChange.RAS_Logon_Denied_By_Windows_08);
                            credentialNotifications.Add((uint)EventSessionChange.RAS_Logon_Denied_By_Windows_09);
                            credentialNotifications.Add((uint)EventSessionChange.RAS_Logon_Denied_By_Windows_10);
                            credentialNotifications.Add((uint)EventSessionChange.RAS_Logon_Denied_By_Windows_11);
                            break;
                        case "check_OnRasLogon":
                            credentialNotifications.Add((uint)EventSessionChange.RAS_Logon_Accepted); 
                            break;
                        case "check_OnRasLogoff":
                            credentialNotifications.Add((uint)EventSessionChange.RAS_Logoff); 
                            break;

                        case "check_OnIisLogonDeniedUserLock":
                            credentialNotifications.Add((uint)EventSessionChange.IIS_Logon_Denied_By_UserLock); 
                            break;
                        case "check_OnIisLogonDeniedWindows":
                            credentialNotifications.Add((uint)EventSessionChange.IIS_Logon_Denied_By_Windows_08);
                            credentialNotifications.Add((uint)EventSessionChange.IIS_Logon_Denied_By_Windows_09);
                            credentialNotifications.Add((uint)EventSessionChange.IIS_Logon_Denied_By_Windows_10);
                            credentialNotifications.Add((uint)EventSessionChange.IIS_Logon_Denied_By_Windows_11); 
                            break;
                        case "check_OnIisLogon":
                            credentialNotifications.Add((uint)EventSessionChange.IIS_Logon_Accepted); 
                            break;
                        case "check_OnIisLogoff":
                            credentialNotifications.Add((uint)EventSessionChange.IIS_Logoff); 
                            break;
                    }
                }
            }
            return credentialNotifications;
        }

        /// <summary>
        /// Only ever ticks boxes and never unticks them. Boxes that are already ticked stay ticked,
        /// which is why Cancel clears them all before calling this.
        /// </summary>
        public void SetNotifications(Notifications notifications)
        {
            // Only the first call stores the set as the Cancel snapshot. Later calls, Cancel's own
            // included, do not overwrite it.
            if (_CredentialNotificationsOld == null)
            {
                _CredentialNotificationsOld = notifications;
            }

            // Walks every EventSessionChange value and asks the set whether it contains that
            // value. The order of the set does not matter, and duplicates have no extra effect.
            foreach (int value in Enum.GetValues(typeof(EventSessionChange)))
            {
                if (notifications.Contains((uint)value))
                {
                    // Each tick raises CheckedChanged, which runs checkEdit_CheckedChanged and any
                    // OnChanged subscribers once per box changed.
                    switch ((EventSessionChange)value)
                    {
                        // Unknown, Unlock_Failed, RAS_Unlock_Accepted and RAS_Unlock_Failed have
                        // no box, so these codes are ignored on load and GetNotifications never
                        // produces them.
                        case EventSessionChange.Unknown:
                            break;
                        case EventSessionChange.Logon_Accepted:
                            check_OnInteractiveLogon.CheckState = CheckState.Checked;
                            break;
                        case EventSessionChange.Logoff:
                            check_OnInteractiveLogoff.CheckState = CheckState.Checked;
                            break;
                        case EventSessionChange.Lock:
                            check_OnInteractiveLock.CheckState = CheckState.Checked;
                            break;
                        case EventSessionChange.Unlock:
                            check_OnInteractiveUnlock.CheckState = CheckState.Checked;
                            break;
                        // Several codes share one box. Disconnection alone ticks the lock box, and
                        // GetNotifications then returns both Lock and Disconnection for it.
                        case EventSessionChange.Disconnection:
                            check_OnInteractiveLock.CheckState = CheckState.Checked;
                            break;
                        case EventSessionChange.Reconnection:
                            check_OnInteractiveUnlock.CheckState = CheckState.Checked;
                            break;
                        case EventSessionChange.Logon_Denied_By_UserLock:
                            check_OnInteractiveLogonDeniedUserLock.CheckState = CheckState.Checked;
                            break;
                        case EventSessionChange.Logon_Denied_By_Windows_08:
                        case EventSessionChange.Logon_Denied_By_Windows_09:
                        case EventSessionChange.Logon_Denied_By_Windows_10:
                        case EventSessionChange.Logon_Denied_By_Windows_11:
                            check_OnInteractiveLogonDeniedWindows.CheckState = CheckState.Checked;
                            break;
                        case EventSessionChange.Unlock_Failed:
                            break;
                        case EventSessionChange.Logon_Denied_By_Windows_08_UnlockWorkstation:
                        case EventSessionChange.Logon_Denied_By_Windows_09_UnlockWorkstation:
                        case EventSessionChange.Logon_Denied_By_Windows_10_UnlockWorkstation:
                        case EventSessionChange.Logon_Denied_By_Windows_11_UnlockWorkstation:
                            check_OnInteractiveLogonDeniedWindows.CheckState = CheckState.Checked;
                            break;
                        case EventSessionChange.RAS_Logon_Denied_By_UserLock:
                            check_OnRasLogonDeniedUserLock.CheckState = CheckState.Checked;
                            break;
                        case EventSessionChange.RAS_Logon_Denied_By_Windows_08:
                        case EventSessionChange.RAS_Logon_Denied_By_Windows_09:
                        case EventSessionChange.RAS_Logon_Denied_By_Windows_10:
                        case EventSessionChange.RAS_Logon_Denied_By_Windows_11:
                            check_OnRasLogonDeniedWindows.CheckState = CheckState.Checked;
                            break;
                        case EventSessionChange.RAS_Logon_Accepted:
                            check_OnRasLogon.CheckState = CheckState.Checked;
                            break;
                        case EventSessionChange.RAS_Unlock_Accepted:
                            break;
                        case EventSessionChange.RAS_Logoff:
                            check_OnRasLogoff.CheckState = CheckState.Checked;
                            break;
                        case EventSessionChange.RAS_Unlock_Failed:
                            break;
                        case EventSessionChange.IIS_Logon_Denied_By_UserLock:
                            check_OnIisLogonDeniedUserLock.CheckState = CheckState.Checked;
                            break;
                        case EventSessionChange.IIS_Logon_Denied_By_Windows_08:
                        case EventSessionChange.IIS_Logon_Denied_By_Windows_09:
                        case EventSessionChange.IIS_Logon_Denied_By_Windows_10:
                        case EventSessionChange.IIS_Logon_Denied_By_Windows_11:
                            check_OnIisLogonDeniedWindows.CheckState = CheckState.Checked;
                            break;
                        case EventSessionChange.IIS_Logon_Accepted:
                            check_OnIisLogon.CheckState = CheckState.Checked;
                            break;
                        case EventSessionChange.IIS_Logoff:
                            check_OnIisLogoff.CheckState = CheckState.Checked;
                            break;
                    }
                }
            }

            // Refreshes the summary once at the end, in case no box changed and so no
            // CheckedChanged event ran.
            SetPopupContainerEdit_EditValue();
        }

        /// <summary>
        /// Shows NoEvent when no box is ticked and AllEvents when every box is ticked. Otherwise it
        /// shows the count followed by the Events text, so 5 of the 14 designer boxes ticked gives
        /// "5 " followed by that text.
        /// </summary>
        private void SetPopupContainerEdit_EditValue()
        {
            List<Control> checks = Global.GetAllControls(popupContainerControlEvent, typeof(CheckEdit));
            int countChecked = checks.Where(ctrl => ((CheckEdit)ctrl).Checked).Count();
            if (countChecked == 0)
                popupContainerEditSelect.EditValue = Properties.Resources.NoEvent;
            else if (countChecked == checks.Count())
                popupContainerEditSelect.EditValue = Properties.Resources.AllEvents;
            else
                popupContainerEditSelect.EditValue = string.Format("{0} {1}", countChecked, Properties.Resources.Events);
        }

        /// <summary>
        /// Handler for every box. It keeps at least one box ticked and refreshes the summary.
        /// </summary>
        private void checkEdit_CheckedChanged(object sender, EventArgs e)
        {
            List<Control> checks = Global.GetAllControls(popupContainerControlEvent, typeof(CheckEdit));
            CheckEdit check = sender as CheckEdit;
            // When this change leaves no box ticked, the box the user just unticked is ticked
            // again. Cancel sets _clearingChecks so that it can empty all boxes on purpose.
            if (!_clearingChecks && checks.Where(ctrl => ((CheckEdit)ctrl).Checked).Count() == 0)
            {
                // Setting Checked raises CheckedChanged again. The nested call sees one ticked
                // box, so it does not loop, and OnChanged subscribers receive that event too.
                check.Checked = true;
            }
            SetPopupContainerEdit_EditValue();
        }

        /// <summary>
        /// Returns the boxes to the snapshot and closes the popup without accepting.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            List<Control> checks = Global.GetAllControls(popupContainerControlEvent, typeof(CheckEdit));
            // Must be set before the loop. Otherwise the guard in checkEdit_CheckedChanged would
            // re-tick the last box being cleared.
            _clearingChecks = true;
            foreach (CheckEdit check in checks)
            {
                check.Checked = false;
            }
            // Reset before restoring, so later user unticks are guarded again. Each cleared box
            // has already raised CheckedChanged along the way.
            _clearingChecks = false;
            // SetNotifications only ticks boxes, so the earlier clearing is what removes ticks
            // that are not in the snapshot. This call does not replace the snapshot.
            SetNotifications(_CredentialNotificationsOld);

            ((sender as SimpleButton).Parent as PopupContainerControl).OwnerEdit.CancelPopup();
        }

        /// <summary>
        /// Accepts the current ticks as the new snapshot, so a later Cancel returns to this state.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Stores a fresh set built from the boxes, not the value passed to SetNotifications.
            _CredentialNotificationsOld = GetNotifications();

            ((sender as SimpleButton).Parent as PopupContainerControl).OwnerEdit.ClosePopup();
        }

        /// <summary>
        /// Subscribers are attached to each box's CheckedChanged rather than to the control, so the
        /// sender they receive is the CheckEdit that changed. They also fire for changes made in
        /// code by SetNotifications, Cancel and the last-box guard.
        /// </summary>
        public event EventHandler OnChanged
        {
            add
            {
                // Works on the boxes present when the handler is added. It adds the handler to
                // each of them, and remove takes it off each of them in the same way.
                List<Control> checks = Global.GetAllControls(popupContainerControlEvent, typeof(CheckEdit));
                foreach (CheckEdit check in checks)
                {
                    check.CheckedChanged += value;
                }
            }
            remove
            {
                List<Control> checks = Global.GetAllControls(popupContainerControlEvent, typeof(CheckEdit));
                foreach (CheckEdit check in checks)
                {
                    check.CheckedChanged -= value;
                }
            }
        }

        /// <summary>
        /// Keeps the drop-down editor as wide as the control. Its height stays as it is.
        /// </summary>
        private void EventSessionNewControl_SizeChanged(object sender, EventArgs e)
        {
            popupContainerEditSelect.Size = new System.Drawing.Size(Width, popupContainerEditSelect.Height);
        }
    }
}
