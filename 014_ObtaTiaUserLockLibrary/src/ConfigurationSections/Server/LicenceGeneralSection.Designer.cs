namespace ObtaTia.UserLockLibrary.ConfigurationSections.Server
{
    partial class LicenceGeneralSection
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenceGeneralSection));
            this.textEditLicenceKey = new DevExpress.XtraEditors.TextEdit();
            this.labelControlLicenceKey = new DevExpress.XtraEditors.LabelControl();
            this.labelControlUserSessions = new DevExpress.XtraEditors.LabelControl();
            this.labelControlExp = new DevExpress.XtraEditors.LabelControl();
            this.labelControlMaint = new DevExpress.XtraEditors.LabelControl();
            this.pictureEditLicense = new DevExpress.XtraEditors.PictureEdit();
            this.labelControlUsers = new DevExpress.XtraEditors.LabelControl();
            this.labelControlMaintenance = new DevExpress.XtraEditors.LabelControl();
            this.labelControlExpiration = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLicenceKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLicense.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textEditLicenceKey
            // 
            resources.ApplyResources(this.textEditLicenceKey, "textEditLicenceKey");
            this.textEditLicenceKey.Name = "textEditLicenceKey";
            // 
            // labelControlLicenceKey
            // 
            resources.ApplyResources(this.labelControlLicenceKey, "labelControlLicenceKey");
            this.labelControlLicenceKey.Name = "labelControlLicenceKey";
            // 
            // labelControlUserSessions
            // 
            resources.ApplyResources(this.labelControlUserSessions, "labelControlUserSessions");
            this.labelControlUserSessions.Name = "labelControlUserSessions";
            // 
            // labelControlExp
            // 
            resources.ApplyResources(this.labelControlExp, "labelControlExp");
            this.labelControlExp.Name = "labelControlExp";
            // 
            // labelControlMaint
            // 
            resources.ApplyResources(this.labelControlMaint, "labelControlMaint");
            this.labelControlMaint.Name = "labelControlMaint";
            // 
            // pictureEditLicense
            // 
            resources.ApplyResources(this.pictureEditLicense, "pictureEditLicense");
            this.pictureEditLicense.Name = "pictureEditLicense";
            this.pictureEditLicense.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEditLicense.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            // 
            // labelControlUsers
            // 
            this.labelControlUsers.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlUsers.Appearance.Font")));
            this.labelControlUsers.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            resources.ApplyResources(this.labelControlUsers, "labelControlUsers");
            this.labelControlUsers.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.labelControlUsers.Name = "labelControlUsers";
            // 
            // labelControlMaintenance
            // 
            this.labelControlMaintenance.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlMaintenance.Appearance.Font")));
            this.labelControlMaintenance.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            resources.ApplyResources(this.labelControlMaintenance, "labelControlMaintenance");
            this.labelControlMaintenance.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.labelControlMaintenance.Name = "labelControlMaintenance";
            // 
            // labelControlExpiration
            // 
            this.labelControlExpiration.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlExpiration.Appearance.Font")));
            this.labelControlExpiration.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            resources.ApplyResources(this.labelControlExpiration, "labelControlExpiration");
            this.labelControlExpiration.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.labelControlExpiration.Name = "labelControlExpiration";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelControlUserSessions, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControlUsers, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.pictureEditLicense, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControlMaintenance, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.textEditLicenceKey, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControlMaint, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelControlExpiration, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControlExp, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControlLicenceKey, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // LicenceGeneralSection
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("LicenceGeneralSection.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "LicenceGeneralSection";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLicenceKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLicense.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.TextEdit textEditLicenceKey;
        private DevExpress.XtraEditors.LabelControl labelControlLicenceKey;
        private DevExpress.XtraEditors.LabelControl labelControlUserSessions;
        private DevExpress.XtraEditors.LabelControl labelControlExp;
        private DevExpress.XtraEditors.LabelControl labelControlMaint;
        private DevExpress.XtraEditors.PictureEdit pictureEditLicense;
        private DevExpress.XtraEditors.LabelControl labelControlUsers;
        private DevExpress.XtraEditors.LabelControl labelControlMaintenance;
        private DevExpress.XtraEditors.LabelControl labelControlExpiration;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
