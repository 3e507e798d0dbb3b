/*
 * Base for cmdlets that run one server operation on a batch of sessions. Each ProcessRecord
 * records the command info, connects and checks the session-view right, then collects sessions
 * matching user, session or computer name patterns, or sessions passed in, and keeps those whose
 * type fits the derived class's filter and that pass ShouldProcess and ShouldContinue. The
 * universal key names of the kept sessions go to the derived ProcessActionSessions in one call,
 * framed by progress records. The _uls and _operationNotify fields are shared with derived classes
 * and with StopProcessing, which cancels the pending task.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Management.Automation;
using ObtaTia.UserLockLibrary;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    public abstract class SessionSetUlCmdlet : SetUlCmdlet
    {
        private string[] _userName;

        /// <summary>
        /// Unlike the other sets, this one is not mandatory, and it is the default set in the
        /// derived commands, so an empty value is rejected in GetSessionsProcessRecord instead.
        /// </summary>
        [ValidateNotNullOrEmpty,
        Alias("User"),
        Parameter(ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = true,
            ParameterSetName = "UserName")]
        public string[] UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        private string[] _name;

        [ValidateNotNullOrEmpty,
        Parameter(Mandatory = true,
            ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = true,
            ParameterSetName = "Name")]
        public string[] Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string[] _computerName;

        [ValidateNotNullOrEmpty,
        Parameter(Mandatory = true,
            ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = true,
            ParameterSetName = "ComputerName")]
        public string[] ComputerName
        {
            get { return _computerName; }
            set { _computerName = value; }
        }

        private Session[] _inputObjects;

        /// <summary>
        /// Bound only by value from the pipeline, not by property name, so only piped Session
        /// objects reach this set.
        /// </summary>
        [ValidateNotNullOrEmpty,
        Parameter(Mandatory = true,
            ValueFromPipeline = true,
            ParameterSetName = "InputObject")]
        public Session[] InputObject
        {
            get { return _inputObjects; }
            set { _inputObjects = value; }
        }


        /// <summary>
        /// Set at the start of each ProcessRecord; the confirmation prompt and the error IDs use
        /// its Verb, so it must be set before sessions are gathered.
        /// </summary>
        private CmdletInfo _cmdletInfo;
        /// <summary>
        /// Created before ProcessActionSessions runs, since derived classes pass it to
        /// ExecuteOperation and StopProcessing reads its TaskAsync.
        /// </summary>
        protected OperationNotify _operationNotify;
        protected UserLockServer _uls;

        /// <summary>
        /// Derived classes narrow this with a flags combination; a session is kept only if its
        /// SessionType shares at least one bit with it.
        /// </summary>
        protected virtual SessionType _filterSessionTypes { get { return SessionType.All; } }

        /// <summary>
        /// Rebuilt on every ProcessRecord, so each piped record leads to its own operation and its
        /// own PassThru output.
        /// </summary>
        private List<Session> _sessions;

        /// <summary>
        /// Fills _sessions and can end the pipeline with a terminating error for missing user
        /// names, missing rights or an unknown parameter set.
        /// </summary>
        protected void GetSessionsProcessRecord(SessionType filterSessionTypes = SessionType.All)
        {
            // Without -UserName the default set has nothing to match, so the command stops with an
            // EmptyUserName error.
            if(ParameterSetName == "UserName")
                if(_userName == null || _userName.Length == 0)
                {
                    ThrowTerminatingError(new ErrorRecord(new ArgumentException(@"You must type one or more user names to get their sessions. Wildcard characters are permited."), "EmptyUserName", ErrorCategory.InvalidArgument, null));
                    return;
                }

            // The connection is stored in _uls, which the derived operation and StopProcessing
            // later use.
            GetUls(ref _uls, UserLockServerName);

            if(!_uls.Connection.IsAllowed(UserLockRights.UserSessionsView))
            {
                ThrowTerminatingError(new ErrorRecord(new ArgumentException("Failed because your account does not have UserLock permissions enough."), "FailedUserLockPermissionNotEnough", ErrorCategory.InvalidArgument, null));
                return;
            }

            // Session data is refreshed before matching so AllSessions reflects the server's
            // current state.
            _uls.Refresh(ServerDataElement.UserSessions);

            WriteDebug(string.Format(CultureInfo.CurrentCulture, "Getting sessions from the \"{0}\" ParameterSetName.", ParameterSetName));
            var isAnyAllowed = false;

            _sessions = new List<Session>();
            switch(ParameterSetName)
            {
                case "Name":
                case "UserName":
                case "ComputerName":
                    // Build a list of WildcardPatterns.
                    string[] unpatternedNames;
                    // The parameter set decides both the list of names and, below, which session
                    // property is tested against them.
                    if(ParameterSetName == "Name")
                        unpatternedNames = _name;
                    else if(ParameterSetName == "UserName")
                        unpatternedNames = _userName;
                    else
                        unpatternedNames = _computerName;

                    // Repeated names collapse into one pattern; all patterns are case-insensitive
                    // and culture-invariant.
                    var patterns = new Dictionary<string, WildcardPattern>();
                    foreach(var unpatternedName in unpatternedNames)
                        if(!patterns.ContainsKey(unpatternedName))
                        {
                            var patternOptions = WildcardOptions.CultureInvariant | WildcardOptions.IgnoreCase | WildcardOptions.Compiled;
                            var pattern = new WildcardPattern(unpatternedName, patternOptions);
                            patterns.Add(unpatternedName, pattern);
                        }
                    var patternsList = patterns.Values;
                    foreach(var session in _uls.AllSessions)
                    {
                        string haystack;
                        if(ParameterSetName == "Name")
                            haystack = session.Name;
                        else if(ParameterSetName == "UserName")
                            haystack = session.UserName;
                        else
                            haystack = session.ComputerName;
                        WriteDebug(string.Format(CultureInfo.CurrentCulture, "Getting session \"{0}\".", haystack));
                        foreach(var pattern in patternsList)
                        {
                            if(pattern.IsMatch(haystack))
                            {
                                WriteDebug(string.Format(CultureInfo.CurrentCulture, "Acquired session \"{0}\".", haystack));

                                // A matching session whose type has no bit in the filter is
                                // skipped and noted in isAnyAllowed, which drives the warning at
                                // the end.
                                if((session.SessionType & filterSessionTypes) == SessionType.None)
                                {
                                    isAnyAllowed = true;
                                    break;
                                }

                                // Under -WhatIf ShouldProcess returns false, so no session is
                                // added and ProcessRecord ends with the "No session to ..." error.
                                if(ShouldProcess(string.Format(CultureInfo.CurrentCulture, "\"{0}\" session", session.KeyName)))
                                {
                                    // -Force skips the prompt; otherwise the yesToAll and noToAll
                                    // flags are passed by ref so a "Yes to All" or "No to All"
                                    // answer carries over to later prompts.
                                    if(!Force)
                                        if(!ShouldContinue(string.Format(CultureInfo.CurrentCulture, "{0} the \"{1}\" session.", _cmdletInfo.Verb, session.KeyName), null, ref yesToAll, ref noToAll))
                                            continue;
                                    // Accumulate the sessions to do the job.
                                    _sessions.Add(session);
                                    // Adding and then breaking means a session joins the batch at
                                    // most once, however many patterns it matches.
                                    break;
                                }
                            }
                        }
                    }
                    break;
                // Passed-in sessions skip pattern matching but get the same type filter and
                // confirmation steps.
                case "InputObject":
                    if(InputObject == null)
                        WriteDebug("No valid Session on input.");
                    else
                        foreach(var session in InputObject)
                        {
                            if((session.SessionType & filterSessionTypes) == SessionType.None)
                            {
                                isAnyAllowed = true;
                                continue; // ! Continue
                            }


                            var sessionName = session.KeyName;
                            if(ShouldProcess(string.Format(CultureInfo.CurrentCulture, "\"{0}\" session", sessionName)))
                            {
                                if(!Force)
                                    if(!ShouldContinue(string.Format(CultureInfo.CurrentCulture, "{0} the \"{1}\" session.", _cmdletInfo.Verb, sessionName), null, ref yesToAll, ref noToAll))
                                        continue;
                                // Accumulate the sessions to do the job.
                                _sessions.Add(session);
                            }
                        }
                    break;
                default:
                    ThrowTerminatingError(new ErrorRecord(new ArgumentException("Bad ParameterSetName"), "UnableToAccessUserLockSessionList", ErrorCategory.InvalidOperation, null));
                    return;
            }
            // The warning appears only when matches were excluded by type and none were kept;
            // ProcessRecord then still stops with the no-session error.
            if(isAnyAllowed && _sessions.Count == 0)
                WriteWarning(string.Format(CultureInfo.CurrentCulture, "This cmdlet supports only {0} sessions.", filterSessionTypes));
        }


        protected override void ProcessRecord()
        {
            // Must run before GetSessionsProcessRecord because the confirmation text there reads
            // _cmdletInfo.Verb.
            _cmdletInfo = (CmdletInfo)MyInvocation.MyCommand;

            WriteDebug(string.Format(CultureInfo.CurrentCulture, "\"{0}\" cmdlet.", _cmdletInfo.Name));

            GetSessionsProcessRecord(_filterSessionTypes);

            // With nothing to act on, for example in Lock-UserLockSession, this stops with ID
            // "NoSessionToLock" and message "No session to lock.".
            if(_sessions.Count == 0)
            {
                ThrowTerminatingError(new ErrorRecord(new IOException("No session to " + _cmdletInfo.Verb.ToLower() + "."), "NoSessionTo" + _cmdletInfo.Verb, ErrorCategory.ObjectNotFound, null));
                return;
            }

            // Prepare the sessions.
            var taskSessions = new string[_sessions.Count];
            for(var i = 0; i < taskSessions.Length; ++i)
                taskSessions[i] = _sessions[i].UniversalKeyName;

            try
            {
                WriteDebug(string.Format(CultureInfo.CurrentCulture, "Attempting to {0} the sessions.", _cmdletInfo.Verb.ToLower()));

                // The progress record takes its ID from the command info's hash code and starts at
                // 0 percent before the call.
                _operationNotify = new ComputerOperationNotify(this, _cmdletInfo);
                _operationNotify.ProgressRecord = new ProgressRecord(_cmdletInfo.GetHashCode(), string.Format(CultureInfo.CurrentCulture, "Activity: {0} userlock sessions.", _cmdletInfo.Verb.ToLower()), string.Format(CultureInfo.CurrentCulture, "Attempting to {0} sessions.", _cmdletInfo.Verb.ToLower()));
                _operationNotify.ProgressRecord.RecordType = ProgressRecordType.Processing;
                _operationNotify.ProgressRecord.PercentComplete = 0;
                WriteProgress(_operationNotify.ProgressRecord);

                // A false result is written as a non-terminating error carrying the connection's
                // last message, and the progress record is still completed.
                if(ProcessActionSessions(taskSessions))
                    WriteDebug(string.Format(CultureInfo.CurrentCulture, "Process action {0} userlock sessions done.", _cmdletInfo.Verb.ToLower()));
                else
                    WriteError(new ErrorRecord(new IOException(string.Format("Failed to complete {0} userlock sessions, last answer: {1}", _cmdletInfo.Verb.ToLower(), _uls.Connection.LastMessage)), "Error" + _cmdletInfo.Verb + "Computers", ErrorCategory.CloseError, null));

                _operationNotify.ProgressRecord.StatusDescription = string.Format(CultureInfo.CurrentCulture, "Activity: {0} userlock sessions done.", _cmdletInfo.Verb.ToLower());
                _operationNotify.ProgressRecord.RecordType = ProgressRecordType.Completed;
                WriteProgress(_operationNotify.ProgressRecord);
            } catch(Exception ex)
            {
                // Any exception is turned into a non-terminating error, so execution continues to
                // the PassThru step.
                WriteError(new ErrorRecord(new IOException(string.Format("Exception caught. {0}", ex)), "Error" + _cmdletInfo.Verb + "Sessions", ErrorCategory.InvalidResult, null));
            }
            

            // With -PassThru the gathered sessions are written even if the operation failed or
            // threw.
            if(PassThru)
            {
                WriteDebug(string.Format(CultureInfo.CurrentCulture, "Writing sessions to pipeline."));
                WriteObject(_sessions, true);
            }
        }

        /// <summary>
        /// Stops processing.
        /// </summary>
        protected override void StopProcessing()
        {
            // Get rid of current operation.
            if(_operationNotify != null && _operationNotify.TaskAsync != null)
                _uls.CancelAsyncTask(_operationNotify.TaskAsync);
        }

        /// <summary>
        /// Gets the kept sessions' universal key names and returns whether the server operation
        /// succeeded.
        /// </summary>
        protected abstract bool ProcessActionSessions(string[] sessions);
    }
}
