/*
 * Builds the list of reported RAS users from the RASREPORT reply, one user per line. The internal
 * subclass sends the command itself and fills the list only when the reply passes the OK check.
 */
using System;
using System.Collections.Generic;

namespace ObtaTia.UserLockLibrary
{
    public class ReportedRasUsers : List<ReportedRasUser>
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ReportedRasUsers()
        {
        }
        public ReportedRasUsers(String commandResult)
        {
            Init(commandResult);
        }

        public void Init(String sRasSessions)
        {
            var vsRas = sRasSessions.Split('\n');
            for (var i = 1; i < vsRas.Length; i++)
            {
                if (String.IsNullOrEmpty(vsRas[i])) return;
                var rs = new ReportedRasUser(vsRas[i]);
                Add(rs);
            }
        }

        protected void Init(ReportedRasUsers reportedRasUsers)
        {
            foreach (var sess in reportedRasUsers) Add(sess);
        }
    }

    internal class ReportedRasUsersImpl : ReportedRasUsers
    {
        protected UserLockServer _UserLockServer;
        public UserLockServer UserLockServer
        {
            get { return _UserLockServer; }
        }

        public ReportedRasUsersImpl(UserLockServer userLockServer)
        {
            _UserLockServer = userLockServer;
            Refresh();
        }

        private void Refresh()
        {
            var ret = _UserLockServer.Connection.Execute("RASREPORT");
            // A reply that fails IsOk leaves the list empty without raising an error.
            if (UlConnection.IsOk(ret))
                Init(ret);
        }

    }
}
