/*
 * Locks the sessions picked by the base class's selection parameters, sending the server's lock
 * operation for the whole batch.
 */
using ObtaTia.UserLockLibrary;
using System.Management.Automation;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    [Cmdlet(VerbsCommon.Lock, "UserLockSession", SupportsShouldProcess = true, DefaultParameterSetName = "UserName")]
    public class LockUserLockSessionCommand : SessionSetUlCmdlet
    {
        /// <summary>
        /// Only workstation and terminal sessions are kept; IIS and other matched types are
        /// excluded.
        /// </summary>
        protected override SessionType _filterSessionTypes { get { return SessionType.Workstation | SessionType.Terminal; } }

        protected override bool ProcessActionSessions(string[] sessions)
        {
            return _uls.ExecuteOperation(UserLockServer.OperationType.LockAnySession, sessions, null, _operationNotify);
        }
    }
}
