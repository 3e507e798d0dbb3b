namespace ObtaTia.UserLockLibrary.Reports
{
    partial class ServerServerPieStatisticReport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView1 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.PiePointOptions piePointOptions1 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.PiePointOptions piePointOptions2 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView6 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView2 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.PiePointOptions piePointOptions3 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.PiePointOptions piePointOptions4 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView7 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle2 = new DevExpress.XtraCharts.ChartTitle();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView3 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.PiePointOptions piePointOptions5 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.PiePointOptions piePointOptions6 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView8 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle3 = new DevExpress.XtraCharts.ChartTitle();
            DevExpress.XtraCharts.Series series4 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView4 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.PiePointOptions piePointOptions7 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.PiePointOptions piePointOptions8 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView9 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle4 = new DevExpress.XtraCharts.ChartTitle();
            this.statisticBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.xrChartUserStatistic = new DevExpress.XtraReports.UI.XRChart();
            this.GroupHeader3 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrChartSessionStatistics = new DevExpress.XtraReports.UI.XRChart();
            this.xrChartMachineStatistic = new DevExpress.XtraReports.UI.XRChart();
            this.GroupHeader4 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.GroupHeader5 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrChartAgentDistributionStatistics = new DevExpress.XtraReports.UI.XRChart();
            ((System.ComponentModel.ISupportInitialize)(this.statisticBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrChartUserStatistic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrChartSessionStatistics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrChartMachineStatistic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrChartAgentDistributionStatistics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrChartUserStatistic});
            this.GroupHeader1.Height = 392;
            this.GroupHeader1.Level = 3;
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Level = 3;
            // 
            // Detail
            // 
            this.Detail.Height = 0;
            // 
            // GroupHeader2
            // 
            this.GroupHeader2.Level = 4;
            // 
            // statisticBindingSource
            // 
            this.statisticBindingSource.DataSource = typeof(UserLockServer.Statistic);
            // 
            // xrChartUserStatistic
            // 
            this.xrChartUserStatistic.BorderColor = System.Drawing.SystemColors.ControlText;
            this.xrChartUserStatistic.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrChartUserStatistic.DataSource = this.statisticBindingSource;
            // 
            // xrChartUserStatistic
            // 
            this.xrChartUserStatistic.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.Center;
            this.xrChartUserStatistic.Legend.AlignmentVertical = DevExpress.XtraCharts.LegendAlignmentVertical.BottomOutside;
            this.xrChartUserStatistic.Legend.Direction = DevExpress.XtraCharts.LegendDirection.BottomToTop;
            this.xrChartUserStatistic.Location = new System.Drawing.Point(0, 17);
            this.xrChartUserStatistic.Name = "xrChartUserStatistic";
            series1.Name = "Series 1";
            series1.DataSource = this.statisticBindingSource;
            series1.ArgumentDataMember = "StatisticName";
            pieSeriesView1.RuntimeExploding = false;
            series1.View = pieSeriesView1;
            series1.ValueDataMembersSerializable = "Count";
            piePointOptions1.PercentOptions.PercentageAccuracy = 3;
            piePointOptions1.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
            piePointOptions1.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Number;
            piePointOptions1.ValueNumericOptions.Precision = 0;
            series1.Label.PointOptions = piePointOptions1;
            piePointOptions2.PercentOptions.ValueAsPercent = false;
            piePointOptions2.PercentOptions.PercentageAccuracy = 3;
            piePointOptions2.Pattern = "{A}: {V} user(s)";
            piePointOptions2.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
            piePointOptions2.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Percent;
            piePointOptions2.ValueNumericOptions.Precision = 0;
            series1.LegendPointOptions = piePointOptions2;
            series1.SynchronizePointOptions = false;
            this.xrChartUserStatistic.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1};
            pieSeriesView6.RuntimeExploding = false;
            this.xrChartUserStatistic.SeriesTemplate.View = pieSeriesView6;
            this.xrChartUserStatistic.Size = new System.Drawing.Size(650, 375);
            chartTitle1.Font = new System.Drawing.Font("Tahoma", 14.25F);
            chartTitle1.Text = "User Statistic";
            this.xrChartUserStatistic.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle1});
            this.xrChartUserStatistic.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrChartStatistic_BeforePrint);
            // 
            // GroupHeader3
            // 
            this.GroupHeader3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrChartSessionStatistics});
            this.GroupHeader3.Height = 392;
            this.GroupHeader3.Level = 2;
            this.GroupHeader3.Name = "GroupHeader3";
            // 
            // xrChartSessionStatistics
            // 
            this.xrChartSessionStatistics.BorderColor = System.Drawing.SystemColors.ControlText;
            this.xrChartSessionStatistics.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrChartSessionStatistics.DataSource = this.statisticBindingSource;
            // 
            // xrChartSessionStatistics
            // 
            this.xrChartSessionStatistics.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.Center;
            this.xrChartSessionStatistics.Legend.AlignmentVertical = DevExpress.XtraCharts.LegendAlignmentVertical.BottomOutside;
            this.xrChartSessionStatistics.Legend.Direction = DevExpress.XtraCharts.LegendDirection.BottomToTop;
            this.xrChartSessionStatistics.Location = new System.Drawing.Point(0, 17);
            this.xrChartSessionStatistics.Name = "xrChartSessionStatistics";
            series2.Name = "Series 1";
            series2.DataSource = this.statisticBindingSource;
            series2.ArgumentDataMember = "StatisticName";
            pieSeriesView2.RuntimeExploding = false;
            series2.View = pieSeriesView2;
            series2.ValueDataMembersSerializable = "Count";
            piePointOptions3.PercentOptions.PercentageAccuracy = 3;
            piePointOptions3.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
            piePointOptions3.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Number;
            piePointOptions3.ValueNumericOptions.Precision = 0;
            series2.Label.PointOptions = piePointOptions3;
            piePointOptions4.PercentOptions.ValueAsPercent = false;
            piePointOptions4.PercentOptions.PercentageAccuracy = 3;
            piePointOptions4.Pattern = "{A}: {V} user(s)";
            piePointOptions4.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
            piePointOptions4.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Percent;
            piePointOptions4.ValueNumericOptions.Precision = 0;
            series2.LegendPointOptions = piePointOptions4;
            series2.SynchronizePointOptions = false;
            this.xrChartSessionStatistics.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series2};
            pieSeriesView7.RuntimeExploding = false;
            this.xrChartSessionStatistics.SeriesTemplate.View = pieSeriesView7;
            this.xrChartSessionStatistics.Size = new System.Drawing.Size(650, 375);
            chartTitle2.Font = new System.Drawing.Font("Tahoma", 14.25F);
            chartTitle2.Text = "Session Statistic";
            this.xrChartSessionStatistics.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle2});
            this.xrChartSessionStatistics.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrChartStatistic_BeforePrint);
            // 
            // xrChartMachineStatistic
            // 
            this.xrChartMachineStatistic.BorderColor = System.Drawing.SystemColors.ControlText;
            this.xrChartMachineStatistic.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrChartMachineStatistic.DataSource = this.statisticBindingSource;
            this.xrChartMachineStatistic.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.Center;
            this.xrChartMachineStatistic.Legend.AlignmentVertical = DevExpress.XtraCharts.LegendAlignmentVertical.BottomOutside;
            this.xrChartMachineStatistic.Legend.Direction = DevExpress.XtraCharts.LegendDirection.RightToLeft;
            this.xrChartMachineStatistic.Location = new System.Drawing.Point(0, 17);
            this.xrChartMachineStatistic.Name = "xrChartMachineStatistic";
            series3.Name = "Series 1";
            series3.DataSource = this.statisticBindingSource;
            series3.ArgumentDataMember = "StatisticName";
            pieSeriesView3.RuntimeExploding = false;
            series3.View = pieSeriesView3;
            series3.ValueDataMembersSerializable = "Count";
            piePointOptions5.PercentOptions.PercentageAccuracy = 3;
            piePointOptions5.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
            piePointOptions5.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Number;
            piePointOptions5.ValueNumericOptions.Precision = 0;
            series3.Label.PointOptions = piePointOptions5;
            piePointOptions6.PercentOptions.ValueAsPercent = false;
            piePointOptions6.PercentOptions.PercentageAccuracy = 3;
            piePointOptions6.Pattern = "{A}: {V} user(s)";
            piePointOptions6.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
            piePointOptions6.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Percent;
            piePointOptions6.ValueNumericOptions.Precision = 0;
            series3.LegendPointOptions = piePointOptions6;
            series3.SynchronizePointOptions = false;
            this.xrChartMachineStatistic.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series3};
            pieSeriesView8.RuntimeExploding = false;
            this.xrChartMachineStatistic.SeriesTemplate.View = pieSeriesView8;
            this.xrChartMachineStatistic.Size = new System.Drawing.Size(650, 375);
            chartTitle3.Font = new System.Drawing.Font("Tahoma", 14.25F);
            chartTitle3.Text = "Machine Statistic";
            this.xrChartMachineStatistic.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle3});
            this.xrChartMachineStatistic.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrChartStatistic_BeforePrint);
            // 
            // GroupHeader4
            // 
            this.GroupHeader4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrChartMachineStatistic});
            this.GroupHeader4.Height = 392;
            this.GroupHeader4.Level = 1;
            this.GroupHeader4.Name = "GroupHeader4";
            // 
            // GroupHeader5
            // 
            this.GroupHeader5.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrChartAgentDistributionStatistics});
            this.GroupHeader5.Height = 392;
            this.GroupHeader5.Name = "GroupHeader5";
            // 
            // xrChartAgentDistributionStatistics
            // 
            this.xrChartAgentDistributionStatistics.BorderColor = System.Drawing.SystemColors.ControlText;
            this.xrChartAgentDistributionStatistics.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrChartAgentDistributionStatistics.DataSource = this.statisticBindingSource;
            this.xrChartAgentDistributionStatistics.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.Center;
            this.xrChartAgentDistributionStatistics.Legend.AlignmentVertical = DevExpress.XtraCharts.LegendAlignmentVertical.BottomOutside;
            this.xrChartAgentDistributionStatistics.Legend.Direction = DevExpress.XtraCharts.LegendDirection.RightToLeft;
            this.xrChartAgentDistributionStatistics.Location = new System.Drawing.Point(0, 17);
            this.xrChartAgentDistributionStatistics.Name = "xrChartAgentDistributionStatistics";
            this.xrChartAgentDistributionStatistics.PaletteName = "Origin";
            series4.Name = "Series 1";
            series4.DataSource = this.statisticBindingSource;
            series4.ArgumentDataMember = "StatisticName";
            pieSeriesView4.RuntimeExploding = false;
            series4.View = pieSeriesView4;
            series4.ValueDataMembersSerializable = "Count";
            piePointOptions7.PercentOptions.PercentageAccuracy = 3;
            piePointOptions7.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
            piePointOptions7.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Number;
            piePointOptions7.ValueNumericOptions.Precision = 0;
            series4.Label.PointOptions = piePointOptions7;
            piePointOptions8.PercentOptions.ValueAsPercent = false;
            piePointOptions8.PercentOptions.PercentageAccuracy = 3;
            piePointOptions8.Pattern = "{A}: {V} user(s)";
            piePointOptions8.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
            piePointOptions8.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Percent;
            piePointOptions8.ValueNumericOptions.Precision = 0;
            series4.LegendPointOptions = piePointOptions8;
            series4.SynchronizePointOptions = false;
            this.xrChartAgentDistributionStatistics.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series4};
            pieSeriesView9.RuntimeExploding = false;
            this.xrChartAgentDistributionStatistics.SeriesTemplate.View = pieSeriesView9;
            this.xrChartAgentDistributionStatistics.Size = new System.Drawing.Size(650, 375);
            chartTitle4.Font = new System.Drawing.Font("Tahoma", 14.25F);
            chartTitle4.Text = "Agent Statistic";
            this.xrChartAgentDistributionStatistics.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle4});
            this.xrChartAgentDistributionStatistics.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrChartStatistic_BeforePrint);
            // 
            // ServerServerPieStatisticReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.GroupHeader3,
            this.GroupHeader4,
            this.GroupHeader5});
            this.DefaultPrinterSettingsUsing.UsePaperKind = true;
            this.Version = "8.1";
            ((System.ComponentModel.ISupportInitialize)(this.statisticBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrChartUserStatistic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrChartSessionStatistics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrChartMachineStatistic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrChartAgentDistributionStatistics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
} 
