// Stand-in for DevExpress.XtraCharts.Web (not served here): the web chart, a WebForms Image that holds the
// same chart model as the WinForms ChartControl (series, titles, legend, diagram, palettes, data source) and
// renders it as a PNG picture embedded in the page.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts.Web
{
    public class WebChartControl : System.Web.UI.WebControls.Image
    {
        readonly ChartModel model = new ChartModel();

        public WebChartControl()
        {
            Width = Unit.Pixel(300);
            Height = Unit.Pixel(200);
        }

        [Browsable(false)]
        public object DataSource
        {
            get { return model.DataSource; }
            set { model.DataSource = value; }
        }

        public SeriesCollection Series
        {
            get { return model.Series; }
        }

        public ChartTitleCollection Titles
        {
            get { return model.Titles; }
        }

        public Legend Legend
        {
            get { return model.Legend; }
        }

        /// <summary>The chart as PNG bytes, at the control's pixel size.</summary>
        public byte[] GetImageBytes()
        {
            Size size = new Size(Pixels(Width, 300), Pixels(Height, 200));
            using (Bitmap bitmap = model.CreateImage(size, 1f))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        static int Pixels(Unit unit, int fallback)
        {
            return unit.IsEmpty || unit.Type != UnitType.Pixel || unit.Value < 1 ? fallback : (int)unit.Value;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            ImageUrl = "data:image/png;base64," + Convert.ToBase64String(GetImageBytes());
            base.Render(writer);
        }
    }
}
