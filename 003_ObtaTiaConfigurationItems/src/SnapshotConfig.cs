/*
 * Provides a WinForms configuration control that lets the user pick a database snapshot from a
 * DevExpress lookup list. Setting DatabaseConfiguration, directly or through a "DatabaseSection"
 * change notification, runs the snapshot query into one reused DataTable, adds a DisplayText
 * column and binds the table to the lookup. A selection is held in two forms: Snapshot is the
 * chosen row's id, and RelativePosition counts rows back from the last one, so 0 means the last
 * row. XML settings restore the selection by position, while document configurations implementing
 * ISnapshotConfiguration exchange the id. The lookup's EditValueChanged handler keeps the stored
 * position in step with what the user picks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using System.Data;

namespace ObtaTia.ConfigurationItems
{
    /// <summary>
    /// Lets a document configuration carry a snapshot id, which SnapshotConfig reads and writes
    /// through its Snapshot property.
    /// </summary>
    public interface ISnapshotConfiguration : IDatabaseConfiguration
    {
        int Snapshot
        {
            get;
            set;
        }
    }


    [ToolboxItem(true)]
    public class SnapshotConfig : ConfigurationItem
    {
        /// <summary>
        /// Distance from the last row of the table, so 0 is the last row. It is kept even when the
        /// table has too few rows, and UpdateData applies it again once enough rows load.
        /// </summary>
        int m_RelativePosition;
        DatabaseConnectionSettings m_DatabaseConfiguration;
        string m_SnapshotIdField; // id_snapshot
        string m_SnapshotQuery; // "SELECT * FROM snapshots ORDER BY id_snapshot"

        /// <summary>
        /// The same instance is refilled on every reload and becomes the lookup's DataSource, so
        /// the Disposed handler disposes it.
        /// </summary>
        DataTable m_dataTable;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelSnapshot;
        private DevExpress.XtraEditors.LookUpEdit lookUpSnapshot;


        public SnapshotConfig()
        {
            m_SnapshotIdField = "id_snapshot";
            m_SnapshotQuery = "SELECT * FROM snapshots ORDER BY id_snapshot";

            m_dataTable = new DataTable();
            // Must run before the caption assignments below, because the lookup columns are only
            // created inside InitializeComponent.
            InitializeComponent();
            // No query runs here, so the list stays empty until DatabaseConfiguration is assigned.
            m_DatabaseConfiguration = new DatabaseConnectionSettings();

            // tieto sa nedaju nastavit v designeri
            lookUpSnapshot.Properties.Columns["id_snapshot"].Caption = DocumentLibrary.Properties.Resources.id_snapshot;
            lookUpSnapshot.Properties.Columns["shot_time"].Caption = DocumentLibrary.Properties.Resources.shot_time;
            lookUpSnapshot.Properties.Columns["config_file"].Caption = DocumentLibrary.Properties.Resources.config_file;
            lookUpSnapshot.Properties.Columns["description"].Caption = DocumentLibrary.Properties.Resources.description;

            Disposed += new EventHandler(SnapshotConfig_Disposed);
        }

        public int Snapshot
        {
            get
            {
                // The lookup's ValueMember is id_snapshot, so EditValue holds the row id. Null or
                // any value that is not a boxed int reads as 0.
                if (lookUpSnapshot.EditValue is int)
                    return (int)lookUpSnapshot.EditValue;
                else
                    return 0;
            }
            set
            {
                lookUpSnapshot.EditValue = value;
            }
        }

        public int RelativePosition
        {
            get
            {
                return m_RelativePosition;
            }
            set
            {
                m_RelativePosition = value;

                if (m_dataTable.Rows.Count > m_RelativePosition)
                {
                    // Converts the position into a row index counted from the end. With 5 rows,
                    // position 0 gives index 4 and position 2 gives index 2.
                    lookUpSnapshot.ItemIndex = m_dataTable.Rows.Count - m_RelativePosition - 1;
                    // If setting the index did not select a row, the row is selected by writing
                    // its id into EditValue instead.
                    if (lookUpSnapshot.ItemIndex == -1)
                        Snapshot = (int)m_dataTable.Rows[m_dataTable.Rows.Count - m_RelativePosition - 1][m_SnapshotIdField];

                    Application.DoEvents();
                }
                else
                {
                    // When there are too few rows, both the index and the value are cleared so
                    // that no stale selection stays visible.
                    lookUpSnapshot.ItemIndex = -1;
                    lookUpSnapshot.EditValue = null;
                }
            }
        }

        public DatabaseConnectionSettings DatabaseConfiguration
        {
            get
            {
                return m_DatabaseConfiguration;
            }
            set
            {
                m_DatabaseConfiguration = value;
                // Every assignment reloads the list from the database using the new settings.
                UpdateData();
            }
        }

        [System.ComponentModel.DefaultValue("id_snapshot")]
        public string SnapshotIdField
        {
            get
            {
                return m_SnapshotIdField;
            }
            set
            {
                // Only the RelativePosition fallback reads this field. The lookup's ValueMember
                // stays "id_snapshot".
                m_SnapshotIdField = value;
            }
        }

        [System.ComponentModel.DefaultValue("SELECT * FROM snapshots ORDER BY id_snapshot")]
        public string SnapshotQuery
        {
            get
            {
                return m_SnapshotQuery;
            }
            set
            {
                // A new query takes effect only at the next UpdateData.
                m_SnapshotQuery = value;
            }
        }


        void UpdateData()
        {
            try
            {
                m_dataTable.Rows.Clear();
                m_dataTable.Columns.Clear();
                // Clearing the columns first lets the query define the table's schema from
                // scratch.
                FillDataTable.FillExistingDataTable(m_DatabaseConfiguration, SnapshotQuery, m_dataTable);

                // add columns necessary for the lookup edit
                m_dataTable.Columns.Add("DisplayText", typeof(string));
                string descr;
                foreach (DataRow r in m_dataTable.Rows)
                {
                    descr = "";
                    // Columns are read by position, not by name. The description is taken from
                    // column 3, or from column 2 if column 3 is empty. A result with fewer than
                    // four columns throws, and the catch below then clears the selection.
                    if ((r[3] is string) && (!string.IsNullOrEmpty((string)r[3])))
                        descr = (string)r[3];
                    else if ((r[2] is string) && (!string.IsNullOrEmpty((string)r[2])))
                        descr = (string)r[2];

                    // For example, an id of 7 right-aligns to width 4, giving "   7 - <column 1>
                    // <descr>".
                    r["DisplayText"] = string.Format("{0,4} - {1} {2}", r[0], r[1], descr);
                }
                lookUpSnapshot.Properties.DataSource = m_dataTable;
                // if there is data in table, try to set its position (if it is set)
                if (m_dataTable.Rows.Count > m_RelativePosition)
                    RelativePosition = m_RelativePosition;
                else
                {
                    lookUpSnapshot.ItemIndex = -1;
                    lookUpSnapshot.EditValue = null;
                }
            }
            catch
            {
                // Any failure while querying or formatting is swallowed here, leaving the lookup
                // with no selection.
                lookUpSnapshot.ItemIndex = -1;
                lookUpSnapshot.EditValue = null;
            }
        }

        public override void LoadConfig(XmlNode xmlRptCfg)
        {
            XmlNode myNode = GetMyNode(xmlRptCfg);
            // Restores the selection by position rather than by id. If no data is loaded yet, the
            // value is only stored until UpdateData runs.
            RelativePosition = XmlDataHelper.ReadInt(myNode, "RelativePosition", 0);
        }

        public override void SaveConfig(XmlNode xmlRptCfg)
        {
            XmlNode myNode = GetCreateMyNode(xmlRptCfg);
            // Writes both the current id and the position.
            XmlDataHelper.WriteInt(myNode, "Number", Snapshot);
            XmlDataHelper.WriteInt(myNode, "RelativePosition", RelativePosition);
        }


        public override void LoadConfig(DocumentConfiguration configuration)
        {
            ISnapshotConfiguration snCfg = configuration as ISnapshotConfiguration;
            // Configurations that do not implement ISnapshotConfiguration are ignored.
            if (snCfg != null)
            {
                Snapshot = snCfg.Snapshot;
            }
        }

        public override void SaveConfig(DocumentConfiguration configuration)
        {
            ISnapshotConfiguration snCfg = configuration as ISnapshotConfiguration;
            if (snCfg != null)
            {
                snCfg.Snapshot = Snapshot;
            }
        }

        void lookUpSnapshot_TextChanged(object sender, EventArgs e)
        {
            // Raises the base change notification on every text change of the lookup.
            TriggerChangeNotification();
        }

        public override void ReceiveChangeNotification(string SourceItem, ConfigurationControl configControl, object param)
        {
            // Only database settings from the "DatabaseSection" source trigger a reload. Other
            // sources, and a param of another type, are ignored.
            if (SourceItem == "DatabaseSection")
            {
                DatabaseConnectionSettings newSettings = param as DatabaseConnectionSettings;
                if (newSettings != null)
                    DatabaseConfiguration = newSettings;
            }
        }

        public override bool Grayed
        {
            get
            {
                return m_Grayed;
            }
            set
            {
                // Enabled is updated only when the value actually changes.
                if (m_Grayed != value)
                {
                    m_Grayed = value;
                    labelSnapshot.Enabled = !value;
                    lookUpSnapshot.Enabled = !value;
                }
            }
        }

        [Localizable(true)]
        public string TextLabel
        {
            get
            {
                return labelSnapshot.Text;
            }
            set
            {
                labelSnapshot.Text = value;
            }
        }

        public string ToolTip
        {
            get
            {
                return lookUpSnapshot.ToolTip;
            }
            set
            {
                lookUpSnapshot.ToolTip = value;
            }
        }

        public override string ParentDisplayName
        {
            get
            {
                return base.ParentDisplayName;
            }
            set
            {
                base.ParentDisplayName = value;
                lookUpSnapshot.ToolTipTitle = value;
            }
        }

        public override event EventHandler OnChanged
        {
            add
            {
                // Each subscriber is attached to both the base event and the lookup's
                // EditValueChanged, so it is raised on either kind of change.
                base.OnChanged += value;
                lookUpSnapshot.EditValueChanged += value;
            }
            remove
            {
                base.OnChanged -= value;
                lookUpSnapshot.EditValueChanged -= value;
            }
        }

        void SnapshotConfig_Disposed(object sender, EventArgs e)
        {
            // Unbinds the table before disposing it, so the lookup no longer refers to a disposed
            // source.
            DataTable dataTable = lookUpSnapshot.Properties.DataSource as DataTable;
            lookUpSnapshot.Properties.DataSource = null;
            if (dataTable != null)
            {
                dataTable.Dispose();
            }
            this.Disposed -= new EventHandler(SnapshotConfig_Disposed);
        }





        void lookUpSnapshot_EditValueChanged(object sender, EventArgs e)
        {
            // An empty table or a missing selection leaves the stored position unchanged.
            if ((m_dataTable.Rows.Count == 0) ||
                (lookUpSnapshot.ItemIndex == -1))
                return;
            // This is the inverse of the mapping in RelativePosition. With 5 rows, index 1 gives
            // position 3.
            m_RelativePosition = m_dataTable.Rows.Count - lookUpSnapshot.ItemIndex - 1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the label and the lookup and defines four named columns. DisplayMember is set to
        /// DisplayText, a column that exists only after UpdateData adds it. The method also wires
        /// the EditValueChanged and TextChanged handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SnapshotConfig));
            this.labelSnapshot = new DevExpress.XtraEditors.LabelControl();
            this.lookUpSnapshot = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpSnapshot.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelSnapshot
            // 
            this.labelSnapshot.AccessibleDescription = null;
            this.labelSnapshot.AccessibleName = null;
            resources.ApplyResources(this.labelSnapshot, "labelSnapshot");
            this.labelSnapshot.Name = "labelSnapshot";
            // 
            // lookUpSnapshot
            // 
            resources.ApplyResources(this.lookUpSnapshot, "lookUpSnapshot");
            this.lookUpSnapshot.BackgroundImage = null;
            this.lookUpSnapshot.EditValue = null;
            this.lookUpSnapshot.Name = "lookUpSnapshot";
            this.lookUpSnapshot.Properties.AccessibleDescription = null;
            this.lookUpSnapshot.Properties.AccessibleName = null;
            this.lookUpSnapshot.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpSnapshot.Properties.AutoHeight")));
            this.lookUpSnapshot.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpSnapshot.Properties.Buttons"))))});
            this.lookUpSnapshot.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo("id_snapshot", "Id", 8),
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo("shot_time", "Scan date", 25, DevExpress.Utils.FormatType.DateTime, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None),
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo("config_file", "Configuration", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None),
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo("description", "Description", 30)});
            this.lookUpSnapshot.Properties.DisplayMember = "DisplayText";
            this.lookUpSnapshot.Properties.DropDownRows = 20;
            this.lookUpSnapshot.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lookUpSnapshot.Properties.Mask.AutoComplete")));
            this.lookUpSnapshot.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lookUpSnapshot.Properties.Mask.BeepOnError")));
            this.lookUpSnapshot.Properties.Mask.EditMask = resources.GetString("lookUpSnapshot.Properties.Mask.EditMask");
            this.lookUpSnapshot.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lookUpSnapshot.Properties.Mask.IgnoreMaskBlank")));
            this.lookUpSnapshot.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lookUpSnapshot.Properties.Mask.MaskType")));
            this.lookUpSnapshot.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lookUpSnapshot.Properties.Mask.PlaceHolder")));
            this.lookUpSnapshot.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lookUpSnapshot.Properties.Mask.SaveLiteral")));
            this.lookUpSnapshot.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lookUpSnapshot.Properties.Mask.ShowPlaceHolders")));
            this.lookUpSnapshot.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lookUpSnapshot.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lookUpSnapshot.Properties.NullText = resources.GetString("lookUpSnapshot.Properties.NullText");
            this.lookUpSnapshot.Properties.ValueMember = "id_snapshot";
            this.lookUpSnapshot.EditValueChanged += new System.EventHandler(this.lookUpSnapshot_EditValueChanged);
            this.lookUpSnapshot.TextChanged += new System.EventHandler(this.lookUpSnapshot_TextChanged);
            // 
            // SnapshotConfig
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.lookUpSnapshot);
            this.Controls.Add(this.labelSnapshot);
            this.Name = "SnapshotConfig";
            ((System.ComponentModel.ISupportInitialize)(this.lookUpSnapshot.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
