/*
 * Resolves a UserLock server from UserLockServerName through the inherited GetUls and writes it to
 * the pipeline, enumerating it if it is a collection.
 */
using System.Management.Automation;

using ObtaTia.UserLockLibrary;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    /// <summary>
    /// Cmdlet class to get the user lock server.
    /// </summary>
    [Cmdlet("Get", "UserLockServer")]
    public class GetUserLockServerCommand : UlCmdlet
    {
        #region Protected Methods (1)

        protected override void ProcessRecord()
        {
            UserLockServer uls = null;
            GetUls(ref uls, this.UserLockServerName);
            this.WriteObject(uls, true);
        }
        #endregion Protected Methods
    }
}
