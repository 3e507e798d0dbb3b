/*
 * Pairs one reported RAS user with one of that user's RAS sessions, or with none, so that each row
 * of a report stands for a single session. Session-derived properties read through the wrapped
 * RasSession. When it is null they return empty text, None or DateTime.MinValue. The session count
 * is copied from the user at construction.
 */
using System;
using System.ComponentModel;

namespace ObtaTia.UserLockLibrary
{
    public class ReportedRasSession : ReportedUserBase
    {
        private RasSession _RasSession;
        protected internal int _SessionCount; // count of reported sessions for the user this session belongs to

        protected String _LastLoggedOnPort = string.Empty;

        public ReportedRasSession(ReportedRasUser reportedUser, RasSession rasSession) 
            : base(reportedUser)
        {
            _RasSession = rasSession;
            // This is a snapshot taken once; later changes to the user's session list are not
            // reflected here.
            _SessionCount = reportedUser.SessionCount;
        }

        public RasSession Session
        {
            get { return _RasSession; }
        }

        [DisplayName("Session")]
        public String SessionDisplayName
        {
            get
            {
                // A null session stands for a user with no sessions; ReportedRasSessions creates
                // such rows when the user's count is 0.
                if (_RasSession == null) return string.Empty;
                return _RasSession.DisplayName;
            }
        }
        public String SessionKeyName
        {
            get
            {
                if (_RasSession == null) return string.Empty;
                return _RasSession.KeyName;
            }
        }
        /// <summary>
        /// Returns SessionType.None when there is no session; otherwise RasSession.SessionType,
        /// which reports RAS.
        /// </summary>
        public SessionType SessionType
        {
            get
            {
                if (_RasSession == null) return SessionType.None;
                return _RasSession.SessionType;
            }
        }
        public override int SessionCount
        {
            get { return _SessionCount; }
        }
        [DisplayName("Last logged on port")]
        public String LastLoggedOnPort
        {
            get { return _LastLoggedOnPort; }
        }
        public String SessionComputerName
        {
            get
            {
                if (_RasSession == null) return string.Empty;
                return _RasSession.ComputerName;
            }
        }
        public String SessionClientName
        {
            get
            {
                if (_RasSession == null) return string.Empty;
                return _RasSession.ClientName;
            }
        }
        public String SessionClientIp
        {
            get
            {
                if (_RasSession == null) return string.Empty;
                return _RasSession.ClientIp;
            }
        }
        public DateTime SessionLogonDate
        {
            get
            {
                if (_RasSession == null) return DateTime.MinValue;
                return _RasSession.LogonDate;
            }
        }
        /// <summary>
        /// Typed as object: it returns DateTime.MinValue when there is no session, and otherwise
        /// the session's LastActivity value.
        /// </summary>
        public object SessionLastActivity
        {
            get
            {
                if (_RasSession == null) return DateTime.MinValue;
                return _RasSession.LastActivity;
            }
        }
    }
}
