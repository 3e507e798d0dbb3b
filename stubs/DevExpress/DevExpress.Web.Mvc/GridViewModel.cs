// Stand-in for the DevExpress MVC grid's state model (not served here): GridViewModel (key field, columns with
// their sort/group/filter state, filter expression, pager, total summary), the custom-binding handlers and their
// arguments. The state travels with the rendered grid (a hidden field and its links), and GetViewModel reads it
// back from the request.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Web.Script.Serialization;
using DevExpress.Data;

namespace DevExpress.Web.Mvc
{
    public enum GridViewOperationType { Paging, Sorting, Filtering, Grouping }

    public class GridViewPagerState
    {
        public int PageIndex { get; set; }

        public int PageSize { get; set; } = 10;

        /// <summary>A page size was chosen (a pager operation assigned this state): the grid then pages even where
        /// its settings show all records.</summary>
        internal bool Paging { get; set; }

        public void Assign(GridViewPagerState source)
        {
            PageIndex = source.PageIndex;
            PageSize = source.PageSize;
            Paging = true;
        }
    }

    public class GridViewColumnState
    {
        public GridViewColumnState()
        {
        }

        public GridViewColumnState(string fieldName)
        {
            FieldName = fieldName;
        }

        public string FieldName { get; set; } = string.Empty;

        public ColumnSortOrder SortOrder { get; set; } = ColumnSortOrder.None;

        public int SortIndex { get; set; } = -1;

        public int GroupIndex { get; set; } = -1;

        /// <summary>The column's own filter (criteria language).</summary>
        public string FilterExpression { get; set; } = string.Empty;

        /// <summary>Copies the sort, group and filter state of <paramref name="source"/>.</summary>
        public void Assign(GridViewColumnState source)
        {
            SortOrder = source.SortOrder;
            SortIndex = source.SortIndex;
            GroupIndex = source.GroupIndex;
            FilterExpression = source.FilterExpression ?? string.Empty;
        }
    }

    public class GridViewColumnStateCollection : Collection<GridViewColumnState>
    {
        public GridViewColumnState Add(string fieldName)
        {
            GridViewColumnState column = new GridViewColumnState(fieldName);
            Add(column);
            return column;
        }

        /// <summary>The column of that field; one is added when the model has none yet.</summary>
        public GridViewColumnState this[string fieldName]
        {
            get
            {
                foreach (GridViewColumnState column in this)
                {
                    if (column.FieldName == fieldName)
                    {
                        return column;
                    }
                }
                return Add(fieldName);
            }
        }
    }

    public class GridViewSummaryItemState
    {
        public string FieldName { get; set; } = string.Empty;

        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
    }

    public class GridViewSummaryItemStateCollection : Collection<GridViewSummaryItemState>
    {
    }

    public class GridViewGroupInfo
    {
        public string FieldName { get; set; } = string.Empty;

        public object KeyValue { get; set; }

        public int DataRowCount { get; set; }
    }

    public class GridViewCustomBindingGetDataRowCountArgs : EventArgs
    {
        internal GridViewCustomBindingGetDataRowCountArgs(GridViewModel state)
        {
            State = state;
        }

        public GridViewModel State { get; private set; }

        public int DataRowCount { get; set; }
    }

    public class GridViewCustomBindingGetDataArgs : EventArgs
    {
        internal GridViewCustomBindingGetDataArgs(GridViewModel state, IList<GridViewGroupInfo> groupInfoList, int startDataRowIndex, int dataRowCount)
        {
            State = state;
            GroupInfoList = groupInfoList;
            StartDataRowIndex = startDataRowIndex;
            DataRowCount = dataRowCount;
        }

        public GridViewModel State { get; private set; }
        public IList<GridViewGroupInfo> GroupInfoList { get; private set; }
        public int StartDataRowIndex { get; private set; }
        public int DataRowCount { get; private set; }

        /// <summary>The rows to show, set by the handler.</summary>
        public IEnumerable Data { get; set; }
    }

