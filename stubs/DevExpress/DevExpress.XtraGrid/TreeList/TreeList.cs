// Stand-in for the DevExpress XtraTreeList TreeList control (not served by any registry here): a tree of
// nodes with one value per column, shown through a WinForms TreeView that draws the visible columns side by
// side across its width under their headers, with the whole text of a cut cell as a hint; it keeps the focused
// node and the selection and raises the tree's events when the user or the code focuses, selects, expands,
// collapses, edits or drags nodes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsBehavior
    {
        public TreeListOptionsBehavior()
        {
            Editable = true;
            KeepSelectedOnClick = true;
        }

        public bool Editable { get; set; }
        public bool DragNodes { get; set; }
        /// <summary>
        /// Only stored in this stub, where nothing reads it; in DevExpress it decides whether a
        /// click on a cell opens its editor at once.
        /// </summary>
        public bool ImmediateEditor { get; set; }
        public bool KeepSelectedOnClick { get; set; }
    }

    public class TreeListOptionsSelection
    {
        public TreeListOptionsSelection()
        {
            EnableAppearanceFocusedCell = true;
            EnableAppearanceFocusedRow = true;
        }

        /// <summary>
        /// This stub never reads EnableAppearanceFocusedCell or Appearance.FocusedCell, so the
        /// focused cell is drawn like the rest of its row; DevExpress paints the focused cell with
        /// its own appearance when this is set.
        /// </summary>
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool EnableAppearanceFocusedRow { get; set; }
        public bool InvertSelection { get; set; }
        public bool MultiSelect { get; set; }
    }

    public class TreeListOptionsView
    {
        readonly TreeList owner;
        bool showRoot = true;
        bool showButtons = true;
        bool showColumns = true;

        internal TreeListOptionsView(TreeList owner)
        {
            this.owner = owner;
            ShowFocusedFrame = true;
            ShowHorzLines = true;
            ShowVertLines = true;
            ShowIndicator = true;
        }

        public bool ShowColumns
        {
            get { return showColumns; }
            set { showColumns = value; owner.ApplyOptions(); }
        }

        public bool ShowFocusedFrame { get; set; }
        /// <summary>
        /// ShowHorzLines, ShowVertLines and ShowIndicator are only stored in this stub and draw
        /// nothing; DevExpress draws the lines between rows and columns and the indicator column at
        /// the left when they are set.
        /// </summary>
        public bool ShowHorzLines { get; set; }
        public bool ShowVertLines { get; set; }
        public bool ShowIndicator { get; set; }
        public bool ShowIndentAsRowStyle { get; set; }

        public bool ShowRoot
        {
            get { return showRoot; }
            set { showRoot = value; owner.ApplyOptions(); }
        }

        public bool ShowButtons
        {
            get { return showButtons; }
            set { showButtons = value; owner.ApplyOptions(); }
        }
    }

    /// <summary>The appearances of the parts of a tree.</summary>
    public class TreeListAppearanceCollection
    {
        public TreeListAppearanceCollection()
        {
            Empty = new AppearanceObject();
            Row = new AppearanceObject();
            FocusedRow = new AppearanceObject();
            FocusedCell = new AppearanceObject();
            SelectedRow = new AppearanceObject();
            HideSelectionRow = new AppearanceObject();
        }

        public AppearanceObject Empty { get; private set; }
        public AppearanceObject Row { get; private set; }
        public AppearanceObject FocusedRow { get; private set; }
        public AppearanceObject FocusedCell { get; private set; }
        public AppearanceObject SelectedRow { get; private set; }
        public AppearanceObject HideSelectionRow { get; private set; }
    }

    /// <summary>A tree of nodes with one value per column.</summary>
    public class TreeList : TreeView, ISupportInitialize
    {
        readonly TreeListNodes nodes;
        readonly Dictionary<int, TreeListNode> nodesById = new Dictionary<int, TreeListNode>();
        int nextId;
        int initCount;
        TreeListNode focusedNode;
        TreeListColumn focusedColumn;
        bool syncing;
        object selectImageList;
        BorderStyles borderStyle = BorderStyles.Default;
        TreeListNode dragNode;
        readonly TreeListHeader header;
        int headerHeight;
        readonly ToolTip hint = new ToolTip();
        string hintText;

        public TreeList()
        {
            nodes = new TreeListNodes(this, null);
            Columns = new TreeListColumnCollection(this);
            Selection = new TreeListMultiSelection(this);
            Appearance = new TreeListAppearanceCollection();
            Appearance.Row.Changed += delegate { ApplyAppearance(); };
            Appearance.Empty.Changed += delegate { ApplyAppearance(); };
            OptionsBehavior = new TreeListOptionsBehavior();
            OptionsSelection = new TreeListOptionsSelection();
            OptionsView = new TreeListOptionsView(this);
            NodesIterator = new TreeListNodesIterator(this);
            ViewInfo = new TreeListViewInfo(this);
            HideSelection = false;
            DrawMode = TreeViewDrawMode.OwnerDrawText;
            header = new TreeListHeader(this);
        }

        internal TreeNodeCollection BaseNodes { get { return base.Nodes; } }

        /// <summary>The root nodes.</summary>
        public new TreeListNodes Nodes { get { return nodes; } }

        public TreeListColumnCollection Columns { get; private set; }

        public TreeListMultiSelection Selection { get; private set; }

        public TreeListAppearanceCollection Appearance { get; private set; }

        public TreeListOptionsBehavior OptionsBehavior { get; private set; }

        public TreeListOptionsSelection OptionsSelection { get; private set; }

        public TreeListOptionsView OptionsView { get; private set; }

        public TreeListNodesIterator NodesIterator { get; private set; }

        public TreeListViewInfo ViewInfo { get; private set; }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                switch (value)
                {
                    case BorderStyles.NoBorder: base.BorderStyle = System.Windows.Forms.BorderStyle.None; break;
                    case BorderStyles.Simple:
                    case BorderStyles.Flat:
                    case BorderStyles.HotFlat: base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; break;
                    default: base.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D; break;
                }
            }
        }

        /// <summary>The node images: an ImageCollection or an ImageList.</summary>
        public object SelectImageList
        {
            get { return selectImageList; }
            set
            {
                selectImageList = value;
                ImageCollection collection = value as ImageCollection;
                base.ImageList = collection != null ? collection.ImageList : value as ImageList;
            }
        }

        #region Events

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        public event BeforeCollapseEventHandler BeforeCollapse;
        public event NodeEventHandler AfterCollapse;
        public event BeforeDragNodeEventHandler BeforeDragNode;
        public event CalcNodeDragImageIndexEventHandler CalcNodeDragImageIndex;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event GetStateImageEventHandler GetStateImage;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event EventHandler SelectionChanged;
        public event CancelEventHandler ShowingEditor;

        #endregion

        #region Nodes

        public TreeListNode AppendNode(object nodeData, int parentNodeId)
        {
            return AppendNode(nodeData, FindNodeByID(parentNodeId), -1, -1, -1, null);
        }

        public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex)
        {
            return AppendNode(nodeData, FindNodeByID(parentNodeId), imageIndex, selectImageIndex, stateImageIndex, null);
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            return AppendNode(nodeData, parentNode, -1, -1, -1, null);
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            return AppendNode(nodeData, parentNode, -1, -1, -1, tag);
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, int imageIndex, int selectImageIndex, int stateImageIndex, object tag)
        {
            TreeListNode node = new TreeListNode(this, nextId++, parentNode);
            nodesById[node.Id] = node;
            node.Tag = tag;
            node.SetData(nodeData);
            node.ImageIndex = imageIndex;
            node.SelectImageIndex = selectImageIndex;
            node.StateImageIndex = stateImageIndex;
            (parentNode != null ? parentNode.Nodes : nodes).Insert(-1, node);
            RefreshNode(node);
            // The first node of an empty tree gets the focus.
            if (focusedNode == null && parentNode == null && nodes.Count == 1 && RaiseBeforeFocusNode(null, node)) ChangeFocus(node, false);
            return node;
        }

        /// <summary>Removes a node and its children; the focus moves to a neighbour.</summary>
        public void DeleteNode(TreeListNode node)
        {
            if (node == null || node.TreeList != this) return;
            TreeListNodes owner = node.Owner;
            if (owner == null || !owner.Contains(node)) return;
            TreeListNode newFocus = null;
            bool focusInside = IsInside(focusedNode, node);
            if (focusInside) newFocus = node.NextNode ?? node.PrevNode ?? node.ParentNode;
            owner.Detach(node);
            Forget(node);
            if (focusInside)
            {
                syncing = true;
                try { base.SelectedNode = newFocus != null ? newFocus.TreeNode : null; }
                finally { syncing = false; }
                TreeListNode old = focusedNode;
                focusedNode = newFocus;
                Selection.Set(newFocus);
                OnFocusedNodeChanged(old, newFocus);
            }
        }

        static bool IsInside(TreeListNode candidate, TreeListNode root)
        {
            for (TreeListNode n = candidate; n != null; n = n.ParentNode)
                if (n == root) return true;
            return false;
        }

        void Forget(TreeListNode node)
        {
            nodesById.Remove(node.Id);
            Selection.Forget(node);
            foreach (TreeListNode child in node.Nodes) Forget(child);
        }

        public void ClearNodes()
        {
            nodes.Clear();
        }

        public TreeListNode FindNodeByID(int nodeID)
        {
            TreeListNode node;
            return nodesById.TryGetValue(nodeID, out node) ? node : null;
        }

        /// <summary>The first node (depth first) whose value in the field equals <paramref name="cellValue"/>.</summary>
        public TreeListNode FindNodeByFieldValue(string fieldName, object cellValue)
        {
            TreeListColumn column = Columns.ColumnByFieldName(fieldName);
            if (column == null) return null;
            return FindNode(nodes, column, cellValue);
        }

        static TreeListNode FindNode(TreeListNodes list, TreeListColumn column, object cellValue)
        {
            foreach (TreeListNode node in list)
            {
                if (object.Equals(node.GetValue(column), cellValue)) return node;
                TreeListNode found = FindNode(node.Nodes, column, cellValue);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>The position of a node among its siblings.</summary>
        public int GetNodeIndex(TreeListNode node)
        {
            if (node == null || node.TreeList != this) return -1;
            TreeListNodes owner = node.Owner;
            return owner != null ? owner.IndexOf(node) : -1;
        }

        /// <summary>Moves a node to another position among its siblings.</summary>
        public void SetNodeIndex(TreeListNode node, int index)
        {
            if (node == null || node.TreeList != this) return;
            TreeListNodes owner = node.Owner;
            if (owner == null) return;
            int current = owner.IndexOf(node);
            if (current < 0) return;
            if (index < 0) index = 0;
            if (index >= owner.Count) index = owner.Count - 1;
            if (index == current) return;
            bool wasFocused = focusedNode == node;
            bool expanded = node.Expanded;
            syncing = true;
            try
            {
                owner.Detach(node);
                owner.Insert(index, node);
                if (expanded) node.TreeNode.Expand();
                if (wasFocused) base.SelectedNode = node.TreeNode;
            }
            finally { syncing = false; }
        }

        /// <summary>Moves a node (with its children) under another parent (null = root).</summary>
        public TreeListNode MoveNode(TreeListNode sourceNode, TreeListNode destinationNode)
        {
            if (sourceNode == null || sourceNode.TreeList != this || IsInside(destinationNode, sourceNode)) return sourceNode;
            TreeListNodes owner = sourceNode.Owner;
            bool wasFocused = focusedNode == sourceNode;
            syncing = true;
            try
            {
                owner.Detach(sourceNode);
                (destinationNode != null ? destinationNode.Nodes : nodes).Insert(-1, sourceNode);
                if (wasFocused) base.SelectedNode = sourceNode.TreeNode;
            }
            finally { syncing = false; }
            return sourceNode;
        }

        public new void ExpandAll()
        {
            base.ExpandAll();
        }

        #endregion

        #region Focus and selection

        /// <summary>The focused node; setting it raises BeforeFocusNode, which may refuse the change.</summary>
        public TreeListNode FocusedNode
        {
            get { return focusedNode; }
            set { SetFocusedNode(value); }
        }

        public void SetFocusedNode(TreeListNode node)
        {
            if (node != null && node.TreeList != this) return;
            if (node == focusedNode) return;
            if (!RaiseBeforeFocusNode(focusedNode, node)) return;
            ChangeFocus(node, false);
        }

        public TreeListColumn FocusedColumn
        {
            get { return focusedColumn; }
            // In this stub the setter only stores the column: it changes neither how cells are
            // drawn nor which column ShowEditor edits, whereas in DevExpress setting FocusedColumn
            // moves the focus to that cell of the focused node.
            set { focusedColumn = value; }
        }

        bool RaiseBeforeFocusNode(TreeListNode oldNode, TreeListNode node)
        {
            BeforeFocusNodeEventArgs e = new BeforeFocusNodeEventArgs(oldNode, node);
            BeforeFocusNodeEventHandler handler = BeforeFocusNode;
            if (handler != null) handler(this, e);
            return e.CanFocus;
        }

        void ChangeFocus(TreeListNode node, bool byUser)
        {
            TreeListNode old = focusedNode;
            focusedNode = node;
            syncing = true;
            try
            {
                TreeNode target = node != null ? node.TreeNode : null;
                if (base.SelectedNode != target) base.SelectedNode = target;
            }
            finally { syncing = false; }
            Keys modifiers = byUser ? Control.ModifierKeys : Keys.None;
            if (node != null && OptionsSelection.MultiSelect && (modifiers & Keys.Control) == Keys.Control)
            {
                if (Selection.Contains(node)) Selection.Remove(node);
                else Selection.Add(node);
            }
            else if (node != null && OptionsSelection.MultiSelect && (modifiers & Keys.Shift) == Keys.Shift && old != null)
            {
                SelectRange(old, node);
            }
            else
            {
                Selection.Set(node);
            }
            if (old != null) RefreshNode(old);
            OnFocusedNodeChanged(old, node);
        }

        void SelectRange(TreeListNode from, TreeListNode to)
        {
            List<TreeListNode> order = new List<TreeListNode>();
            CollectVisible(nodes, order);
            int a = order.IndexOf(from), b = order.IndexOf(to);
            if (a < 0 || b < 0) { Selection.Set(to); return; }
            Selection.Set(null);
            for (int i = Math.Min(a, b); i <= Math.Max(a, b); i++) Selection.Add(order[i]);
        }

        static void CollectVisible(TreeListNodes list, List<TreeListNode> order)
        {
            foreach (TreeListNode node in list)
            {
                order.Add(node);
                if (node.Expanded) CollectVisible(node.Nodes, order);
            }
        }

        protected virtual void OnFocusedNodeChanged(TreeListNode oldNode, TreeListNode node)
        {
            FocusedNodeChangedEventHandler handler = FocusedNodeChanged;
            if (handler != null) handler(this, new FocusedNodeChangedEventArgs(oldNode, node));
        }

        internal void OnSelectionChanged()
        {
            EventHandler handler = SelectionChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            if (syncing || e.Cancel) return;
            TreeListNode node = e.Node != null ? e.Node.Tag as TreeListNode : null;
            if (node == focusedNode) return;
            if (!RaiseBeforeFocusNode(focusedNode, node)) e.Cancel = true;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (syncing) return;
            TreeListNode node = e.Node != null ? e.Node.Tag as TreeListNode : null;
            if (node != focusedNode) ChangeFocus(node, true);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A click on the node that already has the focus does not reach AfterSelect; with
            // Ctrl it still toggles the node in a multiple selection.
            TreeViewHitTestInfo hit = HitTest(e.Location);
            TreeListNode node = hit.Node != null ? hit.Node.Tag as TreeListNode : null;
            if (e.Button == MouseButtons.Left && node != null && node == focusedNode && OptionsSelection.MultiSelect
                && (Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (Selection.Contains(node)) Selection.Remove(node);
                else Selection.Add(node);
            }
            else if (e.Button == MouseButtons.Left && node != null && node == focusedNode && !Selection.Contains(node))
            {
                Selection.Set(node);
            }
            base.OnMouseDown(e);
        }

        #endregion

        #region Expand, collapse

        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCollapse(e);
            TreeListNode node = e.Node != null ? e.Node.Tag as TreeListNode : null;
            if (node == null || e.Cancel) return;
            BeforeCollapseEventArgs args = new BeforeCollapseEventArgs(node);
            BeforeCollapseEventHandler handler = BeforeCollapse;
            if (handler != null) handler(this, args);
            if (!args.CanCollapse) e.Cancel = true;
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            TreeListNode node = e.Node != null ? e.Node.Tag as TreeListNode : null;
            NodeEventHandler handler = AfterCollapse;
            if (node != null && handler != null) handler(this, new NodeEventArgs(node));
        }

        #endregion

        #region Editing

        /// <summary>Opens the editor of the focused node (raises ShowingEditor, which may cancel it).</summary>
        public void ShowEditor()
        {
            // DevExpress opens the editor of the focused column's cell; this stub always edits the
            // first visible column instead, as plain text through the TreeView label edit,
            // whatever FocusedColumn holds.
            if (focusedNode == null || !OptionsBehavior.Editable) return;
            TreeListColumn column = GetEditColumn();
            if (column == null || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly) return;
            bool labelEdit = LabelEdit;
            LabelEdit = true;
            editRequested = true;
            try
            {
                focusedNode.TreeNode.BeginEdit();
            }
            finally
            {
                editRequested = false;
                if (!labelEdit && !focusedNode.TreeNode.IsEditing) LabelEdit = labelEdit;
            }
        }

        bool editRequested;

        TreeListColumn GetEditColumn()
        {
            // The label of the tree shows the first visible column, so that is the column edited.
            return GetDisplayColumn();
        }

        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnBeforeLabelEdit(e);
            if (e.CancelEdit) return;
            TreeListColumn column = GetEditColumn();
            if (!OptionsBehavior.Editable || column == null || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly)
            {
                e.CancelEdit = true;
                return;
            }
            CancelEventArgs args = new CancelEventArgs();
            CancelEventHandler handler = ShowingEditor;
            if (handler != null) handler(this, args);
            if (args.Cancel) e.CancelEdit = true;
        }

        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            if (!editRequested) LabelEdit = false;
            TreeListNode node = e.Node != null ? e.Node.Tag as TreeListNode : null;
            if (node == null || e.CancelEdit || e.Label == null) return;
            TreeListColumn column = GetEditColumn();
            if (column == null) return;
            object oldValue = node.GetValue(column);
            if (object.Equals(Convert.ToString(oldValue), e.Label)) return;
            node.SetValue(column, e.Label);
            CellValueChangedEventHandler handler = CellValueChanged;
            if (handler != null) handler(this, new CellValueChangedEventArgs(column, node, e.Label));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.F2 && OptionsBehavior.Editable) ShowEditor();
        }

        #endregion

        #region Hit testing

        /// <summary>
        /// The headers here are a separate sibling control, so no point of the tree ever gives a
        /// column header hit, unlike DevExpress, where a point on a header gives HitInfoType.Column
        /// with that column.
        /// </summary>
        public TreeListHitInfo CalcHitInfo(Point point)
        {
            TreeViewHitTestInfo hit = HitTest(point);
            TreeListNode node = hit.Node != null ? hit.Node.Tag as TreeListNode : null;
            HitInfoType type;
            switch (hit.Location)
            {
                case TreeViewHitTestLocations.StateImage: type = HitInfoType.StateImage; break;
                case TreeViewHitTestLocations.Image: type = HitInfoType.SelectImage; break;
                case TreeViewHitTestLocations.PlusMinus: type = HitInfoType.Button; break;
                case TreeViewHitTestLocations.Indent: type = HitInfoType.RowIndent; break;
                case TreeViewHitTestLocations.Label:
                case TreeViewHitTestLocations.RightOfLabel: type = HitInfoType.Cell; break;
                default: type = node != null ? HitInfoType.Row : HitInfoType.Empty; break;
            }
            TreeListColumn column = null;
            if (node != null) column = ViewInfo.GetColumnAt(point.X);
            else if (point.X > ViewInfo.GetColumnsRight()) type = HitInfoType.BehindColumn;
            return new TreeListHitInfo(type, node, column, point);
        }

        #endregion

        #region Drag and drop

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            if (!OptionsBehavior.DragNodes) return;
            TreeNode treeNode = e.Item as TreeNode;
            TreeListNode node = treeNode != null ? treeNode.Tag as TreeListNode : null;
            if (node == null) return;
            BeforeDragNodeEventArgs args = new BeforeDragNodeEventArgs(node);
            BeforeDragNodeEventHandler handler = BeforeDragNode;
            if (handler != null) handler(this, args);
            if (!args.CanDrag) return;
            bool allowDrop = AllowDrop;
            AllowDrop = true;
            dragNode = node;
            try
            {
                DataObject data = new DataObject();
                data.SetData(typeof(TreeListNode), node);
                DragDropEffects effect = DoDragDrop(data, DragDropEffects.Move | DragDropEffects.Copy);
                if (effect == DragDropEffects.Move)
                {
                    TreeListNode target = CalcHitInfo(PointToClient(Control.MousePosition)).Node;
                    if (target != null && target != node) MoveNode(node, target);
                }
            }
            finally
            {
                dragNode = null;
                AllowDrop = allowDrop;
            }
        }

        protected override void OnGiveFeedback(GiveFeedbackEventArgs e)
        {
            base.OnGiveFeedback(e);
            if (dragNode == null) return;
            Point point = PointToClient(Control.MousePosition);
            CalcNodeDragImageIndexEventArgs args = new CalcNodeDragImageIndexEventArgs(dragNode, e.Effect == DragDropEffects.None ? -1 : 0, point);
            CalcNodeDragImageIndexEventHandler handler = CalcNodeDragImageIndex;
            if (handler != null) handler(this, args);
            if (args.ImageIndex < 0 && e.Effect != DragDropEffects.None)
            {
                e.UseDefaultCursors = false;
                Cursor.Current = Cursors.No;
            }
        }

        #endregion

        #region Showing nodes

        /// <summary>The column whose text the tree shows in the node label.</summary>
        internal TreeListColumn GetDisplayColumn()
        {
            List<TreeListColumn> visible = Columns.GetVisibleColumns();
            return visible.Count > 0 ? visible[0] : null;
        }

        internal void RefreshNode(TreeListNode node)
        {
            if (node == null) return;
            TreeListColumn column = GetDisplayColumn();
            string text = column != null ? node.GetDisplayText(column) : string.Empty;
            if (node.TreeNode.Text != text) node.TreeNode.Text = text;
            int stateImage = node.StateImageIndex;
            GetStateImageEventHandler handler = GetStateImage;
            if (handler != null)
            {
                GetStateImageEventArgs e = new GetStateImageEventArgs(node, stateImage);
                handler(this, e);
                stateImage = e.NodeImageIndex;
            }
            // A WinForms TreeNode accepts state image indexes only up to 14, so in this stub a
            // larger index, whether set on the node or given by GetStateImage, shows no state
            // image; DevExpress takes any index into its state image list.
            if (stateImage > 14) stateImage = -1;
            if (node.TreeNode.StateImageIndex != stateImage) node.TreeNode.StateImageIndex = stateImage;
            if (IsHandleCreated && node.TreeNode.TreeView == this && !node.TreeNode.Bounds.IsEmpty)
                Invalidate(new Rectangle(0, node.TreeNode.Bounds.Y, ClientSize.Width, node.TreeNode.Bounds.Height));
        }

        void RefreshAll(TreeListNodes list)
        {
            foreach (TreeListNode node in list)
            {
                RefreshNode(node);
                RefreshAll(node.Nodes);
            }
        }

        internal void OnColumnsChanged()
        {
            if (initCount > 0) return;
            RefreshAll(nodes);
            Invalidate();
            header.Invalidate();
        }

        internal void ApplyOptions()
        {
            ShowRootLines = OptionsView.ShowRoot;
            ShowPlusMinus = OptionsView.ShowButtons;
            // The band of the headers is kept out of the rows' (client) area when the handle is made.
            if (IsHandleCreated && headerHeight != (OptionsView.ShowColumns ? Font.Height + 6 : 0)) RecreateHandle();
            PlaceHeader();
        }

        void ApplyAppearance()
        {
            Color back = Appearance.Empty.Options.UseBackColor ? Appearance.Empty.BackColor
                : Appearance.Row.Options.UseBackColor ? Appearance.Row.BackColor : Color.Empty;
            BackColor = back.IsEmpty ? SystemColors.Window : back;
            if (Appearance.Row.Options.UseForeColor) ForeColor = Appearance.Row.ForeColor;
        }

        public new void BeginUpdate()
        {
            base.BeginUpdate();
        }

        public new void EndUpdate()
        {
            base.EndUpdate();
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0) initCount--;
            if (initCount == 0)
            {
                ApplyOptions();
                ApplyAppearance();
                OnColumnsChanged();
            }
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            base.OnDrawNode(e);
            TreeListNode node = e.Node != null ? e.Node.Tag as TreeListNode : null;
            if (node == null || e.Bounds.IsEmpty) return;
            List<TreeListColumn> visible = Columns.GetVisibleColumns();
            if (visible.Count == 0) { e.DrawDefault = true; return; }
            bool selected = Selection.Contains(node) || (node == focusedNode && Selection.Count == 0);
            bool focused = node == focusedNode;
            using (GraphicsCache cache = new GraphicsCache(e.Graphics))
            {
                int rowRight = Math.Max(ViewInfo.GetColumnsRight(), e.Bounds.Right);
                if (selected)
                {
                    AppearanceObject rowAppearance = GetSelectionAppearance(focused);
                    Rectangle rowRect = new Rectangle(e.Bounds.X, e.Bounds.Y, Math.Max(0, rowRight - e.Bounds.X), e.Bounds.Height);
                    rowAppearance.DrawBackground(cache, rowRect);
                }
                for (int i = 0; i < visible.Count; i++)
                {
                    TreeListColumn column = visible[i];
                    Rectangle bounds = ViewInfo.GetCellBounds(node, i, visible, e.Bounds);
                    AppearanceObject appearance = new AppearanceObject(Appearance.Row);
                    appearance.Font = Appearance.Row.Options.UseFont ? Appearance.Row.Font : Font;
                    if (selected) CopyColors(GetSelectionAppearance(focused), appearance);
                    else if (appearance.ForeColor.IsEmpty) appearance.ForeColor = ForeColor;
                    GetCustomNodeCellStyleEventHandler styleHandler = NodeCellStyle;
                    if (styleHandler != null) styleHandler(this, new GetCustomNodeCellStyleEventArgs(column, node, appearance));
                    string text = node.GetDisplayText(column);
                    CustomDrawNodeCellEventArgs args = new CustomDrawNodeCellEventArgs(cache, bounds, appearance, column, node, text);
                    CustomDrawNodeCellEventHandler drawHandler = CustomDrawNodeCell;
                    if (drawHandler != null) drawHandler(this, args);
                    if (args.Handled) continue;
                    if (!selected && appearance.Options.UseBackColor) appearance.DrawBackground(cache, bounds);
                    TreeListHeader.DrawText(e.Graphics, args.CellText, appearance.Font, bounds, appearance.ForeColor);
                }
                if (focused && OptionsView.ShowFocusedFrame && Focused)
                    ControlPaint.DrawFocusRectangle(e.Graphics, e.Bounds);
            }
        }

        /// <summary>As the real control does, a cell too narrow for its text shows the whole text as a hint.</summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Rectangle cell;
            string text = GetCutCellText(e.Location, out cell);
            if (text == hintText) return;
            hintText = text;
            if (text == null) { hint.Hide(this); return; }
            // From the cell's left, under the mouse, kept on the screen.
            Rectangle screen = Screen.FromControl(this).WorkingArea;
            Point at = PointToScreen(new Point(cell.X, e.Y + 18));
            at.X = Math.Max(screen.Left, Math.Min(at.X, screen.Right - TextRenderer.MeasureText(text, Font).Width - 12));
            hint.Show(text, this, PointToClient(at), hint.AutoPopDelay);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hintText = null;
            hint.Hide(this);
        }

        /// <summary>The whole text of the cell at <paramref name="point"/> when the cell cuts it, else null.</summary>
        string GetCutCellText(Point point, out Rectangle bounds)
        {
            bounds = Rectangle.Empty;
            TreeNode treeNode = HitTest(point).Node;
            TreeListNode node = treeNode != null ? treeNode.Tag as TreeListNode : null;
            if (node == null) return null;
            List<TreeListColumn> visible = Columns.GetVisibleColumns();
            for (int i = 0; i < visible.Count; i++)
            {
                bounds = ViewInfo.GetCellBounds(node, i, visible, treeNode.Bounds);
                if (point.X < bounds.Left || point.X >= bounds.Right) continue;
                string text = node.GetDisplayText(visible[i]);
                Font font = Appearance.Row.Options.UseFont ? Appearance.Row.Font : Font;
                return TextRenderer.MeasureText(text, font).Width > bounds.Width - 6 ? text : null;
            }
            return null;
        }

        AppearanceObject GetSelectionAppearance(bool focused)
        {
            AppearanceObject source = focused && OptionsSelection.EnableAppearanceFocusedRow ? Appearance.FocusedRow
                : Focused ? Appearance.SelectedRow : Appearance.HideSelectionRow;
            AppearanceObject result = new AppearanceObject();
            result.BackColor = source.Options.UseBackColor ? source.BackColor
                : (Focused || !HideSelection) ? SystemColors.Highlight : SystemColors.ControlLight;
            result.ForeColor = source.Options.UseForeColor ? source.ForeColor : SystemColors.HighlightText;
            if (OptionsSelection.InvertSelection && focused)
            {
                result.BackColor = BackColor;
                result.ForeColor = ForeColor;
            }
            return result;
        }

        static void CopyColors(AppearanceObject from, AppearanceObject to)
        {
            to.BackColor = from.BackColor;
            to.ForeColor = from.ForeColor;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        #endregion

        #region Column headers

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // WM_NCCALCSIZE: the rows start below the column headers.
            if (m.Msg != 0x83 || m.WParam == IntPtr.Zero) return;
            headerHeight = OptionsView.ShowColumns ? Font.Height + 6 : 0;
            int[] rect = new int[4];
            System.Runtime.InteropServices.Marshal.Copy(m.LParam, rect, 0, 4);
            rect[1] = Math.Min(rect[1] + headerHeight, rect[3]);
            System.Runtime.InteropServices.Marshal.Copy(rect, 0, m.LParam, 4);
        }

        /// <summary>Puts the headers over the band above the rows, in front of the tree in its parent.</summary>
        void PlaceHeader()
        {
            if (header == null) return;
            header.Visible = Visible && headerHeight > 0;
            if (Parent == null || header.Parent != Parent) return;
            int border = (Width - ClientSize.Width) / 2;
            header.Bounds = new Rectangle(Left + border, Top + border, ClientSize.Width, headerHeight);
            if (Parent.Controls.GetChildIndex(header) > Parent.Controls.GetChildIndex(this)) header.BringToFront();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (header.Parent != null) header.Parent.Controls.Remove(header);
            if (Parent != null) Parent.Controls.Add(header);
            PlaceHeader();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            PlaceHeader();
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            PlaceHeader();
        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);
            PlaceHeader();
            // The columns share the width: every row and header is drawn anew.
            Invalidate();
            if (header != null) header.Invalidate();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            PlaceHeader();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { header.Dispose(); hint.Dispose(); }
            base.Dispose(disposing);
        }

        #endregion
    }
}

