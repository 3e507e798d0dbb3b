namespace ObtaTia.UserLockLibrary.ConfigurationSections.AgentDistribution
{
	partial class AgentConfigurationSection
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
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentConfigurationSection));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.groupControlStandart = new DevExpress.XtraEditors.GroupControl();
			this.checkEditScreenSaverAsLock = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditDisableRefusedConnections = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditNotDisplayErrors = new DevExpress.XtraEditors.CheckEdit();
			this.groupControlTerminalServers = new DevExpress.XtraEditors.GroupControl();
			this.comboBoxEditJoinMode = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControlTryJoin = new DevExpress.XtraEditors.LabelControl();
			this.checkEditCheckNotProtectConsole = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControlStandart)).BeginInit();
			this.groupControlStandart.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditScreenSaverAsLock.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDisableRefusedConnections.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditNotDisplayErrors.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlTerminalServers)).BeginInit();
			this.groupControlTerminalServers.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditJoinMode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditCheckNotProtectConsole.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.groupControlStandart);
			resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.groupControlTerminalServers);
			// 
			// groupControlStandart
			// 
			this.groupControlStandart.Controls.Add(this.checkEditScreenSaverAsLock);
			this.groupControlStandart.Controls.Add(this.checkEditDisableRefusedConnections);
			this.groupControlStandart.Controls.Add(this.checkEditNotDisplayErrors);
			resources.ApplyResources(this.groupControlStandart, "groupControlStandart");
			this.groupControlStandart.Name = "groupControlStandart";
			// 
			// checkEditScreenSaverAsLock
			// 
			resources.ApplyResources(this.checkEditScreenSaverAsLock, "checkEditScreenSaverAsLock");
			this.checkEditScreenSaverAsLock.Name = "checkEditScreenSaverAsLock";
			this.checkEditScreenSaverAsLock.Properties.Caption = resources.GetString("checkEditScreenSaverAsLock.Properties.Caption");
			this.checkEditScreenSaverAsLock.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// checkEditDisableRefusedConnections
			// 
			resources.ApplyResources(this.checkEditDisableRefusedConnections, "checkEditDisableRefusedConnections");
			this.checkEditDisableRefusedConnections.Name = "checkEditDisableRefusedConnections";
			this.checkEditDisableRefusedConnections.Properties.Caption = resources.GetString("checkEditDisableRefusedConnections.Properties.Caption");
			this.checkEditDisableRefusedConnections.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// checkEditNotDisplayErrors
			// 
			resources.ApplyResources(this.checkEditNotDisplayErrors, "checkEditNotDisplayErrors");
			this.checkEditNotDisplayErrors.Name = "checkEditNotDisplayErrors";
			this.checkEditNotDisplayErrors.Properties.Caption = resources.GetString("checkEditNotDisplayErrors.Properties.Caption");
			this.checkEditNotDisplayErrors.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// groupControlTerminalServers
			// 
			this.groupControlTerminalServers.Controls.Add(this.comboBoxEditJoinMode);
			this.groupControlTerminalServers.Controls.Add(this.labelControlTryJoin);
			this.groupControlTerminalServers.Controls.Add(this.checkEditCheckNotProtectConsole);
			resources.ApplyResources(this.groupControlTerminalServers, "groupControlTerminalServers");
			this.groupControlTerminalServers.Name = "groupControlTerminalServers";
			// 
			// comboBoxEditJoinMode
			// 
			resources.ApplyResources(this.comboBoxEditJoinMode, "comboBoxEditJoinMode");
			this.comboBoxEditJoinMode.Name = "comboBoxEditJoinMode";
			this.comboBoxEditJoinMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditJoinMode.Properties.Buttons"))))});
			this.comboBoxEditJoinMode.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditJoinMode.Properties.Items"),
            resources.GetString("comboBoxEditJoinMode.Properties.Items1"),
            resources.GetString("comboBoxEditJoinMode.Properties.Items2")});
			this.comboBoxEditJoinMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxEditJoinMode.SelectedIndexChanged += new System.EventHandler(this.OnChanged);
			// 
			// labelControlTryJoin
			// 
			resources.ApplyResources(this.labelControlTryJoin, "labelControlTryJoin");
			this.labelControlTryJoin.Name = "labelControlTryJoin";
			// 
			// checkEditCheckNotProtectConsole
			// 
			resources.ApplyResources(this.checkEditCheckNotProtectConsole, "checkEditCheckNotProtectConsole");
			this.checkEditCheckNotProtectConsole.Name = "checkEditCheckNotProtectConsole";
			this.checkEditCheckNotProtectConsole.Properties.Caption = resources.GetString("checkEditCheckNotProtectConsole.Properties.Caption");
			this.checkEditCheckNotProtectConsole.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// AgentConfigurationSection
			// 
			this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("AgentConfigurationSection.Appearance.BackColor")));
			this.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Name = "AgentConfigurationSection";
			((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControlStandart)).EndInit();
			this.groupControlStandart.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkEditScreenSaverAsLock.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDisableRefusedConnections.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditNotDisplayErrors.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlTerminalServers)).EndInit();
			this.groupControlTerminalServers.ResumeLayout(false);
			this.groupControlTerminalServers.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditJoinMode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditCheckNotProtectConsole.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

	    private System.Windows.Forms.SplitContainer splitContainer1;
		private DevExpress.XtraEditors.GroupControl groupControlStandart;
		private DevExpress.XtraEditors.CheckEdit checkEditDisableRefusedConnections;
		private DevExpress.XtraEditors.CheckEdit checkEditNotDisplayErrors;
		private DevExpress.XtraEditors.GroupControl groupControlTerminalServers;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditJoinMode;
		private DevExpress.XtraEditors.LabelControl labelControlTryJoin;
		private DevExpress.XtraEditors.CheckEdit checkEditCheckNotProtectConsole;
		private DevExpress.XtraEditors.CheckEdit checkEditScreenSaverAsLock;
	}
}
