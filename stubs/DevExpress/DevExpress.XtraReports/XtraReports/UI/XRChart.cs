// Stand-in for the DevExpress XtraReports chart control (not served by any registry here): a report control
// holding a ChartModel; it is printed as a picture of the chart, drawn when the control is printed (after its
// BeforePrint), so it shows the data set at that moment.
using System;
using System.Drawing;
using System.IO;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraReports.UI
{
    public partial class XRChart : XRControl
    {
        private readonly ChartModel model = new ChartModel();

        protected override SizeF DefaultSizeF
        {
            get { return new SizeF(300F, 200F); }
        }

        public object DataSource
        {
            get { return model.DataSource; }
            set { model.DataSource = value; }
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

        public Diagram Diagram
        {
            get { return model.Diagram; }
            set { model.Diagram = value; }
        }

        public PaletteRepository PaletteRepository
        {
            get { return model.PaletteRepository; }
        }

        public string PaletteName
        {
            get { return model.PaletteName; }
            set { model.PaletteName = value; }
        }

        public int PaletteBaseColorNumber
        {
            get { return model.PaletteBaseColorNumber; }
            set { model.PaletteBaseColorNumber = value; }
        }

        public string AppearanceNameSerializable
        {
            get { return model.AppearanceName; }
            set { model.AppearanceName = value; }
        }

        public void LoadFromStream(Stream stream)
        {
            model.LoadFromStream(stream);
        }

        /// <summary>The chart drawn at its printed size (report units are hundredths of an inch; drawn at
        /// 96 pixels per inch, twice as fine), from its own data source or else from its report's.</summary>
        internal Image CreateImage()
        {
            Size size = new Size(Math.Max(1, (int)Math.Round(WidthF * 0.96F)), Math.Max(1, (int)Math.Round(HeightF * 0.96F)));
            object own = model.DataSource;
            model.DataSource = own ?? (Report == null ? null : Report.DataSource);
            Image image = model.CreateImage(size, 2F);
            model.DataSource = own;
            return image;
        }
    }
}
