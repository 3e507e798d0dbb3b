using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Summary description for CustomSessionsLimits.
    /// </summary>
    [Serializable]
    public class CustomSessionLimits : System.Collections.Generic.List<CustomSessionLimit>
    {
  
        /// <summary>
        /// Get the complete CustomSessionsLimits with the vertical bar.
        /// </summary>
        /// <param name="customSessionLimits">A string containing the CustomSessionLimits prefixed with vertical bar.</param>
        public CustomSessionLimits(string customSessionLimits)
        {
            string[] sCustomSessionLimits = customSessionLimits.Split('\n');
            // start from index 1 to pass the vertical bar at the beginning of the string.
            for (int i = 1; i < sCustomSessionLimits.Length; i++)
            {
                if (String.IsNullOrEmpty(sCustomSessionLimits[i]))
                {
                    break;
                }
                CustomSessionLimit customSessionLimit = new CustomSessionLimit(sCustomSessionLimits[i]);
                if (customSessionLimit.IsValid())
                    Add(customSessionLimit);
            }
        }
        /// <summary>
        /// Deep copy: each limit is cloned, so editing the copy leaves the source unchanged.
        /// </summary>
        public CustomSessionLimits(CustomSessionLimits customSessionLimits)
        {
            foreach (CustomSessionLimit csl in customSessionLimits)
                Add(new CustomSessionLimit(csl));
        }

        public CustomSessionLimits(IList<string> lines)
        {
            if (lines == null) return;
            foreach (var line in lines)
            {
                // Entries are not checked with IsValid, so invalid limits can end up in the list.
                if (String.IsNullOrEmpty(line)) break;
                Add(new CustomSessionLimit(line));
            }
        }


        /// <summary>
        /// Structured as <A HREF="DECONSTRUCTED_FORMAT_OF_CUSTOM_SESSION_LIMITS">Deconstructed format of CUSTOM SESSION LIMITS</A>.
        /// </summary>
        /// <returns>A string where each line is a UserCustomSessionsLimit on the form &lt;nCustomSessions&gt;:&lt;RestrictedSessionTypes&gt; and the string is terminated by a newline.</returns>
        public string Serialize()
        {
            StringBuilder csl = new StringBuilder();
            foreach (CustomSessionLimit limit in this)
                csl.AppendLine(limit.Serialize());
            return csl.ToString();
        }

        public void SetToUserLockServer(UlConnection ulCnx, string protectedAccountName, bool bIsUlSrvLt8)
        {
            // Older servers take the raw serialized text after the name. Newer ones take it
            // quoted, as a SET property value.
            if (bIsUlSrvLt8)
                 ulCnx.Execute("CUSTOMSESSIONLIMITS SET \"" + protectedAccountName + "\" " + Serialize());
            else ulCnx.Execute("SET \"" + protectedAccountName + "\" CUSTOMSESSIONLIMITS \"" + Serialize() + "\"");
        }
        public void SetToUserLockServer(UlConnection ulCnx, string protectedAccountName) { SetToUserLockServer(ulCnx, protectedAccountName, false); }
    }
}
