/*
 * Provides a subreport base whose header band shows a title over decorative images. Before that
 * header prints inside a master report, the title's bookmark is nested under a computer-name label
 * in the master's Detail band, or under a domain-name label in its GroupHeader1 when DomainMode is
 * set. SimplifiedDesign hides the images and turns the title black.
 */
namespace ObtaTia.DocumentConfigurations.Reports {
   using System;
   using System.Collections.Generic;

   using System.ComponentModel;

   using System.Drawing;
   using System.Drawing.Printing;

   using DevExpress.XtraReports.UI;

   public class GlobalSupReportBase : DevExpress.XtraReports.UI.XtraReport {

      private bool _DomainMode = false;

      protected bool _SimplifiedDesign = false;

      private System.ComponentModel.IContainer components = null;

      public GlobalSupReportBase() {
         this.InitializeComponent();
      }

      [Localizable(true)]
      public string Title {
         get { return titre.Text; }
         // Null is ignored. The same text becomes the bookmark, so the title also appears in the
         // document map.
         set {
            if(value == null) return;
            titre.Text = value;
            titre.Bookmark = value;
         }
      }

      public DevExpress.XtraReports.UI.XRControl ParentBookMark {
         get { return titre.BookmarkParent; }
         set {
            if(value == null)
               return;
            titre.BookmarkParent = value;
         }
      }

      private void GroupHeader1_BeforePrint(object sender, PrintEventArgs e) {
         // A standalone report keeps whatever parent ParentBookMark set. When there is a master
         // report, that parent is overwritten here.
         if(this.MasterReport == null) return;

         if(!_DomainMode) {
            titre.BookmarkParent = this.MasterReport.Bands["Detail"].Controls["xrLabelComputerName"];
         }
         else {
            titre.BookmarkParent = this.MasterReport.Bands["GroupHeader1"].Controls["xrLabelDomainName"];
         }
      }

      public bool DomainMode { get { return _DomainMode; } set { _DomainMode = value; } }


      [System.ComponentModel.DefaultValue(false)]
      public virtual bool SimplifiedDesign {
         get {
            return _SimplifiedDesign;
         }
         set {
            if(_SimplifiedDesign == value) return;
            _SimplifiedDesign = value;
            this.pictureLeft.Visible = !value;
            this.pictureRight.Visible = !value;
            this.titre.ForeColor = value ? System.Drawing.Color.Black : System.Drawing.Color.White;
         }
      }

      private void Report_DataSourceRowChanged(object sender, DataSourceRowEventArgs e) {
      }

