namespace ObtaTia.UserLockLibrary.ConfigurationSections.Server
{
  partial class InformationSection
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InformationSection));
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.labelProtectedZoneText = new DevExpress.XtraEditors.LabelControl();
      this.labelProtectedZone = new DevExpress.XtraEditors.LabelControl();
      this.labelServerType = new DevExpress.XtraEditors.LabelControl();
      this.labelServerTypeText = new DevExpress.XtraEditors.LabelControl();
      this.labelServiceVersion = new DevExpress.XtraEditors.LabelControl();
      this.labelServiceVersionText = new DevExpress.XtraEditors.LabelControl();
      this.panel5 = new System.Windows.Forms.Panel();
      ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.labelProtectedZoneText, 1, 1);
      this.tableLayoutPanel1.Controls.Add(this.labelProtectedZone, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.labelServerType, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.labelServerTypeText, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.labelServiceVersion, 2, 0);
      this.tableLayoutPanel1.Controls.Add(this.labelServiceVersionText, 2, 1);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // labelProtectedZoneText
      // 
      resources.ApplyResources(this.labelProtectedZoneText, "labelProtectedZoneText");
      this.labelProtectedZoneText.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.labelProtectedZoneText.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
      this.labelProtectedZoneText.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      this.labelProtectedZoneText.Name = "labelProtectedZoneText";
      this.labelProtectedZoneText.StyleController = this.styleControllerMedium;
      // 
      // labelProtectedZone
      // 
      resources.ApplyResources(this.labelProtectedZone, "labelProtectedZone");
      this.labelProtectedZone.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelProtectedZone.Appearance.ForeColor")));
      this.labelProtectedZone.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.labelProtectedZone.Name = "labelProtectedZone";
      this.labelProtectedZone.StyleController = this.styleControllerNormal;
      // 
      // labelServerType
      // 
      resources.ApplyResources(this.labelServerType, "labelServerType");
      this.labelServerType.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelServerType.Appearance.ForeColor")));
      this.labelServerType.Name = "labelServerType";
      this.labelServerType.StyleController = this.styleControllerNormal;
      // 
      // labelServerTypeText
      // 
      resources.ApplyResources(this.labelServerTypeText, "labelServerTypeText");
      this.labelServerTypeText.Name = "labelServerTypeText";
      this.labelServerTypeText.StyleController = this.styleControllerMedium;
      // 
      // labelServiceVersion
      // 
      resources.ApplyResources(this.labelServiceVersion, "labelServiceVersion");
      this.labelServiceVersion.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelServiceVersion.Appearance.ForeColor")));
      this.labelServiceVersion.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelServiceVersion.Name = "labelServiceVersion";
      this.labelServiceVersion.StyleController = this.styleControllerNormal;
      // 
      // labelServiceVersionText
      // 
      resources.ApplyResources(this.labelServiceVersionText, "labelServiceVersionText");
      this.labelServiceVersionText.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelServiceVersionText.Name = "labelServiceVersionText";
      this.labelServiceVersionText.StyleController = this.styleControllerMedium;
      // 
      // panel5
      // 
      resources.ApplyResources(this.panel5, "panel5");
      this.panel5.BackColor = System.Drawing.Color.FromArgb(163, 200, 79);
      this.panel5.Name = "panel5";
      // 
      // InformationSection
      // 
      this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("InformationSection.Appearance.BackColor")));
      this.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panel5);
      this.Controls.Add(this.tableLayoutPanel1);
      this.Name = "InformationSection";
      ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private DevExpress.XtraEditors.LabelControl labelServerType;
    private DevExpress.XtraEditors.LabelControl labelServerTypeText;
    private DevExpress.XtraEditors.LabelControl labelProtectedZone;
    private DevExpress.XtraEditors.LabelControl labelServiceVersion;
    private DevExpress.XtraEditors.LabelControl labelServiceVersionText;
    private DevExpress.XtraEditors.LabelControl labelProtectedZoneText;
    private System.Windows.Forms.Panel panel5;
  }
}
