// Stand-in for the DevExpress XtraCharts series, views, points, data filters and diagrams (not served by any
// registry here): a series holds points, either added by code or read from a data source (ArgumentDataMember
// + ValueDataMembers, filtered by DataFilters), and a view saying how it is drawn (pie, side-by-side bars,
// step line, overlapped range bars) on an XY diagram with its axes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    #region Points

    public partial class SeriesPoint
    {
        public SeriesPoint()
            : this(string.Empty)
        {
        }

        public SeriesPoint(object argument, params double[] values)
        {
            ArgumentValue = argument;
            Values = values ?? new double[0];
        }

        /// <summary>The argument as text.</summary>
        public string Argument
        {
            get { return ArgumentValue is DateTime ? ((DateTime)ArgumentValue).ToString(CultureInfo.CurrentCulture) : Convert.ToString(ArgumentValue, CultureInfo.CurrentCulture) ?? string.Empty; }
            set { ArgumentValue = value; }
        }

        /// <summary>The argument as given (text, number or date).</summary>
        public object ArgumentValue { get; set; }

        public double[] Values { get; set; }

        public Series Series { get; internal set; }

        public override string ToString()
        {
            return Argument + ": " + string.Join("; ", Array.ConvertAll(Values, v => v.ToString(CultureInfo.CurrentCulture)));
        }
    }

    public partial class SeriesPointCollection : IEnumerable
    {
        private readonly Series owner;
        private readonly List<SeriesPoint> items = new List<SeriesPoint>();

        internal SeriesPointCollection(Series owner)
        {
            this.owner = owner;
        }

        public int Add(SeriesPoint point)
        {
            point.Series = owner;
            items.Add(point);
            return items.Count - 1;
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToArray().GetEnumerator();
        }
    }

    public partial class ValueDataMemberCollection : IEnumerable
    {
        private readonly List<string> items = new List<string>();

        public int Count
        {
            get { return items.Count; }
        }

        public void AddRange(string[] members)
        {
            items.AddRange(members);
        }

        public void Clear()
        {
            items.Clear();
        }

        public string[] ToArray()
        {
            return items.ToArray();
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    #endregion

    #region Data filters

    /// <summary>Keeps the data rows whose column compares to Value as Condition says.</summary>
    public partial class DataFilter
    {
        public DataFilter()
        {
            Condition = DataFilterCondition.Equal;
        }

        public DataFilter(string columnName, string dataType, DataFilterCondition condition, object value)
        {
            ColumnName = columnName;
            DataType = string.IsNullOrEmpty(dataType) ? null : Type.GetType(dataType);
            Condition = condition;
            Value = value;
        }

        public string ColumnName { get; set; }

        public Type DataType { get; set; }

        public DataFilterCondition Condition { get; set; }

        public object Value { get; set; }

        /// <summary>Whether a row whose column holds <paramref name="columnValue"/> is kept.</summary>
        public bool Matches(object columnValue)
        {
            object left = Convert(columnValue);
            object right = Convert(Value);
            int cmp = DevExpress.XtraReports.Native.DataContext.Compare(left, right);
            switch (Condition)
            {
                case DataFilterCondition.NotEqual: return cmp != 0;
                case DataFilterCondition.GreaterThan: return cmp > 0;
                case DataFilterCondition.GreaterThanOrEqual: return cmp >= 0;
                case DataFilterCondition.LessThan: return cmp < 0;
                case DataFilterCondition.LessThanOrEqual: return cmp <= 0;
                default: return cmp == 0;
            }
        }

        private object Convert(object value)
        {
            if (value == null || value is DBNull)
                return null;
            if (DataType == null || DataType.IsInstanceOfType(value))
                return value;
            try
            {
                return System.Convert.ChangeType(value, DataType, CultureInfo.InvariantCulture);
            }
            catch (InvalidCastException)
            {
                return value;
            }
            catch (FormatException)
            {
                return value;
            }
        }
    }

    public partial class DataFilterCollection : IEnumerable
    {
        private readonly List<DataFilter> items = new List<DataFilter>();

        public void Add(DataFilter filter)
        {
            items.Add(filter);
        }

        public void AddRange(DataFilter[] filters)
        {
            items.AddRange(filters);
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

    #endregion

    #region Views

    /// <summary>How a series is drawn.</summary>
    public abstract partial class SeriesViewBase : ISupportInitialize
    {
        /// <summary>The label kind that goes with this view.</summary>
        internal abstract SeriesLabelBase CreateLabel();

        /// <summary>Drawn on an XY diagram (not a pie).</summary>
        internal virtual bool IsXY
        {
            get { return true; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public partial class PieSeriesView : SeriesViewBase
    {
        public PieSeriesView()
        {
            Titles = new SeriesTitleCollection();
        }

        public bool RuntimeExploding { get; set; }

        /// <summary>Titles drawn with the pie (above or below it).</summary>
        public SeriesTitleCollection Titles { get; private set; }

        internal override SeriesLabelBase CreateLabel()
        {
            return new PieSeriesLabel();
        }

        internal override bool IsXY
        {
            get { return false; }
        }
    }

    public partial class SideBySideBarSeriesView : SeriesViewBase
    {
        internal override SeriesLabelBase CreateLabel()
        {
            return new SideBySideBarSeriesLabel();
        }
    }

    public partial class MarkerOptions
    {
        public MarkerOptions()
        {
            Visible = true;
            BorderVisible = true;
            Size = 6;
        }

        public bool Visible { get; set; }

        public bool BorderVisible { get; set; }

        public int Size { get; set; }
    }

    public partial class StepLineSeriesView : SeriesViewBase
    {
        public StepLineSeriesView()
        {
            LineMarkerOptions = new MarkerOptions();
        }

        public MarkerOptions LineMarkerOptions { get; private set; }

        internal override SeriesLabelBase CreateLabel()
        {
            return new PointSeriesLabel();
        }
    }

    /// <summary>Bars from the first to the second value of each point; the bars of all series share a place.</summary>
    public partial class OverlappedRangeBarSeriesView : SeriesViewBase
    {
        internal override SeriesLabelBase CreateLabel()
        {
            return new RangeBarSeriesLabel();
        }
    }

    #endregion

    #region Series

    public partial class Series : ISupportInitialize
    {
        private SeriesViewBase view;
        private SeriesLabelBase label;
        private PointOptions legendPointOptions;

        public Series()
            : this(string.Empty)
        {
        }

        public Series(string name)
        {
            Name = name;
            Visible = true;
            ArgumentDataMember = string.Empty;
            ArgumentScaleType = ScaleType.Auto;
            ValueScaleType = ScaleType.Numerical;
            LabelsVisibility = DefaultBoolean.Default;
            SynchronizePointOptions = true;
            Points = new SeriesPointCollection(this);
            ValueDataMembers = new ValueDataMemberCollection();
            DataFilters = new DataFilterCollection();
        }

        public string Name { get; set; }

        public bool Visible { get; set; }

        public object DataSource { get; set; }

        public string ArgumentDataMember { get; set; }

        public ValueDataMemberCollection ValueDataMembers { get; private set; }

        /// <summary>The value data members separated by ';' (as the designer writes them).</summary>
        public string ValueDataMembersSerializable
        {
            get { return string.Join(";", ValueDataMembers.ToArray()); }
            set
            {
                ValueDataMembers.Clear();
                if (!string.IsNullOrEmpty(value))
                    ValueDataMembers.AddRange(value.Split(';'));
            }
        }

        public ScaleType ArgumentScaleType { get; set; }

        public ScaleType ValueScaleType { get; set; }

        public DataFilterCollection DataFilters { get; private set; }

        public SeriesPointCollection Points { get; private set; }

        public SortingMode SeriesPointsSorting { get; set; }

        public SeriesPointKey SeriesPointsSortingKey { get; set; }

        public DefaultBoolean LabelsVisibility { get; set; }

        public bool SynchronizePointOptions { get; set; }

        /// <summary>How the series is drawn; side-by-side bars unless set.</summary>
        public SeriesViewBase View
        {
            get
            {
                if (view == null)
                    view = new SideBySideBarSeriesView();
                return view;
            }
            set
            {
                view = value;
                // A label made for the former view gives way to one of the new view's kind.
                if (label != null && !labelSet)
                    label = null;
            }
        }

        private bool labelSet;

        public SeriesLabelBase Label
        {
            get
            {
                if (label == null)
                    label = View.CreateLabel();
                return label;
            }
            set
            {
                label = value;
                labelSet = value != null;
            }
        }

        /// <summary>What the legend shows for the points of this series; follows the label's options unless set.</summary>
        public PointOptions LegendPointOptions
        {
            get
            {
                if (legendPointOptions == null)
                    legendPointOptions = Label.PointOptions is PiePointOptions ? new PiePointOptions() : new PointOptions();
                return legendPointOptions;
            }
            set { legendPointOptions = value; }
        }

        internal bool HasLegendPointOptions
        {
            get { return legendPointOptions != null; }
        }

        /// <summary>Whether point labels are drawn.</summary>
        internal bool LabelsShown
        {
            get { return LabelsVisibility != DefaultBoolean.False; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public partial class SeriesCollection : IEnumerable
    {
        private readonly List<Series> items = new List<Series>();

        public int Count
        {
            get { return items.Count; }
        }

        public Series this[int index]
        {
            get { return items[index]; }
        }

        public int Add(Series series)
        {
            items.Add(series);
            return items.Count - 1;
        }

        public void AddRange(Series[] series)
        {
            items.AddRange(series);
        }

        public void Clear()
        {
            items.Clear();
        }

        public Series[] ToArray()
        {
            return items.ToArray();
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToArray().GetEnumerator();
        }
    }

    #endregion

    #region Diagrams and axes

    public abstract partial class Diagram
    {
    }

    /// <summary>The diagram of pies (no axes).</summary>
    public partial class SimpleDiagram : Diagram
    {
    }

    public partial class XYDiagram : Diagram, ISupportInitialize
    {
        public XYDiagram()
        {
            AxisX = new AxisX();
            AxisY = new AxisY();
        }

        public AxisX AxisX { get; private set; }

        public AxisY AxisY { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public partial class AxisLabel
    {
        public AxisLabel()
        {
            EnableAntialiasing = DefaultBoolean.Default;
            NumericOptions = new NumericOptions();
            DateTimeOptions = new DateTimeOptions();
        }

        /// <summary>Rotation of the labels in degrees.</summary>
        public int Angle { get; set; }

        public DefaultBoolean EnableAntialiasing { get; set; }

        public Font Font { get; set; }

        public NumericOptions NumericOptions { get; private set; }

        public DateTimeOptions DateTimeOptions { get; private set; }
    }

    public partial class Tickmarks
    {
        public Tickmarks()
        {
            Visible = true;
            MinorVisible = true;
        }

        public bool Visible { get; set; }

        public bool MinorVisible { get; set; }
    }

    public partial class DateTimeScaleOptions
    {
        public DateTimeScaleOptions()
        {
            MeasureUnit = DateTimeMeasureUnit.Day;
        }

        public DateTimeMeasureUnit MeasureUnit { get; set; }
    }

    /// <summary>The shown part of an axis. Internal values are numbers: dates in measure units of the axis.</summary>
    public partial class AxisRange
    {
        private readonly Axis2D axis;
        private object minValue;
        private object maxValue;

        internal AxisRange(Axis2D axis)
        {
            this.axis = axis;
            Auto = true;
            SideMarginsEnabled = true;
        }

        public bool Auto { get; set; }

        public bool SideMarginsEnabled { get; set; }

        public object MinValue
        {
            get { return minValue; }
            set
            {
                minValue = value;
                Auto = false;
            }
        }

        public object MaxValue
        {
            get { return maxValue; }
            set
            {
                maxValue = value;
                Auto = false;
            }
        }

        public string MinValueSerializable
        {
            get { return ToSerializable(minValue); }
            set { minValue = FromSerializable(value); }
        }

        public string MaxValueSerializable
        {
            get { return ToSerializable(maxValue); }
            set { maxValue = FromSerializable(value); }
        }

        public double MinValueInternal
        {
            get { return axis.ToInternal(minValue); }
        }

        public double MaxValueInternal
        {
            get { return axis.ToInternal(maxValue); }
        }

        public void SetMinMaxValues(object minValue, object maxValue)
        {
            this.minValue = minValue;
            this.maxValue = maxValue;
            Auto = false;
        }

        internal void SetInternal(object minValue, object maxValue)
        {
            this.minValue = minValue;
            this.maxValue = maxValue;
        }

        private static string ToSerializable(object value)
        {
            if (value == null)
                return string.Empty;
            if (value is DateTime)
                return ((DateTime)value).ToString("MM/dd/yyyy HH:mm:ss.fff", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static object FromSerializable(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            DateTime date;
            if (DateTime.TryParseExact(text, new[] { "MM/dd/yyyy HH:mm:ss.fff", "MM/dd/yyyy HH:mm:ss", "MM/dd/yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return date;
            double number;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return number;
            return text;
        }
    }

    public partial class CustomAxisLabel
    {
        public CustomAxisLabel()
            : this(string.Empty, null)
        {
        }

        public CustomAxisLabel(string name, object axisValue)
        {
            Name = name;
            AxisValue = axisValue;
            Visible = true;
        }

        public string Name { get; set; }

        public object AxisValue { get; set; }

        public bool Visible { get; set; }
    }

    public partial class CustomAxisLabelCollection : IEnumerable
    {
        private readonly List<CustomAxisLabel> items = new List<CustomAxisLabel>();

        public int Count
        {
            get { return items.Count; }
        }

        public int Add(CustomAxisLabel label)
        {
            items.Add(label);
            return items.Count - 1;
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

    public partial class Axis2D
    {
        public Axis2D()
        {
            Visible = true;
            GridSpacingAuto = true;
            MinorCount = 2;
            Label = new AxisLabel();
            Range = new AxisRange(this);
            Title = new AxisTitle();
            Tickmarks = new Tickmarks();
            DateTimeScaleOptions = new DateTimeScaleOptions();
            CustomLabels = new CustomAxisLabelCollection();
            VisibleInPanesSerializable = string.Empty;
        }

        public bool Visible { get; set; }

        public AxisAlignment Alignment { get; set; }

        public AxisLabel Label { get; private set; }

        public AxisRange Range { get; private set; }

        public AxisTitle Title { get; private set; }

        public Tickmarks Tickmarks { get; private set; }

        public DateTimeScaleOptions DateTimeScaleOptions { get; private set; }

        public CustomAxisLabelCollection CustomLabels { get; private set; }

        public bool GridSpacingAuto { get; set; }

        public bool Interlaced { get; set; }

        public int MinorCount { get; set; }

        public string VisibleInPanesSerializable { get; set; }

        /// <summary>A date counts in measure units (of the date-time scale), numbers as themselves.</summary>
        internal double ToInternal(object value)
        {
            if (value == null)
                return 0;
            if (value is DateTime)
                return ((DateTime)value).Ticks / (double)UnitTicks(DateTimeScaleOptions.MeasureUnit);
            if (DevExpress.XtraReports.Native.DataContext.IsNumber(value))
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            double number;
            if (double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return number;
            return 0;
        }

        internal static long UnitTicks(DateTimeMeasureUnit unit)
        {
            switch (unit)
            {
                case DateTimeMeasureUnit.Millisecond: return TimeSpan.TicksPerMillisecond;
                case DateTimeMeasureUnit.Second: return TimeSpan.TicksPerSecond;
                case DateTimeMeasureUnit.Minute: return TimeSpan.TicksPerMinute;
                case DateTimeMeasureUnit.Hour: return TimeSpan.TicksPerHour;
                case DateTimeMeasureUnit.Week: return TimeSpan.TicksPerDay * 7;
                case DateTimeMeasureUnit.Month: return TimeSpan.TicksPerDay * 30;
                case DateTimeMeasureUnit.Quarter: return TimeSpan.TicksPerDay * 91;
                case DateTimeMeasureUnit.Year: return TimeSpan.TicksPerDay * 365;
                default: return TimeSpan.TicksPerDay;
            }
        }
    }

    public partial class AxisX : Axis2D
    {
    }

    public partial class AxisY : Axis2D
    {
        public AxisY()
        {
        }
    }

    #endregion

    #region Events

    public partial class HotTrackEventArgs : EventArgs
    {
        public HotTrackEventArgs(object obj, object additionalObject)
        {
            // The obj argument is dropped in this stub, whereas DevExpress keeps it in the event
            // arguments as the Object property, the element under the mouse; only AdditionalObject
            // is filled here.
            AdditionalObject = additionalObject;
        }

        /// <summary>The series point under the mouse, or null.</summary>
        public object AdditionalObject { get; private set; }
    }

    public delegate void HotTrackEventHandler(object sender, HotTrackEventArgs e);

    #endregion
}
