// Stand-in for DevExpress.XtraWaitForm.ProgressPanel (not served by any registry here): a wait indicator —
// a spinning wheel, while the panel is visible, beside a caption (optional) and a description.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraWaitForm
{
    public class ProgressPanel : UserControl
    {
        const int WheelSize = 24;
        const int Spokes = 8;
        readonly Timer timer = new Timer();
        string caption = "Please Wait";
        string description = "Loading ...";
        bool showCaption = true;
        int step;

        public ProgressPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Appearance = new AppearanceObject();
            AppearanceCaption = new AppearanceObject();
            AppearanceDescription = new AppearanceObject();
            Appearance.Changed += delegate { ApplyAppearance(); };
            AppearanceCaption.Changed += delegate { Invalidate(); };
            AppearanceDescription.Changed += delegate { Invalidate(); };
            timer.Interval = 100;
            timer.Tick += delegate
            {
                step = (step + 1) % Spokes;
                Invalidate(new Rectangle(0, 0, WheelSize + 8, Height));
            };
            Size = new Size(246, 66);
        }

        public AppearanceObject Appearance { get; private set; }

        public AppearanceObject AppearanceCaption { get; private set; }

        public AppearanceObject AppearanceDescription { get; private set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value; Invalidate(); }
        }

        public string Description
        {
            get { return description; }
            set { description = value; Invalidate(); }
        }

        public bool ShowCaption
        {
            get { return showCaption; }
            set { showCaption = value; Invalidate(); }
        }

        void ApplyAppearance()
        {
            if (Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty) BackColor = Appearance.BackColor;
            Invalidate();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            timer.Enabled = Visible && !DesignMode;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle wheel = new Rectangle(4, (Height - WheelSize) / 2, WheelSize, WheelSize);
            PointF center = new PointF(wheel.Left + WheelSize / 2f, wheel.Top + WheelSize / 2f);
            for (int i = 0; i < Spokes; i++)
            {
                double angle = 2 * Math.PI * i / Spokes;
                int alpha = 255 - ((i - step + Spokes) % Spokes) * (200 / Spokes);
                using (Pen pen = new Pen(Color.FromArgb(Math.Max(40, alpha), SystemColors.Highlight), 3f))
                {
                    pen.StartCap = LineCap.Round;
                    pen.EndCap = LineCap.Round;
                    float inner = WheelSize / 5f, outer = WheelSize / 2f - 2;
                    g.DrawLine(pen,
                        center.X + (float)(Math.Cos(angle) * inner), center.Y + (float)(Math.Sin(angle) * inner),
                        center.X + (float)(Math.Cos(angle) * outer), center.Y + (float)(Math.Sin(angle) * outer));
                }
            }
            int x = wheel.Right + 8;
            Rectangle text = new Rectangle(x, 0, Math.Max(0, Width - x - 4), Height);
            Font captionFont = AppearanceCaption.Options.UseFont ? AppearanceCaption.Font : new Font(Font.FontFamily, 12f);
            Font descriptionFont = AppearanceDescription.Options.UseFont ? AppearanceDescription.Font : Font;
            int captionHeight = showCaption && !string.IsNullOrEmpty(caption) ? TextRenderer.MeasureText(caption, captionFont).Height : 0;
            int descriptionHeight = string.IsNullOrEmpty(description) ? 0 : TextRenderer.MeasureText(description, descriptionFont).Height;
            int y = (Height - captionHeight - descriptionHeight) / 2;
            if (captionHeight > 0)
            {
                // Caption and description are always painted in the control's ForeColor in this
                // stub, and a ForeColor set in AppearanceCaption or AppearanceDescription is
                // ignored, unlike DevExpress, which paints with that colour.
                TextRenderer.DrawText(g, caption, captionFont, new Rectangle(text.X, y, text.Width, captionHeight), ForeColor, TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                y += captionHeight;
            }
            if (descriptionHeight > 0)
                TextRenderer.DrawText(g, description, descriptionFont, new Rectangle(text.X, y, text.Width, descriptionHeight), ForeColor, TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
