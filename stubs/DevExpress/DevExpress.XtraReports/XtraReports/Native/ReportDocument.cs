// Stand-in for the printed document of DevExpress XtraReports (not served by any registry here): the pages a
// report was rendered into, each a list of bricks (text, picture, shape, panel) placed in report units
// (hundredths of an inch). The document draws its pages with GDI+ (preview, printing, images) and turns them
// into the text rows the tabular exports write.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Shape;

namespace DevExpress.XtraReports.Native
{
    public enum BrickKind { Text, Image, Shape, Panel }

    /// <summary>One printed element of a page.</summary>
    public sealed class ReportBrick
    {
        public BrickKind Kind;
        public RectangleF Bounds;
        public string Text;
        public Font Font;
        public Color ForeColor;
        public Color BackColor;
        public Color BorderColor;
        public float BorderWidth;
        public BorderSide Borders;
        public PaddingInfo Padding;
        public TextAlignment Alignment;
        public bool WordWrap = true;
        public Image Image;
        public ImageSizeMode Sizing;
        public ShapeBase Shape;
        public Color FillColor;
        /// <summary>Set for page numbers: {0} page number, {1} page count.</summary>
        public string PageInfoFormat;
        public string Bookmark;
        /// <summary>Printed by a page band (page header/footer, margins): left out of the data exports.</summary>
        public bool IsPageBand;

        public void Offset(float dx, float dy)
        {
            Bounds.Offset(dx, dy);
        }

        public bool HasText
        {
            get { return (Kind == BrickKind.Text) && !string.IsNullOrEmpty(Text); }
        }

        internal void Draw(Graphics g)
        {
            RectangleF bounds = Bounds;
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;
            if (Kind != BrickKind.Shape && BackColor.A > 0)
                using (Brush brush = new SolidBrush(BackColor))
                    g.FillRectangle(brush, bounds);
            RectangleF content = Padding.Deflate(bounds);
            switch (Kind)
            {
                case BrickKind.Text:
                    DrawText(g, content);
                    break;
                case BrickKind.Image:
                    DrawImage(g, content);
                    break;
                case BrickKind.Shape:
                    if (Shape != null)
                        Shape.Draw(g, bounds, ForeColor, FillColor, Math.Max(1F, BorderWidth * 100F / 96F));
                    break;
            }
            DrawBorders(g, bounds);
        }

        private void DrawText(Graphics g, RectangleF content)
        {
            if (string.IsNullOrEmpty(Text) || content.Width <= 0 || content.Height <= 0)
                return;
            using (StringFormat format = CreateFormat(Alignment, WordWrap))
            using (Brush brush = new SolidBrush(ForeColor.IsEmpty ? Color.Black : ForeColor))
            using (Font font = WorldFont(Font ?? SystemFonts.DefaultFont))
            {
                GraphicsState state = g.Save();
                g.IntersectClip(content);
                g.DrawString(Text, font, brush, content, format);
                g.Restore(state);
            }
        }

        /// <summary>The height its text takes, wrapped in its width and drawn as on a page of 150 pixels per inch
        /// (the PDF export), with its padding; 0 without text.</summary>
        internal float MeasureHeight()
        {
            if (!HasText)
                return 0;
            RectangleF content = Padding.Deflate(Bounds);
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (StringFormat format = CreateFormat(Alignment, WordWrap))
            using (Font font = WorldFont(Font ?? SystemFonts.DefaultFont))
            {
                g.PageUnit = GraphicsUnit.Pixel;
                g.ScaleTransform(1.5F, 1.5F);
                SizeF size = g.MeasureString(Text, font, new SizeF(Math.Max(1F, content.Width), 100000F), format);
                return (float)Math.Ceiling(size.Height) + Bounds.Height - content.Height;
            }
        }

        /// <summary>The font sized in world units (hundredths of an inch), so it scales with the page drawing.</summary>
        internal static Font WorldFont(Font font)
        {
            return new Font(font.FontFamily, font.SizeInPoints * 100F / 72F, font.Style, GraphicsUnit.World, font.GdiCharSet);
        }