namespace DevExpress.XtraTreeList
{
    /// <summary>The column headers of a tree, over the band the tree keeps free above its rows.</summary>
    class TreeListHeader : Control
    {
        readonly TreeList tree;

        internal TreeListHeader(TreeList tree)
        {
            this.tree = tree;
            DoubleBuffered = true;
            TabStop = false;
            Visible = false;
        }

        /// <summary>The text inside its cell: padded and clipped to it, cut with an ellipsis.</summary>
        internal static void DrawText(Graphics graphics, string text, Font font, Rectangle cell, Color color)
        {
            Rectangle bounds = Rectangle.Inflate(cell, -3, 0);
            if (bounds.Width > 0)
                TextRenderer.DrawText(graphics, text, font, bounds, color,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(SystemColors.Control);
            List<TreeListColumn> visible = tree.Columns.GetVisibleColumns();
            int[] widths = tree.ViewInfo.GetColumnWidths(visible);
            int left = 0;
            for (int i = 0; i < visible.Count; i++)
            {
                TreeListColumn column = visible[i];
                // The cells of a single column fill the width; the last header takes what is left.
                int width = i == visible.Count - 1 ? Math.Max(widths[i], Width - left) : widths[i];
                Rectangle cell = new Rectangle(left, 0, width, Height);
                ControlPaint.DrawBorder3D(e.Graphics, cell, Border3DStyle.RaisedInner);
                DrawText(e.Graphics, column.Caption, tree.Font, cell, SystemColors.ControlText);
                left += width;
            }
        }
    }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    /// <summary>The bounds of a cell of a shown node.</summary>
    public class CellInfo
    {
        public CellInfo(TreeListColumn column, Rectangle bounds)
        {
            // This stub ignores the column argument and keeps only the bounds, while the
            // DevExpress CellInfo also exposes the column of its cell.
            Bounds = bounds;
        }

