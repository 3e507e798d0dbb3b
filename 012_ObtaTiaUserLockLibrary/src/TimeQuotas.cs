/*
 * Holds a list of time quotas that is read from and written to text with one quota per line, as
 * numeric period, minutes and session types separated by colons. It also offers a deep copy and a
 * one-line form joined by a chosen separator.
 */
using System;
using System.Collections.Generic;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// TimeQuotas : List of TimeQuota items
    /// </summary>
    [Serializable()]
    public class TimeQuotas : List<TimeQuota>
    {
        public TimeQuotas(IList<string> lines)
        {
            if (lines == null)
                return;
            foreach (string line in lines)
            {
                // Reading stops at the first empty line, so quotas after a blank line are dropped.
                if (string.IsNullOrEmpty(line))
                    break;
                Add(new TimeQuota(line));
            }
        }

        public TimeQuotas(TimeQuotas timeQuotas)
        {
            foreach (TimeQuota timeQuota in timeQuotas)
            {
                Add(new TimeQuota(timeQuota));
            }
        }

        public string Serialize()
        {
            System.Text.StringBuilder timeQuotasBuilder = new System.Text.StringBuilder();

            foreach (TimeQuota timeQuota in this)
                timeQuotasBuilder.AppendLine(timeQuota.Serialize());

            return timeQuotasBuilder.ToString();
        }

        public override string ToString()
        {
            return Serialize();
        }

        // Adds separator between time quotas, and after the last one if bAddFinalSep is set
        public string ToString(Char SEP, bool bAddFinalSep)
        {
            string ret = "";
            bool firstEntry = true;

            // Uses TimeQuota.ToString, which writes the enum values by name rather than as
            // numbers. With ';' and a final separator, two quotas give "a;b;", and an empty list
            // gives "".
            foreach (TimeQuota timeQuota in this)
            {
                string str = timeQuota.ToString();
                if (!String.IsNullOrEmpty(str))
                {
                    if (firstEntry)
                        firstEntry = false;
                    else
                        ret += SEP;
                    ret += str;
                }
            }

            // if at least one string found add separtor if specified
            if (bAddFinalSep && !firstEntry)
                ret += SEP;

            return ret;
        }

    }
}