        internal static StringFormat CreateFormat(TextAlignment alignment, bool wordWrap)
        {
            StringFormat format = new StringFormat();
            string name = alignment.ToString();
            format.Alignment = name.EndsWith("Center") ? StringAlignment.Center : name.EndsWith("Right") ? StringAlignment.Far : StringAlignment.Near;
            format.LineAlignment = name.StartsWith("Middle") ? StringAlignment.Center : name.StartsWith("Bottom") ? StringAlignment.Far : StringAlignment.Near;
            format.Trimming = StringTrimming.Character;
            if (!wordWrap)
                format.FormatFlags |= StringFormatFlags.NoWrap;
            return format;
        }

        private void DrawImage(Graphics g, RectangleF content)
        {
            if (Image == null || content.Width <= 0 || content.Height <= 0)
                return;
            SizeF natural = NaturalSize(Image);
            RectangleF target;
            switch (Sizing)
            {
                case ImageSizeMode.StretchImage:
                    target = content;
                    break;
                case ImageSizeMode.ZoomImage:
                    target = Fit(natural, content, true);
                    break;
                case ImageSizeMode.Squeeze:
                    target = Fit(natural, content, natural.Width > content.Width || natural.Height > content.Height);
                    break;
                case ImageSizeMode.CenterImage:
                    target = new RectangleF(content.X + (content.Width - natural.Width) / 2, content.Y + (content.Height - natural.Height) / 2, natural.Width, natural.Height);
                    break;
                default:
                    target = new RectangleF(content.Location, natural);
                    break;
            }
            GraphicsState state = g.Save();
            g.IntersectClip(content);
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.DrawImage(Image, target);
            g.Restore(state);
        }

        /// <summary>The size of an image in report units, at 96 pixels per inch.</summary>
        internal static SizeF NaturalSize(Image image)
        {
            return new SizeF(image.Width * 100F / 96F, image.Height * 100F / 96F);
        }

        private static RectangleF Fit(SizeF size, RectangleF box, bool scale)
        {
            if (!scale || size.Width <= 0 || size.Height <= 0)
                return new RectangleF(box.X + (box.Width - size.Width) / 2, box.Y + (box.Height - size.Height) / 2, size.Width, size.Height);
            float ratio = Math.Min(box.Width / size.Width, box.Height / size.Height);
            SizeF s = new SizeF(size.Width * ratio, size.Height * ratio);
            return new RectangleF(box.X + (box.Width - s.Width) / 2, box.Y + (box.Height - s.Height) / 2, s.Width, s.Height);
        }

