// Stand-in for the DevExpress.XtraPrinting export and print engine (not served by any registry here): a table
// of columns and rows (what a grid or a report shows) written to CSV/TXT/HTML/MHT/RTF directly, to PDF
// through PDFsharp and to XLS/XLSX through NPOI, and printed or previewed through a WinForms PrintDocument.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraPrinting
{
    /// <summary>A column of an exported table.</summary>
    public partial class ExportColumn
    {
        public ExportColumn() : this(string.Empty) { }

        public ExportColumn(string caption) : this(caption, 100) { }

        public ExportColumn(string caption, int width) : this(caption, width, HorzAlignment.Default) { }

        public ExportColumn(string caption, int width, HorzAlignment alignment)
        {
            Caption = caption ?? string.Empty;
            Width = width;
            Alignment = alignment;
        }

        public string Caption { get; set; }

        /// <summary>The width on screen, in pixels; the exports keep the proportions between columns.</summary>
        public int Width { get; set; }

        public HorzAlignment Alignment { get; set; }
    }

    /// <summary>A row of an exported table: the text of each cell and, optionally, its value (typed cells in XLS).</summary>
    public partial class ExportRow
    {
        public ExportRow(string[] texts) : this(texts, null) { }

        public ExportRow(string[] texts, object[] values)
        {
            Texts = texts ?? new string[0];
            Values = values;
        }

        public string[] Texts { get; private set; }

        public object[] Values { get; private set; }

        /// <summary>A group caption row spanning all columns (grids grouped by a column).</summary>
        public bool IsGroupRow { get; set; }

        public int Level { get; set; }

        public string GetText(int column) { return column < Texts.Length ? Texts[column] ?? string.Empty : string.Empty; }

        public object GetValue(int column)
        {
            if (Values != null && column < Values.Length) return Values[column];
            return GetText(column);
        }
    }

    /// <summary>The content exported or printed: a title, columns and rows.</summary>
    public partial class ExportTable
    {
        public ExportTable()
        {
            Columns = new List<ExportColumn>();
            Rows = new List<ExportRow>();
            Title = string.Empty;
        }

        public string Title { get; set; }

        public List<ExportColumn> Columns { get; private set; }

        public List<ExportRow> Rows { get; private set; }

        public ExportColumn AddColumn(string caption, int width) { ExportColumn column = new ExportColumn(caption, width); Columns.Add(column); return column; }

        public ExportRow AddRow(params string[] texts) { ExportRow row = new ExportRow(texts); Rows.Add(row); return row; }

        public ExportRow AddRow(string[] texts, object[] values) { ExportRow row = new ExportRow(texts, values); Rows.Add(row); return row; }

        public ExportRow AddGroupRow(string text, int level)
        {
            ExportRow row = new ExportRow(new[] { text }) { IsGroupRow = true, Level = level };
            Rows.Add(row);
            return row;
        }
    }

    public enum ExportFormat { Txt, Html, Mht, Rtf, Pdf, Xls }

    /// <summary>Writes an ExportTable in each of the export formats.</summary>
    public static partial class TableExporter
    {
        /// <summary>Writes <paramref name="table"/> to the file <paramref name="path"/> in <paramref name="format"/>.</summary>
        public static void Export(ExportTable table, string path, ExportFormat format, ExportOptionsBase options)
        {
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                Export(table, stream, format, options);
        }

        public static void Export(ExportTable table, Stream stream, ExportFormat format, ExportOptionsBase options)
        {
            switch (format)
            {
                case ExportFormat.Txt: ExportToText(table, stream, options as TextExportOptions ?? new TextExportOptions()); break;
                case ExportFormat.Html: ExportToHtml(table, stream, options as HtmlExportOptionsBase ?? new HtmlExportOptions()); break;
                case ExportFormat.Mht: ExportToMht(table, stream, options as HtmlExportOptionsBase ?? new MhtExportOptions()); break;
                case ExportFormat.Rtf: ExportToRtf(table, stream); break;
                case ExportFormat.Pdf: ExportToPdf(table, stream, options as PdfExportOptions ?? new PdfExportOptions(), null); break;
                case ExportFormat.Xls: ExportToXls(table, stream, options as XlsExportOptions ?? new XlsExportOptions(), false); break;
                default: ExportToXls(table, stream, options as XlsExportOptions ?? new XlsxExportOptions(), true); break;
            }
        }

        // ---- text ----

        /// <summary>One line per row, cells separated by the separator; values holding it are quoted when asked.</summary>
        public static void ExportToText(ExportTable table, Stream stream, TextExportOptions options)
        {
            StreamWriter writer = new StreamWriter(stream, options.Encoding ?? Encoding.UTF8);
            string separator = options.Separator ?? "\t";
            writer.WriteLine(string.Join(separator, table.Columns.Select(c => Quote(c.Caption, separator, options))));
            foreach (ExportRow row in table.Rows)
            {
                if (row.IsGroupRow)
                {
                    writer.WriteLine(Quote(row.GetText(0), separator, options));
                    continue;
                }
                string[] cells = new string[table.Columns.Count];
                for (int i = 0; i < cells.Length; i++) cells[i] = Quote(row.GetText(i), separator, options);
                writer.WriteLine(string.Join(separator, cells));
            }
            writer.Flush();
        }

        static string Quote(string text, string separator, TextExportOptions options)
        {
            text = text ?? string.Empty;
            if (!options.QuoteStringsWithSeparators) return text;
            bool needs = (separator.Length > 0 && text.Contains(separator)) || text.Contains("\"") || text.Contains("\n") || text.Contains("\r");
            return needs ? "\"" + text.Replace("\"", "\"\"") + "\"" : text;
        }

        // ---- HTML / MHT ----

        static string Html(string text)
        {
            return System.Net.WebUtility.HtmlEncode(text ?? string.Empty).Replace("\r\n", "<br/>").Replace("\n", "<br/>");
        }

        static string AlignOf(ExportColumn column)
        {
            switch (column.Alignment)
            {
                case HorzAlignment.Center: return "center";
                case HorzAlignment.Far: return "right";
                default: return "left";
            }
        }

        /// <summary>The HTML page of the table.</summary>
        public static string BuildHtml(ExportTable table, HtmlExportOptionsBase options)
        {
            string charset = string.IsNullOrEmpty(options.CharacterSet) ? "utf-8" : options.CharacterSet;
            string title = !string.IsNullOrEmpty(options.Title) ? options.Title : table.Title;
            StringBuilder html = new StringBuilder();
            html.AppendLine("<!DOCTYPE html>");
            html.AppendLine("<html><head>");
            html.AppendLine("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Html(charset) + "\"/>");
            html.AppendLine("<title>" + Html(title) + "</title>");
            html.AppendLine("<style>table{border-collapse:collapse;font-family:Tahoma,Arial,sans-serif;font-size:9pt}"
                + "th,td{border:1px solid #a0a0a0;padding:2px 4px}th{background:#e8e8e8}td.group{background:#f4f4f4;font-weight:bold}</style>");
            html.AppendLine("</head><body>");
            if (!string.IsNullOrEmpty(title)) html.AppendLine("<h3>" + Html(title) + "</h3>");
            html.AppendLine("<table>");
            html.Append("<tr>");
            foreach (ExportColumn column in table.Columns) html.Append("<th>" + Html(column.Caption) + "</th>");
            html.AppendLine("</tr>");
            foreach (ExportRow row in table.Rows)
            {
                html.Append("<tr>");
                if (row.IsGroupRow)
                    html.Append("<td class=\"group\" colspan=\"" + Math.Max(1, table.Columns.Count) + "\" style=\"padding-left:" + (4 + row.Level * 16) + "px\">" + Html(row.GetText(0)) + "</td>");
                else
                    for (int i = 0; i < table.Columns.Count; i++)
                        html.Append("<td style=\"text-align:" + AlignOf(table.Columns[i]) + "\">" + Html(row.GetText(i)) + "</td>");
                html.AppendLine("</tr>");
            }
            html.AppendLine("</table>");
            html.AppendLine("</body></html>");
            return html.ToString();
        }

        static Encoding EncodingOf(HtmlExportOptionsBase options)
        {
            try
            {
                return string.IsNullOrEmpty(options.CharacterSet) ? new UTF8Encoding(false) : Encoding.GetEncoding(options.CharacterSet);
            }
            catch (ArgumentException)
            {
                return new UTF8Encoding(false);
            }
        }

        public static void ExportToHtml(ExportTable table, Stream stream, HtmlExportOptionsBase options)
        {
            byte[] bytes = EncodingOf(options).GetBytes(BuildHtml(table, options));
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>A single-file web archive (MIME multipart/related) holding the HTML page.</summary>
        public static void ExportToMht(ExportTable table, Stream stream, HtmlExportOptionsBase options)
        {
            Encoding encoding = EncodingOf(options);
            string boundary = "----=_NextPart_" + Guid.NewGuid().ToString("N");
            string charset = string.IsNullOrEmpty(options.CharacterSet) ? "utf-8" : options.CharacterSet;
            StringBuilder mime = new StringBuilder();
            mime.Append("MIME-Version: 1.0\r\n");
            mime.Append("Content-Type: multipart/related; boundary=\"" + boundary + "\"; type=\"text/html\"\r\n\r\n");
            mime.Append("This is a multi-part message in MIME format.\r\n\r\n");
            mime.Append("--" + boundary + "\r\n");
            mime.Append("Content-Type: text/html; charset=\"" + charset + "\"\r\n");
            mime.Append("Content-Transfer-Encoding: base64\r\n");
            mime.Append("Content-Location: file:///export.htm\r\n\r\n");
            string body = System.Convert.ToBase64String(encoding.GetBytes(BuildHtml(table, options)));
            for (int i = 0; i < body.Length; i += 76) mime.Append(body, i, Math.Min(76, body.Length - i)).Append("\r\n");
            mime.Append("\r\n--" + boundary + "--\r\n");
            byte[] bytes = Encoding.ASCII.GetBytes(mime.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        // ---- RTF ----

        static string Rtf(string text)
        {
            StringBuilder rtf = new StringBuilder();
            foreach (char c in text ?? string.Empty)
            {
                if (c == '\\' || c == '{' || c == '}') rtf.Append('\\').Append(c);
                else if (c == '\n') rtf.Append("\\line ");
                else if (c == '\r') continue;
                else if (c == '\t') rtf.Append("\\tab ");
                else if (c > 127) rtf.Append("\\u").Append(((int)(short)c).ToString(CultureInfo.InvariantCulture)).Append('?');
                else rtf.Append(c);
            }
            return rtf.ToString();
        }

        /// <summary>An RTF document holding the table (widths in twips, proportional to the column widths).</summary>
        public static void ExportToRtf(ExportTable table, Stream stream)
        {
            StringBuilder rtf = new StringBuilder();
            rtf.Append("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0\\fswiss Arial;}}\\fs18\n");
            if (!string.IsNullOrEmpty(table.Title)) rtf.Append("{\\b\\fs24 ").Append(Rtf(table.Title)).Append("}\\par\n");
            int total = Math.Max(1, table.Columns.Sum(c => Math.Max(1, c.Width)));
            const int pageTwips = 9600;
            int[] edges = new int[table.Columns.Count];
            int edge = 0;
            for (int i = 0; i < edges.Length; i++)
            {
                edge += Math.Max(300, pageTwips * Math.Max(1, table.Columns[i].Width) / total);
                edges[i] = edge;
            }
            Action<IEnumerable<string>, bool, IList<ExportColumn>> writeRow = (cells, header, columns) =>
            {
                rtf.Append("\\trowd\\trgaph60");
                foreach (int e in edges) rtf.Append("\\clbrdrt\\brdrs\\clbrdrl\\brdrs\\clbrdrb\\brdrs\\clbrdrr\\brdrs\\cellx").Append(e);
                rtf.Append('\n');
                int index = 0;
                foreach (string cell in cells)
                {
                    string align = columns == null || index >= columns.Count ? "\\ql" : columns[index].Alignment == HorzAlignment.Far ? "\\qr" : columns[index].Alignment == HorzAlignment.Center ? "\\qc" : "\\ql";
                    rtf.Append("\\pard\\intbl").Append(align).Append(header ? "{\\b " + Rtf(cell) + "}" : Rtf(cell)).Append("\\cell\n");
                    index++;
                }
                rtf.Append("\\row\n");
            };
            writeRow(table.Columns.Select(c => c.Caption), true, null);
            foreach (ExportRow row in table.Rows)
            {
                if (row.IsGroupRow)
                {
                    rtf.Append("\\pard{\\b ").Append(Rtf(row.GetText(0))).Append("}\\par\n");
                    continue;
                }
                writeRow(Enumerable.Range(0, table.Columns.Count).Select(row.GetText), false, table.Columns);
            }
            rtf.Append("\\pard\\par}");
            byte[] bytes = Encoding.ASCII.GetBytes(rtf.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        // ---- PDF (PDFsharp) ----

        /// <summary>A PDF of the table, paginated, landscape when <paramref name="settings"/> say so or the table is wide.</summary>
        public static void ExportToPdf(ExportTable table, Stream stream, PdfExportOptions options, XtraPageSettings settings)
        {
            PdfFonts.EnsureResolver();
            using (PdfSharp.Pdf.PdfDocument document = new PdfSharp.Pdf.PdfDocument())
            {
                ApplyInfo(document, options, table.Title);
                bool landscape = settings != null ? settings.Landscape : table.Columns.Sum(c => c.Width) > 700;
                double margin = settings != null ? settings.LeftMargin * 0.72 : 36;
                PdfSharp.Drawing.XFont font = new PdfSharp.Drawing.XFont("Arial", 8);
                PdfSharp.Drawing.XFont bold = new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Bold);
                PdfSharp.Drawing.XFont titleFont = new PdfSharp.Drawing.XFont("Arial", 12, PdfSharp.Drawing.XFontStyleEx.Bold);
                PdfSharp.Pdf.PdfPage page = null;
                PdfSharp.Drawing.XGraphics graphics = null;
                double y = 0;
                double rowHeight = 14;
                double[] widths = null;
                Action newPage = null;
                Action drawHeader = () =>
                {
                    double x = margin;
                    for (int i = 0; i < table.Columns.Count; i++)
                    {
                        PdfSharp.Drawing.XRect cell = new PdfSharp.Drawing.XRect(x, y, widths[i], rowHeight);
                        graphics.DrawRectangle(PdfSharp.Drawing.XPens.Gray, PdfSharp.Drawing.XBrushes.Gainsboro, cell);
                        DrawCell(graphics, table.Columns[i].Caption, bold, cell, HorzAlignment.Near);
                        x += widths[i];
                    }
                    y += rowHeight;
                };
                newPage = () =>
                {
                    if (graphics != null) graphics.Dispose();
                    page = document.AddPage();
                    page.Size = PdfSharp.PageSize.A4;
                    page.Orientation = landscape ? PdfSharp.PageOrientation.Landscape : PdfSharp.PageOrientation.Portrait;
                    graphics = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                    y = margin;
                    if (widths == null)
                    {
                        double available = page.Width.Point - 2 * margin;
                        double total = Math.Max(1, table.Columns.Sum(c => (double)Math.Max(1, c.Width)));
                        widths = table.Columns.Select(c => available * Math.Max(1, c.Width) / total).ToArray();
                        if (!string.IsNullOrEmpty(table.Title))
                        {
                            graphics.DrawString(table.Title, titleFont, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(margin, y, available, 20), PdfSharp.Drawing.XStringFormats.TopLeft);
                            y += 24;
                        }
                    }
                    if (table.Columns.Count > 0) drawHeader();
                };
                newPage();
                foreach (ExportRow row in table.Rows)
                {
                    if (y + rowHeight > page.Height.Point - margin) newPage();
                    double x = margin;
                    if (row.IsGroupRow)
                    {
                        PdfSharp.Drawing.XRect cell = new PdfSharp.Drawing.XRect(x, y, widths.Sum(), rowHeight);
                        graphics.DrawRectangle(PdfSharp.Drawing.XPens.Gray, PdfSharp.Drawing.XBrushes.WhiteSmoke, cell);
                        cell.X += row.Level * 12;
                        DrawCell(graphics, row.GetText(0), bold, cell, HorzAlignment.Near);
                    }
                    else
                        for (int i = 0; i < table.Columns.Count; i++)
                        {
                            PdfSharp.Drawing.XRect cell = new PdfSharp.Drawing.XRect(x, y, widths[i], rowHeight);
                            graphics.DrawRectangle(PdfSharp.Drawing.XPens.Gray, cell);
                            DrawCell(graphics, row.GetText(i), font, cell, table.Columns[i].Alignment);
                            x += widths[i];
                        }
                    y += rowHeight;
                }
                graphics.Dispose();
                document.Save(stream, false);
            }
        }

        static void ApplyInfo(PdfSharp.Pdf.PdfDocument document, PdfExportOptions options, string title)
        {
            PdfDocumentOptions info = options == null ? null : options.DocumentOptions;
            document.Info.Title = info != null && !string.IsNullOrEmpty(info.Title) ? info.Title : title ?? string.Empty;
            if (info == null) return;
            if (!string.IsNullOrEmpty(info.Author)) document.Info.Author = info.Author;
            if (!string.IsNullOrEmpty(info.Subject)) document.Info.Subject = info.Subject;
            if (!string.IsNullOrEmpty(info.Keywords)) document.Info.Keywords = info.Keywords;
            if (!string.IsNullOrEmpty(info.Application)) document.Info.Creator = info.Application;
        }

        static void DrawCell(PdfSharp.Drawing.XGraphics graphics, string text, PdfSharp.Drawing.XFont font, PdfSharp.Drawing.XRect cell, HorzAlignment alignment)
        {
            text = (text ?? string.Empty).Replace("\r", " ").Replace("\n", " ");
            double room = cell.Width - 4;
            if (room <= 0) return;
            if (graphics.MeasureString(text, font).Width > room)
            {
                while (text.Length > 0 && graphics.MeasureString(text + "…", font).Width > room) text = text.Substring(0, text.Length - 1);
                text += "…";
            }
            PdfSharp.Drawing.XRect inner = new PdfSharp.Drawing.XRect(cell.X + 2, cell.Y, room, cell.Height);
            PdfSharp.Drawing.XStringFormat format = alignment == HorzAlignment.Far ? PdfSharp.Drawing.XStringFormats.CenterRight
                : alignment == HorzAlignment.Center ? PdfSharp.Drawing.XStringFormats.Center : PdfSharp.Drawing.XStringFormats.CenterLeft;
            graphics.DrawString(text, font, PdfSharp.Drawing.XBrushes.Black, inner, format);
        }

        /// <summary>A PDF with one page per image (rendered report pages), each page the size of its image at its resolution.</summary>
        public static void ExportImagesToPdf(IEnumerable<Image> pages, Stream stream, PdfExportOptions options, string title)
        {
            PdfFonts.EnsureResolver();
            using (PdfSharp.Pdf.PdfDocument document = new PdfSharp.Pdf.PdfDocument())
            {
                ApplyInfo(document, options, title);
                foreach (Image image in pages)
                {
                    PdfSharp.Pdf.PdfPage page = document.AddPage();
                    float dpiX = image.HorizontalResolution > 0 ? image.HorizontalResolution : 96;
                    float dpiY = image.VerticalResolution > 0 ? image.VerticalResolution : 96;
                    page.Width = PdfSharp.Drawing.XUnit.FromPoint(image.Width * 72.0 / dpiX);
                    page.Height = PdfSharp.Drawing.XUnit.FromPoint(image.Height * 72.0 / dpiY);
                    using (MemoryStream png = new MemoryStream())
                    {
                        image.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                        png.Position = 0;
                        using (PdfSharp.Drawing.XImage ximage = PdfSharp.Drawing.XImage.FromStream(png))
                        using (PdfSharp.Drawing.XGraphics graphics = PdfSharp.Drawing.XGraphics.FromPdfPage(page))
                            graphics.DrawImage(ximage, 0, 0, page.Width.Point, page.Height.Point);
                    }
                }
                if (document.PageCount == 0) document.AddPage();
                document.Save(stream, false);
            }
        }

        // ---- XLS / XLSX (NPOI) ----

        /// <summary>A workbook with one sheet: a bold header row, then the rows with numbers, dates and booleans typed.</summary>
        public static void ExportToXls(ExportTable table, Stream stream, XlsExportOptions options, bool xlsx)
        {
            NPOI.SS.UserModel.IWorkbook workbook = xlsx ? (NPOI.SS.UserModel.IWorkbook)new NPOI.XSSF.UserModel.XSSFWorkbook() : new NPOI.HSSF.UserModel.HSSFWorkbook();
            string sheetName = NPOI.SS.Util.WorkbookUtil.CreateSafeSheetName(string.IsNullOrEmpty(options.SheetName) ? "Sheet" : options.SheetName);
            NPOI.SS.UserModel.ISheet sheet = workbook.CreateSheet(sheetName);
            sheet.DisplayGridlines = options.ShowGridLines;
            NPOI.SS.UserModel.IFont boldFont = workbook.CreateFont();
            boldFont.IsBold = true;
            NPOI.SS.UserModel.ICellStyle headerStyle = workbook.CreateCellStyle();
            headerStyle.SetFont(boldFont);
            NPOI.SS.UserModel.ICellStyle dateStyle = workbook.CreateCellStyle();
            dateStyle.DataFormat = workbook.CreateDataFormat().GetFormat("yyyy-mm-dd hh:mm:ss");
            int rowIndex = 0;
            NPOI.SS.UserModel.IRow header = sheet.CreateRow(rowIndex++);
            for (int i = 0; i < table.Columns.Count; i++)
            {
                NPOI.SS.UserModel.ICell cell = header.CreateCell(i);
                cell.SetCellValue(table.Columns[i].Caption);
                cell.CellStyle = headerStyle;
                sheet.SetColumnWidth(i, Math.Min(255 * 256, Math.Max(8, table.Columns[i].Width / 7) * 256));
            }
            foreach (ExportRow row in table.Rows)
            {
                NPOI.SS.UserModel.IRow sheetRow = sheet.CreateRow(rowIndex++);
                if (row.IsGroupRow)
                {
                    NPOI.SS.UserModel.ICell cell = sheetRow.CreateCell(0);
                    cell.SetCellValue(new string(' ', row.Level * 2) + row.GetText(0));
                    cell.CellStyle = headerStyle;
                    continue;
                }
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    NPOI.SS.UserModel.ICell cell = sheetRow.CreateCell(i);
                    object value = options.TextExportMode == TextExportMode.Text ? row.GetText(i) : row.GetValue(i);
                    if (value == null || value is DBNull) continue;
                    if (value is DateTime)
                    {
                        cell.SetCellValue((DateTime)value);
                        cell.CellStyle = dateStyle;
                    }
                    else if (value is bool) cell.SetCellValue((bool)value);
                    else if (value is byte || value is short || value is int || value is long || value is float || value is double || value is decimal
                        || value is uint || value is ushort || value is ulong || value is sbyte)
                        cell.SetCellValue(System.Convert.ToDouble(value, CultureInfo.InvariantCulture));
                    else cell.SetCellValue(options.TextExportMode == TextExportMode.Value ? value.ToString() : row.GetText(i));
                }
            }
            using (MemoryStream buffer = new MemoryStream())
            {
                workbook.Write(buffer, true);
                buffer.Position = 0;
                buffer.CopyTo(stream);
            }
            workbook.Close();
        }
    }

    /// <summary>Finds TrueType fonts for PDFsharp on this machine (the system font folders).</summary>
    internal sealed class PdfFonts : PdfSharp.Fonts.IFontResolver
    {
        static readonly object sync = new object();
        static bool installed;
        readonly Dictionary<string, string> files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static void EnsureResolver()
        {
            lock (sync)
            {
                if (installed) return;
                installed = true;
                if (PdfSharp.Fonts.GlobalFontSettings.FontResolver == null) PdfSharp.Fonts.GlobalFontSettings.FontResolver = new PdfFonts();
            }
        }

        PdfFonts()
        {
            List<string> folders = new List<string> { "/usr/share/fonts", "/usr/local/share/fonts", "/Library/Fonts", "/System/Library/Fonts" };
            string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            if (!string.IsNullOrEmpty(home))
            {
                folders.Add(Path.Combine(home, ".fonts"));
                folders.Add(Path.Combine(home, ".local/share/fonts"));
            }
            string windows = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            if (!string.IsNullOrEmpty(windows)) folders.Add(windows);
            foreach (string folder in folders)
            {
                if (!Directory.Exists(folder)) continue;
                foreach (string file in Directory.EnumerateFiles(folder, "*.*", SearchOption.AllDirectories))
                {
                    string extension = Path.GetExtension(file).ToLowerInvariant();
                    if (extension != ".ttf" && extension != ".otf") continue;
                    string name = Path.GetFileNameWithoutExtension(file);
                    if (!files.ContainsKey(name)) files[name] = file;
                }
            }
        }

        static readonly string[][] Families =
        {
            new[] { "arial", "Arial", "LiberationSans", "DejaVuSans" },
            new[] { "times new roman", "Times New Roman", "LiberationSerif", "DejaVuSerif" },
            new[] { "courier new", "Courier New", "LiberationMono", "DejaVuSansMono" },
            new[] { "tahoma", "Tahoma", "DejaVuSans", "LiberationSans" },
            new[] { "verdana", "Verdana", "DejaVuSans", "LiberationSans" },
        };

        public PdfSharp.Fonts.FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            List<string> candidates = new List<string>();
            string family = (familyName ?? string.Empty).Trim();
            foreach (string[] group in Families)
                if (string.Equals(group[0], family, StringComparison.OrdinalIgnoreCase)) candidates.AddRange(group.Skip(1).Select(n => n.Replace(" ", string.Empty)));
            candidates.Add(family.Replace(" ", string.Empty));
            candidates.AddRange(new[] { "DejaVuSans", "LiberationSans", "Arial", "FreeSans" });
            string style = bold && italic ? "BoldItalic" : bold ? "Bold" : italic ? "Italic" : string.Empty;
            foreach (string candidate in candidates)
            {
                foreach (string face in StyledNames(candidate, style, bold, italic))
                    if (files.ContainsKey(face)) return new PdfSharp.Fonts.FontResolverInfo(face);
            }
            foreach (string candidate in candidates)
                if (files.ContainsKey(candidate)) return new PdfSharp.Fonts.FontResolverInfo(candidate, bold, italic);
            string any = files.Keys.FirstOrDefault();
            return any == null ? null : new PdfSharp.Fonts.FontResolverInfo(any, bold, italic);
        }

        static IEnumerable<string> StyledNames(string family, string style, bool bold, bool italic)
        {
            if (style.Length == 0)
            {
                yield return family;
                yield return family + "-Regular";
                yield break;
            }
            yield return family + "-" + style;
            if (italic) yield return family + "-" + (bold ? "BoldOblique" : "Oblique");
            yield return family + style;
            if (bold && !italic) yield return family + "bd";
            if (italic && !bold) yield return family + "i";
            if (bold && italic) yield return family + "bi";
        }

        public byte[] GetFont(string faceName)
        {
            string file;
            return faceName != null && files.TryGetValue(faceName, out file) ? File.ReadAllBytes(file) : null;
        }
    }

    /// <summary>Prints an ExportTable across pages (header row repeated), for Print and print preview.</summary>
    public partial class TablePrintDocument : PrintDocument
    {
        readonly ExportTable table;
        int nextRow;
        bool titleDone;

        public TablePrintDocument(ExportTable table) : this(table, null) { }

        public TablePrintDocument(ExportTable table, XtraPageSettings settings)
        {
            this.table = table;
            DocumentName = string.IsNullOrEmpty(table.Title) ? "Document" : table.Title;
            if (settings != null)
            {
                DefaultPageSettings.Landscape = settings.Landscape;
                DefaultPageSettings.Margins = settings.Margins;
            }
            else DefaultPageSettings.Landscape = table.Columns.Sum(c => c.Width) > 700;
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            nextRow = 0;
            titleDone = false;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            Graphics g = e.Graphics;
            Rectangle bounds = e.MarginBounds;
            using (Font font = new Font("Arial", 8f))
            using (Font bold = new Font("Arial", 8f, FontStyle.Bold))
            using (Font titleFont = new Font("Arial", 12f, FontStyle.Bold))
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap) { Trimming = StringTrimming.EllipsisCharacter, LineAlignment = StringAlignment.Center })
            {
                float y = bounds.Top;
                if (!titleDone && !string.IsNullOrEmpty(table.Title))
                {
                    g.DrawString(table.Title, titleFont, Brushes.Black, bounds.Left, y);
                    y += titleFont.GetHeight(g) + 6;
                }
                titleDone = true;
                float rowHeight = font.GetHeight(g) + 4;
                float total = Math.Max(1, table.Columns.Sum(c => (float)Math.Max(1, c.Width)));
                float[] widths = table.Columns.Select(c => bounds.Width * Math.Max(1, c.Width) / total).ToArray();
                float x = bounds.Left;
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    RectangleF cell = new RectangleF(x, y, widths[i], rowHeight);
                    g.FillRectangle(Brushes.Gainsboro, cell);
                    g.DrawRectangle(Pens.Gray, cell.X, cell.Y, cell.Width, cell.Height);
                    g.DrawString(table.Columns[i].Caption, bold, Brushes.Black, RectangleF.Inflate(cell, -2, 0), format);
                    x += widths[i];
                }
                y += rowHeight;
                while (nextRow < table.Rows.Count && y + rowHeight <= bounds.Bottom)
                {
                    ExportRow row = table.Rows[nextRow++];
                    x = bounds.Left;
                    if (row.IsGroupRow)
                    {
                        RectangleF cell = new RectangleF(x, y, widths.Sum(), rowHeight);
                        g.FillRectangle(Brushes.WhiteSmoke, cell);
                        g.DrawRectangle(Pens.Gray, cell.X, cell.Y, cell.Width, cell.Height);
                        g.DrawString(row.GetText(0), bold, Brushes.Black, new RectangleF(cell.X + 2 + row.Level * 12, cell.Y, cell.Width - 4, cell.Height), format);
                    }
                    else
                        for (int i = 0; i < table.Columns.Count; i++)
                        {
                            RectangleF cell = new RectangleF(x, y, widths[i], rowHeight);
                            g.DrawRectangle(Pens.Gray, cell.X, cell.Y, cell.Width, cell.Height);
                            format.Alignment = TextOptions.ToStringAlignment(table.Columns[i].Alignment, StringAlignment.Near);
                            g.DrawString(row.GetText(i), font, Brushes.Black, RectangleF.Inflate(cell, -2, 0), format);
                            format.Alignment = StringAlignment.Near;
                            x += widths[i];
                        }
                    y += rowHeight;
                }
                e.HasMorePages = nextRow < table.Rows.Count;
            }
        }

        /// <summary>Shows the print preview dialog of the table.</summary>
        public void ShowPreview(IWin32Window owner)
        {
            using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = this, UseAntiAlias = true, Width = 900, Height = 700 })
            {
                if (owner != null) dialog.ShowDialog(owner);
                else dialog.ShowDialog();
            }
        }
    }

    /// <summary>The page settings and export options a report or a grid prints and exports with.</summary>
    public partial class PrintingSystem : Component
    {
        /// <summary>
        /// Unlike the DevExpress PrintingSystem, which also builds, prints and exports the
        /// document's pages, this stub only creates and keeps a page settings object and an export
        /// options object.
        /// </summary>
        public PrintingSystem()
        {
            PageSettings = new XtraPageSettings();
            ExportOptions = new ExportOptions();
        }

        public XtraPageSettings PageSettings { get; private set; }

        public ExportOptions ExportOptions { get; private set; }
    }
}
