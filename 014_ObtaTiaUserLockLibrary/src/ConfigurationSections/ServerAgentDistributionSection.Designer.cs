using ObtaTia.DocumentLibrary;
using ObtaTia.ConfigurationItems;
using System;

namespace ObtaTia.UserLockLibrary.ConfigurationSections
{
	partial class ServerAgentDistributionSection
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerAgentDistributionSection));
            DatabaseConnectionSettings databaseConnectionSettings1 = new DatabaseConnectionSettings();
            DatabaseConnectionSettings databaseConnectionSettings2 = new DatabaseConnectionSettings();
            DatabaseConnectionSettings databaseConnectionSettings3 = new DatabaseConnectionSettings();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.Filter = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.ServerName = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.ViewType = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.OrganizationalUnit = new ObtaTia.ConfigurationItems.CheckValueConfig();
            this.Room = new ObtaTia.ConfigurationItems.CheckValueConfig();
            this.Building = new ObtaTia.ConfigurationItems.CheckValueConfig();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Filter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ServerName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ViewType)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.Filter);
            this.splitContainer1.Panel1.Controls.Add(this.ServerName);
            this.splitContainer1.Panel1.Controls.Add(this.ViewType);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.OrganizationalUnit);
            this.splitContainer1.Panel2.Controls.Add(this.Room);
            this.splitContainer1.Panel2.Controls.Add(this.Building);
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.TabStop = false;
            // 
            // Filter
            // 
            resources.ApplyResources(this.Filter, "Filter");
            this.Filter.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("Filter.Appearance.BackColor")));
            this.Filter.Appearance.Options.UseBackColor = true;
            this.Filter.CheckBox = false;
            this.Filter.Checked = true;
            this.Filter.ComboBox = true;
            this.Filter.ComboBoxItems.AddRange(new object[] {
            resources.GetString("Filter.ComboBoxItems"),
            resources.GetString("Filter.ComboBoxItems1"),
            resources.GetString("Filter.ComboBoxItems2"),
            resources.GetString("Filter.ComboBoxItems3")});
            this.Filter.ComboBoxItemsSorted = false;
            this.Filter.ComboBoxSubstringChar = "\\";
            this.Filter.ComboBoxSubstringItems = false;
            this.Filter.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings1.ConnectionString = null;
            databaseConnectionSettings1.DatabaseProvider = null;
            this.Filter.DatabaseConfiguration = databaseConnectionSettings1;
            this.Filter.DisplayMember = null;
            this.Filter.IdValue = null;
            this.Filter.Name = "Filter";
            this.Filter.ParentDisplayName = null;
            this.Filter.Query = null;
            this.Filter.ReceiveNotifications = false;
            this.Filter.SelectedIndex = 0;
            this.Filter.SelectedText = "Display all machines";
            this.Filter.SendNotifications = true;
            this.Filter.TextEditDisabled = true;
            this.Filter.UseInternalValue = false;
            // 
            // ServerName
            // 
            resources.ApplyResources(this.ServerName, "ServerName");
            this.ServerName.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ServerName.Appearance.BackColor")));
            this.ServerName.Appearance.Options.UseBackColor = true;
            this.ServerName.CheckBox = false;
            this.ServerName.Checked = true;
            this.ServerName.ComboBox = true;
            this.ServerName.ComboBoxItemsSorted = false;
            this.ServerName.ComboBoxSubstringChar = "\\";
            this.ServerName.ComboBoxSubstringItems = false;
            this.ServerName.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings2.ConnectionString = null;
            databaseConnectionSettings2.DatabaseProvider = null;
            this.ServerName.DatabaseConfiguration = databaseConnectionSettings2;
            this.ServerName.DisplayMember = null;
            this.ServerName.IdValue = null;
            this.ServerName.Name = "ServerName";
            this.ServerName.ParentDisplayName = null;
            this.ServerName.Query = null;
            this.ServerName.ReceiveNotifications = false;
            this.ServerName.SelectedIndex = -1;
            this.ServerName.SelectedText = "";
            this.ServerName.SendNotifications = false;
            this.ServerName.TextEditDisabled = false;
            this.ServerName.UseInternalValue = false;
            this.ServerName.OnChanged += new System.EventHandler(this.ServerName_OnChanged);
            // 
            // ViewType
            // 
            resources.ApplyResources(this.ViewType, "ViewType");
            this.ViewType.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ViewType.Appearance.BackColor")));
            this.ViewType.Appearance.Options.UseBackColor = true;
            this.ViewType.CheckBox = false;
            this.ViewType.Checked = true;
            this.ViewType.ComboBox = true;
            this.ViewType.ComboBoxItems.AddRange(new object[] {
            resources.GetString("ViewType.ComboBoxItems")});
            this.ViewType.ComboBoxItemsSorted = false;
            this.ViewType.ComboBoxSubstringChar = "\\";
            this.ViewType.ComboBoxSubstringItems = false;
            this.ViewType.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings3.ConnectionString = null;
            databaseConnectionSettings3.DatabaseProvider = null;
            this.ViewType.DatabaseConfiguration = databaseConnectionSettings3;
            this.ViewType.DisplayMember = null;
            this.ViewType.IdValue = null;
            this.ViewType.Name = "ViewType";
            this.ViewType.ParentDisplayName = null;
            this.ViewType.Query = null;
            this.ViewType.ReceiveNotifications = false;
            this.ViewType.SelectedIndex = 0;
            this.ViewType.SelectedText = "All machines";
            this.ViewType.SendNotifications = true;
            this.ViewType.TextEditDisabled = true;
            this.ViewType.UseInternalValue = false;
            // 
            // OrganizationalUnit
            // 
            resources.ApplyResources(this.OrganizationalUnit, "OrganizationalUnit");
            this.OrganizationalUnit.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("OrganizationalUnit.Appearance.BackColor")));
            this.OrganizationalUnit.Appearance.Options.UseBackColor = true;
            this.OrganizationalUnit.BrowseButton = false;
            this.OrganizationalUnit.CheckBox = true;
            this.OrganizationalUnit.Checked = false;
            this.OrganizationalUnit.ComboBox = true;
            this.OrganizationalUnit.MultiLine = false;
            this.OrganizationalUnit.Name = "OrganizationalUnit";
            this.OrganizationalUnit.ParentDisplayName = null;
            this.OrganizationalUnit.ReceiveNotifications = false;
            this.OrganizationalUnit.SendNotifications = false;
            this.OrganizationalUnit.TextValue = "";
            this.OrganizationalUnit.UseInternalValue = false;
            this.OrganizationalUnit.ValueType = TypeCode.String;
            // 
            // Room
            // 
            resources.ApplyResources(this.Room, "Room");
            this.Room.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("Room.Appearance.BackColor")));
            this.Room.Appearance.Options.UseBackColor = true;
            this.Room.BrowseButton = false;
            this.Room.CheckBox = true;
            this.Room.Checked = false;
            this.Room.ComboBox = true;
            this.Room.MultiLine = false;
            this.Room.Name = "Room";
            this.Room.ParentDisplayName = null;
            this.Room.ReceiveNotifications = false;
            this.Room.SendNotifications = false;
            this.Room.TextValue = "";
            this.Room.UseInternalValue = false;
            this.Room.ValueType = TypeCode.String;
            // 
            // Building
            // 
            resources.ApplyResources(this.Building, "Building");
            this.Building.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("Building.Appearance.BackColor")));
            this.Building.Appearance.Options.UseBackColor = true;
            this.Building.BrowseButton = false;
            this.Building.CheckBox = true;
            this.Building.Checked = false;
            this.Building.ComboBox = true;
            this.Building.MultiLine = false;
            this.Building.Name = "Building";
            this.Building.ParentDisplayName = null;
            this.Building.ReceiveNotifications = false;
            this.Building.SendNotifications = false;
            this.Building.TextValue = "";
            this.Building.UseInternalValue = false;
            this.Building.ValueType = TypeCode.String;
            // 
            // ServerAgentDistributionSection
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ServerAgentDistributionSection.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ServerAgentDistributionSection";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Filter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ServerName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ViewType)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private CheckComboConfig Filter;
        private CheckComboConfig ServerName;
        private CheckComboConfig ViewType;
        private CheckValueConfig OrganizationalUnit;
        private CheckValueConfig Room;
        private CheckValueConfig Building;
	}
}
