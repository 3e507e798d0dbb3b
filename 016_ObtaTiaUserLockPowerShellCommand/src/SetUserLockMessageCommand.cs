/*
 * Sets the text of customizable UserLock messages whose IDs match any of the given wildcard
 * patterns. ProcessRecord requires both Name and Value. Inside the callback given to
 * UlHelper.Invoke it then gets the server, checks the Messages right and builds one
 * case-insensitive pattern per distinct non-empty ID. Each message in uls.Messages whose MessageId
 * matches a pattern is confirmed through ShouldProcess and, unless Force is set, ShouldContinue.
 * It then gets Value assigned and SetInfo called, and PassThru writes it back.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Management.Automation;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    [Cmdlet(VerbsCommon.Set, "UserLockMessage", SupportsShouldProcess = true)]
    public class SetUserLockMessageCommand : SetUlCmdlet
    {
        /// <summary>
        /// Message ID patterns; "*" selects every message in uls.Messages.
        /// </summary>
        private string[] _messageIds;
        private string _value;

        #region Params

        [Parameter(Position = 0, ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = true)]
        [SuppressMessage("Microsoft.Design", "CA1819:PropertiesShouldNotReturnArrays")]
        [Alias("MessageID")]
        [ValidateNotNullOrEmpty]
        public string[] Name
        {
            get { return _messageIds; }
            set { _messageIds = value; }
        }

        [Alias("Text")]
        [Parameter(Position = 1)]
        [ValidateNotNullOrEmpty]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        #endregion

        protected override void ProcessRecord()
        {

            // Both parts are required: a missing Name, or a missing or empty Value, ends the
            // command before any connection is made.
            if (_messageIds == null || _messageIds.Length == 0 || _value == null || _value.Length == 0)
            {
                ErrorRecord er = new ErrorRecord(new System.ArgumentException(DonotrepeatManager.GetMessage("TypeMessageID_Text")), "FailedToSetMessage02",
                    ErrorCategory.InvalidArgument, null);
                ThrowTerminatingError(er);
                return;
            }

            UlHelper.Invoke(module =>
            {
                UserLockLibrary.UserLockServer uls = null;
                GetUls(ref uls, UserLockServerName);

                // Changing messages needs the Messages right; without it the command stops with a
                // terminating error.
                if (!uls.Connection.IsAllowed(UserLockLibrary.UserLockRights.Messages))
                {
                    ErrorRecord er = new ErrorRecord(new System.ArgumentException(DonotrepeatManager.GetMessage("YourNotAllowed")), "FailedUserLockPermissionNotEnough",
                        ErrorCategory.InvalidArgument, null);
                    ThrowTerminatingError(er);
                    return;
                }


                Dictionary<string, WildcardPattern> dictIds = new Dictionary<string, WildcardPattern>();
                foreach (string messageId in _messageIds)
                {
                    // An empty entry is reported through WriteError and skipped, so the other IDs
                    // still apply.
                    if (string.IsNullOrEmpty(messageId))
                    {
                        ErrorRecord er = new ErrorRecord(new System.ArgumentException(string.Format(CultureInfo.CurrentCulture, "{0} reason: \"{1}\".", DonotrepeatManager.GetMessage(@"YouMustTypeMessageID"), uls.Connection.LastMessage)), "FailedToSetMessage",
                            ErrorCategory.InvalidArgument, null);
                        WriteError(er);
                        continue;
                    }

                    // Repeated IDs produce one pattern. Matching ignores case, so "Logon*" also
                    // matches "LOGON1".
                    if (!dictIds.ContainsKey(messageId))
                    {
                        WildcardOptions options = WildcardOptions.Compiled |
                                                 WildcardOptions.CultureInvariant |
                                                 WildcardOptions.IgnoreCase;

                        WildcardPattern patternId = new WildcardPattern(messageId, options);
                        dictIds.Add(messageId, patternId);
                    }
                }

                Dictionary<string, WildcardPattern>.ValueCollection patterns = dictIds.Values;
                foreach (UserLockLibrary.Message message in uls.Messages)
                {
                    string messageId = message.MessageId;
                    WriteVerbose(
                        string.Format(CultureInfo.CurrentCulture, DonotrepeatManager.GetMessage("Attemptingtoretrievethecustomizablemessage"), messageId));

                    foreach (WildcardPattern patternId in patterns)
                    {
                        if (patternId.IsMatch(messageId))
                        {
                            WriteVerbose(string.Format(CultureInfo.CurrentCulture, DonotrepeatManager.GetMessage("Acquiredmessagename"), messageId));
                            //Retrieved messages are processed

                            if (!ShouldProcess(string.Format(CultureInfo.CurrentCulture, DonotrepeatManager.GetMessage("The_Customizable_Message"), messageId)))
                                continue;

                            if (!Force)
                            {
                                if (
                                    !ShouldContinue(
                                        string.Format(CultureInfo.CurrentCulture, DonotrepeatManager.GetMessage("PerformsetMessage"), messageId), null,
                                        ref yesToAll, ref noToAll))
                                {
                                    continue;
                                }
                            }

                            WriteVerbose(string.Format(DonotrepeatManager.GetMessage("Attemptingtosetthecustomizablemessage"), messageId));

                            // Every matched message receives the same Value, and SetInfo is called
                            // right after the assignment, once per message.
                            message.Value = Value;
                            message.SetInfo();

                            WriteDebug(string.Format(DonotrepeatManager.GetMessage("Sucessfullysetthecustomizablemessage"), messageId));                            
                            if (PassThru)
                            {
                                WriteObject(message, true);
                            }
                            // Stopping at the first matching pattern sets each message at most
                            // once, even when several patterns match its ID.
                            break;
                        }
                    }
                }
            });           
        }

    }
}