        private void DrawBorders(Graphics g, RectangleF r)
        {
            if (Borders == BorderSide.None || BorderColor.A == 0 || BorderWidth <= 0)
                return;
            using (Pen pen = new Pen(BorderColor, BorderWidth * 100F / 96F))
            {
                if ((Borders & BorderSide.Left) != 0)
                    g.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom);
                if ((Borders & BorderSide.Top) != 0)
                    g.DrawLine(pen, r.Left, r.Top, r.Right, r.Top);
                if ((Borders & BorderSide.Right) != 0)
                    g.DrawLine(pen, r.Right, r.Top, r.Right, r.Bottom);
                if ((Borders & BorderSide.Bottom) != 0)
                    g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Bottom);
            }
        }
    }

    /// <summary>A horizontal strip of printed bricks (one band, or part of one), placed one after another.</summary>
    public sealed class ReportBlock
    {
        public ReportBlock(float height)
        {
            Height = height;
            Bricks = new List<ReportBrick>();
        }

        public float Height;
        public readonly List<ReportBrick> Bricks;
        /// <summary>Kept on the same page as the block after it (a group header printed with its first row).</summary>
        public bool KeepWithNext;
    }

    public sealed class ReportPage
    {
        public ReportPage(int index, SizeF size, Margins margins)
        {
            Index = index;
            Size = size;
            Bricks = new List<ReportBrick>();
        }

        public int Index { get; private set; }

        /// <summary>Page size in hundredths of an inch.</summary>
        public SizeF Size { get; private set; }

        public List<ReportBrick> Bricks { get; private set; }
    }

    /// <summary>The pages of a rendered report.</summary>
    public sealed class ReportDocument
    {
        private readonly List<ReportPage> pages = new List<ReportPage>();

        public ReportDocument(string name, bool landscape, PaperKind paperKind)
        {
            Name = name;
            Landscape = landscape;
            PaperKind = paperKind;
        }

        public string Name { get; private set; }

        public bool Landscape { get; private set; }

        public PaperKind PaperKind { get; private set; }

        public IList<ReportPage> Pages
        {
            get { return pages; }
        }

        public int PageCount
        {
            get { return pages.Count; }
        }

        internal void AddPage(ReportPage page)
        {
            pages.Add(page);
        }

        /// <summary>Fills in the page numbers once the page count is known.</summary>
        internal void ResolvePageInfo()
        {
            foreach (ReportPage page in pages)
                foreach (ReportBrick brick in page.Bricks)
                    if (brick.PageInfoFormat != null)
                        brick.Text = string.Format(brick.PageInfoFormat, page.Index + 1, pages.Count);
        }

        /// <summary>Draws page <paramref name="index"/> with its top-left corner at the graphics origin; the world
        /// unit of <paramref name="g"/> must be a hundredth of an inch (as on a printer page).</summary>
        public void DrawPage(Graphics g, int index)
        {
            ReportPage page = pages[index];
            GraphicsState state = g.Save();
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            foreach (ReportBrick brick in page.Bricks)
                brick.Draw(g);
            g.Restore(state);
        }

        /// <summary>Page <paramref name="index"/> as a bitmap of <paramref name="dpi"/> pixels per inch.</summary>
        public Bitmap CreatePageImage(int index, float dpi)
        {
            ReportPage page = pages[index];
            int w = Math.Max(1, (int)Math.Ceiling(page.Size.Width * dpi / 100F));
            int h = Math.Max(1, (int)Math.Ceiling(page.Size.Height * dpi / 100F));
            Bitmap bitmap = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            bitmap.SetResolution(dpi, dpi);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                g.PageUnit = GraphicsUnit.Pixel;
                g.ScaleTransform(dpi / 100F, dpi / 100F);
                DrawPage(g, index);
            }
            return bitmap;
        }

        /// <summary>A PrintDocument printing these pages (for printing and print preview).</summary>
        public PrintDocument CreatePrintDocument()
        {
            PrintDocument document = new PrintDocument();
            document.DocumentName = string.IsNullOrEmpty(Name) ? "Report" : Name;
            document.DefaultPageSettings.Landscape = Landscape;
            if (pages.Count > 0)
            {
                ReportPage first = pages[0];
                Size paper = Landscape
                    ? new Size((int)first.Size.Height, (int)first.Size.Width)
                    : new Size((int)first.Size.Width, (int)first.Size.Height);
                document.DefaultPageSettings.PaperSize = new PaperSize(PaperKind.ToString(), paper.Width, paper.Height);
                document.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            }
            int next = 0;
            document.BeginPrint += (s, e) => next = 0;
            document.PrintPage += (s, e) =>
            {
                if (next < pages.Count)
                {
                    // The printer's graphics start at its hard margins; pages are drawn from the sheet's corner.
                    e.Graphics.PageUnit = GraphicsUnit.Display;
                    e.Graphics.TranslateTransform(-e.PageSettings.HardMarginX, -e.PageSettings.HardMarginY);
                    DrawPage(e.Graphics, next);
                    e.Graphics.ResetTransform();
                }
                next++;
                e.HasMorePages = next < pages.Count;
            };
            return document;
        }

        /// <summary>The text of the data bricks, page after page, as rows of cells (bricks sharing a top edge
        /// form a row, left to right).</summary>
        public List<List<string>> GetTextRows()
        {
            List<List<string>> rows = new List<List<string>>();
            foreach (ReportPage page in pages)
            {
                List<ReportBrick> bricks = page.Bricks.Where(b => b.HasText && !b.IsPageBand).ToList();
                foreach (IGrouping<int, ReportBrick> line in bricks.GroupBy(b => (int)Math.Round(b.Bounds.Top)).OrderBy(g => g.Key))
                    rows.Add(line.OrderBy(b => b.Bounds.Left).Select(b => b.Text).ToList());
            }
            return rows;
        }
    }
}
