/*
 * Logs off the sessions picked by the base class's selection parameters, sending the server's
 * logoff operation for the whole batch.
 */
using ObtaTia.UserLockLibrary;
using System.Management.Automation;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    [Cmdlet(VerbsCommon.Close, "UserLockSession", SupportsShouldProcess = true, DefaultParameterSetName = "UserName")]
    public class CloseUserLockSessionCommand : SessionSetUlCmdlet
    {
        /// <summary>
        /// Workstation, terminal and IIS sessions are kept; matched sessions of any other type are
        /// left out of the logoff.
        /// </summary>
        protected override SessionType _filterSessionTypes { get { return SessionType.Workstation | SessionType.Terminal | SessionType.IIS; } }
        
        protected override bool ProcessActionSessions(string[] sessions)
        {
            return _uls.ExecuteOperation(UserLockServer.OperationType.LogoffAnySession, sessions, null, _operationNotify);
        }
    }
}
