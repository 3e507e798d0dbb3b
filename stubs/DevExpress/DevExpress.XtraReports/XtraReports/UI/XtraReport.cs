// Stand-in for DevExpress XtraReport (not served by any registry here): a report is a tree of bands and
// controls over a data source. CreateDocument prints it into pages (DevExpress.XtraReports.Native); the pages
// are shown in a WinForms print preview, printed through System.Drawing.Printing, or exported (PDF, HTML,
// MHT, RTF, XLS/XLSX, CSV, text, image).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Native;

namespace DevExpress.XtraReports.UI
{
    public partial class DataSourceRowEventArgs : EventArgs
    {
        public DataSourceRowEventArgs(int currentRow, int rowCount)
        {
            CurrentRow = currentRow;
            RowCount = rowCount;
        }

        /// <summary>Position of the row being printed (0-based, in print order).</summary>
        public int CurrentRow { get; private set; }

        public int RowCount { get; private set; }
    }

    public delegate void DataSourceRowEventHandler(object sender, DataSourceRowEventArgs e);

    /// <summary>A report over a data source: its bands are printed for the rows of DataSource/DataMember.</summary>
    public partial class XtraReportBase : Band
    {
        private string dataMember = string.Empty;

        /// <summary>The rows being printed and the one current (set while a document is created).</summary>
        internal DataContext CurrentData;
        internal int CurrentRowIndex = -1;

        public object DataSource { get; set; }

        public string DataMember
        {
            get { return dataMember; }
            set { dataMember = value ?? string.Empty; }
        }

        public override BandKind BandKind
        {
            get { return BandKind.DetailReport; }
        }

        protected override XRControlCollection CreateControls()
        {
            return new BandCollection(this);
        }

        public BandCollection Bands
        {
            get { return (BandCollection)Controls; }
        }

        /// <summary>Bands are placed one after another, not inside the report's height.</summary>
        protected internal override void OnControlAdded(XRControl control)
        {
            if (control is GroupHeaderBand || control is GroupFooterBand)
                MakeLevelUnique((Band)control);
        }

        /// <summary>Keeps the levels of the group headers (and of the group footers) distinct: when
        /// <paramref name="band"/> takes a level another one has, the bands at that level and above move out by one.</summary>
        internal void MakeLevelUnique(Band band)
        {
            GroupHeaderBand header = band as GroupHeaderBand;
            GroupFooterBand footer = band as GroupFooterBand;
            int level = header != null ? header.RawLevel : footer.RawLevel;
            bool taken = false;
            foreach (Band other in Bands)
                if (other != band && (other is GroupHeaderBand) == (header != null) && LevelOf(other) == level)
                    taken = true;
            if (!taken)
                return;
            foreach (Band other in Bands)
            {
                if (other == band || LevelOf(other) < level)
                    continue;
                if (header != null && other is GroupHeaderBand)
                    ((GroupHeaderBand)other).RawLevel++;
                else if (footer != null && other is GroupFooterBand)
                    ((GroupFooterBand)other).RawLevel++;
            }
        }

        private static int LevelOf(Band band)
        {
            if (band is GroupHeaderBand)
                return ((GroupHeaderBand)band).RawLevel;
            if (band is GroupFooterBand)
                return ((GroupFooterBand)band).RawLevel;
            return -1;
        }

        /// <summary>Raised before each detail row is printed.</summary>
        public event DataSourceRowEventHandler DataSourceRowChanged;

        protected internal virtual void OnDataSourceRowChanged(DataSourceRowEventArgs e)
        {
            if (DataSourceRowChanged != null)
                DataSourceRowChanged(this, e);
        }

        /// <summary>The value of a column of the row being printed (null when nothing is printed).</summary>
        public object GetCurrentColumnValue(string columnName)
        {
            return CurrentData == null ? null : CurrentData.GetValue(CurrentRowIndex, columnName);
        }
    }

    /// <summary>Which printer settings replace the report's when it is printed.</summary>
    public partial class PrinterSettingsUsing
    {
        public bool UsePaperKind { get; set; }
    }