        public Rectangle Bounds { get; private set; }
    }

    /// <summary>The bounds of a shown node and of its cells.</summary>
    public class RowInfo
    {
        public RowInfo(TreeListNode node, Rectangle bounds, List<CellInfo> cells)
        {
            // This stub ignores the node and the row bounds, so a RowInfo gives only its cells;
            // the DevExpress RowInfo also exposes its node and the bounds of the row.
            Cells = cells;
        }

        public List<CellInfo> Cells { get; private set; }
    }

    /// <summary>The rows the tree shows, by node (null for a node that is not on screen).</summary>
    public class RowsInfoCollection
    {
        readonly TreeListViewInfo owner;

        internal RowsInfoCollection(TreeListViewInfo owner)
        {
            this.owner = owner;
        }

        public RowInfo this[TreeListNode node]
        {
            get { return owner.CreateRowInfo(node); }
        }
    }

    /// <summary>The layout of the columns and rows of a TreeList.</summary>
    public class TreeListViewInfo
    {
        readonly TreeList treeList;

        internal TreeListViewInfo(TreeList treeList)
        {
            this.treeList = treeList;
            RowsInfo = new RowsInfoCollection(this);
        }

        public RowsInfoCollection RowsInfo { get; private set; }

        internal RowInfo CreateRowInfo(TreeListNode node)
        {
            if (node == null || node.TreeList != treeList || !treeList.IsHandleCreated) return null;
            Rectangle label = node.TreeNode.Bounds;
            if (label.IsEmpty || label.Bottom < 0 || label.Top > treeList.ClientSize.Height) return null;
            List<TreeListColumn> visible = treeList.Columns.GetVisibleColumns();
            List<CellInfo> cells = new List<CellInfo>();
            for (int i = 0; i < visible.Count; i++)
                cells.Add(new CellInfo(visible[i], GetCellBounds(node, i, visible, label)));
            if (cells.Count == 0) cells.Add(new CellInfo(null, label));
            Rectangle row = new Rectangle(0, label.Y, Math.Max(treeList.ClientSize.Width, GetColumnsRight()), label.Height);
            return new RowInfo(node, row, cells);
        }

