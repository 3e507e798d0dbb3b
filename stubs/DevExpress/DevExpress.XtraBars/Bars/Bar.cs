// Stand-in for DevExpress.XtraBars.Bar (not served by any registry here): a bar is shown as a WinForms
// MenuStrip (the manager's main menu), StatusStrip (its status bar) or ToolStrip in the dock control of its
// side, and can take in (merge) the links of a bar of an MDI child.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>The behaviour switches of a bar (Bar.OptionsBar).</summary>
    public class BarOptions
    {
        readonly Bar bar;
        bool drawDragBorder = true;
        bool useWholeRow;

        internal BarOptions(Bar bar)
        {
            this.bar = bar;
            AllowQuickCustomization = true;
            AllowRename = true;
        }

        /// <summary>
        /// MultiLine is only kept as a value, and the strip building in this stub never reads it,
        /// so links are never wrapped onto further lines; DevExpress wraps the links of a MultiLine
        /// bar that do not fit its width.
        /// </summary>
        public bool AllowQuickCustomization { get; set; }
        public bool AllowRename { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool MultiLine { get; set; }

        /// <summary>Shows the grip the user drags the bar by.</summary>
        public bool DrawDragBorder
        {
            get { return drawDragBorder; }
            set { drawDragBorder = value; bar.OnAppearanceChanged(); }
        }

        /// <summary>The bar takes the whole width of its row.</summary>
        public bool UseWholeRow
        {
            get { return useWholeRow; }
            set { useWholeRow = value; bar.OnLayoutChanged(); }
        }
    }

    [ToolboxItem(false), DesignTimeVisible(false)]
    public class Bar : Component, IBarLinksOwner
    {
        readonly List<Bar> mergedBars = new List<Bar>();
        string text = string.Empty;
        bool visible = true;
        int dockCol;
        int dockRow;
        int offset;
        BarDockStyle dockStyle = BarDockStyle.Top;
        ToolStrip strip;
        BarStripKind stripKind;
        bool stripDirty = true;

        public Bar()
        {
            ItemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinksPersistInfo(ItemLinks);
            OptionsBar = new BarOptions(this);
            CanDockStyle = BarCanDockStyle.All;
        }

        internal BarManager Manager { get; set; }

        /// <summary>The bar this one is merged into; a merged bar is not shown by itself.</summary>
        internal Bar MergedInto { get; private set; }

        public string BarName { get; set; }

        public BarItemLinkCollection ItemLinks { get; private set; }

        public LinksPersistInfo LinksPersistInfo { get; private set; }

        public BarOptions OptionsBar { get; private set; }

        public BarCanDockStyle CanDockStyle { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; if (strip != null) strip.Text = text; }
        }

        public bool Visible
        {
            get { return visible; }
            set { if (visible == value) return; visible = value; OnLayoutChanged(); }
        }

        public BarDockStyle DockStyle
        {
            get { return dockStyle; }
            set { if (dockStyle == value) return; dockStyle = value; stripDirty = true; OnLayoutChanged(); }
        }

        public int DockCol
        {
            get { return dockCol; }
            set { dockCol = value; OnLayoutChanged(); }
        }

        public int DockRow
        {
            get { return dockRow; }
            set { dockRow = value; OnLayoutChanged(); }
        }

        /// <summary>The distance from the previous bar of the row (bars of a row keep their DockCol order).</summary>
        public int Offset
        {
            get { return offset; }
            set { offset = value; OnLayoutChanged(); }
        }

        BarManager IBarLinksOwner.OwnerManager { get { return Manager; } }

        void IBarLinksOwner.OnLinksChanged()
        {
            stripDirty = true;
            OnLayoutChanged();
        }

        /// <summary>Takes in the links of <paramref name="bar"/> (a bar of a merged MDI child), placed by MergeOrder.</summary>
        public void Merge(Bar bar)
        {
            if (bar == null || bar == this || mergedBars.Contains(bar)) return;
            mergedBars.Add(bar);
            foreach (BarItemLink link in bar.ItemLinks.ToList())
            {
                BarSubItem sub = link.Item as BarSubItem;
                if (sub != null && sub.MergeType == BarMenuMerge.MergeItems)
                {
                    BarSubItem target = FindSubItem(sub.Caption);
                    if (target != null)
                    {
                        target.MergeLinks(sub);
                        continue;
                    }
                }
                InsertByMergeOrder(ItemLinks, link.CloneForMerge());
            }
            bar.MergedInto = this;
            if (bar.Manager != null) bar.Manager.LayoutBars();
        }

        /// <summary>Removes every link that Merge added.</summary>
        public void UnMerge()
        {
            ItemLinks.RemoveWhere(l => l.IsMerged);
            foreach (BarItemLink link in ItemLinks)
            {
                BarSubItem sub = link.Item as BarSubItem;
                if (sub != null) sub.UnMergeLinks();
            }
            foreach (Bar bar in mergedBars)
            {
                bar.MergedInto = null;
                if (bar.Manager != null) bar.Manager.LayoutBars();
            }
            mergedBars.Clear();
        }

        BarSubItem FindSubItem(string caption)
        {
            foreach (BarItemLink link in ItemLinks)
            {
                BarSubItem sub = link.Item as BarSubItem;
                if (sub != null && sub.MergeType == BarMenuMerge.MergeItems && SameCaption(sub.Caption, caption))
                    return sub;
            }
            return null;
        }

        static bool SameCaption(string a, string b)
        {
            return string.Equals((a ?? string.Empty).Replace("&", string.Empty).Trim(),
                (b ?? string.Empty).Replace("&", string.Empty).Trim(), StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>Inserts <paramref name="link"/> before the first link whose item has a greater MergeOrder.</summary>
        internal static void InsertByMergeOrder(BarItemLinkCollection links, BarItemLink link)
        {
            int index = links.Count;
            for (int i = 0; i < links.Count; i++)
            {
                if (links[i].Item.MergeOrder > link.Item.MergeOrder)
                {
                    index = i;
                    break;
                }
            }
            links.InsertLink(index, link);
        }

        internal void OnLayoutChanged()
        {
            if (Manager != null) Manager.LayoutBars();
        }

        internal void OnAppearanceChanged()
        {
            if (strip != null) ApplyStripOptions();
        }

        /// <summary>The bar takes a row of its own, as wide as the dock control.</summary>
        internal bool IsWholeRow
        {
            get { return OptionsBar.UseWholeRow || (Manager != null && Manager.StatusBar == this); }
        }

        /// <summary>The WinForms strip showing this bar, built (again) when its links changed.</summary>
        internal ToolStrip GetStrip()
        {
            BarStripKind kind = Manager != null && Manager.MainMenu == this ? BarStripKind.Menu
                : Manager != null && Manager.StatusBar == this ? BarStripKind.Status : BarStripKind.Toolbar;
            if (strip == null || strip.IsDisposed || kind != stripKind)
            {
                if (strip != null) strip.Dispose();
                stripKind = kind;
                // The bar is shown by a plain WinForms MenuStrip, StatusStrip or ToolStrip, so
                // controller skins and paint styles do not apply; DevExpress draws its bars
                // itself.
                strip = kind == BarStripKind.Menu ? new MenuStrip() : kind == BarStripKind.Status ? new StatusStrip() : new ToolStrip();
                strip.Text = text;
                strip.TabStop = false;
                stripDirty = true;
            }
            if (stripDirty)
            {
                stripDirty = false;
                strip.SuspendLayout();
                List<ToolStripItem> old = new List<ToolStripItem>();
                foreach (ToolStripItem item in strip.Items) old.Add(item);
                strip.Items.Clear();
                foreach (ToolStripItem item in old) item.Dispose();
                BarItem.FillItems(strip.Items, ItemLinks, kind);
                ApplyStripOptions();
                strip.ResumeLayout(true);
            }
            return strip;
        }

        void ApplyStripOptions()
        {
            strip.GripStyle = OptionsBar.DrawDragBorder && stripKind == BarStripKind.Toolbar ? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden;
            strip.Dock = System.Windows.Forms.DockStyle.None;
            if (dockStyle == BarDockStyle.Left || dockStyle == BarDockStyle.Right)
                strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            BarAndDockingController controller = Manager != null ? Manager.Controller : null;
            if (controller != null && !controller.PropertiesBar.DefaultGlyphSize.IsEmpty)
                strip.ImageScalingSize = controller.PropertiesBar.DefaultGlyphSize;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && strip != null)
            {
                strip.Dispose();
                strip = null;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>The bars of a manager; a bar is also found by its BarName.</summary>
    public class Bars : System.Collections.CollectionBase
    {
        readonly BarManager manager;

        internal Bars(BarManager manager)
        {
            this.manager = manager;
        }

        /// <summary>The bar with this BarName, or null.</summary>
        public Bar this[string barName]
        {
            get
            {
                foreach (Bar bar in List)
                    if (bar.BarName == barName) return bar;
                return null;
            }
        }

        public int Add(Bar bar) { return List.Add(bar); }

        public void AddRange(Bar[] bars)
        {
            foreach (Bar bar in bars) Add(bar);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((Bar)value).Manager = manager;
            manager.LayoutBars();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((Bar)value).Manager = null;
            manager.LayoutBars();
        }

        protected override void OnClear()
        {
            foreach (Bar bar in List) bar.Manager = null;
        }

        protected override void OnClearComplete()
        {
            manager.LayoutBars();
        }
    }
}
