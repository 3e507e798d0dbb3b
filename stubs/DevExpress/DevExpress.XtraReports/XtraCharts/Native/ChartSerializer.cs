// Stand-in for the layout persistence of DevExpress XtraCharts (SaveToStream/LoadFromStream; not served by any
// registry here): the chart's series (with the points they show), views, labels, point options, filters,
// titles, legend, XY diagram and palettes as XML.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DevExpress.Utils;

namespace DevExpress.XtraCharts.Native
{
    /// <summary>
    /// Saves a chart model as an XML tree with root "Chart", and loads such a tree back into a
    /// chart model; Save and Load visit the same parts in the same order. Load clears the titles
    /// and series, replaces palettes by name, builds a new XY diagram or sets the diagram to null,
    /// and reads each attribute with a typed helper that falls back to a default when the attribute
    /// is missing or does not parse. Colors are stored as ARGB integers, and fonts and values as
    /// invariant strings, with each value's type name kept beside it. The types of views, labels
    /// and point options are stored by short name and created again from the DevExpress.XtraCharts
    /// namespace of the assembly that holds Series, with a fallback object used when no such type
    /// exists. Each series also stores the points it shows at save time, so a loaded series carries
    /// those points without any data source.
    /// </summary>
    internal static class ChartSerializer
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        #region Values

        private static string FontText(Font font)
        {
            return font == null ? null : TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(font);
        }

