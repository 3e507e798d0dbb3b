using System;
using System.Collections.Generic;

namespace ObtaTia.UserLockLibrary
{
    public class ReportedMachines : List<ReportedMachine>
    {
        protected UserLockServer _UserLockServer;

        public UserLockServer UserLockServer
        {
            get { return _UserLockServer; }
        }

        protected ReportedMachines(UserLockServer userLockServer)
        {
            _UserLockServer = userLockServer;
        }

        /// <summary>
        /// A new list holding the same computers.
        /// </summary>
        public ReportedMachines(List<ReportedMachine> reportedMachines, UserLockServer userLockServer)
            : base(reportedMachines)
        {
            _UserLockServer = userLockServer;
        }

        /// <summary>
        /// Adds a computer per line of the command's list; a failed command adds none.
        /// </summary>
        protected void Init(String command)
        {
            List<String> lines = _UserLockServer.Connection.GetStringList(command);
            if (lines == null) return;
            foreach (String line in lines)
                Add(new ReportedMachine(line));
        }
    }

    /// <summary>
    /// Computers of the interactive computer report: REPORTMACHINES with their sessions,
    /// REPORTMACHINES SIMPLE or SIMPLEEX for the short forms.
    /// </summary>
    public class ReportedInteractiveMachines : ReportedMachines
    {
        public ReportedInteractiveMachines(UserLockServer userLockServer)
            : base(userLockServer)
        {
            Init("REPORTMACHINES");
        }

        public ReportedInteractiveMachines(UserLockServer userLockServer, bool empty, ReportedMachinesOption option)
            : base(userLockServer)
        {
            if (empty) return;
            Init(option == ReportedMachinesOption.Simple ? "REPORTMACHINES SIMPLE" : "REPORTMACHINES SIMPLEEX");
        }
    }

    /// <summary>
    /// Computers of the RAS computer report (REPORTMACHINES RAS, command set 9).
    /// </summary>
    public class ReportedRasMachines : List<ReportedRasMachine>
    {
        public ReportedRasMachines(UserLockServer userLockServer)
        {
            List<String> lines = userLockServer.Connection.GetStringList("REPORTMACHINES RAS");
            if (lines == null) return;
            foreach (String line in lines)
                Add(new ReportedRasMachine(line));
        }
    }

    /// <summary>
    /// Computers of the IIS computer report (REPORTMACHINES IIS, command set 9).
    /// </summary>
    public class ReportedIisMachines : List<ReportedIisMachine>
    {
        public ReportedIisMachines(UserLockServer userLockServer)
        {
            List<String> lines = userLockServer.Connection.GetStringList("REPORTMACHINES IIS");
            if (lines == null) return;
            foreach (String line in lines)
                Add(new ReportedIisMachine(line));
        }
    }
}
