/*
 * Builds a report with four pie charts for users, sessions, machines and agent distribution, each
 * placed in its own group header band. The constructor that takes a key-to-flag list shows or
 * hides each chart together with its band. Every chart's BeforePrint goes to one shared handler,
 * which passes visible charts to DisplayPieStatistic. That method picks a Pie filter value, a
 * title and a unit label from the chart's name, then reads the total from the first table of the
 * report's DataSet. With a zero total it shows a no-data title; otherwise it binds the series to
 * the filtered QueryResult rows and sets the legend, series title and palette.
 */
namespace ObtaTia.UserLockLibrary.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using DevExpress.XtraCharts;
    using ObtaTia.DocumentConfigurations;
    using static UserLockServer;

    public partial class ServerServerPieStatisticReport : EventReportBase
    {
        /// <summary>
        /// Rebuilt on each DisplayPieStatistic call and shared by all four charts. Index 0 is the
        /// chart title, 2 is the no-data text and 4 is the total line; indexes 1 and 3 are blank
        /// spacer lines.
        /// </summary>
        private string[] GroupTitles;
        private DevExpress.XtraReports.UI.XRChart xrChartUserStatistic;
        private BindingSource statisticBindingSource;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader3;
        private DevExpress.XtraReports.UI.XRChart xrChartMachineStatistic;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader4;
        private DevExpress.XtraReports.UI.XRChart xrChartSessionStatistics;
        private DevExpress.XtraReports.UI.XRChart xrChartAgentDistributionStatistics;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader5;
  
        ///// <summary>
        ///// Default Constructor
        ///// </summary>
        public ServerServerPieStatisticReport()
        {
            // Must run first, because it creates the charts and bands that the other constructor
            // and the print handler use.
            this.InitializeComponent();

            // Don't repeat the header (that just doesn't work.)
            GroupHeader1.RepeatEveryPage = false;
        }

        /// <summary>
        /// Summary ServerServerPieStatisticReport
        /// </summary>
        public ServerServerPieStatisticReport(SortedList<string, bool> displayPie)
            : this()
        {
            // Keys other than the four below are ignored. A chart whose key is absent keeps the
            // visibility the designer gave it.
            foreach (KeyValuePair<string, bool> display in displayPie)
            {
                switch (display.Key)
                {
                    case "UserStatistics":
                        this.xrChartUserStatistic.Visible = display.Value;
                        this.GroupHeader1.Visible = display.Value;
                        break;
                    case "SessionStatistics":
                        this.xrChartSessionStatistics.Visible = display.Value;
                        this.GroupHeader3.Visible = display.Value;
                        break;
                    case "MachineStatistics":
                        this.xrChartMachineStatistic.Visible = display.Value;
                        this.GroupHeader4.Visible = display.Value;
                        break;
                    case "AgentDistributionStatistics":
                        this.xrChartAgentDistributionStatistics.Visible = display.Value;
                        this.GroupHeader5.Visible = display.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// Summary for xrChartStatistic_BeforePrint
        /// </summary>
        private void xrChartStatistic_BeforePrint(object sender, PrintEventArgs e)
        {
            // Hidden charts are never bound, so their total lookup is skipped.
            if ((sender as DevExpress.XtraReports.UI.XRChart).Visible)
            {
                DisplayPieStatistic((DevExpress.XtraReports.UI.XRChart)sender);
            }
        }

        /// <summary>
        /// Summary for DisplayPieStatistic
        /// </summary>
        private void DisplayPieStatistic(DevExpress.XtraReports.UI.XRChart xrChart)
        {
            string title = string.Empty;
            string label = string.Empty;

            // Matches rows on the QueryResult.Pie column; the switch below sets the value for each
            // chart.
            DataFilter dataFilter = new DataFilter();
            dataFilter.ColumnName = string.Format("QueryResult.{0}", "Pie");
            dataFilter.DataType = Type.GetType("System.String");
            dataFilter.Condition = DataFilterCondition.Equal;
            
            // The cases must match the Name strings that InitializeComponent assigns to each
            // chart.
            switch (xrChart.Name)
            {
                case "xrChartUserStatistic":
                    dataFilter.Value = "UserStatistics";
                    title = Properties.Resources.UserStatistic;
                    label = Properties.Resources.Statistic_Users;
                    break;
                case "xrChartSessionStatistics":
                    dataFilter.Value = "SessionStatistics";
                    title = Properties.Resources.SessionBreakdown;
                    label = Properties.Resources.Statistic_Sessions;
                    break;
                case "xrChartMachineStatistic":
                    dataFilter.Value = "MachineStatistics";
                    title = Properties.Resources.MachineStatistic;
                    label = Properties.Resources.Statistic_Computers;
                    break;
                case "xrChartAgentDistributionStatistics":
                    dataFilter.Value = "AgentDistributionStatistics";
                    title = Properties.Resources.AgentStatistic;
                    label = Properties.Resources.Statistic_Computers;
                    break;
                default:
                    label = Properties.Resources.Statistic_Computers;
                    break;
            }

            // Expects at least one row in table 0 whose Pie equals the filter value. For the
            // session chart the expression is "Pie = 'SessionStatistics'", and that row's Total is
            // read as a string.
            string total = (this.DataSource as DataSet).Tables[0].Select(string.Format("Pie = '{0}'", (dataFilter.Value.ToString())))[0]["Total"].ToString();
            // With a total of 12 and the computers label, the last line reads "<Total>: 12
            // <Statistic_Computers>".
            GroupTitles = new string[] { title, string.Empty, string.Format("{0}", Properties.Resources.NoDataToDisplay), string.Empty, string.Format("{0}: {1} {2}", Properties.Resources.Total, total, label) };

            // The check compares strings, so only a Total that prints exactly as "0" takes this
            // path. The title then shows all five lines, and the series stays unbound.
            if (total.Equals("0"))
            {
                xrChart.Titles[0].Lines = GroupTitles;
                return;
            }

            xrChart.DataSource = this.DataSource;
            xrChart.Series[0].DataSource = null;
            xrChart.Series[0].DataSource = this.DataSource;
            // Clearing before AddRange leaves exactly one filter and one value member, even when
            // the chart prints more than once. The members use the QueryResult path instead of the
            // plain designer names.
            xrChart.Series[0].DataFilters.Clear();
            xrChart.Series[0].DataFilters.AddRange(new DevExpress.XtraCharts.DataFilter[] { dataFilter });        
            xrChart.Series[0].ArgumentDataMember = "QueryResult.StatisticName";
            xrChart.Series[0].ValueDataMembers.Clear();
            xrChart.Series[0].ValueDataMembers.AddRange(new string[] { "QueryResult.Count" });
            xrChart.Titles[0].Text = GroupTitles[0];
            // The doubled braces escape to literal {A} and {V}. For example, a label of
            // "computers" gives the pattern "{A}: {V} computers".
            xrChart.Series[0].LegendPointOptions.Pattern = string.Format("{{A}}: {{V}} {0}", label);

            // The bottom-docked series title is created only once per view, so later prints reuse
            // it and only its text is reset below.
            if (((PieSeriesView)xrChart.Series[0].View).Titles.Count == 0)
            {
                SeriesTitle seriesTitle = new SeriesTitle();
                seriesTitle.Dock = ChartTitleDockStyle.Bottom;
                seriesTitle.Font = new Font("Tahoma", (float)8.25, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                ((PieSeriesView)xrChart.Series[0].View).Titles.Add(seriesTitle);
            }

            // Six fill color pairs. A new instance is built on every call, but only the first one
            // is registered.
            Palette palette = new Palette(
                "MyPalette",
                new PaletteEntry[] {
                    new PaletteEntry(Color.FromArgb(170, 205, 82), Color.FromArgb(115, 167, 30)), 
                    new PaletteEntry(Color.FromArgb(247, 224, 135), Color.FromArgb(232, 169, 38)),
                    new PaletteEntry(Color.FromArgb(209, 174, 140), Color.FromArgb(172, 121, 79)), 
                    new PaletteEntry(Color.FromArgb(176, 150, 126), Color.FromArgb(144, 114, 87)),
                    new PaletteEntry(Color.FromArgb(126, 134, 166), Color.FromArgb(97, 106, 140)), 
                    new PaletteEntry(Color.FromArgb(161, 187, 210), Color.FromArgb(124, 157, 187))
                }
              );

            // The palette is added to this chart's own repository under a fixed name unless that
            // name is already present, and PaletteName is then pointed at that entry.
            if (Array.IndexOf(xrChart.PaletteRepository.RegisteredPaletteNames, "MyPalette") < 0)
            {
                xrChart.PaletteRepository.Add("MyPalette", palette);
            }
            // Runs on every call. The following line writes the total line (GroupTitles[4]) into
            // the series title created above.
            xrChart.PaletteName = "MyPalette";
            ((PieSeriesView)xrChart.Series[0].View).Titles[0].Text = GroupTitles[4];
        }
    }
}