      protected override void Dispose(bool disposing) {
         if(disposing && components != null) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GlobalSupReportBase));
         this.GroupSubReportHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
         this.xrPictureBox1 = new DevExpress.XtraReports.UI.XRPictureBox();
         this.titre = new DevExpress.XtraReports.UI.XRLabel();
         this.pictureRight = new DevExpress.XtraReports.UI.XRPictureBox();
         this.pictureLeft = new DevExpress.XtraReports.UI.XRPictureBox();
         this.BlueBorderStyle = new DevExpress.XtraReports.UI.XRControlStyle();
         this.DetailEvenStyle = new DevExpress.XtraReports.UI.XRControlStyle();
         this.DetailOddStyle = new DevExpress.XtraReports.UI.XRControlStyle();
         this.FieldNameStyle = new DevExpress.XtraReports.UI.XRControlStyle();
         ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
         // 
         // GroupSubReportHeader
         // 
         this.GroupSubReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPictureBox1,
            this.titre,
            this.pictureRight,
            this.pictureLeft});
         this.GroupSubReportHeader.Height = 57;
         this.GroupSubReportHeader.Name = "GroupSubReportHeader";
         this.GroupSubReportHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
         this.GroupSubReportHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
         this.GroupSubReportHeader.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.GroupHeader1_BeforePrint);
         // 
         // xrPictureBox1
         // 
         this.xrPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("xrPictureBox1.Image")));
         this.xrPictureBox1.Location = new System.Drawing.Point(8, 17);
         this.xrPictureBox1.Name = "xrPictureBox1";
         this.xrPictureBox1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
         this.xrPictureBox1.Size = new System.Drawing.Size(17, 17);
         // 
         // titre
         // 
         this.titre.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold);
         this.titre.ForeColor = System.Drawing.Color.White;
         this.titre.Location = new System.Drawing.Point(47, 14);
         this.titre.Name = "titre";
         this.titre.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
         this.titre.Size = new System.Drawing.Size(458, 34);
         this.titre.Text = "titre";
         this.titre.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
         // 
         // pictureRight
         // 
         this.pictureRight.Image = ((System.Drawing.Image)(resources.GetObject("pictureRight.Image")));
         this.pictureRight.Location = new System.Drawing.Point(34, 8);
         this.pictureRight.Name = "pictureRight";
         this.pictureRight.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
         this.pictureRight.Size = new System.Drawing.Size(616, 40);
         // 
         // pictureLeft
         // 
         this.pictureLeft.Image = ((System.Drawing.Image)(resources.GetObject("pictureLeft.Image")));
         this.pictureLeft.Location = new System.Drawing.Point(0, 8);
         this.pictureLeft.Name = "pictureLeft";
         this.pictureLeft.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
         this.pictureLeft.Size = new System.Drawing.Size(616, 40);
         // 
         // BlueBorderStyle
         // 
         this.BlueBorderStyle.BackColor = System.Drawing.Color.White;
         this.BlueBorderStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(137)))), ((int)(((byte)(195)))));
         this.BlueBorderStyle.Borders = DevExpress.XtraPrinting.BorderSide.None;
         this.BlueBorderStyle.BorderWidth = 1;
         this.BlueBorderStyle.Font = new System.Drawing.Font("Times New Roman", 9.75F);
         this.BlueBorderStyle.ForeColor = System.Drawing.SystemColors.ControlText;
         this.BlueBorderStyle.Name = "BlueBorderStyle";
         // 
         // DetailEvenStyle
         // 
         this.DetailEvenStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
         this.DetailEvenStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
         this.DetailEvenStyle.Borders = DevExpress.XtraPrinting.BorderSide.None;
         this.DetailEvenStyle.BorderWidth = 1;
         this.DetailEvenStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.DetailEvenStyle.ForeColor = System.Drawing.SystemColors.ControlText;
         this.DetailEvenStyle.Name = "DetailEvenStyle";
         // 
         // DetailOddStyle
         // 
         this.DetailOddStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
         this.DetailOddStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
         this.DetailOddStyle.Borders = DevExpress.XtraPrinting.BorderSide.None;
         this.DetailOddStyle.BorderWidth = 1;
         this.DetailOddStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.DetailOddStyle.ForeColor = System.Drawing.SystemColors.ControlText;
         this.DetailOddStyle.Name = "DetailOddStyle";
         // 
         // FieldNameStyle
         // 
         this.FieldNameStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(224)))), ((int)(((byte)(134)))));
         this.FieldNameStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(199)))), ((int)(((byte)(111)))));
         this.FieldNameStyle.Borders = DevExpress.XtraPrinting.BorderSide.None;
         this.FieldNameStyle.BorderWidth = 1;
         this.FieldNameStyle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.FieldNameStyle.ForeColor = System.Drawing.SystemColors.ControlText;
         this.FieldNameStyle.Name = "FieldNameStyle";
         // 
         // GlobalSupReportBase
         // 
         this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.GroupSubReportHeader});
         this.Margins = new System.Drawing.Printing.Margins(100, 97, 100, 100);
         this.StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] {
            this.BlueBorderStyle,
            this.DetailEvenStyle,
            this.DetailOddStyle,
            this.FieldNameStyle});
         this.Version = "8.1";
         this.DataSourceRowChanged += new DevExpress.XtraReports.UI.DataSourceRowEventHandler(this.Report_DataSourceRowChanged);
         ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      }

      /// <summary>
      /// The label is private, so derived reports reach its text and bookmark parent only through
      /// Title and ParentBookMark.
      /// </summary>
      private XRLabel titre;
      protected GroupHeaderBand GroupSubReportHeader;
      protected XRPictureBox pictureLeft;
      protected XRPictureBox pictureRight;
      protected DevExpress.XtraReports.UI.XRPictureBox xrPictureBox1;
      private XRControlStyle BlueBorderStyle;
      private XRControlStyle DetailEvenStyle;
      private XRControlStyle DetailOddStyle;
      private XRControlStyle FieldNameStyle;

   }

}
