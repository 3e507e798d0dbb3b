namespace ObtaTia.UserLockLibrary.ConfigurationSections
{
    partial class SessionHistorySection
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SessionHistorySection));
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings1 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings2 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings3 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings4 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings5 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings6 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.SessionTypeGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.LogonDeniedUserLock = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.LogonDeniedWindows = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.SubSession = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.LogonDenied = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.LogoffWithoutLogon = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.LogonWithoutLogoff = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.FullSessions = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.NumberOfComputers = new ObtaTia.ConfigurationItems.CheckValueConfig();
            this.SessionTypeHistory = new ObtaTia.UserLockLibrary.Controls.SessionTypeControl();
            this.dateTimeDisplayActiveSessionsAt = new ObtaTia.ConfigurationItems.DateTimeConfig();
            this.DisplayActiveSessionsAt = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.UserName = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.ClientName = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.DomainName = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.ClientAddress = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.ComputerName = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.WorkingHours = new DevExpress.XtraEditors.GroupControl();
            this.DisplaySessions = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.WorksationWorkingHoursOnly = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.panelWorkingHoursOld = new DevExpress.XtraEditors.PanelControl();
            this.End = new DevExpress.XtraEditors.LabelControl();
            this.Begin = new DevExpress.XtraEditors.LabelControl();
            this.BeginTime = new DevExpress.XtraEditors.TimeEdit();
            this.Friday = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.Tuesday = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.Thursday = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.Monday = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.Wednesday = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.Saturday = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.EndTime = new DevExpress.XtraEditors.TimeEdit();
            this.Sunday = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SessionTypeGroupControl)).BeginInit();
            this.SessionTypeGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DomainName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComputerName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WorkingHours)).BeginInit();
            this.WorkingHours.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DisplaySessions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelWorkingHoursOld)).BeginInit();
            this.panelWorkingHoursOld.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BeginTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndTime.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.SessionTypeGroupControl);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.NumberOfComputers);
            this.splitContainer1.Panel2.Controls.Add(this.SessionTypeHistory);
            this.splitContainer1.Panel2.Controls.Add(this.dateTimeDisplayActiveSessionsAt);
            this.splitContainer1.Panel2.Controls.Add(this.DisplayActiveSessionsAt);
            this.splitContainer1.Panel2.Controls.Add(this.UserName);
            this.splitContainer1.Panel2.Controls.Add(this.ClientName);
            this.splitContainer1.Panel2.Controls.Add(this.DomainName);
            this.splitContainer1.Panel2.Controls.Add(this.ClientAddress);
            this.splitContainer1.Panel2.Controls.Add(this.ComputerName);
            this.splitContainer1.TabStop = false;
            // 
            // SessionTypeGroupControl
            // 
            resources.ApplyResources(this.SessionTypeGroupControl, "SessionTypeGroupControl");
            this.SessionTypeGroupControl.Controls.Add(this.LogonDeniedUserLock);
            this.SessionTypeGroupControl.Controls.Add(this.LogonDeniedWindows);
            this.SessionTypeGroupControl.Controls.Add(this.SubSession);
            this.SessionTypeGroupControl.Controls.Add(this.LogonDenied);
            this.SessionTypeGroupControl.Controls.Add(this.LogoffWithoutLogon);
            this.SessionTypeGroupControl.Controls.Add(this.LogonWithoutLogoff);
            this.SessionTypeGroupControl.Controls.Add(this.FullSessions);
            this.SessionTypeGroupControl.Name = "SessionTypeGroupControl";
            // 
            // LogonDeniedUserLock
            // 
            resources.ApplyResources(this.LogonDeniedUserLock, "LogonDeniedUserLock");
            this.LogonDeniedUserLock.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("LogonDeniedUserLock.Appearance.BackColor")));
            this.LogonDeniedUserLock.Appearance.Options.UseBackColor = true;
            this.LogonDeniedUserLock.CheckBox = true;
            this.LogonDeniedUserLock.Checked = true;
            this.LogonDeniedUserLock.Name = "LogonDeniedUserLock";
            this.LogonDeniedUserLock.ParentDisplayName = null;
            this.LogonDeniedUserLock.ReceiveNotifications = false;
            this.LogonDeniedUserLock.SendNotifications = false;
            this.LogonDeniedUserLock.OnChanged += new System.EventHandler(this.TestCheckSessionType);
            // 
            // LogonDeniedWindows
            // 
            resources.ApplyResources(this.LogonDeniedWindows, "LogonDeniedWindows");
            this.LogonDeniedWindows.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("LogonDeniedWindows.Appearance.BackColor")));
            this.LogonDeniedWindows.Appearance.Options.UseBackColor = true;
            this.LogonDeniedWindows.CheckBox = true;
            this.LogonDeniedWindows.Checked = true;
            this.LogonDeniedWindows.Name = "LogonDeniedWindows";
            this.LogonDeniedWindows.ParentDisplayName = null;
            this.LogonDeniedWindows.ReceiveNotifications = false;
            this.LogonDeniedWindows.SendNotifications = false;
            this.LogonDeniedWindows.OnChanged += new System.EventHandler(this.TestCheckSessionType);
            // 
            // SubSession
            // 
            resources.ApplyResources(this.SubSession, "SubSession");
            this.SubSession.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("SubSession.Appearance.BackColor")));
            this.SubSession.Appearance.Options.UseBackColor = true;
            this.SubSession.CheckBox = true;
            this.SubSession.Checked = true;
            this.SubSession.Name = "SubSession";
            this.SubSession.ParentDisplayName = null;
            this.SubSession.ReceiveNotifications = false;
            this.SubSession.SendNotifications = false;
            this.SubSession.OnChanged += new System.EventHandler(this.TestCheckSessionType);
            // 
            // LogonDenied
            // 
            resources.ApplyResources(this.LogonDenied, "LogonDenied");
            this.LogonDenied.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("LogonDenied.Appearance.BackColor")));
            this.LogonDenied.Appearance.Options.UseBackColor = true;
            this.LogonDenied.CheckBox = true;
            this.LogonDenied.Checked = false;
            this.LogonDenied.Name = "LogonDenied";
            this.LogonDenied.ParentDisplayName = null;
            this.LogonDenied.ReceiveNotifications = false;
            this.LogonDenied.SendNotifications = false;
            this.LogonDenied.TabStop = false;
            this.LogonDenied.OnChanged += new System.EventHandler(this.TestCheckSessionType);
            // 
            // LogoffWithoutLogon
            // 
            resources.ApplyResources(this.LogoffWithoutLogon, "LogoffWithoutLogon");
            this.LogoffWithoutLogon.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("LogoffWithoutLogon.Appearance.BackColor")));
            this.LogoffWithoutLogon.Appearance.Options.UseBackColor = true;
            this.LogoffWithoutLogon.CheckBox = true;
            this.LogoffWithoutLogon.Checked = true;
            this.LogoffWithoutLogon.Name = "LogoffWithoutLogon";
            this.LogoffWithoutLogon.ParentDisplayName = null;
            this.LogoffWithoutLogon.ReceiveNotifications = false;
            this.LogoffWithoutLogon.SendNotifications = false;
            this.LogoffWithoutLogon.OnChanged += new System.EventHandler(this.TestCheckSessionType);
            // 
            // LogonWithoutLogoff
            // 
            resources.ApplyResources(this.LogonWithoutLogoff, "LogonWithoutLogoff");
            this.LogonWithoutLogoff.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("LogonWithoutLogoff.Appearance.BackColor")));
            this.LogonWithoutLogoff.Appearance.Options.UseBackColor = true;
            this.LogonWithoutLogoff.CheckBox = true;
            this.LogonWithoutLogoff.Checked = true;
            this.LogonWithoutLogoff.Name = "LogonWithoutLogoff";
            this.LogonWithoutLogoff.ParentDisplayName = null;
            this.LogonWithoutLogoff.ReceiveNotifications = false;
            this.LogonWithoutLogoff.SendNotifications = false;
            this.LogonWithoutLogoff.OnChanged += new System.EventHandler(this.TestCheckSessionType);
            // 
            // FullSessions
            // 
            resources.ApplyResources(this.FullSessions, "FullSessions");
            this.FullSessions.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("FullSessions.Appearance.BackColor")));
            this.FullSessions.Appearance.Options.UseBackColor = true;
            this.FullSessions.CheckBox = true;
            this.FullSessions.Checked = true;
            this.FullSessions.Name = "FullSessions";
            this.FullSessions.ParentDisplayName = null;
            this.FullSessions.ReceiveNotifications = false;
            this.FullSessions.SendNotifications = false;
            this.FullSessions.OnChanged += new System.EventHandler(this.TestCheckSessionType);
            // 
            // NumberOfComputers
            // 
            this.NumberOfComputers.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("NumberOfComputers.Appearance.BackColor")));
            this.NumberOfComputers.Appearance.Options.UseBackColor = true;
            this.NumberOfComputers.BrowseButton = false;
            this.NumberOfComputers.CheckBox = true;
            resources.ApplyResources(this.NumberOfComputers, "NumberOfComputers");
            this.NumberOfComputers.Checked = false;
            this.NumberOfComputers.ComboBox = true;
            this.NumberOfComputers.MultiLine = false;
            this.NumberOfComputers.Name = "NumberOfComputers";
            this.NumberOfComputers.ParentDisplayName = null;
            this.NumberOfComputers.ReceiveNotifications = false;
            this.NumberOfComputers.SendNotifications = false;
            this.NumberOfComputers.TextValue = "1";
            this.NumberOfComputers.UseInternalValue = false;
            this.NumberOfComputers.ValueType = System.TypeCode.Int32;
            // 
            // SessionTypeHistory
            // 
            resources.ApplyResources(this.SessionTypeHistory, "SessionTypeHistory");
            this.SessionTypeHistory.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("SessionTypeHistory.Appearance.BackColor")));
            this.SessionTypeHistory.Appearance.Options.UseBackColor = true;
            this.SessionTypeHistory.Name = "SessionTypeHistory";
            this.SessionTypeHistory.SessionTypeSelectedItems = ObtaTia.UserLockLibrary.SessionType.Workstation | ObtaTia.UserLockLibrary.SessionType.Terminal;
            this.SessionTypeHistory.EditValueChanged += new System.EventHandler(this.SessionTypeHistory_EditValueChanged);
            // 
            // dateTimeDisplayActiveSessionsAt
            // 
            resources.ApplyResources(this.dateTimeDisplayActiveSessionsAt, "dateTimeDisplayActiveSessionsAt");
            this.dateTimeDisplayActiveSessionsAt.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("dateTimeDisplayActiveSessionsAt.Appearance.BackColor")));
            this.dateTimeDisplayActiveSessionsAt.Appearance.Options.UseBackColor = true;
            this.dateTimeDisplayActiveSessionsAt.Date = new System.DateTime(2008, 12, 19, 0, 0, 0, 0);
            this.dateTimeDisplayActiveSessionsAt.Name = "dateTimeDisplayActiveSessionsAt";
            this.dateTimeDisplayActiveSessionsAt.ParentDisplayName = null;
            this.dateTimeDisplayActiveSessionsAt.ReceiveNotifications = false;
            this.dateTimeDisplayActiveSessionsAt.SendNotifications = false;
            this.dateTimeDisplayActiveSessionsAt.Time = new System.DateTime(2008, 12, 19, 0, 0, 0, 0);
            // 
            // DisplayActiveSessionsAt
            // 
            this.DisplayActiveSessionsAt.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("DisplayActiveSessionsAt.Appearance.BackColor")));
            this.DisplayActiveSessionsAt.Appearance.Options.UseBackColor = true;
            this.DisplayActiveSessionsAt.CheckBox = true;
            resources.ApplyResources(this.DisplayActiveSessionsAt, "DisplayActiveSessionsAt");
            this.DisplayActiveSessionsAt.Checked = false;
            this.DisplayActiveSessionsAt.Name = "DisplayActiveSessionsAt";
            this.DisplayActiveSessionsAt.ParentDisplayName = null;
            this.DisplayActiveSessionsAt.ReceiveNotifications = false;
            this.DisplayActiveSessionsAt.SendNotifications = false;
            this.DisplayActiveSessionsAt.OnChanged += new System.EventHandler(this.DisplayActiveSessionsAt_OnChanged);
            // 
            // UserName
            // 
            resources.ApplyResources(this.UserName, "UserName");
            this.UserName.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("UserName.Appearance.BackColor")));
            this.UserName.Appearance.Options.UseBackColor = true;
            this.UserName.CheckBox = true;
            this.UserName.Checked = false;
            this.UserName.ComboBox = true;
            this.UserName.ComboBoxItemsSorted = false;
            this.UserName.ComboBoxSubstringChar = "\\";
            this.UserName.ComboBoxSubstringItems = false;
            this.UserName.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings1.ConnectionString = null;
            databaseConnectionSettings1.DatabaseProvider = null;
            this.UserName.DatabaseConfiguration = databaseConnectionSettings1;
            this.UserName.DisplayMember = null;
            this.UserName.IdValue = null;
            this.UserName.Name = "UserName";
            this.UserName.ParentDisplayName = null;
            this.UserName.Query = null;
            this.UserName.ReceiveNotifications = true;
            this.UserName.SelectedIndex = -1;
            this.UserName.SelectedText = "";
            this.UserName.SendNotifications = true;
            this.UserName.TextEditDisabled = false;
            this.UserName.UseInternalValue = false;
            this.UserName.OnChanged += new System.EventHandler(this.CheckComboConfig_OnChanged);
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
            databaseConnectionSettings2.ConnectionString = null;
            databaseConnectionSettings2.DatabaseProvider = null;
            this.ClientName.DatabaseConfiguration = databaseConnectionSettings2;
            this.ClientName.DisplayMember = null;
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
            this.ClientName.OnChanged += new System.EventHandler(this.CheckComboConfig_OnChanged);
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
            databaseConnectionSettings3.ConnectionString = null;
            databaseConnectionSettings3.DatabaseProvider = null;
            this.DomainName.DatabaseConfiguration = databaseConnectionSettings3;
            this.DomainName.DisplayMember = null;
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
            this.DomainName.OnChanged += new System.EventHandler(this.CheckComboConfig_OnChanged);
            // 
            // ClientAddress
            // 
            resources.ApplyResources(this.ClientAddress, "ClientAddress");
            this.ClientAddress.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ClientAddress.Appearance.BackColor")));
            this.ClientAddress.Appearance.Options.UseBackColor = true;
            this.ClientAddress.CheckBox = true;
            this.ClientAddress.Checked = false;
            this.ClientAddress.ComboBox = true;
            this.ClientAddress.ComboBoxItemsSorted = false;
            this.ClientAddress.ComboBoxSubstringChar = "\\";
            this.ClientAddress.ComboBoxSubstringItems = false;
            this.ClientAddress.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings4.ConnectionString = null;
            databaseConnectionSettings4.DatabaseProvider = null;
            this.ClientAddress.DatabaseConfiguration = databaseConnectionSettings4;
            this.ClientAddress.DisplayMember = null;
            this.ClientAddress.IdValue = null;
            this.ClientAddress.Name = "ClientAddress";
            this.ClientAddress.ParentDisplayName = null;
            this.ClientAddress.Query = null;
            this.ClientAddress.ReceiveNotifications = true;
            this.ClientAddress.SelectedIndex = -1;
            this.ClientAddress.SelectedText = "";
            this.ClientAddress.SendNotifications = true;
            this.ClientAddress.TextEditDisabled = false;
            this.ClientAddress.UseInternalValue = false;
            // 
            // ComputerName
            // 
            resources.ApplyResources(this.ComputerName, "ComputerName");
            this.ComputerName.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ComputerName.Appearance.BackColor")));
            this.ComputerName.Appearance.Options.UseBackColor = true;
            this.ComputerName.CheckBox = true;
            this.ComputerName.Checked = false;
            this.ComputerName.ComboBox = true;
            this.ComputerName.ComboBoxItemsSorted = false;
            this.ComputerName.ComboBoxSubstringChar = "\\";
            this.ComputerName.ComboBoxSubstringItems = false;
            this.ComputerName.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings5.ConnectionString = null;
            databaseConnectionSettings5.DatabaseProvider = null;
            this.ComputerName.DatabaseConfiguration = databaseConnectionSettings5;
            this.ComputerName.DisplayMember = null;
            this.ComputerName.IdValue = null;
            this.ComputerName.Name = "ComputerName";
            this.ComputerName.ParentDisplayName = null;
            this.ComputerName.Query = null;
            this.ComputerName.ReceiveNotifications = true;
            this.ComputerName.SelectedIndex = -1;
            this.ComputerName.SelectedText = "";
            this.ComputerName.SendNotifications = true;
            this.ComputerName.TextEditDisabled = false;
            this.ComputerName.UseInternalValue = false;
            this.ComputerName.OnChanged += new System.EventHandler(this.CheckComboConfig_OnChanged);
            // 
            // WorkingHours
            // 
            resources.ApplyResources(this.WorkingHours, "WorkingHours");
            this.WorkingHours.Controls.Add(this.DisplaySessions);
            this.WorkingHours.Controls.Add(this.WorksationWorkingHoursOnly);
            this.WorkingHours.Controls.Add(this.panelWorkingHoursOld);
            this.WorkingHours.Name = "WorkingHours";
            // 
            // DisplaySessions
            // 
            this.DisplaySessions.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("DisplaySessions.Appearance.BackColor")));
            this.DisplaySessions.Appearance.Options.UseBackColor = true;
            this.DisplaySessions.CheckBox = true;
            resources.ApplyResources(this.DisplaySessions, "DisplaySessions");
            this.DisplaySessions.Checked = false;
            this.DisplaySessions.ComboBox = true;
            this.DisplaySessions.ComboBoxItems.AddRange(new object[] {
            resources.GetString("DisplaySessions.ComboBoxItems"),
            resources.GetString("DisplaySessions.ComboBoxItems1")});
            this.DisplaySessions.ComboBoxItemsSorted = false;
            this.DisplaySessions.ComboBoxSubstringChar = "\\";
            this.DisplaySessions.ComboBoxSubstringItems = false;
            this.DisplaySessions.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings6.ConnectionString = null;
            databaseConnectionSettings6.DatabaseProvider = null;
            this.DisplaySessions.DatabaseConfiguration = databaseConnectionSettings6;
            this.DisplaySessions.DisplayMember = null;
            this.DisplaySessions.IdValue = null;
            this.DisplaySessions.Name = "DisplaySessions";
            this.DisplaySessions.ParentDisplayName = null;
            this.DisplaySessions.Query = null;
            this.DisplaySessions.ReceiveNotifications = false;
            this.DisplaySessions.SelectedIndex = 0;
            this.DisplaySessions.SelectedText = "outside working hours";
            this.DisplaySessions.SendNotifications = false;
            this.DisplaySessions.TextEditDisabled = true;
            this.DisplaySessions.UseInternalValue = false;
            this.DisplaySessions.OnChanged += new System.EventHandler(this.DisplaySessions_OnChanged);
            // 
            // WorksationWorkingHoursOnly
            // 
            resources.ApplyResources(this.WorksationWorkingHoursOnly, "WorksationWorkingHoursOnly");
            this.WorksationWorkingHoursOnly.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("WorksationWorkingHoursOnly.Appearance.BackColor")));
            this.WorksationWorkingHoursOnly.Appearance.Options.UseBackColor = true;
            this.WorksationWorkingHoursOnly.CheckBox = true;
            this.WorksationWorkingHoursOnly.Checked = false;
            this.WorksationWorkingHoursOnly.Name = "WorksationWorkingHoursOnly";
            this.WorksationWorkingHoursOnly.ParentDisplayName = null;
            this.WorksationWorkingHoursOnly.ReceiveNotifications = false;
            this.WorksationWorkingHoursOnly.SendNotifications = false;
            this.WorksationWorkingHoursOnly.OnChanged += new System.EventHandler(this.WorksationWorkingHoursOnly_OnChanged);
            // 
            // panelWorkingHoursOld
            // 
            resources.ApplyResources(this.panelWorkingHoursOld, "panelWorkingHoursOld");
            this.panelWorkingHoursOld.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelWorkingHoursOld.Appearance.BackColor")));
            this.panelWorkingHoursOld.Appearance.Options.UseBackColor = true;
            this.panelWorkingHoursOld.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelWorkingHoursOld.Controls.Add(this.End);
            this.panelWorkingHoursOld.Controls.Add(this.Begin);
            this.panelWorkingHoursOld.Controls.Add(this.BeginTime);
            this.panelWorkingHoursOld.Controls.Add(this.Friday);
            this.panelWorkingHoursOld.Controls.Add(this.Tuesday);
            this.panelWorkingHoursOld.Controls.Add(this.Thursday);
            this.panelWorkingHoursOld.Controls.Add(this.Monday);
            this.panelWorkingHoursOld.Controls.Add(this.Wednesday);
            this.panelWorkingHoursOld.Controls.Add(this.Saturday);
            this.panelWorkingHoursOld.Controls.Add(this.EndTime);
            this.panelWorkingHoursOld.Controls.Add(this.Sunday);
            this.panelWorkingHoursOld.LookAndFeel.SkinName = "Metropolis";
            this.panelWorkingHoursOld.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelWorkingHoursOld.Name = "panelWorkingHoursOld";
            // 
            // End
            // 
            resources.ApplyResources(this.End, "End");
            this.End.Name = "End";
            // 
            // Begin
            // 
            resources.ApplyResources(this.Begin, "Begin");
            this.Begin.Name = "Begin";
            // 
            // BeginTime
            // 
            resources.ApplyResources(this.BeginTime, "BeginTime");
            this.BeginTime.Name = "BeginTime";
            this.BeginTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // Friday
            // 
            this.Friday.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("Friday.Appearance.BackColor")));
            this.Friday.Appearance.Options.UseBackColor = true;
            this.Friday.CheckBox = true;
            resources.ApplyResources(this.Friday, "Friday");
            this.Friday.Checked = true;
            this.Friday.Name = "Friday";
            this.Friday.ParentDisplayName = null;
            this.Friday.ReceiveNotifications = false;
            this.Friday.SendNotifications = false;
            // 
            // Tuesday
            // 
            this.Tuesday.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("Tuesday.Appearance.BackColor")));
            this.Tuesday.Appearance.Options.UseBackColor = true;
            this.Tuesday.CheckBox = true;
            resources.ApplyResources(this.Tuesday, "Tuesday");
            this.Tuesday.Checked = true;
            this.Tuesday.Name = "Tuesday";
            this.Tuesday.ParentDisplayName = null;
            this.Tuesday.ReceiveNotifications = false;
            this.Tuesday.SendNotifications = false;
            // 
            // Thursday
            // 
            this.Thursday.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("Thursday.Appearance.BackColor")));
            this.Thursday.Appearance.Options.UseBackColor = true;
            this.Thursday.CheckBox = true;
            resources.ApplyResources(this.Thursday, "Thursday");
            this.Thursday.Checked = true;
            this.Thursday.Name = "Thursday";
            this.Thursday.ParentDisplayName = null;
            this.Thursday.ReceiveNotifications = false;
            this.Thursday.SendNotifications = false;
            // 
            // Monday
            // 
            this.Monday.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("Monday.Appearance.BackColor")));
            this.Monday.Appearance.Options.UseBackColor = true;
            this.Monday.CheckBox = true;
            resources.ApplyResources(this.Monday, "Monday");
            this.Monday.Checked = true;
            this.Monday.Name = "Monday";
            this.Monday.ParentDisplayName = null;
            this.Monday.ReceiveNotifications = false;
            this.Monday.SendNotifications = false;
            // 
            // Wednesday
            // 
            this.Wednesday.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("Wednesday.Appearance.BackColor")));
            this.Wednesday.Appearance.Options.UseBackColor = true;
            this.Wednesday.CheckBox = true;
            resources.ApplyResources(this.Wednesday, "Wednesday");
            this.Wednesday.Checked = true;
            this.Wednesday.Name = "Wednesday";
            this.Wednesday.ParentDisplayName = null;
            this.Wednesday.ReceiveNotifications = false;
            this.Wednesday.SendNotifications = false;
            // 
            // Saturday
            // 
            this.Saturday.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("Saturday.Appearance.BackColor")));
            this.Saturday.Appearance.Options.UseBackColor = true;
            this.Saturday.CheckBox = true;
            resources.ApplyResources(this.Saturday, "Saturday");
            this.Saturday.Checked = false;
            this.Saturday.Name = "Saturday";
            this.Saturday.ParentDisplayName = null;
            this.Saturday.ReceiveNotifications = false;
            this.Saturday.SendNotifications = false;
            // 
            // EndTime
            // 
            resources.ApplyResources(this.EndTime, "EndTime");
            this.EndTime.Name = "EndTime";
            this.EndTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // Sunday
            // 
            this.Sunday.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("Sunday.Appearance.BackColor")));
            this.Sunday.Appearance.Options.UseBackColor = true;
            this.Sunday.CheckBox = true;
            resources.ApplyResources(this.Sunday, "Sunday");
            this.Sunday.Checked = false;
            this.Sunday.Name = "Sunday";
            this.Sunday.ParentDisplayName = null;
            this.Sunday.ReceiveNotifications = false;
            this.Sunday.SendNotifications = false;
            // 
            // SessionHistorySection
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("SessionHistorySection.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.WorkingHours);
            this.Name = "SessionHistorySection";
            this.ReceiveNotifications = true;
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.SessionHistorySection_Load);
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SessionTypeGroupControl)).EndInit();
            this.SessionTypeGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DomainName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComputerName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WorkingHours)).EndInit();
            this.WorkingHours.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DisplaySessions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelWorkingHoursOld)).EndInit();
            this.panelWorkingHoursOld.ResumeLayout(false);
            this.panelWorkingHoursOld.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BeginTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndTime.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private ObtaTia.ConfigurationItems.CheckComboConfig UserName;
        private ObtaTia.ConfigurationItems.CheckComboConfig DomainName;
        private ObtaTia.ConfigurationItems.CheckComboConfig ComputerName;
        private ObtaTia.ConfigurationItems.CheckComboConfig ClientAddress;
        private ObtaTia.ConfigurationItems.CheckComboConfig ClientName;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private ObtaTia.ConfigurationItems.DateTimeConfig dateTimeDisplayActiveSessionsAt;
        private ObtaTia.ConfigurationItems.CheckBoxConfig DisplayActiveSessionsAt;
        private DevExpress.XtraEditors.GroupControl SessionTypeGroupControl;
        private ObtaTia.ConfigurationItems.CheckBoxConfig SubSession;
        private ObtaTia.ConfigurationItems.CheckBoxConfig LogonDenied;
        private ObtaTia.ConfigurationItems.CheckBoxConfig LogoffWithoutLogon;
        private ObtaTia.ConfigurationItems.CheckBoxConfig LogonWithoutLogoff;
        private ObtaTia.ConfigurationItems.CheckBoxConfig FullSessions;
        private ObtaTia.ConfigurationItems.CheckBoxConfig WorksationWorkingHoursOnly;
        private DevExpress.XtraEditors.GroupControl WorkingHours;
        private DevExpress.XtraEditors.PanelControl panelWorkingHoursOld;
        private ObtaTia.ConfigurationItems.CheckBoxConfig Thursday;
        private ObtaTia.ConfigurationItems.CheckBoxConfig Saturday;
        private ObtaTia.ConfigurationItems.CheckBoxConfig Friday;
        private ObtaTia.ConfigurationItems.CheckBoxConfig Wednesday;
        private ObtaTia.ConfigurationItems.CheckBoxConfig Sunday;
        private ObtaTia.ConfigurationItems.CheckBoxConfig Monday;
        private DevExpress.XtraEditors.LabelControl Begin;
        private DevExpress.XtraEditors.TimeEdit EndTime;
        private DevExpress.XtraEditors.TimeEdit BeginTime;
        private ObtaTia.ConfigurationItems.CheckBoxConfig Tuesday;
        private DevExpress.XtraEditors.LabelControl End;
        private ObtaTia.ConfigurationItems.CheckValueConfig NumberOfComputers;
        private ObtaTia.ConfigurationItems.CheckComboConfig DisplaySessions;
        private ObtaTia.UserLockLibrary.Controls.SessionTypeControl SessionTypeHistory;
        private ObtaTia.ConfigurationItems.CheckBoxConfig LogonDeniedUserLock;
        private ObtaTia.ConfigurationItems.CheckBoxConfig LogonDeniedWindows;
    }
}
