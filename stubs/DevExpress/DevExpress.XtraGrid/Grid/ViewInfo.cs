// Stand-in for the DevExpress XtraGrid view infos, hit infos and the group row painter (not served by any
// registry here): where the rows, cells and group rows of a grid view lie on screen, what lies under a point,
// and the drawing of group rows (background, indent, expand button and text).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest
    {
        None, Row, RowCell, RowIndicator, RowDetail, RowPreview, RowEdge, Column, ColumnEdge, ColumnButton,
        ColumnFilterButton, ColumnPanel, GroupPanel, GroupPanelColumn, FilterPanel, FilterPanelCloseButton,
        EmptyRow, VScrollBar, HScrollBar
    }

    /// <summary>An indent line drawn left of a row (one per grouping level).</summary>
    public class IndentInfo
    {
        public IndentInfo(Rectangle bounds, AppearanceObject appearance)
        {
            Bounds = bounds;
        }

        public Rectangle Bounds { get; private set; }

        /// <summary>Moves the indent by (x, y).</summary>
        public void OffsetContent(int x, int y)
        {
            Rectangle bounds = Bounds;
            bounds.Offset(x, y);
            Bounds = bounds;
        }
    }

    public class IndentInfoCollection : IEnumerable<IndentInfo>, IEnumerable
    {
        readonly List<IndentInfo> list = new List<IndentInfo>();

        public int Count { get { return list.Count; } }

        public void Add(IndentInfo info) { list.Add(info); }

        public IEnumerator<IndentInfo> GetEnumerator() { return list.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>The layout of a shown row.</summary>
    public class GridRowInfo
    {
        public GridRowInfo(GridViewInfo viewInfo, int rowHandle, int level)
        {
            Level = level;
            Lines = new IndentInfoCollection();
            Indents = new IndentInfoCollection();
        }

        public int Level { get; private set; }

        public Rectangle Bounds { get; set; }

        /// <summary>The lines between the cells of the row (the indent lines of grouped rows).</summary>
        public IndentInfoCollection Lines { get; private set; }

        /// <summary>The indents left of the row, one per grouping level above it.</summary>
        public IndentInfoCollection Indents { get; private set; }

        public GridRowCellState RowState { get; set; }

        public AppearanceObject Appearance { get; set; }

        /// <summary>Where the row is painted (set while the row is being drawn).</summary>
        public GraphicsCache Cache { get; set; }
    }

    public class GridDataRowInfo : GridRowInfo
    {
        public GridDataRowInfo(GridViewInfo viewInfo, int rowHandle, int level) : base(viewInfo, rowHandle, level) { }
    }

    /// <summary>The layout of a group row: its text, indent and expand button.</summary>
    public class GridGroupRowInfo : GridRowInfo
    {
        public GridGroupRowInfo(GridViewInfo viewInfo, int rowHandle, int level) : base(viewInfo, rowHandle, level) { }

        public string GroupText { get; set; }

        public bool GroupExpanded { get; set; }

        public Rectangle IndentRect { get; set; }

        public Rectangle ButtonBounds { get; set; }
    }

    /// <summary>The layout of a cell of a data row.</summary>
    public class GridCellInfo
    {
        public GridCellInfo(GridRowInfo rowInfo, GridColumn column, Rectangle bounds)
        {
            RowInfo = rowInfo;
            Bounds = bounds;
        }

        public GridRowInfo RowInfo { get; private set; }

        public Rectangle Bounds { get; set; }

        /// <summary>The bounds of the detail (expand) button drawn in the cell; empty for no button.</summary>
        public Rectangle CellButtonRect { get; set; }

        /// <summary>The editor the cell is shown with.</summary>
        public RepositoryItem Editor { get; set; }

        /// <summary>The editor's view info (for a hyperlink editor a HyperLinkEditViewInfo).</summary>
        public object ViewInfo { get; set; }
    }

    /// <summary>The layout of a grid view: header height, shown rows and cells.</summary>
    public class GridViewInfo : BaseViewInfo
    {
        public GridViewInfo(GridView view) : base(view) { }

        public new GridView View { get { return (GridView)base.View; } }

        /// <summary>The height of the column header row.</summary>
        public int ColumnRowHeight { get { return View.GetColumnHeaderHeight(); } }

        /// <summary>The layout of the cell of a row and column, or null when it is not shown.</summary>
        public GridCellInfo GetGridCellInfo(int rowHandle, GridColumn column)
        {
            return View.CreateCellInfo(rowHandle, column);
        }
    }

    /// <summary>What lies under a point of a grid view.</summary>
    public class GridHitInfo
    {
        public GridHitInfo()
        {
            RowHandle = GridControl.InvalidRowHandle;
            HitTest = GridHitTest.None;
        }

        public GridHitTest HitTest { get; set; }

        public int RowHandle { get; set; }

        public GridColumn Column { get; set; }

        public bool InRow
        {
            get
            {
                return HitTest == GridHitTest.Row || HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator
                    || HitTest == GridHitTest.RowDetail || HitTest == GridHitTest.RowEdge || HitTest == GridHitTest.RowPreview;
            }
        }

        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }

        public bool InColumn { get { return HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnFilterButton || HitTest == GridHitTest.ColumnEdge; } }

        public bool InColumnPanel
        {
            get { return InColumn || HitTest == GridHitTest.ColumnPanel || HitTest == GridHitTest.ColumnButton; }
        }

        public bool InGroupPanel { get { return HitTest == GridHitTest.GroupPanel || HitTest == GridHitTest.GroupPanelColumn; } }

        public bool InFilterPanel { get { return HitTest == GridHitTest.FilterPanel || HitTest == GridHitTest.FilterPanelCloseButton; } }
    }
}

