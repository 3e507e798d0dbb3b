namespace ObtaTia.UserLockLibrary.Reports
{
    partial class SessionEvolutionReport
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SessionEvolutionReport));
            DevExpress.XtraCharts.XYDiagram xyDiagram2 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel1 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.PointOptions pointOptions1 = new DevExpress.XtraCharts.PointOptions();
            DevExpress.XtraCharts.StepLineSeriesView stepLineSeriesView1 = new DevExpress.XtraCharts.StepLineSeriesView();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel2 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.StepLineSeriesView stepLineSeriesView2 = new DevExpress.XtraCharts.StepLineSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle7 = new DevExpress.XtraCharts.ChartTitle();
            DevExpress.XtraCharts.XYDiagram xyDiagram3 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.RangeBarSeriesLabel rangeBarSeriesLabel1 = new DevExpress.XtraCharts.RangeBarSeriesLabel();
            DevExpress.XtraCharts.OverlappedRangeBarSeriesView overlappedRangeBarSeriesView1 = new DevExpress.XtraCharts.OverlappedRangeBarSeriesView();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.RangeBarSeriesLabel rangeBarSeriesLabel2 = new DevExpress.XtraCharts.RangeBarSeriesLabel();
            DevExpress.XtraCharts.OverlappedRangeBarSeriesView overlappedRangeBarSeriesView2 = new DevExpress.XtraCharts.OverlappedRangeBarSeriesView();
            DevExpress.XtraCharts.RangeBarSeriesLabel rangeBarSeriesLabel3 = new DevExpress.XtraCharts.RangeBarSeriesLabel();
            DevExpress.XtraCharts.OverlappedRangeBarSeriesView overlappedRangeBarSeriesView3 = new DevExpress.XtraCharts.OverlappedRangeBarSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle8 = new DevExpress.XtraCharts.ChartTitle();
            this.queryUserLockDesign1 = new ObtaTia.UserLockLibrary.DatabaseHelper.QueryUserLockDesign();
            this.GroupHeader3 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrGH3Table3 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrCell3GH3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCellMin3GH3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCellMax3GH3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrGH3Table2 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrCell2GH3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCellMin2GH3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCellMax2GH3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrGH3Table1 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrCell1GH3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCellMin1GH3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCellMax1GH3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrDetailTable1 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrCellSubOnlyDateStart = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCellMinDetail = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCellMaxDetail = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrChartStepLine = new DevExpress.XtraReports.UI.XRChart();
            this.xrChartRangeBar = new DevExpress.XtraReports.UI.XRChart();
            ((System.ComponentModel.ISupportInitialize)(this.queryUserLockDesign1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrGH3Table3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrGH3Table2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrGH3Table1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrDetailTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrChartStepLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stepLineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stepLineSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrChartRangeBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedRangeBarSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedRangeBarSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedRangeBarSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
			this.xrChartRangeBar,
			this.xrChartStepLine});
            this.GroupHeader1.HeightF = 770F;
            this.GroupHeader1.Level = 1;
            this.GroupHeader1.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.GroupHeader1_BeforePrint);
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Level = 1;
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
			this.xrDetailTable1});
            this.Detail.HeightF = 24F;
            this.Detail.MultiColumn.ColumnCount = 3;
            this.Detail.MultiColumn.ColumnSpacing = 51F;
            this.Detail.MultiColumn.ColumnWidth = 274F;
            this.Detail.MultiColumn.Layout = DevExpress.XtraPrinting.ColumnLayout.AcrossThenDown;
            this.Detail.MultiColumn.Mode = DevExpress.XtraReports.UI.MultiColumnMode.UseColumnWidth;
            // 
            // GroupHeader2
            // 
            this.GroupHeader2.Level = 2;
            // 
            // queryUserLockDesign1
            // 
            this.queryUserLockDesign1.ColumnField = "";
            this.queryUserLockDesign1.ColumnGroupFields = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("queryUserLockDesign1.ColumnGroupFields")));
            this.queryUserLockDesign1.Columns = 1;
            this.queryUserLockDesign1.DataSetName = "NewDataSet";
            this.queryUserLockDesign1.FieldStat = null;
            this.queryUserLockDesign1.Query = resources.GetString("queryUserLockDesign1.Query");
            this.queryUserLockDesign1.StatGroupField = null;
            this.queryUserLockDesign1.StatsOnly = false;
            this.queryUserLockDesign1.StatsType = ObtaTia.DocumentLibrary.DatabaseHelper.QueryDataSetBase.StatisticsType.None;
            // 
            // GroupHeader3
            // 
            this.GroupHeader3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
			this.xrGH3Table3,
			this.xrGH3Table2,
			this.xrGH3Table1});
            this.GroupHeader3.GroupUnion = DevExpress.XtraReports.UI.GroupUnion.WithFirstDetail;
            this.GroupHeader3.HeightF = 25F;
            this.GroupHeader3.KeepTogether = true;
            this.GroupHeader3.Name = "GroupHeader3";
            this.GroupHeader3.RepeatEveryPage = true;
            // 
            // xrGH3Table3
            // 
            this.xrGH3Table3.LocationFloat = new DevExpress.Utils.PointFloat(658F, 0F);
            this.xrGH3Table3.Name = "xrGH3Table3";
            this.xrGH3Table3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrGH3Table3.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
			this.xrTableRow3});
            this.xrGH3Table3.SizeF = new System.Drawing.SizeF(266F, 25F);
            this.xrGH3Table3.StyleName = "FieldNameStyle";
            this.xrGH3Table3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.xrCell3GH3,
			this.xrCellMin3GH3,
			this.xrCellMax3GH3});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableRow3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableRow3.Weight = 1D;
            // 
            // xrCell3GH3
            // 
            this.xrCell3GH3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(224)))), ((int)(((byte)(134)))));
            this.xrCell3GH3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(199)))), ((int)(((byte)(111)))));
            this.xrCell3GH3.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrCell3GH3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xrCell3GH3.Name = "xrCell3GH3";
            this.xrCell3GH3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCell3GH3.StyleName = "FieldNameStyle";
            this.xrCell3GH3.StylePriority.UseFont = false;
            this.xrCell3GH3.Text = "Day";
            this.xrCell3GH3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrCell3GH3.Weight = 0.54887218045112784D;
            // 
            // xrCellMin3GH3
            // 
            this.xrCellMin3GH3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(224)))), ((int)(((byte)(134)))));
            this.xrCellMin3GH3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(199)))), ((int)(((byte)(111)))));
            this.xrCellMin3GH3.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right;
            this.xrCellMin3GH3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xrCellMin3GH3.Name = "xrCellMin3GH3";
            this.xrCellMin3GH3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellMin3GH3.StyleName = "FieldNameStyle";
            this.xrCellMin3GH3.StylePriority.UseFont = false;
            this.xrCellMin3GH3.Text = "Min.";
            this.xrCellMin3GH3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrCellMin3GH3.Weight = 0.2255639097744361D;
            // 
            // xrCellMax3GH3
            // 
            this.xrCellMax3GH3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(224)))), ((int)(((byte)(134)))));
            this.xrCellMax3GH3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(199)))), ((int)(((byte)(111)))));
            this.xrCellMax3GH3.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right;
            this.xrCellMax3GH3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xrCellMax3GH3.Name = "xrCellMax3GH3";
            this.xrCellMax3GH3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellMax3GH3.StyleName = "FieldNameStyle";
            this.xrCellMax3GH3.StylePriority.UseFont = false;
            this.xrCellMax3GH3.Text = "Max.";
            this.xrCellMax3GH3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrCellMax3GH3.Weight = 0.2255639097744361D;
            // 
            // xrGH3Table2
            // 
            this.xrGH3Table2.LocationFloat = new DevExpress.Utils.PointFloat(333F, 0F);
            this.xrGH3Table2.Name = "xrGH3Table2";
            this.xrGH3Table2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrGH3Table2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
			this.xrTableRow4});
            this.xrGH3Table2.SizeF = new System.Drawing.SizeF(266F, 25F);
            this.xrGH3Table2.StyleName = "FieldNameStyle";
            this.xrGH3Table2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.xrCell2GH3,
			this.xrCellMin2GH3,
			this.xrCellMax2GH3});
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableRow4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableRow4.Weight = 1D;
            // 
            // xrCell2GH3
            // 
            this.xrCell2GH3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(224)))), ((int)(((byte)(134)))));
            this.xrCell2GH3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(199)))), ((int)(((byte)(111)))));
            this.xrCell2GH3.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrCell2GH3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xrCell2GH3.Name = "xrCell2GH3";
            this.xrCell2GH3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCell2GH3.StyleName = "FieldNameStyle";
            this.xrCell2GH3.StylePriority.UseFont = false;
            this.xrCell2GH3.Text = "Day";
            this.xrCell2GH3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrCell2GH3.Weight = 0.54887218045112784D;
            // 
            // xrCellMin2GH3
            // 
            this.xrCellMin2GH3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(224)))), ((int)(((byte)(134)))));
            this.xrCellMin2GH3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(199)))), ((int)(((byte)(111)))));
            this.xrCellMin2GH3.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right;
            this.xrCellMin2GH3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xrCellMin2GH3.Name = "xrCellMin2GH3";
            this.xrCellMin2GH3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellMin2GH3.StyleName = "FieldNameStyle";
            this.xrCellMin2GH3.StylePriority.UseFont = false;
            this.xrCellMin2GH3.Text = "Min.";
            this.xrCellMin2GH3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrCellMin2GH3.Weight = 0.2255639097744361D;
            // 
            // xrCellMax2GH3
            // 
            this.xrCellMax2GH3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(224)))), ((int)(((byte)(134)))));
            this.xrCellMax2GH3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(199)))), ((int)(((byte)(111)))));
            this.xrCellMax2GH3.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right;
            this.xrCellMax2GH3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xrCellMax2GH3.Name = "xrCellMax2GH3";
            this.xrCellMax2GH3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellMax2GH3.StyleName = "FieldNameStyle";
            this.xrCellMax2GH3.StylePriority.UseFont = false;
            this.xrCellMax2GH3.Text = "Max.";
            this.xrCellMax2GH3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrCellMax2GH3.Weight = 0.2255639097744361D;
            // 
            // xrGH3Table1
            // 
            this.xrGH3Table1.LocationFloat = new DevExpress.Utils.PointFloat(8F, 0F);
            this.xrGH3Table1.Name = "xrGH3Table1";
            this.xrGH3Table1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrGH3Table1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
			this.xrTableRow2});
            this.xrGH3Table1.SizeF = new System.Drawing.SizeF(266F, 25F);
            this.xrGH3Table1.StyleName = "FieldNameStyle";
            this.xrGH3Table1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.xrCell1GH3,
			this.xrCellMin1GH3,
			this.xrCellMax1GH3});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableRow2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableRow2.Weight = 1D;
            // 
            // xrCell1GH3
            // 
            this.xrCell1GH3.BackColor = System.Drawing.Color.White;
            this.xrCell1GH3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(171)))), ((int)(((byte)(19)))));
            this.xrCell1GH3.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrCell1GH3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xrCell1GH3.Name = "xrCell1GH3";
            this.xrCell1GH3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCell1GH3.StyleName = "FieldNameStyle";
            this.xrCell1GH3.StylePriority.UseBackColor = false;
            this.xrCell1GH3.StylePriority.UseBorderColor = false;
            this.xrCell1GH3.StylePriority.UseFont = false;
            this.xrCell1GH3.Text = "Day";
            this.xrCell1GH3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrCell1GH3.Weight = 0.54887218045112784D;
            // 
            // xrCellMin1GH3
            // 
            this.xrCellMin1GH3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(224)))), ((int)(((byte)(134)))));
            this.xrCellMin1GH3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(199)))), ((int)(((byte)(111)))));
            this.xrCellMin1GH3.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right;
            this.xrCellMin1GH3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xrCellMin1GH3.Name = "xrCellMin1GH3";
            this.xrCellMin1GH3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellMin1GH3.StyleName = "FieldNameStyle";
            this.xrCellMin1GH3.StylePriority.UseFont = false;
            this.xrCellMin1GH3.Text = "Min.";
            this.xrCellMin1GH3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrCellMin1GH3.Weight = 0.2255639097744361D;
            // 
            // xrCellMax1GH3
            // 
            this.xrCellMax1GH3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(224)))), ((int)(((byte)(134)))));
            this.xrCellMax1GH3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(199)))), ((int)(((byte)(111)))));
            this.xrCellMax1GH3.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right;
            this.xrCellMax1GH3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xrCellMax1GH3.Name = "xrCellMax1GH3";
            this.xrCellMax1GH3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellMax1GH3.StyleName = "FieldNameStyle";
            this.xrCellMax1GH3.StylePriority.UseFont = false;
            this.xrCellMax1GH3.Text = "Max.";
            this.xrCellMax1GH3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrCellMax1GH3.Weight = 0.2255639097744361D;
            // 
            // xrDetailTable1
            // 
            this.xrDetailTable1.EvenStyleName = "DetailEvenStyle";
            this.xrDetailTable1.LocationFloat = new DevExpress.Utils.PointFloat(8F, 0F);
            this.xrDetailTable1.Name = "xrDetailTable1";
            this.xrDetailTable1.OddStyleName = "DetailOddStyle";
            this.xrDetailTable1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrDetailTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
			this.xrTableRow5});
            this.xrDetailTable1.SizeF = new System.Drawing.SizeF(266F, 24F);
            this.xrDetailTable1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTableRow5
            // 
            this.xrTableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.xrCellSubOnlyDateStart,
			this.xrCellMinDetail,
			this.xrCellMaxDetail});
            this.xrTableRow5.Name = "xrTableRow5";
            this.xrTableRow5.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableRow5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableRow5.Weight = 1.4117647058823528D;
            // 
            // xrCellSubOnlyDateStart
            // 
            this.xrCellSubOnlyDateStart.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(191)))), ((int)(((byte)(169)))));
            this.xrCellSubOnlyDateStart.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrCellSubOnlyDateStart.BorderWidth = 1;
            this.xrCellSubOnlyDateStart.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
			new DevExpress.XtraReports.UI.XRBinding("Text", null, "QueryResult.DisplayTime")});
            this.xrCellSubOnlyDateStart.Name = "xrCellSubOnlyDateStart";
            this.xrCellSubOnlyDateStart.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellSubOnlyDateStart.StylePriority.UseBorderColor = false;
            this.xrCellSubOnlyDateStart.StylePriority.UseBorders = false;
            this.xrCellSubOnlyDateStart.StylePriority.UseBorderWidth = false;
            this.xrCellSubOnlyDateStart.Text = "xrCellSubOnlyDateStart";
            this.xrCellSubOnlyDateStart.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrCellSubOnlyDateStart.Weight = 0.54887218045112784D;
            // 
            // xrCellMinDetail
            // 
            this.xrCellMinDetail.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(191)))), ((int)(((byte)(169)))));
            this.xrCellMinDetail.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrCellMinDetail.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
			new DevExpress.XtraReports.UI.XRBinding("Text", null, "QueryResult.SessionCountMin")});
            this.xrCellMinDetail.Name = "xrCellMinDetail";
            this.xrCellMinDetail.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellMinDetail.StylePriority.UseBorderColor = false;
            this.xrCellMinDetail.StylePriority.UseBorders = false;
            this.xrCellMinDetail.Text = "xrCellMinDetail";
            this.xrCellMinDetail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrCellMinDetail.Weight = 0.2255639097744361D;
            // 
            // xrCellMaxDetail
            // 
            this.xrCellMaxDetail.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(191)))), ((int)(((byte)(169)))));
            this.xrCellMaxDetail.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrCellMaxDetail.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
			new DevExpress.XtraReports.UI.XRBinding("Text", null, "QueryResult.SessionCountMax")});
            this.xrCellMaxDetail.Name = "xrCellMaxDetail";
            this.xrCellMaxDetail.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellMaxDetail.StylePriority.UseBorderColor = false;
            this.xrCellMaxDetail.StylePriority.UseBorders = false;
            this.xrCellMaxDetail.Text = "xrCellMaxDetail";
            this.xrCellMaxDetail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrCellMaxDetail.Weight = 0.2255639097744361D;
            // 
            // xrChartStepLine
            // 
            this.xrChartStepLine.AppearanceNameSerializable = "Pastel Kit";
            this.xrChartStepLine.BorderColor = System.Drawing.SystemColors.ControlText;
            this.xrChartStepLine.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xyDiagram2.AxisX.DateTimeScaleOptions.MeasureUnit = DevExpress.XtraCharts.DateTimeMeasureUnit.Minute;
            xyDiagram2.AxisX.Interlaced = true;
            xyDiagram2.AxisX.Label.Angle = 45;
            xyDiagram2.AxisX.Label.DateTimeOptions.Format = DevExpress.XtraCharts.DateTimeFormat.General;
            xyDiagram2.AxisX.Label.EnableAntialiasing = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram2.AxisX.Range.Auto = false;
            xyDiagram2.AxisX.Range.MaxValueSerializable = "06/22/2010 10:35:12.000";
            xyDiagram2.AxisX.Range.MinValueSerializable = "06/22/2010 10:00:00.000";
            xyDiagram2.AxisX.Range.SideMarginsEnabled = false;
            xyDiagram2.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram2.AxisY.Range.SideMarginsEnabled = true;
            xyDiagram2.AxisY.Title.Font = new System.Drawing.Font("Tahoma", 8F);
            xyDiagram2.AxisY.Title.Visible = true;
            xyDiagram2.AxisY.VisibleInPanesSerializable = "-1";
            this.xrChartStepLine.Diagram = xyDiagram2;
            this.xrChartStepLine.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.Center;
            this.xrChartStepLine.Legend.AlignmentVertical = DevExpress.XtraCharts.LegendAlignmentVertical.BottomOutside;
            this.xrChartStepLine.Legend.Direction = DevExpress.XtraCharts.LegendDirection.LeftToRight;
            this.xrChartStepLine.Legend.EquallySpacedItems = false;
            this.xrChartStepLine.LocationFloat = new DevExpress.Utils.PointFloat(8F, 417F);
            this.xrChartStepLine.Name = "xrChartStepLine";
            this.xrChartStepLine.PaletteBaseColorNumber = 2;
            // 
            // series1
            // 
            series1.ArgumentDataMember = "QueryResult.Time";
            series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            pointSeriesLabel1.LineVisible = true;
            pointOptions1.ArgumentDateTimeOptions.Format = DevExpress.XtraCharts.DateTimeFormat.General;
            pointSeriesLabel1.PointOptions = pointOptions1;
            series1.Label = pointSeriesLabel1;
            series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            series1.Name = "Series 1";
            series1.ValueDataMembersSerializable = "QueryResult.SessionCountMax";
            stepLineSeriesView1.LineMarkerOptions.BorderVisible = false;
            stepLineSeriesView1.LineMarkerOptions.Size = 5;
            series1.View = stepLineSeriesView1;
            this.xrChartStepLine.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
			series1};
            pointSeriesLabel2.LineVisible = true;
            this.xrChartStepLine.SeriesTemplate.Label = pointSeriesLabel2;
            this.xrChartStepLine.SeriesTemplate.View = stepLineSeriesView2;
            this.xrChartStepLine.SizeF = new System.Drawing.SizeF(975F, 333F);
            chartTitle7.Font = new System.Drawing.Font("Tahoma", 10F);
            this.xrChartStepLine.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
			chartTitle7});
            // 
            // xrChartRangeBar
            // 
            this.xrChartRangeBar.AppearanceNameSerializable = "Pastel Kit";
            this.xrChartRangeBar.BorderColor = System.Drawing.SystemColors.ControlText;
            this.xrChartRangeBar.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrChartRangeBar.DataSource = this.queryUserLockDesign1;
            xyDiagram3.AxisX.Interlaced = true;
            xyDiagram3.AxisX.Label.Angle = 45;
            xyDiagram3.AxisX.Label.EnableAntialiasing = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram3.AxisX.Range.SideMarginsEnabled = true;
            xyDiagram3.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram3.AxisY.Range.SideMarginsEnabled = true;
            xyDiagram3.AxisY.Title.Font = new System.Drawing.Font("Tahoma", 8F);
            xyDiagram3.AxisY.Title.Visible = true;
            xyDiagram3.AxisY.VisibleInPanesSerializable = "-1";
            this.xrChartRangeBar.Diagram = xyDiagram3;
            this.xrChartRangeBar.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.Center;
            this.xrChartRangeBar.Legend.AlignmentVertical = DevExpress.XtraCharts.LegendAlignmentVertical.BottomOutside;
            this.xrChartRangeBar.Legend.Direction = DevExpress.XtraCharts.LegendDirection.LeftToRight;
            this.xrChartRangeBar.Legend.EquallySpacedItems = false;
            this.xrChartRangeBar.LocationFloat = new DevExpress.Utils.PointFloat(8F, 8F);
            this.xrChartRangeBar.Name = "xrChartRangeBar";
            this.xrChartRangeBar.PaletteBaseColorNumber = 2;
            // 
            // series2
            // 
            series2.Label = rangeBarSeriesLabel1;
            series2.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            series2.Name = "Series 1";
            series2.View = overlappedRangeBarSeriesView1;
            rangeBarSeriesLabel2.Antialiasing = true;
            rangeBarSeriesLabel2.Indent = 2;
            rangeBarSeriesLabel2.Kind = DevExpress.XtraCharts.RangeBarLabelKind.MaxValueLabel;
            rangeBarSeriesLabel2.Position = DevExpress.XtraCharts.RangeBarLabelPosition.Inside;
            series3.Label = rangeBarSeriesLabel2;
            series3.Name = "Series 2";
            series3.View = overlappedRangeBarSeriesView2;
            this.xrChartRangeBar.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
			series2,
			series3};
            this.xrChartRangeBar.SeriesTemplate.Label = rangeBarSeriesLabel3;
            this.xrChartRangeBar.SeriesTemplate.View = overlappedRangeBarSeriesView3;
            this.xrChartRangeBar.SizeF = new System.Drawing.SizeF(975F, 383F);
            chartTitle8.Font = new System.Drawing.Font("Tahoma", 10F);
            this.xrChartRangeBar.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
			chartTitle8});
            // 
            // SessionEvolutionReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
			this.ReportFooter,
			this.GroupHeader1,
			this.GroupFooter1,
			this.Detail,
			this.GroupHeader2,
			this.GroupHeader3});
            this.DataSource = this.queryUserLockDesign1;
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
            ((System.ComponentModel.ISupportInitialize)(this.queryUserLockDesign1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrGH3Table3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrGH3Table2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrGH3Table1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrDetailTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stepLineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stepLineSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrChartStepLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedRangeBarSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedRangeBarSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedRangeBarSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrChartRangeBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

		private ObtaTia.UserLockLibrary.DocumentConfigurations.GroupMode _GroupModeConfig;
    	private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader3;
    	private DevExpress.XtraReports.UI.XRTable xrGH3Table1;
    	private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
    	internal DevExpress.XtraReports.UI.XRTableCell xrCell1GH3;
    	private DevExpress.XtraReports.UI.XRTableCell xrCellMin1GH3;
    	private DevExpress.XtraReports.UI.XRTableCell xrCellMax1GH3;
    	private DevExpress.XtraReports.UI.XRTable xrGH3Table2;
    	private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
    	internal DevExpress.XtraReports.UI.XRTableCell xrCell2GH3;
    	private DevExpress.XtraReports.UI.XRTableCell xrCellMin2GH3;
    	private DevExpress.XtraReports.UI.XRTableCell xrCellMax2GH3;
    	private DevExpress.XtraReports.UI.XRTable xrGH3Table3;
    	private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
    	internal DevExpress.XtraReports.UI.XRTableCell xrCell3GH3;
    	private DevExpress.XtraReports.UI.XRTableCell xrCellMin3GH3;
    	private DevExpress.XtraReports.UI.XRTableCell xrCellMax3GH3;
    	private DevExpress.XtraReports.UI.XRTable xrDetailTable1;
    	private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
    	private DevExpress.XtraReports.UI.XRTableCell xrCellSubOnlyDateStart;
    	private DevExpress.XtraReports.UI.XRTableCell xrCellMinDetail;
    	private DevExpress.XtraReports.UI.XRTableCell xrCellMaxDetail;
    	private DevExpress.XtraReports.UI.XRChart xrChartStepLine;
    	private DevExpress.XtraReports.UI.XRChart xrChartRangeBar;
        private DatabaseHelper.QueryUserLockDesign queryUserLockDesign1;
    }
}
