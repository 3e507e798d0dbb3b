/*
 * Expands reported users into report rows. ReportedUserSessions adds, for each ReportedUser, one
 * ReportedUserSession per entry of UserSessions, plus a null-session row when SessionCount is
 * zero. The row constructor writes the user's display name into its Session, and each accessor
 * returns empty string, DateTime.MinValue, SessionType.None, false or "Unknown" when there is no
 * session. GetSessionStatus is shared with the computer rows and turns session type and lock state
 * into a status text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// One row per session of a reported user, or a single row with no session for a user who has
    /// none. Every accessor handles a null session.
    /// </summary>
    public class ReportedUserSession : ReportedUserBase
    {
        private Session _Session;
        /// <summary>
        /// Snapshot of the user's count at construction, returned by the SessionCount override.
        /// </summary>
        protected internal int _SessionCount;

        public ReportedUserSession(ReportedUser reportedUser, Session session)
            : base(reportedUser)
        {
            _Session = session;
            _SessionCount = reportedUser.SessionCount;
            // Changes the Session object passed in, so whoever else holds that session sees the
            // user's display name too.
            if (session != null) session.SetUserDisplayName(reportedUser.DisplayName);
        }

        public Session Session
        {
            get { return _Session; }
        }

        [DisplayName("Session")]
        public String SessionDisplayName
        {
            get { return _Session == null ? string.Empty : _Session.DisplayName; }
        }

        public String SessionKeyName
        {
            get { return _Session == null ? string.Empty : _Session.KeyName; }
        }

        public String SessionUniversalKeyName
        {
            get { return _Session == null ? string.Empty : _Session.UniversalKeyName; }
        }

        public SessionType SessionType
        {
            get { return _Session == null ? SessionType.None : _Session.SessionType; }
        }

        public override int SessionCount
        {
            get { return _SessionCount; }
        }

        public bool IsLockedOrDisconnected
        {
            get { return _Session != null && _Session.IsLockedOrDisconnected; }
        }

        /// <summary>
        /// False only for an interactive session on a computer that does not answer.
        /// </summary>
        public bool ComputerAvailable
        {
            get
            {
                UserSession userSession = _Session as UserSession;
                // A null session or one that is not a UserSession yields true; only a UserSession
                // can report its computer as unavailable.
                return userSession == null || userSession.ComputerAvailable;
            }
        }

        /// <summary>
        /// "Open" or "Locked" for an interactive session, "RAS" or "IIS", empty without session.
        /// </summary>
        public String SessionStatus
        {
            get { return GetSessionStatus(_Session); }
        }

        internal static String GetSessionStatus(Session session)
        {
            if (session == null) return string.Empty;
            // RAS and IIS ignore lock state; every other type falls to default, where a locked or
            // a disconnected session both give "Locked".
            switch (session.SessionType)
            {
                case SessionType.RAS:
                    return "RAS";
                case SessionType.IIS:
                    return "IIS";
                default:
                    return session.IsLockedOrDisconnected ? "Locked" : "Open";
            }
        }

        public String SessionComputerName
        {
            get { return _Session == null ? string.Empty : _Session.ComputerName; }
        }

        public String SessionClientName
        {
            get { return _Session == null ? string.Empty : _Session.ClientName; }
        }

        public String SessionClientIp
        {
            get { return _Session == null ? string.Empty : _Session.ClientIp; }
        }

        public DateTime SessionLogonDate
        {
            // DateTime.MinValue marks the absence of a session.
            get { return _Session == null ? DateTime.MinValue : _Session.LogonDate; }
        }

        public object SessionLastActivity
        {
            get
            {
                // Returns a boxed DateTime.MinValue without session, otherwise LastActivity as the
                // session gives it.
                if (_Session == null) return DateTime.MinValue;
                return _Session.LastActivity;
            }
        }

        public String InitialAccessIp
        {
            get { return _Session == null ? string.Empty : _Session.InitialAccessIp; }
        }

        /// <summary>
        /// "InitialAccessPoint" or "NonInitialAccessPoint"; "Unknown" without session or when the
        /// server (before command set 9) gives no initial access IP.
        /// </summary>
        public String InitialAccessPoint
        {
            get
            {
                // Null is tested first so the IP is never read from a missing session; an empty IP
                // gives "Unknown" whatever IsInitialAccessPoint says.
                if (_Session == null || string.IsNullOrEmpty(_Session.InitialAccessIp)) return "Unknown";
                return _Session.IsInitialAccessPoint ? "InitialAccessPoint" : "NonInitialAccessPoint";
            }
        }
    }

    /// <summary>
    /// Rows of the reported users, see ReportedUserSession.
    /// </summary>
    public class ReportedUserSessions : List<ReportedUserSession>
    {
        /// <summary>
        /// Empty for the parameterless constructor; otherwise the given collection itself, kept by
        /// reference.
        /// </summary>
        private List<ReportedUser> _ReportedUsers = new List<ReportedUser>();

        public ReportedUserSessions() : base() { }

        /// <summary>
        /// Builds the users of the server with both flags false, then expands them through the
        /// constructor below.
        /// </summary>
        public ReportedUserSessions(UserLockServer userLockServer)
            : this(new ReportedUsers(userLockServer, false, false))
        {
        }

        public ReportedUserSessions(ReportedUsers reportedUsers)
        {
            _ReportedUsers = reportedUsers;
            foreach (ReportedUser ru in reportedUsers)
            {
                // Example: a user with SessionCount 0 gets one null-session row; a user with two
                // entries in UserSessions gets two rows.
                if (ru.SessionCount == 0) Add(new ReportedUserSession(ru, null));
                foreach (Session s in ru.UserSessions)
                    Add(new ReportedUserSession(ru, s));
            }
        }

        public List<ReportedUser> ReportedUsers
        {
            get { return _ReportedUsers; }
        }
    }
}
