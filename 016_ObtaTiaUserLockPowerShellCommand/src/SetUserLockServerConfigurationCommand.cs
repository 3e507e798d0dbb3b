/*
 * Changes a UserLock server's configuration in one of two ways, chosen by parameter set. A
 * ServerProperties object piped in as InputObject is saved as a whole; otherwise one named
 * property is converted from the Value string and assigned by reflection. Both paths resolve the
 * server, require the ServerProperties right and a non-null property set, and confirm before
 * writing. The named path refreshes the properties first, parses a few types specially and refuses
 * a listed set of names as read-only. It saves through SetInfo only when an assignment happened.
 */
using System;
using System.Management.Automation;
using System.Globalization;
using System.Reflection;

using ObtaTia.UserLockLibrary;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    /// <summary>
    /// Cmdlet class to set the user lock server propeties.
    /// </summary>
    [Cmdlet("Set", "UserLockServerConfiguration", SupportsShouldProcess = true, DefaultParameterSetName = "PropertyValue")]
    public class SetUserLockServerConfigurationCommand : PropValSetUlCmdlet
    {
        /// <summary>
        /// Backing field for InputObject, bound only in the InputObject parameter set.
        /// </summary>
        private ServerProperties _InputObjects;

        /// <summary>
        /// Server object to work with.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "InputObject"), ValidateNotNullOrEmpty]
        public ServerProperties InputObject
        {
            get { return _InputObjects; }
            set { _InputObjects = value; }
        }

        #region Protected Methods (1)

        protected override void ProcessRecord()
        {
            // The parameter set decides the whole path taken below.
            Boolean FromPipeLine = (this.ParameterSetName == "InputObject");

            if (!FromPipeLine)
            {
                if (String.IsNullOrEmpty(Property))
                {
                    this.ThrowTerminatingError(new ErrorRecord(new ArgumentException("You must type one property to modify and its new value."),
                        "EmptyPropertyName", ErrorCategory.InvalidArgument, null));
                    return;
                }

                // Only the named path checks the property name; a piped object needs no name.
                PropertyPrecondition(this.Property, typeof(ServerProperties));
            }

            UserLockServer uls = null;
            GetUls(ref uls, this.UserLockServerName);

            // Setting requires the ServerProperties right.
            if (!uls.Connection.IsAllowed(UserLockRights.ServerProperties))
            {
                this.ThrowTerminatingError(new ErrorRecord(new ArgumentException("Failed because your account does not have UserLock permissions enough."),
                    "FailedUserLockPermissionNotEnough", ErrorCategory.InvalidArgument, null));
                return;
            }

            // Refreshed only for the named path, which edits uls.Properties in place.
            if (!FromPipeLine)
                uls.Refresh(ServerDataElement.Properties);

            // Checked on both paths, even though the pipeline path saves InputObject instead.
            if (uls.Properties == null)
            {
                this.ThrowTerminatingError(new ErrorRecord(new ArgumentException("Null properties for that UserLock server. You may not have UserLock permissions enough, contact your UserLock administrator."),
                    "EmptyPropertyName", ErrorCategory.InvalidArgument, null));
                return;
            }

            if (FromPipeLine)
            {
                if (!ShouldProcess("server properties."))
                    return;

                if (!(Boolean)Force)
                {
                    if (!ShouldContinue("Modify server properties.", null, ref yesToAll, ref noToAll))
                        return;
                }

                // The piped object saves itself; its values are not copied into uls.Properties.
                InputObject.SetInfo();

                if ((Boolean)PassThru)
                    WriteObject(InputObject, true);

                return;
            }

            if (!ShouldProcess(String.Format(CultureInfo.CurrentCulture, "\"{0}\" server property.", this.Property)))
                return;

            if (!(Boolean)Force)
            {
                if (!ShouldContinue(String.Format(CultureInfo.CurrentCulture, "Modify the \"{0}\" server property.", this.Property),
                    null, ref yesToAll, ref noToAll))
                    return;
            }

            // Stays false when no property name matches or the conversion gives null; nothing is
            // saved then and no error is written.
            Boolean found = false;

            PropertyInfo[] pInfos = typeof(ServerProperties).GetProperties();
            foreach (PropertyInfo pInfo in pInfos)
            {
                if (String.Compare(pInfo.Name, Property, true) == 0)
                {
                    // For types without a special case, Convert.ChangeType parses Value with the
                    // current culture, so "abc" for an Int32 property throws a FormatException.
                    Object tempValue = null;
                    Type type = pInfo.PropertyType;

                    if (type == typeof(JoinMode))
                    {
                        // Parsing ignores case and accepts anything: "never" and "ALWAYS" map to
                        // those modes, and any other text, including a misspelling, becomes
                        // AskAtLogon.
                        if (String.Compare(Value, "Never", true) == 0)
                            tempValue = JoinMode.Never;
                        else if (String.Compare(Value, "Always", true) == 0)
                            tempValue = JoinMode.Always;
                        else
                            tempValue = JoinMode.AskAtLogon;
                    }
                    else if (type == typeof(Notifications))
                        tempValue = new Notifications(Value);
                    else if (type == typeof(ExceedingSessionsOrder))
                    {
                        // Only "OldestFirst" in any case selects that order; all other text
                        // becomes NewestFirst.
                        if (String.Compare(Value, "OldestFirst", true) == 0)
                            tempValue = ExceedingSessionsOrder.OldestFirst;
                        else
                            tempValue = ExceedingSessionsOrder.NewestFirst;
                    }
                    else if (type == typeof(Permissions))
                    {
                        // Permissions cannot be set here, and asking for it stops the pipeline.
                        this.ThrowTerminatingError(new ErrorRecord(new ArgumentException("The Permissions property is not modifiable through this cmdlet yet."),
                            "NotYetPermissionsProperty", ErrorCategory.InvalidArgument, null));
                        return;
                    }
                    else if (type == typeof(ServerMode) || String.Compare(Property, "LicenseMaxUsers", true) == 0
                        || String.Compare(Property, "SyncLogSize", true) == 0 || String.Compare(Property, "ProtectedZone", true) == 0
                        || String.Compare(Property, "ServerName", true) == 0 || String.Compare(Property, "LicenseExpiration", true) == 0
                        || String.Compare(Property, "MaintenanceExpiration", true) == 0 || String.Compare(Property, "LastSync", true) == 0
                        || String.Compare(Property, "UserLockServer", true) == 0 || String.Compare(Property, "ServiceVersion", true) == 0)
                    {
                        // ServerMode-typed properties and the listed names are refused. The check
                        // uses the typed Property text ignoring case, so "licensemaxusers" is
                        // refused too.
                        this.ThrowTerminatingError(new ErrorRecord(new ArgumentException(String.Format("{0} is a ReadOnly property.", Property)),
                            "ReadOnlyProperty", ErrorCategory.InvalidArgument, null));
                        return;
                    }
                    else
                        tempValue = Convert.ChangeType(Value, type);

                    if (tempValue != null)
                    {
                        // Changes only the in-memory properties; the server is updated by SetInfo
                        // after the loop.
                        pInfo.SetValue(uls.Properties, tempValue, null);
                        found = true;

                        // With PassThru, the value is read back after assignment, showing what the
                        // property now holds.
                        if (!(Boolean)PassThru)
                            break;
                        else
                        {
                            WriteObject(pInfo.GetValue(uls.Properties, null), true);
                            break;
                        }
                    }
                }
            }

            if (found)
            {
                // A single save, made only when a value was actually assigned.
                uls.Properties.SetInfo();
                WriteDebug(String.Format("The \"{0}\" server property was successfully set.", Property));
            }
        }
        #endregion Protected Methods
    }
}
