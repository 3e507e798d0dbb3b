namespace ObtaTia.RemoteAccessLibrary.ConfigurationSections
{
	using System.Windows.Forms;
    using ObtaTia.ConfigurationItems;

    public partial class RasSessionStatisticsSectionBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RasSessionStatisticsSectionBase));
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings1 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings2 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings3 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings4 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings5 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ServerName = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.UserName = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.BytesReceived = new ObtaTia.ConfigurationItems.CheckOperatorListConfig();
            this.BytesSent = new ObtaTia.ConfigurationItems.CheckOperatorListConfig();
            this.PortName = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.AverageTimeData = new ObtaTia.ConfigurationItems.CheckOperatorTimeConfig();
            this.AverageTime = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.GraphType = new ObtaTia.ConfigurationItems.CheckComboConfig();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ServerName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AverageTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GraphType)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ServerName);
            this.splitContainer1.Panel1.Controls.Add(this.UserName);
            this.splitContainer1.Panel1.Controls.Add(this.BytesReceived);
            this.splitContainer1.Panel1.Controls.Add(this.BytesSent);
            this.splitContainer1.Panel1.Controls.Add(this.PortName);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.AverageTimeData);
            this.splitContainer1.Panel2.Controls.Add(this.AverageTime);
            this.splitContainer1.Panel2.Controls.Add(this.GraphType);
            this.splitContainer1.TabStop = false;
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
            databaseConnectionSettings1.ConnectionString = null;
            databaseConnectionSettings1.DatabaseProvider = null;
            this.ServerName.DatabaseConfiguration = databaseConnectionSettings1;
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
            databaseConnectionSettings2.ConnectionString = null;
            databaseConnectionSettings2.DatabaseProvider = null;
            this.UserName.DatabaseConfiguration = databaseConnectionSettings2;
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
            // BytesReceived
            // 
            this.BytesReceived.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("BytesReceived.Appearance.BackColor")));
            this.BytesReceived.Appearance.Options.UseBackColor = true;
            this.BytesReceived.CheckBox = true;
            resources.ApplyResources(this.BytesReceived, "BytesReceived");
            this.BytesReceived.Checked = false;
            this.BytesReceived.ComboBox = false;
            this.BytesReceived.DefaultUnit = -1;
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
            this.BytesSent.DefaultUnit = -1;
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
            this.PortName.DisplayMember = "Param2";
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
            // AverageTimeData
            // 
            resources.ApplyResources(this.AverageTimeData, "AverageTimeData");
            this.AverageTimeData.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("AverageTimeData.Appearance.BackColor")));
            this.AverageTimeData.Appearance.Options.UseBackColor = true;
            this.AverageTimeData.CheckBox = false;
            this.AverageTimeData.Checked = true;
            this.AverageTimeData.ComboBox = true;
            this.AverageTimeData.DefaultUnit = -1;
            this.AverageTimeData.EditMask = "[0-9]\\d[:][0-5]\\d[:][0-5]\\d";
            this.AverageTimeData.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.AverageTimeData.Name = "AverageTimeData";
            this.AverageTimeData.Operator = 3;
            this.AverageTimeData.ParentDisplayName = null;
            this.AverageTimeData.ReceiveNotifications = false;
            this.AverageTimeData.SendNotifications = false;
            this.AverageTimeData.TimeEditText = "00:20:00";
            this.AverageTimeData.TimeLength = System.TimeSpan.Parse("00:20:00");
            this.AverageTimeData.Unit = null;
            this.AverageTimeData.UnitMode = ObtaTia.DocumentLibrary.ConfigurationControls.CheckOperatorConfigBase.OperatorUnitMode.NoUnit;
            this.AverageTimeData.UseInternalValue = false;
            // 
            // AverageTime
            // 
            resources.ApplyResources(this.AverageTime, "AverageTime");
            this.AverageTime.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("AverageTime.Appearance.BackColor")));
            this.AverageTime.Appearance.Options.UseBackColor = true;
            this.AverageTime.CheckBox = true;
            this.AverageTime.Checked = false;
            this.AverageTime.ComboBox = true;
            this.AverageTime.ComboBoxItems.AddRange(new object[] {
            resources.GetString("AverageTime.ComboBoxItems"),
            resources.GetString("AverageTime.ComboBoxItems1")});
            this.AverageTime.ComboBoxItemsSorted = false;
            this.AverageTime.ComboBoxSubstringChar = "\\";
            this.AverageTime.ComboBoxSubstringItems = false;
            this.AverageTime.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings4.ConnectionString = null;
            databaseConnectionSettings4.DatabaseProvider = null;
            this.AverageTime.DatabaseConfiguration = databaseConnectionSettings4;
            this.AverageTime.DisplayMember = null;
            this.AverageTime.IdValue = null;
            this.AverageTime.Name = "AverageTime";
            this.AverageTime.ParentDisplayName = null;
            this.AverageTime.Query = null;
            this.AverageTime.ReceiveNotifications = false;
            this.AverageTime.SelectedIndex = 0;
            this.AverageTime.SelectedText = "per working day";
            this.AverageTime.SendNotifications = false;
            this.AverageTime.TextEditDisabled = true;
            this.AverageTime.UseInternalValue = false;
            this.AverageTime.OnChanged += new System.EventHandler(this.AverageTime_OnChanged);
            // 
            // GraphType
            // 
            resources.ApplyResources(this.GraphType, "GraphType");
            this.GraphType.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("GraphType.Appearance.BackColor")));
            this.GraphType.Appearance.Options.UseBackColor = true;
            this.GraphType.CheckBox = false;
            this.GraphType.Checked = true;
            this.GraphType.ComboBox = true;
            this.GraphType.ComboBoxItems.AddRange(new object[] {
            resources.GetString("GraphType.ComboBoxItems"),
            resources.GetString("GraphType.ComboBoxItems1"),
            resources.GetString("GraphType.ComboBoxItems2"),
            resources.GetString("GraphType.ComboBoxItems3"),
            resources.GetString("GraphType.ComboBoxItems4")});
            this.GraphType.ComboBoxItemsSorted = false;
            this.GraphType.ComboBoxSubstringChar = "\\";
            this.GraphType.ComboBoxSubstringItems = false;
            this.GraphType.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings5.ConnectionString = null;
            databaseConnectionSettings5.DatabaseProvider = null;
            this.GraphType.DatabaseConfiguration = databaseConnectionSettings5;
            this.GraphType.DisplayMember = null;
            this.GraphType.IdValue = null;
            this.GraphType.Name = "GraphType";
            this.GraphType.ParentDisplayName = null;
            this.GraphType.Query = null;
            this.GraphType.ReceiveNotifications = false;
            this.GraphType.SelectedIndex = 0;
            this.GraphType.SelectedText = "Sessions count";
            this.GraphType.SendNotifications = false;
            this.GraphType.TextEditDisabled = true;
            this.GraphType.UseInternalValue = false;
            // 
            // RasSessionStatisticsSectionBase
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("RasSessionStatisticsSectionBase.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = null;
            this.Controls.Add(this.splitContainer1);
            this.Name = "RasSessionStatisticsSectionBase";
            this.Load += new System.EventHandler(this.RasSessionStatisticsSectionBase_Load);
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ServerName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AverageTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GraphType)).EndInit();
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected CheckComboConfig ServerName;

        protected CheckOperatorListConfig BytesReceived;

        protected CheckOperatorListConfig BytesSent;

        protected CheckComboConfig PortName;

        protected CheckComboConfig UserName;

        protected CheckComboConfig AverageTime;

        protected CheckComboConfig GraphType;

        protected CheckOperatorTimeConfig AverageTimeData;

        public SplitContainer splitContainer1;
    }

}
