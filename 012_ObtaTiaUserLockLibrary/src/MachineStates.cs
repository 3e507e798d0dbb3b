/*
 * Collects MachineState entries, each tagged with an AgentType, either from four status commands
 * sent through the server's connection or by splitting one command result into lines. Refresh
 * clears first, then appends Desktop, RRAS, IAS and IIS results in that order.
 */
using System;

namespace ObtaTia.UserLockLibrary
{
    public class MachineStates : System.Collections.Generic.List<MachineState>
    {
        protected UserLockServer _UserLockServer;

        public UserLockServer UserLockServer
        {
            get { return _UserLockServer; }
        }

        public MachineStates(UserLockServer userLockServer) : this(userLockServer, false) { }

        public MachineStates(UserLockServer userLockServer, bool empty)
        {
            _UserLockServer = userLockServer;
            if (!empty) Refresh();
        }

        /// <summary>
        /// No server is stored here, so UserLockServer returns null for lists built from text.
        /// </summary>
        public MachineStates(string commandResult, AgentType agentType)
        {
            string[] commandResults = commandResult.Split('\n');

            foreach (string s in commandResults)
            {
                // Parsing ends at the first empty line, so a trailing newline adds nothing and
                // lines after a blank one are dropped.
                if (string.IsNullOrEmpty(s)) return;
                MachineState machineState = new MachineState(s, agentType);
                Add(machineState);
            }
        }

        private void Refresh()
        {
            Clear();
            Init("DEPLOYER GET STATUS", AgentType.Desktop);
            Init("DEPLOYER GET STATUS RRASONLY", AgentType.RRAS);
            Init("DEPLOYER GET STATUS IASONLY", AgentType.IAS);
            Init("DEPLOYER GET STATUS IISONLY", AgentType.IIS);
        }

        private void Init(string command, AgentType agentType)
        {
            System.Collections.Generic.List<string> stringList = _UserLockServer.Connection.GetStringList(command);
            // A null reply adds nothing for this agent type; the remaining commands still run.
            if (stringList == null) return;

            foreach (string s in stringList)
            {
                // Entries after the first empty one from this command are ignored.
                if (string.IsNullOrEmpty(s)) break;
                MachineState machineState = new MachineState(s, agentType);
                Add(machineState);
            }
        }
    }
}
