/*
 * A settings page that shows the server's administrative domain, account and password, lets the
 * user edit them, and checks them against the server. LoadProperties fills the editors from a
 * ServerProperties object, runs a credential check at once, and disables the controls when the
 * connection has only read-only rights. Editing the fields updates the test button and marks the
 * page modified. ApplyProperties writes the values back only when all three are filled.
 * _ServerProperties must be set by LoadProperties or ApplyProperties before TestAdminCredentials
 * runs.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.ConfigurationSections.Server
{
    /// <summary>
    /// Settings of administrative user account
    /// </summary>
    public class AdminAccountSection : ObtaTia.DocumentLibrary.ConfigurationControls.PropertySection
    {
        private ServerProperties _ServerProperties;

        private System.ComponentModel.IContainer components;
        private TextEdit textEditAdminDomain;
        private LabelControl labelControlAdminDomain;
        private TextEdit textEditAdminAccount;
        private TextEdit textEditAdminPassword;
        private LabelControl labelControlAdminAccount;
        private LabelControl labelControlPassword;
        private SimpleButton buttonTestAccount;
        private LabelControl labelControlResultTest;
        private MemoEdit memoServiceImpersonation;

        public AdminAccountSection()
        {
            InitializeComponent();
            memoServiceImpersonation.Text = Resources.Memo_ServiceImpersonation;
        }

        public override void LoadProperties(object propertyObject)
        {
            _ServerProperties = (ServerProperties)propertyObject;

            textEditAdminDomain.Text = _ServerProperties.AdminDomain;
            textEditAdminAccount.Text = _ServerProperties.AdminAccount;
            // The password is set last because the change handler for domain and account clears
            // it. It is shown only when both domain and account are non-empty, e.g. domain "" with
            // account "admin" gives a blank password.
            textEditAdminPassword.Text = string.IsNullOrEmpty(_ServerProperties.AdminDomain) || string.IsNullOrEmpty(_ServerProperties.AdminAccount) ? "" : _ServerProperties.AdminPassword;

            TestAdminCredentials();

            // Controls are disabled only when the read-only right is granted and the full right is
            // not. A connection with neither right keeps them enabled.
            if (_ServerProperties.UserLockServer.Connection.IsAllowed(UserLockRights.ServerPropertiesRO) && !_ServerProperties.UserLockServer.Connection.IsAllowed(UserLockRights.ServerProperties))
            {
                base.DisabledControls();
            }
        }

        public override void ApplyProperties(object propertyObject)
        {
            _ServerProperties = (ServerProperties)propertyObject;

            // If any field is empty, the stored values stay unchanged, so partial credentials
            // never overwrite the saved ones.
            if (!string.IsNullOrEmpty(textEditAdminAccount.Text) && !string.IsNullOrEmpty(textEditAdminDomain.Text) && !string.IsNullOrEmpty(textEditAdminPassword.Text))
            {
                _ServerProperties.AdminDomain = textEditAdminDomain.Text;
                _ServerProperties.AdminAccount = textEditAdminAccount.Text;
                _ServerProperties.AdminPassword = textEditAdminPassword.Text;
            }
        }

        private void textEdit_EditValueChanged(object sender, EventArgs e)
        {
            TextEdit textEditControl = sender as TextEdit;
            // Changing domain or account invalidates the password, so an old password is never
            // kept with a different account. Editing the password itself keeps the other values.
            if (textEditControl == textEditAdminDomain || textEditControl == textEditAdminAccount)
            {
                textEditAdminPassword.Text = string.Empty;
            }

            UpdateButtonTest();
            base.IsModified = true;
        }

        private void UpdateButtonTest()
        {
            // The test button is enabled only when all three fields are non-empty. Clearing the
            // label hides a result that no longer matches the edited values.
            buttonTestAccount.Enabled = !string.IsNullOrEmpty(textEditAdminAccount.Text) && !string.IsNullOrEmpty(textEditAdminDomain.Text) && !string.IsNullOrEmpty(textEditAdminPassword.Text);
            labelControlResultTest.Text = string.Empty;
        }

        private void TestAdminCredentials()
        {
            // Returns without a check when the connection lacks the full ServerProperties right or
            // the server command set major version is below 8. For example, version 7.x leaves the
            // label untouched.
            if (!_ServerProperties.UserLockServer.Connection.IsAllowed(UserLockRights.ServerProperties) || _ServerProperties.UserLockServer.ServerCommandSetVersion.Major < 8)
            {
                return;
            }
            
            labelControlResultTest.Text = string.Empty;

            bool result = _ServerProperties.UserLockServer.CheckAdminCredentials(textEditAdminAccount.Text, textEditAdminDomain.Text, textEditAdminPassword.Text);

            // On failure, the connection's LastMessage is appended to the invalid text to give the
            // reason.
            labelControlResultTest.Text = result ? Resources.AdminCredentialsValid : Resources.AdminCredentialsInvalid + " " + _ServerProperties.UserLockServer.Connection.LastMessage;
            labelControlResultTest.ForeColor = result ? System.Drawing.Color.Green : System.Drawing.Color.Red;
        }

        private void buttonTestAccount_Click(object sender, EventArgs e)
        {
            TestAdminCredentials();
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, and only if it was created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdminAccountSection));
            textEditAdminDomain = new TextEdit();
            labelControlAdminDomain = new LabelControl();
            textEditAdminAccount = new TextEdit();
            textEditAdminPassword = new TextEdit();
            labelControlAdminAccount = new LabelControl();
            labelControlPassword = new LabelControl();
            buttonTestAccount = new SimpleButton();
            labelControlResultTest = new LabelControl();
            memoServiceImpersonation = new MemoEdit();
            ((System.ComponentModel.ISupportInitialize)styleControllerSection).BeginInit();
            ((System.ComponentModel.ISupportInitialize)styleControllerMedium).BeginInit();
            ((System.ComponentModel.ISupportInitialize)styleControllerTitle).BeginInit();
            ((System.ComponentModel.ISupportInitialize)styleControllerNormal).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditAdminDomain.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditAdminAccount.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditAdminPassword.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)memoServiceImpersonation.Properties).BeginInit();
            SuspendLayout();
            // 
            // textEditAdminDomain
            // 
            resources.ApplyResources(textEditAdminDomain, "textEditAdminDomain");
            textEditAdminDomain.Name = "textEditAdminDomain";
            textEditAdminDomain.EditValueChanged += new EventHandler(textEdit_EditValueChanged);
            // 
            // labelControlAdminDomain
            // 
            resources.ApplyResources(labelControlAdminDomain, "labelControlAdminDomain");
            labelControlAdminDomain.Name = "labelControlAdminDomain";
            // 
            // textEditAdminAccount
            // 
            resources.ApplyResources(textEditAdminAccount, "textEditAdminAccount");
            textEditAdminAccount.Name = "textEditAdminAccount";
            textEditAdminAccount.EditValueChanged += new EventHandler(textEdit_EditValueChanged);
            // 
            // textEditAdminPassword
            // 
            resources.ApplyResources(textEditAdminPassword, "textEditAdminPassword");
            textEditAdminPassword.Name = "textEditAdminPassword";
            textEditAdminPassword.Properties.PasswordChar = '*';
            textEditAdminPassword.Properties.UseSystemPasswordChar = true;
            textEditAdminPassword.EditValueChanged += new EventHandler(textEdit_EditValueChanged);
            // 
            // labelControlAdminAccount
            // 
            resources.ApplyResources(labelControlAdminAccount, "labelControlAdminAccount");
            labelControlAdminAccount.Name = "labelControlAdminAccount";
            // 
            // labelControlPassword
            // 
            resources.ApplyResources(labelControlPassword, "labelControlPassword");
            labelControlPassword.Name = "labelControlPassword";
            // 
            // buttonTestAccount
            // 
            resources.ApplyResources(buttonTestAccount, "buttonTestAccount");
            buttonTestAccount.Name = "buttonTestAccount";
            buttonTestAccount.Click += new EventHandler(buttonTestAccount_Click);
            // 
            // labelControlResultTest
            // 
            labelControlResultTest.Appearance.Font = (System.Drawing.Font)resources.GetObject("labelControlResultTest.Appearance.Font");
            resources.ApplyResources(labelControlResultTest, "labelControlResultTest");
            labelControlResultTest.Name = "labelControlResultTest";
            // 
            // memoServiceImpersonation
            // 
            resources.ApplyResources(memoServiceImpersonation, "memoServiceImpersonation");
            memoServiceImpersonation.Name = "memoServiceImpersonation";
            memoServiceImpersonation.Properties.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("memoServiceImpersonation.Properties.Appearance.ForeColor");
            memoServiceImpersonation.Properties.Appearance.Options.UseForeColor = true;
            memoServiceImpersonation.Properties.AppearanceReadOnly.BackColor = (System.Drawing.Color)resources.GetObject("memoServiceImpersonation.Properties.AppearanceReadOnly.BackColor");
            memoServiceImpersonation.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            memoServiceImpersonation.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            memoServiceImpersonation.Properties.ReadOnly = true;
            memoServiceImpersonation.Properties.ScrollBars = ScrollBars.None;
            memoServiceImpersonation.TabStop = false;
            memoServiceImpersonation.UseOptimizedRendering = true;
            // 
            // AdminAccountSection
            // 
            Appearance.BackColor = (System.Drawing.Color)resources.GetObject("AdminAccountSection.Appearance.BackColor");
            Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(memoServiceImpersonation);
            Controls.Add(buttonTestAccount);
            Controls.Add(textEditAdminPassword);
            Controls.Add(textEditAdminAccount);
            Controls.Add(textEditAdminDomain);
            Controls.Add(labelControlResultTest);
            Controls.Add(labelControlPassword);
            Controls.Add(labelControlAdminAccount);
            Controls.Add(labelControlAdminDomain);
            Name = "AdminAccountSection";
            ((System.ComponentModel.ISupportInitialize)styleControllerSection).EndInit();
            ((System.ComponentModel.ISupportInitialize)styleControllerMedium).EndInit();
            ((System.ComponentModel.ISupportInitialize)styleControllerTitle).EndInit();
            ((System.ComponentModel.ISupportInitialize)styleControllerNormal).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditAdminDomain.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditAdminAccount.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditAdminPassword.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)memoServiceImpersonation.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
