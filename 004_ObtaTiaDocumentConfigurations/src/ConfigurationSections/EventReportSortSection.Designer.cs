namespace ObtaTia.DocumentConfigurations.ConfigurationSections
{
	partial class EventReportSortSection
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        private ObtaTia.ConfigurationItems.CheckComboConfig EventSortField;

        private System.Windows.Forms.SplitContainer splitContainer1;
        private ObtaTia.ConfigurationItems.CheckComboConfig GroupBy;
        private ObtaTia.ConfigurationItems.CheckComboConfig SortOrder;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventReportSortSection));
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings1 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings2 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings3 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.GroupBy = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.EventSortField = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.SortOrder = new ObtaTia.ConfigurationItems.CheckComboConfig();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GroupBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EventSortField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SortOrder)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.GroupBy);
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.EventSortField);
            this.splitContainer1.Panel2.Controls.Add(this.SortOrder);
            this.splitContainer1.TabStop = false;
            // 
            // GroupBy
            // 
            resources.ApplyResources(this.GroupBy, "GroupBy");
            this.GroupBy.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("GroupBy.Appearance.BackColor")));
            this.GroupBy.Appearance.Options.UseBackColor = true;
            this.GroupBy.CheckBox = true;
            this.GroupBy.Checked = false;
            this.GroupBy.ComboBox = true;
            this.GroupBy.ComboBoxItemsSorted = false;
            this.GroupBy.ComboBoxSubstringChar = "\\";
            this.GroupBy.ComboBoxSubstringItems = false;
            this.GroupBy.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings1.ConnectionString = null;
            databaseConnectionSettings1.DatabaseProvider = null;
            this.GroupBy.DatabaseConfiguration = databaseConnectionSettings1;
            this.GroupBy.DisplayMember = null;
            this.GroupBy.IdValue = null;
            this.GroupBy.Name = "GroupBy";
            this.GroupBy.ParentDisplayName = null;
            this.GroupBy.Query = null;
            this.GroupBy.ReceiveNotifications = false;
            this.GroupBy.SelectedIndex = -1;
            this.GroupBy.SelectedText = "";
            this.GroupBy.SendNotifications = false;
            this.GroupBy.TextEditDisabled = true;
            this.GroupBy.UseInternalValue = false;
            // 
            // EventSortField
            // 
            resources.ApplyResources(this.EventSortField, "EventSortField");
            this.EventSortField.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("EventSortField.Appearance.BackColor")));
            this.EventSortField.Appearance.Options.UseBackColor = true;
            this.EventSortField.CheckBox = false;
            this.EventSortField.Checked = true;
            this.EventSortField.ComboBox = true;
            this.EventSortField.ComboBoxItems.AddRange(new object[] {
            resources.GetString("EventSortField.ComboBoxItems")});
            this.EventSortField.ComboBoxItemsSorted = false;
            this.EventSortField.ComboBoxSubstringChar = "\\";
            this.EventSortField.ComboBoxSubstringItems = false;
            this.EventSortField.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings2.ConnectionString = null;
            databaseConnectionSettings2.DatabaseProvider = null;
            this.EventSortField.DatabaseConfiguration = databaseConnectionSettings2;
            this.EventSortField.DisplayMember = null;
            this.EventSortField.IdValue = null;
            this.EventSortField.Name = "EventSortField";
            this.EventSortField.ParentDisplayName = null;
            this.EventSortField.Query = null;
            this.EventSortField.ReceiveNotifications = false;
            this.EventSortField.SelectedIndex = 0;
            this.EventSortField.SelectedText = "Time";
            this.EventSortField.SendNotifications = false;
            this.EventSortField.TextEditDisabled = true;
            this.EventSortField.UseInternalValue = false;
            // 
            // SortOrder
            // 
            resources.ApplyResources(this.SortOrder, "SortOrder");
            this.SortOrder.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("SortOrder.Appearance.BackColor")));
            this.SortOrder.Appearance.Options.UseBackColor = true;
            this.SortOrder.CheckBox = false;
            this.SortOrder.Checked = true;
            this.SortOrder.ComboBox = true;
            this.SortOrder.ComboBoxItems.AddRange(new object[] {
            resources.GetString("SortOrder.ComboBoxItems"),
            resources.GetString("SortOrder.ComboBoxItems1")});
            this.SortOrder.ComboBoxItemsSorted = false;
            this.SortOrder.ComboBoxSubstringChar = "\\";
            this.SortOrder.ComboBoxSubstringItems = false;
            this.SortOrder.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings3.ConnectionString = null;
            databaseConnectionSettings3.DatabaseProvider = null;
            this.SortOrder.DatabaseConfiguration = databaseConnectionSettings3;
            this.SortOrder.DisplayMember = null;
            this.SortOrder.IdValue = null;
            this.SortOrder.Name = "SortOrder";
            this.SortOrder.ParentDisplayName = null;
            this.SortOrder.Query = null;
            this.SortOrder.ReceiveNotifications = false;
            this.SortOrder.SelectedIndex = 0;
            this.SortOrder.SelectedText = "Ascending";
            this.SortOrder.SendNotifications = false;
            this.SortOrder.TextEditDisabled = true;
            this.SortOrder.UseInternalValue = false;
            // 
            // EventReportSortSection
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("EventReportSortSection.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ContextMenuStrip = null;
            this.Controls.Add(this.splitContainer1);
            resources.ApplyResources(this, "$this");
            this.Name = "EventReportSortSection";
            this.ReceiveNotifications = true;
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GroupBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EventSortField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SortOrder)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
