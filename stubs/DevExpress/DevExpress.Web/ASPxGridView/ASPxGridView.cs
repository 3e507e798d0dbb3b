// Stand-in for DevExpress.Web.ASPxGridView.ASPxGridView (not served here): a data-bound WebForms control
// (CompositeDataBoundControl, the base of the WebForms GridView, whose Columns/RowUpdating names it would
// otherwise clash with) that reads its rows from DataSourceID or DataSource, filters (filter row,
// FilterExpression), sorts (header clicks), pages (pager, page size), selects (check boxes, kept by
// KeyFieldName), edits through its edit form template and the data source's Insert/Update/Delete, and
// renders an HTML table while raising its row and cell events (HtmlRowCreated, HtmlRowPrepared,
// HtmlDataCellPrepared, HtmlCommandCellPrepared, CustomColumnDisplayText, HtmlEditFormCreated ...).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxGridView.Rendering;
using DevExpress.Web.Data;

namespace DevExpress.Web.ASPxGridView
{
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class ASPxGridView : CompositeDataBoundControl, IPostBackEventHandler, IPostBackDataHandler
    {
        readonly GridViewColumnCollection columns;
        readonly GridViewSelection selection;
        ASPxGridViewPagerSettings settingsPager = new ASPxGridViewPagerSettings();
        ASPxGridViewSettings settings = new ASPxGridViewSettings();
        ASPxGridViewBehaviorSettings settingsBehavior = new ASPxGridViewBehaviorSettings();
        ASPxGridViewLoadingPanelSettings settingsLoadingPanel = new ASPxGridViewLoadingPanelSettings();
        ASPxGridViewEditingSettings settingsEditing = new ASPxGridViewEditingSettings();
        ASPxGridViewTextSettings settingsText = new ASPxGridViewTextSettings();
        GridViewStyles styles = new GridViewStyles();
        readonly GridViewTemplates templates = new GridViewTemplates();
        readonly GridViewClientSideEvents clientSideEvents = new GridViewClientSideEvents();
        ASPxSummaryItemCollection totalSummary = new ASPxSummaryItemCollection();

        // State kept across postbacks (control state).
        int pageIndex;
        bool editing;
        bool newRowEditing;
        string editingKey;
        string filterExpression = string.Empty;
        readonly Dictionary<string, string> filterValues = new Dictionary<string, string>();

        // Per request.
        List<object> allRows;
        List<object> rows;
        int rowsOffset;
        int rowCount;
        Table table;
        TableRow popupForm;
        GridViewEditFormTemplateContainer editContainer;
        bool editFormFresh;
        string errorText;
        bool selectionChanged;
        readonly Dictionary<string, string> editorValues = new Dictionary<string, string>();
        readonly List<RowInfo> rowInfos = new List<RowInfo>();
        readonly List<Control> pendingBinds = new List<Control>();

        sealed class RowInfo
        {
            public TableRow Row;
            public GridViewRowType Type;
            public int VisibleIndex;
            public object Key;
        }

        public ASPxGridView()
        {
            columns = new GridViewColumnCollection(this);
            selection = new GridViewSelection(this);
            selection.Changed += delegate { selectionChanged = true; };
        }

        #region Configuration

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridViewColumnCollection Columns
        {
            get { return columns; }
        }

        public string KeyFieldName { get; set; } = string.Empty;

        public string ClientInstanceName { get; set; } = string.Empty;

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ASPxGridViewPagerSettings SettingsPager
        {
            get { return settingsPager; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ASPxGridViewSettings Settings
        {
            get { return settings; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ASPxGridViewLoadingPanelSettings SettingsLoadingPanel
        {
            get { return settingsLoadingPanel; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ASPxGridViewEditingSettings SettingsEditing
        {
            get { return settingsEditing; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ASPxGridViewTextSettings SettingsText
        {
            get { return settingsText; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridViewStyles Styles
        {
            get { return styles; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridViewTemplates Templates
        {
            get { return templates; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridViewClientSideEvents ClientSideEvents
        {
            get { return clientSideEvents; }
        }

        public GridViewSelection Selection
        {
            get { return selection; }
        }

        /// <summary>Takes over option objects configured elsewhere (the MVC grid's settings).</summary>
        protected internal void AdoptSettings(ASPxGridViewPagerSettings pager, ASPxGridViewSettings display, ASPxGridViewBehaviorSettings behavior,
            ASPxGridViewDetailSettings detail, ASPxGridViewLoadingPanelSettings loadingPanel, ASPxGridViewEditingSettings editingSettings,
            ASPxGridViewTextSettings text, GridViewStyles gridStyles, ASPxSummaryItemCollection summary)
        {
            settingsPager = pager;
            settings = display;
            settingsBehavior = behavior;
            settingsLoadingPanel = loadingPanel;
            settingsEditing = editingSettings;
            settingsText = text;
            styles = gridStyles;
            totalSummary = summary;
        }

        protected internal bool RowsPrepared
        {
            get { return rows != null; }
        }

        #endregion

        #region Events

        public event ASPxGridViewTableRowEventHandler HtmlRowCreated;
        public event ASPxGridViewTableRowEventHandler HtmlRowPrepared;
        public event ASPxGridViewTableDataCellEventHandler HtmlDataCellPrepared;
        public event ASPxGridViewTableCommandCellEventHandler HtmlCommandCellPrepared;
        public event ASPxGridViewEditFormEventHandler HtmlEditFormCreated;
        public event ASPxGridViewColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event ASPxGridViewCustomErrorTextEventHandler CustomErrorText;
        public event ASPxDataInsertingEventHandler RowInserting;
        public event ASPxDataUpdatingEventHandler RowUpdating;
        public event ASPxDataDeletingEventHandler RowDeleting;
        public event ASPxDataValidationEventHandler RowValidating;
        public event EventHandler PageIndexChanged;

        protected virtual void OnHtmlRowCreated(ASPxGridViewTableRowEventArgs e)
        {
            if (HtmlRowCreated != null) HtmlRowCreated(this, e);
        }

        protected virtual void OnHtmlRowPrepared(ASPxGridViewTableRowEventArgs e)
        {
            if (HtmlRowPrepared != null) HtmlRowPrepared(this, e);
        }

        protected virtual void OnHtmlDataCellPrepared(ASPxGridViewTableDataCellEventArgs e)
        {
            if (HtmlDataCellPrepared != null) HtmlDataCellPrepared(this, e);
        }

        protected virtual void OnHtmlCommandCellPrepared(ASPxGridViewTableCommandCellEventArgs e)
        {
            if (HtmlCommandCellPrepared != null) HtmlCommandCellPrepared(this, e);
        }

        protected virtual void OnHtmlEditFormCreated(ASPxGridViewEditFormEventArgs e)
        {
            if (HtmlEditFormCreated != null) HtmlEditFormCreated(this, e);
        }

        protected virtual void OnCustomColumnDisplayText(ASPxGridViewColumnDisplayTextEventArgs e)
        {
            if (CustomColumnDisplayText != null) CustomColumnDisplayText(this, e);
        }

        protected virtual void OnCustomErrorText(ASPxGridViewCustomErrorTextEventArgs e)
        {
            if (CustomErrorText != null) CustomErrorText(this, e);
        }

        protected virtual void OnRowInserting(ASPxDataInsertingEventArgs e)
        {
            if (RowInserting != null) RowInserting(this, e);
        }

        protected virtual void OnRowUpdating(ASPxDataUpdatingEventArgs e)
        {
            if (RowUpdating != null) RowUpdating(this, e);
        }

        protected virtual void OnRowDeleting(ASPxDataDeletingEventArgs e)
        {
            if (RowDeleting != null) RowDeleting(this, e);
        }

        protected virtual void OnRowValidating(ASPxDataValidationEventArgs e)
        {
            if (RowValidating != null) RowValidating(this, e);
        }

        protected virtual void OnPageIndexChanged(EventArgs e)
        {
            if (PageIndexChanged != null) PageIndexChanged(this, e);
        }

        #endregion

        #region State

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (Page != null)
            {
                Page.RegisterRequiresControlState(this);
            }
        }

        protected override object SaveControlState()
        {
            List<object> sort = new List<object>();
            foreach (GridViewDataColumn column in SortedColumns)
            {
                sort.Add(column.FieldName);
                sort.Add((int)column.SortOrder);
            }
            List<object> filters = new List<object>();
            foreach (KeyValuePair<string, string> pair in filterValues)
            {
                filters.Add(pair.Key);
                filters.Add(pair.Value);
            }
            return new object[]
            {
                base.SaveControlState(), pageIndex, editing, newRowEditing, editingKey, selection.Keys.ToArray(),
                sort.ToArray(), filters.ToArray(), filterExpression, settings.ShowFilterRow, settingsPager.PageSize, (int)settingsPager.Mode
            };
        }

        protected override void LoadControlState(object savedState)
        {
            object[] state = savedState as object[];
            if (state == null || state.Length != 12)
            {
                base.LoadControlState(savedState);
                return;
            }
            base.LoadControlState(state[0]);
            pageIndex = (int)state[1];
            editing = (bool)state[2];
            newRowEditing = (bool)state[3];
            editingKey = (string)state[4];
            selection.Keys.Clear();
            selection.Keys.AddRange((string[])state[5]);
            object[] sort = (object[])state[6];
            foreach (GridViewColumn column in columns)
            {
                GridViewDataColumn data = column as GridViewDataColumn;
                if (data != null)
                {
                    data.SortOrder = ColumnSortOrder.None;
                }
            }
            for (int i = 0; i + 1 < sort.Length; i += 2)
            {
                GridViewDataColumn data = FindDataColumn((string)sort[i]);
                if (data != null)
                {
                    data.SortIndex = i / 2;
                    data.SortOrder = (ColumnSortOrder)(int)sort[i + 1];
                }
            }
            filterValues.Clear();
            object[] filters = (object[])state[7];
            for (int i = 0; i + 1 < filters.Length; i += 2)
            {
                filterValues[(string)filters[i]] = (string)filters[i + 1];
            }
            filterExpression = (string)state[8];
            settings.ShowFilterRow = (bool)state[9];
            settingsPager.PageSize = (int)state[10];
            settingsPager.Mode = (GridViewPagerMode)(int)state[11];
            if (editing && ChildControlsCreated)
            {
                ChildControlsCreated = false;
            }
        }

        #endregion

        #region Data

        /// <summary>Reads the rows from the data source now (raising DataBinding/DataBound).</summary>
        protected override void PerformDataBinding(IEnumerable data)
        {
            allRows = new List<object>();
            if (data != null)
            {
                foreach (object row in data)
                {
                    allRows.Add(row);
                }
            }
            rows = null;
        }

        protected override int CreateChildControls(IEnumerable dataSource, bool dataBinding)
        {
            return 0;
        }

        protected override void PerformSelect()
        {
            base.PerformSelect();
        }

        void EnsureData()
        {
            if (allRows == null)
            {
                if (IsBoundUsingDataSourceID || DataSource != null)
                {
                    DataBind();
                }
                if (allRows == null)
                {
                    allRows = new List<object>();
                }
            }
        }

        /// <summary>Works out the rows the grid shows (filtered and sorted) and where they start.</summary>
        protected internal virtual void PrepareRows()
        {
            if (rows != null)
            {
                return;
            }
            EnsureData();
            IEnumerable<object> query = ApplyFilterExpression(allRows);
            foreach (KeyValuePair<string, string> filter in filterValues)
            {
                if (string.IsNullOrEmpty(filter.Value))
                {
                    continue;
                }
                GridViewDataColumn column = FindDataColumn(filter.Key);
                string text = filter.Value;
                query = query.Where(row => MatchesFilter(column, filter.Key, row, text)).ToList();
            }
            IOrderedEnumerable<object> ordered = null;
            foreach (GridViewDataColumn column in SortedColumns)
            {
                string field = column.FieldName;
                bool descending = column.SortOrder == ColumnSortOrder.Descending;
                Func<object, object> key = row => GetFieldValue(row, field);
                if (ordered == null)
                {
                    ordered = descending ? query.OrderByDescending(key, ValueComparer.Instance) : query.OrderBy(key, ValueComparer.Instance);
                }
                else
                {
                    ordered = descending ? ordered.ThenByDescending(key, ValueComparer.Instance) : ordered.ThenBy(key, ValueComparer.Instance);
                }
            }
            SetRows((ordered ?? query).ToList(), 0, -1);
        }

        /// <summary>Sets the rows to show: the visible rows from visible index offset on, of total in all
        /// (-1: rows holds them all).</summary>
        protected internal void SetRows(List<object> list, int offset, int total)
        {
            rows = list;
            rowsOffset = offset;
            rowCount = total < 0 ? list.Count : total;
        }

        IEnumerable<object> ApplyFilterExpression(List<object> source)
        {
            if (string.IsNullOrEmpty(filterExpression) || source.Count == 0)
            {
                return source;
            }
            return CriteriaFilter.Apply(source, filterExpression);
        }

        bool MatchesFilter(GridViewDataColumn column, string field, object row, string text)
        {
            object value = GetFieldValue(row, field);
            string shown = FormatValue(column, value);
            AutoFilterCondition condition = column == null ? AutoFilterCondition.Default : column.Settings.AutoFilterCondition;
            if (condition == AutoFilterCondition.Default)
            {
                condition = value is string || value == null ? AutoFilterCondition.BeginsWith : AutoFilterCondition.Equals;
            }
            CompareInfo compare = CultureInfo.CurrentCulture.CompareInfo;
            switch (condition)
            {
                case AutoFilterCondition.Contains:
                case AutoFilterCondition.Like:
                    return compare.IndexOf(shown, text, CompareOptions.IgnoreCase) >= 0;
                case AutoFilterCondition.DoesNotContain:
                    return compare.IndexOf(shown, text, CompareOptions.IgnoreCase) < 0;
                case AutoFilterCondition.EndsWith:
                    return compare.IsSuffix(shown, text, CompareOptions.IgnoreCase);
                case AutoFilterCondition.Equals:
                    return string.Equals(shown, text, StringComparison.CurrentCultureIgnoreCase);
                case AutoFilterCondition.NotEqual:
                    return !string.Equals(shown, text, StringComparison.CurrentCultureIgnoreCase);
                default:
                    return compare.IsPrefix(shown, text, CompareOptions.IgnoreCase);
            }
        }

        List<GridViewDataColumn> SortedColumns
        {
            get
            {
                List<GridViewDataColumn> sorted = new List<GridViewDataColumn>();
                foreach (GridViewColumn column in columns)
                {
                    GridViewDataColumn data = column as GridViewDataColumn;
                    if (data != null && data.SortOrder != ColumnSortOrder.None && !string.IsNullOrEmpty(data.FieldName))
                    {
                        sorted.Add(data);
                    }
                }
                sorted.Sort((a, b) => a.SortIndex.CompareTo(b.SortIndex));
                return sorted;
            }
        }

        GridViewDataColumn FindDataColumn(string fieldName)
        {
            foreach (GridViewColumn column in columns)
            {
                GridViewDataColumn data = column as GridViewDataColumn;
                if (data != null && data.FieldName == fieldName)
                {
                    return data;
                }
            }
            return null;
        }

        internal static object GetFieldValue(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName))
            {
                return null;
            }
            try
            {
                object value = DataBinder.Eval(row, fieldName);
                return value == DBNull.Value ? null : value;
            }
            catch (HttpException)
            {
                return null;
            }
        }

        internal static string KeyToString(object key)
        {
            return key == null ? string.Empty : Convert.ToString(key, CultureInfo.InvariantCulture);
        }

        object KeyOf(object row, int visibleIndex)
        {
            return string.IsNullOrEmpty(KeyFieldName) ? (object)visibleIndex : GetFieldValue(row, KeyFieldName);
        }

        /// <summary>The number of rows the grid shows over all its pages (after filtering).</summary>
        public int VisibleRowCount
        {
            get
            {
                PrepareRows();
                return rowCount;
            }
        }

        public int PageIndex
        {
            get { return pageIndex; }
            // A value of -1 is clamped to 0 here and shows the first page, unlike DevExpress,
            // where a PageIndex of -1 shows all rows on one page.
            set { pageIndex = Math.Max(0, value); }
        }

        public int PageCount
        {
            get
            {
                int count = VisibleRowCount;
                if (settingsPager.Mode == GridViewPagerMode.ShowAllRecords || settingsPager.PageSize <= 0)
                {
                    return count > 0 ? 1 : 0;
                }
                return (count + settingsPager.PageSize - 1) / settingsPager.PageSize;
            }
        }

        /// <summary>The visible index of the first row of the current page.</summary>
        public virtual int VisibleStartIndex
        {
            get
            {
                int count = VisibleRowCount;
                if (settingsPager.Mode == GridViewPagerMode.ShowAllRecords || settingsPager.PageSize <= 0)
                {
                    return 0;
                }
                int pages = Math.Max(PageCount, 1);
                if (pageIndex >= pages)
                {
                    pageIndex = pages - 1;
                }
                return pageIndex * settingsPager.PageSize;
            }
        }

        int VisibleEndIndex
        {
            get
            {
                int count = VisibleRowCount;
                if (settingsPager.Mode == GridViewPagerMode.ShowAllRecords || settingsPager.PageSize <= 0)
                {
                    return count;
                }
                return Math.Min(count, VisibleStartIndex + settingsPager.PageSize);
            }
        }

        /// <summary>The row object shown at that visible index, or null.</summary>
        public object GetRow(int visibleIndex)
        {
            PrepareRows();
            int index = visibleIndex - rowsOffset;
            return index >= 0 && index < rows.Count ? rows[index] : null;
        }

        /// <summary>The value of one field (an object) or of several (an object[]) of the row at that visible index.</summary>
        public object GetRowValues(int visibleIndex, params string[] fieldNames)
        {
            object row = GetRow(visibleIndex);
            if (row == null)
            {
                return null;
            }
            return ValuesOf(row, fieldNames);
        }

        static object ValuesOf(object row, string[] fieldNames)
        {
            if (fieldNames.Length == 1)
            {
                return GetFieldValue(row, fieldNames[0]);
            }
            object[] values = new object[fieldNames.Length];
            for (int i = 0; i < fieldNames.Length; i++)
            {
                values[i] = GetFieldValue(row, fieldNames[i]);
            }
            return values;
        }

        internal string GetRowKeyString(int visibleIndex)
        {
            object row = GetRow(visibleIndex);
            return row == null ? null : KeyToString(KeyOf(row, visibleIndex));
        }

        int FindVisibleIndexByKeyString(string key)
        {
            PrepareRows();
            for (int i = 0; i < rows.Count; i++)
            {
                if (KeyToString(KeyOf(rows[i], i + rowsOffset)) == key)
                {
                    return i + rowsOffset;
                }
            }
            return -1;
        }

        /// <summary>The values of the rows on the current page.</summary>
        public List<object> GetCurrentPageRowValues(params string[] fieldNames)
        {
            List<object> values = new List<object>();
            int end = VisibleEndIndex;
            for (int i = VisibleStartIndex; i < end; i++)
            {
                object row = GetRow(i);
                if (row != null)
                {
                    values.Add(ValuesOf(row, fieldNames));
                }
            }
            return values;
        }

        /// <summary>The values of the selected rows, in display order.</summary>
        public List<object> GetSelectedFieldValues(params string[] fieldNames)
        {
            PrepareRows();
            List<object> values = new List<object>();
            for (int i = 0; i < rows.Count; i++)
            {
                if (selection.Keys.Contains(KeyToString(KeyOf(rows[i], i + rowsOffset))))
                {
                    values.Add(ValuesOf(rows[i], fieldNames));
                }
            }
            return values;
        }

        /// <summary>The filter of the rows, in the criteria language: set by code, or made from the filter row.</summary>
        public string FilterExpression
        {
            get
            {
                if (!string.IsNullOrEmpty(filterExpression))
                {
                    return filterExpression;
                }
                List<string> parts = new List<string>();
                foreach (KeyValuePair<string, string> filter in filterValues)
                {
                    if (!string.IsNullOrEmpty(filter.Value))
                    {
                        parts.Add("StartsWith([" + filter.Key + "], '" + filter.Value.Replace("'", "''") + "')");
                    }
                }
                return string.Join(" And ", parts.ToArray());
            }
            set
            {
                filterExpression = value ?? string.Empty;
                filterValues.Clear();
                pageIndex = 0;
                rows = null;
            }
        }

        string FormatValue(GridViewDataColumn column, object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            string format = column == null ? string.Empty : column.PropertiesEdit.DisplayFormatString;
            if (!string.IsNullOrEmpty(format))
            {
                return format.Contains("{0") ? string.Format(CultureInfo.CurrentCulture, format, value)
                    : value is IFormattable ? ((IFormattable)value).ToString(format, CultureInfo.CurrentCulture) : value.ToString();
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>The text a cell shows for a value (format, then CustomColumnDisplayText).</summary>
        internal string GetDisplayText(GridViewDataColumn column, int visibleIndex, object value)
        {
            ASPxGridViewColumnDisplayTextEventArgs e = new ASPxGridViewColumnDisplayTextEventArgs(column, visibleIndex, value, FormatValue(column, value));
            OnCustomColumnDisplayText(e);
            return e.DisplayText ?? string.Empty;
        }

        #endregion

        #region Summary

        /// <summary>The value of a total summary item over the shown rows.</summary>
        protected internal virtual object GetTotalSummaryValue(ASPxSummaryItem item)
        {
            PrepareRows();
            IEnumerable<object> values = rows.Select(row => GetFieldValue(row, item.FieldName));
            switch (item.SummaryType)
            {
                case SummaryItemType.Count:
                    return rows.Count;
                case SummaryItemType.Sum:
                    return values.Where(v => v != null).Sum(v => Convert.ToDecimal(v, CultureInfo.InvariantCulture));
                case SummaryItemType.Average:
                    List<decimal> numbers = values.Where(v => v != null).Select(v => Convert.ToDecimal(v, CultureInfo.InvariantCulture)).ToList();
                    return numbers.Count == 0 ? (object)null : numbers.Average();
                case SummaryItemType.Min:
                    return values.Where(v => v != null).OrderBy(v => v, ValueComparer.Instance).FirstOrDefault();
                case SummaryItemType.Max:
                    return values.Where(v => v != null).OrderByDescending(v => v, ValueComparer.Instance).FirstOrDefault();
                default:
                    return null;
            }
        }

        #endregion

        #region Commands

        /// <summary>The visible index of the edited row; -1 when no row or a new row is edited.</summary>
        public int EditingRowVisibleIndex
        {
            get { return editing && !newRowEditing ? FindVisibleIndexByKeyString(editingKey) : -1; }
        }

        public void StartEdit(int visibleIndex)
        {
            string key = GetRowKeyString(visibleIndex);
            if (key == null)
            {
                return;
            }
            editing = true;
            newRowEditing = false;
            editingKey = key;
            OpenEditForm();
        }

        public void AddNewRow()
        {
            editing = true;
            newRowEditing = true;
            editingKey = null;
            OpenEditForm();
        }

        public void CancelEdit()
        {
            editing = false;
            newRowEditing = false;
            editingKey = null;
            errorText = null;
            editorValues.Clear();
            RecreateChildren();
        }

        void OpenEditForm()
        {
            errorText = null;
            editorValues.Clear();
            RecreateChildren();
            editFormFresh = true;
        }

        void RecreateChildren()
        {
            ChildControlsCreated = false;
            EnsureChildControls();
        }

        /// <summary>The control with that ID in the edit form template, or null.</summary>
        public Control FindEditFormTemplateControl(string id)
        {
            EnsureChildControls();
            if (editContainer == null)
            {
                return null;
            }
            return editContainer.FindControl(id) ?? ContentControlCollectionItem.FindRecursive(editContainer, id);
        }

        /// <summary>Validates the edit form's values, then inserts or updates the row through the data source.</summary>
        public void UpdateEdit()
        {
            if (!editing)
            {
                return;
            }
            EnsureChildControls();
            OrderedDictionary newValues = new OrderedDictionary();
            IBindableTemplate bindable = templates.EditForm as IBindableTemplate;
            if (editContainer != null && bindable != null)
            {
                foreach (DictionaryEntry entry in bindable.ExtractValues(editContainer))
                {
                    newValues[entry.Key] = entry.Value;
                }
            }
            else if (templates.EditForm == null)
            {
                foreach (GridViewColumn column in columns)
                {
                    GridViewDataColumn data = column as GridViewDataColumn;
                    string value;
                    if (data != null && !data.ReadOnly && editorValues.TryGetValue(data.FieldName, out value))
                    {
                        newValues[data.FieldName] = value;
                    }
                }
            }
            OrderedDictionary keys = new OrderedDictionary();
            OrderedDictionary oldValues = new OrderedDictionary();
            object row = null;
            if (!newRowEditing)
            {
                int visibleIndex = EditingRowVisibleIndex;
                row = GetRow(visibleIndex);
                if (row == null)
                {
                    CancelEdit();
                    return;
                }
                FillKeysAndValues(row, visibleIndex, keys, oldValues);
            }
            ASPxDataValidationEventArgs validation = new ASPxDataValidationEventArgs(newRowEditing, keys, oldValues, newValues);
            OnRowValidating(validation);
            if (validation.HasErrors)
            {
                errorText = !string.IsNullOrEmpty(validation.RowError) ? validation.RowError : string.Join("<br />", validation.Errors.Values.ToArray());
                return;
            }
            Exception failure = null;
            if (newRowEditing)
            {
                ASPxDataInsertingEventArgs e = new ASPxDataInsertingEventArgs(newValues);
                OnRowInserting(e);
                if (e.Cancel)
                {
                    return;
                }
                failure = Run(view => view.Insert(e.NewValues, RecordFailure));
            }
            else
            {
                ASPxDataUpdatingEventArgs e = new ASPxDataUpdatingEventArgs(keys, oldValues, newValues);
                OnRowUpdating(e);
                if (e.Cancel)
                {
                    return;
                }
                failure = Run(view => view.Update(e.Keys, e.NewValues, e.OldValues, RecordFailure));
            }
            if (failure != null)
            {
                ShowError(failure);
                return;
            }
            CancelEdit();
            Reload();
        }

        public void DeleteRow(int visibleIndex)
        {
            object row = GetRow(visibleIndex);
            if (row == null)
            {
                return;
            }
            OrderedDictionary keys = new OrderedDictionary();
            OrderedDictionary values = new OrderedDictionary();
            FillKeysAndValues(row, visibleIndex, keys, values);
            ASPxDataDeletingEventArgs e = new ASPxDataDeletingEventArgs(keys, values);
            OnRowDeleting(e);
            if (e.Cancel)
            {
                return;
            }
            Exception failure = Run(view => view.Delete(e.Keys, e.Values, RecordFailure));
            if (failure != null)
            {
                ShowError(failure);
                return;
            }
            selection.Keys.Remove(KeyToString(KeyOf(row, visibleIndex)));
            Reload();
        }

        void FillKeysAndValues(object row, int visibleIndex, OrderedDictionary keys, OrderedDictionary values)
        {
            if (!string.IsNullOrEmpty(KeyFieldName))
            {
                keys[KeyFieldName] = KeyOf(row, visibleIndex);
            }
            foreach (GridViewColumn column in columns)
            {
                GridViewDataColumn data = column as GridViewDataColumn;
                if (data != null && !string.IsNullOrEmpty(data.FieldName) && !values.Contains(data.FieldName))
                {
                    values[data.FieldName] = GetFieldValue(row, data.FieldName);
                }
            }
        }

        delegate void ViewAction(DataSourceView view);

        Exception pendingFailure;

        bool RecordFailure(int affectedRecords, Exception exception)
        {
            pendingFailure = exception;
            return true;
        }

        Exception Run(ViewAction action)
        {
            pendingFailure = null;
            try
            {
                action(GetData());
            }
            catch (Exception exception)
            {
                return exception;
            }
            return pendingFailure;
        }

        void ShowError(Exception exception)
        {
            Exception shown = exception;
            while (shown is System.Reflection.TargetInvocationException && shown.InnerException != null)
            {
                shown = shown.InnerException;
            }
            ASPxGridViewCustomErrorTextEventArgs e = new ASPxGridViewCustomErrorTextEventArgs(exception, shown.Message);
            OnCustomErrorText(e);
            errorText = HttpUtility.HtmlEncode(e.ErrorText);
        }

        void Reload()
        {
            allRows = null;
            rows = null;
        }

        void SortBy(GridViewDataColumn column)
        {
            ColumnSortOrder next = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            foreach (GridViewColumn other in columns)
            {
                GridViewDataColumn data = other as GridViewDataColumn;
                if (data != null)
                {
                    data.SortOrder = ColumnSortOrder.None;
                }
            }
            column.SortIndex = 0;
            column.SortOrder = next;
            rows = null;
        }

        bool CanSort(GridViewDataColumn column)
        {
            if (column.Settings.AllowSort == DefaultBoolean.False)
            {
                return false;
            }
            return column.Settings.AllowSort == DefaultBoolean.True || settingsBehavior.AllowSort;
        }

        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            RaisePostBackEvent(eventArgument);
        }

        /// <summary>Runs a command the grid's links post back: PAGE|n, PAGESIZE|n, SORT|column, STARTEDIT|row,
        /// ADDNEWROW, UPDATEEDIT, CANCELEDIT, DELETEROW|row, SELECT|row, APPLYFILTER, CLEARFILTER.</summary>
        protected virtual void RaisePostBackEvent(string eventArgument)
        {
            if (string.IsNullOrEmpty(eventArgument))
            {
                return;
            }
            string[] parts = eventArgument.Split(new char[] { '|' }, 2);
            string command = parts[0];
            string argument = parts.Length > 1 ? parts[1] : string.Empty;
            int number;
            int.TryParse(argument, NumberStyles.Integer, CultureInfo.InvariantCulture, out number);
            switch (command)
            {
                case "PAGE":
                    if (number != pageIndex)
                    {
                        pageIndex = Math.Max(0, number);
                        OnPageIndexChanged(EventArgs.Empty);
                    }
                    break;
                case "PAGESIZE":
                    if (number > 0)
                    {
                        settingsPager.PageSize = number;
                        settingsPager.Mode = GridViewPagerMode.ShowPager;
                    }
                    else
                    {
                        settingsPager.Mode = GridViewPagerMode.ShowAllRecords;
                    }
                    pageIndex = 0;
                    OnPageIndexChanged(EventArgs.Empty);
                    break;
                case "SORT":
                    if (number >= 0 && number < columns.Count && columns[number] is GridViewDataColumn && CanSort((GridViewDataColumn)columns[number]))
                    {
                        SortBy((GridViewDataColumn)columns[number]);
                    }
                    break;
                case "STARTEDIT":
                    StartEdit(FindVisibleIndexByKeyString(argument));
                    break;
                case "ADDNEWROW":
                    AddNewRow();
                    break;
                case "UPDATEEDIT":
                    UpdateEdit();
                    break;
                case "CANCELEDIT":
                    CancelEdit();
                    break;
                case "DELETEROW":
                    DeleteRow(FindVisibleIndexByKeyString(argument));
                    break;
                case "SELECT":
                    selection.SelectRowByKey(argument);
                    break;
                case "APPLYFILTER":
                    pageIndex = 0;
                    rows = null;
                    break;
                case "CLEARFILTER":
                    FilterExpression = string.Empty;
                    break;
            }
        }

        #endregion

        #region Post data

        string SelectionName
        {
            get { return UniqueID + "$DXSel"; }
        }

        string PageKeysName
        {
            get { return UniqueID + "$DXKeys"; }
        }

        string FilterName(int columnIndex)
        {
            return UniqueID + "$DXFR" + columnIndex.ToString(CultureInfo.InvariantCulture);
        }

        string EditorName(int columnIndex)
        {
            return UniqueID + "$DXE" + columnIndex.ToString(CultureInfo.InvariantCulture);
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string pageKeys = postCollection[PageKeysName];
            if (pageKeys != null)
            {
                string[] shown = new JavaScriptSerializer().Deserialize<string[]>(pageKeys) ?? new string[0];
                string[] checkedKeys = postCollection.GetValues(SelectionName) ?? new string[0];
                bool before = selectionChanged;
                selectionChanged = false;
                foreach (string key in shown)
                {
                    selection.SetSelectionByKeyString(key, Array.IndexOf(checkedKeys, key) >= 0);
                }
                bool changed = selectionChanged;
                selectionChanged = before || changed;
            }
            for (int i = 0; i < columns.Count; i++)
            {
                GridViewDataColumn data = columns[i] as GridViewDataColumn;
                if (data == null)
                {
                    continue;
                }
                string filter = postCollection[FilterName(i)];
                if (filter != null)
                {
                    string current;
                    filterValues.TryGetValue(data.FieldName, out current);
                    if ((current ?? string.Empty) != filter)
                    {
                        filterValues[data.FieldName] = filter;
                        filterExpression = string.Empty;
                        pageIndex = 0;
                        rows = null;
                    }
                }
                string edited = postCollection[EditorName(i)];
                if (edited != null)
                {
                    editorValues[data.FieldName] = edited;
                }
            }
            return selectionChanged;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
            selectionChanged = false;
        }

        #endregion

        #region Control tree and rendering

        protected override void CreateChildControls()
        {
            Controls.Clear();
            table = new Table();
            table.EnableViewState = false;
            Controls.Add(table);
            editContainer = null;
            if (editing && templates.EditForm != null)
            {
                editContainer = new GridViewEditFormTemplateContainer(this, null, -1);
                editContainer.ID = "DXEditForm";
                templates.EditForm.InstantiateIn(editContainer);
                Controls.Add(editContainer);
            }
            ChildControlsCreated = true;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            EnsureChildControls();
            if (Page != null)
            {
                Page.RegisterRequiresPostBack(this);
                Page.ClientScript.GetPostBackEventReference(this, string.Empty);
            }
            BuildAndPrepare();
        }

        /// <summary>Builds the HTML rows of the current page and raises the row and cell events.</summary>
        protected internal void BuildAndPrepare()
        {
            PrepareRows();
            // The form is created when it opens: its events run then, and later renders of the open
            // form keep what its editors hold (their state and the posted values).
            bool created = editFormFresh;
            if (editing && editContainer != null && editFormFresh)
            {
                editFormFresh = false;
                editContainer.DataItem = newRowEditing ? NewRowItem() : GetRow(EditingRowVisibleIndex);
                editContainer.DataBind();
            }
            BuildTable();
            foreach (RowInfo info in rowInfos)
            {
                OnHtmlRowPrepared(new ASPxGridViewTableRowEventArgs(this, info.Row, info.Type, info.VisibleIndex, info.Key));
                foreach (TableCell cell in info.Row.Cells.Cast<TableCell>().ToList())
                {
                    GridViewTableDataCell dataCell = cell as GridViewTableDataCell;
                    if (dataCell != null)
                    {
                        OnHtmlDataCellPrepared(new ASPxGridViewTableDataCellEventArgs(this, dataCell, dataCell.DataColumn, info.VisibleIndex, dataCell.Value, info.Key));
                        continue;
                    }
                    GridViewTableCommandCell commandCell = cell as GridViewTableCommandCell;
                    if (commandCell != null)
                    {
                        OnHtmlCommandCellPrepared(new ASPxGridViewTableCommandCellEventArgs(commandCell, commandCell.Column, commandCell.CellType, info.VisibleIndex, info.Key));
                    }
                }
                EditFormCell editCell = info.Type == GridViewRowType.EditForm && info.Row.Cells.Count > 0 ? info.Row.Cells[0] as EditFormCell : null;
                if (editCell != null && created)
                {
                    OnHtmlEditFormCreated(new ASPxGridViewEditFormEventArgs(editCell));
                }
            }
            popupForm = editing && settingsEditing.Mode == GridViewEditingMode.PopupEditForm ? CreateEditFormRow(1) : null;
            if (popupForm != null && created)
            {
                OnHtmlEditFormCreated(new ASPxGridViewEditFormEventArgs(popupForm.Cells[0]));
            }
        }

        /// <summary>A row with every field of the grid's rows set to null, for a new row's edit form.</summary>
        object NewRowItem()
        {
            List<string> names = new List<string>();
            if (allRows != null && allRows.Count > 0)
            {
                foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(allRows[0]))
                {
                    names.Add(property.Name);
                }
            }
            foreach (GridViewColumn column in columns)
            {
                GridViewDataColumn data = column as GridViewDataColumn;
                if (data != null && !string.IsNullOrEmpty(data.FieldName) && data.FieldName.IndexOf('.') < 0 && !names.Contains(data.FieldName))
                {
                    names.Add(data.FieldName);
                }
            }
            return new EmptyRow(names);
        }

        void AddRow(TableRow row, GridViewRowType type, int visibleIndex, object key)
        {
            table.Rows.Add(row);
            // Eval/Bind in a cell template need the template in the page's tree.
            foreach (Control container in pendingBinds)
            {
                container.DataBind();
            }
            pendingBinds.Clear();
            rowInfos.Add(new RowInfo { Row = row, Type = type, VisibleIndex = visibleIndex, Key = key });
            OnHtmlRowCreated(new ASPxGridViewTableRowEventArgs(this, row, type, visibleIndex, key));
        }

        internal string UpdateText
        {
            get { return FirstText(settingsText.CommandUpdate, CommandColumn == null ? null : CommandColumn.UpdateButton.DisplayText, "Update"); }
        }

        internal string CancelText
        {
            get { return FirstText(settingsText.CommandCancel, CommandColumn == null ? null : CommandColumn.CancelButton.DisplayText, "Cancel"); }
        }

        static string FirstText(params string[] texts)
        {
            foreach (string text in texts)
            {
                if (!string.IsNullOrEmpty(text)) return text;
            }
            return string.Empty;
        }

        GridViewCommandColumn CommandColumn
        {
            get
            {
                foreach (GridViewColumn column in columns)
                {
                    if (column is GridViewCommandColumn) return (GridViewCommandColumn)column;
                }
                return null;
            }
        }

        void BuildTable()
        {
            table.Rows.Clear();
            rowInfos.Clear();
            table.ControlStyle.Reset();
            table.ApplyStyle(ControlStyle);
            table.MergeStyle(styles.Table);
            table.CssClass = string.IsNullOrEmpty(CssClass) ? "dxgvTable" : CssClass;
            table.GridLines = settings.GridLines;
            table.CellSpacing = 0;
            table.CellPadding = 3;
            table.Width = Width.IsEmpty ? Unit.Empty : Unit.Percentage(100);

            List<GridViewColumn> shown = columns.VisibleColumns;
            int span = Math.Max(shown.Count, 1);

            if (settings.ShowColumnHeaders)
            {
                TableRow header = new TableRow();
                header.TableSection = TableRowSection.TableHeader;
                header.MergeStyle(styles.Header);
                foreach (GridViewColumn column in shown)
                {
                    header.Cells.Add(CreateHeaderCell(column));
                }
                table.Rows.Add(header);
            }

            if (settings.ShowFilterRow)
            {
                TableRow filterRow = new TableRow();
                filterRow.MergeStyle(styles.FilterRow);
                foreach (GridViewColumn column in shown)
                {
                    filterRow.Cells.Add(CreateFilterCell(column));
                }
                AddRow(filterRow, GridViewRowType.Filter, -1, null);
            }

            bool popupForm = settingsEditing.Mode == GridViewEditingMode.PopupEditForm;
            if (editing && newRowEditing && !popupForm)
            {
                AddRow(CreateEditFormRow(span), GridViewRowType.EditForm, -1, null);
            }

            int start = VisibleStartIndex;
            int end = VisibleEndIndex;
            int editingIndex = editing && !newRowEditing ? EditingRowVisibleIndex : -1;
            for (int visibleIndex = start; visibleIndex < end; visibleIndex++)
            {
                object row = GetRow(visibleIndex);
                if (row == null)
                {
                    continue;
                }
                object key = KeyOf(row, visibleIndex);
                bool editedHere = visibleIndex == editingIndex && !popupForm;
                if (!editedHere || settingsEditing.Mode == GridViewEditingMode.EditFormAndDisplayRow)
                {
                    AddRow(CreateDataRow(shown, row, visibleIndex, key, visibleIndex - start), GridViewRowType.Data, visibleIndex, key);
                }
                if (editedHere)
                {
                    AddRow(CreateEditFormRow(span), GridViewRowType.EditForm, visibleIndex, key);
                }
            }

            if (end <= start)
            {
                TableRow emptyRow = new TableRow();
                emptyRow.MergeStyle(styles.EmptyDataRow);
                TableCell cell = new TableCell();
                cell.ColumnSpan = span;
                cell.Text = HttpUtility.HtmlEncode(FirstText(settingsText.EmptyDataRow, "No data to display"));
                emptyRow.Cells.Add(cell);
                AddRow(emptyRow, GridViewRowType.EmptyDataRow, -1, null);
            }

            if (settings.ShowFooter)
            {
                TableRow footer = new TableRow();
                footer.TableSection = TableRowSection.TableFooter;
                footer.MergeStyle(styles.Footer);
                foreach (GridViewColumn column in shown)
                {
                    footer.Cells.Add(CreateFooterCell(column));
                }
                AddRow(footer, GridViewRowType.Footer, -1, null);
            }
        }

        TableCell CreateHeaderCell(GridViewColumn column)
        {
            GridViewTableHeaderCell cell = new GridViewTableHeaderCell(column);
            cell.ApplyStyle(column.HeaderStyle);
            if (!column.Width.IsEmpty)
            {
                cell.Width = column.Width;
            }
            GridViewDataColumn data = column as GridViewDataColumn;
            string text = HttpUtility.HtmlEncode(column.HeaderText);
            if (data != null && data.SortOrder != ColumnSortOrder.None)
            {
                text += data.SortOrder == ColumnSortOrder.Ascending ? "&nbsp;&#9650;" : "&nbsp;&#9660;";
            }
            GridViewCommandColumn command = column as GridViewCommandColumn;
            if (data != null && CanSort(data) && !string.IsNullOrEmpty(data.FieldName))
            {
                cell.Controls.Add(new LiteralControl(CommandLinkHtml(text, "SORT|" + column.Index.ToString(CultureInfo.InvariantCulture), null, true)));
            }
            else if (command != null && command.NewButton.Visible && !editing)
            {
                cell.Controls.Add(new LiteralControl(CommandLinkHtml(HttpUtility.HtmlEncode(FirstText(settingsText.CommandNew, command.NewButton.DisplayText)), "ADDNEWROW", null, true)));
            }
            else
            {
                cell.Text = text;
            }
            if (!string.IsNullOrEmpty(column.ToolTip))
            {
                cell.ToolTip = column.ToolTip;
            }
            return cell;
        }

        TableCell CreateFilterCell(GridViewColumn column)
        {
            GridViewCommandColumn command = column as GridViewCommandColumn;
            if (command != null)
            {
                GridViewTableCommandCell cell = new GridViewTableCommandCell(command, GridViewTableCommandCellType.Filter, -1);
                PlaceHolder buttons = new PlaceHolder();
                if (command.ClearFilterButton.Visible)
                {
                    buttons.Controls.Add(new LiteralControl(CommandLinkHtml(HttpUtility.HtmlEncode(FirstText(command.ClearFilterButton.Text, settingsText.CommandClearFilter, "Clear")), "CLEARFILTER", null, true)));
                }
                cell.Controls.Add(buttons);
                return cell;
            }
            TableCell filterCell = new TableCell();
            GridViewDataColumn data = column as GridViewDataColumn;
            if (data != null && !string.IsNullOrEmpty(data.FieldName) && data.Settings.AllowAutoFilter != DefaultBoolean.False)
            {
                string value;
                filterValues.TryGetValue(data.FieldName, out value);
                string apply = Page == null ? string.Empty : Page.ClientScript.GetPostBackEventReference(this, "APPLYFILTER");
                filterCell.Controls.Add(new LiteralControl("<input type=\"text\" style=\"width:95%\" name=\"" + HttpUtility.HtmlAttributeEncode(FilterName(column.Index))
                    + "\" value=\"" + HttpUtility.HtmlAttributeEncode(value ?? string.Empty) + "\" onchange=\"" + HttpUtility.HtmlAttributeEncode(apply) + "\" />"));
            }
            return filterCell;
        }

        TableRow CreateDataRow(List<GridViewColumn> shown, object row, int visibleIndex, object key, int rowOnPage)
        {
            TableRow tableRow = new TableRow();
            tableRow.MergeStyle(styles.Row);
            string keyText = KeyToString(key);
            bool selected = selection.Keys.Contains(keyText);
            if (selected)
            {
                tableRow.ApplyStyle(styles.SelectedRow);
            }
            else if (rowOnPage % 2 == 1)
            {
                tableRow.ApplyStyle(styles.AlternatingRow);
            }
            foreach (GridViewColumn column in shown)
            {
                GridViewDataColumn data = column as GridViewDataColumn;
                if (data != null)
                {
                    object value = GetFieldValue(row, data.FieldName);
                    GridViewTableDataCell cell = new GridViewTableDataCell(data, visibleIndex, value);
                    cell.ApplyStyle(data.CellStyle);
                    cell.MergeStyle(styles.Cell);
                    if (!data.Width.IsEmpty)
                    {
                        cell.Width = data.Width;
                    }
                    string text = GetDisplayText(data, visibleIndex, value);
                    if (data.DataItemTemplate != null)
                    {
                        GridViewDataItemTemplateContainer container = new GridViewDataItemTemplateContainer(this, data, row, visibleIndex, key, text);
                        data.DataItemTemplate.InstantiateIn(container);
                        cell.Controls.Add(container);
                        pendingBinds.Add(container);
                    }
                    else
                    {
                        cell.Text = data.PropertiesEdit.EncodeHtml ? HttpUtility.HtmlEncode(text) : text;
                        if (cell.Text.Length == 0)
                        {
                            cell.Text = "&nbsp;";
                        }
                    }
                    tableRow.Cells.Add(cell);
                    continue;
                }
                GridViewCommandColumn command = (GridViewCommandColumn)column;
                GridViewTableCommandCell commandCell = new GridViewTableCommandCell(command, GridViewTableCommandCellType.Data, visibleIndex);
                commandCell.ApplyStyle(command.CellStyle);
                commandCell.MergeStyle(styles.CommandColumn);
                if (!command.Width.IsEmpty)
                {
                    commandCell.Width = command.Width;
                }
                PlaceHolder buttons = new PlaceHolder();
                if (command.ShowSelectCheckbox)
                {
                    buttons.Controls.Add(new LiteralControl("<input type=\"checkbox\" data-dxsel=\"1\" name=\"" + HttpUtility.HtmlAttributeEncode(SelectionName)
                        + "\" value=\"" + HttpUtility.HtmlAttributeEncode(keyText) + "\"" + (selected ? " checked=\"checked\"" : string.Empty) + " />"));
                }
                if (command.SelectButton.Visible)
                {
                    buttons.Controls.Add(new LiteralControl(CommandLinkHtml(HttpUtility.HtmlEncode(FirstText(settingsText.CommandSelect, command.SelectButton.DisplayText)), "SELECT|" + keyText, null, true)));
                }
                if (command.EditButton.Visible && !editing)
                {
                    buttons.Controls.Add(new LiteralControl(CommandLinkHtml(HttpUtility.HtmlEncode(FirstText(command.EditButton.Text, settingsText.CommandEdit, "Edit")), "STARTEDIT|" + keyText, null, true)));
                }
                if (command.DeleteButton.Visible && !editing)
                {
                    string confirm = settingsBehavior.ConfirmDelete ? FirstText(settingsText.ConfirmDelete, "Confirm Delete?") : null;
                    buttons.Controls.Add(new LiteralControl(CommandLinkHtml(HttpUtility.HtmlEncode(FirstText(command.DeleteButton.Text, settingsText.CommandDelete, "Delete")), "DELETEROW|" + keyText, confirm, true)));
                }
                commandCell.Controls.Add(buttons);
                tableRow.Cells.Add(commandCell);
            }
            if (tableRow.Cells.Count == 0)
            {
                tableRow.Cells.Add(new TableCell());
            }
            return tableRow;
        }

        TableCell CreateFooterCell(GridViewColumn column)
        {
            TableCell cell = new TableCell();
            cell.ApplyStyle(column.FooterCellStyle);
            List<string> texts = new List<string>();
            GridViewDataColumn data = column as GridViewDataColumn;
            for (int i = 0; i < totalSummary.Count; i++)
            {
                ASPxSummaryItem item = totalSummary[i];
                bool here = !string.IsNullOrEmpty(item.ShowInColumn)
                    ? item.ShowInColumn == column.Name || (data != null && item.ShowInColumn == data.FieldName) || item.ShowInColumn == column.Caption
                    : data != null && item.FieldName == data.FieldName;
                if (here)
                {
                    object value = GetTotalSummaryValue(item);
                    if (value != null)
                    {
                        texts.Add(HttpUtility.HtmlEncode(item.Format(value)));
                    }
                }
            }
            cell.Text = texts.Count == 0 ? "&nbsp;" : string.Join("<br />", texts.ToArray());
            return cell;
        }

        TableRow CreateEditFormRow(int span)
        {
            TableRow row = new TableRow();
            EditFormCell cell = new EditFormCell(this);
            cell.ColumnSpan = span;
            cell.MergeStyle(styles.EditForm);
            row.Cells.Add(cell);
            return row;
        }

        /// <summary>The cell that shows the edit form (the template's controls stay children of the grid).</summary>
        sealed class EditFormCell : TableCell
        {
            readonly ASPxGridView grid;

            public EditFormCell(ASPxGridView grid)
            {
                this.grid = grid;
            }

            protected override void RenderContents(HtmlTextWriter writer)
            {
                grid.RenderEditForm(writer);
                base.RenderContents(writer);
            }
        }

        internal void RenderEditForm(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(errorText))
            {
                writer.Write("<div class=\"dxgvEditingErrorRow\" style=\"color:#c00;padding:4px\">" + errorText + "</div>");
            }
            if (editContainer != null)
            {
                editContainer.RenderControl(writer);
                if (!HasReplacement(editContainer))
                {
                    writer.Write("<div class=\"dxgvEditFormButtons\" style=\"text-align:right;padding:4px\">");
                    RenderCommandLink(writer, UpdateText, "UPDATEEDIT", null);
                    writer.Write("&nbsp;");
                    RenderCommandLink(writer, CancelText, "CANCELEDIT", null);
                    writer.Write("</div>");
                }
                return;
            }
            object row = newRowEditing ? null : GetRow(EditingRowVisibleIndex);
            writer.Write("<table class=\"dxgvEditForm\">");
            for (int i = 0; i < columns.Count; i++)
            {
                GridViewDataColumn data = columns[i] as GridViewDataColumn;
                if (data == null || string.IsNullOrEmpty(data.FieldName) || !data.Visible)
                {
                    continue;
                }
                string value;
                if (!editorValues.TryGetValue(data.FieldName, out value))
                {
                    value = FormatValue(data, GetFieldValue(row, data.FieldName));
                }
                writer.Write("<tr><td>" + HttpUtility.HtmlEncode(data.HeaderText) + ":</td><td><input type=\"text\" name=\""
                    + HttpUtility.HtmlAttributeEncode(EditorName(i)) + "\" value=\"" + HttpUtility.HtmlAttributeEncode(value) + "\""
                    + (data.ReadOnly ? " readonly=\"readonly\"" : string.Empty) + " /></td></tr>");
            }
            writer.Write("</table><div class=\"dxgvEditFormButtons\" style=\"text-align:right;padding:4px\">");
            RenderCommandLink(writer, UpdateText, "UPDATEEDIT", null);
            writer.Write("&nbsp;");
            RenderCommandLink(writer, CancelText, "CANCELEDIT", null);
            writer.Write("</div>");
        }

        static bool HasReplacement(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is ASPxGridViewTemplateReplacement || HasReplacement(child))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>The link target that runs a grid command: a postback to the grid.</summary>
        protected virtual string CommandHref(string argument)
        {
            return Page == null ? "#" : Page.ClientScript.GetPostBackClientHyperlink(this, argument);
        }

        string CommandLinkHtml(string html, string argument, string confirm, bool enabled)
        {
            string onclick = string.IsNullOrEmpty(confirm) ? string.Empty
                : " onclick=\"" + HttpUtility.HtmlAttributeEncode("return confirm(" + ClientScripts.Quote(confirm) + ");") + "\"";
            return "<a class=\"dxgvCommandLink\" href=\"" + HttpUtility.HtmlAttributeEncode(CommandHref(argument)) + "\"" + onclick + ">" + html + "</a> ";
        }

        internal void RenderCommandLink(HtmlTextWriter writer, string text, string argument, string confirm)
        {
            writer.Write(CommandLinkHtml(HttpUtility.HtmlEncode(text), argument, confirm, true));
        }

        void RenderPager(HtmlTextWriter writer)
        {
            int pages = PageCount;
            bool paging = settingsPager.Mode == GridViewPagerMode.ShowPager && settingsPager.PageSize > 0;
            bool sizes = settingsPager.PageSizeItemSettings.Visible && settingsPager.PageSizeItemSettings.Items != null;
            if (!settingsPager.Visible || (!(paging && (pages > 1 || settingsPager.AlwaysShowPager)) && !sizes))
            {
                return;
            }
            writer.Write("<div class=\"dxgvPager\" style=\"padding:4px\">");
            if (paging && pages > 1)
            {
                int current = Math.Min(pageIndex, pages - 1);
                if (settingsPager.FirstPageButton.Visible && current > 0)
                {
                    writer.Write(CommandLinkHtml(HttpUtility.HtmlEncode(settingsPager.FirstPageButton.Text), "PAGE|0", null, true));
                }
                if (settingsPager.PrevPageButton.Visible && current > 0)
                {
                    writer.Write(CommandLinkHtml(HttpUtility.HtmlEncode(settingsPager.PrevPageButton.Text), "PAGE|" + (current - 1).ToString(CultureInfo.InvariantCulture), null, true));
                }
                for (int page = 0; page < pages; page++)
                {
                    string number = (page + 1).ToString(CultureInfo.InvariantCulture);
                    if (page == current)
                    {
                        writer.Write("<b class=\"dxgvPagerCurrent\">" + number + "</b> ");
                    }
                    else
                    {
                        writer.Write(CommandLinkHtml(number, "PAGE|" + page.ToString(CultureInfo.InvariantCulture), null, true));
                    }
                }
                if (settingsPager.NextPageButton.Visible && current < pages - 1)
                {
                    writer.Write(CommandLinkHtml(HttpUtility.HtmlEncode(settingsPager.NextPageButton.Text), "PAGE|" + (current + 1).ToString(CultureInfo.InvariantCulture), null, true));
                }
                if (settingsPager.LastPageButton.Visible && current < pages - 1)
                {
                    writer.Write(CommandLinkHtml(HttpUtility.HtmlEncode(settingsPager.LastPageButton.Text), "PAGE|" + (pages - 1).ToString(CultureInfo.InvariantCulture), null, true));
                }
            }
            if (sizes)
            {
                writer.Write("<span class=\"dxgvPageSize\"> " + HttpUtility.HtmlEncode(settingsPager.PageSizeItemSettings.Caption) + " ");
                foreach (string size in settingsPager.PageSizeItemSettings.Items)
                {
                    int value;
                    if (!int.TryParse(size, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                    {
                        continue;
                    }
                    if (paging && value == settingsPager.PageSize)
                    {
                        writer.Write("<b>" + HttpUtility.HtmlEncode(size) + "</b> ");
                    }
                    else
                    {
                        writer.Write(CommandLinkHtml(HttpUtility.HtmlEncode(size), "PAGESIZE|" + value.ToString(CultureInfo.InvariantCulture), null, true));
                    }
                }
                writer.Write("</span>");
            }
            writer.Write("</div>");
        }

        /// <summary>Hidden fields written with the grid (the keys of the shown rows, for the selection).</summary>
        protected virtual void RenderHiddenFields(HtmlTextWriter writer)
        {
            List<string> keys = new List<string>();
            foreach (RowInfo info in rowInfos)
            {
                if (info.Type == GridViewRowType.Data)
                {
                    keys.Add(KeyToString(info.Key));
                }
            }
            writer.Write("<input type=\"hidden\" name=\"" + HttpUtility.HtmlAttributeEncode(PageKeysName) + "\" value=\""
                + HttpUtility.HtmlAttributeEncode(new JavaScriptSerializer().Serialize(keys)) + "\" />");
        }

        protected override void Render(HtmlTextWriter writer)
        {
            EnsureChildControls();
            if (rowInfos.Count == 0 && table.Rows.Count == 0)
            {
                BuildAndPrepare();
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxgvControl");
            if (!Width.IsEmpty)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            if (!editing && !string.IsNullOrEmpty(errorText))
            {
                writer.Write("<div class=\"dxgvEditingErrorRow\" style=\"color:#c00;padding:4px\">" + errorText + "</div>");
            }
            if (settingsPager.Position == PagerPosition.Top || settingsPager.Position == PagerPosition.TopAndBottom)
            {
                RenderPager(writer);
            }
            table.RenderControl(writer);
            if (settingsPager.Position == PagerPosition.Bottom || settingsPager.Position == PagerPosition.TopAndBottom)
            {
                RenderPager(writer);
            }
            if (popupForm != null)
            {
                writer.Write("<div class=\"dxgvPopupEditForm\" style=\"position:fixed;z-index:10000;left:50%;top:30%;transform:translate(-50%,-30%);background:#fff;border:1px solid #8a8a8a;\">");
                writer.Write("<div style=\"padding:4px 6px;background:#e8ecef;font-weight:bold\">" + HttpUtility.HtmlEncode(settingsText.PopupEditFormCaption) + "</div><div style=\"padding:8px\">");
                writer.Write("<table>");
                popupForm.RenderControl(writer);
                writer.Write("</table></div></div>");
            }
            RenderHiddenFields(writer);
            writer.RenderEndTag();
            ClientScripts.Register(this, writer,
                "dxw.grid(" + ClientScripts.Quote(ClientID) + ", " + ClientScripts.Quote(ClientScripts.InstanceName(ClientInstanceName, this)) + ", " + clientSideEvents.ToScript() + ");");
        }

        #endregion
    }

    /// <summary>The data item of a new row: every named field reads as null.</summary>
    internal sealed class EmptyRow : ICustomTypeDescriptor
    {
        readonly PropertyDescriptorCollection properties;

        internal EmptyRow(IEnumerable<string> names)
        {
            properties = new PropertyDescriptorCollection(names.Select(n => (PropertyDescriptor)new NullProperty(n)).ToArray());
        }

        public PropertyDescriptorCollection GetProperties() { return properties; }
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes) { return properties; }
        public System.ComponentModel.AttributeCollection GetAttributes() { return System.ComponentModel.AttributeCollection.Empty; }
        public string GetClassName() { return null; }
        public string GetComponentName() { return null; }
        public TypeConverter GetConverter() { return null; }
        public EventDescriptor GetDefaultEvent() { return null; }
        public PropertyDescriptor GetDefaultProperty() { return null; }
        public object GetEditor(Type editorBaseType) { return null; }
        public EventDescriptorCollection GetEvents() { return EventDescriptorCollection.Empty; }
        public EventDescriptorCollection GetEvents(Attribute[] attributes) { return EventDescriptorCollection.Empty; }
        public object GetPropertyOwner(PropertyDescriptor pd) { return this; }

        sealed class NullProperty : PropertyDescriptor
        {
            public NullProperty(string name) : base(name, null) { }
            public override Type ComponentType { get { return typeof(EmptyRow); } }
            public override bool IsReadOnly { get { return true; } }
            public override Type PropertyType { get { return typeof(object); } }
            public override bool CanResetValue(object component) { return false; }
            public override object GetValue(object component) { return null; }
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) { }
            public override bool ShouldSerializeValue(object component) { return false; }
        }
    }

    /// <summary>Orders cell values: nulls first, then by IComparable, else by text.</summary>
    internal sealed class ValueComparer : IComparer<object>
    {
        internal static readonly ValueComparer Instance = new ValueComparer();

        public int Compare(object x, object y)
        {
            if (x == null) return y == null ? 0 : -1;
            if (y == null) return 1;
            if (x.GetType() == y.GetType() && x is IComparable)
            {
                return ((IComparable)x).CompareTo(y);
            }
            return string.Compare(Convert.ToString(x, CultureInfo.CurrentCulture), Convert.ToString(y, CultureInfo.CurrentCulture), StringComparison.CurrentCulture);
        }
    }
}
