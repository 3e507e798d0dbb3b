using System;
using System.Management.Automation;

using ObtaTia.UserLockLibrary;
using static ObtaTia.UserLockLibrary.UserLockServer;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    /// <summary>
    /// Cmdlet class to restart user lock computers.
    /// </summary>
    // We're using new verbs doesn't exist in the standard to be clear.
    [Cmdlet("Restart", "UserLockComputer", SupportsShouldProcess = true, DefaultParameterSetName = "Name")]
    public class RestartUserLockComputerCommand : ComputerStateSetUlCmdlet
    {
        #region Protected Methods (1)

        /// <summary>
        /// Restart computers.
        /// </summary>
        /// <param name="computers">Computers to restart.</param>
        protected override Boolean ProcessActionComputers(String[] computers)
        {
            // Restart takes no parameters, so null is passed in place of shutdown settings.
            return _uls.ExecuteOperation(OperationType.Reboot, computers, null, _operationNotify);
        }
        #endregion Protected Methods
    }
}
