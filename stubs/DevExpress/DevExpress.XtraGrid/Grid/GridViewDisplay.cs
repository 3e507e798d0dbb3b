// Stand-in for the DevExpress XtraGrid GridView painting and input (not served by any registry here): the view
// shows its rows through the DataGridView of its grid control in virtual mode: one display row per shown row
// (group rows drawn across the row, the child rows of expanded master rows below them), cell texts and styles
// from the view, custom drawing through the view's events, and the user's clicks, keys, edits, sorting and
// selection turned into the view's focus, selection, values and events.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public partial class GridView
    {
        struct DisplayRow
        {
            public GridView View;
            public int RowHandle;

            public DisplayRow(GridView view, int rowHandle)
            {
                View = view;
                RowHandle = rowHandle;
            }
        }

        GridDataView display;
        readonly List<DisplayRow> displayRows = new List<DisplayRow>();
        readonly List<GridColumn> displayColumns = new List<GridColumn>();
        readonly GridGroupRowPainter groupPainter = new GridGroupRowPainter();
        bool syncing;
        bool displayDirty;
        MouseEventArgs lastMouseUp;
        const int DetailButtonSize = 9;

        #region Attach / detach

        /// <summary>The view whose DataGridView shows this view (the main view for a detail view).</summary>
        internal GridView RootView
        {
            get
            {
                GridView view = this;
                while (view.ParentView is GridView) view = (GridView)view.ParentView;
                return view;
            }
        }

        internal GridDataView Display { get { return RootView.display; } }

        internal void AttachDisplay(GridDataView grid)
        {
            if (display == grid) return;
            DetachDisplay();
            display = grid;
            grid.CellValueNeeded += Grid_CellValueNeeded;
            grid.CellValuePushed += Grid_CellValuePushed;
            grid.CellFormatting += Grid_CellFormatting;
            grid.CellPainting += Grid_CellPainting;
            grid.RowPrePaint += Grid_RowPrePaint;
            grid.CurrentCellChanged += Grid_CurrentCellChanged;
            grid.RowValidating += Grid_RowValidating;
            grid.CellValidating += Grid_CellValidating;
            grid.CellBeginEdit += Grid_CellBeginEdit;
            grid.SelectionChanged += Grid_SelectionChanged;
            grid.CellMouseClick += Grid_CellMouseClick;
            grid.CellMouseDoubleClick += Grid_CellMouseDoubleClick;
            grid.ColumnHeaderMouseClick += Grid_ColumnHeaderMouseClick;
            grid.ColumnWidthChanged += Grid_ColumnWidthChanged;
            grid.ColumnDisplayIndexChanged += Grid_ColumnDisplayIndexChanged;
            grid.MouseDown += Grid_MouseDown;
            grid.MouseUp += Grid_MouseUp;
            grid.MouseMove += Grid_MouseMove;
            grid.Click += Grid_Click;
            grid.DoubleClick += Grid_DoubleClick;
            grid.KeyDown += Grid_KeyDown;
            grid.KeyUp += Grid_KeyUp;
            grid.KeyPress += Grid_KeyPress;
            grid.Paint += Grid_Paint;
            grid.DataError += Grid_DataError;
            grid.EditingControlShowing += Grid_EditingControlShowing;
            grid.Enter += Grid_Enter;
            grid.Leave += Grid_Leave;
            RebuildDisplay();
        }

        internal void DetachDisplay()
        {
            GridDataView grid = display;
            if (grid == null) return;
            display = null;
            grid.CellValueNeeded -= Grid_CellValueNeeded;
            grid.CellValuePushed -= Grid_CellValuePushed;
            grid.CellFormatting -= Grid_CellFormatting;
            grid.CellPainting -= Grid_CellPainting;
            grid.RowPrePaint -= Grid_RowPrePaint;
            grid.CurrentCellChanged -= Grid_CurrentCellChanged;
            grid.RowValidating -= Grid_RowValidating;
            grid.CellValidating -= Grid_CellValidating;
            grid.CellBeginEdit -= Grid_CellBeginEdit;
            grid.SelectionChanged -= Grid_SelectionChanged;
            grid.CellMouseClick -= Grid_CellMouseClick;
            grid.CellMouseDoubleClick -= Grid_CellMouseDoubleClick;
            grid.ColumnHeaderMouseClick -= Grid_ColumnHeaderMouseClick;
            grid.ColumnWidthChanged -= Grid_ColumnWidthChanged;
            grid.ColumnDisplayIndexChanged -= Grid_ColumnDisplayIndexChanged;
            grid.MouseDown -= Grid_MouseDown;
            grid.MouseUp -= Grid_MouseUp;
            grid.MouseMove -= Grid_MouseMove;
            grid.Click -= Grid_Click;
            grid.DoubleClick -= Grid_DoubleClick;
            grid.KeyDown -= Grid_KeyDown;
            grid.KeyUp -= Grid_KeyUp;
            grid.KeyPress -= Grid_KeyPress;
            grid.Paint -= Grid_Paint;
            grid.DataError -= Grid_DataError;
            grid.EditingControlShowing -= Grid_EditingControlShowing;
            grid.Enter -= Grid_Enter;
            grid.Leave -= Grid_Leave;
            syncing = true;
            try
            {
                grid.RowCount = 0;
                grid.Columns.Clear();
            }
            finally
            {
                syncing = false;
            }
            displayRows.Clear();
            displayColumns.Clear();
        }

        internal void AttachAsDetail(GridControl control, GridView parent, BaseView source)
        {
            AttachAsDetailCore(control, parent, source);
        }

        #endregion

        #region Rebuilding the display

        void OnOptionsChanged()
        {
            if (IsInitializing) { displayDirty = true; return; }
            if (display != null) RebuildDisplay();
            else if (ParentView is GridView) RootView.RefreshDisplayRows();
            if (GridControl != null) GridControl.OnViewOptionsChanged(this);
        }

        protected override void OnEndInit()
        {
            base.OnEndInit();
            if (displayDirty)
            {
                displayDirty = false;
                if (display != null) RebuildDisplay();
            }
            if (GridControl != null) GridControl.OnViewOptionsChanged(this);
        }

        protected override void OnColumnsLayoutChanged(bool dataChanged)
        {
            base.OnColumnsLayoutChanged(dataChanged);
            if (IsInitializing) { displayDirty = true; return; }
            if (display != null) RebuildDisplay();
            else if (ParentView is GridView) RootView.RefreshDisplayRows();
        }

        protected override void OnRowsChanged()
        {
            if (display != null) RefreshDisplayRows();
            else if (ParentView is GridView) RootView.RefreshDisplayRows();
        }

        public override void LayoutChanged()
        {
            if (display != null) RebuildDisplay();
        }

        public override void Invalidate()
        {
            GridDataView grid = Display;
            if (grid != null) grid.Invalidate();
        }

        internal override void InvalidateRow(int rowHandle)
        {
            GridDataView grid = Display;
            if (grid == null) return;
            int index = RootView.FindDisplayIndex(this, rowHandle);
            if (index >= 0 && index < grid.RowCount) grid.InvalidateRow(index);
            else grid.Invalidate();
        }

        /// <summary>Rebuilds the display columns and rows and applies the options.</summary>
        void RebuildDisplay()
        {
            GridDataView grid = display;
            if (grid == null) return;
            syncing = true;
            try
            {
                ApplyDisplayOptions(grid);
                List<GridColumn> shown = GetShownColumns();
                bool same = shown.Count == displayColumns.Count && grid.Columns.Count == shown.Count;
                for (int i = 0; same && i < shown.Count; i++) same = shown[i] == displayColumns[i];
                if (!same)
                {
                    if (grid.IsCurrentCellInEditMode) grid.CancelEdit();
                    grid.RowCount = 0;
                    grid.Columns.Clear();
                    displayColumns.Clear();
                    foreach (GridColumn column in shown)
                    {
                        // Every shown column is a plain text box column, so a cell edits as free
                        // text whatever its repository item is; DevExpress instead opens the
                        // item's own in-place editor, such as a drop-down combo or a date picker.
                        DataGridViewTextBoxColumn gridColumn = new DataGridViewTextBoxColumn();
                        gridColumn.Tag = column;
                        gridColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                        gridColumn.Name = string.IsNullOrEmpty(column.Name) ? column.FieldName : column.Name;
                        grid.Columns.Add(gridColumn);
                        displayColumns.Add(column);
                    }
                }
                bool autoWidth = OptionsView.ColumnAutoWidth;
                for (int i = 0; i < displayColumns.Count; i++)
                {
                    GridColumn column = displayColumns[i];
                    DataGridViewColumn gridColumn = grid.Columns[i];
                    gridColumn.HeaderText = column.OptionsColumn.ShowCaption ? column.GetTextCaption() : string.Empty;
                    gridColumn.ToolTipText = column.ToolTip ?? string.Empty;
                    gridColumn.ReadOnly = false;
                    gridColumn.Resizable = column.OptionsColumn.AllowSize && !column.OptionsColumn.FixedWidth && OptionsCustomization.AllowColumnResizing ? DataGridViewTriState.True : DataGridViewTriState.False;
                    gridColumn.MinimumWidth = Math.Max(2, column.MinWidth);
                    if (autoWidth && !column.OptionsColumn.FixedWidth)
                    {
                        gridColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        gridColumn.FillWeight = Math.Max(1, column.Width);
                    }
                    else
                    {
                        gridColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        gridColumn.Width = Math.Max(gridColumn.MinimumWidth, column.Width);
                    }
                    gridColumn.HeaderCell.SortGlyphDirection = column.RawGroupIndex < 0 && column.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending
                        : column.RawGroupIndex < 0 && column.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
                    DataGridViewCellStyle headerStyle = gridColumn.HeaderCell.Style;
                    AppearanceObject header = new AppearanceObject(Appearance.HeaderPanel);
                    if (column.AppearanceHeader.Options.UseFont) header.Font = column.AppearanceHeader.Font;
                    if (header.Options.UseFont) headerStyle.Font = header.Font;
                    if (header.Options.UseForeColor) headerStyle.ForeColor = header.ForeColor;
                    if (header.Options.UseBackColor) headerStyle.BackColor = header.BackColor;
                    headerStyle.WrapMode = header.TextOptions.WordWrap == WordWrap.Wrap ? DataGridViewTriState.True : DataGridViewTriState.False;
                }
                RefreshDisplayRowsCore();
            }
            finally
            {
                syncing = false;
            }
            grid.Invalidate();
        }

        void ApplyDisplayOptions(GridDataView grid)
        {
            grid.ReadOnly = false;
            grid.MultiSelect = OptionsSelection.MultiSelect;
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            grid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            grid.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            grid.AllowUserToResizeColumns = OptionsCustomization.AllowColumnResizing;
            grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            // An auto-width view fits its columns to its width: it has no horizontal scroll bar.
            grid.ScrollBars = OptionsView.ColumnAutoWidth ? ScrollBars.Vertical : ScrollBars.Both;
            int height = rowHeight > 0 ? rowHeight : Math.Max(18, (Appearance.Row.Options.UseFont ? Appearance.Row.Font : grid.Font).Height + 7);
            if (grid.RowTemplate.Height != height)
            {
                grid.RowCount = 0;
                grid.RowTemplate.Height = height;
            }
            if (columnPanelRowHeight > 0)
            {
                grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                grid.ColumnHeadersHeight = Math.Max(4, columnPanelRowHeight);
            }
            else grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid.BackgroundColor = Appearance.Empty.Options.UseBackColor ? Appearance.Empty.BackColor : SystemColors.Window;
            Color lines = Appearance.HorzLine.Options.UseBackColor ? Appearance.HorzLine.BackColor : SystemColors.ControlLight;
            grid.GridColor = lines;
            bool horizontal = OptionsView.ShowHorizontalLines != DefaultBoolean.False;
            bool vertical = OptionsView.ShowVerticalLines != DefaultBoolean.False;
            grid.CellBorderStyle = horizontal && vertical ? DataGridViewCellBorderStyle.Single
                : horizontal ? DataGridViewCellBorderStyle.SingleHorizontal
                : vertical ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.None;
            switch (borderStyle)
            {
                case BorderStyles.NoBorder: grid.BorderStyle = System.Windows.Forms.BorderStyle.None; break;
                case BorderStyles.Style3D: grid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D; break;
                default: grid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; break;
            }
            if (Appearance.Row.Options.UseFont) grid.DefaultCellStyle.Font = Appearance.Row.Font;
        }

        /// <summary>Rebuilds the list of display rows (rows of this view and of the expanded details).</summary>
        internal void RefreshDisplayRows()
        {
            if (display == null) return;
            bool old = syncing;
            syncing = true;
            try
            {
                RefreshDisplayRowsCore();
            }
            finally
            {
                syncing = old;
            }
            display.Invalidate();
        }

        void RefreshDisplayRowsCore()
        {
            GridDataView grid = display;
            PruneDetails();
            displayRows.Clear();
            if (OptionsView.ShowAutoFilterRow) displayRows.Add(new DisplayRow(this, AutoFilterRowHandle));
            AddDisplayRows(this, displayRows);
            if (grid.IsCurrentCellInEditMode) grid.CancelEdit();
            int count = grid.Columns.Count == 0 ? 0 : displayRows.Count;
            if (grid.RowCount != count)
            {
                // Removing rows one by one is slow in the DataGridView: shrinking starts from an empty grid.
                if (count < grid.RowCount) grid.Rows.Clear();
                grid.RowCount = count;
            }
            SyncCurrentCell();
            SyncSelection();
        }

        static void AddDisplayRows(GridView view, List<DisplayRow> rows)
        {
            for (int i = 0; i < view.RowCount; i++)
            {
                int handle = view.GetVisibleRowHandle(i);
                rows.Add(new DisplayRow(view, handle));
                if (view.details.Count == 0 || !view.IsDataRow(handle)) continue;
                object row = view.GetRow(handle);
                DetailState state;
                if (row != null && view.details.TryGetValue(row, out state)) AddDisplayRows(state.View, rows);
            }
        }

        int FindDisplayIndex(GridView view, int rowHandle)
        {
            for (int i = 0; i < displayRows.Count; i++)
                if (displayRows[i].View == view && displayRows[i].RowHandle == rowHandle) return i;
            return -1;
        }

        bool TryGetRow(int rowIndex, out DisplayRow row)
        {
            if (rowIndex >= 0 && rowIndex < displayRows.Count)
            {
                row = displayRows[rowIndex];
                return true;
            }
            row = default(DisplayRow);
            return false;
        }

        GridColumn GetDisplayColumn(int columnIndex)
        {
            return columnIndex >= 0 && columnIndex < displayColumns.Count ? displayColumns[columnIndex] : null;
        }

        /// <summary>The column of <paramref name="view"/> shown in a display column (detail views: by field name).</summary>
        static GridColumn MapColumn(GridView view, GridColumn displayColumn)
        {
            if (displayColumn == null) return null;
            if (displayColumn.View == view) return displayColumn;
            GridColumn column = view.Columns.ColumnByFieldName(displayColumn.FieldName);
            return column != null && column.Visible ? column : null;
        }

        int DisplayColumnIndex(GridView view, GridColumn column)
        {
            GridView root = RootView;
            for (int i = 0; i < root.displayColumns.Count; i++)
                if (MapColumn(view, root.displayColumns[i]) == column) return i;
            return -1;
        }

        /// <summary>Moves the current cell of the DataGridView to the focused row (and column).</summary>
        void SyncCurrentCell()
        {
            GridDataView grid = display;
            if (grid == null || grid.Columns.Count == 0) return;
            GridView focusedView = GridControl != null && GridControl.FocusedView is GridView && ((GridView)GridControl.FocusedView).RootView == this
                ? (GridView)GridControl.FocusedView : this;
            int index = FindDisplayIndex(focusedView, focusedView.FocusedRowHandle);
            if (index < 0 && focusedView != this) index = FindDisplayIndex(this, FocusedRowHandle);
            if (index < 0 || index >= grid.RowCount)
            {
                if (grid.CurrentCell != null) grid.CurrentCell = null;
                return;
            }
            int columnIndex = grid.CurrentCell != null ? grid.CurrentCell.ColumnIndex : -1;
            GridColumn focusedColumn = focusedView.FocusedColumn;
            if (focusedColumn != null)
            {
                int wanted = DisplayColumnIndex(focusedView, focusedColumn);
                if (wanted >= 0) columnIndex = wanted;
            }
            if (columnIndex < 0 || columnIndex >= grid.Columns.Count) columnIndex = FirstVisibleDisplayColumn(grid);
            if (columnIndex < 0) return;
            if (grid.CurrentCell == null || grid.CurrentCell.RowIndex != index || grid.CurrentCell.ColumnIndex != columnIndex)
            {
                try
                {
                    grid.CurrentCell = grid.Rows[index].Cells[columnIndex];
                }
                catch (InvalidOperationException) { }
                // Mono's DataGridView may still hold a current row of the rows it had before.
                catch (ArgumentOutOfRangeException) { }
            }
        }

        static int FirstVisibleDisplayColumn(DataGridView grid)
        {
            foreach (DataGridViewColumn column in grid.Columns)
                if (column.Visible) return column.Index;
            return -1;
        }

        /// <summary>Mirrors the views' selections into the DataGridView's selected rows.</summary>
        void SyncSelection()
        {
            GridDataView grid = display;
            if (grid == null || !grid.MultiSelect) return;
            for (int i = 0; i < displayRows.Count && i < grid.RowCount; i++)
            {
                DisplayRow row = displayRows[i];
                bool wanted = row.View.IsRowSelected(row.RowHandle);
                DataGridViewRow gridRow = grid.Rows.SharedRow(i);
                bool current = i >= 0 && (gridRow.Index >= 0 ? gridRow.Selected : (grid.Rows.GetRowState(i) & DataGridViewElementStates.Selected) != 0);
                if (wanted != current) grid.Rows[i].Selected = wanted;
            }
        }

        protected override void OnFocusedRowChanged(int oldHandle, int newHandle)
        {
            GridView root = RootView;
            if (root.display == null || root.syncing) return;
            root.syncing = true;
            try
            {
                root.SyncCurrentCell();
            }
            finally
            {
                root.syncing = false;
            }
            root.display.Invalidate();
        }

        protected override void OnFocusedColumnChanged(GridColumn oldColumn, GridColumn newColumn)
        {
            OnFocusedRowChanged(FocusedRowHandle, FocusedRowHandle);
        }

        protected override void OnSelectionChangedCore()
        {
            GridView root = RootView;
            if (root.display == null || root.syncing) return;
            root.syncing = true;
            try
            {
                root.SyncSelection();
            }
            finally
            {
                root.syncing = false;
            }
            root.display.Invalidate();
        }

        protected override int PageRowCount
        {
            get
            {
                GridDataView grid = Display;
                return grid != null ? Math.Max(1, grid.DisplayedRowCount(false)) : 10;
            }
        }

        internal override int GetShownColumnWidth(GridColumn column)
        {
            GridDataView grid = Display;
            if (grid == null) return -1;
            int index = DisplayColumnIndex(this, column);
            return index >= 0 ? grid.Columns[index].Width : -1;
        }

        internal override void BestFitColumn(GridColumn column)
        {
            GridDataView grid = Display;
            int index = grid != null ? DisplayColumnIndex(this, column) : -1;
            if (index < 0) return;
            DataGridViewColumn gridColumn = grid.Columns[index];
            if (gridColumn.InheritedAutoSizeMode == DataGridViewAutoSizeColumnMode.Fill)
            {
                // A fill column takes its share of the width: the best width becomes its weight.
                int preferred = gridColumn.GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true);
                bool previous = syncing;
                syncing = true;
                try { column.Width = preferred; gridColumn.FillWeight = Math.Max(1, preferred); }
                finally { syncing = previous; }
                return;
            }
            grid.AutoResizeColumn(index, DataGridViewAutoSizeColumnMode.AllCells);
            bool old = syncing;
            syncing = true;
            try { column.Width = grid.Columns[index].Width; }
            finally { syncing = old; }
        }

        /// <summary>The horizontal scroll position of the view, in pixels.</summary>
        public int LeftCoord
        {
            get
            {
                GridDataView grid = Display;
                return grid != null ? grid.HorizontalScrollingOffset : 0;
            }
            set
            {
                GridDataView grid = Display;
                if (grid != null) grid.HorizontalScrollingOffset = Math.Max(0, value);
            }
        }

        #endregion

        #region Cell content and style

        enum CellKind { Text, Check, HyperLink, Image }

        /// <summary>
        /// Only check, hyperlink and image combo items get their own look here, and any other
        /// repository item is shown as its display text; in DevExpress each editor type paints its
        /// own cell, such as a progress bar or a color box.
        /// </summary>
        CellKind GetCellKind(RepositoryItem item, GridColumn column)
        {
            if (item != null)
            {
                if (EditorSupport.IsCheck(item)) return CellKind.Check;
                if (EditorSupport.IsHyperLink(item)) return CellKind.HyperLink;
                if (EditorSupport.IsImageCombo(item)) return CellKind.Image;
                return CellKind.Text;
            }
            return column != null && column.ColumnType == typeof(bool) ? CellKind.Check : CellKind.Text;
        }

        void Grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            DisplayRow row;
            if (!TryGetRow(e.RowIndex, out row)) return;
            GridColumn displayColumn = GetDisplayColumn(e.ColumnIndex);
            if (row.RowHandle == AutoFilterRowHandle)
            {
                ColumnFilterInfo filter = displayColumn != null ? displayColumn.FilterInfo : null;
                e.Value = filter != null && filter.Type == ColumnFilterType.AutoFilter ? filter.DisplayText : string.Empty;
                return;
            }
            if (row.View.IsGroupRow(row.RowHandle))
            {
                e.Value = e.ColumnIndex == 0 ? GridGroupRowPainter.StripTags(row.View.GetGroupRowDisplayText(row.RowHandle)) : string.Empty;
                return;
            }
            GridColumn column = MapColumn(row.View, displayColumn);
            if (column == null) { e.Value = string.Empty; return; }
            RepositoryItem item = row.View.GetRowCellRepositoryItem(row.RowHandle, column);
            CellKind kind = GetCellKind(item, column);
            e.Value = kind == CellKind.Check ? string.Empty : row.View.GetRowCellDisplayText(row.RowHandle, column);
        }

        void Grid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            DisplayRow row;
            if (TryGetRow(e.RowIndex, out row) && row.RowHandle == AutoFilterRowHandle)
            {
                // Applied once the key that ended the edit is handled: the filter rebuilds the rows,
                // and the grid then moves (Return: down) among the rows it had.
                GridView view = row.View;
                GridColumn filterColumn = GetDisplayColumn(e.ColumnIndex);
                string text = Convert.ToString(e.Value);
                display.BeginInvoke(new MethodInvoker(() => view.SetAutoFilterValue(filterColumn, text)));
                return;
            }
            if (!TryGetRow(e.RowIndex, out row) || !row.View.IsDataRow(row.RowHandle)) return;
            GridColumn column = MapColumn(row.View, GetDisplayColumn(e.ColumnIndex));
            if (column == null) return;
            object value = e.Value;
            Type type = column.ColumnType;
            if (value is string && type != typeof(string) && type != typeof(object)) value = ConvertValue(value, type);
            row.View.RaiseCellValueChanging(row.RowHandle, column, value);
            row.View.SetRowCellValue(row.RowHandle, column, value);
        }

        void Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            GridDataView grid = display;
            if (syncing || grid == null || !grid.IsCurrentCellInEditMode) return;
            DisplayRow row;
            if (!TryGetRow(e.RowIndex, out row)) return;
            BaseContainerValidateEditorEventArgs args = new BaseContainerValidateEditorEventArgs(e.FormattedValue);
            if (!row.View.RaiseValidatingEditor(args))
            {
                e.Cancel = true;
                grid.Rows[e.RowIndex].ErrorText = args.ErrorText ?? string.Empty;
            }
            else grid.Rows[e.RowIndex].ErrorText = string.Empty;
        }

        void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DisplayRow row;
            if (TryGetRow(e.RowIndex, out row) && row.RowHandle == AutoFilterRowHandle)
            {
                GridColumn filterColumn = GetDisplayColumn(e.ColumnIndex);
                if (filterColumn == null || !filterColumn.OptionsFilter.AllowAutoFilter || !filterColumn.OptionsFilter.AllowFilter) e.Cancel = true;
                return;
            }
            if (!TryGetRow(e.RowIndex, out row) || !row.View.IsDataRow(row.RowHandle)) { e.Cancel = true; return; }
            GridColumn column = MapColumn(row.View, GetDisplayColumn(e.ColumnIndex));
            if (column == null || !row.View.OptionsBehavior.Editable || row.View.OptionsBehavior.ReadOnly
                || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly)
            {
                e.Cancel = true;
                return;
            }
            CellKind kind = GetCellKind(row.View.GetRowCellRepositoryItem(row.RowHandle, column), column);
            // Hyperlink and image combo cells never open an editor in this stub, and check cells
            // change only through a click or Space; in DevExpress an image combo cell opens its
            // drop-down list for editing.
            if (kind != CellKind.Text) e.Cancel = true;
        }

        void Grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Conversion and commit errors of the DataGridView are dropped with no message, while
            // DevExpress raises InvalidValueException and by default shows an error for a value
            // the editor rejects.
            e.ThrowException = false;
        }

        void Grid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= EditingControl_KeyPress;
            e.Control.KeyPress += EditingControl_KeyPress;
        }

        void EditingControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (GridControl != null) GridControl.RaiseEditorKeyPress(e);
        }

        /// <summary>The appearance a data cell is drawn with: row, even/odd, column, styles, selection.</summary>
        AppearanceObject GetCellAppearance(GridView view, int rowHandle, GridColumn column, int displayIndex)
        {
            AppearanceObject appearance = new AppearanceObject(view.Appearance.Row);
            if (appearance.BackColor.IsEmpty) appearance.BackColor = SystemColors.Window;
            if (appearance.ForeColor.IsEmpty) appearance.ForeColor = SystemColors.WindowText;
            int visibleIndex = view.GetVisibleIndex(rowHandle);
            bool even = visibleIndex % 2 == 0;
            if (view.OptionsView.EnableAppearanceEvenRow && even) Overlay(appearance, view.Appearance.EvenRow);
            if (view.OptionsView.EnableAppearanceOddRow && !even) Overlay(appearance, view.Appearance.OddRow);
            if (column != null) Overlay(appearance, column.AppearanceCell);
            bool selected = view.IsRowSelected(rowHandle);
            bool focused = rowHandle == view.FocusedRowHandle && view.IsFocusedViewOrMain;
            GridRowCellState state = (focused ? GridRowCellState.Focused : 0) | (selected ? GridRowCellState.Selected : 0)
                | (even ? GridRowCellState.Even : GridRowCellState.Odd);
            RowCellStyleEventHandler cellHandler = view.RowCellStyle;
            if (cellHandler != null && column != null) cellHandler(view, new RowCellStyleEventArgs(rowHandle, column, state, appearance));
            if (selected || focused)
            {
                bool gridFocused = display != null && display.ContainsFocus;
                AppearanceObject selection = focused && view.OptionsSelection.EnableAppearanceFocusedRow ? view.Appearance.FocusedRow
                    : gridFocused || !view.OptionsSelection.EnableAppearanceHideSelection ? view.Appearance.SelectedRow : view.Appearance.HideSelectionRow;
                if (focused && !view.OptionsSelection.EnableAppearanceFocusedRow && !selected) selection = null;
                if (selection != null)
                {
                    appearance.BackColor = selection.Options.UseBackColor ? selection.BackColor
                        : gridFocused || !view.OptionsSelection.EnableAppearanceHideSelection ? SystemColors.Highlight : SystemColors.ControlLight;
                    appearance.ForeColor = selection.Options.UseForeColor ? selection.ForeColor
                        : gridFocused || !view.OptionsSelection.EnableAppearanceHideSelection ? SystemColors.HighlightText : SystemColors.ControlText;
                    if (selection.Options.UseFont) appearance.Font = selection.Font;
                }
                if (focused && column != null && column == view.FocusedColumn && view.OptionsSelection.EnableAppearanceFocusedCell
                    && view.FocusRectStyle == DrawFocusRectStyle.CellFocus && view.Appearance.FocusedCell.Options.UseBackColor)
                {
                    appearance.BackColor = view.Appearance.FocusedCell.BackColor;
                    if (view.Appearance.FocusedCell.Options.UseForeColor) appearance.ForeColor = view.Appearance.FocusedCell.ForeColor;
                }
            }
            return appearance;
        }

        bool IsFocusedViewOrMain
        {
            get
            {
                if (GridControl == null) return true;
                BaseView focused = GridControl.FocusedView;
                return focused == null ? ParentView == null : focused == this;
            }
        }

        static void Overlay(AppearanceObject target, AppearanceObject source)
        {
            if (source == null) return;
            if (source.Options.UseBackColor) target.BackColor = source.BackColor;
            if (source.Options.UseForeColor) target.ForeColor = source.ForeColor;
            if (source.Options.UseFont) target.Font = source.Font;
            if (source.Options.UseTextOptions)
            {
                target.TextOptions.Assign(source.TextOptions);
                target.Options.UseTextOptions = true;
            }
        }

        static DataGridViewContentAlignment ToAlignment(AppearanceObject appearance, GridColumn column)
        {
            HorzAlignment horizontal = appearance.TextOptions.HAlignment;
            if (horizontal == HorzAlignment.Default && column != null)
            {
                Type type = column.ColumnType;
                if (type != typeof(string) && type != typeof(object) && type != typeof(bool) && type != typeof(DateTime) && !type.IsEnum
                    && (type.IsPrimitive || type == typeof(decimal))) horizontal = HorzAlignment.Far;
            }
            VertAlignment vertical = appearance.TextOptions.VAlignment;
            int row = vertical == VertAlignment.Top ? 0 : vertical == VertAlignment.Bottom ? 2 : 1;
            int col = horizontal == HorzAlignment.Center ? 1 : horizontal == HorzAlignment.Far ? 2 : 0;
            DataGridViewContentAlignment[] all =
            {
                DataGridViewContentAlignment.TopLeft, DataGridViewContentAlignment.TopCenter, DataGridViewContentAlignment.TopRight,
                DataGridViewContentAlignment.MiddleLeft, DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleRight,
                DataGridViewContentAlignment.BottomLeft, DataGridViewContentAlignment.BottomCenter, DataGridViewContentAlignment.BottomRight
            };
            return all[row * 3 + col];
        }

        void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DisplayRow row;
            if (!TryGetRow(e.RowIndex, out row) || row.View.IsGroupRow(row.RowHandle)) return;
            GridColumn column = MapColumn(row.View, GetDisplayColumn(e.ColumnIndex));
            AppearanceObject appearance = GetCellAppearance(row.View, row.RowHandle, column, e.RowIndex);
            e.CellStyle.BackColor = appearance.BackColor;
            e.CellStyle.SelectionBackColor = appearance.BackColor;
            e.CellStyle.ForeColor = appearance.ForeColor;
            e.CellStyle.SelectionForeColor = appearance.ForeColor;
            if (appearance.Options.UseFont) e.CellStyle.Font = appearance.Font;
            e.CellStyle.Alignment = ToAlignment(appearance, column);
            e.CellStyle.WrapMode = appearance.TextOptions.WordWrap == WordWrap.Wrap ? DataGridViewTriState.True : DataGridViewTriState.False;
        }

        #endregion

        /// <summary>Filters the rows by the text typed in the auto filter row (empty text removes the filter).</summary>
        internal void SetAutoFilterValue(GridColumn column, string text)
        {
            if (column == null) return;
            if (string.IsNullOrEmpty(text))
            {
                column.FilterInfo = null;
                return;
            }
            Type type = column.ColumnType;
            DevExpress.Data.Filtering.CriteriaOperator criteria;
            object value = text;
            if (type == typeof(string) || type == typeof(object) || column.UnboundType != DevExpress.Data.UnboundColumnType.Bound && type == typeof(string))
                criteria = new DevExpress.Data.Filtering.FunctionOperator(DevExpress.Data.Filtering.FunctionOperatorType.StartsWith,
                    new DevExpress.Data.Filtering.OperandProperty(column.FieldName), new DevExpress.Data.Filtering.OperandValue(text));
            else
            {
                value = ConvertValue(text, type);
                if (value is DBNull || value is string && type != typeof(string))
                    criteria = new DevExpress.Data.Filtering.FunctionOperator(DevExpress.Data.Filtering.FunctionOperatorType.StartsWith,
                        new DevExpress.Data.Filtering.FunctionOperator(DevExpress.Data.Filtering.FunctionOperatorType.ToStr, new DevExpress.Data.Filtering.OperandProperty(column.FieldName)),
                        new DevExpress.Data.Filtering.OperandValue(text));
                else criteria = new DevExpress.Data.Filtering.BinaryOperator(column.FieldName, value, DevExpress.Data.Filtering.BinaryOperatorType.Equal);
            }
            column.FilterInfo = new ColumnFilterInfo(criteria.ToString(), value, text, ColumnFilterType.AutoFilter);
        }

        #region Painting

        void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                PaintHeader(e);
                return;
            }
            if (e.ColumnIndex < 0) return;
            DisplayRow row;
            if (!TryGetRow(e.RowIndex, out row) || row.RowHandle == AutoFilterRowHandle) return;
            if (row.View.IsGroupRow(row.RowHandle))
            {
                e.Handled = true;
                return;
            }
            GridView view = row.View;
            GridColumn column = MapColumn(view, GetDisplayColumn(e.ColumnIndex));
            if (column == null) return;
            RepositoryItem item = view.GetRowCellRepositoryItem(row.RowHandle, column);
            CellKind kind = GetCellKind(item, column);
            bool hasButton = IsFirstDisplayColumn(e.ColumnIndex) && view.OptionsView.ShowDetailButtons && view.IsMasterRow(row.RowHandle);
            bool merge = view.OptionsView.AllowCellMerge;
            if (view.CustomDrawCell == null && kind == CellKind.Text && !hasButton && !merge) return;

            AppearanceObject appearance = GetCellAppearance(view, row.RowHandle, column, e.RowIndex);
            object value = view.GetRowCellValue(row.RowHandle, column);
            string text = kind == CellKind.Check ? string.Empty : view.GetRowCellDisplayText(row.RowHandle, column);
            // Painting works in the DataGridView's coordinates: the cell info given to CustomDrawCell uses them too.
            GridCellInfo cell = view.BuildCellInfo(row.RowHandle, column, e.CellBounds, item, value, appearance);
            if (hasButton)
            {
                Rectangle bounds = cell.Bounds;
                cell.CellButtonRect = new Rectangle(bounds.X + 4, bounds.Y + (bounds.Height - DetailButtonSize) / 2, DetailButtonSize, DetailButtonSize);
            }
            bool mergedAbove = merge && IsMerged(e.RowIndex - 1, e.RowIndex, e.ColumnIndex);
            bool mergedBelow = merge && IsMerged(e.RowIndex, e.RowIndex + 1, e.ColumnIndex);
            using (GraphicsCache cache = new GraphicsCache(e.Graphics))
            {
                RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(cache, row.RowHandle, column, value, text, cell, appearance, e.CellBounds);
                RowCellCustomDrawEventHandler handler = view.CustomDrawCell;
                if (handler != null) handler(view, args);
                if (args.Handled)
                {
                    e.Handled = true;
                    return;
                }
                appearance.DrawBackground(cache, e.CellBounds);
                DataGridViewAdvancedBorderStyle border = e.AdvancedBorderStyle;
                if (mergedBelow) border.Bottom = DataGridViewAdvancedCellBorderStyle.None;
                e.Paint(e.ClipBounds, DataGridViewPaintParts.Border);
                Rectangle content = Rectangle.FromLTRB(e.CellBounds.Left + 2, e.CellBounds.Top + 1, e.CellBounds.Right - 3, e.CellBounds.Bottom - 2);
                Rectangle button = cell.CellButtonRect;
                if (!button.IsEmpty)
                {
                    bool expanded = view.GetMasterRowExpanded(row.RowHandle);
                    if (!view.IsMasterRowEmpty(row.RowHandle) || view.OptionsDetail.SmartDetailExpandButtonMode == DetailExpandButtonMode.AlwaysEnabled)
                        GridGroupRowPainter.DrawExpandButton(e.Graphics, button, expanded);
                    content = Rectangle.FromLTRB(button.Right + 4, content.Top, content.Right, content.Bottom);
                }
                if (!mergedAbove) DrawCellContent(e.Graphics, cache, kind, item, value, args.DisplayText, appearance, content, column);
                if (e.RowIndex == (display.CurrentCell != null ? display.CurrentCell.RowIndex : -1) && display.Focused
                    && e.ColumnIndex == display.CurrentCell.ColumnIndex && view.FocusRectStyle == DrawFocusRectStyle.CellFocus)
                    ControlPaint.DrawFocusRectangle(e.Graphics, Rectangle.FromLTRB(e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1));
            }
            e.Handled = true;
        }

        bool IsFirstDisplayColumn(int columnIndex)
        {
            GridDataView grid = display;
            if (grid == null) return false;
            DataGridViewColumn first = grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            return first != null && first.Index == columnIndex;
        }

        void DrawCellContent(Graphics graphics, GraphicsCache cache, CellKind kind, RepositoryItem item, object value, string text,
            AppearanceObject appearance, Rectangle bounds, GridColumn column)
        {
            switch (kind)
            {
                case CellKind.Check:
                    CheckState state = EditorSupport.GetCheckState(item, value);
                    if (value == null && item != null && !EditorSupport.IsCheck(item)) break;
                    int size = Math.Min(13, Math.Min(bounds.Width, bounds.Height));
                    Rectangle box = new Rectangle(bounds.X + (bounds.Width - size) / 2, bounds.Y + (bounds.Height - size) / 2, size, size);
                    if (value == null || value is DBNull) break;
                    ButtonState buttonState = state == CheckState.Checked ? ButtonState.Checked : state == CheckState.Indeterminate ? ButtonState.Checked | ButtonState.Inactive : ButtonState.Normal;
                    ControlPaint.DrawCheckBox(graphics, box, buttonState | ButtonState.Flat);
                    break;
                case CellKind.HyperLink:
                    using (Font font = new Font(appearance.Font, appearance.Font.Style | FontStyle.Underline))
                        TextRenderer.DrawText(graphics, text, font, bounds, appearance.ForeColor == SystemColors.HighlightText ? appearance.ForeColor : Color.Blue,
                            TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
                    break;
                case CellKind.Image:
                    Image image = EditorSupport.GetImage(item, value);
                    if (image != null)
                    {
                        Rectangle imageBounds = new Rectangle(bounds.X, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, Math.Min(image.Height, bounds.Height));
                        graphics.DrawImage(image, imageBounds.Location);
                        bounds = Rectangle.FromLTRB(imageBounds.Right + 3, bounds.Top, bounds.Right, bounds.Bottom);
                    }
                    DrawText(graphics, text, appearance, bounds, column);
                    break;
                default:
                    DrawText(graphics, text, appearance, bounds, column);
                    break;
            }
        }

        static void DrawText(Graphics graphics, string text, AppearanceObject appearance, Rectangle bounds, GridColumn column)
        {
            if (string.IsNullOrEmpty(text)) return;
            TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis;
            switch (ToAlignment(appearance, column))
            {
                case DataGridViewContentAlignment.TopCenter: case DataGridViewContentAlignment.MiddleCenter: case DataGridViewContentAlignment.BottomCenter:
                    flags |= TextFormatFlags.HorizontalCenter; break;
                case DataGridViewContentAlignment.TopRight: case DataGridViewContentAlignment.MiddleRight: case DataGridViewContentAlignment.BottomRight:
                    flags |= TextFormatFlags.Right; break;
            }
            VertAlignment vertical = appearance.TextOptions.VAlignment;
            flags |= vertical == VertAlignment.Top ? TextFormatFlags.Top : vertical == VertAlignment.Bottom ? TextFormatFlags.Bottom : TextFormatFlags.VerticalCenter;
            if (appearance.TextOptions.WordWrap == WordWrap.Wrap) flags |= TextFormatFlags.WordBreak;
            else flags |= TextFormatFlags.SingleLine;
            TextRenderer.DrawText(graphics, text, appearance.Font, bounds, appearance.ForeColor, flags);
        }

        /// <summary>Whether the cells of two display rows in a column are shown as one (CellMerge or equal values).</summary>
        bool IsMerged(int upper, int lower, int columnIndex)
        {
            DisplayRow a, b;
            if (!TryGetRow(upper, out a) || !TryGetRow(lower, out b) || a.View != b.View) return false;
            GridView view = a.View;
            if (!view.IsDataRow(a.RowHandle) || !view.IsDataRow(b.RowHandle)) return false;
            GridColumn column = MapColumn(view, GetDisplayColumn(columnIndex));
            if (column == null) return false;
            object v1 = view.GetRowCellValue(a.RowHandle, column), v2 = view.GetRowCellValue(b.RowHandle, column);
            CellMergeEventArgs args = new CellMergeEventArgs(a.RowHandle, b.RowHandle, column, v1, v2);
            CellMergeEventHandler handler = view.CellMerge;
            if (handler != null) handler(view, args);
            if (args.Handled) return args.Merge;
            return GridColumn.CompareValues(v1, v2) == 0 && object.Equals(Convert.ToString(v1), Convert.ToString(v2));
        }

        void PaintHeader(DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex < 0) return;
            GridColumn column = GetDisplayColumn(e.ColumnIndex);
            if (column == null || column.FilterInfo.IsEmpty) return;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
            Rectangle glyph = new Rectangle(e.CellBounds.Right - 14, e.CellBounds.Top + (e.CellBounds.Height - 8) / 2, 9, 8);
            Point[] funnel =
            {
                new Point(glyph.Left, glyph.Top), new Point(glyph.Right, glyph.Top),
                new Point(glyph.Left + glyph.Width / 2 + 1, glyph.Top + 4), new Point(glyph.Left + glyph.Width / 2 + 1, glyph.Bottom),
                new Point(glyph.Left + glyph.Width / 2 - 1, glyph.Bottom), new Point(glyph.Left + glyph.Width / 2 - 1, glyph.Top + 4)
            };
            e.Graphics.FillPolygon(SystemBrushes.Highlight, funnel);
            e.Handled = true;
        }

        /// <summary>Draws group rows across the whole row (CustomDrawGroupRow may draw them instead).</summary>
        void Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            DisplayRow row;
            if (!TryGetRow(e.RowIndex, out row) || !row.View.IsGroupRow(row.RowHandle)) return;
            GridView view = row.View;
            GridDataView grid = display;
            if (grid.RowHeadersVisible) e.PaintHeader(DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
            Rectangle bounds = GroupRowBounds(grid, e.RowBounds);
            using (GraphicsCache cache = new GraphicsCache(e.Graphics))
            {
                GridGroupRowInfo info = view.BuildGroupRowInfo(row.RowHandle, bounds);
                info.Cache = cache;
                AppearanceObject appearance = info.Appearance;
                RowObjectCustomDrawEventArgs args = new RowObjectCustomDrawEventArgs(cache, row.RowHandle, groupPainter, info, appearance);
                RowObjectCustomDrawEventHandler handler = view.CustomDrawGroupRow;
                if (handler != null) handler(view, args);
                if (!args.Handled)
                {
                    groupPainter.DrawGroupRowBackground(info);
                    if (!info.IndentRect.IsEmpty) groupPainter.DrawGroupRowIndent(info, cache, view.Appearance.Empty.Options.UseBackColor ? view.Appearance.Empty : null, info.IndentRect);
                    groupPainter.DrawObject(info);
                    using (Pen pen = new Pen(grid.GridColor)) e.Graphics.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
                }
                if (grid.CurrentCell != null && grid.CurrentCell.RowIndex == e.RowIndex && grid.Focused)
                    ControlPaint.DrawFocusRectangle(e.Graphics, Rectangle.FromLTRB(bounds.Left, bounds.Top, bounds.Right - 1, bounds.Bottom - 1));
            }
            e.Handled = true;
        }

        /// <summary>The part of a row that a group row covers: right of the row header, as wide as the client area.</summary>
        static Rectangle GroupRowBounds(DataGridView grid, Rectangle rowBounds)
        {
            int left = grid.RowHeadersVisible ? grid.RowHeadersWidth : 0;
            return Rectangle.FromLTRB(left, rowBounds.Top, Math.Max(left, grid.ClientSize.Width), rowBounds.Bottom);
        }

        /// <summary>Raises CustomDrawEmptyForeground for the part of the grid below the last row.</summary>
        void Grid_Paint(object sender, PaintEventArgs e)
        {
            GridDataView grid = display;
            CustomDrawEventHandler handler = CustomDrawEmptyForeground;
            if (handler == null) return;
            int top = grid.ColumnHeadersVisible ? grid.ColumnHeadersHeight : 0;
            int count = grid.DisplayedRowCount(true);
            int first = grid.FirstDisplayedScrollingRowIndex;
            if (count > 0 && first >= 0)
            {
                Rectangle last = grid.GetRowDisplayRectangle(Math.Min(grid.RowCount - 1, first + count - 1), true);
                top = Math.Max(top, last.Bottom);
            }
            Rectangle bounds = Rectangle.FromLTRB(0, top, grid.ClientSize.Width, grid.ClientSize.Height);
            if (bounds.Height <= 0) return;
            AppearanceObject appearance = new AppearanceObject(Appearance.Empty);
            if (!appearance.Options.UseFont) appearance.Font = grid.Font;
            using (GraphicsCache cache = new GraphicsCache(e.Graphics))
                handler(this, new CustomDrawEventArgs(cache, bounds, appearance));
        }

        #endregion

        #region Layout infos (in grid control coordinates)

        Rectangle ToControl(Rectangle gridBounds)
        {
            GridDataView grid = Display;
            if (grid == null || gridBounds.IsEmpty) return gridBounds;
            gridBounds.Offset(grid.Left, grid.Top);
            return gridBounds;
        }

        internal int GetColumnHeaderHeight()
        {
            GridDataView grid = Display;
            if (grid == null || !OptionsView.ShowColumnHeaders) return 0;
            return grid.ColumnHeadersHeight;
        }

        GridViewInfo CurrentViewInfo { get { return new GridViewInfo(this); } }

        GridRowInfo MakeRowInfo(int rowHandle, Rectangle bounds)
        {
            GridRowInfo info = IsGroupRow(rowHandle) ? (GridRowInfo)new GridGroupRowInfo(CurrentViewInfo, rowHandle, GetRowLevel(rowHandle))
                : new GridDataRowInfo(CurrentViewInfo, rowHandle, GetRowLevel(rowHandle));
            info.Bounds = bounds;
            info.RowState = (rowHandle == FocusedRowHandle ? GridRowCellState.Focused : 0) | (IsRowSelected(rowHandle) ? GridRowCellState.Selected : 0);
            int indent = LevelIndent >= 0 ? LevelIndent : 16;
            int levels = IsGroupRow(rowHandle) ? GetRowLevel(rowHandle) : GetGroupedColumns().Count;
            for (int level = 0; level < levels; level++)
            {
                IndentInfo line = new IndentInfo(new Rectangle(bounds.Left + level * indent, bounds.Top, indent, bounds.Height), Appearance.GroupRow);
                info.Indents.Add(line);
                if (!IsGroupRow(rowHandle)) info.Lines.Add(line);
            }
            return info;
        }

        /// <summary>The layout of a group row: text, indent, expand button and appearance (after GroupLevelStyle).</summary>
        internal GridGroupRowInfo BuildGroupRowInfo(int rowHandle, Rectangle bounds)
        {
            GridGroupRowInfo info = (GridGroupRowInfo)MakeRowInfo(rowHandle, bounds);
            int level = info.Level;
            int indent = LevelIndent >= 0 ? LevelIndent : 16;
            info.IndentRect = level > 0 ? new Rectangle(bounds.Left, bounds.Top, level * indent, bounds.Height) : Rectangle.Empty;
            info.ButtonBounds = new Rectangle(bounds.Left + level * indent + 4, bounds.Top + (bounds.Height - DetailButtonSize) / 2, DetailButtonSize, DetailButtonSize);
            info.GroupExpanded = GetRowExpanded(rowHandle);
            info.GroupText = GetGroupRowDisplayText(rowHandle);
            AppearanceObject appearance = new AppearanceObject(Appearance.GroupRow);
            if (appearance.BackColor.IsEmpty) appearance.BackColor = SystemColors.Control;
            if (appearance.ForeColor.IsEmpty) appearance.ForeColor = SystemColors.ControlText;
            GroupLevelStyleEventHandler handler = GroupLevelStyle;
            if (handler != null) handler(this, new GroupLevelStyleEventArgs(level, appearance));
            if (rowHandle == FocusedRowHandle && IsRowSelected(rowHandle) && Appearance.FocusedRow.Options.UseBackColor)
            {
                appearance.BackColor = Appearance.FocusedRow.BackColor;
                if (Appearance.FocusedRow.Options.UseForeColor) appearance.ForeColor = Appearance.FocusedRow.ForeColor;
            }
            info.Appearance = appearance;
            return info;
        }

        internal GridCellInfo BuildCellInfo(int rowHandle, GridColumn column, Rectangle bounds, RepositoryItem item, object value, AppearanceObject appearance)
        {
            GridRowInfo rowInfo = MakeRowInfo(rowHandle, bounds);
            GridCellInfo cell = new GridCellInfo(rowInfo, column, bounds);
            cell.Editor = item;
            cell.ViewInfo = EditorSupport.CreateViewInfo(item);
            return cell;
        }

        /// <summary>The layout of a shown cell (null when the row or the column is not on screen).</summary>
        internal GridCellInfo CreateCellInfo(int rowHandle, GridColumn column)
        {
            GridDataView grid = Display;
            if (grid == null || column == null) return null;
            GridView root = RootView;
            int rowIndex = root.FindDisplayIndex(this, rowHandle);
            int columnIndex = DisplayColumnIndex(this, column);
            if (rowIndex < 0 || rowIndex >= grid.RowCount || columnIndex < 0) return null;
            Rectangle bounds = grid.GetCellDisplayRectangle(columnIndex, rowIndex, false);
            if (bounds.IsEmpty) return null;
            RepositoryItem item = GetRowCellRepositoryItem(rowHandle, column);
            object value = GetRowCellValue(rowHandle, column);
            GridCellInfo cell = BuildCellInfo(rowHandle, column, ToControl(bounds), item, value, GetCellAppearance(this, rowHandle, column, rowIndex));
            if (root.IsFirstDisplayColumn(columnIndex) && OptionsView.ShowDetailButtons && IsMasterRow(rowHandle))
                cell.CellButtonRect = new Rectangle(cell.Bounds.X + 4, cell.Bounds.Y + (cell.Bounds.Height - DetailButtonSize) / 2, DetailButtonSize, DetailButtonSize);
            return cell;
        }

        /// <summary>What lies under a point of the grid control (in the grid control's coordinates).</summary>
        GridHitInfo CalcHitInfoCore(Point point)
        {
            GridHitInfo hit = new GridHitInfo();
            GridDataView grid = Display;
            if (grid == null || !grid.Bounds.Contains(point)) return hit;
            GridView root = RootView;
            Point local = new Point(point.X - grid.Left, point.Y - grid.Top);
            DataGridView.HitTestInfo test = grid.HitTest(local.X, local.Y);
            switch (test.Type)
            {
                case DataGridViewHitTestType.Cell:
                case DataGridViewHitTestType.RowHeader:
                    DisplayRow row;
                    if (!root.TryGetRow(test.RowIndex, out row)) break;
                    if (row.View != this)
                    {
                        if (row.View.ParentView == this || IsAncestorOf(row.View))
                        {
                            hit.HitTest = GridHitTest.RowDetail;
                            hit.RowHandle = FindMasterHandle(root, test.RowIndex);
                        }
                        break;
                    }
                    hit.RowHandle = row.RowHandle;
                    if (test.Type == DataGridViewHitTestType.RowHeader) hit.HitTest = GridHitTest.RowIndicator;
                    else if (IsGroupRow(row.RowHandle)) hit.HitTest = GridHitTest.Row;
                    else
                    {
                        hit.HitTest = GridHitTest.RowCell;
                        hit.Column = MapColumn(this, root.GetDisplayColumn(test.ColumnIndex));
                        if (hit.Column == null) hit.HitTest = GridHitTest.Row;
                    }
                    break;
                case DataGridViewHitTestType.ColumnHeader:
                    hit.HitTest = GridHitTest.Column;
                    hit.Column = MapColumn(this, root.GetDisplayColumn(test.ColumnIndex));
                    break;
                case DataGridViewHitTestType.TopLeftHeader:
                    hit.HitTest = GridHitTest.ColumnPanel;
                    break;
                case DataGridViewHitTestType.HorizontalScrollBar:
                    hit.HitTest = GridHitTest.HScrollBar;
                    break;
                case DataGridViewHitTestType.VerticalScrollBar:
                    hit.HitTest = GridHitTest.VScrollBar;
                    break;
                default:
                    if (grid.ColumnHeadersVisible && local.Y < grid.ColumnHeadersHeight) hit.HitTest = GridHitTest.ColumnPanel;
                    else hit.HitTest = GridHitTest.EmptyRow;
                    break;
            }
            return hit;
        }

        bool IsAncestorOf(BaseView view)
        {
            for (BaseView v = view; v != null; v = v.ParentView)
                if (v == this) return true;
            return false;
        }

        int FindMasterHandle(GridView root, int displayIndex)
        {
            for (int i = displayIndex; i >= 0; i--)
                if (root.displayRows[i].View == this) return root.displayRows[i].RowHandle;
            return GridControl.InvalidRowHandle;
        }

        /// <summary>The view that shows the display row under a point of the grid control (null outside rows).</summary>
        internal BaseView GetViewAtPoint(Point point)
        {
            GridDataView grid = display;
            if (grid == null) return null;
            if (!grid.Bounds.Contains(point)) return null;
            DataGridView.HitTestInfo test = grid.HitTest(point.X - grid.Left, point.Y - grid.Top);
            DisplayRow row;
            if (test.RowIndex >= 0 && TryGetRow(test.RowIndex, out row)) return row.View;
            return this;
        }

        #endregion

        #region Input

        void Grid_CurrentCellChanged(object sender, EventArgs e)
        {
            if (syncing) return;
            GridDataView grid = display;
            if (!grid.UserInput)
            {
                // The DataGridView moved its current cell by itself (handle creation, rows removed):
                // the view's focused row stays and the current cell is put back on it.
                if (grid.IsHandleCreated) grid.BeginInvoke((MethodInvoker)ResyncCurrentCell);
                return;
            }
            DataGridViewCell current = grid.CurrentCell;
            if (current == null) return;
            DisplayRow row;
            if (!TryGetRow(current.RowIndex, out row)) return;
            GridColumn column = MapColumn(row.View, GetDisplayColumn(current.ColumnIndex));
            syncing = true;
            try
            {
                if (GridControl != null) GridControl.SetFocusedView(row.View);
                Keys modifiers = Control.ModifierKeys;
                bool keepSelection = (modifiers & (Keys.Control | Keys.Shift)) != 0 || (Control.MouseButtons & MouseButtons.Right) != 0 && row.View.IsRowSelected(row.RowHandle);
                row.View.SetFocusedRowCore(row.RowHandle, false, !keepSelection, false);
                if (column != null) row.View.FocusedColumn = column;
            }
            finally
            {
                syncing = false;
            }
            grid.Invalidate();
        }

        void ResyncCurrentCell()
        {
            if (display == null || syncing) return;
            syncing = true;
            try { SyncCurrentCell(); }
            finally { syncing = false; }
            display.Invalidate();
        }

        void Grid_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (syncing || !display.UserInput) return;
            DisplayRow row;
            if (!TryGetRow(e.RowIndex, out row) || !row.View.IsValidRowHandle(row.RowHandle)) return;
            if (!row.View.CanLeaveRow(row.RowHandle)) e.Cancel = true;
        }

        void Grid_SelectionChanged(object sender, EventArgs e)
        {
            if (syncing) return;
            GridDataView grid = display;
            if (!grid.MultiSelect) return;
            Dictionary<GridView, List<int>> selection = new Dictionary<GridView, List<int>>();
            foreach (DataGridViewRow gridRow in grid.SelectedRows)
            {
                DisplayRow row;
                if (!TryGetRow(gridRow.Index, out row)) continue;
                List<int> handles;
                if (!selection.TryGetValue(row.View, out handles)) selection[row.View] = handles = new List<int>();
                handles.Add(row.RowHandle);
            }
            syncing = true;
            try
            {
                foreach (GridView view in AllShownViews())
                {
                    if (!view.OptionsSelection.MultiSelect) continue;
                    List<int> handles;
                    view.SetSelection(selection.TryGetValue(view, out handles) ? handles : new List<int>());
                }
            }
            finally
            {
                syncing = false;
            }
            grid.Invalidate();
        }

        IEnumerable<GridView> AllShownViews()
        {
            List<GridView> views = new List<GridView>();
            foreach (DisplayRow row in displayRows)
                if (!views.Contains(row.View)) views.Add(row.View);
            if (!views.Contains(this)) views.Add(this);
            return views;
        }

        void Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            DisplayRow row;
            if (!TryGetRow(e.RowIndex, out row)) return;
            GridView view = row.View;
            GridDataView grid = display;
            Point local = e.ColumnIndex >= 0 ? grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Location : grid.GetRowDisplayRectangle(e.RowIndex, false).Location;
            local.Offset(e.X, e.Y);
            if (view.IsGroupRow(row.RowHandle))
            {
                GridGroupRowInfo info = view.BuildGroupRowInfo(row.RowHandle, GroupRowBounds(grid, grid.GetRowDisplayRectangle(e.RowIndex, false)));
                Rectangle button = info.ButtonBounds;
                button.Inflate(3, 3);
                if (button.Contains(local)) view.SetRowExpanded(row.RowHandle, !view.GetRowExpanded(row.RowHandle));
                return;
            }
            if (e.ColumnIndex < 0) return;
            GridColumn column = MapColumn(view, GetDisplayColumn(e.ColumnIndex));
            if (column == null) return;
            if (IsFirstDisplayColumn(e.ColumnIndex) && view.OptionsView.ShowDetailButtons && view.IsMasterRow(row.RowHandle))
            {
                Rectangle cell = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                Rectangle button = new Rectangle(cell.X + 4, cell.Y + (cell.Height - DetailButtonSize) / 2, DetailButtonSize, DetailButtonSize);
                button.Inflate(3, 3);
                if (button.Contains(local))
                {
                    view.SetMasterRowExpanded(row.RowHandle, !view.GetMasterRowExpanded(row.RowHandle));
                    return;
                }
            }
            RepositoryItem item = view.GetRowCellRepositoryItem(row.RowHandle, column);
            if (GetCellKind(item, column) == CellKind.Check && view.OptionsBehavior.Editable && !view.OptionsBehavior.ReadOnly
                && column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly && view.IsDataRow(row.RowHandle))
            {
                object value = view.GetRowCellValue(row.RowHandle, column);
                if (value == null && item != null && !EditorSupport.IsCheck(item)) return;
                object next = EditorSupport.NextCheckValue(item, value);
                view.RaiseCellValueChanging(row.RowHandle, column, next);
                view.SetRowCellValue(row.RowHandle, column, next);
            }
        }

        void Grid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            DisplayRow row;
            if (!TryGetRow(e.RowIndex, out row)) return;
            if (row.View.IsGroupRow(row.RowHandle)) row.View.SetRowExpanded(row.RowHandle, !row.View.GetRowExpanded(row.RowHandle));
        }

        void Grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            GridColumn column = GetDisplayColumn(e.ColumnIndex);
            if (column == null) return;
            if (e.Button == MouseButtons.Right)
            {
                // A right click on a header opens the filter popup straight away; in DevExpress a
                // right click shows the column header menu, and the filter popup opens from the
                // header's filter button.
                if (OptionsCustomization.AllowFilter && column.OptionsFilter.AllowFilter) ShowFilterPopupCore(column);
                return;
            }
            if (e.Button != MouseButtons.Left || !OptionsCustomization.AllowSort || column.OptionsColumn.AllowSort == DefaultBoolean.False) return;
            if (column.SortMode == ColumnSortMode.Custom && column.OptionsColumn.AllowSort != DefaultBoolean.True) { }
            Keys modifiers = Control.ModifierKeys;
            BeginDataUpdate();
            try
            {
                if ((modifiers & Keys.Control) == Keys.Control)
                {
                    column.SortOrder = ColumnSortOrder.None;
                }
                else
                {
                    ColumnSortOrder next = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
                    if ((modifiers & Keys.Shift) != Keys.Shift)
                        foreach (GridColumn other in GetSortedColumns())
                            if (other != column) other.SortOrder = ColumnSortOrder.None;
                    column.SortOrder = next;
                }
            }
            finally
            {
                EndDataUpdate();
            }
            RebuildDisplay();
        }

        void Grid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (syncing) return;
            GridColumn column = GetDisplayColumn(e.Column.Index);
            if (column == null || OptionsView.ColumnAutoWidth) return;
            syncing = true;
            try { column.Width = e.Column.Width; }
            finally { syncing = false; }
        }

        void Grid_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (syncing) return;
            GridDataView grid = display;
            List<DataGridViewColumn> ordered = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in grid.Columns) ordered.Add(column);
            ordered.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            syncing = true;
            try
            {
                for (int i = 0; i < ordered.Count; i++)
                {
                    GridColumn column = ordered[i].Tag as GridColumn;
                    if (column != null) column.RawVisibleIndex = i;
                }
            }
            finally
            {
                syncing = false;
            }
        }

        GridView ViewAt(Point gridPoint)
        {
            DataGridView.HitTestInfo test = display.HitTest(gridPoint.X, gridPoint.Y);
            DisplayRow row;
            return test.RowIndex >= 0 && TryGetRow(test.RowIndex, out row) ? row.View : this;
        }

        MouseEventArgs ToControlArgs(MouseEventArgs e)
        {
            return new MouseEventArgs(e.Button, e.Clicks, e.X + display.Left, e.Y + display.Top, e.Delta);
        }

        void Grid_MouseDown(object sender, MouseEventArgs e)
        {
            MouseEventArgs args = ToControlArgs(e);
            // Only the grid control's MouseDown is raised here; the view's own MouseDown event,
            // which DevExpress also raises, is not.
            if (GridControl != null) GridControl.RaiseMouseDown(args);
        }

        void Grid_MouseUp(object sender, MouseEventArgs e)
        {
            MouseEventArgs args = ToControlArgs(e);
            lastMouseUp = args;
            if (GridControl != null) GridControl.RaiseMouseUp(args);
            ViewAt(e.Location).RaiseMouseUp(args);
        }

        void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            MouseEventArgs args = ToControlArgs(e);
            // As with MouseDown, only the grid control's MouseMove is raised here, not the view's
            // own MouseMove as in DevExpress.
            if (GridControl != null) GridControl.RaiseMouseMove(args);
        }

        void Grid_Click(object sender, EventArgs e)
        {
            MouseEventArgs args = e as MouseEventArgs;
            args = args != null ? ToControlArgs(args) : lastMouseUp ?? new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
            if (GridControl != null) GridControl.RaiseClick(args);
            ViewAt(new Point(args.X - display.Left, args.Y - display.Top)).RaiseClick(args);
        }

        void Grid_DoubleClick(object sender, EventArgs e)
        {
            MouseEventArgs args = e as MouseEventArgs;
            args = args != null ? ToControlArgs(args) : lastMouseUp ?? new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0);
            if (GridControl != null) GridControl.RaiseDoubleClick(args);
            ViewAt(new Point(args.X - display.Left, args.Y - display.Top)).RaiseDoubleClick(args);
        }

        GridView FocusedShownView
        {
            get
            {
                GridView focused = GridControl != null ? GridControl.FocusedView as GridView : null;
                return focused != null && focused.RootView == this ? focused : this;
            }
        }

        void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (GridControl != null) GridControl.RaiseKeyDown(e);
            if (e.Handled) return;
            GridView view = FocusedShownView;
            view.RaiseKeyDown(e);
            if (e.Handled) return;
            int handle = view.FocusedRowHandle;
            if (view.IsGroupRow(handle))
            {
                if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Add) { view.SetRowExpanded(handle, true); e.Handled = true; }
                else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Subtract) { view.SetRowExpanded(handle, false); e.Handled = true; }
                else if (e.KeyCode == Keys.Enter) { view.SetRowExpanded(handle, !view.GetRowExpanded(handle)); e.Handled = true; }
            }
            else if (e.Control && e.KeyCode == Keys.A && view.OptionsSelection.MultiSelect)
            {
                view.SelectAll();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Space && view.IsDataRow(handle) && view.FocusedColumn != null && !display.IsCurrentCellInEditMode)
            {
                GridColumn column = view.FocusedColumn;
                RepositoryItem item = view.GetRowCellRepositoryItem(handle, column);
                if (GetCellKind(item, column) == CellKind.Check && view.OptionsBehavior.Editable && column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly)
                {
                    object next = EditorSupport.NextCheckValue(item, view.GetRowCellValue(handle, column));
                    view.RaiseCellValueChanging(handle, column, next);
                    view.SetRowCellValue(handle, column, next);
                    e.Handled = true;
                }
            }
        }

        void Grid_KeyUp(object sender, KeyEventArgs e)
        {
            // Only the grid control's KeyUp is raised, not the view's KeyUp as in DevExpress;
            // Grid_KeyPress below does the same with KeyPress.
            if (GridControl != null) GridControl.RaiseKeyUp(e);
        }

        void Grid_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (GridControl != null) GridControl.RaiseKeyPress(e);
        }

        void Grid_Enter(object sender, EventArgs e)
        {
            display.Invalidate();
        }

        void Grid_Leave(object sender, EventArgs e)
        {
            display.Invalidate();
        }

        #endregion

        #region Editing

        bool IsEditingCore
        {
            get
            {
                GridDataView grid = Display;
                return grid != null && grid.IsCurrentCellInEditMode && FocusedShownViewOfRoot == this;
            }
        }

        GridView FocusedShownViewOfRoot { get { return RootView.FocusedShownView; } }

        /// <summary>Opens the editor of the focused cell.</summary>
        public override void ShowEditor()
        {
            GridDataView grid = Display;
            if (grid == null || grid.CurrentCell == null || grid.IsCurrentCellInEditMode) return;
            if (!grid.Focused) grid.Focus();
            grid.BeginEdit(true);
        }

        /// <summary>Closes the editor without saving its value.</summary>
        public override void HideEditor()
        {
            GridDataView grid = Display;
            if (grid == null || !grid.IsCurrentCellInEditMode) return;
            grid.CancelEdit();
            grid.EndEdit();
        }

        /// <summary>Saves the editor's value to the cell and closes the editor.</summary>
        public override void CloseEditor()
        {
            GridDataView grid = Display;
            if (grid == null || !grid.IsCurrentCellInEditMode) return;
            grid.EndEdit();
        }

        /// <summary>Saves the editor's value to the cell (the editor stays open).</summary>
        public override bool PostEditor()
        {
            GridDataView grid = Display;
            if (grid == null || !grid.IsCurrentCellInEditMode) return true;
            return grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        public void ShowLoadingPanel()
        {
            if (GridControl != null) GridControl.ShowLoadingPanel(true);
        }

        public void HideLoadingPanel()
        {
            if (GridControl != null) GridControl.ShowLoadingPanel(false);
        }

        /// <summary>Shows the filter popup of a column: a list of its values (date columns: the date popup).</summary>
        internal void ShowFilterPopupCore(GridColumn column)
        {
            GridDataView grid = Display;
            if (grid == null || column == null) return;
            int index = DisplayColumnIndex(this, column);
            Rectangle header = index >= 0 ? grid.GetCellDisplayRectangle(index, -1, false) : new Rectangle(0, 0, 100, grid.ColumnHeadersHeight);
            Point location = grid.PointToScreen(new Point(header.Left, header.Bottom));
            if (column.ColumnType == typeof(DateTime))
            {
                DateFilterPopup popup = CreateDateFilterPopupCore(column, grid);
                if (popup != null)
                {
                    popup.Show(location);
                    return;
                }
            }
            FilterPopup.Show(this, column, location);
        }

        #endregion
    }
}
