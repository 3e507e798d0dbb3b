/*
 * Keeps a sorted, duplicate-free set of unsigned session event IDs. The set can be built from
 * lines or from a comma-separated string, written back as comma-separated text, sent to the server
 * as a named account property, or reset to a fixed default set.
 */
using System.Collections.Generic;
using System;
using System.Runtime;
using System.Text;

namespace ObtaTia.UserLockLibrary
{
    [Serializable]
    public class Notifications : SortedSet<uint>
    {
        public Notifications() : base()
        {
        }
        public Notifications(IList<string> lines)
        {
            if (lines == null) return;
            foreach (var line in lines)
            {
                // Reading stops at the first empty line. Convert.ToUInt32 throws on text that is
                // not a non-negative number.
                if (String.IsNullOrEmpty(line)) break;
                Add(Convert.ToUInt32(line));
            }
        }

        public Notifications(string sSessionEventIdsCsv) : base()
        {
            if (String.IsNullOrEmpty(sSessionEventIdsCsv)) return;
            var ids = sSessionEventIdsCsv.Split(',');
            foreach (var id in ids)
            {
                // An empty piece, as in "1,,2" or after a trailing comma, ends parsing, so any IDs
                // after it are dropped.
                if (String.IsNullOrEmpty(id)) return;
                Add(Convert.ToUInt32(id));
            }
        }

        /// <summary>
        /// a list of comma separated session event IDs on a line. For instance <code>
        /// 201,301,202,302,205,305,1,2
        /// </code>
        /// </summary>
        /// <returns></returns>
        public string Serialize()
        {
            StringBuilder sb = new StringBuilder();
            bool bFirst = true;
            foreach (var sessionEventId in this)
            {
                if (bFirst) bFirst = false;
                else sb.Append(',');
                // IDs come out in ascending order because the set is sorted, whatever order they
                // were added in.
                sb.Append(string.Format("{0}", sessionEventId));
            }
            return sb.ToString();
        }
        public void SetToUserLockServer(UlConnection ulCnx, string protectedAccountName, string propertyName)
        {
            // The property name is inserted unquoted, while the account name and the serialized
            // list are each wrapped in double quotes.
            ulCnx.Execute("SET \"" + protectedAccountName + "\" " + propertyName + " \"" + Serialize() + "\"");
        }

        public void Reset()
        {
            // Because this is a SortedSet, the order of the Add calls below does not matter;
            // Serialize emits them ascending, starting 1,3,4,5.
            Clear();
            Add(1);
            Add(3);
            Add(5);
            Add(4);
            Add(10);
            Add(11);
            Add(12);
            Add(13);
            Add(410);
            Add(411);
            Add(412);
            Add(413);
            Add(201);
            Add(204);
            Add(210);
            Add(211);
            Add(212);
            Add(213);
            Add(101);
            Add(104);
            Add(110);
            Add(111);
            Add(112);
            Add(113);
        }
    }
}
