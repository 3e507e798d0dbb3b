/*
 * Base for cmdlets that change computers, which accepts its targets either as name patterns (Name
 * set) or as machine state objects (InputObject set) and resolves them into _computers.
 * GetComputersProcessRecord checks the input, connects through GetUls, checks the
 * agent-distribution view right, refreshes the agent list and fills _computers. Subclasses then
 * act on that list using the shared _uls, _cmdletInfo and _operationNotify fields.
 * FindMachineStateByComputerName is a predicate whose target must first be placed in
 * ComputerNametoFind.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Management.Automation;
using ObtaTia.UserLockLibrary;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    public abstract class ComputerSetUlCmdlet : SetUlCmdlet
    {
        #region OuterInterface

        private string[] _name;

        [Parameter(Position = 0, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, ParameterSetName = "Name")]
        [Alias(new string[] { "Computer", "ComputerName" })]
        [ValidateNotNullOrEmpty]
        public string[] Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private MachineState[] _inputObjects;

        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "InputObject")]
        public MachineState[] InputObject
        {
            get { return _inputObjects; }
            set { _inputObjects = value; }
        }

        /// <summary>
        /// Compares the machine name with ComputerNametoFind, ignoring case; an unset or empty
        /// target matches nothing, so a search over _computers finds no item.
        /// </summary>
        protected bool FindMachineStateByComputerName(MachineState m)
        {
            if (String.IsNullOrEmpty(ComputerNametoFind)) return false;
            return (String.Compare(m.MachineName, ComputerNametoFind, true) == 0);
        }

        /// <summary>
        /// Shared with subclasses: _uls is filled by GetComputersProcessRecord, and the other two
        /// are left for the subclass to assign.
        /// </summary>
        protected CmdletInfo _cmdletInfo;
        protected UserLockServer _uls;
        protected OperationNotify _operationNotify;

        /// <summary>
        /// Rebuilt from scratch on every GetComputersProcessRecord call, so it holds only the
        /// targets of the current pipeline record.
        /// </summary>
        protected List<MachineState> _computers = new List<MachineState>();
        protected string ComputerNametoFind;

        protected void GetComputersProcessRecord()
        {
            // Name-set input is checked before any connection is made, so an empty name list fails
            // without contacting the server.
            if (ParameterSetName == "Name")
            {
                if (this._name == null || this._name.Length == 0)
                {
                    ThrowTerminatingError(new ErrorRecord(new ArgumentException("You must supply one or more computer names. Wildcard characters are permited."), "EmptyNames", ErrorCategory.InvalidArgument, null));
                    return;
                }
            }

            // Fills _uls with a connected server object, reusing the session's cached one when it
            // matches; connection failures end the command inside GetUls.
            GetUls(ref _uls, UserLockServerName);

            if (!_uls.Connection.IsAllowed(UserLockRights.ViewAgentDistribution))
            {
                ThrowTerminatingError(new ErrorRecord(new ArgumentException("Failed because your account does not have UserLock permissions enough."), "FailedUserLockPermissionNotEnough", ErrorCategory.InvalidArgument, null));
                return;
            }

            // Reloads the agent list so that name patterns are matched against current data rather
            // than whatever the cached server object last held.
            _uls.Refresh(ServerDataElement.AgentDistribution);

            WriteVerbose(String.Format(CultureInfo.CurrentCulture, "Getting computers from the \"{0}\" ParameterSetName.", ParameterSetName));

            _computers = new List<MachineState>();

            switch (ParameterSetName)
            {
                case "InputObject":

                    // A null InputObject is reported verbosely and leaves _computers empty instead
                    // of failing.
                    if (InputObject == null)
                    {
                        WriteVerbose("No valid machine state on input.");
                        break;
                    }
                    foreach (MachineState n in InputObject)
                    {
                        _computers.Add(n);
                    }
                    break;

                case "Name":
                    WriteVerbose("Getting computers from the \"Name\" ParameterSetName.");
                    if (_name != null && _name.Length > 0)
                    {

                        // Keyed by the raw pattern text, so duplicate names produce a single
                        // compiled, case-insensitive pattern; e.g. "PC*" given twice yields one
                        // entry.
                        var wildcardDictionary = new Dictionary<string, WildcardPattern>();

                        foreach (var n in _name)
                        {
                            if (!wildcardDictionary.ContainsKey(n))
                            {
                                var options = WildcardOptions.Compiled | WildcardOptions.CultureInvariant | WildcardOptions.IgnoreCase;
                                var wildcard = new WildcardPattern(n, options);
                                wildcardDictionary.Add(n, wildcard);
                            }
                        }

                        var pattern = wildcardDictionary.Values;

                        foreach (var m in _uls.AgentDistribution)
                        {

                            String MachineName = m.MachineName;

                            WriteVerbose(String.Format(CultureInfo.CurrentCulture, "Getting computer \"{0}\".", MachineName));

                            // Stops at the first matching pattern, so a machine matched by several
                            // patterns is added only once.
                            foreach (WildcardPattern p in pattern)
                            {
                                if (p.IsMatch(MachineName))
                                {
                                    WriteVerbose(String.Format(CultureInfo.CurrentCulture,"Acquired computer name \"{0}\".", MachineName));
                                    _computers.Add(m);
                                    break;
                                }
                            }                          
                        }
                    }
                    break;
                
                // Any other parameter set name ends the command with a terminating error.
                default:
                    ThrowTerminatingError(new ErrorRecord(new ArgumentException("Bad ParameterSetName"), "UnableToAccessUserLockAgentDistributionList", ErrorCategory.InvalidOperation, null));
                    break;
            }
        }
    }
    #endregion
}
