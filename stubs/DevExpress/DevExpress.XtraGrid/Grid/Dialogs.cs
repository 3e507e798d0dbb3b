// Stand-in for the DevExpress XtraGrid find panel and filter dialogs (not served by any registry here): the find
// panel that filters a view by the text typed in it, the drop-down list of a column's values, the dialog that
// writes a column filter condition, the filter builder over all columns, and the date filter popup.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.FilterEditor;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Controls
{
    /// <summary>The find panel of a view: the rows are filtered by the text typed in its box.</summary>
    [ToolboxItem(false)]
    public class FindControl : XtraUserControl
    {
        protected SimpleButton btFind;
        protected SimpleButton btClear;
        protected SimpleButton btClose;
        protected TextEdit teFind;
        protected PanelControl panel;
        readonly Timer delay = new Timer();

        public FindControl() : this(null, null) { }

        public FindControl(ColumnView view, object properties)
        {
            View = view;
            ColumnViewOptionsFind options = properties as ColumnViewOptionsFind;

            panel = new PanelControl();
            panel.Dock = DockStyle.Fill;
            panel.Padding = new Padding(6, 5, 6, 5);
            btClose = new SimpleButton();
            btClose.Text = "\u00D7";
            btClose.Width = 24;
            btClose.Dock = DockStyle.Left;
            btClose.Visible = options == null || options.ShowCloseButton;
            teFind = new TextEdit();
            teFind.Dock = DockStyle.Fill;
            btFind = new SimpleButton();
            btFind.Text = "Find";
            btFind.Width = 60;
            btFind.Dock = DockStyle.Right;
            btFind.Visible = options == null || options.ShowFindButton;
            btClear = new SimpleButton();
            btClear.Text = "Clear";
            btClear.Width = 60;
            btClear.Dock = DockStyle.Right;
            btClear.Visible = options == null || options.ShowClearButton;
            panel.Controls.Add(teFind);
            panel.Controls.Add(btClose);
            panel.Controls.Add(btFind);
            panel.Controls.Add(btClear);
            Controls.Add(panel);
            Height = 34;

            delay.Interval = options != null && options.FindDelay > 0 ? options.FindDelay : 1000;
            delay.Tick += delegate { delay.Stop(); ApplyFindFilter(); };
            teFind.TextChanged += delegate { delay.Stop(); delay.Start(); };
            teFind.KeyDown += TeFind_KeyDown;
            btFind.Click += delegate { ApplyFindFilter(); };
            btClear.Click += delegate { ClearFindFilter(); };
            btClose.Click += delegate { CloseFindPanel(); };
            if (view != null && !string.IsNullOrEmpty(view.FindFilterText)) teFind.Text = view.FindFilterText;
        }

        public ColumnView View { get; private set; }

        void TeFind_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ApplyFindFilter();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                ClearFindFilter();
                e.Handled = true;
            }
        }

        /// <summary>Filters the view by the typed text.</summary>
        public void ApplyFindFilter()
        {
            delay.Stop();
            if (View != null) View.FindFilterText = teFind.Text;
        }

        public void ClearFindFilter()
        {
            delay.Stop();
            teFind.Text = string.Empty;
            if (View != null) View.FindFilterText = string.Empty;
        }

        void CloseFindPanel()
        {
            ClearFindFilter();
            GridView gridView = View as GridView;
            if (gridView != null) gridView.HideFindPanel();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) delay.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraGrid
{
    /// <summary>The drop-down list of a column's values; choosing one filters the view by it.</summary>
    internal static class FilterPopup
    {
        const string All = "(All)";
        const string Custom = "(Custom)";

        public static void Show(GridView view, GridColumn column, Point screenLocation)
        {
            RepositoryItemComboBox items = new RepositoryItemComboBox();
            items.Items.Add(All);
            items.Items.Add(Custom);
            SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.CurrentCultureIgnoreCase);
            int count = view.DataController.ListSourceRowCount;
            for (int i = 0; i < count; i++)
            {
                object value = view.GetListSourceRowCellValue(i, column);
                if (value == null || value is DBNull) continue;
                string text = ColumnView.FormatValue(column, column.ColumnEdit, value);
                if (!values.ContainsKey(text)) values.Add(text, value);
            }
            foreach (string text in values.Keys) items.Items.Add(text);
            view.RaiseShowFilterPopupListBox(new FilterPopupListBoxEventArgs(column, items));

            ContextMenuStrip menu = new ContextMenuStrip();
            if (items.AppearanceDropDown.Options.UseFont) menu.Font = items.AppearanceDropDown.Font;
            menu.MaximumSize = new Size(400, Math.Max(120, (menu.Font.Height + 8) * Math.Max(items.DropDownRows, 7) * 2));
            foreach (object item in items.Items)
            {
                string text = Convert.ToString(item);
                ToolStripMenuItem menuItem = new ToolStripMenuItem(text.Replace("&", "&&"));
                if (text != All && text != Custom && !column.FilterInfo.IsEmpty && string.Equals(column.FilterInfo.DisplayText, text, StringComparison.CurrentCulture))
                    menuItem.Checked = true;
                menuItem.Click += delegate
                {
                    if (text == All) column.FilterInfo = null;
                    else if (text == Custom) view.ShowCustomFilterDialog(column);
                    else
                    {
                        object value;
                        values.TryGetValue(text, out value);
                        column.FilterInfo = column.FilterMode == ColumnFilterMode.DisplayText
                            ? new ColumnFilterInfo(new BinaryOperator(column.FieldName, text).ToString(), text, text, ColumnFilterType.Value)
                            : new ColumnFilterInfo(new BinaryOperator(column.FieldName, value).ToString(), value, text, ColumnFilterType.Value);
                    }
                };
                menu.Items.Add(menuItem);
            }
            menu.Closed += delegate { menu.BeginInvoke((MethodInvoker)menu.Dispose); };
            menu.Show(screenLocation);
        }
    }

    /// <summary>The filter builder dialog: edits the view's filter as one criteria text.</summary>
    internal class FilterBuilderForm : XtraForm
    {
        readonly GridView view;
        readonly GridFilterControl filterControl;

        public FilterBuilderForm(GridView view, FilterColumnCollection filterColumns, FilterColumn defaultColumn)
        {
            this.view = view;
            Text = "Filter Editor";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(520, 360);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            filterControl = new GridFilterControl();
            filterControl.Dock = DockStyle.Fill;
            filterControl.SetColumns(filterColumns, defaultColumn);
            filterControl.FilterString = view.ActiveFilter.Expression;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            SimpleButton apply = new SimpleButton();
            apply.Text = "Apply";
            SimpleButton cancel = new SimpleButton();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            SimpleButton ok = new SimpleButton();
            ok.Text = "OK";
            buttons.Controls.Add(apply);
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(filterControl);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            ok.Click += delegate { if (Apply()) { DialogResult = DialogResult.OK; Close(); } };
            apply.Click += delegate { Apply(); };
        }

        /// <summary>Parses the criteria text and sets it as the view's filter (one filter per column where possible).</summary>
        bool Apply()
        {
            CriteriaOperator criteria;
            try
            {
                criteria = CriteriaOperator.Parse(filterControl.FilterString);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            view.ActiveFilter.BeginUpdate();
            try
            {
                view.ActiveFilter.Clear();
                if (ReferenceEquals(criteria, null)) return true;
                GroupOperator group = criteria as GroupOperator;
                List<CriteriaOperator> parts = new List<CriteriaOperator>();
                if (group != null && group.OperatorType == GroupOperatorType.And) parts.AddRange(group.Operands);
                else parts.Add(criteria);
                Dictionary<GridColumn, CriteriaOperator> byColumn = new Dictionary<GridColumn, CriteriaOperator>();
                List<GridColumn> order = new List<GridColumn>();
                foreach (CriteriaOperator part in parts)
                {
                    GridColumn column = FindColumn(part) ?? (view.Columns.Count > 0 ? view.Columns[0] : null);
                    if (column == null) continue;
                    CriteriaOperator existing;
                    byColumn[column] = byColumn.TryGetValue(column, out existing) ? CriteriaOperator.And(existing, part) : part;
                    if (!order.Contains(column)) order.Add(column);
                }
                foreach (GridColumn column in order)
                {
                    string text = byColumn[column].ToString();
                    view.ActiveFilter.Add(column, new ColumnFilterInfo(text, null, text, ColumnFilterType.Custom));
                }
            }
            finally
            {
                view.ActiveFilter.EndUpdate();
            }
            return true;
        }

        GridColumn FindColumn(CriteriaOperator criteria)
        {
            OperandProperty property = criteria as OperandProperty;
            if (property != null) return view.Columns.ColumnByFieldName(property.PropertyName);
            BinaryOperator binary = criteria as BinaryOperator;
            if (binary != null) return FindColumn(binary.LeftOperand) ?? FindColumn(binary.RightOperand);
            UnaryOperator unary = criteria as UnaryOperator;
            if (unary != null) return FindColumn(unary.Operand);
            FunctionOperator function = criteria as FunctionOperator;
            if (function != null) foreach (CriteriaOperator operand in function.Operands) { GridColumn c = FindColumn(operand); if (c != null) return c; }
            GroupOperator group = criteria as GroupOperator;
            if (group != null) foreach (CriteriaOperator operand in group.Operands) { GridColumn c = FindColumn(operand); if (c != null) return c; }
            InOperator inOperator = criteria as InOperator;
            if (inOperator != null) return FindColumn(inOperator.LeftOperand);
            BetweenOperator between = criteria as BetweenOperator;
            if (between != null) return FindColumn(between.TestExpression);
            return null;
        }
    }
}

