/*
 * Defines the shared switches for modifying cmdlets and a setter for the agent distribution
 * configuration. The setter has two modes: with a piped configuration object it saves that object
 * as a whole. With Property and Value it reloads the server's configuration, converts the text
 * value to the property's type, assigns it by reflection and then saves. Both modes ask
 * ShouldProcess and, unless Force is given, ShouldContinue before writing, and PassThru echoes the
 * saved object or value.
 */
using System;
using System.Globalization;
using System.Management.Automation;
using ObtaTia.UserLockLibrary;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    public abstract class SetUlCmdlet : UlCmdlet
    {
        private bool force;
        private bool passThru;

        [Parameter]
        public SwitchParameter Force
        {
            get { return force; }
            set { force = value; }
        }

        [Parameter]
        public SwitchParameter PassThru
        {
            get { return passThru; }
            set { passThru = value; }
        }

        /// <summary>
        /// Passed by reference to ShouldContinue and kept as fields, so a Yes to All or No to All
        /// answer given for one pipeline record carries over to later records of the same
        /// invocation.
        /// </summary>
        protected bool yesToAll;
        protected bool noToAll;
    }

    public abstract class PropValSetUlCmdlet : SetUlCmdlet
    {
        private string _property = "";
        private string _value = "";

        [Parameter(ParameterSetName = "PropertyValue")]
        [ValidateNotNullOrEmpty]
        public string Property
        {
            get { return _property; }
            set { _property = value; }
        }

        /// <summary>
        /// Uses ValidateNotNull rather than ValidateNotNullOrEmpty, so an empty string is an
        /// accepted value.
        /// </summary>
        [Parameter(ParameterSetName = "PropertyValue")]
        [ValidateNotNull]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }

    [Cmdlet(VerbsCommon.Set, "UserLockAgentDistributionConfiguration", SupportsShouldProcess = true, DefaultParameterSetName = "PropertyValue")]
    public class SetUserLockAgentDistributionConfigurationCommand : PropValSetUlCmdlet
    {
        private AgentDistributionProperties _InputObjects;

        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "InputObject")]
        public AgentDistributionProperties InputObject
        {
            get { return _InputObjects; }
            set { _InputObjects = value; }
        }

        protected override void ProcessRecord()
        {
            bool InputObjectMode = (ParameterSetName == "InputObject");

            // Property mode needs a name that exists on AgentDistributionProperties;
            // PropertyPrecondition ends the command otherwise, before any connection is made.
            if (!InputObjectMode)
            {
                if (String.IsNullOrEmpty(Property))
                {
                    ThrowTerminatingError(new ErrorRecord(new ArgumentException("You must type one property to modify and its new value."), "EmptyPropertyName", ErrorCategory.InvalidArgument, null));
                    return;
                }
                PropertyPrecondition(Property, typeof(AgentDistributionProperties));
            }

            UserLockServer uls = null;

            GetUls(ref uls, UserLockServerName);

            if (!uls.Connection.IsAllowed(UserLockRights.ViewAgentDistribution))
            {
                ThrowTerminatingError(new ErrorRecord(new ArgumentException("Failed because your account does not have UserLock permissions enough."), "FailedUserLockPermissionNotEnough", ErrorCategory.InvalidArgument, null));
                return;
            }

            // Only property mode reloads the server's configuration, because in InputObject mode
            // the piped object supplies all the values.
            if (!InputObjectMode) uls.Refresh(ServerDataElement.AgentDistributionProperties);

            if (uls.AgentDistributionProperties == null)
            {
                ThrowTerminatingError(new ErrorRecord(new ArgumentException("No data for agent distribution configuration (the UserLock server may be in standalone Terminal Server configuration, or you may not have UserLock permissions enough: contact your UserLock administrator)."), "EmptyPropertyName", ErrorCategory.InvalidArgument, null));
                return;
            }

            if (InputObjectMode)
            {
                if (!ShouldProcess("agent distribution properties.")) return;
                // ShouldProcess runs first so that -WhatIf and -Confirm are honoured; Force skips
                // only the extra ShouldContinue prompt.
                if (!Force && !ShouldContinue("Modify agent distribution properties.", null, ref yesToAll, ref noToAll))
                    return;

                InputObject.SetInfo();

                if (PassThru) WriteObject(InputObject, true);
            }

            else
            {


                if (!ShouldProcess(String.Format(CultureInfo.CurrentCulture, "\"{0}\" agent distribution property.", Property)))
                    return;

                if (!Force && !ShouldContinue(String.Format(CultureInfo.CurrentCulture, "Modify the \"{0}\" agent distribution property.", /* Value is ignored because could be a secret, */ Property), null, ref yesToAll, ref noToAll))
                    return;

                bool propertyFound = false;

                foreach (var p in typeof(AgentDistributionProperties).GetProperties())
                {
                    if (String.Compare(p.Name, Property, true) == 0)
                    {
                        object v = null;

                        Type pt = p.PropertyType;

                        // JoinMode values are parsed by name, ignoring case; anything other than
                        // Never or Always, e.g. "yes", becomes AskAtLogon. Other types go through
                        // Convert.ChangeType, which throws when the text does not convert.
                        if (pt == typeof(JoinMode))
                        {
                            if (String.Compare(Value, "Never", true) == 0)
                                v = JoinMode.Never;
                            else if (String.Compare(Value, "Always", true) == 0)
                                v = JoinMode.Always;
                            else v = JoinMode.AskAtLogon;
                        }

                        else v = Convert.ChangeType(Value, pt);
                        if (v != null)
                        {
                            // This changes only the in-memory configuration; the server is written
                            // once, by SetInfo after the loop.
                            p.SetValue(uls.AgentDistributionProperties, v, null);

                            propertyFound = true;

                            if (!PassThru) break;

                            // With PassThru, the value is read back from the object after
                            // assignment and written out.
                            WriteObject(p.GetValue(uls.AgentDistributionProperties, null), true);
                            break;
                        }
                    }
                }

                // If no property was assigned, nothing is saved and no output is produced.
                if (propertyFound)
                {
                    uls.AgentDistributionProperties.SetInfo();

                    WriteDebug(String.Format("The \"{0}\" agent distribution property was successfully set.", Property));
                }
            }
        }
    }
}
