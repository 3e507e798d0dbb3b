/*
 * Draws the evolution of one group: a chart in the report header, a three-part caption row
 * repeated on every page, and a detail band that lays its rows across three side-by-side columns.
 * Rows come from QueryResult, which gives each period's date text and its received and sent
 * totals, shown with two decimals. The Received and Sent captions are set once in the constructor.
 * The chart and the first cell of each caption table are reached by the parent through internal
 * fields. DisplayBy only controls how the date cell is trimmed.
 */
using System;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using DevExpress.XtraCharts;
using ObtaTia.RemoteAccessLibrary.Properties;

namespace ObtaTia.RemoteAccessLibrary.Reports
{
    /// <summary>
    /// Subreport printed in each group footer of RasSessionStatisticsEvolutionReportBase: the chart
    /// of the data received and sent per period, then the figures of each period. The parent fills
    /// the chart series and the period captions before it prints.
    /// </summary>
    public class RasSessionStatisticsEvolutionSubReportBase : XtraReport
    {
        /// <summary>
        /// Display data by day/week/month/year (0 to 3).
        /// </summary>
        private int m_DisplayBy = 0;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeaderSub;
        internal DevExpress.XtraReports.UI.XRChart xrChart1;
        private DevExpress.XtraReports.UI.XRTable xrTableDetail;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRowDetail;
        private DevExpress.XtraReports.UI.XRTableCell xrCellOnlyDateStart;
        private DevExpress.XtraReports.UI.XRTableCell xrCellTotalKoReceived;
        private DevExpress.XtraReports.UI.XRTableCell xrCellTotalKoSend;
        private DevExpress.XtraReports.UI.XRTable xrTableSub1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRowSub1;
        internal DevExpress.XtraReports.UI.XRTableCell xrCellSubGH1;
        private DevExpress.XtraReports.UI.XRTableCell xrCellSubReceived1;
        private DevExpress.XtraReports.UI.XRTableCell xrCellSubSent1;
        private DevExpress.XtraReports.UI.XRTable xrTableSub2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRowSub2;
        internal DevExpress.XtraReports.UI.XRTableCell xrCellSubGH2;
        private DevExpress.XtraReports.UI.XRTableCell xrCellSubReceived2;
        private DevExpress.XtraReports.UI.XRTableCell xrCellSubSent2;
        private DevExpress.XtraReports.UI.XRTable xrTableSub3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRowSub3;
        internal DevExpress.XtraReports.UI.XRTableCell xrCellSubGH3;
        private DevExpress.XtraReports.UI.XRTableCell xrCellSubReceived3;
        private DevExpress.XtraReports.UI.XRTableCell xrCellSubSent3;

        /// <summary>
        /// Constructor (used by the designer of the parent report)
        /// </summary>
        public RasSessionStatisticsEvolutionSubReportBase()
        {
            InitializeComponent();

            // Set after InitializeComponent, because the cells exist only from then on; all three
            // caption tables show the same words.
            xrCellSubReceived1.Text = xrCellSubReceived2.Text = xrCellSubReceived3.Text = Resources.Received;
            xrCellSubSent1.Text = xrCellSubSent2.Text = xrCellSubSent3.Text = Resources.Sent;
        }

        /// <summary>
        /// Subreport of one group, its periods shown by <paramref name="displayBy"/>.
        /// </summary>
        public RasSessionStatisticsEvolutionSubReportBase(int displayBy)
            : this()
        {
            // this() runs first, so the layout and captions are ready before the period is stored.
            m_DisplayBy = displayBy;
        }

        /// <summary>
        /// Display by day/week/month/year
        /// </summary>
        public int DisplayBy
        {
            get { return m_DisplayBy; }
            set { m_DisplayBy = value; }
        }

