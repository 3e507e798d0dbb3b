/*
 * Builds a grouped report of remote access session times: for each group it charts session hours
 * over time and fills a footer subreport with received and sent data for the same group. The
 * constructor with arguments runs the parent query once into _QueryTable. GroupHeader1_BeforePrint
 * then reads the current group value, filters the main chart to it and calls SetDataSubReport,
 * which copies that group's rows into a new subreport and records the first start and last stop
 * dates. Only after that does it set the main chart's scale and title. CustomLabelsAxisX thins the
 * X axis labels for both charts, and the detail cells' BeforePrint handlers turn day fractions
 * into hh:mm:ss and strip the time from day dates.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using ObtaTia.DocumentConfigurations;
using ObtaTia.RemoteAccessLibrary.DatabaseHelper;
using ObtaTia.RemoteAccessLibrary.Properties;
using ObtaTia.DocumentLibrary;
using DevExpress.XtraReports.UI;
using DevExpress.XtraCharts;

namespace ObtaTia.RemoteAccessLibrary.Reports
{
    /// <summary>
    /// Report showing the evolution of remote access session times.
    /// </summary>
    public class RasSessionStatisticsEvolutionReportBase : EventReportBase
    {
        /// <summary>
        /// Datatable for all results
        /// </summary>
        private DataTable _QueryTable = null;
        /// <summary>
        /// Connection string from stats module
        /// </summary>
        private string m_ConnectionString = null;
        /// <summary>
        /// DatabaseProvider type from stats module
        /// </summary>
        private string m_DatabaseProvider = null;
        /// <summary>
        /// Value of the ValueGroupField column for the group being printed, set in
        /// GroupHeader1_BeforePrint; empty means SetDataSubReport uses every row of _QueryTable.
        /// </summary>
        private string m_ResultFieldName = null;
        /// <summary>
        /// Date start to display
        /// </summary>
        private string m_DateStart = null;
        /// <summary>
        /// Date stop to display
        /// </summary>
        private string m_DateStop = null;
        /// <summary>
        ///Display data by group display criteria    
        /// </summary>
        private int m_DisplayBy = 0;
        /// <summary>
        /// Name of the column that separates groups; when empty, neither the chart nor the
        /// subreport rows are filtered.
        /// </summary>
        private string m_ValueGroupField = string.Empty;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Data source given to the report in InitializeComponent; GroupHeader1_BeforePrint later
        /// binds xrChart1 to whatever DataSource holds.
        /// </summary>
        private ObtaTia.RemoteAccessLibrary.DatabaseHelper.QueryRemoteAccessDesign queryEventDesign1;
        /// <summary>
        /// Chart placed in GroupHeader1; its series, scale, labels and title are reconfigured on
        /// every group header.
        /// </summary>
        private DevExpress.XtraReports.UI.XRChart xrChart1;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrCellOnlyDateStart;
        private DevExpress.XtraReports.UI.XRTableCell xrCellTempsSession;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader3;
        /// <summary>
        /// Placed in GroupFooter1; its ReportSource is replaced by a freshly built subreport for
        /// each group, or it is hidden when the group has no rows.
        /// </summary>
        internal DevExpress.XtraReports.UI.XRSubreport xrSubreport1;
        private DevExpress.XtraReports.UI.XRTable xrTable6;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow6;
        /// <summary>
        /// xrCellGH1 to xrCellGH5 all receive the same period caption in GroupHeader1_BeforePrint.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell xrCellGH1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRTable xrTable10;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow10;
        private DevExpress.XtraReports.UI.XRTableCell xrCellGH5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell15;
        private DevExpress.XtraReports.UI.XRTable xrTable9;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow9;
        private DevExpress.XtraReports.UI.XRTableCell xrCellGH4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell13;
        private DevExpress.XtraReports.UI.XRTable xrTable8;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow8;
        private DevExpress.XtraReports.UI.XRTableCell xrCellGH3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell11;
        private DevExpress.XtraReports.UI.XRTable xrTable7;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow7;
        private DevExpress.XtraReports.UI.XRTableCell xrCellGH2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;

        /// <summary>
        /// Constructor (must keep this)
        /// </summary>
        public RasSessionStatisticsEvolutionReportBase()
        {
            InitializeComponent();
            // The chart header prints once per group instead of being repeated at the top of every
            // page of that group.
            GroupHeader1.RepeatEveryPage = false;
        }
        
        #region Public Properties
        /// <summary>
        /// DataGroup to show
        /// </summary>
        public string ValueGroupField
        {
            get { return m_ValueGroupField; }
            set { m_ValueGroupField = value; }
        }
        
        /// <summary>
        /// Display by day/month/year/...
        /// </summary>
        public int DisplayBy
        {
            // 0 is day, 1 is month, 2 is hour and 3 is year; any other value skips the scale
            // settings and falls into the row-count labelling in CustomLabelsAxisX.
            get { return m_DisplayBy; }
            set { m_DisplayBy = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Report with database connection settings to get result in the properties call to Drill report to get details.
        /// </summary>
        /// <param name="valueGroupField">Group field to show like statparm.Attributes[DatabaseOrder_Result] item from @STATSETTING</param>
        /// <param name="displayBy">Display data by hours, day, month, year</param>
        /// <param name="connectionString">originals stats module (parent) connexion string.</param>
        /// <param name="databaseProvider">originals stats module (parent) database provider </param>
        /// <param name="query">Previous query excecuted by the parent report</param>
        public RasSessionStatisticsEvolutionReportBase(string valueGroupField, int displayBy, string connectionString
            , string databaseProvider, string query)
            : this()
        {
            ValueGroupField = valueGroupField;
            DisplayBy = displayBy;
            m_ConnectionString = connectionString;
            m_DatabaseProvider = databaseProvider;
            // Only this constructor fills _QueryTable, which holds rows for all groups and is
            // filtered per group in SetDataSubReport; the parameterless constructor leaves it
            // null.
            _QueryTable = new QueryRemoteAccessTable(m_ConnectionString, m_DatabaseProvider, query);
        }
        #endregion
        /// <summary>
        /// Set datasource to subreport.
        /// </summary>
        private void SetDataSubReport()
        {
            // Works on a view so the full _QueryTable stays intact for later groups.
            DataView dv = new DataView(_QueryTable);
            if (!string.IsNullOrEmpty(m_ResultFieldName))
            {
                // Single quotes in the group value are doubled so the RowFilter literal stays
                // valid, e.g. O'Hare becomes 'O''Hare'.
                dv.RowFilter = String.Format("{0} = '{1}'", ValueGroupField, m_ResultFieldName.Replace("'", "''"));
            }
            // ToTable copies the matching rows into a new table that can be renamed and put in its
            // own DataSet without touching _QueryTable.
            DataTable dt = dv.ToTable();
            int countRowsTable = dt.Rows.Count;
            if (countRowsTable > 0)
            {
                // The period shown in both chart titles comes from the first row's DateStart and
                // the last row's DateStop, so it relies on the rows arriving in date order.
                m_DateStart = dt.Rows[0]["DateStart"].ToString();
                m_DateStop = dt.Rows[countRowsTable - 1]["DateStop"].ToString();
                // A new subreport is built for each group, so settings from the previous group
                // never carry over.
                RasSessionStatisticsEvolutionSubReportBase subReport = new RasSessionStatisticsEvolutionSubReportBase(DisplayBy);
                DataSet resultDS = new DataSet();
                resultDS.Tables.Add(dt);
                // Every data member below is written as "QueryResult.<column>", so the table must
                // carry this name.
                resultDS.Tables[0].TableName = "QueryResult";
                subReport.DataSource = resultDS;
                subReport.xrChart1.DataSource = resultDS;

                subReport.xrChart1.Titles[0].Text = string.Format("{2}: {0} {3} {1}", m_DateStart, m_DateStop,
                    Resources.SentReceivedEvolution, Resources.to);

                // Month and hour share a qualitative axis; only day and year overwrite the
                // subreport's first header caption.
                switch (DisplayBy)
                {
                    case 0: // day
                        subReport.xrChart1.Series[0].ArgumentScaleType = ScaleType.DateTime;
                        subReport.xrChart1.Series[0].Label.PointOptions.ArgumentDateTimeOptions.Format = DevExpress.XtraCharts.DateTimeFormat.ShortDate;
                        subReport.xrChart1.Series[1].ArgumentScaleType = ScaleType.DateTime;
                        subReport.xrChart1.Series[1].Label.PointOptions.ArgumentDateTimeOptions.Format = DevExpress.XtraCharts.DateTimeFormat.ShortDate;
                        subReport.xrCellSubGH1.Text = "Day";
                        break;
                    case 1: // month
                    case 2: // hour
                        subReport.xrChart1.Series[0].ArgumentScaleType = ScaleType.Qualitative;
                        subReport.xrChart1.Series[0].Label.PointOptions.ArgumentNumericOptions.Format = NumericFormat.General;
                        subReport.xrChart1.Series[1].ArgumentScaleType = ScaleType.Qualitative;
                        subReport.xrChart1.Series[1].Label.PointOptions.ArgumentNumericOptions.Format = NumericFormat.General;
                        break;
                    case 3: // year
                        subReport.xrChart1.Series[0].ArgumentScaleType = ScaleType.Numerical;
                        subReport.xrChart1.Series[0].Label.PointOptions.ArgumentNumericOptions.Format = NumericFormat.Number;
                        subReport.xrChart1.Series[0].Label.PointOptions.ArgumentNumericOptions.Precision = 0;
                        subReport.xrChart1.Series[1].ArgumentScaleType = ScaleType.Numerical;
                        subReport.xrChart1.Series[1].Label.PointOptions.ArgumentNumericOptions.Format = NumericFormat.Number;
                        subReport.xrChart1.Series[1].Label.PointOptions.ArgumentNumericOptions.Precision = 0;
                        subReport.xrCellSubGH1.Text = "Year";
                        break;
                    default:
                        break;
                }

                // The subreport chart is bound to a DataSet, so CustomLabelsAxisX reads its
                // QueryResult table; rows exist here, which the day branch needs.
                CustomLabelsAxisX(subReport.xrChart1, DisplayBy);

                // The second and third header captions copy the first, whatever it was left as for
                // the chosen period.
                subReport.xrCellSubGH2.Text = subReport.xrCellSubGH3.Text
                    = subReport.xrCellSubGH1.Text;

                // Series 0 plots TotalKoReceived and series 1 plots TotalKoSend, both against
                // OnlyDateStart, matching the Received and Sent names set just below.
                subReport.xrChart1.Series[0].ArgumentDataMember = "QueryResult.OnlyDateStart";
                subReport.xrChart1.Series[0].ValueDataMembers.Clear();
                subReport.xrChart1.Series[0].ValueDataMembers.AddRange(new string[] { "QueryResult.TotalKoReceived" });
                subReport.xrChart1.Series[1].ArgumentDataMember = "QueryResult.OnlyDateStart";
                subReport.xrChart1.Series[1].ValueDataMembers.Clear();
                subReport.xrChart1.Series[1].ValueDataMembers.AddRange(new string[] { "QueryResult.TotalKoSend" });
                ((XYDiagram)subReport.xrChart1.Diagram).AxisY.Title.Text = Resources.Data_MB;
                subReport.xrChart1.Series[0].Name = Resources.Received;
                subReport.xrChart1.Series[1].Name = Resources.Sent;
                xrSubreport1.ReportSource = subReport;
                xrSubreport1.Visible = true;

                // The palette is added to this report's own chart; the name check stops it from
                // being registered again on each later group header.
                string paletteName = "MyPalette";
                Palette palette = new Palette(paletteName,
                    new PaletteEntry[] {
               new PaletteEntry( System.Drawing.Color.FromArgb(170, 205, 82), System.Drawing.Color.FromArgb(115, 167, 30) ),
               new PaletteEntry( System.Drawing.Color.FromArgb(247, 224, 135), System.Drawing.Color.FromArgb(232, 169, 38) ),
               new PaletteEntry( System.Drawing.Color.FromArgb(209, 174, 140), System.Drawing.Color.FromArgb(172, 121, 79) ),
               new PaletteEntry( System.Drawing.Color.FromArgb(176, 150, 126), System.Drawing.Color.FromArgb(144, 114, 87) ),
               new PaletteEntry( System.Drawing.Color.FromArgb(126, 134, 166), System.Drawing.Color.FromArgb(97, 106, 140) ),
               new PaletteEntry( System.Drawing.Color.FromArgb(161, 187, 210), System.Drawing.Color.FromArgb(124, 157, 187) )
               }
                    );
                if (Array.IndexOf(this.xrChart1.PaletteRepository.RegisteredPaletteNames, paletteName) < 0)
                {
                    this.xrChart1.PaletteRepository.Add(paletteName, palette);
                }
                this.xrChart1.PaletteName = "MyPalette";
            }
            else
            {
                // With no rows, m_DateStart and m_DateStop keep their previous values, and the
                // main chart title below uses them.
                xrSubreport1.Visible = false;
            }
        }

        /// <summary>
        /// Get data, value and set data source to xrchart.
        /// </summary>
        /// <param name="sender">sender of event GroupHeader1_BeforePrint</param>
        /// <param name="e">data argument PrintEventArgs event</param>
        private void GroupHeader1_BeforePrint(object sender, PrintEventArgs e)
        {
            if (!string.IsNullOrEmpty(ValueGroupField))
            {
                // The value for the current group is kept in m_ResultFieldName so SetDataSubReport
                // can filter the subreport rows the same way.
                m_ResultFieldName = GetCurrentColumnString(ValueGroupField);
                // Set datafilter for subgroup.
                xrChart1.Series[0].DataFilters.Clear();
                // The chart is bound to the whole data source, so this filter limits series 0 to
                // rows whose group column equals the current value.
                xrChart1.Series[0].DataFilters.AddRange(new DataFilter[] { 
                    new DataFilter(string.Format("QueryResult.{0}", ValueGroupField), "System.String", DataFilterCondition.Equal, m_ResultFieldName) });
            }
            else
            {
                m_ResultFieldName = string.Empty;
            }

            // Must run before the title is set, because it fills m_DateStart and m_DateStop.
            SetDataSubReport();
            // The casts that follow assume the data source is a DataSet holding a QueryResult
            // table.
            this.xrChart1.DataSource = this.DataSource;
            // add time column in hours.
            if (!((DataSet)xrChart1.DataSource).Tables["QueryResult"].Columns.Contains("TempsSessionHeures"))
            {
                ((DataSet)xrChart1.DataSource).Tables["QueryResult"].Columns.Add(
                    "TempsSessionHeures", System.Type.GetType("System.Double"));
            }
            // TempsSession holds days, so each row is recomputed in hours for every group header,
            // e.g. 0.5 becomes 12.
            foreach (DataRow row in ((DataSet)xrChart1.DataSource).Tables["QueryResult"].Rows)
            {
                row["TempsSessionHeures"] = Convert.ToDouble(row["TempsSession"]) * 24;
            }

            // The main chart has a single series, so only series 0 gets the scale settings.
            switch (DisplayBy)
            {
                case 0: // day
                    xrChart1.Series[0].ArgumentScaleType = ScaleType.DateTime;
                    xrChart1.Series[0].Label.PointOptions.ArgumentDateTimeOptions.Format = DevExpress.XtraCharts.DateTimeFormat.ShortDate;
                    break;
                case 1: // month
                case 2: // hour
                    xrChart1.Series[0].ArgumentScaleType = ScaleType.Qualitative;
                    xrChart1.Series[0].Label.PointOptions.ArgumentNumericOptions.Format = NumericFormat.General;
                    break;
                case 3: // year
                    xrChart1.Series[0].ArgumentScaleType = ScaleType.Numerical;
                    xrChart1.Series[0].Label.PointOptions.ArgumentNumericOptions.Format = NumericFormat.Number;
                    xrChart1.Series[0].Label.PointOptions.ArgumentNumericOptions.Precision = 0;
                    break;
                default:
                    break;
            }
            
            /* Labels */
            CustomLabelsAxisX(xrChart1, DisplayBy);

            // The caption for all five header cells is looked up by the DisplayBy index.
            xrCellGH1.Text = xrCellGH2.Text = xrCellGH3.Text = xrCellGH4.Text = xrCellGH5.Text
                = RemoteAccessFieldTranslator.DisplayDateId[DisplayBy];

            // set field datamember. Make the link to the datatable create for "xrChart1" chart.
            xrChart1.Series[0].ArgumentDataMember = "QueryResult.OnlyDateStart";
            xrChart1.Series[0].ValueDataMembers.Clear();
            // Plots the hour column added above rather than the raw day fraction.
            xrChart1.Series[0].ValueDataMembers.AddRange(new string[] { "QueryResult.TempsSessionHeures" });
            // Set Title chart
            xrChart1.Titles[0].Text = string.Format("{2}: {0} {3} {1}", m_DateStart, m_DateStop,
                Resources.SessionsEvolution, Resources.to);
            ((XYDiagram)xrChart1.Diagram).AxisY.Title.Text = Resources.Time_Hours;
            // The series name appears in the legend.
            xrChart1.Series[0].Name = Resources.Time;
        }

        /// <summary>
        /// Create custom labels by daydate/display by time.
        /// </summary>
        /// <param name="xrChart">concern chart</param>
        /// <param name="displayBy">
        /// <para>0 = Day</para>
        /// <para>1 = Month</para>
        /// <para>2 = Hour</para>
        /// <para>3 = Year</para>
        /// <para>x = CurrentDate (use in Month view)</para>
        /// </param>
        private void CustomLabelsAxisX(XRChart xrChart, int displayBy)
        {
            // Both charts are built with an XY diagram, so the cast holds for either caller.
            XYDiagram xyDiagram = (XYDiagram)xrChart.Diagram;

            int rowCount = 0;
            int minorCount = 0;
            DataTable resultDT = null;
            // A chart bound directly to a DataTable is read as is; otherwise the QueryResult table
            // of the bound DataSet is used.
            System.Type dsType = xrChart.DataSource.GetType();
            if (dsType.Name == "DataTable")
            {   // for subreport : (subreports) they have another binding for data to chart
                resultDT = (DataTable)xrChart.DataSource;
            }
            else
            {
                resultDT = ((DataSet)xrChart.DataSource).Tables["QueryResult"];
            }
            switch (displayBy)
            {
                case 0: // day
                    // Takes the first column of the earliest and latest rows by OnlyDateStart and
                    // casts it to DateTime; on an empty table Select returns no rows and indexing
                    // [0] throws.
                    object dataRowMinOD = resultDT.Select("", "OnlyDateStart ASC")[0].ItemArray[0];
                    object dataRowMaxOD = resultDT.Select("", "OnlyDateStart DESC")[0].ItemArray[0];

                    // set max value : add one day case where min value = max value.
                    if ((DateTime)dataRowMinOD == (DateTime)dataRowMaxOD)
                    {
                        // A single date would give a zero-width range, so the end is pushed out
                        // one day.
                        dataRowMaxOD = ((DateTime)dataRowMaxOD).AddDays(1);
                    }

                    ((AxisX)xyDiagram.AxisX).Range.Auto = false;

                    // Ticks converted to days give the span that decides whether the bar view gets
                    // extra room.
                    double minDate = new TimeSpan(((DateTime)dataRowMinOD).Ticks).TotalDays;
                    double maxDate = new TimeSpan(((DateTime)dataRowMaxOD).Ticks).TotalDays;

                    if (xrChart.Series[0].View.GetType() == typeof(SideBySideBarSeriesView)
                        && (maxDate - minDate) > 40) { // find a number for display bar in sidebyside format with numeric axis
                        // Side-by-side bars over more than 40 days get one extra day on each side,
                        // with side margins turned off.
                        dataRowMinOD = ((DateTime)dataRowMinOD).AddDays(-1);
                        dataRowMaxOD = ((DateTime)dataRowMaxOD).AddDays(1);

                        ((AxisX)xyDiagram.AxisX).Range.SetMinMaxValues(dataRowMinOD, dataRowMaxOD);
                        ((AxisX)xyDiagram.AxisX).Range.SideMarginsEnabled = false;
                    } else 
                    {
                        ((AxisX)xyDiagram.AxisX).Range.SetMinMaxValues(dataRowMinOD, dataRowMaxOD);
                    }

                    // Setting labels
                    double minDateInternalStart = ((AxisX)xyDiagram.AxisX).Range.MinValueInternal;
                    double minDateInternalIncrement = minDateInternalStart;
                    ((AxisX)xyDiagram.AxisX).CustomLabels.Clear();
                    double valueDifferenceDate = ((AxisX)xyDiagram.AxisX).Range.MaxValueInternal - ((AxisX)xyDiagram.AxisX).Range.MinValueInternal;
                    // Spans of up to 40 internal units keep the automatic labels, hide minor ticks
                    // and return before MinorCount is set.
                    if (valueDifferenceDate <= 40)
                    {
                        ((AxisX)xyDiagram.AxisX).Tickmarks.MinorVisible = false;
                        return;
                    }
                    // For a span of 100, minorCount is 2, so a label goes every 3 days.
                    minorCount = (int)Math.Floor((decimal)(valueDifferenceDate / 40));
                    double axisLabelIncrement = ((AxisX)xyDiagram.AxisX).Range.MinValueInternal;
                    int i = 0;
                    // With step 3 over a span of 100, labels go at min, min+3, up to min+102,
                    // because the test checks the position of the label just added.
                    while (axisLabelIncrement <= ((AxisX)xyDiagram.AxisX).Range.MaxValueInternal)
                    {
                        CustomAxisLabel dateLabel = new CustomAxisLabel(
                            ((DateTime)dataRowMinOD).AddDays((minorCount + 1) * i).ToShortDateString(),
                            ((DateTime)dataRowMinOD).AddDays((minorCount + 1) * i));
                        ((AxisX)xyDiagram.AxisX).CustomLabels.Add(dateLabel);
                        axisLabelIncrement = minDateInternalIncrement + ((minorCount + 1) * i);
                        i++;
                    }
                    break;
                case 1: // month
                case 3: // year
                case 2: // hour
                default: // default
                    // Up to 30 rows keep the automatic labels and hide minor ticks, returning
                    // before MinorCount is set.
                    if (resultDT.Rows.Count <= 30)
                    {
                        ((AxisX)xyDiagram.AxisX).Tickmarks.MinorVisible = false;
                        return;
                    }
                    // Integer division already drops the fraction, e.g. 75 rows give 2.
                    minorCount = (int)Math.Floor((decimal)(resultDT.Rows.Count / 30));
                    // Setting labels
                    bool alertNum = true;
                    foreach (DataRow row in resultDT.Rows)
                    {
                        // Text and axis value are both the OnlyDateStart string, matching the
                        // qualitative argument.
                        CustomAxisLabel dateLabel = new CustomAxisLabel(row["OnlyDateStart"].ToString(), row["OnlyDateStart"].ToString());
                        dateLabel.Visible = alertNum;
                        ((AxisX)xyDiagram.AxisX).CustomLabels.Add(dateLabel);
                        // rowCount cycles from 0 to minorCount; with minorCount 2 visibility runs
                        // shown, hidden, hidden, shown, so one label in every minorCount + 1 rows
                        // is visible.
                        if (rowCount == 0 || rowCount == minorCount)
                        {
                            alertNum = !alertNum;
                        }

                        if (rowCount == minorCount)
                        {
                            rowCount = 0;
                        }
                        else
                        {
                            rowCount++;
                        }
                    }
                    break;
            }

            ((AxisX)xyDiagram.AxisX).MinorCount = minorCount;
        }

        /// <summary>
        /// Format tempssession in time hh:mm:ss specific to RAS
        /// </summary>
        /// <param name="xrCell">xr table cell contains time in double</param>
        private void TransformStringToTime(XRTableCell xrCell)
        {
            // An empty cell prints " -- " instead of a time.
            if (string.IsNullOrEmpty(xrCell.Text))
            {
                xrCell.Text = " -- ";
            }
            else
            {
                // The text is read as a number of days, so 1.5 prints 36:00:00 and 0.0625 prints
                // 01:30:00; hours use TotalHours and can exceed 24.
                System.TimeSpan t = System.TimeSpan.FromDays(Convert.ToDouble(xrCell.Text));
                xrCell.Text = string.Format("{0}:{1}:{2}",
                    ((t.TotalHours < 10 ? "0" : string.Empty) + Convert.ToString((int)t.TotalHours)),
                    ((t.Minutes < 10 ? "0" : string.Empty) + t.Minutes.ToString()),
                    ((t.Seconds < 10 ? "0" : string.Empty) + t.Seconds.ToString()));
            }
        }
        /// <summary>
        /// Before printing format for xrCellTempsSession
        /// </summary>
        /// <param name="sender">xrCellTempsSession</param>
        /// <param name="e">paramaters</param>
        private void xrCellTempsSession_BeforePrint(object sender, PrintEventArgs e)
        {
            // Runs for each detail row after the TempsSession binding has filled the cell.
            TransformStringToTime(xrCellTempsSession);
        }
        /// <summary>
        /// Delete time in DateOnly when we display in Day
        /// </summary>
        /// <param name="sender">xrCellOnlyDateStart</param>
        /// <param name="e">parameters</param>
        private void xrCellOnlyDateStart_BeforePrint(object sender, PrintEventArgs e)
        {
            if (DisplayBy == 0)
            {
                // Day mode cuts the text at its first space, keeping only the date part, so the
                // bound text must contain a space.
                this.xrCellOnlyDateStart.Text = this.xrCellOnlyDateStart.Text.Remove(
                    this.xrCellOnlyDateStart.Text.IndexOf(" "));
            }
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container when it exists, then lets the base report release
            // the bands and controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RasSessionStatisticsEvolutionReportBase));
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel1 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
            DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel2 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
            DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
            this.queryEventDesign1 = new ObtaTia.RemoteAccessLibrary.DatabaseHelper.QueryRemoteAccessDesign();
            this.xrChart1 = new DevExpress.XtraReports.UI.XRChart();
            this.xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrCellOnlyDateStart = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCellTempsSession = new DevExpress.XtraReports.UI.XRTableCell();
            this.GroupHeader3 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrTable10 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow10 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrCellGH5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell15 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable9 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow9 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrCellGH4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell13 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable8 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow8 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrCellGH3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell11 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable7 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow7 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrCellGH2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell9 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable6 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow6 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrCellGH1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrSubreport1 = new DevExpress.XtraReports.UI.XRSubreport();
            ((System.ComponentModel.ISupportInitialize)(this.queryEventDesign1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrChart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrChart1});
            resources.ApplyResources(this.GroupHeader1, "GroupHeader1");
            this.GroupHeader1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("szField", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader1.Level = 1;
            this.GroupHeader1.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.GroupHeader1_BeforePrint);
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrSubreport1});
            resources.ApplyResources(this.GroupFooter1, "GroupFooter1");
            this.GroupFooter1.Level = 1;
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable2});
            resources.ApplyResources(this.Detail, "Detail");
            this.Detail.MultiColumn.ColumnCount = 5;
            this.Detail.MultiColumn.ColumnSpacing = 12F;
            this.Detail.MultiColumn.ColumnWidth = 183F;
            this.Detail.MultiColumn.Layout = DevExpress.XtraPrinting.ColumnLayout.AcrossThenDown;
            this.Detail.MultiColumn.Mode = DevExpress.XtraReports.UI.MultiColumnMode.UseColumnWidth;
            this.Detail.SortFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("NumYear", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending),
            new DevExpress.XtraReports.UI.GroupField("NumMonth", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending),
            new DevExpress.XtraReports.UI.GroupField("NumDay", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            // 
            // GroupHeader2
            // 
            this.GroupHeader2.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("szField", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader2.Level = 2;
            // 
            // queryEventDesign1
            // 
            this.queryEventDesign1.ColumnField = null;
            this.queryEventDesign1.ColumnGroupFields = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("queryEventDesign1.ColumnGroupFields")));
            this.queryEventDesign1.Columns = 1;
            this.queryEventDesign1.DataSetName = "NewDataSet";
            this.queryEventDesign1.FieldStat = null;
            resources.ApplyResources(this.queryEventDesign1, "queryEventDesign1");
            this.queryEventDesign1.StatGroupField = null;
            this.queryEventDesign1.StatsOnly = false;
            this.queryEventDesign1.StatsType = ObtaTia.DocumentLibrary.DatabaseHelper.QueryDataSetBase.StatisticsType.None;
            // 
            // xrChart1
            // 
            this.xrChart1.AppearanceNameSerializable = "Pastel Kit";
            resources.ApplyResources(this.xrChart1, "xrChart1");
            this.xrChart1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            ((DevExpress.XtraCharts.Axis2D)(xyDiagram1.AxisX)).Alignment = ((DevExpress.XtraCharts.AxisAlignment)(resources.GetObject("resource.Alignment")));
            xyDiagram1.AxisX.GridSpacingAuto = false;
            xyDiagram1.AxisX.Interlaced = true;
            ((DevExpress.XtraCharts.Axis2D)(xyDiagram1.AxisX)).Label.Angle = ((int)(resources.GetObject("resource.Angle")));
            ((DevExpress.XtraCharts.Axis2D)(xyDiagram1.AxisX)).Label.EnableAntialiasing = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.XtraCharts.Axis2D)(xyDiagram1.AxisX)).Label.NumericOptions.Precision = 0;
            xyDiagram1.AxisX.Range.SideMarginsEnabled = true;
            ((DevExpress.XtraCharts.Axis2D)(xyDiagram1.AxisX)).VisibleInPanesSerializable = "-1";
            ((DevExpress.XtraCharts.Axis2D)(xyDiagram1.AxisY)).Label.Angle = ((int)(resources.GetObject("resource.Angle1")));
            ((DevExpress.XtraCharts.Axis2D)(xyDiagram1.AxisY)).Label.EnableAntialiasing = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram1.AxisY.Range.SideMarginsEnabled = true;
            ((DevExpress.XtraCharts.Axis2D)(xyDiagram1.AxisY)).Title.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font")));
            ((DevExpress.XtraCharts.Axis2D)(xyDiagram1.AxisY)).Title.Visible = true;
            ((DevExpress.XtraCharts.Axis2D)(xyDiagram1.AxisY)).VisibleInPanesSerializable = "-1";
            this.xrChart1.Diagram = xyDiagram1;
            this.xrChart1.Legend.AlignmentHorizontal = ((DevExpress.XtraCharts.LegendAlignmentHorizontal)(resources.GetObject("xrChart1.Legend.AlignmentHorizontal")));
            this.xrChart1.Legend.AlignmentVertical = ((DevExpress.XtraCharts.LegendAlignmentVertical)(resources.GetObject("xrChart1.Legend.AlignmentVertical")));
            this.xrChart1.Legend.Direction = DevExpress.XtraCharts.LegendDirection.LeftToRight;
            this.xrChart1.Legend.EquallySpacedItems = false;
            this.xrChart1.Name = "xrChart1";
            sideBySideBarSeriesLabel1.LineVisible = true;
            series1.Label = sideBySideBarSeriesLabel1;
            series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(series1, "series1");
            this.xrChart1.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1};
            sideBySideBarSeriesLabel2.LineVisible = true;
            this.xrChart1.SeriesTemplate.Label = sideBySideBarSeriesLabel2;
            // 
            // chartTitle1
            // 
            resources.ApplyResources(chartTitle1, "chartTitle1");
            chartTitle1.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.xrChart1.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
        chartTitle1});
            // 
            // xrTable2
            // 
            this.xrTable2.EvenStyleName = "DetailEvenStyle";
            resources.ApplyResources(this.xrTable2, "xrTable2");
            this.xrTable2.Name = "xrTable2";
            this.xrTable2.OddStyleName = "DetailOddStyle";
            this.xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow2});
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrCellOnlyDateStart,
            this.xrCellTempsSession});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 1.4117647058823528D;
            // 
            // xrCellOnlyDateStart
            // 
            resources.ApplyResources(this.xrCellOnlyDateStart, "xrCellOnlyDateStart");
            this.xrCellOnlyDateStart.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrCellOnlyDateStart.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "QueryResult.OnlyDateStart")});
            this.xrCellOnlyDateStart.Name = "xrCellOnlyDateStart";
            this.xrCellOnlyDateStart.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellOnlyDateStart.StylePriority.UseBorderColor = false;
            this.xrCellOnlyDateStart.StylePriority.UseBorders = false;
            this.xrCellOnlyDateStart.StylePriority.UseTextAlignment = false;
            this.xrCellOnlyDateStart.Weight = 0.48D;
            this.xrCellOnlyDateStart.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrCellOnlyDateStart_BeforePrint);
            // 
            // xrCellTempsSession
            // 
            resources.ApplyResources(this.xrCellTempsSession, "xrCellTempsSession");
            this.xrCellTempsSession.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrCellTempsSession.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "QueryResult.TempsSession", "{0}")});
            this.xrCellTempsSession.Name = "xrCellTempsSession";
            this.xrCellTempsSession.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellTempsSession.StylePriority.UseBorderColor = false;
            this.xrCellTempsSession.StylePriority.UseBorders = false;
            this.xrCellTempsSession.StylePriority.UseTextAlignment = false;
            this.xrCellTempsSession.Weight = 0.52D;
            this.xrCellTempsSession.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrCellTempsSession_BeforePrint);
            // 
            // GroupHeader3
            // 
            this.GroupHeader3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable10,
            this.xrTable9,
            this.xrTable8,
            this.xrTable7,
            this.xrTable6});
            this.GroupHeader3.GroupUnion = DevExpress.XtraReports.UI.GroupUnion.WithFirstDetail;
            resources.ApplyResources(this.GroupHeader3, "GroupHeader3");
            this.GroupHeader3.KeepTogether = true;
            this.GroupHeader3.Name = "GroupHeader3";
            this.GroupHeader3.RepeatEveryPage = true;
            // 
            // xrTable10
            // 
            resources.ApplyResources(this.xrTable10, "xrTable10");
            this.xrTable10.Name = "xrTable10";
            this.xrTable10.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow10});
            // 
            // xrTableRow10
            // 
            this.xrTableRow10.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrCellGH5,
            this.xrTableCell15});
            this.xrTableRow10.Name = "xrTableRow10";
            this.xrTableRow10.Weight = 1D;
            // 
            // xrCellGH5
            // 
            this.xrCellGH5.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrCellGH5.Name = "xrCellGH5";
            this.xrCellGH5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellGH5.StyleName = "FieldNameStyle";
            this.xrCellGH5.StylePriority.UseFont = false;
            this.xrCellGH5.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrCellGH5, "xrCellGH5");
            this.xrCellGH5.Weight = 0.48D;
            // 
            // xrTableCell15
            // 
            this.xrTableCell15.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell15.Name = "xrTableCell15";
            this.xrTableCell15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell15.StyleName = "FieldNameStyle";
            this.xrTableCell15.StylePriority.UseFont = false;
            this.xrTableCell15.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrTableCell15, "xrTableCell15");
            this.xrTableCell15.Weight = 0.52D;
            // 
            // xrTable9
            // 
            resources.ApplyResources(this.xrTable9, "xrTable9");
            this.xrTable9.Name = "xrTable9";
            this.xrTable9.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow9});
            // 
            // xrTableRow9
            // 
            this.xrTableRow9.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrCellGH4,
            this.xrTableCell13});
            this.xrTableRow9.Name = "xrTableRow9";
            this.xrTableRow9.Weight = 1D;
            // 
            // xrCellGH4
            // 
            this.xrCellGH4.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrCellGH4.Name = "xrCellGH4";
            this.xrCellGH4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellGH4.StyleName = "FieldNameStyle";
            this.xrCellGH4.StylePriority.UseFont = false;
            this.xrCellGH4.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrCellGH4, "xrCellGH4");
            this.xrCellGH4.Weight = 0.48D;
            // 
            // xrTableCell13
            // 
            this.xrTableCell13.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell13.Name = "xrTableCell13";
            this.xrTableCell13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell13.StyleName = "FieldNameStyle";
            this.xrTableCell13.StylePriority.UseFont = false;
            this.xrTableCell13.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrTableCell13, "xrTableCell13");
            this.xrTableCell13.Weight = 0.52D;
            // 
            // xrTable8
            // 
            resources.ApplyResources(this.xrTable8, "xrTable8");
            this.xrTable8.Name = "xrTable8";
            this.xrTable8.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow8});
            // 
            // xrTableRow8
            // 
            this.xrTableRow8.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrCellGH3,
            this.xrTableCell11});
            this.xrTableRow8.Name = "xrTableRow8";
            this.xrTableRow8.Weight = 1D;
            // 
            // xrCellGH3
            // 
            this.xrCellGH3.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrCellGH3.Name = "xrCellGH3";
            this.xrCellGH3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellGH3.StyleName = "FieldNameStyle";
            this.xrCellGH3.StylePriority.UseFont = false;
            this.xrCellGH3.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrCellGH3, "xrCellGH3");
            this.xrCellGH3.Weight = 0.48D;
            // 
            // xrTableCell11
            // 
            this.xrTableCell11.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell11.Name = "xrTableCell11";
            this.xrTableCell11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell11.StyleName = "FieldNameStyle";
            this.xrTableCell11.StylePriority.UseFont = false;
            this.xrTableCell11.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrTableCell11, "xrTableCell11");
            this.xrTableCell11.Weight = 0.52D;
            // 
            // xrTable7
            // 
            resources.ApplyResources(this.xrTable7, "xrTable7");
            this.xrTable7.Name = "xrTable7";
            this.xrTable7.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow7});
            // 
            // xrTableRow7
            // 
            this.xrTableRow7.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrCellGH2,
            this.xrTableCell9});
            this.xrTableRow7.Name = "xrTableRow7";
            this.xrTableRow7.Weight = 1D;
            // 
            // xrCellGH2
            // 
            this.xrCellGH2.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrCellGH2.Name = "xrCellGH2";
            this.xrCellGH2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellGH2.StyleName = "FieldNameStyle";
            this.xrCellGH2.StylePriority.UseFont = false;
            this.xrCellGH2.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrCellGH2, "xrCellGH2");
            this.xrCellGH2.Weight = 0.48D;
            // 
            // xrTableCell9
            // 
            this.xrTableCell9.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell9.Name = "xrTableCell9";
            this.xrTableCell9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell9.StyleName = "FieldNameStyle";
            this.xrTableCell9.StylePriority.UseFont = false;
            this.xrTableCell9.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrTableCell9, "xrTableCell9");
            this.xrTableCell9.Weight = 0.52D;
            // 
            // xrTable6
            // 
            resources.ApplyResources(this.xrTable6, "xrTable6");
            this.xrTable6.Name = "xrTable6";
            this.xrTable6.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow6});
            // 
            // xrTableRow6
            // 
            this.xrTableRow6.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrCellGH1,
            this.xrTableCell7});
            this.xrTableRow6.Name = "xrTableRow6";
            this.xrTableRow6.Weight = 1D;
            // 
            // xrCellGH1
            // 
            this.xrCellGH1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrCellGH1.Name = "xrCellGH1";
            this.xrCellGH1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellGH1.StyleName = "FieldNameStyle";
            this.xrCellGH1.StylePriority.UseFont = false;
            this.xrCellGH1.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrCellGH1, "xrCellGH1");
            this.xrCellGH1.Weight = 0.48D;
            // 
            // xrTableCell7
            // 
            this.xrTableCell7.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell7.Name = "xrTableCell7";
            this.xrTableCell7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell7.StyleName = "FieldNameStyle";
            this.xrTableCell7.StylePriority.UseFont = false;
            this.xrTableCell7.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrTableCell7, "xrTableCell7");
            this.xrTableCell7.Weight = 0.52D;
            // 
            // xrSubreport1
            // 
            resources.ApplyResources(this.xrSubreport1, "xrSubreport1");
            this.xrSubreport1.Name = "xrSubreport1";
            this.xrSubreport1.ReportSource = new RasSessionStatisticsEvolutionSubReportBase();
            // 
            // RasSessionStatisticsEvolutionReportBase
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ReportFooter,
            this.GroupHeader1,
            this.GroupFooter1,
            this.Detail,
            this.GroupHeader2,
            this.GroupHeader3});
            this.DataSource = this.queryEventDesign1;
            this.DefaultPrinterSettingsUsing.UsePaperKind = true;
            this.Landscape = true;
            this.PageHeight = 827;
            this.PageWidth = 1169;
            this.StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] {
            this.FieldNameStyle,
            this.DetailEvenStyle,
            this.DetailOddStyle,
            this.BlueBorderStyle});
            this.Version = "12.1";
            this.Controls.SetChildIndex(this.GroupHeader3, 0);
            this.Controls.SetChildIndex(this.GroupHeader2, 0);
            this.Controls.SetChildIndex(this.Detail, 0);
            this.Controls.SetChildIndex(this.GroupFooter1, 0);
            this.Controls.SetChildIndex(this.GroupHeader1, 0);
            this.Controls.SetChildIndex(this.ReportFooter, 0);
            ((System.ComponentModel.ISupportInitialize)(this.queryEventDesign1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrChart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
