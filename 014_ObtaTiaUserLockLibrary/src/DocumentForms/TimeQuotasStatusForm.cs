/*
 * Shows a user's time-quota state in two stacked grids and lets an operator lower or reset the
 * consumed time. The top grid binds a table of consumed time per session type and period, rebuilt
 * from the server's quota status. The bottom grid shows the effective quotas: a flat list when one
 * account supplies them, or a master/detail view with one expandable row per account or group.
 * Refreshes go through StartQuery, then the base Start, then Execute, which posts RefreshData to
 * the UI thread; OnCompleted then rebinds the top grid. Reset and decrease actions call the server
 * for the focused cell, row, column or everything, then query again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ObtaTia.DocumentLibrary.DocumentForms;
using System.Data;
using ObtaTia.UserLockAPI;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using ObtaTia.UserLockLibrary.Properties;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraPrinting;
using System.Globalization;
using ObtaTia.UserLockLibrary.Forms;
using ObtaTia.DocumentLibrary;
using DevExpress.XtraEditors;
using System.Xml;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;
using System.Drawing;

using System.Windows.Forms;
using DevExpress.Utils;


namespace ObtaTia.UserLockLibrary.DocumentForms
{
    public partial class TimeQuotasStatusForm : DocumentForm
    {
        /// <summary>
        /// Server connection used for every quota read and every decrease or reset call made by
        /// this form.
        /// </summary>
        private UserLockServer _UserLockserver;
        /// <summary>
        /// Holds the "UserQuotasResult" table that OnCompleted binds to the top grid; it is
        /// replaced with a new DataSet on each RefreshDataSetStatus.
        /// </summary>
        private DataSet _DataSetStatus;
        /// <summary>
        /// Handler wrapped around the effective-quotas grid; it is recreated on each
        /// DisplayTimeQuotasEffective and used for cell merging and custom drawing of master rows.
        /// </summary>
        private CustomGridViewHandler customGridViewMainHandler;
        /// <summary>
        /// Master/detail DataSet for the effective-quotas grid, holding the "Result" and
        /// "ResultDetail" tables and, when there are detail rows, the "Effective" relation.
        /// </summary>
        private DataSet _DataSet;
        /// <summary>
        /// Grid chosen by GetExportParams for the next export; ExportToCSv reads it, so it must be
        /// set before that delegate runs.
        /// </summary>
        private DevExpress.XtraGrid.GridControl _GriControlExport;
        /// <summary>
        /// Detail level view for the effective-quotas grid; a new instance is built on each
        /// FillGridView that has a relation.
        /// </summary>
        private CustomGridView gridViewDetail;
        /// <summary>
        /// One handler shared by every expanded detail; gridViewMain_MasterRowExpanded points it at
        /// the detail view that was just expanded.
        /// </summary>
        private CustomGridViewHandler customGridViewDetailHandler = new CustomGridViewHandler();

        /// <summary>
        /// Expansion state of the row whose hyperlink cell was most recently given an editor in
        /// gridViewMain_CustomRowCellEdit.
        /// </summary>
        private bool bExpand;
        private List<ActionMenuItem> _ViewActions = new List<ActionMenuItem>();
        private List<ActionMenuItem> _QuotasActions = new List<ActionMenuItem>();
        /// <summary>
        /// Account name sent to the server for all quota reads and writes, and compared without
        /// regard to case with the quota source keys to decide whether to show a "from" suffix.
        /// </summary>
        string _UserFullName = string.Empty;
        /// <summary>
        /// Shown as the server label in both header controls; GetDataTimeQuotas may append the
        /// quota source to it in the lower header.
        /// </summary>
        string _DisplayAccountName = string.Empty;

        /// <summary>
        /// Title of the last view handled by OnCompleted; it stays empty until the first
        /// completion, so SaveViewLayout and LoadViewLayout skip registry access before then.
        /// </summary>
        private string _ViewName = string.Empty;
        /// <summary>
        /// Takes the server, the account name used for server calls, and the name shown in the
        /// headers. Both grids are configured here, after InitializeComponent, so these settings
        /// override the designer's.
        /// </summary>
        public TimeQuotasStatusForm(UserLockServer userLockserver, string userFullName, string displayAccountName)
        {
            // Designer setup has to run first; every control touched below is created there.
            InitializeComponent();
            // The designer leaves the Launch button disabled; the form enables it here.
            barButtonItemLaunch.Enabled = true;
            _UserLockserver = userLockserver;
            _UserFullName = userFullName;
            _DisplayAccountName = displayAccountName;

            // The lower header is given the same server label as the upper one; GetDataTimeQuotas
            // may later replace it with a source-specific text.
            headerControlConsumedTime.LabelControlName = Resources.ConsumedTime;
            headerControlConsumedTime.LabelServerName = _DisplayAccountName;
            headerControlEffectiveTimeQuotas.LabelControlName = Resources.EffectiveTimeQuotas.ToUpper();
            headerControlEffectiveTimeQuotas.LabelServerName = headerControlConsumedTime.LabelServerName;

            // Loads the consumed-time table right away, so _DataSetStatus is filled before the
            // first query completes.
            RefreshDataSetStatus();

            // Hide controls buttons
            gridControlUserQuotas.EmbeddedNavigator.TextStringFormat = Resources.RecordOf;
            // Only the navigation buttons of the embedded navigator stay visible, because the top
            // grid is read-only.
            gridControlUserQuotas.EmbeddedNavigator.Buttons.Append.Visible = false;
            gridControlUserQuotas.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridControlUserQuotas.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gridControlUserQuotas.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gridControlUserQuotas.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;

            // Menu captions come from resources. The row and column reset captions are rebuilt
            // with the focused row or column name whenever focus changes.
            toolStripMenuItemDecreaseConsumedTime.Text = Resources.DecreasedConsumedTime;
            toolStripMenuItemResetCell.Text = Resources.ResetThisTime;
            toolStripMenuItemResetRow.Text = Resources.ResetRow;
            toolStripMenuItemResetColumn.Text = Resources.ResetColumn;
            toolStripMenuItemResetAllValues.Text = Resources.ResetAllTimes;

            // Each export format submenu holds one entry per grid. All seven formats reuse the two
            // captions set on the XLS entries.
            barButtonItemUserQuotasExportXls.Caption = Resources.ConsumedTime;
            barButtonItemEffectiveUserExportXls.Caption = Resources.EffectiveTimeQuotas;

            barButtonItemUserQuotasExportCsv.Caption = barButtonItemUserQuotasExportXls.Caption;
            barButtonItemEffectiveUserExportCsv.Caption = barButtonItemEffectiveUserExportXls.Caption;

            barButtonItemUserQuotasExportText.Caption = barButtonItemUserQuotasExportXls.Caption;
            barButtonItemEffectiveUserExportText.Caption = barButtonItemEffectiveUserExportXls.Caption;

            barButtonItemUserQuotasExportPdf.Caption = barButtonItemUserQuotasExportXls.Caption;
            barButtonItemEffectiveUserExportPdf.Caption = barButtonItemEffectiveUserExportXls.Caption;

            barButtonItemUserQuotasExportRtf.Caption = barButtonItemUserQuotasExportXls.Caption;
            barButtonItemEffectiveUserExportRtf.Caption = barButtonItemEffectiveUserExportXls.Caption;

            barButtonItemUserQuotasExportHtml.Caption = barButtonItemUserQuotasExportXls.Caption;
            barButtonItemEffectiveUserExportHtml.Caption = barButtonItemEffectiveUserExportXls.Caption;

            barButtonItemUserQuotasExportMht.Caption = barButtonItemUserQuotasExportXls.Caption;
            barButtonItemEffectiveUserExportMht.Caption = barButtonItemEffectiveUserExportXls.Caption;

            // The designer turns on the find panel and turns off column auto-width for this grid;
            // both are reversed here.
            this.gridViewUserQuotas.OptionsFind.AlwaysVisible = false;
            this.gridViewUserQuotas.OptionsBehavior.Editable = false;
            this.gridViewUserQuotas.OptionsFind.AllowFindPanel = false;
            this.gridViewUserQuotas.OptionsView.ColumnAutoWidth = true;

            this.gridViewEffectiveUser.OptionsFind.AlwaysVisible = false;
            this.gridViewEffectiveUser.OptionsBehavior.Editable = false;
            this.gridViewEffectiveUser.OptionsFind.AllowFindPanel = false;
            this.gridViewEffectiveUser.OptionsView.ShowColumnHeaders = false;
            // In CheckAllDetails mode, gridViewMain_CustomDrawCell tests every relation of a row
            // before it hides the expand button.
            this.gridViewEffectiveUser.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            this.gridViewEffectiveUser.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewEffectiveUser.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewEffectiveUser.OptionsSelection.EnableAppearanceHideSelection = false;
        }

        /// <summary>
        /// Effective time quotas, display show quotas
        /// </summary>
        private void DisplayTimeQuotasEffective()
        {
            // The old relation is removed before the DataSet is dropped, so that the new DataSet
            // can add a relation with the same "Effective" name.
            if (_DataSet != null)
            {
                _DataSet.Relations.Clear();
                _DataSet = null;
            }

            // A new handler is made for each rebuild, so merge and draw state from an earlier load
            // does not carry over.
            customGridViewMainHandler = new CustomGridViewHandler(gridViewEffectiveUser);
            _DataSet = CreateDataTables();
            // Detail rows exist only when more than one account or group supplies quotas; with a
            // single source, every row goes into "Result".
            GetDataTimeQuotas(_DataSet, 0); // 0 EffectiveTimeQuotas
            // The relation is added only when there are detail rows; FillGridView relies on
            // Relations.Count to decide whether to build the detail level.
            if (_DataSet.Tables["ResultDetail"].Rows.Count > 0)
            {
                DataColumn parentColumn = _DataSet.Tables["Result"].Columns["colAccountName"];
                DataColumn childColumn = _DataSet.Tables["ResultDetail"].Columns["colAccountName"];
                // Master and detail rows are linked through colAccountName, which
                // GetDataTimeQuotas fills with "Quotas" plus the source key in both tables.
                _DataSet.Relations.Add("Effective", parentColumn, childColumn);
            }
            FillGridView(_DataSet);
        }
        /// <summary>
        /// Rebuilds the consumed-time table from the server: one row per entry in the user's quota
        /// status, with one formatted time per period column.
        /// </summary>
        private void RefreshDataSetStatus()
        {
            DataTable dataTable = null;
            _DataSetStatus = new DataSet();

            #region QuotasResult

            dataTable = new DataTable("UserQuotasResult");
            // Column order matters: colSessions is at index 0 and colDay through colYear are at 1
            // to 6, which GetPeriod maps from the focused column handle. colSessionsType comes
            // last and gets no caption, because DisplayInGridView hides it.
            dataTable.Columns.AddRange(new DataColumn[] {
                new DataColumn("colSessions"),
                new DataColumn("colDay"),
                new DataColumn("colWeek"),
                new DataColumn("colMonth"),
                new DataColumn("colQuarter"),
                new DataColumn("colSemester"),
                new DataColumn("colYear"),
                new DataColumn("colSessionsType")
            });

            dataTable.Columns["colSessions"].Caption = Resources.Sessions;
            dataTable.Columns["colDay"].Caption = Resources.Day;
            dataTable.Columns["colWeek"].Caption = Resources.Week;
            dataTable.Columns["colMonth"].Caption = Resources.Month;
            dataTable.Columns["colQuarter"].Caption = Resources.Quarter;
            dataTable.Columns["colSemester"].Caption = Resources.Semester;
            dataTable.Columns["colYear"].Caption = Resources.Year;

            // Domain or local account name
            TimeQuotaStatus timeQuotaStatus = _UserLockserver.GetUserQuotaStatus(_UserFullName);
            foreach (var item in timeQuotaStatus)
            {
                // colSessions holds the translated session name for display. colSessionsType keeps
                // the raw enum name so DecreaseConsumedTime can turn it back into a SessionType
                // with Enum.Parse.
                DataRow dataRow = dataTable.NewRow();
                dataRow["colSessions"] = EnumTranlater.Translate(item.SessionType);
                dataRow["colDay"] = EnumTranlater.TimeFormated(item.Day);
                dataRow["colWeek"] = EnumTranlater.TimeFormated(item.Week);
                dataRow["colMonth"] = EnumTranlater.TimeFormated(item.Month);
                dataRow["colQuarter"] = EnumTranlater.TimeFormated(item.Quarter);
                dataRow["colSemester"] = EnumTranlater.TimeFormated(item.Semester);
                dataRow["colYear"] = EnumTranlater.TimeFormated(item.Year);
                dataRow["colSessionsType"] = item.SessionType.ToString();
                dataTable.Rows.Add(dataRow);
            }

            #endregion
            _DataSetStatus.Tables.Add(dataTable);
        }
        private void TimeQuotasStatusForm_Load(object sender, EventArgs e)
        {
            // The inner splitter starts 15 pixels below the middle of the document panel; for a
            // panel 600 pixels high, that is 600 / 2 + 15 = 315. The top panel is fixed, so later
            // resizes change only the lower grid.
            splitContainer1.SplitterDistance = splitContainerControlDoc.Panel1.Height / 2 + 15;
            splitContainer1.FixedPanel = FixedPanel.Panel1;

            // The effective-quotas grid is filled on load; the consumed-time grid is filled when a
            // query completes.
            DisplayTimeQuotasEffective();
        }
        /// <summary>
        /// Rebuilds the action panel in a fixed order: Option group at index 0, Print group at
        /// index 1, then the account group at index 2, which AddActionForConsumedTimeUser expects
        /// to find there.
        /// </summary>
        public override void PrepareActionItems()
        {
            ActionPanelHelper.Clear();
            DevExpress.XtraNavBar.NavBarGroup actionOption = ActionPanelHelper.AddActionGroup(Resources.Option);
            ActionPanelHelper.AddActionItem(actionOption, Resources.Refresh, new DevExpress.XtraNavBar.NavBarLinkEventHandler(OnRefresh));

            DevExpress.XtraNavBar.NavBarGroup printOption = ActionPanelHelper.AddActionGroup(Resources.Print);
            ActionPanelHelper.AddActionItem(printOption, Resources.PrintDataGrids, new DevExpress.XtraNavBar.NavBarLinkEventHandler(OnPrintDataGridQuotas));

            AddActionForConsumedTimeUser();
        }
        /// <summary>
        /// Rebuilds the account action group to match the focused cell of the consumed-time grid.
        /// It runs on every focus change.
        /// </summary>
        private void AddActionForConsumedTimeUser()
        {

            // The group at index 2 is dropped first, so repeated focus changes replace the account
            // group instead of adding another one.
            if (ActionPanelHelper.NavBarControl.Groups.Count >= 3)
                ActionPanelHelper.NavBarControl.Groups.Remove(ActionPanelHelper.NavBarControl.Groups[2]);

            ActionMenuItem action = null;
            DevExpress.XtraNavBar.NavBarItem me = null;

            DevExpress.XtraNavBar.NavBarGroup actionAccounts = ActionPanelHelper.AddActionGroup(base.DocumentConfig.DisplayName);

            // Column handle 0 is the session-name column, which has no period. Cell-level and
            // column-level actions are offered only when a period column has focus.
            if ((gridViewUserQuotas.FocusedColumn != null) && (gridViewUserQuotas.FocusedColumn.ColumnHandle != 0))
            {
                ActionPanelHelper.AddActionItem(actionAccounts, new ActionMenuItem("ActionMenuDecrease", toolStripMenuItemDecreaseConsumedTime.Text,
                    new DevExpress.XtraBars.ItemClickEventHandler(this.toolStripMenuItemDecrease_Click),
                    new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.toolStripMenuItemDecrease_Click)));

                action = new ActionMenuItem("ActionMenuResetValue", toolStripMenuItemResetCell.Text,
                            new DevExpress.XtraBars.ItemClickEventHandler(this.OnResetQuotas),
                            new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.OnResetQuotas));
                me = ActionPanelHelper.AddActionItem(actionAccounts, action);
                // The item name is set to the action key because OnResetQuotas reads sender.Name
                // and DecreaseConsumedTime switches on that text.
                me.Name = "ActionMenuResetValue";
            }

            action = new ActionMenuItem("ActionMenuResetRow", toolStripMenuItemResetRow.Text,
                        new DevExpress.XtraBars.ItemClickEventHandler(this.OnResetQuotas),
                        new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.OnResetQuotas));
            me = ActionPanelHelper.AddActionItem(actionAccounts, action);
            me.Name = "ActionMenuResetRow";

            if ((gridViewUserQuotas.FocusedColumn != null) && (gridViewUserQuotas.FocusedColumn.ColumnHandle != 0))
            {
                action = new ActionMenuItem("ActionMenuResetColumn", toolStripMenuItemResetColumn.Text,
                            new DevExpress.XtraBars.ItemClickEventHandler(this.OnResetQuotas),
                            new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.OnResetQuotas));
                me = ActionPanelHelper.AddActionItem(actionAccounts, action);
                me.Name = "ActionMenuResetColumn";
            }

            action = new ActionMenuItem("ActionMenuResetAllValues", toolStripMenuItemResetAllValues.Text,
                        new DevExpress.XtraBars.ItemClickEventHandler(this.OnResetQuotas),
                        new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.OnResetQuotas));
            me = ActionPanelHelper.AddActionItem(actionAccounts, action);
            me.Name = "ActionMenuResetAllValues";
            
        }
        #region Document load display and save

        /// <summary>
        /// Display document
        /// </summary>
        /// <param name="documentConfig">document configuration</param>
        public override void ShowDocument(XmlDocument documentConfig)
        {
            // Loads the given configuration, or saves the current sections into it when none is
            // passed, then starts a query.
            Text = m_DocConfig.Title;
            // Load configuration
            // --------------------
            if (m_DocConfig == null)
                return;

            // With no configuration passed, SaveSections fills the out parameter from the current
            // settings; otherwise the passed XML is loaded into m_DocConfig.
            if (documentConfig == null)
                SaveSections(out documentConfig);
            else
                m_DocConfig.Load(documentConfig);
            
            // only clear the columns and save the layout if we are opening a differnt view. 
            if (_ViewName != m_DocConfig.Title)
            {
                // The layout is saved under the old view name, which is still in _ViewName, before
                // the columns are cleared so the new view's data builds fresh columns.
                SaveViewLayout();
                gridViewUserQuotas.Columns.Clear();
            }


            StartQuery();
        }
        /// <summary>
        /// Unbinds the top grid, then hands off to the base class's Start; the form's override of
        /// Execute is where the refresh work is posted.
        /// </summary>
        private void StartQuery()
        {
            gridControlUserQuotas.DataSource = null;
            Start();
        }
        /// <summary>
        /// Posts RefreshData to the form's thread with BeginInvoke. Because BeginInvoke does not
        /// wait, Execute returns before the server is read, and all grid work runs on the UI
        /// thread.
        /// </summary>
        protected override void Execute()
        {
            
            this.BeginInvoke((MethodInvoker)RefreshData);
            
        }

        /// <summary>
        /// Reads the consumed-time status first, then rebuilds the effective-quotas grid. Both
        /// steps call GetUserQuotaStatus on their own.
        /// </summary>
        private void RefreshData()
        {
            RefreshDataSetStatus();
            DisplayTimeQuotasEffective();
        }
        /// <summary>
        /// Call back method to be invoked in the main document thread
        /// </summary>
        protected override void OnCompleted()
        {
            // With no status table yet, nothing is bound.
            if (_DataSetStatus == null)
                return;

            // Rebinding here keeps the top grid in step with the newest _DataSetStatus after each
            // query.
            DisplayInGridView(_DataSetStatus.Tables["UserQuotasResult"], gridViewUserQuotas);

            // On the first completion for a new title, the title is recorded. If either grid's
            // column count differs from its table's, the query is started again so that the
            // columns are rebuilt.
            if (_ViewName != m_DocConfig.Title)
            {
                _ViewName = m_DocConfig.Title;
                if ((gridViewUserQuotas.Columns.Count != _DataSetStatus.Tables["UserQuotasResult"].Columns.Count) ||
                    (_DataSet != null && gridViewEffectiveUser.Columns.Count != _DataSet.Tables["Result"].Columns.Count))
                {
                    StartQuery();
                    return;
                }
            }
        }
        /// <summary>
        /// Display query results in grid view 
        /// </summary>
        /// <param name="dataTable">data</param>
        /// <param name="gridView">gridView control where to display</param>
        private void DisplayInGridView(DataTable dataTable, GridView gridView)
        {
            // Display the query results set in the result control
            // ----------------------------------------------------
            gridView.GridControl.DataSource = dataTable;
            // colSessionsType is hidden and colAccountName is taken out of the visible order; both
            // columns are kept only for lookups.
            if (gridView.Columns.ColumnByFieldName("colSessionsType") != null)
                gridView.Columns["colSessionsType"].Visible = false;
            if (gridView.Columns.ColumnByFieldName("colAccountName") != null)
                gridView.Columns["colAccountName"].VisibleIndex = -1;
            // Grid column i is expected to match table column i. Strings are left-aligned and
            // other types right-aligned, and DateTime values use the general "G" format.
            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                if (dataTable.Columns[i].DataType == typeof(DateTime))
                    gridView.Columns[i].DisplayFormat.FormatString = "G";
                gridView.Columns[i].AppearanceCell.TextOptions.HAlignment = dataTable.Columns[i].DataType == typeof(string) ? DevExpress.Utils.HorzAlignment.Near : DevExpress.Utils.HorzAlignment.Far;

            }
            // The session-name column is forced to the left, whatever its type.
            if (gridView.Columns.ColumnByFieldName("colSessions") != null)
                gridView.Columns["colSessions"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            
            UpdateRowCount(gridView);
        }


        /// <summary>
        /// Paints every cell with a dark grey text color on a white background.
        /// </summary>
        void gridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
           e.Appearance.ForeColor = System.Drawing.Color.FromArgb(55, 58, 61);
            e.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
           
        }

        /// <summary>
        /// Keeps rows white. Master rows that have a detail view get a slightly off-white
        /// background, and their detail rows are set to white.
        /// </summary>
        private void gridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            var view = sender as CustomGridView;
            view.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);

            if (view.IsMasterRow(e.RowHandle))
            {
                var detailView = view.GetDetailView(e.RowHandle, 0) as GridView;
                if (detailView == null)
                    return;

                detailView.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
                e.Appearance.BackColor = System.Drawing.Color.FromArgb(253, 253, 253);
            }
        }
        /// <summary>
        /// Update row count
        /// </summary>
        /// <param name="gridView">gridView</param>
        private void UpdateRowCount(GridView gridView)
        {
            // Example: for the top grid with 4 rows, the caption reads "<ConsumedTime>: 4 <Rows>",
            // using the resource texts.
            string gridControlName = gridView == gridViewUserQuotas ? Resources.ConsumedTime : Resources.EffectiveTimeQuotas;
            barStaticItemRows.Caption = string.Format("{0}: {1} {2}", gridControlName, gridView.RowCount, Resources.Rows);

        }

        /// <summary>
        /// Saves the top grid's layout in the current user's registry, under the application name,
        /// the layouts key, the view title and the grid name, in that order.
        /// </summary>
        private void SaveViewLayout()
        {
            // Before the first completed view there is no title to file the layout under, so
            // nothing is saved.
            if (_ViewName != string.Empty)
            {
                gridViewUserQuotas.SaveLayoutToRegistry(string.Format(@"HKEY_CURRENT_USER\Software\ObtaTia\{1}\{3}\{0}\{2}", _ViewName, Global.ApplicationName, gridViewUserQuotas.Name, Global.GridViewLayoutsKey));
            }
        }

        private void LoadViewLayout()
        {
            // Any failure while restoring, such as a missing key or an unreadable layout, is
            // ignored and leaves the current layout in place.
            try
            {
                if (_ViewName != string.Empty)
                {
                    int colCount = gridViewUserQuotas.Columns.Count;
                    gridViewUserQuotas.RestoreLayoutFromRegistry(string.Format(@"HKEY_CURRENT_USER\Software\ObtaTia\{1}\{3}\{0}\{2}", _ViewName, Global.ApplicationName, gridViewUserQuotas.Name, Global.GridViewLayoutsKey));
                }
            }
            catch
            {

            }

        }
        /// <summary>
        /// Saves the layout when the form closes, so the last column arrangement is kept for the
        /// same view title.
        /// </summary>
        void TimeQuotasStatusForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveViewLayout();
        }
        #endregion
        #region Action Panel methods

        private void OnRefresh(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            StartQuery();
        }
        /// <summary>
        /// Print grid event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void OnPrintDataGridQuotas(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // Prints through PrintCustomHelper in landscape, using its report that covers
            // everything.
            PrintCustomHelper printHelper = new PrintCustomHelper(this);
            printHelper.Landscape = true;
            printHelper.PrintAllInCustomReport();
        }
        private void OnPrintDataGridEffective(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {

        }
        /// <summary>
        /// Copies the visible columns and their displayed text, row by row, from the grid's first
        /// view into a new "QueryResult" table, with captions kept as column captions.
        /// </summary>
        private void OnPrintDataGrid(DevExpress.XtraGrid.GridControl gridControl)
        {
            // Reads from ViewCollection[0], so this takes the main view and not a detail view.
            DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)gridControl.ViewCollection[0];
            DataSet dataSet = new DataSet();
            DataTable dataTable = new DataTable("QueryResult");
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridView.Columns)
            {
                if (column.Visible)
                {
                    dataTable.Columns.Add(column.FieldName);
                    dataTable.Columns[column.FieldName].Caption = column.Caption;
                }
            }
            for (int i = 0; i < gridView.RowCount; i++)
            {
                DataRow dataRow = dataTable.NewRow();
                foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridView.Columns)
                {
                    if (column.Visible)
                        dataRow[column.FieldName] = gridView.GetRowCellDisplayText(i, column.FieldName);
                }
                dataTable.Rows.Add(dataRow);
            }
            dataSet.Tables.Add(dataTable);
        }
        #region Print menu item methods
        /// <summary>
        /// Print menu pressed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void barButtonItemPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OnPrintDataGrid(gridControlUserQuotas);
        }
        private void barButtonItemUserQuotas_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OnPrintDataGrid(gridControlUserQuotas);
        }
        private void barButtonItemEffectiveQuotas_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OnPrintDataGrid(gridControlEffectiveUser);
        }

        #endregion
        /// <summary>
        /// The Display button only runs the query again.
        /// </summary>
        protected override void barButtonItemDisplay_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            this.StartQuery();
            return;
        }
        /// <summary>
        /// Signature shared by every export routine: each one writes the chosen grid to the given
        /// file path.
        /// </summary>
        delegate void Export(string fileName);
        private void ExportToCSv(string fileName)
        {
            // Uses the current culture's list separator, such as "," or ";", so the CSV opens
            // correctly in that locale's spreadsheet tools.
            TextExportOptions options = new TextExportOptions(CultureInfo.CurrentCulture.TextInfo.ListSeparator, Encoding.Default);
            _GriControlExport.ExportToText(fileName, options);
        }
        /// <summary>
        /// Maps a menu item name to an export routine, a default extension and a 1-based filter
        /// index for the save dialog.
        /// </summary>
        private int GetExportParams(string controlName, out Export exportRoutine, out string defaultExt)
        {
            exportRoutine = null;
            defaultExt = string.Empty;
            // Items whose name contains "EffectiveUser" export the lower grid; every other name,
            // including the plain toolbar Export button, exports the consumed-time grid.
            _GriControlExport = controlName.Contains("EffectiveUser") ? gridControlEffectiveUser : gridControlUserQuotas;
            switch (controlName)
            {
                // The toolbar Export button behaves like the consumed-time XLS entry.
                case "barButtonItemExport":
                case "barButtonItemUserQuotasExportXls":
                case "barButtonItemEffectiveUserExportXls":
                    exportRoutine = new Export(_GriControlExport.ExportToXls);
                    defaultExt = "xls";
                    return 2;
                case "barButtonItemUserQuotasExportCsv":
                case "barButtonItemEffectiveUserExportCsv":
                    // CSV goes through ExportToCSv so the culture separator applies; it reads
                    // _GriControlExport, which was set above.
                    exportRoutine = new Export(ExportToCSv);
                    defaultExt = "csv";
                    return 3;
                case "barButtonItemUserQuotasExportText":
                case "barButtonItemEffectiveUserExportText":
                    exportRoutine = new Export(_GriControlExport.ExportToText);
                    defaultExt = "txt";
                    return 4;
                case "barButtonItemUserQuotasExportRtf":
                case "barButtonItemEffectiveUserExportRtf":
                    exportRoutine = new Export(_GriControlExport.ExportToRtf);
                    defaultExt = "rtf";
                    return 5;
                case "barButtonItemUserQuotasExportPdf":
                case "barButtonItemEffectiveUserExportPdf":
                    exportRoutine = new Export(_GriControlExport.ExportToPdf);
                    defaultExt = "pdf";
                    return 6;
                case "barButtonItemUserQuotasExportHtml":
                case "barButtonItemEffectiveUserExportHtml":
                    exportRoutine = new Export(_GriControlExport.ExportToHtml);
                    defaultExt = "htm";
                    return 7;
                case "barButtonItemUserQuotasExportMht":
                case "barButtonItemEffectiveUserExportMht":
                    exportRoutine = new Export(_GriControlExport.ExportToMht);
                    defaultExt = "mht";
                    return 8;
            }
            // Names not listed, such as the Schedule button that shares this click handler, leave
            // exportRoutine null, so the click handler shows no dialog.
            return 1;
        }

        /// <summary>
        /// Copies the export progress position into the status-bar progress bar. DoEvents lets the
        /// bar repaint while the export is still running on the UI thread.
        /// </summary>
        private void Export_Progress(object sender, ChangeEventArgs e)
        {
            if (e.EventName == "ProgressPositionChanged")
            {
                int progress = (int)e.ValueOf("ProgressPosition");
                barEditItemProgress.EditValue = progress;
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Every export menu item lands here. The item's Name picks the format and the grid, and
        /// the save dialog is pre-filled with the view title as the file name.
        /// </summary>
        private void barButtonItemExport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Export exportRoutine;
            string defaultExt;
            int filterIndex = GetExportParams(e.Item.Name, out exportRoutine, out defaultExt);
            if (exportRoutine != null)
            {
                saveFileDialogExport.DefaultExt = defaultExt;
                saveFileDialogExport.FileName = _ViewName;
                saveFileDialogExport.FilterIndex = filterIndex;
                if (saveFileDialogExport.ShowDialog() == DialogResult.OK)
                {
                    exportRoutine(saveFileDialogExport.FileName);
                }
            }
        }
        #endregion


        /// <summary>
        /// Reset consumed all time for user
        /// </summary>
        /// <param name="name">name of the reset command</param>
        private void ResetConsumedTime(string name)
        {
            // Reset uses the decrease path with -1 minutes and the reset confirmation text, so
            // resets and decreases share one set of scope rules.
            DecreaseConsumedTime(name, -1, Resources.ConfirmReset);
        }
        /// <summary>
        /// Decrease Consumed Time in minutes
        /// </summary>
        /// <param name="minutes">consumed time in minuts</param>
        private void DecreaseConsumedTime(string name, int minutes)
        {
            // Used by the decrease dialog; the minute count comes from that dialog.
            DecreaseConsumedTime(name, minutes, Resources.ConfirmDecrease);
        }
        /// <summary>
        /// Decrease Consumed Time in minutes
        /// </summary>
        /// <param name="minutes">consumed time in minuts</param>
        /// <param name="text">text message</param>
        private void DecreaseConsumedTime(string name, int minutes, string text)
        {
            // Asks the user to confirm. The scope of the server call comes from the command name:
            // "0" through "3" come from the decrease dialog, "ActionMenu..." names from the action
            // panel and "toolStripMenuItem..." names from the context menu.
            if (XtraMessageBox.Show(text, Global.ApplicationName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                var dataRow = gridViewUserQuotas.GetFocusedDataRow();
                switch (name)
                {
                    // One cell: the focused row's session type and the focused column's period. If
                    // the session-name column has focus, GetPeriod returns Period.None.
                    case "0":
                    case "ActionMenuResetValue":
                    case ("toolStripMenuItemResetCell"):
                        if (dataRow == null)
                            break;
                        _UserLockserver.DecreaseConsumedTime(_UserFullName, (SessionType)Enum.Parse(typeof(SessionType), dataRow["colSessionsType"].ToString()),
                                GetPeriod(gridViewUserQuotas.FocusedColumn.ColumnHandle), minutes);
                        break;

                    // One row: the focused row's session type across all six periods, Day through
                    // Year, combined into one flag value.
                    case "1":
                    case "ActionMenuResetRow":
                    case ("toolStripMenuItemResetRow"):
                        if (dataRow == null)
                            break;
                        _UserLockserver.DecreaseConsumedTime(_UserFullName, (SessionType)Enum.Parse(typeof(SessionType), dataRow["colSessionsType"].ToString()),
                                TimeQuota.Period.Day | TimeQuota.Period.Week | TimeQuota.Period.Month | TimeQuota.Period.Quarter | TimeQuota.Period.Semester | TimeQuota.Period.Year, minutes);
                        break;
                    // One column: all four session types combined, for the focused column's
                    // period.
                    case "2":
                    case "ActionMenuResetColumn":
                    case ("toolStripMenuItemResetColumn"):
                        _UserLockserver.DecreaseConsumedTime(_UserFullName, SessionType.IIS | SessionType.Workstation | SessionType.RAS | SessionType.Terminal,
                                GetPeriod(gridViewUserQuotas.FocusedColumn.ColumnHandle), minutes);
                        break;
                    // Everything: all four session types and all six periods in a single call.
                    case "3":
                    case "ActionMenuResetAllValues":
                    case ("toolStripMenuItemResetAllValues"):
                        _UserLockserver.DecreaseConsumedTime(_UserFullName, SessionType.IIS | SessionType.Workstation | SessionType.RAS | SessionType.Terminal,
                                TimeQuota.Period.Day | TimeQuota.Period.Week | TimeQuota.Period.Month | TimeQuota.Period.Quarter | TimeQuota.Period.Semester | TimeQuota.Period.Year, minutes);
                        break;
                }
            }
            // The query runs again whether the user answered Yes or No, and also when the name
            // matches no case.
            StartQuery();
        }

        private void OnResetQuotas(object sender, EventArgs e)
        {
            // The action item's Name was set to its action key in AddActionForConsumedTimeUser, so
            // it matches a switch case.
            ResetConsumedTime(((DevExpress.XtraNavBar.NavBarItem)sender).Name);
        }
        private void toolStripMenuItemReset_Click(object sender, EventArgs e)
        {
            // The four reset menu items share this handler and are told apart by their designer
            // Name.
            ResetConsumedTime(((ToolStripMenuItem)sender).Name);
        }
        /// <summary>
        /// Turns a column handle of the consumed-time grid into a period. Handles 1 to 6 follow the
        /// colDay to colYear order of RefreshDataSetStatus; for example, handle 3 is the colMonth
        /// column and gives Period.Month. Any other handle, including 0 for the session-name
        /// column, gives Period.None.
        /// </summary>
        private TimeQuota.Period GetPeriod(int column)
        {
            switch (column)
            {
                case 1:
                    return TimeQuota.Period.Day;
                case 2:
                    return TimeQuota.Period.Week;
                case 3:
                    return TimeQuota.Period.Month;
                case 4:
                    return TimeQuota.Period.Quarter;
                case 5:
                    return TimeQuota.Period.Semester;
                case 6:
                    return TimeQuota.Period.Year;
                default:
                    return TimeQuota.Period.None;
            }
        }

        #region Event Handlers

        private void gridViewUserQuotas_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            // Focus can move to no column at all, in which case the menus are left as they are.
            if (e.FocusedColumn == null)
                return;
            // Cell, column and decrease commands need a period column, so they are hidden while
            // the session-name column (handle 0) has focus.
            bool visible = e.FocusedColumn.ColumnHandle != 0;
            toolStripMenuItemResetCell.Visible = visible;
            toolStripMenuItemResetColumn.Visible = visible;
            toolStripSeparator1.Visible = visible;
            toolStripMenuItemDecreaseConsumedTime.Visible = visible;

            // Example: with the Week column focused, the caption reads "<ResetColumn><DoubleDot>
            // Week".
            toolStripMenuItemResetColumn.Text = string.Format("{0}{1} {2}", Resources.ResetColumn, Resources.DoubleDot, e.FocusedColumn.GetTextCaption());

            AddActionForConsumedTimeUser();
        }

        private void gridViewUserQuotas_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Negative handles are not data rows, so GetDataRow would have nothing to read and the
            // caption is left unchanged.
            if (e.FocusedRowHandle > -1)
            {
                // Column 0 of the data row is the translated session name, which goes into the row
                // reset caption.
                toolStripMenuItemResetRow.Text = string.Format("{0}{1} {2}", Resources.ResetRow, Resources.DoubleDot, gridViewUserQuotas.GetDataRow(e.FocusedRowHandle)[0].ToString());
                AddActionForConsumedTimeUser();
            }

        }

        private void toolStripMenuItemDecrease_Click(object sender, EventArgs e)
        {
            // Opens the decrease dialog with the focused row's session name and the focused
            // column's caption.
            DecreaseConsumedTimeForm form = new DecreaseConsumedTimeForm(gridViewUserQuotas.GetFocusedDataRow()[0].ToString(), gridViewUserQuotas.FocusedColumn.Caption);
            if (form.ShowDialog() == DialogResult.OK)
                DecreaseConsumedTime(form.SelectedDecrease.ToString(), (int)EnumTranlater.TimeFormated(form.TimeDecrease).TotalMinutes);

        }
        private void gridControl_Enter(object sender, EventArgs e)
        {
            // The sender is a grid control; its first view is used so the status bar names the
            // grid that has just gained focus.
            UpdateRowCount((GridView)((DevExpress.XtraGrid.GridControl)sender).ViewCollection[0]);
        }

        private void gridViewUserQuotas_RowCountChanged(object sender, EventArgs e)
        {
            RowCountChanged(sender as GridView, headerControlConsumedTime);
        }
        /// <summary>
        /// Row count changed
        /// </summary>
        /// <param name="gridView">grid view</param>
        /// <param name="headerControl">header control to update</param>
        private void RowCountChanged(GridView gridView, ObtaTia.DocumentLibrary.Controls.HeaderControl headerControl)
        {
            // The unfiltered total is counted from the bound DataTable; with no data source it is
            // 0.
            int totalCount = gridView.GridControl.DataSource == null ? 0 : ((DataTable)gridView.GridControl.DataSource).Rows.Count;

            // Example: with no find text and 4 rows, the label reads "All | 4 total"; with a
            // filter that leaves 2 of 4 rows, it reads "<FilteredResults> | 2 of 4 total", using
            // the resource texts.
            if (string.IsNullOrEmpty(gridView.FindFilterText))
                headerControl.LabelTotalCount = string.Format("{0} | {1} {2}", Resources.All, gridView.RowCount, ObtaTia.DocumentLibrary.Properties.Resources.total);
            else
                headerControl.LabelTotalCount = string.Format("{0} | {1} {2} {3} {4}", ObtaTia.DocumentLibrary.Properties.Resources.FilteredResults, gridView.RowCount, ObtaTia.DocumentLibrary.Properties.Resources.of, totalCount, ObtaTia.DocumentLibrary.Properties.Resources.total);
        }
        #endregion


        #region Set grid control 27012015

        /// <summary>
        /// Builds "Result" (master) and "ResultDetail" (detail) with the same 13 columns, so the
        /// same AddRow overloads can fill either table and colAccountName can link them.
        /// </summary>
        private DataSet CreateDataTables()
        {
            DataSet dataSet = new DataSet();

            DataTable dataTableResult = null;
            DataTable dataTableResultDetail = null;

            #region Result - master, result - detail

            dataTableResult = new DataTable("Result");
            dataTableResult.Columns.AddRange(new DataColumn[] {
                new DataColumn("OrderSection"),
                new DataColumn("OrderDisplayProperty"),
                new DataColumn("Section"),
                new DataColumn("colAccountName"),
                new DataColumn("Param1"),
                new DataColumn("Param2"),
                new DataColumn("Param3"),
                new DataColumn("Param4"),
                new DataColumn("Param5"),
                new DataColumn("Param6"),
                new DataColumn("Param7"),
                new DataColumn("Param8"),
                new DataColumn("Value")});

            dataTableResultDetail = new DataTable("ResultDetail");
            dataTableResultDetail.Columns.AddRange(new System.Data.DataColumn[] {
                new DataColumn("OrderSection"),
                new DataColumn("OrderDisplayProperty"),
                new DataColumn("Section"),
                new DataColumn("colAccountName"),
                new DataColumn("Param1"),
                new DataColumn("Param2"),
                new DataColumn("Param3"),
                new DataColumn("Param4"),
                new DataColumn("Param5"),
                new DataColumn("Param6"),
                new DataColumn("Param7"),
                new DataColumn("Param8"),
                new DataColumn("Value")});

            dataSet.Tables.AddRange(new DataTable[] { dataTableResult, dataTableResultDetail });
            #endregion

            return dataSet;
        }


        # region Get Methods

        /// <summary>
        /// Fills the effective-quota tables from the server's TimeQuotasEffective, where each key
        /// is a source account or group and each value is that source's quota list. Sources with
        /// empty lists are skipped and do not advance rowNumber.
        /// </summary>
        private void GetDataTimeQuotas(DataSet dataSet, int orderSection)
        {
            DataTable dataTableResult = dataSet.Tables["Result"];
            DataTable dataTableResultDetail = dataSet.Tables["ResultDetail"];

            // Time quotas restriction
            string spacer = "Quotas";
            TimeQuotaStatus timeQuotaStatus = _UserLockserver.GetUserQuotaStatus(_UserFullName);
            string titleSection = Resources.TimeQuotasRestrictionTitle;
            // With more than one source, each source becomes a master row and its quotas become
            // detail rows. With one source, the quotas go straight into "Result".
            bool fromMultipleUserAccountsAndGruops = timeQuotaStatus.TimeQuotasEffective.Count > 1;
            int rowNumber = 0;
            int orderEmptyParam = 0;
            foreach (var timeQuotaPairs in timeQuotaStatus.TimeQuotasEffective)
            {
                if (timeQuotaPairs.Value.Count > 0)
                {
                    // The master row's value is "ViewSettings", which
                    // gridViewMain_CustomRowCellEdit turns into the expand or collapse hyperlink.
                    // Its colAccountName matches its detail rows, so the relation joins them.
                    if (fromMultipleUserAccountsAndGruops)
                        AddRow(dataTableResult, orderSection, rowNumber, titleSection, spacer + timeQuotaPairs.Key,
                            string.Format("{0} {1}", Resources.RestrictionsFrom, timeQuotaPairs.Key), "ViewSettings");

                    // Fill detail
                    var dataTable = fromMultipleUserAccountsAndGruops ? dataTableResultDetail : dataTableResult;
                    string accountName = titleSection;
                    // With a single source, both the header and the section title say where the
                    // quotas come from whenever the source key differs from the user's own name,
                    // compared without regard to case.
                    if (!fromMultipleUserAccountsAndGruops)
                    {
                        headerControlEffectiveTimeQuotas.LabelServerName = string.Format("{0} {1}", _DisplayAccountName,
                            _UserFullName.Equals(timeQuotaPairs.Key, StringComparison.InvariantCultureIgnoreCase) ? "" : string.Format(" ({0} {1})", Resources.RestrictionsFrom, timeQuotaPairs.Key));
                        accountName += _UserFullName.Equals(timeQuotaPairs.Key, StringComparison.InvariantCultureIgnoreCase) ? "" : string.Format(" ({0} {1})", Resources.From.ToLower(), timeQuotaPairs.Key);
                    }
                    foreach (var timeQuota in timeQuotaPairs.Value)
                    {
                        // Each quota fills Param1 to Param3 with the session types, periodicity
                        // and length, and Value with the time left. With a single source, a
                        // counter is appended to colAccountName ("Quotas<key>0", "Quotas<key>1",
                        // ...) so each row's key is unique.
                        AddRow(dataTable, orderSection, rowNumber, accountName,
                            spacer + timeQuotaPairs.Key + (fromMultipleUserAccountsAndGruops ? "" : (orderEmptyParam++).ToString()),
                            EnumTranlater.Translate(timeQuota.SessionTypes), EnumTranlater.Translate(timeQuota.Periodicity), EnumTranlater.TimeFormated(timeQuota.TimeLength), EnumTranlater.TimeFormated(timeQuota.TimeLeft));
                    }
                    rowNumber++;
                }
            }
        }

        /// <summary>
        /// Short overloads pad the unused Param columns with empty strings; CellMerge later merges
        /// those blank cells.
        /// </summary>
        void AddRow(DataTable dataTable, int orderSection, int orderDisplayProperty, string titleSection, string accountName, string param1, string value)
        {
            AddRow(dataTable, orderSection, orderDisplayProperty, titleSection, accountName, param1, "", value);
        }
        void AddRow(DataTable dataTable, int orderSection, int orderDisplayProperty, string titleSection, string accountName, string param1, string param2, string value)
        {
            AddRow(dataTable, orderSection, orderDisplayProperty, titleSection, accountName, param1, param2, "", "", "", "", "", "", value);
        }
        void AddRow(DataTable dataTable, int orderSection, int orderDisplayProperty, string titleSection, string accountName, string param1, string param2, string param3, string value)
        {
            AddRow(dataTable, orderSection, orderDisplayProperty, titleSection, accountName, param1, param2, param3, "", "", "", "", "", value);
        }
        void AddRow(DataTable dataTable, int orderSection, int orderDisplayProperty, string titleSection, string accountName, string param1, string param2, string param3, string param4, string param5, string param6, string param7, string param8, string value)
        {
            // The values are given in the same order as the columns in CreateDataTables: order
            // fields, section title, account key, Param1 to Param8, then Value.
            dataTable.Rows.Add(new object[] { orderSection, orderDisplayProperty, titleSection, accountName, 
                param1, param2, param3, param4, param5, param6, param7, param8, value, });
        }

        #endregion

        /// <summary>
        /// Binds the "Result" table to the lower grid. When a relation exists, it also builds a
        /// detail level named "Effective" to match the relation. It finishes by merging blank cells
        /// and updating the header count.
        /// </summary>
        private void FillGridView(DataSet dataSet)
        {
            gridControlEffectiveUser.DataSource = null;
            // With no master rows, the grid is left unbound and none of the setup below runs.
            if (dataSet.Tables.Count == 0 || dataSet.Tables[0].Rows.Count == 0) return;

            // Columns are created from the table before binding, so the Value and Param columns
            // looked up below by name already exist.
            gridViewEffectiveUser.PopulateColumns(dataSet.Tables[0]);
            gridControlEffectiveUser.DataSource = dataSet.Tables[0];

            // Detached first, so each fill leaves the handler attached once.
            gridViewEffectiveUser.CustomDrawCell -= new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(gridViewMain_CustomDrawCell);
            gridViewEffectiveUser.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(gridViewMain_CustomDrawCell);

            // Bold ('Actual value')
            Font tmpFont = new Font(gridViewEffectiveUser.Columns["Value"].AppearanceCell.Font, FontStyle.Bold);
            gridViewEffectiveUser.Columns["Value"].AppearanceCell.Font = tmpFont;

            gridViewEffectiveUser.OptionsFind.AlwaysVisible = false;
            gridViewEffectiveUser.OptionsBehavior.Editable = false;
            gridViewEffectiveUser.OptionsFind.AllowFindPanel = false;
            gridViewEffectiveUser.OptionsView.ShowColumnHeaders = false;
            gridViewEffectiveUser.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            gridViewEffectiveUser.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridViewEffectiveUser.OptionsSelection.EnableAppearanceFocusedRow = false;
            gridViewEffectiveUser.OptionsSelection.EnableAppearanceHideSelection = false;

            // Effective settings Detail
            if (dataSet.Tables.Count == 2 && dataSet.Relations.Count > 0)
            {
                // A new detail view is made for every fill, so the CustomDrawCell handler added
                // below is attached once to each new view.
                gridViewDetail = new CustomGridView();

                gridViewDetail.GridControl = gridControlEffectiveUser;
                gridViewDetail.OptionsFind.AlwaysVisible = false;
                gridViewDetail.OptionsFind.AllowFindPanel = false;
                gridViewDetail.OptionsBehavior.Editable = false;
                gridViewDetail.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
                gridViewDetail.OptionsCustomization.AllowColumnMoving = false;
                gridViewDetail.OptionsCustomization.AllowFilter = false;
                gridViewDetail.OptionsCustomization.AllowGroup = false;
                gridViewDetail.OptionsCustomization.AllowSort = false;
                gridViewDetail.OptionsView.ShowColumnHeaders = false;
                
                gridViewEffectiveUser.OptionsDetail.ShowDetailTabs = false;
                gridViewEffectiveUser.OptionsView.ShowDetailButtons = true;

                gridViewEffectiveUser.LevelIndent = 10;
                gridViewEffectiveUser.DetailVerticalIndent = 10;
                // The level node's name must equal the relation name, "Effective", for the detail
                // view to be used. Any node left from a previous fill is removed first.
                var existingLevel = gridViewEffectiveUser.GridControl.LevelTree.Nodes["Effective"];
                if (existingLevel != null)
                    gridViewEffectiveUser.GridControl.LevelTree.Nodes.Remove(existingLevel);
                gridViewEffectiveUser.GridControl.LevelTree.Nodes.Add("Effective", gridViewDetail);
                gridViewEffectiveUser.OptionsFind.AlwaysVisible = false;

                // Detail columns come from the detail table; the same four bookkeeping columns as
                // in the master are hidden.
                gridViewDetail.PopulateColumns(dataSet.Tables["ResultDetail"]);
                gridViewDetail.Columns["OrderSection"].Visible = false;
                gridViewDetail.Columns["OrderDisplayProperty"].Visible = false;
                gridViewDetail.Columns["Section"].Visible = false;
                gridViewDetail.Columns["colAccountName"].Visible = false;

                gridViewDetail.OptionsView.ColumnAutoWidth = true;
                
                // Bold ('Actual value')
                gridViewDetail.Columns["Value"].AppearanceCell.Font = new Font(gridViewDetail.Columns["Value"].AppearanceCell.Font, FontStyle.Bold);

                gridViewEffectiveUser.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(253, 253, 253);

                gridViewDetail.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(gridViewDetail_CustomDrawCell);
                // Each handler is removed before it is added, so repeated fills keep exactly one
                // subscription.
                gridViewEffectiveUser.MasterRowExpanded -= new CustomMasterRowEventHandler(gridViewMain_MasterRowExpanded);
                gridViewEffectiveUser.MasterRowExpanded += new CustomMasterRowEventHandler(gridViewMain_MasterRowExpanded);
                gridViewEffectiveUser.Click -= new EventHandler(gridViewMain_Click);
                gridViewEffectiveUser.Click += new EventHandler(gridViewMain_Click);
                gridViewEffectiveUser.CustomRowCellEdit -= new CustomRowCellEditEventHandler(gridViewMain_CustomRowCellEdit);
                gridViewEffectiveUser.CustomRowCellEdit += new CustomRowCellEditEventHandler(gridViewMain_CustomRowCellEdit);

                // Param2 (periodicity) in the detail is 75 pixels wide, and Param3 to Param8 are
                // 30; Param1 keeps its automatic width.
                for (int i = 2; i <= 8; i++)
                {
                    gridViewDetail.Columns["Param" + i].OptionsColumn.FixedWidth = true;
                    gridViewDetail.Columns["Param" + i].Width = i == 2 ? 75 : 30;
                }
            }

            gridViewEffectiveUser.Columns["OrderSection"].Visible = false;
            gridViewEffectiveUser.Columns["OrderDisplayProperty"].Visible = false;
            gridViewEffectiveUser.Columns["Section"].Visible = false;
            gridViewEffectiveUser.Columns["colAccountName"].Visible = false;

            // Master widths: Param1 and Param2 are 100 pixels and Param3 to Param8 are 30, all
            // fixed, so merged cells line up.
            for (int i = 1; i <= 8; i++)
            {
                gridViewEffectiveUser.Columns["Param" + i].OptionsColumn.FixedWidth = true;
                gridViewEffectiveUser.Columns["Param" + i].Width = i == 2 || i == 1 ? 100 : 30;
            }

            // Uses the handler made in DisplayTimeQuotasEffective, so FillGridView depends on that
            // method having run first.
            CellMerge(customGridViewMainHandler);
            RowCountChanged(gridViewEffectiveUser, headerControlEffectiveTimeQuotas);
        }

        /// <summary>
        /// Merges the blank cells of each detail as it opens. The shared detail handler is pointed
        /// at the detail view that was just expanded.
        /// </summary>
        void gridViewMain_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {
            CustomGridView gridView = (CustomGridView)(sender as CustomGridView).GetDetailView(e.RowHandle, e.RelationIndex);
            customGridViewDetailHandler.GridView = gridView;
            CellMerge(customGridViewDetailHandler);
        }

        /// <summary>
        /// Clicking a hyperlink cell on a master row expands or collapses that row and updates the
        /// link caption.
        /// </summary>
        void gridViewMain_Click(object sender, EventArgs e)
        {
            MouseEventArgs args = e as MouseEventArgs;
            CustomGridView gridView = sender as CustomGridView;
            GridHitInfo info = gridView.CalcHitInfo(args.X, args.Y);
            GridViewInfo viewInfo = (GridViewInfo)gridView.GetViewInfo();
            GridCellInfo cell = viewInfo.GetGridCellInfo(info.RowHandle, info.Column);
            // Only clicks inside a row cell whose editor is a hyperlink editor toggle the row;
            // other clicks are left alone.
            if ((info.InRowCell == true) && cell.ViewInfo != null && ((object)(cell).ViewInfo).GetType() == typeof(DevExpress.XtraEditors.ViewInfo.HyperLinkEditViewInfo))
            {
                gridView.SetMasterRowExpanded(info.RowHandle, !gridView.GetMasterRowExpanded(info.RowHandle));
                DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit re = (DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit)(cell.Editor);
                re.Caption = gridView.GetMasterRowExpanded(info.RowHandle) == false ? Resources.HideSettings : Resources.ViewSettings;
            }

        }

        /// <summary>
        /// Gives master cells whose value is "ViewSettings" the hyperlink editor, with a caption
        /// that depends on whether the row is expanded.
        /// </summary>
        private void gridViewMain_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.CellValue != null && e.CellValue.ToString() == "ViewSettings")
            {
                CustomGridView gridView = sender as CustomGridView;
                bExpand = gridView.GetMasterRowExpanded(e.RowHandle);
                repositoryItemHyperLinkEdit1.Caption = bExpand == true ? Resources.HideSettings : Resources.ViewSettings;
                e.RepositoryItem = repositoryItemHyperLinkEdit1;
            }
        }

        /// <summary>
        /// Lets the main handler draw first, then removes the expand button from rows that have no
        /// detail rows, then applies fixed text and background colors.
        /// </summary>
        void gridViewMain_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            customGridViewMainHandler.customGridView_CustomDrawCell(sender, e);
            // Kill cell button for rows with empty detail view
            CustomGridView customGridView = sender as CustomGridView;
            // The button is drawn in the first visible column, so only that column is checked.
            if (e.Column.VisibleIndex == 0 && customGridView.OptionsDetail.SmartDetailExpandButtonMode != DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.AlwaysEnabled)
            {
                bool isEmpty;
                // In CheckAllDetails mode a row counts as empty only when every relation is empty;
                // in the other modes only the default relation is checked.
                if (customGridView.OptionsDetail.SmartDetailExpandButtonMode == DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails)
                {
                    // Check all details
                    isEmpty = true;
                    for (int i = 0; i < customGridView.GetRelationCount(e.RowHandle); i++)
                    {
                        if (!customGridView.IsMasterRowEmptyEx(e.RowHandle, i))
                        {
                            isEmpty = false;
                            break;
                        }
                    }
                }
                else
                {
                    isEmpty = customGridView.IsMasterRowEmpty(e.RowHandle);
                }
                if (isEmpty)
                {
                    ((GridCellInfo)e.Cell).CellButtonRect = Rectangle.Empty;
                }
            }

            e.Appearance.ForeColor = System.Drawing.Color.FromArgb(55, 58, 61);
            e.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        }

        /// <summary>
        /// Detail cells are drawn through the shared detail handler, which points at the detail
        /// view most recently expanded.
        /// </summary>
        void gridViewDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            customGridViewDetailHandler.customGridView_CustomDrawCell(sender, e);
        }

        /// <summary>
        /// For each data row, finds the first blank ParamN and merges from the column before it
        /// through Param8 into one cell showing that column's value. For example, if Param1 and
        /// Param2 have values and Param3 is blank, columnFrom is 2, and Param2 through Param8 are
        /// merged under Param2's text.
        /// </summary>
        private void CellMerge(CustomGridViewHandler customGridViewHandler)
        {

            CustomGridView gridView = customGridViewHandler.GridView;

            for (int i = 0; i < gridView.RowCount; i++)
            {
                string mergeValue = "";
                int columnFrom = -1;
                // Group rows have negative handles and are skipped, so only data rows are merged.
                int rowHandle = gridView.GetRowHandle(i);
                if (rowHandle >= 0)
                {
                    // Only Param1 to Param7 are scanned; the first blank one ends the scan.
                    for (int j = 1; j < 8; j++)
                    {
                        mergeValue = (gridView.GetRowCellValue(rowHandle, "Param" + j)).ToString();
                        if (string.IsNullOrWhiteSpace(mergeValue))
                        {
                            columnFrom = j - 1;
                            break;
                        }
                    }

                    if (columnFrom != -1)
                    {
                        List<GridColumn> mergeColumns = new List<GridColumn>();
                        for (int j = columnFrom; j <= 8; j++)
                        {
                            mergeColumns.Add(gridView.Columns["Param" + j]);
                        }
                        // The data-source row index is passed, not the visible row handle, so the
                        // merge stays tied to the data row when the rows are displayed in a
                        // different order.
                        customGridViewHandler.MergeCells((gridView.GetRowCellValue(rowHandle, "Param" + columnFrom)).ToString(), gridView.GetDataSourceRowIndex(rowHandle), mergeColumns.ToArray());
                    }
                }
            }
        }
        #endregion
    }
}
