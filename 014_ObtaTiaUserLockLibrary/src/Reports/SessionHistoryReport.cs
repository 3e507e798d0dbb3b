using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.Reports
{
    /// <summary>
    /// Session history: one line per session (or per denied logon) with its logon and logoff
    /// times, the user, the computer and client, and the reason of a denial.
    /// </summary>
    public class SessionHistoryReport : TableEventReport
    {
        private static readonly string[][] Columns =
        {
            new[] { Resources.LogonTime, "LogonTime", "", "0.13" },
            new[] { Resources.LogoffTime, "LogoffTime", "", "0.13" },
            new[] { Resources.User, "UserAccount", "", "0.12" },
            new[] { Resources.Domain, "UserDomain", "", "0.09" },
            new[] { Resources.Computer, "ComputerName", "", "0.12" },
            new[] { Resources.ClientName, "ClientName", "", "0.11" },
            new[] { Resources.ClientAddress, "ClientAddress", "", "0.11" },
            new[] { Resources.Reasons, "LogonInfoText", "", "0.19" }
        };

        public SessionHistoryReport()
            : base(Columns)
        {
        }
    }
}
