/*
 * A dialog that maps session-change notification codes to checkboxes and back. Each CheckEdit is
 * tied to an EventSessionChange member by the part of its name after the first underscore, and
 * CredentialNotifications converts between checked boxes and a Notifications set of uint codes.
 * Each group "all" box has a Tag naming a sibling TableLayoutPanel; its state is computed from
 * that panel's boxes, and changing it sets every box in the panel. The _Initialize flag keeps the
 * at-least-one-checked rule from firing while values are loaded.
 */
using DevExpress.XtraEditors;
using ObtaTia.UserLockLibrary.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObtaTia.DocumentLibrary;

namespace ObtaTia.UserLockLibrary.Forms
{
    public partial class CustomConnectionEventsForm : BaseForm
    {
        #region Private Variables

        /// <summary>
        /// True only while the notifications constructor loads values; checkEdit_CheckedChanged
        /// returns early while it is set.
        /// </summary>
        private bool _Initialize;
        private Notifications _CredentialNotifications;

        #endregion Private Variables

        #region Constructors

        public CustomConnectionEventsForm()
        {
            InitializeComponent();
            // Captions from resources are then overwritten by translated enum names for boxes
            // whose name suffix matches a member.
            Title = Resources.CustomConnectionEvents;
            TranslateCheckEditText();
        }

        public CustomConnectionEventsForm(Notifications notifications)
            : this()
        {
            // Set before loading so each box checked during load does not run the
            // at-least-one-checked rule.
            _Initialize = true;
            CredentialNotifications = notifications;

            LogonDeniedWindowsSimplified(tableLayoutPanel_InteractiveAllLogonLockDisconnect, checkEdit_InteractiveAllLogonLockDisconnect);
            LogonDeniedWindowsSimplified(tableLayoutPanel_InteractiveAllLogonUnlockReconnect, checkEdit_InteractiveAllLogonUnlockReconnect);
            LogonDeniedWindowsSimplified(tableLayoutPanel_InteractiveAllLogonDeniedWindows, checkEdit_InteractiveAllLogonDeniedWindows);
            LogonDeniedWindowsSimplified(tableLayoutPanel_RasAllLogonDeniedWindows, checkEdit_RasAllLogonDeniedWindows);
            LogonDeniedWindowsSimplified(tableLayoutPanel_IisAllLogonDeniedWindows, checkEdit_IisAllLogonDeniedWindows);

            _Initialize = false;
        }

        #endregion Constructors

        #region Public Properties

        public Notifications CredentialNotifications
        {
            get
            {
                // Rebuilt from the controls on each read; a box counts only if it is checked and
                // its suffix parses as an EventSessionChange name, e.g. "checkEdit_OnRasLogon"
                // yields "OnRasLogon".
                List<Control> cList = Global.GetAllControls(this, typeof(CheckEdit));
                Notifications notifications = new Notifications();

                foreach (CheckEdit cEdit in cList)
                {
                    if (cEdit.Checked)
                    {
                        // With no underscore, IndexOf gives -1, so the whole name is used.
                        string name = cEdit.Name.Substring(cEdit.Name.IndexOf('_') + 1);

                        EventSessionChange esc;
                        if (Enum.TryParse(name, out esc)) notifications.Add(Convert.ToUInt32(esc));
                    }
                }

                return notifications;
            }
            set
            {
                // A null value is treated as an empty set, which checks nothing.
                _CredentialNotifications = value ?? new Notifications();

                List<Control> cList = Global.GetAllControls(this, typeof(CheckEdit));

                // This only ever checks boxes; boxes whose code is absent keep their current
                // state.
                foreach (int sec in Enum.GetValues(typeof(EventSessionChange)))
                {
                    if (_CredentialNotifications.Contains((uint)sec))
                    {
                        string name = Enum.GetName(typeof(EventSessionChange), sec);
                        // Find returns the first box whose suffix equals the member name, or null
                        // if there is none.
                        CheckEdit cEdit = (CheckEdit)cList.Find(ctrl => ((CheckEdit)ctrl).Name.Substring(((CheckEdit)ctrl).Name.IndexOf('_') + 1).Equals(name));

                        if (cEdit != null) cEdit.Checked = true;
                    }
                }
            }
        }

        #endregion Public Properties

        #region Private Methods

        private void TranslateCheckEditText()
        {
            List<Control> cList = Global.GetAllControls(this, typeof(CheckEdit));

            foreach (EventSessionChange name in Enum.GetValues(typeof(EventSessionChange)))
            {
                CheckEdit cEdit = (CheckEdit)cList.Find(ctrl => ((CheckEdit)ctrl).Name.Substring(((CheckEdit)ctrl).Name.IndexOf('_') + 1).Equals(name.ToString()));
                if (cEdit != null) cEdit.Text = EnumTranlater.Translate(name);
            }
        }

        /// <summary>
        /// Called only from the notifications constructor. With 4 boxes in the panel and 2 checked,
        /// the all box becomes Indeterminate; with none checked or an empty panel it becomes
        /// Unchecked.
        /// </summary>
        private void LogonDeniedWindowsSimplified(TableLayoutPanel tableLayoutPanel, CheckEdit checkEditAll)
        {
            List<Control> tableControlList = Global.GetAllControls(tableLayoutPanel, typeof(CheckEdit));

            int chekedCount = 0;
            int unCheckedCount = 0;

            foreach (CheckEdit cEdit in tableControlList)
            {
                if (cEdit.Checked) chekedCount++;
                else unCheckedCount++;
            }

            if (chekedCount == 0) checkEditAll.CheckState = CheckState.Unchecked;
            else if (unCheckedCount == 0) checkEditAll.CheckState = CheckState.Checked;
            else
            {
                // Grayed is allowed only long enough to show the mixed state, so later user clicks
                // toggle just checked and unchecked.
                checkEditAll.Properties.AllowGrayed = true;
                checkEditAll.CheckState = CheckState.Indeterminate;
                checkEditAll.Properties.AllowGrayed = false;
            }

            // Subscribed after the state is set, so this initial sync does not push a value into
            // the panel's boxes.
            checkEditAll.CheckStateChanged += checkEditAll_CheckStateChanged;
        }

        #endregion Private Methods

        #region Event Handlers

        #region checkEdit

        private void checkEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (_Initialize) return;

            CheckEdit currentEdit = sender as CheckEdit;
            List<Control> cList = Global.GetAllControls(this, typeof(CheckEdit));

            // If no visible box remains checked, the sender is checked again, so at least one
            // visible box always stays checked.
            if (cList.Where(ctrl => ((CheckEdit)ctrl).Checked && ctrl.Visible).Count() == 0) currentEdit.Checked = true;
        }

        private void checkEditAll_CheckStateChanged(object sender, EventArgs e)
        {
            CheckEdit currentEdit = sender as CheckEdit;
            // Searches only the box's own parent, not nested controls; the [0] index throws if no
            // control has the Tag's name.
            TableLayoutPanel parentEdit = currentEdit.Parent.Controls.Find(currentEdit.Tag.ToString(), false)[0] as TableLayoutPanel;

            List<Control> cList = Global.GetAllControls(parentEdit, typeof(CheckEdit));

            foreach (CheckEdit cEdit in cList) cEdit.Checked = currentEdit.Checked;
        }

        #endregion checkEdit

        #endregion Event Handlers
    }
}
