// Stand-in for DevExpress.XtraTabbedMdi (not served by any registry here): the manager shows each MDI child
// of its MdiParent as a tab above the MDI area (children are shown maximized, without border), activates
// the child of a clicked tab, and raises PageAdded, PageRemoved and SelectedPageChanged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraTab;

namespace DevExpress.XtraTabbedMdi
{
    public class MdiTabPageEventArgs : EventArgs
    {
        /// <summary>
        /// The page argument is ignored and these arguments expose no page in this stub, unlike
        /// DevExpress, where the event data gives the page that was added or removed.
        /// </summary>
        public MdiTabPageEventArgs(XtraMdiTabPage page)
        {
        }
    }

    public delegate void MdiTabPageEventHandler(object sender, MdiTabPageEventArgs e);

    /// <summary>The tab strip of a tabbed MDI manager (XtraMdiTabPage.TabControl).</summary>
    public class XtraMdiTabControl
    {
        internal XtraMdiTabControl(Control ownerControl)
        {
            OwnerControl = ownerControl;
        }

        /// <summary>The control drawing the tabs (mouse events on the tab headers come from it).</summary>
        public Control OwnerControl { get; private set; }
    }

    /// <summary>The tab of one MDI child.</summary>
    public class XtraMdiTabPage
    {
        readonly XtraTabbedMdiManager manager;
        Image image;

        internal XtraMdiTabPage(XtraTabbedMdiManager manager, Form mdiChild)
        {
            this.manager = manager;
            MdiChild = mdiChild;
            ImageIndex = -1;
            TabPage = new TabPage(mdiChild.Text);
        }

        internal TabPage TabPage { get; private set; }

        public Form MdiChild { get; private set; }

        public XtraMdiTabControl TabControl { get { return manager.TabControlInfo; } }

        public string Text
        {
            get { return TabPage.Text; }
            set { TabPage.Text = value; }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; manager.UpdateImage(this); }
        }

