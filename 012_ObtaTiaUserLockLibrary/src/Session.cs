using System;
using System.ComponentModel;
using System.Globalization;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// One session known to the server. A session comes either from a REPORTSESSIONS line (all the
    /// details, see InitSession) or from the session field of a user or computer report (key, kind,
    /// user, computer, client and state only, see InitReportedSession); the report objects then take
    /// the missing details from the REPORTSESSIONS line with the same key.
    /// </summary>
    public abstract class Session
    {
        protected String _KeyName = string.Empty;
        /// <summary>
        /// Logon name of the session's user, as the server gives it.
        /// </summary>
        protected String _TextSid = string.Empty;
        protected String _UserDisplayName = string.Empty;
        protected String _ComputerName = string.Empty;
        protected String _ClientName = string.Empty;
        protected String _ClientIp = string.Empty;
        protected DateTime _LogonDate;
        protected DateTime _LastActivity;
        protected bool _IsLockedOrDisconnected;
        protected String _InitialAccessIp = string.Empty;
        protected bool _IsInitialAccessPoint;

        protected Session() { }

        /// <summary>
        /// Reads the fields of a REPORTSESSIONS line split on ';': 0 kind (SessionType int, 2 =
        /// terminal), 1 key, 2 logon name, 3 user display name, 4 computer, 5 client (names
        /// url-encoded), 6 client IP, 7 logon date, 8 last activity (OLE Automation dates, invariant
        /// '.'), 9 state (0 active, 1 locked, 2 disconnected). From command set 9 on, 10 is the
        /// initial access IP and 11 is 1 when the session is the initial access point. The fields
        /// after those belong to the kind of session.
        /// </summary>
        protected virtual void InitSession(UserLockServer userLockServer, String[] fields)
        {
            if (fields.Length < 10) throw new Exception("Missing field in session");
            _KeyName = fields[1];
            _TextSid = UserLockServer.UrlDecode(fields[2]);
            _UserDisplayName = UserLockServer.UrlDecode(fields[3]);
            _ComputerName = UserLockServer.UrlDecode(fields[4]);
            _ClientName = UserLockServer.UrlDecode(fields[5]);
            _ClientIp = fields[6];
            _LogonDate = OleDate(fields[7]);
            _LastActivity = OleDate(fields[8]);
            _IsLockedOrDisconnected = fields[9] != "0";
            if (userLockServer.ServerCommandSetVersion.Major > 8 && fields.Length >= 12)
            {
                _InitialAccessIp = fields[10];
                _IsInitialAccessPoint = fields[11] == "1";
            }
        }

        /// <summary>
        /// Reads one session of a report line, fields split on ';': 0 key, 1 kind (SessionType
        /// int), 2 logon name, 3 computer, 4 client (url-encoded), 5 state (0 active, 1 locked, 2
        /// disconnected). Returns the fields for the kinds that read more.
        /// </summary>
        protected String[] InitReportedSession(String serialized)
        {
            String[] fields = serialized.Split(';');
            if (fields.Length < 6) throw new Exception("Missing field in reported session");
            _KeyName = fields[0];
            _TextSid = UserLockServer.UrlDecode(fields[2]);
            _ComputerName = UserLockServer.UrlDecode(fields[3]);
            _ClientName = UserLockServer.UrlDecode(fields[4]);
            _IsLockedOrDisconnected = fields[5] != "0";
            return fields;
        }

        internal void SetUserDisplayName(String userDisplayName) { _UserDisplayName = userDisplayName; }

        /// <summary>
        /// OLE Automation date with '.' as decimal point; 0 is 1899-12-30, which means never.
        /// </summary>
        internal static DateTime OleDate(String s)
        {
            if (string.IsNullOrEmpty(s)) return DateTime.MinValue;
            return DateTime.FromOADate(Convert.ToDouble(s, NumberFormatInfo.InvariantInfo));
        }

        [DisplayName("Session key")]
        public String KeyName
        {
            get { return _KeyName; }
        }

        /// <summary>
        /// Key with the session type, "key,type", as the ...ASYNC commands take it.
        /// </summary>
        public String UniversalKeyName
        {
            get { return string.Format("{0},{1}", _KeyName, (int)SessionType); }
        }

        [DisplayName("User account")]
        public virtual String UserName
        {
            get { return _TextSid; }
        }

        [DisplayName("User full name")]
        public virtual String UserDisplayName
        {
            get { return _UserDisplayName; }
        }

        [DisplayName("Computer")]
        public String ComputerName
        {
            get { return _ComputerName; }
        }

        [DisplayName("Client")]
        public String ClientName
        {
            get { return _ClientName; }
        }

        [DisplayName("Client IP")]
        public String ClientIp
        {
            get { return _ClientIp; }
        }

        [DisplayName("Logon date")]
        public DateTime LogonDate
        {
            get { return _LogonDate; }
        }

        [DisplayName("Last activity")]
        public DateTime LastActivity
        {
            get { return _LastActivity; }
        }

        [DisplayName("Locked or disconnected")]
        public bool IsLockedOrDisconnected
        {
            get { return _IsLockedOrDisconnected; }
        }

        [DisplayName("Initial access IP")]
        public String InitialAccessIp
        {
            get { return _InitialAccessIp; }
        }

        [DisplayName("Initial access point")]
        public bool IsInitialAccessPoint
        {
            get { return _IsInitialAccessPoint; }
        }

        public abstract SessionType SessionType { get; }

        /// <summary>
        /// The computer, followed by the client in brackets when the session comes from another
        /// computer.
        /// </summary>
        [DisplayName("Session")]
        public String DisplayName
        {
            get
            {
                if (string.IsNullOrEmpty(_ClientName) || string.Compare(_ClientName, _ComputerName, true) == 0)
                    return _ComputerName;
                return string.Format("{0} ({1})", _ComputerName, _ClientName);
            }
        }

        public String Name
        {
            get { return DisplayName; }
        }

        public override String ToString()
        {
            return DisplayName;
        }
    }
}
