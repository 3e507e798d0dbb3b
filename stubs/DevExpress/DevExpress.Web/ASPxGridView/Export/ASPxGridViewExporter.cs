// Stand-in for DevExpress.Web.ASPxGridView.Export (not served here): the grid exporter, a control that finds
// its grid by GridViewID and writes the grid's rows (all pages, filtered and sorted, shown columns, display
// texts) to the HTTP response as a CSV, PDF (PDFsharp), RTF or XLS (NPOI) file.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace DevExpress.Web.ASPxGridView.Export
{
    [ToolboxItem(true)]
    public class ASPxGridViewExporter : Control
    {
        public string GridViewID { get; set; } = string.Empty;

        /// <summary>Pages of the PDF and RTF files (and the printed XLS sheet) are landscape.</summary>
        public bool Landscape { get; set; }

        /// <summary>The name of the file, without extension (the grid's ID when empty).</summary>
        public string FileName { get; set; } = string.Empty;

        /// <summary>The grid to export: the control with GridViewID in this control's naming container, else in
        /// the containers above it, else anywhere on the page.</summary>
        public ASPxGridView GridView
        {
            get
            {
                if (string.IsNullOrEmpty(GridViewID))
                {
                    return null;
                }
                for (Control container = NamingContainer; container != null; container = container.NamingContainer)
                {
                    ASPxGridView grid = container.FindControl(GridViewID) as ASPxGridView;
                    if (grid != null)
                    {
                        return grid;
                    }
                    if (container == Page)
                    {
                        break;
                    }
                }
                return Page == null ? null : FindById(Page, GridViewID);
            }
        }

        static ASPxGridView FindById(Control parent, string id)
        {
            foreach (Control child in parent.Controls)
            {
                ASPxGridView grid = child as ASPxGridView;
                if (grid != null && grid.ID == id)
                {
                    return grid;
                }
                grid = FindById(child, id);
                if (grid != null)
                {
                    return grid;
                }
            }
            return null;
        }

        /// <summary>The exported table: the captions of the shown data columns, then one line of display
        /// texts per row.</summary>
        internal List<string[]> GetTable(out bool[] numeric)
        {
            ASPxGridView grid = GridView;
            if (grid == null)
            {
                throw new InvalidOperationException("The grid '" + GridViewID + "' to export was not found.");
            }
            List<GridViewDataColumn> exported = new List<GridViewDataColumn>();
            foreach (GridViewColumn column in grid.Columns.VisibleColumns)
            {
                GridViewDataColumn data = column as GridViewDataColumn;
                if (data != null && !string.IsNullOrEmpty(data.FieldName))
                {
                    exported.Add(data);
                }
            }
            numeric = new bool[exported.Count];
            for (int i = 0; i < numeric.Length; i++)
            {
                numeric[i] = true;
            }
            List<string[]> table = new List<string[]>();
            string[] header = new string[exported.Count];
            for (int i = 0; i < exported.Count; i++)
            {
                header[i] = exported[i].HeaderText;
            }
            table.Add(header);
            // This stub writes only the caption line and one line per data row; the DevExpress
            // exporter also writes the grid's group rows and summaries when the grid has them.
            int count = grid.VisibleRowCount;
            for (int visibleIndex = 0; visibleIndex < count; visibleIndex++)
            {
                object row = grid.GetRow(visibleIndex);
                if (row == null)
                {
                    continue;
                }
                string[] line = new string[exported.Count];
                for (int i = 0; i < exported.Count; i++)
                {
                    object value = ASPxGridView.GetFieldValue(row, exported[i].FieldName);
                    line[i] = grid.GetDisplayText(exported[i], visibleIndex, value);
                    if (value != null && !IsNumber(value))
                    {
                        numeric[i] = false;
                    }
                }
                table.Add(line);
            }
            return table;
        }

        static bool IsNumber(object value)
        {
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }

        string BaseName
        {
            get { return string.IsNullOrEmpty(FileName) ? (string.IsNullOrEmpty(GridViewID) ? "export" : GridViewID) : FileName; }
        }

        public void WriteCsv(Stream stream)
        {
            bool[] numeric;
            List<string[]> table = GetTable(out numeric);
            StringBuilder text = new StringBuilder();
            foreach (string[] line in table)
            {
                for (int i = 0; i < line.Length; i++)
                {
                    if (i > 0) text.Append(',');
                    string value = line[i] ?? string.Empty;
                    if (value.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
                    {
                        value = "\"" + value.Replace("\"", "\"\"") + "\"";
                    }
                    text.Append(value);
                }
                text.Append("\r\n");
            }
            byte[] bytes = new UTF8Encoding(true).GetPreamble();
            stream.Write(bytes, 0, bytes.Length);
            bytes = Encoding.UTF8.GetBytes(text.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        public void WriteRtf(Stream stream)
        {
            bool[] numeric;
            List<string[]> table = GetTable(out numeric);
            int columnsCount = table[0].Length;
            int pageWidth = Landscape ? 15840 : 12240;
            int usable = pageWidth - 2 * 1080;
            int cellWidth = columnsCount == 0 ? usable : usable / columnsCount;
            StringBuilder rtf = new StringBuilder();
            rtf.Append(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}");
            rtf.Append(Landscape ? @"\landscape\paperw15840\paperh12240" : @"\paperw12240\paperh15840");
            rtf.Append(@"\margl1080\margr1080\margt1080\margb1080\fs18");
            for (int r = 0; r < table.Count; r++)
            {
                rtf.Append(@"\trowd\trgaph60");
                for (int c = 0; c < columnsCount; c++)
                {
                    rtf.Append(@"\clbrdrt\brdrs\clbrdrl\brdrs\clbrdrb\brdrs\clbrdrr\brdrs\cellx").Append((c + 1) * cellWidth);
                }
                for (int c = 0; c < columnsCount; c++)
                {
                    rtf.Append(@"\pard\intbl");
                    rtf.Append(r == 0 ? @"\b " : (numeric[c] ? @"\qr " : " "));
                    rtf.Append(RtfEscape(table[r][c]));
                    rtf.Append(r == 0 ? @"\b0\cell" : @"\cell");
                }
                rtf.Append(@"\row");
            }
            rtf.Append(@"\pard}");
            byte[] bytes = Encoding.ASCII.GetBytes(rtf.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        static string RtfEscape(string text)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char c in text ?? string.Empty)
            {
                if (c == '\\' || c == '{' || c == '}')
                {
                    escaped.Append('\\').Append(c);
                }
                else if (c == '\n')
                {
                    escaped.Append(@"\line ");
                }
                else if (c == '\r')
                {
                }
                else if (c > 127)
                {
                    escaped.Append(@"\u").Append(((int)(short)c).ToString(CultureInfo.InvariantCulture)).Append('?');
                }
                else
                {
                    escaped.Append(c);
                }
            }
            return escaped.ToString();
        }

        public void WriteXls(Stream stream)
        {
            bool[] numeric;
            List<string[]> table = GetTable(out numeric);
            HSSFWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet(string.IsNullOrEmpty(GridViewID) ? "Sheet1" : GridViewID);
            sheet.PrintSetup.Landscape = Landscape;
            ICellStyle headerStyle = workbook.CreateCellStyle();
            IFont bold = workbook.CreateFont();
            bold.IsBold = true;
            headerStyle.SetFont(bold);
            for (int r = 0; r < table.Count; r++)
            {
                IRow row = sheet.CreateRow(r);
                for (int c = 0; c < table[r].Length; c++)
                {
                    ICell cell = row.CreateCell(c);
                    double number;
                    if (r > 0 && numeric[c] && double.TryParse(table[r][c], NumberStyles.Any, CultureInfo.CurrentCulture, out number))
                    {
                        cell.SetCellValue(number);
                    }
                    else
                    {
                        cell.SetCellValue(table[r][c] ?? string.Empty);
                    }
                    if (r == 0)
                    {
                        cell.CellStyle = headerStyle;
                    }
                }
            }
            for (int c = 0; c < table[0].Length; c++)
            {
                sheet.AutoSizeColumn(c);
            }
            workbook.Write(stream);
        }

        public void WritePdf(Stream stream)
        {
            bool[] numeric;
            List<string[]> table = GetTable(out numeric);
            PdfFonts.Ensure();
            PdfDocument document = new PdfDocument();
            XFont font = new XFont(PdfFonts.Family, 8, XFontStyleEx.Regular);
            XFont headerFont = new XFont(PdfFonts.Family, 8, XFontStyleEx.Bold);
            int columnsCount = Math.Max(table[0].Length, 1);
            const double margin = 36;
            const double lineHeight = 14;
            PdfPage page = null;
            XGraphics graphics = null;
            double y = 0;
            double width = 0;
            for (int r = 1; r <= table.Count; r++)
            {
                int index = r == table.Count ? -1 : r;
                if (page == null || y + lineHeight > page.Height.Point - margin)
                {
                    if (graphics != null)
                    {
                        graphics.Dispose();
                    }
                    page = document.AddPage();
                    page.Orientation = Landscape ? PdfSharp.PageOrientation.Landscape : PdfSharp.PageOrientation.Portrait;
                    graphics = XGraphics.FromPdfPage(page);
                    width = (page.Width.Point - 2 * margin) / columnsCount;
                    y = margin;
                    DrawLine(graphics, table[0], headerFont, margin, y, width, lineHeight, null);
                    y += lineHeight;
                    graphics.DrawLine(XPens.Black, margin, y, page.Width.Point - margin, y);
                }
                if (index < 0)
                {
                    break;
                }
                DrawLine(graphics, table[index], font, margin, y, width, lineHeight, numeric);
                y += lineHeight;
            }
            if (graphics != null)
            {
                graphics.Dispose();
            }
            document.Save(stream, false);
        }

        static void DrawLine(XGraphics graphics, string[] line, XFont font, double left, double top, double width, double height, bool[] numeric)
        {
            for (int c = 0; c < line.Length; c++)
            {
                string text = Fit(graphics, line[c] ?? string.Empty, font, width - 4);
                XRect box = new XRect(left + c * width + 2, top, width - 4, height);
                XStringFormat format = numeric != null && numeric[c] ? XStringFormats.CenterRight : XStringFormats.CenterLeft;
                graphics.DrawString(text, font, XBrushes.Black, box, format);
            }
        }

        static string Fit(XGraphics graphics, string text, XFont font, double width)
        {
            text = text.Replace("\r", " ").Replace("\n", " ");
            if (graphics.MeasureString(text, font).Width <= width)
            {
                return text;
            }
            while (text.Length > 1 && graphics.MeasureString(text + "…", font).Width > width)
            {
                text = text.Substring(0, text.Length - 1);
            }
            return text + "…";
        }

        void WriteToResponse(string extension, string contentType, Action<Stream> write)
        {
            HttpResponse response = HttpContext.Current.Response;
            using (MemoryStream buffer = new MemoryStream())
            {
                write(buffer);
                response.Clear();
                response.ContentType = contentType;
                response.AddHeader("Content-Disposition", "attachment; filename=\"" + BaseName + "." + extension + "\"");
                response.BinaryWrite(buffer.ToArray());
            }
            response.End();
        }

        public void WriteCsvToResponse()
        {
            WriteToResponse("csv", "text/csv", WriteCsv);
        }

        public void WritePdfToResponse()
        {
            WriteToResponse("pdf", "application/pdf", WritePdf);
        }

        public void WriteRtfToResponse()
        {
            WriteToResponse("rtf", "application/rtf", WriteRtf);
        }

        public void WriteXlsToResponse()
        {
            WriteToResponse("xls", "application/vnd.ms-excel", WriteXls);
        }

        protected override void Render(HtmlTextWriter writer)
        {
        }
    }

    /// <summary>Gives PDFsharp the TrueType files of this machine (DejaVu/Liberation on Linux, Arial on Windows).</summary>
    internal sealed class PdfFonts : IFontResolver
    {
        internal const string Family = "Exporter Sans";

        static readonly string[] RegularFiles =
        {
            "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf",
            "/usr/share/fonts/truetype/liberation/LiberationSans-Regular.ttf",
            "/usr/share/fonts/TTF/DejaVuSans.ttf",
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "arial.ttf")
        };

        static readonly string[] BoldFiles =
        {
            "/usr/share/fonts/truetype/dejavu/DejaVuSans-Bold.ttf",
            "/usr/share/fonts/truetype/liberation/LiberationSans-Bold.ttf",
            "/usr/share/fonts/TTF/DejaVuSans-Bold.ttf",
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "arialbd.ttf")
        };

        static readonly object Gate = new object();

        internal static void Ensure()
        {
            lock (Gate)
            {
                if (GlobalFontSettings.FontResolver == null)
                {
                    GlobalFontSettings.FontResolver = new PdfFonts();
                }
                else if (!(GlobalFontSettings.FontResolver is PdfFonts) && GlobalFontSettings.FallbackFontResolver == null)
                {
                    GlobalFontSettings.FallbackFontResolver = new PdfFonts();
                }
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            if (bold && First(BoldFiles) != null)
            {
                return new FontResolverInfo("ExporterBold", false, italic);
            }
            return new FontResolverInfo("ExporterRegular", bold, italic);
        }

        public byte[] GetFont(string faceName)
        {
            string file = faceName == "ExporterBold" ? First(BoldFiles) : First(RegularFiles);
            if (file == null)
            {
                throw new FileNotFoundException("No TrueType font was found for the PDF export.");
            }
            return File.ReadAllBytes(file);
        }

        static string First(string[] files)
        {
            foreach (string file in files)
            {
                if (File.Exists(file))
                {
                    return file;
                }
            }
            return null;
        }
    }
}
