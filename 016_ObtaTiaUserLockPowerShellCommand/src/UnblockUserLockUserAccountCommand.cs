/*
 * Unblocks UserLock user accounts given as plain names or wildcard patterns, calling UnblockAUser
 * with only the name. ProcessRecord gets the server through GetUls and stops on a backup server or
 * without the protected-accounts view right. It then unblocks plain names at once and collects
 * wildcard names as patterns. Only when patterns exist does it refresh protected-accounts and user
 * sessions data and unblock each reported user that matches a pattern. -PassThru writes the input
 * names back on either path.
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
    /// SupportsShouldProcess makes -WhatIf and -Confirm apply to each ShouldProcess call below.
    /// </summary>
    [Cmdlet(VerbsSecurity.Unblock, Nouns.UserLockUserAccount, SupportsShouldProcess = true)]
    public class UnblockUserLockUserAccountCommand : SetUlCmdlet
    {
        private string[] _userNames;

        /// <summary>
        /// Bound per pipeline record by value or by property name; each entry is a plain name or a
        /// wildcard pattern.
        /// </summary>
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public string[] UserName
        {
            get { return _userNames; }
            set { _userNames = value; }
        }

        protected override void ProcessRecord()
        {
            // Each check here ends in ThrowTerminatingError, which throws, so the following return
            // is not reached.
            if ((_userNames == null) || (_userNames.Length == 0))
            {
                ThrowTerminatingError(new ErrorRecord(new ArgumentException("You must type one or more user account names to unblock."),
                    "EmptyUserAccountName", ErrorCategory.InvalidArgument, null));
                return;
            }

            UserLockServer uls = null;
            GetUls(ref uls, UserLockServerName);

            // A backup server refuses changes to protected accounts, so the record stops before
            // any name is touched.
            if (uls.ServerType == ServerMode.Backup)
            {
                ThrowTerminatingError(new ErrorRecord(new ArgumentException(UlConst.P_A_MODIF_DENY_ON_BACKUP),
                    UlConst.P_A_MODIF_DENY_ON_BACKUP_ID, ErrorCategory.InvalidArgument, null));
                return;
            }

            // Only the protected-accounts view right is required before unblocking.
            if (!uls.Connection.IsAllowed(UserLockRights.ProtectedAccountsView))  // UserLock permissions check.
            {
                ThrowTerminatingError(new ErrorRecord(new ArgumentException(UlConst.FAILED_PERMISSION),
                    UlConst.FAILED_PERMISSION_ID, ErrorCategory.InvalidArgument, null));
                return;
            }

            // Keyed by pattern text, so a repeated pattern such as "adm*" given twice is stored
            // once.
            Dictionary<string, WildcardPattern> patterns = new Dictionary<string, WildcardPattern>();

            foreach (string userName in _userNames)
            {
                if (userName.Length == 0)
                {
                    WriteDebug("The currently browsed iteration is empty, so go to the next iteration.");
                    continue;
                }

                if (!WildcardPattern.ContainsWildcardCharacters(userName))  // no wildcard character
                {
                    try
                    {
                        // -WhatIf or a declined -Confirm skips only this name.
                        if (!ShouldProcess(string.Format(CultureInfo.CurrentCulture, "\"{0}\" user account", userName)))
                        {
                            continue;
                        }

                        // yesToAll and noToAll are passed by reference, so a Yes to All or No to
                        // All answer also covers the remaining names and the wildcard pass.
                        if (!(bool)Force && !ShouldContinue(string.Format(CultureInfo.CurrentCulture,
                            "Unblock the user account \"{0}\".", userName), null, ref yesToAll, ref noToAll))
                        {
                            continue;
                        }

                        WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Unblocking user account \"{0}\".", userName));
                        uls.UnblockAUser(userName);
                    }
                    catch (Exception ex)
                    {
                        // An exception from the prompts or from UnblockAUser becomes a
                        // non-terminating error quoting the connection's last message, and the
                        // loop continues with the next name.
                        WriteError(new ErrorRecord(new System.IO.FileNotFoundException(
                            string.Format("Exception caught ({0}) unbloking the \"{1}\" "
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
                    patterns.Add(userName, pattern);
                }
            }

            Dictionary<string, WildcardPattern>.ValueCollection values = patterns.Values;

            // With only plain names, the method writes any -PassThru output and returns without
            // refreshing server data.
            if (values.Count == 0)  // no wildcard element
            {
                WriteVerbose("All items were directly got from parameters (no wildcard characters in parameters), "
                    + "so no need to do it from the user sessions data.");
                // The -PassThru output is written here too, because this early return skips the
                // one at the end.
                if ((bool)PassThru)
                {
                    WriteDebug(string.Format(CultureInfo.CurrentCulture, "Writing user account names to pipeline."));
                    WriteObject(_userNames, true);
                }

                return;
            }

            // Refreshed only on the wildcard path, since only that path reads the server's lists.
            uls.ProtectedAccounts.Update();     // Refresh protected accounts data.

            // Refresh reports data (Reported users).
            uls.Refresh(ServerDataElement.UserSessions);

            foreach (ReportedUser rUser in uls.AllReportedUsers)
            {
                string userName = rUser.Name;

                // A reported entry whose canonical name is exactly "Unavailable" and whose name
                // contains its last logged-on workstation is skipped and never matched.
                if ((rUser.CanonicalName.CompareTo("Unavailable") == 0) &&
                    (rUser.Name.Contains(rUser.LastLoggedOnWorkstation)))
                {
                    WriteVerbose(string.Format(CultureInfo.CurrentCulture,
                        "Discarding ReportedUser \"{0}\".", userName));
                    continue;
                }

                WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Getting ReportedUser \"{0}\".", userName));

                foreach (WildcardPattern pattern in values)
                {
                    if (pattern.IsMatch(userName))
                    {
                        // This continue moves on to the next pattern, so a declined user is
                        // offered again if a later pattern also matches.
                        if (!ShouldProcess(string.Format(CultureInfo.CurrentCulture, "\"{0}\" user account", userName)))
                        {
                            continue;
                        }

                        if (!(bool)Force && 
                            !ShouldContinue(string.Format(CultureInfo.CurrentCulture,
                                "unblock the user account \"{0}\".", userName), null, ref yesToAll, ref noToAll))
                        {
                            continue;
                        }

                        WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Unblocking user account \"{0}\".", userName));
                        uls.UnblockAUser(userName);
                        
                        // The first matching pattern ends the search, so a user matched by several
                        // patterns is unblocked once.
                        break;
                    }
                }
            }

            // Writes the input names, wildcard patterns included, rather than the users that were
            // unblocked.
            if ((bool)PassThru)
            {
                WriteDebug(string.Format(CultureInfo.CurrentCulture, "Writing user account names to pipeline."));
                WriteObject(_userNames, true);
            }
        }
    }
}
