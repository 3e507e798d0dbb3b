/*
 * Shows network computers in a tree grouped by domain, organizational unit and folder path. In
 * computer mode the user ticks computers; in domain mode the user picks one domain or unit node.
 * RefreshTree pulls the list from ComputerBrowser for the source chosen in the combo box. It adds
 * nodes only for paths and computers not yet in its two lookup tables, so later calls without
 * clearing just append new entries. Tick changes go through ReverseStatus, which pushes the new
 * state to all descendants and recomputes the ancestors. Callers read SelectedComputers in
 * computer mode, or SelectedDomain, SelectedDomainDN and SelectedDomainType in domain mode.
 */
namespace ObtaTia.DocumentLibrary.Forms {
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList.Nodes.Operations;
    using NativeLibrary;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class ComputerBrowseForm : DialogFormBase {
        private TreeList treeListComputers;
        private IContainer components;
        private String originalText;
        /// <summary>
        /// Computer nodes keyed by NetBIOS name; a name already present is skipped on later
        /// refreshes. Filled only in computer mode.
        /// </summary>
        private SortedDictionary<string, TreeListNode> computerTreeNodeDict;
        /// <summary>
        /// Path nodes keyed by the cumulative slash-joined path, such as "corp/Sales"; a value is
        /// null when a folder node was left out in domain mode.
        /// </summary>
        private SortedList<string, TreeListNode> domainTreeNodeDict;
        /// <summary>
        /// Maps a path to its distinguished name for paths that are organizational units; reread on
        /// every refresh and used by SelectedDomainDN.
        /// </summary>
        private SortedList<string, string> organizationalUnits;
        private bool domainMode;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxSource;
        private ImageList imageListStateInt;
        private ImageList imageListComputers;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn checkStateColumn;
        private TreeListColumn treeListColumnFullName;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComputerBrowseForm() : this(false) {
            this.originalText = base.Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComputerBrowseForm(bool domainMode) {
            this.computerTreeNodeDict = new SortedDictionary<string, TreeListNode>();
            this.domainTreeNodeDict = new SortedList<string, TreeListNode>();
            // InitializeComponent must run before DomainMode is assigned, because the setter
            // writes to the tree control it creates.
            this.InitializeComponent();
            this.DomainMode = domainMode;
            this.originalText = base.Text;
            this.treeListComputers.OptionsSelection.EnableAppearanceFocusedCell = !domainMode;
            // In domain mode OK starts disabled and is enabled once a node gets focus (see
            // treeListComputers_FocusedNodeChanged).
            this.simpleButtonOk.Enabled = !this.domainMode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshTree(bool clear) {
            int selectedIndex;
            Boolean isBrowsingFinished;
            Boolean isDomain;
            String distinguishedName;
            String[] pathParts;
            String domainArrParam;
            if (clear) {
                this.treeListComputers.Nodes.Clear();
                this.computerTreeNodeDict.Clear();
                this.domainTreeNodeDict.Clear();
            }
            isBrowsingFinished = ComputerBrowser.IsBrowsingFinished;
            // While browsing is unfinished the title is the original text plus a searching suffix;
            // it reverts on the first refresh after browsing finishes.
            this.Text = isBrowsingFinished ? this.originalText : string.Format("{0} ({1})", this.originalText, Properties.Resources.CurrentlySearching);
            SortedList<String, NetComputerItem> sortedItemsFromDomainArr = ComputerBrowser.GetComputerTree(comboBoxSource.SelectedIndex);

            // Reloaded before the null check, so SelectedDomainDN sees the latest map even when no
            // tree comes back.
            this.organizationalUnits = ComputerBrowser.GetOrganizationalUnits();
            if (sortedItemsFromDomainArr == null) {
                return;
            }
            this.treeListComputers.BeginUpdate();
            foreach (NetComputerItem unit in sortedItemsFromDomainArr.Values) {
                TreeListNode lastNode;
                if (!this.computerTreeNodeDict.TryGetValue(unit.NetBIOSName, out lastNode)) {
                    TreeListNode parentNode = null;
                    pathParts = unit.DomainName.Split(new char[] { '/' });
                    if (!this.domainTreeNodeDict.TryGetValue(unit.DomainName, out parentNode)) {
                        domainArrParam = String.Empty;
                        // Walks the path one segment at a time, growing the key:
                        // "corp/Sales/Paris" gives "corp", "corp/Sales", "corp/Sales/Paris", each
                        // node created once and reused by later computers.
                        for (selectedIndex = 0; selectedIndex < pathParts.Length; selectedIndex++) {
                            domainArrParam = domainArrParam + pathParts[selectedIndex];
                            TreeListNode currentNodeToWorkWith = null;
                            if (!this.domainTreeNodeDict.TryGetValue(domainArrParam, out currentNodeToWorkWith)) {
                                isDomain = this.organizationalUnits.TryGetValue(domainArrParam, out distinguishedName);
                                // Image 1 marks the first segment as a domain, 2 a later segment
                                // found in organizationalUnits, and 3 any other segment as a plain
                                // folder. SelectedDomainType and the selection operation test
                                // these indexes.
                                Int32 imageIndex = (selectedIndex == 0) ? 1 : isDomain ? 2 : 3;
                                bool isNotFolder = imageIndex != 3;
                                // Folder nodes are skipped in domain mode. The null stored for
                                // them makes the next segment's parent null, so that segment is
                                // appended at the root (parent id -1).
                                if (isNotFolder || (isNotFolder == false && !this.domainMode)) {
                                    currentNodeToWorkWith = this.treeListComputers.AppendNode(new object[] { pathParts[selectedIndex], CheckState.Unchecked, domainArrParam }, (parentNode == null) ? -1 : parentNode.Id, imageIndex, imageIndex, 0);
                                }
                                this.domainTreeNodeDict[domainArrParam] = currentNodeToWorkWith;
                            }
                            parentNode = currentNodeToWorkWith;
                            domainArrParam = domainArrParam + "/";
                        }
                    }
                    if (!this.domainMode) {
                        // Values follow the column order Name, Check, FullName, with the network
                        // address stored as FullName; the parent is the deepest path node resolved
                        // above.
                        lastNode = this.treeListComputers.AppendNode(new object[] { unit.NetBIOSName, CheckState.Unchecked, unit.NetAddress}, parentNode.Id, 0, 0, 0);
                        this.computerTreeNodeDict[unit.NetBIOSName] = lastNode;
                    }
                }
            }
            this.treeListComputers.EndUpdate();
        }

        /// <summary>
        /// Runs TreeListSelectedComputerOperation over every node and returns a new list on each
        /// read.
        /// </summary>
        public List<NetComputerItem> SelectedComputers {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                TreeListSelectedComputerOperation operation = new TreeListSelectedComputerOperation();
                this.treeListComputers.NodesIterator.DoOperation(operation);
                return operation.SelectedComputers;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ComputerBrowseForm_Load(object sender, EventArgs e) {
            // The window handle is given to ComputerBrowser before the first full fill.
            ComputerBrowser.BrowserWindow = base.Handle;
            this.RefreshTree(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void comboBoxSource_SelectedIndexChanged(object sender, EventArgs e) {
            this.RefreshTree(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeListComputers_GetStateImage(object sender, GetStateImageEventArgs e) {
            try {
                CheckState state = (CheckState)e.Node.GetValue("Check");
                if (state == CheckState.Unchecked) {
                    e.NodeImageIndex = 0;
                } else if (state == CheckState.Checked) {
                    e.NodeImageIndex = 1;
                } else {
                    e.NodeImageIndex = 2;
                }
            } catch {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeListComputers_MouseDown(object sender, MouseEventArgs e) {
            // Only a left click that lands on the state image toggles the tick.
            if (e.Button == MouseButtons.Left) {
                TreeListHitInfo info = this.treeListComputers.CalcHitInfo(new Point(e.X, e.Y));
                if (info.HitInfoType == HitInfoType.StateImage) {
                    this.ReverseStatus(info.Node);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReverseStatus(TreeListNode node) {
            CheckState state = (CheckState)node.GetValue("Check");
            state = ((state == CheckState.Unchecked) || (state == CheckState.Indeterminate)) ? CheckState.Checked : CheckState.Unchecked;
            this.treeListComputers.FocusedNode = node;
            this.treeListComputers.BeginUpdate();
            node["Check"] = state;
            this.DownLevelStatus(node, state);
            this.UpLevelStatus(node, state);
            this.treeListComputers.EndUpdate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DownLevelStatus(TreeListNode CurNode, CheckState State) {
            for (int i = 0; i < CurNode.Nodes.Count; i++) {
                CurNode.Nodes[i]["Check"] = State;
                this.DownLevelStatus(CurNode.Nodes[i], State);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpLevelStatus(TreeListNode CurNode, CheckState State) {
            if (CurNode.ParentNode != null) {
                bool indeterminate = false;
                for (int i = 0; i < CurNode.ParentNode.Nodes.Count; i++) {
                    if (!(State).Equals(CurNode.ParentNode.Nodes[i]["Check"])) {
                        // indeterminate starts false, so this sets it true, and the loop stops at
                        // the first mismatch.
                        indeterminate = !indeterminate;
                        break;
                    }
                }
                CurNode.ParentNode["Check"] = indeterminate ? CheckState.Indeterminate : State;
                this.UpLevelStatus(CurNode.ParentNode, State);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeListComputers_KeyDown(object sender, KeyEventArgs e) {
            // Space toggles the focused node, the same as clicking its state image.
            if (e.KeyData == Keys.Space && this.treeListComputers.FocusedNode != null) {
                this.ReverseStatus(this.treeListComputers.FocusedNode);
            }
        }

        public bool DomainMode {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.domainMode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.domainMode = value;
                // No state images in domain mode, so no tick boxes are shown.
                this.treeListComputers.StateImageList = this.domainMode ? null : this.imageListStateInt;
            }
        }

        public string SelectedDomain {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Needs a focused node; returns the full slash path, or the address for a computer
                // node.
                return (string)this.treeListComputers.FocusedNode.GetValue("FullName");
            }
        }

        public string SelectedDomainDN
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                String strDomainDN;
                // Gives a distinguished name only for paths listed as organizational units; any
                // other node returns an empty string.
                if(this.organizationalUnits.TryGetValue((string)this.treeListComputers.FocusedNode.GetValue("FullName"), out strDomainDN)) {
                    return strDomainDN;
                }
                return string.Empty;
            }
        }

        public int SelectedDomainType {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // 0 for a node drawn with the domain image (index 1), 1 for any other node.
                return (this.treeListComputers.FocusedNode.ImageIndex == 1) ? 0 : 1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeListComputers_DoubleClick(object sender, EventArgs e) {
            // Double-click confirms only in domain mode with a focused node; in computer mode it
            // does nothing here.
            if (this.domainMode && (this.treeListComputers.FocusedNode != null)) {
                this.Ok();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message msg) {
            // Message 0x401 triggers a refresh without clearing, adding only nodes not yet
            // present; every other message goes to the base.
            if (msg.Msg == 0x401) {
                this.RefreshTree(false);
            } else {
                base.WndProc(ref msg);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeListComputers_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e) {
            // Domain mode needs a focused node for OK; in computer mode OK stays enabled.
            this.simpleButtonOk.Enabled = !this.domainMode || (this.treeListComputers.FocusedNode != null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three columns are added in the order Name, Check, FullName, which fixes the
        /// positions of the arrays passed to AppendNode. The combo box item index is the source
        /// index handed to GetComputerTree.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComputerBrowseForm));
            this.treeListComputers = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.checkStateColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnFullName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageListComputers = new System.Windows.Forms.ImageList(this.components);
            this.imageListStateInt = new System.Windows.Forms.ImageList(this.components);
            this.comboBoxSource = new DevExpress.XtraEditors.ComboBoxEdit();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.treeListComputers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSource.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            // 
            // simpleButtonOk
            // 
            resources.ApplyResources(this.simpleButtonOk, "simpleButtonOk");
            // 
            // treeListComputers
            // 
            resources.ApplyResources(this.treeListComputers, "treeListComputers");
            this.treeListComputers.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn2,
            this.checkStateColumn,
            this.treeListColumnFullName});
            this.treeListComputers.Name = "treeListComputers";
            this.treeListComputers.OptionsBehavior.Editable = false;
            this.treeListComputers.OptionsView.ShowColumns = false;
            this.treeListComputers.OptionsView.ShowHorzLines = false;
            this.treeListComputers.OptionsView.ShowIndicator = false;
            this.treeListComputers.OptionsView.ShowVertLines = false;
            this.treeListComputers.SelectImageList = this.imageListComputers;
            this.treeListComputers.StateImageList = this.imageListStateInt;
            this.treeListComputers.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeListComputers_MouseDown);
            this.treeListComputers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeListComputers_KeyDown);
            this.treeListComputers.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListComputers_FocusedNodeChanged);
            this.treeListComputers.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.treeListComputers_GetStateImage);
            this.treeListComputers.DoubleClick += new System.EventHandler(this.treeListComputers_DoubleClick);
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "Name";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // checkStateColumn
            // 
            resources.ApplyResources(this.checkStateColumn, "checkStateColumn");
            this.checkStateColumn.FieldName = "Check";
            this.checkStateColumn.Name = "checkStateColumn";
            // 
            // treeListColumnFullName
            // 
            resources.ApplyResources(this.treeListColumnFullName, "treeListColumnFullName");
            this.treeListColumnFullName.FieldName = "FullName";
            this.treeListColumnFullName.Name = "treeListColumnFullName";
            // 
            // imageListComputers
            // 
            this.imageListComputers.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListComputers.ImageStream")));
            this.imageListComputers.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListComputers.Images.SetKeyName(0, "workstation.ico");
            this.imageListComputers.Images.SetKeyName(1, "domaines.ico");
            this.imageListComputers.Images.SetKeyName(2, "unite_organisationnel.ico");
            this.imageListComputers.Images.SetKeyName(3, "Folder.ico");
            // 
            // imageListStateInt
            // 
            this.imageListStateInt.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageListStateInt.TransparentColor = System.Drawing.Color.Magenta;
            this.imageListStateInt.Images.SetKeyName(0, "");
            this.imageListStateInt.Images.SetKeyName(1, "");
            this.imageListStateInt.Images.SetKeyName(2, "");
            // 
            // comboBoxSource
            // 
            resources.ApplyResources(this.comboBoxSource, "comboBoxSource");
            this.comboBoxSource.Name = "comboBoxSource";
            this.comboBoxSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxSource.Properties.Buttons"))))});
            this.comboBoxSource.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxSource.Properties.Items"),
            resources.GetString("comboBoxSource.Properties.Items1"),
            resources.GetString("comboBoxSource.Properties.Items2")});
            this.comboBoxSource.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxSource.SelectedIndexChanged += new System.EventHandler(this.comboBoxSource_SelectedIndexChanged);
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "Name";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // ComputerBrowseForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.comboBoxSource);
            this.Controls.Add(this.treeListComputers);
            this.Name = "ComputerBrowseForm";
            this.Load += new System.EventHandler(this.ComputerBrowseForm_Load);
            this.Controls.SetChildIndex(this.simpleButtonOk, 0);
            this.Controls.SetChildIndex(this.simpleButtonCancel, 0);
            this.Controls.SetChildIndex(this.treeListComputers, 0);
            this.Controls.SetChildIndex(this.comboBoxSource, 0);
            ((System.ComponentModel.ISupportInitialize)(this.treeListComputers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSource.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Called by NodesIterator for every node. It keeps nodes with image 0 (computers) whose
        /// Check is Checked, building each NetComputerItem from FullName (the address) and then
        /// Name, the order RefreshTree stored them in.
        /// </summary>
        public class TreeListSelectedComputerOperation : TreeListOperation
        {
            // Methods
            [MethodImpl(MethodImplOptions.NoInlining)]
            public TreeListSelectedComputerOperation() {
                this.SelectedComputers = new List<NetComputerItem>();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void Execute(TreeListNode computerNode) {
                if(((computerNode.ImageIndex == 0) && (CheckState)computerNode.GetValue("Check") == CheckState.Checked)) {
                    NetComputerItem item = new NetComputerItem((string)computerNode.GetValue("FullName"), (string)computerNode.GetValue("Name"));
                    this.SelectedComputers.Add(item);
                }
            }

            // Fields
            public List<NetComputerItem> SelectedComputers;
        }
    }
}
