using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// A user of the interactive report (REPORT), with all his sessions; the console's merged view
    /// also adds his RAS and IIS sessions (UserLockServer.AllUserSessions).
    /// </summary>
    public class ReportedUser : ReportedUserBase
    {
        private List<Session> _UserSessions = new List<Session>();

        /// <summary>
        /// A REPORT line, colon-separated like the RAS and IIS report lines: user, sessions (','
        /// separated, see UserSession), last logon workstation, last logon date, last logoff
        /// workstation, last logoff date (hexadecimal Unix seconds, 0 = none), display name, status,
        /// status triggers, canonical name, organizational unit (names url-encoded). With fewer than
        /// seven fields the user stays empty.
        /// </summary>
        public ReportedUser(String line)
        {
            var vs = line.Split(':');
            if (vs.Length < 7) return;
            _UserName = vs[0];
            if (!string.IsNullOrEmpty(vs[1]))
            {
                foreach (String s in vs[1].Split(','))
                {
                    if (!string.IsNullOrEmpty(s))
                        _UserSessions.Add(new UserSession(s));
                }
            }
            _LastLoggedOnWorkstation = UserLockServer.UrlDecode(vs[2]);
            _LastLogonDate = HexCTime(vs[3]);
            _LastLoggedOffWorkstation = UserLockServer.UrlDecode(vs[4]);
            _LastLogoffDate = HexCTime(vs[5]);
            _DisplayName = UserLockServer.UrlDecode(vs[6]);
            if (vs.Length >= 9)
            {
                _Status = (UserStatus)UInt32.Parse(vs[7]);
                _StatusTriggers = UInt32.Parse(vs[8]);
            }
            if (vs.Length >= 11)
            {
                _CanonicalName = UserLockServer.UrlDecode(vs[9]);
                _Ou = UserLockServer.UrlDecode(vs[10]);
            }
        }

        /// <summary>
        /// A user seen only through RAS: his data without sessions, the caller adds them.
        /// </summary>
        public ReportedUser(ReportedRasUser reportedRasUser) : base(reportedRasUser) { }

        public ReportedUser(ReportedIisUser reportedIisUser) : base(reportedIisUser) { }

        /// <summary>
        /// Copy with its own session list, so sessions can be taken out of the copy only.
        /// </summary>
        public ReportedUser(ReportedUser reportedUser) : base(reportedUser)
        {
            _UserSessions.AddRange(reportedUser.UserSessions);
        }

        private static DateTime HexCTime(String hexNumber)
        {
            long seconds = Int64.Parse(hexNumber, NumberStyles.HexNumber);
            return seconds > 0 ? CTimeToDateTime(seconds) : DateTime.MinValue;
        }

        [DisplayName("Sessions")]
        public List<Session> UserSessions
        {
            get { return _UserSessions; }
        }

        [DisplayName("Session count")]
        public override int SessionCount
        {
            get { return _UserSessions.Count; }
        }
    }

    /// <summary>
    /// Users of the interactive report.
    /// </summary>
    public class ReportedUsers : List<ReportedUser>
    {
        protected UserLockServer _UserLockServer;

        public UserLockServer UserLockServer
        {
            get { return _UserLockServer; }
        }

        /// <summary>
        /// Asks REPORT unless empty; the users without session are left out when
        /// onlyWithSessions is set. A failed command leaves the list empty.
        /// </summary>
        public ReportedUsers(UserLockServer userLockServer, bool empty, bool onlyWithSessions)
        {
            _UserLockServer = userLockServer;
            if (empty) return;
            List<String> lines = userLockServer.Connection.GetStringList("REPORT");
            if (lines == null) return;
            foreach (String line in lines)
            {
                ReportedUser reportedUser = new ReportedUser(line);
                if (!onlyWithSessions || reportedUser.SessionCount > 0)
                    Add(reportedUser);
            }
        }

        /// <summary>
        /// A new list holding the same users.
        /// </summary>
        public ReportedUsers(List<ReportedUser> reportedUsers, UserLockServer userLockServer)
            : base(reportedUsers)
        {
            _UserLockServer = userLockServer;
        }
    }
}
