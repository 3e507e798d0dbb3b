// Stand-in for DevExpress XtraGrid columns (not served by any registry here): a grid column names the field of
// the data source it shows, with caption, visibility and order, width, display format and editor, sort and
// group state, filter and summaries; the column collection of a view; sort infos; column filter infos.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public enum ColumnFilterMode { Value, DisplayText }

    public enum ColumnSortMode { Default, DisplayText, Custom }

    /// <summary>A summary shown for a column or a group (sum, count, average … of its values).</summary>
    public class GridSummaryItem
    {
        public GridSummaryItem() : this(SummaryItemType.None, string.Empty, string.Empty) { }

        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            SummaryType = summaryType;
            FieldName = fieldName ?? string.Empty;
            DisplayFormat = displayFormat ?? string.Empty;
        }

        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
        public object Tag { get; set; }
    }

    /// <summary>The summary shown in a column's footer.</summary>
    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }

        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat, object tag)
            : base(summaryType, fieldName, displayFormat)
        {
            Tag = tag;
        }
    }

    public class GridColumnSummaryItemCollection : CollectionBase
    {
        public int Add(GridColumnSummaryItem item) { return List.Add(item); }

        public void AddRange(GridSummaryItem[] items)
        {
            foreach (GridSummaryItem item in items)
            {
                GridColumnSummaryItem columnItem = item as GridColumnSummaryItem
                    ?? new GridColumnSummaryItem(item.SummaryType, item.FieldName, item.DisplayFormat, item.Tag);
                Add(columnItem);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum ColumnFilterType { None, Value, Custom, AutoFilter }

    public class OptionsColumn
    {
        public OptionsColumn()
        {
            AllowEdit = true;
            AllowGroup = DefaultBoolean.Default;
            AllowMove = true;
            AllowShowHide = true;
            AllowSize = true;
            AllowSort = DefaultBoolean.Default;
            ShowCaption = true;
            ShowInCustomizationForm = true;
        }

        public bool AllowEdit { get; set; }
        public DefaultBoolean AllowGroup { get; set; }
        public bool AllowMove { get; set; }
        public bool AllowShowHide { get; set; }
        public bool AllowSize { get; set; }
        public DefaultBoolean AllowSort { get; set; }
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowCaption { get; set; }
        public bool ShowInCustomizationForm { get; set; }
    }

    public class OptionsColumnFilter
    {
        public OptionsColumnFilter()
        {
            AllowFilter = true;
            AllowAutoFilter = true;
        }

        public bool AllowFilter { get; set; }
        public bool AllowAutoFilter { get; set; }
    }

    /// <summary>A column of a grid view.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class GridColumn : Component
    {
        static int nextHandle;

        string caption = string.Empty;
        string fieldName = string.Empty;
        int visibleIndex = -1;
        int width = 75;
        int groupIndex = -1;
        int sortIndex = -1;
        ColumnSortOrder sortOrder = ColumnSortOrder.None;
        RepositoryItem columnEdit;

        public GridColumn()
        {
            ColumnHandle = nextHandle++;
            Name = string.Empty;
            AppearanceCell = new AppearanceObject();
            AppearanceHeader = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            OptionsColumn = new OptionsColumn();
            OptionsFilter = new OptionsColumnFilter();
            Summary = new GridColumnSummaryItemCollection();
            ImageIndex = -1;
            FieldNameSortGroup = string.Empty;
            AppearanceCell.Changed += delegate { Changed(); };
        }

        /// <summary>The view the column belongs to.</summary>
        public ColumnView View { get; internal set; }

        public string Name { get; set; }

        /// <summary>A number that identifies the column among the columns of its view: its index there
        /// (0 for the first column), as DevExpress gives bound columns.</summary>
        public int ColumnHandle
        {
            get { return View != null ? View.Columns.IndexOf(this) : handle; }
            private set { handle = value; }
        }

        int handle;

        public int AbsoluteIndex { get { return View != null ? View.Columns.IndexOf(this) : -1; } }

        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value ?? string.Empty; DataChanged(); }
        }

        /// <summary>The field whose values sort and group this column (its own field when empty).</summary>
        public string FieldNameSortGroup { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; Changed(); }
        }

        /// <summary>The text the column header shows: the caption, or a caption made from the field name.</summary>
        public string GetTextCaption()
        {
            if (!string.IsNullOrEmpty(caption)) return caption;
            return SplitFieldName(fieldName);
        }

        static string SplitFieldName(string name)
        {
            if (string.IsNullOrEmpty(name)) return string.Empty;
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                if (c == '_') { text.Append(' '); continue; }
                if (i > 0 && char.IsUpper(c) && char.IsLower(name[i - 1])) text.Append(' ');
                text.Append(c);
            }
            return text.ToString();
        }

        public string ToolTip { get; set; }

        /// <summary>The position among the shown columns; -1 hides the column.</summary>
        public int VisibleIndex
        {
            get { return visibleIndex; }
            set
            {
                if (value < -1) value = -1;
                if (View != null) View.SetColumnVisibleIndex(this, value);
                else visibleIndex = value;
            }
        }

        internal int RawVisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = value; }
        }

        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                VisibleIndex = value ? (View != null ? View.NextVisibleIndex() : 0) : -1;
            }
        }

        public int Width
        {
            get { return width; }
            set { width = Math.Max(0, value); Changed(); }
        }

        public int MinWidth { get; set; }

        /// <summary>The width the column takes on screen (0 for a hidden column).</summary>
        public int VisibleWidth
        {
            get
            {
                if (!Visible) return 0;
                int shown = View != null ? View.GetShownColumnWidth(this) : -1;
                return shown >= 0 ? shown : width;
            }
        }

        /// <summary>Sizes the column to fit its header and the texts of its rows.</summary>
        public void BestFit()
        {
            if (View != null) View.BestFitColumn(this);
        }

        /// <summary>Sets the width the column takes.</summary>
        public void Resize(int newWidth)
        {
            Width = newWidth;
        }

        public AppearanceObject AppearanceCell { get; private set; }

        public AppearanceObject AppearanceHeader { get; private set; }

        public FormatInfo DisplayFormat { get; private set; }

        public OptionsColumn OptionsColumn { get; private set; }

        public OptionsColumnFilter OptionsFilter { get; private set; }

        public GridColumnSummaryItemCollection Summary { get; private set; }

        /// <summary>The editor that shows (and edits) the values of the column.</summary>
        public RepositoryItem ColumnEdit
        {
            get { return columnEdit; }
            set { columnEdit = value; Changed(); }
        }

        public int ImageIndex { get; set; }

        public object Images { get; set; }

        public ColumnFilterMode FilterMode { get; set; }

        public ColumnSortMode SortMode { get; set; }

        /// <summary>How the column's values are got when it is not bound to a field of the data source.</summary>
        public UnboundColumnType UnboundType { get; set; }

        /// <summary>The type of the column's values.</summary>
        public Type ColumnType
        {
            get
            {
                switch (UnboundType)
                {
                    case UnboundColumnType.Boolean: return typeof(bool);
                    case UnboundColumnType.Integer: return typeof(int);
                    case UnboundColumnType.Decimal: return typeof(decimal);
                    case UnboundColumnType.DateTime: return typeof(DateTime);
                    case UnboundColumnType.String: return typeof(string);
                    case UnboundColumnType.Object: return typeof(object);
                }
                Type type = View != null ? View.GetFieldType(fieldName) : null;
                return type ?? typeof(object);
            }
        }

        /// <summary>The position among the grouped columns; -1 when the column does not group the rows.</summary>
        public int GroupIndex
        {
            get { return groupIndex; }
            set
            {
                if (value < -1) value = -1;
                if (View != null) View.SetColumnGroupIndex(this, value);
                else groupIndex = value;
            }
        }

        internal int RawGroupIndex
        {
            get { return groupIndex; }
            set { groupIndex = value; }
        }

        public ColumnSortOrder SortOrder
        {
            get { return sortOrder; }
            set
            {
                if (sortOrder == value) return;
                sortOrder = value;
                if (value == ColumnSortOrder.None) sortIndex = -1;
                else if (sortIndex < 0 && groupIndex < 0) sortIndex = View != null ? View.NextSortIndex() : 0;
                DataChanged();
            }
        }

        /// <summary>Sets the sort order without rebuilding the view's rows (the caller rebuilds them).</summary>
        internal ColumnSortOrder RawSortOrder
        {
            get { return sortOrder; }
            set
            {
                sortOrder = value;
                if (value == ColumnSortOrder.None) sortIndex = -1;
            }
        }

        /// <summary>
        /// DevExpress exposes a column's sort position as a public SortIndex property. This stub
        /// keeps it internal, so outside code can see the sort order only through the view's sort
        /// info collection.
        /// </summary>
        internal int RawSortIndex
        {
            get { return sortIndex; }
            set { sortIndex = value; }
        }

        /// <summary>The filter of the column (empty when the rows are not filtered by it).</summary>
        public ColumnFilterInfo FilterInfo
        {
            get
            {
                if (View == null) return ColumnFilterInfo.Empty;
                ViewColumnFilterInfo info = View.ActiveFilter[this];
                return info != null ? info.Filter : ColumnFilterInfo.Empty;
            }
            set
            {
                if (View == null) return;
                if (value == null || value.IsEmpty) View.ActiveFilter.Remove(this);
                else View.ActiveFilter.Add(this, value);
            }
        }

        void Changed()
        {
            if (View != null) View.OnColumnChanged(this);
        }

        void DataChanged()
        {
            if (View != null) View.OnColumnDataChanged(this);
        }

        public override string ToString()
        {
            return GetTextCaption();
        }

        /// <summary>Compares two cell values (numbers as numbers, texts case-insensitively, null first).</summary>
        public static int CompareValues(object a, object b)
        {
            bool aNull = a == null || a is DBNull, bNull = b == null || b is DBNull;
            if (aNull || bNull) return aNull == bNull ? 0 : (aNull ? -1 : 1);
            if (a is string && b is string) return string.Compare((string)a, (string)b, StringComparison.CurrentCultureIgnoreCase);
            if (IsNumber(a) && IsNumber(b))
            {
                try { return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b)); }
                catch (OverflowException) { return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b)); }
            }
            if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCultureIgnoreCase);
        }

        internal static bool IsNumber(object value)
        {
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }
    }

    /// <summary>The columns of a view.</summary>
    public class GridColumnCollection : CollectionBase, IEnumerable<GridColumn>
    {
        readonly ColumnView view;

        /// <summary>
        /// Unlike the DevExpress column collection, this stub has no AddField or AddVisible
        /// helpers, so columns must be built as GridColumn objects and passed to Add or AddRange.
        /// Adding a column that is already in the list does nothing and returns its current index.
        /// </summary>
        public GridColumnCollection(ColumnView view)
        {
            this.view = view;
        }

        public GridColumn this[int index]
        {
            get { return index >= 0 && index < Count ? (GridColumn)List[index] : null; }
        }

        /// <summary>The column bound to a field (or with that name), or null.</summary>
        public GridColumn this[string fieldName]
        {
            get { return ColumnByFieldName(fieldName) ?? ColumnByName(fieldName); }
        }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (GridColumn column in List)
                if (string.Equals(column.FieldName, fieldName, StringComparison.Ordinal)) return column;
            foreach (GridColumn column in List)
                if (string.Equals(column.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) return column;
            return null;
        }

        public GridColumn ColumnByName(string columnName)
        {
            foreach (GridColumn column in List)
                if (column.Name == columnName) return column;
            return null;
        }

        public int IndexOf(GridColumn column) { return List.IndexOf(column); }

        public int Add(GridColumn column)
        {
            if (column == null || List.Contains(column)) return List.IndexOf(column);
            return List.Add(column);
        }

        public void AddRange(GridColumn[] columns)
        {
            view.BeginUpdateColumns();
            try
            {
                foreach (GridColumn column in columns) Add(column);
            }
            finally
            {
                view.EndUpdateColumns();
            }
        }

        public void Remove(GridColumn column)
        {
            if (List.Contains(column)) List.Remove(column);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);
            view.OnColumnAdded((GridColumn)value);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);
            view.OnColumnRemoved((GridColumn)value);
        }

        protected override void OnClear()
        {
            base.OnClear();
            foreach (GridColumn column in List) column.View = null;
        }

        protected override void OnClearComplete()
        {
            base.OnClearComplete();
            view.OnColumnsCleared();
        }

        public new IEnumerator<GridColumn> GetEnumerator()
        {
            foreach (GridColumn column in new ArrayList(List)) yield return (GridColumn)column;
        }
    }

    /// <summary>The sort of a view by one column.</summary>
    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; private set; }

        public ColumnSortOrder SortOrder { get; private set; }
    }

    /// <summary>The columns a view is grouped then sorted by (the first GroupCount entries group).</summary>
    public class GridColumnSortInfoCollection : IEnumerable<GridColumnSortInfo>
    {
        readonly ColumnView view;

        /// <summary>
        /// Unlike the DevExpress collection, which stores its entries and offers Clear and
        /// ClearAndAddRange, this stub stores nothing itself. Each enumeration builds a new list
        /// from the view's grouped columns and then its sorted columns, so later changes to the
        /// columns do not show up in an enumerator that was already taken.
        /// </summary>
        public GridColumnSortInfoCollection(ColumnView view)
        {
            this.view = view;
        }

        List<GridColumnSortInfo> Current
        {
            get
            {
                List<GridColumnSortInfo> list = new List<GridColumnSortInfo>();
                foreach (GridColumn column in view.GetGroupedColumns())
                    list.Add(new GridColumnSortInfo(column, column.SortOrder == ColumnSortOrder.None ? ColumnSortOrder.Ascending : column.SortOrder));
                foreach (GridColumn column in view.GetSortedColumns())
                    list.Add(new GridColumnSortInfo(column, column.SortOrder));
                return list;
            }
        }

        /// <summary>Sorts the view by one more column (after the columns it already sorts by).</summary>
        public void Add(GridColumnSortInfo info)
        {
            if (info == null || info.Column == null) return;
            GridColumn column = info.Column;
            if (column.View == null) view.Columns.Add(column);
            column.RawSortIndex = column.RawGroupIndex >= 0 ? column.RawSortIndex : view.NextSortIndex(column);
            column.SortOrder = info.SortOrder == ColumnSortOrder.None ? ColumnSortOrder.Ascending : info.SortOrder;
            view.OnColumnDataChanged(column);
        }

        public void AddRange(GridColumnSortInfo[] infos)
        {
            foreach (GridColumnSortInfo info in infos) Add(info);
        }

        public IEnumerator<GridColumnSortInfo> GetEnumerator() { return Current.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return Current.GetEnumerator(); }
    }

    /// <summary>The filter of one column: a criteria string (parsed to FilterCriteria), the value and the kind.</summary>
    public class ColumnFilterInfo
    {
        public static readonly ColumnFilterInfo Empty = new ColumnFilterInfo();

        CriteriaOperator criteria;
        bool parsed;

        public ColumnFilterInfo()
        {
            FilterString = string.Empty;
            DisplayText = string.Empty;
            Type = ColumnFilterType.None;
        }

        public ColumnFilterInfo(string filterString, object value, string displayText, ColumnFilterType type)
        {
            FilterString = filterString ?? string.Empty;
            DisplayText = displayText ?? string.Empty;
            Type = string.IsNullOrEmpty(FilterString) ? ColumnFilterType.None : type;
        }

        public string FilterString { get; private set; }

        public string DisplayText { get; private set; }

        public ColumnFilterType Type { get; private set; }

        public bool IsEmpty { get { return Type == ColumnFilterType.None || string.IsNullOrEmpty(FilterString) && ReferenceEquals(criteria, null); } }

        /// <summary>The parsed criteria of FilterString (null when empty or not understood).</summary>
        public CriteriaOperator FilterCriteria
        {
            get
            {
                if (!parsed)
                {
                    parsed = true;
                    try { criteria = string.IsNullOrEmpty(FilterString) ? null : CriteriaOperator.Parse(FilterString); }
                    catch (Exception) { criteria = null; }
                }
                return criteria;
            }
        }

        public override string ToString()
        {
            return FilterString;
        }
    }
}
