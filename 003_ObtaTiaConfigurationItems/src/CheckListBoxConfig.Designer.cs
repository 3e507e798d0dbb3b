#pragma warning disable 1591

namespace ObtaTia.ConfigurationItems
{
    using ObtaTia.DocumentLibrary;
    using ObtaTia.DocumentLibrary.DatabaseHelper;
    using ObtaTia.DocumentLibrary.ConfigurationControls;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using System.Xml;
    using System.Collections.Generic;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;

    /// <summary>
    /// This control is used to display a "List box" in the middle of the configuration screen.
    /// It contains several check boxes in a single column. The configurator has the
    /// ability to specify a SQL query that is used to populate the values used in the 
    /// list box at runtime.
    /// </summary>
    [ToolboxItem(true)]
    public class CheckListBoxConfig : CheckBoxValueBase, ISupportInitialize
    {
        private const string CategoryName = "Configuration ListBox item properties";

        private DatabaseConnectionSettings databaseConfiguration;

        private string databaseQuery;
        private string oldProvider;
        private string oldDatabaseConnectionString;
        private string oldQuery;
        private string oldDisplayMember;
        private string displayMember;

        private bool m_bInitialising;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEdit;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl;
        private DevExpress.XtraEditors.SimpleButton itemButtonOK;
        private DevExpress.XtraEditors.SimpleButton itemButtonCancel;
        private DevExpress.XtraEditors.CheckedListBoxControl itemCheckedListBoxControl;

        /// <summary>
        /// Constructor initialises the various child controls
        /// </summary>
        public CheckListBoxConfig()
        {
            m_bInitialising = true;

            InitializeComponent(); //Initialise the configuration window

            popupContainerEdit.Enabled = ItemCheckBox.Checked;

            //Initial value of database configured as empty
            databaseConfiguration = new DatabaseConnectionSettings();
        }

        /// <summary>
        /// This property is a semi-colon separated list of all check boxes that have been checked in the dialog.
        /// </summary>
        public string SelectedItems
        {
            get
            {
                var result = string.Empty;

                foreach (CheckedListBoxItem item in this.itemCheckedListBoxControl.Items)
                {
                    if (item.CheckState != CheckState.Checked)
                        continue;

                    SqlGenerator.MergeWithSeparator(ref result, Convert.ToString(item.Value), ";");
                }

                return result;
            }
            set
            {
                if (value == null) value = string.Empty;
                var array = value.Split(';');

                // BeginUpdate & EndUpdate methods (ItemCheckedListBoxControl) 
                // allow you to avoid excessive redrawing of the CheckedListBoxControl   
                // when all items are being reinitialized at once.
                itemCheckedListBoxControl.Items.BeginUpdate();

                foreach (CheckedListBoxItem checkItem in itemCheckedListBoxControl.Items)
                {
                    foreach (string valueMember in array)
                    {
                        if (valueMember.Trim().ToUpper().Equals(checkItem.Value.ToString().ToUpper()))
                        {
                            checkItem.CheckState = CheckState.Checked;
                            break;
                        }

                        checkItem.CheckState = CheckState.Unchecked;
                    }
                }

                itemCheckedListBoxControl.Items.EndUpdate();
            }
        }

        /// <summary>
        /// The value of the PopupContainerEdit in the dialog.
        /// </summary>
        [Description("")]
        [Category("Configuration ListBox item properties")]
        public object SelectedEditValue
        {
            get
            {
                return popupContainerEdit.EditValue;
            }
            set
            {
                if (m_bInitialising == false) return;

                popupContainerEdit.Text = (string)value;
                popupContainerEdit.EditValue = value;
            }
        }

        /// <summary>
        /// All items from the CheckedListBoxControl in the dialog.
        /// </summary>
        public CheckedListBoxItemCollection ListBoxItems
        {
            get
            {
                return itemCheckedListBoxControl.Items;
            }
        }

        /// <summary>
        /// OnQueryResultValue handler for the PopupContainerEdit.
        /// </summary>
        private void OnQueryResultValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            e.Value = this.SelectedItems;
        }

        /// <summary>
        /// OnQueryDisplayText handler for the PopupContainerEdit.
        /// </summary>
        private void OnQueryDisplayText(object sender, DevExpress.XtraEditors.Controls.QueryDisplayTextEventArgs e)
        {
        }

