// Stand-in for the DevExpress XtraGrid GridView (not served by any registry here): the table view of a grid
// control. This part holds its options, appearances, events, group texts, master-detail rows (detail views are
// copies of the level templates bound to the child rows) and the dialogs it opens (find panel, date filter
// popup, custom filter dialog, filter builder); GridViewDisplay.cs shows it through the grid's DataGridView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Controls;
using DevExpress.XtraGrid.Filter;
using DevExpress.XtraGrid.FilterEditor;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>A grid view: rows and columns, with grouping, master-detail rows, find panel and filters.</summary>
    public partial class GridView : ColumnView
    {
        BorderStyles borderStyle = BorderStyles.Default;
        int rowHeight = -1;
        int columnPanelRowHeight = -1;
        string groupFormat = "{0}: [#image]{1} {2}";
        readonly Dictionary<object, DetailState> details = new Dictionary<object, DetailState>();

        class DetailState
        {
            public int RelationIndex;
            public GridView View;
        }

        public GridView()
        {
            OptionsBehavior = Hook(new GridOptionsBehavior());
            OptionsCustomization = Hook(new GridOptionsCustomization());
            OptionsDetail = Hook(new GridOptionsDetail());
            OptionsFind = Hook(new ColumnViewOptionsFind());
            OptionsLayout = new OptionsLayoutGrid();
            OptionsMenu = new GridOptionsMenu();
            OptionsNavigation = new GridOptionsNavigation();
            OptionsSelection = Hook(new GridOptionsSelection());
            OptionsView = Hook(new GridOptionsView());
            Appearance = new GridViewAppearances();
            Appearance.Changed = Invalidate;
            LevelIndent = -1;
            DetailVerticalIndent = 0;
            FocusRectStyle = DrawFocusRectStyle.CellFocus;
        }

        T Hook<T>(T options) where T : ViewOptionsBase
        {
            options.Changed = OnOptionsChanged;
            return options;
        }

        protected override string ViewName { get { return "GridView"; } }

        #region Options and appearance

        public GridOptionsBehavior OptionsBehavior { get; private set; }
        public GridOptionsCustomization OptionsCustomization { get; private set; }
        public GridOptionsDetail OptionsDetail { get; private set; }
        public ColumnViewOptionsFind OptionsFind { get; private set; }
        public OptionsLayoutGrid OptionsLayout { get; private set; }
        public GridOptionsMenu OptionsMenu { get; private set; }
        public GridOptionsNavigation OptionsNavigation { get; private set; }
        public GridOptionsSelection OptionsSelection { get; private set; }
        public GridOptionsView OptionsView { get; private set; }

        public GridViewAppearances Appearance { get; private set; }

        public BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; OnOptionsChanged(); }
        }

        /// <summary>The height of data rows (-1: the height the font needs).</summary>
        public int RowHeight
        {
            get { return rowHeight; }
            set { rowHeight = value; OnOptionsChanged(); }
        }

        /// <summary>The height of the column header row (-1: the height the font needs).</summary>
        public int ColumnPanelRowHeight
        {
            get { return columnPanelRowHeight; }
            set { columnPanelRowHeight = value; OnOptionsChanged(); }
        }

        /// <summary>The text of group rows: {0} the column caption, {1} the value, {2} the summary.</summary>
        public string GroupFormat
        {
            get { return groupFormat; }
            set { groupFormat = value ?? string.Empty; Invalidate(); }
        }

        public int LevelIndent { get; set; }

        public int DetailVerticalIndent { get; set; }

        public DrawFocusRectStyle FocusRectStyle { get; set; }

        public object Images { get; set; }

        public override bool IsEditing { get { return IsEditingCore; } }

        protected override bool AutoExpandGroups { get { return OptionsBehavior.AutoExpandAllGroups; } }

        protected override bool IsMultiSelect { get { return OptionsSelection.MultiSelect; } }

        protected override bool ShowGroupedColumnsCore { get { return OptionsView.ShowGroupedColumns; } }

        protected override bool LayoutAddNewColumns { get { return OptionsLayout.Columns.AddNewColumns; } }

        protected override bool LayoutRemoveOldColumns { get { return OptionsLayout.Columns.RemoveOldColumns; } }

        #endregion

        #region Events

        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
        public event CustomDrawEventHandler CustomDrawEmptyForeground;
        public event RowCellStyleEventHandler RowCellStyle;
        public event GroupLevelStyleEventHandler GroupLevelStyle;
        public event CellMergeEventHandler CellMerge;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event CustomMasterRowEventHandler MasterRowExpanded;
        public event CustomFilterDialogEventHandler CustomFilterDialog;
        public event FilterPopupListBoxEventHandler ShowFilterPopupListBox;
        public event FilterPopupCheckedListBoxEventHandler ShowFilterPopupCheckedListBox;

        #endregion

        #region Editors of cells

        /// <summary>The editor of a cell: the column's ColumnEdit unless CustomRowCellEdit chooses another.</summary>
        internal override RepositoryItem GetRowCellRepositoryItem(int rowHandle, GridColumn column)
        {
            RepositoryItem item = column != null ? column.ColumnEdit : null;
            CustomRowCellEditEventHandler handler = CustomRowCellEdit;
            if (handler == null || column == null || !IsDataRow(rowHandle)) return item;
            // DevExpress hands the handler the column's default editor when it has none of its own.
            RepositoryItem defaultEdit = item;
            if (defaultEdit == null && !defaultEdits.TryGetValue(column, out defaultEdit))
                defaultEdits[column] = defaultEdit = column.ColumnType == typeof(bool) ? (RepositoryItem)new RepositoryItemCheckEdit() : new RepositoryItemTextEdit();
            CustomRowCellEditEventArgs e = new CustomRowCellEditEventArgs(rowHandle, column, defaultEdit, GetRowCellValue(rowHandle, column));
            handler(this, e);
            return e.RepositoryItem;
        }

        readonly Dictionary<GridColumn, RepositoryItem> defaultEdits = new Dictionary<GridColumn, RepositoryItem>();

        #endregion

        #region Group rows

        /// <summary>The text of a group row made by GroupFormat ({0} caption, {1} value text, {2} summary).</summary>
        public string GetGroupRowDisplayText(int rowHandle)
        {
            GridColumn column = GetGroupRowColumn(rowHandle);
            if (column == null) return string.Empty;
            object value = GetGroupRowValue(rowHandle);
            string valueText = GetDisplayTextCore(rowHandle, -1, column, value);
            string summary = GetGroupSummaryText(rowHandle);
            // The [#image] token is removed and nothing is drawn in its place. DevExpress draws
            // the group row image at that spot.
            string format = (groupFormat ?? "{1}").Replace("[#image]", string.Empty);
            try
            {
                return string.Format(format, column.GetTextCaption(), valueText, summary).Trim();
            }
            catch (FormatException)
            {
                return column.GetTextCaption() + ": " + valueText;
            }
        }

        string GetGroupSummaryText(int rowHandle)
        {
            // This stub always returns an empty string, so {2} in GroupFormat never shows
            // anything. DevExpress fills it with the text of the view's group summary items.
            return string.Empty;
        }

        #endregion

        #region Master-detail

        DataRowView GetMasterRowView(int rowHandle)
        {
            return GetRow(rowHandle) as DataRowView;
        }

        /// <summary>The number of relations (detail levels) a master row has.</summary>
        public int GetRelationCount(int rowHandle)
        {
            if (!OptionsDetail.EnableMasterViewMode) return 0;
            // In this stub a row has relations only when it is a DataRowView, counted from its
            // table's child relations. DevExpress also treats list-typed properties of other row
            // objects as detail relations.
            DataRowView row = GetMasterRowView(rowHandle);
            return row != null ? row.Row.Table.ChildRelations.Count : 0;
        }

        public bool IsMasterRow(int rowHandle) { return GetRelationCount(rowHandle) > 0; }

        public bool IsMasterRowEmpty(int rowHandle) { return IsMasterRowEmptyEx(rowHandle, 0); }

        /// <summary>True when the master row has no child rows in the relation.</summary>
        public bool IsMasterRowEmptyEx(int rowHandle, int relationIndex)
        {
            DataRowView row = GetMasterRowView(rowHandle);
            if (row == null || relationIndex < 0 || relationIndex >= row.Row.Table.ChildRelations.Count) return true;
            return row.Row.GetChildRows(row.Row.Table.ChildRelations[relationIndex]).Length == 0;
        }

        public bool GetMasterRowExpanded(int rowHandle)
        {
            object row = GetRow(rowHandle);
            return row != null && details.ContainsKey(row);
        }

        public void SetMasterRowExpanded(int rowHandle, bool expand)
        {
            SetMasterRowExpandedEx(rowHandle, 0, expand);
        }

        /// <summary>Shows (below the row) or hides the child rows of a master row in one of its relations.</summary>
        public void SetMasterRowExpandedEx(int rowHandle, int relationIndex, bool expand)
        {
            object row = GetRow(rowHandle);
            if (row == null) return;
            if (!expand)
            {
                DetailState state;
                if (!details.TryGetValue(row, out state)) return;
                details.Remove(row);
                state.View.Dispose();
                RefreshDisplayRows();
                return;
            }
            if (GetRelationCount(rowHandle) <= relationIndex || relationIndex < 0) return;
            if (IsMasterRowEmptyEx(rowHandle, relationIndex) && !OptionsDetail.AllowExpandEmptyDetails) return;
            DetailState existing;
            if (details.TryGetValue(row, out existing))
            {
                if (existing.RelationIndex == relationIndex) return;
                details.Remove(row);
                existing.View.Dispose();
            }
            GridView detail = CreateDetailView(rowHandle, relationIndex);
            if (detail == null) return;
            details[row] = new DetailState { RelationIndex = relationIndex, View = detail };
            RefreshDisplayRows();
            CustomMasterRowEventHandler expanded = MasterRowExpanded;
            if (expanded != null) expanded(this, new CustomMasterRowEventArgs(rowHandle, relationIndex));
        }

        /// <summary>The shown detail view of an expanded master row (null when the row is not expanded).</summary>
        public BaseView GetDetailView(int rowHandle, int relationIndex)
        {
            object row = GetRow(rowHandle);
            DetailState state;
            if (row != null && details.TryGetValue(row, out state) && state.RelationIndex == relationIndex) return state.View;
            return null;
        }

        GridView CreateDetailView(int rowHandle, int relationIndex)
        {
            DataRowView row = GetMasterRowView(rowHandle);
            if (row == null) return null;
            DataRelation relation = row.Row.Table.ChildRelations[relationIndex];
            BaseView template = GridControl != null ? GridControl.LevelTree.FindTemplate(relation.RelationName) : null;
            GridView pattern = template as GridView;
            GridView detail = pattern != null ? pattern.CreateCopy() as GridView : new GridView();
            if (detail == null) detail = new GridView();
            if (pattern != null)
            {
                detail.CopyEventHandlersFrom(pattern);
                detail.AssignFrom(pattern);
            }
            detail.AttachAsDetail(GridControl, this, pattern ?? (BaseView)this);
            detail.SetDataSource(row.CreateChildView(relation), null);
            return detail;
        }

        /// <summary>Copies the columns, options and appearances of a template view.</summary>
        internal void AssignFrom(GridView pattern)
        {
            BeginUpdateColumns();
            try
            {
                Columns.Clear();
                foreach (GridColumn source in pattern.Columns)
                {
                    GridColumn column = new GridColumn();
                    column.Name = source.Name;
                    column.FieldName = source.FieldName;
                    column.FieldNameSortGroup = source.FieldNameSortGroup;
                    column.Caption = source.Caption;
                    column.Width = source.Width;
                    column.ColumnEdit = source.ColumnEdit;
                    column.UnboundType = source.UnboundType;
                    column.AppearanceCell.Assign(source.AppearanceCell);
                    column.AppearanceHeader.Assign(source.AppearanceHeader);
                    column.DisplayFormat.Assign(source.DisplayFormat);
                    ViewOptionsBase.CopyProperties(source.OptionsColumn, column.OptionsColumn);
                    ViewOptionsBase.CopyProperties(source.OptionsFilter, column.OptionsFilter);
                    Columns.Add(column);
                    column.RawVisibleIndex = source.RawVisibleIndex;
                    column.RawGroupIndex = source.RawGroupIndex;
                    column.RawSortIndex = source.RawSortIndex;
                    column.SortOrder = source.SortOrder;
                    column.RawSortIndex = source.RawSortIndex;
                }
            }
            finally
            {
                EndUpdateColumns();
            }
            OptionsBehavior.Assign(pattern.OptionsBehavior);
            OptionsCustomization.Assign(pattern.OptionsCustomization);
            OptionsDetail.Assign(pattern.OptionsDetail);
            OptionsSelection.Assign(pattern.OptionsSelection);
            OptionsView.Assign(pattern.OptionsView);
            OptionsNavigation.Assign(pattern.OptionsNavigation);
            OptionsFind.Assign(pattern.OptionsFind);
            Appearance.Assign(pattern.Appearance);
            rowHeight = pattern.rowHeight;
            groupFormat = pattern.groupFormat;
            Name = pattern.Name;
        }

        /// <summary>Drops the detail views whose master rows are gone.</summary>
        void PruneDetails()
        {
            if (details.Count == 0) return;
            List<object> gone = new List<object>();
            foreach (object row in details.Keys)
            {
                bool found = false;
                for (int h = 0; h < DataRowCount && !found; h++) found = ReferenceEquals(GetRow(h), row);
                if (!found) gone.Add(row);
            }
            foreach (object row in gone)
            {
                details[row].View.Dispose();
                details.Remove(row);
            }
        }

        #endregion

        #region Hit test and view info

        public GridHitInfo CalcHitInfo(Point point)
        {
            return CalcHitInfoCore(point);
        }

        public GridHitInfo CalcHitInfo(int x, int y)
        {
            return CalcHitInfo(new Point(x, y));
        }

        public override BaseViewInfo GetViewInfo()
        {
            return new GridViewInfo(this);
        }

        #endregion

        #region Dialogs

        /// <summary>Makes the find panel (search box with Find/Clear/Close buttons).</summary>
        protected virtual FindControl CreateFindPanel(object findPanelProperties)
        {
            return new FindControl(this, findPanelProperties);
        }

        internal FindControl CreateFindPanelCore()
        {
            return CreateFindPanel(OptionsFind);
        }

        /// <summary>Makes the date filter popup of a date column.</summary>
        protected virtual DateFilterPopup CreateDateFilterPopup(GridColumn column, Control ownerControl, object creator)
        {
            return new DateFilterPopup(this, column, ownerControl, creator);
        }

        /// <summary>Makes the dialog where the user writes a filter condition for a column.</summary>
        protected virtual FilterCustomDialog CreateCustomFilterDialog(GridColumn column)
        {
            return new FilterCustomDialog(column);
        }

        /// <summary>Makes the filter builder dialog over the filterable columns.</summary>
        protected virtual Form CreateFilterBuilderDialog(FilterColumnCollection filterColumns, FilterColumn defaultFilterColumn)
        {
            return new FilterBuilderForm(this, filterColumns, defaultFilterColumn);
        }

        public void HideFindPanel()
        {
            if (GridControl != null) GridControl.HideFindPanel(this);
        }

        /// <summary>Opens the custom filter dialog of a column (CustomFilterDialog may handle it instead).</summary>
        public void ShowCustomFilterDialog(GridColumn column)
        {
            if (column == null) return;
            CustomFilterDialogEventArgs e = new CustomFilterDialogEventArgs(column, column.FilterInfo);
            CustomFilterDialogEventHandler handler = CustomFilterDialog;
            if (handler != null) handler(this, e);
            if (e.Handled)
            {
                if (e.FilterInfo != null && e.FilterInfo != column.FilterInfo) column.FilterInfo = e.FilterInfo;
                return;
            }
            using (FilterCustomDialog dialog = CreateCustomFilterDialog(column))
            {
                if (dialog == null) return;
                if (dialog.ShowDialog(GridControl != null ? GridControl.FindForm() : null) == DialogResult.OK)
                    column.FilterInfo = dialog.FilterInfo;
            }
        }

        internal bool RaiseShowFilterPopupListBox(FilterPopupListBoxEventArgs e)
        {
            FilterPopupListBoxEventHandler handler = ShowFilterPopupListBox;
            if (handler != null) handler(this, e);
            return true;
        }

        internal DateFilterPopup CreateDateFilterPopupCore(GridColumn column, Control ownerControl)
        {
            return CreateDateFilterPopup(column, ownerControl, this);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (DetailState state in details.Values) state.View.Dispose();
                details.Clear();
                DetachDisplay();
            }
            base.Dispose(disposing);
        }
    }
}
