/*
 * Builds DevExpress MVC GridView settings for the admin list pages as HtmlHelper extension
 * methods, one per grid. Each method sets the grid's style, name, key field and callback route,
 * then calls two shared helpers. SettingsPager applies common behavior, the pager and headers by
 * device, the loading popup and a data-cell handler that applies row spans.
 * SettingsOperationTypeAction routes paging, sorting, grouping and filtering to actions named from
 * a prefix. The agent distribution, machines and users grids also merge equal cells of consecutive
 * rows through MergeCells, keeping run state in two dictionaries shared by closure between the row
 * handler and the data-cell handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxGridView.Rendering;
using DevExpress.Web.Mvc;
using ObtaTia.UserLockMvcAdmin.Controllers;
using ObtaTia.UserLockLibrary;

public static class GridViewHelper
{
    /// <summary>
    /// Get configurations of the agent distribution GridView in AgentDistributionController
    /// </summary>
    public static GridViewSettings GetGridViewAgentDistributionListSettings(this HtmlHelper htmlHelper)
    {

        GridViewSettings settings = new GridViewSettings();
        // Maps a column to the first cell of the run of equal values open in that column.
        // MergeCells adds an entry when the next row matches and removes it when the run ends.
        Dictionary<GridViewDataColumn, TableCell> mergedCells = new Dictionary<GridViewDataColumn, TableCell>();
        // Maps a run's first cell to its row span. This same dictionary goes into SettingsPager,
        // whose HtmlDataCellPrepared handler copies the span onto TableCell.RowSpan.
        Dictionary<TableCell, int> cellRowSpans = new Dictionary<TableCell, int>();
        settings.ControlStyle.CssClass = "list-group";
        settings.Styles.Cell.VerticalAlign = VerticalAlign.Middle;
        settings.Name = "dxGridView";
        // Besides identifying rows, the key limits merging: IsSameData joins two rows only if
        // their MachineName values are also equal.
        settings.KeyFieldName = "MachineName";
        settings.CallbackRouteValues = new { Controller = "AgentDistribution", Action = "GridViewAgentDistributionList" };
        //Config Pager
        SettingsPager(settings, htmlHelper.ViewBag.DeviceType.ToString(), cellRowSpans);

        // Registers custom binding actions on the AgentDistribution controller, such as
        // GridViewAgentDistributionListPagingAction and
        // GridViewAgentDistributionListSortingAction.
        SettingsOperationTypeAction(settings, "GridViewAgentDistributionList", "AgentDistribution");
        //Summary
        settings.TotalSummary.Add(DevExpress.Data.SummaryItemType.Custom, "MachineName").DisplayFormat = "Machines={0}";

        //Config Hide or Merge Cells
        settings.HtmlRowCreated = (sender, e) =>
        {
            // Data rows sit at level GroupCount, so the check below skips group rows and merges or
            // hides only in data rows.
            var gridView = sender as MVCxGridView;
            // only data rows are processed
            if (gridView.GetRowLevel(e.VisibleIndex) != gridView.GroupCount)
                return;
            // Walks backwards because MergeCells may remove the current cell from e.Row.Cells.
            // Going from the end keeps the indexes of cells not yet visited valid.
            for (int i = e.Row.Cells.Count - 1; i >= 0; i--)
            {
                // Data cells go to MergeCells; any other cell is tried as a command cell.
                var cell = e.Row.Cells[i] as GridViewTableDataCell;
                if (cell != null)
                    MergeCells(cell.DataColumn, e.VisibleIndex, cell, settings.KeyFieldName, gridView, cellRowSpans, mergedCells);
                // hide the command button of rows without sessions
                else
                {
                    var commandCell = e.Row.Cells[i] as GridViewTableCommandCell;
                    if (commandCell != null)
                    {

                        // The cast expects SessionCount to hold a boxed int. When it is 0, the
                        // first control of the command cell is hidden.
                        if ((int)gridView.GetRowValues(e.VisibleIndex, "SessionCount") == 0)
                        {
                            commandCell.Controls[0].Visible = false;
                        }

                    }
                }
            }
        };

        return settings;
    }


    /// <summary>
    /// Configures the machines list, keyed and merged like the agent distribution grid, with
    /// callbacks going to the Machines controller.
    /// </summary>
    public static GridViewSettings GetGridViewMachinesListSettings(this HtmlHelper htmlHelper)
    {

        GridViewSettings settings = new GridViewSettings();
        Dictionary<GridViewDataColumn, TableCell> mergedCells = new Dictionary<GridViewDataColumn, TableCell>();
        Dictionary<TableCell, int> cellRowSpans = new Dictionary<TableCell, int>();
        settings.ControlStyle.CssClass = "list-group";
        settings.Styles.Cell.VerticalAlign = VerticalAlign.Middle;
        settings.Name = "dxGridView";
        settings.KeyFieldName = "MachineName";
        settings.CallbackRouteValues = new { Controller = "Machines", Action = "GridViewMachinesListPartial" };
        //Config Pager
        SettingsPager(settings, htmlHelper.ViewBag.DeviceType.ToString(), cellRowSpans);

        // The action prefix omits the Partial suffix used by the callback route, so paging, for
        // example, calls GridViewMachinesListPagingAction.
        SettingsOperationTypeAction(settings, "GridViewMachinesList", "Machines");
        //Summary
        settings.TotalSummary.Add(DevExpress.Data.SummaryItemType.Custom, "MachineName").DisplayFormat = "Machines={0}";

        //Config Hide or Merge Cells
        settings.HtmlRowCreated = (sender, e) =>
        {
            // Same handler as the agent distribution grid: group rows are skipped, data cells are
            // merged, and command buttons are hidden where SessionCount is 0.
            var gridView = sender as MVCxGridView;
            // only data rows are processed
            if (gridView.GetRowLevel(e.VisibleIndex) != gridView.GroupCount)
                return;
            // Backwards for the same reason: merged cells are removed from the row while it is
            // walked.
            for (int i = e.Row.Cells.Count - 1; i >= 0; i--)
            {
                var cell = e.Row.Cells[i] as GridViewTableDataCell;
                if (cell != null)
                    MergeCells(cell.DataColumn, e.VisibleIndex, cell, settings.KeyFieldName, gridView, cellRowSpans, mergedCells);
                // hide the command button of rows without sessions
                else
                {
                    var commandCell = e.Row.Cells[i] as GridViewTableCommandCell;
                    if (commandCell != null)
                    {

                        // SessionCount must be an int field of this grid's rows, or the cast
                        // fails.
                        if ((int)gridView.GetRowValues(e.VisibleIndex, "SessionCount") == 0)
                        {
                            commandCell.Controls[0].Visible = false;
                        }

                    }
                }
            }
        };

        return settings;
    }


    /// <summary>
    /// Get configurations of the users GridView in UsersController
    /// </summary>
    public static GridViewSettings GetGridViewUsersListSettings(this HtmlHelper htmlHelper)
    {

        GridViewSettings settings = new GridViewSettings();
        // These run and row-span dictionaries belong to this settings object only, so merge state
        // never mixes with another grid's.
        Dictionary<GridViewDataColumn, TableCell> mergedCells = new Dictionary<GridViewDataColumn, TableCell>();
        Dictionary<TableCell, int> cellRowSpans = new Dictionary<TableCell, int>();
        settings.ControlStyle.CssClass = "list-group";
        settings.Styles.Cell.VerticalAlign = VerticalAlign.Middle;
        settings.Name = "dxGridView";
        // Here merging only joins consecutive rows with the same UserName.
        settings.KeyFieldName = "UserName";
        settings.CallbackRouteValues = new { Controller = "Users", Action = "GridViewUsersListPartial" };
        //Config Pager
        SettingsPager(settings, htmlHelper.ViewBag.DeviceType.ToString(), cellRowSpans);

        SettingsOperationTypeAction(settings, "GridViewUsersList", "Users");
        //Summary
        ASPxSummaryItem summaryCount = new ASPxSummaryItem("DisplayName", DevExpress.Data.SummaryItemType.Count);
        // The Count is computed over DisplayName but shown in the column named colSessionCount.
        // For example, 12 counted rows read "12 users".
        summaryCount.ShowInColumn = "colSessionCount";
        summaryCount.DisplayFormat = "{0} users";
        settings.TotalSummary.Add(summaryCount);

        //Config Hide or Merge Cells
        settings.HtmlRowCreated = (sender, e) =>
        {
            // The rest of this handler matches the machine grids, but merge runs are bounded by
            // UserName.
            var gridView = sender as MVCxGridView;

            // only data rows are processed
            if (gridView.GetRowLevel(e.VisibleIndex) != gridView.GroupCount)
                return;
            for (int i = e.Row.Cells.Count - 1; i >= 0; i--)
            {
                var cell = e.Row.Cells[i] as GridViewTableDataCell;
                if (cell != null)
                    MergeCells(cell.DataColumn, e.VisibleIndex, cell, settings.KeyFieldName, gridView, cellRowSpans, mergedCells);
                // hide the command button of rows without sessions
                else
                {
                    var commandCell = e.Row.Cells[i] as GridViewTableCommandCell;
                    if (commandCell != null)
                    {

                        // Rows in this grid must also expose SessionCount as an int.
                        if ((int)gridView.GetRowValues(e.VisibleIndex, "SessionCount") == 0)
                        {
                            commandCell.Controls[0].Visible = false;
                        }

                    }
                }
            }
        };

        return settings;

    }

    /// <summary>
    /// Get the configurations of the sessions GridView in SessionsController
    /// </summary>
    public static GridViewSettings GetGridViewSessionListSettings(this HtmlHelper htmlHelper)
    {
        GridViewSettings settings = new GridViewSettings();
        settings.ControlStyle.CssClass = "list-group";
        settings.Styles.Cell.VerticalAlign = VerticalAlign.Middle;
        settings.Name = "dxGridView";
        // The key value is what HtmlDataCellPrepared writes into each cell's item-key attribute.
        settings.KeyFieldName = "SessionUniversalKeyName";
        settings.CallbackRouteValues = new { Controller = "Sessions", Action = "GridViewSessionListPartial" };

        // Uses the overload without a row-span dictionary because this grid merges no cells.
        SettingsPager(settings, htmlHelper.ViewBag.DeviceType.ToString());

        SettingsOperationTypeAction(settings, "GridViewSessionList", "Sessions");

        return settings;

    }

    /// <summary>
    /// Configures the agent list, keyed by AgentType, with callbacks going to the Machines
    /// controller.
    /// </summary>
    public static GridViewSettings GetGridViewAgentListSettings(this HtmlHelper htmlHelper)
    {
        GridViewSettings settings = new GridViewSettings();
        settings.ControlStyle.CssClass = "list-group";
        settings.Styles.Cell.VerticalAlign = VerticalAlign.Middle;
        // Its name differs from the "dxGridView" used by every other grid here. DevExpress
        // identifies a grid by this name, so two grids on one page need different names.
        settings.Name = "dxGridViewAgent";
        settings.KeyFieldName = "AgentType";
        settings.CallbackRouteValues = new { Controller = "Machines", Action = "GridViewAgentListPartial" };

        SettingsPager(settings, htmlHelper.ViewBag.DeviceType.ToString());

        SettingsOperationTypeAction(settings, "GridViewAgentList", "Machines");

        return settings;

    }

    /// <summary>
    /// Get the settings of the configurations of GridView grvProtectedAccounts
    /// </summary>
    public static GridViewSettings GetGridViewProtectedAccountsListSettings(this HtmlHelper htmlHelper)
    {
        GridViewSettings settings = new GridViewSettings();
        settings.ControlStyle.CssClass = "list-group";
        settings.Styles.Cell.VerticalAlign = VerticalAlign.Middle;
        settings.Name = "dxGridView";
        settings.KeyFieldName = "AccountName";
        settings.CallbackRouteValues = new { Controller = "ProtectedAccounts", Action = "GridViewProtectedAccountsListPartial" };

        SettingsPager(settings, htmlHelper.ViewBag.DeviceType.ToString());

        SettingsOperationTypeAction(settings, "GridViewProtectedAccountsList", "ProtectedAccounts");

        // A Custom summary item gets its value from the grid's custom summary calculation, not
        // from a built-in aggregate. DisplayFormat puts that value into "Accounts={0}".
        settings.TotalSummary.Add(DevExpress.Data.SummaryItemType.Custom, "AccountName").DisplayFormat = "Accounts={0}";

        return settings;
    }

    /// <summary>
    /// Configures the session history grid, keyed by OrderNb, which hides itself when no rows
    /// remain after binding.
    /// </summary>
    public static GridViewSettings GetGridViewSessionHistorySettings(this HtmlHelper htmlHelper)
    {

        GridViewSettings settings = new GridViewSettings();

        settings.ControlStyle.CssClass = "list-group";
        settings.Styles.Cell.VerticalAlign = VerticalAlign.Middle;
        settings.Name = "dxGridView";
        settings.CallbackRouteValues = new { Controller = "History", Action = "GridViewSessionHistoryPartial" };
        // Each cell's item-key attribute carries this row's OrderNb.
        settings.KeyFieldName = "OrderNb";

        // Hide the grid if no rows to display
        settings.DataBound += (sender, e) =>
        {
            // The handler is added with +=, so it runs alongside any other DataBound handlers. A
            // binding that leaves 0 visible rows sets Visible to false, so the grid does not
            // render.
            var gridView = sender as MVCxGridView;
            gridView.Visible = gridView.VisibleRowCount > 0;
        };

        SettingsPager(settings, htmlHelper.ViewBag.DeviceType.ToString());

        SettingsOperationTypeAction(settings, "GridViewSessionHistory", "History");
        // A Custom summary over OrderNb, displayed as "lignes={0}".
        settings.TotalSummary.Add(DevExpress.Data.SummaryItemType.Custom, "OrderNb").DisplayFormat = "lignes={0}";

        return settings;
    }

    /// <summary>
    /// Configures the status history grid, keyed by EventTime, which hides itself like the session
    /// history grid.
    /// </summary>
    public static GridViewSettings GetGridViewStatusHistorySettings(this HtmlHelper htmlHelper)
    {

        GridViewSettings settings = new GridViewSettings();

        settings.ControlStyle.CssClass = "list-group";
        settings.Styles.Cell.VerticalAlign = VerticalAlign.Middle;
        settings.Name = "dxGridView";
        settings.CallbackRouteValues = new { Controller = "StatusHistory", Action = "GridViewStatusHistoryPartial" };
        // Rows with the same EventTime share a key value, and so the same item-key attribute.
        settings.KeyFieldName = "EventTime";
        
        // Hide the grid if no rows to display
        settings.DataBound += (sender, e) =>
        {
            var gridView = sender as MVCxGridView;
            // Visible stays true for any positive VisibleRowCount and becomes false at 0.
            gridView.Visible = gridView.VisibleRowCount > 0;
        };
        
        SettingsPager(settings, htmlHelper.ViewBag.DeviceType.ToString());

        SettingsOperationTypeAction(settings, "GridViewStatusHistory", "StatusHistory");
        settings.TotalSummary.Add(DevExpress.Data.SummaryItemType.Custom, "EventTime").DisplayFormat = "lignes={0}";

        return settings;
    }

    /// <summary>
    /// Configures the session details grid, keyed by EventTime, which hides itself when it has no
    /// rows.
    /// </summary>
    public static GridViewSettings GetGridViewSessionDetailsSettings(this HtmlHelper htmlHelper)
    {

        GridViewSettings settings = new GridViewSettings();

        settings.ControlStyle.CssClass = "list-group";
        settings.Styles.Cell.VerticalAlign = VerticalAlign.Middle;
        settings.Name = "dxGridView";
        // The callback route points to the History controller.
        settings.CallbackRouteValues = new { Controller = "History", Action = "GridViewSessionDetailsPartial" };
        settings.KeyFieldName = "EventTime";
        
        // Hide the grid if no rows to display
        settings.DataBound += (sender, e) =>
        {
            var gridView = sender as MVCxGridView;
            gridView.Visible = gridView.VisibleRowCount > 0;
        };
        
        SettingsPager(settings, htmlHelper.ViewBag.DeviceType.ToString());

        // Custom binding actions go to the Sessions controller, for example
        // GridViewSessionDetailsPagingAction.
        SettingsOperationTypeAction(settings, "GridViewSessionDetails", "Sessions");

        return settings;
    }

    /// <summary>
    /// Passes a new empty dictionary, so the data-cell handler never finds a cell in it and leaves
    /// every RowSpan unchanged.
    /// </summary>
    private static void SettingsPager(GridViewSettings settings, string deviceType)
    {
        SettingsPager(settings, deviceType, new Dictionary<TableCell, int>());
    }

    /// <summary>
    /// Set the configurations for the pager of gridviews
    /// </summary>
    /// <param name="settings"> the gridview configurations</param>
    /// <param name="deviceType"> the device type Tablet or phone for responsiveness</param>
    /// <param name="cellRowSpans"> the row spans of the merged cells</param>
    private static void SettingsPager(GridViewSettings settings, string deviceType, Dictionary<TableCell, int> cellRowSpans)
    {
        // Applies the options common to every grid; the calling method sets name, key and routes.
        settings.Width = Unit.Percentage(100);
        settings.SettingsBehavior.AllowSelectByRowClick = false;
        settings.SettingsBehavior.AllowSort = true;
        settings.SettingsBehavior.AllowGroup = false;
        settings.SettingsBehavior.AutoExpandAllGroups = false;
        settings.SettingsBehavior.AllowDragDrop = false;

        settings.SettingsBehavior.AllowFocusedRow = false;


        settings.SettingsDetail.ShowDetailRow = false;

        settings.Settings.ShowFilterBar = GridViewStatusBarMode.Hidden;
        settings.Settings.ShowFilterRow = false;
        settings.Settings.ShowFilterRowMenu = false;
        settings.Settings.ShowFilterRowMenuLikeItem = false;
        settings.Settings.GridLines = GridLines.Horizontal;
        settings.Settings.ShowGroupButtons = false;
        settings.Settings.ShowGroupedColumns = false;
        settings.Settings.ShowGroupFooter = GridViewGroupFooterMode.Hidden;
        settings.Settings.ShowGroupPanel = false;
        settings.Settings.ShowHeaderFilterButton = false;
        settings.Settings.ShowPreview = false;
        settings.Settings.ShowStatusBar = GridViewStatusBarMode.Hidden;
        // Headers are shown for every device type except Phone. The check compares strings, so
        // deviceType must match the enum member's name exactly.
        settings.Settings.ShowColumnHeaders = (deviceType != BaseController.DeviceTypeEnum.Phone.ToString());
        settings.Settings.ShowFooter = false;
        settings.Settings.ShowGroupPanel = false;
        settings.SettingsPager.Visible = (deviceType != BaseController.DeviceTypeEnum.Phone.ToString());

        // Only non-phone devices get the bottom pager, with first and last page buttons and a
        // page-size choice from 10 to 500.
        if (deviceType != BaseController.DeviceTypeEnum.Phone.ToString())
        {
            settings.SettingsPager.Mode = GridViewPagerMode.ShowAllRecords;
            settings.SettingsPager.Position = PagerPosition.Bottom;
            settings.SettingsPager.FirstPageButton.Visible = true;
            settings.SettingsPager.LastPageButton.Visible = true;
            settings.SettingsPager.PageSizeItemSettings.Visible = true;
            settings.SettingsPager.PageSizeItemSettings.Items = new string[] { "10", "20", "50", "100", "200", "500" };
        }
        //Row-span for Grouped Columns
        settings.HtmlDataCellPrepared = (sender, e) =>
        {
            // Tags each data cell with two HTML attributes: "ci" holds the column's visible index,
            // and "item-key" holds the row's key value.
            e.Cell.Attributes.Add("ci", e.DataColumn.VisibleIndex.ToString());
            e.Cell.Attributes.Add("item-key", e.KeyValue.ToString());
            // Only a run's first cell has an entry. If MergeCells has counted two rows below it,
            // the span is 3; any other cell keeps its default span.
            if (cellRowSpans.ContainsKey(e.Cell)) e.Cell.RowSpan = cellRowSpans[e.Cell];
            // fixed width, header style and no sorting for the status column
            if (e.DataColumn.FieldName == "SessionStatus")
            {
                // These column changes repeat for every SessionStatus cell. new Unit(30) is a
                // width of 30 pixels.
                e.DataColumn.Width = new Unit(30);
                e.DataColumn.HeaderStyle.CssClass = "inactive";
                e.DataColumn.Settings.AllowSort = DefaultBoolean.False;
            }
        };


        // Loading is shown as a popup styled by the grid-loading class.
        settings.SettingsLoadingPanel.Mode = GridViewLoadingPanelMode.ShowAsPopup;
        settings.Styles.LoadingPanel.CssClass = "grid-loading";
        // The text is HTML markup with the localized Loading2 and PleaseWait resource strings
        // inserted.
        settings.SettingsLoadingPanel.Text =
            @"
                <div class='modal-dialog'>
                    <div class='modal-content text-center'>
                        <span class='img-loading'></span>
                        <h1>" + ObtaTia.UserLockLibrary.Properties.Resources.Loading2 + @"</h1>
                        <span class='font12 upper'>" + ObtaTia.UserLockLibrary.Properties.Resources.PleaseWait + @"</span>
                    </div>
                </div>";

    }

    /// <summary>
    /// Set the custom binding routes for the operations of gridviews
    /// </summary>
    /// <param name="settings">the gridview configurations</param>
    /// <param name="actionMain">the prefix of the action names</param>
    /// <param name="controller">the controller handling the operations</param>
    private static void SettingsOperationTypeAction(GridViewSettings settings, String actionMain, String controller)
    {

        // Each operation type maps to actionMain plus a fixed suffix. For example,
        // "GridViewUsersList" with "Users" sends paging to Users/GridViewUsersListPagingAction.
        settings.CustomBindingRouteValuesCollection.Add(DevExpress.Web.Mvc.GridViewOperationType.Paging, new { Controller = controller, Action = (actionMain + "PagingAction") });

        settings.CustomBindingRouteValuesCollection.Add(DevExpress.Web.Mvc.GridViewOperationType.Sorting, new { Controller = controller, Action = (actionMain + "SortingAction") });

        // Grouping is routed even though SettingsPager sets AllowGroup to false.
        settings.CustomBindingRouteValuesCollection.Add(DevExpress.Web.Mvc.GridViewOperationType.Grouping, new { Controller = controller, Action = (actionMain + "GroupingAction") });

        settings.CustomBindingRouteValuesCollection.Add(DevExpress.Web.Mvc.GridViewOperationType.Filtering, new { Controller = controller, Action = (actionMain + "FilteringAction") });
    }

    /// <summary>
    /// Merges one data cell into the run above it. A cell whose previous row has equal value and
    /// key is removed from its row, and the run's first cell gains one row of span. A run opens
    /// when the next row matches and closes when it does not.
    /// </summary>
    private static void MergeCells(GridViewDataColumn column, int visibleIndex, TableCell cell, string keyFieldName, MVCxGridView gridView, Dictionary<TableCell, int> cellRowSpans, Dictionary<GridViewDataColumn, TableCell> mergedCells)
    {
        // Cells in these four fields are never merged, so every row keeps its own cell for them.
        var shouldNotMergeColumns = new List<string>()
        {
            "SessionDisplayName",
            "SessionStatus",
            "SessionType",
            "SessionLastActivity",
        };
        if (!shouldNotMergeColumns.Contains(column.FieldName))
        {
            // Computed once, because the result both opens the run here and closes it at the end.
            var nextSame = IsNextRowHasSameData(column, visibleIndex, keyFieldName, gridView);
            // The anchor is stored only if no run is open, so later rows of the run keep pointing
            // at its first cell.
            if (nextSame && !mergedCells.ContainsKey(column))
            {
                mergedCells[column] = cell;
            }
            // A cell equal to the one above is removed from its row, and that row gets the
            // "merged" CSS class.
            if (IsPrevRowHasSameData(column, visibleIndex, keyFieldName, gridView))
            {
                ((TableRow)cell.Parent).CssClass = "merged";
                ((TableRow)cell.Parent).Cells.Remove(cell);
                // The removed cell is counted only if a run's first cell is recorded for this
                // column.
                if (mergedCells.ContainsKey(column))
                {
                    var mergedCell = mergedCells[column];
                    if (!cellRowSpans.ContainsKey(mergedCell))
                    {
                        // Starts at 1 for the anchor's own row, so the first removed follower
                        // makes the span 2 and the second makes it 3.
                        cellRowSpans[mergedCell] = 1;
                    }
                    cellRowSpans[mergedCell]++;
                }
            }
            // When the next row differs, the run ends. The next matching pair then records a new
            // anchor. For example, for rows A, A, B of the same key column, row 0 anchors, row 1
            // is removed with span 2, and the run closes.
            if (!nextSame)
            {
                mergedCells.Remove(column);
            }
        }
    }

    /// <summary>
    /// Reports whether the row after visibleIndex holds equal data. The last row never has a next
    /// row.
    /// </summary>
    static bool IsNextRowHasSameData(GridViewDataColumn column, int visibleIndex, string keyFieldName, MVCxGridView gridView)
    {
        // VisibleRowCount - 1 is the index of the last visible row, so nothing is compared past
        // it.
        if (visibleIndex >= gridView.VisibleRowCount - 1)
            return false;
        return IsSameData(column.FieldName, visibleIndex, visibleIndex + 1,
            keyFieldName, gridView);
    }

    /// <summary>
    /// Reports whether the row before visibleIndex holds equal data. Returns false at
    /// VisibleStartIndex, the first row the grid displays, so no cell there is removed.
    /// </summary>
    static bool IsPrevRowHasSameData(GridViewDataColumn column, int visibleIndex, string keyFieldName, MVCxGridView gridView)
    {
        if (visibleIndex <= gridView.VisibleStartIndex)
            return false;
        return IsSameData(column.FieldName, visibleIndex, visibleIndex - 1,
            keyFieldName, gridView);
    }

    /// <summary>
    /// Two rows match only if both the field value and the key value are equal, and only if the row
    /// being compared is a data row.
    /// </summary>
    static bool IsSameData(string fieldName, int visibleIndex1, int visibleIndex2, string keyFieldName, MVCxGridView gridView)
    {
        // A group row at visibleIndex2 never matches, so runs stop at group boundaries.
        if (gridView.GetRowLevel(visibleIndex2) != gridView.GroupCount)
            return false;
        var value1 = gridView.GetRowValues(visibleIndex1, fieldName);
        var value2 = gridView.GetRowValues(visibleIndex2, fieldName);
        // object.Equals treats two nulls as equal, so empty values in consecutive rows with the
        // same key merge too.
        if (object.Equals(value1, value2))
        {
            // The key is compared as well, so an equal value in a row with another key starts a
            // separate cell.
            var key1 = gridView.GetRowValues(visibleIndex1, keyFieldName);
            var key2 = gridView.GetRowValues(visibleIndex2, keyFieldName);
            if (object.Equals(key1, key2))
                return true;
        }
        return false;
    }

}
