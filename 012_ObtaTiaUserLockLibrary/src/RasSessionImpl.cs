using System;
using System.Collections.Generic;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// RAS session read from a REPORTSESSIONS RAS line (see RasSession.InitSession) or from the
    /// session field of a RAS user or computer report.
    /// </summary>
    internal class RasSessionImpl : RasSession
    {
        public RasSessionImpl(UserLockServer userLockServer, String line)
        {
            InitSession(userLockServer, line.Split(';'));
        }

        public RasSessionImpl(String serialized)
        {
            InitReportedSession(serialized);
        }
    }

    /// <summary>
    /// Sessions of the session field of a RASREPORT line: sessions separated by ',', each read by
    /// Session.InitReportedSession.
    /// </summary>
    public class RasSessions : List<RasSession>
    {
        public RasSessions(String sessions, ReportedRasUser reportedRasUser)
        {
            if (string.IsNullOrEmpty(sessions)) return;
            foreach (String s in sessions.Split(','))
            {
                if (!string.IsNullOrEmpty(s))
                    Add(new RasSessionImpl(s));
            }
        }
    }
}