        private static Font ParseFont(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            try
            {
                return (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(text);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static string ColorText(Color color)
        {
            return color.IsEmpty ? string.Empty : color.ToArgb().ToString(Invariant);
        }

        private static Color ParseColor(string text)
        {
            int argb;
            return !string.IsNullOrEmpty(text) && int.TryParse(text, NumberStyles.Integer, Invariant, out argb) ? Color.FromArgb(argb) : Color.Empty;
        }

        private static XElement Value(string name, object value)
        {
            XElement element = new XElement(name);
            if (value == null)
                return element;
            element.SetAttributeValue("type", value.GetType().FullName);
            element.SetAttributeValue("value", value is DateTime ? ((DateTime)value).ToString("o", Invariant) : Convert.ToString(value, Invariant));
            return element;
        }

        private static object ParseValue(XElement element)
        {
            if (element == null || element.Attribute("type") == null)
                return null;
            Type type = Type.GetType((string)element.Attribute("type"));
            string text = (string)element.Attribute("value");
            if (type == typeof(DateTime))
                return DateTime.Parse(text, Invariant, DateTimeStyles.RoundtripKind);
            if (type == null || type == typeof(string))
                return text;
            try
            {
                return Convert.ChangeType(text, type, Invariant);
            }
            catch (Exception)
            {
                return text;
            }
        }

        private static T Enum<T>(XElement element, string attribute, T fallback) where T : struct
        {
            T value;
            string text = (string)element.Attribute(attribute);
            return text != null && System.Enum.TryParse(text, out value) ? value : fallback;
        }

        private static bool Bool(XElement element, string attribute, bool fallback)
        {
            string text = (string)element.Attribute(attribute);
            bool value;
            return text != null && bool.TryParse(text, out value) ? value : fallback;
        }

        private static int Int(XElement element, string attribute, int fallback)
        {
            string text = (string)element.Attribute(attribute);
            int value;
            return text != null && int.TryParse(text, NumberStyles.Integer, Invariant, out value) ? value : fallback;
        }

        #endregion

        #region Save

        public static void Save(ChartModel chart, Stream stream)
        {
            XElement root = new XElement("Chart",
                new XAttribute("PaletteName", chart.PaletteName ?? string.Empty),
                new XAttribute("PaletteBaseColorNumber", chart.PaletteBaseColorNumber),
                new XAttribute("AppearanceName", chart.AppearanceName ?? string.Empty));

            root.Add(new XElement("Titles", chart.Titles.Cast<ChartTitle>().Select(t => SaveTitle("Title", t))));
            Legend legend = chart.Legend;
            root.Add(new XElement("Legend",
                new XAttribute("Visible", legend.Visible),
                new XAttribute("AlignmentHorizontal", legend.AlignmentHorizontal),
                new XAttribute("AlignmentVertical", legend.AlignmentVertical),
                new XAttribute("Direction", legend.Direction),
                new XAttribute("EquallySpacedItems", legend.EquallySpacedItems)));
            root.Add(new XElement("Palettes", chart.PaletteRepository.Cast<Palette>().Select(p =>
                new XElement("Palette", new XAttribute("Name", p.Name ?? string.Empty),
                    p.Cast<PaletteEntry>().Select(e => new XElement("Entry",
                        new XAttribute("Color", ColorText(e.Color)), new XAttribute("Color2", ColorText(e.Color2))))))));
            XYDiagram xy = chart.Diagram as XYDiagram;
            if (xy != null)
                root.Add(new XElement("XYDiagram", SaveAxis("AxisX", xy.AxisX), SaveAxis("AxisY", xy.AxisY)));
            root.Add(new XElement("Series", chart.Series.Cast<Series>().Select(s => SaveSeries(chart, s))));

            new XDocument(root).Save(stream);
        }

        private static XElement SaveTitle(string name, Title title)
        {
            XElement element = new XElement(name,
                new XAttribute("Text", title.Text ?? string.Empty),
                new XAttribute("TextColor", ColorText(title.TextColor)),
                new XAttribute("Visible", title.Visible));
            if (title.Font != null)
                element.SetAttributeValue("Font", FontText(title.Font));
            DockableTitle dockable = title as DockableTitle;
            if (dockable != null)
            {
                element.SetAttributeValue("Dock", dockable.Dock);
                element.SetAttributeValue("WordWrap", dockable.WordWrap);
            }
            return element;
        }

        private static XElement SaveAxis(string name, Axis2D axis)
        {
            XElement element = new XElement(name,
                new XAttribute("Visible", axis.Visible),
                new XAttribute("Interlaced", axis.Interlaced),
                new XAttribute("GridSpacingAuto", axis.GridSpacingAuto),
                new XAttribute("MinorCount", axis.MinorCount),
                new XAttribute("MeasureUnit", axis.DateTimeScaleOptions.MeasureUnit),
                new XAttribute("TickmarksMinorVisible", axis.Tickmarks.MinorVisible),
                new XAttribute("LabelAngle", axis.Label.Angle),
                new XAttribute("DateTimeFormat", axis.Label.DateTimeOptions.Format),
                new XAttribute("DateTimeFormatString", axis.Label.DateTimeOptions.FormatString ?? string.Empty),
                new XAttribute("NumericFormat", axis.Label.NumericOptions.Format),
                new XAttribute("NumericPrecision", axis.Label.NumericOptions.Precision),
                new XAttribute("RangeAuto", axis.Range.Auto),
                new XAttribute("SideMarginsEnabled", axis.Range.SideMarginsEnabled),
                Value("MinValue", axis.Range.MinValue),
                Value("MaxValue", axis.Range.MaxValue),
                SaveTitle("Title", axis.Title),
                new XElement("CustomLabels", axis.CustomLabels.Cast<CustomAxisLabel>().Select(l =>
                    new XElement("Label", new XAttribute("Name", l.Name ?? string.Empty), new XAttribute("Visible", l.Visible), Value("AxisValue", l.AxisValue)))));
            return element;
        }

        private static XElement SavePointOptions(string name, PointOptions options)
        {
            XElement element = new XElement(name,
                new XAttribute("Type", options.GetType().Name),
                new XAttribute("Pattern", options.Pattern ?? string.Empty),
                new XAttribute("PointView", options.PointView),
                new XAttribute("ArgumentDateTimeFormat", options.ArgumentDateTimeOptions.Format),
                new XAttribute("ArgumentDateTimeFormatString", options.ArgumentDateTimeOptions.FormatString ?? string.Empty),
                new XAttribute("ArgumentNumericFormat", options.ArgumentNumericOptions.Format),
                new XAttribute("ArgumentNumericPrecision", options.ArgumentNumericOptions.Precision),
                new XAttribute("ValueNumericFormat", options.ValueNumericOptions.Format),
                new XAttribute("ValueNumericPrecision", options.ValueNumericOptions.Precision));
            PiePointOptions pie = options as PiePointOptions;
            if (pie != null)
            {
                element.SetAttributeValue("ValueAsPercent", pie.PercentOptions.ValueAsPercent);
                element.SetAttributeValue("PercentageAccuracy", pie.PercentOptions.PercentageAccuracy);
            }
            return element;
        }

        private static XElement SaveSeries(ChartModel chart, Series series)
        {
            XElement element = new XElement("Series",
                new XAttribute("Name", series.Name ?? string.Empty),
                new XAttribute("Visible", series.Visible),
                new XAttribute("ArgumentDataMember", series.ArgumentDataMember ?? string.Empty),
                new XAttribute("ValueDataMembers", series.ValueDataMembersSerializable),
                new XAttribute("ArgumentScaleType", series.ArgumentScaleType),
                new XAttribute("ValueScaleType", series.ValueScaleType),
                new XAttribute("LabelsVisibility", series.LabelsVisibility),
                new XAttribute("SeriesPointsSorting", series.SeriesPointsSorting),
                new XAttribute("SeriesPointsSortingKey", series.SeriesPointsSortingKey),
                new XAttribute("SynchronizePointOptions", series.SynchronizePointOptions));

            XElement view = new XElement("View", new XAttribute("Type", series.View.GetType().Name));
            PieSeriesView pie = series.View as PieSeriesView;
            if (pie != null)
            {
                view.SetAttributeValue("RuntimeExploding", pie.RuntimeExploding);
                view.Add(pie.Titles.Cast<SeriesTitle>().Select(t => SaveTitle("Title", t)));
            }
            StepLineSeriesView step = series.View as StepLineSeriesView;
            if (step != null)
            {
                view.SetAttributeValue("MarkerVisible", step.LineMarkerOptions.Visible);
                view.SetAttributeValue("MarkerBorderVisible", step.LineMarkerOptions.BorderVisible);
                view.SetAttributeValue("MarkerSize", step.LineMarkerOptions.Size);
            }
            element.Add(view);

            SeriesLabelBase label = series.Label;
            XElement labelElement = new XElement("Label",
                new XAttribute("Type", label.GetType().Name),
                new XAttribute("LineVisible", label.LineVisible),
                new XAttribute("Antialiasing", label.Antialiasing),
                new XAttribute("BorderVisible", label.Border.Visible),
                new XAttribute("TextColor", ColorText(label.TextColor)),
                new XAttribute("ResolveOverlappingMode", label.ResolveOverlappingMode),
                SavePointOptions("PointOptions", label.PointOptions));
            if (label.Font != null)
                labelElement.SetAttributeValue("Font", FontText(label.Font));
            PieSeriesLabel pieLabel = label as PieSeriesLabel;
            if (pieLabel != null)
                labelElement.SetAttributeValue("Position", pieLabel.Position);
            RangeBarSeriesLabel rangeLabel = label as RangeBarSeriesLabel;
            if (rangeLabel != null)
            {
                labelElement.SetAttributeValue("Kind", rangeLabel.Kind);
                labelElement.SetAttributeValue("Position", rangeLabel.Position);
                labelElement.SetAttributeValue("Indent", rangeLabel.Indent);
            }
            element.Add(labelElement);
            if (series.HasLegendPointOptions)
                element.Add(SavePointOptions("LegendPointOptions", series.LegendPointOptions));

            element.Add(new XElement("DataFilters", series.DataFilters.Cast<DataFilter>().Select(f =>
                new XElement("Filter",
                    new XAttribute("ColumnName", f.ColumnName ?? string.Empty),
                    new XAttribute("DataType", f.DataType == null ? string.Empty : f.DataType.FullName),
                    new XAttribute("Condition", f.Condition),
                    Value("Value", f.Value)))));

            // The points the series shows now, so the chart can be drawn again without its data source.
            element.Add(new XElement("Points", chart.GetPoints(series).Select(p =>
                new XElement("Point", Value("Argument", p.ArgumentValue),
                    new XAttribute("Values", string.Join(";", p.Values.Select(v => v.ToString("R", Invariant))))))));
            return element;
        }

        #endregion

        #region Load

        public static void Load(ChartModel chart, Stream stream)
        {
            XElement root = XDocument.Load(stream).Root;
            if (root == null || root.Name != "Chart")
                throw new InvalidDataException("The stream does not hold a chart layout.");

            chart.PaletteName = (string)root.Attribute("PaletteName") ?? "Default";
            chart.PaletteBaseColorNumber = Int(root, "PaletteBaseColorNumber", 0);
            chart.AppearanceName = (string)root.Attribute("AppearanceName") ?? string.Empty;

            chart.Titles.Clear();
            XElement titles = root.Element("Titles");
            if (titles != null)
                foreach (XElement t in titles.Elements("Title"))
                {
                    ChartTitle title = new ChartTitle();
                    LoadTitle(title, t);
                    chart.Titles.Add(title);
                }

            XElement legend = root.Element("Legend");
            if (legend != null)
            {
                chart.Legend.Visible = Bool(legend, "Visible", true);
                chart.Legend.AlignmentHorizontal = Enum(legend, "AlignmentHorizontal", chart.Legend.AlignmentHorizontal);
                chart.Legend.AlignmentVertical = Enum(legend, "AlignmentVertical", chart.Legend.AlignmentVertical);
                chart.Legend.Direction = Enum(legend, "Direction", chart.Legend.Direction);
                chart.Legend.EquallySpacedItems = Bool(legend, "EquallySpacedItems", true);
            }

            XElement palettes = root.Element("Palettes");
            if (palettes != null)
                foreach (XElement p in palettes.Elements("Palette"))
                {
                    Palette palette = new Palette((string)p.Attribute("Name"),
                        p.Elements("Entry").Select(e => new PaletteEntry(ParseColor((string)e.Attribute("Color")), ParseColor((string)e.Attribute("Color2")))).ToArray());
                    chart.PaletteRepository.Replace(palette.Name, palette);
                }

            XElement xyElement = root.Element("XYDiagram");
            if (xyElement != null)
            {
                XYDiagram xy = new XYDiagram();
                LoadAxis(xy.AxisX, xyElement.Element("AxisX"));
                LoadAxis(xy.AxisY, xyElement.Element("AxisY"));
                chart.Diagram = xy;
            }
            else
                chart.Diagram = null;

            chart.Series.Clear();
            XElement series = root.Element("Series");
            if (series != null)
                foreach (XElement s in series.Elements("Series"))
                    chart.Series.Add(LoadSeries(s));
        }

        private static void LoadTitle(Title title, XElement element)
        {
            title.Text = (string)element.Attribute("Text") ?? string.Empty;
            title.TextColor = ParseColor((string)element.Attribute("TextColor"));
            title.Visible = Bool(element, "Visible", true);
            title.Font = ParseFont((string)element.Attribute("Font"));
            DockableTitle dockable = title as DockableTitle;
            if (dockable != null)
            {
                dockable.Dock = Enum(element, "Dock", ChartTitleDockStyle.Top);
                dockable.WordWrap = Bool(element, "WordWrap", false);
            }
        }

        private static void LoadAxis(Axis2D axis, XElement element)
        {
            if (element == null)
                return;
            axis.Visible = Bool(element, "Visible", true);
            axis.Interlaced = Bool(element, "Interlaced", false);
            axis.GridSpacingAuto = Bool(element, "GridSpacingAuto", true);
            axis.MinorCount = Int(element, "MinorCount", 2);
            axis.DateTimeScaleOptions.MeasureUnit = Enum(element, "MeasureUnit", DateTimeMeasureUnit.Day);
            axis.Tickmarks.MinorVisible = Bool(element, "TickmarksMinorVisible", true);
            axis.Label.Angle = Int(element, "LabelAngle", 0);
            axis.Label.DateTimeOptions.Format = Enum(element, "DateTimeFormat", DateTimeFormat.ShortDate);
            axis.Label.DateTimeOptions.FormatString = (string)element.Attribute("DateTimeFormatString") ?? string.Empty;
            axis.Label.NumericOptions.Format = Enum(element, "NumericFormat", NumericFormat.General);
            axis.Label.NumericOptions.Precision = Int(element, "NumericPrecision", 2);
            axis.Range.SideMarginsEnabled = Bool(element, "SideMarginsEnabled", true);
            axis.Range.SetInternal(ParseValue(element.Element("MinValue")), ParseValue(element.Element("MaxValue")));
            axis.Range.Auto = Bool(element, "RangeAuto", true);
            XElement title = element.Element("Title");
            if (title != null)
                LoadTitle(axis.Title, title);
            XElement labels = element.Element("CustomLabels");
            if (labels != null)
                foreach (XElement l in labels.Elements("Label"))
                    axis.CustomLabels.Add(new CustomAxisLabel((string)l.Attribute("Name"), ParseValue(l.Element("AxisValue"))) { Visible = Bool(l, "Visible", true) });
        }

        private static T Create<T>(string typeName, T fallback) where T : class
        {
            Type type = string.IsNullOrEmpty(typeName) ? null : typeof(Series).Assembly.GetType("DevExpress.XtraCharts." + typeName);
            if (type == null || !typeof(T).IsAssignableFrom(type))
                return fallback;
            return (T)Activator.CreateInstance(type);
        }

        private static void LoadPointOptions(PointOptions options, XElement element)
        {
            options.Pattern = (string)element.Attribute("Pattern") ?? string.Empty;
            options.PointView = Enum(element, "PointView", PointView.Values);
            options.ArgumentDateTimeOptions.Format = Enum(element, "ArgumentDateTimeFormat", DateTimeFormat.ShortDate);
            options.ArgumentDateTimeOptions.FormatString = (string)element.Attribute("ArgumentDateTimeFormatString") ?? string.Empty;
            options.ArgumentNumericOptions.Format = Enum(element, "ArgumentNumericFormat", NumericFormat.General);
            options.ArgumentNumericOptions.Precision = Int(element, "ArgumentNumericPrecision", 2);
            options.ValueNumericOptions.Format = Enum(element, "ValueNumericFormat", NumericFormat.General);
            options.ValueNumericOptions.Precision = Int(element, "ValueNumericPrecision", 2);
            PiePointOptions pie = options as PiePointOptions;
            if (pie != null)
            {
                pie.PercentOptions.ValueAsPercent = Bool(element, "ValueAsPercent", true);
                pie.PercentOptions.PercentageAccuracy = Int(element, "PercentageAccuracy", 2);
            }
        }

        private static Series LoadSeries(XElement element)
        {
            Series series = new Series((string)element.Attribute("Name") ?? string.Empty);
            series.Visible = Bool(element, "Visible", true);
            series.ArgumentDataMember = (string)element.Attribute("ArgumentDataMember") ?? string.Empty;
            series.ValueDataMembersSerializable = (string)element.Attribute("ValueDataMembers");
            series.ArgumentScaleType = Enum(element, "ArgumentScaleType", ScaleType.Auto);
            series.ValueScaleType = Enum(element, "ValueScaleType", ScaleType.Numerical);
            series.LabelsVisibility = Enum(element, "LabelsVisibility", DefaultBoolean.Default);
            series.SeriesPointsSorting = Enum(element, "SeriesPointsSorting", SortingMode.None);
            series.SeriesPointsSortingKey = Enum(element, "SeriesPointsSortingKey", SeriesPointKey.Argument);
            series.SynchronizePointOptions = Bool(element, "SynchronizePointOptions", true);

            XElement view = element.Element("View");
            if (view != null)
            {
                series.View = Create<SeriesViewBase>((string)view.Attribute("Type"), new SideBySideBarSeriesView());
                PieSeriesView pie = series.View as PieSeriesView;
                if (pie != null)
                {
                    pie.RuntimeExploding = Bool(view, "RuntimeExploding", false);
                    foreach (XElement t in view.Elements("Title"))
                    {
                        SeriesTitle title = new SeriesTitle();
                        LoadTitle(title, t);
                        pie.Titles.Add(title);
                    }
                }
                StepLineSeriesView step = series.View as StepLineSeriesView;
                if (step != null)
                {
                    step.LineMarkerOptions.Visible = Bool(view, "MarkerVisible", true);
                    step.LineMarkerOptions.BorderVisible = Bool(view, "MarkerBorderVisible", true);
                    step.LineMarkerOptions.Size = Int(view, "MarkerSize", 6);
                }
            }

            XElement label = element.Element("Label");
            if (label != null)
            {
                SeriesLabelBase l = Create<SeriesLabelBase>((string)label.Attribute("Type"), series.View.CreateLabel());
                l.LineVisible = Bool(label, "LineVisible", true);
                l.Antialiasing = Bool(label, "Antialiasing", false);
                l.Border.Visible = Bool(label, "BorderVisible", true);
                l.TextColor = ParseColor((string)label.Attribute("TextColor"));
                l.ResolveOverlappingMode = Enum(label, "ResolveOverlappingMode", ResolveOverlappingMode.None);
                l.Font = ParseFont((string)label.Attribute("Font"));
                XElement options = label.Element("PointOptions");
                if (options != null)
                {
                    l.PointOptions = Create<PointOptions>((string)options.Attribute("Type"), new PointOptions());
                    LoadPointOptions(l.PointOptions, options);
                }
                PieSeriesLabel pieLabel = l as PieSeriesLabel;
                if (pieLabel != null)
                    pieLabel.Position = Enum(label, "Position", PieSeriesLabelPosition.Outside);
                RangeBarSeriesLabel rangeLabel = l as RangeBarSeriesLabel;
                if (rangeLabel != null)
                {
                    rangeLabel.Kind = Enum(label, "Kind", RangeBarLabelKind.TwoLabels);
                    rangeLabel.Position = Enum(label, "Position", RangeBarLabelPosition.Outside);
                    rangeLabel.Indent = Int(label, "Indent", 0);
                }
                series.Label = l;
            }
            XElement legend = element.Element("LegendPointOptions");
            if (legend != null)
            {
                series.LegendPointOptions = Create<PointOptions>((string)legend.Attribute("Type"), new PointOptions());
                LoadPointOptions(series.LegendPointOptions, legend);
            }

            XElement filters = element.Element("DataFilters");
            if (filters != null)
                foreach (XElement f in filters.Elements("Filter"))
                {
                    string dataType = (string)f.Attribute("DataType");
                    series.DataFilters.Add(new DataFilter((string)f.Attribute("ColumnName"), dataType, Enum(f, "Condition", DataFilterCondition.Equal), ParseValue(f.Element("Value"))));
                }

            XElement points = element.Element("Points");
            if (points != null)
                foreach (XElement p in points.Elements("Point"))
                {
                    string values = (string)p.Attribute("Values") ?? string.Empty;
                    double[] numbers = values.Length == 0 ? new double[0] : values.Split(';').Select(v => double.Parse(v, NumberStyles.Float, Invariant)).ToArray();
                    series.Points.Add(new SeriesPoint(ParseValue(p.Element("Argument")), numbers));
                }
            return series;
        }

        #endregion
    }
}
