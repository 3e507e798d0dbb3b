using System;
using System.Management.Automation;

using ObtaTia.UserLockLibrary;
using static ObtaTia.UserLockLibrary.UserLockServer;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    /// <summary>
    /// Cmdlet class to uninstall user lock agents.
    /// </summary>
    [Cmdlet("Uninstall", "UserLockAgent", SupportsShouldProcess = true, DefaultParameterSetName = "Name")]
    public class UninstallUserLockAgentCommand : AgentSetUlCmdlet
    {
        #region Protected Methods (1)

        /// <summary>
        /// Uninstall agent from computers.
        /// </summary>
        /// <param name="computers">Computers to uninstall the UserLock agent.</param>
        protected override Boolean ProcessActionAgents(String[] computers)
        {
            // Runs the agent removal on the key names selected by the base class, reporting
            // through _operationNotify.
            return _uls.ExecuteOperation(OperationType.UninstallAnyAgent, computers, null, _operationNotify);
        }
        #endregion Protected Methods
    }
}