namespace DevExpress.XtraGrid.FilterEditor
{
    /// <summary>The editor of a filter criteria: the criteria text, with the columns to insert into it.</summary>
    [ToolboxItem(false)]
    public class GridFilterControl : Control
    {
        readonly TextBox text;
        readonly ListBox columns;

        /// <summary>
        /// This stub edits the criteria as plain text, with a list of columns to insert into it.
        /// The DevExpress filter control edits it as a tree of conditions.
        /// </summary>
        public GridFilterControl()
        {
            Appearance = new AppearanceObject();
            AppearanceTreeLine = new AppearanceObject();
            Appearance.Changed += delegate { ApplyAppearance(); };
            text = new TextBox();
            text.Multiline = true;
            text.ScrollBars = ScrollBars.Vertical;
            text.Dock = DockStyle.Fill;
            columns = new ListBox();
            columns.Dock = DockStyle.Right;
            columns.Width = 160;
            columns.IntegralHeight = false;
            columns.DoubleClick += delegate
            {
                FilterColumn column = columns.SelectedItem as FilterColumn;
                if (column == null) return;
                text.SelectedText = "[" + column.FieldName + "]";
                text.Focus();
            };
            Controls.Add(text);
            Controls.Add(columns);
            Padding = new Padding(6);
        }

