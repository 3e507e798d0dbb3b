// Stand-in for DevExpress XtraReports data bindings and styles (not served by any registry here): a binding
// ties a property of a report control to a data member ("Table.Column" or a property name) and is evaluated
// for the current data row while the report is printed; a style is a named set of appearance values that
// controls take through StyleName / EvenStyleName / OddStyleName.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public partial class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember)
            : this(propertyName, dataSource, dataMember, string.Empty)
        {
        }

        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
        {
            PropertyName = propertyName;
            DataSource = dataSource;
            DataMember = dataMember ?? string.Empty;
            FormatString = formatString ?? string.Empty;
        }

        public string PropertyName { get; private set; }

        public object DataSource { get; set; }

        public string DataMember { get; set; }

        public string FormatString { get; set; }

        /// <summary>The value as the bound property shows it: FormatString applied, null and DBNull as empty text.</summary>
        public string FormatValue(object value)
        {
            if (value == null || value is DBNull)
                return string.Empty;
            if (!string.IsNullOrEmpty(FormatString))
            {
                try
                {
                    return string.Format(FormatString, value);
                }
                catch (FormatException)
                {
                }
            }
            return Convert.ToString(value);
        }
    }

    public partial class XRBindingCollection : IEnumerable
    {
        private readonly List<XRBinding> items = new List<XRBinding>();

        public XRBindingCollection(XRControl owner)
        {
        }

        public int Count
        {
            get { return items.Count; }
        }

        public XRBinding this[int index]
        {
            get { return items[index]; }
        }

        /// <summary>The binding of the named property, or null.</summary>
        public XRBinding this[string propertyName]
        {
            get { return items.Find(b => string.Equals(b.PropertyName, propertyName, StringComparison.OrdinalIgnoreCase)); }
        }

        public void Add(XRBinding binding)
        {
            if (binding == null)
                return;
            // One binding per property, as in the designer: a new one replaces the old.
            XRBinding existing = this[binding.PropertyName];
            if (existing != null)
                items.Remove(existing);
            items.Add(binding);
        }

        public XRBinding Add(string propertyName, object dataSource, string dataMember)
        {
            XRBinding binding = new XRBinding(propertyName, dataSource, dataMember);
            Add(binding);
            return binding;
        }

        public void AddRange(XRBinding[] bindings)
        {
            foreach (XRBinding binding in bindings)
                Add(binding);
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

    /// <summary>A named set of appearance values; unset values leave the control's own.</summary>
    public partial class XRControlStyle
    {
        private BorderSide borders;
        private PaddingInfo padding;
        private TextAlignment textAlignment;

        public XRControlStyle()
        {
            BackColor = Color.Empty;
            ForeColor = Color.Empty;
            BorderColor = Color.Empty;
            BorderWidth = float.NaN;
        }

        public string Name { get; set; }

        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }

        public Color BorderColor { get; set; }

        public float BorderWidth { get; set; }

        public Font Font { get; set; }

        public BorderSide Borders
        {
            get { return borders; }
            set
            {
                borders = value;
                BordersSet = true;
            }
        }

        public PaddingInfo Padding
        {
            get { return padding; }
            set
            {
                padding = value;
                PaddingSet = true;
            }
        }

        public TextAlignment TextAlignment
        {
            get { return textAlignment; }
            set
            {
                textAlignment = value;
                TextAlignmentSet = true;
            }
        }

        internal bool BordersSet { get; private set; }

        internal bool PaddingSet { get; private set; }

        internal bool TextAlignmentSet { get; private set; }

        public override string ToString()
        {
            return Name ?? base.ToString();
        }
    }

    /// <summary>The styles of a report, found by name.</summary>
    public partial class XRControlStyleSheet : IEnumerable
    {
        private readonly List<XRControlStyle> items = new List<XRControlStyle>();

        public XRControlStyle this[string styleName]
        {
            get { return items.Find(s => s.Name == styleName); }
        }

        public void Add(XRControlStyle style)
        {
            if (style == null || items.Contains(style))
                return;
            // A style of the same name is replaced.
            items.RemoveAll(s => s.Name != null && s.Name == style.Name);
            items.Add(style);
        }

        public void AddRange(XRControlStyle[] styles)
        {
            foreach (XRControlStyle style in styles)
                Add(style);
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToArray().GetEnumerator();
        }
    }
}
