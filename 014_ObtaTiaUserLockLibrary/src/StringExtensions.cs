using System.Collections.Generic;
using System.Text;

namespace ObtaTia.UserLockLibrary
{
    public static class StringExtensions
    {
        /// <summary>
        /// Splits a directory path such as an OU's canonical name ("example.local/Sales/Paris")
        /// on separator. A separator escaped with a backslash ("R\/D") belongs to the name and is
        /// kept without its backslash. Like String.Split, an empty string gives one empty part.
        /// </summary>
        public static string[] SplitEx(this string value, char separator)
        {
            var parts = new List<string>();
            var part = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '\\' && i + 1 < value.Length && value[i + 1] == separator)
                {
                    part.Append(separator);
                    i++;
                }
                else if (value[i] == separator)
                {
                    parts.Add(part.ToString());
                    part.Length = 0;
                }
                else
                {
                    part.Append(value[i]);
                }
            }
            parts.Add(part.ToString());
            return parts.ToArray();
        }
    }
}
