/*
 * Builds an event report over a "QueryResult" table, optionally grouped by one column. Just before
 * the header's description rich text prints, a handler replaces %MinTime% and %MaxTime% in
 * Description with the earliest and latest time values, or " -- " when there are no rows. Setting
 * GroupField rebuilds the inner group band's grouping and label bindings. SimplifiedDesign hides
 * that band's icon and darkens its label.
 */
namespace ObtaTia.DocumentConfigurations {

   using System;
   using System.Collections.Generic;

   using System.ComponentModel;

   using System.Data;

   using System.Drawing;
   using System.Drawing.Printing;

   using DevExpress.XtraPrinting;

   using DevExpress.XtraReports.UI;

   public class EventReportBase : ObtaTia.DocumentConfigurations.ReportBase {

      private DevExpress.XtraReports.UI.XRControlStyle BlueBorderStyle4;

      private System.ComponentModel.IContainer components = null;

      public EventReportBase() {
         this.InitializeComponent();
         _MinTimeField = "EventTime";
         _MaxTimeField = "EventTime";

         this.GroupLabel.Font = new Font(DevExpress.Utils.AppearanceObject.DefaultFont.FontFamily, 13);

         this.Bands[BandKind.ReportHeader].Controls["descriptionPanel"].Controls["ReportDescriptionRichText"].BeforePrint += new PrintEventHandler(RemplacerTimes_BeforePrint);
         this.GroupHeader1.RepeatEveryPage = true;
      }

      private string _MinTimeField;
      public string MinTimeField {
         get { return _MinTimeField; }
         set { _MinTimeField = value; }
      }


      private string _MaxTimeField;
      public string MaxTimeField {
         get { return _MaxTimeField; }
         set { _MaxTimeField = value; }
      }

      /// <summary>
      /// Used only when the min time column holds strings. 0 takes the minimum from the first row
      /// and the maximum from the last, and 1 does the reverse: for three rows with 1, the minimum
      /// comes from rows[2] and the maximum from rows[0].
      /// </summary>
      private int _TimeSortOrder;
      public int TimeSortOrder {
         get { return _TimeSortOrder; }
         set { _TimeSortOrder = value; }
      }

      private string _GroupField;
      public string GroupField {
         get { return _GroupField; }
         // Clearing first keeps repeated assignments from stacking group fields or bindings, and
         // an empty or null value hides the band. For "Domain", the label binds Text and Bookmark
         // to "QueryResult.Domain", so each group also gets a document-map entry.
         set {
            _GroupField = value;
            GroupHeader2.GroupFields.Clear();
            GroupLabel.DataBindings.Clear();
            if(!string.IsNullOrEmpty(_GroupField)) {
               GroupHeader2.Visible = true;
               GroupHeader2.GroupFields.Add(new GroupField(_GroupField));
               var binding = string.Format("QueryResult.{0}", _GroupField);
               GroupLabel.DataBindings.AddRange(new XRBinding[] {
                    new XRBinding("Text", null, binding, "")});
               GroupLabel.DataBindings.AddRange(new XRBinding[] {
                    new XRBinding("Bookmark", null, binding, "")});
            } else {
               GroupHeader2.Visible = false;
            }
         }
      }

      void RemplacerTimes_BeforePrint(object sender, PrintEventArgs e) {
         var minTime = " -- ";
         var maxTime = " -- ";

         // DataSource must be a DataSet or the cast throws. A missing "QueryResult" table or an
         // empty one leaves both times as " -- ".
         var ds = (System.Data.DataSet)this.DataSource;
         System.Data.DataTable dt = ds.Tables["QueryResult"];
         if(dt != null) {
            if(dt.Rows.Count > 0) {
               var rows = ds.Tables["QueryResult"].Select();
               // String times can't be sorted by value, so row order plus TimeSortOrder picks the
               // ends. Other types are sorted through Select with an ascending or descending sort
               // expression, and the first row is taken.
               if(Type.GetTypeCode(ds.Tables["QueryResult"].Columns[MinTimeField].DataType) == TypeCode.String) {
                  minTime = rows[(TimeSortOrder == 0 ? 0 : rows.Length - 1)][MinTimeField].ToString();
                  maxTime = rows[(TimeSortOrder == 1 ? 0 : rows.Length - 1)][MaxTimeField].ToString();
               }
               else {
                  minTime = ds.Tables["QueryResult"].Columns[MinTimeField].Table.Select("", MinTimeField + " ASC")[0][MinTimeField].ToString();
                  maxTime = ds.Tables["QueryResult"].Columns[MaxTimeField].Table.Select("", MaxTimeField + " DESC")[0][MaxTimeField].ToString();
               }
            }
         }

         // Writing back into Description removes the placeholders, so a later print pass finds
         // nothing left to replace.
         this.Description = Description.Replace("%MinTime%", minTime);
         this.Description = Description.Replace("%MaxTime%", maxTime);

         GroupHeader2.Visible = GroupHeader2.Visible && this.DataFound;
      }

