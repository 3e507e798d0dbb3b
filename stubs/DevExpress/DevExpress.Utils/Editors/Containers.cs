// Stand-in for the DevExpress.XtraEditors controls and containers (not served by any registry here): labels,
// buttons, forms, user controls, panels, group boxes, the split container, the tile control, style
// controllers and the message box, each built on the WinForms control with the same job.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Imitates the DevExpress editor controls by deriving each one from the WinForms control that
    /// does the same job and mapping the DevExpress properties onto that control's own ones:
    /// appearance objects, border styles, image placement, the splitter position and the tile flow
    /// direction. Label lines, HTML label text and the drop-down arrow are painted by hand, and
    /// skins are never drawn.
    /// </summary>
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public enum LabelLineOrientation { Default, Horizontal, Vertical }

    public enum LineLocation { Default, Top, Center, Bottom, Left, Right }

    public enum ImageAlignToText { None, LeftCenter, RightTop, RightCenter, RightBottom }

    public enum ImageLocation { Default, MiddleCenter, TopCenter, BottomCenter, MiddleRight }

    public enum DropDownArrowStyle { Default, Show, Hide, SplitButton, ShowFocusBorder }

    public enum HotTrackSelectMode { SelectItemOnClick, SelectItemOnHotTrackEx }

    public enum PopupCloseMode { Normal, Immediate, Cancel }

    public enum SplitPanelVisibility { Both, Panel1, Panel2 }

    public enum SplitFixedPanel { None, Panel1, Panel2 }

    /// <summary>A shared appearance that controls pointing at it take their font and colours from.</summary>
    public partial class StyleController : Component, ISupportInitialize
    {
        public StyleController()
        {
            Appearance = new AppearanceObject();
        }

        public StyleController(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public AppearanceObject Appearance { get; private set; }
        public BorderStyles BorderStyle { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>A label (a WinForms Label) with DevExpress appearance, auto size modes and an optional line.</summary>
    public partial class LabelControl : Label
    {
        readonly EditorToolTip toolTip;
        StyleController styleController;
        LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;
        BorderStyles borderStyle;
        int fittedWidth;

        public LabelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { ApplyAppearance(); };
            toolTip = new EditorToolTip(this);
            AutoSize = true;
        }

        public event HyperlinkClickEventHandler HyperlinkClick;

        public AppearanceObject Appearance { get; private set; }

        public string ToolTip { get { return toolTip.Text; } set { toolTip.Text = value; } }
        public string ToolTipTitle { get { return toolTip.Title; } set { toolTip.Title = value; } }
        public ToolTipIconType ToolTipIconType { get { return toolTip.IconType; } set { toolTip.IconType = value; } }
        public DefaultBoolean AllowHtmlTextInToolTip { get { return toolTip.AllowHtmlText; } set { toolTip.AllowHtmlText = value; } }
        public bool AllowHtmlString { get; set; }
        public ImageAlignToText ImageAlignToText { get; set; }
        public Color LineColor { get; set; }
        public LineLocation LineLocation { get; set; }
        public LabelLineOrientation LineOrientation { get; set; }
        public bool LineVisible { get; set; }

        public StyleController StyleController
        {
            get { return styleController; }
            set { styleController = value; ApplyAppearance(); }
        }

        public new LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set
            {
                autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
                if (value == LabelAutoSizeMode.Vertical) FitHeight();
            }
        }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.Default || value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : EditorHelper.ToBorderStyle(value);
            }
        }

        /// <summary>The text without the HTML tags when AllowHtmlString is set.</summary>
        string PlainText
        {
            get
            {
                if (!AllowHtmlString || string.IsNullOrEmpty(Text)) return Text;
                return System.Text.RegularExpressions.Regex.Replace(Text, "<[^>]*>", string.Empty);
            }
        }

        void FitHeight()
        {
            if (Width <= 0) return;
            Size size = TextRenderer.MeasureText(PlainText ?? string.Empty, Font, new Size(Width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak);
            int height = size.Height + Padding.Vertical + 2;
            fittedWidth = Width;
            if (Height != height) Height = height;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (autoSizeMode == LabelAutoSizeMode.Vertical) FitHeight();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Refitted to a new width only: a height the parent's layout gives (a table cell
            // lower than the text) is kept, not fought over resize after resize.
            if (autoSizeMode == LabelAutoSizeMode.Vertical && Width != fittedWidth) FitHeight();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            if (autoSizeMode == LabelAutoSizeMode.Vertical) FitHeight();
        }

        void ApplyAppearance()
        {
            EditorHelper.Apply(this, styleController, Appearance);
            if (Appearance.Options.UseTextOptions || Appearance.TextOptions.HAlignment != HorzAlignment.Default || Appearance.TextOptions.VAlignment != VertAlignment.Default)
                TextAlign = Appearance.TextOptions.ToContentAlignment(ContentAlignment.TopLeft);
            if (Appearance.Image != null)
            {
                Image = Appearance.Image;
                ImageAlign = Appearance.ImageAlign;
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (AllowHtmlString || ImageAlignToText != ImageAlignToText.None && Image != null)
            {
                PaintContent(e.Graphics);
            }
            else base.OnPaint(e);
            if (LineVisible) PaintLine(e.Graphics);
        }

        void PaintContent(Graphics graphics)
        {
            Rectangle bounds = ClientRectangle;
            if (Image != null && ImageAlignToText != ImageAlignToText.None)
            {
                bool right = ImageAlignToText >= ImageAlignToText.RightTop && ImageAlignToText <= ImageAlignToText.RightBottom;
                int y = bounds.Y + (bounds.Height - Image.Height) / 2;
                int x = right ? bounds.Right - Image.Width : bounds.X;
                graphics.DrawImage(Image, x, y, Image.Width, Image.Height);
                bounds = right ? new Rectangle(bounds.X, bounds.Y, bounds.Width - Image.Width - 4, bounds.Height)
                    : new Rectangle(bounds.X + Image.Width + 4, bounds.Y, bounds.Width - Image.Width - 4, bounds.Height);
            }
            TextFormatFlags flags = TextFormatFlags.WordBreak;
            switch (TextAlign)
            {
                case ContentAlignment.MiddleLeft: flags |= TextFormatFlags.VerticalCenter; break;
                case ContentAlignment.MiddleCenter: flags |= TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter; break;
                case ContentAlignment.MiddleRight: flags |= TextFormatFlags.VerticalCenter | TextFormatFlags.Right; break;
                case ContentAlignment.TopCenter: flags |= TextFormatFlags.HorizontalCenter; break;
                case ContentAlignment.TopRight: flags |= TextFormatFlags.Right; break;
                case ContentAlignment.BottomLeft: flags |= TextFormatFlags.Bottom; break;
                case ContentAlignment.BottomCenter: flags |= TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter; break;
                case ContentAlignment.BottomRight: flags |= TextFormatFlags.Bottom | TextFormatFlags.Right; break;
            }
            TextRenderer.DrawText(graphics, PlainText, Font, bounds, Enabled ? ForeColor : SystemColors.GrayText, flags);
        }

        void PaintLine(Graphics graphics)
        {
            Color color = LineColor.IsEmpty ? SystemColors.ControlDark : LineColor;
            using (Pen pen = new Pen(color))
            {
                Rectangle bounds = ClientRectangle;
                if (LineOrientation == LabelLineOrientation.Vertical)
                {
                    int x = LineLocation == LineLocation.Left ? bounds.Left : LineLocation == LineLocation.Right ? bounds.Right - 1 : bounds.Left + bounds.Width / 2;
                    graphics.DrawLine(pen, x, bounds.Top, x, bounds.Bottom);
                    return;
                }
                int y = LineLocation == LineLocation.Top ? bounds.Top : LineLocation == LineLocation.Bottom ? bounds.Bottom - 1 : bounds.Top + bounds.Height / 2;
                int start = bounds.Left;
                if (LineLocation == LineLocation.Center && !string.IsNullOrEmpty(Text))
                    start = bounds.Left + TextRenderer.MeasureText(graphics, PlainText, Font).Width + 4;
                if (start < bounds.Right) graphics.DrawLine(pen, start, y, bounds.Right, y);
            }
        }

        /// <summary>Raises HyperlinkClick for the href of the first &lt;href&gt; in the text when AllowHtmlString is set.</summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Any click anywhere on the label raises HyperlinkClick for the first link in the
            // text, even when the text holds several links. DevExpress raises it only when the
            // click lands on a link, and for that link.
            if (!AllowHtmlString || string.IsNullOrEmpty(Text)) return;
            System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(Text, "<href\\s*=\\s*['\"]?([^'\">]*)['\"]?\\s*>(.*?)</href>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (!match.Success) return;
            HyperlinkClickEventHandler handler = HyperlinkClick;
            if (handler != null) handler(this, new HyperlinkClickEventArgs(match.Groups[1].Value, match.Groups[2].Value));
        }
    }

    /// <summary>A push button (a WinForms Button) with DevExpress appearance.</summary>
    public partial class SimpleButton : Button, ISupportInitialize
    {
        readonly EditorToolTip toolTip;
        BorderStyles buttonStyle;
        ImageLocation imageLocation;

        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { ApplyAppearance(); };
            toolTip = new EditorToolTip(this);
            UseVisualStyleBackColor = true;
        }

        public new AppearanceObject Appearance { get; private set; }

        public string ToolTip { get { return toolTip.Text; } set { toolTip.Text = value; } }
        public string ToolTipTitle { get { return toolTip.Title; } set { toolTip.Title = value; } }
        public DefaultBoolean AllowHtmlTextInToolTip { get { return toolTip.AllowHtmlText; } set { toolTip.AllowHtmlText = value; } }
        /// <summary>
        /// AllowHtmlDraw is only stored in this stub, and the WinForms button draws the text with
        /// any tags left in. DevExpress renders the HTML tags in the button caption when this is
        /// True.
        /// </summary>
        public DefaultBoolean AllowHtmlDraw { get; set; }
        /// <summary>
        /// Assigning a controller here only stores it, and its look is read the next time
        /// Appearance raises Changed. DevExpress applies the controller's appearance to the button
        /// as soon as it is assigned.
        /// </summary>
        public StyleController StyleController { get; set; }

        public BorderStyles ButtonStyle
        {
            get { return buttonStyle; }
            set
            {
                buttonStyle = value;
                FlatStyle = value == BorderStyles.Flat || value == BorderStyles.HotFlat || value == BorderStyles.UltraFlat || value == BorderStyles.Simple
                    ? FlatStyle.Flat : value == BorderStyles.NoBorder ? FlatStyle.Flat : FlatStyle.Standard;
                if (value == BorderStyles.NoBorder) FlatAppearance.BorderSize = 0;
            }
        }

        public ImageLocation ImageLocation
        {
            get { return imageLocation; }
            set
            {
                imageLocation = value;
                switch (value)
                {
                    case ImageLocation.TopCenter: ImageAlign = ContentAlignment.TopCenter; TextImageRelation = TextImageRelation.ImageAboveText; break;
                    case ImageLocation.BottomCenter: ImageAlign = ContentAlignment.BottomCenter; TextImageRelation = TextImageRelation.TextAboveImage; break;
                    case ImageLocation.MiddleRight: ImageAlign = ContentAlignment.MiddleRight; TextImageRelation = TextImageRelation.TextBeforeImage; break;
                    case ImageLocation.MiddleCenter: ImageAlign = ContentAlignment.MiddleCenter; TextImageRelation = TextImageRelation.Overlay; break;
                    default: ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = TextImageRelation.ImageBeforeText; break;
                }
            }
        }

        void ApplyAppearance()
        {
            EditorHelper.Apply(this, StyleController, Appearance);
            if (Appearance.Options.UseBackColor) UseVisualStyleBackColor = false;
            if (Appearance.Options.UseBorderColor && !Appearance.BorderColor.IsEmpty) FlatAppearance.BorderColor = Appearance.BorderColor;
            if (Appearance.Options.UseTextOptions) TextAlign = Appearance.TextOptions.ToContentAlignment(ContentAlignment.MiddleCenter);
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>A button that shows a drop-down menu (DXPopupMenu or a bar PopupMenu) under itself.</summary>
    public partial class DropDownButton : SimpleButton
    {
        public DropDownButton()
        {
            DropDownArrowStyle = DropDownArrowStyle.Default;
        }

        public IDXDropDownControl DropDownControl { get; set; }

        public DropDownArrowStyle DropDownArrowStyle { get; set; }

        public bool ActAsDropDown { get; set; }

        const int ArrowWidth = 16;

        bool InArrow(Point point)
        {
            return DropDownArrowStyle != DropDownArrowStyle.Hide && point.X >= Width - ArrowWidth;
        }

        /// <summary>Shows the drop-down control under the button.</summary>
        public void ShowDropDown()
        {
            if (DropDownControl != null) DropDownControl.Show(this, new Point(0, Height));
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
        }

        protected override void OnClick(EventArgs e)
        {
            Point point = PointToClient(Cursor.Position);
            if (ActAsDropDown || DropDownArrowStyle == DropDownArrowStyle.Show || DropDownArrowStyle == DropDownArrowStyle.ShowFocusBorder || InArrow(point))
            {
                ShowDropDown();
                if (ActAsDropDown || DropDownArrowStyle == DropDownArrowStyle.Show || DropDownArrowStyle == DropDownArrowStyle.ShowFocusBorder) return;
                return;
            }
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (DropDownArrowStyle == DropDownArrowStyle.Hide) return;
            int x = Width - ArrowWidth / 2 - 4;
            int y = Height / 2 - 1;
            Point[] arrow = { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 3) };
            using (Brush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                pevent.Graphics.FillPolygon(brush, arrow);
            if (DropDownArrowStyle == DropDownArrowStyle.SplitButton || DropDownArrowStyle == DropDownArrowStyle.Default)
                using (Pen pen = new Pen(SystemColors.ControlDark))
                    pevent.Graphics.DrawLine(pen, Width - ArrowWidth - 2, 4, Width - ArrowWidth - 2, Height - 5);
        }
    }

    /// <summary>A form with DevExpress look and feel (skins are not drawn by the stand-in).</summary>
    public partial class XtraForm : Form
    {
        DevExpress.Skins.XtraForm.FormPainter painter;

        public XtraForm()
        {
            if (AppearanceObject.IsDefaultFontAssigned) Font = AppearanceObject.DefaultFont;
            LookAndFeel = new UserLookAndFeel(this);
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { EditorHelper.Apply(this, Appearance); };
        }

        public UserLookAndFeel LookAndFeel { get; private set; }

        public AppearanceObject Appearance { get; private set; }

        protected virtual DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new DevExpress.Skins.XtraForm.FormPainter(this, LookAndFeel);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (painter == null) painter = CreateFormBorderPainter();
        }
    }

    /// <summary>A user control with DevExpress appearance and look and feel.</summary>
    public partial class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            if (AppearanceObject.IsDefaultFontAssigned) Font = AppearanceObject.DefaultFont;
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { EditorHelper.Apply(this, Appearance); };
        }

        public AppearanceObject Appearance { get; private set; }
    }

    /// <summary>A scrollable panel with DevExpress appearance.</summary>
    public partial class XtraScrollableControl : Panel, ISupportInitialize
    {
        public XtraScrollableControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { EditorHelper.Apply(this, Appearance); };
            AutoScroll = true;
        }

        public AppearanceObject Appearance { get; private set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>A panel with DevExpress appearance, border style and look and feel.</summary>
    public partial class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles borderStyle;

        public PanelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { ApplyAppearance(); };
            LookAndFeel = new UserLookAndFeel(this);
        }

        public AppearanceObject Appearance { get; private set; }

        public UserLookAndFeel LookAndFeel { get; private set; }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : EditorHelper.ToBorderStyle(value);
            }
        }

        void ApplyAppearance()
        {
            EditorHelper.Apply(this, Appearance);
            if (Appearance.Image != null) BackgroundImage = Appearance.Image;
            Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (!Appearance.BackColor2.IsEmpty && Appearance.Options.UseBackColor)
            {
                Appearance.DrawBackground(e.Graphics, ClientRectangle);
                return;
            }
            base.OnPaintBackground(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Appearance.Options.UseBorderColor && !Appearance.BorderColor.IsEmpty && borderStyle != BorderStyles.NoBorder)
                using (Pen pen = new Pen(Appearance.BorderColor))
                    e.Graphics.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>A panel with a caption (a WinForms GroupBox).</summary>
    public partial class GroupControl : GroupBox, ISupportInitialize
    {
        string caption = string.Empty;
        bool showCaption = true;

        public GroupControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { EditorHelper.Apply(this, Appearance); };
            // AppearanceCaption is never applied in this stub, and BorderStyle is never applied
            // either, so the GroupBox caption keeps the control's own font and colours. In
            // DevExpress, AppearanceCaption sets the caption's font and colours.
            AppearanceCaption = new AppearanceObject();
        }

        public AppearanceObject Appearance { get; private set; }

        public AppearanceObject AppearanceCaption { get; private set; }

        public BorderStyles BorderStyle { get; set; }

        public override string Text
        {
            get { return caption; }
            set
            {
                caption = value ?? string.Empty;
                base.Text = showCaption ? caption : string.Empty;
            }
        }

        public bool ShowCaption
        {
            get { return showCaption; }
            set
            {
                showCaption = value;
                base.Text = value ? caption : string.Empty;
            }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>One side of a SplitContainerControl.</summary>
    public partial class SplitGroupPanel : Panel
    {
        public SplitGroupPanel()
        {
            Dock = DockStyle.Fill;
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { EditorHelper.Apply(this, Appearance); };
        }

        public AppearanceObject Appearance { get; private set; }
    }

    /// <summary>Two panels separated by a movable splitter (a WinForms SplitContainer inside).</summary>
    public partial class SplitContainerControl : ContainerControl, ISupportInitialize
    {
        readonly SplitContainer split;
        /// <summary>Read by name through reflection (005's ConfigForm recolours the splitter with it).</summary>
        readonly Drawing.SplitContainerViewInfo containerInfo;
        bool horizontal = true;
        SplitPanelVisibility panelVisibility;
        /// <summary>
        /// This field is always Panel1 in this stub because nothing here assigns it, so
        /// SplitterPosition always measures Panel1. DevExpress exposes FixedPanel so that Panel2
        /// can be chosen as the fixed panel instead.
        /// </summary>
        SplitFixedPanel fixedPanel = SplitFixedPanel.Panel1;
        int splitterPosition = 100;
        int initCount;

        /// <summary>The WinForms split container inside; neither it nor its owner is a container control.</summary>
        class SplitPanels : SplitContainer
        {
            public SplitPanels() { SetStyle(ControlStyles.ContainerControl, false); }
        }

        public SplitContainerControl()
        {
            // The controls inside reach their form as their container control.
            SetStyle(ControlStyles.ContainerControl, false);
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { ApplyAppearance(); };
            LookAndFeel = new UserLookAndFeel(this);
            Panel1 = new SplitGroupPanel { Name = "Panel1" };
            Panel2 = new SplitGroupPanel { Name = "Panel2" };
            split = new SplitPanels { Dock = DockStyle.Fill, Orientation = Orientation.Vertical, FixedPanel = System.Windows.Forms.FixedPanel.Panel1, SplitterWidth = 6 };
            split.Panel1.Controls.Add(Panel1);
            split.Panel2.Controls.Add(Panel2);
            split.SplitterMoved += Split_SplitterMoved;
            Controls.Add(split);
            containerInfo = new Drawing.SplitContainerViewInfo(this);
        }

        public event EventHandler SplitterMoved;

        public AppearanceObject Appearance { get; private set; }

        public UserLookAndFeel LookAndFeel { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SplitGroupPanel Panel1 { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SplitGroupPanel Panel2 { get; private set; }

        internal SplitContainer InnerSplitContainer { get { return split; } }

        /// <summary>True: the panels are side by side; false: one above the other.</summary>
        public bool Horizontal
        {
            get { return horizontal; }
            set
            {
                horizontal = value;
                split.Orientation = value ? Orientation.Vertical : Orientation.Horizontal;
                ApplyPosition();
            }
        }

        public SplitPanelVisibility PanelVisibility
        {
            get { return panelVisibility; }
            set
            {
                panelVisibility = value;
                split.Panel1Collapsed = value == SplitPanelVisibility.Panel2;
                split.Panel2Collapsed = value == SplitPanelVisibility.Panel1;
            }
        }

        /// <summary>The size of the fixed panel (Panel2 when FixedPanel is Panel2).</summary>
        public int SplitterPosition
        {
            get { return splitterPosition; }
            set
            {
                if (splitterPosition == value) return;
                splitterPosition = value;
                ApplyPosition();
            }
        }

        /// <summary>The splitter rectangle, in client coordinates.</summary>
        public Rectangle SplitterBounds
        {
            get
            {
                Rectangle rect = split.SplitterRectangle;
                return new Rectangle(split.Left + rect.X, split.Top + rect.Y, rect.Width, rect.Height);
            }
        }

        void ApplyPosition()
        {
            if (initCount > 0) return;
            int total = split.Orientation == Orientation.Vertical ? split.Width : split.Height;
            int position = fixedPanel == SplitFixedPanel.Panel2 ? total - splitterPosition - split.SplitterWidth : splitterPosition;
            if (total <= 0) return;
            position = Math.Max(split.Panel1MinSize, Math.Min(position, total - split.Panel2MinSize - split.SplitterWidth));
            if (position < 0) return;
            try
            {
                if (split.SplitterDistance != position) split.SplitterDistance = position;
            }
            catch (InvalidOperationException)
            {
                // the control is still too small for this position; it is applied again on resize
            }
            catch (ArgumentOutOfRangeException)
            {
            }
        }

        void Split_SplitterMoved(object sender, SplitterEventArgs e)
        {
            int total = split.Orientation == Orientation.Vertical ? split.Width : split.Height;
            int position = fixedPanel == SplitFixedPanel.Panel2 ? total - split.SplitterDistance - split.SplitterWidth : split.SplitterDistance;
            if (position != splitterPosition)
            {
                splitterPosition = position;
            }
            EventHandler handler = SplitterMoved;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            ApplyPosition();
        }

        void ApplyAppearance()
        {
            if (Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty)
            {
                split.BackColor = Appearance.BackColor;
                if (!Panel1.Appearance.Options.UseBackColor) split.Panel1.BackColor = SystemColors.Control;
                if (!Panel2.Appearance.Options.UseBackColor) split.Panel2.BackColor = SystemColors.Control;
            }
            if (Appearance.Options.UseFont) Font = Appearance.Font;
        }

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0) ApplyPosition();
        }
    }

    /// <summary>A panel of tiles laid out in a row or a column (a WinForms FlowLayoutPanel).</summary>
    public partial class TileControl : FlowLayoutPanel, ISupportInitialize
    {
        public TileControl()
        {
            ItemSize = 120;
            AllowItemHover = true;
            AllowSelectedItem = true;
            AutoScroll = true;
        }

        public bool AllowDrag { get; set; }
        public bool AllowItemHover { get; set; }
        public bool AllowSelectedItem { get; set; }
        public HorzAlignment HorizontalContentAlignment { get; set; }
        public VertAlignment VerticalContentAlignment { get; set; }
        public Padding ItemPadding { get; set; }
        /// <summary>
        /// ItemSize, ItemPadding, the content alignments, AllowDrag and Title are only stored in
        /// this stub, and the child controls are laid out by FlowLayoutPanel rules at their own
        /// sizes. The DevExpress TileControl sizes its tiles from ItemSize.
        /// </summary>
        public int ItemSize { get; set; }
        public string Title { get; set; }

        public Orientation Orientation
        {
            get { return FlowDirection == FlowDirection.TopDown ? Orientation.Vertical : Orientation.Horizontal; }
            set { FlowDirection = value == Orientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight; }
        }

        public void BeginInit() { SuspendLayout(); }

        public void EndInit() { ResumeLayout(); }
    }

    /// <summary>Message boxes with the application's look (WinForms MessageBox).</summary>
    public static partial class XtraMessageBox
    {
        /// <summary>
        /// AllowHtmlText is never read in this stub, and every Show overload calls the plain
        /// WinForms MessageBox. The DevExpress XtraMessageBox shows a skinned dialog instead, and
        /// it formats HTML tags in the text when this is set.
        /// </summary>
        public static bool AllowHtmlText { get; set; }

        public static DialogResult Show(string text) { return MessageBox.Show(text); }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    /// <summary>The splitter of a SplitContainerControl.</summary>
    public partial class SplitterInfo
    {
        readonly XtraEditors.SplitContainerControl owner;

        internal SplitterInfo(XtraEditors.SplitContainerControl owner) { this.owner = owner; }

        /// <summary>The splitter rectangle; Update() recomputes it from the control.</summary>
        public Rectangle Bounds { get; set; }

        /// <summary>Lays the splitter out again and paints it with the control's back colour.</summary>
        public void Update()
        {
            SplitContainer split = owner.InnerSplitContainer;
            if (owner.Appearance.Options.UseBackColor && !owner.Appearance.BackColor.IsEmpty) split.BackColor = owner.Appearance.BackColor;
            owner.PerformLayout();
            Bounds = owner.SplitterBounds;
            split.Invalidate();
        }
    }

    /// <summary>The layout information of a SplitContainerControl.</summary>
    public partial class SplitContainerViewInfo
    {
        public SplitContainerViewInfo(XtraEditors.SplitContainerControl owner)
        {
            Splitter = new SplitterInfo(owner);
        }

        public SplitterInfo Splitter { get; private set; }
    }
}