        /// <summary>The right edge of the last shown column.</summary>
        internal int GetColumnsRight()
        {
            List<TreeListColumn> visible = treeList.Columns.GetVisibleColumns();
            if (visible.Count <= 1) return treeList.ClientSize.Width;
            int right = 0;
            foreach (int width in GetColumnWidths(visible)) right += width;
            return right;
        }

        /// <summary>
        /// The widths of the shown columns: as in the real control by default (auto width), they share the
        /// client width in proportion to their widths; a column of fixed width keeps it.
        /// </summary>
        internal int[] GetColumnWidths(List<TreeListColumn> visible)
        {
            int client = treeList.ClientSize.Width, total = 0, shared = 0, given = 0;
            foreach (TreeListColumn column in visible)
                if (column.OptionsColumn.FixedWidth) client -= column.Width; else total += column.Width;
            int[] widths = new int[visible.Count];
            for (int i = 0; i < visible.Count; i++)
            {
                if (visible[i].OptionsColumn.FixedWidth) { widths[i] = visible[i].Width; continue; }
                shared += visible[i].Width;
                int right = total > 0 ? (int)((long)Math.Max(client, 0) * shared / total) : 0;
                widths[i] = right - given;
                given = right;
            }
            return widths;
        }

        internal TreeListColumn GetColumnAt(int x)
        {
            List<TreeListColumn> visible = treeList.Columns.GetVisibleColumns();
            if (visible.Count == 0) return null;
            int[] widths = GetColumnWidths(visible);
            int left = 0;
            for (int i = 0; i < visible.Count; i++)
            {
                int right = i == visible.Count - 1 ? int.MaxValue : left + widths[i];
                if (x < right) return visible[i];
                left = right;
            }
            return visible[visible.Count - 1];
        }

        /// <summary>
        /// The first column starts at the node label (after the indent and images) and ends at its width;
        /// the next columns follow at their widths.
        /// </summary>
        internal Rectangle GetCellBounds(TreeListNode node, int visibleIndex, List<TreeListColumn> visible, Rectangle label)
        {
            if (visible.Count == 1)
                return new Rectangle(label.X, label.Y, Math.Max(label.Width, treeList.ClientSize.Width - label.X), label.Height);
            int[] widths = GetColumnWidths(visible);
            int left = 0;
            for (int i = 0; i < visibleIndex; i++) left += widths[i];
            if (visibleIndex == 0)
                return new Rectangle(label.X, label.Y, Math.Max(widths[0] - label.X, 0), label.Height);
            return new Rectangle(left, label.Y, widths[visibleIndex], label.Height);
        }
    }
}
