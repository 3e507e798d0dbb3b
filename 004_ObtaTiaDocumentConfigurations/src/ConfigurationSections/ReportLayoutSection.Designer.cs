using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.ConfigurationItems;

namespace ObtaTia.DocumentConfigurations.ConfigurationSections
{
	partial class ReportLayoutSection
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        private CheckBoxConfig RawData;
        private CheckBoxConfig SimplifiedDesign;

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
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportLayoutSection));
            this.RawData = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.SimplifiedDesign = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.SuspendLayout();
            // 
            // RawData
            // 
            resources.ApplyResources(this.RawData, "RawData");
            this.RawData.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("RawData.Appearance.BackColor")));
            this.RawData.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("RawData.Appearance.GradientMode")));
            this.RawData.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("RawData.Appearance.Image")));
            this.RawData.Appearance.Options.UseBackColor = true;
            this.RawData.CheckBox = true;
            this.RawData.Checked = false;
            this.RawData.MaximumSize = new System.Drawing.Size(500, 200);
            this.RawData.Name = "RawData";
            this.RawData.ParentDisplayName = null;
            this.RawData.ReceiveNotifications = false;
            this.RawData.SendNotifications = false;
            this.RawData.OnChanged += new System.EventHandler(this.OnChange);
            // 
            // SimplifiedDesign
            // 
            resources.ApplyResources(this.SimplifiedDesign, "SimplifiedDesign");
            this.SimplifiedDesign.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("SimplifiedDesign.Appearance.BackColor")));
            this.SimplifiedDesign.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("SimplifiedDesign.Appearance.GradientMode")));
            this.SimplifiedDesign.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("SimplifiedDesign.Appearance.Image")));
            this.SimplifiedDesign.Appearance.Options.UseBackColor = true;
            this.SimplifiedDesign.CheckBox = true;
            this.SimplifiedDesign.Checked = false;
            this.SimplifiedDesign.MaximumSize = new System.Drawing.Size(500, 200);
            this.SimplifiedDesign.Name = "SimplifiedDesign";
            this.SimplifiedDesign.ParentDisplayName = null;
            this.SimplifiedDesign.ReceiveNotifications = false;
            this.SimplifiedDesign.SendNotifications = false;
            // 
            // ReportLayoutSection
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ReportLayoutSection.Appearance.BackColor")));
            this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ReportLayoutSection.Appearance.GradientMode")));
            this.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ReportLayoutSection.Appearance.Image")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ContextMenuStrip = null;
            this.Controls.Add(this.RawData);
            this.Controls.Add(this.SimplifiedDesign);
            this.Name = "ReportLayoutSection";
            this.ResumeLayout(false);

        }
		#endregion
	}
}
