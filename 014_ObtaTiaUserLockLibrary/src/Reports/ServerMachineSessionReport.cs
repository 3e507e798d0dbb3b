using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.Reports
{
    /// <summary>
    /// Current sessions of a server seen by computer (the machine view of
    /// ServerUserSessionConfig): one line per computer with its location and sessions.
    /// </summary>
    public class ServerMachineSessionReport : TableEventReport
    {
        private static readonly string[][] Columns =
        {
            new[] { Resources.Machine, "MachineName", "", "0.15" },
            new[] { Resources.Building, "Building", "", "0.09" },
            new[] { Resources.Room, "Room", "", "0.08" },
            new[] { Resources.OrganizationalUnit, "Ou", "", "0.14" },
            new[] { Resources.SessionsCount, "SessionCount", "", "0.08" },
            new[] { Resources.Session, "SessionDisplayName", "", "0.16" },
            new[] { Resources.SessionTypes, "SessionTypeText", "", "0.1" },
            new[] { Resources.LogonTime, "LastLogonDate", "", "0.1" },
            new[] { Resources.LogoffTime, "LastLogoffDate", "", "0.1" }
        };

        public ServerMachineSessionReport()
            : base(Columns)
        {
        }
    }
}
