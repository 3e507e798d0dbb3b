/*
 * Builds the report layer that groups rows by domain_name in ascending order under a header band
 * holding a domain label and three title pictures. The constructor binds the label's text and
 * bookmark to QueryResult.domain_name. A BeforePrint handler refits the layout to the report
 * width, and SimplifiedDesign swaps the pictures for a plain colored label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
namespace ObtaTia.DocumentConfigurations
{
	public class ReportDomainBase : ReportBase
	{
		private bool computerGrouping;

		private IContainer components = null;

		protected GroupHeaderBand GroupHeaderDomain;

		protected XRLabel DomainLabel;

		private XRPictureBox xrPictureBox3;

		private XRPictureBox titlePictureRight;

		private XRPictureBox titlePictureLeft;

		private XRPictureBox titlePictureMiddle;

		[DefaultValue(false)]
		public bool ComputerGrouping
		{
			get
			{
				return this.computerGrouping;
			}
			set
			{
				this.computerGrouping = value;
			}
		}

		public override bool SimplifiedDesign
		{
			get
			{
				return base.SimplifiedDesign;
			}
			set
			{
				// Returning on an unchanged value keeps the layout edits below from being applied
				// again, such as moving the label's Top down another 10.
				if (this._SimplifiedDesign == value)
				{
					return;
				}
				base.SimplifiedDesign = value;
				this.titlePictureLeft.Visible = !value;
				this.titlePictureMiddle.Visible = !value;
				this.titlePictureRight.Visible = !value;
				// The label then spans the report from its left edge to one unit short of the
				// width; a width of 650 gives Left 0 and Width 649.
				this.DomainLabel.Left = 0;
				this.DomainLabel.Width = this._ReportWidth - 1;
				this.DomainLabel.Top = this.DomainLabel.Top + 10;
				this.DomainLabel.BackColor = Color.FromArgb(46, 137, 195);
			}
		}

		public ReportDomainBase()
		{
			this.InitializeComponent();
			// ReportMachineBase lowers this to 1 so its own server group can take level 0.
			this.GroupHeaderDomain.Level = 2;
			// Text and bookmark come from the same field, so each domain group shows its name and
			// also adds it as a bookmark entry.
			this.DomainLabel.DataBindings.AddRange(new XRBinding[]
			{
				new XRBinding("Text", null, "QueryResult.domain_name", "")
			});
			this.DomainLabel.DataBindings.AddRange(new XRBinding[]
			{
				new XRBinding("Bookmark", null, "QueryResult.domain_name", "")
			});
		}

		private void ReportDomainBase_BeforePrint(object e, PrintEventArgs f)
		{
			// With a zero width the design-time positions are left unchanged.
			if (this._ReportWidth == 0)
			{
				return;
			}
			// With width 650 and a 50-wide picture, Left becomes 599, keeping a one-unit margin
			// that the label's width also leaves.
			this.titlePictureRight.Left = this._ReportWidth - this.titlePictureRight.Width - 1;
            this.DomainLabel.Width = this._ReportWidth - this.DomainLabel.Left - 1;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReportDomainBase));
            this.GroupHeaderDomain = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.DomainLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.titlePictureMiddle = new DevExpress.XtraReports.UI.XRPictureBox();
            this.titlePictureRight = new DevExpress.XtraReports.UI.XRPictureBox();
            this.titlePictureLeft = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrPictureBox3 = new DevExpress.XtraReports.UI.XRPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // GroupHeaderDomain
            // 
            this.GroupHeaderDomain.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.DomainLabel,
            this.titlePictureMiddle,
            this.titlePictureRight,
            this.titlePictureLeft});
            this.GroupHeaderDomain.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("domain_name", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeaderDomain.Height = 47;
            this.GroupHeaderDomain.Name = "GroupHeaderDomain";
            // 
            // DomainLabel
            // 
            resources.ApplyResources(this.DomainLabel, "DomainLabel");
            this.DomainLabel.Name = "DomainLabel";
            this.DomainLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(15, 0, 4, 0, 100F);
            this.DomainLabel.StylePriority.UsePadding = false;
            // 
            // titlePictureMiddle
            // 
            this.titlePictureMiddle.Image = ((System.Drawing.Image)(resources.GetObject("titlePictureMiddle.Image")));
            resources.ApplyResources(this.titlePictureMiddle, "titlePictureMiddle");
            this.titlePictureMiddle.Name = "titlePictureMiddle";
            // 
            // titlePictureRight
            // 
            this.titlePictureRight.Image = ((System.Drawing.Image)(resources.GetObject("titlePictureRight.Image")));
            resources.ApplyResources(this.titlePictureRight, "titlePictureRight");
            this.titlePictureRight.Name = "titlePictureRight";
            // 
            // titlePictureLeft
            // 
            this.titlePictureLeft.Image = ((System.Drawing.Image)(resources.GetObject("titlePictureLeft.Image")));
            resources.ApplyResources(this.titlePictureLeft, "titlePictureLeft");
            this.titlePictureLeft.Name = "titlePictureLeft";
            // 
            // xrPictureBox3
            // 
            resources.ApplyResources(this.xrPictureBox3, "xrPictureBox3");
            this.xrPictureBox3.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrPictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("xrPictureBox3.Image")));
            this.xrPictureBox3.Name = "xrPictureBox3";
            // 
            // ReportDomainBase
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.GroupHeaderDomain});
            this.DefaultPrinterSettingsUsing.UsePaperKind = true;
            this.Margins = new System.Drawing.Printing.Margins(100, 77, 68, 90);
            this.Version = "8.1";
            this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.ReportDomainBase_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
	}
}
