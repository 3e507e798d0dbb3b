// Stand-in for the DevExpress XtraGrid view filter (not served by any registry here): the column filters that
// are active on a view; the view keeps only the rows every filter accepts.
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>The filter of one column inside a view's ActiveFilter.</summary>
    public class ViewColumnFilterInfo
    {
        public ViewColumnFilterInfo(GridColumn column, ColumnFilterInfo filter)
        {
            Column = column;
            Filter = filter ?? ColumnFilterInfo.Empty;
        }

        public GridColumn Column { get; private set; }

        public ColumnFilterInfo Filter { get; internal set; }

        public bool IsEmpty { get { return Filter == null || Filter.IsEmpty; } }

        public override string ToString()
        {
            return Filter != null ? Filter.FilterString : string.Empty;
        }
    }

    /// <summary>The column filters active on a view; Changed is raised whenever one is added or removed.</summary>
    public class ViewFilter : IEnumerable<ViewColumnFilterInfo>, IEnumerable
    {
        readonly List<ViewColumnFilterInfo> list = new List<ViewColumnFilterInfo>();
        int lockCount;
        bool changedWhileLocked;

        public ViewFilter() { }

        public ViewFilter(ColumnView view)
        {
            View = view;
        }

        public ColumnView View { get; private set; }

        public event EventHandler Changed;

        public int Count { get { return list.Count; } }

        public bool IsEmpty
        {
            get
            {
                foreach (ViewColumnFilterInfo info in list)
                    if (!info.IsEmpty) return false;
                return true;
            }
        }

        public ViewColumnFilterInfo this[int index]
        {
            get { return index >= 0 && index < list.Count ? list[index] : null; }
        }

        /// <summary>The filter of <paramref name="column"/>, or null when the column is not filtered.</summary>
        public ViewColumnFilterInfo this[GridColumn column]
        {
            get { return list.Find(info => info.Column == column); }
        }

        /// <summary>Filters the rows by <paramref name="filter"/> on <paramref name="column"/> (replacing its filter).</summary>
        public void Add(GridColumn column, ColumnFilterInfo filter)
        {
            if (column == null) return;
            if (filter == null || filter.IsEmpty)
            {
                Remove(column);
                return;
            }
            ViewColumnFilterInfo existing = this[column];
            if (existing != null) existing.Filter = filter;
            else list.Add(new ViewColumnFilterInfo(column, filter));
            OnChanged();
        }

        public void Remove(GridColumn column)
        {
            int index = list.FindIndex(info => info.Column == column);
            if (index >= 0) RemoveAt(index);
        }

        public void RemoveAt(int index)
        {
            if (index < 0 || index >= list.Count) return;
            list.RemoveAt(index);
            OnChanged();
        }

        public void Clear()
        {
            if (list.Count == 0) return;
            list.Clear();
            OnChanged();
        }

        public void BeginUpdate()
        {
            lockCount++;
        }

        public void EndUpdate()
        {
            if (lockCount > 0) lockCount--;
            if (lockCount == 0 && changedWhileLocked)
            {
                changedWhileLocked = false;
                OnChanged();
            }
        }

        /// <summary>The filters joined with "And" as one criteria string.</summary>
        public string Expression
        {
            get
            {
                List<string> parts = new List<string>();
                foreach (ViewColumnFilterInfo info in list)
                    if (!info.IsEmpty) parts.Add(info.Filter.FilterString);
                return string.Join(" And ", parts.ToArray());
            }
        }

        /// <summary>True when every column filter accepts the row (<paramref name="getValue"/> reads a field).</summary>
        internal bool Fit(Func<string, object> getValue)
        {
            foreach (ViewColumnFilterInfo info in list)
            {
                if (info.IsEmpty) continue;
                CriteriaOperator criteria = info.Filter.FilterCriteria;
                if (ReferenceEquals(criteria, null)) continue;
                if (!CriteriaEvaluator.Fit(criteria, getValue)) return false;
            }
            return true;
        }

        internal void Forget(GridColumn column)
        {
            int index = list.FindIndex(info => info.Column == column);
            if (index >= 0) list.RemoveAt(index);
        }

        protected virtual void OnChanged()
        {
            if (lockCount > 0)
            {
                changedWhileLocked = true;
                return;
            }
            if (View != null) View.OnActiveFilterChanged();
            EventHandler handler = Changed;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        public IEnumerator<ViewColumnFilterInfo> GetEnumerator() { return list.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }

        public override string ToString()
        {
            return Expression;
        }
    }
}