        /// <summary>
        /// ImageIndex is only stored in this stub and never read, so only Image puts an icon on the
        /// tab, unlike DevExpress, where the index picks an image from the manager's image list.
        /// </summary>
        public int ImageIndex { get; set; }
    }

    /// <summary>The pages of a tabbed MDI manager, in tab order; a page is also found by its MDI child.</summary>
    public class XtraMdiTabPageCollection : IEnumerable<XtraMdiTabPage>, IEnumerable
    {
        readonly List<XtraMdiTabPage> pages = new List<XtraMdiTabPage>();

        internal XtraMdiTabPageCollection() { }

        public int Count { get { return pages.Count; } }

        public XtraMdiTabPage this[int index] { get { return pages[index]; } }

        /// <summary>The page of <paramref name="mdiChild"/>, or null.</summary>
        public XtraMdiTabPage this[Form mdiChild] { get { return pages.Find(p => p.MdiChild == mdiChild); } }

        public int IndexOf(XtraMdiTabPage page) { return pages.IndexOf(page); }

        internal void Add(XtraMdiTabPage page) { pages.Add(page); }

        internal void Remove(XtraMdiTabPage page) { pages.Remove(page); }

        public IEnumerator<XtraMdiTabPage> GetEnumerator() { return pages.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return pages.GetEnumerator(); }
    }

    public class XtraTabbedMdiManager : Component, ISupportInitialize
    {
        readonly TabControl tabs;
        readonly ImageList tabImages = new ImageList();
        readonly Dictionary<Image, int> tabImageIndexes = new Dictionary<Image, int>();
        Form mdiParent;
        MdiClient mdiClient;
        XtraMdiTabPage selectedPage;
        bool syncing;

        public XtraTabbedMdiManager()
        {
            Pages = new XtraMdiTabPageCollection();
            tabs = new TabControl();
            tabs.Dock = DockStyle.Top;
            tabs.Height = 24;
            tabs.TabStop = false;
            tabs.Visible = false;
            tabs.ImageList = tabImages;
            tabs.SelectedIndexChanged += OnTabSelected;
            TabControlInfo = new XtraMdiTabControl(tabs);
            AllowDragDrop = DefaultBoolean.Default;
        }

        public XtraTabbedMdiManager(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public event MdiTabPageEventHandler PageAdded;

        public event MdiTabPageEventHandler PageRemoved;

        public event EventHandler SelectedPageChanged;

        public XtraMdiTabPageCollection Pages { get; private set; }

        /// <summary>
        /// Stored but never read in this stub, so tabs cannot be reordered by dragging, unlike
        /// DevExpress, where this setting lets the user drag tabs.
        /// </summary>
        public DefaultBoolean AllowDragDrop { get; set; }

        /// <summary>
        /// Stored but never read in this stub, so tabs show no close buttons, unlike DevExpress,
        /// where this mode decides when a tab shows its close button.
        /// </summary>
        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }

        public BarAndDockingController Controller { get; set; }

        internal XtraMdiTabControl TabControlInfo { get; private set; }

        /// <summary>The MDI container whose children get tabs.</summary>
        public Form MdiParent
        {
            get { return mdiParent; }
            set
            {
                if (mdiParent == value) return;
                if (mdiParent != null)
                {
                    mdiParent.MdiChildActivate -= OnMdiChildActivate;
                    mdiParent.Controls.Remove(tabs);
                }
                mdiParent = value;
                if (mdiParent != null)
                {
                    mdiParent.MdiChildActivate += OnMdiChildActivate;
                    mdiParent.Controls.Add(tabs);
                    PlaceTabs();
                    Sync();
                }
            }
        }

        /// <summary>The tab of the active MDI child; setting it activates that child.</summary>
        public XtraMdiTabPage SelectedPage
        {
            get { return selectedPage; }
            set
            {
                if (value == null || Pages.IndexOf(value) < 0) return;
                if (!value.MdiChild.IsDisposed && mdiParent != null && mdiParent.ActiveMdiChild != value.MdiChild)
                {
                    // Brought to front first: some WinForms runtimes take the topmost child as the active one.
                    value.MdiChild.BringToFront();
                    value.MdiChild.Activate();
                }
                Select(value);
            }
        }

        public void BeginInit() { }

        public void EndInit()
        {
            PlaceTabs();
            Sync();
        }

        /// <summary>Keeps the tab strip docked just before the MDI area (after the bars and dock panels).</summary>
        void PlaceTabs()
        {
            if (mdiParent == null) return;
            if (mdiClient == null)
            {
                foreach (Control control in mdiParent.Controls)
                {
                    MdiClient client = control as MdiClient;
                    if (client == null) continue;
                    mdiClient = client;
                    mdiClient.ControlAdded += delegate { Sync(); };
                    mdiClient.ControlRemoved += OnMdiClientControlRemoved;
                }
            }
            mdiParent.Controls.SetChildIndex(tabs, 0);
            if (mdiClient != null) mdiParent.Controls.SetChildIndex(mdiClient, 0);
        }

        void OnMdiChildActivate(object sender, EventArgs e)
        {
            PlaceTabs();
            Sync();
        }

        void OnMdiClientControlRemoved(object sender, ControlEventArgs e)
        {
            XtraMdiTabPage page = Pages[e.Control as Form];
            if (page != null) RemovePage(page);
        }

        /// <summary>Adds tabs for new MDI children and selects the tab of the active one.</summary>
        void Sync()
        {
            if (mdiParent == null || !mdiParent.IsMdiContainer || syncing) return;
            syncing = true;
            try
            {
                foreach (Form child in mdiParent.MdiChildren)
                    if (Pages[child] == null && !child.IsDisposed) AddPage(child);
                Form active = mdiParent.ActiveMdiChild;
                XtraMdiTabPage page = active != null ? Pages[active] : null;
                if (page != null) Select(page);
            }
            finally
            {
                syncing = false;
            }
        }

        void AddPage(Form child)
        {
            XtraMdiTabPage page = new XtraMdiTabPage(this, child);
            Pages.Add(page);
            child.FormBorderStyle = FormBorderStyle.None;
            child.ControlBox = false;
            child.WindowState = FormWindowState.Maximized;
            child.TextChanged += delegate { page.Text = child.Text; };
            child.Disposed += delegate { if (Pages.IndexOf(page) >= 0) RemovePage(page); };
            tabs.TabPages.Add(page.TabPage);
            tabs.Visible = true;
            MdiTabPageEventHandler handler = PageAdded;
            if (handler != null) handler(this, new MdiTabPageEventArgs(page));
        }

        void RemovePage(XtraMdiTabPage page)
        {
            Pages.Remove(page);
            bool wasSyncing = syncing;
            syncing = true;
            try { tabs.TabPages.Remove(page.TabPage); }
            finally { syncing = wasSyncing; }
            page.TabPage.Dispose();
            tabs.Visible = Pages.Count > 0;
            if (selectedPage == page)
            {
                selectedPage = null;
                // The page of the child active now. Mono makes it active without raising MdiChildActivate
                // (which merges its bars): activated again, it raises it.
                Form active = mdiParent != null ? mdiParent.ActiveMdiChild : null;
                if (active != null && Pages[active] != null)
                {
                    active.Activate();
                    Select(Pages[active]);
                }
            }
            MdiTabPageEventHandler handler = PageRemoved;
            if (handler != null) handler(this, new MdiTabPageEventArgs(page));
        }

        void Select(XtraMdiTabPage page)
        {
            bool wasSyncing = syncing;
            syncing = true;
            try
            {
                if (tabs.SelectedTab != page.TabPage) tabs.SelectedTab = page.TabPage;
            }
            finally
            {
                syncing = wasSyncing;
            }
            if (selectedPage == page) return;
            selectedPage = page;
            EventHandler handler = SelectedPageChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        void OnTabSelected(object sender, EventArgs e)
        {
            if (syncing || tabs.SelectedIndex < 0 || tabs.SelectedIndex >= Pages.Count) return;
            SelectedPage = Pages[tabs.SelectedIndex];
        }

        internal void UpdateImage(XtraMdiTabPage page)
        {
            if (page.Image == null)
            {
                page.TabPage.ImageIndex = -1;
                return;
            }
            int index;
            if (!tabImageIndexes.TryGetValue(page.Image, out index))
            {
                tabImages.Images.Add(page.Image);
                index = tabImages.Images.Count - 1;
                tabImageIndexes[page.Image] = index;
            }
            page.TabPage.ImageIndex = index;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mdiParent != null) mdiParent.MdiChildActivate -= OnMdiChildActivate;
                tabImages.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
