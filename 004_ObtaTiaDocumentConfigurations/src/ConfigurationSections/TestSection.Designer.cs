namespace ObtaTia.DocumentConfigurations.ConfigurationSections
{
    partial class TestSection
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

        #region Designer generated code


        private void InitializeComponent()
        {
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings1 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings2 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            this.dateTimeConfig1 = new ObtaTia.ConfigurationItems.DateTimeConfig();
            this.checkComboConfig2 = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.checkBoxConfig1 = new ObtaTia.ConfigurationItems.CheckBoxConfig();
            this.checkComboConfig1 = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.Memory = new ObtaTia.ConfigurationItems.CheckOperatorListConfig();
            this.DiskSpace = new ObtaTia.ConfigurationItems.CheckOperatorListConfig();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkComboConfig2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkComboConfig1)).BeginInit();
            this.SuspendLayout();
            // 
            // dateTimeConfig1
            // 
            this.dateTimeConfig1.Date = new System.DateTime(2014, 9, 24, 0, 0, 0, 0);
            this.dateTimeConfig1.Location = new System.Drawing.Point(104, 46);
            this.dateTimeConfig1.MaximumSize = new System.Drawing.Size(500, 200);
            this.dateTimeConfig1.Name = "dateTimeConfig1";
            this.dateTimeConfig1.ParentDisplayName = null;
            this.dateTimeConfig1.ReceiveNotifications = false;
            this.dateTimeConfig1.SendNotifications = false;
            this.dateTimeConfig1.Size = new System.Drawing.Size(258, 30);
            this.dateTimeConfig1.TabIndex = 2;
            this.dateTimeConfig1.Time = new System.DateTime(2014, 9, 24, 0, 0, 0, 0);
            // 
            // checkComboConfig2
            // 
            this.checkComboConfig2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkComboConfig2.CheckBox = true;
            this.checkComboConfig2.CheckBoxText = "Setting 3";
            this.checkComboConfig2.Checked = false;
            this.checkComboConfig2.CheckTip = "";
            this.checkComboConfig2.ComboBox = true;
            this.checkComboConfig2.ComboBoxItems.AddRange(new object[] {
            "HOST01.example",
            "HOST02.example",
            "HOST03.example",
            "HOST04.example",
            "HOST05.example",
            "HOST06.example",
            "HOST07.example",
            "HOST08.example",
            "HOST09.example",
            "HOST10.example",
            "HOST11.example",
            "HOST12.example",
            "HOST13.example",
            "HOST14.example",
            "TEST1",
            "TEST17",
            "TEST3",
            "TEST5"});
            this.checkComboConfig2.ComboBoxItemsSorted = false;
            this.checkComboConfig2.ComboBoxPosition = 106;
            this.checkComboConfig2.ComboBoxSubstringChar = "\\";
            this.checkComboConfig2.ComboBoxSubstringItems = false;
            this.checkComboConfig2.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings1.ConnectionString = null;
            databaseConnectionSettings1.DatabaseProvider = null;
            this.checkComboConfig2.DatabaseConfiguration = databaseConnectionSettings1;
            this.checkComboConfig2.DisplayMember = "server_name";
            this.checkComboConfig2.IdValue = null;
            this.checkComboConfig2.Location = new System.Drawing.Point(22, 82);
            this.checkComboConfig2.MaximumSize = new System.Drawing.Size(500, 200);
            this.checkComboConfig2.Name = "checkComboConfig2";
            this.checkComboConfig2.ParentDisplayName = null;
            this.checkComboConfig2.Query = "SELECT server_name FROM servers WHERE id_snapshot = 1";
            this.checkComboConfig2.ReceiveNotifications = false;
            this.checkComboConfig2.SelectedIndex = 0;
            this.checkComboConfig2.SelectedText = "HOST01.example";
            this.checkComboConfig2.SendNotifications = false;
            this.checkComboConfig2.Size = new System.Drawing.Size(340, 30);
            this.checkComboConfig2.TabIndex = 3;
            this.checkComboConfig2.TextEditDisabled = false;
            this.checkComboConfig2.UseInternalValue = false;
            this.checkComboConfig2.ValueTip = "";
            // 
            // checkBoxConfig1
            // 
            this.checkBoxConfig1.CheckBox = true;
            this.checkBoxConfig1.CheckBoxText = "Setting 2";
            this.checkBoxConfig1.Checked = false;
            this.checkBoxConfig1.CheckTip = "";
            this.checkBoxConfig1.Location = new System.Drawing.Point(22, 46);
            this.checkBoxConfig1.MaximumSize = new System.Drawing.Size(500, 200);
            this.checkBoxConfig1.Name = "checkBoxConfig1";
            this.checkBoxConfig1.ParentDisplayName = null;
            this.checkBoxConfig1.ReceiveNotifications = false;
            this.checkBoxConfig1.SendNotifications = false;
            this.checkBoxConfig1.Size = new System.Drawing.Size(340, 30);
            this.checkBoxConfig1.TabIndex = 1;
            // 
            // checkComboConfig1
            // 
            this.checkComboConfig1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkComboConfig1.CheckBox = true;
            this.checkComboConfig1.CheckBoxText = "Setting 1";
            this.checkComboConfig1.Checked = false;
            this.checkComboConfig1.CheckTip = "";
            this.checkComboConfig1.ComboBox = true;
            this.checkComboConfig1.ComboBoxItems.AddRange(new object[] {
            "Item 1",
            "Item 2",
            "Item 3"});
            this.checkComboConfig1.ComboBoxItemsSorted = false;
            this.checkComboConfig1.ComboBoxPosition = 106;
            this.checkComboConfig1.ComboBoxSubstringChar = "\\";
            this.checkComboConfig1.ComboBoxSubstringItems = false;
            this.checkComboConfig1.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings2.ConnectionString = null;
            databaseConnectionSettings2.DatabaseProvider = null;
            this.checkComboConfig1.DatabaseConfiguration = databaseConnectionSettings2;
            this.checkComboConfig1.DisplayMember = null;
            this.checkComboConfig1.IdValue = null;
            this.checkComboConfig1.Location = new System.Drawing.Point(22, 10);
            this.checkComboConfig1.MaximumSize = new System.Drawing.Size(500, 200);
            this.checkComboConfig1.Name = "checkComboConfig1";
            this.checkComboConfig1.ParentDisplayName = null;
            this.checkComboConfig1.Query = null;
            this.checkComboConfig1.ReceiveNotifications = false;
            this.checkComboConfig1.SelectedIndex = 0;
            this.checkComboConfig1.SelectedText = "Item 1";
            this.checkComboConfig1.SendNotifications = false;
            this.checkComboConfig1.Size = new System.Drawing.Size(340, 30);
            this.checkComboConfig1.TabIndex = 0;
            this.checkComboConfig1.TextEditDisabled = false;
            this.checkComboConfig1.UseInternalValue = false;
            this.checkComboConfig1.ValueTip = "";
            // 
            // Memory
            // 
            this.Memory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Memory.CheckBox = true;
            this.Memory.CheckBoxText = "Memory";
            this.Memory.Checked = false;
            this.Memory.CheckTip = "";
            this.Memory.ComboBox = false;
            this.Memory.ComboBoxPosition = 108;
            this.Memory.DefaultUnit = -1;
            this.Memory.Location = new System.Drawing.Point(22, 118);
            this.Memory.MaximumSize = new System.Drawing.Size(500, 200);
            this.Memory.Name = "Memory";
            this.Memory.Operator = ObtaTia.DocumentLibrary.ConfigurationControls.CheckOperatorConfigBase.OperatorTypes.GreaterThanOrEquals;
            this.Memory.ParentDisplayName = null;
            this.Memory.ReceiveNotifications = false;
            this.Memory.SelectedIndex = -1;
            this.Memory.SelectedText = "512";
            this.Memory.SendNotifications = false;
            this.Memory.Size = new System.Drawing.Size(340, 30);
            this.Memory.TabIndex = 4;
            this.Memory.TextEditDisabled = false;
            this.Memory.Unit = "MB";
            this.Memory.UnitMode = ObtaTia.DocumentLibrary.ConfigurationControls.CheckOperatorConfigBase.OperatorUnitMode.SingleUnit;
            this.Memory.UseInternalValue = false;
            this.Memory.ValueTip = "";
            this.Memory.ValueType = System.TypeCode.String;
            // 
            // DiskSpace
            // 
            this.DiskSpace.CheckBox = true;
            this.DiskSpace.CheckBoxText = "Disk space";
            this.DiskSpace.Checked = false;
            this.DiskSpace.CheckTip = "";
            this.DiskSpace.ComboBox = false;
            this.DiskSpace.ComboBoxPosition = 108;
            this.DiskSpace.ConditionUnits.AddRange(new object[] {
            "%",
            "GB"});
            this.DiskSpace.DefaultUnit = 1;
            this.DiskSpace.Location = new System.Drawing.Point(22, 154);
            this.DiskSpace.MaximumSize = new System.Drawing.Size(500, 200);
            this.DiskSpace.Name = "DiskSpace";
            this.DiskSpace.Operator = ObtaTia.DocumentLibrary.ConfigurationControls.CheckOperatorConfigBase.OperatorTypes.GreaterThanOrEquals;
            this.DiskSpace.ParentDisplayName = null;
            this.DiskSpace.ReceiveNotifications = false;
            this.DiskSpace.SelectedIndex = -1;
            this.DiskSpace.SelectedText = "10";
            this.DiskSpace.SendNotifications = false;
            this.DiskSpace.Size = new System.Drawing.Size(340, 30);
            this.DiskSpace.TabIndex = 5;
            this.DiskSpace.TextEditDisabled = false;
            this.DiskSpace.Unit = "Unit";
            this.DiskSpace.UnitMode = ObtaTia.DocumentLibrary.ConfigurationControls.CheckOperatorConfigBase.OperatorUnitMode.MultipleUnits;
            this.DiskSpace.UseInternalValue = false;
            this.DiskSpace.ValueTip = "";
            this.DiskSpace.ValueType = System.TypeCode.String;
            // 
            // TestSection
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.ContextMenuStrip = null;
            this.Controls.Add(this.dateTimeConfig1);
            this.Controls.Add(this.DiskSpace);
            this.Controls.Add(this.Memory);
            this.Controls.Add(this.checkComboConfig2);
            this.Controls.Add(this.checkBoxConfig1);
            this.Controls.Add(this.checkComboConfig1);
            this.Name = "TestSection";
            this.Size = new System.Drawing.Size(391, 193);
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkComboConfig2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkComboConfig1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private ObtaTia.ConfigurationItems.CheckComboConfig checkComboConfig1;
        private ObtaTia.ConfigurationItems.CheckBoxConfig checkBoxConfig1;
        private ObtaTia.ConfigurationItems.CheckComboConfig checkComboConfig2;
        private ObtaTia.ConfigurationItems.DateTimeConfig dateTimeConfig1;
        private ObtaTia.ConfigurationItems.CheckOperatorListConfig Memory;
        private ObtaTia.ConfigurationItems.CheckOperatorListConfig DiskSpace;
    }
}
