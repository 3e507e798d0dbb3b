using System;
using System.Collections.Generic;
using System.Text;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// An organizational unit whose computers are allowed or refused to a protected account, with
    /// the session types it applies to.
    /// </summary>
    [Serializable]
    public class OuRestriction : ProtectedItem
    {
        private string _DistinguishedName = string.Empty;

        public OuRestriction() { }

        /// <summary>
        /// Parses "distinguishedName:types", for example "OU=Sales,DC=example,DC=local:3"; the types
        /// follow the last colon, and a line without one gets Interactive together with Terminal.
        /// </summary>
        public OuRestriction(string line)
        {
            int colon = line.LastIndexOf(':');
            int types;
            if (colon >= 0 && int.TryParse(line.Substring(colon + 1), out types))
            {
                _DistinguishedName = line.Substring(0, colon);
                SessionTypes = (SessionType)types;
            }
            else
            {
                _DistinguishedName = line;
                SessionTypes = SessionType.Interactive | SessionType.Terminal;
            }
        }

        public OuRestriction(string distinguishedName, SessionType sessionTypes)
        {
            _DistinguishedName = distinguishedName;
            SessionTypes = sessionTypes;
        }

        public string DistinguishedName
        {
            get { return _DistinguishedName; }
            set { _DistinguishedName = value; }
        }

        public override void SetToUserLockServer(UlConnection ulCnx, bool add, string protectedAccountName)
        {
        }

        public override bool IsEqual(BaseListedItem baselisteditem)
        {
            OuRestriction ouRestriction = (OuRestriction)baselisteditem;
            return ouRestriction.DistinguishedName == DistinguishedName && ouRestriction.SessionTypes == SessionTypes;
        }

        public override string ToString()
        {
            return _DistinguishedName;
        }

        /// <summary>
        /// The form the string constructor parses back.
        /// </summary>
        public string Serialize()
        {
            return string.Format("{0}:{1}", _DistinguishedName, (int)SessionTypes);
        }
    }

    /// <summary>
    /// The organizational units of a protected account (WORKSTATIONS CUSTOMSESSIONOUS), one per
    /// line.
    /// </summary>
    [Serializable]
    public class OuRestrictions : List<OuRestriction>
    {
        /// <summary>
        /// Parsing stops at the first empty line, as for Workstations.
        /// </summary>
        public OuRestrictions(IList<string> lines)
        {
            if (lines == null)
                return;
            foreach (string line in lines)
            {
                if (string.IsNullOrEmpty(line))
                    break;
                Add(new OuRestriction(line));
            }
        }

        public string Serialize()
        {
            StringBuilder readableList = new StringBuilder();
            foreach (OuRestriction ouRestriction in this)
                readableList.AppendLine(ouRestriction.Serialize());
            return readableList.ToString();
        }

        /// <summary>
        /// The serialized units joined with SEP, with a final SEP if asked, as Workstations does.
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
