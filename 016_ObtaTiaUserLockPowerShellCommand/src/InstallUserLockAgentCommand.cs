using System;
using System.Management.Automation;

using ObtaTia.UserLockLibrary;
using static ObtaTia.UserLockLibrary.UserLockServer;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    /// <summary>
    /// Cmdlet class to install user lock agents.
    /// </summary>
    [Cmdlet("Install", "UserLockAgent", SupportsShouldProcess = true, DefaultParameterSetName = "Name")]
    public class InstallUserLockAgentCommand : AgentSetUlCmdlet
    {
        #region Protected Methods (1)

        /// <summary>
        /// Install agent on computers.
        /// </summary>
        /// <param name="computers">Computers to install the UserLock agent.</param>
        protected override Boolean ProcessActionAgents(String[] computers)
        {
            // Runs the agent install on the key names selected by the base class, reporting
            // through _operationNotify.
            return _uls.ExecuteOperation(OperationType.InstallAnyAgent, computers, null, _operationNotify);
        }
        #endregion Protected Methods
    }
}
