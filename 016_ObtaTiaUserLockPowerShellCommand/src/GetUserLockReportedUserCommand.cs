/*
 * Writes the users reported by the server whose names match any of the given wildcard names. It
 * checks the session-view right, refreshes session data, warns and stops when no user is reported,
 * then tests each user against each distinct case-insensitive pattern and emits it at most once.
 */
using ObtaTia.UserLockLibrary;
using System.Collections.Generic;
using System.Globalization;
using System.Management.Automation;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    [Cmdlet(VerbsCommon.Get, "UserLockReportedUser")]
    public class GetUserLockReportedUserCommand : UlCmdlet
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

        protected override void ProcessRecord()
        {
            UserLockServer uls = null;
            GetUls(ref uls, UserLockServerName);

            if(!uls.Connection.IsAllowed(UserLockRights.UserSessionsView))
            {
                ThrowTerminatingError(new ErrorRecord(new System.ArgumentException("Failed because your account does not have UserLock permissions enough."), "FailedUserLockPermissionNotEnough", ErrorCategory.InvalidArgument, null));
                return;
            }

            uls.Refresh(ServerDataElement.UserSessions);
            
            // An empty list ends with a warning and no output, before any pattern is built.
            if(uls.AllReportedUsers.Count == 0)
            {
                WriteWarning("No reported user.");
                return;
            }

            // No names given means "*", so all reported users are returned.
            if(_name == null || _name.Length == 0)
                _name = new string[] { "*" };

            // Acquire names just once.
            var patterns = new Dictionary<string, WildcardPattern>();
            // Repeated names share one dictionary entry, so each distinct pattern is compiled only
            // once.
            foreach(var unpatternedName in _name)
                if(!patterns.ContainsKey(unpatternedName))
                {
                    const WildcardOptions patternOptions = WildcardOptions.CultureInvariant | WildcardOptions.IgnoreCase | WildcardOptions.Compiled;
                    var pattern = new WildcardPattern(unpatternedName, patternOptions);
                    patterns.Add(unpatternedName, pattern);
                }
            var patternsList = patterns.Values;

            foreach(var reportedUser in uls.AllReportedUsers)
            {
                var haystack = reportedUser.Name;
                WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Getting ReportedUser \"{0}\".", haystack));
                // A match writes the user and breaks, so a user matching several names appears
                // once.
                foreach(var pattern in patternsList)
                    if(pattern.IsMatch(haystack))
                    {
                        WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Acquired ReportedUser \"{0}\".", haystack));
                        WriteObject(reportedUser, true);
                        break;
                    }
            }
        }
    }
}
