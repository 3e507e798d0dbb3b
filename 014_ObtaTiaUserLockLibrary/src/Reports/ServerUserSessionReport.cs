/*
 * Prints server user sessions as a landscape DevExpress report, one detail row per session,
 * grouped visually by user. Report-level BeforePrint rebinds the session type cell and a hidden
 * status label to text properties of the data source. Each detail row's BeforePrint compares its
 * user name with the previous row's, which is kept in two fields that carry state from row to row.
 * Rows for the same user blank the user-level columns and keep the previous style, while a new
 * user gets a top border and the other alternating style. The status picture picks its image by
 * the index printed in the hidden label.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using System.ComponentModel;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DevExpress.Data.Filtering;
using System.Resources;

using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentConfigurations;

namespace ObtaTia.UserLockLibrary.Reports
{
    public class ServerUserSessionReport : ObtaTia.DocumentConfigurations.EventReportBase
    {
        #region Designer generated XRLabels

        private IContainer components;
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell4;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell3;
        private XRTable xrTable2;
        private XRTableRow xrTableRowDisplay;
        private XRTableCell xrCellDisplayName;
        private XRPictureBox xrPictureStatus;
        private XRTableCell xrCellSessionCount;
        private XRTableCell xrCellImage;
        private XRTableCell xrCellSessionDisplayName;
        private XRTableCell xrCellSessionType;
        private XRTableCell xrCellLastLogonDate;
        private XRTableCell xrCellLastLoggedOnWorkstation;
        private XRTableCell xrCellLastLogoffDate;
        private XRTableCell xrCellLastLoggedOffWorkstation;
        private BindingSource bindingSource2;
        private XRTableCell xrTableCell16;
        private XRTableCell xrTableCell9;
        private XRTableCell xrCellUserName;
        private XRLabel xrLblIsLockedOrDisconnected;
        private DevExpress.Utils.ImageCollection imageCollection2;

        /// <summary>
        /// Carry the previous detail row's user name and style name into the next row's
        /// BeforePrint; both start empty, so the first row takes the even style.
        /// </summary>
        string _PreviewSession = string.Empty;
        string _PreviewStyle = string.Empty;
        int _TableRowsCount = 1;

        #endregion

        public ServerUserSessionReport()
        {
            //
            // Required for designer support
            //
            InitializeComponent();
        }

        private void ServerUserSessionReport_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Replaces the designer binding to SessionType with QueryResult.SessionTypeText;
            // clearing first keeps a single Text binding on the cell.
            xrCellSessionType.DataBindings.Clear();
            xrCellSessionType.DataBindings.Add("Text", DataSource, "QueryResult.SessionTypeText");
            // The label's bindings are cleared before rebinding, so each print keeps a single
            // binding on the label.
            xrLblIsLockedOrDisconnected.DataBindings.Clear();
            xrLblIsLockedOrDisconnected.DataBindings.Add("Text", DataSource, "QueryResult.IsLockedOrDisconnectedText");
        }

        private void xrPictureStatus_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // The label text must convert to an integer inside the image collection's range, or
            // Convert.ToInt32 or the indexer throws while printing.
            xrPictureStatus.Image = imageCollection2.Images[Convert.ToInt32(xrLblIsLockedOrDisconnected.Text)];
        }

        private void xrTableRowDisplay_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            string userName = string.Empty;
            // Zero sets no border flags, so rows that stay with the same user get no top border.
            BorderSide borderSide = 0;
            if (string.IsNullOrEmpty(_PreviewSession))
            {
                xrTableRowDisplay.StyleName = "DetailEvenStyle";
            }
            else
            {
                // Same user as the row above: the row keeps that row's style and its user-level
                // cells are blanked. For users A, A, B the rows print even, even with blanks, then
                // odd with a top border.
                if (_PreviewSession == xrCellUserName.Text)
                {
                    xrTableRowDisplay.StyleName = _PreviewStyle;
                    // Saved before UpdateCellCommonText clears the cell, so the fallback further
                    // down still records this user for the next row.
                    userName = xrCellUserName.Text;

                    UpdateCellCommonText();
                }
                else
                {
                    borderSide = BorderSide.Top;

                    // The style flips only when the user changes, so all rows for one user share a
                    // band color.
                    if (_PreviewStyle == "DetailEvenStyle")
                    {
                        xrTableRowDisplay.StyleName = "DetailOddStyle";
                    }
                    else
                    {
                        xrTableRowDisplay.StyleName = "DetailEvenStyle";
                    }
                }
            }
            _PreviewStyle = xrTableRowDisplay.StyleName;
            // An empty cell means it was just blanked, so the saved name is kept instead.
            _PreviewSession = string.IsNullOrEmpty(xrCellUserName.Text) ? userName : xrCellUserName.Text;

            UpdateCellCommonBorders(borderSide);
            UpdateCellBorders(borderSide);

            _TableRowsCount++;
        }

        /// <summary>
        /// Clears only the per-user columns; the picture, session name and session type still print
        /// for every session row.
        /// </summary>
        private void UpdateCellCommonText()
        {
            xrCellDisplayName.Text = string.Empty;
            xrCellUserName.Text = string.Empty;
            xrCellSessionCount.Text = string.Empty;
            xrCellLastLogonDate.Text = string.Empty;
            xrCellLastLoggedOnWorkstation.Text = string.Empty;
            xrCellLastLogoffDate.Text = string.Empty;
            xrCellLastLoggedOffWorkstation.Text = string.Empty;
        }

        private void UpdateCellCommonBorders(BorderSide borderSide)
        {
            xrCellDisplayName.Borders = borderSide;
            xrCellUserName.Borders = borderSide;
            xrCellSessionCount.Borders = borderSide;
            xrCellLastLogonDate.Borders = borderSide;
            xrCellLastLoggedOnWorkstation.Borders = borderSide;
            xrCellLastLogoffDate.Borders = borderSide;
            xrCellLastLoggedOffWorkstation.Borders = borderSide;
        }

        /// <summary>
        /// The image cell's borders are replaced, while the two session cells have the side ORed
        /// into their current borders.
        /// </summary>
        private void UpdateCellBorders(BorderSide borderSide)
        {
            xrCellImage.Borders = borderSide;
            xrCellSessionDisplayName.Borders |= borderSide;
            xrCellSessionType.Borders |= borderSide;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container owns the image collection and binding source created in
            // InitializeComponent.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerUserSessionReport));
            this.xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell16 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell9 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRowDisplay = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrCellDisplayName = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCellUserName = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCellSessionCount = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCellImage = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrPictureStatus = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrCellSessionDisplayName = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCellSessionType = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCellLastLogonDate = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCellLastLoggedOnWorkstation = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCellLastLogoffDate = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCellLastLoggedOffWorkstation = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrLblIsLockedOrDisconnected = new DevExpress.XtraReports.UI.XRLabel();
            this.imageCollection2 = new DevExpress.Utils.ImageCollection(this.components);
            this.bindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable1});
            resources.ApplyResources(this.GroupHeader1, "GroupHeader1");
            // 
            // GroupFooter1
            // 
            resources.ApplyResources(this.GroupFooter1, "GroupFooter1");
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable2,
            this.xrLblIsLockedOrDisconnected});
            resources.ApplyResources(this.Detail, "Detail");
            // 
            // GroupHeader2
            // 
            resources.ApplyResources(this.GroupHeader2, "GroupHeader2");
            this.GroupHeader2.Level = 1;
            // 
            // GroupLabel
            // 
            resources.ApplyResources(this.GroupLabel, "GroupLabel");
            // 
            // ReportFooter
            // 
            resources.ApplyResources(this.ReportFooter, "ReportFooter");
            // 
            // xrTable1
            // 
            resources.ApplyResources(this.xrTable1, "xrTable1");
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1});
            this.xrTable1.StyleName = "FieldNameStyle";
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell4,
            this.xrTableCell16,
            this.xrTableCell9,
            this.xrTableCell1,
            this.xrTableCell5,
            this.xrTableCell2,
            this.xrTableCell6,
            this.xrTableCell7,
            this.xrTableCell3});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 1;
            // 
            // xrTableCell4
            // 
            this.xrTableCell4.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell4.Name = "xrTableCell4";
            this.xrTableCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            resources.ApplyResources(this.xrTableCell4, "xrTableCell4");
            this.xrTableCell4.Weight = 0.11794354838709678;
            // 
            // xrTableCell16
            // 
            this.xrTableCell16.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell16.Name = "xrTableCell16";
            this.xrTableCell16.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell16.StylePriority.UseBorders = false;
            this.xrTableCell16.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrTableCell16, "xrTableCell16");
            this.xrTableCell16.Weight = 0.10887096774193548;
            // 
            // xrTableCell9
            // 
            this.xrTableCell9.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell9.Name = "xrTableCell9";
            this.xrTableCell9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell9.StylePriority.UseBorders = false;
            this.xrTableCell9.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrTableCell9, "xrTableCell9");
            this.xrTableCell9.Weight = 0.042338709677419357;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell1.StylePriority.UseBorders = false;
            resources.ApplyResources(this.xrTableCell1, "xrTableCell1");
            this.xrTableCell1.Weight = 0.15221774193548387;
            // 
            // xrTableCell5
            // 
            this.xrTableCell5.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell5.Name = "xrTableCell5";
            this.xrTableCell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell5.StylePriority.UseBorders = false;
            resources.ApplyResources(this.xrTableCell5, "xrTableCell5");
            this.xrTableCell5.Weight = 0.074596774193548387;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            resources.ApplyResources(this.xrTableCell2, "xrTableCell2");
            this.xrTableCell2.Weight = 0.12600806451612903;
            // 
            // xrTableCell6
            // 
            this.xrTableCell6.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell6.Name = "xrTableCell6";
            this.xrTableCell6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            resources.ApplyResources(this.xrTableCell6, "xrTableCell6");
            this.xrTableCell6.Weight = 0.12600806451612903;
            // 
            // xrTableCell7
            // 
            this.xrTableCell7.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell7.Name = "xrTableCell7";
            this.xrTableCell7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            resources.ApplyResources(this.xrTableCell7, "xrTableCell7");
            this.xrTableCell7.Weight = 0.12600806451612903;
            // 
            // xrTableCell3
            // 
            this.xrTableCell3.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell3.Name = "xrTableCell3";
            this.xrTableCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            resources.ApplyResources(this.xrTableCell3, "xrTableCell3");
            this.xrTableCell3.Weight = 0.12600806451612903;
            // 
            // xrTable2
            // 
            this.xrTable2.EvenStyleName = "DetailEvenStyle";
            resources.ApplyResources(this.xrTable2, "xrTable2");
            this.xrTable2.Name = "xrTable2";
            this.xrTable2.OddStyleName = "DetailOddStyle";
            this.xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRowDisplay});
            // 
            // xrTableRowDisplay
            // 
            resources.ApplyResources(this.xrTableRowDisplay, "xrTableRowDisplay");
            this.xrTableRowDisplay.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrCellDisplayName,
            this.xrCellUserName,
            this.xrCellSessionCount,
            this.xrCellImage,
            this.xrCellSessionDisplayName,
            this.xrCellSessionType,
            this.xrCellLastLogonDate,
            this.xrCellLastLoggedOnWorkstation,
            this.xrCellLastLogoffDate,
            this.xrCellLastLoggedOffWorkstation});
            this.xrTableRowDisplay.Name = "xrTableRowDisplay";
            this.xrTableRowDisplay.StylePriority.UseBorderColor = false;
            this.xrTableRowDisplay.Weight = 1.4117647058823528;
            this.xrTableRowDisplay.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrTableRowDisplay_BeforePrint);
            // 
            // xrCellDisplayName
            // 
            this.xrCellDisplayName.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrCellDisplayName.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "DisplayName")});
            this.xrCellDisplayName.Name = "xrCellDisplayName";
            this.xrCellDisplayName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellDisplayName.StylePriority.UseBorders = false;
            this.xrCellDisplayName.StylePriority.UsePadding = false;
            this.xrCellDisplayName.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrCellDisplayName, "xrCellDisplayName");
            this.xrCellDisplayName.Weight = 0.11794354838709678;
            // 
            // xrCellUserName
            // 
            this.xrCellUserName.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrCellUserName.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "UserName")});
            this.xrCellUserName.Name = "xrCellUserName";
            this.xrCellUserName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellUserName.StylePriority.UseBorders = false;
            this.xrCellUserName.StylePriority.UsePadding = false;
            this.xrCellUserName.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrCellUserName, "xrCellUserName");
            this.xrCellUserName.Weight = 0.10887096774193548;
            // 
            // xrCellSessionCount
            // 
            this.xrCellSessionCount.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrCellSessionCount.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "SessionCount")});
            this.xrCellSessionCount.Name = "xrCellSessionCount";
            this.xrCellSessionCount.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellSessionCount.StylePriority.UseBorders = false;
            this.xrCellSessionCount.StylePriority.UsePadding = false;
            this.xrCellSessionCount.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrCellSessionCount, "xrCellSessionCount");
            this.xrCellSessionCount.Weight = 0.042338709677419357;
            // 
            // xrCellImage
            // 
            this.xrCellImage.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrCellImage.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPictureStatus});
            this.xrCellImage.Name = "xrCellImage";
            this.xrCellImage.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrCellImage.StylePriority.UseBorders = false;
            this.xrCellImage.StylePriority.UsePadding = false;
            this.xrCellImage.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrCellImage, "xrCellImage");
            this.xrCellImage.Weight = 0.024193548387096774;
            // 
            // xrPictureStatus
            // 
            this.xrPictureStatus.BorderWidth = 0;
            this.xrPictureStatus.Image = ((System.Drawing.Image)(resources.GetObject("xrPictureStatus.Image")));
            resources.ApplyResources(this.xrPictureStatus, "xrPictureStatus");
            this.xrPictureStatus.Name = "xrPictureStatus";
            this.xrPictureStatus.Sizing = DevExpress.XtraPrinting.ImageSizeMode.CenterImage;
            this.xrPictureStatus.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrPictureStatus_BeforePrint);
            // 
            // xrCellSessionDisplayName
            // 
            this.xrCellSessionDisplayName.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrCellSessionDisplayName.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "SessionDisplayName")});
            this.xrCellSessionDisplayName.Name = "xrCellSessionDisplayName";
            this.xrCellSessionDisplayName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellSessionDisplayName.StylePriority.UseBorders = false;
            this.xrCellSessionDisplayName.StylePriority.UsePadding = false;
            this.xrCellSessionDisplayName.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrCellSessionDisplayName, "xrCellSessionDisplayName");
            this.xrCellSessionDisplayName.Weight = 0.12802419354838711;
            // 
            // xrCellSessionType
            // 
            this.xrCellSessionType.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrCellSessionType.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "SessionType")});
            this.xrCellSessionType.Name = "xrCellSessionType";
            this.xrCellSessionType.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellSessionType.StylePriority.UseBorders = false;
            this.xrCellSessionType.StylePriority.UsePadding = false;
            this.xrCellSessionType.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrCellSessionType, "xrCellSessionType");
            this.xrCellSessionType.Weight = 0.074596774193548387;
            // 
            // xrCellLastLogonDate
            // 
            this.xrCellLastLogonDate.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrCellLastLogonDate.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "LastLogonDate")});
            this.xrCellLastLogonDate.Name = "xrCellLastLogonDate";
            this.xrCellLastLogonDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellLastLogonDate.StylePriority.UseBorders = false;
            this.xrCellLastLogonDate.StylePriority.UsePadding = false;
            this.xrCellLastLogonDate.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrCellLastLogonDate, "xrCellLastLogonDate");
            this.xrCellLastLogonDate.Weight = 0.12600806451612903;
            // 
            // xrCellLastLoggedOnWorkstation
            // 
            this.xrCellLastLoggedOnWorkstation.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrCellLastLoggedOnWorkstation.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "LastLoggedOnWorkstation")});
            this.xrCellLastLoggedOnWorkstation.Name = "xrCellLastLoggedOnWorkstation";
            this.xrCellLastLoggedOnWorkstation.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellLastLoggedOnWorkstation.StylePriority.UseBorders = false;
            this.xrCellLastLoggedOnWorkstation.StylePriority.UsePadding = false;
            this.xrCellLastLoggedOnWorkstation.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrCellLastLoggedOnWorkstation, "xrCellLastLoggedOnWorkstation");
            this.xrCellLastLoggedOnWorkstation.Weight = 0.12600806451612903;
            // 
            // xrCellLastLogoffDate
            // 
            this.xrCellLastLogoffDate.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrCellLastLogoffDate.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "LastLogoffDate")});
            this.xrCellLastLogoffDate.Name = "xrCellLastLogoffDate";
            this.xrCellLastLogoffDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellLastLogoffDate.StylePriority.UseBorders = false;
            this.xrCellLastLogoffDate.StylePriority.UsePadding = false;
            this.xrCellLastLogoffDate.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrCellLastLogoffDate, "xrCellLastLogoffDate");
            this.xrCellLastLogoffDate.Weight = 0.12600806451612903;
            // 
            // xrCellLastLoggedOffWorkstation
            // 
            this.xrCellLastLoggedOffWorkstation.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrCellLastLoggedOffWorkstation.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "LastLoggedOffWorkstation")});
            this.xrCellLastLoggedOffWorkstation.Name = "xrCellLastLoggedOffWorkstation";
            this.xrCellLastLoggedOffWorkstation.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrCellLastLoggedOffWorkstation.StylePriority.UseBorders = false;
            this.xrCellLastLoggedOffWorkstation.StylePriority.UsePadding = false;
            this.xrCellLastLoggedOffWorkstation.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrCellLastLoggedOffWorkstation, "xrCellLastLoggedOffWorkstation");
            this.xrCellLastLoggedOffWorkstation.Weight = 0.12600806451612903;
            // 
            // xrLblIsLockedOrDisconnected
            // 
            resources.ApplyResources(this.xrLblIsLockedOrDisconnected, "xrLblIsLockedOrDisconnected");
            this.xrLblIsLockedOrDisconnected.Name = "xrLblIsLockedOrDisconnected";
            this.xrLblIsLockedOrDisconnected.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            // 
            // imageCollection2
            // 
            this.imageCollection2.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection2.ImageStream")));
            this.imageCollection2.Images.SetKeyName(1, "UserSessions_LockedSession.png");
            this.imageCollection2.Images.SetKeyName(2, "UserSessions_OpenedSession.png");
            this.imageCollection2.Images.SetKeyName(3, "UserSessions_RAS.png");
            // 
            // bindingSource2
            // 
            this.bindingSource2.DataSource = typeof(ObtaTia.UserLockLibrary.ReportedUserSessions);
            // 
            // ServerUserSessionReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ReportFooter,
            this.GroupHeader1,
            this.GroupFooter1,
            this.Detail,
            this.GroupHeader2});
            this.DataSource = this.bindingSource2;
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
            this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.ServerUserSessionReport_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
    }
}
