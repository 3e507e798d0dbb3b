// Stand-in for the chart core of DevExpress XtraCharts (not served by any registry here): what ChartControl,
// XRChart and the web chart control share. It holds the series, titles, legend, diagram and palettes, reads
// the points of bound series from the data source, draws the chart with GDI+ (pies; side-by-side bars, step
// lines and range bars on an XY diagram), finds the point under the mouse, and saves/loads the chart layout.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using DevExpress.XtraReports.Native;

namespace DevExpress.XtraCharts.Native
{
    public partial class ChartModel
    {
        private Diagram diagram;
        private readonly List<KeyValuePair<object, SeriesPoint>> hitRegions = new List<KeyValuePair<object, SeriesPoint>>();

        public ChartModel()
        {
            Series = new SeriesCollection();
            SeriesTemplate = new Series();
            Titles = new ChartTitleCollection();
            Legend = new Legend();
            PaletteRepository = new PaletteRepository();
            PaletteName = "Default";
            AppearanceName = string.Empty;
        }

        public SeriesCollection Series { get; private set; }

        public Series SeriesTemplate { get; private set; }

        public ChartTitleCollection Titles { get; private set; }

        public Legend Legend { get; private set; }

        public PaletteRepository PaletteRepository { get; private set; }

        public string PaletteName { get; set; }

        public int PaletteBaseColorNumber { get; set; }

        public string AppearanceName { get; set; }

        public object DataSource { get; set; }

        /// <summary>The diagram; an XY diagram is made for bar/line series, a simple one for pies.</summary>
        public Diagram Diagram
        {
            get
            {
                if (diagram == null)
                {
                    Series first = Series.Count > 0 ? Series[0] : null;
                    diagram = first != null && !first.View.IsXY ? (Diagram)new SimpleDiagram() : new XYDiagram();
                }
                return diagram;
            }
            set { diagram = value; }
        }

        /// <summary>Replaces the series (the designer's SeriesSerializable).</summary>
        public void SetSeries(Series[] series)
        {
            Series.Clear();
            if (series != null)
                Series.AddRange(series);
        }

        #region Points

        /// <summary>The points a series shows: read from its data source (or the chart's) when it is bound,
        /// else the points added to it; sorted as the series asks.</summary>
        public List<SeriesPoint> GetPoints(Series series)
        {
            List<SeriesPoint> points = null;
            object source = series.DataSource ?? DataSource;
            if (source != null && !string.IsNullOrEmpty(series.ArgumentDataMember) && series.ValueDataMembers.Count > 0)
                points = ReadPoints(series, source);
            if (points == null)
                points = series.Points.Cast<SeriesPoint>().ToList();
            if (series.SeriesPointsSorting != SortingMode.None)
            {
                Func<SeriesPoint, object> key;
                if (series.SeriesPointsSortingKey == SeriesPointKey.Argument)
                    key = p => p.ArgumentValue;
                else
                {
                    int index = (int)series.SeriesPointsSortingKey - 1;
                    key = p => index < p.Values.Length ? (object)p.Values[index] : null;
                }
                points = series.SeriesPointsSorting == SortingMode.Ascending
                    ? points.OrderBy(key, ValueComparer.Instance).ToList()
                    : points.OrderByDescending(key, ValueComparer.Instance).ToList();
            }
            return points;
        }

        private static List<SeriesPoint> ReadPoints(Series series, object source)
        {
            DataContext data = DataContext.Create(source, null, series.ArgumentDataMember);
            List<SeriesPoint> points = new List<SeriesPoint>();
            if (data == null)
                return points;
            DataFilter[] filters = series.DataFilters.Cast<DataFilter>().ToArray();
            string[] valueMembers = series.ValueDataMembers.ToArray();
            for (int row = 0; row < data.Count; row++)
            {
                bool keep = true;
                foreach (DataFilter filter in filters)
                {
                    if (!filter.Matches(data.GetValue(row, filter.ColumnName)))
                    {
                        keep = false;
                        break;
                    }
                }
                if (!keep)
                    continue;
                object argument = data.GetValue(row, series.ArgumentDataMember);
                double[] values = new double[valueMembers.Length];
                bool complete = true;
                for (int v = 0; v < valueMembers.Length; v++)
                {
                    object value = data.GetValue(row, valueMembers[v]);
                    if (value == null)
                    {
                        complete = false;
                        break;
                    }
                    values[v] = value is DateTime ? ((DateTime)value).ToOADate() : Convert.ToDouble(value, System.Globalization.CultureInfo.CurrentCulture);
                }
                if (!complete)
                    continue;
                SeriesPoint point = new SeriesPoint(argument, values);
                point.Series = series;
                points.Add(point);
            }
            return points;
        }

        #endregion

        #region Colours

        internal Palette CurrentPalette
        {
            get { return PaletteRepository[PaletteName] ?? PaletteRepository["Default"]; }
        }

        internal PaletteEntry PaletteColor(int index)
        {
            Palette palette = CurrentPalette;
            if (palette == null || palette.Count == 0)
                return new PaletteEntry(Color.SteelBlue, Color.SteelBlue);
            int offset = PaletteBaseColorNumber > 0 ? PaletteBaseColorNumber - 1 : 0;
            return palette[(index + offset) % palette.Count];
        }

        #endregion

        #region Drawing

        /// <summary>Draws the chart in <paramref name="bounds"/> (pixels at 96 per inch).</summary>
        public void Draw(Graphics graphics, RectangleF bounds)
        {
            hitRegions.Clear();
            new ChartPainter(this, graphics, hitRegions).Paint(bounds);
        }

        /// <summary>The chart as a picture of <paramref name="size"/> pixels, drawn <paramref name="scale"/> times finer.</summary>
        public Bitmap CreateImage(Size size, float scale)
        {
            int w = Math.Max(1, (int)Math.Ceiling(size.Width * scale));
            int h = Math.Max(1, (int)Math.Ceiling(size.Height * scale));
            Bitmap bitmap = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.ScaleTransform(scale, scale);
                Draw(g, new RectangleF(0, 0, size.Width, size.Height));
            }
            return bitmap;
        }

        /// <summary>The point drawn under <paramref name="location"/> by the last Draw, or null.</summary>
        public SeriesPoint HitTest(PointF location)
        {
            for (int i = hitRegions.Count - 1; i >= 0; i--)
            {
                object region = hitRegions[i].Key;
                System.Drawing.Drawing2D.GraphicsPath path = region as System.Drawing.Drawing2D.GraphicsPath;
                if (path != null && path.IsVisible(location))
                    return hitRegions[i].Value;
                if (region is RectangleF && ((RectangleF)region).Contains(location))
                    return hitRegions[i].Value;
            }
            return null;
        }

        #endregion

        #region Layout persistence

        /// <summary>Writes the chart layout (series with their points, views, labels, titles, legend, diagram,
        /// palettes) as XML.</summary>
        public void SaveToStream(Stream stream)
        {
            ChartSerializer.Save(this, stream);
        }

        /// <summary>Reads a layout written by <see cref="SaveToStream"/>.</summary>
        public void LoadFromStream(Stream stream)
        {
            ChartSerializer.Load(this, stream);
        }

        #endregion
    }
}
