// Stand-in for DevExpress XtraReports bands (not served by any registry here): the horizontal strips a report
// is made of. The renderer prints the report header once, a page header and footer on every page, a group
// header/footer around each run of rows with equal group field values, the detail band once per data row and
// the report footer at the end; a band is as high as its height or its lowest visible control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public enum BandKind
    {
        TopMargin,
        ReportHeader,
        PageHeader,
        GroupHeader,
        Detail,
        DetailReport,
        GroupFooter,
        ReportFooter,
        PageFooter,
        BottomMargin
    }

    public enum XRColumnSortOrder { None, Ascending, Descending }

    [Flags]
    public enum VerticalAnchorStyles { None = 0, Top = 1, Bottom = 2 }

    public enum GroupUnion { None, WithFirstDetail }

    public enum MultiColumnMode { None, UseColumnWidth }

    public abstract partial class Band : XRControl
    {
        protected Band()
        {
        }

        protected override SizeF DefaultSizeF
        {
            get { return new SizeF(0F, 100F); }
        }

        public abstract BandKind BandKind { get; }

        /// <summary>A band grows to hold a control placed in it.</summary>
        protected internal override void OnControlAdded(XRControl control)
        {
            if (control.BottomF > HeightF)
                HeightF = control.BottomF;
        }
    }

    public partial class TopMarginBand : Band
    {
        public override BandKind BandKind
        {
            get { return BandKind.TopMargin; }
        }
    }

    public partial class BottomMarginBand : Band
    {
        public override BandKind BandKind
        {
            get { return BandKind.BottomMargin; }
        }
    }

    public partial class ReportHeaderBand : Band
    {
        public override BandKind BandKind
        {
            get { return BandKind.ReportHeader; }
        }
    }

    public partial class ReportFooterBand : Band
    {
        public override BandKind BandKind
        {
            get { return BandKind.ReportFooter; }
        }
    }

    public partial class PageHeaderBand : Band
    {
        public override BandKind BandKind
        {
            get { return BandKind.PageHeader; }
        }
    }

    public partial class PageFooterBand : Band
    {
        public override BandKind BandKind
        {
            get { return BandKind.PageFooter; }
        }
    }

    public partial class GroupHeaderBand : Band
    {
        public GroupHeaderBand()
        {
            GroupFields = new GroupFieldCollection();
        }

        public override BandKind BandKind
        {
            get { return BandKind.GroupHeader; }
        }

        /// <summary>The fields whose values start a new group; none makes one group of all rows.</summary>
        public GroupFieldCollection GroupFields { get; private set; }

        private int level;

        /// <summary>Nesting of the group: 0 is next to the detail band, higher levels enclose lower ones. Taking
        /// the level of another group header of the report moves that one (and those above it) one level out.</summary>
        public int Level
        {
            get { return level; }
            set
            {
                level = value;
                XtraReportBase report = Parent as XtraReportBase;
                if (report != null)
                    report.MakeLevelUnique(this);
            }
        }

        internal int RawLevel
        {
            get { return level; }
            set { level = value; }
        }

        public GroupUnion GroupUnion { get; set; }

        /// <summary>Printed again under the page header of each page its group continues on.</summary>
        public bool RepeatEveryPage { get; set; }
    }

    public partial class GroupFooterBand : Band
    {
        public override BandKind BandKind
        {
            get { return BandKind.GroupFooter; }
        }

        private int level;

        /// <summary>The level of the group this footer closes (see GroupHeaderBand.Level).</summary>
        public int Level
        {
            get { return level; }
            set
            {
                level = value;
                XtraReportBase report = Parent as XtraReportBase;
                if (report != null)
                    report.MakeLevelUnique(this);
            }
        }

        internal int RawLevel
        {
            get { return level; }
            set { level = value; }
        }
    }

    /// <summary>How the detail band lays out rows side by side.</summary>
    public partial class MultiColumn
    {
        public int ColumnCount { get; set; } = 1;

        public float ColumnSpacing { get; set; }

        public float ColumnWidth { get; set; }

        public ColumnLayout Layout { get; set; }

        public MultiColumnMode Mode { get; set; }
    }

    public partial class DetailBand : Band
    {
        public DetailBand()
        {
            SortFields = new GroupFieldCollection();
            MultiColumn = new MultiColumn();
        }

        public override BandKind BandKind
        {
            get { return BandKind.Detail; }
        }

        /// <summary>The fields the rows are ordered by inside their group.</summary>
        public GroupFieldCollection SortFields { get; private set; }

        public MultiColumn MultiColumn { get; private set; }
    }

    public partial class GroupField
    {
        public GroupField()
            : this(string.Empty, XRColumnSortOrder.Ascending)
        {
        }

        public GroupField(string fieldName)
            : this(fieldName, XRColumnSortOrder.Ascending)
        {
        }

        public GroupField(string fieldName, XRColumnSortOrder sortOrder)
        {
            FieldName = fieldName;
            SortOrder = sortOrder;
        }

        public string FieldName { get; set; }

        public XRColumnSortOrder SortOrder { get; set; }
    }

    public partial class GroupFieldCollection : IEnumerable
    {
        private readonly List<GroupField> items = new List<GroupField>();

        /// <summary>The field grouping or sorting by <paramref name="fieldName"/>, or null.</summary>
        public GroupField this[string fieldName]
        {
            get { return items.Find(f => f.FieldName == fieldName); }
        }

        public void Add(GroupField field)
        {
            items.Add(field);
        }

        public void AddRange(GroupField[] fields)
        {
            items.AddRange(fields);
        }

        public void Clear()
        {
            items.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToArray().GetEnumerator();
        }
    }

    /// <summary>The bands of a report (the same list as the report's Controls).</summary>
    public partial class BandCollection : XRControlCollection
    {
        public BandCollection(XRControl owner)
            : base(owner)
        {
        }

        public new Band this[string name]
        {
            get
            {
                foreach (Band band in this)
                    if (band.Name == name)
                        return band;
                return null;
            }
        }

        /// <summary>The first band of this kind, or null when the report has none.</summary>
        public Band this[BandKind kind]
        {
            get
            {
                foreach (Band band in this)
                    if (band.BandKind == kind)
                        return band;
                return null;
            }
        }

        public override void Add(XRControl control)
        {
            if (!(control is Band))
                throw new ArgumentException("Only bands can be placed in a report.");
            base.Add(control);
        }

        public void AddRange(Band[] bands)
        {
            foreach (Band band in bands)
                Add(band);
        }
    }
}
