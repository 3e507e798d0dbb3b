/*
 * Shows a single-snapshot picker and reports readiness once a snapshot id of 1 or more is chosen,
 * sending a ready notification only when that state flips.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Configuration;
using System.Data.OleDb;
using System.Windows.Forms;

using ObtaTia.DocumentLibrary;
using ObtaTia.ConfigurationItems;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ConfigurationSection = ObtaTia.DocumentLibrary.ConfigurationControls.ConfigurationSection;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.ViewInfo;

#endregion

namespace ObtaTia.DocumentConfigurations.ConfigurationSections
{
    [ToolboxItem(false)]
    public partial class SnapshotSection : ConfigurationSection
    {
        #region public members
        protected ObtaTia.ConfigurationItems.SnapshotConfig Snapshot;
        #endregion

        public SnapshotSection()
        {
            InitializeComponent();
            _IsReady = false;
        }


        private void Snapshot_OnChanged(object sender, EventArgs e)
        {
            // The local hides the IsReady property. Comparing it with _IsReady sends a
            // notification only on a change: going from 0 to 3 sends one, and then going from 3 to
            // 5 sends none.
            bool IsReady = Snapshot.Snapshot >= 1;
            if (IsReady != _IsReady)
            {
                _IsReady = IsReady;
                SendReadyNotification();
            }
        }
    }
}