namespace DevExpress.XtraGrid.Drawing
{
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    /// <summary>Draws group rows: background, level indent, expand button and the group text.</summary>
    public class GridGroupRowPainter
    {
        static readonly Regex tags = new Regex("<(/?)(color|b|i|u|size|backcolor)(=[^>]*)?>", RegexOptions.IgnoreCase);

        public GridGroupRowPainter() { }

        /// <summary>Fills the group row (right of its indent) with its appearance's back colour.</summary>
        public void DrawGroupRowBackground(object info)
        {
            GridGroupRowInfo row = info as GridGroupRowInfo;
            if (row == null || row.Cache == null) return;
            AppearanceObject appearance = row.Appearance ?? new AppearanceObject();
            Rectangle bounds = row.Bounds;
            if (!row.IndentRect.IsEmpty)
                bounds = Rectangle.FromLTRB(row.IndentRect.Right, bounds.Top, bounds.Right, bounds.Bottom);
            Color back = appearance.BackColor.IsEmpty ? SystemColors.Control : appearance.BackColor;
            row.Cache.FillRectangle(back, bounds);
        }

        /// <summary>Fills the indent of a group row (the part left of its level) with <paramref name="appearance"/>.</summary>
        public void DrawGroupRowIndent(GridRowInfo rowInfo, GraphicsCache cache, AppearanceObject appearance, Rectangle bounds)
        {
            if (cache == null || bounds.Width <= 0 || bounds.Height <= 0) return;
            Color back = appearance != null && !appearance.BackColor.IsEmpty ? appearance.BackColor : SystemColors.Window;
            cache.FillRectangle(back, bounds);
        }

        /// <summary>Draws the expand button and the group text (with its &lt;color&gt;/&lt;b&gt; tags) of a group row.</summary>
        public void DrawObject(object info)
        {
            GridGroupRowInfo row = info as GridGroupRowInfo;
            if (row == null || row.Cache == null) return;
            Graphics graphics = row.Cache.Graphics;
            AppearanceObject appearance = row.Appearance ?? new AppearanceObject();
            Rectangle button = row.ButtonBounds;
            if (!button.IsEmpty) DrawExpandButton(graphics, button, row.GroupExpanded);
            int left = (button.IsEmpty ? row.Bounds.Left + (row.IndentRect.IsEmpty ? 0 : row.IndentRect.Width) : button.Right) + 6;
            Rectangle textBounds = Rectangle.FromLTRB(left, row.Bounds.Top, row.Bounds.Right - 2, row.Bounds.Bottom);
            DrawHtmlText(graphics, row.GroupText ?? string.Empty, appearance.Font, appearance.GetForeColor(), textBounds);
        }

