using System;
using System.Management.Automation;

using ObtaTia.UserLockLibrary;
using static ObtaTia.UserLockLibrary.UserLockServer;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    /// <summary>
    /// Cmdlet class to start user lock computers.
    /// </summary>
    // We're using new verbs doesn't exist in the standard to be clear.
    [Cmdlet("Start", "UserLockComputer", SupportsShouldProcess = true, DefaultParameterSetName = "Name")]
    public class StartUserLockComputerCommand : ComputerStateSetUlCmdlet
    {
        #region Protected Methods (1)

        /// <summary>
        /// Start computers.
        /// </summary>
        /// <param name="computers">Computers to start.</param>
        protected override Boolean ProcessActionComputers(String[] computers)
        {
            // Start takes no parameters; null is passed as the operation settings.
            return _uls.ExecuteOperation(OperationType.WakeUp, computers, null, _operationNotify);
        }
        #endregion Protected Methods
    }
}
