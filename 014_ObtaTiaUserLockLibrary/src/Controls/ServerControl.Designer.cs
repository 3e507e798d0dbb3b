namespace ObtaTia.UserLockLibrary.Controls
{
    partial class ServerControl
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControlStatus;
        private DevExpress.XtraCharts.ChartControl chartControlUserStatistic;
        private System.Windows.Forms.BindingSource statisticBindingSource;
        private DevExpress.XtraCharts.ChartControl chartControlSessionStatistic;
        private DevExpress.XtraCharts.ChartControl chartControlAgentStatistic;
        private DevExpress.XtraCharts.ChartControl chartControlMachineStatistic;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControlBase;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBase;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerControl));
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel1 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.PiePointOptions piePointOptions1 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.PiePointOptions piePointOptions2 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView1 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel2 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView2 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel3 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.PiePointOptions piePointOptions3 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.PiePointOptions piePointOptions4 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView3 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel4 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView4 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle2 = new DevExpress.XtraCharts.ChartTitle();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel5 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.PiePointOptions piePointOptions5 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.PiePointOptions piePointOptions6 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView5 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.SeriesTitle seriesTitle1 = new DevExpress.XtraCharts.SeriesTitle();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel6 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView6 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle3 = new DevExpress.XtraCharts.ChartTitle();
            DevExpress.XtraCharts.Series series4 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel7 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.PiePointOptions piePointOptions7 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.PiePointOptions piePointOptions8 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView7 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel8 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView8 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle4 = new DevExpress.XtraCharts.ChartTitle();
            this.chartControlUserStatistic = new DevExpress.XtraCharts.ChartControl();
            this.statisticBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.chartControlSessionStatistic = new DevExpress.XtraCharts.ChartControl();
            this.chartControlMachineStatistic = new DevExpress.XtraCharts.ChartControl();
            this.chartControlAgentStatistic = new DevExpress.XtraCharts.ChartControl();
            this.labelControlStatus = new DevExpress.XtraEditors.LabelControl();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.xtraScrollableControlBase = new DevExpress.XtraEditors.XtraScrollableControl();
            this.tableLayoutPanelBase = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerBold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControlUserStatistic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statisticBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControlSessionStatistic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControlMachineStatistic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControlAgentStatistic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView8)).BeginInit();
            this.xtraScrollableControlBase.SuspendLayout();
            this.tableLayoutPanelBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControlItems
            // 
            resources.ApplyResources(this.labelControlItems, "labelControlItems");
            // 
            // NameColumn
            // 
            resources.ApplyResources(this.NameColumn, "NameColumn");
            this.NameColumn.OptionsColumn.FixedWidth = true;
            // 
            // labelControlPath
            // 
            resources.ApplyResources(this.labelControlPath, "labelControlPath");
            // 
            // labelControlName
            // 
            resources.ApplyResources(this.labelControlName, "labelControlName");
            this.labelControlName.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControlName.Appearance.DisabledImage")));
            this.labelControlName.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlName.Appearance.Font")));
            this.labelControlName.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControlName.Appearance.GradientMode")));
            this.labelControlName.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControlName.Appearance.HoverImage")));
            this.labelControlName.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControlName.Appearance.Image")));
            this.labelControlName.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControlName.Appearance.PressedImage")));
            // 
            // headerControl
            // 
            resources.ApplyResources(this.headerControl, "headerControl");
            this.toolTipController.SetAllowHtmlText(this.headerControl, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("headerControl.AllowHtmlText"))));
            this.headerControl.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("headerControl.Appearance.BackColor")));
            this.headerControl.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("headerControl.Appearance.GradientMode")));
            this.headerControl.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("headerControl.Appearance.Image")));
            this.headerControl.Appearance.Options.UseBackColor = true;
            this.toolTipController.SetTitle(this.headerControl, resources.GetString("headerControl.Title"));
            this.toolTipController.SetToolTip(this.headerControl, resources.GetString("headerControl.ToolTip"));
            this.toolTipController.SetToolTipIconType(this.headerControl, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("headerControl.ToolTipIconType"))));
            // 
            // chartControlUserStatistic
            // 
            resources.ApplyResources(this.chartControlUserStatistic, "chartControlUserStatistic");
            this.chartControlUserStatistic.DataSource = this.statisticBindingSource;
            this.chartControlUserStatistic.Legend.AlignmentHorizontal = ((DevExpress.XtraCharts.LegendAlignmentHorizontal)(resources.GetObject("chartControlUserStatistic.Legend.AlignmentHorizontal")));
            this.chartControlUserStatistic.Legend.AlignmentVertical = ((DevExpress.XtraCharts.LegendAlignmentVertical)(resources.GetObject("chartControlUserStatistic.Legend.AlignmentVertical")));
            this.chartControlUserStatistic.Legend.Direction = DevExpress.XtraCharts.LegendDirection.RightToLeft;
            this.chartControlUserStatistic.Name = "chartControlUserStatistic";
            series1.ArgumentDataMember = "StatisticName";
            pieSeriesLabel1.LineVisible = true;
            piePointOptions1.PercentOptions.PercentageAccuracy = 3;
            piePointOptions1.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
            piePointOptions1.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Percent;
            piePointOptions1.ValueNumericOptions.Precision = 0;
            pieSeriesLabel1.PointOptions = piePointOptions1;
            series1.Label = pieSeriesLabel1;
            piePointOptions2.Pattern = "{A}: {V} user(s)";
            piePointOptions2.PercentOptions.PercentageAccuracy = 1;
            piePointOptions2.PercentOptions.ValueAsPercent = false;
            piePointOptions2.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
            piePointOptions2.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Number;
            piePointOptions2.ValueNumericOptions.Precision = 0;
            series1.LegendPointOptions = piePointOptions2;
            resources.ApplyResources(series1, "series1");
            series1.SeriesPointsSortingKey = DevExpress.XtraCharts.SeriesPointKey.Value_1;
            series1.SynchronizePointOptions = false;
            series1.ValueDataMembersSerializable = "Count";
            pieSeriesView1.RuntimeExploding = false;
            series1.View = pieSeriesView1;
            this.chartControlUserStatistic.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1};
            pieSeriesLabel2.LineVisible = true;
            this.chartControlUserStatistic.SeriesTemplate.Label = pieSeriesLabel2;
            pieSeriesView2.RuntimeExploding = false;
            this.chartControlUserStatistic.SeriesTemplate.View = pieSeriesView2;
            resources.ApplyResources(chartTitle1, "chartTitle1");
            this.chartControlUserStatistic.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle1});
            // 
            // statisticBindingSource
            // 
            this.statisticBindingSource.DataSource = typeof(UserLockServer.Statistic);
            // 
            // chartControlSessionStatistic
            // 
            resources.ApplyResources(this.chartControlSessionStatistic, "chartControlSessionStatistic");
            this.chartControlSessionStatistic.DataSource = this.statisticBindingSource;
            this.chartControlSessionStatistic.Legend.AlignmentHorizontal = ((DevExpress.XtraCharts.LegendAlignmentHorizontal)(resources.GetObject("chartControlSessionStatistic.Legend.AlignmentHorizontal")));
            this.chartControlSessionStatistic.Legend.AlignmentVertical = ((DevExpress.XtraCharts.LegendAlignmentVertical)(resources.GetObject("chartControlSessionStatistic.Legend.AlignmentVertical")));
            this.chartControlSessionStatistic.Legend.Direction = DevExpress.XtraCharts.LegendDirection.LeftToRight;
            this.chartControlSessionStatistic.Legend.EquallySpacedItems = false;
            this.chartControlSessionStatistic.Legend.Margins.Bottom = 0;
            this.chartControlSessionStatistic.Legend.Margins.Left = 0;
            this.chartControlSessionStatistic.Legend.Margins.Right = 0;
            this.chartControlSessionStatistic.Legend.Margins.Top = 0;
            this.chartControlSessionStatistic.Name = "chartControlSessionStatistic";
            series2.ArgumentDataMember = "StatisticName";
            pieSeriesLabel3.LineVisible = true;
            piePointOptions3.PercentOptions.PercentageAccuracy = 3;
            piePointOptions3.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
            piePointOptions3.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Percent;
            piePointOptions3.ValueNumericOptions.Precision = 0;
            pieSeriesLabel3.PointOptions = piePointOptions3;
            pieSeriesLabel3.ResolveOverlappingMode = DevExpress.XtraCharts.ResolveOverlappingMode.Default;
            series2.Label = pieSeriesLabel3;
            piePointOptions4.Pattern = "{A}: {V} session(s)";
            piePointOptions4.PercentOptions.PercentageAccuracy = 1;
            piePointOptions4.PercentOptions.ValueAsPercent = false;
            piePointOptions4.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
            piePointOptions4.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Number;
            piePointOptions4.ValueNumericOptions.Precision = 0;
            series2.LegendPointOptions = piePointOptions4;
            resources.ApplyResources(series2, "series2");
            series2.SeriesPointsSortingKey = DevExpress.XtraCharts.SeriesPointKey.Value_1;
            series2.SynchronizePointOptions = false;
            series2.ValueDataMembersSerializable = "Count";
            pieSeriesView3.RuntimeExploding = false;
            series2.View = pieSeriesView3;
            this.chartControlSessionStatistic.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series2};
            pieSeriesLabel4.LineVisible = true;
            this.chartControlSessionStatistic.SeriesTemplate.Label = pieSeriesLabel4;
            pieSeriesView4.RuntimeExploding = false;
            this.chartControlSessionStatistic.SeriesTemplate.View = pieSeriesView4;
            resources.ApplyResources(chartTitle2, "chartTitle2");
            this.chartControlSessionStatistic.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle2});
            // 
            // chartControlMachineStatistic
            // 
            resources.ApplyResources(this.chartControlMachineStatistic, "chartControlMachineStatistic");
            this.chartControlMachineStatistic.DataSource = this.statisticBindingSource;
            this.chartControlMachineStatistic.Legend.AlignmentHorizontal = ((DevExpress.XtraCharts.LegendAlignmentHorizontal)(resources.GetObject("chartControlMachineStatistic.Legend.AlignmentHorizontal")));
            this.chartControlMachineStatistic.Legend.AlignmentVertical = ((DevExpress.XtraCharts.LegendAlignmentVertical)(resources.GetObject("chartControlMachineStatistic.Legend.AlignmentVertical")));
            this.chartControlMachineStatistic.Legend.Direction = DevExpress.XtraCharts.LegendDirection.RightToLeft;
            this.chartControlMachineStatistic.Name = "chartControlMachineStatistic";
            series3.ArgumentDataMember = "StatisticName";
            pieSeriesLabel5.LineVisible = true;
            piePointOptions5.PercentOptions.PercentageAccuracy = 3;
            piePointOptions5.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
            piePointOptions5.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Percent;
            piePointOptions5.ValueNumericOptions.Precision = 0;
            pieSeriesLabel5.PointOptions = piePointOptions5;
            series3.Label = pieSeriesLabel5;
            piePointOptions6.Pattern = "{A}: {V} machine(s)";
            piePointOptions6.PercentOptions.PercentageAccuracy = 1;
            piePointOptions6.PercentOptions.ValueAsPercent = false;
            piePointOptions6.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
            piePointOptions6.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Number;
            piePointOptions6.ValueNumericOptions.Precision = 0;
            series3.LegendPointOptions = piePointOptions6;
            resources.ApplyResources(series3, "series3");
            series3.SeriesPointsSortingKey = DevExpress.XtraCharts.SeriesPointKey.Value_1;
            series3.SynchronizePointOptions = false;
            series3.ValueDataMembersSerializable = "Count";
            pieSeriesView5.RuntimeExploding = false;
            seriesTitle1.Dock = DevExpress.XtraCharts.ChartTitleDockStyle.Bottom;
            resources.ApplyResources(seriesTitle1, "seriesTitle1");
            pieSeriesView5.Titles.AddRange(new DevExpress.XtraCharts.SeriesTitle[] {
            seriesTitle1});
            series3.View = pieSeriesView5;
            this.chartControlMachineStatistic.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series3};
            pieSeriesLabel6.LineVisible = true;
            this.chartControlMachineStatistic.SeriesTemplate.Label = pieSeriesLabel6;
            pieSeriesView6.RuntimeExploding = false;
            this.chartControlMachineStatistic.SeriesTemplate.View = pieSeriesView6;
            resources.ApplyResources(chartTitle3, "chartTitle3");
            this.chartControlMachineStatistic.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle3});
            // 
            // chartControlAgentStatistic
            // 
            resources.ApplyResources(this.chartControlAgentStatistic, "chartControlAgentStatistic");
            this.chartControlAgentStatistic.DataSource = this.statisticBindingSource;
            this.chartControlAgentStatistic.Legend.AlignmentHorizontal = ((DevExpress.XtraCharts.LegendAlignmentHorizontal)(resources.GetObject("chartControlAgentStatistic.Legend.AlignmentHorizontal")));
            this.chartControlAgentStatistic.Legend.AlignmentVertical = ((DevExpress.XtraCharts.LegendAlignmentVertical)(resources.GetObject("chartControlAgentStatistic.Legend.AlignmentVertical")));
            this.chartControlAgentStatistic.Legend.Direction = DevExpress.XtraCharts.LegendDirection.RightToLeft;
            this.chartControlAgentStatistic.Name = "chartControlAgentStatistic";
            this.chartControlAgentStatistic.PaletteName = "Origin";
            series4.ArgumentDataMember = "StatisticName";
            pieSeriesLabel7.LineVisible = true;
            piePointOptions7.PercentOptions.PercentageAccuracy = 3;
            piePointOptions7.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
            piePointOptions7.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Percent;
            piePointOptions7.ValueNumericOptions.Precision = 0;
            pieSeriesLabel7.PointOptions = piePointOptions7;
            series4.Label = pieSeriesLabel7;
            piePointOptions8.Pattern = "{A}: {V} machine(s)";
            piePointOptions8.PercentOptions.PercentageAccuracy = 1;
            piePointOptions8.PercentOptions.ValueAsPercent = false;
            piePointOptions8.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
            piePointOptions8.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Number;
            piePointOptions8.ValueNumericOptions.Precision = 0;
            series4.LegendPointOptions = piePointOptions8;
            resources.ApplyResources(series4, "series4");
            series4.SeriesPointsSortingKey = DevExpress.XtraCharts.SeriesPointKey.Value_1;
            series4.SynchronizePointOptions = false;
            series4.ValueDataMembersSerializable = "Count";
            pieSeriesView7.RuntimeExploding = false;
            series4.View = pieSeriesView7;
            this.chartControlAgentStatistic.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series4};
            pieSeriesLabel8.LineVisible = true;
            this.chartControlAgentStatistic.SeriesTemplate.Label = pieSeriesLabel8;
            pieSeriesView8.RuntimeExploding = false;
            this.chartControlAgentStatistic.SeriesTemplate.View = pieSeriesView8;
            resources.ApplyResources(chartTitle4, "chartTitle4");
            this.chartControlAgentStatistic.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle4});
            // 
            // labelControlStatus
            // 
            resources.ApplyResources(this.labelControlStatus, "labelControlStatus");
            this.labelControlStatus.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControlStatus.Appearance.DisabledImage")));
            this.labelControlStatus.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlStatus.Appearance.Font")));
            this.labelControlStatus.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControlStatus.Appearance.GradientMode")));
            this.labelControlStatus.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControlStatus.Appearance.HoverImage")));
            this.labelControlStatus.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControlStatus.Appearance.Image")));
            this.labelControlStatus.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControlStatus.Appearance.PressedImage")));
            this.labelControlStatus.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControlStatus.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelControlStatus.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            this.labelControlStatus.Name = "labelControlStatus";
            // 
            // toolTipController
            // 
            this.toolTipController.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("toolTipController.Appearance.BackColor")));
            this.toolTipController.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("toolTipController.Appearance.BorderColor")));
            this.toolTipController.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("toolTipController.Appearance.ForeColor")));
            this.toolTipController.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("toolTipController.Appearance.GradientMode")));
            this.toolTipController.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("toolTipController.Appearance.Image")));
            this.toolTipController.Appearance.Options.UseBackColor = true;
            this.toolTipController.Appearance.Options.UseBorderColor = true;
            this.toolTipController.Appearance.Options.UseForeColor = true;
            this.toolTipController.ShowShadow = false;
            this.toolTipController.ToolTipStyle = DevExpress.Utils.ToolTipStyle.Windows7;
            // 
            // xtraScrollableControlBase
            // 
            resources.ApplyResources(this.xtraScrollableControlBase, "xtraScrollableControlBase");
            this.toolTipController.SetAllowHtmlText(this.xtraScrollableControlBase, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("xtraScrollableControlBase.AllowHtmlText"))));
            this.xtraScrollableControlBase.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("xtraScrollableControlBase.Appearance.BackColor")));
            this.xtraScrollableControlBase.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("xtraScrollableControlBase.Appearance.GradientMode")));
            this.xtraScrollableControlBase.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("xtraScrollableControlBase.Appearance.Image")));
            this.xtraScrollableControlBase.Appearance.Options.UseBackColor = true;
            this.xtraScrollableControlBase.Controls.Add(this.tableLayoutPanelBase);
            this.xtraScrollableControlBase.Name = "xtraScrollableControlBase";
            this.toolTipController.SetTitle(this.xtraScrollableControlBase, resources.GetString("xtraScrollableControlBase.Title"));
            this.toolTipController.SetToolTip(this.xtraScrollableControlBase, resources.GetString("xtraScrollableControlBase.ToolTip"));
            this.toolTipController.SetToolTipIconType(this.xtraScrollableControlBase, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("xtraScrollableControlBase.ToolTipIconType"))));
            this.xtraScrollableControlBase.SizeChanged += new System.EventHandler(this.xtraScrollableControlBase_SizeChanged);
            // 
            // tableLayoutPanelBase
            // 
            resources.ApplyResources(this.tableLayoutPanelBase, "tableLayoutPanelBase");
            this.toolTipController.SetAllowHtmlText(this.tableLayoutPanelBase, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("tableLayoutPanelBase.AllowHtmlText"))));
            this.tableLayoutPanelBase.Controls.Add(this.chartControlAgentStatistic, 1, 1);
            this.tableLayoutPanelBase.Controls.Add(this.chartControlSessionStatistic, 1, 0);
            this.tableLayoutPanelBase.Controls.Add(this.chartControlUserStatistic, 0, 0);
            this.tableLayoutPanelBase.Controls.Add(this.chartControlMachineStatistic, 0, 1);
            this.tableLayoutPanelBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelBase.MinimumSize = new System.Drawing.Size(680, 480);
            this.tableLayoutPanelBase.Name = "tableLayoutPanelBase";
            this.toolTipController.SetTitle(this.tableLayoutPanelBase, resources.GetString("tableLayoutPanelBase.Title"));
            this.toolTipController.SetToolTip(this.tableLayoutPanelBase, resources.GetString("tableLayoutPanelBase.ToolTip"));
            this.toolTipController.SetToolTipIconType(this.tableLayoutPanelBase, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("tableLayoutPanelBase.ToolTipIconType"))));
            // 
            // ServerControl
            // 
            resources.ApplyResources(this, "$this");
            this.toolTipController.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ServerControl.Appearance.BackColor")));
            this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ServerControl.Appearance.GradientMode")));
            this.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ServerControl.Appearance.Image")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.xtraScrollableControlBase);
            this.Controls.Add(this.labelControlStatus);
            this.Name = "ServerControl";
            this.toolTipController.SetTitle(this, resources.GetString("$this.Title"));
            this.toolTipController.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTipController.SetToolTipIconType(this, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("$this.ToolTipIconType"))));
            this.Load += new System.EventHandler(this.ServerControl_Load);
            this.Controls.SetChildIndex(this.labelControlStatus, 0);
            this.Controls.SetChildIndex(this.labelControlName, 0);
            this.Controls.SetChildIndex(this.labelControlPath, 0);
            this.Controls.SetChildIndex(this.labelControlItems, 0);
            this.Controls.SetChildIndex(this.headerControl, 0);
            this.Controls.SetChildIndex(this.xtraScrollableControlBase, 0);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerBold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControlUserStatistic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statisticBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControlSessionStatistic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControlMachineStatistic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControlAgentStatistic)).EndInit();
            this.xtraScrollableControlBase.ResumeLayout(false);
            this.tableLayoutPanelBase.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
