/*
 * Builds RTF fragments for section descriptions, title headers, name/value pairs and version
 * differences, then wraps them in a full RTF document whose font table depends on the current UI
 * culture. Text placed into the templates first goes through FormatText, which under ja-JP and
 * zh-CN rewrites each character as an RTF Unicode escape. AddGlobalDescriptions joins the title
 * header and section body with \par, appends the %NoData% marker, and closes the group opened by
 * the culture header with RtfFooter.
 */
using System;
using System.Threading;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.DocumentLibrary.Properties;

namespace ObtaTia.DocumentLibrary
{
    public class RtfHelper
    {
        #region Public members

        #region Constructors

        public RtfHelper() { }

        #endregion Constructors

        public const string EndOfLine = "\\par";

        /// <summary>
        /// Slot {2} is bold, {0} is plain, and {1} and {3} are italic. For example, the
        /// one-argument GetBoolSectionDescription puts "- " in {0} and the text in italic {1}.
        /// </summary>
        public const string SingleRtfTemplate = @"\pard\li57\sl276\slmult1\cf2\b\f0\fs18 {2}  \b0{0}\i {1} {3} \i0\par\pard";

        public const string SectionHeader = @"\pard\li57\sl360\slmult1\cf1\fs22 {0}\par\pard {1}";

        public const string TitleHeader = @"\pard\li57\cf1\fs26 {0} \par\pard";

        /// <summary>
        /// In RTF a backslash starts a control word, so literal backslashes are doubled before
        /// insertion.
        /// </summary>
        public const string DoubleSlash = @"\\";

        #endregion Public members

        #region Private members

        /// <summary>
        /// The three headers differ only in the \f0 font. Colour table entries 1 and 2 are the ones
        /// \cf1 and \cf2 in the templates refer to. Each header opens a brace group that only
        /// RtfFooter closes.
        /// </summary>
        private const string UnitedStates = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1036\\deflangfe1036\r\n{\\fonttbl{\\f0\\froman\\fprq2\\fcharset0 Segoe UI;}}\r\n{\\colortbl ;\\red123\\green171\\blue19;\\red48\\green53\\blue56;}\r\n{\\*\\generator Msftedit 5.41.15.1507;}\r\n\\viewkind4\\uc1\\pard\\nowidctlpar\\lang2057\r\n";

        private const string Japan = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1036\\deflangfe1036\r\n{\\fonttbl{\\f0\\fmodern\\fprq2\\fcharset0 MS UI Gothic;}}\r\n{\\colortbl ;\\red123\\green171\\blue19;\\red48\\green53\\blue56;}\r\n{\\*\\generator Msftedit 5.41.15.1507;}\r\n\\viewkind4\\uc1\\pard\\nowidctlpar\\lang2057\r\n";

        private const string China = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1036\\deflangfe1036\r\n{\\fonttbl{\\f0\\fmodern\\fprq2\\fcharset0 SimSun;}}\r\n{\\colortbl ;\\red123\\green171\\blue19;\\red48\\green53\\blue56;}\r\n{\\*\\generator Msftedit 5.41.15.1507;}\r\n\\viewkind4\\uc1\\pard\\nowidctlpar\\lang2057\r\n";

        private const string RtfFooter = "}";

        private static string DescriptionDifference;

        static RtfHelper()
        {
            // The doubled braces survive this first Format as {0}, {1} and {2}, so
            // GetDiffDescription can fill them later. The localized words are read once, when the
            // class is first used.
            DescriptionDifference = string.Format(@"\pard\li57\sl276\slmult1\cf2\fs18 {{0}} {0} \b {{1}} \b0{1} \b {{2}} \b0\par\pard", Resources.Between, Resources.And);
        }

        #endregion Private members

        #region Methods

        #region Public methods

        // This method add file format text to a section description.
        public static string GetSectionDescription(string sectionName, string sectionDescription)
        {
            return string.Format(SectionHeader, FormatText(sectionName), sectionDescription);
        }

        // This method add file format text for a title header.
        public static string GetTitleHeader(string titleHeader)
        {
            // An empty title produces no fragment at all, so no empty header paragraph is emitted.
            if (titleHeader == string.Empty)
                return string.Empty;
            return string.Format(TitleHeader, FormatText(titleHeader));            
        }

        // This method wraps a global description into a complete Rtf document.
        public static string GetFormatGlobalDescription(string globalDescription)
        {
            // Header and footer must be added together, or the RTF group stays unbalanced.
            string file = GetRTFStringByLanguage() + globalDescription + RtfFooter;

            return file;
        }

        // This method formats the difference between 2 descriptions Rtf.
        public static string GetDiffDescription(string title, string snapshot, string refSnapshot)
        {
            return string.Format(DescriptionDifference, FormatText(title), snapshot, refSnapshot);
        }

        // This method add file format text to a single description.
        public static string GetBoolSectionDescription(string singleDescription)
        {
            // Calling Replace on a null description throws.
            return string.Format(SingleRtfTemplate, "- ", FormatText(singleDescription.Replace(@"\",DoubleSlash)), "", "");
        }

        public static string GetBoolSectionDescription(string valueName, string value)
        {
            // valueName fills the bold slot {2} and value fills the italic slot {1}; the plain
            // slot stays empty.
            return string.Format(SingleRtfTemplate, "", FormatText(value.Replace(@"\", DoubleSlash)), FormatText(valueName.Replace(@"\", DoubleSlash)), "");
        }

        public static string AddGlobalDescriptions(string sectionDescription)
        {
            // With an empty title, GetTitleHeader contributes nothing and only the section body is
            // wrapped.
            return AddGlobalDescriptions(sectionDescription, string.Empty);
        }

        public static string AddGlobalDescriptions(string sectionDescription, string titleHeader)
        {
            var globalDescription = string.Empty;

            // merge all sections seperated by a new line

            SqlGenerator.MergeWithSeparator(ref globalDescription, GetTitleHeader(titleHeader), EndOfLine);
            // The title is merged before the section, so the header comes first in the document.
            SqlGenerator.MergeWithSeparator(ref globalDescription, sectionDescription, EndOfLine);

            // Finally, append the no data placeholder

            globalDescription += "%NoData%";

            // then format for RTF output

            return GetFormatGlobalDescription(globalDescription);
        }

        #endregion
        #region Private methods

        // This method sets the file format depending on the culture.
        private static string GetRTFStringByLanguage()
        {
            try
            {
                // The culture name must match exactly, so "ja" or "zh-TW" fall through to the
                // default header.
                if (Thread.CurrentThread.CurrentUICulture.Name == "ja-JP")
                    return Japan;

                if (Thread.CurrentThread.CurrentUICulture.Name == "zh-CN")
                    return China;

                return UnitedStates;
            }
            catch
            {
                // Any failure while reading the culture falls back to the default header instead
                // of propagating.
                return UnitedStates;
            }
        }

        // This method converts Text to Unicode, depending on the culture.
        private static string FormatText(string text)
        {
            // Outside these two cultures, text is returned unchanged, including null.
            if (Thread.CurrentThread.CurrentUICulture.Name != "ja-JP" && Thread.CurrentThread.CurrentUICulture.Name != "zh-CN")
                return text;

            string returnText = string.Empty;

            if (!string.IsNullOrEmpty(text))
            {
                foreach (char character in text.ToCharArray())
                {
                    returnText += string.Format(@"\uc0\u{0}", (int)character);
                }
            }

            // Under ja-JP or zh-CN, null or empty input yields an empty string.
            return returnText;
        }

        #endregion Private methods

        #endregion Methods
    }
}
