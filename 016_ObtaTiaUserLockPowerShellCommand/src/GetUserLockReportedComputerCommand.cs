/*
 * Writes the computers reported by the server whose names match any of the given wildcard names,
 * optionally keeping only workstations. It checks the session-view right, defaults the names to
 * "*", refreshes session data, and warns without output when the relevant list is empty. The
 * remaining computers are tested one by one against each distinct pattern, and each is written at
 * most once.
 */
using ObtaTia.UserLockLibrary;
using System.Collections.Generic;
using System.Globalization;
using System.Management.Automation;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    [Cmdlet(VerbsCommon.Get, "UserLockReportedComputer")]
    public class GetUserLockReportedComputerCommand : UlCmdlet
    {
        private string[] _name;

        [ValidateNotNullOrEmpty,
        Parameter(Position = 0,
            ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = true)]
        public string[] Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Set by the OnlyWorkstation switch; when true, computers whose IsWorkstation is false are
        /// skipped.
        /// </summary>
        private bool onlyWorkstation;
        [Parameter]
        public SwitchParameter OnlyWorkstation
        {
            get { return onlyWorkstation; }
            set { onlyWorkstation = value; }
        }


        protected override void ProcessRecord()
        {
            UserLockServer uls = null;
            GetUls(ref uls, UserLockServerName);

            if(!uls.Connection.IsAllowed(UserLockRights.UserSessionsView))
            {
                ThrowTerminatingError(new ErrorRecord(new System.ArgumentException("Failed because your account does not have UserLock permissions enough."), "FailedUserLockPermissionNotEnough", ErrorCategory.InvalidArgument, null));
                return;
            }
            
            // Names are defaulted only after the right check, so an unauthorized call ends before
            // any pattern work.
            if(_name == null || _name.Length == 0)
                _name = new string[] { "*" };

            // Acquire names just once.
            var patterns = new Dictionary<string, WildcardPattern>();
            foreach(var unpatternedName in _name)
                if(!patterns.ContainsKey(unpatternedName))
                {
                    const WildcardOptions patternOptions = WildcardOptions.CultureInvariant | WildcardOptions.IgnoreCase | WildcardOptions.Compiled;
                    var pattern = new WildcardPattern(unpatternedName, patternOptions);
                    patterns.Add(unpatternedName, pattern);
                }
            var patternsList = patterns.Values;

            uls.Refresh(ServerDataElement.UserSessions);
            // && binds tighter than ||, so this reads (switch set and ReportedMachinesSimple
            // empty) or (switch not set and ReportedMachines empty); with the switch set only the
            // simple list's count decides the warning.
            if(onlyWorkstation && uls.ReportedMachinesSimple.Count == 0 || !onlyWorkstation && uls.ReportedMachines.Count == 0)
            {
                WriteWarning("No reported computer.");
                return;
            }
            // Iteration always uses ReportedMachines, even with the switch set; workstations are
            // picked by the IsWorkstation check below.
            foreach(var reportedComputer in uls.ReportedMachines)
            {
                var haystack = reportedComputer.Name;
                // Skipped computers go only to the debug stream, not to the warning or error
                // streams.
                if(onlyWorkstation && !reportedComputer.IsWorkstation)
                {
                    WriteDebug(string.Format(CultureInfo.CurrentCulture, "The \"OnlyWorkstation\" switch was set and the \"{0}\" computer is not a workstation so it won't be returned here.", haystack));
                    continue; // ! Continue
                }
                WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Getting computer \"{0}\".", haystack));
                // The first matching pattern writes the computer and breaks, so overlapping
                // patterns never return it twice.
                foreach(var pattern in patternsList)
                    if(pattern.IsMatch(haystack))
                    {
                        WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Acquired computer \"{0}\".", haystack));
                        WriteObject(reportedComputer, true);
                        break;
                    }
            }
        }
    }
}
