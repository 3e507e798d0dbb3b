/*
 * A report settings section for user session statistics, with user, computer and domain combos, a
 * view type, a sub-session checkbox and a filter with a length in minutes. UpdateQueries registers
 * global and per-field conditions, then regenerates each combo's item query. Handlers keep the
 * length enabled only while the filter is checked, show the length as hours and minutes, and
 * reject list selections containing wildcards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.ConfigurationItems;
using ObtaTia.UserLockLibrary.Properties;


namespace ObtaTia.UserLockLibrary.ConfigurationSections
{
	/// <summary>
	/// Представляет раздел конфигурации настроек отчета "Статистика сессий пользователей".
	/// </summary>
	public class SessionStatisticsSection : EventReportSectionBase
	{
		#region Конструкторы

		/// <summary>
		/// Создает новый экземпляр класса.
		/// </summary>
		public SessionStatisticsSection()
		{
			InitializeComponent();
		}

		#endregion
		

		#region Методы

		/// <summary>
		/// Выполняет перечитку запросов.
		/// </summary>
		protected override void UpdateQueries()
		{
			// All conditions are registered before any query is generated; the second argument
			// names the column each combo is bound to.
			AddGlobalConditions();
			AddLocalCondition(UserName, "UserAccount");
			AddLocalCondition(ComputerName, "ComputerName");
			AddLocalCondition(DomainName, "UserDomain");

			GenerateQuery(UserName, "UserAccount");
			GenerateQuery(ComputerName, "ComputerName");
			GenerateQuery(DomainName, "UserDomain");
		}

		private void SessionStatisticsSection_Load(object sender, EventArgs e)
		{
			// Runs both handlers once on load so the enabled state and the hours label match the
			// designer defaults.
			Filter_OnChanged(sender, e);
			FilterLength_OnChanged(sender, e);
		}

		private void Filter_OnChanged(object sender, EventArgs e)
		{
			FilterLength.Enabled = Filter.Checked;
			lblFilterLength.Enabled = Filter.Checked;
		}

		private void FilterLength_OnChanged(object sender, EventArgs e)
		{
			// The selected text is read as whole minutes, and an empty value counts as 0; "90"
			// gives 1 h 30 min.
			TimeSpan _time = new TimeSpan(0, Convert.ToInt32(string.
			                                                 	IsNullOrEmpty(FilterLength.SelectedText)
			                                                 		? "0"
			                                                 		: FilterLength.SelectedText), 0);
			// Hours come from TotalHours cast to int, so they are truncated and can exceed 23,
			// while Minutes holds only the 0–59 remainder.
			lblFilterLength.Text = string.
				Format("=> {0} h {1} min ",
				       Convert.ToString((int) _time.TotalHours), _time.Minutes);
		}


		private void CheckComboConfig_OnChanged(object sender, EventArgs e)
		{
			if (sender.GetType() == typeof (ComboBoxEdit))
			{
				var _obj = sender as ComboBoxEdit;
				// A selection is rejected only if it has a comma and also * or ?; "PC*" passes,
				// while "PC1,PC*" warns and resets the selection to the first item.
				if (_obj.SelectedItem != null)
					if (_obj.SelectedItem.ToString().Contains(","))
						if (_obj.SelectedItem.ToString().Contains("*") || _obj.SelectedItem.ToString().Contains("?"))
						{
							XtraMessageBox.Show(Resources.WildcardsNotAvailableInList, Global.ApplicationName, MessageBoxButtons.OK,
							                    MessageBoxIcon.Warning);
							_obj.SelectedItem = "";
							_obj.SelectedIndex = 0;
						}
			}
		}
		
		#endregion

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SessionStatisticsSection));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.ComputerName = new ObtaTia.ConfigurationItems.CheckComboConfig();
			this.ViewType = new ObtaTia.ConfigurationItems.CheckComboConfig();
			this.UserName = new ObtaTia.ConfigurationItems.CheckComboConfig();
			this.DomainName = new ObtaTia.ConfigurationItems.CheckComboConfig();
			this.SubSession = new ObtaTia.ConfigurationItems.CheckBoxConfig();
			this.lblFilterLength = new DevExpress.XtraEditors.LabelControl();
			this.Filter = new ObtaTia.ConfigurationItems.CheckComboConfig();
			this.FilterLength = new ObtaTia.ConfigurationItems.CheckOperatorListConfig();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ComputerName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ViewType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.UserName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DomainName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Filter)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.ComputerName);
			this.splitContainer1.Panel1.Controls.Add(this.ViewType);
			this.splitContainer1.Panel1.Controls.Add(this.UserName);
			this.splitContainer1.Panel1.Controls.Add(this.DomainName);
			resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.SubSession);
			this.splitContainer1.Panel2.Controls.Add(this.lblFilterLength);
			this.splitContainer1.Panel2.Controls.Add(this.Filter);
			this.splitContainer1.Panel2.Controls.Add(this.FilterLength);
			this.splitContainer1.TabStop = false;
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
			this.ComputerName.DatabaseConfiguration = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings { ConnectionString = null, DatabaseProvider = null };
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
			// ViewType
			// 
			resources.ApplyResources(this.ViewType, "ViewType");
			this.ViewType.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ViewType.Appearance.BackColor")));
			this.ViewType.Appearance.Options.UseBackColor = true;
			this.ViewType.CheckBox = false;
			this.ViewType.Checked = true;
			this.ViewType.ComboBox = true;
			this.ViewType.ComboBoxItems.AddRange(new object[] {
            resources.GetString("ViewType.ComboBoxItems"),
            resources.GetString("ViewType.ComboBoxItems1")});
			this.ViewType.ComboBoxItemsSorted = false;
			this.ViewType.ComboBoxSubstringChar = "\\";
			this.ViewType.ComboBoxSubstringItems = false;
			this.ViewType.ComboBoxSubstringLeftRemove = true;
			this.ViewType.DatabaseConfiguration = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings { ConnectionString = null, DatabaseProvider = null };
			this.ViewType.DisplayMember = null;
			this.ViewType.IdValue = null;
			this.ViewType.Name = "ViewType";
			this.ViewType.ParentDisplayName = null;
			this.ViewType.Query = null;
			this.ViewType.ReceiveNotifications = false;
			this.ViewType.SelectedIndex = 0;
			this.ViewType.SelectedText = "By user";
			this.ViewType.SendNotifications = false;
			this.ViewType.TextEditDisabled = true;
			this.ViewType.UseInternalValue = false;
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
			this.UserName.DatabaseConfiguration = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings { ConnectionString = null, DatabaseProvider = null };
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
			this.DomainName.DatabaseConfiguration = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings { ConnectionString = null, DatabaseProvider = null };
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
			// SubSession
			// 
			resources.ApplyResources(this.SubSession, "SubSession");
			this.SubSession.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("SubSession.Appearance.BackColor")));
			this.SubSession.Appearance.Options.UseBackColor = true;
			this.SubSession.CheckBox = true;
			this.SubSession.Checked = false;
			this.SubSession.Name = "SubSession";
			this.SubSession.ParentDisplayName = null;
			this.SubSession.ReceiveNotifications = false;
			this.SubSession.SendNotifications = false;
			// 
			// lblFilterLength
			// 
			resources.ApplyResources(this.lblFilterLength, "lblFilterLength");
			this.lblFilterLength.Name = "lblFilterLength";
			// 
			// Filter
			// 
			resources.ApplyResources(this.Filter, "Filter");
			this.Filter.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("Filter.Appearance.BackColor")));
			this.Filter.Appearance.Options.UseBackColor = true;
			this.Filter.CheckBox = true;
			this.Filter.Checked = false;
			this.Filter.ComboBox = true;
			this.Filter.ComboBoxItems.AddRange(new object[] {
            resources.GetString("Filter.ComboBoxItems"),
            resources.GetString("Filter.ComboBoxItems1")});
			this.Filter.ComboBoxItemsSorted = false;
			this.Filter.ComboBoxSubstringChar = "\\";
			this.Filter.ComboBoxSubstringItems = false;
			this.Filter.ComboBoxSubstringLeftRemove = true;
			this.Filter.DatabaseConfiguration = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings { ConnectionString = null, DatabaseProvider = null };
			this.Filter.DisplayMember = null;
			this.Filter.IdValue = null;
			this.Filter.Name = "Filter";
			this.Filter.ParentDisplayName = null;
			this.Filter.Query = null;
			this.Filter.ReceiveNotifications = false;
			this.Filter.SelectedIndex = 0;
			this.Filter.SelectedText = "Average time per working day";
			this.Filter.SendNotifications = false;
			this.Filter.TextEditDisabled = true;
			this.Filter.UseInternalValue = false;
			this.Filter.OnChanged += new System.EventHandler(this.Filter_OnChanged);
			// 
			// FilterLength
			// 
			resources.ApplyResources(this.FilterLength, "FilterLength");
			this.FilterLength.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("FilterLength.Appearance.BackColor")));
			this.FilterLength.Appearance.Options.UseBackColor = true;
			this.FilterLength.CheckBox = false;
			this.FilterLength.Checked = true;
			this.FilterLength.ComboBox = false;
			this.FilterLength.DefaultUnit = ((int)(-1));
			this.FilterLength.Name = "FilterLength";
			this.FilterLength.Operator = ObtaTia.DocumentLibrary.ConfigurationControls.CheckOperatorConfigBase.OperatorTypes.Equal;
			this.FilterLength.ParentDisplayName = null;
			this.FilterLength.ReceiveNotifications = false;
			this.FilterLength.SelectedIndex = -1;
			this.FilterLength.SelectedText = "10";
			this.FilterLength.SendNotifications = false;
			this.FilterLength.TextEditDisabled = false;
			this.FilterLength.Unit = "min";
			this.FilterLength.UnitMode = ObtaTia.DocumentLibrary.ConfigurationControls.CheckOperatorConfigBase.OperatorUnitMode.SingleUnit;
			this.FilterLength.UseInternalValue = false;
			this.FilterLength.ValueType = System.TypeCode.Int32;
			this.FilterLength.OnChanged += new System.EventHandler(this.FilterLength_OnChanged);
			// 
			// SessionStatisticsSection
			// 
			this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("SessionStatisticsSection.Appearance.BackColor")));
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.splitContainer1);
			this.Name = "SessionStatisticsSection";
			this.ReceiveNotifications = true;
			resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.SessionStatisticsSection_Load);
			((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ComputerName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ViewType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.UserName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DomainName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Filter)).EndInit();
			this.ResumeLayout(false);

		}

		private IContainer components;
		private CheckComboConfig UserName;
		private CheckComboConfig DomainName;
		private SplitContainer splitContainer1;
		private CheckComboConfig Filter;
		private CheckBoxConfig SubSession;
		private LabelControl lblFilterLength;
		private CheckOperatorListConfig FilterLength;
		private CheckComboConfig ViewType;
		private CheckComboConfig ComputerName;
	}
}