        internal static void DrawExpandButton(Graphics graphics, Rectangle button, bool expanded)
        {
            graphics.FillRectangle(Brushes.White, button);
            graphics.DrawRectangle(SystemPens.ControlDark, button);
            int midY = button.Top + button.Height / 2, midX = button.Left + button.Width / 2;
            graphics.DrawLine(SystemPens.ControlText, button.Left + 2, midY, button.Right - 2, midY);
            if (!expanded) graphics.DrawLine(SystemPens.ControlText, midX, button.Top + 2, midX, button.Bottom - 2);
        }

        /// <summary>Draws text with simple &lt;color=#rrggbb&gt;, &lt;b&gt;, &lt;i&gt;, &lt;u&gt; tags on one line.</summary>
        internal static void DrawHtmlText(Graphics graphics, string text, Font font, Color foreColor, Rectangle bounds)
        {
            Stack<Color> colors = new Stack<Color>();
            Color color = foreColor;
            FontStyle style = font.Style;
            int x = bounds.Left;
            int position = 0;
            TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding;
            foreach (Match match in tags.Matches(text))
            {
                x = DrawRun(graphics, text.Substring(position, match.Index - position), font, style, color, x, bounds, flags);
                position = match.Index + match.Length;
                bool closing = match.Groups[1].Value == "/";
                string tag = match.Groups[2].Value.ToLowerInvariant();
                string argument = match.Groups[3].Value.TrimStart('=');
                switch (tag)
                {
                    case "color":
                        if (closing) color = colors.Count > 0 ? colors.Pop() : foreColor;
                        else
                        {
                            colors.Push(color);
                            color = ParseColor(argument, color);
                        }
                        break;
                    case "b": style = closing ? style & ~FontStyle.Bold : style | FontStyle.Bold; break;
                    case "i": style = closing ? style & ~FontStyle.Italic : style | FontStyle.Italic; break;
                    case "u": style = closing ? style & ~FontStyle.Underline : style | FontStyle.Underline; break;
                }
            }
            DrawRun(graphics, text.Substring(position), font, style, color, x, bounds, flags);
        }

        static int DrawRun(Graphics graphics, string run, Font font, FontStyle style, Color color, int x, Rectangle bounds, TextFormatFlags flags)
        {
            if (string.IsNullOrEmpty(run) || x >= bounds.Right) return x;
            using (Font runFont = style == font.Style ? null : new Font(font, style))
            {
                Font used = runFont ?? font;
                Rectangle target = Rectangle.FromLTRB(x, bounds.Top, bounds.Right, bounds.Bottom);
                TextRenderer.DrawText(graphics, run, used, target, color, flags | TextFormatFlags.EndEllipsis);
                return x + TextRenderer.MeasureText(graphics, run, used, new Size(int.MaxValue, bounds.Height), flags).Width;
            }
        }

        static Color ParseColor(string text, Color fallback)
        {
            text = text.Trim();
            try
            {
                if (text.StartsWith("#") && text.Length == 7)
                    return Color.FromArgb(Convert.ToInt32(text.Substring(1, 2), 16), Convert.ToInt32(text.Substring(3, 2), 16), Convert.ToInt32(text.Substring(5, 2), 16));
                Color named = Color.FromName(text);
                if (named.IsKnownColor) return named;
                string[] parts = text.Split(',');
                if (parts.Length == 3) return Color.FromArgb(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]));
            }
            catch (FormatException) { }
            catch (ArgumentException) { }
            return fallback;
        }

        /// <summary>The group text without its formatting tags.</summary>
        internal static string StripTags(string text)
        {
            return string.IsNullOrEmpty(text) ? string.Empty : tags.Replace(text, string.Empty);
        }
    }
}
