// Stand-in for the DevExpress XtraGrid event arguments (not served by any registry here): what a view passes
// when its focus, selection, values, display texts, styles, painting, merging, detail rows or filter popups
// are asked for or change.
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Base
{
    public class FocusedRowChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The previous row handle is dropped here; the DevExpress class keeps it as
        /// PrevFocusedRowHandle.
        /// </summary>
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            FocusedRowHandle = focusedRowHandle;
        }

        public int FocusedRowHandle { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The previous column is dropped here; the DevExpress class exposes it as
        /// PrevFocusedColumn.
        /// </summary>
        public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn)
        {
            FocusedColumn = focusedColumn;
        }

        public GridColumn FocusedColumn { get; private set; }
    }

    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public object Value { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>Asks for (IsGetData) or gives (IsSetData) the value of an unbound column for a data source row.</summary>
    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, object value, bool isGetAction)
        {
            Column = column;
            ListSourceRowIndex = listSourceRowIndex;
            Row = row;
            Value = value;
            IsGetData = isGetAction;
        }

        public GridColumn Column { get; private set; }

        public int ListSourceRowIndex { get; private set; }

        public object Row { get; private set; }

        public object Value { get; set; }

        public bool IsGetData { get; private set; }

        public bool IsSetData { get { return !IsGetData; } }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        /// <summary>
        /// listSourceRowIndex is ignored in this stub, while the DevExpress class exposes it as
        /// ListSourceRowIndex.
        /// </summary>
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int rowHandle, int listSourceRowIndex)
        {
            Column = column;
            Value = value;
            DisplayText = displayText;
            RowHandle = rowHandle;
        }

        public GridColumn Column { get; private set; }

        public object Value { get; private set; }

        public string DisplayText { get; set; }

        /// <summary>The row the text is for (a group row handle when IsForGroupRow).</summary>
        public int RowHandle { get; private set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    /// <summary>Lets a handler paint a part of the view itself (Handled = true skips the default painting).</summary>
    public class CustomDrawEventArgs : EventArgs
    {
        public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance)
        {
            Cache = cache;
            Bounds = bounds;
            Appearance = appearance;
        }

        public GraphicsCache Cache { get; private set; }

        public Graphics Graphics { get { return Cache.Graphics; } }

        public Rectangle Bounds { get; private set; }

        public AppearanceObject Appearance { get; private set; }

        public bool Handled { get; set; }
    }

    public delegate void CustomDrawEventHandler(object sender, CustomDrawEventArgs e);

    public class RowCellCustomDrawEventArgs : CustomDrawEventArgs
    {
        public RowCellCustomDrawEventArgs(GraphicsCache cache, int rowHandle, GridColumn column, object cellValue,
            string displayText, object cell, AppearanceObject appearance, Rectangle bounds)
            : base(cache, bounds, appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
            DisplayText = displayText;
            Cell = cell;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public object CellValue { get; private set; }

        public string DisplayText { get; set; }

        /// <summary>The layout of the cell (a GridCellInfo).</summary>
        public object Cell { get; private set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class RowObjectCustomDrawEventArgs : CustomDrawEventArgs
    {
        public RowObjectCustomDrawEventArgs(GraphicsCache cache, int rowHandle, object painter, object info, AppearanceObject appearance)
            : base(cache, GetBounds(info), appearance)
        {
            RowHandle = rowHandle;
            Painter = painter;
            Info = info;
        }

        static Rectangle GetBounds(object info)
        {
            Grid.ViewInfo.GridRowInfo row = info as Grid.ViewInfo.GridRowInfo;
            return row != null ? row.Bounds : Rectangle.Empty;
        }

        public int RowHandle { get; private set; }

        /// <summary>The painter of the row (a GridGroupRowPainter for group rows).</summary>
        public object Painter { get; private set; }

        /// <summary>The layout of the row (a GridGroupRowInfo for group rows).</summary>
        public object Info { get; private set; }
    }

    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);

    public class RowAllowEventArgs : EventArgs
    {
        public RowAllowEventArgs(int rowHandle, bool allow)
        {
            RowHandle = rowHandle;
            Allow = allow;
        }

        public int RowHandle { get; private set; }

        public bool Allow { get; set; }
    }

    public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);

    public class ValidateRowEventArgs : EventArgs
    {
        /// <summary>
        /// The row argument is ignored and there is no ErrorText here, while the DevExpress class
        /// exposes both Row and ErrorText.
        /// </summary>
        public ValidateRowEventArgs(int rowHandle, object row)
        {
            RowHandle = rowHandle;
            Valid = true;
        }

        public int RowHandle { get; private set; }

        public bool Valid { get; set; }
    }

    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

    /// <summary>A cell of a view (row and column).</summary>
    public class GridCell
    {
        public GridCell(int rowHandle, GridColumn column)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public override bool Equals(object obj)
        {
            GridCell other = obj as GridCell;
            return other != null && other.RowHandle == RowHandle && other.Column == Column;
        }

        public override int GetHashCode()
        {
            return RowHandle ^ (Column != null ? Column.GetHashCode() : 0);
        }
    }

    /// <summary>The object a cell tool tip belongs to (equal for the same cell, so the hint is not shown again).</summary>
    public class CellToolTipInfo
    {
        public CellToolTipInfo(int rowHandle, GridColumn column, object cellInfo)
        {
            RowHandle = rowHandle;
            Column = column;
            CellInfo = cellInfo;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public object CellInfo { get; private set; }

        public override bool Equals(object obj)
        {
            CellToolTipInfo other = obj as CellToolTipInfo;
            return other != null && other.RowHandle == RowHandle && other.Column == Column && object.Equals(other.CellInfo, CellInfo);
        }

        public override int GetHashCode()
        {
            return RowHandle ^ (Column != null ? Column.GetHashCode() : 0) ^ (CellInfo != null ? CellInfo.GetHashCode() : 0);
        }

        public override string ToString()
        {
            return string.Format("{0}:{1}:{2}", RowHandle, Column, CellInfo);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// With no constructor, RowHandle always stays 0 and Appearance always stays null in this stub,
    /// while the DevExpress grid fills both when it raises the event.
    /// </summary>
    public class RowStyleEventArgs : EventArgs
    {
        public int RowHandle { get; private set; }

        public AppearanceObject Appearance { get; private set; }
    }

    public class RowCellStyleEventArgs : EventArgs
    {
        /// <summary>
        /// The state argument is ignored in this stub, while the DevExpress class exposes it as
        /// State.
        /// </summary>
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, GridRowCellState state, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class GroupLevelStyleEventArgs : EventArgs
    {
        public GroupLevelStyleEventArgs(int level, AppearanceObject levelAppearance)
        {
            Level = level;
            LevelAppearance = levelAppearance;
        }

        public int Level { get; private set; }

        public AppearanceObject LevelAppearance { get; private set; }
    }

    public delegate void GroupLevelStyleEventHandler(object sender, GroupLevelStyleEventArgs e);

    /// <summary>Asks whether two vertically adjacent cells of a column are shown merged.</summary>
    public class CellMergeEventArgs : EventArgs
    {
        /// <summary>
        /// The two cell values are ignored in this stub, while the DevExpress class exposes them as
        /// CellValue1 and CellValue2.
        /// </summary>
        public CellMergeEventArgs(int rowHandle1, int rowHandle2, GridColumn column, object cellValue1, object cellValue2)
        {
            RowHandle1 = rowHandle1;
            RowHandle2 = rowHandle2;
            Column = column;
        }

        public int RowHandle1 { get; private set; }

        public int RowHandle2 { get; private set; }

        public GridColumn Column { get; private set; }

        public bool Merge { get; set; }

        public bool Handled { get; set; }
    }

    public delegate void CellMergeEventHandler(object sender, CellMergeEventArgs e);

    /// <summary>Lets a handler choose the editor of one cell.</summary>
    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem, object cellValue)
        {
            RowHandle = rowHandle;
            Column = column;
            RepositoryItem = repositoryItem;
            CellValue = cellValue;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public object CellValue { get; private set; }

        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class CustomMasterRowEventArgs : EventArgs
    {
        public CustomMasterRowEventArgs(int rowHandle, int relationIndex)
        {
            RowHandle = rowHandle;
            RelationIndex = relationIndex;
        }

        public int RowHandle { get; private set; }

        public int RelationIndex { get; private set; }
    }

    public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);

    /// <summary>Raised before the custom filter dialog of a column opens (Handled = true: it does not open).</summary>
    public class CustomFilterDialogEventArgs : EventArgs
    {
        /// <summary>
        /// The column argument is ignored here, while the DevExpress class exposes it as Column.
        /// </summary>
        public CustomFilterDialogEventArgs(GridColumn column, ColumnFilterInfo filterInfo)
        {
            FilterInfo = filterInfo;
        }

        public ColumnFilterInfo FilterInfo { get; set; }

        public bool Handled { get; set; }
    }

    public delegate void CustomFilterDialogEventHandler(object sender, CustomFilterDialogEventArgs e);

    /// <summary>Raised before the filter drop-down list of a column opens.</summary>
    public class FilterPopupListBoxEventArgs : EventArgs
    {
        /// <summary>
        /// The column argument is ignored here, while the DevExpress class exposes it as Column.
        /// </summary>
        public FilterPopupListBoxEventArgs(GridColumn column, RepositoryItemComboBox comboBox)
        {
            ComboBox = comboBox;
        }

        public RepositoryItemComboBox ComboBox { get; private set; }
    }

    public delegate void FilterPopupListBoxEventHandler(object sender, FilterPopupListBoxEventArgs e);

    /// <summary>Raised before the checked filter drop-down list of a column opens.</summary>
    public class FilterPopupCheckedListBoxEventArgs : EventArgs
    {
        /// <summary>
        /// With no constructor, this is always null in this stub, while the DevExpress grid passes
        /// the drop-down's editor when it raises the event.
        /// </summary>
        public RepositoryItemCheckedComboBoxEdit CheckedComboBox { get; private set; }
    }

    public delegate void FilterPopupCheckedListBoxEventHandler(object sender, FilterPopupCheckedListBoxEventArgs e);
}
