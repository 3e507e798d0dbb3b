namespace ObtaTia.DocumentConfigurations.ConfigurationSections
{
  partial class CustomizeLogoReportsSection
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizeLogoReportsSection));
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.PathHeaderLogo = new DevExpress.XtraEditors.ButtonEdit();
      this.PathFooterLogo = new DevExpress.XtraEditors.ButtonEdit();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.NoHeaderLogo = new ObtaTia.ConfigurationItems.CheckBoxConfig();
      this.NoFooterLogo = new ObtaTia.ConfigurationItems.CheckBoxConfig();
      this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
      this.PathHeaderText = new DevExpress.XtraEditors.MemoEdit();
      this.NoHeaderText = new ObtaTia.ConfigurationItems.CheckBoxConfig();
      ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.PathHeaderLogo.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PathFooterLogo.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PathHeaderText.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // splitContainer1
      // 
      resources.ApplyResources(this.splitContainer1, "splitContainer1");
      this.splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.Controls.Add(this.labelControl1);
      this.splitContainer1.Panel1.Controls.Add(this.PathHeaderLogo);
      this.splitContainer1.Panel1.Controls.Add(this.PathFooterLogo);
      this.splitContainer1.Panel1.Controls.Add(this.labelControl2);
      this.splitContainer1.Panel1.Controls.Add(this.NoHeaderLogo);
      this.splitContainer1.Panel1.Controls.Add(this.NoFooterLogo);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.labelControl3);
      this.splitContainer1.Panel2.Controls.Add(this.PathHeaderText);
      this.splitContainer1.Panel2.Controls.Add(this.NoHeaderText);
      this.splitContainer1.TabStop = false;
      // 
      // labelControl1
      // 
      resources.ApplyResources(this.labelControl1, "labelControl1");
      this.labelControl1.Name = "labelControl1";
      // 
      // PathHeaderLogo
      // 
      resources.ApplyResources(this.PathHeaderLogo, "PathHeaderLogo");
      this.PathHeaderLogo.Name = "PathHeaderLogo";
      this.PathHeaderLogo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.PathHeaderLogo.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.PathHeaderLogo_ButtonClick);
      // 
      // PathFooterLogo
      // 
      resources.ApplyResources(this.PathFooterLogo, "PathFooterLogo");
      this.PathFooterLogo.Name = "PathFooterLogo";
      this.PathFooterLogo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.PathFooterLogo.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.PathFooterLogo_ButtonClick);
      // 
      // labelControl2
      // 
      resources.ApplyResources(this.labelControl2, "labelControl2");
      this.labelControl2.Name = "labelControl2";
      // 
      // NoHeaderLogo
      // 
      this.NoHeaderLogo.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("NoHeaderLogo.Appearance.BackColor")));
      this.NoHeaderLogo.Appearance.Options.UseBackColor = true;
      this.NoHeaderLogo.CheckBox = true;
      resources.ApplyResources(this.NoHeaderLogo, "NoHeaderLogo");
      this.NoHeaderLogo.Checked = false;
      this.NoHeaderLogo.Name = "NoHeaderLogo";
      this.NoHeaderLogo.ParentDisplayName = null;
      this.NoHeaderLogo.ReceiveNotifications = false;
      this.NoHeaderLogo.SendNotifications = false;
      this.NoHeaderLogo.OnChanged += new System.EventHandler(this.m_NoHeaderLogo_OnChanged);
      // 
      // NoFooterLogo
      // 
      this.NoFooterLogo.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("NoFooterLogo.Appearance.BackColor")));
      this.NoFooterLogo.Appearance.Options.UseBackColor = true;
      this.NoFooterLogo.CheckBox = true;
      resources.ApplyResources(this.NoFooterLogo, "NoFooterLogo");
      this.NoFooterLogo.Checked = false;
      this.NoFooterLogo.Name = "NoFooterLogo";
      this.NoFooterLogo.ParentDisplayName = null;
      this.NoFooterLogo.ReceiveNotifications = false;
      this.NoFooterLogo.SendNotifications = false;
      this.NoFooterLogo.OnChanged += new System.EventHandler(this.m_NoFooterLogo_OnChanged);
      // 
      // labelControl3
      // 
      resources.ApplyResources(this.labelControl3, "labelControl3");
      this.labelControl3.Name = "labelControl3";
      // 
      // PathHeaderText
      // 
      resources.ApplyResources(this.PathHeaderText, "PathHeaderText");
      this.PathHeaderText.Name = "PathHeaderText";
      this.PathHeaderText.UseOptimizedRendering = true;
      // 
      // NoHeaderText
      // 
      this.NoHeaderText.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("NoHeaderText.Appearance.BackColor")));
      this.NoHeaderText.Appearance.Options.UseBackColor = true;
      this.NoHeaderText.CheckBox = true;
      resources.ApplyResources(this.NoHeaderText, "NoHeaderText");
      this.NoHeaderText.Checked = false;
      this.NoHeaderText.Name = "NoHeaderText";
      this.NoHeaderText.ParentDisplayName = null;
      this.NoHeaderText.ReceiveNotifications = false;
      this.NoHeaderText.SendNotifications = false;
      this.NoHeaderText.OnChanged += new System.EventHandler(this.m_NoHeaderText_OnChanged);
      // 
      // CustomizeLogoReportsSection
      // 
      this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("CustomizeLogoReportsSection.Appearance.BackColor")));
      this.Appearance.Options.UseBackColor = true;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ContextMenuStrip = null;
      this.Controls.Add(this.splitContainer1);
      this.Name = "CustomizeLogoReportsSection";
      this.SendNotifications = true;
      resources.ApplyResources(this, "$this");
      this.Load += new System.EventHandler(this.CustomizeLogoReportsSection_Load);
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
      ((System.ComponentModel.ISupportInitialize)(this.PathHeaderLogo.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PathFooterLogo.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PathHeaderText.Properties)).EndInit();
      this.ResumeLayout(false);
    }

    private DevExpress.XtraEditors.ButtonEdit PathHeaderLogo;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private ObtaTia.ConfigurationItems.CheckBoxConfig NoHeaderLogo;
    private ObtaTia.ConfigurationItems.CheckBoxConfig NoFooterLogo;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.ButtonEdit PathFooterLogo;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private DevExpress.XtraEditors.LabelControl labelControl3;
    private DevExpress.XtraEditors.MemoEdit PathHeaderText;
    private ObtaTia.ConfigurationItems.CheckBoxConfig NoHeaderText;
  }
}
