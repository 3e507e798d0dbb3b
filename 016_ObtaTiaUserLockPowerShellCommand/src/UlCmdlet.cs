/*
 * Provides the base for the server cmdlets and the agent distribution listing command.
 * UlCmdlet.GetUls works out which server to use and reuses or opens a connection. It caches the
 * connection and name in the session variables UserLockServer and UserLockServerName, so later
 * commands in the same session can share them. PropertyPrecondition rejects property names the
 * target type lacks. GetUserLockAgentDistributionCommand connects through GetUls, checks the view
 * right, refreshes the agent list and writes each agent whose type is selected and whose name
 * matches any of the given wildcard patterns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Management.Automation;
using System.Management.Automation.Provider;
using ObtaTia.UserLockLibrary;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    public abstract class UlCmdlet : PSCmdlet
    {
        /// <summary>
        /// Empty until given; GetUls overwrites it with the connected server's name.
        /// </summary>
        private string _userLockServerName = "";

        [Parameter]
        [ValidateNotNullOrEmpty]
        public string UserLockServerName
        {
            get { return _userLockServerName; }
            set { _userLockServerName = value; }
        }

        /// <summary>
        /// Fills uls with a connected server object or ends the command with a terminating error.
        /// It returns true only when the cached session object for the same server was already
        /// connected and is reused as is; a new or reconnected connection returns false.
        /// </summary>
        public bool GetUls(ref UserLockServer uls, string ulsn)
        {
            // Without an explicit name, the session variable UserLockServerName is consulted,
            // whether it holds a plain string or a PSObject (whose string form is used); an empty
            // value is ignored.
            if (String.IsNullOrEmpty(ulsn))
            {
// Let see if UserLockServerName is definied as a variable:

                object v = SessionState.PSVariable.GetValue("UserLockServerName");

                if (v != null)
                {
                    Type vt = v.GetType();
                
                    if (vt == typeof(PSObject))
                    {
                        PSObject pso = (PSObject)v;

                        if (pso.TypeNames[0].GetType() == typeof(string))
                        {
                            String s = v.ToString();
                            if (!String.IsNullOrEmpty(s)) ulsn = s;
                        }
                    }
                    else if (vt == typeof(string))
                    {
                        String s = (string)v;
                        if (!String.IsNullOrEmpty(s)) ulsn = s;
                    }
                }
            }
            
            // Falls back to "." when neither the parameter nor the session variable supplies a
            // name.
            if (string.IsNullOrEmpty(ulsn)) ulsn = ".";

            if (String.IsNullOrEmpty(ulsn))
            {
                ThrowTerminatingError(new ErrorRecord(new ArgumentException("You must type the name of the UserLock server."), "EmptyUserLockServerName", ErrorCategory.InvalidArgument, null));
                return false;
            }

            uls = null;

            bool reconect = false;
            bool result = false;

//
// Let see if UserLockServer is definied as a variable:
//

            object o = SessionState.PSVariable.GetValue("UserLockServer");
            // The cached object is reused only if it is a UserLockServer whose ServerName equals
            // the requested name, ignoring case; e.g. a cached "SRV1" serves a request for "srv1",
            // while "srv2" opens a new connection.
            if (o == null || o.GetType() != typeof(UserLockServer) ||
                String.Compare(((UserLockServer)o).ServerName, ulsn, true) != 0)
            {
                uls = new UserLockServer(ulsn);

                if (!uls.Connected)
                {
                    ThrowTerminatingError(new ErrorRecord(uls.ConnectionException, "ConnectionFailed", ErrorCategory.OpenError, null));
                    return false;
                }

                // A newly opened connection must also pass the server's maintenance check before
                // it is used.
                if (!uls.IsMaintenanceSufficient(new DateTime(2013, 5, 15)))
                {
                    ThrowTerminatingError(new ErrorRecord(new ArgumentException("Maintenance is over! Please renew it sending e-mail to info@vendor.example."), "Maintenance is over!", ErrorCategory.InvalidArgument, null));
                    return false;
                }

                reconect = true;

            }
            else
            {
                uls = (UserLockServer)o;
                // A cached but disconnected object is refreshed and reconnected in place, and then
                // cached again below like a new one.
                if (!uls.Connected)
                {
                    uls.Refresh(ServerDataElement.Summary);
                    uls.Reconnect();
                    reconect = true;
                }
                else
                {
                    result = true;
                }
            }
            
            if (uls == null)
            {
                ThrowTerminatingError(new ErrorRecord(new ArgumentException("You must type the name of the UserLock server."), "EmptyUserLockServerName", ErrorCategory.InvalidArgument, null));
                return result;
            }

            // Covers a reconnect that did not succeed.
            if (!uls.Connected)
            {
                ThrowTerminatingError(new ErrorRecord(new System.IO.IOException("Failed to connect to the UserLock server."), "FailedToConnectToTheUserLockServer", ErrorCategory.ObjectNotFound, null));
                return result;
            }

            UserLockServerName = uls.ServerName;

            // Session variables are rewritten only when the connection is new or was reconnected.
            if (!reconect)
            {
                WriteDebug("No need to set the UserLockServer variable because it is already set with the latest initialized UserLock server.");
                return result;
            }
            
            SessionState.PSVariable.Set("UserLockServer", uls);
            SessionState.PSVariable.Set("UserLockServerName", ulsn);
                
            return false;
        }
        
        /// <summary>
        /// Ends the command with a terminating error when type has no public property whose name
        /// equals Property, ignoring case; an empty name or a null type is accepted without
        /// checking.
        /// </summary>
        public void PropertyPrecondition(string Property, Type type)
        {
            if (String.IsNullOrEmpty(Property) || type == null) return;

            bool Found = false;

            foreach (var p in type.GetProperties())
            {
                if (String.Compare(p.Name, Property, true) == 0)
                {
                    Found = true;
                    break;
                }
            }
            if (!Found)
            {
                ThrowTerminatingError(new ErrorRecord(new ArgumentException("Invalid property name, please specify a valid one."), "InvalidPropertyName", ErrorCategory.InvalidArgument, null));
            }
        }
    }



    [Cmdlet(VerbsCommon.Get, "UserLockAgentDistribution")]
    public class GetUserLockAgentDistributionCommand : UlCmdlet
    {
        [ValidateNotNullOrEmpty]
        [Parameter(Position = 0, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Alias(new string[] { "MachineName", "ComputerName" })]
        public string[] Name
        {
            get { return _names; }
            set { _names = value; }
        }
        private string[] _names;

        [Parameter]
        [Alias(new string[] { "Type" })]
        public AgentType[] AgentType
        {
            get { return _agentType; }
            set { _agentType = value; }
        }
        private AgentType[] _agentType;

        protected override void ProcessRecord()
        {
            // Missing names default to "*", which matches every agent.
            if (_names == null || _names.Length == 0) _names = new string[] { "*" };

            // Missing types default to a one-element array holding the enum's default value.
            if (_agentType == null || _agentType.Length == 0) _agentType = new AgentType[1];
            // Only a lone DC is rejected; a combination that includes DC passes.
            if (_agentType.Length == 1 && _agentType[0] == UserLockLibrary.AgentType.DC)
            {
                ThrowTerminatingError(new ErrorRecord(new ArgumentException("Parameter AgentType must be Desktop, RRAS, IAS, IIS or a combination of them."), "InvalidAgentType", ErrorCategory.InvalidArgument, null));
                return;
            }

            UserLockServer uls = null;

            GetUls(ref uls, UserLockServerName);

            if (!uls.Connection.IsAllowed(UserLockRights.ViewAgentDistribution))
            {
                ThrowTerminatingError(new ErrorRecord(new ArgumentException("Failed because your account does not have UserLock permissions enough."), "FailedUserLockPermissionNotEnough", ErrorCategory.InvalidArgument, null));
                return;
            }

            uls.Refresh(ServerDataElement.AgentDistribution);

            // An empty agent list produces a warning and no output.
            if (uls.AgentDistribution.Count == 0)
            {
                WriteWarning("No data for agent distribution (the UserLock server may be in standalone Terminal Server configuration).");
                return;
            }



            // Duplicate patterns are compiled once; matching ignores case and culture.
            var wildcardDictionary = new Dictionary<string, WildcardPattern>();

            foreach (var n in _names)
            {
                if (!wildcardDictionary.ContainsKey(n))
                {
                    var options = WildcardOptions.Compiled | WildcardOptions.CultureInvariant | WildcardOptions.IgnoreCase;
                    var wildcard = new WildcardPattern(n, options);
                    wildcardDictionary.Add(n, wildcard);
                }
            }

            var pattern = wildcardDictionary.Values;

            foreach (var m in uls.AgentDistribution)
            {
                // Agents whose type is not in _agentType are skipped before any name matching.
                if (Array.IndexOf(_agentType, m.AgentType) != -1)
                {
                    string MachineName = m.Name;

                    WriteVerbose(String.Format(CultureInfo.CurrentCulture, "Getting computer \"{0}\".", MachineName));                    

                    // The first matching pattern writes the agent and stops the loop, so an agent
                    // matched by several patterns, e.g. "PC*" and "*1" for PC1, is written once.
                    foreach (WildcardPattern p in pattern)
                    {
                        if (p.IsMatch(MachineName))
                        {
                            WriteVerbose(String.Format(CultureInfo.CurrentCulture, "Acquired computer \"{0}\".", MachineName));
                            WriteObject(m, true);
                            break;
                        }
                    }                    
                }
            }
        }
    }
}
