/*
 * Writes the server's messages whose MessageId matches any of the given wildcard names to the
 * pipeline. It checks the Messages right, refreshes the message list, builds one case-insensitive
 * pattern per distinct name, and emits each message at most once.
 */
using ObtaTia.UserLockLibrary;
using System.Collections.Generic;
using System.Globalization;
using System.Management.Automation;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    [Cmdlet(VerbsCommon.Get, "UserLockMessage")]
    public class GetUserLockMessageCommand : UlCmdlet
    {
        private string[] _messageIds;
        [ValidateNotNullOrEmpty,
        Alias("MessageID"),
        Parameter(
            Position = 0,
            ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = true)]
        public string[] Name
        {
            get { return _messageIds; }
            set { _messageIds = value; }
        }


        protected override void ProcessRecord()
        {
            // No names given means "*", so every message is returned.
            if(_messageIds == null || _messageIds.Length == 0)
                _messageIds = new[] { "*" };

            var uls = default(UserLockServer);
            GetUls(ref uls, UserLockServerName);

            // A missing right stops the whole pipeline with a terminating error rather than
            // skipping one record.
            if(!uls.Connection.IsAllowed(UserLockRights.Messages))
            {
                ThrowTerminatingError(new ErrorRecord(new System.ArgumentException("Failed because your account does not have UserLock permissions enough."), "FailedUserLockPermissionNotEnough", ErrorCategory.InvalidArgument, null));
                return;
            }

            uls.Refresh(ServerDataElement.Messages);
            

            // Acquire names just once.
            var patterns = new Dictionary<string, WildcardPattern>();
            // The dictionary drops repeated names, so "a*", "a*" compiles one pattern and tests it
            // once per message.
            foreach(var unpatternedName in _messageIds)
                if(!patterns.ContainsKey(unpatternedName))
                {
                    const WildcardOptions patternOptions = WildcardOptions.CultureInvariant | WildcardOptions.IgnoreCase | WildcardOptions.Compiled;
                    var pattern = new WildcardPattern(unpatternedName, patternOptions);
                    patterns.Add(unpatternedName, pattern);
                }
            var patternsList = patterns.Values;

            foreach(var message in uls.Messages)
            {
                var haystack = message.MessageId;
                WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Getting message \"{0}\".", haystack));
                // The break ends the pattern loop after the first match, so a message such as
                // "LockWarning" matching both "Lock*" and "*warning" is written once.
                foreach(var pattern in patternsList)
                    if(pattern.IsMatch(haystack))
                    {
                        WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Acquired message \"{0}\".", haystack));
                        WriteObject(message, true);
                        break;
                    }
            }
        }
    }
}
