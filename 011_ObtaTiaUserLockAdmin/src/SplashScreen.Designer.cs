namespace ObtaTia.UserLockAdmin
{
	partial class SplashScreen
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

		#region Components definition

		private void InitializeComponent()
		{
			this.panelControlFrame = new DevExpress.XtraEditors.PanelControl();
			this.labelControlApplication = new DevExpress.XtraEditors.LabelControl();
			this.labelControlVersion = new DevExpress.XtraEditors.LabelControl();
			this.labelControlStatus = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.panelControlFrame)).BeginInit();
			this.panelControlFrame.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelControlFrame
			// 
			this.panelControlFrame.Controls.Add(this.labelControlApplication);
			this.panelControlFrame.Controls.Add(this.labelControlVersion);
			this.panelControlFrame.Controls.Add(this.labelControlStatus);
			this.panelControlFrame.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControlFrame.Location = new System.Drawing.Point(0, 0);
			this.panelControlFrame.Name = "panelControlFrame";
			this.panelControlFrame.Size = new System.Drawing.Size(420, 220);
			this.panelControlFrame.TabIndex = 0;
			// 
			// labelControlApplication
			// 
			this.labelControlApplication.Appearance.Font = new System.Drawing.Font("Segoe UI", 24F, System.Drawing.FontStyle.Bold);
			this.labelControlApplication.Location = new System.Drawing.Point(24, 40);
			this.labelControlApplication.Name = "labelControlApplication";
			this.labelControlApplication.TabIndex = 0;
			// 
			// labelControlVersion
			// 
			this.labelControlVersion.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.labelControlVersion.Location = new System.Drawing.Point(28, 96);
			this.labelControlVersion.Name = "labelControlVersion";
			this.labelControlVersion.TabIndex = 1;
			// 
			// labelControlStatus
			// 
			this.labelControlStatus.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.labelControlStatus.Location = new System.Drawing.Point(28, 186);
			this.labelControlStatus.Name = "labelControlStatus";
			this.labelControlStatus.TabIndex = 2;
			// 
			// SplashScreen
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(420, 220);
			this.ControlBox = false;
			this.Controls.Add(this.panelControlFrame);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashScreen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.panelControlFrame)).EndInit();
			this.panelControlFrame.ResumeLayout(false);
			this.panelControlFrame.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.PanelControl panelControlFrame;
		private DevExpress.XtraEditors.LabelControl labelControlApplication;
		private DevExpress.XtraEditors.LabelControl labelControlVersion;
		private DevExpress.XtraEditors.LabelControl labelControlStatus;
	}
}
