// Stand-in for DevExpress.Utils appearance types (not served by any registry here): an appearance holds the
// colours, font, images and text options a control paints with; the stand-in controls copy them into the
// WinForms properties they derive from.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public enum WordWrap { Default, Wrap, NoWrap }

    public enum Trimming { Default, None, Character, Word, EllipsisWord, EllipsisPath }

    public enum HKeyPrefix { Default }

    public enum FormatType { None, DateTime, Custom }

    public enum EditorShowMode { Default, Click }

    /// <summary>The "Use*" switches telling which values of an appearance are set.</summary>
    public partial class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseImage { get; set; }
        public bool UseTextOptions { get; set; }

        public void Assign(AppearanceOptions source)
        {
            if (source == null) return;
            UseBackColor = source.UseBackColor;
            UseForeColor = source.UseForeColor;
            UseBorderColor = source.UseBorderColor;
            UseFont = source.UseFont;
            UseImage = source.UseImage;
            UseTextOptions = source.UseTextOptions;
        }
    }

    /// <summary>Alignment and wrapping of the text an appearance draws.</summary>
    public partial class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
        public HKeyPrefix HotkeyPrefix { get; set; }

        public void Assign(TextOptions source)
        {
            if (source == null) return;
            HAlignment = source.HAlignment;
            VAlignment = source.VAlignment;
            WordWrap = source.WordWrap;
            Trimming = source.Trimming;
            HotkeyPrefix = source.HotkeyPrefix;
        }

        /// <summary>A StringFormat that draws text the way these options say.</summary>
        public StringFormat GetStringFormat()
        {
            StringFormat format = new StringFormat();
            format.Alignment = ToStringAlignment(HAlignment, StringAlignment.Near);
            format.LineAlignment = VAlignment == VertAlignment.Top ? StringAlignment.Near
                : VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (WordWrap != WordWrap.Wrap)
                format.FormatFlags |= StringFormatFlags.NoWrap;
            switch (Trimming)
            {
                case Trimming.None: format.Trimming = StringTrimming.None; break;
                case Trimming.Word: format.Trimming = StringTrimming.Word; break;
                case Trimming.EllipsisWord: format.Trimming = StringTrimming.EllipsisWord; break;
                case Trimming.EllipsisPath: format.Trimming = StringTrimming.EllipsisPath; break;
                case Trimming.Character: format.Trimming = StringTrimming.Character; break;
                default: format.Trimming = StringTrimming.EllipsisCharacter; break;
            }
            return format;
        }

        internal static StringAlignment ToStringAlignment(HorzAlignment alignment, StringAlignment byDefault)
        {
            switch (alignment)
            {
                case HorzAlignment.Near: return StringAlignment.Near;
                case HorzAlignment.Center: return StringAlignment.Center;
                case HorzAlignment.Far: return StringAlignment.Far;
                default: return byDefault;
            }
        }

        /// <summary>The ContentAlignment of a WinForms control matching these options.</summary>
        public ContentAlignment ToContentAlignment(ContentAlignment byDefault)
        {
            if (HAlignment == HorzAlignment.Default && VAlignment == VertAlignment.Default)
                return byDefault;
            int column = HAlignment == HorzAlignment.Center ? 1 : HAlignment == HorzAlignment.Far ? 2 : 0;
            int row = VAlignment == VertAlignment.Top ? 0 : VAlignment == VertAlignment.Bottom ? 2 : 1;
            return (ContentAlignment)(1 << (row * 4 + column));
        }
    }

    /// <summary>The colours, font, images and text options of one painted element.</summary>
    public partial class AppearanceObject : IDisposable
    {
        static Font defaultFont;

        Color backColor = Color.Empty;
        Color backColor2 = Color.Empty;
        Color foreColor = Color.Empty;
        Color borderColor = Color.Empty;
        Font font;
        Image image;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
            GradientMode = LinearGradientMode.Horizontal;
            ImageAlign = ContentAlignment.MiddleCenter;
        }

        public AppearanceObject(AppearanceObject source) : this()
        {
            Assign(source);
        }

        /// <summary>The font every appearance uses when none is set (the application may replace it).</summary>
        public static Font DefaultFont
        {
            get { return defaultFont ?? (defaultFont = Control_DefaultFont()); }
            set
            {
                defaultFont = value;
                IsDefaultFontAssigned = value != null;
            }
        }

        /// <summary>Whether the application chose DefaultFont (forms and user controls then start with it).</summary>
        public static bool IsDefaultFontAssigned { get; private set; }

        static Font Control_DefaultFont()
        {
            return System.Windows.Forms.Control.DefaultFont;
        }

        /// <summary>Raised when a value changes, so the owning control can repaint.</summary>
        public event EventHandler Changed;

        public AppearanceOptions Options { get; private set; }

        public TextOptions TextOptions { get; private set; }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Options.UseBackColor = !value.IsEmpty; OnChanged(); }
        }

        public Color BackColor2
        {
            get { return backColor2; }
            set { backColor2 = value; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; Options.UseForeColor = !value.IsEmpty; OnChanged(); }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Options.UseBorderColor = !value.IsEmpty; OnChanged(); }
        }

        public Font Font
        {
            get { return font ?? DefaultFont; }
            set { font = value; Options.UseFont = value != null; OnChanged(); }
        }

        public LinearGradientMode GradientMode { get; set; }

        public Image Image
        {
            get { return image; }
            set { image = value; Options.UseImage = value != null; OnChanged(); }
        }

        public Image DisabledImage { get; set; }

        public Image HoverImage { get; set; }

        public Image PressedImage { get; set; }

        public ContentAlignment ImageAlign { get; set; }

        /// <summary>Copies every value of <paramref name="source"/>.</summary>
        public virtual void Assign(AppearanceObject source)
        {
            if (source == null) return;
            backColor = source.backColor;
            backColor2 = source.backColor2;
            foreColor = source.foreColor;
            borderColor = source.borderColor;
            font = source.font;
            image = source.image;
            DisabledImage = source.DisabledImage;
            HoverImage = source.HoverImage;
            PressedImage = source.PressedImage;
            ImageAlign = source.ImageAlign;
            GradientMode = source.GradientMode;
            Options.Assign(source.Options);
            TextOptions.Assign(source.TextOptions);
            OnChanged();
        }

        /// <summary>Takes the values an <see cref="AppearanceDefault"/> preset sets.</summary>
        public virtual void Assign(AppearanceDefault source)
        {
            if (source == null) return;
            if (!source.BackColor.IsEmpty) BackColor = source.BackColor;
            if (!source.BackColor2.IsEmpty) BackColor2 = source.BackColor2;
            if (!source.ForeColor.IsEmpty) ForeColor = source.ForeColor;
            if (!source.BorderColor.IsEmpty) BorderColor = source.BorderColor;
            if (source.Font != null) Font = source.Font;
            if (source.HAlignment != HorzAlignment.Default)
            {
                TextOptions.HAlignment = source.HAlignment;
                Options.UseTextOptions = true;
            }
            if (source.VAlignment != VertAlignment.Default)
            {
                TextOptions.VAlignment = source.VAlignment;
                Options.UseTextOptions = true;
            }
            GradientMode = source.GradientMode;
        }

        public Color GetForeColor() { return foreColor.IsEmpty ? SystemColors.ControlText : foreColor; }

        public StringFormat GetStringFormat() { return TextOptions.GetStringFormat(); }

        /// <summary>Fills <paramref name="bounds"/> with the back colour (a gradient when BackColor2 is set).</summary>
        public void DrawBackground(GraphicsCache cache, Rectangle bounds)
        {
            DrawBackground(cache.Graphics, bounds);
        }

        public void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            if (backColor.IsEmpty || bounds.Width <= 0 || bounds.Height <= 0) return;
            if (!backColor2.IsEmpty)
            {
                using (Brush brush = new LinearGradientBrush(bounds, backColor, backColor2, GradientMode))
                    graphics.FillRectangle(brush, bounds);
            }
            else
            {
                using (Brush brush = new SolidBrush(backColor))
                    graphics.FillRectangle(brush, bounds);
            }
        }

        /// <summary>Draws <paramref name="text"/> in <paramref name="bounds"/> with this font, colour and text options.</summary>
        public void DrawString(GraphicsCache cache, string text, Rectangle bounds)
        {
            DrawString(cache.Graphics, text, bounds);
        }

        public void DrawString(Graphics graphics, string text, Rectangle bounds)
        {
            if (string.IsNullOrEmpty(text)) return;
            using (Brush brush = new SolidBrush(GetForeColor()))
            using (StringFormat format = GetStringFormat())
                graphics.DrawString(text, Font, brush, bounds, format);
        }

        protected virtual void OnChanged()
        {
            EventHandler handler = Changed;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        public virtual void Dispose() { }
    }

    /// <summary>An appearance the designer serializes inline (editor buttons).</summary>
    public partial class SerializableAppearanceObject : AppearanceObject
    {
        public SerializableAppearanceObject() { }
    }

    /// <summary>A preset of appearance values (font, colours, alignment) assigned to appearances.</summary>
    public partial class AppearanceDefault
    {
        public AppearanceDefault()
        {
            BackColor = Color.Empty;
            BackColor2 = Color.Empty;
            ForeColor = Color.Empty;
            BorderColor = Color.Empty;
            GradientMode = LinearGradientMode.Horizontal;
        }

        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get; set; }
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public LinearGradientMode GradientMode { get; set; }
    }

    /// <summary>A location in report units (hundredths of an inch by default).</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial struct PointFloat
    {
        public PointFloat(float x, float y) : this()
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }
        public float Y { get; set; }

        public PointF ToPointF() { return new PointF(X, Y); }

        public static implicit operator PointF(PointFloat p) { return p.ToPointF(); }

        public override string ToString() { return "{X=" + X + ", Y=" + Y + "}"; }
    }

    /// <summary>A keyboard shortcut.</summary>
    public partial class KeyShortcut
    {
        public KeyShortcut() : this(System.Windows.Forms.Keys.None) { }

        public KeyShortcut(System.Windows.Forms.Keys key)
        {
            Key = key;
        }

        public System.Windows.Forms.Keys Key { get; private set; }

        public bool IsExist { get { return Key != System.Windows.Forms.Keys.None; } }

        public override string ToString()
        {
            return IsExist ? new System.Windows.Forms.KeysConverter().ConvertToString(Key) : string.Empty;
        }
    }

    public partial class HyperlinkClickEventArgs : EventArgs
    {
        public HyperlinkClickEventArgs() { }

        public HyperlinkClickEventArgs(string link, string text)
        {
            Link = link;
        }

        public string Link { get; set; }
    }

    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>Wraps the Graphics a custom-draw handler paints on, caching brushes by colour.</summary>
    public partial class GraphicsCache : IDisposable
    {
        readonly System.Collections.Generic.Dictionary<Color, SolidBrush> brushes =
            new System.Collections.Generic.Dictionary<Color, SolidBrush>();

        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
            ClipInfo = new GraphicsClip(this);
        }

        public Graphics Graphics { get; private set; }

        /// <summary>The clipping region of the graphics.</summary>
        public GraphicsClip ClipInfo { get; private set; }

        public Brush GetSolidBrush(Color color)
        {
            SolidBrush brush;
            if (!brushes.TryGetValue(color, out brush))
                brushes[color] = brush = new SolidBrush(color);
            return brush;
        }

        public void FillRectangle(Color color, Rectangle bounds)
        {
            Graphics.FillRectangle(GetSolidBrush(color), bounds);
        }

        public void Dispose()
        {
            foreach (SolidBrush brush in brushes.Values) brush.Dispose();
            brushes.Clear();
        }
    }

    /// <summary>Sets the clipping rectangle of a GraphicsCache's graphics.</summary>
    public partial class GraphicsClip
    {
        readonly GraphicsCache cache;

        public GraphicsClip(GraphicsCache cache) { this.cache = cache; }

        public void SetClip(Rectangle bounds) { cache.Graphics.SetClip(bounds); }
    }
}
