using System;
using System.Management.Automation;

using ObtaTia.UserLockLibrary;
using static ObtaTia.UserLockLibrary.UserLockServer;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    /// <summary>
    /// Cmdlet class to stop user lock computers.
    /// </summary>
    // We're using new verbs doesn't exist in the standard to be clear.
    [Cmdlet("Stop", "UserLockComputer", SupportsShouldProcess = true, DefaultParameterSetName = "Name")]
    public class StopUserLockComputerCommand : ComputerStateSetUlCmdlet
    {
        #region Parameters (6)

        /// <summary>
        /// Each negative sentinel and the NaN time out marks a parameter the caller did not set;
        /// all are passed to the server unchanged.
        /// </summary>
        private ExecutionMode _executionMode = (ExecutionMode)(-1);
        /// <summary>
        /// UserLock Server execution mode.
        /// </summary>
        [Parameter]
        public ExecutionMode ExecutionMode
        {
            get { return _executionMode; }
            set { _executionMode = value; }
        }

        private NotifyMode _notifyMode = (NotifyMode)(-1);
        /// <summary>
        /// Sets the wanted mode to notify users for shutdown or restart.
        /// <seealso cref="ObtaTia.UserLockLibrary.NotifyMode">NotifyMode</seealso>
        /// </summary>
        [Parameter]
        public NotifyMode NotifyMode
        {
            get { return _notifyMode; }
            set { _notifyMode = value; }
        }

        private Double _timeOut = Double.NaN;
        /// <summary>
        /// Sets the user notification time out.
        /// </summary>
        [Parameter]
        public Double TimeOut
        {
            get { return _timeOut; }
            set { _timeOut = value; }
        }

        private ForceMode _forceMode = (ForceMode)(-1);
        /// <summary>
        /// Sets the wanted mode to force the stopping.
        /// <seealso cref="ObtaTia.UserLockLibrary.ForceMode">ForceMode</seealso>
        /// </summary>
        [Parameter]
        public ForceMode ForceMode
        {
            get { return _forceMode; }
            set { _forceMode = value; }
        }

        /// <summary>
        /// Defaults to empty; when given, the validation attribute rejects an empty or null
        /// message.
        /// </summary>
        private String _message = String.Empty;
        /// <summary>
        /// Sets the user notification message.
        /// </summary>
        [Parameter, Alias("msg"), ValidateNotNullOrEmpty]
        public String Message
        {
            get { return _message; }
            set { _message = value; }
        }
        #endregion Parameters
        #region Protected Methods (1)

        /// <summary>
        /// Stop computers.
        /// </summary>
        /// <param name="computers">Computers to stop.</param>
        protected override Boolean ProcessActionComputers(String[] computers)
        {
            // Every field is copied, set or not, so the sentinels reach the server.
            ShutdownParams shutdownParams = new ShutdownParams();

            shutdownParams.ExecutionMode = _executionMode;
            shutdownParams.NotifyMode = _notifyMode;
            shutdownParams.TimeOut = _timeOut;
            shutdownParams.ForceMode = _forceMode;
            shutdownParams.Message = _message;

            return _uls.ExecuteOperation(OperationType.Shutdown, computers, shutdownParams, _operationNotify);
        }
        #endregion Protected Methods
    }
}
