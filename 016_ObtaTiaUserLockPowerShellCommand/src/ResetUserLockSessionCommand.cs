/*
 * Resets the sessions picked by the base class's selection parameters with the server's reset
 * operation, keeping the base class's SessionType.All filter.
 */
using ObtaTia.UserLockLibrary;
using System.Management.Automation;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    [Cmdlet(VerbsCommon.Reset, "UserLockSession", SupportsShouldProcess = true, DefaultParameterSetName = "UserName")]
    public class ResetUserLockSessionCommand : SessionSetUlCmdlet
    {
        protected override bool ProcessActionSessions(string[] sessions)
        {
            return _uls.ExecuteOperation(UserLockServer.OperationType.ResetAnySession, sessions, null, _operationNotify);
        }
    }
}
