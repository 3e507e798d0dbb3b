// Stand-in for DevExpress.XtraBars.BarManager (not served by any registry here): the manager shows its bars
// as WinForms strips in the four BarDockControls of its Form, runs the items' shortcuts, reports the link
// under the mouse, and merges the bars of the active MDI child into its own (Merge/UnMerge events).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class BarManager : Component, ISupportInitialize
    {
        static readonly List<BarManager> managers = new List<BarManager>();

        Control form;
        Bar mainMenu;
        Bar statusBar;
        BarAndDockingController controller;
        object images;
        int initCount;
        bool layoutPending;
        BarManager mergedChild;
        BarManager mergedInto;

        public BarManager()
        {
            Bars = new Bars(this);
            Items = new BarItems(this);
            DockControls = new BarDockControls(this);
            RepositoryItems = new BarRepositoryItemCollection();
            AllowCustomization = true;
            lock (managers) managers.Add(this);
        }

        public BarManager(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public event HighlightedLinkChangedEventHandler HighlightedLinkChanged;

        /// <summary>Raised when the bars of an activated MDI child are merged into this manager's bars.</summary>
        public event BarManagerMergeEventHandler Merge;

        /// <summary>Raised when the merged MDI child's bars are taken out again.</summary>
        public event BarManagerMergeEventHandler UnMerge;

        public Bars Bars { get; private set; }

        public BarItems Items { get; private set; }

        public BarDockControls DockControls { get; private set; }

        public BarRepositoryItemCollection RepositoryItems { get; private set; }

        public bool AllowCustomization { get; set; }

        public int MaxItemId { get; set; }

        /// <summary>The images items take by ImageIndex (an ImageCollection or ImageList).</summary>
        public object Images
        {
            get { return images; }
            set { images = value; RebuildAll(); }
        }

        public BarAndDockingController Controller
        {
            get { return controller; }
            set { controller = value; RebuildAll(); }
        }

        /// <summary>The bar shown as the menu strip.</summary>
        public Bar MainMenu
        {
            get { return mainMenu; }
            set { mainMenu = value; RebuildAll(); }
        }

        /// <summary>The bar shown as the status strip.</summary>
        public Bar StatusBar
        {
            get { return statusBar; }
            set { statusBar = value; RebuildAll(); }
        }

        /// <summary>The form (or user control) whose dock controls show the bars.</summary>
        public Control Form
        {
            get { return form; }
            set
            {
                if (form == value) return;
                Detach();
                form = value;
                Attach();
                LayoutBars();
            }
        }

        internal BarItemLink HighlightedLink { get; private set; }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0) initCount--;
            if (initCount == 0) LayoutBars();
        }

        internal void SetHighlightedLink(BarItemLink link)
        {
            if (HighlightedLink == link) return;
            BarItemLink previous = HighlightedLink;
            HighlightedLink = link;
            HighlightedLinkChangedEventHandler handler = HighlightedLinkChanged;
            if (handler != null) handler(this, new HighlightedLinkChangedEventArgs(link, previous));
        }

        void RebuildAll()
        {
            foreach (Bar bar in Bars) ((IBarLinksOwner)bar).OnLinksChanged();
            LayoutBars();
        }

        /// <summary>Places the strips of the visible bars into the dock control of their side.</summary>
        internal void LayoutBars()
        {
            if (initCount > 0 || form == null || layoutPending) return;
            layoutPending = true;
            try
            {
                foreach (BarDockControl dockControl in DockControls)
                {
                    List<Bar> shown = new List<Bar>();
                    if (mergedInto == null)
                    {
                        foreach (Bar bar in Bars)
                        {
                            if (bar.Visible && bar.MergedInto == null && bar.DockStyle == dockControl.DockStyle)
                                shown.Add(bar);
                        }
                    }
                    dockControl.Arrange(shown);
                }
            }
            finally
            {
                layoutPending = false;
            }
        }

        void Attach()
        {
            Form f = form as Form;
            if (f != null)
            {
                f.MdiChildActivate += OnMdiChildActivate;
                f.KeyPreview = true;
            }
            if (form != null) form.KeyDown += OnFormKeyDown;
        }

        void Detach()
        {
            if (form == null) return;
            Form f = form as Form;
            if (f != null) f.MdiChildActivate -= OnMdiChildActivate;
            form.KeyDown -= OnFormKeyDown;
        }

        /// <summary>Runs the item whose ItemShortcut is the pressed key (its own items, then the merged child's).</summary>
        void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled || e.KeyData == Keys.None) return;
            if (RunShortcut(e.KeyData) || (mergedChild != null && mergedChild.RunShortcut(e.KeyData)))
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        bool RunShortcut(Keys keys)
        {
            foreach (BarItem item in Items)
            {
                if (item.ItemShortcut.IsExist && item.ItemShortcut.Key == keys && item.Enabled)
                {
                    item.PerformClick(item.Links.Count > 0 ? item.Links[0] : null);
                    return true;
                }
            }
            return false;
        }

        void OnMdiChildActivate(object sender, EventArgs e)
        {
            Form parent = form as Form;
            Form child = parent != null ? parent.ActiveMdiChild : null;
            BarManager childManager = child != null ? FromForm(child) : null;
            if (childManager == mergedChild) return;
            if (mergedChild != null) UnMergeChild();
            if (childManager != null) MergeChild(childManager);
        }

        static BarManager FromForm(Control control)
        {
            lock (managers)
            {
                foreach (BarManager manager in managers)
                    if (manager.form == control) return manager;
            }
            return null;
        }

        void MergeChild(BarManager child)
        {
            mergedChild = child;
            child.mergedInto = this;
            child.LayoutBars();
            if (mainMenu != null && child.mainMenu != null) mainMenu.Merge(child.mainMenu);
            BarManagerMergeEventHandler handler = Merge;
            if (handler != null) handler(this, new BarManagerMergeEventArgs(child));
        }

        void UnMergeChild()
        {
            BarManager child = mergedChild;
            mergedChild = null;
            BarManagerMergeEventHandler handler = UnMerge;
            if (handler != null) handler(this, new BarManagerMergeEventArgs(child));
            if (mainMenu != null) mainMenu.UnMerge();
            child.mergedInto = null;
            child.LayoutBars();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mergedInto != null && mergedInto.mergedChild == this) mergedInto.UnMergeChild();
                Detach();
                form = null;
                lock (managers) managers.Remove(this);
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>The items of a manager. Removing an item removes its links from every bar and menu.</summary>
    public class BarItems : CollectionBase
    {
        readonly BarManager manager;

        internal BarItems(BarManager manager)
        {
            this.manager = manager;
        }

        public int Add(BarItem item)
        {
            if (List.Contains(item)) return List.IndexOf(item);
            return List.Add(item);
        }

        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items) Add(item);
        }

        public void Remove(BarItem item)
        {
            if (List.Contains(item)) List.Remove(item);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((BarItem)value).Manager = manager;
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            BarItem item = (BarItem)value;
            item.Manager = null;
            List<BarItemLinkCollection> owners = new List<BarItemLinkCollection>();
            foreach (BarItemLink link in item.Links)
                if (link.Links != null && !owners.Contains(link.Links)) owners.Add(link.Links);
            foreach (BarItemLinkCollection links in owners)
                links.RemoveWhere(l => l.Item == item);
        }
    }

    /// <summary>The dock controls of a manager, given the Top, Bottom, Left and Right sides in the order added.</summary>
    public class BarDockControls : CollectionBase
    {
        static readonly BarDockStyle[] Sides = { BarDockStyle.Top, BarDockStyle.Bottom, BarDockStyle.Left, BarDockStyle.Right };

        internal BarDockControls(BarManager manager)
        {
        }

        public int Add(BarDockControl dockControl)
        {
            return List.Add(dockControl);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            BarDockControl dockControl = (BarDockControl)value;
            // Unlike DevExpress, where each dock control's side comes from its own Dock setting,
            // this stub takes the side from the order the dock controls are added. The first four
            // added without a side become Top, Bottom, Left and Right in turn, so adding them in
            // another order gives them the wrong sides.
            if (dockControl.DockStyle == BarDockStyle.None && index < Sides.Length)
                dockControl.DockStyle = Sides[index];
        }
    }

    /// <summary>The repository items (in-place editors) of a manager.</summary>
    public class BarRepositoryItemCollection : CollectionBase
    {
        public int Add(RepositoryItem item) { return List.Add(item); }

        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items) Add(item);
        }
    }

    /// <summary>
    /// The area along one side of the form that holds the bars docked there: rows of strips in DockRow order,
    /// the strips of a row side by side in DockCol order.
    /// </summary>
    [ToolboxItem(false)]
    public class BarDockControl : Panel
    {
        readonly List<List<Bar>> rows = new List<List<Bar>>();
        BarDockStyle dockStyle = BarDockStyle.None;
        bool arranging;

        public BarDockControl()
        {
            TabStop = false;
            CausesValidation = false;
            Size = Size.Empty;
        }

        internal BarDockStyle DockStyle
        {
            get { return dockStyle; }
            set
            {
                dockStyle = value;
                switch (value)
                {
                    case BarDockStyle.Top: Dock = System.Windows.Forms.DockStyle.Top; break;
                    case BarDockStyle.Bottom: Dock = System.Windows.Forms.DockStyle.Bottom; break;
                    case BarDockStyle.Left: Dock = System.Windows.Forms.DockStyle.Left; break;
                    case BarDockStyle.Right: Dock = System.Windows.Forms.DockStyle.Right; break;
                }
            }
        }

        bool Vertical { get { return dockStyle == BarDockStyle.Left || dockStyle == BarDockStyle.Right; } }

        internal void Arrange(List<Bar> bars)
        {
            rows.Clear();
            bars.Sort((a, b) => a.DockRow != b.DockRow ? a.DockRow.CompareTo(b.DockRow) : a.DockCol.CompareTo(b.DockCol));
            foreach (Bar bar in bars)
            {
                List<Bar> last = rows.Count > 0 ? rows[rows.Count - 1] : null;
                // A whole-row bar starts a row of its own and ends it.
                if (last == null || last[0].DockRow != bar.DockRow || bar.IsWholeRow || last[last.Count - 1].IsWholeRow)
                    rows.Add(new List<Bar>());
                rows[rows.Count - 1].Add(bar);
            }
            SuspendLayout();
            List<Control> keep = new List<Control>();
            foreach (List<Bar> row in rows)
                foreach (Bar bar in row) keep.Add(bar.GetStrip());
            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                Control control = Controls[i];
                if (!keep.Contains(control))
                {
                    control.SizeChanged -= OnStripSizeChanged;
                    Controls.RemoveAt(i);
                }
            }
            foreach (Control strip in keep)
            {
                if (strip.Parent != this)
                {
                    Controls.Add(strip);
                    strip.SizeChanged += OnStripSizeChanged;
                }
                strip.Visible = true;
            }
            ResumeLayout(false);
            PerformLayout();
        }

        void OnStripSizeChanged(object sender, EventArgs e)
        {
            if (!arranging) PerformLayout();
        }

        /// <summary>The height a horizontal strip needs for its items (measured from the items, not the stretched strip).</summary>
        static int StripHeight(ToolStrip strip)
        {
            int height = 0;
            foreach (ToolStripItem item in strip.Items)
            {
                if (!item.Available) continue;
                height = Math.Max(height, item.GetPreferredSize(Size.Empty).Height + item.Margin.Vertical);
            }
            return Math.Max(height, 20) + strip.Padding.Vertical + 2;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (arranging) return;
            arranging = true;
            try
            {
                int across = 0;
                foreach (List<Bar> row in rows)
                {
                    int along = 0;
                    int thickness = 0;
                    for (int i = 0; i < row.Count; i++)
                    {
                        Bar bar = row[i];
                        ToolStrip strip = bar.GetStrip();
                        if (Vertical)
                        {
                            strip.AutoSize = true;
                            strip.Location = new Point(across, along);
                            along += strip.Height;
                            thickness = Math.Max(thickness, strip.Width);
                        }
                        else
                        {
                            if (bar.IsWholeRow)
                            {
                                strip.AutoSize = false;
                                strip.Bounds = new Rectangle(along, across, Math.Max(0, ClientSize.Width - along), StripHeight(strip));
                            }
                            else
                            {
                                strip.AutoSize = true;
                                strip.Location = new Point(along, across);
                            }
                            along += strip.Width;
                            thickness = Math.Max(thickness, strip.Height);
                        }
                    }
                    across += thickness;
                }
                if (Vertical)
                {
                    if (Width != across) Width = across;
                }
                else if (Height != across) Height = across;
            }
            finally
            {
                arranging = false;
            }
        }
    }

    /// <summary>The bar settings a controller shares with the managers using it (BarAndDockingController.PropertiesBar).</summary>
    public class BarManagerProperties
    {
        internal BarManagerProperties()
        {
            AllowLinkLighting = true;
            DefaultGlyphSize = new Size(16, 16);
            DefaultLargeGlyphSize = new Size(32, 32);
        }

        public bool AllowLinkLighting { get; set; }
        public Size DefaultGlyphSize { get; set; }
        public Size DefaultLargeGlyphSize { get; set; }
    }

    /// <summary>Settings shared by bar managers, dock managers and tabbed MDI managers.</summary>
    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController()
        {
            PropertiesBar = new BarManagerProperties();
        }

        public BarAndDockingController(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public BarManagerProperties PropertiesBar { get; private set; }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
