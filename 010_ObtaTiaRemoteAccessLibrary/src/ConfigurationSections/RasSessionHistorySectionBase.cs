/*
 * Lays out a session-history filter section inside a split container. One side holds four
 * session-type check boxes, grouped with a user-name combo; the other holds session-length,
 * server, port and byte-count filters. The four session-type boxes all start checked and share one
 * change handler that keeps at least one of them selected.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ObtaTia.ConfigurationItems;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using ObtaTia.RemoteAccessLibrary.Properties;
namespace ObtaTia.RemoteAccessLibrary.ConfigurationSections
{
	public class RasSessionHistorySectionBase : RemoteAccessSectionBase
	{
		private System.ComponentModel.IContainer components = null;
		protected CheckOperatorListConfig BytesSent;
		protected CheckComboConfig ServerName;
		protected CheckOperatorListConfig BytesReceived;
		protected CheckOperatorTimeConfig SessionLength;
		protected CheckComboConfig PortName;
		public DevExpress.XtraEditors.GroupControl SessionFilterGroup;
		public SplitContainer splitContainer1;
		public CheckComboConfig UserName;
		public CheckBoxConfig LogonWithoutLogoff;
		public CheckBoxConfig FullSessions;
		public CheckBoxConfig LogonDeniedByUserLock;
		public CheckBoxConfig LogonDeniedByWindows;

		public RasSessionHistorySectionBase()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		/// <summary>
		/// Handles OnChanged from each of the four session-type boxes; when a change leaves none
		/// checked, it warns and re-checks the sender. For example, with only FullSessions checked,
		/// clearing it shows the warning and sets it back to checked.
		/// </summary>
		private void TestCheckSessionType(object sender, EventArgs e)
		{
			if (!FullSessions.Checked && !LogonWithoutLogoff.Checked && !LogonDeniedByUserLock.Checked && !LogonDeniedByWindows.Checked)
			{
				XtraMessageBox.Show(Resources.SessionRequiered, ObtaTia.DocumentLibrary.Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				((CheckEdit) sender).Checked = true;
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RasSessionHistorySectionBase));
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings1 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings2 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings3 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            this.splitContainer1 = new SplitContainer();
            this.SessionFilterGroup = new DevExpress.XtraEditors.GroupControl();
            this.LogonDeniedByUserLock = new CheckBoxConfig();
            this.FullSessions = new CheckBoxConfig();
            this.LogonWithoutLogoff = new CheckBoxConfig();
            this.UserName = new CheckComboConfig();
            this.SessionLength = new CheckOperatorTimeConfig();
            this.ServerName = new CheckComboConfig();
            this.PortName = new CheckComboConfig();
            this.BytesReceived = new CheckOperatorListConfig();
            this.BytesSent = new CheckOperatorListConfig();
            this.LogonDeniedByWindows = new CheckBoxConfig();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SessionFilterGroup)).BeginInit();
            this.SessionFilterGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ServerName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortName)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.SessionFilterGroup);
            this.splitContainer1.Panel1.Controls.Add(this.UserName);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.SessionLength);
            this.splitContainer1.Panel2.Controls.Add(this.ServerName);
            this.splitContainer1.Panel2.Controls.Add(this.PortName);
            this.splitContainer1.Panel2.Controls.Add(this.BytesReceived);
            this.splitContainer1.Panel2.Controls.Add(this.BytesSent);
            this.splitContainer1.TabStop = false;
            // 
            // SessionFilterGroup
            // 
            resources.ApplyResources(this.SessionFilterGroup, "SessionFilterGroup");
            this.SessionFilterGroup.Controls.Add(this.LogonDeniedByWindows);
            this.SessionFilterGroup.Controls.Add(this.LogonDeniedByUserLock);
            this.SessionFilterGroup.Controls.Add(this.FullSessions);
            this.SessionFilterGroup.Controls.Add(this.LogonWithoutLogoff);
            this.SessionFilterGroup.Name = "SessionFilterGroup";
            // 
            // LogonDeniedByUserLock
            // 
            this.LogonDeniedByUserLock.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("LogonDenied.Appearance.BackColor")));
            this.LogonDeniedByUserLock.Appearance.Options.UseBackColor = true;
            this.LogonDeniedByUserLock.CheckBox = true;
            resources.ApplyResources(this.LogonDeniedByUserLock, "LogonDeniedByUserLock");
            this.LogonDeniedByUserLock.Checked = true;
            this.LogonDeniedByUserLock.Name = "LogonDeniedByUserLock";
            this.LogonDeniedByUserLock.ParentDisplayName = null;
            this.LogonDeniedByUserLock.ReceiveNotifications = false;
            this.LogonDeniedByUserLock.SendNotifications = false;
            this.LogonDeniedByUserLock.OnChanged += new EventHandler(this.TestCheckSessionType);
            // 
            // FullSessions
            // 
            this.FullSessions.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("FullSessions.Appearance.BackColor")));
            this.FullSessions.Appearance.Options.UseBackColor = true;
            this.FullSessions.CheckBox = true;
            resources.ApplyResources(this.FullSessions, "FullSessions");
            this.FullSessions.Checked = true;
            this.FullSessions.Name = "FullSessions";
            this.FullSessions.ParentDisplayName = null;
            this.FullSessions.ReceiveNotifications = false;
            this.FullSessions.SendNotifications = false;
            this.FullSessions.OnChanged += new EventHandler(this.TestCheckSessionType);
            // 
            // LogonWithoutLogoff
            // 
            this.LogonWithoutLogoff.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("LogonWithoutLogoff.Appearance.BackColor")));
            this.LogonWithoutLogoff.Appearance.Options.UseBackColor = true;
            this.LogonWithoutLogoff.CheckBox = true;
            resources.ApplyResources(this.LogonWithoutLogoff, "LogonWithoutLogoff");
            this.LogonWithoutLogoff.Checked = true;
            this.LogonWithoutLogoff.Name = "LogonWithoutLogoff";
            this.LogonWithoutLogoff.ParentDisplayName = null;
            this.LogonWithoutLogoff.ReceiveNotifications = false;
            this.LogonWithoutLogoff.SendNotifications = false;
            this.LogonWithoutLogoff.OnChanged += new EventHandler(this.TestCheckSessionType);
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
            this.UserName.DisplayMember = "Param1";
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
            // 
            // SessionLength
            // 
            resources.ApplyResources(this.SessionLength, "SessionLength");
            this.SessionLength.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("SessionLength.Appearance.BackColor")));
            this.SessionLength.Appearance.Options.UseBackColor = true;
            this.SessionLength.CheckBox = true;
            this.SessionLength.Checked = false;
            this.SessionLength.ComboBox = true;
            this.SessionLength.DefaultUnit = ((short)-1);
            this.SessionLength.EditMask = "[0-9]\\d[:][0-5]\\d[:][0-5]\\d";
            this.SessionLength.MaskType = MaskType.RegEx;
            this.SessionLength.Name = "SessionLength";
            this.SessionLength.Operator = 3;
            this.SessionLength.ParentDisplayName = null;
            this.SessionLength.ReceiveNotifications = false;
            this.SessionLength.SendNotifications = false;
            this.SessionLength.TimeEditText = "00:20:00";
            this.SessionLength.TimeLength = System.TimeSpan.Parse("00:20:00");
            this.SessionLength.Unit = null;
            this.SessionLength.UnitMode = ObtaTia.DocumentLibrary.ConfigurationControls.CheckOperatorConfigBase.OperatorUnitMode.NoUnit;
            this.SessionLength.UseInternalValue = false;
            // 
            // ServerName
            // 
            resources.ApplyResources(this.ServerName, "ServerName");
            this.ServerName.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ServerName.Appearance.BackColor")));
            this.ServerName.Appearance.Options.UseBackColor = true;
            this.ServerName.CheckBox = true;
            this.ServerName.Checked = false;
            this.ServerName.ComboBox = true;
            this.ServerName.ComboBoxItemsSorted = false;
            this.ServerName.ComboBoxSubstringChar = "\\";
            this.ServerName.ComboBoxSubstringItems = false;
            this.ServerName.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings2.ConnectionString = null;
            databaseConnectionSettings2.DatabaseProvider = null;
            this.ServerName.DatabaseConfiguration = databaseConnectionSettings2;
            this.ServerName.DisplayMember = "Computer";
            this.ServerName.IdValue = null;
            this.ServerName.Name = "ServerName";
            this.ServerName.ParentDisplayName = null;
            this.ServerName.Query = null;
            this.ServerName.ReceiveNotifications = true;
            this.ServerName.SelectedIndex = -1;
            this.ServerName.SelectedText = "";
            this.ServerName.SendNotifications = true;
            this.ServerName.TextEditDisabled = false;
            this.ServerName.UseInternalValue = false;
            // 
            // PortName
            // 
            resources.ApplyResources(this.PortName, "PortName");
            this.PortName.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PortName.Appearance.BackColor")));
            this.PortName.Appearance.Options.UseBackColor = true;
            this.PortName.CheckBox = true;
            this.PortName.Checked = false;
            this.PortName.ComboBox = true;
            this.PortName.ComboBoxItemsSorted = false;
            this.PortName.ComboBoxSubstringChar = "\\";
            this.PortName.ComboBoxSubstringItems = false;
            this.PortName.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings3.ConnectionString = null;
            databaseConnectionSettings3.DatabaseProvider = null;
            this.PortName.DatabaseConfiguration = databaseConnectionSettings3;
            this.PortName.DisplayMember = "Param1";
            this.PortName.IdValue = null;
            this.PortName.Name = "PortName";
            this.PortName.ParentDisplayName = null;
            this.PortName.Query = null;
            this.PortName.ReceiveNotifications = true;
            this.PortName.SelectedIndex = -1;
            this.PortName.SelectedText = "";
            this.PortName.SendNotifications = true;
            this.PortName.TextEditDisabled = false;
            this.PortName.UseInternalValue = false;
            // 
            // BytesReceived
            // 
            this.BytesReceived.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("BytesReceived.Appearance.BackColor")));
            this.BytesReceived.Appearance.Options.UseBackColor = true;
            this.BytesReceived.CheckBox = true;
            resources.ApplyResources(this.BytesReceived, "BytesReceived");
            this.BytesReceived.Checked = false;
            this.BytesReceived.ComboBox = false;
            this.BytesReceived.DefaultUnit = ((short)-1);
            this.BytesReceived.Name = "BytesReceived";
            this.BytesReceived.Operator = 3;
            this.BytesReceived.ParentDisplayName = null;
            this.BytesReceived.ReceiveNotifications = false;
            this.BytesReceived.SelectedIndex = -1;
            this.BytesReceived.SelectedText = "5";
            this.BytesReceived.SendNotifications = false;
            this.BytesReceived.TextEditDisabled = false;
            this.BytesReceived.Unit = "MB";
            this.BytesReceived.UnitMode = ObtaTia.DocumentLibrary.ConfigurationControls.CheckOperatorConfigBase.OperatorUnitMode.SingleUnit;
            this.BytesReceived.UseInternalValue = false;
            this.BytesReceived.ValueType = System.TypeCode.Int32;
            // 
            // BytesSent
            // 
            this.BytesSent.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("BytesSent.Appearance.BackColor")));
            this.BytesSent.Appearance.Options.UseBackColor = true;
            this.BytesSent.CheckBox = true;
            resources.ApplyResources(this.BytesSent, "BytesSent");
            this.BytesSent.Checked = false;
            this.BytesSent.ComboBox = false;
            this.BytesSent.DefaultUnit = ((short)-1);
            this.BytesSent.Name = "BytesSent";
            this.BytesSent.Operator = 3;
            this.BytesSent.ParentDisplayName = null;
            this.BytesSent.ReceiveNotifications = false;
            this.BytesSent.SelectedIndex = -1;
            this.BytesSent.SelectedText = "5";
            this.BytesSent.SendNotifications = false;
            this.BytesSent.TextEditDisabled = false;
            this.BytesSent.Unit = "MB";
            this.BytesSent.UnitMode = ObtaTia.DocumentLibrary.ConfigurationControls.CheckOperatorConfigBase.OperatorUnitMode.SingleUnit;
            this.BytesSent.UseInternalValue = false;
            this.BytesSent.ValueType = System.TypeCode.Int32;
            // 
            // LogonDeniedByWindows
            // 
            this.LogonDeniedByWindows.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkBoxConfig1.Appearance.BackColor")));
            this.LogonDeniedByWindows.Appearance.Options.UseBackColor = true;
            this.LogonDeniedByWindows.CheckBox = true;
            resources.ApplyResources(this.LogonDeniedByWindows, "LogonDeniedByWindows");
            this.LogonDeniedByWindows.Checked = true;
            this.LogonDeniedByWindows.Name = "LogonDeniedByWindows";
            this.LogonDeniedByWindows.ParentDisplayName = null;
            this.LogonDeniedByWindows.ReceiveNotifications = false;
            this.LogonDeniedByWindows.SendNotifications = false;
            this.LogonDeniedByWindows.OnChanged += new EventHandler(this.TestCheckSessionType);
            // 
            // RasSessionHistorySectionBase
            // 
            base.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("RasSessionHistorySectionBase.Appearance.BackColor")));
            base.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ContextMenuStrip = null;
            this.Controls.Add(this.splitContainer1);
            this.Name = "RasSessionHistorySectionBase";
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SessionFilterGroup)).EndInit();
            this.SessionFilterGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ServerName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortName)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion


	}
}
