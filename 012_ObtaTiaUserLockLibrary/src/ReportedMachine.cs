using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// A computer of a computer report, with its sessions.
    /// </summary>
    public class ReportedMachineBase
    {
        protected String _MachineName = string.Empty;
        protected String _LastUser = string.Empty;
        protected DateTime _LastMachineLogonTime;
        protected DateTime _LastMachineActivity;
        protected List<Session> _MachineSessions = new List<Session>();
        protected int _SessionCount;

        protected ReportedMachineBase() { }

        protected ReportedMachineBase(ReportedMachineBase reportedMachineBase)
        {
            _MachineName = reportedMachineBase.MachineName;
            _LastUser = reportedMachineBase.LastUser;
            _LastMachineLogonTime = reportedMachineBase.LastMachineLogonTime;
            _LastMachineActivity = reportedMachineBase.LastMachineActivity;
            _MachineSessions.AddRange(reportedMachineBase.MachineSessions);
            _SessionCount = reportedMachineBase.SessionCount;
        }

        /// <summary>
        /// A REPORTMACHINES line, colon-separated: computer, sessions (',' separated, read by
        /// readSession), session count, last user, last logon, last activity (hexadecimal Unix
        /// seconds, 0 = none), then the fields of the kind of report. Returns the fields, or null
        /// for a line with fewer than six.
        /// </summary>
        protected String[] Init(String line, Func<String, Session> readSession)
        {
            String[] vs = line.Split(':');
            if (vs.Length < 6) return null;
            _MachineName = UserLockServer.UrlDecode(vs[0]);
            if (!string.IsNullOrEmpty(vs[1]))
            {
                foreach (String s in vs[1].Split(','))
                {
                    if (!string.IsNullOrEmpty(s))
                        _MachineSessions.Add(readSession(s));
                }
            }
            _SessionCount = string.IsNullOrEmpty(vs[2]) ? _MachineSessions.Count : Convert.ToInt32(vs[2]);
            _LastUser = UserLockServer.UrlDecode(vs[3]);
            _LastMachineLogonTime = HexCTime(vs[4]);
            _LastMachineActivity = HexCTime(vs[5]);
            return vs;
        }

        private static DateTime HexCTime(String hexNumber)
        {
            long seconds = Int64.Parse(hexNumber, NumberStyles.HexNumber);
            return seconds > 0 ? ReportedUserBase.CTimeToDateTime(seconds) : DateTime.MinValue;
        }

        [DisplayName("Computer")]
        public String MachineName
        {
            get { return _MachineName; }
        }

        public String Name
        {
            get { return _MachineName; }
        }

        [DisplayName("Last user")]
        public String LastUser
        {
            get { return _LastUser; }
            set { _LastUser = value; }
        }

        [DisplayName("Last logon")]
        public DateTime LastMachineLogonTime
        {
            get { return _LastMachineLogonTime; }
            set { _LastMachineLogonTime = value; }
        }

        [DisplayName("Last activity")]
        public DateTime LastMachineActivity
        {
            get { return _LastMachineActivity; }
            set { _LastMachineActivity = value; }
        }

        public List<Session> MachineSessions
        {
            get { return _MachineSessions; }
        }

        [DisplayName("Session count")]
        public int SessionCount
        {
            get { return _SessionCount; }
        }

        /// <summary>
        /// Makes SessionCount the number of sessions in the list, after sessions were added.
        /// </summary>
        public void SynchronizeSessionCount()
        {
            _SessionCount = _MachineSessions.Count;
        }
    }

    /// <summary>
    /// A computer of the interactive computer report. After the common fields of
    /// ReportedMachineBase its line has: available (1 when the computer answers), workstation (1 for
    /// a workstation, 0 for a server), organizational unit, building, room (url-encoded). The short
    /// reports (ReportedMachinesOption) give no sessions, only their count.
    /// </summary>
    public class ReportedMachine : ReportedMachineBase
    {
        protected bool _Available = true;
        protected bool _IsWorkstation = true;
        protected String _Ou = string.Empty;
        protected String _Building = string.Empty;
        protected String _Room = string.Empty;

        protected ReportedMachine() { }

        public ReportedMachine(String line)
        {
            String[] vs = Init(line, s => new MachineSession(s));
            if (vs == null) return;
            if (vs.Length > 6) _Available = vs[6] != "0";
            if (vs.Length > 7) _IsWorkstation = vs[7] != "0";
            if (vs.Length > 8) _Ou = UserLockServer.UrlDecode(vs[8]);
            if (vs.Length > 9) _Building = UserLockServer.UrlDecode(vs[9]);
            if (vs.Length > 10) _Room = UserLockServer.UrlDecode(vs[10]);
        }

        /// <summary>
        /// Copy with its own session list, so sessions can be taken out of the copy only. A RAS or
        /// IIS computer copied this way keeps its sessions.
        /// </summary>
        public ReportedMachine(ReportedMachine reportedMachine) : base(reportedMachine)
        {
            _Available = reportedMachine.Available;
            _IsWorkstation = reportedMachine.IsWorkstation;
            _Ou = reportedMachine.Ou;
            _Building = reportedMachine.Building;
            _Room = reportedMachine.Room;
        }

        [DisplayName("Available")]
        public bool Available
        {
            get { return _Available; }
        }

        public bool IsWorkstation
        {
            get { return _IsWorkstation; }
        }

        [DisplayName("Organizational Unit")]
        public String Ou
        {
            get { return _Ou; }
        }

        public String Building
        {
            get { return _Building; }
        }

        public String Room
        {
            get { return _Room; }
        }
    }

    /// <summary>
    /// A computer of the RAS computer report (REPORTMACHINES RAS): the common fields only, its
    /// sessions read like those of RASREPORT.
    /// </summary>
    public class ReportedRasMachine : ReportedMachine
    {
        public ReportedRasMachine(String line)
        {
            _IsWorkstation = false;
            Init(line, s => new RasSessionImpl(s));
        }
    }

    /// <summary>
    /// A computer of the IIS computer report (REPORTMACHINES IIS).
    /// </summary>
    public class ReportedIisMachine : ReportedMachine
    {
        public ReportedIisMachine(String line)
        {
            _IsWorkstation = false;
            Init(line, s => new IisSession(s));
        }
    }
}
