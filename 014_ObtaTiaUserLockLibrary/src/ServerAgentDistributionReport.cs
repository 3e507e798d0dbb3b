/*
 * Lays out a landscape report with one row per machine in nine columns: a header table in
 * GroupHeader1 and a detail table in Detail whose cells match it column for column.
 * InitializeComponent builds both tables, applies resource text and styles, and hooks BeforePrint.
 * The detail cells start out bound to a binding source typed as MachineStates, and the BeforePrint
 * handler rebinds them to QueryResult paths on the report's DataSource.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using ObtaTia.DocumentConfigurations;

using System.Text;
using System.Windows.Forms;

namespace ObtaTia.UserLockLibrary
{
    public class ServerAgentDistributionReport : EventReportBase
    {
        private IContainer components;
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell4;
        private XRTableCell xrTableCell16;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell3;
        private XRTable xrTable2;
        private XRTableRow xrTableRowDisplay;
        private XRTableCell xrCellMachineName;
        private XRTableCell xrCellAgentStatus;
        private XRTableCell xrCellAgentVersion;
        private XRTableCell xrCellIsServer;
        private XRTableCell xrCellLastCheckTime;
        private XRTableCell xrCellLastCheckStatus;
        private XRTableCell xrCellOrganisationalUnit;
        /// <summary>
        /// Gives the detail cells a typed field list; each binding made on it is cleared in the
        /// BeforePrint handler.
        /// </summary>
        private BindingSource machineStatesBindingSource3;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell1;
        private XRTableCell xrCellBuilding;
        private XRTableCell xrCellRoom;
        /// <summary>
        /// Disposes the components container, which owns the binding source, only on explicit
        /// disposal, then defers to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Header and detail cells use the same weights in the same order, so the columns line up.
        /// The nine weights sum to 1, so the last column's 0.2278 takes about 23% of the row width.
        /// Changing a header weight without its detail partner skews that column.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ServerAgentDistributionReport));
            xrTable1 = new XRTable();
            xrTableRow1 = new XRTableRow();
            xrTableCell4 = new XRTableCell();
            xrTableCell16 = new XRTableCell();
            xrTableCell9 = new XRTableCell();
            xrTableCell2 = new XRTableCell();
            xrTableCell6 = new XRTableCell();
            xrTableCell7 = new XRTableCell();
            xrTableCell5 = new XRTableCell();
            xrTableCell1 = new XRTableCell();
            xrTableCell3 = new XRTableCell();
            xrTable2 = new XRTable();
            xrTableRowDisplay = new XRTableRow();
            xrCellMachineName = new XRTableCell();
            machineStatesBindingSource3 = new BindingSource(components);
            xrCellAgentStatus = new XRTableCell();
            xrCellAgentVersion = new XRTableCell();
            xrCellIsServer = new XRTableCell();
            xrCellLastCheckTime = new XRTableCell();
            xrCellLastCheckStatus = new XRTableCell();
            xrCellBuilding = new XRTableCell();
            xrCellRoom = new XRTableCell();
            xrCellOrganisationalUnit = new XRTableCell();
            ((ISupportInitialize)(xrTable1)).BeginInit();
            ((ISupportInitialize)(xrTable2)).BeginInit();
            ((ISupportInitialize)(machineStatesBindingSource3)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // GroupHeader1
            // 
            GroupHeader1.Controls.AddRange(new XRControl[] {
            xrTable1});
            resources.ApplyResources(GroupHeader1, "GroupHeader1");
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new XRControl[] {
            xrTable2});
            resources.ApplyResources(Detail, "Detail");
            // 
            // xrTable1
            // 
            resources.ApplyResources(xrTable1, "xrTable1");
            xrTable1.Name = "xrTable1";
            xrTable1.Rows.AddRange(new XRTableRow[] {
            xrTableRow1});
            xrTable1.StyleName = "FieldNameStyle";
            // 
            // xrTableRow1
            // 
            xrTableRow1.Cells.AddRange(new XRTableCell[] {
            xrTableCell4,
            xrTableCell16,
            xrTableCell9,
            xrTableCell2,
            xrTableCell6,
            xrTableCell7,
            xrTableCell5,
            xrTableCell1,
            xrTableCell3});
            xrTableRow1.Name = "xrTableRow1";
            xrTableRow1.Weight = 1D;
            // 
            // xrTableCell4
            // 
            xrTableCell4.Borders = BorderSide.Bottom;
            xrTableCell4.Name = "xrTableCell4";
            xrTableCell4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            resources.ApplyResources(xrTableCell4, "xrTableCell4");
            xrTableCell4.Weight = 0.15927419354838712D;
            // 
            // xrTableCell16
            // 
            xrTableCell16.Borders = BorderSide.Bottom;
            xrTableCell16.Name = "xrTableCell16";
            xrTableCell16.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell16.StylePriority.UseBorders = false;
            xrTableCell16.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(xrTableCell16, "xrTableCell16");
            xrTableCell16.Weight = 0.09274193548387097D;
            // 
            // xrTableCell9
            // 
            xrTableCell9.Borders = BorderSide.Bottom;
            xrTableCell9.Name = "xrTableCell9";
            xrTableCell9.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell9.StylePriority.UseBorders = false;
            xrTableCell9.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(xrTableCell9, "xrTableCell9");
            xrTableCell9.Weight = 0.06754032258064516D;
            // 
            // xrTableCell2
            // 
            xrTableCell2.Borders = BorderSide.Bottom;
            xrTableCell2.Name = "xrTableCell2";
            xrTableCell2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            resources.ApplyResources(xrTableCell2, "xrTableCell2");
            xrTableCell2.Weight = 0.10080645161290322D;
            // 
            // xrTableCell6
            // 
            xrTableCell6.Borders = BorderSide.Bottom;
            xrTableCell6.Name = "xrTableCell6";
            xrTableCell6.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            resources.ApplyResources(xrTableCell6, "xrTableCell6");
            xrTableCell6.Weight = 0.12600806451612903D;
            // 
            // xrTableCell7
            // 
            xrTableCell7.Borders = BorderSide.Bottom;
            xrTableCell7.Name = "xrTableCell7";
            xrTableCell7.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            resources.ApplyResources(xrTableCell7, "xrTableCell7");
            xrTableCell7.Weight = 0.08971774193548387D;
            // 
            // xrTableCell5
            // 
            xrTableCell5.Borders = BorderSide.Bottom;
            xrTableCell5.Name = "xrTableCell5";
            xrTableCell5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell5.StylePriority.UseBorders = false;
            xrTableCell5.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(xrTableCell5, "xrTableCell5");
            xrTableCell5.Weight = 0.07762096774193548D;
            // 
            // xrTableCell1
            // 
            xrTableCell1.Borders = BorderSide.Bottom;
            xrTableCell1.Name = "xrTableCell1";
            xrTableCell1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell1.StylePriority.UseBorders = false;
            xrTableCell1.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(xrTableCell1, "xrTableCell1");
            xrTableCell1.Weight = 0.05846774193548387D;
            // 
            // xrTableCell3
            // 
            xrTableCell3.Borders = BorderSide.Bottom;
            xrTableCell3.Name = "xrTableCell3";
            xrTableCell3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            resources.ApplyResources(xrTableCell3, "xrTableCell3");
            xrTableCell3.Weight = 0.22782258064516128D;
            // 
            // xrTable2
            // 
            xrTable2.EvenStyleName = "DetailEvenStyle";
            resources.ApplyResources(xrTable2, "xrTable2");
            xrTable2.Name = "xrTable2";
            xrTable2.OddStyleName = "DetailOddStyle";
            xrTable2.Rows.AddRange(new XRTableRow[] {
            xrTableRowDisplay});
            // 
            // xrTableRowDisplay
            // 
            xrTableRowDisplay.Cells.AddRange(new XRTableCell[] {
            xrCellMachineName,
            xrCellAgentStatus,
            xrCellAgentVersion,
            xrCellIsServer,
            xrCellLastCheckTime,
            xrCellLastCheckStatus,
            xrCellBuilding,
            xrCellRoom,
            xrCellOrganisationalUnit});
            xrTableRowDisplay.Name = "xrTableRowDisplay";
            xrTableRowDisplay.Weight = 1.4117647058823528D;
            // 
            // xrCellMachineName
            // 
            resources.ApplyResources(xrCellMachineName, "xrCellMachineName");
            xrCellMachineName.Borders = BorderSide.Bottom;
            xrCellMachineName.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", machineStatesBindingSource3, "MachineName")});
            xrCellMachineName.Name = "xrCellMachineName";
            xrCellMachineName.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrCellMachineName.StylePriority.UseBorderColor = false;
            xrCellMachineName.StylePriority.UseBorders = false;
            xrCellMachineName.StylePriority.UsePadding = false;
            xrCellMachineName.StylePriority.UseTextAlignment = false;
            xrCellMachineName.Weight = 0.15927419354838712D;
            // 
            // machineStatesBindingSource3
            // 
            machineStatesBindingSource3.DataSource = typeof(ObtaTia.UserLockLibrary.MachineStates);
            // 
            // xrCellAgentStatus
            // 
            resources.ApplyResources(xrCellAgentStatus, "xrCellAgentStatus");
            xrCellAgentStatus.Borders = BorderSide.Bottom;
            xrCellAgentStatus.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", machineStatesBindingSource3, "AgentStatus")});
            xrCellAgentStatus.Name = "xrCellAgentStatus";
            xrCellAgentStatus.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrCellAgentStatus.StylePriority.UseBorderColor = false;
            xrCellAgentStatus.StylePriority.UseBorders = false;
            xrCellAgentStatus.StylePriority.UsePadding = false;
            xrCellAgentStatus.StylePriority.UseTextAlignment = false;
            xrCellAgentStatus.Weight = 0.09274193548387097D;
            // 
            // xrCellAgentVersion
            // 
            resources.ApplyResources(xrCellAgentVersion, "xrCellAgentVersion");
            xrCellAgentVersion.Borders = BorderSide.Bottom;
            xrCellAgentVersion.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", machineStatesBindingSource3, "AgentVersion")});
            xrCellAgentVersion.Name = "xrCellAgentVersion";
            xrCellAgentVersion.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            xrCellAgentVersion.StylePriority.UseBorderColor = false;
            xrCellAgentVersion.StylePriority.UseBorders = false;
            xrCellAgentVersion.StylePriority.UsePadding = false;
            xrCellAgentVersion.StylePriority.UseTextAlignment = false;
            xrCellAgentVersion.Weight = 0.06754032258064516D;
            // 
            // xrCellIsServer
            // 
            resources.ApplyResources(xrCellIsServer, "xrCellIsServer");
            xrCellIsServer.Borders = BorderSide.Bottom;
            xrCellIsServer.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", machineStatesBindingSource3, "IsServer")});
            xrCellIsServer.Name = "xrCellIsServer";
            xrCellIsServer.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrCellIsServer.StylePriority.UseBorderColor = false;
            xrCellIsServer.StylePriority.UseBorders = false;
            xrCellIsServer.StylePriority.UsePadding = false;
            xrCellIsServer.StylePriority.UseTextAlignment = false;
            xrCellIsServer.Weight = 0.10080645161290322D;
            // 
            // xrCellLastCheckTime
            // 
            resources.ApplyResources(xrCellLastCheckTime, "xrCellLastCheckTime");
            xrCellLastCheckTime.Borders = BorderSide.Bottom;
            xrCellLastCheckTime.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", machineStatesBindingSource3, "LastCheckTime")});
            xrCellLastCheckTime.Name = "xrCellLastCheckTime";
            xrCellLastCheckTime.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrCellLastCheckTime.StylePriority.UseBorderColor = false;
            xrCellLastCheckTime.StylePriority.UseBorders = false;
            xrCellLastCheckTime.StylePriority.UsePadding = false;
            xrCellLastCheckTime.StylePriority.UseTextAlignment = false;
            xrCellLastCheckTime.Weight = 0.12600806451612903D;
            // 
            // xrCellLastCheckStatus
            // 
            resources.ApplyResources(xrCellLastCheckStatus, "xrCellLastCheckStatus");
            xrCellLastCheckStatus.Borders = BorderSide.Bottom;
            xrCellLastCheckStatus.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", machineStatesBindingSource3, "LastCheckStatus")});
            xrCellLastCheckStatus.Name = "xrCellLastCheckStatus";
            xrCellLastCheckStatus.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrCellLastCheckStatus.StylePriority.UseBorderColor = false;
            xrCellLastCheckStatus.StylePriority.UseBorders = false;
            xrCellLastCheckStatus.StylePriority.UsePadding = false;
            xrCellLastCheckStatus.StylePriority.UseTextAlignment = false;
            xrCellLastCheckStatus.Weight = 0.08971774193548387D;
            // 
            // xrCellBuilding
            // 
            resources.ApplyResources(xrCellBuilding, "xrCellBuilding");
            xrCellBuilding.Borders = BorderSide.Bottom;
            xrCellBuilding.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", machineStatesBindingSource3, "Building")});
            xrCellBuilding.Name = "xrCellBuilding";
            xrCellBuilding.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrCellBuilding.StylePriority.UseBorderColor = false;
            xrCellBuilding.StylePriority.UseBorders = false;
            xrCellBuilding.StylePriority.UseTextAlignment = false;
            xrCellBuilding.Weight = 0.07762096774193548D;
            // 
            // xrCellRoom
            // 
            resources.ApplyResources(xrCellRoom, "xrCellRoom");
            xrCellRoom.Borders = BorderSide.Bottom;
            xrCellRoom.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", machineStatesBindingSource3, "Room")});
            xrCellRoom.Name = "xrCellRoom";
            xrCellRoom.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrCellRoom.StylePriority.UseBorderColor = false;
            xrCellRoom.StylePriority.UseBorders = false;
            xrCellRoom.StylePriority.UseTextAlignment = false;
            xrCellRoom.Weight = 0.05846774193548387D;
            // 
            // xrCellOrganisationalUnit
            // 
            resources.ApplyResources(xrCellOrganisationalUnit, "xrCellOrganisationalUnit");
            xrCellOrganisationalUnit.Borders = BorderSide.Bottom;
            xrCellOrganisationalUnit.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", machineStatesBindingSource3, "OrganisationalUnit")});
            xrCellOrganisationalUnit.Name = "xrCellOrganisationalUnit";
            xrCellOrganisationalUnit.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrCellOrganisationalUnit.StylePriority.UseBorderColor = false;
            xrCellOrganisationalUnit.StylePriority.UseBorders = false;
            xrCellOrganisationalUnit.StylePriority.UsePadding = false;
            xrCellOrganisationalUnit.StylePriority.UseTextAlignment = false;
            xrCellOrganisationalUnit.Weight = 0.22782258064516128D;
            // 
            // ServerAgentDistributionReport
            // 
            Bands.AddRange(new Band[] {
            ReportFooter,
            GroupHeader1,
            GroupFooter1,
            Detail,
            GroupHeader2});
            DefaultPrinterSettingsUsing.UsePaperKind = true;
            ExportOptions.Xls.SheetName = resources.GetString("ServerAgentDistributionReport.ExportOptions.Xls.SheetName");
            Landscape = true;
            PageHeight = 827;
            PageWidth = 1169;
            StyleSheet.AddRange(new XRControlStyle[] {
            FieldNameStyle,
            DetailEvenStyle,
            DetailOddStyle,
            BlueBorderStyle});
            Version = "12.1";
            BeforePrint += new System.Drawing.Printing.PrintEventHandler(ServerAgentDistributionReport_BeforePrint);
            ((ISupportInitialize)(xrTable1)).EndInit();
            ((ISupportInitialize)(xrTable2)).EndInit();
            ((ISupportInitialize)(machineStatesBindingSource3)).EndInit();
            ((ISupportInitialize)(this)).EndInit();

        }

        public ServerAgentDistributionReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Before each print, swap the designer bindings on the MachineStates binding source for
        /// bindings on the report's DataSource under the "QueryResult." path. Status, roles
        /// and check status bind to their Text members, not the raw values.
        /// </summary>
        void ServerAgentDistributionReport_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // The handler runs on every print, so each cell's bindings are cleared before adding,
            // keeping one Text binding per cell across repeated prints.
            xrCellMachineName.DataBindings.Clear();
            xrCellMachineName.DataBindings.Add("Text", DataSource, "QueryResult.MachineName");

            xrCellAgentStatus.DataBindings.Clear();
            xrCellAgentStatus.DataBindings.Add("Text", DataSource, "QueryResult.AgentStatusText");

            xrCellAgentVersion.DataBindings.Clear();
            xrCellAgentVersion.DataBindings.Add("Text", DataSource, "QueryResult.AgentVersion");

            xrCellIsServer.DataBindings.Clear();
            xrCellIsServer.DataBindings.Add("Text", DataSource, "QueryResult.RolesText");

            xrCellLastCheckTime.DataBindings.Clear();
            xrCellLastCheckTime.DataBindings.Add("Text", DataSource, "QueryResult.LastCheckTime");

            xrCellLastCheckStatus.DataBindings.Clear();
            xrCellLastCheckStatus.DataBindings.Add("Text", DataSource, "QueryResult.LastCheckStatusText");

            xrCellBuilding.DataBindings.Clear();
            xrCellBuilding.DataBindings.Add("Text", DataSource, "QueryResult.Building");

            xrCellRoom.DataBindings.Clear();
            xrCellRoom.DataBindings.Add("Text", DataSource, "QueryResult.Room");

            xrCellOrganisationalUnit.DataBindings.Clear();
            xrCellOrganisationalUnit.DataBindings.Add("Text", DataSource, "QueryResult.OrganisationalUnit");
        }



    }
}
