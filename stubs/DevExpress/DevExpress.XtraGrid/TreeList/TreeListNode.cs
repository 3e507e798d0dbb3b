// Stand-in for DevExpress XtraTreeList nodes (not served by any registry here): a node holds one value per
// column, an id, images, a tag and its child nodes; it wraps the WinForms TreeNode that shows it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>One row of a TreeList: values per column, images, tag and children.</summary>
    public class TreeListNode
    {
        readonly Dictionary<TreeListColumn, object> values = new Dictionary<TreeListColumn, object>();
        int imageIndex = -1;
        int selectImageIndex = -1;
        int stateImageIndex = -1;

        internal TreeListNode(TreeList treeList, int id, TreeListNode parent)
        {
            TreeList = treeList;
            Id = id;
            ParentNode = parent;
            TreeNode = new TreeNode();
            TreeNode.Tag = this;
            Nodes = new TreeListNodes(treeList, this);
        }

        /// <summary>The WinForms node that shows this node.</summary>
        internal TreeNode TreeNode { get; private set; }

        public TreeList TreeList { get; private set; }

        /// <summary>The unique id the tree gave this node when it was appended.</summary>
        public int Id { get; private set; }

        public object Tag { get; set; }

        public TreeListNode ParentNode { get; internal set; }

        public TreeListNodes Nodes { get; private set; }

        /// <summary>The depth of the node: 0 for a root node.</summary>
        public int Level
        {
            get
            {
                int level = 0;
                for (TreeListNode node = ParentNode; node != null; node = node.ParentNode) level++;
                return level;
            }
        }

        /// <summary>The top-level ancestor of this node (the node itself at root level).</summary>
        public TreeListNode RootNode
        {
            get
            {
                TreeListNode node = this;
                while (node.ParentNode != null) node = node.ParentNode;
                return node;
            }
        }

        internal TreeListNodes Owner
        {
            get { return ParentNode != null ? ParentNode.Nodes : (TreeList != null ? TreeList.Nodes : null); }
        }

        /// <summary>The next node at the same level, or null.</summary>
        public TreeListNode NextNode
        {
            get
            {
                TreeListNodes owner = Owner;
                if (owner == null) return null;
                int index = owner.IndexOf(this);
                return index >= 0 && index + 1 < owner.Count ? owner[index + 1] : null;
            }
        }

        /// <summary>The previous node at the same level, or null.</summary>
        public TreeListNode PrevNode
        {
            get
            {
                TreeListNodes owner = Owner;
                if (owner == null) return null;
                int index = owner.IndexOf(this);
                return index > 0 ? owner[index - 1] : null;
            }
        }

        /// <summary>
        /// Expansion state here is read from and written to the WinForms TreeNode that shows this
        /// node, so it follows that control's rules. The DevExpress TreeList draws its own nodes
        /// and keeps this state itself.
        /// </summary>
        public bool Expanded
        {
            get { return TreeNode.IsExpanded; }
            set
            {
                if (value) TreeNode.Expand();
                else TreeNode.Collapse();
            }
        }

        public bool Selected
        {
            get { return TreeList != null && TreeList.Selection.Contains(this); }
            set
            {
                if (TreeList == null) return;
                if (value) TreeList.Selection.Add(this);
                else TreeList.Selection.Remove(this);
            }
        }

        public int ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; UpdateImages(); }
        }

        public int SelectImageIndex
        {
            get { return selectImageIndex; }
            set { selectImageIndex = value; UpdateImages(); }
        }

        public int StateImageIndex
        {
            get { return stateImageIndex; }
            set { stateImageIndex = value; if (TreeList != null) TreeList.RefreshNode(this); }
        }

        /// <summary>The value of a column given by TreeListColumn, field name or column index.</summary>
        public object this[object columnID]
        {
            get { return GetValue(columnID); }
            set { SetValue(columnID, value); }
        }

        public object GetValue(object columnID)
        {
            TreeListColumn column = TreeList != null ? TreeList.Columns.FindColumn(columnID) : null;
            object value;
            if (column != null && values.TryGetValue(column, out value)) return value;
            return null;
        }

        public void SetValue(object columnID, object value)
        {
            TreeListColumn column = TreeList != null ? TreeList.Columns.FindColumn(columnID) : null;
            if (column == null) return;
            values[column] = value;
            TreeList.RefreshNode(this);
        }

        /// <summary>The text the tree shows for the value of a column.</summary>
        public string GetDisplayText(object columnID)
        {
            TreeListColumn column = TreeList != null ? TreeList.Columns.FindColumn(columnID) : null;
            if (column == null) return string.Empty;
            return column.GetDisplayText(GetValue(column));
        }

        internal void SetData(object nodeData)
        {
            if (TreeList == null) return;
            object[] array = nodeData as object[];
            if (array != null)
            {
                for (int i = 0; i < array.Length && i < TreeList.Columns.Count; i++)
                    values[TreeList.Columns[i]] = array[i];
            }
            else if (nodeData is IDictionary)
            {
                IDictionary dictionary = (IDictionary)nodeData;
                foreach (DictionaryEntry entry in dictionary)
                {
                    TreeListColumn column = TreeList.Columns.FindColumn(entry.Key);
                    if (column != null) values[column] = entry.Value;
                }
            }
            else if (nodeData != null && TreeList.Columns.Count > 0)
            {
                values[TreeList.Columns[0]] = nodeData;
            }
        }

        void UpdateImages()
        {
            TreeNode.ImageIndex = imageIndex;
            TreeNode.SelectedImageIndex = selectImageIndex >= 0 ? selectImageIndex : imageIndex;
        }

        public override string ToString()
        {
            TreeListColumn column = TreeList != null ? TreeList.GetDisplayColumn() : null;
            return column != null ? GetDisplayText(column) : base.ToString();
        }
    }

    /// <summary>The child nodes of a node, or the root nodes of a tree.</summary>
    public class TreeListNodes : IEnumerable<TreeListNode>, IEnumerable
    {
        readonly List<TreeListNode> list = new List<TreeListNode>();
        readonly TreeList treeList;
        readonly TreeListNode parent;

        internal TreeListNodes(TreeList treeList, TreeListNode parent)
        {
            this.treeList = treeList;
            this.parent = parent;
        }

        public int Count { get { return list.Count; } }

        public TreeListNode this[int index]
        {
            get { return index >= 0 && index < list.Count ? list[index] : null; }
        }

        public TreeListNode FirstNode { get { return list.Count > 0 ? list[0] : null; } }

        TreeNodeCollection BaseNodes
        {
            get { return parent != null ? parent.TreeNode.Nodes : treeList.BaseNodes; }
        }

        public int IndexOf(TreeListNode node) { return list.IndexOf(node); }

        public bool Contains(TreeListNode node) { return list.Contains(node); }

        internal void Insert(int index, TreeListNode node)
        {
            if (index < 0 || index > list.Count) index = list.Count;
            node.ParentNode = parent;
            list.Insert(index, node);
            BaseNodes.Insert(index, node.TreeNode);
        }

        internal void Detach(TreeListNode node)
        {
            if (!list.Remove(node)) return;
            node.TreeNode.Remove();
        }

        /// <summary>Removes the node (and its children) from the tree.</summary>
        public void Remove(TreeListNode node)
        {
            if (node == null || !list.Contains(node)) return;
            treeList.DeleteNode(node);
        }

        /// <summary>Removes every node of this collection from the tree.</summary>
        public void Clear()
        {
            treeList.BeginUpdate();
            try
            {
                foreach (TreeListNode node in list.ToArray()) treeList.DeleteNode(node);
            }
            finally
            {
                treeList.EndUpdate();
            }
        }

        public IEnumerator<TreeListNode> GetEnumerator() { return list.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>The selected nodes of a tree.</summary>
    public class TreeListMultiSelection : IEnumerable<TreeListNode>, IEnumerable
    {
        readonly List<TreeListNode> list = new List<TreeListNode>();
        readonly TreeList treeList;

        internal TreeListMultiSelection(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public int Count { get { return list.Count; } }

        public TreeListNode this[int index]
        {
            get { return index >= 0 && index < list.Count ? list[index] : null; }
        }

        public bool Contains(TreeListNode node) { return list.Contains(node); }

        public void Add(TreeListNode node)
        {
            if (node == null || list.Contains(node)) return;
            if (!treeList.OptionsSelection.MultiSelect && list.Count > 0)
            {
                foreach (TreeListNode old in list.ToArray()) Drop(old);
            }
            list.Add(node);
            Changed(node);
        }

        public void Remove(TreeListNode node)
        {
            if (node == null || !list.Contains(node)) return;
            Drop(node);
            treeList.OnSelectionChanged();
        }

        public void Clear()
        {
            if (list.Count == 0) return;
            foreach (TreeListNode node in list.ToArray()) Drop(node);
            treeList.OnSelectionChanged();
        }

        /// <summary>Makes <paramref name="node"/> the only selected node.</summary>
        public void Set(TreeListNode node)
        {
            if (list.Count == 1 && list[0] == node) return;
            foreach (TreeListNode old in list.ToArray()) Drop(old);
            if (node != null)
            {
                list.Add(node);
                treeList.RefreshNode(node);
            }
            treeList.OnSelectionChanged();
        }

        void Drop(TreeListNode node)
        {
            list.Remove(node);
            treeList.RefreshNode(node);
        }

        void Changed(TreeListNode node)
        {
            treeList.RefreshNode(node);
            treeList.OnSelectionChanged();
        }

        internal void Forget(TreeListNode node)
        {
            if (list.Remove(node)) treeList.OnSelectionChanged();
        }

        public IEnumerator<TreeListNode> GetEnumerator() { return list.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>Walks every node of a tree and runs an operation on each.</summary>
    public class TreeListNodesIterator
    {
        readonly TreeList treeList;

        internal TreeListNodesIterator(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public void DoOperation(Operations.TreeListOperation operation)
        {
            DoOperation(treeList.Nodes, operation);
        }

        public void DoOperation(TreeListNodes nodes, Operations.TreeListOperation operation)
        {
            Visit(nodes, operation);
            operation.FinalizeOperation();
        }

        bool Visit(TreeListNodes nodes, Operations.TreeListOperation operation)
        {
            foreach (TreeListNode node in new List<TreeListNode>(nodes))
            {
                if (!operation.CanContinueIteration(node)) return false;
                operation.Execute(node);
                if (operation.NeedsVisitChildren(node) && !Visit(node.Nodes, operation)) return false;
            }
            return true;
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    /// <summary>An action run on every node by TreeList.NodesIterator.DoOperation.</summary>
    public abstract class TreeListOperation
    {
        public abstract void Execute(TreeListNode node);

        public virtual bool NeedsVisitChildren(TreeListNode node) { return true; }

        public virtual bool CanContinueIteration(TreeListNode node) { return true; }

        public virtual void FinalizeOperation() { }
    }
}