    public partial class XtraReport : XtraReportBase, IReport
    {
        private Margins margins = new Margins(100, 100, 100, 100);
        private int pageWidth = 850;
        private int pageHeight = 1100;
        private PaperKind paperKind = PaperKind.Letter;
        private bool landscape;
        private ReportPrintingSystem printingSystem;

        public XtraReport()
        {
            StyleSheet = new XRControlStyleSheet();
            DefaultPrinterSettingsUsing = new PrinterSettingsUsing();
            Version = string.Empty;
        }

        public XRControlStyleSheet StyleSheet { get; private set; }

        public PrinterSettingsUsing DefaultPrinterSettingsUsing { get; private set; }

        /// <summary>The export options (those of the printing system).</summary>
        public ExportOptions ExportOptions
        {
            get { return Printing.ExportOptions; }
        }

        public string Version { get; set; }

        /// <summary>The report whose subreport prints this one (set while it is printed).</summary>
        public XtraReport MasterReport { get; internal set; }

        /// <summary>Margins in hundredths of an inch.</summary>
        public Margins Margins
        {
            get { return margins; }
            set { margins = value ?? new Margins(100, 100, 100, 100); }
        }

        /// <summary>Page width in hundredths of an inch, in the report's orientation.</summary>
        public int PageWidth
        {
            get { return pageWidth; }
            set { pageWidth = value; }
        }

        public int PageHeight
        {
            get { return pageHeight; }
            set { pageHeight = value; }
        }

        /// <summary>Setting a standard paper kind sets the page size.</summary>
        public PaperKind PaperKind
        {
            get { return paperKind; }
            set
            {
                paperKind = value;
                Size size;
                if (TryGetPaperSize(value, out size))
                {
                    pageWidth = landscape ? size.Height : size.Width;
                    pageHeight = landscape ? size.Width : size.Height;
                }
            }
        }

        /// <summary>Changing the orientation swaps the page width and height.</summary>
        public bool Landscape
        {
            get { return landscape; }
            set
            {
                if (landscape == value)
                    return;
                landscape = value;
                int w = pageWidth;
                pageWidth = pageHeight;
                pageHeight = w;
            }
        }

        private static bool TryGetPaperSize(PaperKind kind, out Size size)
        {
            switch (kind)
            {
                case PaperKind.Letter: size = new Size(850, 1100); return true;
                case PaperKind.Legal: size = new Size(850, 1400); return true;
                case PaperKind.A3: size = new Size(1169, 1654); return true;
                case PaperKind.A4: size = new Size(827, 1169); return true;
                case PaperKind.A5: size = new Size(583, 827); return true;
                case PaperKind.Executive: size = new Size(725, 1050); return true;
                default: size = Size.Empty; return false;
            }
        }

        private ReportPrintingSystem Printing
        {
            get
            {
                if (printingSystem == null)
                    printingSystem = new ReportPrintingSystem(this);
                return printingSystem;
            }
        }

        /// <summary>The printing system: its page settings follow the report's page (and changes made to them
        /// are taken back into the report), its export options are the report's, it holds the last document.</summary>
        public ReportPrintingSystem PrintingSystem
        {
            get
            {
                Printing.SyncPageSettings();
                return Printing;
            }
        }

        /// <summary>The pages of the last CreateDocument (created on first use).</summary>
        public ReportDocument Document
        {
            get
            {
                if (Printing.Document == null)
                    CreateDocument();
                return Printing.Document;
            }
        }

        /// <summary>Prints the report into pages.</summary>
        public void CreateDocument()
        {
            Printing.SyncPageSettings();
            Printing.Document = ReportRenderer.CreateDocument(this);
        }

        #region Preview and printing

        /// <summary>Shows the pages in a modal print preview window.</summary>
        public void ShowPreviewDialog()
        {
            CreateDocument();
            using (ReportPreviewForm form = new ReportPreviewForm(Document))
                form.ShowDialog();
        }

        #endregion

        #region Export

        public void ExportToPdf(string path)
        {
            using (FileStream stream = File.Create(path))
                ExportToPdf(stream);
        }

        public void ExportToPdf(Stream stream)
        {
            CreateDocument();
            ReportExport.ToPdf(Document, stream, ExportOptions.Pdf);
        }

