// Stand-in for the DevExpress XtraReports printable controls (not served by any registry here): labels, tables
// (rows of cells sized by weight), panels, pictures, rich text, page numbers, shapes and subreports. What each
// one prints is decided by the renderer in DevExpress.XtraReports.Native.
using System;
using System.Collections;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Shape;
using DevExpress.XtraReports.Native;

namespace DevExpress.XtraReports.UI
{
    public partial class XRLabel : XRControl
    {
        public XRLabel()
        {
            WordWrap = true;
        }

        public bool Multiline { get; set; }

        public bool WordWrap { get; set; }

        /// <summary>The text split into lines.</summary>
        public string[] Lines
        {
            get { return Text.Replace("\r\n", "\n").Split('\n'); }
            set { Text = value == null ? string.Empty : string.Join("\r\n", value); }
        }
    }

    public partial class XRPanel : XRControl
    {
        protected override SizeF DefaultSizeF
        {
            get { return new SizeF(300F, 75F); }
        }
    }

    public partial class XRTable : XRControl
    {
        protected override XRControlCollection CreateControls()
        {
            return new XRTableRowCollection(this);
        }

        public XRTableRowCollection Rows
        {
            get { return (XRTableRowCollection)Controls; }
        }
    }

    public partial class XRTableRow : XRControl
    {
        private double weight;

        protected override XRControlCollection CreateControls()
        {
            return new XRTableCellCollection(this);
        }

        public XRTableCellCollection Cells
        {
            get { return (XRTableCellCollection)Controls; }
        }

        /// <summary>Share of the table height; 0 takes the height the row was given.</summary>
        public double Weight
        {
            get { return weight; }
            set { weight = value; }
        }
    }

    public partial class XRTableCell : XRLabel
    {
        private double weight;

        /// <summary>Share of the row width; 0 takes the width the cell was given.</summary>
        public double Weight
        {
            get { return weight; }
            set { weight = value; }
        }
    }

    public partial class XRTableRowCollection : XRControlCollection
    {
        public XRTableRowCollection(XRTable owner)
            : base(owner)
        {
        }

        public void AddRange(XRTableRow[] rows)
        {
            foreach (XRTableRow row in rows)
                Add(row);
        }
    }

    public partial class XRTableCellCollection : XRControlCollection
    {
        public XRTableCellCollection(XRTableRow owner)
            : base(owner)
        {
        }

        public void AddRange(XRTableCell[] cells)
        {
            foreach (XRTableCell cell in cells)
                Add(cell);
        }
    }

    public partial class XRPictureBox : XRControl
    {
        public Image Image { get; set; }

        public ImageSizeMode Sizing { get; set; }

        public VerticalAnchorStyles AnchorVertical { get; set; }
    }

    /// <summary>Formatted text given as RTF; printed as its plain text.</summary>
    public partial class XRRichText : XRControl
    {
        private string rtf = string.Empty;

        public string Rtf
        {
            get { return rtf; }
            set { rtf = value ?? string.Empty; }
        }

        public string SerializableRtfString
        {
            get { return Rtf; }
            set { Rtf = value; }
        }

        public override string Text
        {
            get { return RtfText.ToPlainText(Rtf); }
            set { Rtf = RtfText.FromPlainText(value); }
        }
    }

    /// <summary>Prints the page number and page count of the page it is on.</summary>
    public partial class XRPageInfo : XRLabel
    {
        public XRPageInfo()
        {
            Format = "{0} / {1}";
        }

        /// <summary>{0} is the page number, {1} the number of pages.</summary>
        public string Format { get; set; }
    }

    public partial class XRShape : XRControl
    {
        public XRShape()
        {
            FillColor = Color.Transparent;
            Shape = new ShapeRectangle();
        }

        public ShapeBase Shape { get; set; }

        public Color FillColor { get; set; }
    }

    /// <summary>Prints another report in place, with that report's own data source.</summary>
    public partial class XRSubreport : XRControl
    {
        public XtraReport ReportSource { get; set; }
    }
}
