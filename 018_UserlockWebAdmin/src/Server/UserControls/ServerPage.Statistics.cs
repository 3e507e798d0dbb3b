/*
 * Fills one pie chart of the server dashboard from the server's statistics. The chart's ID picks
 * the statistic array, title and unit, the title carries the total, and the non-empty entries are
 * bound to a new pie series as the chart's data source.
 */
using System.Collections.Generic;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Web;
using ObtaTia.UserLockLibrary;
using Properties = ObtaTia.UserLockLibrary.Properties;

namespace UserlockWebAdmin.Server.UserControls
{
    public partial class ServerPage
    {
        /// <summary>
        /// Draws one dashboard pie from the server's statistics, chosen by the chart's ID: users,
        /// sessions, computers or agents. The title gives the total; a zero total shows the no-data
        /// text instead of a pie, and empty categories get no slice.
        /// </summary>
        private void DisplayPieStatistic(WebChartControl chart)
        {
            UserLockServer.Statistic[] statistics;
            string title;
            string unit;
            switch (chart.ID)
            {
                case "WebChartControlUserStatistic":
                    statistics = UserLockGlobal.TranslateStatistic(UserLockServer.UserStatistics);
                    title = Properties.Resources.UserStatistic;
                    unit = Properties.Resources.Statistic_Users;
                    break;
                case "WebChartControlSessionStatistic":
                    statistics = UserLockGlobal.TranslateStatistic(UserLockServer.SessionStatistics);
                    title = Properties.Resources.SessionBreakdown;
                    unit = Properties.Resources.Statistic_Sessions;
                    break;
                case "WebChartControlMachineStatistic":
                    statistics = UserLockGlobal.TranslateStatistic(UserLockServer.MachineStatistics);
                    title = Properties.Resources.MachineStatistic;
                    unit = Properties.Resources.Statistic_Computers;
                    break;
                // Any ID other than the three named ones falls through to here, so an unrecognised
                // chart shows the agent distribution.
                default:
                    statistics = UserLockGlobal.TranslateStatistic(UserLockServer.AgentDistributionStatistics);
                    title = Properties.Resources.AgentStatistic;
                    unit = Properties.Resources.Statistic_Computers;
                    break;
            }

            // The total is read from the first entry, so every entry is taken to carry the same
            // total; an empty array counts as zero.
            int total = statistics.Length == 0 ? 0 : statistics[0].Total;
            ChartTitle chartTitle = new ChartTitle();
            // The title is the upper-cased title text, then two spaces, a dash and two spaces,
            // then the upper-cased total label followed by DoubleDot, the number and the
            // upper-cased unit, all taken from resources.
            chartTitle.Text = string.Format("{0}  -  {1}{2} {3} {4}", title.ToUpper(), Properties.Resources.Total.ToUpper(),
                Properties.Resources.DoubleDot, total, unit.ToUpper());
            chart.Titles.Clear();
            chart.Titles.Add(chartTitle);
            chart.Legend.Visible = false;
            if (total == 0)
            {
                // Replaces the title with three lines (the title, a blank line and the no-data
                // text) and returns before any series is built.
                chartTitle.Lines = new[] { chartTitle.Text, string.Empty, Properties.Resources.NoDataToDisplay };
                return;
            }

            List<UserLockServer.Statistic> shown = new List<UserLockServer.Statistic>();
            foreach (UserLockServer.Statistic statistic in statistics)
            {
                // Zero counts are dropped so the pie has no empty slices; for example, counts 5, 0
                // and 7 give two slices.
                if (statistic.Count != 0)
                {
                    shown.Add(statistic);
                }
            }
            Series series = new Series(title);
            series.View = new PieSeriesView();
            // These member names refer to properties of Statistic and are read from each list
            // item. The label pattern shows a slice as, for example, "Name: 7", and slices are
            // sorted by value, largest first.
            series.ArgumentDataMember = "StatisticName";
            series.ValueDataMembers.AddRange(new[] { "Count" });
            series.Label.PointOptions.Pattern = "{A}: {V}";
            series.SeriesPointsSorting = SortingMode.Descending;
            chart.Series.Clear();
            chart.Series.Add(series);
            chart.DataSource = shown;
        }
    }
}
