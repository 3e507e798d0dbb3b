namespace ObtaTia.UserLockAdmin
{
	partial class AboutForm
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Components definition

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
			this.labelControlVersion = new DevExpress.XtraEditors.LabelControl();
			this.labelCopyright = new DevExpress.XtraEditors.LabelControl();
			this.hyperLinkEditMailLANRODEX = new DevExpress.XtraEditors.HyperLinkEdit();
			this.hyperLinkEditWebLANRODEX = new DevExpress.XtraEditors.HyperLinkEdit();
			this.hyperLinkEdit1 = new DevExpress.XtraEditors.HyperLinkEdit();
			this.labelControlSupport = new DevExpress.XtraEditors.LabelControl();
			this.labelControlWRWebpage = new DevExpress.XtraEditors.LabelControl();
			this.labelControlWebSite = new DevExpress.XtraEditors.LabelControl();
			this.simpleButtonCheckUpdate = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkEditMailLANRODEX.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkEditWebLANRODEX.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// simpleButtonCancel
			// 
			resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
			// 
			// simpleButtonOk
			// 
			resources.ApplyResources(this.simpleButtonOk, "simpleButtonOk");
			// 
			// labelControlVersion
			// 
			this.labelControlVersion.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlVersion.Appearance.Font")));
			resources.ApplyResources(this.labelControlVersion, "labelControlVersion");
			this.labelControlVersion.Name = "labelControlVersion";
			// 
			// labelCopyright
			// 
			this.labelCopyright.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
			resources.ApplyResources(this.labelCopyright, "labelCopyright");
			this.labelCopyright.Name = "labelCopyright";
			// 
			// hyperLinkEditMailLANRODEX
			// 
			resources.ApplyResources(this.hyperLinkEditMailLANRODEX, "hyperLinkEditMailLANRODEX");
			this.hyperLinkEditMailLANRODEX.Name = "hyperLinkEditMailLANRODEX";
			this.hyperLinkEditMailLANRODEX.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyperLinkEditMailLANRODEX.Properties.Appearance.BackColor")));
			this.hyperLinkEditMailLANRODEX.Properties.Appearance.Options.UseBackColor = true;
			this.hyperLinkEditMailLANRODEX.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.hyperLinkEditMailLANRODEX.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyperLinkEditMailLANRODEX_OpenLink);
			// 
			// hyperLinkEditWebLANRODEX
			// 
			resources.ApplyResources(this.hyperLinkEditWebLANRODEX, "hyperLinkEditWebLANRODEX");
			this.hyperLinkEditWebLANRODEX.Name = "hyperLinkEditWebLANRODEX";
			this.hyperLinkEditWebLANRODEX.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyperLinkEditWebLANRODEX.Properties.Appearance.BackColor")));
			this.hyperLinkEditWebLANRODEX.Properties.Appearance.Options.UseBackColor = true;
			this.hyperLinkEditWebLANRODEX.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			// 
			// hyperLinkEdit1
			// 
			resources.ApplyResources(this.hyperLinkEdit1, "hyperLinkEdit1");
			this.hyperLinkEdit1.Name = "hyperLinkEdit1";
			this.hyperLinkEdit1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyperLinkEdit1.Properties.Appearance.BackColor")));
			this.hyperLinkEdit1.Properties.Appearance.Options.UseBackColor = true;
			this.hyperLinkEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			// 
			// labelControlSupport
			// 
			this.labelControlSupport.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
			resources.ApplyResources(this.labelControlSupport, "labelControlSupport");
			this.labelControlSupport.Name = "labelControlSupport";
			// 
			// labelControlWRWebpage
			// 
			this.labelControlWRWebpage.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
			resources.ApplyResources(this.labelControlWRWebpage, "labelControlWRWebpage");
			this.labelControlWRWebpage.Name = "labelControlWRWebpage";
			// 
			// labelControlWebSite
			// 
			this.labelControlWebSite.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
			resources.ApplyResources(this.labelControlWebSite, "labelControlWebSite");
			this.labelControlWebSite.Name = "labelControlWebSite";
			// 
			// simpleButtonCheckUpdate
			// 
			resources.ApplyResources(this.simpleButtonCheckUpdate, "simpleButtonCheckUpdate");
			this.simpleButtonCheckUpdate.Name = "simpleButtonCheckUpdate";
			this.simpleButtonCheckUpdate.Click += new System.EventHandler(this.simpleButtonCheckUpdate_Click);
			// 
			// AboutForm
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.simpleButtonCheckUpdate);
			this.Controls.Add(this.labelControlSupport);
			this.Controls.Add(this.labelControlWRWebpage);
			this.Controls.Add(this.labelControlWebSite);
			this.Controls.Add(this.hyperLinkEdit1);
			this.Controls.Add(this.hyperLinkEditMailLANRODEX);
			this.Controls.Add(this.hyperLinkEditWebLANRODEX);
			this.Controls.Add(this.labelCopyright);
			this.Controls.Add(this.labelControlVersion);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "AboutForm";
			this.Load += new System.EventHandler(this.AboutForm_Load);
			this.Controls.SetChildIndex(this.labelControlVersion, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.hyperLinkEditWebLANRODEX, 0);
			this.Controls.SetChildIndex(this.hyperLinkEditMailLANRODEX, 0);
			this.Controls.SetChildIndex(this.hyperLinkEdit1, 0);
			this.Controls.SetChildIndex(this.labelControlWebSite, 0);
			this.Controls.SetChildIndex(this.labelControlWRWebpage, 0);
			this.Controls.SetChildIndex(this.labelControlSupport, 0);
			this.Controls.SetChildIndex(this.simpleButtonOk, 0);
			this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
			this.Controls.SetChildIndex(this.simpleButtonCheckUpdate, 0);
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkEditMailLANRODEX.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkEditWebLANRODEX.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private DevExpress.XtraEditors.LabelControl labelControlVersion;
		private DevExpress.XtraEditors.LabelControl labelCopyright;
		private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEditMailLANRODEX;
		private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEditWebLANRODEX;
		private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit1;
		private DevExpress.XtraEditors.LabelControl labelControlSupport;
		private DevExpress.XtraEditors.LabelControl labelControlWRWebpage;
		private DevExpress.XtraEditors.LabelControl labelControlWebSite;
		private DevExpress.XtraEditors.SimpleButton simpleButtonCheckUpdate;
	}
}
