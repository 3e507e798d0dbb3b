// Stand-in for DevExpress.XtraBars.Docking.DockPanel and its helpers (not served by any registry here): a
// dock panel is a WinForms Panel docked to a side of its form with a caption header and a close button; its
// content lives in a ControlContainer; a panel holding other panels shows one of them at a time with tabs.
// Visibility: Visible, Hidden, or AutoHide (collapsed to a strip that opens the panel when clicked).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking.Helpers;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

    public enum DockVisibility { Visible, Hidden, AutoHide }

    /// <summary>Data of DockPanel.VisibilityChanged.</summary>
    public class VisibilityChangedEventArgs : EventArgs
    {
        public VisibilityChangedEventArgs(DockPanel panel)
        {
        }
    }

    public delegate void VisibilityChangedEventHandler(object sender, VisibilityChangedEventArgs e);

    /// <summary>The options of a dock panel (DockPanel.Options).</summary>
    public class BaseDockOptions
    {
        readonly DockPanel panel;
        bool showCloseButton = true;

        internal BaseDockOptions(DockPanel panel)
        {
            this.panel = panel;
        }

        public bool ShowCloseButton
        {
            get { return showCloseButton; }
            set { showCloseButton = value; panel.UpdateChrome(); }
        }
    }

    /// <summary>The client area of a dock panel, holding its content.</summary>
    [ToolboxItem(false)]
    public class ControlContainer : Panel
    {
        public ControlContainer() { }
    }

    [ToolboxItem(false)]
    public class DockPanel : Panel
    {
        const int HeaderHeight = 22;
        const int AutoHideStripWidth = 24;

        readonly DockPanelHeader header;
        readonly ToolStrip tabs;
        readonly AutoHideStrip autoHideStrip;
        readonly List<DockPanel> childPanels = new List<DockPanel>();
        ControlContainer controlContainer;
        DockLayout dockLayout;
        DockingStyle dock;
        DockVisibility visibility = DockVisibility.Visible;
        DockPanel activeChild;
        Size originalSize;
        bool tabbed;
        bool autoHideOpen;
        int expandedExtent;
        Form floatForm;
        Control dockedParent;

        protected internal DockPanel(bool createControlContainer, DockingStyle dock, DockManager dockManager)
        {
            Options = new BaseDockOptions(this);
            header = new DockPanelHeader(this);
            header.Height = HeaderHeight;
            header.Dock = DockStyle.Top;
            tabs = new ToolStrip();
            tabs.Dock = DockStyle.Bottom;
            tabs.GripStyle = ToolStripGripStyle.Hidden;
            tabs.Visible = false;
            autoHideStrip = new AutoHideStrip(this);
            autoHideStrip.Dock = DockStyle.Fill;
            autoHideStrip.Visible = false;
            Controls.Add(autoHideStrip);
            Controls.Add(tabs);
            Controls.Add(header);
            DockManager = dockManager;
            this.dock = dock;
            dockLayout = new DockLayout(dock, this);
            if (createControlContainer) Controls.Add(new ControlContainer());
            Dock = dock;
        }

        public event VisibilityChangedEventHandler VisibilityChanged;

        public BaseDockOptions Options { get; private set; }

        public DockManager DockManager { get; internal set; }

        public Guid ID { get; set; }

        public ControlContainer ControlContainer { get { return controlContainer; } }

        /// <summary>The panel holding this one when it is one of the tabs of a container panel.</summary>
        internal DockPanel ParentPanel { get; private set; }

        internal IList<DockPanel> ChildPanels { get { return childPanels; } }

        /// <summary>Decides whether the caption header shows (derived layouts change the rules).</summary>
        protected DockLayout DockLayout
        {
            get { return dockLayout; }
            set { dockLayout = value ?? new DockLayout(dock, this); UpdateChrome(); }
        }

        public Point FloatLocation { get; set; }

        public Size FloatSize { get; set; }

        public bool FloatVertical { get; set; }

        /// <summary>The size the panel takes when docked; setting it sizes a docked root panel.</summary>
        public Size OriginalSize
        {
            get { return originalSize; }
            set
            {
                originalSize = value;
                if (ParentPanel != null || value.IsEmpty) return;
                if (dock == DockingStyle.Left || dock == DockingStyle.Right) Width = value.Width;
                else if (dock == DockingStyle.Top || dock == DockingStyle.Bottom) Height = value.Height;
            }
        }

        /// <summary>Child panels show as tabs.</summary>
        public bool Tabbed
        {
            get { return tabbed; }
            set { tabbed = value; UpdateChildren(); }
        }

        /// <summary>The child panel shown (a container panel shows one child at a time).</summary>
        public DockPanel ActiveChild
        {
            get { return activeChild; }
            set { activeChild = value; UpdateChildren(); }
        }

        /// <summary>The side the panel docks to, Fill inside a container panel, or Float in its own window.</summary>
        public new DockingStyle Dock
        {
            get { return dock; }
            set
            {
                DockingStyle previous = dock;
                dock = value;
                if (value == DockingStyle.Float)
                {
                    MakeFloating();
                }
                else
                {
                    EndFloating();
                    base.Dock = ToDockStyle(value);
                    if (previous != value && originalSize != Size.Empty) OriginalSize = originalSize;
                }
                if (previous == DockingStyle.Float || value == DockingStyle.Float) OnDockChanged(EventArgs.Empty);
                UpdateChrome();
            }
        }

        public DockVisibility Visibility
        {
            get { return visibility; }
            set
            {
                if (visibility == value) return;
                SetVisibility(value);
                if (ParentPanel != null) ParentPanel.OnChildVisibilityChanged(this);
                else foreach (DockPanel child in childPanels) child.FollowContainer(value);
            }
        }

        /// <summary>Closes the panel (Visibility becomes Hidden).</summary>
        public void Close()
        {
            Visibility = DockVisibility.Hidden;
        }

        /// <summary>Shows the panel; an auto-hidden panel slides open and stays auto-hidden.</summary>
        public new void Show()
        {
            if (visibility == DockVisibility.AutoHide)
            {
                if (ParentPanel != null) ParentPanel.ActiveChild = this;
                RootPanel.SetAutoHideOpen(true);
                return;
            }
            Visibility = DockVisibility.Visible;
            if (ParentPanel != null) ParentPanel.ActiveChild = this;
        }

        /// <summary>Hides the panel; an auto-hidden panel only slides closed.</summary>
        public new void Hide()
        {
            if (visibility == DockVisibility.AutoHide)
            {
                RootPanel.SetAutoHideOpen(false);
                return;
            }
            Visibility = DockVisibility.Hidden;
        }

        DockPanel RootPanel { get { return ParentPanel != null ? ParentPanel.RootPanel : this; } }

        void SetVisibility(DockVisibility value)
        {
            if (visibility == value) return;
            visibility = value;
            if (value == DockVisibility.AutoHide) autoHideOpen = false;
            ApplyVisibility();
            VisibilityChangedEventHandler handler = VisibilityChanged;
            if (handler != null) handler(this, new VisibilityChangedEventArgs(this));
        }

        /// <summary>A child follows its container between Visible and AutoHide (hidden children stay hidden).</summary>
        void FollowContainer(DockVisibility value)
        {
            if (visibility == DockVisibility.Hidden || value == DockVisibility.Hidden) return;
            SetVisibility(value);
        }

        void OnChildVisibilityChanged(DockPanel child)
        {
            if (child.visibility == DockVisibility.Hidden)
            {
                if (activeChild == child || activeChild == null)
                    activeChild = childPanels.Find(p => p.visibility != DockVisibility.Hidden);
                if (childPanels.TrueForAll(p => p.visibility == DockVisibility.Hidden))
                    SetVisibility(DockVisibility.Hidden);
            }
            else
            {
                activeChild = child;
                SetVisibility(child.visibility);
                foreach (DockPanel sibling in childPanels)
                    if (sibling != child) sibling.FollowContainer(child.visibility);
            }
            UpdateChildren();
        }

        void ApplyVisibility()
        {
            if (ParentPanel != null)
            {
                ParentPanel.UpdateChildren();
                return;
            }
            if (visibility == DockVisibility.Hidden)
            {
                base.Visible = false;
                if (floatForm != null) floatForm.Hide();
                return;
            }
            if (floatForm != null) floatForm.Show();
            base.Visible = true;
            UpdateChrome();
        }

        internal void SetAutoHideOpen(bool open)
        {
            if (visibility != DockVisibility.AutoHide) return;
            autoHideOpen = open;
            UpdateChrome();
            if (open) Focus();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (visibility == DockVisibility.AutoHide && autoHideOpen) SetAutoHideOpen(false);
        }

        bool Collapsed { get { return ParentPanel == null && visibility == DockVisibility.AutoHide && !autoHideOpen; } }

        /// <summary>Shows or hides the header, tabs, content and auto-hide strip for the current state.</summary>
        internal void UpdateChrome()
        {
            if (header == null) return;
            bool vertical = dock == DockingStyle.Left || dock == DockingStyle.Right;
            if (Collapsed)
            {
                if (vertical && Width > AutoHideStripWidth) expandedExtent = Width;
                else if (!vertical && Height > AutoHideStripWidth) expandedExtent = Height;
                SetContentVisible(false);
                autoHideStrip.Visible = true;
                autoHideStrip.BringToFront();
                if (vertical) Width = AutoHideStripWidth;
                else if (dock == DockingStyle.Top || dock == DockingStyle.Bottom) Height = AutoHideStripWidth;
            }
            else
            {
                bool wasCollapsed = autoHideStrip.Visible;
                autoHideStrip.Visible = false;
                SetContentVisible(true);
                if (wasCollapsed && expandedExtent > 0)
                {
                    if (vertical) Width = expandedExtent;
                    else if (dock == DockingStyle.Top || dock == DockingStyle.Bottom) Height = expandedExtent;
                }
            }
            header.Invalidate();
            autoHideStrip.Invalidate();
        }

        void SetContentVisible(bool visible)
        {
            header.Visible = visible && ParentPanel == null && ShowsCaption;
            tabs.Visible = visible && tabbed && VisibleChildCount > 1;
            if (controlContainer != null) controlContainer.Visible = visible;
            foreach (DockPanel child in childPanels)
                child.SetBaseVisible(visible && child == activeChild && child.visibility != DockVisibility.Hidden);
        }

        bool ShowsCaption
        {
            get
            {
                if (!dockLayout.HasCaptionCore) return false;
                return activeChild == null || activeChild.dockLayout.HasCaptionCore;
            }
        }

        int VisibleChildCount
        {
            get { return childPanels.FindAll(p => p.visibility != DockVisibility.Hidden).Count; }
        }

        void SetBaseVisible(bool visible) { base.Visible = visible; }

        /// <summary>The text the header shows: the active tab's caption for a container panel.</summary>
        internal string CaptionText { get { return activeChild != null ? activeChild.Text : Text; } }

        internal bool CaptionCloseButton
        {
            get { return activeChild != null ? activeChild.Options.ShowCloseButton : Options.ShowCloseButton; }
        }

        internal void CloseFromHeader()
        {
            (activeChild ?? this).Close();
        }

        void UpdateChildren()
        {
            if (header == null) return;
            tabs.Items.Clear();
            foreach (DockPanel child in childPanels)
            {
                if (child.visibility == DockVisibility.Hidden) continue;
                DockPanel tabPanel = child;
                ToolStripButton tab = new ToolStripButton(child.Text);
                tab.Checked = child == activeChild;
                tab.Click += delegate { ActiveChild = tabPanel; };
                tabs.Items.Add(tab);
            }
            UpdateChrome();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (header != null) header.Invalidate();
            if (ParentPanel != null) ParentPanel.UpdateChildren();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            ControlContainer container = e.Control as ControlContainer;
            if (container != null)
            {
                controlContainer = container;
                container.Dock = DockStyle.Fill;
                container.BringToFront();
                return;
            }
            DockPanel child = e.Control as DockPanel;
            if (child != null)
            {
                if (!childPanels.Contains(child)) childPanels.Add(child);
                child.ParentPanel = this;
                if (child.DockManager == null) child.DockManager = DockManager;
                child.dock = DockingStyle.Fill;
                child.SetBaseDock(DockStyle.Fill);
                child.BringToFront();
                if (activeChild == null && child.visibility != DockVisibility.Hidden) activeChild = child;
                UpdateChildren();
            }
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            DockPanel child = e.Control as DockPanel;
            if (child != null && childPanels.Remove(child))
            {
                child.ParentPanel = null;
                if (activeChild == child) activeChild = childPanels.Find(p => p.visibility != DockVisibility.Hidden);
                UpdateChildren();
            }
            if (e.Control == controlContainer) controlContainer = null;
        }

        void SetBaseDock(DockStyle style) { base.Dock = style; }

        /// <summary>A width or height given to a tab of a container panel sizes the container.</summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (ParentPanel != null && ParentPanel.ParentPanel == null)
            {
                if ((specified & BoundsSpecified.Width) != 0 && (ParentPanel.dock == DockingStyle.Left || ParentPanel.dock == DockingStyle.Right))
                    ParentPanel.Width = width + ParentPanel.Width - Width;
                if ((specified & BoundsSpecified.Height) != 0 && (ParentPanel.dock == DockingStyle.Top || ParentPanel.dock == DockingStyle.Bottom))
                    ParentPanel.Height = height + ParentPanel.Height - Height;
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }

        /// <summary>A tab of a container panel takes its bounds from the container, which scales itself.</summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, ParentPanel != null ? BoundsSpecified.None : specified);
        }

        void MakeFloating()
        {
            if (floatForm != null || ParentPanel != null) return;
            dockedParent = Parent;
            floatForm = new Form();
            floatForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            floatForm.ShowInTaskbar = false;
            floatForm.StartPosition = FormStartPosition.Manual;
            floatForm.Text = Text;
            floatForm.Location = FloatLocation;
            floatForm.Size = FloatSize.IsEmpty ? Size : FloatSize;
            floatForm.Owner = dockedParent != null ? dockedParent.FindForm() : null;
            floatForm.FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                if (e.CloseReason != CloseReason.UserClosing) return;
                e.Cancel = true;
                Close();
            };
            floatForm.LocationChanged += delegate { FloatLocation = floatForm.Location; };
            floatForm.SizeChanged += delegate { FloatSize = floatForm.Size; };
            base.Dock = DockStyle.Fill;
            floatForm.Controls.Add(this);
            if (visibility != DockVisibility.Hidden) floatForm.Show();
        }

        void EndFloating()
        {
            if (floatForm == null) return;
            Form form = floatForm;
            floatForm = null;
            form.Controls.Remove(this);
            if (dockedParent != null) dockedParent.Controls.Add(this);
            form.Dispose();
        }

        static DockStyle ToDockStyle(DockingStyle style)
        {
            switch (style)
            {
                case DockingStyle.Top: return DockStyle.Top;
                case DockingStyle.Bottom: return DockStyle.Bottom;
                case DockingStyle.Left: return DockStyle.Left;
                case DockingStyle.Right: return DockStyle.Right;
                case DockingStyle.Fill: return DockStyle.Fill;
                default: return DockStyle.None;
            }
        }

        /// <summary>This panel and every panel inside it.</summary>
        internal IEnumerable<DockPanel> SelfAndDescendants()
        {
            yield return this;
            foreach (DockPanel child in childPanels)
                foreach (DockPanel panel in child.SelfAndDescendants())
                    yield return panel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && floatForm != null)
            {
                floatForm.Controls.Remove(this);
                floatForm.Dispose();
                floatForm = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>The caption bar: the panel's text and a close button.</summary>
        sealed class DockPanelHeader : Control
        {
            readonly DockPanel panel;

            public DockPanelHeader(DockPanel panel)
            {
                this.panel = panel;
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
                TabStop = false;
            }

            Rectangle CloseBounds
            {
                get { return panel.CaptionCloseButton ? new Rectangle(Width - Height, 0, Height, Height) : Rectangle.Empty; }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.FillRectangle(SystemBrushes.ControlLight, ClientRectangle);
                Rectangle text = new Rectangle(4, 0, Width - 8 - CloseBounds.Width, Height);
                TextRenderer.DrawText(e.Graphics, panel.CaptionText, Font, text, SystemColors.ControlText,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                Rectangle close = CloseBounds;
                if (!close.IsEmpty)
                {
                    close.Inflate(-6, -6);
                    using (Pen pen = new Pen(SystemColors.ControlText, 1.5f))
                    {
                        e.Graphics.DrawLine(pen, close.Left, close.Top, close.Right, close.Bottom);
                        e.Graphics.DrawLine(pen, close.Left, close.Bottom, close.Right, close.Top);
                    }
                }
            }

            protected override void OnMouseClick(MouseEventArgs e)
            {
                base.OnMouseClick(e);
                if (e.Button == MouseButtons.Left && CloseBounds.Contains(e.Location)) panel.CloseFromHeader();
            }
        }

        /// <summary>The strip an auto-hidden panel shrinks to; clicking it opens the panel.</summary>
        sealed class AutoHideStrip : Control
        {
            readonly DockPanel panel;

            public AutoHideStrip(DockPanel panel)
            {
                this.panel = panel;
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
                TabStop = false;
                Cursor = Cursors.Hand;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.FillRectangle(SystemBrushes.Control, ClientRectangle);
                using (StringFormat format = new StringFormat())
                {
                    if (Height > Width) format.FormatFlags = StringFormatFlags.DirectionVertical;
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(panel.CaptionText, Font, SystemBrushes.ControlText, ClientRectangle, format);
                }
            }

            protected override void OnClick(EventArgs e)
            {
                base.OnClick(e);
                panel.SetAutoHideOpen(true);
            }
        }
    }
}

namespace DevExpress.XtraBars.Docking.Helpers
{
    /// <summary>Decides the layout rules of a dock panel; derived layouts override HasCaption.</summary>
    public class DockLayout
    {
        public DockLayout(DockingStyle dock, DockPanel panel)
        {
            Panel = panel;
        }

        public DockLayout(DockingStyle dock, Size size, DockPanel panel) : this(dock, panel)
        {
            if (panel != null && !size.IsEmpty) panel.OriginalSize = size;
        }

        public DockPanel Panel { get; private set; }

        public DockManager DockManager { get { return Panel != null ? Panel.DockManager : null; } }

        /// <summary>True when the caption header shows; a floating panel has its window's title instead.</summary>
        protected virtual bool HasCaption
        {
            get { return Panel != null && Panel.Dock != DockingStyle.Float; }
        }

        internal bool HasCaptionCore { get { return HasCaption; } }

        /// <summary>Applies the layout rules again (after a rule input changed).</summary>
        protected void LayoutChanged()
        {
            if (Panel != null) Panel.UpdateChrome();
        }
    }
}
