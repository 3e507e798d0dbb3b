/*
 * Shows the children of a source tree node as a flat list with Name, Description and Key columns.
 * Each list row keeps its source child node in its Tag. Setting TreeviewNode takes the image
 * collection from the source tree and rebuilds the list. Double-clicking a row or pressing Enter
 * focuses the matching node in the source tree. Right click and the Apps key rebuild a popup menu
 * from the main node's configuration and from the selected row's configuration. Editing,
 * selection, drag-drop, delete and XML save/load handlers are virtual, with no body here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.Properties;
using System.Collections.Generic;
using System.Xml;
using ObtaTia.DocumentLibrary.Forms;
using System.Linq;

namespace ObtaTia.DocumentLibrary.Controls
{
    [ToolboxItem(false)]
    public class NodeContainerControl : NodeControlBase
    {
        private ImageCollection _imagelist;
        private IContainer components;
        private TreeListColumn DescriptionColumn;
        protected DevExpress.XtraEditors.LabelControl labelControlItems;
        /// <summary>
        /// One row per direct child of the source node; row columns follow the Name, Description,
        /// Key order of the AppendNode values.
        /// </summary>
        public DevExpress.XtraTreeList.TreeList treeListNodes;
        protected TreeListColumn NameColumn;
        private TreeListColumn treeListColumnKey;
        protected PopupMenu popupMenuList;

        /// <summary>
        /// Passes nulls, so the TreeviewNode setter skips the image lookup and RefreshList returns
        /// early, leaving the list empty.
        /// </summary>
        public NodeContainerControl()
            : this(null, null)
        {
        }

        public NodeContainerControl(TreeListNode treeViewNode, ImageCollection imageCollection)
        {
            InitializeComponent();
            TreeviewNode = treeViewNode;
            // Runs after the TreeviewNode setter has already copied the source tree's images, so
            // the passed collection wins, even when it is null.
            Imagelist = imageCollection;
            // The popup menu is given the shared bar manager before any ShowPopup call.
            popupMenuList.Manager = BarManagerHelper.BarManager;
        }

        public void RefreshList()
        {
            // With no source node, the label keeps its previous text and the rows are not rebuilt.
            if (_TreeViewNode == null) return;
            // For a node with 3 children this gives "3 " followed by Resources.Items, and the same
            // text goes to the header.
            labelControlItems.Text = string.Format("{0} {1}", _TreeViewNode.Nodes.Count, Resources.Items);
            headerControl.LabelTotalCountVisible = true;
            headerControl.LabelTotalCount = labelControlItems.Text;
            RefreshItems();
        }

        public virtual void RefreshItems()
        {
            // Rebuilds from scratch and copies only direct children; callers other than
            // RefreshList must ensure the source node is set.
            treeListNodes.Nodes.Clear();
            foreach (TreeListNode childNode in _TreeViewNode.Nodes)
            {
                // The child's ImageIndex serves as both the normal and the selected image, so a
                // row looks the same whether or not it is selected.
                int imageIndex = childNode.ImageIndex;
                // Parent id -1 appends at root level; the string casts accept null but throw if a
                // value is another type.
                TreeListNode item = treeListNodes.AppendNode(new object[]
                                                             {
                                                                 (string)childNode.GetValue("Name"),
                                                                 (string)childNode.GetValue("Description"),
                                                                 (string)childNode.GetValue("Key")
                                                             }, -1, imageIndex, imageIndex, -1);
                // FocusSourceNode, NodeFromItem and GetSelectedDocumentConfig all rely on this
                // link back to the source node.
                item.Tag = childNode;
            }
        }

        public ImageCollection Imagelist
        {
            get { return _imagelist; }
            set
            {
                _imagelist = value;
                treeListNodes.SelectImageList = _imagelist;
            }
        }

        private void treeListNodes_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Moves focus in the source tree; a null row or a Tag that is not a TreeListNode does
        /// nothing.
        /// </summary>
        private static void FocusSourceNode(TreeListNode item)
        {
            if (item != null)
            {
                var sourceNode = item.Tag as TreeListNode;
                if (sourceNode != null)
                {
                    sourceNode.TreeList.FocusedNode = sourceNode;
                }
            }
        }

        private void treeListNodes_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A click on empty space yields a null node, which FocusSourceNode ignores.
            TreeListHitInfo hitInfo = treeListNodes.CalcHitInfo(new Point(e.X, e.Y));
            TreeListNode item = hitInfo.Node;
            FocusSourceNode(item);
        }

        /// <summary>
        /// Order matters: the base setter refreshes the header, then images come from the source
        /// tree (the cast throws if they are not an ImageCollection), then the list is rebuilt.
        /// </summary>
        public override TreeListNode TreeviewNode
        {
            get { return base.TreeviewNode; }
            set
            {
                base.TreeviewNode = value;
                if (value != null)
                {
                    Imagelist = (ImageCollection)base.TreeviewNode.TreeList.SelectImageList;
                }
                RefreshList();
            }
        }

        /// <summary>
        /// One selected row gives that row's Name; any other count, including 0, formats
        /// Resources.SelectedItems with the count, e.g. 3.
        /// </summary>
        protected NavBarGroup AddNavBarGroupSelected()
        {
            string caption = treeListNodes.Selection.Count == 1
                                 ? (string)treeListNodes.Selection[0].GetValue("Name")
                                 : string.Format(Resources.SelectedItems, treeListNodes.Selection.Count);
            NavBarGroup group = ActionPanelHelper.AddActionGroup(caption);
            return group;
        }

        protected virtual void treeListNodes_SelectionChanged(object sender, EventArgs e)
        {
        }

        protected virtual void treeListNodes_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
        }

        /// <summary>
        /// A hard cast that throws if the Tag holds another type.
        /// </summary>
        protected static TreeListNode NodeFromItem(TreeListNode treeListNode)
        {
            return (TreeListNode)treeListNode.Tag;
        }

        /// <summary>
        /// Follows two Tags: list row to source node, then source node to its DocumentConfigInfo;
        /// the second cast throws for any other type.
        /// </summary>
        protected static DocumentConfiguration GetSelectedDocumentConfig(TreeListNode treeListNode)
        {
            if (treeListNode.Tag != null)
            {
                object configInfo = ((TreeListNode)treeListNode.Tag).Tag;
                if (configInfo != null)
                {
                    return ((DocumentConfigInfo)configInfo).GetDocumentConfiguration();
                }
            }
            return null;
        }

        /// <summary>
        /// With several rows selected, only the first one's configuration is used.
        /// </summary>
        protected DocumentConfiguration GetSelectedDocumentConfig()
        {
            if (treeListNodes.Selection.Count > 0)
            {
                return GetSelectedDocumentConfig(treeListNodes.Selection[0]);
            }
            return null;
        }

        /// <summary>
        /// Main configuration items come first. The item argument only decides whether selection
        /// items are added; their configuration comes from Selection[0], not from item.
        /// </summary>
        protected virtual void PreparePopupMenu(TreeListNode item)
        {
            DocumentConfiguration mainConfig = GetMainNodeConfig();
            if (mainConfig != null)
            {
                BarManagerHelper.AddPopupMenuItems(popupMenuList, mainConfig.GetActionMenuItems());
            }
            if (item != null)
            {
                DocumentConfiguration selectedConfig = this.GetSelectedDocumentConfig();
                if (selectedConfig != null)
                {
                    BarManagerHelper.AddPopupMenuItems(popupMenuList, selectedConfig.GetActionMenuItems());
                }
            }
        }

        protected virtual void PreparePopupMenu(TreeListHitInfo treeListHitInfo)
        {
            PreparePopupMenu(treeListHitInfo.Node);
        }

        private void ShowPopupMenu(TreeListNode item, Point position)
        {
            // Clearing first stops items from piling up across repeated openings.
            BarManagerHelper.ClearPopupMenu(popupMenuList);
            PreparePopupMenu(item);
            popupMenuList.ShowPopup(position);
        }

        private void treeListNodes_MouseClick(object sender, MouseEventArgs e)
        {
            TreeListHitInfo hitInfo = treeListNodes.CalcHitInfo(e.Location);
            TreeListNode item = hitInfo.Node;
            // Focus moves on every button, and becomes null when the click is on empty space.
            treeListNodes.SetFocusedNode(item);
            // MousePosition is in screen coordinates, which ShowPopup expects, unlike e.Location.
            Point position = MousePosition;
            if (e.Button == MouseButtons.Right)
            {
                // Right-clicking an unselected row replaces the selection, or adds to it with
                // Shift held. Right-clicking inside the selection keeps it. Empty space still
                // shows the main configuration items.
                if (item != null && !treeListNodes.Selection.Contains(item))
                {
                    if ((ModifierKeys & Keys.Shift) == Keys.None)
                    {
                        treeListNodes.Selection.Clear();
                    }
                    treeListNodes.Selection.Add(item);
                }
                ShowPopupMenu(item, position);
            }
        }

        private void NodeContainerControl_Load(object sender, EventArgs e)
        {
            treeListNodes.SetFocusedNode(null);
        }

        protected virtual void treeListNodes_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
        }

        protected virtual void treeListNodes_ShowingEditor(object sender, CancelEventArgs e)
        {
        }

        public virtual void SaveChilds(XmlNode xmlConfiguration, bool generateId)
        {
        }

        public virtual void LoadChilds(XmlNode xmlConfiguration)
        {
        }

        protected virtual void treeListNodes_DragDrop(object sender, DragEventArgs e)
        {
        }

        protected virtual void treeListNodes_DragOver(object sender, DragEventArgs e)
        {
        }

        protected virtual void treeListNodes_CalcNodeDragImageIndex(object sender, CalcNodeDragImageIndexEventArgs e)
        {
        }

        private void treeListNodes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedItems();
                return;
            }
            if (e.KeyCode == Keys.Return)
            {
                // Enter with exactly one selected row follows that row; otherwise it follows the
                // focused row.
                FocusSourceNode(treeListNodes.Selection.Count == 1
                                    ? treeListNodes.Selection[0]
                                    : treeListNodes.FocusedNode);
            }
        }

        protected virtual void DeleteSelectedItems()
        {
        }

        private void treeListNodes_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Apps)
            {
                // The Apps key is handled on KeyUp; if no row info exists for the focused node, no
                // menu appears.
                RowInfo rowInfo = treeListNodes.ViewInfo.RowsInfo[treeListNodes.FocusedNode];
                Point position = Point.Empty;
                if (rowInfo != null)
                {
                    Rectangle bounds = ((CellInfo)rowInfo.Cells[0]).Bounds;
                    // Places the menu 3 px right of the first cell's left edge and 1 px below its
                    // bottom, then converts to screen coordinates.
                    position = new Point(bounds.Left + 3, bounds.Bottom + 1);
                    position = treeListNodes.PointToScreen(position);
                    ShowPopupMenu(treeListNodes.FocusedNode, position);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column FieldNames match the GetValue names used above. The list is read-only. Each
        /// SetChildIndex(…, 0) moves its control to the front, so headerControl, the last one, ends
        /// topmost.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NodeContainerControl));
            this.treeListNodes = new DevExpress.XtraTreeList.TreeList();
            this.NameColumn = new TreeListColumn();
            this.DescriptionColumn = new TreeListColumn();
            this.treeListColumnKey = new TreeListColumn();
            this.labelControlItems = new DevExpress.XtraEditors.LabelControl();
            this.popupMenuList = new PopupMenu();
            ((ISupportInitialize)(this.styleControllerBold)).BeginInit();
            ((ISupportInitialize)(this.styleControllerSmall)).BeginInit();
            ((ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((ISupportInitialize)(this.treeListNodes)).BeginInit();
            ((ISupportInitialize)(this.popupMenuList)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlName
            // 
            this.labelControlName.Appearance.Font = ((Font)(resources.GetObject("labelControlName.Appearance.Font")));
            // 
            // headerControl
            // 
            this.headerControl.Appearance.BackColor = ((Color)(resources.GetObject("headerControl.Appearance.BackColor")));
            this.headerControl.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.headerControl, "headerControl");
            // 
            // treeListNodes
            // 
            resources.ApplyResources(this.treeListNodes, "treeListNodes");
            this.treeListNodes.Columns.AddRange(new TreeListColumn[] {
            this.NameColumn,
            this.DescriptionColumn,
            this.treeListColumnKey});
            this.treeListNodes.Name = "treeListNodes";
            this.treeListNodes.OptionsBehavior.Editable = false;
            this.treeListNodes.OptionsBehavior.ImmediateEditor = false;
            this.treeListNodes.OptionsBehavior.KeepSelectedOnClick = false;
            this.treeListNodes.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListNodes.OptionsView.ShowFocusedFrame = false;
            this.treeListNodes.OptionsView.ShowHorzLines = false;
            this.treeListNodes.OptionsView.ShowIndicator = false;
            this.treeListNodes.OptionsView.ShowRoot = false;
            this.treeListNodes.OptionsView.ShowVertLines = false;
            this.treeListNodes.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.treeListNodes_FocusedNodeChanged);
            this.treeListNodes.SelectionChanged += new EventHandler(this.treeListNodes_SelectionChanged);
            this.treeListNodes.CalcNodeDragImageIndex += new CalcNodeDragImageIndexEventHandler(this.treeListNodes_CalcNodeDragImageIndex);
            this.treeListNodes.CellValueChanged += new CellValueChangedEventHandler(this.treeListNodes_CellValueChanged);
            this.treeListNodes.ShowingEditor += new CancelEventHandler(this.treeListNodes_ShowingEditor);
            this.treeListNodes.DragDrop += new DragEventHandler(this.treeListNodes_DragDrop);
            this.treeListNodes.DragOver += new DragEventHandler(this.treeListNodes_DragOver);
            this.treeListNodes.DoubleClick += new EventHandler(this.treeListNodes_DoubleClick);
            this.treeListNodes.KeyDown += new KeyEventHandler(this.treeListNodes_KeyDown);
            this.treeListNodes.KeyUp += new KeyEventHandler(this.treeListNodes_KeyUp);
            this.treeListNodes.MouseClick += new MouseEventHandler(this.treeListNodes_MouseClick);
            this.treeListNodes.MouseDoubleClick += new MouseEventHandler(this.treeListNodes_MouseDoubleClick);
            // 
            // NameColumn
            // 
            resources.ApplyResources(this.NameColumn, "NameColumn");
            this.NameColumn.FieldName = "Name";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.OptionsColumn.FixedWidth = true;
            // 
            // DescriptionColumn
            // 
            resources.ApplyResources(this.DescriptionColumn, "DescriptionColumn");
            this.DescriptionColumn.FieldName = "Description";
            this.DescriptionColumn.Name = "DescriptionColumn";
            this.DescriptionColumn.OptionsColumn.AllowEdit = false;
            // 
            // treeListColumnKey
            // 
            resources.ApplyResources(this.treeListColumnKey, "treeListColumnKey");
            this.treeListColumnKey.FieldName = "Key";
            this.treeListColumnKey.Name = "treeListColumnKey";
            this.treeListColumnKey.OptionsColumn.AllowEdit = false;
            // 
            // labelControlItems
            // 
            resources.ApplyResources(this.labelControlItems, "labelControlItems");
            this.labelControlItems.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.labelControlItems.Name = "labelControlItems";
            // 
            // popupMenuList
            // 
            this.popupMenuList.Name = "popupMenuList";
            // 
            // NodeContainerControl
            // 
            this.Appearance.BackColor = ((Color)(resources.GetObject("NodeContainerControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.labelControlItems);
            this.Controls.Add(this.treeListNodes);
            this.Name = "NodeContainerControl";
            this.Load += new EventHandler(this.NodeContainerControl_Load);
            this.Controls.SetChildIndex(this.treeListNodes, 0);
            this.Controls.SetChildIndex(this.labelControlItems, 0);
            this.Controls.SetChildIndex(this.labelControlName, 0);
            this.Controls.SetChildIndex(this.labelControlPath, 0);
            this.Controls.SetChildIndex(this.headerControl, 0);
            ((ISupportInitialize)(this.styleControllerBold)).EndInit();
            ((ISupportInitialize)(this.styleControllerSmall)).EndInit();
            ((ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((ISupportInitialize)(this.treeListNodes)).EndInit();
            ((ISupportInitialize)(this.popupMenuList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
