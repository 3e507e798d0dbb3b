/*
 * Edits an account's domain, name and password in four text boxes that the Domain, AccountName and
 * Password properties read and write directly. Typing in the account box re-runs UpdateButtons,
 * which enables OK only for a non-blank name. The password match is checked only in ValidateData,
 * which warns and fails on a mismatch. Two helpers build the controls in code, placing each label
 * and its box on a shared row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ObtaTia.DocumentLibrary.Forms
{
    /// <summary>
    /// Dialog for an account: domain, account name and password, the password typed twice. OK
    /// needs an account name and two identical passwords.
    /// </summary>
    public class AccountForm : DialogFormBase
    {
        private LabelControl labelDomain;
        private LabelControl labelAccountName;
        private LabelControl labelPassword;
        private LabelControl labelConfirmPassword;
        private TextEdit textEditDomain;
        private TextEdit textEditAccountName;
        private TextEdit textEditPassword;
        private TextEdit textEditConfirmPassword;

        public AccountForm()
        {
            InitializeComponent();
            UpdateButtons();
        }

        /// <summary>
        /// Runs the parameterless constructor first so the boxes exist. The confirm box gets the
        /// same password so that an unchanged password passes the match check. Setting AccountName
        /// fires TextChanged, which refreshes OK.
        /// </summary>
        public AccountForm(string accountName, string domain, string password)
            : this()
        {
            AccountName = accountName;
            Domain = domain;
            Password = password;
            textEditConfirmPassword.Text = password;
        }

        public string Domain
        {
            get { return textEditDomain.Text; }
            set { textEditDomain.Text = value; }
        }

        public string AccountName
        {
            get { return textEditAccountName.Text; }
            set { textEditAccountName.Text = value; }
        }

        public string Password
        {
            get { return textEditPassword.Text; }
            set { textEditPassword.Text = value; }
        }

        protected override bool ValidateData()
        {
            // Ordinal, case-sensitive comparison. A mismatch warns and fails before the name is
            // checked, so a blank name with matching passwords returns false with no message.
            if (textEditPassword.Text != textEditConfirmPassword.Text)
            {
                XtraMessageBox.Show(this, Properties.Resources.PasswordProblemNotIdentically, Properties.Resources.PasswordProblem,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return !string.IsNullOrWhiteSpace(AccountName);
        }

        private void UpdateButtons()
        {
            simpleButtonOk.Enabled = !string.IsNullOrWhiteSpace(AccountName);
        }

        private void textEditAccountName_TextChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        /// <summary>
        /// The box sits at x 140 and is 242 wide, so its right edge is 12 pixels inside the
        /// 394-pixel client; the anchors stretch it with the form.
        /// </summary>
        private static TextEdit CreateTextEdit(string name, int top, int tabIndex, bool password)
        {
            TextEdit textEdit = new TextEdit();
            ((System.ComponentModel.ISupportInitialize)(textEdit.Properties)).BeginInit();
            textEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textEdit.Location = new Point(140, top);
            textEdit.Name = name;
            textEdit.Size = new Size(242, 20);
            textEdit.TabIndex = tabIndex;
            if (password)
                textEdit.Properties.PasswordChar = '*';
            ((System.ComponentModel.ISupportInitialize)(textEdit.Properties)).EndInit();
            return textEdit;
        }

        private static LabelControl CreateLabel(string name, string text, int top, int tabIndex)
        {
            // Shifted 3 pixels down to sit level with the 20-pixel box on the same row; rows are
            // 30 apart (15, 45, 75, 105).
            return new LabelControl { Location = new Point(12, top + 3), Name = name, Size = new Size(120, 13), TabIndex = tabIndex, Text = text };
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.labelDomain = CreateLabel("labelDomain", "Domain", 15, 0);
            this.textEditDomain = CreateTextEdit("textEditDomain", 15, 1, false);
            this.labelAccountName = CreateLabel("labelAccountName", "Account", 45, 2);
            this.textEditAccountName = CreateTextEdit("textEditAccountName", 45, 3, false);
            this.textEditAccountName.TextChanged += new EventHandler(this.textEditAccountName_TextChanged);
            this.labelPassword = CreateLabel("labelPassword", "Password", 75, 4);
            this.textEditPassword = CreateTextEdit("textEditPassword", 75, 5, true);
            this.labelConfirmPassword = CreateLabel("labelConfirmPassword", "Confirm password", 105, 6);
            this.textEditConfirmPassword = CreateTextEdit("textEditConfirmPassword", 105, 7, true);
            // 
            // AccountForm
            // 
            this.ClientSize = new Size(394, 180);
            this.Controls.AddRange(new Control[] {
                this.labelDomain, this.textEditDomain,
                this.labelAccountName, this.textEditAccountName,
                this.labelPassword, this.textEditPassword,
                this.labelConfirmPassword, this.textEditConfirmPassword });
            this.Name = "AccountForm";
            this.Text = "Account";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
