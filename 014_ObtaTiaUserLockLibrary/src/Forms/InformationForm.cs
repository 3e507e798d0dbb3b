/*
 * Builds a fixed-size notice dialog in code: a read-only memo fills the window, and a bottom strip
 * holds the check box and the OK button. The caller fills DisplayedMessage, shows the form modally
 * and reads DisplayNextTime after it closes.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ObtaTia.UserLockLibrary.Forms
{
    /// <summary>
    /// A notice with a "display next time" box. The caller sets the message and the caption,
    /// shows the dialog and reads DisplayNextTime afterwards (checked by default).
    /// </summary>
    public class InformationForm : XtraForm
    {
        private MemoEdit memoEditMessage;
        private CheckEdit checkEditDisplayNextTime;
        private SimpleButton simpleButtonOk;
        private PanelControl panelBottom;

        public InformationForm()
        {
            memoEditMessage = new MemoEdit();
            checkEditDisplayNextTime = new CheckEdit();
            simpleButtonOk = new SimpleButton();
            panelBottom = new PanelControl();

            memoEditMessage.Dock = DockStyle.Fill;
            memoEditMessage.ReadOnly = true;
            // Tab skips the memo, so keyboard focus moves only between the check box and OK.
            memoEditMessage.TabStop = false;

            checkEditDisplayNextTime.Text = "Display next time";
            checkEditDisplayNextTime.Checked = true;
            checkEditDisplayNextTime.Dock = DockStyle.Fill;

            simpleButtonOk.Text = Properties.Resources.OK;
            // Clicking OK closes a modal dialog with DialogResult.OK without needing a Click
            // handler, and AcceptButton lets Enter do the same.
            simpleButtonOk.DialogResult = DialogResult.OK;
            simpleButtonOk.Dock = DockStyle.Right;
            simpleButtonOk.Width = 80;

            panelBottom.Dock = DockStyle.Bottom;
            panelBottom.Height = 36;
            panelBottom.Padding = new Padding(6);
            panelBottom.Controls.Add(checkEditDisplayNextTime);
            panelBottom.Controls.Add(simpleButtonOk);

            Controls.Add(memoEditMessage);
            Controls.Add(panelBottom);

            AcceptButton = simpleButtonOk;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        public string DisplayedMessage
        {
            get { return memoEditMessage.Text; }
            set { memoEditMessage.Text = value; }
        }

        /// <summary>
        /// The check box state stays readable after the dialog closes, including when it is closed
        /// from the title bar, so the caller gets the user's choice however the dialog was
        /// dismissed.
        /// </summary>
        public bool DisplayNextTime
        {
            get { return checkEditDisplayNextTime.Checked; }
            set { checkEditDisplayNextTime.Checked = value; }
        }
    }
}
