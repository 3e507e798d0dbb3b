/*
 * Builds a non-editable, grouped grid of the restrictions in force for one protected account, and
 * nests per-source details under expandable master rows when several sources feed one category.
 * The constructor fills two untyped tables, Result and ResultDetail, by calling one GetData method
 * per section in a fixed order. That call order becomes OrderSection, and the tables are linked by
 * colAccountName only if detail rows exist. On Load the form either shows a no-restrictions label
 * or binds Result to gridViewMain, where FillGridView sets grouping and sorting and, when the
 * relation exists, a detail level of the same name. Custom drawing merges trailing blank Param
 * cells through CustomGridViewHandler and paints Boolean Param2 to Param8 values as day tiles,
 * while a hyperlink editor on ViewSettings cells expands and collapses master rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.Controls;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount;
using ObtaTia.UserLockLibrary.ConfigurationSections.Server;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.DocumentForms
{
    /// <summary>
    /// Document form that turns a ProtectedAccountEffective into grid rows. Every section writes
    /// through AddRow, so the column order in CreateDataTables and the object array in the
    /// 14-argument AddRow must stay aligned.
    /// </summary>
    public class EffectiveRestrictionForm : DocumentForm
    {
        #region Variable qui permettent de personnaliser la vue

        /// <summary>
        /// Wraps gridViewMain and is used by CellMerge and gridViewMain_CustomDrawCell. It is
        /// created in the constructor after InitializeComponent, because gridViewMain exists only
        /// from that point.
        /// </summary>
        private CustomGridViewHandler customGridViewMainHandler;
        /// <summary>
        /// Starts without a view. gridViewMain_MasterRowExpanded is the only place that assigns its
        /// GridView, pointing it at each newly expanded detail view, so it refers to the most
        /// recently expanded one.
        /// </summary>
        private CustomGridViewHandler customGridViewDetailHandler = new CustomGridViewHandler();
        /// <summary>
        /// Built completely in the constructor and only read in Load, which decides between the
        /// empty label and the grid.
        /// </summary>
        private DataSet _DataSet;
        private ProtectedAccountEffective _ProtectedAccountEffective;
        /// <summary>
        /// Pattern view for the Effective detail level. It is created in FillGridView only when the
        /// data set carries a relation; otherwise it stays null.
        /// </summary>
        private CustomGridView gridViewDetail;
        /// <summary>
        /// Holds the expanded state of the last row whose ViewSettings cell received the hyperlink
        /// editor in gridViewMain_CustomRowCellEdit.
        /// </summary>
        private bool bExpand;
        /// <summary>
        /// Control type whose resources the one-argument GetResString reads. Each GetData method
        /// that looks up labels sets it first. Methods that do not set it leave the previous
        /// section's type in place, so the call order in the constructor matters.
        /// </summary>
        private Type _WinFormControlType;

        #endregion

        #region Constructors

        /// <summary>
        /// Does all data work up front, so Load only has to choose a layout and bind the table.
        /// </summary>
        public EffectiveRestrictionForm(ProtectedAccountEffective protectedAccountEffective)
        {
            // Must run before anything else, since the label, gridViewMain and the table layout
            // are created here.
            InitializeComponent();
            labelNoRestrictionsEffectives.Text = Resources.NoRestrictionsEffectives;
            _ProtectedAccountEffective = protectedAccountEffective;
            customGridViewMainHandler = new CustomGridViewHandler(gridViewMain);
            // Post-incremented on each call, so the sections receive OrderSection 0 (blocked user)
            // through 8 (groups). The grid sorts groups by this value, so reordering these calls
            // reorders the sections on screen.
            var orderSection = 0;

            var dataSet = CreateDataTables();
            GetDataBlockedUser(dataSet, orderSection++);
            GetDataConcurrentSessionAllowed(dataSet, orderSection++);
            GetDataWorkstationRestrictions(dataSet, orderSection++);
            GetDataHoursRestrictions(dataSet, orderSection++);
            GetDataHoursRestrictionsSession(dataSet, orderSection++);
            GetDataTimeQuotas(dataSet, orderSection++);
            GetDataGeneralSettings(dataSet, orderSection++);
            GetDataNotifications(dataSet, orderSection++);
            GetDataGroup(dataSet, orderSection++);
            // A relation is created only when at least one section used the two-level layout. With
            // an empty ResultDetail there is no relation, and FillGridView builds a flat grid.
            if (dataSet.Tables["ResultDetail"].Rows.Count > 0)
            {
                var parentCol = dataSet.Tables["Result"].Columns["colAccountName"];
                var childColumn = dataSet.Tables["ResultDetail"].Columns["colAccountName"];
                // Adding the relation also creates constraints. colAccountName must be unique
                // across Result, and every ResultDetail key must match a Result row. That is why
                // flat rows get a numeric suffix and header rows share their key with their detail
                // rows. The name Effective must match the LevelTree node added in FillGridView.
                dataSet.Relations.Add("Effective", parentCol, childColumn);
            }

            _DataSet = dataSet;
        }

        #endregion

        #region Event that make the page look good

        /// <summary>
        /// Event when the user load the effective restrictions
        /// </summary>
        private void EffectiveRestrictionForm_Load(object sender, EventArgs e)
        {
            // Any exception raised while loading is reported through Global.DisplayError instead
            // of leaving the Load handler.
            try
            {
                // Checking Result alone is enough, because every two-level section also writes a
                // header row into Result.
                if (_DataSet.Tables["Result"].Rows.Count > 0)
                {
                    // The caption comes from the server general section's resources, not from
                    // _WinFormControlType.
                    labelPolicySettings.Text = GetResString("groupControlPolicySettings.Text", typeof (ServerPropertiesGeneralSection));
                    // Refreshes the server properties before MostRestrictive is read, so the
                    // policy label reflects the current server setting.
                    _ProtectedAccountEffective.UserLockServer.Properties.GetInfo();
                    labelPolicy.Text = _ProtectedAccountEffective.UserLockServer.Properties.MostRestrictive ? 
                        GetResString("radioGroupPolicy.Properties.Items1", typeof(ServerPropertiesGeneralSection)) : 
                        GetResString("radioGroupPolicy.Properties.Items3", typeof(ServerPropertiesGeneralSection));
                    // Row 0 holds the no-restrictions label. Setting it to zero percent collapses
                    // it, while rows 1 (policy labels) and 2 (grid) keep their designer styles.
                    tableLayoutPanelMain.RowStyles[0].SizeType = SizeType.Percent;
                    tableLayoutPanelMain.RowStyles[0].Height = 0;
                    labelNoRestrictionsEffectives.Visible = false;
                    FillGridView(_DataSet);
                }
                else
                {
                    // In the empty case the label row takes the full height, and both the policy
                    // row and the grid row are shrunk to zero.
                    tableLayoutPanelMain.RowStyles[0].SizeType = SizeType.Percent;
                    tableLayoutPanelMain.RowStyles[0].Height = 100;
                    tableLayoutPanelMain.RowStyles[1].SizeType = SizeType.Percent;
                    tableLayoutPanelMain.RowStyles[1].Height = 0;
                    tableLayoutPanelMain.RowStyles[2].SizeType = SizeType.Percent;
                    tableLayoutPanelMain.RowStyles[2].Height = 0;
                }
            }
            catch (Exception ex)
            {
                Global.DisplayError(ex.Message);
            }
        }
        #endregion

        #region Method and event overridden to have a work and better design

        /// <summary>
        /// Clear Background Accept and cancel clear all actionpanel
        /// </summary>
        public override void PrepareActionItems()
        {
            // Nothing is added back after clearing, so this form shows no action items.
            ActionPanelHelper.Clear();
        }

        /// <summary>
        /// Event called for the print in the effective restriction look
        /// </summary>
        private void OnPrintDataGrid(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // Prints the whole form through PrintCustomHelper in landscape orientation.
            PrintCustomHelper printCustomHelper = new PrintCustomHelper(this) { Landscape = true };
            printCustomHelper.PrintAllInCustomReport();
        }

        #endregion

        #region Methods that make the page look good

        /// <summary>
        /// Crreate table in the Dataset to store the important value of restrictions and
        /// allow us to make a link between different table with the relation concept
        /// </summary>
        private DataSet CreateDataTables()
        {
            // Both tables get the same thirteen columns, so any AddRow overload can target either
            // one.
            DataSet dataSet = new DataSet();

            DataTable dataTableResult = null;
            DataTable dataTableResultDetail = null;

            // The columns are created without a data type, which makes them string columns;
            // integer order values passed by AddRow are stored as text.
            dataTableResult = new DataTable("Result");
            dataTableResult.Columns.AddRange(new DataColumn[] 
            {
                new DataColumn("OrderSection"),
                new DataColumn("OrderDisplayProperty"),
                new DataColumn("Section"),
                new DataColumn("colAccountName"),
                new DataColumn("Param1"),new DataColumn("Param2"),new DataColumn("Param3"),
                new DataColumn("Param4"),new DataColumn("Param5"),new DataColumn("Param6"),
                new DataColumn("Param7"),new DataColumn("Param8"),
                new DataColumn("Value")
            });

            // ResultDetail mirrors Result column for column; colAccountName is the column the
            // relation joins on.
            dataTableResultDetail = new DataTable("ResultDetail");
            dataTableResultDetail.Columns.AddRange(new DataColumn[] 
            {
                new DataColumn("OrderSection"),
                new DataColumn("OrderDisplayProperty"),
                new DataColumn("Section"),
                new DataColumn("colAccountName"),
                new DataColumn("Param1"),new DataColumn("Param2"),new DataColumn("Param3"),
                new DataColumn("Param4"),new DataColumn("Param5"),new DataColumn("Param6"),
                new DataColumn("Param7"),new DataColumn("Param8"),
                new DataColumn("Value")
            });

            // Result is added first, so Tables[0] is Result, which FillGridView relies on when
            // binding.
            dataSet.Tables.AddRange(new DataTable[]
                {
                    dataTableResult,
                    dataTableResultDetail
                });

            return dataSet;
        }

        /// <summary>
        /// This function is for filling the gridview
        /// </summary>
        /// <param name="dataSet"></param>
        private void FillGridView(DataSet dataSet)
        {
            // Guards direct calls; Load already checks that Result has rows.
            if (dataSet.Tables.Count == 0 || dataSet.Tables[0].Rows.Count == 0)
                return;

            // Creates one grid column per table column, named after the field, so the later
            // lookups such as Columns["Value"] and Columns["Param2"] resolve.
            gridViewMain.PopulateColumns(dataSet.Tables[0]);

            gridControlMain.DataSource = dataSet.Tables[0];
            // Subscribed here rather than in the designer, so custom drawing only runs once data
            // is bound.
            gridViewMain.CustomDrawCell += gridViewMain_CustomDrawCell;

            //To make the column value read bold
            Font font = new Font(gridViewMain.Columns["Value"].AppearanceCell.Font, FontStyle.Bold);
            gridViewMain.Columns["Value"].AppearanceCell.Font = font;

            gridViewMain.OptionsFind.AlwaysVisible = false;
            gridViewMain.OptionsBehavior.Editable = false;
            gridViewMain.OptionsFind.AllowFindPanel = false;
            gridViewMain.OptionsView.ShowColumnHeaders = false;

            // allow to show the expand button as smartly as possible
            gridViewMain.OptionsDetail.SmartDetailExpandButtonMode = DetailExpandButtonMode.CheckAllDetails;

            #region Make the groupping session reading
            // One grouping level on Section. Groups are sorted by OrderSection instead of their
            // text, so section order follows the constructor's call order.
            gridViewMain.GroupCount = 1;
            gridViewMain.Columns["Section"].GroupIndex = 0;
            gridViewMain.Columns["Section"].FieldNameSortGroup = "OrderSection";
            // The {0} column caption is left out of the format, so a group row shows only the
            // Section value and the summary text.
            gridViewMain.GroupFormat = "[#image]{1} {2}"; //Image value are not visible while I put [#image]{1} but I keep it.
            #endregion

            // Within a group, rows are ordered by OrderDisplayProperty, the index each GetData
            // method passes to AddRow.
            gridViewMain.SortInfo.Add(new GridColumnSortInfo(gridViewMain.Columns["OrderSection"], ColumnSortOrder.Ascending));
            gridViewMain.SortInfo.Add(new GridColumnSortInfo(gridViewMain.Columns["OrderDisplayProperty"], ColumnSortOrder.Ascending));
            // Groups start expanded, so their data rows are among the visible rows that CellMerge
            // walks.
            gridViewMain.OptionsBehavior.AutoExpandAllGroups = true;
  
            #region If there is detail (Meaning that there is another groupping)
                        
            // The detail level is set up only when the constructor created the Effective relation,
            // that is, when ResultDetail has rows.
            if (dataSet.Tables.Count==2 && dataSet.Relations.Count > 0)
            {
                gridViewDetail = new CustomGridView();
                // The pattern view is attached to the same grid control that hosts gridViewMain.
                gridViewDetail.GridControl = gridControlMain;

                gridViewDetail.OptionsFind.AlwaysVisible = false;
                gridViewDetail.OptionsFind.AllowFindPanel = false;
                gridViewDetail.OptionsBehavior.Editable = false;
                gridViewDetail.OptionsBehavior.EditorShowMode = EditorShowMode.Click;
                gridViewDetail.OptionsCustomization.AllowColumnMoving = false;
                gridViewDetail.OptionsCustomization.AllowFilter = false;
                gridViewDetail.OptionsCustomization.AllowGroup = false;
                gridViewDetail.OptionsCustomization.AllowSort = false;
                gridViewDetail.OptionsView.ShowColumnHeaders = false;

                // Detail tabs are hidden because there is a single relation; expand buttons stay
                // on and are pruned per row in gridViewMain_CustomDrawCell.
                gridViewMain.OptionsDetail.ShowDetailTabs = false;
                gridViewMain.OptionsView.ShowDetailButtons = true;
                gridViewMain.LevelIndent = 10;
                gridViewMain.DetailVerticalIndent = 10;
                // The node name must equal the relation name from the constructor; otherwise the
                // pattern view would not be used for that relation's detail rows.
                gridControlMain.LevelTree.Nodes.Add("Effective", gridViewDetail);
                gridViewMain.OptionsFind.AlwaysVisible = false;

                // ResultDetail has the same column names as Result, so the same hiding and sizing
                // rules apply below.
                gridViewDetail.PopulateColumns(dataSet.Tables["ResultDetail"]);

                gridViewDetail.Columns["OrderSection"].Visible = false;
                gridViewDetail.Columns["OrderDisplayProperty"].Visible = false;
                gridViewDetail.Columns["Section"].Visible = false;
                gridViewDetail.Columns["colAccountName"].Visible = false;

                gridViewDetail.OptionsView.ColumnAutoWidth = true;

                gridViewDetail.Columns["Value"].AppearanceCell.Font = new Font(gridViewDetail.Columns["Value"].AppearanceCell.Font, FontStyle.Bold);

                gridViewMain.Appearance.Empty.BackColor = Color.FromArgb(253, 253, 253);
                // These handlers are attached only in the two-level case, so the hyperlink editor
                // and the expand toggling never exist in a flat grid.
                gridViewDetail.CustomDrawCell += gridViewDetail_CustomDrawCell;
                gridViewMain.MasterRowExpanded += gridViewMain_MasterRowExpanded;
                gridViewMain.Click += gridViewMain_Click;
                gridViewMain.CustomRowCellEdit += gridViewMain_CustomRowCellEdit;

                // Param2 to Param8 are fixed at 30 pixels so the seven day tiles stay narrow,
                // leaving Param1 and Value the auto-sized width.
                for (int jj = 2; jj <= 8; jj++)
                {
                    gridViewDetail.Columns["Param" + jj].OptionsColumn.FixedWidth = true;
                    gridViewDetail.Columns["Param" + jj].Width = 30;
                }
            }

            #endregion

            #region Param and Order Invisble and other parameter about the style

            // The hidden columns still drive sorting, grouping and the relation; only their
            // display is turned off.
            gridViewMain.Columns["OrderSection"].Visible = false;
            gridViewMain.Columns["OrderDisplayProperty"].Visible = false;
            gridViewMain.Columns["Section"].Visible = false;
            gridViewMain.Columns["colAccountName"].Visible = false;

            // Same fixed day-tile width as the detail view, so rows of both levels line up.
            for (int jj = 2; jj <= 8; jj++)
            {
                gridViewMain.Columns["Param" + jj].OptionsColumn.FixedWidth = true;
                gridViewMain.Columns["Param" + jj].Width = 30;
            }
            #endregion
            // Runs last, after grouping and sorting are configured, because it walks the visible
            // rows by row handle.
            CellMerge(customGridViewMainHandler);
        }

        #endregion

        #region Methods that make the page look good - gridViewMain

        /// <summary>
        /// Detail views only exist once their master row is expanded, so their cells have to be
        /// merged here rather than in FillGridView.
        /// </summary>
        private void gridViewMain_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {
            // GetDetailView returns the per-row view created for this row and relation index, not
            // the gridViewDetail pattern itself.
            CustomGridView gridView = (CustomGridView)(sender as CustomGridView).GetDetailView(e.RowHandle, e.RelationIndex);
            customGridViewDetailHandler.GridView = gridView;
            CellMerge(customGridViewDetailHandler);
        }

        /// <summary>
        /// Treats a click on a hyperlink cell, the ViewSettings marker cell, as a toggle of that
        /// row's detail level.
        /// </summary>
        private void gridViewMain_Click(object sender, EventArgs e)
        {
            // The event arguments are cast to MouseEventArgs to get the click position for the hit
            // test.
            MouseEventArgs me = e as MouseEventArgs;
            CustomGridView view = sender as CustomGridView;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = view.CalcHitInfo(me.X, me.Y);

            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo viewInfo = (DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo)view.GetViewInfo();
            // The cell info gives both the painted view info and the editor, both of which are
            // checked below.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo cellInfo = viewInfo.GetGridCellInfo(hitInfo.RowHandle, hitInfo.Column);

            // Compares the exact view info type, so only cells drawn with the hyperlink editor
            // react.
            if (hitInfo.InRowCell && cellInfo.ViewInfo.GetType() == typeof(DevExpress.XtraEditors.ViewInfo.HyperLinkEditViewInfo))
            {
                // Flips the current expanded state, which raises MasterRowExpanded and triggers
                // the detail merge when the row opens.
                view.SetMasterRowExpanded(hitInfo.RowHandle, !view.GetMasterRowExpanded(hitInfo.RowHandle));
                DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit editor = (DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit)cellInfo.Editor;
                // Writes the caption of the single shared repository item;
                // gridViewMain_CustomRowCellEdit sets it again from each row's own expanded state.
                editor.Caption = !view.GetMasterRowExpanded(hitInfo.RowHandle) ? Resources.HideSettings : Resources.ViewSettings;
            }
        }

        /// <summary>
        /// Handles only cells whose value is the ViewSettings marker that two-level sections write
        /// into the Value column of their header rows.
        /// </summary>
        private void gridViewMain_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.CellValue != null && e.CellValue.ToString() == "ViewSettings")
            {
                CustomGridView view = sender as CustomGridView;

                // The repository item is shared by all marker cells, so its caption is set from
                // this row's state just before assignment: an expanded row shows HideSettings, a
                // collapsed one ViewSettings.
                bExpand = view.GetMasterRowExpanded(e.RowHandle);
                repositoryItemHyperLinkEdit1.Caption = bExpand ? Resources.HideSettings : Resources.ViewSettings;
                e.RepositoryItem = repositoryItemHyperLinkEdit1;
            }
        }

        /// <summary>
        /// Paints main-view cells: first the handler's merge drawing, then either expand-button
        /// pruning or day tiles, then fixed colors.
        /// </summary>
        private void gridViewMain_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // The handler draws first so that merged cells are handled before the checks below.
            customGridViewMainHandler.customGridView_CustomDrawCell(sender, e);

            var view = (sender as CustomGridView);
            // With OrderSection, OrderDisplayProperty, Section and colAccountName hidden, visible
            // index 0 is Param1, the cell that carries the detail expand button.
            if (e.Column.VisibleIndex == 0 && view.OptionsDetail.SmartDetailExpandButtonMode != DetailExpandButtonMode.AlwaysEnabled)
            {
                bool empty;
                // if the expand button is being shown smartly, then hide it
                // when we have all child grids empty
                if (view.OptionsDetail.SmartDetailExpandButtonMode == DetailExpandButtonMode.CheckAllDetails)
                {
                    // In CheckAllDetails mode a row counts as empty only if every relation is
                    // empty, and the scan stops at the first relation with data. For example, a
                    // flat row with no ResultDetail children loses its button, while a
                    // ViewSettings header with detail rows keeps it.
                    empty = true;
                    for (int i = 0; i < view.GetRelationCount(e.RowHandle); i++)
                        if (!view.IsMasterRowEmptyEx(e.RowHandle, i))
                        {
                            empty = false;
                            break;
                        }
                }
                else
                    empty = view.IsMasterRowEmpty(e.RowHandle);

                // Clearing the button rectangle removes the expand button from rows that have
                // nothing to show.
                if (empty)
                    (e.Cell as GridCellInfo).CellButtonRect = Rectangle.Empty;
            }
            else
            {
                // Every other column goes through the day-tile drawing, which ignores anything
                // that is not a Boolean Param value.
                CustomDrawCellTimeFrame(e);
            }
            // The text and back colors are set on every cell, whichever branch ran above.
            e.Appearance.ForeColor = Color.FromArgb(55, 58, 61);
            e.Appearance.BackColor = Color.FromArgb(255, 255, 255);
        }

        #endregion

        #region Methods that make the page look good - gridViewDetail

        /// <summary>
        /// Detail cells get the same merge drawing and day tiles as the main view, but without
        /// expand-button handling.
        /// </summary>
        private void gridViewDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            customGridViewDetailHandler.customGridView_CustomDrawCell(sender, e);
            CustomDrawCellTimeFrame(e);
        }

        #endregion

        #region Method who create the gridviw

        /// <summary>
        /// For each day of the week if the timeframe are authorized for this day, put green, if not, put grey
        /// </summary>
        /// <param name="e"></param>
        private void CustomDrawCellTimeFrame(DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Only the eight Param columns can become day tiles; Value and the hidden columns are
            // never touched.
            if (e.Column.FieldName.Contains("Param"))
            {
                var value = false;
                // Hour rows store bool.ToString() results, "True" or "False", which TryParse
                // accepts. Session-type or list text fails to parse, and those cells keep the
                // default drawing.
                if (Boolean.TryParse(e.CellValue.ToString(), out value))
                {
                    var day = "";
                    switch (e.Column.FieldName)
                    {
                        case "Param2":
                            // Remove(2) keeps the first two characters of the localized day name,
                            // for example "Monday" gives "Mo".
                            day = Resources.Monday.Remove(2);
                            break;
                        case "Param3":
                            day = Resources.Tuesday.Remove(2);
                            break;
                        case "Param4":
                            day = Resources.Wednesday.Remove(2);
                            break;
                        case "Param5":
                            day = Resources.Thursday.Remove(2);
                            break;
                        case "Param6":
                            day = Resources.Friday.Remove(2);
                            break;
                        case "Param7":
                            day = Resources.Saturday.Remove(2);
                            break;
                        case "Param8":
                            day = Resources.Sunday.Remove(2);
                            break;
                    }

                    // An allowed day gets the green fill and a disallowed day the grey one,
                    // filling the whole cell bounds.
                    e.Graphics.FillRectangle(new SolidBrush(value ? Color.FromArgb(123, 171, 19) : Color.FromArgb(221, 221, 221)), e.Bounds);
                    var format = new StringFormat();
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;
                    // Allowed days draw white text on green and disallowed days black text on
                    // grey, centered both ways.
                    e.Graphics.DrawString(day, e.Appearance.Font, value ? Brushes.White : Brushes.Black, e.Bounds, format);
                    // Marking the event handled stops the default painting, so the raw True or
                    // False text never appears.
                    e.Handled = true;

               }
            }
        }

        /// <summary>
        /// If value is equals for continous columns merge cells
        /// </summary>
        /// <param name="customGridViewHandler"></param>
        private void CellMerge(CustomGridViewHandler customGridViewHandler)
        {
            // For each data row, finds the last filled Param column before the first blank one and
            // asks the handler to merge from there through Param8.
            var gridView = customGridViewHandler.GridView;
            // RowCount counts visible rows, including group rows.
            for (var i = 0; i < gridView.RowCount; i++)
            {
                var tmpString = "";
                var indexParamMin = -1;
                var rowHandle = gridView.GetRowHandle(i);
                // Group rows have negative handles and are skipped; only data rows are merged.
                if (rowHandle >= 0)
                {
                    // Scans Param1 to Param7 for the first blank value. The start index is one
                    // below it, so every row is expected to have text in Param1.
                    for (var param = 1; param < 8; param++)
                    {
                        tmpString = gridView.GetRowCellValue(rowHandle, "Param" + param).ToString();
                        if (string.IsNullOrWhiteSpace(tmpString))
                        {
                            // For example, a time quota row has Param1 session types, Param2
                            // periodicity and a blank Param3. The scan stops at 3, giving
                            // indexParamMin 2.
                            indexParamMin = param - 1;
                            break;
                        }
                    }
                    // Stays -1 when Param1 to Param7 are all filled, as in hour rows, so those
                    // rows are not merged and their day tiles stay separate.
                    if (indexParamMin != -1)
                    {
                        var listColumn = new List<GridColumn>();
                        // Continuing the example, the list holds Param2 to Param8, seven columns
                        // that show the periodicity text once.
                        for (var param = indexParamMin; param <= 8; param++)
                        {
                            listColumn.Add(gridView.Columns["Param" + param]);
                        }
                        // The merge is keyed by the start column's text and by the data-source row
                        // index, not by the visible handle, so it stays tied to the table row.
                        customGridViewHandler.MergeCells(gridView.GetRowCellValue(rowHandle, "Param" + indexParamMin).ToString(),
                                                         gridView.GetDataSourceRowIndex(rowHandle),
                                                        listColumn.ToArray());
                    }
                }
            }
        }

        #endregion

        #region Methods that create DataSet

        /// <summary>
        /// Adding row on DataTable with the other params empty
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="orderSection"></param>
        /// <param name="orderDisplayProperty"></param>
        /// <param name="titleSection"></param>
        /// <param name="accountName"></param>
        /// <param name="param1"></param>
        /// <param name="value"></param>
        private void AddRow(DataTable dataTable, int orderSection, int orderDisplayProperty, string titleSection, string accountName, string param1, string value)
        {
            // Blank Param2 to Param8 make CellMerge spread Param1 across all eight Param columns.
            AddRow(dataTable, orderSection, orderDisplayProperty, titleSection, accountName, param1, "", value);
        }

        /// <summary>
        /// Adding row on DataTable with the other params empty
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="orderSection"></param>
        /// <param name="orderDisplayProperty"></param>
        /// <param name="titleSection"></param> 
        /// <param name="accountName"></param>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <param name="value"></param>
        private void AddRow(DataTable dataTable, int orderSection, int orderDisplayProperty, string titleSection, string accountName, string param1, string param2, string value)
        {
            // Params 3 to 8 are left blank, so a filled Param2 is spread from Param2 to Param8.
            AddRow(dataTable, orderSection, orderDisplayProperty, titleSection, accountName, param1, param2, "", "", "", "", "", "", value);
        }

        /// <summary>
        /// Adding row on DataTable
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="orderSection"></param>
        /// <param name="orderDisplayProperty"></param>
        /// <param name="titleSection"></param> 
        /// <param name="accountName"></param>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <param name="param3"></param>
        /// <param name="param4"></param>
        /// <param name="param5"></param>
        /// <param name="param6"></param>
        /// <param name="param7"></param>
        /// <param name="param8"></param>
        /// <param name="value"></param>
        private void AddRow(DataTable dataTable, int orderSection, int orderDisplayProperty, string titleSection, string accountName, string param1, string param2, string param3, string param4, string param5, string param6, string param7, string param8, string value)
        {
            // The array order must match the column order built in CreateDataTables, because the
            // values are taken by position.
            dataTable.Rows.Add(new object[] 
            {
                orderSection,
                orderDisplayProperty,
                titleSection,
                accountName,
                param1,param2,param3,param4,param5,param6,param7,param8,value
            });
        }

        /// <summary>
        /// get all monomodels restrictions
        /// </summary>
        /// <param name="dataSet">table where to add data</param>
        /// <param name="orderSection">all element from the table are sorted by this value</param>
        private void GetDataGeneralSettings(DataSet dataSet, int orderSection)
        {
            // Adds one row per general setting that is not Undefined; if none are defined, the
            // section has no rows and no group appears.
            DataTable dataTableResult = dataSet.Tables["Result"];
            var maintitle = Resources.General;
            // Set before the GetResString calls so that the labels come from the general section's
            // resources.
            _WinFormControlType = typeof(ProtectedAccountGeneralSection);

            //Get info about logoff option
            if (_ProtectedAccountEffective.AllowClosePreviousNew != ProtectedAccountBase.Trilean.Undefined)
            {
                AddRow(dataTableResult, orderSection, 0, maintitle, "AllowClosePreviousNew", GetResString("labelControlAllowLogoffPrevious.Text"), TrileanToString(_ProtectedAccountEffective.AllowClosePreviousNew));
            }
            if (_ProtectedAccountEffective.OnlyOneActiveSession != ProtectedAccountBase.Trilean.Undefined)
            {
                AddRow(dataTableResult, orderSection, 1, maintitle, "OnlyOneActiveSession", GetResString("labelControlOnlyOneActiveSession.Text"), TrileanToString(_ProtectedAccountEffective.OnlyOneActiveSession));
            }
            if (_ProtectedAccountEffective.DisplayWelcomeMessageNew != ProtectedAccountBase.Trilean.Undefined)
            {
                AddRow(dataTableResult, orderSection, 2, maintitle, "DisplayWelcomeMessageNew", GetResString("labelControlWelcomeMessage.Text"), TrileanToString(_ProtectedAccountEffective.DisplayWelcomeMessageNew));
            }
            if (_ProtectedAccountEffective.EnabledSameCredNotifs != ProtectedAccountBase.Trilean.Undefined)
            {
                AddRow(dataTableResult, orderSection, 3, maintitle, "EnabledSameCredNotifs", GetResString("labelControlWarnUsers.Text"), TrileanToString(_ProtectedAccountEffective.EnabledSameCredNotifs));
            }
        }

        /// <summary>
        /// get all concurrent session allowed restrictions
        /// </summary>
        /// <param name="dataSet">table where to add data</param>
        /// <param name="orderSection">all element from the table are sorted by this value</param>
        private void GetDataConcurrentSessionAllowed(DataSet dataSet, int orderSection)
        {
            // The value -2 marks a limit that is not defined, and such rows are skipped; -1 still
            // produces a row, shown as Unlimited by IntToString.
            DataTable dataTableResult = dataSet.Tables["Result"];
            var maintitle = Resources.ConcurrentSessionsAllowed;
            // The concurrent-session labels are read from the general section's resources.
            _WinFormControlType = typeof(ProtectedAccountGeneralSection);
            
            //Get info about concurrent session allowed
            if (_ProtectedAccountEffective.NbConcurrentInitialAccessPoints != -2)
            {
                AddRow(dataTableResult, orderSection, 0, maintitle, "NbConcurrentInitialAccessPoints", GetResString("labelControlAllowedIAP.Text"), IntToString(_ProtectedAccountEffective.NbConcurrentInitialAccessPoints));
            }
            if (_ProtectedAccountEffective.NbConcurrentWorkstations != -2)
            {
                AddRow(dataTableResult, orderSection, 0, maintitle, "NbConcurrentWorkstations", GetResString("labelControlAllowedWorkstationSessions.Text"), IntToString(_ProtectedAccountEffective.NbConcurrentWorkstations));
            }
            if (_ProtectedAccountEffective.NbConcurrentTerminals != -2)
            {
                AddRow(dataTableResult, orderSection, 1, maintitle, "NbConcurrentTerminals", GetResString("labelControlAllowedTerminalSessions.Text"), IntToString(_ProtectedAccountEffective.NbConcurrentTerminals));
            }
            if (_ProtectedAccountEffective.NbConcurrentLogins != -2)
            {
                AddRow(dataTableResult, orderSection, 2, maintitle, "NbConcurrentLogins", GetResString("labelControlAllowedInteractiveSessions.Text"), IntToString(_ProtectedAccountEffective.NbConcurrentLogins));
            }
            if (_ProtectedAccountEffective.RasNbConcurrent != -2)
            {
                AddRow(dataTableResult, orderSection, 3, maintitle, "RasNbConcurrent", GetResString("labelControlAllowedRASSessions.Text"), IntToString(_ProtectedAccountEffective.RasNbConcurrent));
            }
            if (_ProtectedAccountEffective.IisNbConcurrentMax != -2)
            {
                AddRow(dataTableResult, orderSection, 4, maintitle, "IisNbConcurrentMax", GetResString("labelControlAllowedIISSessions.Text"), IntToString(_ProtectedAccountEffective.IisNbConcurrentMax));
            }
            // Each custom limit adds a row keyed by its Name, all at display order 5. These keys
            // must stay distinct across Result whenever the relation is created.
            if (_ProtectedAccountEffective.CustomSessionLimits != null)
            {
                foreach (var customSessionLimit in _ProtectedAccountEffective.CustomSessionLimits)
                {
                    // The label combines the custom-limit resource with the translated session
                    // types, and the maximum goes through IntToString, so -2 and -1 are rendered
                    // as text here too.
                    AddRow(dataTableResult, orderSection, 5, maintitle, "CustomSessionLimits" + customSessionLimit.Name,
                        String.Format("{0}: {1}", Resources.AdvancedCustomSessionLimits, EnumTranlater.Translate(customSessionLimit.SessionTypes)), 
                        IntToString(customSessionLimit.Maximum));
                }
            }
        }


        /// <summary>
        /// get all time quotas restrictions
        /// </summary>
        /// <param name="dataSet">table where to add data</param>
        /// <param name="orderSection">all element from the table are sorted by this value</param>
        private void GetDataTimeQuotas(DataSet dataSet, int orderSection)
        {
            // Time quota rows do not call GetResString, so this method does not set
            // _WinFormControlType.
            DataTable dataTableResult = dataSet.Tables["Result"];
            DataTable dataTableResultDetail = dataSet.Tables["ResultDetail"];
            var colAccountName = "Quotas";
            var maintitle = Resources.TimeQuotasRestrictionTitle;
            // Uses two levels only when quotas come from more than one source key; a single source
            // is listed directly in Result.
            bool useTwoLevel = _ProtectedAccountEffective.TimeQuotasEff.TimeQuotasEffective.Count > 1;

            //Information about TimeQuotas
            int indexAccount = 0;
            int indexSequenceAccount = 0;
            foreach (var key in _ProtectedAccountEffective.TimeQuotasEff.TimeQuotasEffective)
            {
                // Keys without quotas are skipped entirely: no header is written and indexAccount
                // does not advance.
                if (key.Value.Count > 0)
                {
                    if (useTwoLevel)
                    {
                        // The header row's key is "Quotas" plus the source key, so every detail
                        // row written with that same key becomes its child.
                        AddRow(dataTableResult, orderSection, indexAccount,
                            maintitle, colAccountName + key.Key, string.Format("{0} {1}", Resources.RestrictionsFrom, key.Key),
                            "ViewSettings");
                    }

                    // In two-level mode all quota rows go to ResultDetail under their header;
                    // otherwise they go straight into Result.
                    DataTable currentTable = useTwoLevel ? dataTableResultDetail : dataTableResult;
                    var prefix = maintitle;
                    // In flat mode a source other than the account itself gets a "(from key)"
                    // suffix on its section title. The account-name match ignores case, so rows
                    // for different sources land in separate groups.
                    if (!useTwoLevel)
                    {
                        prefix = string.Format("{0}{1}", prefix,
                            (_ProtectedAccountEffective.AccountName.Equals(key.Key, StringComparison.InvariantCultureIgnoreCase)
                            ? ""
                            : string.Format(" ({0} {1})", Resources.From.ToLower(), key.Key)));
                    }
                    foreach (var timeQuota in key.Value)
                    {
                        // The flat-mode suffix is a running counter shared by all keys, so key K
                        // yields "QuotasK0", "QuotasK1" and so on, keeping Result keys unique.
                        // Param2 holds the periodicity and Param3 is blank, so CellMerge spreads
                        // Param2 across the day columns.
                        AddRow(currentTable, orderSection, indexAccount,
                            prefix, colAccountName + key.Key + (!useTwoLevel ? (indexSequenceAccount++).ToString() : ""), EnumTranlater.Translate(timeQuota.SessionTypes), EnumTranlater.Translate(timeQuota.Periodicity),
                            EnumTranlater.TimeFormated(timeQuota.TimeLength));
                    }
                    // Orders this source's block after the previous one within the section.
                    indexAccount++;
                }
            }
        }

        /// <summary>
        /// get all workstations restrictions
        /// </summary>
        /// <param name="dataSet">table where to add data</param>
        /// <param name="orderSection">all element from the table are sorted by this value</param>
        private void GetDataWorkstationRestrictions(DataSet dataSet, int orderSection)
        {
            DataTable dataTableResult = dataSet.Tables["Result"];
            DataTable dataTableResultDetail = dataSet.Tables["ResultDetail"];
            var colAccountName = "Workstation";
            // Set before the resources for workstation rows are read.
            _WinFormControlType = typeof(WorkstationsSection);
            var maintitle = Resources.WorkstationRestrictions;
            // Two levels are used only when more than one source account contributes workstation
            // restrictions.
            bool useTwoLevel = _ProtectedAccountEffective.ClientRestsEff.ClientRestsEffective.Count > 1;

            //Information about the workstation autorisation and workstation Ip restrictions
            int indexAccount = 0;
            // The counter is not reset per account, which keeps flat keys unique across all
            // accounts of this section.
            int indexSequenceAccount = 0;            
            foreach (var account in _ProtectedAccountEffective.ClientRestsEff.ClientRestsEffective)
            {
                var tupleItem = account.Value;
                if (useTwoLevel)
                {
                    // Unlike time quotas, a header is written for every account here, even one
                    // whose lists are empty.
                    AddRow(dataTableResult, orderSection, indexAccount,
                        maintitle, colAccountName + account.Key, string.Format("{0} {1}", Resources.RestrictionsFrom, account.Key),
                        "ViewSettings");
                }
                
                DataTable currentTable = useTwoLevel ? dataTableResultDetail : dataTableResult;
                var prefix = maintitle;
                if (!useTwoLevel)
                {
                    prefix = string.Format("{0}{1}", prefix,
                        (_ProtectedAccountEffective.AccountName.Equals(account.Key,StringComparison.InvariantCultureIgnoreCase) 
                        ? "" 
                        : string.Format(" ({0} {1})", Resources.From.ToLower(), account.Key)));
                }
                // The first row of each account states whether the list means only these stations
                // or all except these.
                AddRow(currentTable, orderSection, indexAccount,
                    prefix, colAccountName + account.Key + (!useTwoLevel ? (indexSequenceAccount++).ToString(): ""), Resources.RestrictionSetting, RestrictionModeToString(tupleItem.Item1));
                // One row per computer name, with the translated session types in Param1 and the
                // name in Value.
                foreach (var workstation in tupleItem.Item2.CpuNames)
                {
                    AddRow(currentTable, orderSection, indexAccount,
                        prefix, colAccountName + account.Key + (!useTwoLevel ? (indexSequenceAccount++).ToString(): ""),
                        EnumTranlater.Translate(workstation.SessionTypes), workstation.ComputerName);
                }

                // One row per IP range, with the value shown as "from-to".
                foreach (var ipRange in tupleItem.Item2.IpRanges)
                {
                    AddRow(currentTable, orderSection, indexAccount,
                        prefix, colAccountName + account.Key + (!useTwoLevel ? (indexSequenceAccount++).ToString(): ""),
                        EnumTranlater.Translate(ipRange.SessionTypes), string.Format("{0}-{1}", ipRange.IpFrom, ipRange.IpTo));
                }

                // One row per organizational unit entry, showing its distinguished name.
                foreach (var restriction in tupleItem.Item2.Ous)
                {
                    AddRow(currentTable, orderSection, indexAccount,
                        prefix, colAccountName + account.Key + (!useTwoLevel ? (indexSequenceAccount++).ToString(): ""),
                       EnumTranlater.Translate(restriction.SessionTypes), restriction.DistinguishedName);
                }

                // When all three lists are empty, a placeholder row says that all stations are
                // authorized, so the account never shows only its mode row.
                if (tupleItem.Item2.CpuNames.Count == 0 && tupleItem.Item2.IpRanges.Count == 0 &&
                    tupleItem.Item2.Ous.Count == 0)
                {
                    AddRow(currentTable, orderSection, indexAccount,
                           prefix, colAccountName + account.Key + (!useTwoLevel ? (indexSequenceAccount++).ToString(): ""),
                        " - ", Resources.ListEmpty_AuthorizedAllStation);
                }
                // Advances the display order so the next account's rows follow this one.
                indexAccount++;
            }
        }

        /// <summary>
        /// get all hours restrictions
        /// </summary>
        /// <param name="dataSet">table where to add data</param>
        /// <param name="orderSection">all element from the table are sorted by this value</param>
        private void GetDataHoursRestrictions(DataSet dataSet, int orderSection)
        {
            DataTable dataTableResult = dataSet.Tables["Result"];
            DataTable dataTableResultDetail = dataSet.Tables["ResultDetail"];
            var colAccountName = "Hours";
            // Set before GetResString("labelControlOvertime.Text") below, and inherited by nothing
            // else because the next method sets the same type again.
            _WinFormControlType = typeof(HoursSection);
            var maintitle = Resources.HourRestrictions;
            // Two levels are used only when more than one source account has time frames.
            bool useTwoLevel = _ProtectedAccountEffective.TimeFramesEff.TimeFramesEffective.Count > 1;


            int indexAccount = 0;
            int indexSequenceAccount = 0;
            //Get information about hours restrictions
            foreach (var account in _ProtectedAccountEffective.TimeFramesEff.TimeFramesEffective)
            {
                var tupleItem = account.Value;
                if (useTwoLevel)
                {
                AddRow(dataTableResult, orderSection, indexAccount,
                    maintitle, colAccountName + account.Key, string.Format("{0} {1}", Resources.RestrictionsFrom, account.Key),
                    "ViewSettings");
                }

                DataTable currentTable = useTwoLevel ? dataTableResultDetail : dataTableResult;
                var prefix = maintitle;
                if (!useTwoLevel)
                {
                    prefix = string.Format("{0}{1}", prefix,
                        (_ProtectedAccountEffective.AccountName.Equals(account.Key, StringComparison.InvariantCultureIgnoreCase)
                        ? ""
                        : string.Format(" ({0} {1})", Resources.From.ToLower(), account.Key)));
                }
                // The mode row comes first for each account, as in the workstation section.
                AddRow(currentTable, orderSection, indexAccount,
                    prefix, colAccountName + account.Key + (!useTwoLevel ? (indexSequenceAccount++).ToString(): ""), Resources.RestrictionSetting, RestrictionModeToString(tupleItem.Item1));
                foreach (var hours in tupleItem.Item2)
                {
                    // All eight Params are filled here: Param1 has the session types and Param2 to
                    // Param8 the Monday to Sunday flags. No column is blank, so CellMerge leaves
                    // the row alone and each day is drawn as a tile, with the time span in Value.
                    AddRow(currentTable, orderSection, indexAccount,
                        prefix, colAccountName + account.Key + (!useTwoLevel ? (indexSequenceAccount++).ToString(): ""),
                        EnumTranlater.Translate(hours.SessionTypes), hours.Monday.ToString(), hours.Tuesday.ToString(),
                        hours.Wednesday.ToString(), hours.Thursday.ToString(), hours.Friday.ToString(), hours.Saturday.ToString(), hours.Sunday.ToString(),
                        String.Format("{0} {1} {2}", hours.From, Resources.To2, hours.To));
                }
                // Without time frames, a placeholder row states that access is allowed at any
                // time.
                if (tupleItem.Item2.Count == 0)
                {
                    AddRow(currentTable, orderSection, indexAccount,
                        prefix, colAccountName + account.Key + (!useTwoLevel ? (indexSequenceAccount++).ToString(): ""),
                        " - ", Resources.ListEmpty_AuthorizedAnyTime);

                }
                indexAccount++;
            }

            //Get information about hours restrictions expiration action
            if (_ProtectedAccountEffective.ExpirationActionNew != ProtectedAccountBase.ExpirationActionEnum.NotDefined)
            {
                // The expiration action is always written to Result, after all accounts, with the
                // next display order, so it sorts below every account's rows.
                AddRow(dataTableResult, orderSection, indexAccount++, maintitle, "ExpirationActionNew", GetResString("labelControlOvertime.Text")
                       , ExpirationActionToString(_ProtectedAccountEffective.ExpirationActionNew));
            }
        }

        /// <summary>
        /// get all hours restrictions for the session
        /// </summary>
        /// <param name="dataSet">table where to add data</param>
        /// <param name="orderSection">all element from the table are sorted by this value</param>
        private void GetDataHoursRestrictionsSession(DataSet dataSet, int orderSection)
        {
            DataTable dataTableResult = dataSet.Tables["Result"];
            _WinFormControlType = typeof(HoursSection);
            // The title adds the session group caption to the hour-restrictions title, so these
            // rows form their own group next to the hour section.
            var maintitle = Resources.HourRestrictions + " - " + GetResString("groupControlSession.Text") + " ";

            //Get information about hours restrictions
            if (_ProtectedAccountEffective.MaxSessionLength != -2)
            {
                // This row's caption comes from the session-length label, and the MaxInactivity row
                // below uses the inactivity label. The row order is 0 for inactivity, then 1
                // for length and countdown.
                AddRow(dataTableResult, orderSection, 1, maintitle, "MaxSessionLength", GetResString("labelControlMaxSessionLength.Text"), IntToString(_ProtectedAccountEffective.MaxSessionLength, GetResString("labelMaxSessionLength.Text")));
            }
            if (_ProtectedAccountEffective.MaxInactivity != -2)
            {
                AddRow(dataTableResult, orderSection, 0, maintitle, "MaxInactivity", GetResString("labelControlMaxInactivity.Text"), IntToString(_ProtectedAccountEffective.MaxInactivity, GetResString("labelMaxInactivity.Text")));
            }
            // The countdown row shares display order 1 with the session-length row; the unit text
            // comes from the matching label resource.
            if (_ProtectedAccountEffective.TimeCountdown != -2)
            {
                AddRow(dataTableResult, orderSection, 1, maintitle, "TimeCountdown", GetResString("labelControlLogoffSettingMin.Text"), IntToString(_ProtectedAccountEffective.TimeCountdown, GetResString("labelLogoffSettingMin.Text")));
            }
        }

        /// <summary>
        /// get all notifications restrictions
        /// </summary>
        /// <param name="dataSet">table where to add data</param>
        /// <param name="orderSection">all element from the table are sorted by this value</param>
        private void GetDataNotifications(DataSet dataSet, int orderSection)
        {
            // Uses only Resources, so _WinFormControlType does not matter here.
            DataTable dataTableResult = dataSet.Tables["Result"];
            var maintitle = Resources.Notifications;

            //Get information if the notification by popup if activated
            if (_ProtectedAccountEffective.EnabledPopupNotifs != ProtectedAccountBase.Trilean.Undefined)
            {
                AddRow(dataTableResult, orderSection, 0, maintitle, "EnabledPopupNotifs", Resources.NotificationSendPopup,
                    TrileanToString(_ProtectedAccountEffective.EnabledPopupNotifs));
            }

            //Get information if the notification by Email if activated
            if (_ProtectedAccountEffective.EnabledEmailNotifs != ProtectedAccountBase.Trilean.Undefined)
            {
                AddRow(dataTableResult, orderSection, 1, maintitle, "EnabledEmailNotifs", Resources.NotificationSendMail,TrileanToString(_ProtectedAccountEffective.EnabledEmailNotifs));
            }
        }

        /// <summary>
        /// get all locking restrictions
        /// </summary>
        /// <param name="dataSet">table where to add data</param>
        /// <param name="orderSection">all element from the table are sorted by this value</param>
        private void GetDataBlockedUser(DataSet dataSet, int orderSection)
        {
            // Writes rows only when the account is locked; otherwise the section is absent.
            DataTable dataTableResult = dataSet.Tables["Result"];
            var maintitle = Resources.BlockedUser;

            //Get information about the lock
            if (_ProtectedAccountEffective.IsLockedByUserlock)
            {
                AddRow(dataTableResult, orderSection, 0, maintitle, "IsLockedByUserlock", Resources.BlockedUser,
                    Resources.Enabled);
                // Both rows use display order 0. The message row's key is spelled differently from
                // the lock row's, which keeps both keys distinct in Result.
                AddRow(dataTableResult, orderSection, 0, maintitle, "LoackedByUserlockMsg", Resources.Message, _ProtectedAccountEffective.LockedByUserlockMsg);
            }
        }

        /// <summary>
        /// get all groups restrictions
        /// </summary>
        /// <param name="dataSet">table where to add data</param>
        /// <param name="orderSection">all element from the table are sorted by this value</param>
        private void GetDataGroup(DataSet dataSet, int orderSection)
        {
            // Set once for all five GetGroupRest calls, whose labels come from the group section's
            // resources.
            _WinFormControlType = typeof(GroupSection);
            // One call per session kind. Each call gets its own relation key, which doubles as the
            // header key in two-level mode.
            GetGroupRest(dataSet, orderSection, "GroupRestEffectiveWrk", _ProtectedAccountEffective.GroupRestsEff.GroupRestEffectiveWrk, GetResString("labelControlGroupAllowedWorkstationSessions.Text"));
            GetGroupRest(dataSet, orderSection, "GroupRestEffectiveTrm", _ProtectedAccountEffective.GroupRestsEff.GroupRestEffectiveTrm, GetResString("labelControlGroupAllowedTerminalSessions.Text"));
            GetGroupRest(dataSet, orderSection, "GroupRestEffectiveInt", _ProtectedAccountEffective.GroupRestsEff.GroupRestEffectiveInt, GetResString("labelControlGroupAllowedInteractiveSessions.Text"));
            GetGroupRest(dataSet, orderSection, "GroupRestEffectiveW_V", _ProtectedAccountEffective.GroupRestsEff.GroupRestEffectiveW_V, GetResString("labelControlGroupAllowedRASSessions.Text"));
            GetGroupRest(dataSet, orderSection, "GroupRestEffectiveIis", _ProtectedAccountEffective.GroupRestsEff.GroupRestEffectiveIis, GetResString("labelControlGroupAllowedIISSessions.Text"));
        }

        /// <summary>
        /// True when any session kind has restrictions from more than one group. In that case all
        /// five kinds use two levels together.
        /// </summary>
        public bool IsGroupUseTableDetail
        {
            get
            {
                // Reads every public property of GroupRestsEff by reflection, so adding a property
                // to that type changes what is checked.
                foreach (var prop in _ProtectedAccountEffective.GroupRestsEff.GetType().GetProperties())
                {
                    // Every such property must be a Dictionary<string,int>; the cast throws for
                    // any other type.
                    if (((Dictionary<string,int>)prop.GetValue(_ProtectedAccountEffective.GroupRestsEff,null)).Count > 1)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// get all groups restrictions
        /// </summary>
        /// <param name="dataSet">table where to add data</param>
        /// <param name="orderSection">all element from the table are sorted by this value</param>
        private void GetGroupRest(DataSet dataSet, int orderSection, string relationKey, Dictionary<string, int> groupRestEffective, string groupRestEffectiveText)
        {
            DataTable dataTableResult = dataSet.Tables["Result"];
            DataTable dataTableResultDetail = dataSet.Tables["ResultDetail"];
            var maintitle = Resources.GroupRestrictions;
            int indexAccount = 0;
            int indexSequenceAccount = 0;
            // Re-evaluated on each of the five calls; the result is the same each time because the
            // underlying dictionaries do not change here.
            var useTwoLevel = IsGroupUseTableDetail;
            if (useTwoLevel)
            {
                // In two-level mode each kind gets one header row keyed by relationKey, written
                // even when its dictionary is empty.
                AddRow(dataTableResult, orderSection, indexAccount,
                    maintitle, relationKey, groupRestEffectiveText,
                    "ViewSettings");
            }
            foreach (var key in groupRestEffective)
            {
                // The table choice repeats the header decision for each group entry.
                DataTable currentTable = useTwoLevel ? dataTableResultDetail : dataTableResult;
                var prefix = maintitle;
                if (!useTwoLevel)
                {
                    prefix = string.Format("{0}{1}", prefix,
                        (_ProtectedAccountEffective.AccountName.Equals(key.Key, StringComparison.InvariantCultureIgnoreCase)
                        ? ""
                        : string.Format(" ({0} {1})", Resources.From.ToLower(), key.Key)));
                }
                // In flat mode the key for the first entry of the workstation kind is
                // "GroupRestEffectiveWrk0", and the label is the kind's caption. In two-level mode
                // the key is the bare relationKey, tying the row to its header, and the label
                // names the source group.
                AddRow(currentTable, orderSection, indexAccount, prefix, relationKey + (!useTwoLevel ? (indexSequenceAccount++).ToString() : ""), (useTwoLevel ? string.Format("{0} {1}", Resources.RestrictionsFrom, key.Key) : groupRestEffectiveText), IntToString(key.Value));
                indexAccount++;
            }
        }
        #endregion

        #region toString method

        /// <summary>
        /// Transform Trilean value to String
        /// </summary>
        /// <param name="value">ProtectedAccountEffective.Trilean</param>
        /// <returns></returns>
        private string TrileanToString(ProtectedAccountBase.Trilean value)
        {
            // Callers skip Undefined before calling, so the NotDefined branch is reached only
            // through the default.
            switch (value)
            {
                case ProtectedAccountBase.Trilean.False:
                    return Resources.Disabled;
                case ProtectedAccountBase.Trilean.True:
                    return Resources.Enabled;
                case ProtectedAccountBase.Trilean.Undefined:
                default:
                    return Resources.NotDefined;
            }
        }

        /// <summary>
        /// Transform int value to String
        /// </summary>
        /// <param name="value">integer</param>
        /// <returns></returns>
        private string IntToString(int value)
        {
            return IntToString(value, string.Empty);
        }

        /// <summary>
        /// Transform int value with an unit to String
        /// </summary>
        /// <param name="value">integer</param>
        /// <param name="unit">m</param>
        /// <returns></returns>
        private string IntToString(int value, string unit)
        {
            // Example: -2 gives NotDefined, -1 gives Unlimited, and 5 with unit U gives the
            // LimitedTo text followed by "5 U". With a blank unit the result is the LimitedTo text
            // followed by "5".
            switch (value)
            {
                case -2:
                    return Resources.NotDefined;
                case -1:
                    return Resources.Unlimited;
                default:
                    // The leading space before the unit is added only when a unit is present, so
                    // no trailing space is left for unitless values.
                    return string.Format("{0} {1}{2}", Resources.LimitedTo, value, (string.IsNullOrWhiteSpace(unit) ? "" : " " + unit));
            }
        }

        /// <summary>
        /// Transform RestrictionMode value to String
        /// </summary>
        /// <param name="value">RestrictionMode</param>
        /// <returns></returns>
        private string RestrictionModeToString(RestrictionMode value)
        {
            // Maps the list mode to "only the following" or "except the following"; anything else
            // reads as not defined.
            switch (value)
            {
                case RestrictionMode.Only:
                    return Resources.OnlyFollowing;
                case RestrictionMode.Except:
                    return Resources.ExceptFollowing;
                case RestrictionMode.NotDefined:
                default:
                    return Resources.NotDefined;
            }
        }

        /// <summary>
        /// Transform ExpirationActionEnum value to String
        /// </summary>
        /// <param name="value">ProtectedAccountEffective.ExpirationActionEnum</param>
        /// <returns></returns>
        private string ExpirationActionToString(ProtectedAccountBase.ExpirationActionEnum value)
        {
            // Maps the overtime action to its label; NotDefined never reaches here from
            // GetDataHoursRestrictions, because that value is skipped there.
            switch (value)
            {
                case  ProtectedAccountBase.ExpirationActionEnum.DoNothing:
                    return Resources.DoNothing;
                case ProtectedAccountBase.ExpirationActionEnum.Lock:
                    return Resources.LockSession;
                case ProtectedAccountBase.ExpirationActionEnum.Logoff:
                    return Resources.LogoffSession;
                case ProtectedAccountBase.ExpirationActionEnum.NotDefined:
                default:
                    return Resources.NotDefined;
            }
        }
        #endregion

        #region Methods that make sure it never crash if the ressources are't found

        /// <summary>
        /// return the resource string of the field for the current control type
        /// if it can't find any string, return the fieldname
        /// </summary>
        /// <param name="fieldname">resource string</param>
        /// <returns>string</returns>
        private string GetResString(string fieldname)
        {
            // Resolves the key against the type set by the section currently being built.
            return GetResString(fieldname, _WinFormControlType);
        }

        private string GetResString(string fieldname, Type type)
        {
            // Looks up the key in the resources of the given control type.
            var returnvalue = UserLockGlobal.GetString(fieldname,type);
            // A blank lookup falls back to the key itself, so a missing resource shows its key
            // text in the grid instead of an empty cell.
            return (!string.IsNullOrWhiteSpace(returnvalue)) ? returnvalue : fieldname;
        }

        #endregion

        #region Designer Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components only on explicit disposal; the base form disposes
            // the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EffectiveRestrictionForm));
            this.gridControlMain = new ObtaTia.DocumentLibrary.Controls.CustomGridControl();
            this.gridViewMain = new ObtaTia.DocumentLibrary.Controls.CustomGridView();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.labelPolicySettings = new DevExpress.XtraEditors.LabelControl();
            this.labelPolicy = new DevExpress.XtraEditors.LabelControl();
            this.labelNoRestrictionsEffectives = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlDoc)).BeginInit();
            this.splitContainerControlDoc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerBold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerBig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitleLight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControlDoc
            // 
            resources.ApplyResources(this.splitContainerControlDoc, "splitContainerControlDoc");
            // 
            // splitContainerControlDoc.Panel1
            // 
            this.splitContainerControlDoc.Panel1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.splitContainerControlDoc.Panel1.Appearance.Options.UseBackColor = true;
            this.splitContainerControlDoc.Panel1.Controls.Add(this.tableLayoutPanelMain);
            // 
            // splitContainerControlDoc.Panel2
            // 
            this.splitContainerControlDoc.Panel2.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.splitContainerControlDoc.Panel2.Appearance.Options.UseBackColor = true;
            // 
            // gridControlMain
            // 
            resources.ApplyResources(this.gridControlMain, "gridControlMain");
            this.gridControlMain.MainView = this.gridViewMain;
            this.gridControlMain.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.gridControlMain.Name = "gridControlMain";
            this.gridControlMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemHyperLinkEdit1});
            this.gridControlMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMain});
            // 
            // gridViewMain
            // 
            this.gridViewMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridViewMain.GridControl = this.gridControlMain;
            this.gridViewMain.Name = "gridViewMain";
            this.gridViewMain.RowHeight = 24;
            // 
            // repositoryItemHyperLinkEdit1
            // 
            this.repositoryItemHyperLinkEdit1.AutoHeight = false;
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            // 
            // tableLayoutPanelMain
            // 
            resources.ApplyResources(this.tableLayoutPanelMain, "tableLayoutPanelMain");
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.gridControlMain, 0, 2);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.labelNoRestrictionsEffectives, 0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 3;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.pictureEdit1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelPolicySettings, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelPolicy, 2, 0);
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            // 
            // pictureEdit1
            // 
            resources.ApplyResources(this.pictureEdit1, "pictureEdit1");
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.AllowFocused = false;
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ReadOnly = true;
            // 
            // labelPolicySettings
            // 
            resources.ApplyResources(this.labelPolicySettings, "labelPolicySettings");
            this.labelPolicySettings.Name = "labelPolicySettings";
            // 
            // labelPolicy
            // 
            resources.ApplyResources(this.labelPolicy, "labelPolicy");
            this.labelPolicy.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelPolicy.Name = "labelPolicy";
            // 
            // labelNoRestrictionsEffectives
            // 
            resources.ApplyResources(this.labelNoRestrictionsEffectives, "labelNoRestrictionsEffectives");
            this.labelNoRestrictionsEffectives.Name = "labelNoRestrictionsEffectives";
            this.labelNoRestrictionsEffectives.StyleController = this.styleControllerTitleLight;
            // 
            // EffectiveRestrictionForm
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "EffectiveRestrictionForm";
            this.SplitterPosition = 278;
            this.SplitterPositionBackup = 302;
            this.Load += new System.EventHandler(this.EffectiveRestrictionForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlDoc)).EndInit();
            this.splitContainerControlDoc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerBold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerBig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitleLight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hosts gridViewMain and, when a relation exists, the Effective detail level.
        /// </summary>
        private ObtaTia.DocumentLibrary.Controls.CustomGridControl gridControlMain;
        private ObtaTia.DocumentLibrary.Controls.CustomGridView gridViewMain;
        /// <summary>
        /// The single hyperlink editor shared by every ViewSettings cell; its caption is rewritten
        /// per row before use.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        /// <summary>
        /// Three rows: the no-restrictions label, the policy labels and the grid. Load resizes the
        /// first three row styles to show one mode or the other.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.LabelControl labelPolicySettings;
        /// <summary>
        /// Shows which server policy applies, picked in Load from the server's MostRestrictive
        /// setting.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelPolicy;
        /// <summary>
        /// Visible only when Result is empty; Load hides it otherwise.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelNoRestrictionsEffectives;

        #endregion

    }
}
