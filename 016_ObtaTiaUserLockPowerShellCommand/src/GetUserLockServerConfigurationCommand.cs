/*
 * Reads a UserLock server's configuration. It first checks any requested property name against
 * ServerProperties, then the caller's right to read properties. After refreshing the properties
 * from the server, it writes either the whole ServerProperties object or the value of one property
 * found by reflection.
 */
using System;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Reflection;

using ObtaTia.UserLockLibrary;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    /// <summary>
    /// Cmdlet class to get the user lcok server propeties.
    /// </summary>
    [Cmdlet("Get", "UserLockServerConfiguration")]
    public class GetUserLockServerConfigurationCommand : PropUlCmdlet
    {
        #region Protected Methods (1)

        protected override void ProcessRecord()
        {
            // The name is checked before connecting, so a bad name fails without contacting the
            // server.
            if (!String.IsNullOrEmpty(this.Property))
                this.PropertyPrecondition(this.Property, typeof(ServerProperties));

            UserLockServer uls = null;
            GetUls(ref uls, this.UserLockServerName);

            if (!uls.Connection.IsAllowed(UserLockRights.GetProperties))
            {
                // Lacking the right is terminating, so no properties are read.
                this.ThrowTerminatingError(new ErrorRecord(new ArgumentException("Failed because your account does not have UserLock permissions enough."),
                    "FailedUserLockPermissionNotEnough", ErrorCategory.InvalidArgument, null));
                return;
            }

            // Loads the property set before it is read below.
            uls.Refresh(ServerDataElement.Properties);

            if (!String.IsNullOrEmpty(Property))
            {
                PropertyInfo[] pInfos = typeof(ServerProperties).GetProperties();

                foreach (PropertyInfo pInfo in pInfos)
                {
                    // Matching ignores case; the first match is written and the method returns,
                    // and a name that matches nothing writes no output.
                    if (String.Compare(pInfo.Name, Property, true) == 0)
                    {
                        WriteObject(pInfo.GetValue(uls.Properties, null), true);
                        return;
                    }
                }
            }
            else
            {
                // Writes the whole properties object, enumerating it if it is a collection.
                WriteObject(uls.Properties, true);
            }
        }
        #endregion Protected Methods
    }
}
