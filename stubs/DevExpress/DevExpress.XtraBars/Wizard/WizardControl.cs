// Stand-in for DevExpress.XtraWizard (not served by any registry here): a wizard shows one page at a time
// with Back/Next/Finish/Cancel buttons, raising NextClick, PageValidating, SelectedPageChanged and
// CustomizeCommandButtons. Where the title bar, page header and page go is decided by the view info's model
// (Aero or Wizard97), which derived wizards may replace.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    public enum WizardStyle { Wizard97, WizardAero }

    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage page)
        {
            Page = page;
        }

        public BaseWizardPage Page { get; private set; }
    }

    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

    /// <summary>Data of PageValidating: set Valid to false to stay on the page.</summary>
    public class WizardPageValidatingEventArgs : EventArgs
    {
        public WizardPageValidatingEventArgs()
        {
            Valid = true;
        }

        public bool Valid { get; set; }
    }

    public delegate void WizardPageValidatingEventHandler(object sender, WizardPageValidatingEventArgs e);

    /// <summary>Data of NextClick.</summary>
    public class WizardCommandButtonClickEventArgs : EventArgs
    {
    }

    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);

    /// <summary>Data of CustomizeCommandButtons: the built-in buttons, already placed, and the current page.</summary>
    public class CustomizeCommandButtonsEventArgs : EventArgs
    {
        internal CustomizeCommandButtonsEventArgs(WizardButton nextButton, WizardButton cancelButton, WizardButton finishButton, BaseWizardPage page)
        {
            NextButton = nextButton;
            CancelButton = cancelButton;
            FinishButton = finishButton;
            Page = page;
        }

        public WizardButton NextButton { get; private set; }
        public WizardButton CancelButton { get; private set; }
        public WizardButton FinishButton { get; private set; }
        public BaseWizardPage Page { get; private set; }
    }

    public delegate void CustomizeCommandButtonsEventHandler(object sender, CustomizeCommandButtonsEventArgs e);

    /// <summary>A command button of a wizard (built-in, or added by a derived wizard).</summary>
    [ToolboxItem(false)]
    public class WizardButton : Button
    {
        public WizardButton(WizardControl owner)
        {
            Size = new Size(75, 24);
            if (owner != null)
            {
                owner.Controls.Add(this);
                BringToFront();
            }
        }

        public void SetText(string text)
        {
            Text = text;
        }
    }

    /// <summary>A page of a wizard; its Text is the page title.</summary>
    [ToolboxItem(false)]
    public class BaseWizardPage : Panel
    {
        bool allowNext = true;

        public BaseWizardPage()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
        }

        public event WizardPageValidatingEventHandler PageValidating;

        public WizardControl Owner { get; internal set; }

        public bool AllowNext
        {
            get { return allowNext; }
            set
            {
                allowNext = value;
                if (Owner != null && Owner.SelectedPage == this) Owner.UpdateCommandButtons();
            }
        }

        /// <summary>Raises PageValidating; false when a handler found the page not valid.</summary>
        internal bool RaisePageValidating()
        {
            WizardPageValidatingEventArgs args = new WizardPageValidatingEventArgs();
            WizardPageValidatingEventHandler handler = PageValidating;
            if (handler != null) handler(this, args);
            return args.Valid;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (Owner != null) Owner.Invalidate();
        }
    }

    /// <summary>The first (welcome) page.</summary>
    public class WelcomeWizardPage : BaseWizardPage
    {
        public WelcomeWizardPage() { }
    }

    /// <summary>An interior page.</summary>
    public class WizardPage : BaseWizardPage
    {
        public WizardPage() { }
    }

    /// <summary>The last (completion) page; Finish replaces Next on it.</summary>
    public class CompletionWizardPage : BaseWizardPage
    {
        public CompletionWizardPage() { }
    }

    /// <summary>The pages of a wizard, in order.</summary>
    public class WizardPageCollection : CollectionBase
    {
        readonly WizardControl wizard;

        internal WizardPageCollection(WizardControl wizard)
        {
            this.wizard = wizard;
        }

        public BaseWizardPage this[int index] { get { return (BaseWizardPage)List[index]; } }

        public int Add(BaseWizardPage page) { return List.Add(page); }

        public void AddRange(BaseWizardPage[] pages)
        {
            foreach (BaseWizardPage page in pages) Add(page);
        }

        public int IndexOf(BaseWizardPage page) { return List.IndexOf(page); }

        protected override void OnInsertComplete(int index, object value)
        {
            BaseWizardPage page = (BaseWizardPage)value;
            page.Owner = wizard;
            if (page.Parent != wizard) wizard.Controls.Add(page);
            wizard.OnPagesChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((BaseWizardPage)value).Owner = null;
            wizard.OnPagesChanged();
        }
    }

    /// <summary>The fonts a wizard paints its titles with.</summary>
    public class WizardAppearanceCollection
    {
        internal WizardAppearanceCollection()
        {
            TitleFont = new Font(Control.DefaultFont.FontFamily, 9f);
            PageTitleFont = new Font(Control.DefaultFont.FontFamily, 12f);
        }

        internal Font TitleFont { get; private set; }
        internal Font PageTitleFont { get; private set; }
    }

    /// <summary>Computes where a wizard's parts go; its model (one per WizardStyle) does the geometry.</summary>
    public class WizardViewInfo
    {
        WizardModelBase model;
        WizardStyle modelStyle;

        public WizardViewInfo(WizardControl wizard)
        {
            Wizard = wizard;
            PaintAppearance = new WizardAppearanceCollection();
        }

        internal WizardControl Wizard { get; private set; }

        protected WizardAppearanceCollection PaintAppearance { get; private set; }

        internal WizardAppearanceCollection Appearances { get { return PaintAppearance; } }

        internal WizardModelBase Model
        {
            get
            {
                if (model == null || modelStyle != Wizard.WizardStyle)
                {
                    modelStyle = Wizard.WizardStyle;
                    model = CreateWizardModelCore(modelStyle);
                }
                return model;
            }
        }

        protected virtual WizardModelBase CreateWizardModelCore(WizardStyle style)
        {
            if (style == WizardStyle.WizardAero) return new WizardAeroModel(this);
            return new Wizard97Model(this);
        }

        /// <summary>The thickness of the line above the command buttons.</summary>
        protected int GetDividerSize()
        {
            return Model.DividerSize;
        }

        internal int DividerSize { get { return GetDividerSize(); } }

        /// <summary>The geometry of one wizard style.</summary>
        public abstract class WizardModelBase
        {
            internal const int CommandAreaHeight = 48;

            protected WizardModelBase(WizardViewInfo viewInfo)
            {
                ViewInfo = viewInfo;
            }

            protected WizardViewInfo ViewInfo { get; private set; }

            protected Rectangle ClientBounds { get { return ViewInfo.Wizard.ClientRectangle; } }

            internal abstract int DividerSize { get; }

            public virtual Rectangle GetTitleBarBounds() { return Rectangle.Empty; }

            /// <summary>The area between the title bar and the command buttons.</summary>
            public virtual Rectangle GetContentBounds()
            {
                Rectangle client = ClientBounds;
                return new Rectangle(0, 0, client.Width, Math.Max(0, client.Height - CommandAreaHeight));
            }

            /// <summary>Where the wizard's own title goes.</summary>
            public virtual Rectangle GetHeaderTitleBounds() { return Rectangle.Empty; }

            /// <summary>Where the page's title goes.</summary>
            public virtual Rectangle GetHeaderTitleBounds(BaseWizardPage page) { return Rectangle.Empty; }

            public virtual Rectangle GetInteriorHeaderBounds() { return Rectangle.Empty; }

            public virtual Rectangle GetInteriorPageBounds(BaseWizardPage page) { return GetContentBounds(); }

            internal Rectangle GetCommandAreaBounds()
            {
                Rectangle client = ClientBounds;
                return new Rectangle(0, Math.Max(0, client.Height - CommandAreaHeight), client.Width, CommandAreaHeight);
            }

            internal abstract Rectangle GetPageBounds(BaseWizardPage page);

            /// <summary>Where the built-in Back button goes (empty: no Back button).</summary>
            internal abstract Rectangle GetBackButtonBounds(Rectangle nextButton);
        }

        /// <summary>Aero: a title bar with the Back arrow, the page title over the page, Next/Cancel below.</summary>
        public class WizardAeroModel : WizardModelBase
        {
            internal const int TitleBarHeight = 38;
            const int PageTitleHeight = 76;
            const int Margin = 30;

            public WizardAeroModel(WizardViewInfo viewInfo) : base(viewInfo) { }

            internal override int DividerSize { get { return 1; } }

            public override Rectangle GetTitleBarBounds()
            {
                return new Rectangle(0, 0, ClientBounds.Width, TitleBarHeight);
            }

            public override Rectangle GetContentBounds()
            {
                Rectangle client = ClientBounds;
                return new Rectangle(0, TitleBarHeight, client.Width, Math.Max(0, client.Height - TitleBarHeight - CommandAreaHeight));
            }

            public override Rectangle GetHeaderTitleBounds()
            {
                return new Rectangle(40, 0, Math.Max(0, ClientBounds.Width - 48), TitleBarHeight);
            }

            public override Rectangle GetHeaderTitleBounds(BaseWizardPage page)
            {
                return new Rectangle(Margin, TitleBarHeight, Math.Max(0, ClientBounds.Width - 2 * Margin), PageTitleHeight);
            }

            internal override Rectangle GetPageBounds(BaseWizardPage page)
            {
                Rectangle content = GetContentBounds();
                Rectangle title = GetHeaderTitleBounds(page);
                int top = title.IsEmpty ? content.Top : title.Bottom;
                return new Rectangle(content.Left + Margin, top, Math.Max(0, content.Width - 2 * Margin), Math.Max(0, content.Bottom - top));
            }

            internal override Rectangle GetBackButtonBounds(Rectangle nextButton)
            {
                Rectangle titleBar = GetTitleBarBounds();
                if (titleBar.IsEmpty) return Rectangle.Empty;
                return new Rectangle(titleBar.Left + 6, titleBar.Top + (titleBar.Height - 26) / 2, 30, 26);
            }
        }

        /// <summary>Wizard 97: exterior welcome/completion pages beside a side band, interior pages under a header.</summary>
        public class Wizard97Model : WizardModelBase
        {
            internal const int InteriorHeaderHeight = 63;
            internal const int SideBandWidth = 164;
            const int Margin = 16;

            public Wizard97Model(WizardViewInfo viewInfo) : base(viewInfo) { }

            internal override int DividerSize { get { return 2; } }

            public override Rectangle GetInteriorHeaderBounds()
            {
                return new Rectangle(0, 0, ClientBounds.Width, InteriorHeaderHeight);
            }

            public override Rectangle GetInteriorPageBounds(BaseWizardPage page)
            {
                Rectangle content = GetContentBounds();
                int top = InteriorHeaderHeight + DividerSize;
                return new Rectangle(content.Left + Margin, top, Math.Max(0, content.Width - 2 * Margin), Math.Max(0, content.Bottom - top - Margin / 2));
            }

            internal override Rectangle GetPageBounds(BaseWizardPage page)
            {
                if (page is WizardPage) return GetInteriorPageBounds(page);
                Rectangle content = GetContentBounds();
                return new Rectangle(SideBandWidth + Margin, Margin, Math.Max(0, content.Width - SideBandWidth - 2 * Margin), Math.Max(0, content.Height - 2 * Margin));
            }

            internal override Rectangle GetBackButtonBounds(Rectangle nextButton)
            {
                return new Rectangle(nextButton.Left - nextButton.Width, nextButton.Top, nextButton.Width, nextButton.Height);
            }
        }
    }

    public class WizardControl : ContainerControl, ISupportInitialize
    {
        readonly WizardButton backButton;
        readonly WizardButton nextButton;
        readonly WizardButton finishButton;
        readonly WizardButton cancelButton;
        WizardViewInfo viewInfo;
        BaseWizardPage selectedPage;
        WizardStyle wizardStyle = WizardStyle.Wizard97;
        int initCount;

        public WizardControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            backButton = new WizardButton(this);
            nextButton = new WizardButton(this);
            finishButton = new WizardButton(this);
            cancelButton = new WizardButton(this);
            // Set last: the layouts run while the buttons are added skip the wizard without pages.
            Pages = new WizardPageCollection(this);
            backButton.Click += delegate { GoBack(); };
            nextButton.Click += delegate { GoNext(); };
            finishButton.Click += delegate { Finish(); };
            cancelButton.Click += delegate { Cancel(); };
            Size = new Size(400, 300);
        }

        public event WizardPageChangedEventHandler SelectedPageChanged;

        public event WizardCommandButtonClickEventHandler NextClick;

        /// <summary>Raised after the command buttons are placed for the current page, to adjust them.</summary>
        public event CustomizeCommandButtonsEventHandler CustomizeCommandButtons;

        public WizardPageCollection Pages { get; private set; }

        public WizardStyle WizardStyle
        {
            get { return wizardStyle; }
            set { wizardStyle = value; LayoutWizard(); Invalidate(); }
        }

        internal WizardViewInfo ViewInfo
        {
            get { return viewInfo ?? (viewInfo = CreateViewInfo()); }
        }

        /// <summary>The page shown.</summary>
        public BaseWizardPage SelectedPage
        {
            get { return selectedPage; }
            set
            {
                if (selectedPage == value || (value != null && Pages.IndexOf(value) < 0)) return;
                selectedPage = value;
                LayoutWizard();
                Invalidate();
                WizardPageChangedEventHandler handler = SelectedPageChanged;
                if (handler != null) handler(this, new WizardPageChangedEventArgs(value));
            }
        }

        protected virtual WizardViewInfo CreateViewInfo()
        {
            return new WizardViewInfo(this);
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0) initCount--;
            LayoutWizard();
        }

        internal void OnPagesChanged()
        {
            if (selectedPage == null || Pages.IndexOf(selectedPage) < 0)
                selectedPage = Pages.Count > 0 ? Pages[0] : null;
            LayoutWizard();
        }

        void GoBack()
        {
            int index = selectedPage != null ? Pages.IndexOf(selectedPage) : -1;
            if (index > 0) SelectedPage = Pages[index - 1];
        }

        /// <summary>Raises NextClick, validates the page and moves to the following page.</summary>
        void GoNext()
        {
            if (selectedPage == null || !selectedPage.AllowNext) return;
            WizardCommandButtonClickEventHandler handler = NextClick;
            // NextClick carries no data in this stub, so a handler can neither learn the page nor
            // stop the move, unlike DevExpress, whose event data gives the page and a Handled flag
            // that cancels the move.
            if (handler != null) handler(this, new WizardCommandButtonClickEventArgs());
            if (!selectedPage.RaisePageValidating()) return;
            int index = Pages.IndexOf(selectedPage);
            if (index >= 0 && index + 1 < Pages.Count) SelectedPage = Pages[index + 1];
        }

        void Finish()
        {
            if (selectedPage != null && !selectedPage.RaisePageValidating()) return;
            CloseForm(DialogResult.OK);
        }

        void Cancel()
        {
            CloseForm(DialogResult.Cancel);
        }

        void CloseForm(DialogResult result)
        {
            Form form = FindForm();
            if (form == null) return;
            form.DialogResult = result;
            if (!form.Modal) form.Close();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutWizard();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            BaseWizardPage page = e.Control as BaseWizardPage;
            if (page != null) page.Visible = page == selectedPage;
        }

        /// <summary>Puts the selected page where the model says and hides the others.</summary>
        void LayoutWizard()
        {
            if (initCount > 0 || Pages == null) return;
            WizardViewInfo.WizardModelBase model = ViewInfo.Model;
            foreach (BaseWizardPage page in Pages)
            {
                if (page == selectedPage)
                {
                    page.Bounds = model.GetPageBounds(page);
                    page.Visible = true;
                }
                else page.Visible = false;
            }
            UpdateCommandButtons();
        }

        /// <summary>Places and enables the built-in buttons for the current page, then raises CustomizeCommandButtons.</summary>
        internal void UpdateCommandButtons()
        {
            if (initCount > 0 || Pages == null) return;
            WizardViewInfo.WizardModelBase model = ViewInfo.Model;
            Rectangle area = model.GetCommandAreaBounds();
            int top = area.Top + (area.Height - 24) / 2;
            cancelButton.Bounds = new Rectangle(area.Right - 10 - 75, top, 75, 24);
            nextButton.Bounds = new Rectangle(cancelButton.Left - 8 - 75, top, 75, 24);
            finishButton.Bounds = nextButton.Bounds;
            int index = selectedPage != null ? Pages.IndexOf(selectedPage) : -1;
            bool last = selectedPage is CompletionWizardPage || (index >= 0 && index == Pages.Count - 1);
            nextButton.SetText(wizardStyle == WizardStyle.WizardAero ? "Next" : "Next >");
            cancelButton.SetText("Cancel");
            finishButton.SetText("Finish");
            nextButton.Visible = !last;
            nextButton.Enabled = selectedPage != null && selectedPage.AllowNext;
            finishButton.Visible = last;
            Rectangle back = model.GetBackButtonBounds(nextButton.Bounds);
            backButton.SetText(wizardStyle == WizardStyle.WizardAero ? "<" : "< Back");
            backButton.Visible = !back.IsEmpty;
            if (!back.IsEmpty) backButton.Bounds = back;
            backButton.Enabled = index > 0;
            CustomizeCommandButtonsEventHandler handler = CustomizeCommandButtons;
            if (handler != null) handler(this, new CustomizeCommandButtonsEventArgs(nextButton, cancelButton, finishButton, selectedPage));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            WizardViewInfo.WizardModelBase model = ViewInfo.Model;
            WizardAppearanceCollection appearances = ViewInfo.Appearances;
            e.Graphics.FillRectangle(SystemBrushes.Window, model.GetContentBounds());
            Rectangle titleBar = model.GetTitleBarBounds();
            if (!titleBar.IsEmpty) e.Graphics.FillRectangle(SystemBrushes.ControlLight, titleBar);
            Rectangle title = model.GetHeaderTitleBounds();
            if (!title.IsEmpty)
                TextRenderer.DrawText(e.Graphics, Text, appearances.TitleFont, title, SystemColors.ControlText,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            if (selectedPage != null)
            {
                Rectangle interiorHeader = model.GetInteriorHeaderBounds();
                Rectangle pageTitle = model.GetHeaderTitleBounds(selectedPage);
                if (selectedPage is WizardPage && !interiorHeader.IsEmpty)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Window, interiorHeader);
                    pageTitle = new Rectangle(interiorHeader.Left + 16, interiorHeader.Top + 8, interiorHeader.Width - 32, interiorHeader.Height - 16);
                }
                else if (!(selectedPage is WizardPage) && model is WizardViewInfo.Wizard97Model)
                {
                    e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, new Rectangle(0, 0, WizardViewInfo.Wizard97Model.SideBandWidth, model.GetContentBounds().Height));
                }
                if (!pageTitle.IsEmpty && pageTitle.Height > 0)
                    TextRenderer.DrawText(e.Graphics, selectedPage.Text, appearances.PageTitleFont, pageTitle, SystemColors.HotTrack,
                        TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.EndEllipsis | TextFormatFlags.WordBreak);
            }
            Rectangle area = model.GetCommandAreaBounds();
            int divider = ViewInfo.DividerSize;
            if (divider > 0)
                e.Graphics.FillRectangle(SystemBrushes.ControlDark, new Rectangle(area.Left, area.Top, area.Width, divider));
        }
    }
}