        public AppearanceObject Appearance { get; private set; }

        /// <summary>
        /// This stub keeps this property but never applies it, while DevExpress uses it to paint
        /// the lines of the condition tree.
        /// </summary>
        public AppearanceObject AppearanceTreeLine { get; private set; }

        public string FilterString
        {
            get { return text.Text; }
            set { text.Text = value ?? string.Empty; }
        }

        internal void SetColumns(FilterColumnCollection filterColumns, FilterColumn defaultColumn)
        {
            columns.Items.Clear();
            if (filterColumns == null) return;
            foreach (FilterColumn column in filterColumns) columns.Items.Add(column);
            if (defaultColumn != null) columns.SelectedItem = defaultColumn;
        }

        void ApplyAppearance()
        {
            if (Appearance.Options.UseFont) text.Font = columns.Font = Appearance.Font;
            if (Appearance.Options.UseBackColor) text.BackColor = Appearance.BackColor;
            if (Appearance.Options.UseForeColor) text.ForeColor = Appearance.ForeColor;
        }
    }
}

namespace DevExpress.XtraGrid.Filter
{
    /// <summary>The dialog where the user writes up to two conditions on a column; FilterInfo holds the result.</summary>
    public class FilterCustomDialog : XtraForm
    {
        static readonly string[] operators =
        {
            "equals", "does not equal", "is greater than", "is greater than or equal to", "is less than", "is less than or equal to",
            "is blank", "is not blank", "begins with", "does not begin with", "ends with", "does not end with", "contains", "does not contain", "is like", "is not like"
        };

        readonly GroupControl group;
        readonly ComboBoxEdit operator1, operator2;
        readonly ComboBoxEdit value1, value2;
        readonly RadioButton andButton, orButton;

        public FilterCustomDialog(GridColumn column)
        {
            Column = column;
            Text = "Custom AutoFilter";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(440, 190);

            group = new GroupControl();
            group.Text = "Show rows where: " + (column != null ? column.GetTextCaption() : string.Empty);
            group.Location = new Point(8, 8);
            group.Size = new Size(424, 136);
            operator1 = MakeOperator(new Point(10, 24));
            value1 = MakeValue(new Point(200, 24));
            andButton = new RadioButton { Text = "And", Location = new Point(60, 56), AutoSize = true, Checked = true };
            orButton = new RadioButton { Text = "Or", Location = new Point(140, 56), AutoSize = true };
            operator2 = MakeOperator(new Point(10, 88));
            value2 = MakeValue(new Point(200, 88));
            group.Controls.AddRange(new Control[] { operator1, value1, andButton, orButton, operator2, value2 });
            operator1.SelectedIndex = 0;

            SimpleButton ok = new SimpleButton { Text = "OK", Location = new Point(268, 154), Size = new Size(78, 26) };
            SimpleButton cancel = new SimpleButton { Text = "Cancel", Location = new Point(354, 154), Size = new Size(78, 26), DialogResult = DialogResult.Cancel };
            ok.Click += delegate
            {
                FilterInfo = BuildFilter();
                DialogResult = DialogResult.OK;
                Close();
            };
            Controls.Add(group);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            FillValues();
            FilterInfo = column != null ? column.FilterInfo : ColumnFilterInfo.Empty;
        }

