/*
 * Outputs the effective protected-account settings of user accounts, either as whole objects or as
 * the value of one property chosen by -Property. Names without wildcard characters are looked up
 * directly. Wildcard names, or an implicit "*" when no name is given, are compiled into patterns
 * and matched against the users in the server's user sessions data. TreateOneElement does the
 * lookup and output for one name, and ProcessRecord wraps each call so that a failure becomes a
 * non-terminating error. The protected-accounts view and user-sessions view rights are both
 * required before any lookup.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management.Automation;
using System.Reflection;

using ObtaTia.UserLockLibrary;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    [Cmdlet(VerbsCommon.Get, Nouns.UserLockProtectedAccountEffective)]
    public class GetUserLockProtectedAccountEffectiveCommand : PropShouldContinueUlCmdlet
    {
        private string[] _accountNames;

        /// <summary>
        /// Optional; when it is omitted or empty, ProcessRecord substitutes "*" so that every
        /// reported user is considered.
        /// </summary>
        [Parameter(Position = 0, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [ValidateNotNullOrEmpty]
        public string[] Name
        {
            get { return _accountNames; }
            set { _accountNames = value; }
        }

        /// <summary>
        /// Treate one element
        /// </summary>
        /// <param name="uls">The <see cref="UserLockServer"/> object that represents your connection to UserLock</param>
        /// <param name="userName">The user account name to get</param>
        /// <returns>0 if success, else another value</returns>
        private int TreateOneElement(UserLockServer uls, string userName, string Property)
        {
            WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Getting protected account effective \"{0}\".", userName));

            // One server call requests all account properties plus the workstation-group effective
            // restrictions without OU entries; any exception it throws reaches the caller's catch.
            ProtectedAccountEffective protectedAccount = uls.GetProtectedAccountEffective(userName, ProtectedAccountBase.AccountPropertyList.All, ProtectedAccountBase.ComplexEffRestsPropertyList.WorkstationGroupEffRestNoOU);

            // Property names are compared ignoring case, so "name" and "Name" select the same
            // property; only the first matching property is written.
            if (!string.IsNullOrEmpty(Property))    // -Property is not empty, so output the value of this property.
            {
                foreach (PropertyInfo pi in typeof(ProtectedAccountEffective).GetProperties())
                {
                    if (string.Compare(pi.Name, Property, true) == 0) // string.Compare return 0 if the two strings are equal.
                    {
                        // The true argument enumerates a collection value, writing its items one
                        // by one instead of the collection as a single object.
                        WriteObject(pi.GetValue(protectedAccount, null), true);
                        break;
                    }
                }
            }
            else  // else output the entire protected account effective object.
            {
                WriteObject(protectedAccount, true);
            }

            // Always 0; failures surface only as exceptions.
            return 0;
        }

        /// <summary>
        /// Override the ProcessRecord cmdlet method.
        /// </summary>
        protected override void ProcessRecord()
        {
            // Set only when no name was given, so the per-user confirmation further down appears
            // for the implicit "*" and not for patterns the caller typed.
            bool wildcardInName = false;

            if ((_accountNames == null) || (_accountNames.Length == 0))
            {
                _accountNames = new string[] { "*" };   // no parameter, so wildcard.
                wildcardInName = true;
            }

            if (!string.IsNullOrEmpty(Property))  // the -Property parameter is specified, check the property name validity.
            {
                // Receives the property name and the ProtectedAccountEffective type before the
                // server is contacted, so a terminating error from it stops the record with no
                // server call made.
                PropertyPrecondition(Property, typeof(ProtectedAccountEffective));
            }

            UserLockServer uls = null;
            GetUls(ref uls, UserLockServerName);   // get the UserLock server object.

            // Both rights are required: one for reading the protected accounts and one for the
            // sessions data that wildcard names are matched against.
            if(!uls.Connection.IsAllowed(UserLockRights.ProtectedAccountsView)
                || !uls.Connection.IsAllowed(UserLockRights.UserSessionsView))  // check permissions.
            {
                ThrowTerminatingError(new ErrorRecord(new ArgumentException(UlConst.FAILED_PERMISSION),
                    UlConst.FAILED_PERMISSION_ID, ErrorCategory.InvalidArgument, null));
                return;
            }

            Dictionary<string, WildcardPattern> patterns = new Dictionary<string, WildcardPattern>();

            foreach (string userName in _accountNames)
            {
                if (userName.Length == 0)
                {
                    WriteDebug("The currently browsed iteration is empty, so go to the next iteration.");
                    continue;
                }

                // A plain name is looked up at once, in input order, even if it does not appear in
                // the sessions data.
                if (!WildcardPattern.ContainsWildcardCharacters(userName))  // no wildcard character
                {
                    try
                    {
                        TreateOneElement(uls, userName, Property);
                    }
                    catch (Exception ex)
                    {
                        WriteError(new ErrorRecord(new System.IO.FileNotFoundException(
                            string.Format("Exception caught ({0}) getting the effective restrictions of the \"{1}\" "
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
                    // Duplicate pattern text is stored once, so its users are output once per
                    // record.
                    patterns.Add(userName, pattern);
                }
            }

            Dictionary<string, WildcardPattern>.ValueCollection values = patterns.Values;

            // With only plain names, nothing is refreshed and the method ends after this message;
            // the protected-accounts and sessions refreshes run only for wildcard input.
            if (values.Count == 0)  // no wildcard element
            {
                WriteVerbose("All items were directly got from parameters (no wildcard characters in parameters), "
                    + "so no need to do it from the user sessions data.");
            }
            else 
            {
                uls.ProtectedAccounts.Update();     // Refresh protected accounts data.

                // Refresh reports data (Reported users);
                uls.Refresh(ServerDataElement.UserSessions);

                foreach (ReportedUser rUser in uls.AllReportedUsers)
                {
                    string userName = rUser.Name;

                    // A reported entry whose canonical name is exactly "Unavailable" and whose
                    // name contains its last logged-on workstation is logged and skipped.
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
                        // The prompt comes before matching, once per reported user and pattern.
                        // With the implicit "*" there is a single pattern, so each user gets one
                        // prompt unless -Force, Yes to All or No to All applies, and declining
                        // moves on to the next user.
                        if (wildcardInName && !(bool)Force)   // continue only for wildcard on *
                        {
                            if (!ShouldContinue(string.Format(CultureInfo.CurrentCulture, "Get the effective restrictions of the "
                                + "\"{0}\" user account (get the effective restrictions of all user accounts (global, not local) "
                                + "from the user sessions data because there is no parameter).", userName), null, ref yesToAll, ref noToAll))
                            {
                                continue;
                            }
                        }

                        if (pattern.IsMatch(userName))
                        {
                            // A failure for one matched user becomes a non-terminating error,
                            // so the remaining users are still processed.
                            try
                            {
                                TreateOneElement(uls, userName, Property);
                            }
                            catch (Exception ex)
                            {
                                WriteError(new ErrorRecord(new System.IO.FileNotFoundException(
                                    string.Format("Exception caught ({0}) getting the effective restrictions of the \"{1}\" "
                                    + "user account, the user account may not exist (last error: \"{2}\").",
                                    ex, userName, uls.Connection.LastMessage)),
                                    "FailedToGetEffectiveRestrictions", ErrorCategory.ObjectNotFound, null));
                            }
                            // Stops at the first matching pattern, so a user matched by several
                            // typed patterns is output once.
                            break;
                        }
                    }
                }
            }
        }
    }
}
