using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.Reports
{
    /// <summary>
    /// Session statistics: one line per user or computer with its session count, its total
    /// session time and its averages (times in days, as the query computes them).
    /// </summary>
    public class SessionStatisticsReport : TableEventReport
    {
        private static readonly string[][] Columns =
        {
            new[] { Resources.UserMachine, "UserMachine", "", "0.2" },
            new[] { Resources.Domain, "UserDomain", "", "0.12" },
            new[] { Resources.SessionsCount, "NbSession", "", "0.1" },
            new[] { Resources.TotalSessionTime, "TotalSessionTime", "{0:n3}", "0.14" },
            new[] { Resources.AverageTimePerSession, "AverageTimeSession", "{0:n3}", "0.14" },
            new[] { Resources.AverageTimePerWeek, "AverageTimeWeek", "{0:n3}", "0.14" },
            new[] { Resources.LogonTime, "MinLogon", "", "0.16" }
        };

        public SessionStatisticsReport()
            : base(Columns)
        {
        }
    }
}
