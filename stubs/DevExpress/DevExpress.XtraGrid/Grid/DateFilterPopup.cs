// Stand-in for the DevExpress XtraGrid date filter popup (not served by any registry here): the drop-down of a
// date column header with check boxes for common periods (today, yesterday, this week …) and a calendar; the
// checked periods (or the picked day) become the column's filter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>The filter popup of a date column.</summary>
    public class DateFilterPopup
    {
        static readonly string[] periods =
        {
            "Beyond this year", "Later this year", "Later this month", "Next week", "Later this week", "Tomorrow", "Today",
            "Yesterday", "Earlier this week", "Last week", "Earlier this month", "Earlier this year", "Prior to this year"
        };

        readonly List<CheckEdit> checks = new List<CheckEdit>();
        DateControlEx calendar;
        bool dayPicked;

        public DateFilterPopup(ColumnView view, GridColumn column, Control ownerControl, object creator)
        {
            // The view, owner control and creator are ignored in this stub, unlike the DevExpress
            // popup, which works on the given view.
            Column = column;
        }

        public GridColumn Column { get; private set; }

        /// <summary>Builds the popup editor: a container whose first panel holds the period checks and the calendar.</summary>
        protected virtual RepositoryItemPopupBase CreateRepositoryItem()
        {
            RepositoryItemPopupContainerEdit item = new RepositoryItemPopupContainerEdit();
            PopupContainerControl container = new PopupContainerControl();
            Panel content = new Panel();
            content.Dock = DockStyle.Fill;
            int top = 4;
            checks.Clear();
            foreach (string period in periods)
            {
                CheckEdit check = new CheckEdit();
                check.Text = period;
                check.Location = new Point(6, top);
                check.Width = 200;
                content.Controls.Add(check);
                checks.Add(check);
                top += check.Height + 1;
            }
            calendar = new DateControlEx();
            calendar.Location = new Point(6, top + 4);
            content.Controls.Add(calendar);
            calendar.DateSelected += delegate { dayPicked = true; };
            container.Controls.Add(content);
            container.Size = new Size(Math.Max(214, calendar.Right + 8), calendar.Bottom + 8);
            item.PopupControl = container;
            return item;
        }

        /// <summary>Shows the popup below a screen point; closing it sets the column filter.</summary>
        public void Show(Point screenLocation)
        {
            RepositoryItemPopupContainerEdit item = CreateRepositoryItem() as RepositoryItemPopupContainerEdit;
            if (item == null || item.PopupControl == null) return;
            PopupContainerControl container = item.PopupControl;
            ToolStripDropDown dropDown = new ToolStripDropDown();
            ToolStripControlHost host = new ToolStripControlHost(container);
            host.AutoSize = false;
            host.Size = container.Size;
            dropDown.Items.Add(host);
            dropDown.AutoClose = true;
            dropDown.Closed += delegate
            {
                ApplyFilter();
                dropDown.BeginInvoke((MethodInvoker)dropDown.Dispose);
            };
            dropDown.Show(screenLocation);
        }

        void ApplyFilter()
        {
            if (Column == null) return;
            List<CriteriaOperator> parts = new List<CriteriaOperator>();
            List<string> names = new List<string>();
            for (int i = 0; i < checks.Count; i++)
            {
                if (!checks[i].Checked) continue;
                DateTime from, to;
                GetRange(i, out from, out to);
                parts.Add(Range(from, to));
                names.Add(periods[i]);
            }
            if (parts.Count == 0 && dayPicked && calendar != null)
            {
                DateTime day = calendar.DateTime.Date;
                parts.Add(Range(day, day.AddDays(1)));
                names.Add(day.ToShortDateString());
            }
            if (parts.Count == 0) return;
            CriteriaOperator criteria = CriteriaOperator.Or(parts);
            string text = criteria.ToString();
            Column.FilterInfo = new ColumnFilterInfo(text, null, string.Join(", ", names.ToArray()), ColumnFilterType.Custom);
        }

        CriteriaOperator Range(DateTime from, DateTime to)
        {
            OperandProperty property = new OperandProperty(Column.FieldName);
            if (from == DateTime.MinValue) return new BinaryOperator(property, new OperandValue(to), BinaryOperatorType.Less);
            if (to == DateTime.MaxValue) return new BinaryOperator(property, new OperandValue(from), BinaryOperatorType.GreaterOrEqual);
            return CriteriaOperator.And(new BinaryOperator(property, new OperandValue(from), BinaryOperatorType.GreaterOrEqual),
                new BinaryOperator(property, new OperandValue(to), BinaryOperatorType.Less));
        }

        static void GetRange(int period, out DateTime from, out DateTime to)
        {
            DateTime today = DateTime.Today;
            DateTime weekStart = today.AddDays(-(((int)today.DayOfWeek - (int)System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek) + 7) % 7);
            DateTime monthStart = new DateTime(today.Year, today.Month, 1);
            DateTime yearStart = new DateTime(today.Year, 1, 1);
            switch (period)
            {
                case 0: from = yearStart.AddYears(1); to = DateTime.MaxValue; break;
                case 1: from = monthStart.AddMonths(1); to = yearStart.AddYears(1); break;
                case 2: from = weekStart.AddDays(14) > monthStart.AddMonths(1) ? monthStart.AddMonths(1) : weekStart.AddDays(14); to = monthStart.AddMonths(1); break;
                case 3: from = weekStart.AddDays(7); to = weekStart.AddDays(14); break;
                case 4: from = today.AddDays(2); to = weekStart.AddDays(7); break;
                case 5: from = today.AddDays(1); to = today.AddDays(2); break;
                case 6: from = today; to = today.AddDays(1); break;
                case 7: from = today.AddDays(-1); to = today; break;
                case 8: from = weekStart; to = today.AddDays(-1); break;
                case 9: from = weekStart.AddDays(-7); to = weekStart; break;
                case 10: from = monthStart; to = weekStart.AddDays(-7) < monthStart ? monthStart : weekStart.AddDays(-7); break;
                case 11: from = yearStart; to = monthStart; break;
                default: from = DateTime.MinValue; to = yearStart; break;
            }
            if (to < from) to = from;
        }
    }
}
