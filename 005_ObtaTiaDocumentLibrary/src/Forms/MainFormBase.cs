/*
 * Hosts the main MDI window: a configuration tree docked on the left, tabbed document forms in the
 * middle, and tabbed side panels on the right for a table of contents, quick actions and help.
 * MainFormBase_Load sets up the window in a fixed order. It shows the ConfigForm first so that it
 * becomes tab page 0. It reads the per-user XML configuration and restores the window placement
 * and the dock layout. It then fills the tree from integrated configurations and plugins and
 * reselects the last document. Selecting a tree node calls DisplayFocusedNode, which loads that
 * document's configuration into the ConfigForm. MainFormBase_FormClosing and
 * MainFormBase_FormClosed write placement, layout and sections back to the registry and the XML
 * file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;

using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraTabbedMdi;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using NativeLibrary;
using ObtaTia.DocumentLibrary.Controls;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.DocumentLibrary.Properties;

namespace ObtaTia.DocumentLibrary.Forms
{
    public class MainFormBase : XtraForm
    {
        /// <summary>
        /// The whole per-user settings document. It is read from m_LastUserConfigFileName in
        /// MainFormBase_Load, shared through Global.UserConfigNode, and written back in
        /// MainFormBase_FormClosed.
        /// </summary>
        private System.Xml.XmlDocument m_LastUserConfig;
        /// <summary>
        /// The per-user settings file, "Default.xml" under Global.ApplicationDataFolder.
        /// </summary>
        private string m_LastUserConfigFileName;
        /// <summary>
        /// The settings file used in place of the document's own ConfigurationFile when a
        /// configuration sets CommonConfig. It has the same name as the per-user file but sits
        /// under the common application data folder.
        /// </summary>
        private string m_CommonConfigFileName;
        protected ConfigForm _ConfigForm;
        private ReportForm m_FormSelectedReport;
        /// <summary>
        /// Wraps the "MainForm" element of the user configuration. It stays null until
        /// MainFormBase_Load creates it, so FormClosing checks it before writing placement.
        /// </summary>
        private XmlSection XmlSection;
        /// <summary>
        /// Set at the end of FormClosing, after the layout has been saved, so the page add and
        /// remove handlers stop showing or closing the table-of-contents panel while child forms
        /// are torn down.
        /// </summary>
        private bool m_Closing;
        /// <summary>
        /// Remembers whether the table-of-contents panel was auto-hidden, so it comes back in the
        /// same mode the next time a report is opened; persisted as "TocAutoHide".
        /// </summary>
        private bool m_tocAutoHide;
        private bool m_ReportAutoHide;
        /// <summary>
        /// Starts true so focus changes made while the tree is built do not call
        /// DisplayFocusedNode; MainFormBase_Load clears it just before reselecting the saved
        /// document.
        /// </summary>
        private bool m_DisableFocusedNodeChanged;
        private bool m_SaveDockLayout;
        /// <summary>
        /// True until the end of MainFormBase_Load; while set, the report tree panel may be hidden,
        /// which lets the layout restore run before the panel is forced visible.
        /// </summary>
        private bool m_Loading;
        private bool m_ActiveNavigation;
        /// <summary>
        /// Set while barCheckItem1_CheckedChanged changes the actions panel, so the panel's
        /// VisibilityChanged handler does not write the check state back during the change.
        /// </summary>
        private bool m_ActionPanelShow;
        /// <summary>
        /// Set while the code itself shows the actions panel on a page change, so the change is not
        /// recorded as the user's preferred Global.DefaultQuickAccessVisibility.
        /// </summary>
        public bool _InternalActionPanelState;
        private IContainer components;
        private Bar barMain;
        private Bar barNavigation;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private CustomDockManager customDockManager1;
        private BarAndDockingController barAndDockingController1;
        private XtraTabbedMdiManager xtraTabbedMdiManager1;
        private CustomDockPanel dockPanelReportTree;
        private ControlContainer dockPanel1_Container;
        private CustomDockPanel dockPanelToc;
        private ControlContainer dockPanel2_Container;
        private CustomDockPanel dockPanelActions;
        private ControlContainer controlContainer1;
        private TreeList treeListToc;
        private BarButtonItem barButtonItemOpen;
        private Bar barNavigationReport;
        private TreeListColumn treeListColumnName;
        private TreeListColumn treeListColumnKey;
        private TreeListColumn treeListColumnPath;
        private TreeListColumn treeListColumnSort;
        private TreeListColumn treeListColumnDescription;
        private ContextMenuStrip contextMenu1;
        private ToolStripMenuItem CloseToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem closeAllButThisToolStripMenuItem;
        private ToolStripMenuItem closeAllReportsToolStripMenuItem;
        private BarSubItem barSubItemsFile;
        private BarButtonItem barButtonMenuItemOpen;
        private BarButtonItem barButtonItemExit;
        private BarMdiChildrenListItem barMdiChildrenList;
        private BarSubItem barSubItemHelp;
        private BarButtonItem barButtonItemContents;
        private DevExpress.Utils.ImageCollection imageCollection1;
        protected TreeList treeListConfig;
        private BarButtonItem barButtonItemOpen2;
        private TreeListColumn treeListColumnTocKey;
        private TreeListColumn treeListColumnTocName;
        private PopupMenu popupMenuConfigTree;
        private BarCheckItem barCheckItemActionPanel;
        private BarButtonItem barButtonItem1;
        private System.Windows.Forms.ImageList imageList1;
        protected BarButtonItem barButtonItemAbout;
        private DevExpress.Utils.ImageCollection imageCollectionConfigsTreeNormal;
        protected DevExpress.XtraBars.Bar bar2;
        protected DevExpress.XtraBars.BarManager barManager1;
        protected BarSubItem barSubItemTools;
        private BarButtonItem barButtonItemLicense;
        private BarButtonItem barButtonItemContextHelp;
        protected BarSubItem barSubItemWindows;
        protected OpenFileDialog openConfigDialog;
        private Bar barMainMenu;
        private DevExpress.XtraNavBar.NavBarControl navBarControlActions;
        private DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.Utils.ImageCollection imageCollectionNormal;
        private BarButtonItem barButtonItemOptions;
        private BarButtonItem barButtonItemEventCleaner;
        protected DevExpress.XtraEditors.StyleController styleControllerMedium;
        private CustomDockPanel panelContainer1;
        private BarButtonItem barButtonItemCheckUpdates;
        private BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarStaticItem barStaticItemSeparator;
        private DevExpress.XtraBars.BarStaticItem barStaticItemNewVersion;
        private CustomDockPanel dockPanelHelp;
        private ControlContainer customDockPanel1_Container;

        /// <summary>
        /// Builds the controls and then publishes them to the static helpers (action panel,
        /// document tree, MDI, bars) and to Global.MainForm. That code reaches this form through
        /// those statics, so the last instance built is the one they use. The flags set here hold
        /// back tree-focus handling and the report-tree visibility guard until MainFormBase_Load
        /// has finished.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MainFormBase()
        {
            this.m_LastUserConfig = new XmlDocument();
            this.m_DisableFocusedNodeChanged = true;
            this.m_SaveDockLayout = true;
            this.m_Loading = true;
            Splasher.Status = Resources.Initializing;
            this.InitializeComponent();
            this.InitializeSkins();
            ObtaTia.DocumentLibrary.DatabaseHelper.QueryDataSetBase.Manual = true;
            // Both settings paths use the same file name, "Default.xml", in two folders: per-user
            // data and common data.
            this.m_LastUserConfigFileName = string.Format("{0}\\{1}", Global.ApplicationDataFolder, "Default.xml");
            this.m_CommonConfigFileName = string.Format("{0}\\{1}", Global.CommonApplicationDataFolder, "Default.xml");
            ActionPanelHelper.NavBarControl = this.navBarControlActions;
            ActionPanelHelper.ActionImageList = this.imageCollection1;
            DocumentTreeHelper.ConfigurationTree = this.treeListConfig;
            DocumentTreeHelper.TreeImageList = this.imageCollectionConfigsTreeNormal;
            MdiHelper.MdiManager = this.xtraTabbedMdiManager1;
            BarManagerHelper.BarManager = this.barManager1;
            Global.MainForm = (Form)this;
        }

        /// <summary>
        /// Fallback node name passed to DocumentTreeHelper.SelectListNode together with the saved
        /// key when MainFormBase_Load restores the selection; the base class supplies none.
        /// </summary>
        public virtual string DefaultNodeName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)null;
            }
        }

        /// <summary>
        /// Sets the shared medium style to an 11-point font of the default family. Tree levels 1
        /// and 2 take it in OnNodeCellStyle. It is skipped in design mode, when the designer hosts
        /// the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeSkins()
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                this.styleControllerMedium.Appearance.Font = new Font(DevExpress.Utils.AppearanceObject.DefaultFont.FontFamily, 11f);
        }

        /// <summary>
        /// Reads and applies the form's position and dimensions from the
        /// program user configuration file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadFormPlacement()
        {
            int left = this.XmlSection.ReadInt("Left", this.Left);
            int width = this.XmlSection.ReadInt("Width", this.Width);
            int top = this.XmlSection.ReadInt("Top", this.Top);
            int height = this.XmlSection.ReadInt("Height", this.Height);
            // Saved bounds with a width of 200 or less are ignored, so the form keeps its designer
            // size; this also covers missing values, whose default is the current size.
            if (width > 200)
            {
                // The saved bounds are applied only if a 200×200 square at the top-right or the
                // top-left corner lies wholly inside one screen's working area. For example,
                // Left=-1500, Width=1000, Top=100 tests the squares at (-700,100) and (-1500,100),
                // and both must be on a monitor placed left of the primary one. Otherwise the
                // window keeps its default position instead of opening off-screen.
                if (MainFormBase.PointVisible(new Rectangle(left + width - 200, top, 200, 200)) || MainFormBase.PointVisible(new Rectangle(left, top, 200, 200)))
                {
                    this.Width = width;
                    this.Left = left;
                    this.Height = height;
                    this.Top = top;
                }
            }
            // Maximized is applied even when the bounds were rejected, and the window then
            // maximizes on its current screen.
            if (this.XmlSection.ReadBool("Maximized", false))
                this.WindowState = FormWindowState.Maximized;

        }

        /// <summary>
        /// Name of the per-user registry subkey that holds the saved dock layout; a subclass that
        /// returns another name finds no saved layout and starts from the designer layout.
        /// </summary>
        public virtual string DockingLayoutKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "DockingLayout9";
            }
        }

        /// <summary>
        /// Rectangle.Contains requires full containment in a single working area, so a rectangle
        /// that straddles two monitors, or overlaps a taskbar, counts as not visible.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool PointVisible(Rectangle rect)
        {
            foreach (Screen allScreen in Screen.AllScreens)
            {
                if (allScreen.WorkingArea.Contains(rect))
                    return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsOnScreen(DockPanel dockPanel)
        {
            return MainFormBase.PointVisible(new Rectangle(this.dockPanelReportTree.FloatLocation, ((DockPanel)this.dockPanelReportTree).FloatSize));
        }

        /// <summary>
        /// Handles a saved layout that could not be restored. It clears m_SaveDockLayout so that
        /// FormClosing does not save the layout again, and deletes the stored layout so the next
        /// start uses the designer layout. It closes the splash screen before the message box so
        /// the dialog is not hidden behind it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetDockLayout()
        {
            this.m_SaveDockLayout = false;
            this.DeleteDockLayout();
            Splasher.Close();
            Application.DoEvents();
            XtraMessageBox.Show(Resources.LayoutCorrupted, Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteDockLayout()
        {
            // DeleteSubKeyTree(string) throws when the subkey does not exist, so its existence is
            // checked first.
            if (Global.UserApplicationKey.OpenSubKey(this.DockingLayoutKey) == null)
                return;
            Global.UserApplicationKey.DeleteSubKeyTree(this.DockingLayoutKey);
        }

        /// <summary>
        /// Restores the dock panels from the registry, or falls back to the designer layout. Both
        /// paths leave the table-of-contents and help panels closed at startup. Report pages reopen
        /// the table of contents later through OnPageAdded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RestoreDockState()
        {
            // Read before the registry check so the auto-hide preference is loaded even when no
            // registry key is available.
            this.m_tocAutoHide = this.XmlSection.ReadBool("TocAutoHide", true);
            if (Global.UserApplicationKey == null)
                return;
            // A layout with no panel entry under Panels\Item1 is treated as incomplete; it is
            // deleted and the designer layout is kept.
            if (Global.UserApplicationKey.OpenSubKey(string.Format("{0}\\CustomDockManagerData\\Panels\\Item1", this.DockingLayoutKey)) == null)
            {
                this.DeleteDockLayout();
                ((DockPanel)this.dockPanelToc).Close();
                ((DockPanel)this.dockPanelHelp).Close();
            }
            else
            {
                // The captions are saved before the restore and reassigned after it, so the panels
                // show the captions from the current resources rather than those stored with the
                // layout.
                string tocText = ((Control)this.dockPanelToc).Text;
                string reportTreeText = ((Control)this.dockPanelReportTree).Text;
                string actionsText = ((Control)this.dockPanelActions).Text;
                string helpText = ((Control)this.dockPanelHelp).Text;
                try
                {
                    this.customDockManager1.RestoreLayoutFromRegistry(string.Format("HKEY_CURRENT_USER\\Software\\ObtaTia\\{0}\\{1}", Global.ApplicationName, this.DockingLayoutKey));
                }
                catch
                {
                    // Any failure to parse or apply the stored layout deletes it and disables
                    // saving for this session, then skips the rest of the restore.
                    this.ResetDockLayout();
                    return;
                }
                ((Control)this.dockPanelToc).Text = tocText;
                ((Control)this.dockPanelReportTree).Text = reportTreeText;
                ((Control)this.dockPanelActions).Text = actionsText;
                ((Control)this.dockPanelHelp).Text = helpText;
                ((BaseDockOptions)this.dockPanelReportTree.Options).ShowCloseButton = false;
                ((DockPanel)this.dockPanelToc).Close();
                ((DockPanel)this.dockPanelHelp).Close();
                // A report tree panel with no dock manager after the restore means the layout lost
                // it, and the stored layout is reset.
                if (this.dockPanelReportTree.DockManager == null)
                    this.ResetDockLayout();
                // The tree panel is left as restored unless it is hidden, or floating at a
                // position that IsOnScreen finds not wholly on one screen. In those cases it is
                // forced visible and docked left, so the configuration tree is never unreachable.
                if (this.dockPanelReportTree.Visibility != DockVisibility.Hidden && (this.dockPanelReportTree.Dock != DockingStyle.Float || this.IsOnScreen((DockPanel)this.dockPanelReportTree)))
                    return;
                this.dockPanelReportTree.Visibility = DockVisibility.Visible;
                this.dockPanelReportTree.Dock = DockingStyle.Left;
            }
        }

        /// <summary>
        /// Adds plugin document configurations under the root node in two passes: every DLL in a
        /// Plugins folder beside the executable, then every path in the "Plugins" multi-string
        /// value of the machine registry key. Container configurations found along the way are
        /// added to containers, which FillConfigurationTree completes afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadPlugins(TreeListNode RootNode2, ref List<IContainerConfiguration> containers)
        {
            string pluginsFolder = Path.GetDirectoryName(Application.ExecutablePath) + "\\Plugins";
            if (Directory.Exists(pluginsFolder))
            {
                // Only the top folder is searched; subfolders are not.
                string[] fileSystemEntries = Directory.GetFileSystemEntries(pluginsFolder, "*.dll");
                if (fileSystemEntries.Length > 0)
                {
                    foreach (string assemblyPath in fileSystemEntries)
                        DocumentTreeHelper.LoadDocumentConfigurations(assemblyPath, RootNode2, ref containers);
                }
            }
            // Errors in the registry pass are swallowed, including a "Plugins" value that is not a
            // string array. Errors in the folder pass are not caught here and reach
            // FillReportTree's handler.
            try
            {
                if (Global.MachineApplicationKey == null)
                    return;
                string[] plugins = (string[])Global.MachineApplicationKey.GetValue("Plugins");
                if (plugins == null)
                    return;
                foreach (string pluginFileName in plugins)
                    DocumentTreeHelper.LoadDocumentConfigurations(pluginFileName, RootNode2, ref containers);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the whole configuration tree from a single root node. The two values fill the
        /// first two columns, Name and Key, so the root has an empty name and Key =
        /// Global.ApplicationName. That matches the default "SelectedDocument" in
        /// MainFormBase_Load, so with no saved selection the root is focused.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FillConfigurationTree(Assembly applicationAssembly)
        {
            int imageIndex = -1;
            TreeListNode RootNode2 = this.treeListConfig.AppendNode(new object[2]
            {
           "",
           Global.ApplicationName
            }, -1, imageIndex, imageIndex, -1);
            RootNode2.SetValue("Path", Global.ApplicationName);
            // BeforeFocusNode is routed to the virtual OnBeforeFocusNode, so subclasses can cancel
            // or redirect focus changes.
            RootNode2.TreeList.BeforeFocusNode += new BeforeFocusNodeEventHandler(this.treeListConfig_BeforeFocusNode);
            List<IContainerConfiguration> containers = new List<IContainerConfiguration>();
            // Integrated configurations are added before plugins, so their nodes come first under
            // the root.
            this.LoadIntegratedConfigurations(RootNode2, ref containers);
            this.LoadPlugins(RootNode2, ref containers);
            // Container child nodes are appended only after every source has been loaded, so each
            // container is completed against the full list collected above.
            foreach (IContainerConfiguration containerConfiguration in containers)
                containerConfiguration.AppendChildNodes(containerConfiguration.TreeViewNode);
        }

        /// <summary>
        /// Hook for subclasses, called before a tree node takes focus; the base does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnBeforeFocusNode(BeforeFocusNodeEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeListConfig_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            this.OnBeforeFocusNode(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void LoadDocumentConfigurations(Assembly assembly, TreeListNode ApplicationRootNode, ref List<IContainerConfiguration> containers)
        {
            DocumentTreeHelper.LoadDocumentConfigurations(assembly, ApplicationRootNode, ref containers);
        }

        /// <summary>
        /// Hook for subclasses to add configurations built into the application, usually through
        /// LoadDocumentConfigurations; the base adds none, so without an override only plugins
        /// appear.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void LoadIntegratedConfigurations(TreeListNode ApplicationRootNode, ref List<IContainerConfiguration> containers)
        {
        }

        /// <summary>
        /// Errors while building the tree are shown to the user but do not stop MainFormBase_Load,
        /// so startup goes on with whatever nodes were added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void FillReportTree()
        {
            try
            {
                this.FillConfigurationTree(this.GetType().Assembly);
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        /// <summary>
        /// Startup sequence, and the order matters. The ConfigForm is shown first so that it is MDI
        /// page 0, which DisplayFocusedNode and the close-all commands depend on. XmlSection must
        /// exist before the placement and dock state are read. The tree must be filled before nodes
        /// are expanded or selected. Any exception closes the splash screen and shows the stage
        /// reached, and the form still activates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void MainFormBase_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;
            try
            {
                this.Text = Global.ApplicationName;
                if (Global.ApplicationIcon != null)
                    this.Icon = new Icon(this.GetType().Assembly.GetManifestResourceStream(Global.ApplicationIcon));
                ApplicationFormBase.ApplicationIcon = this.Icon;
                Splasher.Status = Resources.CreatingConfigurationTab;
                // DoEvents lets the splash screen repaint its new status before the ConfigForm is
                // attached.
                this._ConfigForm = new ConfigForm();
                Application.DoEvents();
                this._ConfigForm.MdiManager = this.xtraTabbedMdiManager1;
                ((Form)this._ConfigForm).MdiParent = (Form)this;
                ((Control)this._ConfigForm).Show();
                Global.ConfigForm = this._ConfigForm;
                Splasher.Status = Resources.LoadingDefaultConfiguration;
                // A missing file leaves the empty document made in the constructor; an unreadable
                // file is replaced by a new empty document rather than stopping startup.
                if (File.Exists(this.m_LastUserConfigFileName))
                {
                    try
                    {
                        this.m_LastUserConfig.Load(this.m_LastUserConfigFileName);
                    }
                    catch
                    {
                        this.m_LastUserConfig = new XmlDocument();
                    }
                }
                // The settings root must be a "Configuration" element; it is created when absent,
                // so Global.UserConfigNode is never null after this point.
                Global.UserConfigNode = this.m_LastUserConfig.SelectSingleNode("Configuration");
                if (Global.UserConfigNode == null)
                {
                    Global.UserConfigNode = this.m_LastUserConfig.CreateElement("Configuration");
                    this.m_LastUserConfig.AppendChild(Global.UserConfigNode);
                }
                // XmlDataHelper.GetCreateNode gives the "MainForm" child that holds the window and
                // layout values read below and written back in FormClosing.
                this.XmlSection = new XmlSection(XmlDataHelper.GetCreateNode(Global.UserConfigNode, "MainForm"));
                this._ConfigForm.SplitterPositionBackup = this.XmlSection.ReadInt("SplitterPositionBackup", this._ConfigForm.SplitterPositionBackup);
                Splasher.Status = Resources.RestoringLayout;
                this.ReadFormPlacement();
                this.RestoreDockState();
                Splasher.Status = Resources.LoadingDocumentTree;
                this.FillReportTree();
                // Expanded nodes are stored as one comma-separated list of keys; each key is
                // expanded after the tree is built, since the nodes do not exist before.
                string[] ExpandedNodes = XmlSection.ReadStringList("ExpandedNodes", ',');
                foreach (string ExpandedNode in ExpandedNodes)
                    DocumentTreeHelper.ExpandListNode(this.treeListConfig, ExpandedNode);
                string selectedDocument = XmlDataHelper.ReadString(Global.UserConfigNode, "SelectedDocument", Global.ApplicationName);
                Splasher.Status = Resources.RestoringLastConfiguration;
                // A saved empty value falls back to the root node, whose key is the application
                // name.
                if (string.IsNullOrEmpty(selectedDocument))
                    selectedDocument = Global.ApplicationName;
                // Focus events are enabled here so that the selection below runs
                // DisplayFocusedNode through FocusedNodeChanged.
                this.m_DisableFocusedNodeChanged = false;
                // If the saved key is already the focused node, selecting it again would raise no
                // focus change, so DisplayFocusedNode is called directly to fill the ConfigForm.
                if (this.treeListConfig.FocusedNode == null || selectedDocument != (string)this.treeListConfig.FocusedNode.GetValue("Key"))
                {
                    DocumentTreeHelper.SelectListNode(this.treeListConfig, selectedDocument, this.DefaultNodeName);
                }
                else
                    this.DisplayFocusedNode();
                this.contextMenu1.Items[0].Image = imageCollectionConfigsTreeNormal.Images[24];
                // The right-click handler goes on the tab strip's owner control. This needs a
                // selected page, which exists once the ConfigForm has been shown.
                this.xtraTabbedMdiManager1.SelectedPage.TabControl.OwnerControl.MouseClick += OwnerControl_MouseClick;
                barCheckItemActionPanel.Checked = !(this.dockPanelActions.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Hidden);
            }
            catch (Exception ex)
            {
                // The message adds the splash status to the exception text, naming the startup
                // step that failed.
                Splasher.Close();
                Application.DoEvents();
                XtraMessageBox.Show(ex.Message + "\n" + ex.Source + "\n" + ex.StackTrace + "\n" + Splasher.Status, Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // Runs after both success and failure, and clearing m_Loading turns on the guard that
            // keeps the report tree panel visible.
            this.Activate();
            Splasher.Close();
            m_Loading = false;
        }

        /// <summary>
        /// Prepares the tab context menu for the selected page before showing it at the click
        /// point. A selected child with a nonzero TabIndex gets Close enabled, and the two bulk
        /// items are enabled unless there are exactly two pages. Otherwise Close is disabled,
        /// "close all reports" is disabled, and "close all but this" is enabled only when more than
        /// one page is open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OwnerControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            if (this.xtraTabbedMdiManager1.SelectedPage.MdiChild.TabIndex != 0)
            {
                this.MdiPageControlOn(this.xtraTabbedMdiManager1.Pages.Count != 2);
            }
            else
            {
                this.contextMenu1.Items[0].Enabled = false;
                this.contextMenu1.Items["closeAllButThisToolStripMenuItem"].Enabled = this.xtraTabbedMdiManager1.Pages.Count != 1;
                this.contextMenu1.Items["closeAllReportsToolStripMenuItem"].Enabled = false;
            }
            // The Close caption names the page. For a page titled Sales it reads the CloseDocument
            // resource followed by " Sales " in quotes.
            this.contextMenu1.Items[0].Text = string.Format("{0} \" {1} \"", Resources.CloseDocument, this.xtraTabbedMdiManager1.SelectedPage.Text);
            this.contextMenu1.Show(this.xtraTabbedMdiManager1.SelectedPage.TabControl.OwnerControl, e.Location);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MdiPageControlOn(bool isMdiPageControlOn)
        {
            this.contextMenu1.Items[0].Enabled = true;
            this.contextMenu1.Items["closeAllButThisToolStripMenuItem"].Enabled = isMdiPageControlOn;
            this.contextMenu1.Items["closeAllReportsToolStripMenuItem"].Enabled = isMdiPageControlOn;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.xtraTabbedMdiManager1.SelectedPage.MdiChild.Close();
        }

        /// <summary>
        /// Walks down from the last page to index 1, so page 0, the ConfigForm shown first in
        /// MainFormBase_Load, is never closed. Going backwards keeps the lower indexes valid while
        /// pages are removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void closeAllReportsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int index = this.xtraTabbedMdiManager1.Pages.Count - 1; index > 0; --index)
                this.xtraTabbedMdiManager1.Pages[index].MdiChild.Close();
        }

        /// <summary>
        /// Like closeAllReports, this keeps page 0. It also keeps every page whose child's TabIndex
        /// equals the selected child's TabIndex, so the selected page stays open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void closeAllButThisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int index = this.xtraTabbedMdiManager1.Pages.Count - 1; index > 0; --index)
            {
                if ((long)this.xtraTabbedMdiManager1.SelectedPage.MdiChild.TabIndex != (long)this.xtraTabbedMdiManager1.Pages[index].MdiChild.TabIndex)
                    this.xtraTabbedMdiManager1.Pages[index].MdiChild.Close();
            }
        }

        /// <summary>
        /// Shows the focused tree node in the ConfigForm on page 0. The previous document's
        /// sections are first passed to UnitSections and the form is reset. The node's key is
        /// stored as "SelectedDocument", so the next start reselects it. A node tagged with
        /// DocumentConfigInfo gets its configuration's control, pages, file and menu items. Any
        /// other node gets a NodeContainerControl built from the node.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisplayFocusedNode()
        {
            try
            {
                if (this.treeListConfig.FocusedNode == null)
                    return;
                // The action panel is cleared first, so a failure later in this method leaves it
                // empty rather than showing the previous document's actions.
                ActionPanelHelper.Clear();
                TreeListNode focusedNode = this.treeListConfig.FocusedNode;
                // Sets the highlighted icon. Indexes below 20 move 10 places up, so image 3
                // becomes 13, which by the key names in InitializeComponent is the "_On" image of
                // the same name. Index 20 and above have no shifted image and are kept as they
                // are.
                if (focusedNode.ImageIndex >= 20)
                    focusedNode.SelectImageIndex = focusedNode.ImageIndex;
                else
                    focusedNode.SelectImageIndex = focusedNode.ImageIndex + 10;
                ConfigForm configForm = (ConfigForm)null;
                // The ConfigForm is always expected on page 0, and switching to it brings the
                // configuration view to the front on every tree selection.
                XtraMdiTabPage page = this.xtraTabbedMdiManager1.Pages[0];
                page.ImageIndex = -1;
                if (page == null)
                    return;
                this.xtraTabbedMdiManager1.SelectedPage = page;
                Form mdiChild = (Form)page.MdiChild;
                if (mdiChild != null)
                {
                    configForm = mdiChild as ConfigForm;
                    if (configForm != null)
                    {
                        // The outgoing document's sections are handled against the user
                        // configuration node before DocumentConfig is cleared, so they are not
                        // lost when the view changes.
                        configForm.UnitSections(Global.UserConfigNode);
                        configForm.DocumentConfig = (DocumentConfiguration)null;
                        configForm.DisplayTitle();
                        configForm.ClearMenuItems();
                        configForm.ControlStatistics = string.Empty;
                        configForm.ControlViewMode = string.Empty;
                    }
                }
                // The key is recorded even when the page has no ConfigForm, so the selection is
                // remembered for the next start.
                if (focusedNode != null)
                    XmlDataHelper.WriteString(Global.UserConfigNode, "SelectedDocument", (string)focusedNode.GetValue("Key"));
                if (configForm == null)
                    return;
                DocumentConfiguration documentConfiguration = (DocumentConfiguration)null;
                configForm.ConfigurationNode = (XmlNode)null;
                // ConfigurationNode was cleared just above, so a node without a document
                // configuration does not keep the previous document's XML node.
                if (focusedNode != null && focusedNode.Tag is DocumentConfigInfo)
                {
                    documentConfiguration = ((DocumentConfigInfo)focusedNode.Tag).GetDocumentConfiguration();
                    configForm.DocumentConfig = documentConfiguration;
                    documentConfiguration.TreeViewNode = ((DocumentConfigInfo)focusedNode.Tag).TreeViewNode;
                    if (documentConfiguration is IContainerConfiguration)
                        ((IContainerConfiguration)documentConfiguration).TreeViewNode = focusedNode;
                    int count = documentConfiguration.ConfigurationPagesList.Count;
                    // If the configuration has no control of its own, a NodeItemControl is used.
                    // The flag passed to DisplayControl tells the form it got this fallback.
                    NodeControl nodeControl = documentConfiguration.GetControl();
                    if (nodeControl == null)
                        nodeControl = (NodeControl)new NodeItemControl();
                    if (nodeControl != null)
                        nodeControl.TreeviewNode = focusedNode;
                    // nodeControl is always set at this point, so a configuration with pages shows
                    // both panels, and one with no pages shows only Panel1.
                    configForm.PanelVisibility = count > 0 ? (nodeControl == null ? SplitPanelVisibility.Panel2 : SplitPanelVisibility.Both) : SplitPanelVisibility.Panel1;

                    configForm.TreeViewNode = focusedNode;
                    configForm.ConfigurationFile = documentConfiguration.ConfigurationFile;
                    configForm.ConfigurationPath = documentConfiguration.ConfigurationPath;
                    configForm.ConfigurationNode = documentConfiguration.ConfigurationNode;
                    configForm.DisplayControl(nodeControl, nodeControl is NodeItemControl);
                }
                else
                {
                    configForm.PanelVisibility = SplitPanelVisibility.Panel1;
                    // Nodes with no document configuration, such as the root and grouping nodes,
                    // show a container control built from the focused node, drawn with the normal
                    // image collection.
                    NodeContainerControl containerControl = new NodeContainerControl(this.treeListConfig.FocusedNode, imageCollectionNormal);
                    configForm.DisplayControl((NodeControl)containerControl, false);
                }
                if (documentConfiguration != null)
                {
                    // CommonConfig sends the configuration to the shared Default.xml in common
                    // application data instead of its own file. It is set before InitSections so
                    // the sections are read from that file.
                    if (documentConfiguration.CommonConfig)
                        configForm.ConfigurationFile = this.m_CommonConfigFileName;
                    configForm.InitSections(Global.UserConfigNode);
                    configForm.DisplayTitle();
                    configForm.AddMenuItems(documentConfiguration.GetMenuItems());
                }
                // Called for both node kinds once the view is complete; exceptions anywhere above
                // are shown and leave the form as far as it got.
                configForm.ReadyNotification();
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        /// <summary>
        /// Ignored until MainFormBase_Load clears m_DisableFocusedNodeChanged. DoEvents lets
        /// pending messages, such as the tree's repaint of the new selection, run before the slower
        /// document display.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeListConfig_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (this.m_DisableFocusedNodeChanged)
                return;
            Application.DoEvents();
            this.DisplayFocusedNode();
        }

        /// <summary>
        /// Hook for subclasses to inspect or cancel a collapse; the base allows every collapse.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnBeforeColapse(BeforeCollapseEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeListConfig_BeforeCollapse(object sender, BeforeCollapseEventArgs e)
        {
            this.OnBeforeColapse(e);
        }

        /// <summary>
        /// Collapsing a node also collapses its direct children, so expanding it again shows them
        /// closed. Deeper levels keep their own expanded flags.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeListConfig_AfterCollapse(object sender, NodeEventArgs e)
        {
            foreach (TreeListNode treeListNode in e.Node.Nodes)
                treeListNode.Expanded = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItemExit_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dockPanelTreeReport_VisibilityChanged(object sender, VisibilityChangedEventArgs e)
        {
            if (!this.m_ReportAutoHide)
                return;
            if (this.dockPanelToc.Visibility == DevExpress.XtraBars.Docking.DockVisibility.AutoHide)
                this.m_tocAutoHide = true;
            else if (this.dockPanelToc.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible)
                this.m_tocAutoHide = false;
        }

        /// <summary>
        /// True when any open MDI child is a ReportForm, not only the active one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsReportMDIActive()
        {
            bool reportActive = false;
            foreach (Form mdiChild in this.MdiChildren)
            {
                if (mdiChild is ReportForm)
                {
                    reportActive = true;
                    break;
                }
            }
            return reportActive;
        }

        /// <summary>
        /// When a page is added and some report form is open, a hidden table-of-contents panel is
        /// shown again in its remembered mode, auto-hide or docked. Nothing happens once closing
        /// has begun.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnPageAdded()
        {
            if (this.m_Closing)
                return;
            if (this.IsReportMDIActive() && this.dockPanelToc.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Hidden)
            {
                this.dockPanelToc.Visibility = this.m_tocAutoHide ? DevExpress.XtraBars.Docking.DockVisibility.AutoHide : DevExpress.XtraBars.Docking.DockVisibility.Visible;
                this.m_ReportAutoHide = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void xtraTabbedMdiManager1_PageAdded(object sender, MdiTabPageEventArgs e)
        {
            this.OnPageAdded();
        }

        /// <summary>
        /// When a page closes and no report form remains, a visible or auto-hidden table of
        /// contents records its auto-hide state and is closed. For example, closing the last report
        /// while the panel is auto-hidden makes the next report reopen it auto-hidden.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tabbedManager_PageRemoved(object sender, MdiTabPageEventArgs e)
        {
            if (this.m_Closing || this.IsReportMDIActive() || this.dockPanelToc.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Hidden)
                return;
            this.m_tocAutoHide = this.dockPanelToc.Visibility == DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
            this.dockPanelToc.Close();
            this.m_ReportAutoHide = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetSelectedReportTreeList(ReportForm selectedReport)
        {
            if (selectedReport == null)
                return;
            selectedReport.TreeList = (TreeList)null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetSelectedReportTreeList(ReportForm selectedReport)
        {
            if (selectedReport == null)
                return;
            selectedReport.TreeList = this.treeListToc;
        }

        /// <summary>
        /// Only one report at a time holds the shared treeListToc. The setter detaches it from the
        /// previous report before attaching it to the new one, and setting the same report again
        /// does nothing.
        /// </summary>
        public ReportForm SelectedReport
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_FormSelectedReport;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.m_FormSelectedReport == value)
                    return;
                this.ResetSelectedReportTreeList(this.m_FormSelectedReport);
                this.m_FormSelectedReport = value;
                this.SetSelectedReportTreeList(this.m_FormSelectedReport);
            }
        }

        /// <summary>
        /// Null when no page is selected or the selected child is not a DocumentForm.
        /// </summary>
        public DocumentForm SelectedForm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                XtraMdiTabPage selectedPage = this.xtraTabbedMdiManager1.SelectedPage;
                if (selectedPage != null)
                    return selectedPage.MdiChild as DocumentForm;
                return (DocumentForm)null;
            }
        }

        /// <summary>
        /// Runs on every tab switch. It rebuilds the action panel for the active document, attaches
        /// the table of contents to the selected report, and may show the actions panel or close
        /// the table of contents.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void xtraTabbedMdiManager1_SelectedPageChanged(object sender, EventArgs e)
        {
            ActionPanelHelper.Clear();
            this.SelectedReport = this.GetSelectedReport();
            DocumentForm activeDocumentForm = this.GetActiveDocumentForm();
            if (activeDocumentForm != null)
                activeDocumentForm.PrepareActionItems();

            // The actions panel is shown automatically only for document forms other than the
            // ConfigForm and the form type named "UserLockAsyncProgressForm". It also requires the
            // user's remembered preference to be Visible and the panel to be hidden now.
            if (this.SelectedForm != null && (object)this.SelectedForm.GetType() != typeof(ConfigForm) && this.SelectedForm.GetType().Name != "UserLockAsyncProgressForm" && Global.DefaultQuickAccessVisibility == DevExpress.XtraBars.Docking.DockVisibility.Visible && this.dockPanelActions.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Hidden)
            {
                try
                {
                    // The flag marks the change as internal, so the DockChanged and check-item
                    // handlers do not record it as the user's preference.
                    this._InternalActionPanelState = true;
                    this.dockPanelActions.Visibility = Global.DefaultQuickAccessVisibility;
                    // A panel narrower than 185 pixels is widened to 185 while keeping its height;
                    // layout is suspended so the resize is applied in one pass.
                    if (Global.DefaultQuickAccessVisibility != DevExpress.XtraBars.Docking.DockVisibility.Hidden && ((Control)this.dockPanelActions).Width < 185)
                    {
                        ((Control)this.dockPanelActions).SuspendLayout();
                        this.dockPanelActions.Size = new Size(185, ((Control)this.dockPanelActions).Height);
                        ((Control)this.dockPanelActions).ResumeLayout(true);
                    }
                    this._InternalActionPanelState = false;
                }
                catch (Exception ex)
                {
                    Global.DisplayException(ex);
                }
            }
            // With no action groups, or with the actions panel not visible, a visible table of
            // contents is closed when a report is selected.
            if (this.navBarControlActions.Groups.Count <= 0 || this.dockPanelActions.Visibility != DevExpress.XtraBars.Docking.DockVisibility.Visible)
            {
                if (this.SelectedReport != null && this.dockPanelToc.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible)
                    this.dockPanelToc.Close();
            }
            ((Control)this.dockPanelActions).UseWaitCursor = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DocumentForm GetActiveDocumentForm()
        {
            XtraMdiTabPage selectedPage = this.xtraTabbedMdiManager1.SelectedPage;
            if (selectedPage == null)
                return (DocumentForm)null;
            Form mdiChild = (Form)selectedPage.MdiChild;
            if (mdiChild == null)
                return (DocumentForm)null;
            return mdiChild as DocumentForm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ReportForm GetSelectedReport()
        {
            return this.GetActiveDocumentForm() as ReportForm;
        }

        /// <summary>
        /// Enables the extra merge of a child's "NavigationReport" bar and the bar reordering in
        /// barManager1_MergeItems and barManager1_UnMergeItems.
        /// </summary>
        public bool ActiveNavigation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_ActiveNavigation;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_ActiveNavigation = value;
            }
        }

        /// <summary>
        /// Merges a child form's bars into the main bars by BarName: "Tools" into barMain, "Status
        /// bar" into barNavigation, and "Navigation" into barNavigationReport, which is shown only
        /// while it has links.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barManager1_MergeItems(object sender, BarManagerMergeEventArgs e)
        {
            // No null check on this lookup, unlike "Navigation"; the code expects every merging
            // child to define "Tools" and "Status bar" bars.
            this.barMain.Merge(e.ChildManager.Bars["Tools"]);
            this.barNavigation.Merge(e.ChildManager.Bars["Status bar"]);
            if (e.ChildManager.Bars["Navigation"] != null)
                this.barNavigationReport.Merge(e.ChildManager.Bars["Navigation"]);
            this.barNavigationReport.Visible = this.barNavigationReport.ItemLinks.Count > 0;
            // Without active navigation the main and tool bars keep their designer positions.
            if (!this.ActiveNavigation)
                return;
            if (e.ChildManager.Bars["NavigationReport"] != null)
            {
                this.barMainMenu.Merge(e.ChildManager.Bars["NavigationReport"]);
                this.barMainMenu.Visible = true;
            }
            else
                this.barMainMenu.Visible = false;
            // Puts the navigation bar first in the top row, followed by the tool bar and then the
            // main menu.
            this.barMainMenu.DockCol = 0;
            this.barMain.DockCol = 1;
            this.bar2.DockCol = 2;
            this.barMainMenu.Offset = 0;
            // An offset of int.MaxValue asks for the largest offset the row allows, so the main
            // menu and tool bar sit at the right end of the row, after the navigation bar.
            this.bar2.Offset = int.MaxValue;
            this.barMain.Offset = int.MaxValue;
        }

        /// <summary>
        /// Removes the merged child items. barNavigationReport visibility is recomputed from the
        /// links that are left.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barManager1_UnMergeItems(object sender, BarManagerMergeEventArgs e)
        {
            this.barMain.UnMerge();
            this.barNavigation.UnMerge();
            this.barNavigationReport.UnMerge();
            this.barNavigationReport.Visible = this.barNavigationReport.ItemLinks.Count > 0;
            if (!this.ActiveNavigation)
                return;
            // With active navigation, the navigation bar stays visible after unmerging even though
            // the designer creates it hidden.
            this.barMainMenu.UnMerge();
            this.barMainMenu.Visible = true;
        }

        /// <summary>
        /// Saves the window and layout state before the form closes. The normal, non-maximized
        /// bounds are stored, so a maximized window reopens at its restored size. An empty
        /// rectangle leaves the previous values in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainFormBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.XmlSection != null)
            {
                this.XmlSection.WriteBool("Maximized", this.WindowState == FormWindowState.Maximized);
                Rectangle normalFormPlacement = NativeLibrary.SystemRoutines.GetNormalFormPlacement((Form)this);
                if (!normalFormPlacement.IsEmpty)
                {
                    this.XmlSection.WriteInt("Width", normalFormPlacement.Width);
                    this.XmlSection.WriteInt("Height", normalFormPlacement.Height);
                    this.XmlSection.WriteInt("Left", normalFormPlacement.Left);
                    this.XmlSection.WriteInt("Top", normalFormPlacement.Top);
                }
                this.XmlSection.WriteBool("TocAutoHide", this.m_tocAutoHide);
                // The keys of expanded nodes are written as a list, which MainFormBase_Load reads
                // back with ',' as separator.
                string[] ExpandedNodes = DocumentTreeHelper.GetExpandedListNodesTab(this.treeListConfig);
                XmlSection.WriteStringList("ExpandedNodes", ExpandedNodes);
                this.XmlSection.WriteInt("SplitterPositionBackup", this._ConfigForm.SplitterPositionBackup);
            }
            // Skipped after a failed restore in this session, so the layout deleted by
            // ResetDockLayout is not saved again.
            if (this.m_SaveDockLayout)
                this.customDockManager1.SaveLayoutToRegistry(string.Format("HKEY_CURRENT_USER\\Software\\ObtaTia\\{0}\\{1}", Global.ApplicationName, this.DockingLayoutKey));
            // Set last, so the page-removal handlers still behave normally during the saving above
            // and stop only for the pages torn down afterwards.
            this.m_Closing = true;
        }

        /// <summary>
        /// Final save of the user configuration. The current control saves its settings and is
        /// released, and every DocumentForm passes its sections to UnitSections before the document
        /// is written to disk. Each step has its own handler so one failing form does not stop the
        /// rest from being saved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainFormBase_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                try
                {
                    if (ConfigForm.CurrentControl != null)
                    {
                        ConfigForm.CurrentControl.SaveConfig(Global.UserConfigNode);
                        ConfigForm.CurrentControl.UnInit();
                    }
                }
                catch (Exception ex)
                {
                    Global.DisplayException(ex);
                }
                foreach (Form mdiChild in this.MdiChildren)
                {
                    try
                    {
                        DocumentForm documentForm = mdiChild as DocumentForm;
                        if (documentForm != null)
                            documentForm.UnitSections(Global.UserConfigNode);
                    }
                    catch (Exception ex)
                    {
                        Global.DisplayException(ex);
                    }
                }
                // Written after every section has been handled, so the file holds the state of all
                // open forms.
                this.m_LastUserConfig.Save(this.m_LastUserConfigFileName);
                ComputerBrowser.Uninit();
                WakeUpHelper.Uninit();
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        /// <summary>
        /// Loads a saved configuration file. The node named by its "SelectedDocument" is selected
        /// first, which runs DisplayFocusedNode and puts that document in the ConfigForm. The
        /// file's sections are then loaded into the form. Load errors, such as a missing or
        /// malformed file, are not caught here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void LoadFromFile(string fileName)
        {
            System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
            xmlDocument.Load(fileName);
            System.Xml.XmlNode node = xmlDocument.SelectSingleNode("Configuration");
            string selectedConfigDoc = XmlDataHelper.ReadString(node, "SelectedDocument", (string)null);
            DocumentTreeHelper.SelectListNode(treeListConfig, selectedConfigDoc, (string)null);
            _ConfigForm.LoadSections(xmlDocument, true);
        }

        /// <summary>
        /// Used by the Open menu item and the hidden toolbar button; a cancelled dialog does
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.openConfigDialog.ShowDialog() != DialogResult.OK)
                return;
            this.LoadFromFile(this.openConfigDialog.FileName);
        }

        /// <summary>
        /// Builds the context menu for a tree node from its document configuration's action menu
        /// items. Nodes without a DocumentConfigInfo tag, or with no action items, get no menu.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PopupConfigTree(TreeListNode node, Point p)
        {
            if (node == null)
                return;
            DocumentConfigInfo documentConfigInfo = node.Tag as DocumentConfigInfo;
            if (documentConfigInfo == null)
                return;
            DocumentConfiguration documentConfiguration = documentConfigInfo.GetDocumentConfiguration();
            documentConfiguration.TreeViewNode = documentConfigInfo.TreeViewNode;
            if (documentConfiguration is IContainerConfiguration)
                ((IContainerConfiguration)documentConfiguration).TreeViewNode = node;
            if (documentConfiguration == null)
                return;
            List<ActionMenuItem> actionMenuItems = documentConfiguration.GetActionMenuItems();
            if (actionMenuItems == null || actionMenuItems.Count == 0)
                return;
            // Items are built afresh for each popup, and the items of the previous popup are
            // released with their links.
            List<BarItem> oldItems = new List<BarItem>();
            foreach (BarItemLink link in this.popupMenuConfigTree.ItemLinks)
                oldItems.Add(link.Item);
            this.popupMenuConfigTree.ClearLinks();
            foreach (BarItem oldItem in oldItems)
                oldItem.Dispose();
            // The menu caption is the node's Name column.
            this.popupMenuConfigTree.MenuCaption = (string)node.GetValue("Name");
            foreach (ActionMenuItem actionMenuItem in actionMenuItems)
            {
                // The IconId is an index into barManager1's images, which are imageCollection1.
                BarItem barButtonItem = (BarItem)new BarButtonItem(this.barManager1, actionMenuItem.DisplayName, actionMenuItem.IconId);
                barButtonItem.ItemClick += actionMenuItem.MenuItemActionRoutine;
                this.popupMenuConfigTree.AddItem(barButtonItem);
            }
            this.popupMenuConfigTree.ShowPopup(p);
        }

        /// <summary>
        /// The menu is for the node under the pointer, which may not be the focused node. It
        /// appears at the cursor's screen position, and a right-click on empty space opens nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeListConfig_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            PopupConfigTree(treeListConfig.CalcHitInfo(e.Location).Node, Control.MousePosition);
        }

        /// <summary>
        /// After startup the report tree panel cannot stay hidden: any change to Hidden is reversed
        /// at once. During loading it is left alone so RestoreDockState can arrange it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dockPanelReportTree_VisibilityChanged(object sender, VisibilityChangedEventArgs e)
        {
            if (this.m_Loading || this.dockPanelReportTree.Visibility != DevExpress.XtraBars.Docking.DockVisibility.Hidden)
                return;
            this.dockPanelReportTree.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
        }

        /// <summary>
        /// Applies the menu check to the actions panel and, unless the change is internal, stores
        /// the resulting visibility as the user's preferred state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barCheckItem1_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Stops dockPanelActions_VisibilityChanged from resetting the check item while the
            // panel changes, and is cleared at the end even after an error.
            this.m_ActionPanelShow = true;
            try
            {
                if (barCheckItemActionPanel.Checked)
                {
                    this.dockPanelActions.Show();
                    if (((Control)this.dockPanelActions).Width < 185)
                    {
                        ((Control)this.dockPanelActions).SuspendLayout();
                        this.dockPanelActions.Size = new Size(185, ((Control)this.dockPanelActions).Height);
                        ((Control)this.dockPanelActions).ResumeLayout(true);
                    }
                }
                else
                {
                    this.dockPanelActions.Hide();
                    // A panel that is still auto-hidden after Hide is closed outright, so
                    // unchecking always removes it.
                    if (this.dockPanelActions.Visibility == DevExpress.XtraBars.Docking.DockVisibility.AutoHide)
                        this.dockPanelActions.Close();
                }
                // The preference is recorded from the panel's actual state. For example,
                // unchecking while auto-hidden stores Hidden, which stops SelectedPageChanged from
                // showing it again.
                if (!this._InternalActionPanelState)
                    Global.DefaultQuickAccessVisibility = this.dockPanelActions.Visibility;
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
            this.m_ActionPanelShow = false;
        }

        public CustomDockPanel DockPanelQuickAccess
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.dockPanelActions;
            }
        }

        public DockPanel DockPanelQuickHelp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (DockPanel)this.dockPanelHelp;
            }
        }

        /// <summary>
        /// Keeps the menu check in step when the panel is shown or hidden by other means, such as
        /// its close button or F7. Any state other than Hidden counts as checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dockPanelActions_VisibilityChanged(object sender, VisibilityChangedEventArgs e)
        {
            if (this.m_ActionPanelShow)
                return;
            this.barCheckItemActionPanel.Checked = this.dockPanelActions.Visibility != DevExpress.XtraBars.Docking.DockVisibility.Hidden;
        }

        /// <summary>
        /// Redocking the actions panel by hand records its visibility as the user's preference;
        /// internal changes are skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dockPanelActions_DockChanged(object sender, EventArgs e)
        {
            if (this._InternalActionPanelState)
                return;
            Global.DefaultQuickAccessVisibility = this.dockPanelActions.Visibility;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void DisplayHelpFile()
        {
            Global.DisplayHelpFile(string.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItemContents_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.DisplayHelpFile();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void DisplayCheckUpdates()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItemCheckUpdates_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.DisplayCheckUpdates();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void DisplayAbout()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItemAbout_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.DisplayAbout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void DisplayLicense()
        {
        }

        /// <summary>
        /// Shows the options dialog, then refreshes the page as if re-selected when the active
        /// document's configuration type is named "AgentDistributionConfig" or
        /// "UserSessionsConfig". This rebuilds its action items with the new options. The dialog's
        /// result is not checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItemOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.DisplayOptions();
            DocumentForm activeForm = this.GetActiveDocumentForm();
            if (activeForm == null || activeForm.DocumentConfig == null)
                return;
            if (activeForm.DocumentConfig.GetType().Name == "AgentDistributionConfig" || activeForm.DocumentConfig.GetType().Name == "UserSessionsConfig")
                this.xtraTabbedMdiManager1_SelectedPageChanged(sender, new EventArgs());
        }

        /// <summary>
        /// Subclasses override this to show an options dialog; the base shows nothing and returns
        /// OK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DialogResult DisplayOptions()
        {
            return DialogResult.OK;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItemLicense_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.DisplayLicense();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeListConfig_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void treeListConfig_BeforeDragNode(object sender, BeforeDragNodeEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void treeListConfig_DragOver(object sender, DragEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void treeListConfig_DragDrop(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Null when the drag data holds no TreeListNode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static TreeListNode GetDragNode(IDataObject data)
        {
            return data.GetData(typeof(TreeListNode)) as TreeListNode;
        }

        /// <summary>
        /// Null when the drag data holds no TreeListNode or the node's tag is not a
        /// DocumentConfigInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static DocumentConfigInfo GetDragDocumentConfigInfo(IDataObject data)
        {
            TreeListNode treeListNode = data.GetData(typeof(TreeListNode)) as TreeListNode;
            if (treeListNode != null)
                return treeListNode.Tag as DocumentConfigInfo;
            return (DocumentConfigInfo)null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItemContextHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.SelectedForm == null)
                return;
            this.SelectedForm.ShowContextHelp();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeListConfig_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// The keyboard menu key opens the same context menu as a right-click, for the focused
        /// node. Nothing opens when the focused row has no row info.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeListConfig_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Apps)
                return;
            DevExpress.XtraTreeList.ViewInfo.RowInfo rowInfo = this.treeListConfig.ViewInfo.RowsInfo[this.treeListConfig.FocusedNode];
            Point point = Point.Empty;
            if (rowInfo != null)
            {
                Rectangle bounds = ((DevExpress.XtraTreeList.ViewInfo.CellInfo)rowInfo.Cells[0]).Bounds;
                // The menu is anchored 3 pixels in from the left edge and 1 pixel below the row's
                // first cell, converted from tree coordinates to screen coordinates.
                point = new Point(bounds.Left + 3, bounds.Bottom + 1);
                point = ((Control)this.treeListConfig).PointToScreen(point);
                this.PopupConfigTree(this.treeListConfig.FocusedNode, point);
            }
        }

        /// <summary>
        /// Tree levels 1 and 2 use the 11-point font from InitializeSkins; the root at level 0 and
        /// deeper levels keep the default appearance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnNodeCellStyle(GetCustomNodeCellStyleEventArgs e)
        {
            if (e.Node.Level != 1 && e.Node.Level != 2)
                return;
            e.Appearance.Font = this.styleControllerMedium.Appearance.Font;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeListConfig_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            this.OnNodeCellStyle(e);
        }

        /// <summary>
        /// Replaces the default border painter with MyFormPainter, built from this form and its
        /// look-and-feel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new MyFormPainter(this, this.LookAndFeel);
        }

        /// <summary>
        /// Starts the given path in a new process. Disposing the Process object only releases its
        /// handle; the started program keeps running.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void Show(string path)
        {
            using (Process process = new Process())
            {
                process.StartInfo.FileName = path;
                process.Start();
            }
        }

        /// <summary>
        /// F7 switches the actions panel between docked and auto-hidden. When it is hidden nothing
        /// changes, but the key is still consumed and never reaches child forms.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            if (keyData == Keys.F7)
            {
                if (this.dockPanelActions.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible)
                    this.dockPanelActions.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
                else if (this.dockPanelActions.Visibility == DevExpress.XtraBars.Docking.DockVisibility.AutoHide)
                    this.dockPanelActions.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void barStaticItemNewVersion_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// The status-bar text about a new version. The item reacts to clicks only while this text
        /// is not blank: a blank value removes the handler and any other value adds it.
        /// </summary>
        public string ControlNewVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((BarItem)barStaticItemNewVersion).Caption;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                ((BarItem)barStaticItemNewVersion).Caption = value;
                if (string.IsNullOrWhiteSpace(value))
                {
                    ((BarItem)barStaticItemNewVersion).ItemClick -= this.barStaticItemNewVersion_ItemClick;
                }
                else
                {
                    ((BarItem)barStaticItemNewVersion).ItemClick += this.barStaticItemNewVersion_ItemClick;
                }
            }
        }

        /// <summary>
        /// When a control named "elmHostSurvey" is removed, compared without case, focus is handed
        /// back to the active MDI child.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void XtraForm1_ControlRemoved(object sender, ControlEventArgs e)
        {
            if (string.Compare(e.Control.Name, "elmHostSurvey", true) != 0)
                return;
            this.ActiveControl = (Control)base.ActiveMdiChild;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built control tree. The BarName values set here ("Tools", "Status bar",
        /// "NavigationReport") are the names barManager1_MergeItems looks up on child bar managers.
        /// The report tree panel and panelContainer1 are the root dock panels, and panelContainer1
        /// holds the table-of-contents, actions and help panels as tabs on the right. The event
        /// handlers of this form are wired here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = (IContainer)new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFormBase));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barMain = new DevExpress.XtraBars.Bar();
            this.barButtonItemOpen2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemContextHelp = new DevExpress.XtraBars.BarButtonItem();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItemsFile = new DevExpress.XtraBars.BarSubItem();
            this.barButtonMenuItemOpen = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExit = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemTools = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemLicense = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemWindows = new DevExpress.XtraBars.BarSubItem();
            this.barMdiChildrenList = new DevExpress.XtraBars.BarMdiChildrenListItem();
            this.barCheckItemActionPanel = new DevExpress.XtraBars.BarCheckItem();
            this.barSubItemHelp = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemContents = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCheckUpdates = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAbout = new DevExpress.XtraBars.BarButtonItem();
            this.barNavigation = new DevExpress.XtraBars.Bar();
            this.barStaticItemNewVersion = new DevExpress.XtraBars.BarStaticItem();
            this.barNavigationReport = new DevExpress.XtraBars.Bar();
            this.barMainMenu = new DevExpress.XtraBars.Bar();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.barButtonItemOpen = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEventCleaner = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItemSeparator = new DevExpress.XtraBars.BarStaticItem();
            this.customDockManager1 = new ObtaTia.DocumentLibrary.Controls.CustomDockManager(this.components);
            this.panelContainer1 = new ObtaTia.DocumentLibrary.Controls.CustomDockPanel();
            this.dockPanelActions = new ObtaTia.DocumentLibrary.Controls.CustomDockPanel();
            this.controlContainer1 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.navBarControlActions = new DevExpress.XtraNavBar.NavBarControl();
            this.dockPanelToc = new ObtaTia.DocumentLibrary.Controls.CustomDockPanel();
            this.dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.treeListToc = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumnTocKey = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnTocName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dockPanelHelp = new ObtaTia.DocumentLibrary.Controls.CustomDockPanel();
            this.customDockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.dockPanelReportTree = new ObtaTia.DocumentLibrary.Controls.CustomDockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.treeListConfig = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnKey = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnPath = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnSort = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageCollectionNormal = new DevExpress.Utils.ImageCollection(this.components);
            this.imageCollectionConfigsTreeNormal = new DevExpress.Utils.ImageCollection(this.components);
            this.xtraTabbedMdiManager1 = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager(this.components);
            this.contextMenu1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CloseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeAllButThisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllReportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openConfigDialog = new System.Windows.Forms.OpenFileDialog();
            this.popupMenuConfigTree = new DevExpress.XtraBars.PopupMenu(this.components);
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.styleControllerMedium = new DevExpress.XtraEditors.StyleController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customDockManager1)).BeginInit();
            this.panelContainer1.SuspendLayout();
            this.dockPanelActions.SuspendLayout();
            this.controlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControlActions)).BeginInit();
            this.dockPanelToc.SuspendLayout();
            this.dockPanel2_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListToc)).BeginInit();
            this.dockPanelHelp.SuspendLayout();
            this.dockPanelReportTree.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionConfigsTreeNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabbedMdiManager1)).BeginInit();
            this.contextMenu1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuConfigTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barMain,
            this.bar2,
            this.barNavigation,
            this.barNavigationReport,
            this.barMainMenu});
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemOpen,
            this.barSubItemsFile,
            this.barSubItemHelp,
            this.barSubItemWindows,
            this.barMdiChildrenList,
            this.barButtonItemContents,
            this.barButtonItemAbout,
            this.barButtonMenuItemOpen,
            this.barButtonItemExit,
            this.barButtonItemOpen2,
            this.barButtonItem1,
            this.barCheckItemActionPanel,
            this.barSubItemTools,
            this.barButtonItemLicense,
            this.barButtonItemContextHelp,
            this.barButtonItemOptions,
            this.barButtonItemEventCleaner,
            this.barButtonItem2,
            this.barButtonItemCheckUpdates,
            this.barStaticItemSeparator,
            this.barStaticItemNewVersion});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 29;
            this.barManager1.StatusBar = this.barNavigation;
            this.barManager1.Merge += new DevExpress.XtraBars.BarManagerMergeEventHandler(this.barManager1_MergeItems);
            this.barManager1.UnMerge += new DevExpress.XtraBars.BarManagerMergeEventHandler(this.barManager1_UnMergeItems);
            // 
            // barMain
            // 
            this.barMain.BarName = "Tools";
            this.barMain.DockCol = 1;
            this.barMain.DockRow = 0;
            this.barMain.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMain.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOpen2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemContextHelp, true)});
            this.barMain.Offset = 190;
            this.barMain.OptionsBar.AllowQuickCustomization = false;
            this.barMain.OptionsBar.DisableClose = true;
            this.barMain.OptionsBar.DisableCustomization = true;
            this.barMain.OptionsBar.DrawDragBorder = false;
            resources.ApplyResources(this.barMain, "bar1");
            // 
            // barButtonItemOpen2
            // 
            resources.ApplyResources(this.barButtonItemOpen2, "barButtonItemOpen2");
            this.barButtonItemOpen2.Id = 13;
            this.barButtonItemOpen2.MergeOrder = 4;
            this.barButtonItemOpen2.Name = "barButtonItemOpen2";
            this.barButtonItemOpen2.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItemOpen2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonOpen_ItemClick);
            // 
            // barButtonItemContextHelp
            // 
            resources.ApplyResources(this.barButtonItemContextHelp, "barButtonItemContextHelp");
            this.barButtonItemContextHelp.Id = 19;
            this.barButtonItemContextHelp.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F1);
            this.barButtonItemContextHelp.MergeOrder = 20;
            this.barButtonItemContextHelp.Name = "barButtonItemContextHelp";
            this.barButtonItemContextHelp.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItemContextHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemContextHelp_ItemClick);
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemsFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemTools),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemWindows),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemHelp)});
            this.bar2.Offset = 2;
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableClose = true;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barSubItemsFile
            // 
            resources.ApplyResources(this.barSubItemsFile, "barSubItem1");
            this.barSubItemsFile.Id = 1;
            this.barSubItemsFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonMenuItemOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExit)});
            this.barSubItemsFile.MergeType = DevExpress.XtraBars.BarMenuMerge.MergeItems;
            this.barSubItemsFile.Name = "barSubItem1";
            // 
            // barButtonMenuItemOpen
            // 
            resources.ApplyResources(this.barButtonMenuItemOpen, "barButtonMenuItemOpen");
            this.barButtonMenuItemOpen.Id = 10;
            this.barButtonMenuItemOpen.MergeOrder = 7;
            this.barButtonMenuItemOpen.Name = "barButtonMenuItemOpen";
            this.barButtonMenuItemOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonOpen_ItemClick);
            // 
            // barButtonItemExit
            // 
            resources.ApplyResources(this.barButtonItemExit, "barButtonItemExit");
            this.barButtonItemExit.Id = 11;
            this.barButtonItemExit.MergeOrder = 20;
            this.barButtonItemExit.Name = "barButtonItemExit";
            this.barButtonItemExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExit_ItemClick);
            // 
            // barSubItemTools
            // 
            resources.ApplyResources(this.barSubItemTools, "barSubItemTools");
            this.barSubItemTools.Id = 17;
            this.barSubItemTools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLicense),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOptions)});
            this.barSubItemTools.MergeType = DevExpress.XtraBars.BarMenuMerge.MergeItems;
            this.barSubItemTools.Name = "barSubItemTools";
            // 
            // barButtonItemLicense
            // 
            resources.ApplyResources(this.barButtonItemLicense, "barButtonItemLicense");
            this.barButtonItemLicense.Id = 18;
            this.barButtonItemLicense.Name = "barButtonItemLicense";
            this.barButtonItemLicense.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItemLicense.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemLicense_ItemClick);
            // 
            // barButtonItemOptions
            // 
            resources.ApplyResources(this.barButtonItemOptions, "barButtonItemOptions");
            this.barButtonItemOptions.Id = 21;
            this.barButtonItemOptions.Name = "barButtonItemOptions";
            this.barButtonItemOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemOptions_ItemClick);
            // 
            // barSubItemWindows
            // 
            resources.ApplyResources(this.barSubItemWindows, "barSubItemWindows");
            this.barSubItemWindows.Id = 4;
            this.barSubItemWindows.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barMdiChildrenList),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemActionPanel, true)});
            this.barSubItemWindows.MergeOrder = 10;
            this.barSubItemWindows.Name = "barSubItemWindows";
            // 
            // barMdiChildrenList
            // 
            resources.ApplyResources(this.barMdiChildrenList, "barMdiChildrenListItem1");
            this.barMdiChildrenList.Id = 7;
            this.barMdiChildrenList.Name = "barMdiChildrenListItem1";
            // 
            // barCheckItemActionPanel
            // 
            resources.ApplyResources(this.barCheckItemActionPanel, "barCheckItemActionPanel");
            this.barCheckItemActionPanel.Id = 16;
            this.barCheckItemActionPanel.Name = "barCheckItemActionPanel";
            this.barCheckItemActionPanel.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItem1_CheckedChanged);
            // 
            // barSubItemHelp
            // 
            resources.ApplyResources(this.barSubItemHelp, "barSubItem2");
            this.barSubItemHelp.Id = 3;
            this.barSubItemHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemContents),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCheckUpdates, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAbout)});
            this.barSubItemHelp.MergeOrder = 12;
            this.barSubItemHelp.Name = "barSubItem2";
            // 
            // barButtonItemContents
            // 
            resources.ApplyResources(this.barButtonItemContents, "barButtonItemContents");
            this.barButtonItemContents.Id = 8;
            this.barButtonItemContents.Name = "barButtonItemContents";
            this.barButtonItemContents.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemContents_ItemClick);
            // 
            // barButtonItemCheckUpdates
            // 
            resources.ApplyResources(this.barButtonItemCheckUpdates, "barButtonItemCheckUpdates");
            this.barButtonItemCheckUpdates.Id = 24;
            this.barButtonItemCheckUpdates.Name = "barButtonItemCheckUpdates";
            this.barButtonItemCheckUpdates.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCheckUpdates_ItemClick);
            // 
            // barButtonItemAbout
            // 
            resources.ApplyResources(this.barButtonItemAbout, "barButtonItemAbout");
            this.barButtonItemAbout.Id = 9;
            this.barButtonItemAbout.Name = "barButtonItemAbout";
            this.barButtonItemAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAbout_ItemClick);
            // 
            // barNavigation
            // 
            this.barNavigation.BarName = "Status bar";
            this.barNavigation.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.barNavigation.DockCol = 0;
            this.barNavigation.DockRow = 0;
            this.barNavigation.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barNavigation.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemNewVersion)});
            this.barNavigation.OptionsBar.AllowQuickCustomization = false;
            this.barNavigation.OptionsBar.DisableClose = true;
            this.barNavigation.OptionsBar.DisableCustomization = true;
            this.barNavigation.OptionsBar.DrawDragBorder = false;
            this.barNavigation.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.barNavigation, "bar3");
            // 
            // barStaticItemNewVersion
            // 
            this.barStaticItemNewVersion.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barStaticItemNewVersion.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            this.barStaticItemNewVersion.Id = 28;
            this.barStaticItemNewVersion.ItemAppearance.Normal.ForeColor = ((System.Drawing.Color)(resources.GetObject("barStaticItemNewVersion.ItemAppearance.Normal.ForeColor")));
            this.barStaticItemNewVersion.ItemAppearance.Normal.Options.UseForeColor = true;
            this.barStaticItemNewVersion.MergeOrder = 4;
            this.barStaticItemNewVersion.Name = "barStaticItemNewVersion";
            this.barStaticItemNewVersion.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barNavigationReport
            // 
            this.barNavigationReport.BarName = "Custom 5";
            this.barNavigationReport.DockCol = 2;
            this.barNavigationReport.DockRow = 0;
            this.barNavigationReport.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barNavigationReport.Offset = 297;
            this.barNavigationReport.OptionsBar.AllowQuickCustomization = false;
            this.barNavigationReport.OptionsBar.DisableClose = true;
            this.barNavigationReport.OptionsBar.DisableCustomization = true;
            this.barNavigationReport.OptionsBar.DrawDragBorder = false;
            resources.ApplyResources(this.barNavigationReport, "barNavigation");
            // 
            // barMainMenu
            // 
            this.barMainMenu.BarName = "NavigationReport";
            this.barMainMenu.DockCol = 3;
            this.barMainMenu.DockRow = 0;
            this.barMainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMainMenu.Offset = 202;
            this.barMainMenu.OptionsBar.AllowQuickCustomization = false;
            this.barMainMenu.OptionsBar.DisableClose = true;
            this.barMainMenu.OptionsBar.DisableCustomization = true;
            this.barMainMenu.OptionsBar.DrawDragBorder = false;
            resources.ApplyResources(this.barMainMenu, "barNavigationReport");
            this.barMainMenu.Visible = false;
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            this.barAndDockingController1.PropertiesBar.DefaultGlyphSize = new System.Drawing.Size(16, 16);
            this.barAndDockingController1.PropertiesBar.DefaultLargeGlyphSize = new System.Drawing.Size(32, 32);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("images.ImageStream")));
            // 
            // barButtonItemOpen
            // 
            resources.ApplyResources(this.barButtonItemOpen, "barButtonItemOpen");
            this.barButtonItemOpen.Id = 0;
            this.barButtonItemOpen.ImageIndex = 9;
            this.barButtonItemOpen.MergeOrder = 4;
            this.barButtonItemOpen.Name = "barButtonItemOpen";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 14;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItemEventCleaner
            // 
            resources.ApplyResources(this.barButtonItemEventCleaner, "barButtonItemEventCleaner");
            this.barButtonItemEventCleaner.Id = 22;
            this.barButtonItemEventCleaner.Name = "barButtonItemEventCleaner";
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 23;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barStaticItemSeparator
            // 
            resources.ApplyResources(this.barStaticItemSeparator, "barStaticItem1");
            this.barStaticItemSeparator.Id = 27;
            this.barStaticItemSeparator.Name = "barStaticItem1";
            this.barStaticItemSeparator.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // customDockManager1
            // 
            this.customDockManager1.Controller = this.barAndDockingController1;
            this.customDockManager1.Form = this;
            this.customDockManager1.MenuManager = this.barManager1;
            this.customDockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.panelContainer1,
            this.dockPanelReportTree});
            this.customDockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // panelContainer1
            // 
            this.panelContainer1.ActiveChild = this.dockPanelActions;
            this.panelContainer1.Controls.Add(this.dockPanelToc);
            this.panelContainer1.Controls.Add(this.dockPanelActions);
            this.panelContainer1.Controls.Add(this.dockPanelHelp);
            this.panelContainer1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.panelContainer1.FloatVertical = true;
            this.panelContainer1.ID = new System.Guid("deee30b2-6637-424e-a761-bb8af1bc0b4e");
            resources.ApplyResources(this.panelContainer1, "panelContainer1");
            this.panelContainer1.Name = "panelContainer1";
            this.panelContainer1.OriginalSize = new System.Drawing.Size(210, 490);
            this.panelContainer1.ShowHeaderCaption = true;
            this.panelContainer1.Tabbed = true;
            // 
            // dockPanelActions
            // 
            this.dockPanelActions.Controls.Add(this.controlContainer1);
            this.dockPanelActions.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanelActions.FloatVertical = true;
            this.dockPanelActions.ID = new System.Guid("43f286f6-da55-44d1-9265-2485054ac5d4");
            resources.ApplyResources(this.dockPanelActions, "dockPanelActions");
            this.dockPanelActions.Name = "dockPanelActions";
            this.dockPanelActions.OriginalSize = new System.Drawing.Size(202, 481);
            this.dockPanelActions.ShowHeaderCaption = true;
            this.dockPanelActions.VisibilityChanged += new DevExpress.XtraBars.Docking.VisibilityChangedEventHandler(this.dockPanelActions_VisibilityChanged);
            this.dockPanelActions.DockChanged += new System.EventHandler(this.dockPanelActions_DockChanged);
            // 
            // controlContainer1
            // 
            this.controlContainer1.Controls.Add(this.navBarControlActions);
            resources.ApplyResources(this.controlContainer1, "controlContainer1");
            this.controlContainer1.Name = "controlContainer1";
            // 
            // navBarControlActions
            // 
            this.navBarControlActions.ActiveGroup = null;
            this.navBarControlActions.Appearance.Background.BackColor = ((System.Drawing.Color)(resources.GetObject("navBarControlActions.Appearance.Background.BackColor")));
            this.navBarControlActions.Appearance.Background.Options.UseBackColor = true;
            this.navBarControlActions.Appearance.GroupHeader.BackColor = ((System.Drawing.Color)(resources.GetObject("navBarControlActions.Appearance.GroupHeader.BackColor")));
            this.navBarControlActions.Appearance.GroupHeader.ForeColor = ((System.Drawing.Color)(resources.GetObject("navBarControlActions.Appearance.GroupHeader.ForeColor")));
            this.navBarControlActions.Appearance.GroupHeader.Options.UseBackColor = true;
            this.navBarControlActions.Appearance.GroupHeader.Options.UseForeColor = true;
            this.navBarControlActions.Appearance.GroupHeader.Options.UseTextOptions = true;
            this.navBarControlActions.Appearance.GroupHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.navBarControlActions.Appearance.Item.ForeColor = ((System.Drawing.Color)(resources.GetObject("navBarControlActions.Appearance.Item.ForeColor")));
            this.navBarControlActions.Appearance.Item.Options.UseForeColor = true;
            this.navBarControlActions.Appearance.Item.Options.UseTextOptions = true;
            this.navBarControlActions.Appearance.Item.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.navBarControlActions.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.navBarControlActions.ContentButtonHint = null;
            resources.ApplyResources(this.navBarControlActions, "navBarControlActions");
            this.navBarControlActions.LookAndFeel.SkinName = "UlDockPanelNavBarSkin";
            this.navBarControlActions.LookAndFeel.UseDefaultLookAndFeel = false;
            this.navBarControlActions.Name = "navBarControlActions";
            this.navBarControlActions.OptionsNavPane.ExpandedWidth = ((int)(resources.GetObject("resource.ExpandedWidth")));
            this.navBarControlActions.SmallImages = this.imageCollection1;
            this.navBarControlActions.StoreDefaultPaintStyleName = true;
            // 
            // dockPanelToc
            // 
            this.dockPanelToc.Controls.Add(this.dockPanel2_Container);
            this.dockPanelToc.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanelToc.ID = new System.Guid("a2f5540e-968e-4a93-b64b-b839aa588898");
            resources.ApplyResources(this.dockPanelToc, "dockPanelToc");
            this.dockPanelToc.Name = "dockPanelToc";
            this.dockPanelToc.OriginalSize = new System.Drawing.Size(202, 481);
            this.dockPanelToc.ShowHeaderCaption = true;
            // 
            // dockPanel2_Container
            // 
            this.dockPanel2_Container.Controls.Add(this.treeListToc);
            resources.ApplyResources(this.dockPanel2_Container, "dockPanel2_Container");
            this.dockPanel2_Container.Name = "dockPanel2_Container";
            // 
            // treeListToc
            // 
            this.treeListToc.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnTocKey,
            this.treeListColumnTocName});
            resources.ApplyResources(this.treeListToc, "treeListToc");
            this.treeListToc.Name = "treeListToc";
            this.treeListToc.OptionsBehavior.Editable = false;
            this.treeListToc.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.treeListToc.OptionsSelection.InvertSelection = true;
            this.treeListToc.OptionsView.ShowColumns = false;
            this.treeListToc.OptionsView.ShowFocusedFrame = false;
            this.treeListToc.OptionsView.ShowHorzLines = false;
            this.treeListToc.OptionsView.ShowIndicator = false;
            this.treeListToc.OptionsView.ShowVertLines = false;
            this.treeListToc.SelectImageList = this.imageList1;
            // 
            // treeListColumnTocKey
            // 
            resources.ApplyResources(this.treeListColumnTocKey, "treeListColumnTocKey");
            this.treeListColumnTocKey.FieldName = "Key";
            this.treeListColumnTocKey.Name = "treeListColumnTocKey";
            // 
            // treeListColumnTocName
            // 
            resources.ApplyResources(this.treeListColumnTocName, "treeListColumnTocName");
            this.treeListColumnTocName.FieldName = "Name";
            this.treeListColumnTocName.Name = "treeListColumnTocName";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "domaines.ico");
            this.imageList1.Images.SetKeyName(3, "rapport.ico");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            this.imageList1.Images.SetKeyName(7, "");
            this.imageList1.Images.SetKeyName(8, "");
            this.imageList1.Images.SetKeyName(9, "");
            this.imageList1.Images.SetKeyName(10, "");
            this.imageList1.Images.SetKeyName(11, "");
            this.imageList1.Images.SetKeyName(12, "");
            this.imageList1.Images.SetKeyName(13, "");
            this.imageList1.Images.SetKeyName(14, "");
            this.imageList1.Images.SetKeyName(15, "");
            this.imageList1.Images.SetKeyName(16, "");
            this.imageList1.Images.SetKeyName(17, "");
            this.imageList1.Images.SetKeyName(18, "");
            this.imageList1.Images.SetKeyName(19, "");
            this.imageList1.Images.SetKeyName(20, "");
            this.imageList1.Images.SetKeyName(21, "");
            this.imageList1.Images.SetKeyName(22, "");
            this.imageList1.Images.SetKeyName(23, "");
            this.imageList1.Images.SetKeyName(24, "CLOSE.png");
            this.imageList1.Images.SetKeyName(25, "DOMAINCONTROLLERS.ico");
            this.imageList1.Images.SetKeyName(26, "IIS.ico");
            this.imageList1.Images.SetKeyName(27, "added_removed.ico");
            this.imageList1.Images.SetKeyName(28, "taches planifiees.ico");
            this.imageList1.Images.SetKeyName(29, "ADDITIONNAL_DATA.ico");
            this.imageList1.Images.SetKeyName(30, "notification.ico");
            this.imageList1.Images.SetKeyName(31, "options.ico");
            this.imageList1.Images.SetKeyName(32, "devices.ico");
            this.imageList1.Images.SetKeyName(33, "licence key.ico");
            this.imageList1.Images.SetKeyName(34, "system slots.ico");
            this.imageList1.Images.SetKeyName(35, "network drive.ico");
            this.imageList1.Images.SetKeyName(36, "autorun.ico");
            this.imageList1.Images.SetKeyName(37, "windows components.ico");
            this.imageList1.Images.SetKeyName(38, "plus.ico");
            this.imageList1.Images.SetKeyName(39, "moins.ico");
            this.imageList1.Images.SetKeyName(40, "db_manager.ico");
            this.imageList1.Images.SetKeyName(41, "reporter.ico");
            this.imageList1.Images.SetKeyName(42, "server_png24.png");
            this.imageList1.Images.SetKeyName(43, "reporter_png24.png");
            this.imageList1.Images.SetKeyName(44, "database_png8.png");
            this.imageList1.Images.SetKeyName(45, "session_report_png24.png");
            this.imageList1.Images.SetKeyName(46, "tables_png24.png");
            this.imageList1.Images.SetKeyName(47, "database_manager_png24.png");
            this.imageList1.Images.SetKeyName(48, "tables.ico");
            this.imageList1.Images.SetKeyName(49, "table.ico");
            // 
            // dockPanelHelp
            // 
            this.dockPanelHelp.Controls.Add(this.customDockPanel1_Container);
            this.dockPanelHelp.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanelHelp.ID = new System.Guid("01cfd84f-1d07-45a0-a99d-15a0847ad8d4");
            resources.ApplyResources(this.dockPanelHelp, "dockPanelHelp");
            this.dockPanelHelp.Name = "dockPanelHelp";
            this.dockPanelHelp.OriginalSize = new System.Drawing.Size(202, 481);
            this.dockPanelHelp.ShowHeaderCaption = true;
            // 
            // customDockPanel1_Container
            // 
            resources.ApplyResources(this.customDockPanel1_Container, "customDockPanel1_Container");
            this.customDockPanel1_Container.Name = "customDockPanel1_Container";
            // 
            // dockPanelReportTree
            // 
            this.dockPanelReportTree.Controls.Add(this.dockPanel1_Container);
            this.dockPanelReportTree.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dockPanelReportTree.ID = new System.Guid("9dc5a32f-9568-4aa0-9f9f-e1acf1a2be50");
            resources.ApplyResources(this.dockPanelReportTree, "dockPanelReportTree");
            this.dockPanelReportTree.Name = "dockPanelReportTree";
            this.dockPanelReportTree.Options.ShowCloseButton = false;
            this.dockPanelReportTree.OriginalSize = new System.Drawing.Size(232, 490);
            this.dockPanelReportTree.ShowHeaderCaption = false;
            this.dockPanelReportTree.VisibilityChanged += new DevExpress.XtraBars.Docking.VisibilityChangedEventHandler(this.dockPanelReportTree_VisibilityChanged);
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.treeListConfig);
            resources.ApplyResources(this.dockPanel1_Container, "dockPanel1_Container");
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            // 
            // treeListConfig
            // 
            this.treeListConfig.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListConfig.Appearance.Empty.BackColor")));
            this.treeListConfig.Appearance.Empty.Options.UseBackColor = true;
            this.treeListConfig.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListConfig.Appearance.FocusedCell.BackColor")));
            this.treeListConfig.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListConfig.Appearance.FocusedCell.ForeColor")));
            this.treeListConfig.Appearance.FocusedCell.Options.UseBackColor = true;
            this.treeListConfig.Appearance.FocusedCell.Options.UseForeColor = true;
            this.treeListConfig.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListConfig.Appearance.FocusedRow.BackColor")));
            this.treeListConfig.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListConfig.Appearance.FocusedRow.ForeColor")));
            this.treeListConfig.Appearance.FocusedRow.Options.UseBackColor = true;
            this.treeListConfig.Appearance.FocusedRow.Options.UseForeColor = true;
            this.treeListConfig.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListConfig.Appearance.HideSelectionRow.BackColor")));
            this.treeListConfig.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.treeListConfig.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListConfig.Appearance.Row.BackColor")));
            this.treeListConfig.Appearance.Row.Options.UseBackColor = true;
            this.treeListConfig.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListConfig.Appearance.SelectedRow.BackColor")));
            this.treeListConfig.Appearance.SelectedRow.Options.UseBackColor = true;
            this.treeListConfig.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.treeListConfig.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnName,
            this.treeListColumnKey,
            this.treeListColumnPath,
            this.treeListColumnSort,
            this.treeListColumnDescription});
            resources.ApplyResources(this.treeListConfig, "treeListConfig");
            this.treeListConfig.Name = "treeListConfig";
            this.treeListConfig.OptionsBehavior.Editable = false;
            this.treeListConfig.OptionsView.ShowColumns = false;
            this.treeListConfig.OptionsView.ShowFocusedFrame = false;
            this.treeListConfig.OptionsView.ShowHorzLines = false;
            this.treeListConfig.OptionsView.ShowIndentAsRowStyle = true;
            this.treeListConfig.OptionsView.ShowIndicator = false;
            this.treeListConfig.OptionsView.ShowRoot = false;
            this.treeListConfig.OptionsView.ShowVertLines = false;
            this.treeListConfig.SelectImageList = this.imageCollectionNormal;
            this.treeListConfig.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.treeListConfig_NodeCellStyle);
            this.treeListConfig.BeforeCollapse += new DevExpress.XtraTreeList.BeforeCollapseEventHandler(this.treeListConfig_BeforeCollapse);
            this.treeListConfig.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.treeListConfig_BeforeDragNode);
            this.treeListConfig.AfterCollapse += new DevExpress.XtraTreeList.NodeEventHandler(this.treeListConfig_AfterCollapse);
            this.treeListConfig.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListConfig_FocusedNodeChanged);
            this.treeListConfig.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeListConfig_CustomDrawNodeCell);
            this.treeListConfig.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeListConfig_DragDrop);
            this.treeListConfig.DragOver += new System.Windows.Forms.DragEventHandler(this.treeListConfig_DragOver);
            this.treeListConfig.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.treeListConfig_KeyPress);
            this.treeListConfig.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeListConfig_KeyUp);
            this.treeListConfig.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeListConfig_MouseClick);
            // 
            // treeListColumnName
            // 
            resources.ApplyResources(this.treeListColumnName, "treeListColumnName");
            this.treeListColumnName.FieldName = "Name";
            this.treeListColumnName.Name = "treeListColumnName";
            // 
            // treeListColumnKey
            // 
            resources.ApplyResources(this.treeListColumnKey, "treeListColumnKey");
            this.treeListColumnKey.FieldName = "Key";
            this.treeListColumnKey.Name = "treeListColumnKey";
            // 
            // treeListColumnPath
            // 
            resources.ApplyResources(this.treeListColumnPath, "treeListColumnPath");
            this.treeListColumnPath.FieldName = "Path";
            this.treeListColumnPath.Name = "treeListColumnPath";
            // 
            // treeListColumnSort
            // 
            resources.ApplyResources(this.treeListColumnSort, "treeListColumnSort");
            this.treeListColumnSort.FieldName = "Sort";
            this.treeListColumnSort.Name = "treeListColumnSort";
            // 
            // treeListColumnDescription
            // 
            resources.ApplyResources(this.treeListColumnDescription, "treeListColumnDescription");
            this.treeListColumnDescription.FieldName = "Description";
            this.treeListColumnDescription.Name = "treeListColumnDescription";
            // 
            // imageCollectionNormal
            // 
            this.imageCollectionNormal.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionNormal.ImageStream")));
            this.imageCollectionNormal.Images.SetKeyName(0, "Dashboard_Normal.png");
            this.imageCollectionNormal.Images.SetKeyName(1, "Servers_Normal.png");
            this.imageCollectionNormal.Images.SetKeyName(2, "Server_Normal.png");
            this.imageCollectionNormal.Images.SetKeyName(3, "Reporter_Normal.png");
            this.imageCollectionNormal.Images.SetKeyName(4, "Reports_Normal.png");
            this.imageCollectionNormal.Images.SetKeyName(5, "Database_Normal.png");
            this.imageCollectionNormal.Images.SetKeyName(6, "Table_Normal.png");
            this.imageCollectionNormal.Images.SetKeyName(7, "Scheduler.png");
            this.imageCollectionNormal.Images.SetKeyName(8, "Request_Normal.png");
            this.imageCollectionNormal.Images.SetKeyName(9, "transparent-icon.png");
            this.imageCollectionNormal.Images.SetKeyName(10, "Dashboard_On.png");
            this.imageCollectionNormal.Images.SetKeyName(11, "Servers_On.png");
            this.imageCollectionNormal.Images.SetKeyName(12, "Server_On.png");
            this.imageCollectionNormal.Images.SetKeyName(13, "Reporter_On.png");
            this.imageCollectionNormal.Images.SetKeyName(14, "Reports_On.png");
            this.imageCollectionNormal.Images.SetKeyName(15, "Database_On.png");
            this.imageCollectionNormal.Images.SetKeyName(16, "Table_On.png");
            this.imageCollectionNormal.Images.SetKeyName(17, "Scheduler_On.png");
            this.imageCollectionNormal.Images.SetKeyName(18, "Request_On.png");
            this.imageCollectionNormal.Images.SetKeyName(19, "transparent-icon.png");
            this.imageCollectionNormal.Images.SetKeyName(20, "Server_Disconnected.png");
            this.imageCollectionNormal.Images.SetKeyName(21, "Advanced.png");
            // 
            // imageCollectionConfigsTreeNormal
            // 
            this.imageCollectionConfigsTreeNormal.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // xtraTabbedMdiManager1
            // 
            this.xtraTabbedMdiManager1.AllowDragDrop = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabbedMdiManager1.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InActiveTabPageHeaderAndOnMouseHover;
            this.xtraTabbedMdiManager1.Controller = this.barAndDockingController1;
            this.xtraTabbedMdiManager1.MdiParent = this;
            this.xtraTabbedMdiManager1.SelectedPageChanged += new System.EventHandler(this.xtraTabbedMdiManager1_SelectedPageChanged);
            this.xtraTabbedMdiManager1.PageAdded += new DevExpress.XtraTabbedMdi.MdiTabPageEventHandler(this.xtraTabbedMdiManager1_PageAdded);
            this.xtraTabbedMdiManager1.PageRemoved += new DevExpress.XtraTabbedMdi.MdiTabPageEventHandler(this.tabbedManager_PageRemoved);
            // 
            // contextMenu1
            // 
            this.contextMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CloseToolStripMenuItem,
            this.toolStripSeparator1,
            this.closeAllButThisToolStripMenuItem,
            this.closeAllReportsToolStripMenuItem});
            this.contextMenu1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenu1, "contextMenuStripTabControl");
            // 
            // CloseToolStripMenuItem
            // 
            this.CloseToolStripMenuItem.Name = "CloseToolStripMenuItem";
            resources.ApplyResources(this.CloseToolStripMenuItem, "CloseToolStripMenuItem");
            this.CloseToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // closeAllButThisToolStripMenuItem
            // 
            this.closeAllButThisToolStripMenuItem.Name = "closeAllButThisToolStripMenuItem";
            resources.ApplyResources(this.closeAllButThisToolStripMenuItem, "closeAllButThisToolStripMenuItem");
            this.closeAllButThisToolStripMenuItem.Click += new System.EventHandler(this.closeAllButThisToolStripMenuItem_Click);
            // 
            // closeAllReportsToolStripMenuItem
            // 
            this.closeAllReportsToolStripMenuItem.Name = "closeAllReportsToolStripMenuItem";
            resources.ApplyResources(this.closeAllReportsToolStripMenuItem, "closeAllReportsToolStripMenuItem");
            this.closeAllReportsToolStripMenuItem.Click += new System.EventHandler(this.closeAllReportsToolStripMenuItem_Click);
            // 
            // openConfigDialog
            // 
            this.openConfigDialog.DefaultExt = "xml";
            resources.ApplyResources(this.openConfigDialog, "openConfigDialog");
            // 
            // popupMenuConfigTree
            // 
            this.popupMenuConfigTree.Manager = this.barManager1;
            this.popupMenuConfigTree.MenuAppearance.MenuCaption.Font = ((System.Drawing.Font)(resources.GetObject("popupMenuConfigTree.MenuAppearance.MenuCaption.Font")));
            this.popupMenuConfigTree.MenuAppearance.MenuCaption.Options.UseFont = true;
            this.popupMenuConfigTree.Name = "popupMenuConfigTree";
            this.popupMenuConfigTree.ShowCaption = true;
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "ServerManager2012";
            // 
            // MainFormBase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dockPanelReportTree);
            this.Controls.Add(this.panelContainer1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IsMdiContainer = true;
            this.Name = "MainFormBase";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFormBase_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainFormBase_FormClosed);
            this.Load += new System.EventHandler(this.MainFormBase_Load);
            this.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.XtraForm1_ControlRemoved);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customDockManager1)).EndInit();
            this.panelContainer1.ResumeLayout(false);
            this.dockPanelActions.ResumeLayout(false);
            this.controlContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControlActions)).EndInit();
            this.dockPanelToc.ResumeLayout(false);
            this.dockPanel2_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListToc)).EndInit();
            this.dockPanelHelp.ResumeLayout(false);
            this.dockPanelReportTree.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionConfigsTreeNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabbedMdiManager1)).EndInit();
            this.contextMenu1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuConfigTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