        public GridColumn Column { get; private set; }

        /// <summary>The filter the user wrote (set when the dialog closes with OK).</summary>
        public ColumnFilterInfo FilterInfo { get; private set; }

        static ComboBoxEdit MakeOperator(Point location)
        {
            ComboBoxEdit combo = new ComboBoxEdit();
            combo.Location = location;
            combo.Width = 180;
            combo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            foreach (string op in operators) combo.Properties.Items.Add(op);
            return combo;
        }

        static ComboBoxEdit MakeValue(Point location)
        {
            ComboBoxEdit combo = new ComboBoxEdit();
            combo.Location = location;
            combo.Width = 210;
            return combo;
        }

        void FillValues()
        {
            ColumnView view = Column != null ? Column.View : null;
            if (view == null) return;
            SortedSet<string> texts = new SortedSet<string>(StringComparer.CurrentCultureIgnoreCase);
            int count = view.DataController.ListSourceRowCount;
            for (int i = 0; i < count && texts.Count < 500; i++)
            {
                object value = view.GetListSourceRowCellValue(i, Column);
                if (value != null && !(value is DBNull)) texts.Add(Convert.ToString(value, CultureInfo.CurrentCulture));
            }
            foreach (string text in texts)
            {
                value1.Properties.Items.Add(text);
                value2.Properties.Items.Add(text);
            }
        }

        ColumnFilterInfo BuildFilter()
        {
            CriteriaOperator first = Condition(operator1.SelectedIndex, value1.Text);
            CriteriaOperator second = Condition(operator2.SelectedIndex, value2.Text);
            CriteriaOperator criteria = orButton.Checked ? CriteriaOperator.Or(first, second) : CriteriaOperator.And(first, second);
            if (ReferenceEquals(criteria, null)) return ColumnFilterInfo.Empty;
            string text = criteria.ToString();
            return new ColumnFilterInfo(text, null, text, ColumnFilterType.Custom);
        }

        CriteriaOperator Condition(int op, string text)
        {
            if (op < 0 || Column == null) return null;
            string field = Column.FieldName;
            object value = ColumnView.ConvertValue(text, Column.ColumnType);
            if (value is DBNull) value = text;
            OperandProperty property = new OperandProperty(field);
            OperandValue operand = new OperandValue(value);
            OperandValue textOperand = new OperandValue(text);
            switch (op)
            {
                case 0: return new BinaryOperator(property, operand, BinaryOperatorType.Equal);
                case 1: return new BinaryOperator(property, operand, BinaryOperatorType.NotEqual);
                case 2: return new BinaryOperator(property, operand, BinaryOperatorType.Greater);
                case 3: return new BinaryOperator(property, operand, BinaryOperatorType.GreaterOrEqual);
                case 4: return new BinaryOperator(property, operand, BinaryOperatorType.Less);
                case 5: return new BinaryOperator(property, operand, BinaryOperatorType.LessOrEqual);
                case 6: return new UnaryOperator(UnaryOperatorType.IsNull, property);
                case 7: return new UnaryOperator(UnaryOperatorType.Not, new UnaryOperator(UnaryOperatorType.IsNull, property));
                case 8: return new FunctionOperator(FunctionOperatorType.StartsWith, property, textOperand);
                case 9: return new UnaryOperator(UnaryOperatorType.Not, new FunctionOperator(FunctionOperatorType.StartsWith, property, textOperand));
                case 10: return new FunctionOperator(FunctionOperatorType.EndsWith, property, textOperand);
                case 11: return new UnaryOperator(UnaryOperatorType.Not, new FunctionOperator(FunctionOperatorType.EndsWith, property, textOperand));
                case 12: return new FunctionOperator(FunctionOperatorType.Contains, property, textOperand);
                case 13: return new UnaryOperator(UnaryOperatorType.Not, new FunctionOperator(FunctionOperatorType.Contains, property, textOperand));
                case 14: return new BinaryOperator(property, textOperand, BinaryOperatorType.Like);
                case 15: return new UnaryOperator(UnaryOperatorType.Not, new BinaryOperator(property, textOperand, BinaryOperatorType.Like));
                default: return null;
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>
    /// This stub gives the collection no members beyond CollectionBase, unlike DevExpress, where it
    /// offers methods such as AddBand to create bands.
    /// </summary>
    public class GridBandCollection : System.Collections.CollectionBase
    {
    }

    /// <summary>A grid view whose columns are grouped under bands (shown as a grid view).</summary>
    public class BandedGridView : GridView
    {
        public BandedGridView()
        {
            Bands = new GridBandCollection();
        }

        protected override string ViewName { get { return "BandedGridView"; } }

        public GridBandCollection Bands { get; private set; }
    }
}
