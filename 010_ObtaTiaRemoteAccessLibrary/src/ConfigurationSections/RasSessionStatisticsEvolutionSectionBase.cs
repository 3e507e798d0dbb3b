/*
 * Filter entry for remote access session statistics: combo boxes for server, user and port,
 * operator fields for bytes received and sent, a time-length condition and a display granularity.
 * InitializeComponent puts the first five controls in the split container's left panel and the
 * last two in the right one. The constructor then replaces DisplayBy's entries.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ObtaTia.ConfigurationItems;
using ObtaTia.RemoteAccessLibrary.DatabaseHelper;

namespace ObtaTia.RemoteAccessLibrary.ConfigurationSections
{
    public class RasSessionStatisticsEvolutionSectionBase : RemoteAccessSectionBase
    {
        #region Protected members

        protected CheckComboConfig ServerName;
        protected CheckComboConfig UserName;
        protected CheckOperatorListConfig BytesReceived;
        protected CheckOperatorListConfig BytesSent;
        protected CheckComboConfig PortName;
        protected CheckOperatorTimeConfig TimeData;
        protected CheckComboConfig DisplayBy;

        #endregion

        #region Public members

        public SplitContainer splitContainer1;

        #endregion

        #region Private members

        private IContainer components;
        #endregion

        public RasSessionStatisticsEvolutionSectionBase()
        {
            // This must run first, because DisplayBy is null until InitializeComponent creates it.
            InitializeComponent();

            // Swaps the four resource-loaded entries for RemoteAccessFieldTranslator values.
            DisplayBy.ComboBoxItems.Clear();
            DisplayBy.ComboBoxItems.AddRange(RemoteAccessFieldTranslator.DisplayDateId);
            DisplayBy.SelectedIndex = 0;
        }
        
        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        
        /// <summary>
        /// Layout and initialization stay suspended until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RasSessionStatisticsEvolutionSectionBase));
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings1 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings2 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings3 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            ObtaTia.DocumentLibrary.DatabaseConnectionSettings databaseConnectionSettings4 = new ObtaTia.DocumentLibrary.DatabaseConnectionSettings();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ServerName = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.UserName = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.BytesReceived = new ObtaTia.ConfigurationItems.CheckOperatorListConfig();
            this.BytesSent = new ObtaTia.ConfigurationItems.CheckOperatorListConfig();
            this.PortName = new ObtaTia.ConfigurationItems.CheckComboConfig();
            this.TimeData = new ObtaTia.ConfigurationItems.CheckOperatorTimeConfig();
            this.DisplayBy = new ObtaTia.ConfigurationItems.CheckComboConfig();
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
            ((System.ComponentModel.ISupportInitialize)(this.DisplayBy)).BeginInit();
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
            this.splitContainer1.Panel2.Controls.Add(this.TimeData);
            this.splitContainer1.Panel2.Controls.Add(this.DisplayBy);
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
            this.BytesReceived.ValueType = global::System.TypeCode.Int32;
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
            this.BytesSent.ValueType = global::System.TypeCode.Int32;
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
            // TimeData
            // 
            resources.ApplyResources(this.TimeData, "TimeData");
            this.TimeData.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("TimeData.Appearance.BackColor")));
            this.TimeData.Appearance.Options.UseBackColor = true;
            this.TimeData.CheckBox = true;
            this.TimeData.Checked = false;
            this.TimeData.ComboBox = true;
            this.TimeData.DefaultUnit = -1;
            this.TimeData.EditMask = "[0-9]\\d[:][0-5]\\d[:][0-5]\\d";
            this.TimeData.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.TimeData.Name = "TimeData";
            this.TimeData.Operator = 3;
            this.TimeData.ParentDisplayName = null;
            this.TimeData.ReceiveNotifications = false;
            this.TimeData.SendNotifications = false;
            this.TimeData.TimeEditText = "00:20:00";
            this.TimeData.TimeLength = global::System.TimeSpan.Parse("00:20:00");
            this.TimeData.Unit = null;
            this.TimeData.UnitMode = ObtaTia.DocumentLibrary.ConfigurationControls.CheckOperatorConfigBase.OperatorUnitMode.NoUnit;
            this.TimeData.UseInternalValue = false;
            // 
            // DisplayBy
            // 
            resources.ApplyResources(this.DisplayBy, "DisplayBy");
            this.DisplayBy.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("DisplayBy.Appearance.BackColor")));
            this.DisplayBy.Appearance.Options.UseBackColor = true;
            this.DisplayBy.CheckBox = false;
            this.DisplayBy.Checked = true;
            this.DisplayBy.ComboBox = true;
            this.DisplayBy.ComboBoxItems.AddRange(new object[] {
            resources.GetString("DisplayBy.ComboBoxItems"),
            resources.GetString("DisplayBy.ComboBoxItems1"),
            resources.GetString("DisplayBy.ComboBoxItems2"),
            resources.GetString("DisplayBy.ComboBoxItems3")});
            this.DisplayBy.ComboBoxItemsSorted = false;
            this.DisplayBy.ComboBoxSubstringChar = "\\";
            this.DisplayBy.ComboBoxSubstringItems = false;
            this.DisplayBy.ComboBoxSubstringLeftRemove = true;
            databaseConnectionSettings4.ConnectionString = null;
            databaseConnectionSettings4.DatabaseProvider = null;
            this.DisplayBy.DatabaseConfiguration = databaseConnectionSettings4;
            this.DisplayBy.DisplayMember = null;
            this.DisplayBy.IdValue = null;
            this.DisplayBy.Name = "DisplayBy";
            this.DisplayBy.ParentDisplayName = null;
            this.DisplayBy.Query = null;
            this.DisplayBy.ReceiveNotifications = false;
            this.DisplayBy.SelectedIndex = 0;
            this.DisplayBy.SelectedText = "Day";
            this.DisplayBy.SendNotifications = false;
            this.DisplayBy.TextEditDisabled = true;
            this.DisplayBy.UseInternalValue = false;
            // 
            // RasSessionStatisticsEvolutionSectionBase
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("RasSessionStatisticsEvolutionSectionBase.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = null;
            this.Controls.Add(this.splitContainer1);
            this.Name = "RasSessionStatisticsEvolutionSectionBase";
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
            ((System.ComponentModel.ISupportInitialize)(this.DisplayBy)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
