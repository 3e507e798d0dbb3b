using System.Collections.Generic;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Sessions of the users reported by the RASREPORT command.
    /// </summary>
    public class ReportedRasSessions : List<ReportedRasSession>
    {
        protected UserLockServer _UserLockServer;
        private List<ReportedRasUser> _ReportedRasUsers;
        public UserLockServer UserLockServer { get { return _UserLockServer; } }
        public List<ReportedRasUser> ReportedRasUsers { get { return _ReportedRasUsers; } }

        /// <summary>
        /// Parses the RASREPORT result first through the chained constructor; the server reference
        /// is stored after that.
        /// </summary>
        public ReportedRasSessions(UserLockServer userLockServer)
            : this((List<ReportedRasUser>)new ReportedRasUsersImpl(userLockServer))
        {
            _UserLockServer = userLockServer;
        }

        /// <summary>
        /// From the parsed result of RASREPORT Command, it inits the sessions.
        /// </summary>
        protected void Init(List<ReportedRasUser> reportedRasUsers)
        {
            _ReportedRasUsers = reportedRasUsers;
            foreach (var rr in _ReportedRasUsers)
            {
                // A user with no sessions still gets one row, with a null session, so that the
                // user is shown.
                if (rr.SessionCount == 0) Add(new ReportedRasSession(rr, null));
                foreach (var s in rr.RasSessions)
                    Add(new ReportedRasSession(rr, s));
            }
        }
        /// <summary>
        /// From the parsed result of RASREPORT Command, it inits the sessions.
        /// </summary>
        public ReportedRasSessions(List<ReportedRasUser> reportedRasUsers)
        {
            Init(reportedRasUsers);
        }

        public ReportedRasSessions() : base() { }
    }
}
