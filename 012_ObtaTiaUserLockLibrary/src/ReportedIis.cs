/*
 * Builds per-user IIS reports from the text the server returns for the IISREPORT command.
 * ReportedIisUsers sends the command as soon as it is created and turns each report line into a
 * ReportedIisUser. ReportedIisUser parses the colon-separated fields and URL-decodes the text
 * ones. ReportedIisSession pairs a copy of one user's data with one of that user's sessions and
 * reads session details through null-checked properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ObtaTia.UserLockLibrary
    {
    public class ReportedIisUser : ReportedUserBase
        {
        #region utilities

        /// <summary>
        /// Reads a hexadecimal count of seconds since 1970, so "3C" becomes 60, which is 00:01:00
        /// on 1 January 1970 UTC converted to local time. Zero, and values that parse as negative,
        /// give DateTime.MinValue. Text that is not hexadecimal makes long.Parse throw.
        /// </summary>
        private DateTime GetLastLogDate (string hexNumber)
            {
            long tmpSeconds = 0;
            tmpSeconds = long.Parse (hexNumber,System.Globalization.NumberStyles.HexNumber);
            if ((tmpSeconds != 0) && (tmpSeconds > 0))
                return CTimeToDateTime (tmpSeconds);

            return DateTime.MinValue;
            }
        #endregion

        private List<IisSession> _IisSessions;

        /// <summary>
        /// Fields come in this order: user name, session data, last logon workstation, hex logon
        /// time, last logoff workstation, hex logoff time, display name, and then optionally status
        /// and status triggers. A line with fewer than 7 fields leaves every field at its default
        /// and the session list null.
        /// </summary>
        public ReportedIisUser(string line)
            {
            string[] headerItems = line.Split(':');
            if (headerItems.Length >= 7)
                {
                _UserName = headerItems[0];
                _IisSessions = new IisSessions(headerItems[1], this);
                _LastLoggedOnWorkstation = headerItems[2];
                // Decoding happens after the split, so a colon produced by decoding cannot shift
                // the field positions.
                UserLockServer.UrlDecode (ref _LastLoggedOnWorkstation);
                _LastLogonDate = GetLastLogDate(headerItems[3]);
                _LastLoggedOffWorkstation = headerItems[4];
                UserLockServer.UrlDecode (ref _LastLoggedOffWorkstation);
                _LastLogoffDate = GetLastLogDate(headerItems[5]);
                _DisplayName = headerItems[6];
                UserLockServer.UrlDecode (ref _DisplayName);

                // version >= 5.3.278
                if (headerItems.Length >= 9)
                    {
                    // Status and triggers are parsed as unsigned decimal integers; a non-numeric
                    // value makes uint.Parse throw.
                    _Status = (UserStatus)uint.Parse (headerItems[7]);
                    _StatusTriggers = uint.Parse (headerItems[8]);
                    }
                }
            }

        [DisplayName ("IIS Sessions")]
        public List<IisSession> IisSessions { get { return _IisSessions; } }

        /// <summary>
        /// Returns zero when the line was too short to build the session list.
        /// </summary>
        [DisplayName ("Session count")]
        public override int SessionCount 
            { 
            get 
                {
                return (_IisSessions == null) ? 0 : _IisSessions.Count;
                }
            }
        }

    /// <summary>
    /// Constructing this list sends the server request, so each new instance reflects the server at
    /// that moment.
    /// </summary>
    class ReportedIisUsers : List<ReportedIisUser>
        {
        protected UserLockServer _UserLockServer;

        public UserLockServer UserLockServer { get { return _UserLockServer; } }

        public ReportedIisUsers(UserLockServer userLockServer)
            {
            _UserLockServer = userLockServer;
            Refresh();
            }

        /// <summary>
        /// When the reply fails UlConnection.IsOk, the list stays empty.
        /// </summary>
        private void Refresh()
            {
            
            string returned = _UserLockServer.Connection.Execute("IISREPORT");
            if (UlConnection.IsOk (returned))
                Init (returned);
            }

        private void Init(string sIisUsers)
            {
            string[] inputLines = sIisUsers.Split ('\n');

            for (int i = 1; i < inputLines.Length; i++)
                {
                string inputLine = inputLines[i];
                if (string.IsNullOrEmpty(inputLine))
                    return;

                ReportedIisUser reportedIisUser = new ReportedIisUser(inputLine);
                Add (reportedIisUser);
                }

            return;
            }

        /// <summary>
        /// Adds references to the other list's existing user objects rather than new copies.
        /// </summary>
        protected void Init(ReportedIisUsers reportedIisUsers)
            {
            foreach (ReportedIisUser reportedIisUser in reportedIisUsers)
                Add (reportedIisUser);
            }
        }

    /// <summary>
    /// One row per IIS session, with the user fields copied from the owning user at construction.
    /// </summary>
    public class ReportedIisSession : ReportedUserBase
        {
        IisSession _IisSession;
        /// <summary>
        /// A snapshot of the user's session count when this row was made; later changes to the
        /// user's session list do not alter it.
        /// </summary>
        internal protected int _SessionCount;

        public ReportedIisSession(ReportedIisUser reportedIisUser, IisSession iisSession) 
            : base (reportedIisUser)
            {
            _IisSession = iisSession;
            _SessionCount = reportedIisUser.SessionCount;
            }

        #region IisSession methods

        public IisSession Session { get { return _IisSession; } }

        [DisplayName ("Session")]
        public string SessionDisplayName 
            {
            get 
                {
                // Each session property falls back to an empty string, None or DateTime.MinValue
                // when no session was given.
                return (_IisSession != null) ? _IisSession.DisplayName : string.Empty;
                }
            }

        public string SessionKeyName 
            {
            get 
                {
                return (_IisSession != null) ? _IisSession.KeyName : string.Empty;
                }
            }

        public SessionType SessionType
            {
            get 
                {
                return (_IisSession != null) ? _IisSession.SessionType : ObtaTia.UserLockLibrary.SessionType.None;
                }
            }

        public override int SessionCount 
            { 
            get 
                { 
                return _SessionCount; 
                }
            }

        public string SessionComputerName 
            {
            get 
                {
                return (_IisSession != null) ? _IisSession.ComputerName : string.Empty;
                }
            }

        public string SessionClientName 
            {
            get 
                {
                return (_IisSession != null) ? _IisSession.ClientName : string.Empty;
                }
            }

        public string SessionClientIp
            {
            get 
                {
                return (_IisSession != null) ? _IisSession.ClientIp : string.Empty;
                }
            }

        public DateTime SessionLogonDate
            {
            get 
                {
                return (_IisSession != null) ? _IisSession.LogonDate : DateTime.MinValue;
                }
            }

        public object SessionLastActivity
            {
            get
                {
                // Because the property type is object, the DateTime.MinValue fallback is returned
                // boxed.
                return (_IisSession != null) ? _IisSession.LastActivity : DateTime.MinValue;
                }
            }

        #endregion

        }
    }
