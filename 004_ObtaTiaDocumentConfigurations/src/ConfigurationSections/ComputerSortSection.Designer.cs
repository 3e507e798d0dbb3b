using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.ConfigurationControls;
namespace ObtaTia.DocumentConfigurations.ConfigurationSections
{
    partial class ComputerSortSection : ConfigurationSection
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComputerSortSection));
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings1 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings2 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings3 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings4 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.SortOrder = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.GroupBy = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.SecondSortField = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.FirstSortField = new ObtaTia.ConfigurationItems.CheckComboConfig();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SortOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecondSortField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FirstSortField)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.SortOrder);
            this.splitContainer1.Panel1.Controls.Add(this.GroupBy);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.SecondSortField);
            this.splitContainer1.Panel2.Controls.Add(this.FirstSortField);
            this.splitContainer1.TabStop = false;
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
            databaseConnectionSettings1.ConnectionString = null;
            databaseConnectionSettings1.DatabaseProvider = null;
            this.SortOrder.DatabaseConfiguration = databaseConnectionSettings1;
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
            // GroupBy
            // 
            resources.ApplyResources(this.GroupBy, "GroupBy");
            this.GroupBy.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("GroupBy.Appearance.BackColor")));
            this.GroupBy.Appearance.Options.UseBackColor = true;
            this.GroupBy.CheckBox = false;
            this.GroupBy.Checked = true;
            this.GroupBy.ComboBox = true;
            this.GroupBy.ComboBoxItemsSorted = false;
            this.GroupBy.ComboBoxSubstringChar = "\\";
            this.GroupBy.ComboBoxSubstringItems = false;
            this.GroupBy.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings2.ConnectionString = null;
            databaseConnectionSettings2.DatabaseProvider = null;
            this.GroupBy.DatabaseConfiguration = databaseConnectionSettings2;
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
            // SecondSortField
            // 
            resources.ApplyResources(this.SecondSortField, "SecondSortField");
            this.SecondSortField.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("SecondSortField.Appearance.BackColor")));
            this.SecondSortField.Appearance.Options.UseBackColor = true;
            this.SecondSortField.CheckBox = true;
            this.SecondSortField.Checked = false;
            this.SecondSortField.ComboBox = true;
            this.SecondSortField.ComboBoxItemsSorted = false;
            this.SecondSortField.ComboBoxSubstringChar = "\\";
            this.SecondSortField.ComboBoxSubstringItems = false;
            this.SecondSortField.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings3.ConnectionString = null;
            databaseConnectionSettings3.DatabaseProvider = null;
            this.SecondSortField.DatabaseConfiguration = databaseConnectionSettings3;
            this.SecondSortField.DisplayMember = null;
            this.SecondSortField.IdValue = null;
            this.SecondSortField.Name = "SecondSortField";
            this.SecondSortField.ParentDisplayName = null;
            this.SecondSortField.Query = null;
            this.SecondSortField.ReceiveNotifications = false;
            this.SecondSortField.SelectedIndex = -1;
            this.SecondSortField.SelectedText = "";
            this.SecondSortField.SendNotifications = false;
            this.SecondSortField.TextEditDisabled = true;
            this.SecondSortField.UseInternalValue = false;
            // 
            // FirstSortField
            // 
            resources.ApplyResources(this.FirstSortField, "FirstSortField");
            this.FirstSortField.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("FirstSortField.Appearance.BackColor")));
            this.FirstSortField.Appearance.Options.UseBackColor = true;
            this.FirstSortField.CheckBox = false;
            this.FirstSortField.Checked = true;
            this.FirstSortField.ComboBox = true;
            this.FirstSortField.ComboBoxItemsSorted = false;
            this.FirstSortField.ComboBoxSubstringChar = "\\";
            this.FirstSortField.ComboBoxSubstringItems = false;
            this.FirstSortField.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings4.ConnectionString = null;
            databaseConnectionSettings4.DatabaseProvider = null;
            this.FirstSortField.DatabaseConfiguration = databaseConnectionSettings4;
            this.FirstSortField.DisplayMember = null;
            this.FirstSortField.IdValue = null;
            this.FirstSortField.Name = "FirstSortField";
            this.FirstSortField.ParentDisplayName = null;
            this.FirstSortField.Query = null;
            this.FirstSortField.ReceiveNotifications = false;
            this.FirstSortField.SelectedIndex = -1;
            this.FirstSortField.SelectedText = "";
            this.FirstSortField.SendNotifications = false;
            this.FirstSortField.TextEditDisabled = true;
            this.FirstSortField.UseInternalValue = false;
            // 
            // ComputerSortSection
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ComputerSortSection.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.ContextMenuStrip = null;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ComputerSortSection";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SortOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecondSortField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FirstSortField)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private ConfigurationItems.CheckComboConfig FirstSortField;
        private ObtaTia.ConfigurationItems.CheckComboConfig SecondSortField;
        private ObtaTia.ConfigurationItems.CheckComboConfig GroupBy;
        private ObtaTia.ConfigurationItems.CheckComboConfig SortOrder;
    }
}
