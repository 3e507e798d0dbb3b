/*
 * Builds the report's table layout in code from a column list that the subclass passes to the
 * constructor. For each column it adds a caption cell to a header row and a bound cell with the
 * same weight to a detail row. It then places the header table in a group header band and the
 * detail table in the Detail band. Columns appear left to right in array order.
 */
using System;
using System.Globalization;
using DevExpress.XtraReports.UI;

namespace ObtaTia.UserLockLibrary.Reports
{
    /// <summary>
    /// Layout shared by the event reports that print one table line per row of QueryResult: a
    /// caption line repeated on every page and a detail line with one bound cell per column.
    /// Each column is { caption, field of QueryResult, format, width weight }.
    /// </summary>
    public abstract class TableEventReport : ObtaTia.DocumentConfigurations.EventReportBase
    {
        private GroupHeaderBand GroupHeaderTable;
        private XRTable xrTableHeader;
        private XRTableRow xrTableRowHeader;
        private XRTable xrTableDetail;
        private XRTableRow xrTableRowDetail;

        protected TableEventReport(string[][] columns)
        {
            InitializeTable(columns);
        }

        private void InitializeTable(string[][] columns)
        {
            GroupHeaderTable = new GroupHeaderBand();
            xrTableHeader = new XRTable();
            xrTableRowHeader = new XRTableRow();
            xrTableDetail = new XRTable();
            xrTableRowDetail = new XRTableRow();
            ((System.ComponentModel.ISupportInitialize)(xrTableHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTableDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

            // Each column array must hold at least four strings; a shorter one throws
            // IndexOutOfRangeException, and the report is not built.
            foreach (string[] column in columns)
            {
                XRTableCell caption = new XRTableCell();
                caption.Borders = DevExpress.XtraPrinting.BorderSide.All;
                caption.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
                caption.StyleName = "FieldNameStyle";
                caption.Text = column[0];
                // The weight is parsed with the invariant culture, so "1.5" means one and a half
                // on any machine; non-numeric text throws FormatException.
                caption.Weight = Convert.ToDouble(column[3], CultureInfo.InvariantCulture);
                xrTableRowHeader.Cells.Add(caption);

                XRTableCell cell = new XRTableCell();
                cell.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
                cell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
                // Binds the cell's Text to the field named in column[1] under QueryResult,
                // formatted with the format string in column[2].
                cell.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "QueryResult." + column[1], column[2]) });
                // Header and detail tables are both 1100 wide and share the same weights, so each
                // caption sits over its data. For example, weights 1, 2 and 1 give cells 275, 550
                // and 275 wide.
                cell.Weight = caption.Weight;
                xrTableRowDetail.Cells.Add(cell);
            }
            xrTableRowHeader.Name = "xrTableRowHeader";
            xrTableRowHeader.Weight = 1D;
            xrTableRowDetail.Name = "xrTableRowDetail";
            xrTableRowDetail.Weight = 1D;

            xrTableHeader.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTableHeader.Name = "xrTableHeader";
            xrTableHeader.Rows.AddRange(new XRTableRow[] { xrTableRowHeader });
            xrTableHeader.SizeF = new System.Drawing.SizeF(1100F, 22F);

            // Even and odd detail rows take two different named styles, so consecutive rows
            // alternate in look.
            xrTableDetail.EvenStyleName = "DetailEvenStyle";
            xrTableDetail.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTableDetail.Name = "xrTableDetail";
            xrTableDetail.OddStyleName = "DetailOddStyle";
            xrTableDetail.Rows.AddRange(new XRTableRow[] { xrTableRowDetail });
            xrTableDetail.SizeF = new System.Drawing.SizeF(1100F, 20F);

            GroupHeaderTable.Controls.AddRange(new XRControl[] { xrTableHeader });
            // WithFirstDetail keeps the header on the same page as the first detail row, and
            // RepeatEveryPage prints it again at the top of each following page.
            GroupHeaderTable.GroupUnion = GroupUnion.WithFirstDetail;
            GroupHeaderTable.HeightF = 24F;
            GroupHeaderTable.Name = "GroupHeaderTable";
            GroupHeaderTable.RepeatEveryPage = true;

            Detail.Controls.AddRange(new XRControl[] { xrTableDetail });
            Detail.HeightF = 20F;

            Bands.AddRange(new Band[] { GroupHeaderTable });
            Landscape = true;
            PageHeight = 827;
            PageWidth = 1169;
            ((System.ComponentModel.ISupportInitialize)(xrTableHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTableDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
