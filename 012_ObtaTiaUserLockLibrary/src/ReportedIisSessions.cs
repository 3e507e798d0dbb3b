using System.Collections.Generic;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Sessions of the users reported by the IISREPORT command, one row per session or one row
    /// without session for a user who has none (as ReportedRasSessions).
    /// </summary>
    public class ReportedIisSessions : List<ReportedIisSession>
    {
        private List<ReportedIisUser> _ReportedIisUsers;

        public List<ReportedIisUser> ReportedIisUsers
        {
            get { return _ReportedIisUsers; }
        }

        public ReportedIisSessions(UserLockServer userLockServer)
        {
            _ReportedIisUsers = new ReportedIisUsers(userLockServer);
            foreach (var ru in _ReportedIisUsers)
            {
                if (ru.SessionCount == 0) Add(new ReportedIisSession(ru, null));
                if (ru.IisSessions == null) continue;
                foreach (var s in ru.IisSessions)
                    Add(new ReportedIisSession(ru, s));
            }
        }
    }
}