        public void ExportToHtml(string path)
        {
            using (FileStream stream = File.Create(path))
                ExportToHtml(stream);
        }

        public void ExportToHtml(Stream stream)
        {
            CreateDocument();
            ReportExport.ToHtml(Document, stream, ExportOptions.Html.Title ?? Name);
        }

        public void ExportToMht(string path)
        {
            using (FileStream stream = File.Create(path))
                ExportToMht(stream);
        }

        public void ExportToMht(Stream stream)
        {
            CreateDocument();
            ReportExport.ToMht(Document, stream, ExportOptions.Mht.Title ?? Name);
        }

        public void ExportToRtf(string path)
        {
            using (FileStream stream = File.Create(path))
                ExportToRtf(stream);
        }

        public void ExportToRtf(Stream stream)
        {
            CreateDocument();
            ReportExport.ToRtf(Document, stream);
        }

        public void ExportToXls(string path)
        {
            using (FileStream stream = File.Create(path))
                ExportToXls(stream);
        }

        public void ExportToXls(Stream stream)
        {
            CreateDocument();
            ReportExport.ToXls(Document, stream, ExportOptions.Xls, false);
        }

        public void ExportToXlsx(string path)
        {
            using (FileStream stream = File.Create(path))
                ExportToXlsx(stream);
        }

        public void ExportToXlsx(Stream stream)
        {
            CreateDocument();
            ReportExport.ToXls(Document, stream, ExportOptions.Xlsx, true);
        }

        public void ExportToCsv(string path)
        {
            using (FileStream stream = File.Create(path))
                ExportToCsv(stream);
        }

        public void ExportToCsv(Stream stream)
        {
            CreateDocument();
            ReportExport.ToText(Document, stream, ExportOptions.Csv);
        }

        public void ExportToText(string path)
        {
            using (FileStream stream = File.Create(path))
                ExportToText(stream);
        }

        public void ExportToText(Stream stream)
        {
            CreateDocument();
            ReportExport.ToText(Document, stream, ExportOptions.Text);
        }

        #endregion
    }

    /// <summary>The printing system of a report: page settings kept in step with the report's page, the
    /// report's export options, and the document last created.</summary>
    public partial class ReportPrintingSystem : PrintingSystem
    {
        private readonly XtraReport report;
        private int[] pushed;

        public ReportPrintingSystem(XtraReport report)
        {
            this.report = report;
        }

        public ReportDocument Document { get; internal set; }

        private int[] Snapshot()
        {
            XtraPageSettings s = PageSettings;
            return new[] { s.LeftMargin, s.RightMargin, s.TopMargin, s.BottomMargin, s.Landscape ? 1 : 0, (int)s.PaperKind, s.PaperSize.Width, s.PaperSize.Height };
        }

        /// <summary>Takes changes made to the page settings into the report, then shows the report's page in them.</summary>
        internal void SyncPageSettings()
        {
            XtraPageSettings settings = PageSettings;
            if (pushed != null)
            {
                int[] now = Snapshot();
                if (now[0] != pushed[0] || now[1] != pushed[1] || now[2] != pushed[2] || now[3] != pushed[3])
                    report.Margins = new Margins(now[0], now[1], now[2], now[3]);
                if (now[5] != pushed[5])
                    report.PaperKind = settings.PaperKind;
                else if (now[6] != pushed[6] || now[7] != pushed[7])
                {
                    bool landscapeNow = report.Landscape;
                    report.PageWidth = landscapeNow ? settings.PaperSize.Height : settings.PaperSize.Width;
                    report.PageHeight = landscapeNow ? settings.PaperSize.Width : settings.PaperSize.Height;
                }
                if (now[4] != pushed[4])
                    report.Landscape = settings.Landscape;
            }
            settings.LeftMargin = report.Margins.Left;
            settings.RightMargin = report.Margins.Right;
            settings.TopMargin = report.Margins.Top;
            settings.BottomMargin = report.Margins.Bottom;
            settings.Landscape = report.Landscape;
            settings.PaperKind = report.PaperKind;
            settings.PaperSize = report.Landscape ? new Size(report.PageHeight, report.PageWidth) : new Size(report.PageWidth, report.PageHeight);
            pushed = Snapshot();
        }
    }
}
