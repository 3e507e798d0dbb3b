/*
 * Shows database summary figures (record count, begin and end dates, interval) and lets the user
 * pick an operation and a number of days. Connection settings arrive through
 * ReceiveChangeNotification from "DatabaseSection" and are kept in a field. Until they arrive,
 * GetDatabaseInfo does nothing. New settings clear the figures, which are refilled when the button
 * is clicked or when an EventCleanerFormBase reports it is done. Editing the days value recomputes
 * LimitDate.
 */
using System;
using System.ComponentModel;
using System.Data;
using ObtaTia.ConfigurationItems;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.DocumentLibrary;
using DatabaseHelper = ObtaTia.DocumentLibrary.DatabaseHelper;
namespace ObtaTia.DocumentConfigurations.DatabaseManager
{
    [ToolboxItem(false)]
	public class EventCleanerSectionBase : ConfigurationSection
	{
		/// <summary>
		/// Passed unchanged to EventCleanerConfigBase.GetDatabaseInformation; stays null when the
		/// parameterless constructor is used.
		/// </summary>
		private string databaseName = null;
		/// <summary>
		/// Set only by ReceiveChangeNotification, so it is null until the database section has sent
		/// settings.
		/// </summary>
		private DatabaseConnectionSettings databaseConnectionSettings = null;
		public EventCleanerSectionBase() : base()
		{
			InitializeComponent();
			InitControls();
		}
		/// <summary>
		/// Chains to this() so the controls exist before the name is stored.
		/// </summary>
		public EventCleanerSectionBase(string databaseName) : this()
		{
			this.databaseName = databaseName;
		}
		private void ClearDbInfoControls()
		{
			RecordCount.TextValue = string.Empty;
			BeginDate.TextValue = string.Empty;
			EndDate.TextValue = string.Empty;
			Interval.TextValue = string.Empty;
		}
		private void GetDatabaseInfo()
		{
			// Nothing is fetched until connection settings have arrived from the database section.
			if (databaseConnectionSettings == null)
			{
				return;
			}
			// The using block disposes the connection once the four figures have been written to
			// the controls.
			using (DatabaseHelper.DbConnectionEx cnx = databaseConnectionSettings.GetConnectionEx())
			{
				string recordCount = null;
				DateTime beginDate = DateTime.Now;
				DateTime endDate = DateTime.Now;
				string interval = null;
				GetDatabaseInformation(cnx, out recordCount, out beginDate, out endDate, out interval);
				RecordCount.TextValue = recordCount;
				// DateTime.MinValue is treated as "no date" and shown as an empty field rather
				// than as the minimum date.
				BeginDate.TextValue = beginDate == DateTime.MinValue ? string.Empty : beginDate.ToString();
				EndDate.TextValue = endDate == DateTime.MinValue ? string.Empty : endDate.ToString();
				Interval.TextValue = interval;
			}
		}
		protected void GetDatabaseInformation(DatabaseHelper.DbConnectionEx cnx, out string recordCount, out DateTime beginDate, out DateTime endDate, out string intervalDate)
		{
			EventCleanerConfigBase.GetDatabaseInformation(cnx, this.databaseName, out recordCount, out beginDate, out endDate, out intervalDate);
		}
		public override void ReceiveChangeNotification(string SourceItem, ConfigurationControl configControl, object param)
		{
			// Only settings from the database section are taken; every notification is still
			// forwarded to the base class.
			if (SourceItem == "DatabaseSection" && param is DatabaseConnectionSettings)
			{
				databaseConnectionSettings = (DatabaseConnectionSettings)param;
				// Clears the figures so they are not taken for data from the new connection.
				ClearDbInfoControls();
			}
			base.ReceiveChangeNotification(SourceItem, configControl, param);
		}
		private void Operation_OnChanged(object sender, EventArgs e)
		{
			this.InitControls();
		}
		private void InitControls()
		{
			// With three items, index 2 disables the days selector, and only indexes 1 and 2 make
			// the section ready.
			ConfigurationDays.Enabled = Operation.SelectedIndex != 2;
			this.IsReady = Operation.SelectedIndex > 0;
		}
		/// <summary>
		/// Handles both the control's Load event and ConfigurationDays.OnChanged.
		/// </summary>
		private void Operation_Load(object sender, EventArgs e)
		{
			try
			{
				// For example, "30" sets LimitDate to now minus 30 days. Zero, a negative value or
				// text that fails to parse resets the selector to "0" and leaves LimitDate
				// unchanged.
				if (Convert.ToInt32(ConfigurationDays.SelectedText) > 0)
				{
					LimitDate.TextValue = DateTime.Now.AddDays(-Convert.ToDouble(ConfigurationDays.SelectedText)).ToString();
				}
				else
				{
					ConfigurationDays.SelectedText = "0";
				}
			}
			catch
			{
				ConfigurationDays.SelectedText = "0";
			}
		}
		public override void NotifyStarted()
		{
			// Index 0 is the state InitControls treats as not ready.
			this.Operation.SelectedIndex = 0;
		}
		public override void NotifyDone(object sender)
		{
			// Figures are refreshed only when the finishing sender is an EventCleanerFormBase.
			if (sender is EventCleanerFormBase)
			{
				GetDatabaseInfo();
			}
		}
		private void simpleButtonGetDbInfo_Click(object sender, EventArgs e)
		{
			GetDatabaseInfo();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components!= null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventCleanerSectionBase));
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings1 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings2 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            this.Operation = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.groupControlDatabaseInfo = new DevExpress.XtraEditors.GroupControl();
            this.labelControlWarning = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonGetDbInfo = new DevExpress.XtraEditors.SimpleButton();
            this.Interval = new ObtaTia.ConfigurationItems.CheckValueConfig();
            this.EndDate = new ObtaTia.ConfigurationItems.CheckValueConfig();
            this.BeginDate = new ObtaTia.ConfigurationItems.CheckValueConfig();
            this.RecordCount = new ObtaTia.ConfigurationItems.CheckValueConfig();
            this.LimitDate = new ObtaTia.ConfigurationItems.CheckValueConfig();
            this.ConfigurationDays = new ObtaTia.ConfigurationItems.CheckComboConfig();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Operation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDatabaseInfo)).BeginInit();
            this.groupControlDatabaseInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ConfigurationDays)).BeginInit();
            this.SuspendLayout();
            // 
            // Operation
            // 
            resources.ApplyResources(this.Operation, "Operation");
            this.Operation.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("Operation.Appearance.BackColor")));
            this.Operation.Appearance.Options.UseBackColor = true;
            this.Operation.CheckBox = false;
            this.Operation.Checked = true;
            this.Operation.ComboBox = true;
            this.Operation.ComboBoxItems.AddRange(new object[] {
            resources.GetString("Operation.ComboBoxItems"),
            resources.GetString("Operation.ComboBoxItems1"),
            resources.GetString("Operation.ComboBoxItems2")});
            this.Operation.ComboBoxItemsSorted = false;
            this.Operation.ComboBoxSubstringChar = "\\";
            this.Operation.ComboBoxSubstringItems = false;
            this.Operation.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings1.ConnectionString = null;
            databaseConnectionSettings1.DatabaseProvider = null;
            this.Operation.DatabaseConfiguration = databaseConnectionSettings1;
            this.Operation.DisplayMember = null;
            this.Operation.IdValue = null;
            this.Operation.Name = "Operation";
            this.Operation.ParentDisplayName = null;
            this.Operation.Query = null;
            this.Operation.ReceiveNotifications = false;
            this.Operation.SelectedIndex = 0;
            this.Operation.SelectedText = "No defined operation";
            this.Operation.SendNotifications = true;
            this.Operation.TextEditDisabled = true;
            this.Operation.UseInternalValue = false;
            this.Operation.OnChanged += new System.EventHandler(this.Operation_OnChanged);
            // 
            // groupControlDatabaseInfo
            // 
            resources.ApplyResources(this.groupControlDatabaseInfo, "groupControlDatabaseInfo");
            this.groupControlDatabaseInfo.Controls.Add(this.labelControlWarning);
            this.groupControlDatabaseInfo.Controls.Add(this.simpleButtonGetDbInfo);
            this.groupControlDatabaseInfo.Controls.Add(this.Interval);
            this.groupControlDatabaseInfo.Controls.Add(this.EndDate);
            this.groupControlDatabaseInfo.Controls.Add(this.BeginDate);
            this.groupControlDatabaseInfo.Controls.Add(this.RecordCount);
            this.groupControlDatabaseInfo.Name = "groupControlDatabaseInfo";
            // 
            // labelControlWarning
            // 
            resources.ApplyResources(this.labelControlWarning, "labelControlWarning");
            this.labelControlWarning.Name = "labelControlWarning";
            // 
            // simpleButtonGetDbInfo
            // 
            resources.ApplyResources(this.simpleButtonGetDbInfo, "simpleButtonGetDbInfo");
            this.simpleButtonGetDbInfo.Name = "simpleButtonGetDbInfo";
            this.simpleButtonGetDbInfo.Click += new System.EventHandler(this.simpleButtonGetDbInfo_Click);
            // 
            // Interval
            // 
            resources.ApplyResources(this.Interval, "Interval");
            this.Interval.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("Interval.Appearance.BackColor")));
            this.Interval.Appearance.Options.UseBackColor = true;
            this.Interval.BrowseButton = false;
            this.Interval.CheckBox = false;
            this.Interval.Checked = true;
            this.Interval.ComboBox = true;
            this.Interval.MultiLine = false;
            this.Interval.Name = "Interval";
            this.Interval.ParentDisplayName = null;
            this.Interval.ReceiveNotifications = false;
            this.Interval.SendNotifications = false;
            this.Interval.TabStop = false;
            this.Interval.TextValue = "30 days";
            this.Interval.UseInternalValue = false;
            this.Interval.ValueType = System.TypeCode.String;
            // 
            // EndDate
            // 
            resources.ApplyResources(this.EndDate, "EndDate");
            this.EndDate.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("EndDate.Appearance.BackColor")));
            this.EndDate.Appearance.Options.UseBackColor = true;
            this.EndDate.BrowseButton = false;
            this.EndDate.CheckBox = false;
            this.EndDate.Checked = true;
            this.EndDate.ComboBox = true;
            this.EndDate.MultiLine = false;
            this.EndDate.Name = "EndDate";
            this.EndDate.ParentDisplayName = null;
            this.EndDate.ReceiveNotifications = false;
            this.EndDate.SendNotifications = false;
            this.EndDate.TabStop = false;
            this.EndDate.TextValue = "";
            this.EndDate.UseInternalValue = false;
            this.EndDate.ValueType = System.TypeCode.String;
            // 
            // BeginDate
            // 
            resources.ApplyResources(this.BeginDate, "BeginDate");
            this.BeginDate.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("BeginDate.Appearance.BackColor")));
            this.BeginDate.Appearance.Options.UseBackColor = true;
            this.BeginDate.BrowseButton = false;
            this.BeginDate.CheckBox = false;
            this.BeginDate.Checked = true;
            this.BeginDate.ComboBox = true;
            this.BeginDate.MultiLine = false;
            this.BeginDate.Name = "BeginDate";
            this.BeginDate.ParentDisplayName = null;
            this.BeginDate.ReceiveNotifications = false;
            this.BeginDate.SendNotifications = false;
            this.BeginDate.TabStop = false;
            this.BeginDate.TextValue = "";
            this.BeginDate.UseInternalValue = false;
            this.BeginDate.ValueType = System.TypeCode.String;
            // 
            // RecordCount
            // 
            resources.ApplyResources(this.RecordCount, "RecordCount");
            this.RecordCount.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("RecordCount.Appearance.BackColor")));
            this.RecordCount.Appearance.Options.UseBackColor = true;
            this.RecordCount.BrowseButton = false;
            this.RecordCount.CheckBox = false;
            this.RecordCount.Checked = true;
            this.RecordCount.ComboBox = true;
            this.RecordCount.MultiLine = false;
            this.RecordCount.Name = "RecordCount";
            this.RecordCount.ParentDisplayName = null;
            this.RecordCount.ReceiveNotifications = false;
            this.RecordCount.SendNotifications = false;
            this.RecordCount.TabStop = false;
            this.RecordCount.TextValue = "";
            this.RecordCount.UseInternalValue = false;
            this.RecordCount.ValueType = System.TypeCode.String;
            // 
            // LimitDate
            // 
            resources.ApplyResources(this.LimitDate, "LimitDate");
            this.LimitDate.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("LimitDate.Appearance.BackColor")));
            this.LimitDate.Appearance.Options.UseBackColor = true;
            this.LimitDate.BrowseButton = false;
            this.LimitDate.CheckBox = false;
            this.LimitDate.Checked = true;
            this.LimitDate.ComboBox = true;
            this.LimitDate.MultiLine = false;
            this.LimitDate.Name = "LimitDate";
            this.LimitDate.ParentDisplayName = null;
            this.LimitDate.ReceiveNotifications = false;
            this.LimitDate.SendNotifications = false;
            this.LimitDate.TextValue = "";
            this.LimitDate.UseInternalValue = false;
            this.LimitDate.ValueType = System.TypeCode.String;
            // 
            // ConfigurationDays
            // 
            resources.ApplyResources(this.ConfigurationDays, "ConfigurationDays");
            this.ConfigurationDays.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ConfigurationDays.Appearance.BackColor")));
            this.ConfigurationDays.Appearance.Options.UseBackColor = true;
            this.ConfigurationDays.CheckBox = false;
            this.ConfigurationDays.Checked = true;
            this.ConfigurationDays.ComboBox = false;
            this.ConfigurationDays.ComboBoxItemsSorted = false;
            this.ConfigurationDays.ComboBoxSubstringChar = "\\";
            this.ConfigurationDays.ComboBoxSubstringItems = false;
            this.ConfigurationDays.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings2.ConnectionString = null;
            databaseConnectionSettings2.DatabaseProvider = null;
            this.ConfigurationDays.DatabaseConfiguration = databaseConnectionSettings2;
            this.ConfigurationDays.DisplayMember = null;
            this.ConfigurationDays.IdValue = null;
            this.ConfigurationDays.Name = "ConfigurationDays";
            this.ConfigurationDays.ParentDisplayName = null;
            this.ConfigurationDays.Query = null;
            this.ConfigurationDays.ReceiveNotifications = false;
            this.ConfigurationDays.SelectedIndex = -1;
            this.ConfigurationDays.SelectedText = "30";
            this.ConfigurationDays.SendNotifications = false;
            this.ConfigurationDays.TextEditDisabled = false;
            this.ConfigurationDays.UseInternalValue = false;
            this.ConfigurationDays.OnChanged += new System.EventHandler(this.Operation_Load);
            // 
            // EventCleanerSectionBase
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("EventCleanerSectionBase.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = null;
            this.Controls.Add(this.ConfigurationDays);
            this.Controls.Add(this.LimitDate);
            this.Controls.Add(this.groupControlDatabaseInfo);
            this.Controls.Add(this.Operation);
            this.Name = "EventCleanerSectionBase";
            this.ReceiveNotifications = true;
            this.Load += new System.EventHandler(this.Operation_Load);
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Operation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDatabaseInfo)).EndInit();
            this.groupControlDatabaseInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ConfigurationDays)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		#region Component Graphics
		private DevExpress.XtraEditors.GroupControl groupControlDatabaseInfo;
		private ObtaTia.ConfigurationItems.CheckValueConfig EndDate;
		private ObtaTia.ConfigurationItems.CheckValueConfig BeginDate;
		private ObtaTia.ConfigurationItems.CheckValueConfig RecordCount;
		private ObtaTia.ConfigurationItems.CheckValueConfig LimitDate;
		private ObtaTia.ConfigurationItems.CheckValueConfig Interval;
		private System.ComponentModel.IContainer components;
		private ObtaTia.ConfigurationItems.CheckComboConfig Operation;
		private DevExpress.XtraEditors.SimpleButton simpleButtonGetDbInfo;
		private ObtaTia.ConfigurationItems.CheckComboConfig ConfigurationDays;
		private DevExpress.XtraEditors.LabelControl labelControlWarning;
		#endregion
	}
}
