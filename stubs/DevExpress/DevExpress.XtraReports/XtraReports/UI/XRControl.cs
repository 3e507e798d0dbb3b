// Stand-in for DevExpress XtraReports controls (not served by any registry here): the base of every report
// element. A control has a place in report units (hundredths of an inch) inside its parent, ambient appearance
// (font, colours, borders, padding, alignment) taken from its style, from itself or from its parent, data
// bindings evaluated for the current data row, and a BeforePrint event raised each time it is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    /// <summary>Which appearance values of a control its style overrides.</summary>
    public partial class StylePriority
    {
        public bool UseBackColor { get; set; } = true;
        public bool UseBorderColor { get; set; } = true;
        public bool UseBorders { get; set; } = true;
        public bool UseBorderWidth { get; set; } = true;
        public bool UseFont { get; set; } = true;
        public bool UseForeColor { get; set; } = true;
        public bool UsePadding { get; set; } = true;
        public bool UseTextAlignment { get; set; } = true;
    }

    public partial class XRControl : Component, ISupportInitialize
    {
        internal static readonly Font DefaultFont = new Font("Times New Roman", 9.75F);

        private float left;
        private float top;
        private float width;
        private float height;
        private Font font;
        private Color foreColor = Color.Empty;
        private Color backColor = Color.Empty;
        private Color borderColor = Color.Empty;
        private float borderWidth = float.NaN;
        private BorderSide borders;
        private bool bordersSet;
        private PaddingInfo padding;
        private bool paddingSet;
        private TextAlignment textAlignment;
        private bool textAlignmentSet;
        private string text = string.Empty;
        private XRControlCollection controls;
        private XRBindingCollection dataBindings;

        /// <summary>Set by the renderer while a detail row is printed: the even or odd style of that row.</summary>
        internal XRControlStyle RowStyle;

        public XRControl()
        {
            SizeF defaultSize = DefaultSizeF;
            width = defaultSize.Width;
            height = defaultSize.Height;
            Visible = true;
            StylePriority = new StylePriority();
        }

        protected virtual SizeF DefaultSizeF
        {
            get { return new SizeF(100F, 25F); }
        }

        public string Name { get; set; }

        public object Tag { get; set; }

        public bool Visible { get; set; }

        public bool KeepTogether { get; set; }

        public string Bookmark { get; set; }

        public XRControl BookmarkParent { get; set; }

        public string StyleName { get; set; }

        public string EvenStyleName { get; set; }

        public string OddStyleName { get; set; }

        public StylePriority StylePriority { get; private set; }

        public XRControl Parent { get; internal set; }

        public virtual string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; }
        }

        public event PrintEventHandler BeforePrint;

        protected internal virtual void OnBeforePrint(PrintEventArgs e)
        {
            if (BeforePrint != null)
                BeforePrint(this, e);
        }

        #region Tree

        public XRControlCollection Controls
        {
            get
            {
                if (controls == null)
                    controls = CreateControls();
                return controls;
            }
        }

        protected virtual XRControlCollection CreateControls()
        {
            return new XRControlCollection(this);
        }

        public XRBindingCollection DataBindings
        {
            get
            {
                if (dataBindings == null)
                    dataBindings = new XRBindingCollection(this);
                return dataBindings;
            }
        }

        internal bool HasDataBindings
        {
            get { return dataBindings != null && dataBindings.Count > 0; }
        }

        /// <summary>The report (or subreport) this control belongs to.</summary>
        public XtraReportBase Report
        {
            get
            {
                for (XRControl c = this; c != null; c = c.Parent)
                    if (c is XtraReportBase)
                        return (XtraReportBase)c;
                return null;
            }
        }

        /// <summary>Called when a control is placed in this control's collection.</summary>
        protected internal virtual void OnControlAdded(XRControl control)
        {
        }

        #endregion

        #region Geometry (report units)

        public virtual float LeftF
        {
            get { return left; }
            set { left = value; }
        }

        public virtual float TopF
        {
            get { return top; }
            set { top = value; }
        }

        public virtual float WidthF
        {
            get { return width; }
            set { width = value; }
        }

        public virtual float HeightF
        {
            get { return height; }
            set { height = value; }
        }

        public float BottomF
        {
            get { return TopF + HeightF; }
        }

        public int Left
        {
            get { return (int)Math.Round(LeftF); }
            set { LeftF = value; }
        }

        public int Top
        {
            get { return (int)Math.Round(TopF); }
            set { TopF = value; }
        }

        public int Width
        {
            get { return (int)Math.Round(WidthF); }
            set { WidthF = value; }
        }

        public int Height
        {
            get { return (int)Math.Round(HeightF); }
            set { HeightF = value; }
        }

        public PointFloat LocationFloat
        {
            get { return new PointFloat(LeftF, TopF); }
            set
            {
                LeftF = value.X;
                TopF = value.Y;
            }
        }

        public Point Location
        {
            get { return new Point(Left, Top); }
            set
            {
                LeftF = value.X;
                TopF = value.Y;
            }
        }

        public SizeF SizeF
        {
            get { return new SizeF(WidthF, HeightF); }
            set
            {
                WidthF = value.Width;
                HeightF = value.Height;
            }
        }

        public Size Size
        {
            get { return new Size(Width, Height); }
            set
            {
                WidthF = value.Width;
                HeightF = value.Height;
            }
        }

        #endregion

        #region Ambient appearance

        internal XtraReport StyleOwner
        {
            get
            {
                for (XRControl c = this; c != null; c = c.Parent)
                    if (c is XtraReport)
                        return (XtraReport)c;
                return null;
            }
        }

        internal XRControlStyle FindStyle(string styleName)
        {
            if (string.IsNullOrEmpty(styleName))
                return null;
            XtraReport report = StyleOwner;
            return report == null ? null : report.StyleSheet[styleName];
        }

        /// <summary>The value the style (row style first, then StyleName) gives, if one sets it.</summary>
        private bool FromStyle<T>(Func<XRControlStyle, bool> isSet, Func<XRControlStyle, T> value, out T result)
        {
            XRControlStyle[] styles = { RowStyle, FindStyle(StyleName) };
            foreach (XRControlStyle style in styles)
            {
                if (style != null && isSet(style))
                {
                    result = value(style);
                    return true;
                }
            }
            result = default(T);
            return false;
        }

        private T Ambient<T>(Func<XRControlStyle, bool> isSet, Func<XRControlStyle, T> value, bool priority, bool hasOwn, T own, Func<XRControl, T> inherited, T fallback)
        {
            T styled;
            if (FromStyle(isSet, value, out styled) && (priority || !hasOwn))
                return styled;
            if (hasOwn)
                return own;
            if (Parent != null)
                return inherited(Parent);
            return fallback;
        }

        public virtual Font Font
        {
            get { return Ambient(s => s.Font != null, s => s.Font, StylePriority.UseFont, font != null, font, p => p.Font, DefaultFont); }
            set { font = value; }
        }

        public virtual Color ForeColor
        {
            get { return Ambient(s => !s.ForeColor.IsEmpty, s => s.ForeColor, StylePriority.UseForeColor, !foreColor.IsEmpty, foreColor, p => p.ForeColor, Color.Black); }
            set { foreColor = value; }
        }

        public virtual Color BackColor
        {
            get { return Ambient(s => !s.BackColor.IsEmpty, s => s.BackColor, StylePriority.UseBackColor, !backColor.IsEmpty, backColor, p => p.BackColor, Color.Transparent); }
            set { backColor = value; }
        }

        public virtual Color BorderColor
        {
            get { return Ambient(s => !s.BorderColor.IsEmpty, s => s.BorderColor, StylePriority.UseBorderColor, !borderColor.IsEmpty, borderColor, p => p.BorderColor, Color.Black); }
            set { borderColor = value; }
        }

        public virtual float BorderWidth
        {
            get { return Ambient(s => !float.IsNaN(s.BorderWidth), s => s.BorderWidth, StylePriority.UseBorderWidth, !float.IsNaN(borderWidth), borderWidth, p => p.BorderWidth, 1F); }
            set { borderWidth = value; }
        }

        public virtual BorderSide Borders
        {
            get { return Ambient(s => s.BordersSet, s => s.Borders, StylePriority.UseBorders, bordersSet, borders, p => p.Borders, BorderSide.None); }
            set
            {
                borders = value;
                bordersSet = true;
            }
        }

        public virtual PaddingInfo Padding
        {
            get { return Ambient(s => s.PaddingSet, s => s.Padding, StylePriority.UsePadding, paddingSet, padding, p => p.Padding, new PaddingInfo()); }
            set
            {
                padding = value;
                paddingSet = true;
            }
        }

        public virtual TextAlignment TextAlignment
        {
            get { return Ambient(s => s.TextAlignmentSet, s => s.TextAlignment, StylePriority.UseTextAlignment, textAlignmentSet, textAlignment, p => p.TextAlignment, TextAlignment.TopLeft); }
            set
            {
                textAlignment = value;
                textAlignmentSet = true;
            }
        }

        #endregion

        #region ISupportInitialize

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, while in XtraReports they bracket a batch
        /// of property settings so that layout work, such as resizing table cells, waits until
        /// EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && controls != null)
            {
                foreach (XRControl child in controls.ToArray())
                    child.Dispose();
            }
            base.Dispose(disposing);
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Name) ? GetType().Name : Name;
        }
    }

    /// <summary>The child controls of a report control (the bands of a report, the rows of a table, ...).</summary>
    public partial class XRControlCollection : IEnumerable
    {
        private readonly XRControl owner;
        private readonly List<XRControl> items = new List<XRControl>();

        public XRControlCollection(XRControl owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>The child with this name; children of children are searched when no direct child has it.</summary>
        public XRControl this[string name]
        {
            get
            {
                foreach (XRControl control in items)
                    if (control.Name == name)
                        return control;
                foreach (XRControl control in items)
                {
                    XRControl found = control.Controls[name];
                    if (found != null)
                        return found;
                }
                return null;
            }
        }

        public virtual void Add(XRControl control)
        {
            if (control == null || items.Contains(control))
                return;
            if (control.Parent != null && control.Parent != owner)
                control.Parent.Controls.Remove(control);
            control.Parent = owner;
            items.Add(control);
            owner.OnControlAdded(control);
        }

        public void AddRange(XRControl[] controls)
        {
            foreach (XRControl control in controls)
                Add(control);
        }

        public void Remove(XRControl control)
        {
            if (items.Remove(control))
                control.Parent = null;
        }

        public void SetChildIndex(XRControl control, int index)
        {
            if (!items.Remove(control))
                return;
            if (index < 0)
                index = 0;
            if (index > items.Count)
                index = items.Count;
            items.Insert(index, control);
        }

        public XRControl[] ToArray()
        {
            return items.ToArray();
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToArray().GetEnumerator();
        }
    }
}
