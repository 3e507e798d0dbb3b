/*
 * Flattens reported computers into report rows. ReportedMachineSessions walks each ReportedMachine
 * and adds one ReportedMachineSession per entry of its MachineSessions, or one row with a null
 * session when that list is empty, so every computer appears at least once. Each row forwards
 * computer properties to its ReportedMachine and session properties to its Session, answering
 * empty string, SessionType.None or false when there is no session. DisplayName attributes give
 * the captions read by components that honour DisplayNameAttribute.
 * ReportedMachineInteractiveSessions fills the list from ReportedInteractiveMachines built for a
 * server.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// One row per session of a reported computer, or a single row with no session for a computer
    /// that has none. Every accessor handles a null session.
    /// </summary>
    public class ReportedMachineSession
    {
        private ReportedMachine _ReportedMachine;
        private Session _Session;
        private int _SessionCount;

        /// <summary>
        /// The computer must not be null, since its SessionCount is read right away; the session
        /// may be null.
        /// </summary>
        public ReportedMachineSession(ReportedMachine reportedMachine, Session session)
        {
            _ReportedMachine = reportedMachine;
            _Session = session;
            // Read once here, so the row keeps the count as it was when built; a computer without
            // sessions keeps its count on its single null-session row.
            _SessionCount = reportedMachine.SessionCount;
        }

        public ReportedMachine ReportedMachine
        {
            get { return _ReportedMachine; }
        }

        [DisplayName("Computer")]
        public String MachineName
        {
            get { return _ReportedMachine.MachineName; }
        }

        [DisplayName("Available")]
        public bool Available
        {
            get { return _ReportedMachine.Available; }
        }

        [DisplayName("Organizational Unit")]
        public String Ou
        {
            get { return _ReportedMachine.Ou; }
        }

        public String Building
        {
            get { return _ReportedMachine.Building; }
        }

        public String Room
        {
            get { return _ReportedMachine.Room; }
        }

        [DisplayName("Last user")]
        public String LastUser
        {
            get { return _ReportedMachine.LastUser; }
        }

        public DateTime LastMachineLogonTime
        {
            get { return _ReportedMachine.LastMachineLogonTime; }
        }

        public DateTime LastMachineActivity
        {
            get { return _ReportedMachine.LastMachineActivity; }
        }

        [DisplayName("Session count")]
        public int SessionCount
        {
            get { return _SessionCount; }
        }

        public Session Session
        {
            get { return _Session; }
        }

        [DisplayName("Session")]
        public String SessionDisplayName
        {
            get { return _Session == null ? string.Empty : _Session.DisplayName; }
        }

        public String SessionKeyName
        {
            get { return _Session == null ? string.Empty : _Session.KeyName; }
        }

        public String SessionUniversalKeyName
        {
            get { return _Session == null ? string.Empty : _Session.UniversalKeyName; }
        }

        public SessionType SessionType
        {
            get { return _Session == null ? SessionType.None : _Session.SessionType; }
        }

        [DisplayName("User account")]
        public String UserName
        {
            get { return _Session == null ? string.Empty : _Session.UserName; }
        }

        public bool IsLockedOrDisconnected
        {
            // A row without session is never reported as locked or disconnected.
            get { return _Session != null && _Session.IsLockedOrDisconnected; }
        }

        public String SessionStatus
        {
            // Uses the same status text as the user rows, empty string when there is no session.
            get { return ReportedUserSession.GetSessionStatus(_Session); }
        }
    }

    /// <summary>
    /// Rows of the reported computers, see ReportedMachineSession.
    /// </summary>
    public class ReportedMachineSessions : List<ReportedMachineSession>
    {
        /// <summary>
        /// Empty for the parameterless constructor; the other constructor replaces it with the
        /// given collection itself, not a copy.
        /// </summary>
        private List<ReportedMachine> _ReportedMachines = new List<ReportedMachine>();

        public ReportedMachineSessions() : base() { }

        public ReportedMachineSessions(ReportedMachines reportedMachines)
        {
            _ReportedMachines = reportedMachines;
            foreach (ReportedMachine rm in reportedMachines)
            {
                // Example: a computer with no sessions yields one row, a computer with three
                // sessions yields three rows and no empty one.
                if (rm.MachineSessions.Count == 0) Add(new ReportedMachineSession(rm, null));
                foreach (Session s in rm.MachineSessions)
                    Add(new ReportedMachineSession(rm, s));
            }
        }

        public List<ReportedMachine> ReportedMachines
        {
            get { return _ReportedMachines; }
        }
    }

    /// <summary>
    /// Rows of the interactive computer report (REPORTMACHINES).
    /// </summary>
    public class ReportedMachineInteractiveSessions : ReportedMachineSessions
    {
        /// <summary>
        /// All rows come from the interactive computers of the given server; the base constructor
        /// does the expansion.
        /// </summary>
        public ReportedMachineInteractiveSessions(UserLockServer userLockServer)
            : base(new ReportedInteractiveMachines(userLockServer))
        {
        }
    }
}
