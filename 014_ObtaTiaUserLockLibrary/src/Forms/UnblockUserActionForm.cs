using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.Forms
{
    /// <summary>
    /// Confirms unblocking a user blocked by UserLock: shows the account and the message its
    /// blocked sessions get. OK sets NewIsLockedByUserlock to false; the caller then unblocks the
    /// account on the server. Sibling of BlockUserActionForm.
    /// </summary>
    public class UnblockUserActionForm : BaseForm
    {
        ProtectedAccount _ProtectedAccount;

        private LabelControl labelControlMessage;
        private MemoEdit memoEditMessage;

        public bool NewIsLockedByUserlock { get; set; }
        public string NewLockedByUserlockMsg { get; set; }

        public UnblockUserActionForm()
        {
            InitializeComponent();
        }

        public UnblockUserActionForm(ProtectedAccount protectedAccount)
        {
            InitializeComponent();
            InitWithAProtectedAccount(protectedAccount);
        }

        /// <summary>
        /// With a null account the form keeps its defaults.
        /// </summary>
        private void InitWithAProtectedAccount(ProtectedAccount protectedAccount)
        {
            _ProtectedAccount = protectedAccount;
            if (_ProtectedAccount == null)
                return;

            _ProtectedAccount.GetInfo();
            NewIsLockedByUserlock = _ProtectedAccount.IsLockedByUserlock;
            NewLockedByUserlockMsg = _ProtectedAccount.LockedByUserlockMsg;

            Title = _ProtectedAccount.FullName;
            memoEditMessage.Text = NewLockedByUserlockMsg;
            // Only a blocked account can be unblocked; for any other the dialog is a notice.
            simpleButtonOk.Enabled = NewIsLockedByUserlock;
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            NewIsLockedByUserlock = false;
        }

        private void InitializeComponent()
        {
            labelControlMessage = new LabelControl();
            memoEditMessage = new MemoEdit();

            Text = Resources.UnblockUser;
            simpleButtonOk.Text = Resources.UnblockUser;
            simpleButtonOk.Click += simpleButtonOk_Click;
            simpleButtonReset.Visible = false;

            splitContainer1.SplitterDistance = 48;

            labelControlMessage.Text = Resources.Message;
            labelControlMessage.Location = new Point(12, 12);
            labelControlMessage.Name = "labelControlMessage";

            memoEditMessage.Location = new Point(12, 32);
            memoEditMessage.Size = new Size(360, 110);
            memoEditMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            memoEditMessage.ReadOnly = true;
            memoEditMessage.Name = "memoEditMessage";

            splitContainer1.Panel2.Controls.Add(labelControlMessage);
            splitContainer1.Panel2.Controls.Add(memoEditMessage);

            ClientSize = new Size(384, 260);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "UnblockUserActionForm";
        }
    }
}
