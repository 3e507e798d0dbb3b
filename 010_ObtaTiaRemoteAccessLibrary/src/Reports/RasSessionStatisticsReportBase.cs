/*
 * Builds a landscape report of remote access statistics per user: a bar chart in GroupHeader1
 * above a table whose caption row and bound detail row are generated from the Columns array. The
 * parameterless constructor lays out the bands, and the parameterized one stores the charted value
 * member, the titles and an optional group field, which it adds as a grouping of GroupHeader1.
 * Each time GroupHeader1 prints, its BeforePrint handler rebinds the one chart series to the
 * report's data source and, when grouped, filters it to the current group's value. GroupHeader3
 * carries the column captions on every page, and Detail prints one bound row per record.
 */
using System;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using DevExpress.XtraCharts;
using ObtaTia.DocumentConfigurations;
using ObtaTia.RemoteAccessLibrary.Properties;

namespace ObtaTia.RemoteAccessLibrary.Reports
{
    /// <summary>
    /// Report of the remote access statistics per user: a bar chart of the chosen figure (one of
    /// the GraphTypeFields of the configuration) above the table of all the figures; with a group
    /// field, one chart per group.
    /// </summary>
    public class RasSessionStatisticsReportBase : EventReportBase
    {
        /// <summary>
        /// Value data member of the chart series, used as given; it stays empty when the
        /// parameterless constructor is used.
        /// </summary>
        private string m_GraphField = string.Empty;
        private string m_GraphDisplayName = string.Empty;
        private string m_TitleAxisX = string.Empty;
        /// <summary>
        /// QueryResult column name without prefix: used as given for the band grouping and prefixed
        /// with "QueryResult." in the chart filter.
        /// </summary>
        private string m_GroupField = string.Empty;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraReports.UI.XRChart xrChart1;
        /// <summary>
        /// Band holding the caption table; it is kept with the first detail row and repeats on each
        /// page.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader3;
        private DevExpress.XtraReports.UI.XRTable xrTableHeader;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRowHeader;
        private DevExpress.XtraReports.UI.XRTable xrTableDetail;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRowDetail;

        /// <summary>
        /// The columns: caption, bound field of QueryResult (as the translator leaves it), format and
        /// width weight.
        /// </summary>
        private static readonly string[][] Columns =
        {
            new string[] { Resources.UserName, "UserName", "", "0.16" }, //not INVARIANT render
            new string[] { Resources.SessionCount, "NbSession", "", "0.09" }, //not INVARIANT render
            new string[] { Resources.TotalSessionTime, "TotalTempsSessionText", "", "0.13" }, //not INVARIANT render
            new string[] { Resources.AverageTimePerSession, "TempsMoyenSessionText", "", "0.13" }, //not INVARIANT render
            new string[] { Resources.AverageTimePerWorkingDay, "TempsMoyenJourText", "", "0.13" }, //not INVARIANT render
            new string[] { Resources.AverageTimePerWeek, "TempsMoyenSemaineText", "", "0.13" }, //not INVARIANT render
            new string[] { Resources.BytesReceived, "MoReceivedStat", "{0:n2}", "0.115" }, //not INVARIANT render
            new string[] { Resources.BytesSent, "MoSentStat", "{0:n2}", "0.115" } //not INVARIANT render
        };

        /// <summary>
        /// Constructor (must keep this)
        /// </summary>
        public RasSessionStatisticsReportBase()
        {
            InitializeComponent();
            // The chart header prints once per group instead of on every page.
            GroupHeader1.RepeatEveryPage = false;
        }

        /// <summary>
        /// Report charting <paramref name="graphField"/> (e.g. "QueryResult.NbSession") per user.
        /// </summary>
        /// <param name="graphField">data member of the values of the chart</param>
        /// <param name="graphDisplayName">title of the chart and name of its series</param>
        /// <param name="titleAxisX">title of the users axis</param>
        /// <param name="groupField">column the rows are grouped by, empty for no group</param>
        public RasSessionStatisticsReportBase(string graphField, string graphDisplayName, string titleAxisX, string groupField)
            : this()
        {
            m_GraphField = graphField;
            m_GraphDisplayName = graphDisplayName;
            m_TitleAxisX = titleAxisX;
            m_GroupField = groupField;
            // A null or empty group field adds no grouping, and the chart then gets no filter.
            if (!string.IsNullOrEmpty(m_GroupField))
            {
                GroupHeader1.GroupFields.Add(new GroupField(m_GroupField));
            }
        }

