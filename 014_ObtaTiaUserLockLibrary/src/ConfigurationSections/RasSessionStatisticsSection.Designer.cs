namespace ObtaTia.UserLockLibrary.ConfigurationSections
{
    partial class RasSessionStatisticsSection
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RasSessionStatisticsSection));
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings58 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings59 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings60 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings61 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings62 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings63 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            this.UserFullName = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.ClientName = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.ClientExternalIP = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.DomainName = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.DisplayBy = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.ClientInternalIP = new ObtaTia.ConfigurationItems.CheckComboConfig();
            ((System.ComponentModel.ISupportInitialize)(this.ServerName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AverageTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GraphType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserFullName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientExternalIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DomainName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DisplayBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientInternalIP)).BeginInit();
            this.SuspendLayout();
            // 
            // ServerName
            // 
            this.ServerName.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ServerName.Appearance.BackColor")));
            this.ServerName.Appearance.Options.UseBackColor = true;
            this.ServerName.DisplayMember = "ComputerName";
            resources.ApplyResources(this.ServerName, "ServerName");
            // 
            // BytesReceived
            // 
            this.BytesReceived.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("BytesReceived.Appearance.BackColor")));
            this.BytesReceived.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.BytesReceived, "BytesReceived");
            // 
            // BytesSent
            // 
            this.BytesSent.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("BytesSent.Appearance.BackColor")));
            this.BytesSent.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.BytesSent, "BytesSent");
            // 
            // PortName
            // 
            this.PortName.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PortName.Appearance.BackColor")));
            this.PortName.Appearance.Options.UseBackColor = true;
            this.PortName.DisplayMember = "Param1";
            resources.ApplyResources(this.PortName, "PortName");
            // 
            // UserName
            // 
            this.UserName.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("UserName.Appearance.BackColor")));
            this.UserName.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.UserName, "UserName");
            this.UserName.DisplayMember = "UserAccount";
            // 
            // AverageTime
            // 
            this.AverageTime.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("AverageTime.Appearance.BackColor")));
            this.AverageTime.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.AverageTime, "AverageTime");
            // 
            // GraphType
            // 
            this.GraphType.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("GraphType.Appearance.BackColor")));
            this.GraphType.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.GraphType, "GraphType");
            // 
            // AverageTimeData
            // 
            this.AverageTimeData.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("AverageTimeData.Appearance.BackColor")));
            this.AverageTimeData.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.AverageTimeData, "AverageTimeData");
            this.AverageTimeData.TimeEditText = "01:20:00";
            this.AverageTimeData.TimeLength = System.TimeSpan.Parse("01:20:00");
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.UserFullName);
            this.splitContainer1.Panel1.Controls.Add(this.DisplayBy);
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ClientName);
            this.splitContainer1.Panel2.Controls.Add(this.DomainName);
            this.splitContainer1.Panel2.Controls.Add(this.ClientExternalIP);
            this.splitContainer1.Panel2.Controls.Add(this.ClientInternalIP);
            // 
            // UserFullName
            // 
            resources.ApplyResources(this.UserFullName, "UserFullName");
            this.UserFullName.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("UserFullName.Appearance.BackColor")));
            this.UserFullName.Appearance.Options.UseBackColor = true;
            this.UserFullName.CheckBox = true;
            this.UserFullName.Checked = false;
            this.UserFullName.ComboBox = true;
            this.UserFullName.ComboBoxItemsSorted = false;
            this.UserFullName.ComboBoxSubstringChar = "\\";
            this.UserFullName.ComboBoxSubstringItems = false;
            this.UserFullName.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings58.ConnectionString = null;
            databaseConnectionSettings58.DatabaseProvider = null;
            this.UserFullName.DatabaseConfiguration = databaseConnectionSettings58;
            this.UserFullName.DisplayMember = "UserFullName";
            this.UserFullName.IdValue = null;
            this.UserFullName.Name = "UserFullName";
            this.UserFullName.ParentDisplayName = null;
            this.UserFullName.Query = null;
            this.UserFullName.ReceiveNotifications = true;
            this.UserFullName.SelectedIndex = -1;
            this.UserFullName.SelectedText = "";
            this.UserFullName.SendNotifications = true;
            this.UserFullName.TextEditDisabled = false;
            this.UserFullName.UseInternalValue = false;
            // 
            // ClientName
            // 
            resources.ApplyResources(this.ClientName, "ClientName");
            this.ClientName.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ClientName.Appearance.BackColor")));
            this.ClientName.Appearance.Options.UseBackColor = true;
            this.ClientName.CheckBox = true;
            this.ClientName.Checked = false;
            this.ClientName.ComboBox = true;
            this.ClientName.ComboBoxItemsSorted = false;
            this.ClientName.ComboBoxSubstringChar = "\\";
            this.ClientName.ComboBoxSubstringItems = false;
            this.ClientName.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings59.ConnectionString = null;
            databaseConnectionSettings59.DatabaseProvider = null;
            this.ClientName.DatabaseConfiguration = databaseConnectionSettings59;
            this.ClientName.DisplayMember = "ClientName";
            this.ClientName.IdValue = null;
            this.ClientName.Name = "ClientName";
            this.ClientName.ParentDisplayName = null;
            this.ClientName.Query = null;
            this.ClientName.ReceiveNotifications = true;
            this.ClientName.SelectedIndex = -1;
            this.ClientName.SelectedText = "";
            this.ClientName.SendNotifications = true;
            this.ClientName.TextEditDisabled = false;
            this.ClientName.UseInternalValue = false;
            // 
            // ClientExternalIP
            // 
            resources.ApplyResources(this.ClientExternalIP, "ClientExternalIP");
            this.ClientExternalIP.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ClientExternalIP.Appearance.BackColor")));
            this.ClientExternalIP.Appearance.Options.UseBackColor = true;
            this.ClientExternalIP.CheckBox = true;
            this.ClientExternalIP.Checked = false;
            this.ClientExternalIP.ComboBox = true;
            this.ClientExternalIP.ComboBoxItemsSorted = false;
            this.ClientExternalIP.ComboBoxSubstringChar = "\\";
            this.ClientExternalIP.ComboBoxSubstringItems = false;
            this.ClientExternalIP.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings60.ConnectionString = null;
            databaseConnectionSettings60.DatabaseProvider = null;
            this.ClientExternalIP.DatabaseConfiguration = databaseConnectionSettings60;
            this.ClientExternalIP.DisplayMember = "ClientAddress";
            this.ClientExternalIP.IdValue = null;
            this.ClientExternalIP.Name = "ClientExternalIP";
            this.ClientExternalIP.ParentDisplayName = null;
            this.ClientExternalIP.Query = null;
            this.ClientExternalIP.ReceiveNotifications = true;
            this.ClientExternalIP.SelectedIndex = -1;
            this.ClientExternalIP.SelectedText = "";
            this.ClientExternalIP.SendNotifications = true;
            this.ClientExternalIP.TextEditDisabled = false;
            this.ClientExternalIP.UseInternalValue = false;
            // 
            // DomainName
            // 
            resources.ApplyResources(this.DomainName, "DomainName");
            this.DomainName.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("DomainName.Appearance.BackColor")));
            this.DomainName.Appearance.Options.UseBackColor = true;
            this.DomainName.CheckBox = true;
            this.DomainName.Checked = false;
            this.DomainName.ComboBox = true;
            this.DomainName.ComboBoxItemsSorted = false;
            this.DomainName.ComboBoxSubstringChar = "\\";
            this.DomainName.ComboBoxSubstringItems = false;
            this.DomainName.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings61.ConnectionString = null;
            databaseConnectionSettings61.DatabaseProvider = null;
            this.DomainName.DatabaseConfiguration = databaseConnectionSettings61;
            this.DomainName.DisplayMember = "UserDomain";
            this.DomainName.IdValue = null;
            this.DomainName.Name = "DomainName";
            this.DomainName.ParentDisplayName = null;
            this.DomainName.Query = null;
            this.DomainName.ReceiveNotifications = true;
            this.DomainName.SelectedIndex = -1;
            this.DomainName.SelectedText = "";
            this.DomainName.SendNotifications = true;
            this.DomainName.TextEditDisabled = false;
            this.DomainName.UseInternalValue = false;
            // 
            // DisplayBy
            // 
            resources.ApplyResources(this.DisplayBy, "DisplayBy");
            this.DisplayBy.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("DisplayBy.Appearance.BackColor")));
            this.DisplayBy.Appearance.Options.UseBackColor = true;
            this.DisplayBy.CheckBox = false;
            this.DisplayBy.Checked = true;
            this.DisplayBy.ComboBox = true;
            this.DisplayBy.ComboBoxItems.AddRange(new object[] {
            resources.GetString("DisplayBy.ComboBoxItems"),
            resources.GetString("DisplayBy.ComboBoxItems1"),
            resources.GetString("DisplayBy.ComboBoxItems2")});
            this.DisplayBy.ComboBoxItemsSorted = false;
            this.DisplayBy.ComboBoxSubstringChar = "\\";
            this.DisplayBy.ComboBoxSubstringItems = false;
            this.DisplayBy.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings62.ConnectionString = null;
            databaseConnectionSettings62.DatabaseProvider = null;
            this.DisplayBy.DatabaseConfiguration = databaseConnectionSettings62;
            this.DisplayBy.DisplayMember = null;
            this.DisplayBy.IdValue = null;
            this.DisplayBy.Name = "DisplayBy";
            this.DisplayBy.ParentDisplayName = null;
            this.DisplayBy.Query = null;
            this.DisplayBy.ReceiveNotifications = false;
            this.DisplayBy.SelectedIndex = 0;
            this.DisplayBy.SelectedText = "User full name";
            this.DisplayBy.SendNotifications = false;
            this.DisplayBy.TextEditDisabled = true;
            this.DisplayBy.UseInternalValue = false;
            // 
            // ClientInternalIP
            // 
            resources.ApplyResources(this.ClientInternalIP, "ClientInternalIP");
            this.ClientInternalIP.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ClientInternalIP.Appearance.BackColor")));
            this.ClientInternalIP.Appearance.Options.UseBackColor = true;
            this.ClientInternalIP.CheckBox = true;
            this.ClientInternalIP.Checked = false;
            this.ClientInternalIP.ComboBox = true;
            this.ClientInternalIP.ComboBoxItemsSorted = false;
            this.ClientInternalIP.ComboBoxSubstringChar = "\\";
            this.ClientInternalIP.ComboBoxSubstringItems = false;
            this.ClientInternalIP.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings63.ConnectionString = null;
            databaseConnectionSettings63.DatabaseProvider = null;
            this.ClientInternalIP.DatabaseConfiguration = databaseConnectionSettings63;
            this.ClientInternalIP.DisplayMember = "Param2";
            this.ClientInternalIP.IdValue = null;
            this.ClientInternalIP.Name = "ClientInternalIP";
            this.ClientInternalIP.ParentDisplayName = null;
            this.ClientInternalIP.Query = null;
            this.ClientInternalIP.ReceiveNotifications = true;
            this.ClientInternalIP.SelectedIndex = -1;
            this.ClientInternalIP.SelectedText = "";
            this.ClientInternalIP.SendNotifications = true;
            this.ClientInternalIP.TextEditDisabled = false;
            this.ClientInternalIP.UseInternalValue = false;
            // 
            // RasSessionStatisticsSection
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("RasSessionStatisticsSection.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "RasSessionStatisticsSection";
            this.ReceiveNotifications = true;
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ServerName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AverageTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GraphType)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserFullName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientExternalIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DomainName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DisplayBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientInternalIP)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ObtaTia.ConfigurationItems.CheckComboConfig UserFullName;
        private ObtaTia.ConfigurationItems.CheckComboConfig ClientName;
        private ObtaTia.ConfigurationItems.CheckComboConfig ClientExternalIP;
        private ObtaTia.ConfigurationItems.CheckComboConfig DomainName;
        private ObtaTia.ConfigurationItems.CheckComboConfig DisplayBy;
        private ObtaTia.ConfigurationItems.CheckComboConfig ClientInternalIP;
    }
}
