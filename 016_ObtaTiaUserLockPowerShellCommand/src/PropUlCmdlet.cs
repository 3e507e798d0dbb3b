/*
 * Adds a Property parameter to the server cmdlets and implements a getter for the agent
 * distribution configuration. After checking the property name and connecting with the needed
 * right, it refreshes the configuration. It then writes either the whole object or the single
 * property whose name matches, ignoring case.
 */
using System;
using System.Management.Automation;
using ObtaTia.UserLockLibrary;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    public abstract class PropUlCmdlet : UlCmdlet
    {
        private string _property = "";

        [Parameter]
        [ValidateNotNullOrEmpty]
        public string Property
        {
            get { return _property; }
            set { _property = value; }
        }
    }

    [Cmdlet(VerbsCommon.Get, "UserLockAgentDistributionConfiguration")]
    public class GetUserLockAgentDistributionConfigurationCommand : PropUlCmdlet
    {
        protected override void ProcessRecord()
        {
            if (!String.IsNullOrEmpty(Property)) PropertyPrecondition(Property, typeof(AgentDistributionProperties));

            UserLockServer uls = null;

            GetUls(ref uls, UserLockServerName);

            if (!uls.Connection.IsAllowed(UserLockRights.ViewAgentDistribution))
            {
                ThrowTerminatingError(new ErrorRecord(new ArgumentException("Failed because your account does not have UserLock permissions enough."), "FailedUserLockPermissionNotEnough", ErrorCategory.InvalidArgument, null));
                return;
            }

            uls.Refresh(ServerDataElement.AgentDistributionProperties);

            // Only a primary server is treated as having this configuration; other server types
            // get a warning and no output.
            if (uls.ServerType != ServerMode.Primary)
            {
                WriteWarning("No data for agent distribution configuration (the UserLock server is not a primary server");
                return;
            }


            if (!String.IsNullOrEmpty(Property))
            {
                // Looks the property up by reflection, ignoring case, so e.g. "-Property abc"
                // matches a property named Abc; the value is written and the loop ends at the
                // first match.
                foreach (var p in typeof(AgentDistributionProperties).GetProperties())
                {
                    if (String.Compare(p.Name, Property, true) == 0)
                    {
                        WriteObject(p.GetValue(uls.AgentDistributionProperties, null),true);
                        return;
                    }
                }
                return;
            }
            WriteObject(uls.AgentDistributionProperties,true);
        }
    }
}
