/*
 * Lets the user pick a set of database snapshots in one of three modes: a hand-picked list, every
 * snapshot, or those taken within a number of days. A "DatabaseSection" notification loads every
 * snapshot row into the snapshots array, and FillSnapshots then shows the subset that the mode
 * combo asks for. After each change in mode or selection, TriggerChangeNotification and
 * UpdateReady run so that listeners and the ready state follow. Hand-picked ids are kept in
 * selectedSnapshots, which LoadConfig and SaveConfig store as one XML value and which is not
 * cleared when the database reloads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ObtaTia.DocumentConfigurations.Forms;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.ConfigurationItems;

namespace ObtaTia.DocumentConfigurations.ConfigurationSections
{
    [ToolboxItem(false)]
    public partial class SnapshotEvolutionSection : ConfigurationSection
    {
         #region internal classes
        /// <summary>
        /// Wraps one snapshots row, and its ToString text is what the list box and selection dialog
        /// display.
        /// </summary>
        public class SnapshotInfo
        {
            public int Snapshot;
            public DateTime ShotTime;
            private string snapshot;
            private string description;
            private string config;

            public SnapshotInfo(DataRow snapshotRow)
            {
                ShotTime = (DateTime) snapshotRow["shot_time"];
                Snapshot = (int) snapshotRow["id_snapshot"];
                Object snap = snapshotRow["description"];
                Object config = snapshotRow["config_file"];
                snapshot = String.Empty;
                // When description is null, the config_file text is used in its place and kept in
                // config; when both are null the text part stays empty.
                if (snap is DBNull)
                {
                    // check for old version description in config_file
                    if (!(config is DBNull))
                    {
                        snapshot = (string) config;
                        this.config = snapshot;
                    }
                }
                else
                {
                    snapshot = (string) snap;
                    description = snapshot;
                }
                // The id is right-aligned in six characters, so id 42 shows as "    42 - <shot
                // time> - <text>".
                snapshot = String.Format("{0,6} - {1} - {2}", Snapshot, ShotTime, snapshot);
            }

            public override string ToString()
            {
                return snapshot;
            }
        }
        #endregion

        #region private vars
        private DatabaseConnectionSettings dbConnection;
        private SnapshotInfo[] snapshots;
        /// <summary>
        /// Used as a sorted set of chosen snapshot ids: every value stored is null, and only the
        /// keys matter.
        /// </summary>
        private SortedList<int, SnapshotInfo> selectedSnapshots;
        #endregion

        public SnapshotEvolutionSection()
        {
            selectedSnapshots = new SortedList<int, SnapshotInfo>();
            InitializeComponent();
            _IsReady = false;
            // Index 1 is the "All snapshots" mode, which also makes UpdateReady report ready
            // without any selection.
            enumerationMode.SelectedIndex = 1;
        }

        #region public props
        /// <summary>
        /// In mode 0 this gives the highest chosen id. In other modes it gives the id of the last
        /// loaded row, which is the highest because the query orders by id_snapshot. It falls back
        /// to 1 when there is nothing to read.
        /// </summary>
        public int LastSnapshot
        {
            get
            {
                if (enumerationMode.SelectedIndex == 0)
                {
                    // choice mode, return last index
                    return selectedSnapshots.Count > 0 ? selectedSnapshots.Keys[selectedSnapshots.Count - 1] : 1;
                }
                else
                {
                    // all snapshots, check available
                    return snapshots == null ? 1 : snapshots[snapshots.Length - 1].Snapshot;
                }
            }
        }
        #endregion
        
        #region event handlers
        /// <summary>
        /// Also wired to dayAge.OnChanged, so editing the day count refills the list as well. The
        /// day box is only active in mode 2, and the list and its buttons only in mode 0.
        /// </summary>
        private void enumerationMode_OnChanged(object sender, EventArgs e)
        {
            dayAge.Grayed = enumerationMode.SelectedIndex != 2;
            bool enabled = enumerationMode.SelectedIndex == 0;
            buttonAdd.Enabled = enabled;
            buttonClearAll.Enabled = enabled;
            buttonDelete.Enabled = enabled;
            listBoxSnapshots.Enabled = enabled;
            FillSnapshots();
            TriggerChangeNotification();

            UpdateReady();
        }

        public override void ReceiveChangeNotification(string SourceItem, ConfigurationControl configControl, object param)
        {
            if (SourceItem == "DatabaseSection")
            {
                // The list and the array are cleared first so snapshots from a previous connection
                // never stay visible, even when the new query returns no rows.
                listBoxSnapshots.Items.Clear();
                snapshots = null;
                DatabaseConnectionSettings dbc = param as DatabaseConnectionSettings;
                if (dbc != null)
                {
                    // Database settings changed, reload snapshots if any
                    dbConnection = dbc;
                    QueryDataSet qds = new QueryDataSet(dbConnection, "SELECT * FROM snapshots ORDER BY id_snapshot");
                    // When no rows come back, snapshots stays null, and neither FillSnapshots nor
                    // UpdateReady runs.
                    if (qds.Tables.Count > 0 && qds.Tables["QueryResult"].Rows.Count > 0)
                    {
                        // found some
                        snapshots = new SnapshotInfo[qds.Tables["QueryResult"].Rows.Count];
                        int i = 0;
                        foreach (DataRow snapshotRow in qds.Tables["QueryResult"].Rows)
                        {
                            SnapshotInfo snapshot = new SnapshotInfo(snapshotRow);
                            snapshots[i++] = snapshot;
                        }
                        FillSnapshots();
                        UpdateReady();
                    }
                }
            }
        }


        // Add selected snapshot
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            SnapshotSelectionForm ss = new SnapshotSelectionForm(snapshots);
            if (ss.ShowDialog() == DialogResult.OK)
            {
                if (ss.SelectedSnapshots.Length > 0)
                {
                    SnapshotInfo item;
                    foreach (SnapshotInfo snapshot in ss.SelectedSnapshots)
                    {
                        // TryGetValue only tests whether the id is already a key, because every
                        // stored value is null. Ids that are already present are skipped, so the
                        // list never shows duplicates.
                        if (!selectedSnapshots.TryGetValue(snapshot.Snapshot, out item))
                        {
                            listBoxSnapshots.Items.Add(snapshot);
                            selectedSnapshots[snapshot.Snapshot] = null;
                        }
                    }
                    TriggerChangeNotification();
                    UpdateReady();
                }
            }
        }

        private void UpdateSelection()
        {
            buttonDelete.Enabled = listBoxSnapshots.SelectedItems.Count > 0;
            buttonClearAll.Enabled = listBoxSnapshots.Items.Count > 0;
        }


        // Delete selected snapshot
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // The selected items are copied out first, because removing them from Items while
            // looping over SelectedItems would change the collection being enumerated.
            List<SnapshotInfo> toDelete = new List<SnapshotInfo>();
            foreach (object item in listBoxSnapshots.SelectedItems)
            {
                SnapshotInfo soi = item as SnapshotInfo;
                if (soi != null)
                {
                    toDelete.Add(soi);
                }
            }
            for (int i = 0; i < toDelete.Count; i++)
            {
                listBoxSnapshots.Items.Remove(toDelete[i]);
                selectedSnapshots.Remove(toDelete[i].Snapshot);
            }
            TriggerChangeNotification();
            UpdateReady();
        }

        private void clearAllButton_Click(object sender, EventArgs e)
        {
            selectedSnapshots.Clear();
            listBoxSnapshots.Items.Clear();
            TriggerChangeNotification();
            UpdateReady();
        }

        private void listBoxSnapshots_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSelection();
        }

        private void SnaphotEvolutionSection_Load(object sender, EventArgs e)
        {
            UpdateSelection();
        }
        #endregion

        #region public methods
        public override void LoadConfig(XmlNode xmlConfiguration)
        {
            XmlNode node;
            base.LoadConfig(xmlConfiguration, out node);
            // read snapshots selection
            string snaps = XmlDataHelper.ReadString(node, "SelectedSnapshots", "");
            // A missing value reads as "", which splits to one empty entry and adds nothing.
            // "3,7,12" adds keys 3, 7 and 12 to any ids already held. A non-numeric entry makes
            // Convert.ToInt32 throw.
            string[] sia = snaps.Split(',');
            foreach (string si in sia)
            {
                if (si != string.Empty)
                    selectedSnapshots[Convert.ToInt32(si)] = null;
            }

            TriggerChangeNotification();
            UpdateReady();
        }

        public override void SaveConfig(XmlNode xmlConfiguration)
        {
            XmlNode node;
            base.SaveConfig(xmlConfiguration, out node);
            // write snapshots selection if any
            MergeableString snaps = new MergeableString();
            // The SortedList enumerates keys in ascending order, so the stored value lists ids
            // from lowest to highest; LoadConfig splits it on commas.
            foreach (KeyValuePair<int, SnapshotInfo> si in selectedSnapshots)
            {
                snaps.MergeWithComa(si.Key.ToString());
            }
            XmlDataHelper.WriteString(node, "SelectedSnapshots", snaps);
        }

        #endregion

        #region private methods
        private void FillSnapshots()
        {
            // While no snapshot rows are loaded, the list is left as it is, which keeps items
            // added by LoadConfig-driven selections untouched.
            if (snapshots == null) return; // nothing to fill
            listBoxSnapshots.Items.Clear();
            SnapshotInfo snap;
            switch (enumerationMode.SelectedIndex)
            {
                case 0:
                    // user defined
                    foreach (SnapshotInfo t in snapshots)
                    {
                        // Shows chosen ids in query order. Ids held in selectedSnapshots that the
                        // database no longer has are simply not shown.
                        if (selectedSnapshots.TryGetValue(t.Snapshot, out snap))
                        {
                            listBoxSnapshots.Items.Add(t);
                        }
                    }
                    break;
                case 1:
                    // add all snapshots
                    listBoxSnapshots.Items.AddRange(snapshots);
                    break;
                case 2:
                    // according time now - age
                    int days = 0;
                    try
                    {
                        // A day text that is not a number leaves days at 0, so only snapshots with
                        // a shot time later than now would pass.
                        days = Convert.ToInt32(dayAge.SelectedText);
                    }
                    catch { }
                    foreach (SnapshotInfo t in snapshots)
                    {
                        // With days = 30, a snapshot taken 10 days ago (10 < 30) is listed, while
                        // one taken 45 days ago is not.
                        if (DateTime.Now - t.ShotTime < new TimeSpan(days, 0, 0, 0))
                        {
                            listBoxSnapshots.Items.Add(t);
                        }
                    }
                    break;
            }
        }

        private void UpdateReady()
        {
            // Any mode other than hand-picked is ready. Hand-picked needs at least two listed
            // snapshots, so a single choice leaves the section not ready.
            IsReady = (enumerationMode.SelectedIndex > 0) || (listBoxSnapshots.Items.Count > 1);
        }
        #endregion
    }
}
