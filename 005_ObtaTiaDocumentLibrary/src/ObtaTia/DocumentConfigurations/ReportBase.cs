/*
 * Draws a shared page frame around derived reports. The frame has a dark banner with the
 * application name, title, date and image, a rich-text description panel, an optional
 * report-footer description, and a page footer with a logo and page info. The constructor builds
 * the layout in InitializeComponent, hooks an empty-data check to the header description's
 * BeforePrint, and applies custom header and footer logos read from a shared Default.xml settings
 * file. At print time ReportBase_BeforePrint recomputes the usable width, re-centres landscape
 * Letter pages, stretches the banner controls to that width and swaps fonts for Japanese and
 * Chinese UI cultures. Row progress goes to the owning DocumentForm, and GetBookmarkTree keeps a
 * per-instance set of parent\child keys so each bookmark is emitted once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;

using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DocumentForms;

#pragma warning disable 618
using Font = System.Drawing.Font;
using Color = System.Drawing.Color;
using DataTable = System.Data.DataTable;
using EventLog = System.Diagnostics.EventLog;
using Global = ObtaTia.DocumentLibrary.Global;
using Guid = System.Guid;

namespace ObtaTia.DocumentConfigurations
{
	public class ReportBase : XtraReport
	{
		/// <summary>
		/// Physical paper width in report units. ReportBase_BeforePrint sets it from the default
		/// printer's paper size (its height when landscape), or from PageWidth when no valid
		/// printer exists.
		/// </summary>
		protected int _PaperWidth;

		/// <summary>
		/// Width between the left and right margins. InitCustomizeLogo computes it for logo scaling
		/// and ReportBase_BeforePrint recomputes it before stretching the banner controls.
		/// </summary>
		protected int _ReportWidth;

		/// <summary>
		/// Font name read from the "ReportFont" machine value; when non-empty it overrides the
		/// culture default returned by ReplacementFont.
		/// </summary>
		private string ReplacementFontName;

		/// <summary>
		/// Starts true; the description's BeforePrint handler in this class only ever sets it to
		/// false, so it stays false for later prints of the same instance.
		/// </summary>
		private bool _DataFound;

		private int ProgressRowNumber;

		/// <summary>
		/// Last percentage sent to ReportForm, kept so NotifyProgress fires only when the integer
		/// percentage changes.
		/// </summary>
		private int ProgressPercentDone;

		public System.ComponentModel.BackgroundWorker WorkerThread;

		public DocumentForm ReportForm;

		protected bool _SimplifiedDesign;

		protected DevExpress.XtraReports.UI.XRColumnSortOrder _GroupFieldSortOrder;

		/// <summary>
		/// Keys have the form "parentValue\childValue"; a key present here means that pair already
		/// has its bookmark, so later rows with the same pair get none.
		/// </summary>
		private SortedList<string, bool> bookmarks;

		private System.ComponentModel.IContainer components;

		private PageFooterBand PageFooter;

		private ReportHeaderBand ReportHeader;

		private XRLabel PageFooterDescriptionLabel;

		private XRPageInfo xrPageInfo1;

		/// <summary>
		/// Default footer logo; its position and size are the box a configured footer logo is
		/// placed and scaled into.
		/// </summary>
		private XRPictureBox logoLANRODEX;

		private XRLabel FooterLblWhite;

		private XRPictureBox CustomizeFooterPicture;

		public ReportFooterBand ReportFooter;

		private XRPanel descriptionPanel;

		private XRRichText ReportDescriptionRichText;

		private XRPictureBox CustomizeHeaderPicture;

		private XRLabel CustomizeHeaderText;

		private XRLabel winreporterTitle;

		private XRLabel EditionDate;

		private XRPictureBox bluePictureRight;

		private TopMarginBand topMarginBand1;

		private BottomMarginBand bottomMarginBand1;

		private XRPanel banPanel;

		private XRPanel barHeader;

		private XRPanel barFooter;

		private XRPanel ReportFooter_banPanel;

		private XRPanel customizePanel;

		/// <summary>
		/// Its visibility, together with ReportFooter_banPanel and barFooter, follows
		/// DescriptionReportFooter being non-empty.
		/// </summary>
		private XRRichText ReportDescriptionRichTextReportFooter;

		private XRLabel ReportTitleLabel;

		protected DevExpress.XtraReports.UI.XRControlStyle FieldNameStyle;

		protected DevExpress.XtraReports.UI.XRControlStyle DetailEvenStyle;

		protected DevExpress.XtraReports.UI.XRControlStyle DetailOddStyle;

		protected DevExpress.XtraReports.UI.XRControlStyle BlueBorderStyle;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ReportBase()
		{
			this._DataFound = true;
			this.bookmarks = new SortedList<string, bool>();

			InitializeComponent();

			// The handler finds the rich text by control name through the band and panel
			// collections, so the names set in InitializeComponent must stay in step with these
			// strings. It runs just before the description prints, when DataSource has been
			// assigned.
			this.Bands[BandKind.ReportHeader].Controls["descriptionPanel"].Controls["ReportDescriptionRichText"].BeforePrint += (s, e) =>
			{
				if (this.DataSource is DataSet)
				{
					DataSet dataSet = (DataSet)this.DataSource;
					// Only the table named "QueryResult" is checked; a DataSet without that table
					// counts as having no data.
					DataTable dataTable = dataSet.Tables["QueryResult"];
					if (dataTable == null || dataTable.Rows.Count == 0)
						this.DataFound = false;
				}
				else if (this.DataSource is DataTable)
				{
					DataTable dataTable = (DataTable)this.DataSource;
					if (dataTable.Rows.Count == 0)
						this.DataFound = false;
				}

				// With data, "%NoData%" in the description RTF is removed; without data, it
				// becomes a paragraph break plus the title-formatted NoData text. Since
				// Description is rewritten, the placeholder no longer exists on a second print.
				this.Description = this.Description.Replace("%NoData%", this.DataFound ? string.Empty : "\\par" + RtfHelper.GetTitleHeader(DocumentLibrary.Properties.Resources.NoData));

				if (!this.DataFound)
				{
					// Every band except the report header, page footer and report footer is
					// hidden, so an empty report prints only the frame and the no-data message.
					foreach (Band band in this.Bands)
						if (!band.Name.Equals("ReportHeader") && !band.Name.Equals("PageFooter") && !band.Name.Equals("ReportFooter"))
							band.Visible = this.DataFound;
				}
			};

			Assembly Asm = default;
			string AsmName = null;

			// The banner image is replaced only when a global image name is set; otherwise the
			// image loaded from this class's resources is kept.
			if (Global.ReportHeaderImage != null)
			{

				try
				{
					this.bluePictureRight.Image = null;

					Asm = Assembly.GetAssembly(this.GetType());
					AsmName = Asm.GetName().Name.ToString();
					// The resource is looked up in the assembly of the concrete report type, as
					// "ObtaTia.<assembly name>.Resources.<image>". The image therefore has to be
					// embedded in the derived report's assembly. If loading fails, Image stays
					// null because it was cleared first.
					this.bluePictureRight.Image = new Bitmap(Asm.GetManifestResourceStream(string.Format("ObtaTia.{0}.Resources.{1}", AsmName, Global.ReportHeaderImage)));
				}
				catch
				{
				}
			}


			// The date is fixed at construction in the current culture's short format, not at
			// print time.
			this.EditionDate.Text = System.DateTime.Today.ToShortDateString();

			this.Disposed += this.ClearWorkerThread;



			var SubKey = string.Empty;
			// A non-empty "ReportApplicationName" value from MachineApplicationKey replaces
			// Global.ApplicationName in the banner; a null key or a missing value falls back to
			// the application name.
			if (Global.MachineApplicationKey != null)
				SubKey = Global.MachineApplicationKey.GetValue("ReportApplicationName") as string;



			// Landscape is read during construction, so changing orientation afterwards does not
			// resize the title label.
			this.ReportTitleLabel.Width = this.Landscape ? 750 : 550;

			this.winreporterTitle.Text = string.IsNullOrEmpty(SubKey) ? Global.ApplicationName : SubKey;

			// Must follow InitializeComponent, because it moves, resizes or collapses header and
			// footer controls created there.
			InitCustomizeLogo();
			this.bookmarks.Clear();
		}



		/// <summary>
		/// Handles Disposed so the report drops its worker reference, and unsubscribes itself so it
		/// runs once.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ClearWorkerThread(object sender, EventArgs e)
		{
			this.WorkerThread = null;
			this.Disposed -= this.ClearWorkerThread;
		}

		/// <summary>
		/// The setter also assigns the report's Name, so the title and the report name stay equal.
		/// </summary>
		public string Title
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get => this.ReportTitleLabel.Text;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.Name = value;
				this.ReportTitleLabel.Text = value;
			}
		}

		/// <summary>
		/// Exposes the header rich text as RTF; the empty-data handler rewrites it through this
		/// property to resolve "%NoData%".
		/// </summary>
		[System.ComponentModel.Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Localizable(true)]
		public string Description
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get => this.ReportDescriptionRichText.Rtf;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set => this.ReportDescriptionRichText.Rtf = value;
		}

		public string PageFooterDescription
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get => this.PageFooterDescriptionLabel.Text;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set => this.PageFooterDescriptionLabel.Text = value;
		}

		public string DescriptionReportFooter
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get => this.ReportDescriptionRichTextReportFooter.Rtf;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// A null or empty value hides the footer rich text, its panel and the dark bar.
				// SimplifiedDesign toggles the same panel and bar, so whichever setter runs last
				// decides their visibility.
				var x = !string.IsNullOrEmpty(value);
				this.ReportDescriptionRichTextReportFooter.Visible = x;
				this.ReportFooter_banPanel.Visible = x;
				this.barFooter.Visible = x;
				this.ReportDescriptionRichTextReportFooter.Rtf = value;
			}
		}

		/// <summary>
		/// Runs before each print. It resets progress to 0, works out the usable width, adjusts
		/// margins for landscape Letter, sizes the banner controls and then applies culture fonts.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ReportBase_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			if (this.ReportForm != null)
				this.ReportForm.NotifyProgress(0, this, 0);

			// Example: A4 portrait 827 wide with margins 100 and 77 gives 650, the width the
			// designer laid the panels out at.
			this._ReportWidth = this.PageWidth - this.Margins.Right - this.Margins.Left;

			// A new PrinterSettings describes the default printer. When IsValid is false, the
			// report's own page width stands in for the paper and UsePaperKind is turned off.
			var Settings = new System.Drawing.Printing.PrinterSettings();
			RectangleF PrintableArea = new RectangleF(0f, 0f, this.PageWidth, this.PageHeight);
			var kind = this.PaperKind;

			if (Settings.IsValid)
			{
				this._PaperWidth = this.Landscape ? Settings.DefaultPageSettings.PaperSize.Height : Settings.DefaultPageSettings.PaperSize.Width;

				PrintableArea = Settings.DefaultPageSettings.PrintableArea;
				kind = Settings.DefaultPageSettings.PaperSize.Kind;
			}
			else
			{
				this._PaperWidth = this.PageWidth;
				this.DefaultPrinterSettingsUsing.UsePaperKind = false;
			}

			// Only landscape Letter paper from the printer is re-centred. Example: paper 1100 and
			// report width 650 give 225 per side; if PrintableArea.Bottom is 860, the unprintable
			// 240 exceeds 225, so the right margin becomes 240 and the left 1100 - 650 - 240 =
			// 210, keeping the width at 650.
			if (kind == System.Drawing.Printing.PaperKind.Letter && this.Landscape)
			{
				int LeftMargin = (this._PaperWidth - this._ReportWidth) / 2;
				this.Margins.Left = LeftMargin;
				this.Margins.Right = LeftMargin;

				if (this._PaperWidth - PrintableArea.Bottom > LeftMargin)
				{
					int RightMargin = this._PaperWidth - (int)PrintableArea.Bottom;

					this.Margins.Right = RightMargin;

					LeftMargin = this._PaperWidth - this._ReportWidth - this.Margins.Right;
					this.Margins.Left = LeftMargin;
				}
			}

			// The full-width panels are stretched to the computed width. EditionDate is placed 108
			// from the right edge, so 650 gives 542, and the footer rich text leaves 25, so 650
			// gives 625.
			this.banPanel.WidthF = this._ReportWidth;
			this.barHeader.WidthF = this._ReportWidth;
			this.barFooter.WidthF = this._ReportWidth;
			this.descriptionPanel.WidthF = this._ReportWidth;
			this.ReportFooter_banPanel.WidthF = this._ReportWidth;
			this.EditionDate.LeftF = (float)(this._ReportWidth - 108);
			this.FooterLblWhite.Width = this._ReportWidth;
			this.ReportDescriptionRichTextReportFooter.Width = this._ReportWidth - 25;

			this.ProgressRowNumber = 0;

			this.ChangedFont();

			if (Global.UserConfigNode == null)
				return;

			XmlNode node = XmlDataHelper.GetCreateNode(XmlDataHelper.GetCreateNode(Global.UserConfigNode, "ReportMargins"), this.GetType().Name);
			XmlSection section = new XmlSection(node);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected void ChangedFont()
		{
			try
			{
				// Only ja-JP and zh-CN change fonts; any other culture keeps the designed fonts.
				// Exceptions are swallowed, so a failure midway leaves the fonts changed so far in
				// place.
				if (Thread.CurrentThread.CurrentUICulture.Name == "ja-JP" ||
				    Thread.CurrentThread.CurrentUICulture.Name == "zh-CN")
				{
					if (Global.MachineApplicationKey != null)
					{
						// A missing or non-string value yields null, which makes ReplacementFont
						// fall back to the culture default.
						var name = Global.MachineApplicationKey.GetValue("ReportFont") as string;
						this.ReplacementFontName = name;
					}

					this.ChangeStyleSheetFonts(this.StyleSheet);
					this.ChangeBandFonts(this.Bands);

					// ReportTitleLabel sits inside banPanel, which ChangeBandFonts does not
					// descend into, so it is changed here directly.
					this.ReportTitleLabel.Font = this.ChangeCulturedFont(this.ReportTitleLabel.Font);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// A configured name wins for any culture; otherwise, for example, ja-JP gives "MS UI
		/// Gothic" and an unlisted culture gives "Tahoma".
		/// </summary>
		public string ReplacementFont => !string.IsNullOrEmpty(this.ReplacementFontName) ? this.ReplacementFontName :
		                                 Thread.CurrentThread.CurrentUICulture.Name switch
		                                 {
			                                 "ja-JP" => "MS UI Gothic",
			                                 "zh-CN" => "SimSun",
			                                 _ => "Tahoma"
		                                 };

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ChangeStyleSheetFonts(XRControlStyleSheet collection)
		{
			foreach (XRControlStyle style in collection)
				style.Font = this.ChangeCulturedFont(style.Font);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ChangeBandFonts(BandCollection collection)
		{
			// At band level only controls whose exact type is XRLabel or XRTable are changed,
			// together with all their nested controls; panels, pictures and rich text keep their
			// fonts. Subreports are handled by recursing into their ReportSource bands.
			foreach (Band band in collection)
				foreach (XRControl control in band.Controls)
				{
					if (control.GetType() == typeof(XRLabel) || control.GetType() == typeof(XRTable))
					{
						control.Font = this.ChangeCulturedFont(control.Font);

						if (control.Controls.Count > 0)
							this.ChangeControlFonts(control);
					}

					if (control.GetType() != typeof(XRSubreport))
						continue;

					this.ChangeBandFonts(((XRSubreport)control).ReportSource.Bands);
				}
		}

		/// <summary>
		/// Keeps the point size and GDI character set but always sets the style to Regular, so bold
		/// or italic in the source font is dropped.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Font ChangeCulturedFont(Font font)
			=> new Font(this.ReplacementFont, font.SizeInPoints, FontStyle.Regular, GraphicsUnit.Point, font.GdiCharSet);

		/// <summary>
		/// Recurses through nested controls of any type, unlike the type filter used at band level.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ChangeControlFonts(XRControl control)
		{
			foreach (XRControl item in control.Controls)
			{
				item.Font = this.ChangeCulturedFont(item.Font);

				if (item.Controls.Count > 0)
					this.ChangeControlFonts(item);
			}
		}

		/// <summary>
		/// Reads Top, Bottom, Right and Left from the user config section "ReportMargins/&lt;report
		/// type name&gt;", each falling back to the current PrintingSystem margin when the value is
		/// absent.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void LoadMargins()
		{
			if (Global.UserConfigNode == null)
				return;

			XmlNode node = XmlDataHelper.GetCreateNode(Global.UserConfigNode, "ReportMargins");

			if (node == null)
				return;

			//Load localized margins
			XmlSection section = new XmlSection(XmlDataHelper.GetCreateNode(node, this.GetType().Name));

			int def = this.PrintingSystem.PageSettings.TopMargin;
			this.PrintingSystem.PageSettings.TopMargin = section.ReadInt("Top", def);
			def = this.PrintingSystem.PageSettings.BottomMargin;
			this.PrintingSystem.PageSettings.BottomMargin = section.ReadInt("Bottom", def);
			def = this.PrintingSystem.PageSettings.RightMargin;
			this.PrintingSystem.PageSettings.RightMargin = section.ReadInt("Right", def);
			def = this.PrintingSystem.PageSettings.LeftMargin;
			this.PrintingSystem.PageSettings.LeftMargin = section.ReadInt("Left", def);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ReportBase_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
		{
			// Example: row 37 of 200 gives 3700 / 200 = 18 by integer division; the form is
			// notified only when this differs from the last value sent.
			this.ProgressRowNumber = e.CurrentRow;
			var y = this.ProgressRowNumber * 100 / e.RowCount;

			if (this.ReportForm != null && y != this.ProgressPercentDone)
			{
				this.ReportForm.NotifyProgress(0, this, y);
				this.ProgressPercentDone = y;
			}
		}

		/// <summary>
		/// Returns an empty string instead of null when the current value is null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected string GetCurrentColumnString(string columnName)
		{
			var o = this.GetCurrentColumnValue(columnName);
			if (o != null)
				return o.ToString();
			return string.Empty;
		}

		/// <summary>
		/// Can be set from outside; a false value set before the description prints hides the data
		/// bands even when rows exist.
		/// </summary>
		public bool DataFound
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get => this._DataFound;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set => this._DataFound = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitCustomizeLogo()
		{
			// Both values come from Default.xml through GetLogo; an empty string means not
			// configured or disabled.
			var headerLogo = this.GetLogo("HeaderLogo");
			var txtLogo = this.GetLogo("HeaderText");
			// The separator is the verbatim four-character text backslash-r-backslash-n, not a
			// real line break. Example: the stored text "A\r\nB" becomes the lines "A" and "B".
			var txtLogo1 = txtLogo.Split(new string[] { @"\r\n" }, StringSplitOptions.None);

			this._ReportWidth = this.PageWidth - this.Margins.Right - this.Margins.Left;

			// When neither a header picture nor header text is configured, the else branch removes
			// the space above the banner.
			if (!string.IsNullOrEmpty(headerLogo) || !string.IsNullOrEmpty(txtLogo1[0]))
			{
				#region headerLogo

				try
				{
					// An empty or unreadable path throws here, so the catch zeroes the picture's
					// size and the text layout below treats it as absent.
					var bitmap = new Bitmap(headerLogo);

					//Show header logo
					this.customizePanel.Visible = true;
					this.CustomizeHeaderPicture.Visible = true;
					this.CustomizeHeaderPicture.Image = bitmap;
					this.CustomizeHeaderPicture.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
					// Pictures wider than the report are scaled down proportionally. Example:
					// 1300x200 with a width of 650 becomes 650x100; narrower pictures keep their
					// own size.
					this.CustomizeHeaderPicture.Size = new Size(bitmap.Width > this._ReportWidth ? this._ReportWidth : bitmap.Width, bitmap.Width > this._ReportWidth ? (bitmap.Height * this._ReportWidth) / bitmap.Width : bitmap.Height);
					this.CustomizeHeaderPicture.Location = new Point(0, 0);
				}
				catch
				{
					//Error with image then delete it
					this.CustomizeHeaderPicture.Height = 0;
					this.CustomizeHeaderPicture.Width = 0;
				}

				#endregion

				#region txtLogoImage

				if (!string.IsNullOrEmpty(txtLogo1[0]))
				{
					//Show text
					this.CustomizeHeaderText.Visible = true;
					this.CustomizeHeaderText.Lines = txtLogo1;
					// The text takes the space right of the picture. If 10 or less remains, it
					// moves below the picture at full width; otherwise it is stretched to the
					// picture's height when shorter.
					this.CustomizeHeaderText.Width = this._ReportWidth - this.CustomizeHeaderPicture.Width;

					if (this.CustomizeHeaderPicture.Height > this.CustomizeHeaderText.Height && this.CustomizeHeaderText.Width > 10)
						this.CustomizeHeaderText.Height = this.CustomizeHeaderPicture.Height;

					this.CustomizeHeaderText.Location = new Point(this.CustomizeHeaderPicture.Width, 0);

					//If the image is too big, take the second line
					if (this.CustomizeHeaderText.Width <= 10)
					{
						this.CustomizeHeaderText.Width = this._ReportWidth;
						this.CustomizeHeaderText.Location = new Point(0, this.CustomizeHeaderPicture.Height);
					}
				}
				else
					this.CustomizeHeaderText.Height = 0;

				#endregion
			}
			else
			{
				// Example: the banner moves from 33.08 to 0, so the description panel moves from
				// 88.08 to 55 and the bar from 162.88 to 129.8.
				var origLoc = this.banPanel.TopF;
				this.banPanel.TopF = 0;

				this.descriptionPanel.TopF -= origLoc;
				this.barHeader.TopF -= origLoc;

				this.ReportHeader.HeightF = 0;
			}

			//Change the footer logo
			var footerLogo = this.GetLogo("FooterLogo");

			if (!string.IsNullOrEmpty(footerLogo))
			{
				#region footerLogo

				try
				{
					var bitmap = new Bitmap(footerLogo);
					this.CustomizeFooterPicture.Visible = true;
					this.logoLANRODEX.Visible = false;

					this.CustomizeFooterPicture.Image = bitmap;
					this.CustomizeFooterPicture.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
					// The custom logo takes the default logo's position, is fitted to its width,
					// and is then fitted to its height if still too tall. Example, for a 118x22
					// box: 400x100 becomes 118x29, and then 88x22.
					this.CustomizeFooterPicture.Location = new Point(this.logoLANRODEX.Location.X, this.logoLANRODEX.Location.Y);

					var footerPictureWidth = this.logoLANRODEX.Width;
					this.CustomizeFooterPicture.Size = new Size(bitmap.Width > footerPictureWidth ? footerPictureWidth : bitmap.Width, bitmap.Width > footerPictureWidth ? (bitmap.Height * footerPictureWidth) / bitmap.Width : bitmap.Height);

					var footerPictureHeight = this.logoLANRODEX.Height;
					if (this.CustomizeFooterPicture.Height > footerPictureHeight)
						this.CustomizeFooterPicture.Size = new Size((bitmap.Width * footerPictureHeight) / bitmap.Height, footerPictureHeight);

					this.PageFooter.Height = 0;
				}
				catch
				{
					// A failed load happens before the swap, so the default logo stays visible and
					// the custom picture stays hidden.
					this.logoLANRODEX.Visible = true;
				}

				#endregion
			}
		}

		[System.ComponentModel.DefaultValue(false)]
		public virtual bool SimplifiedDesign
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get => this._SimplifiedDesign;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Repeated assignment of the same value is ignored. True colours the title like
				// FieldNameStyle's text and hides the application name, the footer panel and the
				// footer bar; false restores white and shows them.
				if (this._SimplifiedDesign == value)
					return;

				this._SimplifiedDesign = value;

				this.ReportTitleLabel.ForeColor = value ? Color.FromArgb(123, 171, 19) : Color.White;

				this.winreporterTitle.Visible = !value;
				this.ReportFooter_banPanel.Visible = !value;
				this.barFooter.Visible = !value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string GetLogo(string whichLogo)
		{
			string output;

			// The settings path is CommonApplicationData\ObtaTia\<ApplicationName>\Default.xml. If
			// the file or the section is missing, the result is empty and no custom logo is used.
			var app = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ObtaTia\\" + Global.ApplicationName + "\\Default.xml";
			var doc = new XmlDocument();
			// With no resolver, loading does not fetch external DTDs or entities referenced by the
			// file.
			doc.XmlResolver = null;
			if (File.Exists(app))
				doc.Load(app);
			else
				return string.Empty;

			// For a logo kind such as "HeaderLogo", a true "NoHeaderLogo" flag disables it even
			// when "PathHeaderLogo" holds a path.
			var config = doc.SelectSingleNode("Configuration/CustomizeLogoReportsSection");
			if (config != null)
			{
				var useCustomizeLogoReportTmp = XmlDataHelper.ReadBool(config, "No" + whichLogo, false);
				output = !useCustomizeLogoReportTmp ? XmlDataHelper.ReadString(config, "Path" + whichLogo, string.Empty) : string.Empty;
			}
			else
				output = string.Empty;

			return output;
		}

		/// <summary>
		/// Compares the item exactly with the localized Added, Changed and Removed texts; any other
		/// item gives 0. Derived reports may override the mapping.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int GetTocIcon(string item)
		{
			if (item.Equals(DocumentLibrary.Properties.Resources.Added))
				return 38;

			else if (item.Equals(DocumentLibrary.Properties.Resources.Changed))
				return 50;

			else if (item.Equals(DocumentLibrary.Properties.Resources.Removed))
				return 39;

			return 0;
		}

		public virtual DevExpress.XtraReports.UI.XRColumnSortOrder GroupFieldSortOrder
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get => this._GroupFieldSortOrder;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set => this._GroupFieldSortOrder = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void GetBookmarkTree(DevExpress.XtraReports.UI.XRTableCell xrTableCell, string columnName, DevExpress.XtraReports.UI.XRControl bookmarkParentControl) => this.GetBookmarkTree(xrTableCell, columnName, bookmarkParentControl, string.Empty);

		/// <summary>
		/// Only a non-empty string value gets a bookmark. The shorter overload passes an empty
		/// parent column name, which is then derived from the parent control.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void GetBookmarkTree(DevExpress.XtraReports.UI.XRTableCell xrTableCell, string columnName, DevExpress.XtraReports.UI.XRControl bookmarkParentControl, string columnNameParent)
		{
			//Bookmarks
			var current = this.GetCurrentColumnValue(columnName) as string;

			if (string.IsNullOrEmpty(current))
				return;

			// The parent column is the part of the first binding's DataMember after the last dot.
			// Example: "QueryResult.Category" gives "Category".
			if (string.IsNullOrEmpty(columnNameParent))
				columnNameParent = bookmarkParentControl.DataBindings[0].DataMember.Substring(bookmarkParentControl.DataBindings[0].DataMember.LastIndexOf('.') + 1);

			// A null parent value contributes nothing, so the key becomes "\child". Example:
			// parent "Hardware" and child "Disk" give "Hardware\Disk".
			var parent = this.GetCurrentColumnValue(columnNameParent) as string + "\\" + current;

			if (!this.bookmarks.ContainsKey(parent))
			{
				xrTableCell.Bookmark = current;
				xrTableCell.BookmarkParent = bookmarkParentControl;

				this.bookmarks[parent] = true;
			}
			else
			{
				// The cell is cleared because cells print once per row, so a bookmark set on an
				// earlier row would otherwise carry over.
				xrTableCell.Bookmark = "";
				xrTableCell.BookmarkParent = null;
			}
		}

		[System.ComponentModel.DefaultValue(19f)]
		public float TitleFontSize
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get => this.ReportTitleLabel.Font.Size;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Any size different from the current one replaces the font with bold Arial,
				// changing the family from the designed Segoe UI as well.
				if (this.ReportTitleLabel.Font.Size == value)
					return;

				this.ReportTitleLabel.Font = new Font("Arial", value, FontStyle.Bold);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the bands, controls and styles. Margins(100, 77, 68, 100) are left, right, top
		/// and bottom, and with the 827-wide A4 page they leave the 650 width the panels use. It
		/// also hooks DataSourceRowChanged and BeforePrint. Control names set here are the keys the
		/// constructor's lookup depends on.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportBase));
			this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
			this.CustomizeFooterPicture = new DevExpress.XtraReports.UI.XRPictureBox();
			this.logoLANRODEX = new DevExpress.XtraReports.UI.XRPictureBox();
			this.PageFooterDescriptionLabel = new DevExpress.XtraReports.UI.XRLabel();
			this.xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
			this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
			this.barHeader = new DevExpress.XtraReports.UI.XRPanel();
			this.banPanel = new DevExpress.XtraReports.UI.XRPanel();
			this.winreporterTitle = new DevExpress.XtraReports.UI.XRLabel();
			this.ReportTitleLabel = new DevExpress.XtraReports.UI.XRLabel();
			this.EditionDate = new DevExpress.XtraReports.UI.XRLabel();
			this.bluePictureRight = new DevExpress.XtraReports.UI.XRPictureBox();
			this.descriptionPanel = new DevExpress.XtraReports.UI.XRPanel();
			this.ReportDescriptionRichText = new DevExpress.XtraReports.UI.XRRichText();
			this.customizePanel = new DevExpress.XtraReports.UI.XRPanel();
			this.CustomizeHeaderPicture = new DevExpress.XtraReports.UI.XRPictureBox();
			this.CustomizeHeaderText = new DevExpress.XtraReports.UI.XRLabel();
			this.FieldNameStyle = new DevExpress.XtraReports.UI.XRControlStyle();
			this.DetailEvenStyle = new DevExpress.XtraReports.UI.XRControlStyle();
			this.DetailOddStyle = new DevExpress.XtraReports.UI.XRControlStyle();
			this.BlueBorderStyle = new DevExpress.XtraReports.UI.XRControlStyle();
			this.ReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
			this.barFooter = new DevExpress.XtraReports.UI.XRPanel();
			this.ReportFooter_banPanel = new DevExpress.XtraReports.UI.XRPanel();
			this.ReportDescriptionRichTextReportFooter = new DevExpress.XtraReports.UI.XRRichText();
			this.FooterLblWhite = new DevExpress.XtraReports.UI.XRLabel();
			this.topMarginBand1 = new DevExpress.XtraReports.UI.TopMarginBand();
			this.bottomMarginBand1 = new DevExpress.XtraReports.UI.BottomMarginBand();
			((System.ComponentModel.ISupportInitialize)(this.ReportDescriptionRichText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ReportDescriptionRichTextReportFooter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// PageFooter
			// 
			this.PageFooter.Borders = DevExpress.XtraPrinting.BorderSide.None;
			this.PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.CustomizeFooterPicture,
            this.logoLANRODEX,
            this.PageFooterDescriptionLabel,
            this.xrPageInfo1});
			this.PageFooter.HeightF = 33F;
			this.PageFooter.Name = "PageFooter";
			this.PageFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
			this.PageFooter.StylePriority.UseBorders = false;
			this.PageFooter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// CustomizeFooterPicture
			// 
			this.CustomizeFooterPicture.LocationFloat = new DevExpress.Utils.PointFloat(33F, 0F);
			this.CustomizeFooterPicture.Name = "CustomizeFooterPicture";
			this.CustomizeFooterPicture.SizeF = new System.Drawing.SizeF(118F, 22F);
			this.CustomizeFooterPicture.Visible = false;
			// 
			// logoLANRODEX
			// 
			this.logoLANRODEX.Image = ((System.Drawing.Image)(resources.GetObject("logoLANRODEX.Image")));
			this.logoLANRODEX.LocationFloat = new DevExpress.Utils.PointFloat(8F, 1F);
			this.logoLANRODEX.Name = "logoLANRODEX";
			this.logoLANRODEX.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
			this.logoLANRODEX.SizeF = new System.Drawing.SizeF(117.7083F, 21.875F);
			this.logoLANRODEX.Sizing = DevExpress.XtraPrinting.ImageSizeMode.AutoSize;
			// 
			// PageFooterDescriptionLabel
			// 
			this.PageFooterDescriptionLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.PageFooterDescriptionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(53)))), ((int)(((byte)(56)))));
			this.PageFooterDescriptionLabel.LocationFloat = new DevExpress.Utils.PointFloat(158F, 0F);
			this.PageFooterDescriptionLabel.Name = "PageFooterDescriptionLabel";
			this.PageFooterDescriptionLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.PageFooterDescriptionLabel.SizeF = new System.Drawing.SizeF(376F, 25F);
			this.PageFooterDescriptionLabel.StylePriority.UseFont = false;
			this.PageFooterDescriptionLabel.StylePriority.UseForeColor = false;
			this.PageFooterDescriptionLabel.Text = "Short description";
			this.PageFooterDescriptionLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			// 
			// xrPageInfo1
			// 
			this.xrPageInfo1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.xrPageInfo1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(53)))), ((int)(((byte)(56)))));
			this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(558F, 0F);
			this.xrPageInfo1.Name = "xrPageInfo1";
			this.xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.xrPageInfo1.SizeF = new System.Drawing.SizeF(84F, 25F);
			this.xrPageInfo1.StylePriority.UseFont = false;
			this.xrPageInfo1.StylePriority.UseForeColor = false;
			this.xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// ReportHeader
			// 
			this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.barHeader,
            this.banPanel,
            this.descriptionPanel,
            this.customizePanel});
			this.ReportHeader.HeightF = 168.875F;
			this.ReportHeader.Name = "ReportHeader";
			this.ReportHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
			this.ReportHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// barHeader
			// 
			this.barHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(53)))), ((int)(((byte)(56)))));
			this.barHeader.BorderColor = System.Drawing.Color.Empty;
			this.barHeader.LocationFloat = new DevExpress.Utils.PointFloat(0F, 162.875F);
			this.barHeader.Name = "barHeader";
			this.barHeader.SizeF = new System.Drawing.SizeF(650F, 6F);
			this.barHeader.StylePriority.UseBackColor = false;
			this.barHeader.StylePriority.UseBorderColor = false;
			// 
			// banPanel
			// 
			this.banPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(53)))), ((int)(((byte)(56)))));
			this.banPanel.BorderColor = System.Drawing.Color.Empty;
			this.banPanel.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.winreporterTitle,
            this.ReportTitleLabel,
            this.EditionDate,
            this.bluePictureRight});
			this.banPanel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 33.08334F);
			this.banPanel.Name = "banPanel";
			this.banPanel.SizeF = new System.Drawing.SizeF(649.9999F, 55F);
			this.banPanel.StylePriority.UseBackColor = false;
			this.banPanel.StylePriority.UseBorderColor = false;
			// 
			// winreporterTitle
			// 
			this.winreporterTitle.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.winreporterTitle.ForeColor = System.Drawing.Color.White;
			this.winreporterTitle.LocationFloat = new DevExpress.Utils.PointFloat(54F, 5.000007F);
			this.winreporterTitle.Name = "winreporterTitle";
			this.winreporterTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.winreporterTitle.SizeF = new System.Drawing.SizeF(326F, 27F);
			this.winreporterTitle.StylePriority.UseFont = false;
			this.winreporterTitle.Text = "WinReporter";
			this.winreporterTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// ReportTitleLabel
			// 
			this.ReportTitleLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(53)))), ((int)(((byte)(56)))));
			this.ReportTitleLabel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ReportTitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(214)))), ((int)(((byte)(203)))));
			this.ReportTitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(54F, 28.00001F);
			this.ReportTitleLabel.Name = "ReportTitleLabel";
			this.ReportTitleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.ReportTitleLabel.SizeF = new System.Drawing.SizeF(434.0417F, 17.99998F);
			this.ReportTitleLabel.StylePriority.UseBackColor = false;
			this.ReportTitleLabel.StylePriority.UseFont = false;
			this.ReportTitleLabel.StylePriority.UseForeColor = false;
			this.ReportTitleLabel.Text = "Report title";
			this.ReportTitleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// EditionDate
			// 
			this.EditionDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(53)))), ((int)(((byte)(56)))));
			this.EditionDate.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.EditionDate.ForeColor = System.Drawing.Color.White;
			this.EditionDate.LocationFloat = new DevExpress.Utils.PointFloat(542.9583F, 5F);
			this.EditionDate.Name = "EditionDate";
			this.EditionDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.EditionDate.SizeF = new System.Drawing.SizeF(100F, 18F);
			this.EditionDate.StylePriority.UseBackColor = false;
			this.EditionDate.StylePriority.UseFont = false;
			this.EditionDate.StylePriority.UseForeColor = false;
			this.EditionDate.StylePriority.UseTextAlignment = false;
			this.EditionDate.Text = "EditionDate";
			this.EditionDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
			// 
			// bluePictureRight
			// 
			this.bluePictureRight.BorderColor = System.Drawing.Color.Transparent;
			this.bluePictureRight.BorderWidth = 0;
			this.bluePictureRight.Image = ((System.Drawing.Image)(resources.GetObject("bluePictureRight.Image")));
			this.bluePictureRight.LocationFloat = new DevExpress.Utils.PointFloat(7F, 6.999987F);
			this.bluePictureRight.Name = "bluePictureRight";
			this.bluePictureRight.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
			this.bluePictureRight.SizeF = new System.Drawing.SizeF(40F, 40F);
			this.bluePictureRight.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
			this.bluePictureRight.StylePriority.UseBorderColor = false;
			this.bluePictureRight.StylePriority.UseBorderWidth = false;
			// 
			// descriptionPanel
			// 
			this.descriptionPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(235)))));
			this.descriptionPanel.BorderColor = System.Drawing.Color.Empty;
			this.descriptionPanel.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.ReportDescriptionRichText});
			this.descriptionPanel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 88.08333F);
			this.descriptionPanel.Name = "descriptionPanel";
			this.descriptionPanel.SizeF = new System.Drawing.SizeF(649.9999F, 74.79169F);
			this.descriptionPanel.StylePriority.UseBackColor = false;
			this.descriptionPanel.StylePriority.UseBorderColor = false;
			// 
			// ReportDescriptionRichText
			// 
			this.ReportDescriptionRichText.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ReportDescriptionRichText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(53)))), ((int)(((byte)(56)))));
			this.ReportDescriptionRichText.LocationFloat = new DevExpress.Utils.PointFloat(8.999994F, 10.00001F);
			this.ReportDescriptionRichText.Name = "ReportDescriptionRichText";
			this.ReportDescriptionRichText.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
			this.ReportDescriptionRichText.SerializableRtfString = resources.GetString("ReportDescriptionRichText.SerializableRtfString");
			this.ReportDescriptionRichText.SizeF = new System.Drawing.SizeF(550F, 25F);
			this.ReportDescriptionRichText.StylePriority.UseFont = false;
			this.ReportDescriptionRichText.StylePriority.UseForeColor = false;
			this.ReportDescriptionRichText.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// customizePanel
			// 
			this.customizePanel.BackColor = System.Drawing.Color.Empty;
			this.customizePanel.BorderColor = System.Drawing.Color.Empty;
			this.customizePanel.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.CustomizeHeaderPicture,
            this.CustomizeHeaderText});
			this.customizePanel.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
			this.customizePanel.Name = "customizePanel";
			this.customizePanel.SizeF = new System.Drawing.SizeF(650F, 33.08334F);
			this.customizePanel.StylePriority.UseBackColor = false;
			this.customizePanel.StylePriority.UseBorderColor = false;
			this.customizePanel.Visible = false;
			// 
			// CustomizeHeaderPicture
			// 
			this.CustomizeHeaderPicture.LocationFloat = new DevExpress.Utils.PointFloat(32.99999F, 1.208337F);
			this.CustomizeHeaderPicture.Name = "CustomizeHeaderPicture";
			this.CustomizeHeaderPicture.SizeF = new System.Drawing.SizeF(100F, 25F);
			this.CustomizeHeaderPicture.Visible = false;
			// 
			// CustomizeHeaderText
			// 
			this.CustomizeHeaderText.Font = new System.Drawing.Font("Arial", 15.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
			this.CustomizeHeaderText.ForeColor = System.Drawing.Color.Black;
			this.CustomizeHeaderText.LocationFloat = new DevExpress.Utils.PointFloat(197F, 1.208337F);
			this.CustomizeHeaderText.Multiline = true;
			this.CustomizeHeaderText.Name = "CustomizeHeaderText";
			this.CustomizeHeaderText.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.CustomizeHeaderText.SizeF = new System.Drawing.SizeF(183F, 25F);
			this.CustomizeHeaderText.StylePriority.UseFont = false;
			this.CustomizeHeaderText.StylePriority.UseForeColor = false;
			this.CustomizeHeaderText.StylePriority.UseTextAlignment = false;
			this.CustomizeHeaderText.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			this.CustomizeHeaderText.Visible = false;
			// 
			// FieldNameStyle
			// 
			this.FieldNameStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.FieldNameStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(171)))), ((int)(((byte)(19)))));
			this.FieldNameStyle.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
			this.FieldNameStyle.BorderWidth = 1;
			this.FieldNameStyle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
			this.FieldNameStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(171)))), ((int)(((byte)(19)))));
			this.FieldNameStyle.Name = "FieldNameStyle";
			// 
			// DetailEvenStyle
			// 
			this.DetailEvenStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.DetailEvenStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.DetailEvenStyle.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.DetailEvenStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(53)))), ((int)(((byte)(56)))));
			this.DetailEvenStyle.Name = "DetailEvenStyle";
			// 
			// DetailOddStyle
			// 
			this.DetailOddStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.DetailOddStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.DetailOddStyle.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.DetailOddStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(53)))), ((int)(((byte)(56)))));
			this.DetailOddStyle.Name = "DetailOddStyle";
			// 
			// BlueBorderStyle
			// 
			this.BlueBorderStyle.BackColor = System.Drawing.Color.White;
			this.BlueBorderStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(137)))), ((int)(((byte)(195)))));
			this.BlueBorderStyle.Borders = DevExpress.XtraPrinting.BorderSide.None;
			this.BlueBorderStyle.BorderWidth = 1;
			this.BlueBorderStyle.Font = new System.Drawing.Font("Segoe UI", 9.75F);
			this.BlueBorderStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(53)))), ((int)(((byte)(56)))));
			this.BlueBorderStyle.Name = "BlueBorderStyle";
			// 
			// ReportFooter
			// 
			this.ReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.barFooter,
            this.ReportFooter_banPanel,
            this.FooterLblWhite});
			this.ReportFooter.HeightF = 135.2917F;
			this.ReportFooter.Name = "ReportFooter";
			this.ReportFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
			this.ReportFooter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// barFooter
			// 
			this.barFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(53)))), ((int)(((byte)(56)))));
			this.barFooter.BorderColor = System.Drawing.Color.Empty;
			this.barFooter.LocationFloat = new DevExpress.Utils.PointFloat(0F, 17F);
			this.barFooter.Name = "barFooter";
			this.barFooter.SizeF = new System.Drawing.SizeF(650F, 6F);
			this.barFooter.StylePriority.UseBackColor = false;
			this.barFooter.StylePriority.UseBorderColor = false;
			// 
			// ReportFooter_banPanel
			// 
			this.ReportFooter_banPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(235)))));
			this.ReportFooter_banPanel.BorderColor = System.Drawing.Color.Empty;
			this.ReportFooter_banPanel.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.ReportDescriptionRichTextReportFooter});
			this.ReportFooter_banPanel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 23F);
			this.ReportFooter_banPanel.Name = "descriptionPanel2";
			this.ReportFooter_banPanel.SizeF = new System.Drawing.SizeF(649.9999F, 112.2917F);
			this.ReportFooter_banPanel.StylePriority.UseBackColor = false;
			this.ReportFooter_banPanel.StylePriority.UseBorderColor = false;
			// 
			// ReportDescriptionRichTextReportFooter
			// 
			this.ReportDescriptionRichTextReportFooter.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ReportDescriptionRichTextReportFooter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(53)))), ((int)(((byte)(56)))));
			this.ReportDescriptionRichTextReportFooter.LocationFloat = new DevExpress.Utils.PointFloat(8F, 8F);
			this.ReportDescriptionRichTextReportFooter.Name = "ReportDescriptionRichTextReportFooter";
			this.ReportDescriptionRichTextReportFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
			this.ReportDescriptionRichTextReportFooter.SerializableRtfString = resources.GetString("ReportDescriptionRichTextReportFooter.SerializableRtfString");
			this.ReportDescriptionRichTextReportFooter.SizeF = new System.Drawing.SizeF(625F, 25F);
			this.ReportDescriptionRichTextReportFooter.StylePriority.UseFont = false;
			this.ReportDescriptionRichTextReportFooter.StylePriority.UseForeColor = false;
			this.ReportDescriptionRichTextReportFooter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// FooterLblWhite
			// 
			this.FooterLblWhite.BackColor = System.Drawing.Color.White;
			this.FooterLblWhite.BorderColor = System.Drawing.Color.Empty;
			this.FooterLblWhite.Borders = DevExpress.XtraPrinting.BorderSide.None;
			this.FooterLblWhite.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
			this.FooterLblWhite.Name = "FooterLblWhite";
			this.FooterLblWhite.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.FooterLblWhite.SizeF = new System.Drawing.SizeF(650F, 17F);
			this.FooterLblWhite.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// topMarginBand1
			// 
			this.topMarginBand1.HeightF = 68F;
			this.topMarginBand1.Name = "topMarginBand1";
			// 
			// bottomMarginBand1
			// 
			this.bottomMarginBand1.Name = "bottomMarginBand1";
			// 
			// ReportBase
			// 
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.PageFooter,
            this.ReportHeader,
            this.ReportFooter,
            this.topMarginBand1,
            this.bottomMarginBand1});
			this.DataSourceRowChanged += new DevExpress.XtraReports.UI.DataSourceRowEventHandler(this.ReportBase_DataSourceRowChanged);
			this.DefaultPrinterSettingsUsing.UsePaperKind = true;
			this.Margins = new System.Drawing.Printing.Margins(100, 77, 68, 100);
			this.PageHeight = 1169;
			this.PageWidth = 827;
			this.PaperKind = System.Drawing.Printing.PaperKind.A4;
			this.StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] {
            this.FieldNameStyle,
            this.DetailEvenStyle,
            this.DetailOddStyle,
            this.BlueBorderStyle});
			this.Version = "12.1";

			this.BeforePrint += this.ReportBase_BeforePrint;

			((System.ComponentModel.ISupportInitialize)(this.ReportDescriptionRichText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ReportDescriptionRichTextReportFooter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
	}
}
