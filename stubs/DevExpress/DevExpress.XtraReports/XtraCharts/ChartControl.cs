// Stand-in for the DevExpress XtraCharts WinForms chart (not served by any registry here): a control that
// draws its ChartModel (series from code or from DataSource, titles, legend, diagram) and raises
// ObjectHotTracked with the series point under the mouse.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts
{
    public partial class ChartControl : Control, ISupportInitialize
    {
        private readonly ChartModel model = new ChartModel();
        private SeriesPoint hotPoint;

        public ChartControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        public object DataSource
        {
            get { return model.DataSource; }
            set
            {
                model.DataSource = value;
                Invalidate();
            }
        }

        public SeriesCollection Series
        {
            get { return model.Series; }
        }

        public Series[] SeriesSerializable
        {
            get { return model.Series.ToArray(); }
            set { model.SetSeries(value); }
        }

        public Series SeriesTemplate
        {
            get { return model.SeriesTemplate; }
        }

        public ChartTitleCollection Titles
        {
            get { return model.Titles; }
        }

        public Legend Legend
        {
            get { return model.Legend; }
        }

        public PaletteRepository PaletteRepository
        {
            get { return model.PaletteRepository; }
        }

        public string PaletteName
        {
            get { return model.PaletteName; }
            set
            {
                model.PaletteName = value;
                Invalidate();
            }
        }

        /// <summary>Raised when the mouse moves onto or off a series point.</summary>
        public event HotTrackEventHandler ObjectHotTracked;

        protected virtual void OnObjectHotTracked(HotTrackEventArgs e)
        {
            if (ObjectHotTracked != null)
                ObjectHotTracked(this, e);
        }

        public void SaveToStream(Stream stream)
        {
            model.SaveToStream(stream);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            model.Draw(e.Graphics, ClientRectangle);
        }

        /// <summary>
        /// Only series points are hit-tested in this stub. The DevExpress chart also hot-tracks
        /// other chart elements, such as titles and the legend, through ObjectHotTracked.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            SeriesPoint point = model.HitTest(e.Location);
            if (point == hotPoint)
                return;
            hotPoint = point;
            OnObjectHotTracked(new HotTrackEventArgs(point == null ? null : point.Series, point));
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (hotPoint == null)
                return;
            hotPoint = null;
            OnObjectHotTracked(new HotTrackEventArgs(null, null));
        }

        /// <summary>
        /// BeginInit does nothing here, so changes made before EndInit take effect at once. The
        /// DevExpress chart holds updates back until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }
    }
}
