using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using System.Linq;
using System.Drawing.Printing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using System.IO;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
namespace ObtaTia.DocumentLibrary.Reports
{
    public class ReportCustomBase : ObtaTia.DocumentConfigurations.ReportBase
    {
        private RepositoryItemImageComboBox imageComboBox;
        private IContainer components;
        private DetailBand Detail;
        private PageHeaderBand PageHeader;
        private GroupHeaderBand GroupHeader1;
        public ReportCustomBase(Dictionary<object, GridView> allDataGridsInfo, Dictionary<object, MemoryStream> allChartsInfo, bool landscape, Margins margins)
        {
            InitializeComponent();
            Landscape = landscape;
            if (margins != null)
            {
                Margins = margins;
            }
            if (allChartsInfo != null)
            {
                foreach (KeyValuePair<object, MemoryStream> pair in allChartsInfo)
                {
                    SetChart(pair.Key, pair.Value);
                    if (pair.Value != null)
                        pair.Value.Close();
                }
            }
            if (allDataGridsInfo != null)
            foreach (KeyValuePair<object, GridView> pair in allDataGridsInfo)
            {
                SetDataGrid(pair.Key, pair.Value);
            }
        }

        private Dictionary<string, string> GetFieldNamesCaptions(GridView grid)
        {
            Dictionary<string, string> fieldNameCaptions = new Dictionary<string, string>();
            if (grid != null)
            {
                foreach (GridColumn columns in grid.Columns)
                {
                    if (columns.Visible && (columns.GroupIndex < 0 || columns.VisibleIndex > -1))
                    {
                        fieldNameCaptions.Add(columns.FieldName, columns.Caption);
                    }
                }
            }
            return fieldNameCaptions;
        }
        private List<GridColumn> GetFlatColumns(GridView gridView)
        {
            List<GridColumn> columns = new List<GridColumn>();
            for (int i = 0; i < gridView.Columns.Count; i++)
                columns.Add(null);
            for (int i = 0; i < gridView.Columns.Count; i++)
            {
                if (gridView.Columns[i].Visible)
                {
                    if (gridView.Columns[i].GroupIndex < 0 || gridView.Columns[i].VisibleIndex > -1)
                        columns[gridView.Columns[i].VisibleIndex] = gridView.Columns[i];
                }
            }
            for (int i = gridView.Columns.Count - 1; i >= 0; i--)
                if (columns[i] == null)
                    columns.RemoveAt(i);
            return columns;
        }
        private void SetDataGrid(object dataSource, GridView dataGrid)
        {
            XRSubreport xrSubreport = new XRSubreport();
            XtraReport xtraReport = new XtraReport();

            //Add all styles from parent report
            foreach (XRControlStyle style in this.StyleSheet)
            {
                xtraReport.StyleSheet.Add(style);
            }

            xrSubreport.Location = new Point(0, 8 + Detail.Height);
            xrSubreport.Size = new Size(PageWidth - Margins.Left - Margins.Right, 41);
            Detail.Height = 0;

            xtraReport.DataSource = dataSource;

            AddGroupsHeaders(xtraReport, dataGrid);
            if (dataGrid.OptionsView.ShowColumnHeaders)
                AddHeadersBand(xtraReport, dataGrid);
            AddDetailBand(xtraReport, dataGrid);

            xrSubreport.ReportSource = xtraReport;
            Detail.Controls.Add(xrSubreport);
        }
        private void AddGroupsHeaders(XtraReport report, GridView dataGrid)
        {
            XRLabel lbl = null;
            for (int level = 0; level < dataGrid.GroupCount; level++)
            {
                GroupHeaderBand gh = new GroupHeaderBand();
                if (level > 0)
                {

                    var pb = new XRPictureBox();
                    pb.Image = Properties.Resources.ReportIndent;
                    pb.WidthF = 24;
                    pb.HeightF = 24;
                    pb.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
                    pb.TopF = 6;
                    pb.LeftF = 30 * (level - 1);
                    gh.Controls.Add(pb);
                }
                var pb2 = new XRPictureBox();
                pb2.WidthF = 24;
                pb2.HeightF = 24;
                pb2.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
                pb2.TopF = 6;
                pb2.LeftF = level == 0 ? 0 : 30 * level;
                var groupValue = dataGrid.GroupedColumns[level].ToString();
                switch (groupValue)
                {
                    case "Time":
                        pb2.Image = Properties.Resources.ReportTime;
                        break;
                    case "Access":
                        pb2.Image = Properties.Resources.ReportAccess;
                        break;
                    case "User":
                        pb2.Image = Properties.Resources.ReportUser;
                        break;
                    case "Domain":
                        pb2.Image = Properties.Resources.ReportDomain;
                        break;
                    case "Source":
                        pb2.Image = Properties.Resources.ReportSource;
                        break;
                    case "Server":
                        pb2.Image = Properties.Resources.ReportServer;
                        break;
                    default:
                         pb2.Image = Properties.Resources.ReportDefault;
                        break;
                }
                gh.Controls.Add(pb2);

                XRLabel groupLabel = new XRLabel()
                {
                    BookmarkParent = lbl,
                    DataBindings = {
                        new XRBinding("Text", null, "QueryResult.Group_" + dataGrid.GroupedColumns[level].FieldName, ""),
                        new XRBinding("Bookmark", null, "QueryResult.Group_" + dataGrid.GroupedColumns[level].FieldName, "")
                    },
                    Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100),
                    TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft,
                    TopF = 3,
                    LeftF = 30 * (level + 1),
                    Size = new Size(PageWidth - Margins.Left - Margins.Right - (level + 1) * 30, 25),
                    Font = new System.Drawing.Font(DevExpress.Utils.AppearanceObject.DefaultFont.FontFamily, 13f),
                    ForeColor = Color.FromArgb(48, 53, 56)
                };
                lbl = groupLabel;

                gh.Controls.Add(groupLabel);

                string fieldSortName = (String.IsNullOrWhiteSpace(dataGrid.GroupedColumns[level].FieldNameSortGroup)) ? dataGrid.GroupedColumns[level].FieldName : dataGrid.GroupedColumns[level].FieldNameSortGroup;
                gh.GroupFields.Add(new GroupField("Order_" + fieldSortName, XRColumnSortOrder.Ascending));
                report.Bands.Add(gh);
                gh.GroupUnion = GroupUnion.WithFirstDetail;
                gh.Height = 0;
                gh.Level = 0;
            }
        }
        private void AddHeadersBand(XtraReport report, GridView dataGrid)
        {
            List<GridColumn> flatList = GetFlatColumns(dataGrid);
            if (flatList.Count > 0)
            {
                GroupHeaderBand columnband = new GroupHeaderBand();
                XRTable table = new XRTable();
                XRTableRow tableRow1 = new XRTableRow();
                columnband.Controls.Add(table);
                table.Location = new Point(0, 8);
                table.Size = new Size(PageWidth - Margins.Left - Margins.Right, 41);

                var headerCells = new List<XRTableCell>();
                foreach (var column in flatList)
                {
                    headerCells.Add(GetHeaderCell(column));
                }
                headerCells[0].Borders |= DevExpress.XtraPrinting.BorderSide.Left;
                tableRow1.Cells.AddRange(headerCells.ToArray());
                tableRow1.Location = new Point(0, 0);
                tableRow1.Size = new Size(PageWidth - Margins.Left - Margins.Right, 41);

                table.Rows.Add(tableRow1);


                report.Bands.Add(columnband);
                columnband.GroupUnion = GroupUnion.WithFirstDetail;
                columnband.RepeatEveryPage = true;
                columnband.Height = 0;
                columnband.Level = 0;
            }
        }
        private XRTableCell GetHeaderCell(GridColumn column)
        {
            return GetHeaderCell(column, DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
        }
        private XRTableCell GetHeaderCell(GridColumn column, DevExpress.XtraPrinting.BorderSide borders)
        {
            XRTableCell cell = new XRTableCell();
            cell.Borders = borders;
            cell.Name = "xrCell" + column.Name;
            cell.Text = (string.IsNullOrEmpty(column.Caption)) ? column.ToString() : column.Caption;
            cell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100);
            cell.StyleName = "FieldNameStyle";
            cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            int width = column.VisibleWidth;
            if (column.VisibleIndex == 0)
            {
                width = column.VisibleWidth - (column.View.GroupCount * 15);
            }
            cell.Size = new System.Drawing.Size(width, 41);
            return cell;
        }
        private void AddDetailBand(XtraReport report, GridView dataGrid)
        {
            List<GridColumn> flatList = GetFlatColumns(dataGrid);
            if (flatList.Count > 0)
            {
                DetailBand detailBand = new DetailBand();
                XRTable table = new XRTable();
                XRTableRow tableRow1 = new XRTableRow();
                detailBand.Controls.Add(table);
                table.Location = new Point(0, 0);
                table.Size = new System.Drawing.Size(PageWidth - Margins.Left - Margins.Right, 17);
                detailBand.Height = 0;

                var detailCells = new List<XRTableCell>();
                foreach (var column in flatList)
                {
                    detailCells.Add(GetDetailCell(column, report));
                }
                detailCells[0].Borders |= DevExpress.XtraPrinting.BorderSide.Left;

                tableRow1.Cells.AddRange(detailCells.ToArray());
                tableRow1.Location = new System.Drawing.Point(0, 0);
                tableRow1.Size = new System.Drawing.Size(PageWidth - Margins.Left - Margins.Right, 17);

                table.Rows.Add(tableRow1);


                report.Bands.Add(detailBand);
                var foo = new GroupFooterBand() { HeightF = 50 };
                foo.Controls.Add(new XRLabel());
                report.Bands.Add(foo);
            }
        }
        private XRTableCell GetDetailCell(GridColumn column, XtraReport template)
        {
            return GetDetailCell(column, template, DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
        }
        private XRTableCell GetDetailCell(GridColumn column, XtraReport template, DevExpress.XtraPrinting.BorderSide borders)
        {
            XRTableCell cell = new XRTableCell();
            cell.Borders = borders;
            cell.Name = "xrDetailCell" + column.Name;
            cell.EvenStyleName = "DetailEvenStyle";
            cell.OddStyleName = "DetailOddStyle";
            cell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100);
            cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            int width = column.VisibleWidth;
            if (column.VisibleIndex == 0)
            {
                width = column.VisibleWidth - (column.View.GroupCount * 15);
            }
            cell.Size = new System.Drawing.Size(width, 17);

            cell.DataBindings.AddRange(new XRBinding[] { 
                new XRBinding("Text", null, "QueryResult." + column.FieldName, column.DisplayFormat.GetFormatString()) });
            return cell;
        }
        private XRPictureBox GetTagPicture(GridColumn column, XtraReport template)
        {
            XRPictureBox picture = new XRPictureBox();
            picture.BorderWidth = 0;
            picture.AnchorVertical = VerticalAnchorStyles.Top | VerticalAnchorStyles.Bottom;
            picture.StylePriority.UsePadding = false;
            picture.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            picture.Location = new System.Drawing.Point(1, 1);
            if (column.Images != null)
            {
                //Check if ImageList or ImageCollection
                if (column.Images.GetType() == typeof(ImageList))
                {
                    picture.Size = new Size(((ImageList)column.Images).ImageSize.Width + 5, ((ImageList)column.Images).ImageSize.Height + 5);
                }
                if (column.Images.GetType() == typeof(DevExpress.Utils.ImageCollection))
                {
                    picture.Size = new Size(((DevExpress.Utils.ImageCollection)column.Images).ImageSize.Width + 5, ((DevExpress.Utils.ImageCollection)column.Images).ImageSize.Height + 5);
                }
            }
            picture.Name = "xrPictureBox" + column.Name;
            picture.DataBindings.AddRange(new XRBinding[] { new XRBinding("Tag", null, "QueryResult." + column.FieldName) });
            picture.BeforePrint += new System.Drawing.Printing.PrintEventHandler(picture_BeforePrint);

            imageComboBox = (RepositoryItemImageComboBox) column.ColumnEdit;
            if (column.ImageIndex != -1)
            {
                picture.Image = ((DevExpress.Utils.ImageCollection)(imageComboBox.Items[0].Images)).Images[column.ImageIndex];
            }
            else
            {
                picture.Image = null;
            }
            return picture;
        }
        private void picture_BeforePrint(object sender, PrintEventArgs e)
        {
            var vItem = imageComboBox.Items.GetItem(((XRControl)sender).Tag);
            if (vItem != null)
            {
                if (vItem.ImageIndex != -1)
                {
                    ((XRPictureBox)sender).Image = (((DevExpress.Utils.ImageCollection)vItem.Images)).Images[vItem.ImageIndex];
                }
                else
                {
                    ((XRPictureBox)sender).Text = vItem.Description;
                }
            }
        }

