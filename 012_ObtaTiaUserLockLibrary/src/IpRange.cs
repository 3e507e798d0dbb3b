using System;
using System.Collections.Generic;
using System.Text;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// A range of client IP addresses allowed or refused to a protected account, with the session
    /// types it applies to.
    /// </summary>
    [Serializable]
    public class IpRange : ProtectedItem
    {
        private string _IpFrom = string.Empty;
        private string _IpTo = string.Empty;

        public IpRange() { }

        /// <summary>
        /// Parses "from-to:types", for example "10.0.0.1-10.0.0.9:3"; a single address is a range of
        /// one, and a line without a colon gets Interactive together with Terminal, as a Workstation.
        /// </summary>
        public IpRange(string line)
        {
            string[] split = line.Split(':');
            string[] range = split[0].Split('-');
            _IpFrom = range[0].Trim();
            _IpTo = range.Length > 1 ? range[1].Trim() : _IpFrom;
            SessionTypes = (split.Length == 2) ? (SessionType)Convert.ToInt32(split[1]) : (SessionType.Interactive | SessionType.Terminal);
        }

        public IpRange(string ipFrom, string ipTo, SessionType sessionTypes)
        {
            _IpFrom = ipFrom;
            _IpTo = ipTo;
            SessionTypes = sessionTypes;
        }

        public string IpFrom
        {
            get { return _IpFrom; }
            set { _IpFrom = value; }
        }

        public string IpTo
        {
            get { return _IpTo; }
            set { _IpTo = value; }
        }

        public override void SetToUserLockServer(UlConnection ulCnx, bool add, string protectedAccountName)
        {
        }

        public override bool IsEqual(BaseListedItem baselisteditem)
        {
            IpRange ipRange = (IpRange)baselisteditem;
            return ipRange.IpFrom == IpFrom && ipRange.IpTo == IpTo && ipRange.SessionTypes == SessionTypes;
        }

        public override string ToString()
        {
            return string.Format("{0}-{1}", _IpFrom, _IpTo);
        }

        /// <summary>
        /// The form the string constructor parses back.
        /// </summary>
        public string Serialize()
        {
            return string.Format("{0}:{1}", ToString(), (int)SessionTypes);
        }
    }

    /// <summary>
    /// The IP ranges of a protected account (WORKSTATIONS CUSTOMSESSIONIPS), one per line.
    /// </summary>
    [Serializable]
    public class IpRanges : List<IpRange>
    {
        /// <summary>
        /// Parsing stops at the first empty line, as for Workstations.
        /// </summary>
        public IpRanges(IList<string> lines)
        {
            if (lines == null)
                return;
            foreach (string line in lines)
            {
                if (string.IsNullOrEmpty(line))
                    break;
                Add(new IpRange(line));
            }
        }

        public string Serialize()
        {
            StringBuilder readableList = new StringBuilder();
            foreach (IpRange ipRange in this)
                readableList.AppendLine(ipRange.Serialize());
            return readableList.ToString();
        }

        /// <summary>
        /// The serialized ranges joined with SEP, with a final SEP if asked, as Workstations does.
        /// </summary>
        public string ToString(char SEP, bool bAddFinalSep)
        {
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < Count; i++)
            {
                if (i > 0) s.Append(SEP);
                s.Append(this[i].Serialize());
            }
            if (bAddFinalSep)
                s.Append(SEP);
            return s.ToString();
        }
    }
}
