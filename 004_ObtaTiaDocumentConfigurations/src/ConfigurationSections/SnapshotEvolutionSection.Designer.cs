namespace ObtaTia.DocumentConfigurations.ConfigurationSections
{
    partial class SnapshotEvolutionSection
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SnapshotEvolutionSection));
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings1 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings2 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            this.listBoxSnapshots = new DevExpress.XtraEditors.ListBoxControl();
            this.buttonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.buttonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.buttonClearAll = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.dayAge = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.enumerationMode = new ObtaTia.ConfigurationItems.CheckComboConfig();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxSnapshots)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dayAge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumerationMode)).BeginInit();
            this.SuspendLayout();
            // 
            // listBoxSnapshots
            // 
            resources.ApplyResources(this.listBoxSnapshots, "listBoxSnapshots");
            this.listBoxSnapshots.MultiColumn = true;
            this.listBoxSnapshots.Name = "listBoxSnapshots";
            this.listBoxSnapshots.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxSnapshots.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listBoxSnapshots.SelectedIndexChanged += new System.EventHandler(this.listBoxSnapshots_SelectedIndexChanged);
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "ButtonAdd");
            this.buttonAdd.Name = "ButtonAdd";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "ButtonDelete");
            this.buttonDelete.Name = "ButtonDelete";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonClearAll
            // 
            resources.ApplyResources(this.buttonClearAll, "ButtonClearAll");
            this.buttonClearAll.Name = "ButtonClearAll";
            this.buttonClearAll.Click += new System.EventHandler(this.clearAllButton_Click);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // dayAge
            // 
            this.dayAge.CheckBox = false;
            resources.ApplyResources(this.dayAge, "DayAge");
            this.dayAge.Checked = true;
            this.dayAge.ComboBox = false;
            this.dayAge.ComboBoxItemsSorted = false;
            this.dayAge.ComboBoxSubstringChar = "\\";
            this.dayAge.ComboBoxSubstringItems = false;
            this.dayAge.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings1.ConnectionString = null;
            databaseConnectionSettings1.DatabaseProvider = null;
            this.dayAge.DatabaseConfiguration = databaseConnectionSettings1;
            this.dayAge.DisplayMember = null;
            this.dayAge.Grayed = false;
            this.dayAge.IdValue = null;
            this.dayAge.MaximumSize = new System.Drawing.Size(500, 200);
            this.dayAge.Name = "DayAge";
            this.dayAge.ParentDisplayName = null;
            this.dayAge.Query = null;
            this.dayAge.ReceiveNotifications = false;
            this.dayAge.SelectedIndex = -1;
            this.dayAge.SelectedText = "30";
            this.dayAge.SendNotifications = false;
            this.dayAge.TextEditDisabled = false;
            this.dayAge.UseInternalValue = false;
            this.dayAge.OnChanged += new System.EventHandler(this.enumerationMode_OnChanged);
            // 
            // enumerationMode
            // 
            this.enumerationMode.CheckBox = false;
            resources.ApplyResources(this.enumerationMode, "EvolutionMode");
            this.enumerationMode.Checked = true;
            this.enumerationMode.ComboBox = true;
            this.enumerationMode.ComboBoxItems.AddRange(new object[] {
            resources.GetString("EvolutionMode.ComboBoxItems"),
            resources.GetString("EvolutionMode.ComboBoxItems1"),
            resources.GetString("EvolutionMode.ComboBoxItems2")});
            this.enumerationMode.ComboBoxItemsSorted = false;
            this.enumerationMode.ComboBoxSubstringChar = "\\";
            this.enumerationMode.ComboBoxSubstringItems = false;
            this.enumerationMode.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings2.ConnectionString = null;
            databaseConnectionSettings2.DatabaseProvider = null;
            this.enumerationMode.DatabaseConfiguration = databaseConnectionSettings2;
            this.enumerationMode.DisplayMember = null;
            this.enumerationMode.Grayed = false;
            this.enumerationMode.IdValue = null;
            this.enumerationMode.MaximumSize = new System.Drawing.Size(500, 200);
            this.enumerationMode.Name = "EvolutionMode";
            this.enumerationMode.ParentDisplayName = null;
            this.enumerationMode.Query = null;
            this.enumerationMode.ReceiveNotifications = false;
            this.enumerationMode.SelectedIndex = 1;
            this.enumerationMode.SelectedText = "All snapshots";
            this.enumerationMode.SendNotifications = false;
            this.enumerationMode.TextEditDisabled = true;
            this.enumerationMode.UseInternalValue = false;
            this.enumerationMode.OnChanged += new System.EventHandler(this.enumerationMode_OnChanged);
            // 
            // SnapshotEvolutionSection
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.dayAge);
            this.Controls.Add(this.buttonClearAll);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.listBoxSnapshots);
            this.Controls.Add(this.enumerationMode);
            this.Name = "SnapshotEvolutionSection";
            this.ReceiveNotifications = true;
            this.SendNotifications = true;
            this.Load += new System.EventHandler(this.SnaphotEvolutionSection_Load);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxSnapshots)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dayAge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumerationMode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ObtaTia.ConfigurationItems.CheckComboConfig enumerationMode;
        private DevExpress.XtraEditors.ListBoxControl listBoxSnapshots;
        private DevExpress.XtraEditors.SimpleButton buttonAdd;
        private DevExpress.XtraEditors.SimpleButton buttonDelete;
        private DevExpress.XtraEditors.SimpleButton buttonClearAll;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private ObtaTia.ConfigurationItems.CheckComboConfig dayAge;
    }
}
