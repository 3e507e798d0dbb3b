namespace ObtaTia.DocumentLibrary.Forms
{
    partial class DBMySQLForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DBMySQLForm));
            this.labelPort = new DevExpress.XtraEditors.LabelControl();
            this.textEditPort = new DevExpress.XtraEditors.TextEdit();
            this.textEditHostname = new DevExpress.XtraEditors.TextEdit();
            this.labelHostname = new DevExpress.XtraEditors.LabelControl();
            this.labelUsername = new DevExpress.XtraEditors.LabelControl();
            this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
            this.textEditUsername = new DevExpress.XtraEditors.TextEdit();
            this.labelPassword = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditDatabase = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlDatabase = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonTest = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditHostname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUsername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDatabase.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            // 
            // simpleButtonOk
            // 
            resources.ApplyResources(this.simpleButtonOk, "simpleButtonOk");
            this.simpleButtonOk.Click += new System.EventHandler(this.simpleButtonOk_Click);
            // 
            // labelPort
            // 
            resources.ApplyResources(this.labelPort, "labelPort");
            this.labelPort.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelPort.Appearance.DisabledImage")));
            this.labelPort.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelPort.Appearance.GradientMode")));
            this.labelPort.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelPort.Appearance.HoverImage")));
            this.labelPort.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelPort.Appearance.Image")));
            this.labelPort.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelPort.Appearance.PressedImage")));
            this.labelPort.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelPort.Name = "labelPort";
            // 
            // textEditPort
            // 
            resources.ApplyResources(this.textEditPort, "textEditPort");
            this.textEditPort.Name = "textEditPort";
            this.textEditPort.Properties.AccessibleDescription = resources.GetString("textEditPort.Properties.AccessibleDescription");
            this.textEditPort.Properties.AccessibleName = resources.GetString("textEditPort.Properties.AccessibleName");
            this.textEditPort.Properties.AutoHeight = ((bool)(resources.GetObject("textEditPort.Properties.AutoHeight")));
            this.textEditPort.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditPort.Properties.Mask.AutoComplete")));
            this.textEditPort.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditPort.Properties.Mask.BeepOnError")));
            this.textEditPort.Properties.Mask.EditMask = resources.GetString("textEditPort.Properties.Mask.EditMask");
            this.textEditPort.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditPort.Properties.Mask.IgnoreMaskBlank")));
            this.textEditPort.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditPort.Properties.Mask.MaskType")));
            this.textEditPort.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditPort.Properties.Mask.PlaceHolder")));
            this.textEditPort.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditPort.Properties.Mask.SaveLiteral")));
            this.textEditPort.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditPort.Properties.Mask.ShowPlaceHolders")));
            this.textEditPort.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditPort.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditPort.Properties.NullValuePrompt = resources.GetString("textEditPort.Properties.NullValuePrompt");
            this.textEditPort.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditPort.Properties.NullValuePromptShowForEmptyValue")));
            this.textEditPort.TextChanged += new System.EventHandler(this.textEdit_Hostname_TextChanged);
            // 
            // textEditHostname
            // 
            resources.ApplyResources(this.textEditHostname, "textEditHostname");
            this.textEditHostname.Name = "textEditHostname";
            this.textEditHostname.Properties.AccessibleDescription = resources.GetString("textEditHostname.Properties.AccessibleDescription");
            this.textEditHostname.Properties.AccessibleName = resources.GetString("textEditHostname.Properties.AccessibleName");
            this.textEditHostname.Properties.AutoHeight = ((bool)(resources.GetObject("textEditHostname.Properties.AutoHeight")));
            this.textEditHostname.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditHostname.Properties.Mask.AutoComplete")));
            this.textEditHostname.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditHostname.Properties.Mask.BeepOnError")));
            this.textEditHostname.Properties.Mask.EditMask = resources.GetString("textEditHostname.Properties.Mask.EditMask");
            this.textEditHostname.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditHostname.Properties.Mask.IgnoreMaskBlank")));
            this.textEditHostname.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditHostname.Properties.Mask.MaskType")));
            this.textEditHostname.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditHostname.Properties.Mask.PlaceHolder")));
            this.textEditHostname.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditHostname.Properties.Mask.SaveLiteral")));
            this.textEditHostname.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditHostname.Properties.Mask.ShowPlaceHolders")));
            this.textEditHostname.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditHostname.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditHostname.Properties.NullValuePrompt = resources.GetString("textEditHostname.Properties.NullValuePrompt");
            this.textEditHostname.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditHostname.Properties.NullValuePromptShowForEmptyValue")));
            this.textEditHostname.TextChanged += new System.EventHandler(this.textEdit_Hostname_TextChanged);
            // 
            // labelHostname
            // 
            resources.ApplyResources(this.labelHostname, "labelHostname");
            this.labelHostname.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelHostname.Appearance.DisabledImage")));
            this.labelHostname.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelHostname.Appearance.GradientMode")));
            this.labelHostname.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelHostname.Appearance.HoverImage")));
            this.labelHostname.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelHostname.Appearance.Image")));
            this.labelHostname.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelHostname.Appearance.PressedImage")));
            this.labelHostname.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelHostname.Name = "labelHostname";
            // 
            // labelUsername
            // 
            resources.ApplyResources(this.labelUsername, "labelUsername");
            this.labelUsername.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelUsername.Appearance.DisabledImage")));
            this.labelUsername.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelUsername.Appearance.GradientMode")));
            this.labelUsername.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelUsername.Appearance.HoverImage")));
            this.labelUsername.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelUsername.Appearance.Image")));
            this.labelUsername.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelUsername.Appearance.PressedImage")));
            this.labelUsername.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelUsername.Name = "labelUsername";
            // 
            // textEditPassword
            // 
            resources.ApplyResources(this.textEditPassword, "textEditPassword");
            this.textEditPassword.Name = "textEditPassword";
            this.textEditPassword.Properties.AccessibleDescription = resources.GetString("textEditPassword.Properties.AccessibleDescription");
            this.textEditPassword.Properties.AccessibleName = resources.GetString("textEditPassword.Properties.AccessibleName");
            this.textEditPassword.Properties.AutoHeight = ((bool)(resources.GetObject("textEditPassword.Properties.AutoHeight")));
            this.textEditPassword.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditPassword.Properties.Mask.AutoComplete")));
            this.textEditPassword.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditPassword.Properties.Mask.BeepOnError")));
            this.textEditPassword.Properties.Mask.EditMask = resources.GetString("textEditPassword.Properties.Mask.EditMask");
            this.textEditPassword.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditPassword.Properties.Mask.IgnoreMaskBlank")));
            this.textEditPassword.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditPassword.Properties.Mask.MaskType")));
            this.textEditPassword.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditPassword.Properties.Mask.PlaceHolder")));
            this.textEditPassword.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditPassword.Properties.Mask.SaveLiteral")));
            this.textEditPassword.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditPassword.Properties.Mask.ShowPlaceHolders")));
            this.textEditPassword.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditPassword.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditPassword.Properties.NullValuePrompt = resources.GetString("textEditPassword.Properties.NullValuePrompt");
            this.textEditPassword.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditPassword.Properties.NullValuePromptShowForEmptyValue")));
            this.textEditPassword.Properties.PasswordChar = '*';
            this.textEditPassword.TextChanged += new System.EventHandler(this.textEdit_Hostname_TextChanged);
            // 
            // textEditUsername
            // 
            resources.ApplyResources(this.textEditUsername, "textEditUsername");
            this.textEditUsername.Name = "textEditUsername";
            this.textEditUsername.Properties.AccessibleDescription = resources.GetString("textEditUsername.Properties.AccessibleDescription");
            this.textEditUsername.Properties.AccessibleName = resources.GetString("textEditUsername.Properties.AccessibleName");
            this.textEditUsername.Properties.AutoHeight = ((bool)(resources.GetObject("textEditUsername.Properties.AutoHeight")));
            this.textEditUsername.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditUsername.Properties.Mask.AutoComplete")));
            this.textEditUsername.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditUsername.Properties.Mask.BeepOnError")));
            this.textEditUsername.Properties.Mask.EditMask = resources.GetString("textEditUsername.Properties.Mask.EditMask");
            this.textEditUsername.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditUsername.Properties.Mask.IgnoreMaskBlank")));
            this.textEditUsername.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditUsername.Properties.Mask.MaskType")));
            this.textEditUsername.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditUsername.Properties.Mask.PlaceHolder")));
            this.textEditUsername.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditUsername.Properties.Mask.SaveLiteral")));
            this.textEditUsername.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditUsername.Properties.Mask.ShowPlaceHolders")));
            this.textEditUsername.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditUsername.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditUsername.Properties.NullValuePrompt = resources.GetString("textEditUsername.Properties.NullValuePrompt");
            this.textEditUsername.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditUsername.Properties.NullValuePromptShowForEmptyValue")));
            this.textEditUsername.TextChanged += new System.EventHandler(this.textEdit_Hostname_TextChanged);
            // 
            // labelPassword
            // 
            resources.ApplyResources(this.labelPassword, "labelPassword");
            this.labelPassword.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelPassword.Appearance.DisabledImage")));
            this.labelPassword.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelPassword.Appearance.GradientMode")));
            this.labelPassword.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelPassword.Appearance.HoverImage")));
            this.labelPassword.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelPassword.Appearance.Image")));
            this.labelPassword.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelPassword.Appearance.PressedImage")));
            this.labelPassword.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelPassword.Name = "labelPassword";
            // 
            // comboBoxEditDatabase
            // 
            resources.ApplyResources(this.comboBoxEditDatabase, "comboBoxEditDatabase");
            this.comboBoxEditDatabase.Name = "comboBoxEditDatabase";
            this.comboBoxEditDatabase.Properties.AccessibleDescription = resources.GetString("comboBoxEditDatabase.Properties.AccessibleDescription");
            this.comboBoxEditDatabase.Properties.AccessibleName = resources.GetString("comboBoxEditDatabase.Properties.AccessibleName");
            this.comboBoxEditDatabase.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEditDatabase.Properties.AutoHeight")));
            this.comboBoxEditDatabase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditDatabase.Properties.Buttons"))))});
            this.comboBoxEditDatabase.Properties.NullValuePrompt = resources.GetString("comboBoxEditDatabase.Properties.NullValuePrompt");
            this.comboBoxEditDatabase.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("comboBoxEditDatabase.Properties.NullValuePromptShowForEmptyValue")));
            this.comboBoxEditDatabase.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEditDatabase.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.comboBoxEdit_QueryPopUp);
            // 
            // labelControlDatabase
            // 
            resources.ApplyResources(this.labelControlDatabase, "labelControlDatabase");
            this.labelControlDatabase.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControlDatabase.Appearance.DisabledImage")));
            this.labelControlDatabase.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControlDatabase.Appearance.GradientMode")));
            this.labelControlDatabase.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControlDatabase.Appearance.HoverImage")));
            this.labelControlDatabase.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControlDatabase.Appearance.Image")));
            this.labelControlDatabase.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControlDatabase.Appearance.PressedImage")));
            this.labelControlDatabase.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControlDatabase.Name = "labelControlDatabase";
            // 
            // simpleButtonTest
            // 
            resources.ApplyResources(this.simpleButtonTest, "simpleButtonTest");
            this.simpleButtonTest.Name = "simpleButtonTest";
            this.simpleButtonTest.Click += new System.EventHandler(this.simpleButtonTest_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelPassword, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.textEditPassword, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelUsername, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControlDatabase, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxEditDatabase, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.textEditUsername, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.textEditPort, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelPort, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelHostname, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textEditHostname, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // DBMySQLForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.simpleButtonTest);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "DBMySQLForm";
            this.Load += new System.EventHandler(this.DBMySQLForm_Load);
            this.Controls.SetChildIndex(this.simpleButtonOk, 0);
            this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
            this.Controls.SetChildIndex(this.simpleButtonTest, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.textEditPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditHostname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUsername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDatabase.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        private DevExpress.XtraEditors.LabelControl labelHostname;
        private DevExpress.XtraEditors.LabelControl labelUsername;
        private DevExpress.XtraEditors.TextEdit textEditHostname;
        private DevExpress.XtraEditors.TextEdit textEditUsername;
        private DevExpress.XtraEditors.LabelControl labelPort;
        private DevExpress.XtraEditors.TextEdit textEditPort;
        private DevExpress.XtraEditors.TextEdit textEditPassword;
        private DevExpress.XtraEditors.LabelControl labelPassword;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDatabase;
        private DevExpress.XtraEditors.LabelControl labelControlDatabase;
        private DevExpress.XtraEditors.SimpleButton simpleButtonTest;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