        /// <summary>
        /// OnQueryPopUp handler for the PopupContainerEdit.
        /// </summary>
        private void OnQueryPopUp(object sender, CancelEventArgs e)
        {
            RetrieveData();
        }

        /// <summary>
        /// Event handler when the text in the PopupContainerEdit has changed.
        /// </summary>
        private void ItemTextBox_TextChanged(object sender, EventArgs e)
        {
            SelectedItems = popupContainerEdit.Text; //Update SelectedItems when Text updated

            TriggerChangeNotification();
        }

        /// <summary>
        /// Event handler when PopupContainerEdit closes.
        /// This is used so the control saves the current selection in the ItemCheckedListBoxControl.
        /// </summary>
        private void OnCloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            if (!e.AcceptValue || e.CloseMode != PopupCloseMode.Normal)
            {
                e.Value = SelectedEditValue;
                SelectedItems = (string)e.Value;
            }
        }

        /// <summary>
        /// Event handler when user clicks on ItemButtonOK.
        /// </summary>
        private void ItemButtonOK_Click(object sender, EventArgs e)
        {
            PopupContainerControl popup = ((Control)sender).Parent as PopupContainerControl;
            ((PopupContainerEdit)popup.OwnerEdit).ClosePopup();
        }

        /// <summary>
        /// Event handler when user clicks on ItemButtonCancel.
        /// </summary>
        private void ItemButtonCancel_Click(object sender, EventArgs e)
        {
            PopupContainerControl popup = ((Control)sender).Parent as PopupContainerControl;
            ((PopupContainerEdit)popup.OwnerEdit).CancelPopup();
        }

        /// <summary>
        /// Event handler when the checkbox state changes.
        /// Causes PopupContainerEdit to enable and disable.
        /// </summary>
        private void ItemCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            popupContainerEdit.Enabled = ItemCheckBox.Checked;

            TriggerChangeNotification();
        }

        /// <summary>
        /// Database connection settings used to run the query.
        /// </summary>
        [Category("Configuration ListBox item properties")]
        [Description("")]
        public DatabaseConnectionSettings DatabaseConfiguration
        {
            set
            {
                databaseConfiguration = value;
            }
            get
            {
                return databaseConfiguration;
            }
        }

        /// <summary>
        /// SQL query used to populate the list.
        /// </summary>
        [Category("Configuration ListBox item properties")]
        [Description("")]
        public string Query
        {
            get
            {
                return databaseQuery;
            }
            set
            {
                databaseQuery = value;
                if (ItemCheckBox.Checked == true && string.IsNullOrEmpty((string)popupContainerEdit.EditValue))
                    RetrieveData();
            }
        }

        /// <summary>
        /// Retrieve data from database if values have changed.
        /// </summary>
        private void RetrieveData()
        {
            //Database configuration changed
            if (databaseConfiguration.DatabaseProvider != oldProvider && databaseConfiguration.ConnectionString == oldDatabaseConnectionString)
                oldDatabaseConnectionString = "";

            //Check that all config items are available
            if (!m_bInitialising || string.IsNullOrEmpty(displayMember)
                || string.IsNullOrEmpty(databaseConfiguration.DatabaseProvider)
                || string.IsNullOrEmpty(databaseConfiguration.ConnectionString)
                || string.IsNullOrEmpty(databaseQuery)
                || (displayMember == oldDisplayMember
                && databaseConfiguration.DatabaseProvider == oldProvider
                && databaseConfiguration.ConnectionString == oldDatabaseConnectionString
                && databaseQuery == oldQuery)) { return; }

            using (new HourGlass())
            {
                DataTable resultTable = new QueryDataTable(databaseConfiguration, databaseQuery);

                itemCheckedListBoxControl.Items.Clear();

                List<CheckedListBoxItem> listBoxItems = new List<CheckedListBoxItem>();

                var strArray = popupContainerEdit.EditValue.ToString().Split(';'); //Split editValue for previous selections
                var sortedItems = new SortedList<string, bool>();

                foreach (string str in strArray)
                    sortedItems[str.ToUpper()] = true;

                foreach (DataRow dataRow in resultTable.Rows)
                    listBoxItems.Add(new CheckedListBoxItem(dataRow[0], sortedItems.ContainsKey(dataRow[0].ToString().ToUpper())));

                itemCheckedListBoxControl.Items.AddRange(listBoxItems.ToArray());

                oldProvider = databaseConfiguration.DatabaseProvider;
                oldDatabaseConnectionString = databaseConfiguration.ConnectionString;
                oldQuery = databaseQuery;
                oldDisplayMember = displayMember;

                TriggerChangeNotification();
            }
        }

        /// <summary>
        /// Read config data.
        /// </summary>
        public override void LoadConfig(XmlNode xmlConfiguration)
        {
            if (m_bCheckBox == false) return;

            XmlNode xmlNode = GetMyNode(xmlConfiguration);

            if (xmlNode != null)
            {
                ItemCheckBox.Checked = XmlDataHelper.ReadBool(xmlNode, "Enabled", false);
                popupContainerEdit.EditValue = XmlDataHelper.ReadString(xmlNode, "SelectedText", string.Empty);

                popupContainerEdit.Text = (string)(popupContainerEdit.EditValue);
            }

            popupContainerEdit.Enabled = ItemCheckBox.Checked;
        }

        /// <summary>
        /// Save config data.
        /// </summary>
        public override void SaveConfig(XmlNode xmlConfiguration)
        {
            if (m_bCheckBox == false) return;

            //Use helper functions to manage XMLNode management for the temporary control save
            XmlNode xmlNode = GetCreateMyNode(xmlConfiguration);

            XmlDataHelper.WriteBool(xmlNode, "Enabled", ItemCheckBox.Checked);
            XmlDataHelper.WriteString(xmlNode, "SelectedText", (string)popupContainerEdit.EditValue);
        }

        /// <summary>
        /// Receive change notification messages from other configuration controls.
        /// In this case, needs to update when database section is notified.
        /// </summary>
        public override void ReceiveChangeNotification(string SourceItem, ConfigurationControl configControl, object param)
        {
            if (SourceItem == "DatabaseSection" && param as DatabaseConnectionSettings != null)
            {
                databaseConfiguration = param as DatabaseConnectionSettings;

                RetrieveData();
            }
        }

        /// <summary>
        /// Grayed property which indicates whether the control is clickable or not.
        /// In this case, PopupContainerEdit is also grayed.
        /// </summary>
        public override bool Grayed
        {
            get
            {
                return base.Grayed;
            }
            set
            {
                popupContainerEdit.Enabled = ItemCheckBox.Checked ? !value: false;
                base.Grayed = value;
            }
        }

        /// <summary>
        /// Data member of ItemCheckedListBoxControl.
        /// </summary>
        [Category("Configuration ListBox item properties")]
        [Description("")]
        public string DisplayMember
        {
            get
            {
                return displayMember;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) return;

                if (displayMember == value) return;

                displayMember = value;
                RetrieveData();
            }
        }

        /// <summary>
        /// Left position of PopupContainerEdit.
        /// </summary>
        public override int ComboBoxPosition
        {
            get
            {
                return popupContainerEdit.Left;
            }
            set
            {
                int iWidth = popupContainerEdit.Right - value;

                popupContainerEdit.Left = value;
                popupContainerEdit.Width = iWidth;

                popupContainerControl.Left = value;
                popupContainerControl.Width = iWidth;
            }
        }

        /// <summary>
        /// Visibility of the PopupContainerEdit.
        /// </summary>
        public override bool ComboBox
        {
            get
            {
                return m_ComboBox;
            }
            set
            {
                m_ComboBox = value;
                popupContainerEdit.Visible = m_ComboBox;
            }
        }

        /// <summary>
        /// Tool tip for PopupContainerEdit.
        /// </summary>
        public override string ValueTip
        {
            get
            {
                return popupContainerEdit.ToolTip;
            }
            set
            {
                popupContainerEdit.ToolTip = value;
            }
        }

        /// <summary>
        /// Title for the PopupContainerEdit.
        /// </summary>
        public override string ParentDisplayName
        {
            get
            {
                return base.ParentDisplayName;
            }
            set
            {
                base.ParentDisplayName = value;
                popupContainerEdit.ToolTipTitle = value;
            }
        }

        /// <summary>
        /// SelectedText from PopupContainerEdit.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [Category("Configuration ListBox item properties")]
        [Description("")]
        public string SelectedText
        {
            get
            {
                return popupContainerEdit.Text;
            }
            set
            {
                if (m_bInitialising == false) return;

                popupContainerEdit.Text = value;
                popupContainerEdit.EditValue = value;
            }
        }

        void ISupportInitialize.BeginInit()
        {
            m_bInitialising = false;
        }

        void ISupportInitialize.EndInit()
        {
            //At design time the list is refreshed; at runtime the database configuration is cleared
            //until it is received from the database section.
            m_bInitialising = true;
            if (DesignMode == true) { RetrieveData(); return; }

            databaseConfiguration.ConnectionString = string.Empty;
            databaseConfiguration.DatabaseProvider = string.Empty;
            Query = string.Empty;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckListBoxConfig));
            this.popupContainerEdit = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popupContainerControl = new DevExpress.XtraEditors.PopupContainerControl();
            this.itemButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.itemButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.itemCheckedListBoxControl = new DevExpress.XtraEditors.CheckedListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl)).BeginInit();
            this.popupContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemCheckedListBoxControl)).BeginInit();
            this.SuspendLayout();
            // 
            // ItemCheckBox
            // 
            resources.ApplyResources(this.ItemCheckBox, "ItemCheckBox");
            this.ItemCheckBox.CheckedChanged += new System.EventHandler(this.ItemCheckBox_CheckedChanged);
            // 
            // ItemLabel
            // 
            resources.ApplyResources(this.ItemLabel, "ItemLabel");
            // 
            // popupContainerEdit
            // 
            resources.ApplyResources(this.popupContainerEdit, "ItemPopupContainerEdit");
            this.popupContainerEdit.EditValue = ObtaTia.DocumentLibrary.Properties.Resources.DevExpress_ExportOption_RtfExportMode_SingleFile;
            this.popupContainerEdit.Name = "ItemPopupContainerEdit";
            this.popupContainerEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ItemPopupContainerEdit.Properties.Buttons"))))});
            this.popupContainerEdit.Properties.PopupControl = this.popupContainerControl;
            this.popupContainerEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.popupContainerEdit.QueryResultValue += new DevExpress.XtraEditors.Controls.QueryResultValueEventHandler(this.OnQueryResultValue);
            this.popupContainerEdit.QueryDisplayText += new DevExpress.XtraEditors.Controls.QueryDisplayTextEventHandler(this.OnQueryDisplayText);
            this.popupContainerEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnQueryPopUp);
            this.popupContainerEdit.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.OnCloseUp);
            this.popupContainerEdit.TextChanged += new System.EventHandler(this.ItemTextBox_TextChanged);
            // 
            // popupContainerControl
            // 
            this.popupContainerControl.Controls.Add(this.itemButtonOK);
            this.popupContainerControl.Controls.Add(this.itemButtonCancel);
            this.popupContainerControl.Controls.Add(this.itemCheckedListBoxControl);
            resources.ApplyResources(this.popupContainerControl, "ItemPopupContainerControl");
            this.popupContainerControl.Name = "ItemPopupContainerControl";
            // 
            // itemButtonOK
            // 
            resources.ApplyResources(this.itemButtonOK, "ItemButtonOK");
            this.itemButtonOK.Name = "ItemButtonOK";
            this.itemButtonOK.Click += new System.EventHandler(this.ItemButtonOK_Click);
            // 
            // itemButtonCancel
            // 
            resources.ApplyResources(this.itemButtonCancel, "ItemButtonCancel");
            this.itemButtonCancel.Name = "ItemButtonCancel";
            this.itemButtonCancel.Click += new System.EventHandler(this.ItemButtonCancel_Click);
            // 
            // itemCheckedListBoxControl
            // 
            resources.ApplyResources(this.itemCheckedListBoxControl, "ItemCheckedListBoxControl");
            this.itemCheckedListBoxControl.CheckOnClick = true;
            this.itemCheckedListBoxControl.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
            this.itemCheckedListBoxControl.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(resources.GetString("ItemCheckedListBoxControl.Items")),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(resources.GetString("ItemCheckedListBoxControl.Items1"))});
            this.itemCheckedListBoxControl.MultiColumn = true;
            this.itemCheckedListBoxControl.Name = "ItemCheckedListBoxControl";
            this.itemCheckedListBoxControl.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            // 
            // CheckListBoxConfig
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("CheckListBoxConfig.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.popupContainerControl);
            this.Controls.Add(this.popupContainerEdit);
            this.Name = "CheckListBoxConfig";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.ItemCheckBox, 0);
            this.Controls.SetChildIndex(this.ItemLabel, 0);
            this.Controls.SetChildIndex(this.popupContainerEdit, 0);
            this.Controls.SetChildIndex(this.popupContainerControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl)).EndInit();
            this.popupContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.itemCheckedListBoxControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
#pragma warning restore 1591