      private void MinMaxComputation_BeforePrint(object sender, PrintEventArgs e) {
         this.PageFooterDescription = Title;
      }

      /// <summary>
      /// An unchanged value returns before the base setter runs. Otherwise the base applies its own
      /// changes, and this class also hides the group icon and makes the group label black instead
      /// of white.
      /// </summary>
      public override bool SimplifiedDesign {
         get {
            return base.SimplifiedDesign;
         }
         set {
            if(_SimplifiedDesign == value) return;
            base.SimplifiedDesign = value;
            this.pictureLeft.Visible = !value;
            this.GroupLabel.ForeColor = value ? System.Drawing.Color.Black : System.Drawing.Color.White;
         }
      }

      protected override void Dispose(bool disposing) {
         if(disposing && components != null) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventReportBase));
         this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
         this.GroupFooter1 = new DevExpress.XtraReports.UI.GroupFooterBand();
         this.Detail = new DevExpress.XtraReports.UI.DetailBand();
         this.BlueBorderStyle4 = new DevExpress.XtraReports.UI.XRControlStyle();
         this.GroupHeader2 = new DevExpress.XtraReports.UI.GroupHeaderBand();
         this.pictureLeft = new DevExpress.XtraReports.UI.XRPictureBox();
         this.GroupLabel = new DevExpress.XtraReports.UI.XRLabel();
         ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
         // 
         // GroupHeader1
         // 
         this.GroupHeader1.HeightF = 0F;
         this.GroupHeader1.Name = "GroupHeader1";
         // 
         // GroupFooter1
         // 
         this.GroupFooter1.HeightF = 0F;
         this.GroupFooter1.Name = "GroupFooter1";
         // 
         // Detail
         // 
         this.Detail.HeightF = 0F;
         this.Detail.Name = "Detail";
         // 
         // BlueBorderStyle4
         // 
         this.BlueBorderStyle4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(137)))), ((int)(((byte)(195)))));
         this.BlueBorderStyle4.Name = "OuterCellStyle";
         // 
         // GroupHeader2
         // 
         this.GroupHeader2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pictureLeft,
            this.GroupLabel});
         this.GroupHeader2.GroupUnion = DevExpress.XtraReports.UI.GroupUnion.WithFirstDetail;
         this.GroupHeader2.HeightF = 46F;
         this.GroupHeader2.Level = 1;
         this.GroupHeader2.Name = "GroupHeader2";
         // 
         // pictureLeft
         // 
         this.pictureLeft.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(137)))), ((int)(((byte)(195)))));
         this.pictureLeft.Image = ((System.Drawing.Image)(resources.GetObject("pictureLeft.Image")));
         this.pictureLeft.LocationFloat = new DevExpress.Utils.PointFloat(0F, 15F);
         this.pictureLeft.Name = "pictureLeft";
         this.pictureLeft.SizeF = new System.Drawing.SizeF(24F, 24F);
         this.pictureLeft.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
         // 
         // GroupLabel
         // 
         this.GroupLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
         this.GroupLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(53)))), ((int)(((byte)(56)))));
         this.GroupLabel.LocationFloat = new DevExpress.Utils.PointFloat(30F, 12F);
         this.GroupLabel.Name = "GroupLabel";
         this.GroupLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
         this.GroupLabel.SizeF = new System.Drawing.SizeF(615.9999F, 25F);
         this.GroupLabel.StylePriority.UseTextAlignment = false;
         this.GroupLabel.Text = "GroupLabel";
         this.GroupLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
         // 
         // EventReportBase
         // 
         this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ReportFooter,
            this.GroupHeader1,
            this.GroupFooter1,
            this.Detail,
            this.GroupHeader2});
         this.DefaultPrinterSettingsUsing.UsePaperKind = true;
         this.StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] {
            this.FieldNameStyle,
            this.DetailEvenStyle,
            this.DetailOddStyle,
            this.BlueBorderStyle,
            this.BlueBorderStyle4});
         this.Version = "12.1";
         this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.MinMaxComputation_BeforePrint);
         this.Controls.SetChildIndex(this.GroupHeader2, 0);
         this.Controls.SetChildIndex(this.Detail, 0);
         this.Controls.SetChildIndex(this.GroupFooter1, 0);
         this.Controls.SetChildIndex(this.GroupHeader1, 0);
         this.Controls.SetChildIndex(this.ReportFooter, 0);
         ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

      }

      protected DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
      protected DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
      protected DevExpress.XtraReports.UI.DetailBand Detail;

      protected DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader2;
      protected DevExpress.XtraReports.UI.XRLabel GroupLabel;
      protected DevExpress.XtraReports.UI.XRPictureBox pictureLeft;

   }

}
