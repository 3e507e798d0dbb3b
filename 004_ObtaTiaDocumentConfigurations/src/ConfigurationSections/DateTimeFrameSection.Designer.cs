namespace ObtaTia.DocumentConfigurations.ConfigurationSections
{
    using ObtaTia.ConfigurationItems;
    using ObtaTia.DocumentLibrary;
    using System.ComponentModel;

    partial class DateTimeFrameSection
    {
        private IContainer components;
        private CheckComboConfig comboBoxTypeBegin;
        private CheckComboConfig comboBoxTypeEnd;
        private DateTimeConfig dateTimeBegin;
        private DateTimeConfig dateTimeEnd;
        private DevExpress.XtraEditors.LabelControl labelControlError;
        private CheckComboConfig TimeFrameMode;
        private DevExpress.XtraEditors.SpinEdit NumberOfDays;
        private DevExpress.XtraEditors.LabelControl labelNumberOfDays;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateTimeFrameSection));
            DatabaseConnectionSettings EndModeConnectionSetting = new DatabaseConnectionSettings();
            DatabaseConnectionSettings BeginModeConnectionSetting = new DatabaseConnectionSettings();
            DatabaseConnectionSettings TimeFrameConnectionSetting = new DatabaseConnectionSettings();
            this.dateTimeEnd = new ObtaTia.ConfigurationItems.DateTimeConfig();
            this.dateTimeBegin = new ObtaTia.ConfigurationItems.DateTimeConfig();
            this.comboBoxTypeEnd = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.comboBoxTypeBegin = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.labelControlError = new DevExpress.XtraEditors.LabelControl();
            this.TimeFrameMode = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.NumberOfDays = new DevExpress.XtraEditors.SpinEdit();
            this.labelNumberOfDays = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxTypeEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxTypeBegin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeFrameMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumberOfDays.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("dateTimeEnd.Appearance.BackColor")));
            this.dateTimeEnd.Appearance.Options.UseBackColor = true;
            this.dateTimeEnd.Date = new System.DateTime(2010, 10, 13, 0, 0, 0, 0);
            this.dateTimeEnd.Grayed = true;
            resources.ApplyResources(this.dateTimeEnd, "dateTimeEnd");
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.ParentDisplayName = null;
            this.dateTimeEnd.ReceiveNotifications = false;
            this.dateTimeEnd.SendNotifications = false;
            this.dateTimeEnd.Time = new System.DateTime(2010, 10, 13, 0, 0, 0, 0);
            this.dateTimeEnd.OnChanged += new System.EventHandler(this.dateTimeEnd_OnChange);
            // 
            // dateTimeBegin
            // 
            this.dateTimeBegin.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("dateTimeBegin.Appearance.BackColor")));
            this.dateTimeBegin.Appearance.Options.UseBackColor = true;
            this.dateTimeBegin.Date = new System.DateTime(2010, 10, 13, 0, 0, 0, 0);
            this.dateTimeBegin.Grayed = true;
            resources.ApplyResources(this.dateTimeBegin, "dateTimeBegin");
            this.dateTimeBegin.Name = "dateTimeBegin";
            this.dateTimeBegin.ParentDisplayName = null;
            this.dateTimeBegin.ReceiveNotifications = false;
            this.dateTimeBegin.SendNotifications = false;
            this.dateTimeBegin.Time = new System.DateTime(2010, 10, 13, 0, 0, 0, 0);
            this.dateTimeBegin.OnChanged += new System.EventHandler(this.dateTimeEnd_OnChange);
            // 
            // comboBoxTypeEnd
            // 
            this.comboBoxTypeEnd.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("EndMode.Appearance.BackColor")));
            this.comboBoxTypeEnd.Appearance.Options.UseBackColor = true;
            this.comboBoxTypeEnd.CheckBox = false;
            resources.ApplyResources(this.comboBoxTypeEnd, "EndMode");
            this.comboBoxTypeEnd.Checked = true;
            this.comboBoxTypeEnd.ComboBox = true;
            this.comboBoxTypeEnd.ComboBoxItems.AddRange(new object[] {
            resources.GetString("EndMode.ComboBoxItems"),
            resources.GetString("EndMode.ComboBoxItems1"),
            resources.GetString("EndMode.ComboBoxItems2"),
            resources.GetString("EndMode.ComboBoxItems3"),
            resources.GetString("EndMode.ComboBoxItems4"),
            resources.GetString("EndMode.ComboBoxItems5"),
            resources.GetString("EndMode.ComboBoxItems6")});
            this.comboBoxTypeEnd.ComboBoxItemsSorted = false;
            this.comboBoxTypeEnd.ComboBoxSubstringChar = "\\";
            this.comboBoxTypeEnd.ComboBoxSubstringItems = false;
            this.comboBoxTypeEnd.ComboBoxSubstringLeftRemove = true;
            EndModeConnectionSetting.ConnectionString = null;
            EndModeConnectionSetting.DatabaseProvider = null;
            this.comboBoxTypeEnd.DatabaseConfiguration = EndModeConnectionSetting;
            this.comboBoxTypeEnd.DisplayMember = null;
            this.comboBoxTypeEnd.IdValue = null;
            this.comboBoxTypeEnd.Name = "EndMode";
            this.comboBoxTypeEnd.ParentDisplayName = null;
            this.comboBoxTypeEnd.Query = null;
            this.comboBoxTypeEnd.ReceiveNotifications = false;
            this.comboBoxTypeEnd.SelectedIndex = 0;
            this.comboBoxTypeEnd.SelectedText = "Last event";
            this.comboBoxTypeEnd.SendNotifications = false;
            this.comboBoxTypeEnd.TextEditDisabled = true;
            this.comboBoxTypeEnd.UseInternalValue = false;
            this.comboBoxTypeEnd.OnChanged += new System.EventHandler(this.comboBoxTypeEnd_SelectedIndexChanged);
            // 
            // comboBoxTypeBegin
            // 
            this.comboBoxTypeBegin.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("BeginMode.Appearance.BackColor")));
            this.comboBoxTypeBegin.Appearance.Options.UseBackColor = true;
            this.comboBoxTypeBegin.CheckBox = false;
            resources.ApplyResources(this.comboBoxTypeBegin, "BeginMode");
            this.comboBoxTypeBegin.Checked = true;
            this.comboBoxTypeBegin.ComboBox = true;
            this.comboBoxTypeBegin.ComboBoxItems.AddRange(new object[] {
            resources.GetString("BeginMode.ComboBoxItems"),
            resources.GetString("BeginMode.ComboBoxItems1"),
            resources.GetString("BeginMode.ComboBoxItems2"),
            resources.GetString("BeginMode.ComboBoxItems3"),
            resources.GetString("BeginMode.ComboBoxItems4"),
            resources.GetString("BeginMode.ComboBoxItems5"),
            resources.GetString("BeginMode.ComboBoxItems6"),
            resources.GetString("BeginMode.ComboBoxItems7"),
            resources.GetString("BeginMode.ComboBoxItems8"),
            resources.GetString("BeginMode.ComboBoxItems9"),
            resources.GetString("BeginMode.ComboBoxItems10"),
            resources.GetString("BeginMode.ComboBoxItems11")});
            this.comboBoxTypeBegin.ComboBoxItemsSorted = false;
            this.comboBoxTypeBegin.ComboBoxSubstringChar = "\\";
            this.comboBoxTypeBegin.ComboBoxSubstringItems = false;
            this.comboBoxTypeBegin.ComboBoxSubstringLeftRemove = true;
            BeginModeConnectionSetting.ConnectionString = null;
            BeginModeConnectionSetting.DatabaseProvider = null;
            this.comboBoxTypeBegin.DatabaseConfiguration = BeginModeConnectionSetting;
            this.comboBoxTypeBegin.DisplayMember = null;
            this.comboBoxTypeBegin.IdValue = null;
            this.comboBoxTypeBegin.Name = "BeginMode";
            this.comboBoxTypeBegin.ParentDisplayName = null;
            this.comboBoxTypeBegin.Query = null;
            this.comboBoxTypeBegin.ReceiveNotifications = false;
            this.comboBoxTypeBegin.SelectedIndex = 0;
            this.comboBoxTypeBegin.SelectedText = "First event";
            this.comboBoxTypeBegin.SendNotifications = false;
            this.comboBoxTypeBegin.TextEditDisabled = true;
            this.comboBoxTypeBegin.UseInternalValue = false;
            this.comboBoxTypeBegin.OnChanged += new System.EventHandler(this.comboBoxTypeBegin_SelectedIndexChanged);
            // 
            // labelControlError
            // 
            this.labelControlError.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlError.Appearance.Font")));
            this.labelControlError.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControlError.Appearance.ForeColor")));
            resources.ApplyResources(this.labelControlError, "labelControlError");
            this.labelControlError.Name = "labelControlError";
            // 
            // TimeFrameMode
            // 
            this.TimeFrameMode.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("TimeFrameMode.Appearance.BackColor")));
            this.TimeFrameMode.Appearance.Options.UseBackColor = true;
            this.TimeFrameMode.CheckBox = false;
            resources.ApplyResources(this.TimeFrameMode, "TimeFrameMode");
            this.TimeFrameMode.Checked = true;
            this.TimeFrameMode.ComboBox = true;
            this.TimeFrameMode.ComboBoxItems.AddRange(new object[] {
            resources.GetString("TimeFrameMode.ComboBoxItems"),
            resources.GetString("TimeFrameMode.ComboBoxItems1"),
            resources.GetString("TimeFrameMode.ComboBoxItems2"),
            resources.GetString("TimeFrameMode.ComboBoxItems3"),
            resources.GetString("TimeFrameMode.ComboBoxItems4"),
            resources.GetString("TimeFrameMode.ComboBoxItems5"),
            resources.GetString("TimeFrameMode.ComboBoxItems6"),
            resources.GetString("TimeFrameMode.ComboBoxItems7"),
            resources.GetString("TimeFrameMode.ComboBoxItems8"),
            resources.GetString("TimeFrameMode.ComboBoxItems9"),
            resources.GetString("TimeFrameMode.ComboBoxItems10"),
            resources.GetString("TimeFrameMode.ComboBoxItems11")});
            this.TimeFrameMode.ComboBoxItemsSorted = false;
            this.TimeFrameMode.ComboBoxSubstringChar = "\\";
            this.TimeFrameMode.ComboBoxSubstringItems = false;
            this.TimeFrameMode.ComboBoxSubstringLeftRemove = true;
            TimeFrameConnectionSetting.ConnectionString = null;
            TimeFrameConnectionSetting.DatabaseProvider = null;
            this.TimeFrameMode.DatabaseConfiguration = TimeFrameConnectionSetting;
            this.TimeFrameMode.DisplayMember = null;
            this.TimeFrameMode.IdValue = null;
            this.TimeFrameMode.Name = "TimeFrameMode";
            this.TimeFrameMode.ParentDisplayName = null;
            this.TimeFrameMode.Query = null;
            this.TimeFrameMode.ReceiveNotifications = false;
            this.TimeFrameMode.SelectedIndex = 0;
            this.TimeFrameMode.SelectedText = "Custom";
            this.TimeFrameMode.SendNotifications = false;
            this.TimeFrameMode.TextEditDisabled = true;
            this.TimeFrameMode.UseInternalValue = false;
            this.TimeFrameMode.OnChanged += new System.EventHandler(this.TimeFrameMode_OnChanged);
            // 
            // NumberOfDays
            // 
            resources.ApplyResources(this.NumberOfDays, "NumberOfDays");
            this.NumberOfDays.Name = "NumberOfDays";
            this.NumberOfDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("NumberOfDays.Properties.Buttons"))))});
            this.NumberOfDays.Properties.IsFloatValue = false;
            this.NumberOfDays.Properties.Mask.EditMask = resources.GetString("NumberOfDays.Properties.Mask.EditMask");
            this.NumberOfDays.Properties.MaxValue = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.NumberOfDays.EditValueChanged += new System.EventHandler(this.NumberOfDays_EditValueChanged);
            // 
            // labelNumberOfDays
            // 
            resources.ApplyResources(this.labelNumberOfDays, "labelNumberOfDays");
            this.labelNumberOfDays.Name = "labelNumberOfDays";
            // 
            // DateTimeFrameSection
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("DateTimeFrameSection.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ContextMenuStrip = null;
            this.Controls.Add(this.labelNumberOfDays);
            this.Controls.Add(this.NumberOfDays);
            this.Controls.Add(this.TimeFrameMode);
            this.Controls.Add(this.labelControlError);
            this.Controls.Add(this.comboBoxTypeBegin);
            this.Controls.Add(this.dateTimeBegin);
            this.Controls.Add(this.comboBoxTypeEnd);
            this.Controls.Add(this.dateTimeEnd);
            this.Name = "DateTimeFrameSection";
            this.SendNotifications = true;
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxTypeEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxTypeBegin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeFrameMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumberOfDays.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
