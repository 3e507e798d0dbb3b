// Stand-in for the document engine of DevExpress XtraReports (not served by any registry here): walks the data
// rows of a report (sorted by its group and sort fields), prints the report header, a group header and footer
// around each run of rows with equal group values, the detail band per row, the report footer, and puts the
// printed bands on pages with the page header/footer, repeating group headers that ask for it. Bindings are
// evaluated and BeforePrint / DataSourceRowChanged raised as the bands are printed. Subreports print their
// report in place.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.Native
{
    public sealed class ReportRenderer
    {
        private sealed class GroupLevel
        {
            public int Level;
            public GroupHeaderBand Header;
            public GroupFooterBand Footer;

            public GroupField[] Fields
            {
                get { return Header == null ? new GroupField[0] : Header.GroupFields.Cast<GroupField>().ToArray(); }
            }
        }

        private readonly XtraReport report;
        private readonly List<ReportBlock> output = new List<ReportBlock>();
        private PageBuilder pages;
        private DataContext data;
        private int detailCounter;

        private ReportRenderer(XtraReport report, bool embedded)
        {
            this.report = report;
        }

        /// <summary>Prints <paramref name="report"/> into pages.</summary>
        public static ReportDocument CreateDocument(XtraReport report)
        {
            ReportRenderer renderer = new ReportRenderer(report, false);
            ReportDocument document = new ReportDocument(report.Name, report.Landscape, report.PaperKind);
            renderer.pages = new PageBuilder(renderer, report, document);
            renderer.Run();
            renderer.pages.Finish();
            document.ResolvePageInfo();
            return document;
        }

        /// <summary>Prints <paramref name="report"/> as the content of a subreport: its bands without pages.</summary>
        private static List<ReportBlock> RenderEmbedded(XtraReport report)
        {
            ReportRenderer renderer = new ReportRenderer(report, true);
            renderer.Run();
            return renderer.output;
        }

        private void Run()
        {
            System.Drawing.Printing.PrintEventArgs start = new System.Drawing.Printing.PrintEventArgs();
            report.OnBeforePrint(start);
            if (start.Cancel)
                return;

            data = DataContext.Create(report.DataSource, report.DataMember, FirstBoundMember());
            report.CurrentData = data;
            detailCounter = 0;
            try
            {
                List<GroupLevel> levels = GetGroupLevels();
                List<int> rows = SortedRows(levels);

                SetRow(rows.Count > 0 ? rows[0] : -1);
                List<ReportBlock> reportHeader = RenderBand(FindBand(BandKind.ReportHeader));
                // On the first page the report header comes before the page header.
                if (pages != null)
                    pages.Begin(reportHeader);
                else
                    Emit(reportHeader);

                RenderLevel(levels, 0, rows);

                SetRow(rows.Count > 0 ? rows[rows.Count - 1] : -1);
                Emit(RenderBand(FindBand(BandKind.ReportFooter)));
            }
            finally
            {
                report.CurrentData = null;
                report.CurrentRowIndex = -1;
            }
        }

        private Band FindBand(BandKind kind)
        {
            return report.Bands[kind];
        }

        /// <summary>The first "Table.Column" member bound in the report, which names the table of a DataSet.</summary>
        private string FirstBoundMember()
        {
            foreach (Band band in report.Bands)
            {
                string member = FirstBoundMember(band);
                if (member != null)
                    return member;
            }
            return null;
        }

        private static string FirstBoundMember(XRControl control)
        {
            if (control.HasDataBindings)
                foreach (XRBinding binding in control.DataBindings)
                    if (binding.DataMember.Contains("."))
                        return binding.DataMember;
            foreach (XRControl child in control.Controls)
            {
                string member = FirstBoundMember(child);
                if (member != null)
                    return member;
            }
            return null;
        }

        #region Rows and groups

        private List<GroupLevel> GetGroupLevels()
        {
            Dictionary<int, GroupLevel> levels = new Dictionary<int, GroupLevel>();
            foreach (Band band in report.Bands)
            {
                GroupHeaderBand header = band as GroupHeaderBand;
                GroupFooterBand footer = band as GroupFooterBand;
                if (header == null && footer == null)
                    continue;
                int level = header != null ? header.Level : footer.Level;
                GroupLevel entry;
                if (!levels.TryGetValue(level, out entry))
                    levels[level] = entry = new GroupLevel { Level = level };
                if (header != null && entry.Header == null)
                    entry.Header = header;
                if (footer != null && entry.Footer == null)
                    entry.Footer = footer;
            }
            // The highest level encloses the others.
            return levels.Values.OrderByDescending(l => l.Level).ToList();
        }

        private List<int> SortedRows(List<GroupLevel> levels)
        {
            if (data == null)
                return new List<int> { -1 };
            List<int> rows = Enumerable.Range(0, data.Count).ToList();
            List<GroupField> order = new List<GroupField>();
            foreach (GroupLevel level in levels)
                order.AddRange(level.Fields);
            DetailBand detail = FindBand(BandKind.Detail) as DetailBand;
            if (detail != null)
                order.AddRange(detail.SortFields.Cast<GroupField>());

            IOrderedEnumerable<int> sorted = null;
            foreach (GroupField field in order)
            {
                if (field.SortOrder == XRColumnSortOrder.None || string.IsNullOrEmpty(field.FieldName))
                    continue;
                string name = field.FieldName;
                Func<int, object> key = r => data.GetValue(r, name);
                bool descending = field.SortOrder == XRColumnSortOrder.Descending;
                if (sorted == null)
                    sorted = descending ? rows.OrderByDescending(key, ValueComparer.Instance) : rows.OrderBy(key, ValueComparer.Instance);
                else
                    sorted = descending ? sorted.ThenByDescending(key, ValueComparer.Instance) : sorted.ThenBy(key, ValueComparer.Instance);
            }
            return sorted == null ? rows : sorted.ToList();
        }

        private void SetRow(int row)
        {
            report.CurrentRowIndex = row;
        }

        private void RenderLevel(List<GroupLevel> levels, int index, List<int> rows)
        {
            if (index == levels.Count)
            {
                RenderDetails(rows);
                return;
            }
            if (rows.Count == 0)
                return;
            GroupLevel level = levels[index];
            GroupField[] fields = level.Fields;
            foreach (List<int> run in Runs(rows, fields))
            {
                SetRow(run[0]);
                List<ReportBlock> header = RenderBand(level.Header);
                // Here any GroupUnion other than None only keeps the header's blocks with the
                // block printed after them, while in DevExpress WholePage keeps the whole group on
                // one page when it fits.
                if (level.Header != null && level.Header.GroupUnion != GroupUnion.None)
                    foreach (ReportBlock block in header)
                        block.KeepWithNext = true;
                Emit(header);
                bool repeat = pages != null && level.Header != null && level.Header.RepeatEveryPage && level.Header.Visible;
                if (repeat)
                    pages.PushRepeatedHeader(level.Header, run[0]);
                RenderLevel(levels, index + 1, run);
                if (repeat)
                    pages.PopRepeatedHeader();
                SetRow(run[run.Count - 1]);
                Emit(RenderBand(level.Footer));
            }
        }

        private IEnumerable<List<int>> Runs(List<int> rows, GroupField[] fields)
        {
            List<int> run = new List<int>();
            object[] current = null;
            foreach (int row in rows)
            {
                object[] values = fields.Select(f => data == null ? null : data.GetValue(row, f.FieldName)).ToArray();
                if (current != null && !values.SequenceEqual(current))
                {
                    yield return run;
                    run = new List<int>();
                }
                current = values;
                run.Add(row);
            }
            if (run.Count > 0)
                yield return run;
        }

        private void RenderDetails(List<int> rows)
        {
            DetailBand detail = FindBand(BandKind.Detail) as DetailBand;
            List<ReportBlock> blocks = new List<ReportBlock>();
            foreach (int row in rows)
            {
                SetRow(row);
                if (data != null && data.Count > 0)
                    report.OnDataSourceRowChanged(new DataSourceRowEventArgs(detailCounter, data.Count));
                if (detail != null)
                {
                    SetRowStyles(detail, detailCounter % 2 == 0);
                    try
                    {
                        blocks.AddRange(RenderBand(detail));
                    }
                    finally
                    {
                        ClearRowStyles(detail);
                    }
                }
                detailCounter++;
            }
            if (detail != null && detail.MultiColumn.Mode != MultiColumnMode.None)
                blocks = Columns(blocks, detail.MultiColumn);
            Emit(blocks);
        }

        private static void SetRowStyles(XRControl control, bool even)
        {
            string name = even ? control.EvenStyleName : control.OddStyleName;
            control.RowStyle = control.FindStyle(name);
            if (control is XRSubreport)
                return;
            foreach (XRControl child in control.Controls)
                SetRowStyles(child, even);
        }

        private static void ClearRowStyles(XRControl control)
        {
            control.RowStyle = null;
            foreach (XRControl child in control.Controls)
                ClearRowStyles(child);
        }

        /// <summary>Puts detail rows side by side (multi-column detail band).</summary>
        private List<ReportBlock> Columns(List<ReportBlock> blocks, MultiColumn settings)
        {
            float width = ContentWidth;
            int count;
            float columnWidth;
            if (settings.Mode == MultiColumnMode.UseColumnWidth && settings.ColumnWidth > 0)
            {
                columnWidth = settings.ColumnWidth;
                count = Math.Max(1, (int)((width + settings.ColumnSpacing) / (columnWidth + settings.ColumnSpacing)));
            }
            else
            {
                count = Math.Max(1, settings.ColumnCount);
                columnWidth = (width - settings.ColumnSpacing * (count - 1)) / count;
            }
            if (count <= 1)
                return blocks;
            List<ReportBlock> result = new List<ReportBlock>();
            for (int i = 0; i < blocks.Count; i += count)
            {
                List<ReportBlock> line = blocks.Skip(i).Take(count).ToList();
                ReportBlock combined = new ReportBlock(line.Max(b => b.Height));
                for (int c = 0; c < line.Count; c++)
                {
                    float dx = c * (columnWidth + settings.ColumnSpacing);
                    foreach (ReportBrick brick in line[c].Bricks)
                    {
                        brick.Offset(dx, 0);
                        combined.Bricks.Add(brick);
                    }
                }
                result.Add(combined);
            }
            return result;
        }

        private float ContentWidth
        {
            get { return report.PageWidth - report.Margins.Left - report.Margins.Right; }
        }

        #endregion

        #region Bands

        private void Emit(IEnumerable<ReportBlock> blocks)
        {
            foreach (ReportBlock block in blocks)
            {
                if (pages != null)
                    pages.Add(block);
                else
                    output.Add(block);
            }
        }

        /// <summary>The height a band takes: its height, or more to hold its lowest visible control.</summary>
        internal static float MeasureBand(Band band)
        {
            if (band == null || !band.Visible)
                return 0;
            float height = band.HeightF;
            foreach (XRControl control in band.Controls)
                if (control.Visible && control.BottomF > height)
                    height = control.BottomF;
            return height;
        }

        /// <summary>Prints a band for the current row: BeforePrint, bindings, the bricks of its controls, and the
        /// content of its subreports in place.</summary>
        internal List<ReportBlock> RenderBand(Band band)
        {
            List<ReportBlock> blocks = new List<ReportBlock>();
            if (band == null || !band.Visible)
                return blocks;
            // The row's values are bound to every control of the band before any BeforePrint runs, so a
            // handler can read a sibling's bound Text.
            ApplyBindingsDeep(band);
            System.Drawing.Printing.PrintEventArgs e = new System.Drawing.Printing.PrintEventArgs();
            band.OnBeforePrint(e);
            if (e.Cancel || !band.Visible)
                return blocks;

            List<ReportBrick> bricks = new List<ReportBrick>();
            List<KeyValuePair<RectangleF, List<ReportBlock>>> subreports = new List<KeyValuePair<RectangleF, List<ReportBlock>>>();
            float height = band.HeightF;
            foreach (XRControl control in band.Controls)
            {
                RectangleF printed;
                if (RenderControl(control, PointF.Empty, bricks, subreports, out printed) && printed.Bottom > height)
                    height = printed.Bottom;
            }
            bool pageBand = band is PageHeaderBand || band is PageFooterBand || band is TopMarginBand || band is BottomMarginBand;
            if (pageBand)
                foreach (ReportBrick brick in bricks)
                    brick.IsPageBand = true;

            if (subreports.Count == 0)
            {
                ReportBlock block = new ReportBlock(height);
                block.Bricks.AddRange(bricks);
                blocks.Add(block);
                return blocks;
            }

            // The content of each subreport takes the place of its frame; what lies below moves down.
            float cursor = 0;
            foreach (KeyValuePair<RectangleF, List<ReportBlock>> sub in subreports.OrderBy(s => s.Key.Top))
            {
                AddSegment(blocks, bricks, cursor, sub.Key.Top);
                blocks.AddRange(sub.Value);
                cursor = Math.Max(cursor, sub.Key.Bottom);
            }
            AddSegment(blocks, bricks, cursor, Math.Max(height, cursor));
            return blocks;
        }

        private static void AddSegment(List<ReportBlock> blocks, List<ReportBrick> bricks, float from, float to)
        {
            List<ReportBrick> part = bricks.Where(b => b.Bounds.Top >= from && (b.Bounds.Top < to || to <= from)).ToList();
            float height = Math.Max(0, to - from);
            foreach (ReportBrick brick in part)
                height = Math.Max(height, brick.Bounds.Bottom - from);
            if (height <= 0 && part.Count == 0)
                return;
            ReportBlock block = new ReportBlock(height);
            foreach (ReportBrick brick in part)
            {
                brick.Offset(0, -from);
                block.Bricks.Add(brick);
            }
            blocks.Add(block);
        }

        /// <summary>Prints one control (and its children) at <paramref name="origin"/> + its location.</summary>
        private bool RenderControl(XRControl control, PointF origin, List<ReportBrick> bricks, List<KeyValuePair<RectangleF, List<ReportBlock>>> subreports, out RectangleF printed)
        {
            printed = RectangleF.Empty;
            if (!control.Visible)
                return false;
            ApplyBindings(control);
            System.Drawing.Printing.PrintEventArgs e = new System.Drawing.Printing.PrintEventArgs();
            control.OnBeforePrint(e);
            if (e.Cancel || !control.Visible)
                return false;

            RectangleF rect = new RectangleF(origin.X + control.LeftF, origin.Y + control.TopF, control.WidthF, control.HeightF);
            printed = rect;

            XRSubreport subreport = control as XRSubreport;
            if (subreport != null)
            {
                List<ReportBlock> content = new List<ReportBlock>();
                if (subreport.ReportSource != null)
                {
                    subreport.ReportSource.MasterReport = report;
                    content = RenderEmbedded(subreport.ReportSource);
                    foreach (ReportBlock block in content)
                        foreach (ReportBrick brick in block.Bricks)
                            brick.Offset(rect.X, 0);
                }
                subreports.Add(new KeyValuePair<RectangleF, List<ReportBlock>>(rect, content));
                return true;
            }

            XRTable table = control as XRTable;
            if (table != null)
            {
                printed.Height = RenderTable(table, rect, bricks, subreports);
                return true;
            }

            XRChart chart = control as XRChart;
            if (chart != null)
            {
                ReportBrick brick = NewBrick(BrickKind.Image, control, rect);
                brick.Image = chart.CreateImage();
                brick.Sizing = XtraPrinting.ImageSizeMode.StretchImage;
                brick.Padding = new XtraPrinting.PaddingInfo();
                bricks.Add(brick);
                return true;
            }

            XRPictureBox picture = control as XRPictureBox;
            if (picture != null)
            {
                if (picture.Sizing == XtraPrinting.ImageSizeMode.AutoSize && picture.Image != null)
                {
                    rect.Size = ReportBrick.NaturalSize(picture.Image);
                    printed = rect;
                }
                ReportBrick brick = NewBrick(BrickKind.Image, control, rect);
                brick.Image = picture.Image;
                brick.Sizing = picture.Sizing;
                bricks.Add(brick);
            }
            else if (control is XRShape)
            {
                XRShape shape = (XRShape)control;
                ReportBrick brick = NewBrick(BrickKind.Shape, control, rect);
                brick.Shape = shape.Shape;
                brick.FillColor = shape.FillColor;
                bricks.Add(brick);
            }
            else if (control is XRPageInfo)
            {
                ReportBrick brick = NewBrick(BrickKind.Text, control, rect);
                brick.PageInfoFormat = ((XRPageInfo)control).Format;
                brick.Text = string.Empty;
                bricks.Add(brick);
            }
            else if (control is XRLabel || control is XRRichText)
            {
                ReportBrick brick = NewBrick(BrickKind.Text, control, rect);
                brick.Text = control.Text;
                XRLabel label = control as XRLabel;
                brick.WordWrap = label == null || label.WordWrap || label.Multiline;
                bricks.Add(brick);
            }
            else
            {
                // A control that matches no case above prints in this stub only as a panel brick
                // with its background and borders, whatever its kind, while DevExpress draws each
                // control's own content.
                bricks.Add(NewBrick(BrickKind.Panel, control, rect));
            }

            foreach (XRControl child in control.Controls)
            {
                RectangleF childRect;
                RenderControl(child, rect.Location, bricks, subreports, out childRect);
            }
            return true;
        }

        /// <summary>Prints the rows of a table; a row grows to its tallest wrapped cell, moving the rows below
        /// down. Returns the printed height of the table.</summary>
        private float RenderTable(XRTable table, RectangleF rect, List<ReportBrick> bricks, List<KeyValuePair<RectangleF, List<ReportBlock>>> subreports)
        {
            List<XRTableRow> rows = table.Rows.Cast<XRTableRow>().ToList();
            double total = rows.Sum(r => RowWeight(r));
            float y = rect.Y;
            float grown = 0;
            foreach (XRTableRow row in rows)
            {
                float h = total > 0 ? (float)(rect.Height * RowWeight(row) / total) : 0;
                RectangleF rowRect = new RectangleF(rect.X, y + grown, rect.Width, h);
                y += h;
                if (!row.Visible)
                    continue;
                ApplyBindings(row);
                System.Drawing.Printing.PrintEventArgs e = new System.Drawing.Printing.PrintEventArgs();
                row.OnBeforePrint(e);
                if (e.Cancel || !row.Visible)
                    continue;
                List<XRTableCell> cells = row.Cells.Cast<XRTableCell>().ToList();
                double cellTotal = cells.Sum(c => CellWeight(c));
                float x = rowRect.X;
                List<ReportBrick> cellBricks = new List<ReportBrick>();
                foreach (XRTableCell cell in cells)
                {
                    float w = cellTotal > 0 ? (float)(rowRect.Width * CellWeight(cell) / cellTotal) : 0;
                    RectangleF cellRect = new RectangleF(x, rowRect.Y, w, rowRect.Height);
                    x += w;
                    if (!cell.Visible)
                        continue;
                    ApplyBindings(cell);
                    System.Drawing.Printing.PrintEventArgs ce = new System.Drawing.Printing.PrintEventArgs();
                    cell.OnBeforePrint(ce);
                    if (ce.Cancel || !cell.Visible)
                        continue;
                    ReportBrick brick = NewBrick(BrickKind.Text, cell, cellRect);
                    brick.Text = cell.Text;
                    brick.WordWrap = cell.WordWrap || cell.Multiline;
                    bricks.Add(brick);
                    cellBricks.Add(brick);
                    foreach (XRControl child in cell.Controls)
                    {
                        RectangleF childRect;
                        RenderControl(child, cellRect.Location, bricks, subreports, out childRect);
                    }
                }
                float height = cellBricks.Select(b => b.MeasureHeight()).DefaultIfEmpty(h).Max();
                if (height > h)
                {
                    foreach (ReportBrick brick in cellBricks)
                        brick.Bounds.Height = height;
                    grown += height - h;
                }
            }
            return rect.Height + grown;
        }

        private static double RowWeight(XRTableRow row)
        {
            if (row.Weight > 0)
                return row.Weight;
            return row.HeightF > 0 ? row.HeightF : 1;
        }

        private static double CellWeight(XRTableCell cell)
        {
            if (cell.Weight > 0)
                return cell.Weight;
            return cell.WidthF > 0 ? cell.WidthF : 1;
        }

        private static ReportBrick NewBrick(BrickKind kind, XRControl control, RectangleF rect)
        {
            return new ReportBrick
            {
                Kind = kind,
                Bounds = rect,
                Font = control.Font,
                ForeColor = control.ForeColor,
                BackColor = control.BackColor,
                BorderColor = control.BorderColor,
                BorderWidth = control.BorderWidth,
                Borders = control.Borders,
                Padding = control.Padding,
                Alignment = control.TextAlignment,
                Bookmark = control.Bookmark
            };
        }

        #endregion

        #region Bindings

        private static void ApplyBindingsDeep(XRControl control)
        {
            ApplyBindings(control);
            foreach (XRControl child in control.Controls)
                ApplyBindingsDeep(child);
        }

        /// <summary>Sets the bound properties of a control from the current row of its report.</summary>
        internal static void ApplyBindings(XRControl control)
        {
            if (!control.HasDataBindings)
                return;
            XtraReportBase owner = control.Report;
            foreach (XRBinding binding in control.DataBindings)
            {
                object value = null;
                if (owner != null && (binding.DataSource == null || ReferenceEquals(binding.DataSource, owner.DataSource)))
                {
                    if (owner.CurrentData != null)
                        value = owner.CurrentData.GetValue(owner.CurrentRowIndex, binding.DataMember);
                }
                else if (binding.DataSource != null)
                {
                    DataContext other = DataContext.Create(binding.DataSource, null, binding.DataMember);
                    if (other != null)
                        value = other.GetValue(DataContext.CurrentPosition(binding.DataSource), binding.DataMember);
                }
                SetBoundProperty(control, binding, value);
            }
        }

        private static void SetBoundProperty(XRControl control, XRBinding binding, object value)
        {
            switch (binding.PropertyName)
            {
                case "Text":
                    control.Text = binding.FormatValue(value);
                    return;
                case "Bookmark":
                    control.Bookmark = binding.FormatValue(value);
                    return;
                case "Tag":
                    control.Tag = value;
                    return;
            }
            PropertyInfo property = control.GetType().GetProperty(binding.PropertyName, BindingFlags.Public | BindingFlags.Instance);
            if (property == null || !property.CanWrite)
                return;
            if (property.PropertyType == typeof(string))
            {
                property.SetValue(control, binding.FormatValue(value), null);
                return;
            }
            if (property.PropertyType == typeof(Image) && value is byte[])
            {
                property.SetValue(control, Image.FromStream(new MemoryStream((byte[])value)), null);
                return;
            }
            if (value == null || property.PropertyType.IsInstanceOfType(value))
            {
                if (value != null || !property.PropertyType.IsValueType)
                    property.SetValue(control, value, null);
                return;
            }
            try
            {
                property.SetValue(control, Convert.ChangeType(value, property.PropertyType), null);
            }
            catch (InvalidCastException)
            {
            }
            catch (FormatException)
            {
            }
        }

        #endregion

        /// <summary>Prints a band again for a given row (a group header repeated on a new page).</summary>
        internal List<ReportBlock> RenderBandForRow(Band band, int row)
        {
            int saved = report.CurrentRowIndex;
            SetRow(row);
            try
            {
                return RenderBand(band);
            }
            finally
            {
                SetRow(saved);
            }
        }

        /// <summary>Places printed bands on pages: margins, page header, repeated group headers, content, page footer.</summary>
        private sealed class PageBuilder
        {
            private readonly ReportRenderer renderer;
            private readonly XtraReport report;
            private readonly ReportDocument document;
            private sealed class RepeatedHeader
            {
                public GroupHeaderBand Band;
                public int Row;
                /// <summary>Its own print is still waiting to be placed: not repeated before that.</summary>
                public bool Waiting;
            }

            private readonly List<RepeatedHeader> repeated = new List<RepeatedHeader>();
            private ReportPage page;
            private float y;
            private float contentStart;

            public PageBuilder(ReportRenderer renderer, XtraReport report, ReportDocument document)
            {
                this.renderer = renderer;
                this.report = report;
                this.document = document;
            }

            private Margins Margins
            {
                get { return report.Margins; }
            }

            private float Limit
            {
                get { return report.PageHeight - Margins.Bottom - MeasureBand(report.Bands[BandKind.PageFooter]); }
            }

            public void PushRepeatedHeader(GroupHeaderBand band, int row)
            {
                repeated.Add(new RepeatedHeader { Band = band, Row = row, Waiting = pending.Count > 0 });
            }

            public void PopRepeatedHeader()
            {
                if (repeated.Count > 0)
                    repeated.RemoveAt(repeated.Count - 1);
            }

            public void Begin(List<ReportBlock> reportHeader)
            {
                if (page == null)
                    StartPage(reportHeader);
                else
                    foreach (ReportBlock block in reportHeader)
                        Add(block);
            }

            private readonly List<ReportBlock> pending = new List<ReportBlock>();

            public void Add(ReportBlock block)
            {
                if (page == null)
                    StartPage();
                pending.Add(block);
                if (block.KeepWithNext)
                    return;
                float height = pending.Sum(b => b.Height);
                if (y + height > Limit && y > contentStart)
                {
                    FinishPage();
                    StartPage();
                }
                foreach (ReportBlock b in pending)
                {
                    // In this stub each block is placed whole: one that does not fit goes to a new
                    // page, and one taller than the page is placed anyway and runs past the limit,
                    // while DevExpress can break a band's content across pages.
                    if (y + b.Height > Limit && y > contentStart)
                    {
                        FinishPage();
                        StartPage();
                    }
                    Place(b, y);
                    y += b.Height;
                }
                pending.Clear();
                foreach (RepeatedHeader header in repeated)
                    header.Waiting = false;
            }

            private void Place(ReportBlock block, float top)
            {
                foreach (ReportBrick brick in block.Bricks)
                {
                    brick.Offset(Margins.Left, top);
                    page.Bricks.Add(brick);
                }
            }

            private void StartPage(List<ReportBlock> leading = null)
            {
                page = new ReportPage(document.PageCount, new SizeF(report.PageWidth, report.PageHeight), new Margins(Margins.Left, Margins.Right, Margins.Top, Margins.Bottom));
                document.AddPage(page);
                foreach (ReportBlock block in renderer.RenderBand(report.Bands[BandKind.TopMargin]))
                    Place(block, 0);
                y = Margins.Top;
                if (leading != null)
                {
                    foreach (ReportBlock block in leading)
                    {
                        Place(block, y);
                        y += block.Height;
                    }
                }
                foreach (ReportBlock block in renderer.RenderBand(report.Bands[BandKind.PageHeader]))
                {
                    Place(block, y);
                    y += block.Height;
                }
                // Group headers that repeat on every page, outermost first.
                foreach (RepeatedHeader header in repeated.ToArray())
                {
                    if (header.Waiting)
                        continue;
                    foreach (ReportBlock block in renderer.RenderBandForRow(header.Band, header.Row))
                    {
                        Place(block, y);
                        y += block.Height;
                    }
                }
                contentStart = y;
            }

            private void FinishPage()
            {
                float footerTop = report.PageHeight - Margins.Bottom - MeasureBand(report.Bands[BandKind.PageFooter]);
                foreach (ReportBlock block in renderer.RenderBand(report.Bands[BandKind.PageFooter]))
                {
                    Place(block, footerTop);
                    footerTop += block.Height;
                }
                foreach (ReportBlock block in renderer.RenderBand(report.Bands[BandKind.BottomMargin]))
                    Place(block, report.PageHeight - Margins.Bottom);
            }

            public void Finish()
            {
                if (page == null)
                    StartPage();
                foreach (ReportBlock block in pending)
                {
                    Place(block, y);
                    y += block.Height;
                }
                pending.Clear();
                FinishPage();
            }
        }
    }
}
