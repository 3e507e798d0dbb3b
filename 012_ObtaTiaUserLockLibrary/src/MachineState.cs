using System;
using System.ComponentModel;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// A computer of the agent distribution, one line of DEPLOYER GET STATUS (or of its RRASONLY,
    /// IASONLY, IISONLY forms, which give the agent type).
    /// </summary>
    public class MachineState
    {
        /// <summary>
        /// Roles of the computer; Unknown (all bits) when they could not be read.
        /// </summary>
        [Flags]
        public enum ServerLevel
        {
            Workstation = 1,
            Server = 2,
            DC = 4,
            RRAS = 8,
            IAS = 16,
            Unknown = -1
        }

        /// <summary>
        /// Values of LastCheckStatus the consoles filter on.
        /// </summary>
        public enum CheckStatus
        {
            Unavailable = 53
        }

        private String _MachineName = string.Empty;
        private AgentType _AgentType;
        private AgentStatus _AgentStatus;
        private int _LastCheckStatus;
        private DateTime _LastCheckTime;
        private DateTime _LastSuccess;
        private DateTime _LastAgentActivity;
        private ServerLevel _Roles = ServerLevel.Unknown;
        private String _AgentVersion = string.Empty;
        private bool _IsServer;
        private String _OrganisationalUnit = string.Empty;
        private String _Building = string.Empty;
        private String _Room = string.Empty;
        private String _MacAddress = string.Empty;
        private String _LastConnectionErrorReasonString = string.Empty;

        /// <summary>
        /// Fields split on ';': 0 computer, 1 agent status (AgentStatus int), 2 last check status
        /// (Win32 error code, 53 = unreachable), 3 last check time, 4 last success, 5 last agent
        /// activity (OLE Automation dates, invariant '.'), 6 roles (ServerLevel int), 7 agent
        /// version, 8 server (1) or workstation (0), 9 organizational unit, 10 building, 11 room, 12
        /// MAC address, 13 why the last connection of the agent to the server failed (empty = it did
        /// not; texts url-encoded). Missing trailing fields keep their defaults.
        /// </summary>
        public MachineState(String line, AgentType agentType)
        {
            _AgentType = agentType;
            String[] fields = line.Split(';');
            _MachineName = UserLockServer.UrlDecode(fields[0]);
            if (fields.Length > 1) _AgentStatus = (AgentStatus)Convert.ToInt32(fields[1]);
            if (fields.Length > 2) _LastCheckStatus = Convert.ToInt32(fields[2]);
            if (fields.Length > 3) _LastCheckTime = Session.OleDate(fields[3]);
            if (fields.Length > 4) _LastSuccess = Session.OleDate(fields[4]);
            if (fields.Length > 5) _LastAgentActivity = Session.OleDate(fields[5]);
            if (fields.Length > 6) _Roles = (ServerLevel)Convert.ToInt32(fields[6]);
            if (fields.Length > 7) _AgentVersion = UserLockServer.UrlDecode(fields[7]);
            if (fields.Length > 8) _IsServer = fields[8] == "1";
            if (fields.Length > 9) _OrganisationalUnit = UserLockServer.UrlDecode(fields[9]);
            if (fields.Length > 10) _Building = UserLockServer.UrlDecode(fields[10]);
            if (fields.Length > 11) _Room = UserLockServer.UrlDecode(fields[11]);
            if (fields.Length > 12) _MacAddress = fields[12];
            if (fields.Length > 13) _LastConnectionErrorReasonString = UserLockServer.UrlDecode(fields[13]);
        }

        [DisplayName("Computer")]
        public String MachineName { get { return _MachineName; } }

        public String Name { get { return _MachineName; } }

        /// <summary>
        /// "name,agent type", the key the agent commands take.
        /// </summary>
        public String KeyName { get { return string.Format("{0},{1}", _MachineName, (int)_AgentType); } }

        [DisplayName("Agent type")]
        public AgentType AgentType { get { return _AgentType; } }

        [DisplayName("Agent status")]
        public AgentStatus AgentStatus { get { return _AgentStatus; } }

        public int LastCheckStatus { get { return _LastCheckStatus; } }

        public DateTime LastCheckTime { get { return _LastCheckTime; } }

        public DateTime LastSuccess { get { return _LastSuccess; } }

        public DateTime LastAgentActivity { get { return _LastAgentActivity; } }

        public ServerLevel Roles { get { return _Roles; } }

        public String AgentVersion { get { return _AgentVersion; } }

        public bool IsServer { get { return _IsServer; } }

        public String OrganisationalUnit { get { return _OrganisationalUnit; } }

        public String Building { get { return _Building; } }

        public String Room { get { return _Room; } }

        public String MacAddress { get { return _MacAddress; } }

        public String LastConnectionErrorReasonString { get { return _LastConnectionErrorReasonString; } }

        public String LastCheckTimeGrouped { get { return Grouped(_LastCheckTime); } }

        public String LastSuccessGrouped { get { return Grouped(_LastSuccess); } }

        public String LastAgentActivityGrouped { get { return Grouped(_LastAgentActivity); } }

        /// <summary>
        /// Age of a date in the buckets the diagnostics count: never, last 24 hours, last 7 days,
        /// last 30 days, older.
        /// </summary>
        private static String Grouped(DateTime date)
        {
            if (date <= new DateTime(1899, 12, 30)) return "Never";
            TimeSpan age = DateTime.Now - date;
            if (age.TotalDays <= 1) return "Last 24 hours";
            if (age.TotalDays <= 7) return "Last 7 days";
            if (age.TotalDays <= 30) return "Last 30 days";
            return "More than 30 days";
        }
    }
}
