// Stand-in for DevExpress.Web.ASPxTreeList (not served here): a tree of keyed nodes with one value per column
// (AppendNode, FindNodeByKeyValue, node["Field"]) on the WebForms tree's base (HierarchicalDataBoundControl),
// rendered as an indented table whose cells instantiate their column's DataCellTemplate and raise
// HtmlDataCellPrepared; a click on a row runs the client NodeClick handler, and ± toggles a node's children.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Web.ASPxTreeList
{
    /// <summary>A node: its key, parent, children and one value per field. Its values appear as properties
    /// (ICustomTypeDescriptor), so Eval("Field") in a cell template reads them.</summary>
    public class TreeListNode : ICustomTypeDescriptor
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        readonly TreeListNodeCollection childNodes;

        internal TreeListNode(ASPxTreeList treeList, string key, TreeListNode parent)
        {
            Key = key;
            ParentNode = parent;
            childNodes = new TreeListNodeCollection();
        }

        public string Key { get; private set; }

        /// <summary>The node above this one; null for a root node.</summary>
        public TreeListNode ParentNode { get; private set; }

        public TreeListNodeCollection ChildNodes
        {
            get { return childNodes; }
        }

        public bool HasChildren
        {
            get { return childNodes.Count > 0; }
        }

        /// <summary>The depth of the node: 1 for a root node.</summary>
        public int Level
        {
            get { return ParentNode == null ? 1 : ParentNode.Level + 1; }
        }

        public bool Expanded { get; set; } = true;

        public bool Selected { get; set; }

        /// <summary>The node's value for a field (column).</summary>
        public object this[string fieldName]
        {
            get { return GetValue(fieldName); }
            set { SetValue(fieldName, value); }
        }

        public object GetValue(string fieldName)
        {
            object value;
            return fieldName != null && values.TryGetValue(fieldName, out value) ? value : null;
        }

        public void SetValue(string fieldName, object value)
        {
            values[fieldName] = value;
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            List<PropertyDescriptor> properties = new List<PropertyDescriptor>();
            foreach (string name in values.Keys)
            {
                properties.Add(new ValueDescriptor(name));
            }
            foreach (PropertyDescriptor own in TypeDescriptor.GetProperties(this, true))
            {
                if (!values.ContainsKey(own.Name))
                {
                    properties.Add(own);
                }
            }
            return new PropertyDescriptorCollection(properties.ToArray());
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            return ((ICustomTypeDescriptor)this).GetProperties();
        }

        System.ComponentModel.AttributeCollection ICustomTypeDescriptor.GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
        string ICustomTypeDescriptor.GetClassName() { return TypeDescriptor.GetClassName(this, true); }
        string ICustomTypeDescriptor.GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
        TypeConverter ICustomTypeDescriptor.GetConverter() { return TypeDescriptor.GetConverter(this, true); }
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(this, true); }
        object ICustomTypeDescriptor.GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents() { return TypeDescriptor.GetEvents(this, true); }
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) { return this; }

        sealed class ValueDescriptor : PropertyDescriptor
        {
            public ValueDescriptor(string name)
                : base(name, null)
            {
            }

            public override Type ComponentType { get { return typeof(TreeListNode); } }
            public override bool IsReadOnly { get { return false; } }
            public override Type PropertyType { get { return typeof(object); } }
            public override bool CanResetValue(object component) { return false; }
            public override object GetValue(object component) { return ((TreeListNode)component).GetValue(Name); }
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) { ((TreeListNode)component).SetValue(Name, value); }
            public override bool ShouldSerializeValue(object component) { return false; }
        }
    }

    public class TreeListNodeCollection : System.Collections.ObjectModel.ReadOnlyCollection<TreeListNode>
    {
        internal TreeListNodeCollection()
            : base(new List<TreeListNode>())
        {
        }

        internal void Add(TreeListNode node)
        {
            Items.Add(node);
        }
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public abstract class TreeListColumn
    {
        public string Name { get; set; } = string.Empty;
        public string Caption { get; set; } = string.Empty;
        public bool Visible { get; set; } = true;
        public int VisibleIndex { get; set; } = -1;
        public Unit Width { get; set; } = Unit.Empty;

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AppearanceStyle CellStyle { get; } = new AppearanceStyle();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AppearanceStyle HeaderStyle { get; } = new AppearanceStyle();

        internal TreeListColumnCollection Collection { get; set; }

        public int Index
        {
            get { return Collection == null ? -1 : Collection.IndexOf(this); }
        }
    }

    public class TreeListDataColumn : TreeListColumn
    {
        public TreeListDataColumn()
        {
        }

        public string FieldName { get; set; } = string.Empty;

        /// <summary>The composite format ({0:...}) of the cell value.</summary>
        public string DisplayFormat { get; set; } = string.Empty;

        /// <summary>Instantiated in each cell of the column; found again with FindDataCellTemplateControl.</summary>
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Browsable(false)]
        [TemplateContainer(typeof(TreeListDataCellTemplateContainer))]
        public ITemplate DataCellTemplate { get; set; }
    }

    public class TreeListColumnCollection : System.Collections.ObjectModel.Collection<TreeListColumn>
    {
        protected override void InsertItem(int index, TreeListColumn item)
        {
            item.Collection = this;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, TreeListColumn item)
        {
            item.Collection = this;
            base.SetItem(index, item);
        }

        internal List<TreeListColumn> VisibleColumns
        {
            get
            {
                List<TreeListColumn> visible = new List<TreeListColumn>();
                foreach (TreeListColumn column in this)
                {
                    if (column.Visible)
                    {
                        visible.Add(column);
                    }
                }
                visible.Sort((a, b) =>
                {
                    int x = a.VisibleIndex >= 0 ? a.VisibleIndex : a.Index;
                    int y = b.VisibleIndex >= 0 ? b.VisibleIndex : b.Index;
                    return x != y ? x.CompareTo(y) : a.Index.CompareTo(b.Index);
                });
                return visible;
            }
        }
    }

    /// <summary>The naming container of a data cell template; its DataItem is the node.</summary>
    [ToolboxItem(false)]
    public class TreeListDataCellTemplateContainer : Control, IDataItemContainer, INamingContainer
    {
        internal TreeListDataCellTemplateContainer(TreeListNode node, TreeListDataColumn column, int index)
        {
            Node = node;
            Column = column;
            ItemIndex = index;
        }

        public TreeListNode Node { get; private set; }
        public TreeListDataColumn Column { get; private set; }
        internal int ItemIndex { get; private set; }

        public object DataItem
        {
            get { return Node; }
        }

        public object Value
        {
            get { return Node.GetValue(Column.FieldName); }
        }

        public string Text
        {
            get
            {
                object value = Value;
                return value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
            }
        }

        int IDataItemContainer.DataItemIndex
        {
            get { return ItemIndex; }
        }

        int IDataItemContainer.DisplayIndex
        {
            get { return ItemIndex; }
        }
    }

    public class TreeListHtmlDataCellEventArgs : EventArgs
    {
        /// <summary>
        /// The cell argument is dropped and the args have no Cell property, so handlers can only
        /// read the node key, level, column and value. DevExpress's args expose the TableCell, so a
        /// handler can restyle it.
        /// </summary>
        internal TreeListHtmlDataCellEventArgs(TableCell cell, TreeListNode node, TreeListDataColumn column)
        {
            Node = node;
            Column = column;
        }

        internal TreeListNode Node { get; private set; }
        public TreeListDataColumn Column { get; private set; }

        public string NodeKey
        {
            get { return Node.Key; }
        }

        public int Level
        {
            get { return Node.Level; }
        }

        public object CellValue
        {
            get { return Node.GetValue(Column.FieldName); }
        }
    }

    public delegate void TreeListHtmlDataCellEventHandler(object sender, TreeListHtmlDataCellEventArgs e);

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TreeListStyles
    {
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AppearanceStyle Node { get; } = new AppearanceStyle();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AppearanceStyle SelectedNode { get; } = new AppearanceStyle();

        /// <summary>
        /// Never applied when rows are built in this stub. DevExpress uses it to style the focused
        /// node when node focusing is enabled.
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AppearanceStyle FocusedNode { get; } = new AppearanceStyle();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AppearanceStyle Header { get; } = new AppearanceStyle();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AppearanceStyle Cell { get; } = new AppearanceStyle();
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TreeListSettings
    {
        public bool ShowColumnHeaders { get; set; } = true;
    }

    public class TreeListClientSideEvents : ClientSideEvents
    {
        public string NodeClick
        {
            get { return GetEventHandler("NodeClick"); }
            set { SetEventHandler("NodeClick", value); }
        }
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class ASPxTreeList : HierarchicalDataBoundControl
    {
        readonly TreeListColumnCollection columns = new TreeListColumnCollection();
        readonly TreeListNodeCollection nodes = new TreeListNodeCollection();
        readonly Dictionary<string, TreeListNode> nodesByKey = new Dictionary<string, TreeListNode>();
        readonly Dictionary<string, TreeListDataCellTemplateContainer> templates = new Dictionary<string, TreeListDataCellTemplateContainer>();
        readonly TreeListStyles styles = new TreeListStyles();
        readonly TreeListSettings settings = new TreeListSettings();
        TreeListClientSideEvents clientSideEvents;
        Table table;
        bool built;

        public string ClientInstanceName { get; set; } = string.Empty;

        /// <summary>
        /// Never read in this stub, which also never binds to a DataSource; nodes exist only
        /// through AppendNode. DevExpress builds nodes from a bound data source keyed by this
        /// field.
        /// </summary>
        public string KeyFieldName { get; set; } = string.Empty;

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TreeListColumnCollection Columns
        {
            get { return columns; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TreeListStyles Styles
        {
            get { return styles; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TreeListSettings Settings
        {
            get { return settings; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TreeListClientSideEvents ClientSideEvents
        {
            get { return clientSideEvents ?? (clientSideEvents = new TreeListClientSideEvents()); }
        }

        public event TreeListHtmlDataCellEventHandler HtmlDataCellPrepared;

        protected virtual void OnHtmlDataCellPrepared(TreeListHtmlDataCellEventArgs e)
        {
            if (HtmlDataCellPrepared != null)
            {
                HtmlDataCellPrepared(this, e);
            }
        }

        public TreeListNode AppendNode(object keyObject)
        {
            return AppendNode(keyObject, null);
        }

        /// <summary>Adds a node with that key under parentNode (at the root when null).</summary>
        public TreeListNode AppendNode(object keyObject, TreeListNode parentNode)
        {
            string key = Convert.ToString(keyObject, CultureInfo.InvariantCulture) ?? string.Empty;
            TreeListNode node = new TreeListNode(this, key, parentNode);
            if (parentNode == null)
            {
                nodes.Add(node);
            }
            else
            {
                parentNode.ChildNodes.Add(node);
            }
            nodesByKey[key] = node;
            built = false;
            return node;
        }

        public TreeListNode FindNodeByKeyValue(string keyValue)
        {
            TreeListNode node;
            return keyValue != null && nodesByKey.TryGetValue(keyValue, out node) ? node : null;
        }

        /// <summary>
        /// The node argument is ignored and no children are requested; this only marks the table to
        /// be rebuilt at the next Build. In DevExpress it recreates the node's children in virtual
        /// mode by raising the virtual-mode events.
        /// </summary>
        public void RefreshVirtualTree(TreeListNode node)
        {
            built = false;
        }

        /// <summary>The control with that ID in the template of a node's cell, or null.</summary>
        public Control FindDataCellTemplateControl(string nodeKey, TreeListDataColumn column, string id)
        {
            TreeListDataCellTemplateContainer container;
            if (column == null || !templates.TryGetValue(TemplateKey(nodeKey, column), out container))
            {
                return null;
            }
            return container.FindControl(id) ?? ContentControlCollectionItem.FindRecursive(container, id);
        }

        static string TemplateKey(string nodeKey, TreeListColumn column)
        {
            return column.Index.ToString(CultureInfo.InvariantCulture) + "\n" + nodeKey;
        }

        protected override void CreateChildControls()
        {
            Controls.Clear();
            table = new Table();
            table.EnableViewState = false;
            Controls.Add(table);
            ChildControlsCreated = true;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Build();
        }

        void Build()
        {
            EnsureChildControls();
            if (built)
            {
                return;
            }
            built = true;
            table.Rows.Clear();
            templates.Clear();
            table.CellSpacing = 0;
            table.CellPadding = 2;
            table.Width = Unit.Percentage(100);
            List<TreeListColumn> shown = columns.VisibleColumns;
            if (settings.ShowColumnHeaders && shown.Count > 0)
            {
                TableRow header = new TableRow();
                header.MergeStyle(styles.Header);
                foreach (TreeListColumn column in shown)
                {
                    TableHeaderCell cell = new TableHeaderCell();
                    cell.ApplyStyle(column.HeaderStyle);
                    TreeListDataColumn data = column as TreeListDataColumn;
                    cell.Text = HttpUtility.HtmlEncode(string.IsNullOrEmpty(column.Caption) ? (data == null ? column.Name : data.FieldName) : column.Caption);
                    header.Cells.Add(cell);
                }
                table.Rows.Add(header);
            }
            int index = 0;
            foreach (TreeListNode node in nodes)
            {
                AddRows(node, shown, ref index, true);
            }
        }

        void AddRows(TreeListNode node, List<TreeListColumn> shown, ref int index, bool visible)
        {
            TableRow row = new TableRow();
            row.MergeStyle(styles.Node);
            if (node.Selected)
            {
                row.ApplyStyle(styles.SelectedNode);
            }
            string rowId = ClientID + "_R" + index.ToString(CultureInfo.InvariantCulture);
            row.Attributes["id"] = rowId;
            row.Attributes["data-key"] = node.Key;
            row.Attributes["data-level"] = node.Level.ToString(CultureInfo.InvariantCulture);
            if (!visible)
            {
                row.Style["display"] = "none";
            }
            if (!string.IsNullOrEmpty(ClientSideEvents.NodeClick))
            {
                row.Attributes["onclick"] = "dxw.raise(window[" + ClientScripts.Quote(ClientScripts.InstanceName(ClientInstanceName, this)) + "] || this, "
                    + ClientScripts.Quote(ClientSideEvents.NodeClick) + ", { nodeKey: this.getAttribute('data-key'), htmlEvent: event });";
                row.Style["cursor"] = "pointer";
            }
            table.Rows.Add(row);
            List<TreeListDataCellTemplateContainer> toBind = new List<TreeListDataCellTemplateContainer>();
            List<KeyValuePair<TableCell, TreeListDataColumn>> cells = new List<KeyValuePair<TableCell, TreeListDataColumn>>();
            bool first = true;
            foreach (TreeListColumn column in shown)
            {
                TableCell cell = new TableCell();
                cell.ApplyStyle(column.CellStyle);
                cell.MergeStyle(styles.Cell);
                if (!column.Width.IsEmpty)
                {
                    cell.Width = column.Width;
                }
                if (first)
                {
                    cell.Style["padding-left"] = ((node.Level - 1) * 16 + 2).ToString(CultureInfo.InvariantCulture) + "px";
                    cell.Controls.Add(new LiteralControl(ToggleHtml(node, rowId)));
                }
                TreeListDataColumn data = column as TreeListDataColumn;
                if (data != null && data.DataCellTemplate != null)
                {
                    TreeListDataCellTemplateContainer container = new TreeListDataCellTemplateContainer(node, data, index);
                    container.ID = "C" + column.Index.ToString(CultureInfo.InvariantCulture) + "_" + index.ToString(CultureInfo.InvariantCulture);
                    data.DataCellTemplate.InstantiateIn(container);
                    cell.Controls.Add(container);
                    templates[TemplateKey(node.Key, data)] = container;
                    toBind.Add(container);
                }
                else if (data != null)
                {
                    object value = node.GetValue(data.FieldName);
                    string text = value == null ? string.Empty
                        : !string.IsNullOrEmpty(data.DisplayFormat) ? string.Format(CultureInfo.CurrentCulture, data.DisplayFormat, value)
                        : Convert.ToString(value, CultureInfo.CurrentCulture);
                    cell.Controls.Add(new LiteralControl(text));
                }
                row.Cells.Add(cell);
                if (data != null)
                {
                    cells.Add(new KeyValuePair<TableCell, TreeListDataColumn>(cell, data));
                }
                first = false;
            }
            foreach (TreeListDataCellTemplateContainer container in toBind)
            {
                container.DataBind();
            }
            foreach (KeyValuePair<TableCell, TreeListDataColumn> pair in cells)
            {
                OnHtmlDataCellPrepared(new TreeListHtmlDataCellEventArgs(pair.Key, node, pair.Value));
            }
            index++;
            foreach (TreeListNode child in node.ChildNodes)
            {
                AddRows(child, shown, ref index, visible && node.Expanded);
            }
        }

        /// <summary>The ± of a node with children (the minus written in ASCII, whatever charset the page is read in): hides or shows the rows below it, down to the next row of the same level.</summary>
        static string ToggleHtml(TreeListNode node, string rowId)
        {
            if (!node.HasChildren)
            {
                return "<span style=\"display:inline-block;width:14px\"></span>";
            }
            // Collapsing and expanding happen only in the browser and never change Expanded on the
            // server. The table is rebuilt without view state, so after a postback the rows again
            // follow the server-side Expanded values. DevExpress keeps a node's expanded state
            // across round trips.
            string script = "var r = document.getElementById('" + rowId + "'); var l = +r.getAttribute('data-level'); var show = this.innerHTML != '\\u2212';"
                + " this.innerHTML = show ? '\\u2212' : '+'; for (var n = r.nextSibling; n; n = n.nextSibling) { if (!n.getAttribute) continue;"
                + " var nl = +n.getAttribute('data-level'); if (nl <= l) break; if (!show || nl == l + 1) n.style.display = show ? '' : 'none'; }"
                + " if (event.stopPropagation) event.stopPropagation(); return false;";
            return "<a href=\"#\" style=\"display:inline-block;width:14px;text-decoration:none\" onclick=\"" + HttpUtility.HtmlAttributeEncode(script) + "\">"
                + (node.Expanded ? "&#8722;" : "+") + "</a>";
        }

        protected override void Render(HtmlTextWriter writer)
        {
            Build();
            EnsureID();
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, string.IsNullOrEmpty(CssClass) ? "dxtlControl" : "dxtlControl " + CssClass);
            if (!Width.IsEmpty)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            table.RenderControl(writer);
            writer.RenderEndTag();
            ClientScripts.Register(this, writer,
                "dxw.reg(" + ClientScripts.Quote(ClientScripts.InstanceName(ClientInstanceName, this)) + ", dxw.base(" + ClientScripts.Quote(ClientID) + "));");
        }
    }
}