    public class GridViewCustomBindingGetGroupingInfoArgs : EventArgs
    {
        public GridViewModel State { get; private set; }
        public IList<GridViewGroupInfo> GroupInfoList { get; private set; }
        public string FieldName { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }

        /// <summary>The groups of the field (key and row count), set by the handler.</summary>
        public IEnumerable<GridViewGroupInfo> Data { get; set; }
    }

    public class GridViewCustomBindingGetSummaryValuesArgs : EventArgs
    {
        internal GridViewCustomBindingGetSummaryValuesArgs(GridViewModel state, IList<GridViewGroupInfo> groupInfoList, IList<GridViewSummaryItemState> summaryItems)
        {
            State = state;
            GroupInfoList = groupInfoList;
            SummaryItems = summaryItems;
        }

        public GridViewModel State { get; private set; }
        public IList<GridViewGroupInfo> GroupInfoList { get; private set; }
        public IList<GridViewSummaryItemState> SummaryItems { get; private set; }

        /// <summary>The summary values, set by the handler.</summary>
        public ArrayList Data { get; set; }
    }

    public delegate void GridViewCustomBindingGetDataRowCountHandler(GridViewCustomBindingGetDataRowCountArgs e);

    public delegate void GridViewCustomBindingGetDataHandler(GridViewCustomBindingGetDataArgs e);

    public delegate void GridViewCustomBindingGetGroupingInfoHandler(GridViewCustomBindingGetGroupingInfoArgs e);

    public delegate void GridViewCustomBindingGetSummaryValuesHandler(GridViewCustomBindingGetSummaryValuesArgs e);

    /// <summary>The state of an MVC grid: what it shows (columns, sorting, filter, page) and, once
    /// ProcessCustomBinding has been called, the handlers that read its data when it is rendered.</summary>
    public class GridViewModel
    {
        readonly GridViewColumnStateCollection columns = new GridViewColumnStateCollection();
        readonly GridViewPagerState pager = new GridViewPagerState();
        readonly GridViewSummaryItemStateCollection totalSummary = new GridViewSummaryItemStateCollection();

        public string KeyFieldName { get; set; } = string.Empty;

        string filterExpression = string.Empty;

        /// <summary>The grid's filter: the expression set here, and the filters of its columns.</summary>
        public string FilterExpression
        {
            get
            {
                List<string> parts = new List<string>();
                if (!string.IsNullOrEmpty(filterExpression))
                {
                    parts.Add(filterExpression);
                }
                foreach (GridViewColumnState column in columns)
                {
                    if (!string.IsNullOrEmpty(column.FilterExpression))
                    {
                        parts.Add(column.FilterExpression);
                    }
                }
                return parts.Count == 1 ? parts[0] : string.Join(" And ", parts.Select(p => "(" + p + ")").ToArray());
            }
            set { filterExpression = value ?? string.Empty; }
        }

        public GridViewColumnStateCollection Columns
        {
            get { return columns; }
        }

        public GridViewPagerState Pager
        {
            get { return pager; }
        }

        public GridViewSummaryItemStateCollection TotalSummary
        {
            get { return totalSummary; }
        }

        /// <summary>The sorted columns, in sort order.</summary>
        public IEnumerable<GridViewColumnState> SortedColumns
        {
            get { return columns.Where(c => c.SortOrder != ColumnSortOrder.None).OrderBy(c => c.SortIndex).ToList(); }
        }

        /// <summary>Sorts by <paramref name="column"/> (its SortOrder, or the next order when it has none);
        /// with <paramref name="reset"/> the other columns lose their sorting.</summary>
        public void SortBy(GridViewColumnState column, bool reset)
        {
            GridViewColumnState target = columns[column.FieldName];
            ColumnSortOrder order = column.SortOrder;
            if (order == ColumnSortOrder.None)
            {
                order = target.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            }
            if (reset)
            {
                foreach (GridViewColumnState other in columns)
                {
                    if (other != target && other.GroupIndex < 0)
                    {
                        other.SortOrder = ColumnSortOrder.None;
                        other.SortIndex = -1;
                    }
                }
            }
            if (target.SortIndex < 0)
            {
                target.SortIndex = columns.Count(c => c.SortOrder != ColumnSortOrder.None && c != target);
            }
            target.SortOrder = order;
        }

