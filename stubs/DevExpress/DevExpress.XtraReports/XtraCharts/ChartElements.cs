// Stand-in for the DevExpress XtraCharts chart model (not served by any registry here): titles, legend,
// palettes, point options and labels, the scale/format enums. The chart controls (ChartControl, XRChart and
// the web chart) keep these in a DevExpress.XtraCharts.Native.ChartModel, which binds and draws them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public enum ScaleType { Qualitative, Numerical, DateTime, Auto }

    public enum DateTimeFormat { ShortDate, ShortTime, LongDate, LongTime, General, MonthAndDay, MonthAndYear, QuarterAndYear, Custom }

    public enum NumericFormat { General, Scientific, FixedPoint, Currency, Percent, Number }

    public enum DateTimeMeasureUnit { Millisecond, Second, Minute, Hour, Day, Week, Month, Quarter, Year }

    public enum LegendDirection { TopToBottom, BottomToTop, LeftToRight, RightToLeft }

    public enum LegendAlignmentHorizontal { LeftOutside, Left, Center, Right, RightOutside }

    public enum LegendAlignmentVertical { TopOutside, Top, Center, Bottom, BottomOutside }

    public enum SortingMode { None, Ascending, Descending }

    /// <summary>
    /// Only Argument and Value_1 are declared here. The DevExpress enum also has Value_2, Value_3
    /// and Value_4 for points with several values.
    /// </summary>
    public enum SeriesPointKey { Argument, Value_1 }

    public enum PointView { Undefined, Argument, Values, ArgumentAndValues, SeriesName, SeriesNameAndValues, SeriesNameAndArgument }

    /// <summary>
    /// The DevExpress enum also has Radial and Tangent positions, which are missing here.
    /// </summary>
    public enum PieSeriesLabelPosition { Inside, Outside, TwoColumns }

    /// <summary>
    /// Only None and Default are declared here. The DevExpress enum has further modes, such as
    /// HideOverlapped and JustifyAroundPoint.
    /// </summary>
    public enum ResolveOverlappingMode { None, Default }

    public enum ChartTitleDockStyle { Top, Bottom, Left, Right }

    public enum RangeBarLabelKind { OneLabel, TwoLabels, MinValueLabel, MaxValueLabel }

    public enum RangeBarLabelPosition { Outside, Inside, Center }

    /// <summary>
    /// Only Near is declared here. The DevExpress enum also has Far and Zero.
    /// </summary>
    public enum AxisAlignment { Near }

    public enum DataFilterCondition { Equal, NotEqual, GreaterThan, GreaterThanOrEqual, LessThan, LessThanOrEqual }

    #region Palettes

    public partial class PaletteEntry
    {
        public PaletteEntry(Color color, Color color2)
        {
            Color = color;
            Color2 = color2;
        }

        public Color Color { get; set; }

        public Color Color2 { get; set; }
    }

    public partial class Palette : IEnumerable
    {
        private readonly List<PaletteEntry> entries = new List<PaletteEntry>();

        public Palette(string name)
        {
            Name = name;
        }

        public Palette(string name, params PaletteEntry[] entries)
            : this(name)
        {
            if (entries != null)
                this.entries.AddRange(entries);
        }

        public string Name { get; private set; }

        public int Count
        {
            get { return entries.Count; }
        }

        public PaletteEntry this[int index]
        {
            get { return entries[index]; }
        }

        public IEnumerator GetEnumerator()
        {
            return entries.GetEnumerator();
        }
    }

    /// <summary>The palettes a chart can use, by name; holds the built-in ones.</summary>
    public partial class PaletteRepository : IEnumerable
    {
        private readonly Dictionary<string, Palette> palettes = new Dictionary<string, Palette>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Only three palettes are registered at construction in this stub. The DevExpress
        /// repository comes with many more built-in palettes, so a PaletteName that works with the
        /// library can find no palette here.
        /// </summary>
        public PaletteRepository()
        {
            Add("Default", new Palette("Default",
                new PaletteEntry(Color.FromArgb(102, 153, 204), Color.FromArgb(51, 102, 153)),
                new PaletteEntry(Color.FromArgb(255, 153, 51), Color.FromArgb(204, 102, 0)),
                new PaletteEntry(Color.FromArgb(153, 204, 102), Color.FromArgb(102, 153, 51)),
                new PaletteEntry(Color.FromArgb(204, 102, 102), Color.FromArgb(153, 51, 51)),
                new PaletteEntry(Color.FromArgb(153, 102, 204), Color.FromArgb(102, 51, 153)),
                new PaletteEntry(Color.FromArgb(255, 204, 102), Color.FromArgb(204, 153, 51)),
                new PaletteEntry(Color.FromArgb(102, 204, 204), Color.FromArgb(51, 153, 153)),
                new PaletteEntry(Color.FromArgb(204, 153, 153), Color.FromArgb(153, 102, 102))));
            Add("Origin", new Palette("Origin",
                new PaletteEntry(Color.FromArgb(90, 155, 212), Color.FromArgb(50, 110, 170)),
                new PaletteEntry(Color.FromArgb(241, 90, 96), Color.FromArgb(190, 50, 55)),
                new PaletteEntry(Color.FromArgb(122, 195, 106), Color.FromArgb(80, 150, 65)),
                new PaletteEntry(Color.FromArgb(250, 164, 58), Color.FromArgb(200, 120, 20)),
                new PaletteEntry(Color.FromArgb(158, 103, 171), Color.FromArgb(115, 65, 130)),
                new PaletteEntry(Color.FromArgb(206, 112, 88), Color.FromArgb(160, 75, 55)),
                new PaletteEntry(Color.FromArgb(215, 127, 180), Color.FromArgb(170, 85, 140))));
            Add("Pastel Kit", new Palette("Pastel Kit",
                new PaletteEntry(Color.FromArgb(170, 205, 82), Color.FromArgb(115, 167, 30)),
                new PaletteEntry(Color.FromArgb(247, 224, 135), Color.FromArgb(232, 169, 38)),
                new PaletteEntry(Color.FromArgb(209, 174, 140), Color.FromArgb(172, 121, 79)),
                new PaletteEntry(Color.FromArgb(176, 150, 126), Color.FromArgb(144, 114, 87)),
                new PaletteEntry(Color.FromArgb(126, 134, 166), Color.FromArgb(97, 106, 140)),
                new PaletteEntry(Color.FromArgb(161, 187, 210), Color.FromArgb(124, 157, 187))));
        }

        public Palette this[string name]
        {
            get
            {
                Palette palette;
                return name != null && palettes.TryGetValue(name, out palette) ? palette : null;
            }
        }

        public string[] RegisteredPaletteNames
        {
            get { return new List<string>(palettes.Keys).ToArray(); }
        }

        /// <summary>Adds a palette under <paramref name="name"/>; a name already registered is refused.</summary>
        public void Add(string name, Palette palette)
        {
            palettes.Add(name, palette);
        }

        /// <summary>Puts a palette read from a saved layout in place of the one of that name.</summary>
        internal void Replace(string name, Palette palette)
        {
            palettes[name] = palette;
        }

        public IEnumerator GetEnumerator()
        {
            return palettes.Values.GetEnumerator();
        }
    }

    #endregion

    #region Titles and legend

    public partial class Title
    {
        public Title()
        {
            Visible = true;
            TextColor = Color.Empty;
            Text = string.Empty;
        }

        public virtual string Text { get; set; }

        public Font Font { get; set; }

        public Color TextColor { get; set; }

        public bool Visible { get; set; }
    }

    /// <summary>A title of several lines: Lines and Text are two views of the same text.</summary>
    public partial class MultilineTitle : Title
    {
        public string[] Lines
        {
            get { return (Text ?? string.Empty).Replace("\r\n", "\n").Split('\n'); }
            set { Text = value == null ? string.Empty : string.Join(Environment.NewLine, value); }
        }

        public bool WordWrap { get; set; }
    }

    public partial class DockableTitle : MultilineTitle
    {
        public ChartTitleDockStyle Dock { get; set; }
    }

    public partial class ChartTitle : DockableTitle
    {
    }

    public partial class SeriesTitle : DockableTitle
    {
    }

    public partial class AxisTitle : Title
    {
        public AxisTitle()
        {
            Visible = false;
        }
    }

    public partial class ChartTitleCollection : IEnumerable
    {
        /// <summary>
        /// This collection offers only Add, AddRange, Clear, Count and the indexer. The DevExpress
        /// title collection also lets single titles be removed or inserted.
        /// </summary>
        private readonly List<ChartTitle> items = new List<ChartTitle>();

        public int Count
        {
            get { return items.Count; }
        }

        public ChartTitle this[int index]
        {
            get { return items[index]; }
        }

        public int Add(ChartTitle title)
        {
            items.Add(title);
            return items.Count - 1;
        }

        public void AddRange(ChartTitle[] titles)
        {
            items.AddRange(titles);
        }

        public void Clear()
        {
            items.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToArray().GetEnumerator();
        }
    }

    public partial class SeriesTitleCollection : IEnumerable
    {
        private readonly List<SeriesTitle> items = new List<SeriesTitle>();

        public int Count
        {
            get { return items.Count; }
        }

        public SeriesTitle this[int index]
        {
            get { return items[index]; }
        }

        public int Add(SeriesTitle title)
        {
            items.Add(title);
            return items.Count - 1;
        }

        public void AddRange(SeriesTitle[] titles)
        {
            items.AddRange(titles);
        }

        public void Clear()
        {
            items.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToArray().GetEnumerator();
        }
    }

    public partial class RectangleIndents
    {
        public RectangleIndents()
        {
            Left = Right = Top = Bottom = 5;
        }

        public int Left { get; set; }

        public int Right { get; set; }

        public int Top { get; set; }

        public int Bottom { get; set; }
    }

    public partial class Legend
    {
        public Legend()
        {
            Visible = true;
            AlignmentHorizontal = LegendAlignmentHorizontal.RightOutside;
            AlignmentVertical = LegendAlignmentVertical.Top;
            Direction = LegendDirection.TopToBottom;
            EquallySpacedItems = true;
            Margins = new RectangleIndents();
        }

        public bool Visible { get; set; }

        public LegendAlignmentHorizontal AlignmentHorizontal { get; set; }

        public LegendAlignmentVertical AlignmentVertical { get; set; }

        public LegendDirection Direction { get; set; }

        public bool EquallySpacedItems { get; set; }

        public RectangleIndents Margins { get; private set; }

        public Font Font { get; set; }

        public Color TextColor { get; set; }
    }

    #endregion

    #region Point options and labels

    public partial class DateTimeOptions
    {
        public DateTimeOptions()
        {
            Format = DateTimeFormat.ShortDate;
            FormatString = string.Empty;
        }

        public DateTimeFormat Format { get; set; }

        public string FormatString { get; set; }

        public string ToString(DateTime value)
        {
            switch (Format)
            {
                case DateTimeFormat.ShortDate: return value.ToString("d");
                case DateTimeFormat.ShortTime: return value.ToString("t");
                case DateTimeFormat.LongDate: return value.ToString("D");
                case DateTimeFormat.LongTime: return value.ToString("T");
                case DateTimeFormat.MonthAndDay: return value.ToString("M");
                case DateTimeFormat.MonthAndYear: return value.ToString("Y");
                case DateTimeFormat.QuarterAndYear: return "Q" + ((value.Month - 1) / 3 + 1) + " " + value.Year;
                case DateTimeFormat.Custom: return string.IsNullOrEmpty(FormatString) ? value.ToString() : value.ToString(FormatString);
                default: return value.ToString("g");
            }
        }
    }

    public partial class NumericOptions
    {
        public NumericOptions()
        {
            Format = NumericFormat.General;
            Precision = 2;
        }

        public NumericFormat Format { get; set; }

        public int Precision { get; set; }

        public string ToString(double value)
        {
            int p = Math.Max(0, Precision);
            switch (Format)
            {
                case NumericFormat.Number: return value.ToString("N" + p);
                case NumericFormat.FixedPoint: return value.ToString("F" + p);
                case NumericFormat.Currency: return value.ToString("C" + p);
                case NumericFormat.Percent: return value.ToString("P" + p);
                case NumericFormat.Scientific: return value.ToString("E" + p);
                default: return value.ToString("G");
            }
        }
    }

    public partial class PercentOptions
    {
        public PercentOptions()
        {
            ValueAsPercent = true;
            PercentageAccuracy = 2;
        }

        public bool ValueAsPercent { get; set; }

        public int PercentageAccuracy { get; set; }
    }

    /// <summary>What a point label or legend item shows: Pattern ({A} argument, {V} value, {S} series) or PointView.</summary>
    public partial class PointOptions
    {
        public PointOptions()
        {
            PointView = PointView.Values;
            Pattern = string.Empty;
            ArgumentDateTimeOptions = new DateTimeOptions();
            ArgumentNumericOptions = new NumericOptions();
            ValueNumericOptions = new NumericOptions();
        }

        public string Pattern { get; set; }

        public PointView PointView { get; set; }

        public DateTimeOptions ArgumentDateTimeOptions { get; private set; }

        public NumericOptions ArgumentNumericOptions { get; private set; }

        public NumericOptions ValueNumericOptions { get; private set; }
    }

    public partial class PiePointOptions : PointOptions
    {
        public PiePointOptions()
        {
            PercentOptions = new PercentOptions();
        }

        public PercentOptions PercentOptions { get; private set; }
    }

    public partial class BorderOptions
    {
        public BorderOptions()
        {
            Visible = true;
        }

        public bool Visible { get; set; }
    }

    public abstract partial class SeriesLabelBase : ISupportInitialize
    {
        private PointOptions pointOptions;

        protected SeriesLabelBase()
        {
            Border = new BorderOptions();
            TextColor = Color.Empty;
            LineVisible = true;
        }

        public Font Font { get; set; }

        public Color TextColor { get; set; }

        public bool Antialiasing { get; set; }

        public BorderOptions Border { get; private set; }

        public bool LineVisible { get; set; }

        public ResolveOverlappingMode ResolveOverlappingMode { get; set; }

        public PointOptions PointOptions
        {
            get
            {
                if (pointOptions == null)
                    pointOptions = CreatePointOptions();
                return pointOptions;
            }
            set { pointOptions = value; }
        }

        protected virtual PointOptions CreatePointOptions()
        {
            return new PointOptions();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public partial class PieSeriesLabel : SeriesLabelBase
    {
        public PieSeriesLabel()
        {
            Position = PieSeriesLabelPosition.Outside;
        }

        public PieSeriesLabelPosition Position { get; set; }

        protected override PointOptions CreatePointOptions()
        {
            return new PiePointOptions();
        }
    }

    public partial class PointSeriesLabel : SeriesLabelBase
    {
    }

    public partial class SideBySideBarSeriesLabel : SeriesLabelBase
    {
    }

    public partial class RangeBarSeriesLabel : SeriesLabelBase
    {
        public RangeBarSeriesLabel()
        {
            Kind = RangeBarLabelKind.TwoLabels;
            Position = RangeBarLabelPosition.Outside;
        }

        public RangeBarLabelKind Kind { get; set; }

        public RangeBarLabelPosition Position { get; set; }

        public int Indent { get; set; }
    }

    #endregion
}
