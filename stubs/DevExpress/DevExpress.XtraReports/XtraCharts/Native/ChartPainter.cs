// Stand-in for the chart drawing of DevExpress XtraCharts (not served by any registry here): draws titles,
// legend, pies with their labels and series titles, and XY diagrams (axes, interlacing, grid lines, custom
// labels, side-by-side bars, step lines, overlapped range bars) with GDI+, and records where each point was
// drawn for hit testing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Globalization;
using System.Linq;

namespace DevExpress.XtraCharts.Native
{
    /// <summary>
    /// Paint runs the whole drawing and then disposes the instance's two default fonts, so each
    /// painter serves a single Paint call on the Graphics and the caller-owned hits list it was
    /// built with. The chart is filled white and inset by 6 pixels, and each docked title takes a
    /// strip off the top or bottom. Visible series are gathered with their index among all series,
    /// and that index picks their palette colour. Nothing more is drawn when no series has points
    /// or the remaining area is under 10 pixels wide or high. The first visible series decides
    /// between pies and an XY diagram, and a visible legend is cut from the area before either is
    /// drawn. Pies get equal-width cells. The XY diagram builds an argument Scale and a value range
    /// rounded by NiceStep, leaves room for labels and titles, and passes px/py mappings to the
    /// bar, range-bar and step-line drawers, which add each point's GraphicsPath or RectangleF to
    /// hits.
    /// </summary>
    internal sealed class ChartPainter
    {
        // Per painter, not shared: GDI+ objects must not be used by two threads at once (web charts).
        private readonly Font DefaultTitleFont = new Font("Tahoma", 12F);
        private readonly Font DefaultFont = new Font("Tahoma", 8.25F);
        private static readonly Color TextColor = Color.FromArgb(64, 64, 64);

        private readonly ChartModel chart;
        private readonly Graphics g;
        private readonly List<KeyValuePair<object, SeriesPoint>> hits;

        private sealed class SeriesData
        {
            public Series Series;
            public List<SeriesPoint> Points;
            public int Index;
        }

        public ChartPainter(ChartModel chart, Graphics graphics, List<KeyValuePair<object, SeriesPoint>> hits)
        {
            this.chart = chart;
            g = graphics;
            this.hits = hits;
        }

        public void Paint(RectangleF bounds)
        {
            try
            {
                PaintChart(bounds);
            }
            finally
            {
                DefaultTitleFont.Dispose();
                DefaultFont.Dispose();
            }
        }

        private void PaintChart(RectangleF bounds)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            g.FillRectangle(Brushes.White, bounds);
            RectangleF area = RectangleF.Inflate(bounds, -6, -6);

            foreach (ChartTitle title in chart.Titles)
                area = DrawDockedTitle(title, area, DefaultTitleFont);

            List<SeriesData> data = new List<SeriesData>();
            int index = 0;
            foreach (Series series in chart.Series)
            {
                if (series.Visible)
                    data.Add(new SeriesData { Series = series, Points = chart.GetPoints(series), Index = index });
                index++;
            }
            if (!data.Any(d => d.Points.Count > 0) || area.Width < 10 || area.Height < 10)
                return;

            bool pie = !data[0].Series.View.IsXY;
            if (chart.Legend.Visible)
                area = DrawLegend(area, LegendItems(data, pie));
            if (pie)
                DrawPies(area, data.Where(d => !d.Series.View.IsXY && d.Points.Count > 0).ToList());
            else
                DrawXY(area, data.Where(d => d.Series.View.IsXY).ToList());
        }

        #region Text helpers

        private SizeF Measure(string text, Font font, float maxWidth)
        {
            return g.MeasureString(text ?? string.Empty, font, maxWidth > 0 ? (int)Math.Ceiling(maxWidth) : int.MaxValue);
        }

        private void DrawText(string text, Font font, Color color, RectangleF rect, StringAlignment horizontal, StringAlignment vertical)
        {
            using (StringFormat format = new StringFormat { Alignment = horizontal, LineAlignment = vertical, Trimming = StringTrimming.EllipsisCharacter })
            using (Brush brush = new SolidBrush(color.IsEmpty ? TextColor : color))
                g.DrawString(text, font, brush, rect, format);
        }

        /// <summary>Draws a title at its dock side of <paramref name="area"/> and returns what is left.</summary>
        private RectangleF DrawDockedTitle(DockableTitle title, RectangleF area, Font defaultFont)
        {
            if (!title.Visible || string.IsNullOrEmpty(title.Text))
                return area;
            Font font = title.Font ?? defaultFont;
            SizeF size = Measure(title.Text, font, area.Width);
            float h = Math.Min(size.Height + 4, area.Height);
            RectangleF rect;
            if (title.Dock == ChartTitleDockStyle.Bottom)
            {
                rect = new RectangleF(area.X, area.Bottom - h, area.Width, h);
                area.Height -= h;
            }
            else
            {
                rect = new RectangleF(area.X, area.Y, area.Width, h);
                area.Y += h;
                area.Height -= h;
            }
            DrawText(title.Text, font, title.TextColor, rect, StringAlignment.Center, StringAlignment.Center);
            return area;
        }

