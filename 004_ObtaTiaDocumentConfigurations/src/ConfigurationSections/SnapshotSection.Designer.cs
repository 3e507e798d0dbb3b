namespace ObtaTia.DocumentConfigurations.ConfigurationSections
{
    partial class SnapshotSection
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SnapshotSection));
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings1 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            this.Snapshot = new ObtaTia.ConfigurationItems.SnapshotConfig();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            this.SuspendLayout();
            // 
            // Snapshot
            // 
            resources.ApplyResources(this.Snapshot, "Snapshot");
            databaseConnectionSettings1.ConnectionString = null;
            databaseConnectionSettings1.DatabaseProvider = null;
            this.Snapshot.DatabaseConfiguration = databaseConnectionSettings1;
            this.Snapshot.Name = "Snapshot";
            this.Snapshot.ParentDisplayName = null;
            this.Snapshot.ReceiveNotifications = true;
            this.Snapshot.RelativePosition = 0;
            this.Snapshot.SendNotifications = true;
            this.Snapshot.Snapshot = 0;
            this.Snapshot.ToolTip = "Select the snapshot you want to query information on";
            this.Snapshot.OnChanged += new System.EventHandler(this.Snapshot_OnChanged);
            // 
            // SnapshotSection
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("SnapshotSection.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.ContextMenuStrip = null;
            this.Controls.Add(this.Snapshot);
            this.Name = "SnapshotSection";
            this.ReceiveNotifications = true;
            this.SendNotifications = true;
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
