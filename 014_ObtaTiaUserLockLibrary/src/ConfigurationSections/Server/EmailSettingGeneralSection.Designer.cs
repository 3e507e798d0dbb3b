namespace ObtaTia.UserLockLibrary.ConfigurationSections.Server
{
  partial class EmailSettingGeneralSection
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmailSettingGeneralSection));
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.textEditSMTPServer = new DevExpress.XtraEditors.TextEdit();
      this.labelControlFrom = new DevExpress.XtraEditors.LabelControl();
      this.labelControlSMTPServer = new DevExpress.XtraEditors.LabelControl();
      this.textEditPort = new DevExpress.XtraEditors.TextEdit();
      this.textEditFrom = new DevExpress.XtraEditors.TextEdit();
      this.labelControlPort = new DevExpress.XtraEditors.LabelControl();
      this.comboBoxEditAuthentication = new DevExpress.XtraEditors.ComboBoxEdit();
      this.labelControlAuthentication = new DevExpress.XtraEditors.LabelControl();
      this.labelControlUserName = new DevExpress.XtraEditors.LabelControl();
      this.labelControlPassword = new DevExpress.XtraEditors.LabelControl();
      this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
      this.textEditUserName = new DevExpress.XtraEditors.TextEdit();
      this.labelControlEmailTest = new DevExpress.XtraEditors.LabelControl();
      this.buttonEditTest = new DevExpress.XtraEditors.ButtonEdit();
      this.labelControlResult = new DevExpress.XtraEditors.LabelControl();
      this.checkEditUseSSL = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textEditSMTPServer.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditPort.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditFrom.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAuthentication.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditUserName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.buttonEditTest.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditUseSSL.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // splitContainer1
      // 
      resources.ApplyResources(this.splitContainer1, "splitContainer1");
      this.splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.Controls.Add(this.textEditSMTPServer);
      this.splitContainer1.Panel1.Controls.Add(this.labelControlFrom);
      this.splitContainer1.Panel1.Controls.Add(this.labelControlSMTPServer);
      this.splitContainer1.Panel1.Controls.Add(this.textEditPort);
      this.splitContainer1.Panel1.Controls.Add(this.textEditFrom);
      this.splitContainer1.Panel1.Controls.Add(this.labelControlPort);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.comboBoxEditAuthentication);
      this.splitContainer1.Panel2.Controls.Add(this.labelControlAuthentication);
      this.splitContainer1.Panel2.Controls.Add(this.labelControlUserName);
      this.splitContainer1.Panel2.Controls.Add(this.labelControlPassword);
      this.splitContainer1.Panel2.Controls.Add(this.textEditPassword);
      this.splitContainer1.Panel2.Controls.Add(this.textEditUserName);
      this.splitContainer1.TabStop = false;
      // 
      // textEditSMTPServer
      // 
      resources.ApplyResources(this.textEditSMTPServer, "textEditSMTPServer");
      this.textEditSMTPServer.Name = "textEditSMTPServer";
      this.textEditSMTPServer.EditValueChanged += new System.EventHandler(this.textEdit_EditValueChanged);
      // 
      // labelControlFrom
      // 
      resources.ApplyResources(this.labelControlFrom, "labelControlFrom");
      this.labelControlFrom.Name = "labelControlFrom";
      // 
      // labelControlSMTPServer
      // 
      resources.ApplyResources(this.labelControlSMTPServer, "labelControlSMTPServer");
      this.labelControlSMTPServer.Name = "labelControlSMTPServer";
      // 
      // textEditPort
      // 
      resources.ApplyResources(this.textEditPort, "textEditPort");
      this.textEditPort.Name = "textEditPort";
      this.textEditPort.Properties.Mask.EditMask = resources.GetString("textEditPort.Properties.Mask.EditMask");
      this.textEditPort.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditPort.Properties.Mask.MaskType")));
      this.textEditPort.EditValueChanged += new System.EventHandler(this.textEdit_EditValueChanged);
      // 
      // textEditFrom
      // 
      resources.ApplyResources(this.textEditFrom, "textEditFrom");
      this.textEditFrom.Name = "textEditFrom";
      this.textEditFrom.EditValueChanged += new System.EventHandler(this.textEdit_EditValueChanged);
      // 
      // labelControlPort
      // 
      resources.ApplyResources(this.labelControlPort, "labelControlPort");
      this.labelControlPort.Name = "labelControlPort";
      // 
      // comboBoxEditAuthentication
      // 
      resources.ApplyResources(this.comboBoxEditAuthentication, "comboBoxEditAuthentication");
      this.comboBoxEditAuthentication.Name = "comboBoxEditAuthentication";
      this.comboBoxEditAuthentication.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditAuthentication.Properties.Buttons"))))});
      this.comboBoxEditAuthentication.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditAuthentication.Properties.Items"),
            resources.GetString("comboBoxEditAuthentication.Properties.Items1"),
            resources.GetString("comboBoxEditAuthentication.Properties.Items2")});
      this.comboBoxEditAuthentication.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
      this.comboBoxEditAuthentication.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditAuthentication_SelectedIndexChanged);
      // 
      // labelControlAuthentication
      // 
      resources.ApplyResources(this.labelControlAuthentication, "labelControlAuthentication");
      this.labelControlAuthentication.Name = "labelControlAuthentication";
      // 
      // labelControlUserName
      // 
      resources.ApplyResources(this.labelControlUserName, "labelControlUserName");
      this.labelControlUserName.Name = "labelControlUserName";
      // 
      // labelControlPassword
      // 
      resources.ApplyResources(this.labelControlPassword, "labelControlPassword");
      this.labelControlPassword.Name = "labelControlPassword";
      // 
      // textEditPassword
      // 
      resources.ApplyResources(this.textEditPassword, "textEditPassword");
      this.textEditPassword.Name = "textEditPassword";
      this.textEditPassword.Properties.PasswordChar = '*';
      this.textEditPassword.EditValueChanged += new System.EventHandler(this.textEdit_EditValueChanged);
      // 
      // textEditUserName
      // 
      resources.ApplyResources(this.textEditUserName, "textEditUserName");
      this.textEditUserName.Name = "textEditUserName";
      this.textEditUserName.EditValueChanged += new System.EventHandler(this.textEdit_EditValueChanged);
      // 
      // labelControlEmailTest
      // 
      resources.ApplyResources(this.labelControlEmailTest, "labelControlEmailTest");
      this.labelControlEmailTest.Name = "labelControlEmailTest";
      // 
      // buttonEditTest
      // 
      resources.ApplyResources(this.buttonEditTest, "buttonEditTest");
      this.buttonEditTest.Name = "buttonEditTest";
      this.buttonEditTest.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(
              ((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("buttonEditTest.Properties.Buttons"))),
              resources.GetString("buttonEditTest.Properties.Buttons1"),
              ((int)(resources.GetObject("buttonEditTest.Properties.Buttons2"))),
              ((bool)(resources.GetObject("buttonEditTest.Properties.Buttons3"))),
              ((bool)(resources.GetObject("buttonEditTest.Properties.Buttons4"))),
              ((bool)(resources.GetObject("buttonEditTest.Properties.Buttons5"))),
              ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("buttonEditTest.Properties.Buttons6"))),
              ((System.Drawing.Image)(resources.GetObject("buttonEditTest.Properties.Buttons7"))),
              new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None),
              serializableAppearanceObject1,
              resources.GetString("buttonEditTest.Properties.Buttons8"),
              resources.GetObject("buttonEditTest.Properties.Buttons9"),
              ((DevExpress.Utils.SuperToolTip)(resources.GetObject("buttonEditTest.Properties.Buttons10"))),
              ((bool)(resources.GetObject("buttonEditTest.Properties.Buttons11"))))});
      this.buttonEditTest.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditTest_Properties_ButtonClick);
      this.buttonEditTest.EditValueChanged += new System.EventHandler(this.buttonEditTest_EditValueChanged);
      // 
      // labelControlResult
      // 
      resources.ApplyResources(this.labelControlResult, "labelControlResult");
      this.labelControlResult.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControlResult.Appearance.ForeColor")));
      this.labelControlResult.Name = "labelControlResult";
      // 
      // checkEditUseSSL
      // 
      resources.ApplyResources(this.checkEditUseSSL, "checkEditUseSSL");
      this.checkEditUseSSL.Name = "checkEditUseSSL";
      this.checkEditUseSSL.Properties.Caption = resources.GetString("checkEditUseSSL.Properties.Caption");
      this.checkEditUseSSL.CheckedChanged += new System.EventHandler(this.checkEditUseSSL_CheckedChanged);
      // 
      // EmailSettingGeneralSection
      // 
      this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("EmailSettingGeneralSection.Appearance.BackColor")));
      this.Appearance.Options.UseBackColor = true;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.splitContainer1);
      this.Controls.Add(this.checkEditUseSSL);
      this.Controls.Add(this.labelControlResult);
      this.Controls.Add(this.buttonEditTest);
      this.Controls.Add(this.labelControlEmailTest);
      this.Name = "EmailSettingGeneralSection";
      resources.ApplyResources(this, "$this");
      this.Load += new System.EventHandler(this.buttonEditTest_EditValueChanged);
      ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel1.PerformLayout();
      this.splitContainer1.Panel2.ResumeLayout(false);
      this.splitContainer1.Panel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
      this.splitContainer1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.textEditSMTPServer.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditPort.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditFrom.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAuthentication.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditUserName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.buttonEditTest.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditUseSSL.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private DevExpress.XtraEditors.LabelControl labelControlFrom;
    private DevExpress.XtraEditors.TextEdit textEditFrom;
    private DevExpress.XtraEditors.TextEdit textEditSMTPServer;
    private DevExpress.XtraEditors.TextEdit textEditPort;
    private DevExpress.XtraEditors.LabelControl labelControlSMTPServer;
    private DevExpress.XtraEditors.LabelControl labelControlPort;
    private DevExpress.XtraEditors.LabelControl labelControlEmailTest;
    private DevExpress.XtraEditors.ButtonEdit buttonEditTest;
    private DevExpress.XtraEditors.LabelControl labelControlResult;
    private DevExpress.XtraEditors.LabelControl labelControlAuthentication;
    private DevExpress.XtraEditors.LabelControl labelControlUserName;
    private DevExpress.XtraEditors.LabelControl labelControlPassword;
    private DevExpress.XtraEditors.TextEdit textEditUserName;
    private DevExpress.XtraEditors.TextEdit textEditPassword;
    private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAuthentication;
    private DevExpress.XtraEditors.CheckEdit checkEditUseSSL;
    private System.Windows.Forms.SplitContainer splitContainer1;
  }
}
