/*
 * Lays out a landscape table report of sessions, whose columns come from one static list. The
 * header row sits in a group header that is joined to the first detail and repeated on every page.
 * The detail row binds each cell to a QueryResult field.
 */
using System;
using DevExpress.XtraReports.UI;
using ObtaTia.DocumentConfigurations;
using ObtaTia.RemoteAccessLibrary.Properties;

namespace ObtaTia.RemoteAccessLibrary.Reports
{
    /// <summary>
    /// Report listing the remote access sessions: one line per session with its logon and logoff
    /// times, user, server, port, the data exchanged and the session length.
    /// </summary>
    public class RasSessionHistoryReportBase : EventReportBase
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader3;
        private DevExpress.XtraReports.UI.XRTable xrTableHeader;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRowHeader;
        private DevExpress.XtraReports.UI.XRTable xrTableDetail;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRowDetail;

        /// <summary>
        /// The columns: caption, bound field of QueryResult, format and width weight.
        /// </summary>
        private static readonly string[][] Columns =
        {
            new string[] { "Logon", "DateStart", "", "0.14" }, //not INVARIANT render
            new string[] { "Logoff", "DateStop", "", "0.14" }, //not INVARIANT render
            new string[] { Resources.UserName, "UserName", "", "0.15" }, //not INVARIANT render
            new string[] { Resources.ServerName, "Computer1", "", "0.13" }, //not INVARIANT render
            new string[] { Resources.PortName, "PortName", "", "0.11" }, //not INVARIANT render
            new string[] { Resources.BytesReceived, "MoReceived", "{0:n2}", "0.11" }, //not INVARIANT render
            new string[] { Resources.BytesSent, "MoSent", "{0:n2}", "0.11" }, //not INVARIANT render
            new string[] { Resources.SessionLength, "SessionLenghtText", "", "0.11" } //not INVARIANT render
        };

        /// <summary>
        /// Constructor (must keep this)
        /// </summary>
        public RasSessionHistoryReportBase()
        {
            // The layout is built here. The Columns captions come from Resources when the type is
            // first used, so they keep the culture active at that time.
            InitializeComponent();
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code

        /// <summary>
        /// Each caption and its data cell share one weight, so the columns line up. Weights are
        /// parsed with the invariant culture, so "0.14" reads the same in any locale. They sum to
        /// 1.00, so a 0.14 column takes 154 of the 1100 width units.
        /// </summary>
        private void InitializeComponent()
        {
            this.GroupHeader3 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrTableHeader = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRowHeader = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableDetail = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRowDetail = new DevExpress.XtraReports.UI.XRTableRow();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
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
            // RasSessionHistoryReportBase
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.GroupHeader3});
            this.Landscape = true;
            this.PageHeight = 827;
            this.PageWidth = 1169;
            ((System.ComponentModel.ISupportInitialize)(this.xrTableHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
