using System;
using System.Collections.Generic;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Session of a web application protected by the IIS agent: a REPORTSESSIONS IIS line (the
    /// common fields of Session.InitSession) or the session field of an IIS user or computer
    /// report.
    /// </summary>
    public class IisSession : Session
    {
        public IisSession(UserLockServer userLockServer, String line)
        {
            InitSession(userLockServer, line.Split(';'));
        }

        internal IisSession(String serialized)
        {
            InitReportedSession(serialized);
        }

        /// <summary>
        /// Copies the logon and network details from the REPORTSESSIONS IIS line of the same
        /// session.
        /// </summary>
        internal void UpdateMissingFields(IisSession iisSession)
        {
            _LogonDate = iisSession.LogonDate;
            _LastActivity = iisSession.LastActivity;
            _ClientIp = iisSession.ClientIp;
            _InitialAccessIp = iisSession.InitialAccessIp;
            _IsInitialAccessPoint = iisSession.IsInitialAccessPoint;
        }

        public override SessionType SessionType
        {
            get { return SessionType.IIS; }
        }
    }

    /// <summary>
    /// Sessions of the session field of an IIS report line: sessions separated by ',', each read by
    /// Session.InitReportedSession.
    /// </summary>
    public class IisSessions : List<IisSession>
    {
        public IisSessions(String sessions, ReportedIisUser reportedIisUser)
        {
            if (string.IsNullOrEmpty(sessions)) return;
            foreach (String s in sessions.Split(','))
            {
                if (!string.IsNullOrEmpty(s))
                    Add(new IisSession(s));
            }
        }
    }
}
