// Stand-in for the DevExpress XtraGrid ColumnView (not served by any registry here): a view with columns over
// the rows of its data source. It keeps the rows the filters accept, in the order of the sorted and grouped
// columns, with group rows (negative row handles) above each group; it reads and writes cell values (asking
// CustomUnboundColumnData for unbound columns), turns values into display text, keeps the focused row and the
// selected rows, and raises the view's events when they change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using Microsoft.Win32;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// This stub has only these five states; the DevExpress enum also has further states, such as
    /// Hot and Dirty, which code using this stub cannot name.
    /// </summary>
    public enum GridRowCellState
    {
        Default = 0, Focused = 2, Selected = 4, Even = 64, Odd = 128
    }

    /// <summary>
    /// This stub lacks the ShowAlways value that the DevExpress enum has next to Default and Never.
    /// </summary>
    public enum ShowFilterPanelMode { Default, Never }

    /// <summary>A row group: the rows that share the values of the grouped columns up to its level.</summary>
    internal class GroupRowData
    {
        public int Handle;
        public int Level;
        public GridColumn Column;
        public object Value;
        public object Key;
        public GroupRowData Parent;
        public readonly List<GroupRowData> Children = new List<GroupRowData>();
        public readonly List<int> DataHandles = new List<int>();
        public bool Expanded;
    }

    /// <summary>The data controller of a view: editing of the current row of the data source.</summary>
    public class ViewDataController
    {
        readonly ColumnView view;

        internal ViewDataController(ColumnView view)
        {
            this.view = view;
        }

        public int ListSourceRowCount { get { return view.List != null ? view.List.Count : 0; } }

        public bool IsCurrentRowEditing { get; private set; }

        /// <summary>Starts an edit of the focused row (the data source keeps the old values until it ends).</summary>
        public void BeginCurrentRowEdit()
        {
            IEditableObject row = view.GetRow(view.FocusedRowHandle) as IEditableObject;
            if (row != null) row.BeginEdit();
            IsCurrentRowEditing = true;
        }
    }

    /// <summary>A view with columns over the rows of the data source.</summary>
    public abstract class ColumnView : BaseView
    {
        public const int InvalidRowHandle = GridControl.InvalidRowHandle;
        public const int AutoFilterRowHandle = GridControl.AutoFilterRowHandle;

        object dataSource;
        IList list;
        PropertyDescriptorCollection properties;
        IBindingList bindingList;

        // Data handles (>= 0) index dataRows (list indices); group handles (-1, -2, …) index groupRows.
        readonly List<int> dataRows = new List<int>();
        readonly List<GroupRowData> groupRows = new List<GroupRowData>();
        readonly List<int> visibleRows = new List<int>();
        readonly Dictionary<int, int> visibleIndexOf = new Dictionary<int, int>();
        readonly Dictionary<int, int> listToHandle = new Dictionary<int, int>();
        readonly List<GroupRowData> rootGroups = new List<GroupRowData>();
        readonly HashSet<int> selected = new HashSet<int>();
        readonly Dictionary<object, bool> collapsedGroups = new Dictionary<object, bool>();

        int focusedRowHandle = InvalidRowHandle;
        GridColumn focusedColumn;
        string findFilterText = string.Empty;
        int columnsUpdate;
        int dataUpdate;
        int lastRowCount;
        bool buildingRows;

        protected ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
            ActiveFilter = new ViewFilter(this);
            DataController = new ViewDataController(this);
        }

        public GridColumnCollection Columns { get; private set; }

        public GridColumnSortInfoCollection SortInfo { get; private set; }

        /// <summary>The column filters; rows that a filter rejects are not shown.</summary>
        public ViewFilter ActiveFilter { get; private set; }

        public ViewDataController DataController { get; private set; }

        internal IList List { get { return list; } }

        /// <summary>The data the view shows (the grid's data source, or the child rows of a detail view).</summary>
        public object DataSource
        {
            get { return dataSource; }
        }

        #region Events

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event ValidateRowEventHandler ValidateRow;
        public event RowAllowEventHandler BeforeLeaveRow;
        public event EventHandler RowCountChanged;
        public event EventHandler ColumnFilterChanged;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;

        #endregion

        #region Data source

        /// <summary>Shows the rows of <paramref name="source"/> (DataTable, DataView, DataSet, BindingSource, IListSource, IList).</summary>
        internal void SetDataSource(object source, string dataMember)
        {
            if (bindingList != null) bindingList.ListChanged -= List_ListChanged;
            bindingList = null;
            dataSource = source;
            list = ResolveList(source, dataMember);
            bindingList = list as IBindingList;
            if (bindingList != null) bindingList.ListChanged += List_ListChanged;
            properties = list != null ? ListBindingHelper.GetListItemProperties(list) : null;
            selected.Clear();
            collapsedGroups.Clear();
            if (list != null && Columns.Count == 0 && !IsInitializing) PopulateColumns();
            focusedRowHandle = InvalidRowHandle;
            RebuildRows(false);
            if (RowCount > 0) SetFocusedRowCore(GetVisibleRowHandle(0), false);
        }

        protected override void OnEndInit()
        {
            base.OnEndInit();
            if (list != null && Columns.Count == 0) PopulateColumns();
            else if (list != null) RefreshData();
        }

        internal static IList ResolveList(object source, string dataMember)
        {
            if (source == null) return null;
            DataSet dataSet = source as DataSet;
            if (dataSet != null)
            {
                DataTable table = !string.IsNullOrEmpty(dataMember) && dataSet.Tables.Contains(dataMember) ? dataSet.Tables[dataMember]
                    : dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null;
                return table != null ? table.DefaultView : null;
            }
            DataTable dataTable = source as DataTable;
            if (dataTable != null) return dataTable.DefaultView;
            IList asList = source as IList;
            if (asList != null) return asList;
            IListSource listSource = source as IListSource;
            if (listSource != null) return listSource.GetList();
            IEnumerable enumerable = source as IEnumerable;
            if (enumerable != null && !(source is string))
            {
                ArrayList items = new ArrayList();
                foreach (object item in enumerable) items.Add(item);
                return items;
            }
            return new object[] { source };
        }

        void List_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
                || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
                properties = ListBindingHelper.GetListItemProperties(list);
            if (e.ListChangedType == ListChangedType.ItemChanged && dataRows.Count == list.Count && e.NewIndex >= 0 && !HasActiveDataShaping())
            {
                InvalidateRow(GetRowHandle(e.NewIndex));
                return;
            }
            RefreshData();
        }

        bool HasActiveDataShaping()
        {
            return GetGroupedColumns().Count > 0 || GetSortedColumns().Count > 0 || !ActiveFilter.IsEmpty || !string.IsNullOrEmpty(findFilterText);
        }

        /// <summary>The type of a field of the data source (null when the field is unknown).</summary>
        internal Type GetFieldType(string fieldName)
        {
            PropertyDescriptor property = FindProperty(fieldName);
            if (property == null) return null;
            return Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
        }

        PropertyDescriptor FindProperty(string fieldName)
        {
            if (properties == null || string.IsNullOrEmpty(fieldName)) return null;
            return properties.Find(fieldName, false) ?? properties.Find(fieldName, true);
        }

        /// <summary>Replaces the columns with one shown column per field of the data source.</summary>
        public void PopulateColumns()
        {
            PopulateColumns(properties, list as DataView);
        }

        /// <summary>Replaces the columns with one shown column per field of <paramref name="dataSource"/>.</summary>
        public void PopulateColumns(object dataSource)
        {
            IList source = ResolveList(dataSource, null);
            PopulateColumns(source != null ? ListBindingHelper.GetListItemProperties(source) : null, source as DataView);
        }

        /// <summary>A field of a data table is captioned with its data column's caption where one was given.</summary>
        void PopulateColumns(PropertyDescriptorCollection fields, DataView view)
        {
            BeginUpdateColumns();
            try
            {
                Columns.Clear();
                if (fields == null) return;
                foreach (PropertyDescriptor property in fields)
                {
                    if (typeof(IList).IsAssignableFrom(property.PropertyType) && property.PropertyType != typeof(byte[])) continue;
                    GridColumn column = new GridColumn();
                    column.FieldName = property.Name;
                    column.Name = "col" + property.Name;
                    DataColumn data = view != null ? view.Table.Columns[property.Name] : null;
                    if (data != null && data.Caption != data.ColumnName) column.Caption = data.Caption;
                    Columns.Add(column);
                    column.Visible = true;
                    if (property.IsReadOnly) column.OptionsColumn.ReadOnly = true;
                }
            }
            finally
            {
                EndUpdateColumns();
            }
        }

        /// <summary>Reads the data source again and rebuilds the rows.</summary>
        public virtual void RefreshData()
        {
            if (dataUpdate > 0)
            {
                return;
            }
            if (list != null && properties == null) properties = ListBindingHelper.GetListItemProperties(list);
            RebuildRows(true);
        }

        public virtual void BeginDataUpdate()
        {
            dataUpdate++;
        }

        public virtual void EndDataUpdate()
        {
            if (dataUpdate > 0) dataUpdate--;
            if (dataUpdate == 0)
            {
                RefreshData();
            }
        }

        #endregion

        #region Rows (filter, sort, group)

        /// <summary>Recomputes the shown rows: filter, sort, groups; keeps the focused and selected rows.</summary>
        internal void RebuildRows(bool keepState)
        {
            if (buildingRows) return;
            buildingRows = true;
            try
            {
                object focusedObject = keepState && IsDataRow(focusedRowHandle) ? GetRow(focusedRowHandle) : null;
                int focusedGroupLevel = -1;
                object focusedGroupKey = null;
                if (keepState && IsGroupRow(focusedRowHandle))
                {
                    GroupRowData focusedGroup = GetGroup(focusedRowHandle);
                    focusedGroupLevel = focusedGroup.Level;
                    focusedGroupKey = GroupPath(focusedGroup);
                }
                List<object> selectedObjects = new List<object>();
                if (keepState)
                    foreach (int handle in selected)
                        if (IsDataRow(handle)) selectedObjects.Add(GetRow(handle));

                dataRows.Clear();
                groupRows.Clear();
                rootGroups.Clear();
                visibleRows.Clear();
                visibleIndexOf.Clear();
                listToHandle.Clear();
                selected.Clear();

                if (list != null)
                {
                    List<int> indices = new List<int>();
                    // While the rows are filtered, a row's handle is its index in the list.
                    for (int i = 0; i < list.Count; i++) dataRows.Add(i);
                    for (int i = 0; i < list.Count; i++)
                        if (FitFilters(i)) indices.Add(i);
                    dataRows.Clear();
                    List<GridColumn> groups = GetGroupedColumns();
                    List<GridColumn> sorts = GetSortedColumns();
                    if (groups.Count > 0 || sorts.Count > 0) SortIndices(indices, groups, sorts);
                    for (int h = 0; h < indices.Count; h++)
                    {
                        dataRows.Add(indices[h]);
                        listToHandle[indices[h]] = h;
                    }
                    if (groups.Count > 0) BuildGroups(groups);
                }
                BuildVisibleRows();

                int newFocus = InvalidRowHandle;
                if (focusedObject != null)
                {
                    int index = IndexInList(focusedObject);
                    if (index >= 0) newFocus = GetRowHandle(index);
                }
                else if (focusedGroupKey != null)
                {
                    foreach (GroupRowData group in groupRows)
                        if (group.Level == focusedGroupLevel && object.Equals(GroupPath(group), focusedGroupKey)) newFocus = group.Handle;
                }
                foreach (object row in selectedObjects)
                {
                    int index = IndexInList(row);
                    int handle = index >= 0 ? GetRowHandle(index) : InvalidRowHandle;
                    if (handle != InvalidRowHandle) selected.Add(handle);
                }
                if (newFocus == InvalidRowHandle && keepState && focusedRowHandle != InvalidRowHandle && visibleRows.Count > 0)
                {
                    int visibleIndex = Math.Min(Math.Max(0, GetVisibleIndexOfLost()), visibleRows.Count - 1);
                    newFocus = visibleRows[visibleIndex];
                }
                if (newFocus != InvalidRowHandle && !IsRowVisibleInGroups(newFocus)) ExpandParents(newFocus);
                int oldFocus = focusedRowHandle;
                focusedRowHandle = newFocus;
                OnRowsChanged();
                if (oldFocus != newFocus || (focusedObject != null && (newFocus == InvalidRowHandle || GetRow(newFocus) != focusedObject)))
                    RaiseFocusedRowChanged(oldFocus, newFocus);
                if (lastRowCount != visibleRows.Count)
                {
                    lastRowCount = visibleRows.Count;
                    EventHandler handler = RowCountChanged;
                    if (handler != null) handler(this, EventArgs.Empty);
                }
            }
            finally
            {
                buildingRows = false;
            }
        }

        int lostVisibleIndex;

        int GetVisibleIndexOfLost() { return lostVisibleIndex; }

        int IndexInList(object row)
        {
            if (list == null || row == null) return -1;
            int index = list.IndexOf(row);
            if (index >= 0) return index;
            for (int i = 0; i < list.Count; i++)
                if (ReferenceEquals(list[i], row)) return i;
            return -1;
        }

        static string GroupPath(GroupRowData group)
        {
            List<string> parts = new List<string>();
            for (GroupRowData g = group; g != null; g = g.Parent) parts.Insert(0, Convert.ToString(g.Key, CultureInfo.InvariantCulture));
            return string.Join("\u0001", parts.ToArray());
        }

        bool FitFilters(int listIndex)
        {
            object row = list[listIndex];
            if (!ActiveFilter.IsEmpty)
            {
                if (!ActiveFilter.Fit(field => GetListValue(listIndex, row, field))) return false;
            }
            if (!string.IsNullOrEmpty(findFilterText))
            {
                // The find text is matched here as one trimmed substring of any shown column's
                // text, while the DevExpress find panel splits the text into words at spaces and
                // matches them separately.
                string find = findFilterText.Trim();
                if (find.Length > 0)
                {
                    bool found = false;
                    foreach (GridColumn column in GetShownColumns())
                    {
                        string text = GetDisplayTextCore(listIndex, listIndex, column, GetListValue(listIndex, row, column));
                        if (text != null && text.IndexOf(find, StringComparison.CurrentCultureIgnoreCase) >= 0)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found) return false;
                }
            }
            return true;
        }

        object GetListValue(int listIndex, object row, string fieldName)
        {
            GridColumn column = Columns.ColumnByFieldName(fieldName);
            if (column != null) return GetListValue(listIndex, row, column);
            PropertyDescriptor property = FindProperty(fieldName);
            return property != null ? property.GetValue(row) : null;
        }

        object GetListValue(int listIndex, object row, GridColumn column)
        {
            if (column.UnboundType != UnboundColumnType.Bound) return GetUnboundValue(listIndex, row, column);
            PropertyDescriptor property = FindProperty(column.FieldName);
            return property != null && row != null ? property.GetValue(row) : null;
        }

        object GetSortValue(int listIndex, GridColumn column)
        {
            object row = list[listIndex];
            if (!string.IsNullOrEmpty(column.FieldNameSortGroup) && column.FieldNameSortGroup != column.FieldName)
                return GetListValue(listIndex, row, column.FieldNameSortGroup);
            object value = GetListValue(listIndex, row, column);
            if (column.SortMode == ColumnSortMode.DisplayText) return GetDisplayTextCore(InvalidRowHandle, listIndex, column, value);
            return value;
        }

        void SortIndices(List<int> indices, List<GridColumn> groups, List<GridColumn> sorts)
        {
            List<KeyValuePair<GridColumn, bool>> keys = new List<KeyValuePair<GridColumn, bool>>();
            foreach (GridColumn column in groups) keys.Add(new KeyValuePair<GridColumn, bool>(column, column.SortOrder == ColumnSortOrder.Descending));
            foreach (GridColumn column in sorts) keys.Add(new KeyValuePair<GridColumn, bool>(column, column.SortOrder == ColumnSortOrder.Descending));
            Dictionary<int, object[]> cache = new Dictionary<int, object[]>();
            foreach (int index in indices)
            {
                object[] values = new object[keys.Count];
                for (int k = 0; k < keys.Count; k++) values[k] = GetSortValue(index, keys[k].Key);
                cache[index] = values;
            }
            List<int> ordered = new List<int>(indices);
            // A stable sort keeps the data source order for equal values.
            Comparison<int> compare = (a, b) =>
            {
                object[] va = cache[a], vb = cache[b];
                for (int k = 0; k < keys.Count; k++)
                {
                    int result = GridColumn.CompareValues(va[k], vb[k]);
                    if (result != 0) return keys[k].Value ? -result : result;
                }
                return a.CompareTo(b);
            };
            ordered.Sort(compare);
            indices.Clear();
            indices.AddRange(ordered);
        }

        void BuildGroups(List<GridColumn> groups)
        {
            GroupRowData[] current = new GroupRowData[groups.Count];
            for (int h = 0; h < dataRows.Count; h++)
            {
                int listIndex = dataRows[h];
                bool changed = false;
                for (int level = 0; level < groups.Count; level++)
                {
                    GridColumn column = groups[level];
                    object key = GetSortValue(listIndex, column);
                    if (!changed && current[level] != null && GridColumn.CompareValues(current[level].Key, key) == 0 && object.Equals(NormalizeKey(current[level].Key), NormalizeKey(key)))
                        continue;
                    changed = true;
                    GroupRowData group = new GroupRowData();
                    group.Handle = -1 - groupRows.Count;
                    group.Level = level;
                    group.Column = column;
                    group.Key = key;
                    group.Value = GetListValue(listIndex, list[listIndex], column);
                    group.Parent = level > 0 ? current[level - 1] : null;
                    bool collapsed;
                    group.Expanded = collapsedGroups.TryGetValue(GroupPath(group), out collapsed) ? !collapsed : AutoExpandGroups;
                    groupRows.Add(group);
                    if (group.Parent != null) group.Parent.Children.Add(group);
                    else rootGroups.Add(group);
                    current[level] = group;
                }
                current[groups.Count - 1].DataHandles.Add(h);
            }
        }

        static object NormalizeKey(object key)
        {
            if (key == null || key is DBNull) return null;
            string text = key as string;
            return text != null ? text.ToUpperInvariant() : key;
        }

        /// <summary>Whether new groups are shown expanded (GridView: OptionsBehavior.AutoExpandAllGroups).</summary>
        protected virtual bool AutoExpandGroups { get { return false; } }

        void BuildVisibleRows()
        {
            visibleRows.Clear();
            visibleIndexOf.Clear();
            if (groupRows.Count == 0)
                for (int h = 0; h < dataRows.Count; h++) visibleRows.Add(h);
            else
                foreach (GroupRowData group in rootGroups) AddVisible(group);
            for (int i = 0; i < visibleRows.Count; i++) visibleIndexOf[visibleRows[i]] = i;
        }

        void AddVisible(GroupRowData group)
        {
            visibleRows.Add(group.Handle);
            if (!group.Expanded) return;
            if (group.Children.Count > 0)
                foreach (GroupRowData child in group.Children) AddVisible(child);
            else
                visibleRows.AddRange(group.DataHandles);
        }

        GroupRowData GetGroup(int rowHandle)
        {
            int index = -1 - rowHandle;
            return rowHandle < 0 && index >= 0 && index < groupRows.Count ? groupRows[index] : null;
        }

        GroupRowData GetParentGroup(int rowHandle)
        {
            if (IsGroupRow(rowHandle)) return GetGroup(rowHandle).Parent;
            if (!IsDataRow(rowHandle)) return null;
            foreach (GroupRowData group in groupRows)
                if (group.Children.Count == 0 && group.DataHandles.Contains(rowHandle)) return group;
            return null;
        }

        bool IsRowVisibleInGroups(int rowHandle)
        {
            return visibleIndexOf.ContainsKey(rowHandle);
        }

        void ExpandParents(int rowHandle)
        {
            bool changed = false;
            for (GroupRowData group = GetParentGroup(rowHandle); group != null; group = group.Parent)
            {
                if (!group.Expanded)
                {
                    group.Expanded = true;
                    collapsedGroups[GroupPath(group)] = false;
                    changed = true;
                }
            }
            if (changed) BuildVisibleRows();
        }

        /// <summary>Called when the shown rows changed (the grid view refreshes its display).</summary>
        protected virtual void OnRowsChanged() { }

        /// <summary>The number of shown rows (group rows and the data rows of expanded groups).</summary>
        public int RowCount { get { return visibleRows.Count; } }

        /// <summary>The number of data rows the filters accept.</summary>
        public int DataRowCount { get { return dataRows.Count; } }

        public bool IsDataRow(int rowHandle) { return rowHandle >= 0 && rowHandle < dataRows.Count; }

        public bool IsGroupRow(int rowHandle) { return GetGroup(rowHandle) != null; }

        public bool IsValidRowHandle(int rowHandle) { return IsDataRow(rowHandle) || IsGroupRow(rowHandle); }

        public bool IsFilterRow(int rowHandle) { return rowHandle == AutoFilterRowHandle; }

        /// <summary>The grouping level of a row (group rows: their level; data rows: the number of groups).</summary>
        public int GetRowLevel(int rowHandle)
        {
            GroupRowData group = GetGroup(rowHandle);
            if (group != null) return group.Level;
            return IsDataRow(rowHandle) ? GetGroupedColumns().Count : 0;
        }

        /// <summary>The row handle shown at a position (InvalidRowHandle outside the rows).</summary>
        public int GetVisibleRowHandle(int rowVisibleIndex)
        {
            return rowVisibleIndex >= 0 && rowVisibleIndex < visibleRows.Count ? visibleRows[rowVisibleIndex] : InvalidRowHandle;
        }

        /// <summary>The position a row is shown at (-1 when it is not shown).</summary>
        public int GetVisibleIndex(int rowHandle)
        {
            int index;
            return visibleIndexOf.TryGetValue(rowHandle, out index) ? index : -1;
        }

        /// <summary>The index in the data source of a data row (-1 for group and invalid rows).</summary>
        public int GetDataSourceRowIndex(int rowHandle)
        {
            return IsDataRow(rowHandle) ? dataRows[rowHandle] : -1;
        }

        /// <summary>The handle of the row at an index of the data source (InvalidRowHandle when filtered out).</summary>
        public int GetRowHandle(int dataSourceIndex)
        {
            int handle;
            return listToHandle.TryGetValue(dataSourceIndex, out handle) ? handle : InvalidRowHandle;
        }

        public bool GetRowExpanded(int rowHandle)
        {
            GroupRowData group = GetGroup(rowHandle);
            return group != null && group.Expanded;
        }

        public void SetRowExpanded(int rowHandle, bool expanded)
        {
            SetRowExpanded(rowHandle, expanded, false);
        }

        public void SetRowExpanded(int rowHandle, bool expanded, bool recursive)
        {
            GroupRowData group = GetGroup(rowHandle);
            if (group == null) return;
            SetExpanded(group, expanded, recursive);
            BuildVisibleRows();
            if (!IsRowVisibleInGroups(focusedRowHandle)) SetFocusedRowCore(rowHandle, false);
            OnRowsChanged();
            RaiseRowCountChangedIfNeeded();
        }

        void SetExpanded(GroupRowData group, bool expanded, bool recursive)
        {
            group.Expanded = expanded;
            collapsedGroups[GroupPath(group)] = !expanded;
            if (recursive) foreach (GroupRowData child in group.Children) SetExpanded(child, expanded, true);
        }

        void RaiseRowCountChangedIfNeeded()
        {
            if (lastRowCount == visibleRows.Count) return;
            lastRowCount = visibleRows.Count;
            EventHandler handler = RowCountChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>The value of the grouped column a group row stands for.</summary>
        public object GetGroupRowValue(int rowHandle)
        {
            GroupRowData group = GetGroup(rowHandle);
            return group != null ? group.Value : null;
        }

        public object GetGroupRowValue(int rowHandle, GridColumn column)
        {
            GroupRowData group = GetGroup(rowHandle);
            for (GroupRowData g = group; g != null; g = g.Parent)
                if (g.Column == column) return g.Value;
            return null;
        }

        internal GridColumn GetGroupRowColumn(int rowHandle)
        {
            GroupRowData group = GetGroup(rowHandle);
            return group != null ? group.Column : null;
        }

        /// <summary>The data rows of a group row, in shown order.</summary>
        internal List<int> GetGroupDataRows(int rowHandle)
        {
            List<int> result = new List<int>();
            CollectDataRows(GetGroup(rowHandle), result);
            return result;
        }

        static void CollectDataRows(GroupRowData group, List<int> result)
        {
            if (group == null) return;
            if (group.Children.Count > 0) foreach (GroupRowData child in group.Children) CollectDataRows(child, result);
            else result.AddRange(group.DataHandles);
        }

        #endregion

        #region Columns state

        internal List<GridColumn> GetGroupedColumns()
        {
            List<GridColumn> grouped = new List<GridColumn>();
            foreach (GridColumn column in Columns)
                if (column.RawGroupIndex >= 0) grouped.Add(column);
            grouped.Sort((a, b) => a.RawGroupIndex != b.RawGroupIndex ? a.RawGroupIndex.CompareTo(b.RawGroupIndex) : Columns.IndexOf(a).CompareTo(Columns.IndexOf(b)));
            return grouped;
        }

        internal List<GridColumn> GetSortedColumns()
        {
            List<GridColumn> sorted = new List<GridColumn>();
            foreach (GridColumn column in Columns)
                if (column.RawGroupIndex < 0 && column.SortOrder != ColumnSortOrder.None) sorted.Add(column);
            sorted.Sort((a, b) => a.RawSortIndex != b.RawSortIndex ? a.RawSortIndex.CompareTo(b.RawSortIndex) : Columns.IndexOf(a).CompareTo(Columns.IndexOf(b)));
            return sorted;
        }

        /// <summary>The columns that group the rows, in grouping order.</summary>
        public GroupedColumnCollection GroupedColumns
        {
            get { return new GroupedColumnCollection(GetGroupedColumns()); }
        }

        /// <summary>The number of grouping levels.</summary>
        public int GroupCount
        {
            get { return GetGroupedColumns().Count; }
            set { SetGroupCount(value); }
        }

        /// <summary>Ungroups the levels past <paramref name="count"/>, or groups by the first sorted columns up to it.</summary>
        internal void SetGroupCount(int count)
        {
            if (count < 0) count = 0;
            List<GridColumn> grouped = GetGroupedColumns();
            if (count == grouped.Count) return;
            if (count < grouped.Count)
            {
                for (int i = count; i < grouped.Count; i++) grouped[i].RawGroupIndex = -1;
            }
            else
            {
                List<GridColumn> sorted = GetSortedColumns();
                for (int i = 0; i < sorted.Count && grouped.Count < count; i++)
                {
                    sorted[i].RawGroupIndex = grouped.Count;
                    grouped.Add(sorted[i]);
                }
            }
            OnColumnDataChanged(null);
        }

        internal void SetColumnGroupIndex(GridColumn column, int value)
        {
            List<GridColumn> grouped = GetGroupedColumns();
            bool wasGrouped = grouped.Remove(column);
            column.RawGroupIndex = -1;
            if (wasGrouped && value < 0 && column.SortOrder != ColumnSortOrder.None)
            {
                // An ungrouped column stays sorted, as the first of the sorted columns.
                foreach (GridColumn other in GetSortedColumns())
                    if (other != column) other.RawSortIndex = other.RawSortIndex + 1;
                column.RawSortIndex = 0;
            }
            if (value >= 0)
            {
                grouped.Insert(Math.Min(value, grouped.Count), column);
                if (column.SortOrder == ColumnSortOrder.None) column.RawSortOrder = ColumnSortOrder.Ascending;
            }
            for (int i = 0; i < grouped.Count; i++) grouped[i].RawGroupIndex = i;
            OnColumnDataChanged(column);
        }

        internal void SetColumnVisibleIndex(GridColumn column, int value)
        {
            List<GridColumn> shown = new List<GridColumn>();
            foreach (GridColumn c in Columns)
                if (c != column && c.RawVisibleIndex >= 0) shown.Add(c);
            shown.Sort((a, b) => a.RawVisibleIndex != b.RawVisibleIndex ? a.RawVisibleIndex.CompareTo(b.RawVisibleIndex) : Columns.IndexOf(a).CompareTo(Columns.IndexOf(b)));
            column.RawVisibleIndex = -1;
            if (value >= 0) shown.Insert(Math.Min(value, shown.Count), column);
            for (int i = 0; i < shown.Count; i++) shown[i].RawVisibleIndex = i;
            OnColumnChanged(column);
        }

        internal int NextVisibleIndex()
        {
            int next = 0;
            foreach (GridColumn column in Columns)
                if (column.RawVisibleIndex >= next) next = column.RawVisibleIndex + 1;
            return next;
        }

        internal int NextSortIndex()
        {
            int next = 0;
            foreach (GridColumn column in GetSortedColumns())
                if (column.RawSortIndex >= next) next = column.RawSortIndex + 1;
            return next;
        }

        internal int NextSortIndex(GridColumn column)
        {
            if (column.SortOrder != ColumnSortOrder.None && column.RawSortIndex >= 0) return column.RawSortIndex;
            return NextSortIndex();
        }

        /// <summary>The columns the view shows, in their order (grouped columns are not shown).</summary>
        internal List<GridColumn> GetShownColumns()
        {
            List<GridColumn> shown = new List<GridColumn>();
            foreach (GridColumn column in Columns)
                if (column.RawVisibleIndex >= 0 && (column.RawGroupIndex < 0 || ShowGroupedColumnsCore)) shown.Add(column);
            shown.Sort((a, b) => a.RawVisibleIndex != b.RawVisibleIndex ? a.RawVisibleIndex.CompareTo(b.RawVisibleIndex) : Columns.IndexOf(a).CompareTo(Columns.IndexOf(b)));
            return shown;
        }

        protected virtual bool ShowGroupedColumnsCore { get { return false; } }

        internal virtual int GetShownColumnWidth(GridColumn column) { return -1; }

        internal virtual void BestFitColumn(GridColumn column) { }

        internal void BeginUpdateColumns() { columnsUpdate++; }

        internal void EndUpdateColumns()
        {
            if (columnsUpdate > 0) columnsUpdate--;
            if (columnsUpdate == 0) OnColumnsLayoutChanged(true);
        }

        internal void OnColumnAdded(GridColumn column)
        {
            column.View = this;
            if (columnsUpdate == 0) OnColumnsLayoutChanged(true);
        }

        internal void OnColumnRemoved(GridColumn column)
        {
            column.View = null;
            ActiveFilter.Forget(column);
            if (focusedColumn == column) focusedColumn = null;
            if (columnsUpdate == 0) OnColumnsLayoutChanged(true);
        }

        internal void OnColumnsCleared()
        {
            ActiveFilter.Clear();
            focusedColumn = null;
            if (columnsUpdate == 0) OnColumnsLayoutChanged(true);
        }

        /// <summary>Appearance, caption, width or visibility of a column changed.</summary>
        internal void OnColumnChanged(GridColumn column)
        {
            if (columnsUpdate == 0) OnColumnsLayoutChanged(false);
        }

        /// <summary>Sort, group or field of a column changed: the rows are rebuilt.</summary>
        internal void OnColumnDataChanged(GridColumn column)
        {
            if (columnsUpdate > 0 || IsInitializing) return;
            if (list != null) RefreshData();
            OnColumnsLayoutChanged(false);
        }

        /// <summary>The shown columns changed (the grid view rebuilds its display columns).</summary>
        protected virtual void OnColumnsLayoutChanged(bool dataChanged)
        {
            if (dataChanged && list != null && !IsInitializing) RefreshData();
        }

        internal void OnActiveFilterChanged()
        {
            RefreshData();
            EventHandler handler = ColumnFilterChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>The text typed in the find panel; rows whose shown texts do not contain it are hidden.</summary>
        public string FindFilterText
        {
            get { return findFilterText; }
            set
            {
                value = value ?? string.Empty;
                if (findFilterText == value) return;
                findFilterText = value;
                RefreshData();
            }
        }

        #endregion

        #region Values

        /// <summary>The data source object of a row (null for group and invalid rows).</summary>
        public object GetRow(int rowHandle)
        {
            int index = GetDataSourceRowIndex(rowHandle);
            return index >= 0 && list != null && index < list.Count ? list[index] : null;
        }

        /// <summary>The DataRow of a row when the data source is a DataTable/DataView (null otherwise).</summary>
        public DataRow GetDataRow(int rowHandle)
        {
            DataRowView view = GetRow(rowHandle) as DataRowView;
            if (view != null) return view.Row;
            return GetRow(rowHandle) as DataRow;
        }

        public object GetFocusedRow() { return GetRow(focusedRowHandle); }

        public DataRow GetFocusedDataRow() { return GetDataRow(focusedRowHandle); }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (column == null) return null;
            if (IsGroupRow(rowHandle)) return GetGroupRowValue(rowHandle, column);
            int index = GetDataSourceRowIndex(rowHandle);
            if (index < 0 || list == null || index >= list.Count) return null;
            return GetListValue(index, list[index], column);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            GridColumn column = Columns.ColumnByFieldName(fieldName);
            if (column != null) return GetRowCellValue(rowHandle, column);
            int index = GetDataSourceRowIndex(rowHandle);
            if (index < 0 || list == null || index >= list.Count) return null;
            PropertyDescriptor property = FindProperty(fieldName);
            return property != null ? property.GetValue(list[index]) : null;
        }

        public object GetListSourceRowCellValue(int listSourceRowIndex, GridColumn column)
        {
            if (list == null || listSourceRowIndex < 0 || listSourceRowIndex >= list.Count || column == null) return null;
            return GetListValue(listSourceRowIndex, list[listSourceRowIndex], column);
        }

        object GetUnboundValue(int listIndex, object row, GridColumn column)
        {
            CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(column, listIndex, row, null, true);
            CustomColumnDataEventHandler handler = CustomUnboundColumnData;
            if (handler != null) handler(this, e);
            return e.Value;
        }

        /// <summary>Writes a cell value (unbound columns: CustomUnboundColumnData) and raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (column == null || !IsDataRow(rowHandle)) return;
            int index = GetDataSourceRowIndex(rowHandle);
            object row = list[index];
            PropertyDescriptor property = column.UnboundType == UnboundColumnType.Bound ? FindProperty(column.FieldName) : null;
            if (property == null)
            {
                CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(column, index, row, value, false);
                CustomColumnDataEventHandler handler = CustomUnboundColumnData;
                if (handler != null) handler(this, e);
            }
            else
            {
                if (property.IsReadOnly) return;
                property.SetValue(row, ConvertValue(value, property.PropertyType));
            }
            InvalidateRow(rowHandle);
            RaiseCellValueChanged(rowHandle, column, value);
        }

        /// <summary>Converts an entered value (often a text) to the type of a field.</summary>
        internal static object ConvertValue(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is DBNull)
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? (object)DBNull.Value : null;
            if (target.IsInstanceOfType(value) || target == typeof(object)) return value;
            string text = value as string;
            if (text != null && text.Length == 0 && target != typeof(string)) return DBNull.Value;
            try
            {
                if (target.IsEnum) return text != null ? Enum.Parse(target, text, true) : Enum.ToObject(target, value);
                TypeConverter converter = TypeDescriptor.GetConverter(target);
                if (text != null && converter.CanConvertFrom(typeof(string))) return converter.ConvertFromString(null, CultureInfo.CurrentCulture, text);
                return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
                return value;
            }
        }

        internal void RaiseCellValueChanging(int rowHandle, GridColumn column, object value)
        {
            CellValueChangedEventHandler handler = CellValueChanging;
            if (handler != null) handler(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        internal void RaiseCellValueChanged(int rowHandle, GridColumn column, object value)
        {
            CellValueChangedEventHandler handler = CellValueChanged;
            if (handler != null) handler(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        internal bool RaiseValidatingEditor(BaseContainerValidateEditorEventArgs e)
        {
            BaseContainerValidateEditorEventHandler handler = ValidatingEditor;
            if (handler != null) handler(this, e);
            return e.Valid;
        }

        #endregion

        #region Display text

        /// <summary>The editor a cell is shown with (the column's ColumnEdit; GridView lets CustomRowCellEdit change it).</summary>
        internal virtual RepositoryItem GetRowCellRepositoryItem(int rowHandle, GridColumn column)
        {
            return column != null ? column.ColumnEdit : null;
        }

        /// <summary>The text a cell shows: the editor's or the column format's text, then CustomColumnDisplayText.</summary>
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            if (column == null) return string.Empty;
            return GetDisplayTextCore(rowHandle, GetDataSourceRowIndex(rowHandle), column, GetRowCellValue(rowHandle, column));
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName)
        {
            GridColumn column = Columns.ColumnByFieldName(fieldName);
            if (column != null) return GetRowCellDisplayText(rowHandle, column);
            object value = GetRowCellValue(rowHandle, fieldName);
            return value == null || value is DBNull ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        public string GetFocusedRowCellDisplayText(GridColumn column) { return GetRowCellDisplayText(focusedRowHandle, column); }

        public string GetFocusedRowCellDisplayText(string fieldName) { return GetRowCellDisplayText(focusedRowHandle, fieldName); }

        internal string GetDisplayTextCore(int rowHandle, int listIndex, GridColumn column, object value)
        {
            RepositoryItem item = rowHandle != InvalidRowHandle ? GetRowCellRepositoryItem(rowHandle, column) : column.ColumnEdit;
            string text = FormatValue(column, item, value);
            CustomColumnDisplayTextEventHandler handler = CustomColumnDisplayText;
            if (handler == null) return text;
            CustomColumnDisplayTextEventArgs e = new CustomColumnDisplayTextEventArgs(column, value, text, rowHandle, listIndex);
            handler(this, e);
            return e.DisplayText ?? string.Empty;
        }

        /// <summary>The text of a value under the column's editor and display format.</summary>
        internal static string FormatValue(GridColumn column, RepositoryItem item, object value)
        {
            if (item == null) return FormatValue(column, value);
            // An editor without a text of its own shows the column's text through its CustomDisplayText.
            return EditorSupport.GetDisplayText(item, value) ?? item.RaiseCustomDisplayText(value, FormatValue(column, value));
        }

        static string FormatValue(GridColumn column, object value)
        {
            if (value == null || value is DBNull) return string.Empty;
            if (column != null && !column.DisplayFormat.IsEmpty)
            {
                if (column.DisplayFormat.FormatType == FormatType.None && !string.IsNullOrEmpty(column.DisplayFormat.FormatString))
                {
                    try { return string.Format(CultureInfo.CurrentCulture, column.DisplayFormat.GetFormatString(), value); }
                    catch (FormatException) { }
                }
                return column.DisplayFormat.GetDisplayText(value);
            }
            if (value is DateTime) return ((DateTime)value).ToString("d", CultureInfo.CurrentCulture) + (((DateTime)value).TimeOfDay == TimeSpan.Zero ? string.Empty : " " + ((DateTime)value).ToString("T", CultureInfo.CurrentCulture));
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        #endregion

        #region Focus

        /// <summary>The focused row; setting it raises BeforeLeaveRow/ValidateRow and FocusedRowChanged.</summary>
        public int FocusedRowHandle
        {
            get { return focusedRowHandle; }
            set { SetFocusedRowCore(value, true); }
        }

        internal bool SetFocusedRowCore(int rowHandle, bool byCode)
        {
            return SetFocusedRowCore(rowHandle, byCode, true);
        }

        internal bool SetFocusedRowCore(int rowHandle, bool byCode, bool resetSelection)
        {
            return SetFocusedRowCore(rowHandle, byCode, resetSelection, true);
        }

        /// <summary>True when BeforeLeaveRow and ValidateRow let the focus leave the row.</summary>
        internal bool CanLeaveRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return true;
            RowAllowEventArgs leave = new RowAllowEventArgs(rowHandle, true);
            RowAllowEventHandler leaveHandler = BeforeLeaveRow;
            if (leaveHandler != null) leaveHandler(this, leave);
            if (!leave.Allow) return false;
            // ValidateRow is raised here whenever focus leaves any data row, while DevExpress
            // raises it only when the row being left was modified.
            return !IsDataRow(rowHandle) || RaiseValidateRow(rowHandle);
        }

        internal bool SetFocusedRowCore(int rowHandle, bool byCode, bool resetSelection, bool validate)
        {
            if (!IsValidRowHandle(rowHandle) && rowHandle != InvalidRowHandle && rowHandle != AutoFilterRowHandle) return false;
            if (rowHandle == focusedRowHandle) return true;
            int old = focusedRowHandle;
            if (validate && !CanLeaveRow(old)) return false;
            if (IsValidRowHandle(rowHandle) && !IsRowVisibleInGroups(rowHandle))
            {
                ExpandParents(rowHandle);
                OnRowsChanged();
            }
            lostVisibleIndex = Math.Max(0, GetVisibleIndex(rowHandle));
            focusedRowHandle = rowHandle;
            if (resetSelection && IsMultiSelect && IsValidRowHandle(rowHandle))
            {
                bool changed = selected.Count != 1 || !selected.Contains(rowHandle);
                selected.Clear();
                selected.Add(rowHandle);
                if (changed) RaiseSelectionChanged(CollectionChangeAction.Refresh, rowHandle);
            }
            OnFocusedRowChanged(old, rowHandle);
            RaiseFocusedRowChanged(old, rowHandle);
            return true;
        }

        internal bool RaiseValidateRow(int rowHandle)
        {
            ValidateRowEventArgs e = new ValidateRowEventArgs(rowHandle, GetRow(rowHandle));
            ValidateRowEventHandler handler = ValidateRow;
            if (handler != null) handler(this, e);
            return e.Valid;
        }

        void RaiseFocusedRowChanged(int oldHandle, int newHandle)
        {
            FocusedRowChangedEventHandler handler = FocusedRowChanged;
            if (handler != null) handler(this, new FocusedRowChangedEventArgs(oldHandle, newHandle));
        }

        /// <summary>Called when the focused row changed (the grid view moves its current cell).</summary>
        protected virtual void OnFocusedRowChanged(int oldHandle, int newHandle) { }

        public GridColumn FocusedColumn
        {
            get { return focusedColumn; }
            set
            {
                if (value == focusedColumn) return;
                GridColumn old = focusedColumn;
                focusedColumn = value;
                OnFocusedColumnChanged(old, value);
                FocusedColumnChangedEventHandler handler = FocusedColumnChanged;
                if (handler != null) handler(this, new FocusedColumnChangedEventArgs(old, value));
            }
        }

        protected virtual void OnFocusedColumnChanged(GridColumn oldColumn, GridColumn newColumn) { }

        /// <summary>The number of rows one page (the shown part of the grid) holds.</summary>
        protected virtual int PageRowCount { get { return 10; } }

        void MoveTo(int visibleIndex)
        {
            if (visibleRows.Count == 0) return;
            visibleIndex = Math.Max(0, Math.Min(visibleRows.Count - 1, visibleIndex));
            SetFocusedRowCore(visibleRows[visibleIndex], true);
        }

        int FocusedVisibleIndex { get { return GetVisibleIndex(focusedRowHandle); } }

        public void MoveFirst() { MoveTo(0); }

        public void MoveLast() { MoveTo(visibleRows.Count - 1); }

        public void MoveLastVisible() { MoveTo(visibleRows.Count - 1); }

        public void MoveNext() { MoveTo(FocusedVisibleIndex + 1); }

        public void MovePrev() { MoveTo(Math.Max(0, FocusedVisibleIndex - 1)); }

        /// <summary>
        /// A page is always ten rows unless a derived view overrides PageRowCount, while the
        /// DevExpress grid moves by the number of rows that fit in the view.
        /// </summary>
        public void MoveNextPage() { MoveTo(FocusedVisibleIndex + PageRowCount); }

        public void MovePrevPage() { MoveTo(Math.Max(0, FocusedVisibleIndex - PageRowCount)); }

        #endregion

        #region Selection

        /// <summary>Whether several rows can be selected (GridView: OptionsSelection.MultiSelect).</summary>
        protected virtual bool IsMultiSelect { get { return false; } }

        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        /// <summary>The selected rows in shown order (the focused row when only one row can be selected).</summary>
        public int[] GetSelectedRows()
        {
            if (!IsMultiSelect) return IsValidRowHandle(focusedRowHandle) ? new int[] { focusedRowHandle } : new int[0];
            List<int> result = new List<int>();
            foreach (int handle in visibleRows)
                if (selected.Contains(handle)) result.Add(handle);
            foreach (int handle in selected)
                if (!result.Contains(handle)) result.Add(handle);
            return result.ToArray();
        }

        public bool IsRowSelected(int rowHandle)
        {
            if (!IsMultiSelect) return rowHandle == focusedRowHandle && IsValidRowHandle(rowHandle);
            return selected.Contains(rowHandle);
        }

        public void SelectRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return;
            if (!IsMultiSelect)
            {
                SetFocusedRowCore(rowHandle, true);
                return;
            }
            if (selected.Add(rowHandle))
            {
                InvalidateRow(rowHandle);
                RaiseSelectionChanged(CollectionChangeAction.Add, rowHandle);
            }
        }

        public void UnselectRow(int rowHandle)
        {
            if (!IsMultiSelect) return;
            if (selected.Remove(rowHandle))
            {
                InvalidateRow(rowHandle);
                RaiseSelectionChanged(CollectionChangeAction.Remove, rowHandle);
            }
        }

        public void SelectAll()
        {
            if (!IsMultiSelect) return;
            foreach (int handle in visibleRows) selected.Add(handle);
            Invalidate();
            RaiseSelectionChanged(CollectionChangeAction.Refresh, InvalidRowHandle);
        }

        public void ClearSelection()
        {
            if (selected.Count == 0) return;
            selected.Clear();
            Invalidate();
            RaiseSelectionChanged(CollectionChangeAction.Refresh, InvalidRowHandle);
        }

        /// <summary>Replaces the selection by <paramref name="rows"/> (the grid view calls it on mouse and key selection).</summary>
        internal void SetSelection(IEnumerable<int> rows)
        {
            HashSet<int> next = new HashSet<int>();
            foreach (int handle in rows)
                if (IsValidRowHandle(handle)) next.Add(handle);
            if (next.SetEquals(selected)) return;
            selected.Clear();
            foreach (int handle in next) selected.Add(handle);
            RaiseSelectionChanged(CollectionChangeAction.Refresh, InvalidRowHandle);
        }

        internal void RaiseSelectionChanged(CollectionChangeAction action, int rowHandle)
        {
            OnSelectionChangedCore();
            SelectionChangedEventHandler handler = SelectionChanged;
            if (handler != null) handler(this, new SelectionChangedEventArgs(action, rowHandle));
        }

        protected virtual void OnSelectionChangedCore() { }

        #endregion

        #region Editing rows

        /// <summary>Adds a new row to the data source and focuses it.</summary>
        public virtual void AddNewRow()
        {
            if (list == null) return;
            object newRow = null;
            IBindingList binding = list as IBindingList;
            if (binding != null && binding.AllowNew) newRow = binding.AddNew();
            else if (!list.IsFixedSize && !list.IsReadOnly)
            {
                Type itemType = ListBindingHelper.GetListItemType(list);
                if (itemType != null && itemType.GetConstructor(Type.EmptyTypes) != null)
                {
                    newRow = Activator.CreateInstance(itemType);
                    list.Add(newRow);
                }
            }
            if (newRow == null) return;
            // The new object is added straight to the data source and takes its sorted and
            // filtered place at once; DevExpress instead focuses a separate new-item row that
            // joins the data only when it is posted.
            RebuildRows(true);
            int index = IndexInList(newRow);
            int handle = index >= 0 ? GetRowHandle(index) : InvalidRowHandle;
            if (handle != InvalidRowHandle) SetFocusedRowCore(handle, true);
        }

        public void DeleteSelectedRows()
        {
            List<object> rows = new List<object>();
            foreach (int handle in GetSelectedRows())
            {
                if (IsDataRow(handle)) rows.Add(GetRow(handle));
                else foreach (int child in GetGroupDataRows(handle)) rows.Add(GetRow(child));
            }
            BeginDataUpdate();
            try
            {
                foreach (object row in rows)
                {
                    int index = IndexInList(row);
                    if (index < 0) continue;
                    DataRowView rowView = row as DataRowView;
                    if (rowView != null) rowView.Delete();
                    else if (!list.IsFixedSize && !list.IsReadOnly) list.Remove(row);
                }
            }
            finally
            {
                EndDataUpdate();
            }
        }

        /// <summary>
        /// These members do nothing in this base class, and PostEditor always reports success
        /// unless a derived view overrides them; in DevExpress they open, close and post the
        /// in-place cell editor.
        /// </summary>
        public virtual void ShowEditor() { }

        public virtual void HideEditor() { }

        public virtual void CloseEditor() { }

        public virtual bool PostEditor() { return true; }

        public virtual bool IsEditing { get { return false; } }

        /// <summary>Ends the edit of the focused row (validating it) and writes it to the data source.</summary>
        public virtual bool UpdateCurrentRow()
        {
            if (!PostEditor()) return false;
            if (!IsDataRow(focusedRowHandle)) return true;
            if (!RaiseValidateRow(focusedRowHandle)) return false;
            IEditableObject row = GetRow(focusedRowHandle) as IEditableObject;
            if (row != null) row.EndEdit();
            RefreshData();
            return true;
        }

        /// <summary>Throws away the changes of the focused row.</summary>
        public virtual void CancelUpdateCurrentRow()
        {
            HideEditor();
            IEditableObject row = GetRow(focusedRowHandle) as IEditableObject;
            if (row != null) row.CancelEdit();
            RefreshData();
        }

        /// <summary>Marks the focused row as changed (it is validated when the focus leaves it).</summary>
        public void SetFocusedRowModified()
        {
            IEditableObject row = GetRow(focusedRowHandle) as IEditableObject;
            if (row != null && !DataController.IsCurrentRowEditing) DataController.BeginCurrentRowEdit();
            InvalidateRow(focusedRowHandle);
        }

        #endregion

        #region Layout persistence

        /// <summary>Writes the columns' order, visibility, width, sort and grouping under a registry key.</summary>
        public void SaveLayoutToRegistry(string path)
        {
            using (RegistryKey key = OpenRegistryPath(path, true))
            {
                if (key == null) return;
                foreach (string sub in key.GetSubKeyNames()) key.DeleteSubKeyTree(sub);
                // Only these column values are written, under names of this stub's own; the
                // DevExpress SaveLayoutToRegistry stores much more of the view's layout, such as
                // appearance and options, in its own format.
                key.SetValue("ColumnCount", Columns.Count);
                for (int i = 0; i < Columns.Count; i++)
                {
                    GridColumn column = Columns[i];
                    using (RegistryKey columnKey = key.CreateSubKey("Column" + i.ToString(CultureInfo.InvariantCulture)))
                    {
                        columnKey.SetValue("Name", column.Name ?? string.Empty);
                        columnKey.SetValue("FieldName", column.FieldName ?? string.Empty);
                        columnKey.SetValue("VisibleIndex", column.RawVisibleIndex);
                        columnKey.SetValue("Width", column.Width);
                        columnKey.SetValue("SortOrder", (int)column.SortOrder);
                        columnKey.SetValue("SortIndex", column.RawSortIndex);
                        columnKey.SetValue("GroupIndex", column.RawGroupIndex);
                        columnKey.SetValue("Caption", column.Caption ?? string.Empty);
                        columnKey.SetValue("FormatType", (int)column.DisplayFormat.FormatType);
                        columnKey.SetValue("FormatString", column.DisplayFormat.FormatString ?? string.Empty);
                    }
                }
            }
        }

        /// <summary>Whether columns of the view missing from a restored layout are kept (GridView: OptionsLayout).</summary>
        protected virtual bool LayoutAddNewColumns { get { return true; } }

        /// <summary>Whether columns of a restored layout missing from the view are dropped (GridView: OptionsLayout).</summary>
        protected virtual bool LayoutRemoveOldColumns { get { return true; } }

        /// <summary>
        /// Applies a layout written by SaveLayoutToRegistry: columns with the same names get their saved state;
        /// saved columns the view lacks are added back unless LayoutRemoveOldColumns, and columns of the view
        /// the layout lacks are removed unless LayoutAddNewColumns.
        /// </summary>
        public void RestoreLayoutFromRegistry(string path)
        {
            using (RegistryKey key = OpenRegistryPath(path, false))
            {
                if (key == null) return;
                int count = Convert.ToInt32(key.GetValue("ColumnCount", 0), CultureInfo.InvariantCulture);
                List<GridColumn> restored = new List<GridColumn>();
                BeginUpdateColumns();
                try
                {
                    for (int i = 0; i < count; i++)
                    {
                        using (RegistryKey columnKey = key.OpenSubKey("Column" + i.ToString(CultureInfo.InvariantCulture)))
                        {
                            if (columnKey == null) continue;
                            string name = Convert.ToString(columnKey.GetValue("Name", string.Empty));
                            string fieldName = Convert.ToString(columnKey.GetValue("FieldName", string.Empty));
                            GridColumn column = (!string.IsNullOrEmpty(name) ? Columns.ColumnByName(name) : null) ?? Columns.ColumnByFieldName(fieldName);
                            if (column == null)
                            {
                                if (LayoutRemoveOldColumns) continue;
                                column = new GridColumn();
                                column.Name = name;
                                column.FieldName = fieldName;
                                Columns.Add(column);
                            }
                            restored.Add(column);
                            column.Caption = Convert.ToString(columnKey.GetValue("Caption", column.Caption));
                            column.DisplayFormat.FormatType = (FormatType)Convert.ToInt32(columnKey.GetValue("FormatType", (int)column.DisplayFormat.FormatType), CultureInfo.InvariantCulture);
                            column.DisplayFormat.FormatString = Convert.ToString(columnKey.GetValue("FormatString", column.DisplayFormat.FormatString));
                            column.RawVisibleIndex = Convert.ToInt32(columnKey.GetValue("VisibleIndex", column.RawVisibleIndex), CultureInfo.InvariantCulture);
                            column.Width = Convert.ToInt32(columnKey.GetValue("Width", column.Width), CultureInfo.InvariantCulture);
                            column.RawSortIndex = Convert.ToInt32(columnKey.GetValue("SortIndex", column.RawSortIndex), CultureInfo.InvariantCulture);
                            column.RawGroupIndex = Convert.ToInt32(columnKey.GetValue("GroupIndex", column.RawGroupIndex), CultureInfo.InvariantCulture);
                            ColumnSortOrder order = (ColumnSortOrder)Convert.ToInt32(columnKey.GetValue("SortOrder", (int)column.SortOrder), CultureInfo.InvariantCulture);
                            int sortIndex = column.RawSortIndex;
                            column.SortOrder = order;
                            column.RawSortIndex = sortIndex;
                        }
                    }
                    if (!LayoutAddNewColumns && restored.Count > 0)
                        foreach (GridColumn column in Columns)
                            if (!restored.Contains(column)) Columns.Remove(column);
                }
                finally
                {
                    EndUpdateColumns();
                }
            }
        }

        static RegistryKey OpenRegistryPath(string path, bool write)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string[] parts = path.Split(new[] { '\\' }, 2);
            RegistryKey root;
            string rest = parts.Length > 1 ? parts[1] : string.Empty;
            switch (parts[0].ToUpperInvariant())
            {
                case "HKEY_CURRENT_USER": case "HKCU": root = Registry.CurrentUser; break;
                case "HKEY_LOCAL_MACHINE": case "HKLM": root = Registry.LocalMachine; break;
                case "HKEY_CLASSES_ROOT": root = Registry.ClassesRoot; break;
                case "HKEY_USERS": root = Registry.Users; break;
                default: root = Registry.CurrentUser; rest = path; break;
            }
            return write ? root.CreateSubKey(rest) : root.OpenSubKey(rest);
        }

        #endregion

        #region Repaint helpers

        internal virtual void InvalidateRow(int rowHandle)
        {
            // This repaints the whole view rather than only the row's area as the DevExpress grid
            // does.
            Invalidate();
        }

        #endregion
    }

    /// <summary>The columns a view is grouped by (read through GridView.GroupedColumns).</summary>
    public class GroupedColumnCollection : IEnumerable<GridColumn>, IEnumerable
    {
        readonly List<GridColumn> columns;

        internal GroupedColumnCollection(List<GridColumn> columns)
        {
            this.columns = columns;
        }

        public GridColumn this[int index] { get { return index >= 0 && index < columns.Count ? columns[index] : null; } }

        public IEnumerator<GridColumn> GetEnumerator() { return columns.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return columns.GetEnumerator(); }
    }
}
