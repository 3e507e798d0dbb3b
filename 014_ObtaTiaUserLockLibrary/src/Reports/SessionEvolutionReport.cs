/*
 * Builds a session-count report that shows either a step-line chart over raw timestamps or a
 * range-bar chart over grouped periods, with optional min/max tables below. The constructor with
 * arguments stores the group mode and sets which header and detail cells appear. Each time
 * GroupHeader1 prints, its BeforePrint handler chooses one of the two charts from that mode.
 * SetChartData then binds the chosen chart's series, builds its axis and applies a one-entry
 * palette.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraReports.UI;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.DatabaseHelper;
using DevExpress.XtraCharts;
using System.Drawing;
using DevExpress.XtraReports.Parameters;

namespace ObtaTia.UserLockLibrary.Reports
{
    public partial class SessionEvolutionReport : ObtaTia.DocumentConfigurations.EventReportBase
    {
        public SessionEvolutionReport()
        {
            this.InitializeComponent();
            // Printing the chart header once rather than on every page keeps the charts from
            // repeating.
            GroupHeader1.RepeatEveryPage = false;
        }

        public SessionEvolutionReport(bool displayDetails, GroupMode groupMode)
            : this()
        {
            // When details are off, both the three side-by-side header tables and the detail table
            // are hidden, and the zero heights below keep their bands from taking up blank space.
            xrGH3Table1.Visible = xrGH3Table2.Visible = xrGH3Table3.Visible = displayDetails;
            xrDetailTable1.Visible = displayDetails;
            if (!displayDetails)
            {
                GroupHeader3.Height = 0;
                Detail.Height = 0;
            }
            this._GroupModeConfig = groupMode;
            // The header label is looked up by the enum's integer value, so GroupModeId must have
            // an entry at every GroupMode position.
            xrCell1GH3.Text = xrCell2GH3.Text = xrCell3GH3.Text = UserLockFieldTranslator.GroupModeId[(int)groupMode];
            // Without grouping each row carries one count, so the Max. columns are hidden and the
            // Min. header is renamed to a plain session count.
            bool updMinMaxSessionCount = (groupMode != GroupMode.None);
            xrCellMax1GH3.Visible = xrCellMax2GH3.Visible = xrCellMax3GH3.Visible = updMinMaxSessionCount;
            xrCellMaxDetail.Visible = updMinMaxSessionCount;
            if (!updMinMaxSessionCount)
            {
                xrCellMin1GH3.Text = xrCellMin2GH3.Text = xrCellMin3GH3.Text = Properties.Resources.SessionsCount;
            }
        }

        public GroupMode GroupModeConfig { get { return _GroupModeConfig; } }

        private void GroupHeader1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // GroupMode.None uses the step line over exact times; every other mode uses the range
            // bars over period labels.
            SetChartData((this.GroupModeConfig == GroupMode.None) ? xrChartStepLine : xrChartRangeBar);
        }

        private void SetChartData(XRChart xrChart)
        {
            // The chosen chart is always moved to the top slot at (8,8) with the range-bar size,
            // whichever chart it is.
            xrChart.Visible = true;
            xrChart.Location = new Point(8, 8);
            xrChart.Size = new Size(975, 383);
            GroupHeader1.Height = 0;
            // Titles[0] is written next, so a title is added first if the chart has none.
            if (xrChart.Titles.Count <= 0)
                xrChart.Titles.Add(new ChartTitle());
            xrChart.Titles[0].Text = Properties.Resources.SessionEvolutionConfig_Title;
            XYDiagram diagram;
            ((XYDiagram)xrChart.Diagram).AxisY.Title.Text = "Session(s)";
            switch (this.GroupModeConfig)
            {
                case GroupMode.Day:
                case GroupMode.Month:
                case GroupMode.Quarter:
                case GroupMode.Semester:
                case GroupMode.Year:
                    // xrChart.Visible was just set to true, so this hides the step-line chart.
                    this.xrChartStepLine.Visible = !xrChart.Visible;

                    xrChart.DataSource = this.DataSource;
                    xrChart.Series[0].ArgumentScaleType = ScaleType.Qualitative;
                    xrChart.Series[0].ArgumentDataMember = "QueryResult.DisplayTime";
                    xrChart.Series[0].ValueScaleType = ScaleType.Numerical;
                    xrChart.Series[0].ValueDataMembers.Clear();
                    // Series 0 spans SessionCountMin_0 to SessionCountMin and series 1 spans
                    // SessionCountMin to SessionCountMax, so the overlapped bars show the minimum
                    // band with the min-to-max band above it.
                    xrChart.Series[0].ValueDataMembers.AddRange(new String[] { "QueryResult.SessionCountMin_0", "QueryResult.SessionCountMin" });

                    xrChart.Series[1].ArgumentScaleType = ScaleType.Qualitative;
                    xrChart.Series[1].ArgumentDataMember = "QueryResult.DisplayTime";
                    xrChart.Series[1].ValueScaleType = ScaleType.Numerical;
                    xrChart.Series[1].ValueDataMembers.Clear();
                    xrChart.Series[1].ValueDataMembers.AddRange(new String[] { "QueryResult.SessionCountMin", "QueryResult.SessionCountMax" });
                    ((XYDiagram)xrChart.Diagram).AxisX.Tickmarks.MinorVisible = false;

                    xrChart.Series[0].Name = "Min.";
                    xrChart.Series[1].Name = "Max.";

                    break;

                case GroupMode.None:
                    // Likewise hides the range-bar chart.
                    this.xrChartRangeBar.Visible = !xrChart.Visible;

                    xrChart.Series[0].ArgumentScaleType = ScaleType.DateTime;
                    xrChart.Series[0].ArgumentDataMember = "QueryResult.Time";
                    xrChart.Series[0].ValueScaleType = ScaleType.Numerical;
                    xrChart.Series[0].ValueDataMembers.Clear();
                    xrChart.Series[0].ValueDataMembers.AddRange(new String[] { "QueryResult.SessionCountMax" });

                    diagram = (XYDiagram)xrChart.Diagram;
                    diagram.AxisX.DateTimeScaleOptions.MeasureUnit = DateTimeMeasureUnit.Minute;
                    diagram.AxisX.Label.DateTimeOptions.Format = DateTimeFormat.Custom;
                    // The "g" format shows the general date with a short time.
                    diagram.AxisX.Label.DateTimeOptions.FormatString = "g";
                    // With no rows, Select returns an empty array, so the axis setup is skipped.
                    // The third column must hold a DateTime.
                    if (((DataSet)this.DataSource).Tables[0].Rows.Count == 0)
                    {
                        xrChart.Series[0].Name = Properties.Resources.SessionsCount;
                        break;
                    }
                    DateTime MinXvalue = (DateTime)((DataSet)this.DataSource).Tables[0].Select("", "Time ASC")[0].ItemArray[2];
                    DateTime MaxXvalue = (DateTime)((DataSet)this.DataSource).Tables[0].Select("", "Time DESC")[0].ItemArray[2];
                    // Drops the minutes and seconds, e.g. 10:35:12 becomes 10:00:00.
                    MinXvalue = MinXvalue.Subtract(new TimeSpan(0, MinXvalue.Minute, MinXvalue.Second));
                    // Subtracting a TimeSpan of minus one hour plus the minutes and seconds rounds
                    // up to the next hour, e.g. 10:35:12 minus (-24m48s) gives 11:00:00.
                    MaxXvalue = MaxXvalue.Subtract(new TimeSpan(-1, MaxXvalue.Minute, MaxXvalue.Second));
                    diagram.AxisX.Range.SetMinMaxValues((object)MinXvalue, (object)MaxXvalue);
                    double i = diagram.AxisX.Range.MinValueInternal;
                    diagram.AxisX.CustomLabels.Clear();
                    // The thresholds below treat this range width as minutes, so 2880 is 48 hours.
                    // For example, 10:00 to 11:00 the next day gives 1500, which falls in the
                    // first case and yields hourly labels.
                    double time_section = diagram.AxisX.Range.MaxValueInternal - diagram.AxisX.Range.MinValueInternal;
                    double sectionMinutes = 60;
                    if (time_section <= 2880)
                        sectionMinutes = 60;
                    else if (time_section > 2880 && time_section <= 4320)
                        sectionMinutes = 2 * 60; //display 2 hours
                    else if (time_section > 4320 && time_section <= 7110) //5 days
                        sectionMinutes = 4 * 60;
                    else if (time_section > 7110 && time_section <= 11520)//8 days 
                        sectionMinutes = 8 * 60;
                    else if (time_section > 11520 && time_section <= 17280)//12 days
                        sectionMinutes = 12 * 60;
                    else if (time_section > 17280 && time_section <= 43200)//30 days
                        sectionMinutes = 24 * 60;
                    else
                        sectionMinutes = 2 * 24 * 60;

                    // Labels are placed at whole multiples of sectionMinutes from the hour-aligned
                    // MinXvalue. Each label's text is that DateTime's default ToString.
                    double t = diagram.AxisX.Range.MinValueInternal;
                    int labelIndex = 0;
                    while (t <= diagram.AxisX.Range.MaxValueInternal)
                    {
                        diagram.AxisX.CustomLabels.Add(new CustomAxisLabel(MinXvalue.AddMinutes(sectionMinutes * labelIndex).ToString(), MinXvalue.AddMinutes(sectionMinutes * labelIndex)));
                        // t is computed from labelIndex before the increment, so it follows one
                        // step behind the label that was just added.
                        t = i + (sectionMinutes * labelIndex);
                        labelIndex++;
                    }

                    xrChart.Series[0].Name = Properties.Resources.SessionsCount;
                    break;
            }

            //Set Palette
            Palette customPalette = new Palette("MyPalette", new PaletteEntry[]
            {
                //default palette for series 1
                new PaletteEntry(Color.FromArgb(170, 205, 82), Color.FromArgb(115, 167, 30)),
            });
            // The palette is added only when its name is not yet registered, so later BeforePrint
            // calls reuse the copy already registered.
            if (Array.IndexOf(xrChart.PaletteRepository.RegisteredPaletteNames, "MyPalette") < 0)
            {
                xrChart.PaletteRepository.Add("MyPalette", customPalette);
            }
            xrChart.PaletteName = "MyPalette";
        }
    }
}
