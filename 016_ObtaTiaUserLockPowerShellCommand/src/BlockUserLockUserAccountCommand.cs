/*
 * Blocks UserLock user accounts named on the command line or from the pipeline. A plain name is
 * blocked directly. A name with wildcard characters is matched against the users reported in the
 * server's user sessions data. ProcessRecord gets the server through GetUls and stops on a backup
 * server or a missing protected-accounts view right; it may also force CloseAllSessions when the
 * server logs off exceeding sessions. The first pass blocks plain names and only collects wildcard
 * names as compiled patterns, then a second pass walks AllReportedUsers and blocks each user that
 * matches a pattern. Every block passes the permanent flag, message and close-sessions choice to
 * BlockAUser.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management.Automation;

using ObtaTia.UserLockLibrary;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    /// <summary>
    /// SupportsShouldProcess lets each block below go through ShouldProcess, which honors -WhatIf
    /// and -Confirm.
    /// </summary>
    [Cmdlet(VerbsSecurity.Block, Nouns.UserLockUserAccount, SupportsShouldProcess = true)]
    public class BlockUserLockUserAccountCommand : SetUlCmdlet
    {
        private string[] _userNames;
        private bool _closeAllSessions;

        /// <summary>
        /// Bound from the pipeline by value or by property name, so ProcessRecord runs once per
        /// input record with this array holding that record's names; each entry may be a plain name
        /// or a wildcard pattern.
        /// </summary>
        [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [ValidateNotNullOrEmpty]
        public string[] UserName
        {
            get { return _userNames; }
            set { _userNames = value; }
        }

        /// <summary>
        /// Passed to BlockAUser as its second argument; the field initializer at the end of the
        /// class makes it true when the parameter is not given.
        /// </summary>
        [Parameter]
        public bool CreatePermanentPA
        {
            get { return _createPermanentPA; }
            set { _createPermanentPA = value; }
        }

        /// <summary>
        /// Passed to BlockAUser as the message argument; when the parameter is omitted, the
        /// empty-string default from the field initializer is passed.
        /// </summary>
        [ValidateNotNullOrEmpty]
        [Parameter]
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        /// <summary>
        /// Passed to BlockAUser as its last argument; ProcessRecord may switch it to true when the
        /// server's LogoffExceedingSessions property is enabled.
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public bool CloseAllSessions
        {
            get { return _closeAllSessions; }
            set { _closeAllSessions = value; }
        }

        /// <summary>
        /// Each validation step ends in ThrowTerminatingError, which throws, so the return
        /// statements after those calls are not reached.
        /// </summary>
        protected override void ProcessRecord()
        {
            if ((_userNames == null) || (_userNames.Length == 0))
            {
                ThrowTerminatingError(new ErrorRecord(new ArgumentException("You must type one or more user account names to block."),
                    "EmptyUserAccountName", ErrorCategory.InvalidArgument, null));
                return;
            }

            UserLockServer uls = null;
            // GetUls fills uls by reference from the server name, and every step below depends on
            // it being set.
            GetUls(ref uls, UserLockServerName);

            if (uls.ServerType == ServerMode.Backup)
            {
                ThrowTerminatingError(new ErrorRecord(new ArgumentException(UlConst.P_A_MODIF_DENY_ON_BACKUP),
                    UlConst.P_A_MODIF_DENY_ON_BACKUP_ID, ErrorCategory.InvalidArgument, null));
                return;
            }

            // When the server already logs off exceeding sessions, blocking while leaving sessions
            // open cannot be done, so the caller either accepts closing them or the whole record
            // is skipped with nothing blocked; with -Force no prompt is shown and the switch is
            // set to true.
            if (!_closeAllSessions && uls.Properties.LogoffExceedingSessions)
            {
                if (!(bool)Force && !ShouldContinue(
                    "It is impossible to block a user leaving existing sessions open if the \"LogoffExceedingSessions\" "
                    + "server property is enabled. If you continue, existing sessions will be closed (as if the "
                    + "\"CloseAllSessions\" switch parameter was set to true).", null))
                {
                    return;
                }

                // The field keeps this value for later pipeline records too, because
                // CloseAllSessions is not pipeline-bound and is bound only once.
                _closeAllSessions = true;
            }

            // Only the protected-accounts view right is checked here before accounts are blocked.
            if (!uls.Connection.IsAllowed(UserLockRights.ProtectedAccountsView))  // UserLock permissions check.
            {
                ThrowTerminatingError(new ErrorRecord(new ArgumentException(UlConst.FAILED_PERMISSION),
                    UlConst.FAILED_PERMISSION_ID, ErrorCategory.InvalidArgument, null));
                return;
            }

            // Refreshed before any name is handled, so the plain-name pass and the wildcard pass
            // both work against current protected-accounts data.
            uls.ProtectedAccounts.Update();     // Refresh protected accounts data.

            // Keyed by the pattern text with default case-sensitive comparison, so "adm*" given
            // twice yields one pattern, while "adm*" and "ADM*" yield two.
            Dictionary<string, WildcardPattern> patterns = new Dictionary<string, WildcardPattern>();

            foreach (string userName in _userNames)
            {
                // Empty entries are skipped without an error, and the remaining names are still
                // processed.
                if (userName.Length == 0)
                {
                    WriteDebug("The currently browsed iteration is empty, so go to the next iteration.");
                    continue;
                }

                // A name without wildcard characters is blocked immediately, in input order, and
                // is not first looked up in the sessions data.
                if (!WildcardPattern.ContainsWildcardCharacters(userName))  // no wildcard character
                {
                    try
                    {
                        // -WhatIf or a declined -Confirm skips only this name; the rest of the
                        // array is still processed.
                        if (!ShouldProcess(string.Format(CultureInfo.CurrentCulture, "\"{0}\" user account", userName)))
                        {
                            continue;
                        }

                        // Unless -Force is set, ShouldContinue asks again; yesToAll and noToAll
                        // are passed by reference, so a Yes to All or No to All answer also covers
                        // the later names and the wildcard pass.
                        if (!(bool)Force && !ShouldContinue(string.Format(CultureInfo.CurrentCulture,
                            "Block the user account \"{0}\".", userName), null, ref yesToAll, ref noToAll))
                        {
                            continue;
                        }

                        WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Blocking user account \"{0}\".", userName));

                        uls.BlockAUser(userName, _createPermanentPA, _message, _closeAllSessions);
                    }
                    catch (Exception ex)
                    {
                        // Any exception in this block becomes a non-terminating error that quotes
                        // the exception and the connection's last message, and the loop moves on
                        // to the next name.
                        WriteError(new ErrorRecord(new System.IO.FileNotFoundException(
                            string.Format("Exception caught ({0}) blocking the \"{1}\" "
                            + "user account, the user account may not exist (last error: \"{2}\").",
                            ex, userName, uls.Connection.LastMessage)),
                            "FailedToGetEffectiveRestrictions", ErrorCategory.ObjectNotFound, null));
                    }
                }
                else if (!patterns.ContainsKey(userName))  // there are wildcard characters inside.
                {
                    // Compiled, case insensitive, culture invariant.
                    WildcardOptions options = WildcardOptions.Compiled | WildcardOptions.CultureInvariant | WildcardOptions.IgnoreCase;

                    // Add the string pattern to the strings dictionary.
                    WildcardPattern pattern = new WildcardPattern(userName, options);
                    // Patterns are only collected here; they are used after every plain name has
                    // been handled.
                    patterns.Add(userName, pattern);
                }
            }

            Dictionary<string, WildcardPattern>.ValueCollection values = patterns.Values;

            if (values.Count == 0)  // no wildcard element
            {
                WriteVerbose("All items were directly got from parameters (no wildcard characters in parameters), "
                    + "so no need to do it from the user sessions data.");
                // The names are written back here when -PassThru is set, before this early return.
                if ((bool)PassThru)
                {
                    WriteDebug(string.Format(CultureInfo.CurrentCulture, "Writing user account names to pipeline."));
                    // The true argument enumerates the array, so each input name reaches the
                    // pipeline as a separate string.
                    WriteObject(_userNames, true);
                }
                return;
            }

            // Refresh reports data (Reported users);
            uls.Refresh(ServerDataElement.UserSessions);

            // Only users present in the refreshed user sessions data can match a pattern, so an
            // account that is not reported there is never blocked through a wildcard.
            foreach (ReportedUser rUser in uls.AllReportedUsers)
            {
                string userName = rUser.Name;

                // A reported entry is skipped when its canonical name is exactly "Unavailable" and
                // its name contains its last logged-on workstation; such entries are logged and
                // never matched.
                if ((rUser.CanonicalName.CompareTo("Unavailable") == 0) &&
                    (rUser.Name.Contains(rUser.LastLoggedOnWorkstation)))
                {
                    WriteVerbose(string.Format(CultureInfo.CurrentCulture,
                        "Discarding ReportedUser \"{0}\".", userName));
                    continue;
                }

                WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Getting ReportedUser \"{0}\".", userName));

                // Patterns are tried in dictionary order, and break ends the search at the first
                // match, so a user matched by both "a*" and "*n" is blocked once.
                foreach (WildcardPattern pattern in values)
                {
                    if (pattern.IsMatch(userName))
                    {
                        // Here continue moves on to the next pattern, not the next user, so a
                        // declined user is offered again if a later pattern also matches.
                        if (!ShouldProcess(string.Format(CultureInfo.CurrentCulture, "\"{0}\" user account", userName)))
                        {
                            continue;
                        }

                        if (!(bool)Force && !ShouldContinue(string.Format(CultureInfo.CurrentCulture,
                            "Block the user account \"{0}\".", userName), null, ref yesToAll, ref noToAll))
                        {
                            continue;
                        }

                        WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Blocking user account \"{0}\".", userName));

                        // A failure for one wildcard-matched user is reported, and the remaining
                        // users are still processed.
                        try
                        {
                            uls.BlockAUser(userName, _createPermanentPA, _message, _closeAllSessions);
                        }
                        catch (Exception ex)
                        {
                            WriteError(new ErrorRecord(new System.IO.FileNotFoundException(
                                string.Format("Exception caught ({0}) blocking the \"{1}\" "
                                + "user account, the user account may not exist (last error: \"{2}\").",
                                ex, userName, uls.Connection.LastMessage)),
                                "FailedToGetEffectiveRestrictions", ErrorCategory.ObjectNotFound, null));
                        }

                        // Reached after a successful block or a reported failure, and it stops the
                        // search for this user.
                        break;
                    }
                }
            }

            // Writes the names as given, not the matched users: for the input "adm*", the pipeline
            // receives the string "adm*" itself.
            if ((bool)PassThru)
            {
                WriteDebug(string.Format(CultureInfo.CurrentCulture, "Writing user account names to pipeline."));
                WriteObject(_userNames, true);
            }
        }

        /// <summary>
        /// Defaults used when -CreatePermanentPA or -Message is not given: a permanent flag of true
        /// and an empty message.
        /// </summary>
        private bool _createPermanentPA = true;
        private string _message = string.Empty;
    }
}
