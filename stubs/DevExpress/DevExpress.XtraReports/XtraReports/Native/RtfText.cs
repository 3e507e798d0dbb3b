// Stand-in for the RTF handling of DevExpress XRRichText (not served by any registry here): reads the plain
// text out of an RTF document (paragraphs, line breaks, tabs, escaped and Unicode characters; font/colour
// tables, pictures and other destinations skipped) so it can be printed and exported.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DevExpress.XtraReports.Native
{
    public static class RtfText
    {
        private static readonly HashSet<string> SkippedDestinations = new HashSet<string>
        {
            "fonttbl", "colortbl", "stylesheet", "info", "pict", "object", "header", "footer", "headerl", "headerr",
            "footerl", "footerr", "listtable", "listoverridetable", "rsidtbl", "generator", "xmlnstbl", "themedata",
            "colorschememapping", "datastore", "latentstyles", "fldinst", "filetbl", "revtbl", "mmathPr"
        };

        public static string ToPlainText(string rtf)
        {
            if (string.IsNullOrEmpty(rtf))
                return string.Empty;
            if (!rtf.TrimStart().StartsWith("{\\rtf", StringComparison.Ordinal))
                return rtf;

            StringBuilder text = new StringBuilder();
            Stack<bool> skipStack = new Stack<bool>();
            bool skip = false;
            int unicodeSkip = 1;
            int pendingSkip = 0;
            Encoding ansi = Encoding.GetEncoding(1252);
            List<byte> hexBytes = new List<byte>();
            int i = 0;
            while (i < rtf.Length)
            {
                char c = rtf[i];
                if (c != '\\' || i + 1 >= rtf.Length || rtf[i + 1] != '\'')
                    FlushHex(hexBytes, ansi, text, skip);
                if (c == '{')
                {
                    skipStack.Push(skip);
                    i++;
                    if (i + 1 < rtf.Length && rtf[i] == '\\' && rtf[i + 1] == '*')
                    {
                        skip = true;
                        i += 2;
                    }
                    continue;
                }
                if (c == '}')
                {
                    skip = skipStack.Count > 0 ? skipStack.Pop() : false;
                    i++;
                    continue;
                }
                if (c == '\\')
                {
                    i++;
                    if (i >= rtf.Length)
                        break;
                    char n = rtf[i];
                    if (n == '\\' || n == '{' || n == '}')
                    {
                        if (pendingSkip > 0)
                            pendingSkip--;
                        else if (!skip)
                            text.Append(n);
                        i++;
                        continue;
                    }
                    if (n == '\'')
                    {
                        if (i + 2 < rtf.Length)
                        {
                            byte b;
                            if (byte.TryParse(rtf.Substring(i + 1, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out b))
                            {
                                if (pendingSkip > 0)
                                    pendingSkip--;
                                else
                                    hexBytes.Add(b);
                            }
                        }
                        i += 3;
                        continue;
                    }
                    if (n == '~')
                    {
                        if (!skip) text.Append('\u00A0');
                        i++;
                        continue;
                    }
                    if (!char.IsLetter(n))
                    {
                        i++;
                        continue;
                    }
                    int start = i;
                    while (i < rtf.Length && char.IsLetter(rtf[i]))
                        i++;
                    string word = rtf.Substring(start, i - start);
                    int paramStart = i;
                    if (i < rtf.Length && (rtf[i] == '-' || char.IsDigit(rtf[i])))
                    {
                        i++;
                        while (i < rtf.Length && char.IsDigit(rtf[i]))
                            i++;
                    }
                    string param = rtf.Substring(paramStart, i - paramStart);
                    if (i < rtf.Length && rtf[i] == ' ')
                        i++;
                    if (SkippedDestinations.Contains(word))
                    {
                        skip = true;
                        continue;
                    }
                    if (skip)
                        continue;
                    switch (word)
                    {
                        case "par":
                        case "line":
                            text.Append("\r\n");
                            break;
                        case "tab":
                            text.Append('\t');
                            break;
                        case "emdash":
                            text.Append('\u2014');
                            break;
                        case "endash":
                            text.Append('\u2013');
                            break;
                        case "bullet":
                            text.Append('\u2022');
                            break;
                        case "lquote":
                            text.Append('\u2018');
                            break;
                        case "rquote":
                            text.Append('\u2019');
                            break;
                        case "ldblquote":
                            text.Append('\u201C');
                            break;
                        case "rdblquote":
                            text.Append('\u201D');
                            break;
                        case "uc":
                            int.TryParse(param, out unicodeSkip);
                            break;
                        case "u":
                            int code;
                            if (int.TryParse(param, out code))
                            {
                                if (code < 0)
                                    code += 65536;
                                text.Append((char)code);
                                pendingSkip = unicodeSkip;
                            }
                            break;
                    }
                    continue;
                }
                if (c == '\r' || c == '\n')
                {
                    i++;
                    continue;
                }
                if (pendingSkip > 0)
                    pendingSkip--;
                else if (!skip)
                    text.Append(c);
                i++;
            }
            FlushHex(hexBytes, ansi, text, skip);
            return text.ToString().TrimEnd('\r', '\n');
        }

        private static void FlushHex(List<byte> bytes, Encoding encoding, StringBuilder text, bool skip)
        {
            if (bytes.Count == 0)
                return;
            if (!skip)
                text.Append(encoding.GetString(bytes.ToArray()));
            bytes.Clear();
        }

        /// <summary>A minimal RTF document holding <paramref name="text"/>.</summary>
        public static string FromPlainText(string text)
        {
            StringBuilder rtf = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Tahoma;}}\\f0\\fs17 ");
            rtf.Append(Escape(text));
            rtf.Append('}');
            return rtf.ToString();
        }

        /// <summary>Text escaped for an RTF body (line breaks become \par, non-ASCII becomes \uN).</summary>
        public static string Escape(string text)
        {
            StringBuilder rtf = new StringBuilder();
            foreach (char ch in (text ?? string.Empty).Replace("\r\n", "\n"))
            {
                if (ch == '\\' || ch == '{' || ch == '}')
                    rtf.Append('\\').Append(ch);
                else if (ch == '\n')
                    rtf.Append("\\par ");
                else if (ch == '\t')
                    rtf.Append("\\tab ");
                else if (ch > 127)
                    rtf.Append("\\u").Append((int)(short)ch).Append('?');
                else
                    rtf.Append(ch);
            }
            return rtf.ToString();
        }
    }
}
