/*
 * Base view for one server item, built on DevExpress controls. A header shows the server name and
 * row counts, and a headband panel offers agent auto-install. Helpers build a tree from
 * slash-separated paths and turn the selected tree node into a grid column filter. The server list
 * must be filled through ServersArray before MachineListArray or UserListArray, because those
 * setters keep only entries whose first field names a known server. Configuration loads on Load
 * and is saved once when the window handle is torn down, with _Saved guarding against a second
 * save.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.Properties;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using ObtaTia.DocumentLibrary.Controls;
using DevExpress.XtraTreeList;
using DevExpress.Utils;

namespace ObtaTia.UserLockLibrary.Controls
{
    public class ServerItemControlBase : NodeControl
    {
        protected UserLockServer _UserLockServer;
        protected UlConnection _ServerConnection;

        private System.ComponentModel.IContainer components;
        protected ImageCollection imageCollectionTreeViewNew;
        protected ImageCollection imageCollectionTreeView;
        public SplitContainer splitContainerMain2;
        public SplitContainer splitContainerMain1;
        public HeaderControl headerControl1;
        private HeadbandNoAgentControl headbandNoAgentControl1;

        /// <summary>
        /// Keyed by the first ';' field of each accepted entry; the value holds the second and
        /// third fields.
        /// </summary>
        protected SortedList<string, string[]> _MachineList = new SortedList<string, string[]>();
        protected SortedList<string, string[]> _UserList = new SortedList<string, string[]>();
        /// <summary>
        /// Set of known server names; the bool value is always true and only the keys are queried.
        /// </summary>
        protected SortedList<string, bool> _ServerList = new SortedList<string, bool>();

        private string[] _MachineListArray;
        private string[] _UserListArray;
        private string[] _ServersArray;
        private bool _Saved;

        /// <summary>
        /// Leaves _UserLockServer and _ServerConnection null, so members that read them need the
        /// other constructor.
        /// </summary>
        public ServerItemControlBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Server and connection are stored before InitializeComponent, but header and headband
        /// settings come after it because those controls are created there. The auto-install button
        /// is enabled only when the connection grants the AgentDistribution right.
        /// </summary>
        public ServerItemControlBase(UserLockServer userLockServer)
        {
            _UserLockServer = userLockServer;
            _ServerConnection = _UserLockServer.Connection;

            InitializeComponent();

            headerControl1.LabelServerName = _UserLockServer.DisplayName;
            headerControl1.ImagePicture = (System.Drawing.Image)null;
            headbandNoAgentControl1.Tag = userLockServer.ServerName;
            headbandNoAgentControl1.AutoInstallButtonEnabled = _UserLockServer.Connection.IsAllowed(UserLockRights.AgentDistribution);
        }

        public UserLockServer UserLockServer
        {
            get { return _UserLockServer; }
        }

        public UlConnection ServerConnection
        {
            get { return _ServerConnection; }
        }

        protected internal void DisplayPropertySheet(ServerItemConfigBase serverItem)
        {
            serverItem.DisplayPropertySheet();
        }

        protected internal void DisplayDataGridSheet(DocumentConfiguration documentConfig)
        {
            documentConfig.DisplayDataGridSheet();
        }

        /// <summary>
        /// Picks the unfiltered total by matching the grid's DataSource.ToString() against known
        /// type names; any other source leaves the total at 0. With no find-panel text the header
        /// reads "All | N total". Otherwise it shows the visible and total counts, e.g. 5 matching
        /// rows out of 40 protected accounts gives "FilteredResults | 5 of 40 total" with localized
        /// words.
        /// </summary>
        public virtual void CustomGridView_RowCountChanged(object sender, EventArgs e)
        {
            GridView view = sender as GridView;
            int allItemsCount = 0;
            string type = view.GridControl.DataSource.ToString();

            switch (type)
            {
                case "ObtaTia.UserLockLibrary.ProtectedAccounts":
                    allItemsCount = _UserLockServer.ProtectedAccounts.Count;
                    break;
                case "ObtaTia.UserLockLibrary.Messages":
                    allItemsCount = _UserLockServer.Messages.Count;
                    break;
                case "ObtaTia.UserLockLibrary.UserSessions":
                case "ObtaTia.UserLockLibrary.ReportedUserSessions":
                    allItemsCount = _UserLockServer.UserSessions.Count;
                    break;
                case "ObtaTia.UserLockLibrary.ReportedMachineSessions":
                    allItemsCount = _UserLockServer.MachineSessions.Count;
                    break;
                case "ObtaTia.UserLockLibrary.AgentDistribution":
                case "ObtaTia.UserLockLibrary.MachineStates":
                    allItemsCount = _UserLockServer.AgentDistribution.Count;
                    break;
            }

            if (string.IsNullOrEmpty(view.FindFilterText))
            {
                headerControl1.LabelTotalCount = String.Format("{0} | {1} {2}",
                    Resources.All, view.RowCount, ObtaTia.DocumentLibrary.Properties.Resources.total);
            }
            else
            {
                headerControl1.LabelTotalCount = String.Format("{0} | {1} {2} {3} {4}",
                    ObtaTia.DocumentLibrary.Properties.Resources.FilteredResults, view.RowCount,
                    ObtaTia.DocumentLibrary.Properties.Resources.of, allItemsCount,
                    ObtaTia.DocumentLibrary.Properties.Resources.total);
            }
        }

        /// <summary>
        /// Each entry must have at least three ';'-separated fields, or indexing buff[2] throws.
        /// For example, "SRV1;a;b" adds SRV1 -&gt; {a, b} only if SRV1 is in _ServerList. Because
        /// the key is the server name, only the first entry per server is kept and later ones are
        /// skipped.
        /// </summary>
        public string[] MachineListArray
        {
            get { return this._MachineListArray; }
            set
            {
                this._MachineListArray = value;
                foreach (string machine in _MachineListArray)
                {
                    string[] buff = machine.Split(';');
                    if (this._ServerList.ContainsKey(buff[0]) && !this._MachineList.ContainsKey(buff[0]))
                        _MachineList.Add(buff[0], new []{buff[1], buff[2]});	
                }


            }
        }

        /// <summary>
        /// Same filtering as MachineListArray: the first entry per known server wins, and each
        /// entry needs three fields.
        /// </summary>
        public string[] UserListArray
        {
            get { return this._UserListArray; }
            set
            {

                this._UserListArray = value;
                foreach (string user in _UserListArray)
                {
                    string[] buff = user.Split(';');
                    if (this._ServerList.ContainsKey(buff[0]) && !this._UserList.ContainsKey(buff[0]))
                        _UserList.Add(buff[0], new []{buff[1], buff[2]});
                }

            }
        }

        /// <summary>
        /// The list is never cleared, so setting this twice, or passing a repeated name, makes
        /// SortedList.Add throw ArgumentException for the duplicate key.
        /// </summary>
        public string[] ServersArray
        {
            get { return this._ServersArray; }
            set
            {

                this._ServersArray = value;
                foreach (string server in _ServersArray)
                {
                    this._ServerList.Add(server, true);
                }

            }
        }

        private void ServerItemControlBase_Load(object sender, EventArgs e)
        {
            LoadConfig(Global.UserConfigNode);
        }

        /// <summary>
        /// The child element is named after this control's Name, so each control instance keeps its
        /// own settings node.
        /// </summary>
        public System.Xml.XmlNode GetCreateMyNode(System.Xml.XmlNode parentNode)
        {
            return XmlDataHelper.GetCreateNode(parentNode, this.Name);
        }

        /// <summary>
        /// Returns null when the parent has no child of that name, since SelectSingleNode finds
        /// nothing.
        /// </summary>
        public System.Xml.XmlNode GetMyNode(System.Xml.XmlNode parentNode)
        {
            return parentNode.SelectSingleNode(this.Name);
        }

        /// <summary>
        /// Saves before calling the base, so the save runs while child controls still exist. If
        /// saving throws, the error is displayed, _Saved stays false and base.DestroyHandle is
        /// skipped. The machine list is cleared in either case.
        /// </summary>
        protected override void DestroyHandle()
        {
            try
            {
                SaveConfig(Global.UserConfigNode);
                _Saved = true;
                base.DestroyHandle();
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }

            _MachineList.Clear();
        }

        /// <summary>
        /// Drops the server and connection references, then saves only if DestroyHandle did not
        /// already. Any exception here is swallowed.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            try
            {
                this._UserLockServer = null;
                this._ServerConnection = null;

                if (!_Saved)
                {
                    SaveConfig(Global.UserConfigNode);
                }
            }
            catch
            {
                
            }
        }
        
        /// <summary>
        /// Rebuilds treeList from the keys of treeViewNodeList, reusing nodes by their "ADPath"
        /// value, which is the accumulated path plus a trailing '/'. For example, "DOM/Sales" and
        /// "DOM/HR" share a single DOM node with ADPath "DOM/". Root nodes use image 0 and child
        /// nodes image 1. A node is focused to restore the column's current grid filter.
        /// </summary>
        protected void CreateTreeNodes(SortedList<string, bool> treeViewNodeList,
            GridView gridView, GridColumn gridColumn, TreeList treeList, string treeListColumnFieldName)
        {
            TreeListNode parentNode = null;
            bool filtered = false;
            bool filterIsUsed = false;
            string filterText = string.Empty;

            treeList.Nodes.Clear();

            try
            {
                // Reads the filter value for gridColumn as the right operand of a binary
                // criterion, with quotes stripped. A missing filter, or a criterion of another
                // type (the cast throws and is caught), leaves filterText empty.
                if (!gridView.ActiveFilter.IsEmpty && gridView.ActiveFilter[gridColumn] != null &&
                    !gridView.ActiveFilter[gridColumn].IsEmpty)
                {
                    BinaryOperator b = (BinaryOperator)gridView.ActiveFilter[gridColumn].Filter.FilterCriteria;
                    if (!ReferenceEquals(b, null))
                    {
                        filterText = b.RightOperand.LegacyToString().Replace("'", "");
                    }
                }
            }
            catch
            { }

            foreach (var nodePath in treeViewNodeList)
            {
                // After one node has been focused, later keys are no longer checked. With no
                // filter, every key is eligible.
                if (!filterIsUsed)
                {
                    if (string.IsNullOrEmpty(filterText) ||
                        nodePath.Key.Contains(filterText))
                    {
                        filtered = true;
                    }
                }

                string[] nodes = nodePath.Key.SplitEx('/');
                parentNode = null;
                StringBuilder buff = new StringBuilder();
                for (int i = 0; i < nodes.Length; i++)
                {
                    buff.Append(nodes[i]);
                    string currentPath = buff.ToString();
                    buff.Append('/');
                    TreeListNode existNode = treeList.FindNodeByFieldValue("ADPath", buff.ToString());
                    if (existNode == null)
                    {
                        TreeListNode newNode;

                        // An empty first segment is labeled with the LocalAccounts resource text,
                        // while its ADPath stays empty plus '/'.
                        if (parentNode == null)
                        {
                            newNode = treeList.AppendNode(
                                new object[] {string.IsNullOrEmpty(nodes[i])?Resources.LocalAccounts:nodes[i], buff.ToString()},
                                -1, 0, 0, -1);
                        }
                        else
                        {
                            newNode = treeList.AppendNode(
                                new object[] {nodes[i], buff.ToString()},
                                parentNode.Id, 1, 1, -1);
                        }

                        parentNode = newNode;
                        // Compares the path without its trailing '/', so a filter of "DOM/Sales"
                        // focuses the node with ADPath "DOM/Sales/". Only a node created in this
                        // pass can be focused; an existing node is never focused.
                        if (filtered && currentPath.Equals(filterText))
                        {
                            treeList.FocusedNode = newNode;
                            filterIsUsed = true;
                        }
                    }
                    else
                    {
                        parentNode = existNode;
                    }
                }
                // Reset so that each key is checked against the filter on its own.
                filtered = false;
            }
            treeList.ExpandAll();
        }


        /// <summary>
        /// Builds a slash path by walking up from the node and stops at an ancestor whose text
        /// equals the upper-cased server name. The LocalAccounts label counts as an empty segment.
        /// For example, East under Sales under DOM yields "DOM/Sales/East" and filters rows where
        /// the column equals that path. Choosing the server node itself removes the column filter.
        /// </summary>
        protected void FocusedNodeChanged(TreeListNode node, GridView gridView, GridColumn gridColumn)
        {
            if (node != null)
            {
                string filterText = node.GetDisplayText(0);
                if (filterText.Equals(Resources.LocalAccounts))
                {
                    filterText = "";
                }
                if (filterText.Equals(_UserLockServer.ServerName.ToUpper()))
                {
                    gridView.ActiveFilter.Remove(gridColumn);
                    return;
                }
                TreeListNode parentNode = node.ParentNode;
                while (parentNode != null)
                {
                    if (parentNode.GetDisplayText(0).Equals(_UserLockServer.ServerName.ToUpper()))
                    {
                        break;
                    }
                    filterText = (parentNode.GetDisplayText(0).Equals(Resources.LocalAccounts) ? "" : parentNode.GetDisplayText(0)) + "/" + filterText;
                    parentNode = parentNode.ParentNode;
                }
                gridView.ActiveFilter.Add(gridColumn,
                    new ColumnFilterInfo(string.Format("([{0}] = '{1}')", gridColumn.FieldName, filterText), "",
                        filterText, ColumnFilterType.AutoFilter));
            }

        }

        /// <summary>
        /// Follows the tree node named "&lt;server&gt;_AgentDistribution" to its config and its
        /// control. Automatic mode starts only if that control is an AgentDistributionControl, but
        /// the node is selected whenever it exists.
        /// </summary>
        protected virtual void headbandNoAgentControl1_OnClickButtonAutoInstall(object sender, EventArgs e)
        {
            string nodeName = string.Format("{0}_AgentDistribution", _UserLockServer.ServerName);
            TreeListNode agentNode = DocumentTreeHelper.FindNode(nodeName);
            DocumentConfigInfo agentConfigInfo = agentNode != null ? agentNode.Tag as DocumentConfigInfo : null;
            DocumentConfiguration agentServerItem = agentConfigInfo != null ? agentConfigInfo.GetDocumentConfiguration() : null;
            AgentDistributionControl agentDistributionControl = agentServerItem != null ? agentServerItem.GetControl() as AgentDistributionControl : null;
            if (agentDistributionControl != null)
            {
                agentDistributionControl.StartAutomaticMode(agentServerItem as AgentDistributionConfig);
            }
            if (agentNode != null)
            {
                DocumentTreeHelper.SelectNode(nodeName);
            }
        }

        /// <summary>
        /// Disposes the components container, which owns both image collections.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: the headband sits in the top panel of splitContainerMain1. splitContainerMain2,
        /// with the header in its top panel, fills the bottom panel. Image key 0 (Active Directory)
        /// and key 1 (directory) match the image indexes used by CreateTreeNodes. The Load handler
        /// is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerItemControlBase));
            this.imageCollectionTreeViewNew = new DevExpress.Utils.ImageCollection(this.components);
            this.imageCollectionTreeView = new DevExpress.Utils.ImageCollection(this.components);
            this.headerControl1 = new ObtaTia.DocumentLibrary.Controls.HeaderControl();
            this.splitContainerMain2 = new System.Windows.Forms.SplitContainer();
            this.splitContainerMain1 = new System.Windows.Forms.SplitContainer();
            this.headbandNoAgentControl1 = new ObtaTia.DocumentLibrary.Controls.HeadbandNoAgentControl();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerBold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionTreeViewNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionTreeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain2)).BeginInit();
            this.splitContainerMain2.Panel1.SuspendLayout();
            this.splitContainerMain2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain1)).BeginInit();
            this.splitContainerMain1.Panel1.SuspendLayout();
            this.splitContainerMain1.Panel2.SuspendLayout();
            this.splitContainerMain1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageCollectionTreeViewNew
            // 
            this.imageCollectionTreeViewNew.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionTreeViewNew.ImageStream")));
            // 
            // imageCollectionTreeView
            // 
            this.imageCollectionTreeView.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionTreeView.ImageStream")));
            this.imageCollectionTreeView.Images.SetKeyName(0, "OU_ActiveDirectory.png");
            this.imageCollectionTreeView.Images.SetKeyName(1, "OU_Directory.png");
            // 
            // headerControl1
            // 
            this.headerControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.headerControl1.Appearance.Options.UseBackColor = true;
            this.headerControl1.ImagePicture = null;
            this.headerControl1.LabelControlName = "LABELCONTROLNAME";
            this.headerControl1.LabelServerName = "LABELSERVERNAME";
            this.headerControl1.LabelServerNameVisible = true;
            this.headerControl1.LabelTotalCount = "All | 0 total";
            this.headerControl1.LabelTotalCountAllowHtml = false;
            this.headerControl1.LabelTotalCountVisible = true;
            this.headerControl1.Location = new System.Drawing.Point(0, 0);
            this.headerControl1.Name = "headerControl1";
            this.headerControl1.Size = new System.Drawing.Size(350, 42);
            this.headerControl1.TabIndex = 3;
            // 
            // splitContainerMain2
            // 
            this.splitContainerMain2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerMain2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerMain2.IsSplitterFixed = true;
            this.splitContainerMain2.Location = new System.Drawing.Point(3, 3);
            this.splitContainerMain2.Name = "splitContainerMain2";
            this.splitContainerMain2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerMain2.Panel1
            // 
            this.splitContainerMain2.Panel1.Controls.Add(this.headerControl1);
            this.splitContainerMain2.Size = new System.Drawing.Size(368, 221);
            this.splitContainerMain2.TabIndex = 4;
            // 
            // splitContainerMain1
            // 
            this.splitContainerMain1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerMain1.IsSplitterFixed = true;
            this.splitContainerMain1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerMain1.Name = "splitContainerMain1";
            this.splitContainerMain1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerMain1.Panel1
            // 
            this.splitContainerMain1.Panel1.AutoScroll = true;
            this.splitContainerMain1.Panel1.Controls.Add(this.headbandNoAgentControl1);
            // 
            // splitContainerMain1.Panel2
            // 
            this.splitContainerMain1.Panel2.Controls.Add(this.splitContainerMain2);
            this.splitContainerMain1.Size = new System.Drawing.Size(374, 421);
            this.splitContainerMain1.SplitterDistance = 190;
            this.splitContainerMain1.TabIndex = 5;
            // 
            // headbandNoAgentControl1
            // 
            this.headbandNoAgentControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.headbandNoAgentControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.headbandNoAgentControl1.Appearance.Options.UseBackColor = true;
            this.headbandNoAgentControl1.AutoInstallButtonEnabled = true;
            this.headbandNoAgentControl1.Location = new System.Drawing.Point(4, 4);
            this.headbandNoAgentControl1.Name = "headbandNoAgentControl1";
            this.headbandNoAgentControl1.Size = new System.Drawing.Size(370, 186);
            this.headbandNoAgentControl1.TabIndex = 0;
            this.headbandNoAgentControl1.OnClickButtonAutoInstall += new System.EventHandler(this.headbandNoAgentControl1_OnClickButtonAutoInstall);
            // 
            // ServerItemControlBase
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainerMain1);
            this.Name = "ServerItemControlBase";
            this.Size = new System.Drawing.Size(377, 421);
            this.Load += new System.EventHandler(this.ServerItemControlBase_Load);
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerBold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionTreeViewNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionTreeView)).EndInit();
            this.splitContainerMain2.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain2)).EndInit();
            this.splitContainerMain2.ResumeLayout(false);
            this.splitContainerMain1.Panel1.ResumeLayout(false);
            this.splitContainerMain1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain1)).EndInit();
            this.splitContainerMain1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