        internal GridViewCustomBindingGetDataRowCountHandler GetDataRowCount { get; private set; }
        internal GridViewCustomBindingGetDataHandler GetData { get; private set; }
        internal GridViewCustomBindingGetSummaryValuesHandler GetSummaryValues { get; private set; }

        internal bool IsCustomBinding
        {
            get { return GetDataRowCount != null && GetData != null; }
        }

        /// <summary>Gives the handlers that read the grid's rows, summaries and groups; they run when the grid
        /// is bound to this model (BindToCustomData) for rendering.</summary>
        public void ProcessCustomBinding(GridViewCustomBindingGetDataRowCountHandler getDataRowCountMethod, GridViewCustomBindingGetDataHandler getDataMethod,
            GridViewCustomBindingGetSummaryValuesHandler getSummaryValuesMethod, GridViewCustomBindingGetGroupingInfoHandler getGroupingInfoMethod)
        {
            // This stub ignores the grouping handler (getGroupingInfoMethod) and keeps only the
            // row-count, data and summary handlers. DevExpress keeps all four and, when the grid
            // is grouped, calls the grouping handler to get each group's key and row count.
            GetDataRowCount = getDataRowCountMethod;
            GetData = getDataMethod;
            GetSummaryValues = getSummaryValuesMethod;
        }

        #region State text

        sealed class ColumnText
        {
            public string n { get; set; }
            public int s { get; set; }
            public int i { get; set; }
            public int g { get; set; }
            public string x { get; set; }
        }

        sealed class SummaryText
        {
            public string n { get; set; }
            public int t { get; set; }
        }

        sealed class StateText
        {
            public string k { get; set; }
            public string f { get; set; }
            public int pi { get; set; }
            public int ps { get; set; }
            public bool pp { get; set; }
            public List<ColumnText> c { get; set; }
            public List<SummaryText> t { get; set; }
        }

        /// <summary>The state as text, as the rendered grid sends it back.</summary>
        internal string SaveState()
        {
            StateText state = new StateText
            {
                k = KeyFieldName,
                f = filterExpression,
                pi = pager.PageIndex,
                ps = pager.PageSize,
                pp = pager.Paging,
                c = columns.Select(c => new ColumnText { n = c.FieldName, s = (int)c.SortOrder, i = c.SortIndex, g = c.GroupIndex, x = c.FilterExpression }).ToList(),
                t = totalSummary.Select(t => new SummaryText { n = t.FieldName, t = (int)t.SummaryType }).ToList()
            };
            return new JavaScriptSerializer().Serialize(state);
        }

        internal static GridViewModel LoadState(string text)
        {
            StateText state = new JavaScriptSerializer().Deserialize<StateText>(text);
            if (state == null)
            {
                return null;
            }
            GridViewModel model = new GridViewModel();
            model.KeyFieldName = state.k ?? string.Empty;
            model.FilterExpression = state.f ?? string.Empty;
            model.pager.PageIndex = state.pi;
            model.pager.PageSize = state.ps;
            model.pager.Paging = state.pp;
            foreach (ColumnText column in state.c ?? new List<ColumnText>())
            {
                model.columns.Add(new GridViewColumnState(column.n)
                {
                    SortOrder = (ColumnSortOrder)column.s,
                    SortIndex = column.i,
                    GroupIndex = column.g,
                    FilterExpression = column.x ?? string.Empty
                });
            }
            foreach (SummaryText summary in state.t ?? new List<SummaryText>())
            {
                model.totalSummary.Add(new GridViewSummaryItemState { FieldName = summary.n, SummaryType = (SummaryItemType)summary.t });
            }
            return model;
        }

        #endregion
    }
}