        private void SetChart(object dataSource, MemoryStream chart)
        {
            XRSubreport xrSubreport = new XRSubreport();
            XtraReport xtraReport = new XtraReport();
            xrSubreport.Location = new Point(0, 8 + Detail.Height);
            xrSubreport.Size = new Size(PageWidth - Margins.Left - Margins.Right, 41);
            Detail.Height = 0;

            AddChartProperties(dataSource, chart, xtraReport);

            xrSubreport.ReportSource = xtraReport;
            Detail.Controls.Add(xrSubreport);
        }
        private void AddChartProperties(object dataSource, MemoryStream chart, XtraReport xtraReport)
        {
            if (chart != null)
            {
                XRChart xrChart = new XRChart();
                DetailBand topBand = new DetailBand();
                xtraReport.Bands.Add(topBand);
                topBand.Controls.Add(xrChart);
                xrChart.Location = new System.Drawing.Point(0, 0);
                xrChart.Size = new System.Drawing.Size(PageWidth - Margins.Left - Margins.Right, 400);
                topBand.Height = 0;

                chart.Seek(0, SeekOrigin.Begin);
                xrChart.LoadFromStream(chart);


                SeriesCollection xrChartSeries = dataSource as SeriesCollection;
                if (xrChartSeries == null)
                {
                    xrChart.DataSource = dataSource;
                }
            }
        }

        #region Designer Generated Code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.HeightF = 0F;
            this.Detail.Name = "Detail";
            // 
            // PageHeader
            // 
            this.PageHeader.HeightF = 17F;
            this.PageHeader.Name = "PageHeader";
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.HeightF = 0F;
            this.GroupHeader1.Name = "GroupHeader1";
            // 
            // ReportCustomBase
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ReportFooter,
            this.Detail,
            this.PageHeader,
            this.GroupHeader1});
            this.DefaultPrinterSettingsUsing.UsePaperKind = true;
            this.StyleSheet.AddRange(new XRControlStyle[] { FieldNameStyle, DetailEvenStyle, DetailOddStyle, BlueBorderStyle });
            this.Version = "12.1";
            this.Controls.SetChildIndex(this.GroupHeader1, 0);
            this.Controls.SetChildIndex(this.PageHeader, 0);
            this.Controls.SetChildIndex(this.Detail, 0);
            this.Controls.SetChildIndex(this.ReportFooter, 0);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
    }
}
