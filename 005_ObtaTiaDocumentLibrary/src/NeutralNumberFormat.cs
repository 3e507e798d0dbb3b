/*
 * Parses and formats numbers with a fixed "." decimal separator, whatever the current culture is.
 * One shared NumberFormatInfo is created by the static constructor and reused by every call.
 */
using System;
using System.Globalization;

namespace ObtaTia.DocumentLibrary
{
    internal class NeutralNumberFormat
    {
        public NumberFormatInfo Provider;

        public NeutralNumberFormat()
        {
            // A NumberFormatInfo built with this constructor is culture-independent. The separator
            // is then set to ".".
            Provider = new NumberFormatInfo();
            Provider.NumberDecimalSeparator = ".";
        }
    }

    public class _Convert
    {
        private static NeutralNumberFormat NeutralNumber;

        /// <summary>
        /// "1.5" parses as 1.5 even where the current culture uses "," as its decimal separator.
        /// </summary>
        public static double ToDouble(string value)
        {
            return Convert.ToDouble(value, NeutralNumber.Provider);
        }

        /// <summary>
        /// Returns the shared instance, so every caller sees the same settings.
        /// </summary>
        public static NumberFormatInfo NeutralProvider
        {
            get
            {
                return NeutralNumber.Provider;
            }
        }

        static _Convert()
        {
            NeutralNumber = new NeutralNumberFormat();
        }
    }
}
