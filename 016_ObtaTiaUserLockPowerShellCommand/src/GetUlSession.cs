using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Management.Automation;
using ObtaTia.UserLockLibrary;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    /// <summary>
    /// The SessionUlCmdlet class abstract contains attributes, methods and features
    /// which are necessary to build cmdlets managing sessions with the "basic" command-line interface.
    /// </summary>
    public abstract class SessionUlCmdlet : UlCmdlet
    {
        protected string[] _userName;

        /// <summary>
        /// Sets the session user name that you want to get. Wildcard characters are permitted
        /// if the wildcard characters are between quotes ('' or "", not '‘’ or “”) or if the Name parameter is used.
        /// The user name parameter name is optional. You can type `"UserName"` or `"U"`.
        /// </summary>
        /// <value>
        /// An array of the session user names you want to get.
        /// </value>
        [Parameter(ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 0, ParameterSetName = "UserName")]
        [ValidateNotNullOrEmpty()]
        public string[] UserName
        {
            get
            {
                return _userName;
            }

            set
            {
                _userName = value;
            }
        }

        protected string[] _name;

        /// <summary>
        /// Sets the session name that you want to get. Wildcard characters are permitted
        /// if the wildcard characters are between quotes ('' or "", not '‘’ or “”).
        /// The parameter name is mandatory. You can type `"Name"` or `"N"`.
        /// </summary>
        /// <value>
        /// An array of session names you want to get.
        /// </value>
        [Parameter(ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Mandatory = true, ParameterSetName = "Name")]
        [ValidateNotNullOrEmpty()]
        public string[] Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
            }
        }

        protected string[] _computerName;

        /// <summary>
        /// Sets the computer name of the session that you want to get. Wildcard characters are permitted
        /// if the wildcard characters are between quotes ('' or "", not '‘’ or “”) or if the Name parameter is used.
        /// You must use the `-`C`omputerName` parameter name.
        /// You cannot type `"C"` to note the `-`C`omputerName` parameter because there are conflicts with the `-C`ommon `C`ommand `P`arameters.
        /// </summary>
        /// <value>
        /// An array of the computer names from the session you want to get.
        /// </value>
        [Parameter(ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Mandatory = true, ParameterSetName = "ComputerName")]
        [ValidateNotNullOrEmpty()]
        public string[] ComputerName
        {
            get
            {
                return _computerName;
            }

            set
            {
                _computerName = value;
            }
        }

        /// <summary>
        /// Shared body of the Get cmdlets. A session is written at most once, after it passes the
        /// type mask and at least one name pattern for the active parameter set.
        /// </summary>
        protected void GetSessionsProcessRecord(SessionType sessionType)
        {
            // Without any user name, all the sessions are wanted.
            if (ParameterSetName == "UserName")
            {
                // With the default "UserName" set and nothing bound, the array is null. "*" then
                // matches every user name, so a plain call lists all sessions.
                if (_userName == null || _userName.Length == 0)
                {
                    _userName = new string[] { "*" };
                }
            }

            // Geting the UserLock server object.
            UserLockServer uls = null;
            // GetUls fills uls through the ref argument, and the calls below dereference it.
            GetUls(ref uls, UserLockServerName);

            // Check the UserLock rights for the given user.
            // The given user is the current user (WindowsIdentity.GetCurrent()) if the cmdlet is running locally,
            // or the UserLockServerCredential user if the cmdlet is running remotely.
            if (!uls.Connection.IsAllowed(UserLockRights.UserSessionsView))
            {
                // ThrowTerminatingError throws. The return after it is never reached at run time.
                ThrowTerminatingError(
                    new ErrorRecord(
                        new ArgumentException("Failed because your account does not have UserLock permissions enough."),
                        "FailedUserLockPermissionNotEnough",
                        ErrorCategory.InvalidArgument,
                        null
                    )
                );

                return;
            }

            // Retrieves the currently connected user sessions with the UserLock server.
            // This call requests for password changed informations too.
            uls.Refresh(ServerDataElement.UserSessions | ServerDataElement.UserPasswordChangedDate);

            // An empty list ends the record with a warning instead of an error, so the pipeline
            // keeps running.
            if (uls.AllSessions.Count == 0)
            {
                WriteWarning("No session.");
                return;
            }

            WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Getting sessions of type \"{0}\".", sessionType));

            String[] targetsName;

            // ParameterSetName picks which argument array holds the patterns. The switch at 186
            // must pick the matching session field.
            switch (ParameterSetName)
            {
                case "Name":
                    targetsName = _name;
                    break;
                case "UserName":
                    targetsName = _userName;
                    break;
                case "ComputerName":
                    targetsName = _computerName;
                    break;
                default:
                    ThrowTerminatingError(
                        new ErrorRecord(
                            new ArgumentException("Bad ParameterSetName"),
                            "UnableToAccessUserLockSessionList",
                            ErrorCategory.InvalidOperation,
                            null
                        )
                    );

                    // The compiler does not know that ThrowTerminatingError always throws. This
                    // return keeps targetsName definitely assigned for the loop below.
                    return;
            }

            WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Getting sessions from the \"{0}\" ParameterSetName.", ParameterSetName));

            // Keyed by the raw pattern text, so repeated arguments build only one pattern.
            Dictionary<string, WildcardPattern> parameterElementWildcardPatterns = new Dictionary<string, WildcardPattern>();

            foreach (string targetName in targetsName)
            {
                // Dictionary.Add throws on a duplicate key. For example, -UserName bob,bob would
                // fail without this check.
                if (!parameterElementWildcardPatterns.ContainsKey(targetName))
                {
                    // Matching ignores case and culture, so "ADMIN*" matches "administrator".
                    WildcardOptions wildcardOptions = WildcardOptions.Compiled | WildcardOptions.CultureInvariant | WildcardOptions.IgnoreCase;
                    var parameterElementWildcardPattern = new WildcardPattern(targetName, wildcardOptions);
                    parameterElementWildcardPatterns.Add(targetName, parameterElementWildcardPattern);
                }
            }

            foreach (Session session in uls.AllSessions)
            {
                // SessionType is used as a bit mask. A session passes when it shares at least one
                // bit with the requested mask, not only on an exact match.
                if ((sessionType & session.SessionType) != 0)
                {
                    String targetName;

                    switch (ParameterSetName)
                    {
                        case "Name":
                            targetName = session.Name;
                            break;
                        case "UserName":
                            targetName = session.UserName;
                            break;
                        case "ComputerName":
                            targetName = session.ComputerName;
                            break;
                        default:
                            ThrowTerminatingError(
                                new ErrorRecord(
                                    new ArgumentException("Bad ParameterSetName"),
                                    "UnableToAccessUserLockSessionList",
                                    ErrorCategory.InvalidOperation,
                                    null
                                )
                            );

                            // Never reached at run time. It keeps targetName definitely assigned
                            // for the compiler.
                            return;
                    }

                    WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Getting session \"{0}\".", targetName));

                    // The patterns are ORed. The first one that matches decides, and the rest are
                    // skipped.
                    foreach (WildcardPattern parameterElementWildcardPattern in parameterElementWildcardPatterns.Values)
                    {
                        if (parameterElementWildcardPattern.IsMatch(targetName))
                        {
                            WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Acquired session \"{0}\".", targetName));

                            // With enumerateCollection true, the session is written as a single
                            // pipeline item unless it is itself enumerable.
                            WriteObject(session, true);
                            // Without this break, a session matching both "a*" and "*z" would be
                            // written twice.
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The GetUserLockSessionCommand class retrieves the session list with the following features/constraints:
    /// 1 - Gathers information about the user sessions on Windows based computers.
    /// 2 - Gathers information from computers on your local network which have the UserLock client-side component installed.
    /// 3 - Gathers Roaming Desktop Sessions, which means detecting the last session on any computer, with no reported session on it.
    /// 4 - Gathers informations about RAS (WiFi / VPN) sessions if enabled from UserLock.
    /// 5 - Gathers informations about IIS sessions if IIS sessions are logged from UserLock or from DataPerformer.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "UserLockSession", DefaultParameterSetName = "UserName")]
    public class GetUserLockSessionCommand : SessionUlCmdlet
    {
        SessionType[] _sessionType;

        /// <summary>
        /// Sets the session type that you want to get. This is an optional parameter.
        /// The default value is All, the complete list.
        /// </summary>
        /// <value>Type of the session you want to get.</value>
        [Parameter()]
        [Alias("Type")]
        public SessionType[] SessionType
        {
            get
            {
                return _sessionType;
            }

            set
            {
                _sessionType = value;
            }
        }

        /// <summary>
        /// All requested types are ORed into one mask, so -SessionType Workstation,Ras asks for
        /// either kind in a single pass.
        /// </summary>
        protected override void ProcessRecord()
        {
            // Default sessionType value is 'All'.
            if (_sessionType == null || _sessionType.Length == 0)
            {
                // Null or empty means every type.
                _sessionType = new SessionType[] { ObtaTia.UserLockLibrary.SessionType.All };
            }

            // A new enum value is zero, the identity for the OR below.
            SessionType currentSessionType = new SessionType();

            foreach (SessionType sessionType in _sessionType)
            {
                currentSessionType |= sessionType;
            }

            // Rejects a mask that shares no bit with All, and any mask carrying a bit outside All.
            // Both are possible when integers are cast to SessionType.
            if ((currentSessionType & ObtaTia.UserLockLibrary.SessionType.All) == 0 || (currentSessionType & ~ObtaTia.UserLockLibrary.SessionType.All) != 0)
            {
                ThrowTerminatingError(
                    new ErrorRecord(
                        new ArgumentException("SessionType parameter must be Workstation, Terminal, Interactive, IIS, RAS, All or a combination of them."),
                        "InvalidSessionType",
                        ErrorCategory.InvalidArgument,
                        null
                    )
                );

                return;
            }

            GetSessionsProcessRecord(currentSessionType);
        }
    }

    /// <summary>
    /// You can simulate a new session event for the given user name, without really locking the user.
    /// This can be useful to test if the UserLock server will lock the user for the specified session.
    /// If it is about the first login you will see (can be useful for debug proposition but needs a
    /// UserLock password reset information refresh, which is not done for now). If you want te be sure
    /// you will have the right result, you can refresh or wait for an automatic refresh.
    /// </summary>
    [Cmdlet(VerbsDiagnostic.Test, "UserLockSession")]
    public class TestUserLockSessionCommand : UlCmdlet
    {
        /// <summary>
        /// Unlike the Get cmdlet, this one takes a single type. Combined flags are rejected at 420.
        /// </summary>
        SessionType _sessionType = SessionType.Workstation;

        /// <summary>
        /// You can add an existing login or create a new login. This is an optional parameter.
        /// The default value is Workstation.
        /// </summary>
        /// <value>Type of the login / on of the pseudo session you want to add.</value>
        [Parameter()]
        [Alias("Type")]
        public SessionType SessionType
        {
            get
            {
                return _sessionType;
            }

            set
            {
                _sessionType = value;
            }
        }

        /// <summary>
        /// Tick 0 equals default(DateTime). It marks "not given" and is replaced by the current
        /// time at 509.
        /// </summary>
        DateTime _dateTime = new DateTime(0L);

        [Parameter()]
        public DateTime DateTime
        {
            get
            {
                return _dateTime;
            }

            set
            {
                _dateTime = value;
            }
        }

        string[] _userName;

        /// <summary>
        /// Sets the session ‘user name’ you want to add. Wildcard characters are permitted if the wildcard
        /// characters are between quotes ('' or "", not '‘’ or “”) or if the Name parameter is used. The
        /// user name parameter name is mandatory. You can type `"UserName"` or `"U"`. The default value is `"$null"`.
        /// </summary>
        /// <value>An array of the session user names you want to add / simulate a new login.</value>
        [Parameter(ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, ParameterSetName = "UserName")]
        [ValidateNotNullOrEmpty()]
        public String[] UserName
        {
            get
            {
                return _userName;
            }

            set
            {
                _userName = value;
            }
        }

        /// <summary>
        /// These fields start as empty strings and are passed as empty strings when not given,
        /// never as null.
        /// </summary>
        string _computerName = "";

        [Parameter()]
        public String ComputerName
        {
            get
            {
                return _computerName;
            }

            set
            {
                _computerName = value;
            }
        }

        string _clientName = "";

        [Parameter()]
        public String ClientName
        {
            get
            {
                return _clientName;
            }

            set
            {
                _clientName = value;
            }
        }

        string _clientIps = "";

        [Parameter()]
        public String ClientIps
        {
            get
            {
                return _clientIps;
            }

            set
            {
                _clientIps = value;
            }
        }

        protected override void ProcessRecord()
        {
            // Default sessionType value is 'Workstation'.
            if (_sessionType == 0)
            {
                _sessionType = SessionType.Workstation;
            }

            // Only one concrete type is accepted here. Interactive, All and any combination fail,
            // because the server test takes one session kind.
            if (_sessionType != SessionType.Workstation && _sessionType != SessionType.Terminal && _sessionType != SessionType.RAS && _sessionType != SessionType.IIS)
            {
                ThrowTerminatingError(
                    new ErrorRecord(
                        new ArgumentException("SessionType parameter must be Workstation, Terminal, RAS (Wi-Fi / VPN) or IIS."),
                        "InvalidSessionType",
                        ErrorCategory.InvalidArgument,
                        null
                    )
                );

                return;
            }

            TestSessionsProcessRecord(_sessionType);
        }

        /// <summary>
        /// Sends one simulated logon to the server and writes the server's answer string to the
        /// pipeline. The error code and isAllowed appear only in verbose output. The return value
        /// is always 0.
        /// </summary>
        private int TreateOneElement(UserLockServer uls, String userName, String computerName, String clientName, String clientIps, SessionType sessionType, DateTime dateTime)
        {
            WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Testing a new session: the ParameterSet name is \"{0}\", the user name is \"{1}\", the session type is \"{2}\".", ParameterSetName, userName, sessionType));

            String userLockAnswer = "";
            bool isAllowed = true;

            // Gets the effective restrictions of the specified user (userName).
            int errorCode = uls.TestUserLockSession(userName, computerName, clientName, clientIps, sessionType, dateTime, out isAllowed, out userLockAnswer);

            WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Testing a new session: the error code is \"{0}\", the answer of the UserLock server is \"{1}\", the isAllowed is \"{2}\".", errorCode, userLockAnswer, isAllowed));

            // The answer text is the only object output per user.
            WriteObject(userLockAnswer, true);

            return 0;
        }

        /// <summary>
        /// Names without wildcards are tested directly. Wildcard names are resolved against the
        /// server's reported users, which needs the Reports right and a refresh. Returns 1 only
        /// when there are no sessions.
        /// </summary>
        protected int TestSessionsProcessRecord(SessionType sessionType)
        {
            // We want to test all sessions at once (all UserName elements), but usually with one element only.
            // We don't use UserLock for the "UserLockServer" ParameterSet, because it does not interrogate the
            // UserLock server about just one user, but works as a filter on a retrieved session list.
            // Using UserLock for just one element is faster than retrieving the complete session list and only
            // iterates with the test method on the given user.
            if (ParameterSetName != "UserName")
            {
                // The command declares only the "UserName" set, so this guard only matters if
                // another set is added.
                ThrowTerminatingError(
                    new ErrorRecord(
                        new ArgumentException("UnmanagedParameterSetName"),
                        "That parameter set is not managed.",
                        ErrorCategory.InvalidArgument,
                        null
                    )
                );
            }

            // At least one user name must be provided.
            if (_userName == null || _userName.Length == 0)
            {
                ThrowTerminatingError(
                    new ErrorRecord(
                        new ArgumentException("You must type at least one user name."),
                        "EmptyUserName",
                        ErrorCategory.InvalidArgument,
                        null
                    )
                );
            }

            // Get the UserLockServer object.
            UserLockServer uls = null;
            GetUls(ref uls, UserLockServerName);

            String computerName = "";
            if (!String.IsNullOrEmpty(ComputerName))
            {
                computerName = ComputerName;
            }

            String clientName = "";
            if (!String.IsNullOrEmpty(ClientName))
            {
                clientName = ClientName;
            }

            String clientIps = "";
            if (!String.IsNullOrEmpty(ClientIps))
            {
                clientIps = ClientIps;
            }

            // Default dateTime value is DateTime.Now.
            DateTime dateTime = (_dateTime == default(DateTime) ? DateTime.Now : _dateTime);

            Dictionary<string, WildcardPattern> parameterElementWildcardPatterns = new Dictionary<string, WildcardPattern>();

            foreach (string userName in _userName)
            {
                // The parameter validation rejects a null or empty array, but not an empty element
                // within it. Such an element is skipped.
                if (userName.Length == 0)
                {
                    WriteDebug("The currently browsed iteration is empty, so go to the next iteration.");
                    continue;
                }

                // A literal name goes straight to the server, with no rights check and no session
                // refresh.
                if (!WildcardPattern.ContainsWildcardCharacters(userName))
                {
                    // A failure for one user becomes a non-terminating error, so the remaining
                    // names are still tested.
                    try
                    {
                        TreateOneElement(uls, userName, computerName, clientName, clientIps, sessionType, dateTime);
                    }
                    catch (Exception e)
                    {
                        // The message includes the connection's last server message to help tell a
                        // missing account from other failures.
                        WriteError(new ErrorRecord(new System.IO.FileNotFoundException(string.Format("Exception caught ({0}) getting the effective restrictions of the \"{1}\" user account, the user account may not exist (last error: \"{2}\").", e, userName, uls.Connection.LastMessage)), "FailedToGetEffectiveRestrictions", ErrorCategory.ObjectNotFound, null));
                    }

                    continue;
                }

                if (!parameterElementWildcardPatterns.ContainsKey(userName))
                {
                    WildcardOptions wildcardOptions = WildcardOptions.Compiled | WildcardOptions.CultureInvariant | WildcardOptions.IgnoreCase;
                    var parameterElementWildcardPattern = new WildcardPattern(userName, wildcardOptions);
                    parameterElementWildcardPatterns.Add(userName, parameterElementWildcardPattern);
                }
            }

            Dictionary<string, WildcardPattern>.ValueCollection pWPs = parameterElementWildcardPatterns.Values;

            // When every name was literal, return here. This skips the rights check and the full
            // refresh, which only the wildcard path needs.
            if (pWPs.Count == 0)
            {
                WriteVerbose("All items were directly got from parameters (no wildcard characters in parameters), so no need to do it from the user sessions data.");
                return 0;
            }

            // Check the UserLock rights for the given user.
            // The given user is the current user (WindowsIdentity.GetCurrent()) if the cmdlet is running locally,
            // or the UserLockServerCredential user if the cmdlet is running remotely.
            if (!uls.Connection.IsAllowed(UserLockRights.UserSessionsView))
            {
                ThrowTerminatingError(
                    new ErrorRecord(
                        new ArgumentException("Failed because your account does not have UserLock permissions enough."),
                        "FailedUserLockPermissionNotEnough",
                        ErrorCategory.InvalidArgument,
                        null
                    )
                );
            }

            // Retrieves the currently connected user sessions with the UserLock server.
            // This call requests for password changed informations too.
            uls.Refresh(ServerDataElement.UserPasswordChangedDate | ServerDataElement.UserSessions);

            // Checked even though the loop below reads AllReportedUsers. With no sessions, the
            // wildcard names are not tested, and 1 is returned.
            if (uls.AllSessions.Count == 0)
            {
                WriteWarning("No session.");
                return 1;
            }

            // Candidates come from the reported users, not from the sessions, so a user is tested
            // at most once even with several sessions.
            foreach (ReportedUser reportedUser in uls.AllReportedUsers)
            {
                String targetName = reportedUser.Name;

                // Drops a reported user whose canonical name is exactly "Unavailable" and whose
                // name contains its last logged-on workstation. Such entries are not tested.
                if (reportedUser.CanonicalName.CompareTo("Unavailable") == 0 && reportedUser.Name.Contains(reportedUser.LastLoggedOnWorkstation))
                {
                    WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Discarding ReportedUser \"{0}\".", targetName));
                    continue;
                }

                WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Getting ReportedUser \"{0}\".", targetName));

                // Patterns are ORed, and the break stops after the first match, so each matching
                // user gets one test.
                foreach (WildcardPattern parameterElementWildcardPattern in pWPs)
                {
                    if (parameterElementWildcardPattern.IsMatch(targetName))
                    {
                        TreateOneElement(uls, targetName, computerName, clientName, clientIps, sessionType, dateTime);
                        break;
                    }
                }
            }

            return 0;
        }
    }

    /// <summary>
    /// The GetUserLockInteractiveSessionCommand class retrieves the interactive (standart or RDP) session list with the following features/constraints:
    /// 1 - Gathers information about the user sessions on Windows based computers
    /// 2 - Gathers information from computers on your local network which have the UserLock client-side component installed.
    /// 3 - Gathers Roaming Desktop Sessions, which means detecting the last session on any computer, with no reported session on it.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "UserLockInteractiveSession", DefaultParameterSetName = "UserName")]
    public class GetUserLockInteractiveSessionCommand : SessionUlCmdlet
    {
        SessionType _sessionType = SessionType.Interactive;

        /// <summary>
        /// Sets the interactive type session you are interested in. This is an optional parameter.
        /// The default value is Interactive, for both local and RDP sessions.
        /// </summary>
        /// <value>Type of the session you want to get.</value>
        [Parameter()]
        [Alias("Type")]
        public SessionType SessionType
        {
            get
            {
                return _sessionType;
            }

            set
            {
                _sessionType = value;
            }
        }

        protected override void ProcessRecord()
        {
            if (_sessionType != SessionType.Workstation && _sessionType != SessionType.Terminal && _sessionType != SessionType.Interactive)
            {
                ThrowTerminatingError(
                    new ErrorRecord(
                        new ArgumentException("Parameter SessionType must be Workstation, Terminal or Interactive"),
                        "InvalidSessionType",
                        ErrorCategory.InvalidArgument,
                        null
                    )
                );

                return;
            }

            GetSessionsProcessRecord(_sessionType);
        }
    }

    /// <summary>
    /// The GetUserLockRasSessionCommand class retrieves the Remote Access Service session list with the following features:
    /// 1 - Gathers informations about RAS (WiFi / VPN) sessions if enabled from UserLock.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "UserLockRasSession", DefaultParameterSetName = "UserName")]
    public class GetUserLockRasSessionCommand : SessionUlCmdlet
    {
        protected override void ProcessRecord()
        {
            GetSessionsProcessRecord(SessionType.RAS);
        }
    }

    /// <summary>
    /// The GetUserLockIisSessionCommand class retrieves the IIS session list with the following features:
    /// 1 - Gathers informations about IIS sessions if IIS sessions are logged from UserLock or from DataPerformer.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "UserLockIisSession", DefaultParameterSetName = "UserName")]
    public class GetUserLockIisSessionCommand : SessionUlCmdlet
    {
        protected override void ProcessRecord()
        {
            GetSessionsProcessRecord(SessionType.IIS);
        }
    }

    /// <summary>
    /// Creates and sets an OperationNotify type object for the Microsoft.PowerShell cmdlets.
    /// Sessions generic.
    /// </summary>
    public class SessionOperationNotify : OperationNotify
    {
        /// <summary>
        /// Creates and sets an OperationNotify type object for the Microsoft.PowerShell cmdlets.
        /// Sessions generic.
        /// </summary>
        /// <param name="cmdlet">A link for the cmdlet, for Write(Error / Verbose / Progress) / ThrowTerminatingError & WriteObject.</param>
        /// <param name="cmdletInfo">A link for the cmdlet info.</param>
        public SessionOperationNotify(Cmdlet cmdlet, CmdletInfo cmdletInfo)
            : base(cmdlet, cmdletInfo)
        {
        }

        /// <summary>
        /// Shows a notification (progress status ang results) at the end of each operation (add, remove, copy, rename, ...).
        /// </summary>
        /// <param name="taskAsyncResult">The changed session data.</param>
        /// <param name="hits">Sessions that are succesfully set.</param>
        /// <param name="fails">Sessions that are not set.</param>
        /// <param name="total">Sessions to be set.</param>
        public override void Notification(UserLockServer.TaskAsyncResult taskAsyncResult, int hits, int fails, int total)
        {
            // Reset on every call. Only the current key is appended at 723, so the text names the
            // latest session and not a running list.
            _progressRecord.CurrentOperation = string.Format(CultureInfo.CurrentCulture, "Tried to {0} session:", _cmdletInfo.Verb.ToLower());

            if (taskAsyncResult.State)
            {
                // The verb comes from the cmdlet info, so the same class serves every session
                // operation, for example "remove" or "copy".
                _cmdlet.WriteVerbose(string.Format("Succeeded to {0} the \"{1}\" session.", _cmdletInfo.Verb.ToLower(), taskAsyncResult.Key));
            }
            else
            {
                _cmdlet.WriteError(
                    new ErrorRecord(
                        new IOException(string.Format("Failed to {0} the \"{1}\" session, reason: \"{2}\".", _cmdletInfo.Verb.ToLower(), taskAsyncResult.Key, taskAsyncResult.Details)),
                        "Error" + _cmdletInfo.Verb + "Sessions",
                        ErrorCategory.InvalidResult,
                        null
                    )
                );
            }

            _progressRecord.CurrentOperation += " \"" + taskAsyncResult.Key + "\"";

            // Integer division truncates, for example 1 of 3 gives 33 and 2 of 3 gives 66. A total
            // of 0 raises DivideByZeroException, so total must be positive and hits + fails must
            // not exceed it.
            _progressRecord.PercentComplete = (hits + fails) * 100 / total;
            _progressRecord.StatusDescription = string.Format(CultureInfo.CurrentCulture, "Attempting to {0} sessions {1}% completed.", _cmdletInfo.Verb.ToLower(), _progressRecord.PercentComplete);
            _cmdlet.WriteProgress(_progressRecord);

            // Reaches 100 only when hits + fails equals total, so the summary prints once, after
            // the last operation.
            if (_progressRecord.PercentComplete == 100)
            {
                // Written straight to the console, outside the PowerShell streams. It cannot be
                // captured or redirected as pipeline output, and no console host may show it.
                Console.Write(string.Format(CultureInfo.CurrentCulture, "\nCommand statistics:\nSuccess session(s): {0}\nFailed session(s): {1}\n\n", hits, fails));
            }
        }
    }
}
