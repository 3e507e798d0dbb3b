// Stand-in for DevExpress XtraTreeList columns (not served by any registry here): a column names the field
// of the node values it shows, with its caption, width, visibility and edit options.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace DevExpress.XtraTreeList.Columns
{
    /// <summary>
    /// Columns that imitate DevExpress tree list columns: each holds a field name, caption, width,
    /// visibility, edit options and format string, and setting the caption, visible index or width
    /// notifies the owning TreeList through OnColumnsChanged. The collection sets that owner when a
    /// column is inserted, clears it when a column is removed, and also notifies on clear. It finds
    /// a column by instance, by field name (exact match first, then ignoring case) or by index. It
    /// lists the shown columns by VisibleIndex, breaking ties by position in the collection. Cell
    /// text uses the format string as a composite pattern when it contains a brace, otherwise as an
    /// IFormattable format, always in the current culture.
    /// </summary>
    public class TreeListOptionsColumn
    {
        public TreeListOptionsColumn()
        {
            AllowEdit = true;
            AllowSort = true;
        }

        public bool AllowEdit { get; set; }
        public bool AllowSort { get; set; }
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
    }

    /// <summary>A column of a TreeList.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class TreeListColumn : Component
    {
        string caption;
        int visibleIndex = -1;
        int width = 75;

        public TreeListColumn()
        {
            OptionsColumn = new TreeListOptionsColumn();
            FieldName = string.Empty;
            Name = string.Empty;
            Format = new FormatInfoHolder();
        }

        public TreeList TreeList { get; internal set; }

        public string Name { get; set; }

        public string FieldName { get; set; }

        /// <summary>The header text; the field name when none is set.</summary>
        public string Caption
        {
            get { return string.IsNullOrEmpty(caption) ? FieldName : caption; }
            set { caption = value; Changed(); }
        }

        /// <summary>The position among the shown columns; -1 hides the column.</summary>
        public int VisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = value; Changed(); }
        }

        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                if (!value) VisibleIndex = -1;
                else VisibleIndex = TreeList != null ? TreeList.Columns.NextVisibleIndex() : 0;
            }
        }

        public int Width
        {
            get { return width; }
            set { width = Math.Max(0, value); Changed(); }
        }

        public TreeListOptionsColumn OptionsColumn { get; private set; }

        public FormatInfoHolder Format { get; private set; }

        internal string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return string.Empty;
            if (!string.IsNullOrEmpty(Format.FormatString))
            {
                IFormattable formattable = value as IFormattable;
                if (formattable != null)
                {
                    string format = Format.FormatString;
                    if (format.Contains("{")) return string.Format(CultureInfo.CurrentCulture, format, value);
                    return formattable.ToString(format, CultureInfo.CurrentCulture);
                }
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        void Changed()
        {
            if (TreeList != null) TreeList.OnColumnsChanged();
        }

        public override string ToString()
        {
            return Caption;
        }
    }

    /// <summary>The display format of a tree column's values.</summary>
    public class FormatInfoHolder
    {
        public string FormatString { get; set; }
    }

    /// <summary>The columns of a TreeList.</summary>
    public class TreeListColumnCollection : CollectionBase, IEnumerable<TreeListColumn>
    {
        readonly TreeList treeList;

        internal TreeListColumnCollection(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public TreeListColumn this[int index]
        {
            get { return index >= 0 && index < Count ? (TreeListColumn)List[index] : null; }
        }

        public TreeListColumn ColumnByFieldName(string fieldName)
        {
            foreach (TreeListColumn column in List)
                if (string.Equals(column.FieldName, fieldName, StringComparison.Ordinal)) return column;
            foreach (TreeListColumn column in List)
                if (string.Equals(column.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) return column;
            return null;
        }

        /// <summary>A column given as TreeListColumn, field name or index.</summary>
        internal TreeListColumn FindColumn(object columnID)
        {
            TreeListColumn column = columnID as TreeListColumn;
            if (column != null) return List.Contains(column) ? column : ColumnByFieldName(column.FieldName);
            string name = columnID as string;
            if (name != null) return ColumnByFieldName(name);
            if (columnID is int) return this[(int)columnID];
            return null;
        }

        public int IndexOf(TreeListColumn column) { return List.IndexOf(column); }

        public int Add(TreeListColumn column)
        {
            return List.Add(column);
        }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn column in columns) Add(column);
        }

        internal int NextVisibleIndex()
        {
            int next = 0;
            foreach (TreeListColumn column in List)
                if (column.VisibleIndex >= next) next = column.VisibleIndex + 1;
            return next;
        }

        /// <summary>The shown columns in display order (the first column when none is marked visible).</summary>
        internal List<TreeListColumn> GetVisibleColumns()
        {
            List<TreeListColumn> visible = new List<TreeListColumn>();
            foreach (TreeListColumn column in List)
                if (column.Visible) visible.Add(column);
            visible.Sort((a, b) => a.VisibleIndex != b.VisibleIndex ? a.VisibleIndex.CompareTo(b.VisibleIndex) : IndexOf(a).CompareTo(IndexOf(b)));
            if (visible.Count == 0 && Count > 0) visible.Add(this[0]);
            return visible;
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((TreeListColumn)value).TreeList = treeList;
            treeList.OnColumnsChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((TreeListColumn)value).TreeList = null;
            treeList.OnColumnsChanged();
        }

        protected override void OnClearComplete()
        {
            treeList.OnColumnsChanged();
        }

        public new IEnumerator<TreeListColumn> GetEnumerator()
        {
            foreach (TreeListColumn column in List) yield return column;
        }
    }
}
