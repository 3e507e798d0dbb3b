/*
 * Builds a filter panel for session statistics that adds five check-and-combo selectors to the
 * server, user and port selectors it inherits. The constructor runs the designer setup, then ties
 * each selector to a column of the UserLogonEvents table. UpdateQueries first collects the global
 * conditions, a fixed event-type condition and one condition per selector. Only then does it
 * generate one query per selector against that table. Each selector's DisplayMember and the column
 * passed for it in UpdateQueries must name the same column.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ObtaTia.ConfigurationItems;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using static ObtaTia.DocumentLibrary.ConfigurationControls.ConfigurationSection;

namespace ObtaTia.UserLockLibrary.ConfigurationSections {

    public class RasSessionStatisticsEvolutionSection : ObtaTia.RemoteAccessLibrary.ConfigurationSections.RasSessionStatisticsEvolutionSectionBase
    {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

        private CheckComboConfig UserFullName;
        private CheckComboConfig ClientInternalIP;
        private CheckComboConfig DomainName;
        private CheckComboConfig ClientName;
        private CheckComboConfig ClientExternalIP;

        public RasSessionStatisticsEvolutionSection()
        {
			
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // ServerName and PortName get their DisplayMember only here, because the designer code
            // leaves them unset. The other assignments repeat what InitializeComponent already
            // set.
            this.ServerName.DisplayMember = "ComputerName";
            this.UserName.DisplayMember = "UserAccount";
            this.UserFullName.DisplayMember = "UserFullName";
            this.DomainName.DisplayMember = "UserDomain";
            this.ClientName.DisplayMember = "ClientName";
            this.ClientExternalIP.DisplayMember = "ClientAddress";
            // Internal client addresses and port names come from the generic Param2 and Param1
            // columns, not from named columns.
            this.ClientInternalIP.DisplayMember = "Param2";
            this.PortName.DisplayMember = "Param1";
        }

        protected override void UpdateQueries()
        {
            this.AddGlobalConditions();
            // Every query built below is limited to rows whose EventType is 200 or 201, on top of
            // the global conditions.
            this.LocalConditions.Add(new ConditionListItem("EventType IN (200, 201)"));

            // The selectors are registered in the same order and with the same columns as the
            // GenerateQuery calls below.
            this.AddLocalCondition(this.ServerName, "ComputerName");
			this.AddLocalCondition(this.UserName, "UserAccount");
            this.AddLocalCondition(this.UserFullName, "UserFullName");
			this.AddLocalCondition(this.DomainName, "UserDomain");
			this.AddLocalCondition(this.ClientName, "ClientName");
            this.AddLocalCondition(this.ClientExternalIP, "ClientAddress");
			this.AddLocalCondition(this.ClientInternalIP, "Param2");
			this.AddLocalCondition(this.PortName, "Param1");

            // All eight selectors draw their values from this one table.
            string table = "UserLogonEvents";
			this.GenerateQuery(this.ServerName, "ComputerName", table);
            this.GenerateQuery(this.UserName, "UserAccount", table);
            this.GenerateQuery(this.UserFullName, "UserFullName", table);
            this.GenerateQuery(this.DomainName, "UserDomain", table);
            this.GenerateQuery(this.ClientName, "ClientName", table);
            this.GenerateQuery(this.ClientExternalIP, "ClientAddress", table);
            this.GenerateQuery(this.ClientInternalIP, "Param2", table);
            this.GenerateQuery(this.PortName, "Param1", table);
        }

		#region Component Designer generated code
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
		    if( disposing && components != null )
		    {
			    components.Dispose();
		    }
		    base.Dispose( disposing );
		}

		#region Component Designer generated code
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RasSessionStatisticsEvolutionSection));
            DatabaseConnectionSettings databaseConnectionSettings3 = new DatabaseConnectionSettings();
            DatabaseConnectionSettings databaseConnectionSettings4 = new DatabaseConnectionSettings();
            DatabaseConnectionSettings databaseConnectionSettings5 = new DatabaseConnectionSettings();
            DatabaseConnectionSettings databaseConnectionSettings6 = new DatabaseConnectionSettings();
            DatabaseConnectionSettings databaseConnectionSettings7 = new DatabaseConnectionSettings();
            this.UserFullName = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.DomainName = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.ClientName = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.ClientExternalIP = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.ClientInternalIP = new ObtaTia.ConfigurationItems.CheckComboConfig();
            ((System.ComponentModel.ISupportInitialize)(this.ServerName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DisplayBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserFullName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DomainName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientExternalIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientInternalIP)).BeginInit();
            this.SuspendLayout();
            // 
            // ServerName
            // 
            this.ServerName.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ServerName.Appearance.BackColor")));
            this.ServerName.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ServerName, "ServerName");
            // 
            // UserName
            // 
            this.UserName.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("UserName.Appearance.BackColor")));
            this.UserName.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.UserName, "UserName");
            this.UserName.DisplayMember = "UserAccount";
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
            resources.ApplyResources(this.PortName, "PortName");
            // 
            // TimeData
            // 
            this.TimeData.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("TimeData.Appearance.BackColor")));
            this.TimeData.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.TimeData, "TimeData");
            // 
            // DisplayBy
            // 
            this.DisplayBy.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("DisplayBy.Appearance.BackColor")));
            this.DisplayBy.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.DisplayBy, "DisplayBy");
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.UserFullName);
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.DomainName);
            this.splitContainer1.Panel2.Controls.Add(this.ClientName);
            this.splitContainer1.Panel2.Controls.Add(this.ClientInternalIP);
            this.splitContainer1.Panel2.Controls.Add(this.ClientExternalIP);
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
            databaseConnectionSettings3.ConnectionString = null;
            databaseConnectionSettings3.DatabaseProvider = null;
            this.UserFullName.DatabaseConfiguration = databaseConnectionSettings3;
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
            databaseConnectionSettings4.ConnectionString = null;
            databaseConnectionSettings4.DatabaseProvider = null;
            this.DomainName.DatabaseConfiguration = databaseConnectionSettings4;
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
            databaseConnectionSettings5.ConnectionString = null;
            databaseConnectionSettings5.DatabaseProvider = null;
            this.ClientName.DatabaseConfiguration = databaseConnectionSettings5;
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
            databaseConnectionSettings6.ConnectionString = null;
            databaseConnectionSettings6.DatabaseProvider = null;
            this.ClientExternalIP.DatabaseConfiguration = databaseConnectionSettings6;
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
            databaseConnectionSettings7.ConnectionString = null;
            databaseConnectionSettings7.DatabaseProvider = null;
            this.ClientInternalIP.DatabaseConfiguration = databaseConnectionSettings7;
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
            // RasSessionStatisticsEvolutionSection
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("RasSessionStatisticsEvolutionSection.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "RasSessionStatisticsEvolutionSection";
            this.ReceiveNotifications = true;
            this.SendNotifications = true;
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ServerName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DisplayBy)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserFullName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DomainName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientExternalIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientInternalIP)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		#endregion
    }
}
