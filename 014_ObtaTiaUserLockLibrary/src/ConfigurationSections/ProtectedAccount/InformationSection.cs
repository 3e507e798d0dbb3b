/*
 * Shows whether a protected account is blocked by UserLock and lets the user queue a block, an
 * unblock or a new block message for it. LoadProperties takes the account from a one-item
 * selection and copies its lock state into _IsBlock. Each button handler acts only when the
 * account's stored lock state suits the button; otherwise it shows a warning. A handler opens a
 * ProtectedAccountPropertiesConfig dialog, keeps the chosen state, message and options in fields,
 * and sets IsModified. ApplyProperties then sends BlockAUser or UnblockAUser to the account's
 * server, and UpdateSection redraws the title, image, text and buttons after each step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount
{
    public partial class InformationSection : PropertySection
    {
        /// <summary>
        /// With more than one account selected, LoadProperties does not replace
        /// currentProtectedAccount, so the section keeps showing the account it already held.
        /// </summary>
        private bool _MultiSelection;
        /// <summary>
        /// Starts empty and goes to BlockAUser unchanged unless the edit-message dialog returned
        /// non-blank text.
        /// </summary>
        private string _EditMessage = "";
        /// <summary>
        /// True while a change picked in a dialog waits for ApplyProperties; UpdateSection then
        /// hides all three buttons so no second action can be queued.
        /// </summary>
        private bool _NeedToHideActionButtons;
        UserLockLibrary.ProtectedAccount currentProtectedAccount; 
        /// <summary>
        /// This flag and the next are copied from the dialog after Block or Unblock and passed to
        /// BlockAUser on apply.
        /// </summary>
        bool _CloseAllSessionsAfterBlocking;
        bool _PermanentPAToCreate;

        public InformationSection()
        {
            InitializeComponent();
        }

        public override void LoadProperties(object propertyObject)
        {
            var paList = (List<UserLockLibrary.ProtectedAccount>)propertyObject;
            _MultiSelection = paList.Count > 1;

            if (!_MultiSelection)
            {
                currentProtectedAccount = paList[0];
            }

            // Null only if no single-account load has happened yet, for example when the first
            // load was a multi-selection; the section then keeps its designer layout.
            if (currentProtectedAccount != null)
            {
                _IsBlock = currentProtectedAccount.IsLockedByUserlock;
                UpdateSection();
            }
            // Freshly loaded values match the stored state, so nothing is pending.
            IsModified = false;
        }

        /// <summary>
        /// The request always targets the current account, through that account's server; a
        /// multi-selection therefore changes only one account.
        /// </summary>
        public override void ApplyProperties(object propertyObject)
        {
            GetProtectedAccountIList(propertyObject);

            if (_IsBlock)
            {
                currentProtectedAccount.UserLockServer.BlockAUser(currentProtectedAccount.Name, _PermanentPAToCreate, _EditMessage, _CloseAllSessionsAfterBlocking);
            }
            else
            {
                currentProtectedAccount.UserLockServer.UnblockAUser(currentProtectedAccount.Name);
            }

            // Clearing the flag before UpdateSection brings back the buttons that suit the new
            // state.
            _NeedToHideActionButtons = false;

            UpdateSection();
        }

        IList GetProtectedAccountIList(object propertyObject)
        {
            // The cast throws InvalidCastException for anything other than a List of
            // ProtectedAccount; the items are copied in order into a new ArrayList.
            List<UserLockLibrary.ProtectedAccount> _ObjList = (List<UserLockLibrary.ProtectedAccount>)propertyObject;
            IList _IList = new ArrayList();

            foreach (UserLockLibrary.ProtectedAccount _ProtectedAccount in _ObjList)
            {
                _IList.Add(_ProtectedAccount);
            }
            return _IList;
        }

        void simpleButtonEditMsg_Click(object sender, EventArgs e)
        {
            if(currentProtectedAccount != null && currentProtectedAccount.IsLockedByUserlock)
            { 
                var propertyfrm = new ProtectedAccountPropertiesConfig(currentProtectedAccount.UserLockServer, new List<UserLockLibrary.ProtectedAccount>() { currentProtectedAccount });

                string temp = propertyfrm.OnEditMessage(_EditMessage);
            
                // A blank result keeps the earlier message instead of clearing it.
                if (!string.IsNullOrWhiteSpace(temp))
                {
                    _EditMessage = temp;
                }

                // Counts as modified only when the message is non-blank and differs from the
                // stored one ignoring case; for example, stored "Locked" and edited "LOCKED"
                // compare equal, so IsModified stays false and the buttons stay visible.
                IsModified = !string.IsNullOrWhiteSpace(_EditMessage)
                                && string.Compare(currentProtectedAccount.LockedByUserlockMsg, _EditMessage, true) != 0;

                _NeedToHideActionButtons = IsModified;
                UpdateSection();
                return;
            }
            
            XtraMessageBox.Show(this, Resources.ProtectedAccountsReloadTab, DocumentLibrary.Global.ApplicationName, MessageBoxButtons.OK,MessageBoxIcon.Warning);
        }

        bool _IsBlock
        { get; set; }

        void simpleButtonUnBlock_Click(object sender, EventArgs e)
        {
            // Saved for comparison with the dialog result; for example, _IsBlock true and
            // OnUnblockUser returning false give IsModified true, hide the buttons and show the
            // unblocked title until apply.
            var _FormBlock = _IsBlock;

            // The guard checks the account's stored lock state, not the pending _IsBlock.
            if (currentProtectedAccount != null && currentProtectedAccount.IsLockedByUserlock)
            {
                var propertyfrm = new ProtectedAccountPropertiesConfig(currentProtectedAccount.UserLockServer, new List<UserLockLibrary.ProtectedAccount>() { currentProtectedAccount });

                _IsBlock = propertyfrm.OnUnblockUser();
                _CloseAllSessionsAfterBlocking = propertyfrm.CloseAllSessionsAfterBlocking;
                _PermanentPAToCreate = propertyfrm.PermanentPAToCreate;
                IsModified = !(_FormBlock == _IsBlock);

                _NeedToHideActionButtons = IsModified;
                UpdateSection();
                return;
            }
            
            XtraMessageBox.Show(this, Resources.ProtectedAccountsReloadTab, DocumentLibrary.Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void simpleButtonBlock_Click(object sender, EventArgs e)
        {
            // Works like the unblock handler but only for an account not locked by UserLock;
            // OnBlockUser turning false into true marks the section modified.
            var _FormBlock = _IsBlock;

            if (currentProtectedAccount != null && !currentProtectedAccount.IsLockedByUserlock)
            {
                var propertyfrm = new ProtectedAccountPropertiesConfig(currentProtectedAccount.UserLockServer, new List<UserLockLibrary.ProtectedAccount>() { currentProtectedAccount });

                _IsBlock = propertyfrm.OnBlockUser();
                _CloseAllSessionsAfterBlocking = propertyfrm.CloseAllSessionsAfterBlocking;
                _PermanentPAToCreate = propertyfrm.PermanentPAToCreate;
                IsModified = !(_FormBlock == _IsBlock);

                _NeedToHideActionButtons = IsModified;
                UpdateSection();
                return;
            }
            XtraMessageBox.Show(this, Resources.ProtectedAccountsReloadTab, DocumentLibrary.Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Hides the buttons first when a change is pending, then sets the title, colour, image and
        /// action text from _IsBlock.
        /// </summary>
        void UpdateSection()
        {
            if (_NeedToHideActionButtons)
            {
                simpleButtonUnblock.Visible = false;
                simpleButtonBlock.Visible = false;
                simpleButtonEditMsg.Visible = false;
            }

            if (_IsBlock)
            {
                labelTitle.Text = Resources.UserBlocked;
                labelTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(221, 85, 51);
                // These keys match the names given to imageCollection1's images in
                // InitializeComponent.
                picturePABlocked.Image = imageCollection1.Images["user_blocked"];
                labelControlAction.Text = Resources.UserBlockedText;

                // Blocked accounts offer Unblock and Edit message; unblocked ones offer only
                // Block.
                if (!_NeedToHideActionButtons)
                {
                    simpleButtonUnblock.Visible = true;
                    simpleButtonBlock.Visible = false;
                    simpleButtonEditMsg.Visible = true;
                }
            }
            // User NOT blocked
            else
            {
                labelTitle.Text = Resources.UserUnblocked;
                labelTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(153, 204, 68);
                picturePABlocked.Image = imageCollection1.Images["user_unblocked"];
                labelControlAction.Text = Resources.UserUnblockedText;

                if (!_NeedToHideActionButtons)
                {
                    simpleButtonUnblock.Visible = false;
                    simpleButtonBlock.Visible = true;
                    simpleButtonEditMsg.Visible = false;
                }
            }
        }
    }
}
