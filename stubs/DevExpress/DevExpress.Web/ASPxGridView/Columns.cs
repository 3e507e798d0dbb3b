// Stand-in for DevExpress.Web.ASPxGridView columns (not served here): data columns (FieldName, Caption,
// format, sorting, templates) and the command column (select check box, New/Edit/Delete/Clear-filter
// buttons), in a collection addressed by position, name, field name or caption.
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Web.ASPxGridView
{
    [ParseChildren(true)]
    [PersistChildren(false)]
    public abstract class GridViewColumn
    {
        readonly AppearanceStyle headerStyle = new AppearanceStyle();
        readonly AppearanceStyle cellStyle = new AppearanceStyle();
        readonly AppearanceStyle footerCellStyle = new AppearanceStyle();
        bool visible = true;
        int visibleIndexSetting = -1;

        public string Name { get; set; } = string.Empty;

        public virtual string Caption { get; set; } = string.Empty;

        public string ToolTip { get; set; } = string.Empty;

        public Unit Width { get; set; } = Unit.Empty;

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceStyle HeaderStyle
        {
            get { return headerStyle; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceStyle CellStyle
        {
            get { return cellStyle; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceStyle FooterCellStyle
        {
            get { return footerCellStyle; }
        }

        /// <summary>The collection (and grid) that holds the column.</summary>
        internal GridViewColumnCollection Collection { get; set; }

        /// <summary>The position of the column in the grid's Columns.</summary>
        public int Index
        {
            get { return Collection == null ? -1 : Collection.IndexOf(this); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        /// <summary>The column's position among the shown columns, or -1 when it is hidden. Setting a negative
        /// value hides the column; setting another value shows it at that position.</summary>
        public int VisibleIndex
        {
            get { return Collection == null ? (visible ? Math.Max(visibleIndexSetting, 0) : -1) : Collection.GetVisibleIndex(this); }
            set
            {
                if (value < 0)
                {
                    visible = false;
                }
                else
                {
                    visible = true;
                    // In this stub the value only becomes an order key for VisibleColumns, and
                    // ties are broken by collection position. DevExpress instead moves the column
                    // to that place and shifts the indexes of the other shown columns.
                    visibleIndexSetting = value;
                }
            }
        }

        /// <summary>The order key among the shown columns: the set VisibleIndex, else the collection position.</summary>
        internal int OrderKey
        {
            get { return visibleIndexSetting >= 0 ? visibleIndexSetting : Index; }
        }

        internal string HeaderText
        {
            get { return string.IsNullOrEmpty(Caption) ? DefaultCaption : Caption; }
        }

        internal virtual string DefaultCaption
        {
            get { return Name; }
        }

        public override string ToString()
        {
            return HeaderText;
        }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GridViewDataColumnSettings
    {
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowAutoFilter { get; set; } = DefaultBoolean.Default;
        public AutoFilterCondition AutoFilterCondition { get; set; } = AutoFilterCondition.Default;
    }

    public enum AutoFilterCondition { Default, BeginsWith, EndsWith, Contains, DoesNotContain, Equals, NotEqual, Like }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class EditPropertiesBase
    {
        /// <summary>The composite format ({0:...}) applied to the cell value.</summary>
        public string DisplayFormatString { get; set; } = string.Empty;

        /// <summary>Whether the cell text is HTML-encoded.</summary>
        public bool EncodeHtml { get; set; } = true;
    }

    /// <summary>A column that shows the values of a field of the rows.</summary>
    public class GridViewDataColumn : GridViewColumn
    {
        readonly GridViewDataColumnSettings settings = new GridViewDataColumnSettings();
        readonly EditPropertiesBase propertiesEdit = new EditPropertiesBase();
        ColumnSortOrder sortOrder = ColumnSortOrder.None;

        public GridViewDataColumn()
        {
        }

        public GridViewDataColumn(string fieldName)
        {
            FieldName = fieldName;
        }

        public string FieldName { get; set; } = string.Empty;

        public bool ReadOnly { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridViewDataColumnSettings Settings
        {
            get { return settings; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public EditPropertiesBase PropertiesEdit
        {
            get { return propertiesEdit; }
        }

        public ColumnSortOrder SortOrder
        {
            get { return sortOrder; }
            set
            {
                sortOrder = value;
                if (value == ColumnSortOrder.None)
                {
                    SortIndex = -1;
                }
                else if (SortIndex < 0)
                {
                    SortIndex = Collection == null ? 0 : Collection.NextSortIndex();
                }
            }
        }

        public int SortIndex { get; set; } = -1;

        /// <summary>A template instantiated in each data cell of the column, bound to the row.</summary>
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Browsable(false)]
        [TemplateContainer(typeof(GridViewDataItemTemplateContainer))]
        public ITemplate DataItemTemplate { get; set; }

        internal override string DefaultCaption
        {
            get { return string.IsNullOrEmpty(FieldName) ? Name : FieldName; }
        }
    }

    /// <summary>One of the command buttons of a command column.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GridViewCommandColumnButton
    {
        readonly string defaultText;

        internal GridViewCommandColumnButton(string defaultText, bool visible)
        {
            this.defaultText = defaultText;
            Visible = visible;
            Text = string.Empty;
        }

        public string Text { get; set; }

        public bool Visible { get; set; }

        internal string DisplayText
        {
            get { return string.IsNullOrEmpty(Text) ? defaultText : Text; }
        }
    }

    /// <summary>A column of command buttons (select check box, New, Edit, Delete, and the filter row's Clear).</summary>
    public class GridViewCommandColumn : GridViewColumn
    {
        public GridViewCommandColumn()
        {
            NewButton = new GridViewCommandColumnButton("New", false);
            EditButton = new GridViewCommandColumnButton("Edit", false);
            DeleteButton = new GridViewCommandColumnButton("Delete", false);
            SelectButton = new GridViewCommandColumnButton("Select", false);
            ClearFilterButton = new GridViewCommandColumnButton("Clear", false);
            UpdateButton = new GridViewCommandColumnButton("Update", true);
            CancelButton = new GridViewCommandColumnButton("Cancel", true);
        }

        public bool ShowSelectCheckbox { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridViewCommandColumnButton NewButton { get; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridViewCommandColumnButton EditButton { get; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridViewCommandColumnButton DeleteButton { get; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridViewCommandColumnButton SelectButton { get; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridViewCommandColumnButton ClearFilterButton { get; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridViewCommandColumnButton UpdateButton { get; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridViewCommandColumnButton CancelButton { get; }
    }

    public class GridViewColumnCollection : System.Collections.ObjectModel.Collection<GridViewColumn>
    {
        public GridViewColumnCollection()
        {
        }

        /// <summary>
        /// The grid argument is ignored in this stub, while DevExpress's collection keeps the grid
        /// as its owner. Here each column is linked only to the collection, through InsertItem and
        /// SetItem.
        /// </summary>
        public GridViewColumnCollection(ASPxGridView grid)
        {
        }

        /// <summary>The column with that Name, else with that FieldName, else with that Caption; null if none.</summary>
        public GridViewColumn this[string key]
        {
            get
            {
                foreach (GridViewColumn column in this)
                {
                    if (column.Name == key) return column;
                }
                foreach (GridViewColumn column in this)
                {
                    GridViewDataColumn data = column as GridViewDataColumn;
                    if (data != null && data.FieldName == key) return column;
                }
                foreach (GridViewColumn column in this)
                {
                    if (column.Caption == key) return column;
                }
                return null;
            }
        }

        public GridViewDataColumn Add(string fieldName)
        {
            GridViewDataColumn column = new GridViewDataColumn(fieldName);
            Add(column);
            return column;
        }

        protected override void InsertItem(int index, GridViewColumn item)
        {
            item.Collection = this;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, GridViewColumn item)
        {
            item.Collection = this;
            base.SetItem(index, item);
        }

        /// <summary>The shown columns in display order.</summary>
        internal System.Collections.Generic.List<GridViewColumn> VisibleColumns
        {
            get
            {
                System.Collections.Generic.List<GridViewColumn> visible = new System.Collections.Generic.List<GridViewColumn>();
                foreach (GridViewColumn column in this)
                {
                    if (column.Visible)
                    {
                        visible.Add(column);
                    }
                }
                visible.Sort((a, b) =>
                {
                    int order = a.OrderKey.CompareTo(b.OrderKey);
                    return order != 0 ? order : a.Index.CompareTo(b.Index);
                });
                return visible;
            }
        }

        internal int GetVisibleIndex(GridViewColumn column)
        {
            return column.Visible ? VisibleColumns.IndexOf(column) : -1;
        }

        internal int NextSortIndex()
        {
            int next = 0;
            foreach (GridViewColumn column in this)
            {
                GridViewDataColumn data = column as GridViewDataColumn;
                if (data != null && data.SortIndex >= next)
                {
                    next = data.SortIndex + 1;
                }
            }
            return next;
        }
    }
}
