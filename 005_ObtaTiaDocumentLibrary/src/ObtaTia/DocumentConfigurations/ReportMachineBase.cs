/*
 * Extends the domain-grouped report with an inner group on server_name, so rows are grouped by
 * domain and then by machine. Each machine header fills its label text and bookmark from the
 * current server_name, and that bookmark is parented to the domain label, giving a two-level
 * bookmark tree. A BeforePrint handler stretches the header's shape, panel and label to the report
 * width. Sort order changes are applied to the server group as well as passed to the base.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraPrinting.Shape;
using DevExpress.XtraReports.UI;
namespace ObtaTia.DocumentConfigurations
{
	public class ReportMachineBase : ReportDomainBase
	{
		private System.ComponentModel.IContainer components = null;

		protected XRLabel ComputerLabel;

		protected GroupHeaderBand GroupHeaderComputer;

		public override bool SimplifiedDesign
		{
			get
			{
				return base.SimplifiedDesign;
			}
			set
			{
				if (this._SimplifiedDesign == value)
				{
					return;
				}
				base.SimplifiedDesign = value;
				// The simplified look drops the filled rectangle but gives the label the shape's
				// dark gray, so the header keeps its color.
				this.xrShape1.Visible = !value;
				this.ComputerLabel.BackColor = Color.FromArgb(69, 69, 69);
			}
		}

		public override XRColumnSortOrder GroupFieldSortOrder
		{
			get
			{
				return base.GroupFieldSortOrder;
			}
			set
			{
				// Indexing by name needs the server_name group field added in InitializeComponent;
				// the base setter then gets the same value.
				this.GroupHeaderComputer.GroupFields["server_name"].SortOrder = value;
				base.GroupFieldSortOrder = value;
			}
		}

		private XRShape xrShape1;

		private XRPanel xrPanel1;

		public ReportMachineBase()
		{
			this.InitializeComponent();
			// Level 0 makes the machine group the inner one, and moving the domain header to 1
			// makes it the outer group.
			this.GroupHeaderComputer.Level = 0;
			this.GroupHeaderDomain.Level = 1;
			this.ComputerGrouping = true;
		}

		private void GroupHeaderComputer_BeforePrint(object e, PrintEventArgs f)
		{
            // A server_name that is not a string, such as a database null, gives no text.
            string text = base.GetCurrentColumnValue("server_name") as string;
			// Text and bookmark are set per group here rather than bound, so each machine header
			// shows its own server_name.
			this.ComputerLabel.Text = text;
			this.ComputerLabel.Bookmark = text;
		}

		private void ReportMachineBase_BeforePrint(object e, PrintEventArgs f)
		{
			if (this._ReportWidth == 0)
			{
				return;
			}
			this.xrShape1.Width = this._ReportWidth;
			this.xrPanel1.Width = this._ReportWidth;
			this.ComputerLabel.Width = this._ReportWidth;
		}

		public void GetBookmarkTree(XRTableCell xrTableCell, string columnName)
		{
			// Fixes the parent label and field to ComputerLabel and server_name, leaving only the
			// cell and its column to the caller.
			base.GetBookmarkTree(xrTableCell, columnName, this.ComputerLabel, "server_name");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The header is 41 high: a 25-high label and shape at the top, then a 16-high panel from
		/// 25 to 41 whose left and right borders carry the frame down the band.
		/// </summary>
		private void InitializeComponent()
		{
			this.GroupHeaderComputer = new DevExpress.XtraReports.UI.GroupHeaderBand();
			this.ComputerLabel = new DevExpress.XtraReports.UI.XRLabel();
			this.xrShape1 = new DevExpress.XtraReports.UI.XRShape();
			this.xrPanel1 = new DevExpress.XtraReports.UI.XRPanel();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			//
			// GroupHeaderDomain
			//
			this.GroupHeaderDomain.Level = 1;
			//
			// DomainLabel
			//
			this.DomainLabel.StylePriority.UsePadding = false;
			//
			// GroupHeaderComputer
			//
			this.GroupHeaderComputer.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
				this.ComputerLabel,
				this.xrShape1,
				this.xrPanel1});
			this.GroupHeaderComputer.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
				new DevExpress.XtraReports.UI.GroupField("server_name", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
			this.GroupHeaderComputer.Height = 31 + 10;
			this.GroupHeaderComputer.Name = "GroupHeaderComputer";
			this.GroupHeaderComputer.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.GroupHeaderComputer_BeforePrint);
			//
			// ComputerLabel
			//
			this.ComputerLabel.BookmarkParent = this.DomainLabel;
			this.ComputerLabel.Font = new System.Drawing.Font("Tahoma", 11F, FontStyle.Bold);
			this.ComputerLabel.ForeColor = System.Drawing.Color.White;
			this.ComputerLabel.Location = new System.Drawing.Point(0, 0);
			this.ComputerLabel.Name = "ComputerLabel";
			this.ComputerLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(12, 2, 3, 0, 100F);
			this.ComputerLabel.Size = new System.Drawing.Size(650, 25);
			this.ComputerLabel.StylePriority.UsePadding = false;
			this.ComputerLabel.Text = "ComputerLabel";
			//
			// xrShape1
			//
			this.xrShape1.BorderColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.xrShape1.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
			this.xrShape1.FillColor = System.Drawing.Color.FromArgb(69, 69, 69);
			this.xrShape1.ForeColor = System.Drawing.Color.White;
			this.xrShape1.Location = new System.Drawing.Point(0, 0);
			this.xrShape1.Name = "xrShape1";
			var rectangle = new ShapeRectangle();
			this.xrShape1.Shape = rectangle;
			this.xrShape1.Size = new System.Drawing.Size(650, 25);
			//
			// xrPanel1
			//
			this.xrPanel1.BorderColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.xrPanel1.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;
			this.xrPanel1.Location = new System.Drawing.Point(0, 25);
			this.xrPanel1.Name = "xrPanel1";
			this.xrPanel1.Size = new System.Drawing.Size(650, 32 / 2);
			//
			// ReportMachineBase
			//
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
				this.GroupHeaderComputer
			});
			this.DefaultPrinterSettingsUsing.UsePaperKind = true;
			this.Version = "8.1";
			this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.ReportMachineBase_BeforePrint);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
	}

}
