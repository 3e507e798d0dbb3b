using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.Reports
{
    /// <summary>
    /// User status history: one line per status change with the new and previous status and
    /// the reasons that changed.
    /// </summary>
    public class UserStatusHistoryReport : TableEventReport
    {
        private static readonly string[][] Columns =
        {
            new[] { Resources.LogonTime, "EventTime", "", "0.14" },
            new[] { Resources.User, "UserAccount", "", "0.13" },
            new[] { Resources.UserFullName, "UserFullName", "", "0.15" },
            new[] { Resources.Domain, "UserDomain", "", "0.1" },
            new[] { Resources.CurrentStatus, "CurrentStatus", "", "0.12" },
            new[] { Resources.PreviousStatus, "PreviousStatus", "", "0.12" },
            new[] { Resources.Reasons, "Reason", "", "0.24" }
        };

        public UserStatusHistoryReport()
            : base(Columns)
        {
        }
    }
}