        /// <summary>
        /// Binds the chart to the report data; within a group only the group's rows are charted.
        /// </summary>
        private void GroupHeader1_BeforePrint(object sender, PrintEventArgs e)
        {
            // Binding happens at print time because the report data source is only read when the
            // band prints.
            xrChart1.DataSource = this.DataSource;

            // The handler runs once per printed group header, so the previous group's filter must
            // be removed first or filters would pile up.
            xrChart1.Series[0].DataFilters.Clear();
            if (!string.IsNullOrEmpty(m_GroupField))
            {
                // Example: group field "Ou" gives a filter on "QueryResult.Ou" equal, as a string,
                // to the value GetCurrentColumnString returns for the group now printing, so the
                // bars show only that group's users.
                xrChart1.Series[0].DataFilters.AddRange(new DataFilter[] {
                    new DataFilter(string.Format("QueryResult.{0}", m_GroupField), "System.String", DataFilterCondition.Equal, GetCurrentColumnString(m_GroupField)) });
            }

            // Qualitative scale makes each user name its own category bar instead of being parsed
            // as numbers or dates.
            xrChart1.Series[0].ArgumentScaleType = ScaleType.Qualitative;
            xrChart1.Series[0].ArgumentDataMember = "QueryResult.UserName"; //not INVARIANT render
            // Cleared before adding so repeated prints keep exactly one value member.
            xrChart1.Series[0].ValueDataMembers.Clear();
            xrChart1.Series[0].ValueDataMembers.AddRange(new string[] { m_GraphField });
            xrChart1.Series[0].Name = m_GraphDisplayName;
            xrChart1.Titles[0].Text = m_GraphDisplayName;
            ((XYDiagram)xrChart1.Diagram).AxisX.Title.Text = m_TitleAxisX;
            ((XYDiagram)xrChart1.Diagram).AxisX.Title.Visible = !string.IsNullOrEmpty(m_TitleAxisX);
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, then lets the base
            // report release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code

        /// <summary>
        /// For every Columns entry the loop adds a bordered caption cell and a bottom-bordered
        /// detail cell bound to "QueryResult." plus the field, with the entry's format string
        /// ("{0:n2}" shows the byte figures with two decimals) and the same weight, so caption and
        /// value columns line up. Weights are parsed with the invariant culture so "0.115" reads as
        /// a decimal under any UI culture; they add up to 0.16 + 0.09 + 4 × 0.13 + 2 × 0.115 = 1.0
        /// across the 1100-wide tables.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
            this.xrChart1 = new DevExpress.XtraReports.UI.XRChart();
            this.GroupHeader3 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrTableHeader = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRowHeader = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableDetail = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRowDetail = new DevExpress.XtraReports.UI.XRTableRow();
            ((System.ComponentModel.ISupportInitialize)(this.xrChart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrChart1});
            this.GroupHeader1.HeightF = 310F;
            this.GroupHeader1.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.GroupHeader1_BeforePrint);
            // 
            // xrChart1
            // 
            this.xrChart1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xyDiagram1.AxisX.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Range.SideMarginsEnabled = true;
            this.xrChart1.Diagram = xyDiagram1;
            this.xrChart1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 8F);
            this.xrChart1.Name = "xrChart1";
            series1.View = new DevExpress.XtraCharts.SideBySideBarSeriesView();
            series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            this.xrChart1.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            series1};
            this.xrChart1.SizeF = new System.Drawing.SizeF(1100F, 295F);
            this.xrChart1.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle1});
            // 
            // xrTableRowHeader / xrTableRowDetail: one caption and one bound cell per column
            // 
            foreach (string[] column in Columns)
            {
                XRTableCell caption = new XRTableCell();
                caption.Borders = DevExpress.XtraPrinting.BorderSide.All;
                caption.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
                caption.StyleName = "FieldNameStyle";
                caption.Text = column[0];
                caption.Weight = Convert.ToDouble(column[3], System.Globalization.CultureInfo.InvariantCulture);
                this.xrTableRowHeader.Cells.Add(caption);

                XRTableCell cell = new XRTableCell();
                cell.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
                cell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
                cell.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "QueryResult." + column[1], column[2])});
                cell.Weight = caption.Weight;
                this.xrTableRowDetail.Cells.Add(cell);
            }
            this.xrTableRowHeader.Name = "xrTableRowHeader";
            this.xrTableRowHeader.Weight = 1D;
            this.xrTableRowDetail.Name = "xrTableRowDetail";
            this.xrTableRowDetail.Weight = 1D;
            // 
            // xrTableHeader
            // 
            this.xrTableHeader.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTableHeader.Name = "xrTableHeader";
            this.xrTableHeader.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRowHeader});
            this.xrTableHeader.SizeF = new System.Drawing.SizeF(1100F, 22F);
            // 
            // xrTableDetail
            // 
            this.xrTableDetail.EvenStyleName = "DetailEvenStyle";
            this.xrTableDetail.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTableDetail.Name = "xrTableDetail";
            this.xrTableDetail.OddStyleName = "DetailOddStyle";
            this.xrTableDetail.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRowDetail});
            this.xrTableDetail.SizeF = new System.Drawing.SizeF(1100F, 20F);
            // 
            // GroupHeader3
            // 
            this.GroupHeader3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTableHeader});
            this.GroupHeader3.GroupUnion = DevExpress.XtraReports.UI.GroupUnion.WithFirstDetail;
            this.GroupHeader3.HeightF = 24F;
            this.GroupHeader3.Name = "GroupHeader3";
            this.GroupHeader3.RepeatEveryPage = true;
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTableDetail});
            this.Detail.HeightF = 20F;
            // 
            // RasSessionStatisticsReportBase
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.GroupHeader3});
            this.Landscape = true;
            this.PageHeight = 827;
            this.PageWidth = 1169;
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrChart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