        #endregion

        #region Formatting

        private static string FormatArgument(SeriesPoint point, PointOptions options)
        {
            object value = point.ArgumentValue;
            if (value is DateTime)
                return options.ArgumentDateTimeOptions.ToString((DateTime)value);
            if (DevExpress.XtraReports.Native.DataContext.IsNumber(value))
                return options.ArgumentNumericOptions.ToString(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            return point.Argument;
        }

        private static string FormatValue(SeriesPoint point, PointOptions options, double total)
        {
            PiePointOptions pie = options as PiePointOptions;
            if (pie != null && pie.PercentOptions.ValueAsPercent && point.Values.Length > 0 && total > 0)
            {
                double share = point.Values[0] / total;
                if (options.ValueNumericOptions.Format == NumericFormat.Percent)
                    return options.ValueNumericOptions.ToString(share);
                return (share * 100).ToString("F" + Math.Max(0, options.ValueNumericOptions.Precision)) + "%";
            }
            return string.Join(", ", point.Values.Select(v => options.ValueNumericOptions.ToString(v)));
        }

        /// <summary>The text of a point's label or legend item.</summary>
        internal static string FormatPoint(Series series, SeriesPoint point, PointOptions options, double total)
        {
            string a = FormatArgument(point, options);
            string v = FormatValue(point, options, total);
            if (!string.IsNullOrEmpty(options.Pattern))
            {
                string percent = total > 0 && point.Values.Length > 0 ? (point.Values[0] / total).ToString("P0") : string.Empty;
                return options.Pattern.Replace("{A}", a).Replace("{VP}", percent).Replace("{V}", v).Replace("{S}", series.Name ?? string.Empty);
            }
            switch (options.PointView)
            {
                case PointView.Argument: return a;
                case PointView.ArgumentAndValues: return a + ": " + v;
                case PointView.SeriesName: return series.Name;
                case PointView.SeriesNameAndValues: return series.Name + ": " + v;
                case PointView.SeriesNameAndArgument: return series.Name + ": " + a;
                default: return v;
            }
        }

        private static double Total(List<SeriesPoint> points)
        {
            return points.Sum(p => p.Values.Length > 0 ? Math.Abs(p.Values[0]) : 0);
        }

        #endregion

        #region Legend

        private sealed class LegendItem
        {
            public string Text;
            public PaletteEntry Color;
        }

        private List<LegendItem> LegendItems(List<SeriesData> data, bool pie)
        {
            List<LegendItem> items = new List<LegendItem>();
            if (pie)
            {
                SeriesData first = data.FirstOrDefault(d => !d.Series.View.IsXY && d.Points.Count > 0);
                if (first == null)
                    return items;
                double total = Total(first.Points);
                for (int i = 0; i < first.Points.Count; i++)
                {
                    SeriesPoint point = first.Points[i];
                    string text = first.Series.HasLegendPointOptions
                        ? FormatPoint(first.Series, point, first.Series.LegendPointOptions, total)
                        : point.Argument;
                    items.Add(new LegendItem { Text = text, Color = chart.PaletteColor(i) });
                }
            }
            else
            {
                foreach (SeriesData d in data)
                    items.Add(new LegendItem { Text = d.Series.Name, Color = chart.PaletteColor(d.Index) });
            }
            if (chart.Legend.Direction == LegendDirection.BottomToTop || chart.Legend.Direction == LegendDirection.RightToLeft)
                items.Reverse();
            return items;
        }

        /// <summary>Draws the legend beside or below the diagram and returns the space left for the diagram.</summary>
        private RectangleF DrawLegend(RectangleF area, List<LegendItem> items)
        {
            if (items.Count == 0)
                return area;
            Legend legend = chart.Legend;
            Font font = legend.Font ?? DefaultFont;
            const float marker = 10F;
            const float gap = 4F;
            bool horizontal = legend.AlignmentVertical == LegendAlignmentVertical.TopOutside
                || legend.AlignmentVertical == LegendAlignmentVertical.BottomOutside
                || (legend.AlignmentHorizontal == LegendAlignmentHorizontal.Center);
            List<SizeF> sizes = items.Select(i => Measure(i.Text, font, 0)).ToList();
            float itemHeight = Math.Max(marker, sizes.Max(s => s.Height));

            if (horizontal)
            {
                // Items flow left to right, wrapping onto new lines, centred as the alignment says.
                List<List<int>> lines = new List<List<int>> { new List<int>() };
                float lineWidth = 0;
                for (int i = 0; i < items.Count; i++)
                {
                    float w = marker + gap + sizes[i].Width + 12;
                    if (lineWidth + w > area.Width && lines[lines.Count - 1].Count > 0)
                    {
                        lines.Add(new List<int>());
                        lineWidth = 0;
                    }
                    lines[lines.Count - 1].Add(i);
                    lineWidth += w;
                }
                float height = lines.Count * (itemHeight + 2) + legend.Margins.Top + legend.Margins.Bottom;
                height = Math.Min(height, area.Height / 2);
                bool top = legend.AlignmentVertical == LegendAlignmentVertical.TopOutside || legend.AlignmentVertical == LegendAlignmentVertical.Top;
                float y = top ? area.Y + legend.Margins.Top : area.Bottom - height + legend.Margins.Top;
                foreach (List<int> line in lines)
                {
                    float width = line.Sum(i => marker + gap + sizes[i].Width + 12);
                    float x = legend.AlignmentHorizontal == LegendAlignmentHorizontal.Left || legend.AlignmentHorizontal == LegendAlignmentHorizontal.LeftOutside
                        ? area.X
                        : legend.AlignmentHorizontal == LegendAlignmentHorizontal.Right || legend.AlignmentHorizontal == LegendAlignmentHorizontal.RightOutside
                            ? area.Right - width
                            : area.X + (area.Width - width) / 2;
                    foreach (int i in line)
                    {
                        DrawLegendItem(items[i], font, x, y, itemHeight, sizes[i].Width + 12);
                        x += marker + gap + sizes[i].Width + 12;
                    }
                    y += itemHeight + 2;
                }
                if (top)
                    return new RectangleF(area.X, area.Y + height, area.Width, area.Height - height);
                return new RectangleF(area.X, area.Y, area.Width, area.Height - height);
            }
            else
            {
                float width = Math.Min(marker + gap + sizes.Max(s => s.Width) + legend.Margins.Left + legend.Margins.Right, area.Width / 2);
                bool left = legend.AlignmentHorizontal == LegendAlignmentHorizontal.Left || legend.AlignmentHorizontal == LegendAlignmentHorizontal.LeftOutside;
                float x = left ? area.X + legend.Margins.Left : area.Right - width + legend.Margins.Left;
                float total = items.Count * (itemHeight + 2);
                float y = legend.AlignmentVertical == LegendAlignmentVertical.Center ? area.Y + (area.Height - total) / 2
                    : legend.AlignmentVertical == LegendAlignmentVertical.Bottom ? area.Bottom - total - legend.Margins.Bottom
                    : area.Y + legend.Margins.Top;
                for (int i = 0; i < items.Count; i++)
                {
                    DrawLegendItem(items[i], font, x, y, itemHeight, width - marker - gap);
                    y += itemHeight + 2;
                }
                if (left)
                    return new RectangleF(area.X + width, area.Y, area.Width - width, area.Height);
                return new RectangleF(area.X, area.Y, area.Width - width, area.Height);
            }
        }

        private void DrawLegendItem(LegendItem item, Font font, float x, float y, float height, float textWidth)
        {
            RectangleF box = new RectangleF(x, y + (height - 10) / 2, 10, 10);
            using (Brush brush = new SolidBrush(item.Color.Color))
                g.FillRectangle(brush, box);
            using (Pen pen = new Pen(item.Color.Color2))
                g.DrawRectangle(pen, box.X, box.Y, box.Width, box.Height);
            DrawText(item.Text, font, chart.Legend.TextColor, new RectangleF(x + 14, y, Math.Max(10, textWidth), height), StringAlignment.Near, StringAlignment.Center);
        }

        #endregion

        #region Pies

        private void DrawPies(RectangleF area, List<SeriesData> pies)
        {
            if (pies.Count == 0)
                return;
            float cellWidth = area.Width / pies.Count;
            for (int p = 0; p < pies.Count; p++)
            {
                RectangleF cell = new RectangleF(area.X + p * cellWidth, area.Y, cellWidth, area.Height);
                PieSeriesView view = (PieSeriesView)pies[p].Series.View;
                foreach (SeriesTitle title in view.Titles)
                    cell = DrawDockedTitle(title, cell, DefaultFont);
                DrawPie(cell, pies[p]);
            }
        }

        private void DrawPie(RectangleF cell, SeriesData data)
        {
            Series series = data.Series;
            List<SeriesPoint> points = data.Points;
            double total = Total(points);
            if (total <= 0)
                return;
            PieSeriesLabel label = series.Label as PieSeriesLabel;
            bool showLabels = series.LabelsShown;
            PieSeriesLabelPosition position = label == null ? PieSeriesLabelPosition.Outside : label.Position;
            Font font = series.Label.Font ?? DefaultFont;
            List<string> texts = points.Select(pt => FormatPoint(series, pt, series.Label.PointOptions, total)).ToList();

            float labelWidth = 0;
            float labelHeight = 0;
            if (showLabels && position != PieSeriesLabelPosition.Inside)
            {
                foreach (string text in texts)
                {
                    SizeF s = Measure(text, font, cell.Width / 3);
                    labelWidth = Math.Max(labelWidth, s.Width);
                    labelHeight = Math.Max(labelHeight, s.Height);
                }
            }
            float radius = Math.Min(cell.Width - 2 * (labelWidth + 16), cell.Height - 2 * (labelHeight + 8)) / 2;
            if (radius < 20)
                radius = Math.Max(10, Math.Min(cell.Width, cell.Height) / 2 - 10);
            PointF center = new PointF(cell.X + cell.Width / 2, cell.Y + cell.Height / 2);
            RectangleF pieRect = new RectangleF(center.X - radius, center.Y - radius, 2 * radius, 2 * radius);

            float start = -90;
            List<float> middles = new List<float>();
            for (int i = 0; i < points.Count; i++)
            {
                float sweep = (float)(360 * Math.Abs(points[i].Values.Length > 0 ? points[i].Values[0] : 0) / total);
                PaletteEntry color = chart.PaletteColor(i);
                GraphicsPath path = new GraphicsPath();
                if (sweep >= 359.99F)
                    path.AddEllipse(pieRect);
                else if (sweep > 0)
                    path.AddPie(pieRect.X, pieRect.Y, pieRect.Width, pieRect.Height, start, sweep);
                if (sweep > 0)
                {
                    using (Brush brush = new LinearGradientBrush(pieRect, color.Color, color.Color2, LinearGradientMode.ForwardDiagonal))
                        g.FillPath(brush, path);
                    using (Pen pen = new Pen(Color.White, 1))
                        g.DrawPath(pen, path);
                    hits.Add(new KeyValuePair<object, SeriesPoint>(path, points[i]));
                }
                middles.Add(start + sweep / 2);
                start += sweep;
            }
            if (!showLabels)
                return;

            if (position == PieSeriesLabelPosition.Inside)
            {
                for (int i = 0; i < points.Count; i++)
                {
                    double angle = middles[i] * Math.PI / 180;
                    PointF at = new PointF(center.X + (float)Math.Cos(angle) * radius * 0.6F, center.Y + (float)Math.Sin(angle) * radius * 0.6F);
                    SizeF s = Measure(texts[i], font, radius);
                    DrawText(texts[i], font, series.Label.TextColor, new RectangleF(at.X - s.Width / 2, at.Y - s.Height / 2, s.Width + 2, s.Height), StringAlignment.Center, StringAlignment.Center);
                }
                return;
            }

            // Outside labels; two-column labels line up at the sides of the cell without overlapping.
            List<KeyValuePair<int, PointF>> placed = new List<KeyValuePair<int, PointF>>();
            for (int i = 0; i < points.Count; i++)
            {
                double angle = middles[i] * Math.PI / 180;
                float dist = radius + 12;
                placed.Add(new KeyValuePair<int, PointF>(i, new PointF(center.X + (float)Math.Cos(angle) * dist, center.Y + (float)Math.Sin(angle) * dist)));
            }
            foreach (bool rightSide in new[] { true, false })
            {
                List<KeyValuePair<int, PointF>> side = placed.Where(pp => (pp.Value.X >= center.X) == rightSide).OrderBy(pp => pp.Value.Y).ToList();
                float lastBottom = float.MinValue;
                foreach (KeyValuePair<int, PointF> pp in side)
                {
                    int i = pp.Key;
                    SizeF s = Measure(texts[i], font, labelWidth > 0 ? labelWidth + 1 : cell.Width / 3);
                    float y = Math.Max(pp.Value.Y - s.Height / 2, lastBottom + 1);
                    float x;
                    if (position == PieSeriesLabelPosition.TwoColumns)
                        x = rightSide ? cell.Right - s.Width - 2 : cell.X + 2;
                    else
                        x = rightSide ? pp.Value.X + 4 : pp.Value.X - s.Width - 4;
                    RectangleF rect = new RectangleF(x, y, s.Width + 2, s.Height);
                    lastBottom = rect.Bottom;
                    if (series.Label.LineVisible)
                    {
                        double angle = middles[i] * Math.PI / 180;
                        PointF edge = new PointF(center.X + (float)Math.Cos(angle) * radius, center.Y + (float)Math.Sin(angle) * radius);
                        PointF end = new PointF(rightSide ? rect.X : rect.Right, rect.Y + rect.Height / 2);
                        using (Pen pen = new Pen(chart.PaletteColor(i).Color2))
                            g.DrawLines(pen, new[] { edge, pp.Value, end });
                    }
                    DrawText(texts[i], font, series.Label.TextColor, rect, rightSide ? StringAlignment.Near : StringAlignment.Far, StringAlignment.Center);
                }
            }
        }

        #endregion

        #region XY diagram

        private sealed class Scale
        {
            public ScaleType Type;
            public List<string> Categories = new List<string>();
            public double Min;
            public double Max;
            public DateTimeMeasureUnit Unit;

            public double Position(object argument)
            {
                switch (Type)
                {
                    case ScaleType.Qualitative:
                        return Categories.IndexOf(ArgumentText(argument));
                    case ScaleType.DateTime:
                        return argument is DateTime ? ((DateTime)argument).Ticks / (double)Axis2D.UnitTicks(Unit) : double.NaN;
                    default:
                        try
                        {
                            return Convert.ToDouble(argument, CultureInfo.InvariantCulture);
                        }
                        catch (Exception)
                        {
                            return double.NaN;
                        }
                }
            }
        }

        private static string ArgumentText(object argument)
        {
            if (argument is DateTime)
                return ((DateTime)argument).ToString(CultureInfo.CurrentCulture);
            return Convert.ToString(argument, CultureInfo.CurrentCulture) ?? string.Empty;
        }

        private static ScaleType ResolveScale(ScaleType declared, IEnumerable<SeriesPoint> points)
        {
            if (declared != ScaleType.Auto)
                return declared;
            object first = points.Select(p => p.ArgumentValue).FirstOrDefault(a => a != null);
            if (first is DateTime)
                return ScaleType.DateTime;
            if (DevExpress.XtraReports.Native.DataContext.IsNumber(first))
                return ScaleType.Numerical;
            return ScaleType.Qualitative;
        }

        private static double NiceStep(double range, int targetTicks)
        {
            if (range <= 0)
                return 1;
            double raw = range / targetTicks;
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double residual = raw / magnitude;
            double nice = residual > 5 ? 10 : residual > 2 ? 5 : residual > 1 ? 2 : 1;
            return nice * magnitude;
        }

        private void DrawXY(RectangleF area, List<SeriesData> data)
        {
            if (data.Count == 0)
                return;
            XYDiagram diagram = chart.Diagram as XYDiagram ?? new XYDiagram();
            AxisX axisX = diagram.AxisX;
            AxisY axisY = diagram.AxisY;
            List<SeriesPoint> allPoints = data.SelectMany(d => d.Points).ToList();

            // Argument scale.
            Scale scale = new Scale
            {
                Type = ResolveScale(data[0].Series.ArgumentScaleType, allPoints),
                Unit = axisX.DateTimeScaleOptions.MeasureUnit
            };
            if (scale.Type == ScaleType.Qualitative)
            {
                foreach (SeriesPoint point in allPoints)
                {
                    string text = ArgumentText(point.ArgumentValue);
                    if (!scale.Categories.Contains(text))
                        scale.Categories.Add(text);
                }
                scale.Min = -0.5;
                scale.Max = scale.Categories.Count - 0.5;
            }
            else
            {
                List<double> positions = allPoints.Select(p => scale.Position(p.ArgumentValue)).Where(x => !double.IsNaN(x)).ToList();
                if (!axisX.Range.Auto && axisX.Range.MinValue != null && axisX.Range.MaxValue != null)
                {
                    scale.Min = axisX.ToInternal(axisX.Range.MinValue);
                    scale.Max = axisX.ToInternal(axisX.Range.MaxValue);
                }
                else if (positions.Count > 0)
                {
                    scale.Min = positions.Min();
                    scale.Max = positions.Max();
                    if (axisX.Range.SideMarginsEnabled)
                    {
                        scale.Min -= 0.5;
                        scale.Max += 0.5;
                    }
                }
                if (scale.Max <= scale.Min)
                    scale.Max = scale.Min + 1;
            }

            // Value scale.
            List<double> values = allPoints.SelectMany(p => p.Values).ToList();
            double vMin = Math.Min(0, values.Count > 0 ? values.Min() : 0);
            double vMax = Math.Max(0, values.Count > 0 ? values.Max() : 1);
            if (!axisY.Range.Auto && axisY.Range.MinValue != null && axisY.Range.MaxValue != null)
            {
                vMin = axisY.ToInternal(axisY.Range.MinValue);
                vMax = axisY.ToInternal(axisY.Range.MaxValue);
            }
            if (vMax <= vMin)
                vMax = vMin + 1;
            double step = NiceStep(vMax - vMin, 6);
            vMin = Math.Floor(vMin / step) * step;
            vMax = Math.Ceiling(vMax / step) * step;
            if (axisY.Range.SideMarginsEnabled && values.Count > 0 && values.Max() >= vMax)
                vMax += step;

            // Plot area: room for value labels at the left, argument labels below, axis titles.
            Font yFont = axisY.Label.Font ?? DefaultFont;
            Font xFont = axisX.Label.Font ?? DefaultFont;
            List<KeyValuePair<double, string>> yTicks = new List<KeyValuePair<double, string>>();
            for (double v = vMin; v <= vMax + step / 2; v += step)
                yTicks.Add(new KeyValuePair<double, string>(v, axisY.Label.NumericOptions.ToString(v)));
            float yLabelWidth = yTicks.Max(t => Measure(t.Value, yFont, 0).Width) + 6;
            List<KeyValuePair<double, string>> xTicks = ArgumentTicks(axisX, scale, area.Width);
            float angle = axisX.Label.Angle;
            float xLabelHeight = 0;
            foreach (KeyValuePair<double, string> tick in xTicks)
            {
                SizeF s = Measure(tick.Value, xFont, 0);
                double rad = Math.Abs(angle) * Math.PI / 180;
                xLabelHeight = Math.Max(xLabelHeight, (float)(s.Width * Math.Sin(rad) + s.Height * Math.Cos(rad)));
            }
            xLabelHeight = Math.Min(xLabelHeight + 6, area.Height / 3);
            float yTitleWidth = 0;
            if (axisY.Title.Visible && !string.IsNullOrEmpty(axisY.Title.Text))
                yTitleWidth = Measure(axisY.Title.Text, axisY.Title.Font ?? DefaultFont, 0).Height + 4;
            float xTitleHeight = 0;
            if (axisX.Title.Visible && !string.IsNullOrEmpty(axisX.Title.Text))
                xTitleHeight = Measure(axisX.Title.Text, axisX.Title.Font ?? DefaultFont, 0).Height + 4;

            RectangleF plot = new RectangleF(area.X + yTitleWidth + yLabelWidth, area.Y + 8, area.Width - yTitleWidth - yLabelWidth - 10, area.Height - 8 - xLabelHeight - xTitleHeight);
            if (plot.Width < 10 || plot.Height < 10)
                return;
            Func<double, float> px = x => (float)(plot.X + (x - scale.Min) / (scale.Max - scale.Min) * plot.Width);
            Func<double, float> py = v => (float)(plot.Bottom - (v - vMin) / (vMax - vMin) * plot.Height);

            // Background, interlacing and grid lines.
            g.FillRectangle(Brushes.White, plot);
            if (axisX.Interlaced)
            {
                using (Brush band = new SolidBrush(Color.FromArgb(245, 245, 245)))
                {
                    if (scale.Type == ScaleType.Qualitative)
                    {
                        // Every other category is shaded over its whole width.
                        for (int i = 1; i < scale.Categories.Count; i += 2)
                            g.FillRectangle(band, px(i - 0.5), plot.Y, px(i + 0.5) - px(i - 0.5), plot.Height);
                    }
                    else
                    {
                        for (int i = 0; i + 1 < xTicks.Count; i += 2)
                        {
                            float x1 = px(xTicks[i].Key);
                            float x2 = px(xTicks[i + 1].Key);
                            g.FillRectangle(band, Math.Min(x1, x2), plot.Y, Math.Abs(x2 - x1), plot.Height);
                        }
                    }
                }
            }
            using (Pen grid = new Pen(Color.FromArgb(220, 220, 220)))
                foreach (KeyValuePair<double, string> tick in yTicks)
                    g.DrawLine(grid, plot.X, py(tick.Key), plot.Right, py(tick.Key));

            // Series.
            double slot = SlotWidth(scale, data);
            List<SeriesData> bars = data.Where(d => d.Series.View is SideBySideBarSeriesView).ToList();
            foreach (SeriesData d in data)
            {
                PaletteEntry color = chart.PaletteColor(d.Index);
                if (d.Series.View is SideBySideBarSeriesView)
                    DrawBars(d, bars.IndexOf(d), bars.Count, slot, scale, px, py, color);
                else if (d.Series.View is OverlappedRangeBarSeriesView)
                    DrawRangeBars(d, slot, scale, px, py, color);
                else
                    DrawStepLine(d, scale, px, py, color);
            }

            // Axes and their labels.
            using (Pen axisPen = new Pen(Color.Gray))
            {
                g.DrawLine(axisPen, plot.X, plot.Bottom, plot.Right, plot.Bottom);
                g.DrawLine(axisPen, plot.X, plot.Y, plot.X, plot.Bottom);
                foreach (KeyValuePair<double, string> tick in yTicks)
                {
                    float y = py(tick.Key);
                    g.DrawLine(axisPen, plot.X - 3, y, plot.X, y);
                    DrawText(tick.Value, yFont, Color.Empty, new RectangleF(plot.X - yLabelWidth, y - 8, yLabelWidth - 4, 16), StringAlignment.Far, StringAlignment.Center);
                }
                foreach (KeyValuePair<double, string> tick in xTicks)
                {
                    float x = px(tick.Key);
                    if (x < plot.X - 1 || x > plot.Right + 1)
                        continue;
                    if (axisX.Tickmarks.Visible)
                        g.DrawLine(axisPen, x, plot.Bottom, x, plot.Bottom + 3);
                    DrawAxisLabel(tick.Value, xFont, x, plot.Bottom + 4, angle);
                }
            }
            if (yTitleWidth > 0)
            {
                GraphicsState state = g.Save();
                g.TranslateTransform(area.X + yTitleWidth / 2, plot.Y + plot.Height / 2);
                g.RotateTransform(-90);
                DrawText(axisY.Title.Text, axisY.Title.Font ?? DefaultFont, axisY.Title.TextColor, new RectangleF(-plot.Height / 2, -yTitleWidth / 2, plot.Height, yTitleWidth), StringAlignment.Center, StringAlignment.Center);
                g.Restore(state);
            }
            if (xTitleHeight > 0)
                DrawText(axisX.Title.Text, axisX.Title.Font ?? DefaultFont, axisX.Title.TextColor, new RectangleF(plot.X, area.Bottom - xTitleHeight, plot.Width, xTitleHeight), StringAlignment.Center, StringAlignment.Center);
        }

        private void DrawAxisLabel(string text, Font font, float x, float y, float angle)
        {
            SizeF s = Measure(text, font, 0);
            if (Math.Abs(angle) < 0.5)
            {
                DrawText(text, font, Color.Empty, new RectangleF(x - s.Width / 2, y, s.Width + 2, s.Height), StringAlignment.Center, StringAlignment.Near);
                return;
            }
            GraphicsState state = g.Save();
            g.TranslateTransform(x, y);
            g.RotateTransform(-angle);
            // The end of the text touches the tick mark, the text going down-left.
            DrawText(text, font, Color.Empty, new RectangleF(-s.Width, -s.Height / 2, s.Width + 2, s.Height), StringAlignment.Far, StringAlignment.Center);
            g.Restore(state);
        }

        /// <summary>The argument axis labels: the visible custom labels if there are any, else the categories or
        /// evenly spaced dates/numbers.</summary>
        private List<KeyValuePair<double, string>> ArgumentTicks(AxisX axis, Scale scale, float width)
        {
            List<KeyValuePair<double, string>> ticks = new List<KeyValuePair<double, string>>();
            if (axis.CustomLabels.Count > 0)
            {
                foreach (CustomAxisLabel label in axis.CustomLabels)
                {
                    if (!label.Visible)
                        continue;
                    double position = scale.Type == ScaleType.Qualitative ? scale.Categories.IndexOf(ArgumentText(label.AxisValue)) : scale.Position(label.AxisValue);
                    if (!double.IsNaN(position) && (scale.Type != ScaleType.Qualitative || position >= 0))
                        ticks.Add(new KeyValuePair<double, string>(position, label.Name));
                }
                return ticks;
            }
            if (scale.Type == ScaleType.Qualitative)
            {
                int every = Math.Max(1, (int)Math.Ceiling(scale.Categories.Count / Math.Max(1.0, width / 40)));
                for (int i = 0; i < scale.Categories.Count; i += every)
                    ticks.Add(new KeyValuePair<double, string>(i, scale.Categories[i]));
                return ticks;
            }
            double step = NiceStep(scale.Max - scale.Min, Math.Max(2, (int)(width / 90)));
            for (double x = Math.Ceiling(scale.Min / step) * step; x <= scale.Max; x += step)
            {
                string text;
                if (scale.Type == ScaleType.DateTime)
                {
                    long ticksValue = (long)(x * Axis2D.UnitTicks(scale.Unit));
                    text = ticksValue >= DateTime.MinValue.Ticks && ticksValue <= DateTime.MaxValue.Ticks
                        ? axis.Label.DateTimeOptions.ToString(new DateTime(ticksValue))
                        : string.Empty;
                }
                else
                    text = axis.Label.NumericOptions.ToString(x);
                ticks.Add(new KeyValuePair<double, string>(x, text));
            }
            return ticks;
        }

        private static double SlotWidth(Scale scale, List<SeriesData> data)
        {
            if (scale.Type == ScaleType.Qualitative)
                return 0.8;
            List<double> positions = data.SelectMany(d => d.Points).Select(p => scale.Position(p.ArgumentValue)).Where(x => !double.IsNaN(x)).Distinct().OrderBy(x => x).ToList();
            double min = 1;
            for (int i = 1; i < positions.Count; i++)
                min = Math.Min(min, positions[i] - positions[i - 1]);
            return Math.Max(min, 1e-6) * 0.8;
        }

        private void DrawBars(SeriesData d, int barIndex, int barCount, double slot, Scale scale, Func<double, float> px, Func<double, float> py, PaletteEntry color)
        {
            double barWidth = slot / Math.Max(1, barCount);
            foreach (SeriesPoint point in d.Points)
            {
                double x = scale.Position(point.ArgumentValue);
                if (double.IsNaN(x) || point.Values.Length == 0)
                    continue;
                double left = x - slot / 2 + barIndex * barWidth;
                float x1 = px(left);
                float x2 = px(left + barWidth);
                float y1 = py(Math.Max(0, point.Values[0]));
                float y2 = py(Math.Min(0, point.Values[0]));
                RectangleF rect = new RectangleF(Math.Min(x1, x2), y1, Math.Max(1, Math.Abs(x2 - x1)), Math.Max(0.5F, y2 - y1));
                FillBar(rect, color);
                hits.Add(new KeyValuePair<object, SeriesPoint>(rect, point));
                if (d.Series.LabelsShown)
                    DrawPointLabel(d.Series, point, new PointF(rect.X + rect.Width / 2, rect.Y - 2), false);
            }
        }

        private void DrawRangeBars(SeriesData d, double slot, Scale scale, Func<double, float> px, Func<double, float> py, PaletteEntry color)
        {
            foreach (SeriesPoint point in d.Points)
            {
                double x = scale.Position(point.ArgumentValue);
                if (double.IsNaN(x) || point.Values.Length == 0)
                    continue;
                double low = point.Values.Length > 1 ? Math.Min(point.Values[0], point.Values[1]) : Math.Min(0, point.Values[0]);
                double high = point.Values.Length > 1 ? Math.Max(point.Values[0], point.Values[1]) : Math.Max(0, point.Values[0]);
                float x1 = px(x - slot / 2);
                float x2 = px(x + slot / 2);
                RectangleF rect = new RectangleF(Math.Min(x1, x2), py(high), Math.Max(1, Math.Abs(x2 - x1)), Math.Max(0.5F, py(low) - py(high)));
                FillBar(rect, color);
                hits.Add(new KeyValuePair<object, SeriesPoint>(rect, point));
                if (d.Series.LabelsShown)
                {
                    RangeBarSeriesLabel label = d.Series.Label as RangeBarSeriesLabel;
                    bool inside = label != null && label.Position == RangeBarLabelPosition.Inside;
                    string text = d.Series.Label.PointOptions.ValueNumericOptions.ToString(high);
                    if (label == null || label.Kind != RangeBarLabelKind.MinValueLabel)
                        DrawLabelText(d.Series, text, new PointF(rect.X + rect.Width / 2, inside ? rect.Y + 2 : rect.Y - 2), inside);
                    if (label != null && (label.Kind == RangeBarLabelKind.MinValueLabel || label.Kind == RangeBarLabelKind.TwoLabels))
                        DrawLabelText(d.Series, d.Series.Label.PointOptions.ValueNumericOptions.ToString(low), new PointF(rect.X + rect.Width / 2, rect.Bottom + 2), true);
                }
            }
        }

        private void DrawStepLine(SeriesData d, Scale scale, Func<double, float> px, Func<double, float> py, PaletteEntry color)
        {
            List<PointF> path = new List<PointF>();
            List<KeyValuePair<PointF, SeriesPoint>> markers = new List<KeyValuePair<PointF, SeriesPoint>>();
            foreach (SeriesPoint point in d.Points.OrderBy(p => scale.Position(p.ArgumentValue)))
            {
                double x = scale.Position(point.ArgumentValue);
                if (double.IsNaN(x) || point.Values.Length == 0)
                    continue;
                PointF at = new PointF(px(x), py(point.Values[0]));
                if (path.Count > 0)
                    path.Add(new PointF(at.X, path[path.Count - 1].Y));
                path.Add(at);
                markers.Add(new KeyValuePair<PointF, SeriesPoint>(at, point));
            }
            if (path.Count > 1)
                using (Pen pen = new Pen(color.Color2, 2))
                    g.DrawLines(pen, path.ToArray());
            StepLineSeriesView view = d.Series.View as StepLineSeriesView;
            int size = view == null ? 0 : view.LineMarkerOptions.Visible ? view.LineMarkerOptions.Size : 0;
            foreach (KeyValuePair<PointF, SeriesPoint> marker in markers)
            {
                RectangleF box = new RectangleF(marker.Key.X - size / 2F, marker.Key.Y - size / 2F, size, size);
                if (size > 0)
                {
                    using (Brush brush = new SolidBrush(color.Color))
                        g.FillEllipse(brush, box);
                    if (view.LineMarkerOptions.BorderVisible)
                        using (Pen pen = new Pen(color.Color2))
                            g.DrawEllipse(pen, box);
                }
                hits.Add(new KeyValuePair<object, SeriesPoint>(RectangleF.Inflate(box, 3, 3), marker.Value));
                if (d.Series.LabelsShown)
                    DrawPointLabel(d.Series, marker.Value, new PointF(marker.Key.X, marker.Key.Y - size / 2F - 2), false);
            }
        }

        private void FillBar(RectangleF rect, PaletteEntry color)
        {
            if (rect.Width <= 0 || rect.Height <= 0)
                return;
            using (Brush brush = new LinearGradientBrush(new RectangleF(rect.X, rect.Y, Math.Max(rect.Width, 1), Math.Max(rect.Height, 1)), color.Color, color.Color2, LinearGradientMode.Horizontal))
                g.FillRectangle(brush, rect);
            using (Pen pen = new Pen(color.Color2))
                g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
        }

        private void DrawPointLabel(Series series, SeriesPoint point, PointF anchor, bool below)
        {
            DrawLabelText(series, FormatPoint(series, point, series.Label.PointOptions, 0), anchor, below);
        }

        private void DrawLabelText(Series series, string text, PointF anchor, bool below)
        {
            Font font = series.Label.Font ?? DefaultFont;
            SizeF s = Measure(text, font, 0);
            RectangleF rect = new RectangleF(anchor.X - s.Width / 2, below ? anchor.Y : anchor.Y - s.Height, s.Width + 2, s.Height);
            DrawText(text, font, series.Label.TextColor, rect, StringAlignment.Center, StringAlignment.Center);
        }

        #endregion
    }
}
