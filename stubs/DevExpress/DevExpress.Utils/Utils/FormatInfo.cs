// Stand-in for DevExpress.Utils.FormatInfo (not served by any registry here): how a value is turned into the
// text a grid cell or an editor shows.
using System;
using System.Globalization;

namespace DevExpress.Utils
{
    /// <summary>A format type plus a .NET format string, applied to values shown as text.</summary>
    public partial class FormatInfo
    {
        public FormatInfo() { FormatString = string.Empty; }

        public FormatType FormatType { get; set; }

        public string FormatString { get; set; }

        public IFormatProvider Format { get; set; }

        public bool IsEmpty { get { return FormatType == FormatType.None && string.IsNullOrEmpty(FormatString); } }

        /// <summary>The composite format ("{0:…}") for the format string.</summary>
        public string GetFormatString()
        {
            if (string.IsNullOrEmpty(FormatString)) return "{0}";
            return FormatString.Contains("{") ? FormatString : "{0:" + FormatString + "}";
        }

        /// <summary>The text of <paramref name="value"/> under this format.</summary>
        public virtual string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return string.Empty;
            if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString))
                return Convert.ToString(value, Format ?? CultureInfo.CurrentCulture);
            try
            {
                return string.Format(Format ?? CultureInfo.CurrentCulture, GetFormatString(), value);
            }
            catch (FormatException)
            {
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            }
        }

        public void Assign(FormatInfo info)
        {
            if (info == null) return;
            FormatType = info.FormatType;
            FormatString = info.FormatString;
            Format = info.Format;
        }
    }
}
