// Stand-in for the export filters of DevExpress XtraReports (not served by any registry here): writes the
// pages of a rendered report as HTML / MHT (positioned text and pictures), RTF (text rows, page breaks),
// CSV / text (rows of cells) and images; PDF and XLS/XLSX go through the XtraPrinting exporters of the
// DevExpress.Utils stand-in.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.Native
{
    public static partial class ReportExport
    {
        private static float Px(float units)
        {
            return units * 0.96F;
        }

        private static string Css(Color color)
        {
            if (color.A == 0)
                return "transparent";
            return string.Format(CultureInfo.InvariantCulture, "rgba({0},{1},{2},{3:0.###})", color.R, color.G, color.B, color.A / 255F);
        }

        private static string PngBase64(Image image)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Png);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>The pages as HTML: each page a box, each brick positioned in it. Pictures are inline
        /// (data: URLs) or, for MHT, referenced by content id through <paramref name="imageSource"/>.</summary>
        private static string BuildHtml(ReportDocument document, string title, Func<Image, string> imageSource)
        {
            StringBuilder html = new StringBuilder();
            html.AppendLine("<!DOCTYPE html>");
            html.AppendLine("<html><head><meta charset=\"utf-8\"/>");
            html.Append("<title>").Append(WebUtility.HtmlEncode(title ?? string.Empty)).AppendLine("</title>");
            html.AppendLine("<style>.page{position:relative;margin:10px auto;background:#fff;border:1px solid #ccc;overflow:hidden}.b{position:absolute;overflow:hidden;box-sizing:border-box}</style>");
            html.AppendLine("</head><body style=\"background:#eee\">");
            foreach (ReportPage page in document.Pages)
            {
                html.AppendFormat(CultureInfo.InvariantCulture, "<div class=\"page\" style=\"width:{0:0.#}px;height:{1:0.#}px\">", Px(page.Size.Width), Px(page.Size.Height));
                html.AppendLine();
                foreach (ReportBrick brick in page.Bricks)
                {
                    RectangleF r = brick.Bounds;
                    StringBuilder style = new StringBuilder();
                    style.AppendFormat(CultureInfo.InvariantCulture, "left:{0:0.#}px;top:{1:0.#}px;width:{2:0.#}px;height:{3:0.#}px;", Px(r.Left), Px(r.Top), Px(r.Width), Px(r.Height));
                    if (brick.BackColor.A > 0)
                        style.Append("background:").Append(Css(brick.BackColor)).Append(';');
                    if (brick.Kind == BrickKind.Shape && brick.FillColor.A > 0)
                        style.Append("background:").Append(Css(brick.FillColor)).Append(';');
                    string border = string.Format(CultureInfo.InvariantCulture, "{0:0.#}px solid {1}", Math.Max(1F, brick.BorderWidth), Css(brick.BorderColor));
                    if ((brick.Borders & BorderSide.Left) != 0) style.Append("border-left:").Append(border).Append(';');
                    if ((brick.Borders & BorderSide.Top) != 0) style.Append("border-top:").Append(border).Append(';');
                    if ((brick.Borders & BorderSide.Right) != 0) style.Append("border-right:").Append(border).Append(';');
                    if ((brick.Borders & BorderSide.Bottom) != 0) style.Append("border-bottom:").Append(border).Append(';');
                    style.AppendFormat(CultureInfo.InvariantCulture, "padding:{0:0.#}px {1:0.#}px {2:0.#}px {3:0.#}px;", Px(brick.Padding.Top), Px(brick.Padding.Right), Px(brick.Padding.Bottom), Px(brick.Padding.Left));
                    if (brick.Kind == BrickKind.Text)
                    {
                        Font font = brick.Font ?? SystemFonts.DefaultFont;
                        style.AppendFormat(CultureInfo.InvariantCulture, "font-family:'{0}',sans-serif;font-size:{1:0.##}pt;color:{2};", font.OriginalFontName ?? font.Name, font.SizeInPoints, Css(brick.ForeColor));
                        if (font.Bold) style.Append("font-weight:bold;");
                        if (font.Italic) style.Append("font-style:italic;");
                        if (font.Underline) style.Append("text-decoration:underline;");
                        string align = brick.Alignment.ToString();
                        style.Append("text-align:").Append(align.EndsWith("Center") ? "center" : align.EndsWith("Right") ? "right" : "left").Append(';');
                        style.Append("display:flex;flex-direction:column;justify-content:").Append(align.StartsWith("Middle") ? "center" : align.StartsWith("Bottom") ? "flex-end" : "flex-start").Append(';');
                        if (!brick.WordWrap) style.Append("white-space:nowrap;");
                    }
                    html.Append("<div class=\"b\" style=\"").Append(style).Append('"');
                    if (!string.IsNullOrEmpty(brick.Bookmark))
                        html.Append(" title=\"").Append(WebUtility.HtmlEncode(brick.Bookmark)).Append('"');
                    html.Append('>');
                    if (brick.Kind == BrickKind.Text && !string.IsNullOrEmpty(brick.Text))
                        html.Append("<span>").Append(WebUtility.HtmlEncode(brick.Text).Replace("\r\n", "<br/>").Replace("\n", "<br/>")).Append("</span>");
                    else if (brick.Kind == BrickKind.Image && brick.Image != null)
                    {
                        string fit = brick.Sizing == ImageSizeMode.StretchImage ? "fill" : brick.Sizing == ImageSizeMode.ZoomImage || brick.Sizing == ImageSizeMode.Squeeze ? "contain" : "none";
                        html.AppendFormat("<img src=\"{0}\" style=\"width:100%;height:100%;object-fit:{1};object-position:left top\"/>", imageSource(brick.Image), fit);
                    }
                    html.AppendLine("</div>");
                }
                html.AppendLine("</div>");
            }
            html.AppendLine("</body></html>");
            return html.ToString();
        }

        public static void ToHtml(ReportDocument document, Stream stream, string title)
        {
            string html = BuildHtml(document, title, image => "data:image/png;base64," + PngBase64(image));
            byte[] bytes = Encoding.UTF8.GetBytes(html);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>A MIME HTML archive: the page HTML and its pictures as separate parts.</summary>
        public static void ToMht(ReportDocument document, Stream stream, string title)
        {
            Dictionary<Image, string> ids = new Dictionary<Image, string>();
            string html = BuildHtml(document, title, image =>
            {
                string id;
                if (!ids.TryGetValue(image, out id))
                    ids[image] = id = "image" + ids.Count + ".png";
                return "cid:" + id;
            });
            string boundary = "----=_NextPart_" + Guid.NewGuid().ToString("N");
            StringBuilder mht = new StringBuilder();
            mht.Append("MIME-Version: 1.0\r\n");
            mht.Append("Content-Type: multipart/related; boundary=\"").Append(boundary).Append("\"; type=\"text/html\"\r\n\r\n");
            mht.Append("--").Append(boundary).Append("\r\n");
            mht.Append("Content-Type: text/html; charset=\"utf-8\"\r\nContent-Transfer-Encoding: base64\r\nContent-Location: report.htm\r\n\r\n");
            mht.Append(Wrap(Convert.ToBase64String(Encoding.UTF8.GetBytes(html)))).Append("\r\n");
            foreach (KeyValuePair<Image, string> image in ids)
            {
                mht.Append("--").Append(boundary).Append("\r\n");
                mht.Append("Content-Type: image/png\r\nContent-Transfer-Encoding: base64\r\nContent-ID: <").Append(image.Value).Append(">\r\n\r\n");
                mht.Append(Wrap(PngBase64(image.Key))).Append("\r\n");
            }
            mht.Append("--").Append(boundary).Append("--\r\n");
            byte[] bytes = Encoding.ASCII.GetBytes(mht.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        private static string Wrap(string base64)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < base64.Length; i += 76)
                result.Append(base64, i, Math.Min(76, base64.Length - i)).Append("\r\n");
            return result.ToString();
        }

        /// <summary>The data rows of each page as tab-separated RTF paragraphs, a page break between pages.</summary>
        public static void ToRtf(ReportDocument document, Stream stream)
        {
            // Only the text of each page is written here, as plain rows with tabs between cells in
            // one fixed Tahoma font. DevExpress RTF export keeps the report's layout and its
            // fonts, colors and borders.
            StringBuilder rtf = new StringBuilder();
            rtf.Append("{\\rtf1\\ansi\\ansicpg1252\\deff0{\\fonttbl{\\f0\\fswiss Tahoma;}}\\f0\\fs18\r\n");
            for (int p = 0; p < document.PageCount; p++)
            {
                if (p > 0)
                    rtf.Append("\\page\r\n");
                foreach (List<string> row in PageRows(document.Pages[p]))
                {
                    rtf.Append(string.Join("\\tab ", row.Select(RtfText.Escape)));
                    rtf.Append("\\par\r\n");
                }
            }
            rtf.Append('}');
            byte[] bytes = Encoding.ASCII.GetBytes(rtf.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        private static IEnumerable<List<string>> PageRows(ReportPage page)
        {
            return page.Bricks.Where(b => b.HasText)
                .GroupBy(b => (int)Math.Round(b.Bounds.Top)).OrderBy(g => g.Key)
                .Select(g => g.OrderBy(b => b.Bounds.Left).Select(b => b.Text).ToList());
        }

        /// <summary>The data rows as separated values (CSV / text).</summary>
        public static void ToText(ReportDocument document, Stream stream, TextExportOptions options)
        {
            string separator = options.Separator ?? "\t";
            Encoding encoding = options.Encoding ?? Encoding.UTF8;
            using (StreamWriter writer = new StreamWriter(stream, encoding, 4096, true))
            {
                foreach (List<string> row in document.GetTextRows())
                    writer.WriteLine(string.Join(separator, row.Select(cell => Quote(cell, separator, options.QuoteStringsWithSeparators))));
            }
        }

        private static string Quote(string value, string separator, bool quote)
        {
            value = (value ?? string.Empty).Replace("\r\n", " ").Replace('\n', ' ');
            if (quote && (value.Contains(separator) || value.Contains("\"")))
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            return value;
        }

        /// <summary>A PDF of the pages, each drawn as a picture (PDFsharp, through the XtraPrinting exporter).</summary>
        public static void ToPdf(ReportDocument document, Stream stream, PdfExportOptions options)
        {
            // Each page goes into the PDF as a 150-dpi picture in this stub, so its text cannot be
            // selected or searched. DevExpress PDF export writes text and shapes as PDF content,
            // so its text can be selected and searched.
            List<Image> pages = new List<Image>();
            try
            {
                for (int i = 0; i < document.PageCount; i++)
                    pages.Add(document.CreatePageImage(i, 150));
                TableExporter.ExportImagesToPdf(pages, stream, options, document.Name);
            }
            finally
            {
                foreach (Image page in pages)
                    page.Dispose();
            }
        }

        /// <summary>A workbook (XLS or XLSX, NPOI through the XtraPrinting exporter) holding the data rows.</summary>
        public static void ToXls(ReportDocument document, Stream stream, XlsExportOptions options, bool xlsx)
        {
            // The workbook holds only the text rows here, with every column 100 wide and no cell
            // formatting. DevExpress XLS/XLSX export keeps the report's cell layout and
            // formatting.
            List<List<string>> rows = document.GetTextRows();
            ExportTable table = new ExportTable { Title = document.Name ?? string.Empty };
            int columns = rows.Count == 0 ? 1 : rows.Max(r => r.Count);
            for (int i = 0; i < columns; i++)
                table.AddColumn(string.Empty, 100);
            foreach (List<string> row in rows)
                table.AddRow(row.ToArray());
            TableExporter.ExportToXls(table, stream, options, xlsx);
        }
    }
}