        /// <summary>
        /// Delete time in DateOnly when we display in Day
        /// </summary>
        private void xrCellOnlyDateStart_BeforePrint(object sender, PrintEventArgs e)
        {
            // Only the day view has a time part in the bound date text; everything from the first
            // space on is cut.
            if (DisplayBy == 0 && this.xrCellOnlyDateStart.Text.IndexOf(" ") > 0)
            {
                // The cut keeps the text before the first space; for example, "A 00:00" becomes
                // "A". A space at index 0 fails the > 0 test, and then nothing is cut.
                this.xrCellOnlyDateStart.Text = this.xrCellOnlyDateStart.Text.Remove(
                    this.xrCellOnlyDateStart.Text.IndexOf(" "));
            }
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code

        /// <summary>
        /// Every cell gets the same padding. The weights 0.4, 0.3 and 0.3 split a 355-wide table
        /// into 142, 106.5 and 106.5.
        /// </summary>
        private static XRTableCell NewCell(string name, float weight, DevExpress.XtraPrinting.BorderSide borders)
        {
            XRTableCell cell = new XRTableCell();
            cell.Name = name;
            cell.Borders = borders;
            cell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            cell.Weight = weight;
            return cell;
        }

        /// <summary>
        /// The detail band prints three columns of width 355 with 12 between them, across then
        /// down, so successive periods fill a row from left to right. The caption tables sit at 0,
        /// 367 and 734, stepping by 355 plus 12, so each stands over one of those columns. The last
        /// ends at 1089, within the 1100 chart width. Both chart series use side-by-side bars
        /// without labels.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.GroupHeaderSub = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrChart1 = new DevExpress.XtraReports.UI.XRChart();
            this.xrTableDetail = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRowDetail = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrCellOnlyDateStart = NewCell("xrCellOnlyDateStart", 0.4F, DevExpress.XtraPrinting.BorderSide.Bottom);
            this.xrCellTotalKoReceived = NewCell("xrCellTotalKoReceived", 0.3F, DevExpress.XtraPrinting.BorderSide.Bottom);
            this.xrCellTotalKoSend = NewCell("xrCellTotalKoSend", 0.3F, DevExpress.XtraPrinting.BorderSide.Bottom);
            this.xrTableSub1 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRowSub1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrCellSubGH1 = NewCell("xrCellSubGH1", 0.4F, DevExpress.XtraPrinting.BorderSide.All);
            this.xrCellSubReceived1 = NewCell("xrCellSubReceived1", 0.3F, DevExpress.XtraPrinting.BorderSide.All);
            this.xrCellSubSent1 = NewCell("xrCellSubSent1", 0.3F, DevExpress.XtraPrinting.BorderSide.All);
            this.xrTableSub2 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRowSub2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrCellSubGH2 = NewCell("xrCellSubGH2", 0.4F, DevExpress.XtraPrinting.BorderSide.All);
            this.xrCellSubReceived2 = NewCell("xrCellSubReceived2", 0.3F, DevExpress.XtraPrinting.BorderSide.All);
            this.xrCellSubSent2 = NewCell("xrCellSubSent2", 0.3F, DevExpress.XtraPrinting.BorderSide.All);
            this.xrTableSub3 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRowSub3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrCellSubGH3 = NewCell("xrCellSubGH3", 0.4F, DevExpress.XtraPrinting.BorderSide.All);
            this.xrCellSubReceived3 = NewCell("xrCellSubReceived3", 0.3F, DevExpress.XtraPrinting.BorderSide.All);
            this.xrCellSubSent3 = NewCell("xrCellSubSent3", 0.3F, DevExpress.XtraPrinting.BorderSide.All);
            ((System.ComponentModel.ISupportInitialize)(this.xrChart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableSub1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableSub2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableSub3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrChart1});
            this.ReportHeader.HeightF = 300F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // xrChart1
            // 
            this.xrChart1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xyDiagram1.AxisX.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Title.Visible = true;
            this.xrChart1.Diagram = xyDiagram1;
            this.xrChart1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrChart1.Name = "xrChart1";
            series1.View = new DevExpress.XtraCharts.SideBySideBarSeriesView();
            series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            series2.View = new DevExpress.XtraCharts.SideBySideBarSeriesView();
            series2.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            this.xrChart1.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            series1,
            series2};
            this.xrChart1.SizeF = new System.Drawing.SizeF(1100F, 290F);
            this.xrChart1.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle1});
            // 
            // GroupHeaderSub
            // 
            this.GroupHeaderSub.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTableSub1,
            this.xrTableSub2,
            this.xrTableSub3});
            this.GroupHeaderSub.GroupUnion = DevExpress.XtraReports.UI.GroupUnion.WithFirstDetail;
            this.GroupHeaderSub.HeightF = 22F;
            this.GroupHeaderSub.Name = "GroupHeaderSub";
            this.GroupHeaderSub.RepeatEveryPage = true;
            // 
            // xrTableSub1 .. xrTableSub3: one caption row above each of the three detail columns
            // 
            this.xrTableRowSub1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrCellSubGH1,
            this.xrCellSubReceived1,
            this.xrCellSubSent1});
            this.xrTableRowSub1.Name = "xrTableRowSub1";
            this.xrTableRowSub1.Weight = 1D;
            this.xrTableSub1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTableSub1.Name = "xrTableSub1";
            this.xrTableSub1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRowSub1});
            this.xrTableSub1.SizeF = new System.Drawing.SizeF(355F, 20F);
            this.xrTableRowSub2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrCellSubGH2,
            this.xrCellSubReceived2,
            this.xrCellSubSent2});
            this.xrTableRowSub2.Name = "xrTableRowSub2";
            this.xrTableRowSub2.Weight = 1D;
            this.xrTableSub2.LocationFloat = new DevExpress.Utils.PointFloat(367F, 0F);
            this.xrTableSub2.Name = "xrTableSub2";
            this.xrTableSub2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRowSub2});
            this.xrTableSub2.SizeF = new System.Drawing.SizeF(355F, 20F);
            this.xrTableRowSub3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrCellSubGH3,
            this.xrCellSubReceived3,
            this.xrCellSubSent3});
            this.xrTableRowSub3.Name = "xrTableRowSub3";
            this.xrTableRowSub3.Weight = 1D;
            this.xrTableSub3.LocationFloat = new DevExpress.Utils.PointFloat(734F, 0F);
            this.xrTableSub3.Name = "xrTableSub3";
            this.xrTableSub3.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRowSub3});
            this.xrTableSub3.SizeF = new System.Drawing.SizeF(355F, 20F);
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTableDetail});
            this.Detail.HeightF = 20F;
            this.Detail.MultiColumn.ColumnCount = 3;
            this.Detail.MultiColumn.ColumnSpacing = 12F;
            this.Detail.MultiColumn.ColumnWidth = 355F;
            this.Detail.MultiColumn.Layout = DevExpress.XtraPrinting.ColumnLayout.AcrossThenDown;
            this.Detail.MultiColumn.Mode = DevExpress.XtraReports.UI.MultiColumnMode.UseColumnWidth;
            this.Detail.Name = "Detail";
            // 
            // xrTableDetail
            // 
            this.xrTableRowDetail.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrCellOnlyDateStart,
            this.xrCellTotalKoReceived,
            this.xrCellTotalKoSend});
            this.xrTableRowDetail.Name = "xrTableRowDetail";
            this.xrTableRowDetail.Weight = 1D;
            this.xrTableDetail.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTableDetail.Name = "xrTableDetail";
            this.xrTableDetail.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRowDetail});
            this.xrTableDetail.SizeF = new System.Drawing.SizeF(355F, 20F);
            this.xrCellOnlyDateStart.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "QueryResult.OnlyDateStart")});
            this.xrCellOnlyDateStart.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrCellOnlyDateStart_BeforePrint);
            this.xrCellTotalKoReceived.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "QueryResult.TotalKoReceived", "{0:n2}")});
            this.xrCellTotalKoSend.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "QueryResult.TotalKoSend", "{0:n2}")});
            // 
            // RasSessionStatisticsEvolutionSubReportBase
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ReportHeader,
            this.GroupHeaderSub,
            this.Detail});
            this.Landscape = true;
            this.PageHeight = 827;
            this.PageWidth = 1169;
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrChart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableSub1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableSub2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableSub3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
