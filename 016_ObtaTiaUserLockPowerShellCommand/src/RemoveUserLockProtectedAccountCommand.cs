/*
 * Deletes protected accounts from a UserLock server. Targets come either from name or wildcard
 * patterns matched against each account's identifier, or from account objects passed in directly.
 * ProcessRecord first checks the parameters and fills in a default type filter, then gets the
 * server through GetUls and refuses backup servers and callers without the ProtectedAccounts
 * right. It then builds the target list and sends each target through ShouldProcess and, unless
 * Force is set, ShouldContinue before calling the delete method that fits it. After the loop the
 * server's account list is updated if the most recent delete call reported success.
 */
#region Using
using System;
using System.Management.Automation;
using System.IO;
using System.Globalization;
using System.Collections.Generic;
using ObtaTia.UserLockLibrary;
#endregion

namespace ObtaTia.UserLock.PowerShell.Commands
{
    /// <summary>
    /// SupportsShouldProcess makes the ShouldProcess call below honour -WhatIf and -Confirm. Force,
    /// PassThru, yesToAll, noToAll, GetUls and UserLockServerName are not declared here, so they
    /// come from SetUlCmdlet.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "UserLockProtectedAccount", SupportsShouldProcess = true, DefaultParameterSetName = "ProtectedAccountName")]
    public class RemoveUserLockProtectedAccountCommand : SetUlCmdlet
    {
        #region Parameters
        /// <summary>
        /// Patterns are matched against each account's Identifier, not its AccountName. Input binds
        /// from piped strings or from a piped object's Name property.
        /// </summary>
        [Parameter(Position = 0, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, ParameterSetName = "ProtectedAccountName")]
        [ValidateNotNullOrEmpty()]
        public string[] Name { get { return this._accountNames; } set { this._accountNames = value; } }
        string[] _accountNames;

        /// <summary>
        /// Accounts given here are not looked up on the server again; they are only filtered by
        /// Type before deletion.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "InputObject")]
        [ValidateNotNullOrEmpty()]
        public ProtectedAccount[] InputObject { get { return this.inputObjects; } set { this.inputObjects = value; } }
        ProtectedAccount[] inputObjects;

        /// <summary>
        /// Restricts which account kinds are removed in both parameter sets; when omitted it
        /// defaults to User, Group and Ou.
        /// </summary>
        [Parameter()]
        [Alias("ProtectedAccountType", "AccountType")]
        public ProtectedAccountType[] Type { get { return this._type; } set { this._type = value; } }
        ProtectedAccountType[] _type;

        /// <summary>
        /// StartDate and EndDate are used only in the name parameter set, and only when both are
        /// set and EndDate is later than StartDate; otherwise they are ignored.
        /// </summary>
        [Parameter()]
        [Alias("Start")]
        public DateTime StartDate { get { return this._startDate; } set { this._startDate = value; } }
        DateTime _startDate;

        [Parameter()]
        [Alias("End")]
        public DateTime EndDate { get { return this._endDate; } set { this._endDate = value; } }
        DateTime _endDate;
        #endregion

        #region ProcessRecord
        /// <summary>
        /// Runs once per pipeline record. A default assigned to _type here stays in the field for
        /// later records.
        /// </summary>
        protected override void ProcessRecord()
        {
            //// Verify params
            if (this.ParameterSetName == "ProtectedAccountName")
            {
                // The validation attribute only checks a value that was actually bound, so this
                // also catches the name set being chosen by default with no Name given.
                if (this._accountNames == null || this._accountNames.Length == 0)
                {
                    this.ThrowTerminatingError(new ErrorRecord(new ArgumentException("You must type one or more protected account names to remove. Wildcard characters are permited."), "EmptyAccountName", ErrorCategory.InvalidArgument, null));
                    return;
                }
            }

            //// Default and check the account types
            if (this._type == null || this._type.Length == 0)
                this._type = new ProtectedAccountType[3] { ProtectedAccountType.User, ProtectedAccountType.Group, ProtectedAccountType.Ou };
            // Only a filter that is exactly one None is rejected; a mix such as None plus User
            // passes, and None then simply matches no account.
            if (this._type.Length == 1 && this._type[0] == ProtectedAccountType.None)
            {
                this.ThrowTerminatingError(new ErrorRecord(new ArgumentException("Type parameter must be User, Group or Ou or a combination of them."), "Type parameter must be User, Group or Ou or a combination of them.", ErrorCategory.InvalidArgument, null));
                return;
            }

            //// Initialize a new UserLockServer.
            UserLockServer userLockServer = null;
            // GetUls fills userLockServer through the ref, and the checks that follow assume it is
            // set.
            this.GetUls(ref userLockServer, UserLockServerName);
            if (userLockServer.ServerType == ServerMode.Backup)
            {
                this.ThrowTerminatingError(new ErrorRecord(new ArgumentException("It is not possible to add, modify or delete a protected account on the backup UserLock server."), "ProtectedAccountModifDeniedOnBackup", ErrorCategory.InvalidArgument, null));
                return;
            }
            // Permission is checked before any account is read, so callers without the right get
            // one terminating error and no partial work.
            if (!userLockServer.Connection.IsAllowed(UserLockRights.ProtectedAccounts))
            {
                this.ThrowTerminatingError(new ErrorRecord(new ArgumentException("Failed because your account does not have UserLock permissions enough."), "FailedUserLockPermissionNotEnough", ErrorCategory.InvalidArgument, null));

                return;
            }

            this.WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Getting protected accounts from the \"{0}\" ParameterSetName.", this.ParameterSetName));

            //// Get the right protected account list.
            //// If ProtectedAccountName, create the list from the name list and the type.
            //// If InputObject, create a subset of the list.
            //// In all case, accomplish the Type param.
            List<ProtectedAccount> protectedAccounts = new List<ProtectedAccount>();

            //// Temporary
            bool temporary = false;
            // Both strings stay empty unless a valid date range is given, so appending them
            // elsewhere changes nothing for non-temporary runs.
            string tempIdentifier = "";
            string tempGlobalization = "";

            switch (this.ParameterSetName)
            {
                //// If the account name is the identifier (between name with wildcard and not)
                case "ProtectedAccountName":
                    //// Temporary account
                    DateTime nulldate = new DateTime();
                    if (this.StartDate != nulldate && this.EndDate != nulldate)
                    {
                        if (this.EndDate > this.StartDate)
                        {
                            temporary = true;
                            // Builds the suffix _Temporary_ followed by the start and end as
                            // 14-digit yyyyMMddHHmmss stamps. For example, name Bob becomes the
                            // pattern Bob_Temporary_<start>_<end>, which matches only the
                            // temporary entry with exactly that range.
                            tempIdentifier = "_Temporary_" + this.StartDate.ToString("yyyyMMddHHmmss") + "_" + this.EndDate.ToString("yyyyMMddHHmmss");
                            // This text is used only in messages and has no part in matching.
                            tempGlobalization = string.Format(CultureInfo.CurrentCulture, " temporary (from {0} to {1})", StartDate, EndDate);
                        }
                    }

                    var IdList = this._accountNames;
                    // Keys are the final pattern texts and values the compiled patterns that are
                    // tested against each account.
                    Dictionary<string, System.Management.Automation.WildcardPattern> IdDic = new Dictionary<string, System.Management.Automation.WildcardPattern>();
                    foreach (var Id in IdList)
                    {
                        if (!IdDic.ContainsKey(Id))
                        {
                            var newId = Id;
                            // A lone * keeps no suffix so it still matches every account of the
                            // selected types, temporary or not.
                            if (temporary & Id != "*")
                                newId += tempIdentifier;
                            // Matching ignores case and culture, so BOB and bob select the same
                            // account.
                            var wcOptions = System.Management.Automation.WildcardOptions.IgnoreCase | System.Management.Automation.WildcardOptions.Compiled | System.Management.Automation.WildcardOptions.CultureInvariant;
                            var wc = new System.Management.Automation.WildcardPattern(newId, wcOptions);
                            IdDic.Add(newId, wc);
                        }
                    }
                    var Ids = IdDic.Values;
                    // Scans the server's full list and applies the type filter before any pattern
                    // test.
                    foreach (ProtectedAccount protectedAccount in userLockServer.ProtectedAccounts)
                    {
                        if (Array.IndexOf(this._type, protectedAccount.Type) != -1)
                        {
                            string PA_Identifier = protectedAccount.Identifier;
                            string PA_AccountName = protectedAccount.AccountName;
                            DateTime nulldate2 = new DateTime();
                            ProtectedAccountType PA_Type = protectedAccount.Type;

                            string PA_TempGlobalization = tempGlobalization;
                            // When the run has no date range, a temporary account still gets its
                            // own range shown in the messages; in date mode the run's range is
                            // shown instead.
                            if (!temporary && protectedAccount.IsTemporary)
                            {
                                ProtectedAccountTemporary ProtectedAccountTemporary = (ProtectedAccountTemporary)protectedAccount;
                                if (ProtectedAccountTemporary.StartDate != nulldate2 && ProtectedAccountTemporary.EndDate != nulldate2)
                                {
                                    if (ProtectedAccountTemporary.EndDate > ProtectedAccountTemporary.StartDate)
                                    {
                                        PA_TempGlobalization = string.Format(CultureInfo.CurrentCulture, " temporary (from {0} to {1})", ProtectedAccountTemporary.StartDate, ProtectedAccountTemporary.EndDate);
                                    }
                                }
                            }

                            this.WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Getting the \"{0}\" {1}{2} protected account.", PA_AccountName, PA_Type, PA_TempGlobalization));
                            // Stops at the first matching pattern, so an account matched by
                            // several patterns is added only once.
                            foreach (var Id in Ids)
                                if (Id.IsMatch(PA_Identifier))
                                {
                                    this.WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Acquired the \"{0}\" {1}{2} protected account.", PA_AccountName, PA_Type, PA_TempGlobalization));

                                    protectedAccounts.Add(protectedAccount);
                                    this.WriteDebug(string.Format("The \"{0}\" {1}{2} protected account was successfully added to the local variable.", PA_AccountName, PA_Type, PA_TempGlobalization));
                                    break;
                                }
                        }
                    }
                    break;
                case "InputObject":
                    // If InputObject is null, the list stays empty and the empty-list check below
                    // ends the command.
                    if (this.InputObject != null)
                    {
                        foreach (ProtectedAccount _protectedAccount in this.InputObject)
                        {
                            if (Array.IndexOf(this._type, _protectedAccount.Type) != -1)
                            {
                                protectedAccounts.Add(_protectedAccount);
                            }
                        }
                    }
                    else
                    {
                        this.WriteVerbose("No valid protected account on input.");
                    }
                    break;
                // Reached only if ParameterSetName is neither declared set.
                default:
                    //// Failed to get the ParameterSetName, so throw a terminating error !
                    this.ThrowTerminatingError(new ErrorRecord(new ArgumentException("Bad ParameterSetName"), "UnableToAccessUserLockProtectedAccountList", ErrorCategory.InvalidOperation, null));
                    return;
            }

            //// Are there some protected accounts to remove?
            if (protectedAccounts.Count == 0)
            {
                //// Failed to find some, so throw a terminating error !
                this.ThrowTerminatingError(new ErrorRecord(new IOException("No protected accounts to remove."), "NoProtectedAccountsToRemove", ErrorCategory.ObjectNotFound, null));
                // An empty target list ends the command with a terminating error instead of
                // silently doing nothing.
                return;
            }

            // Holds the result of the most recent delete call only; skipped or declined accounts
            // leave it unchanged, and its final value decides whether the list is updated after
            // the loop.
            bool bReturn = false;

            foreach (ProtectedAccount protectedAccount in protectedAccounts)
            {
                // A null entry is logged with the server's last message and skipped.
                if (protectedAccount == null)
                {
                    //// Check the server
                    this.WriteVerbose(string.Format("Null protected account, the last UserLock message is (see next line):\n{0}.", userLockServer.Connection.LastMessage));
                    continue;
                }

                //// Get the right parameters.
                string PA_AccountName = protectedAccount.AccountName;
                ProtectedAccountType PA_Type = protectedAccount.Type;

                // Repeats the label logic from the matching loop so that accounts from InputObject
                // also get a correct range in their messages.
                string PA_TempGlobalization = tempGlobalization;
                if (!temporary && protectedAccount.IsTemporary)
                {
                    ProtectedAccountTemporary ProtectedAccountTemporary = (ProtectedAccountTemporary)protectedAccount;
                    DateTime nulldate = new DateTime();
                    if (ProtectedAccountTemporary.StartDate != nulldate && ProtectedAccountTemporary.EndDate != nulldate)
                    {
                        if (ProtectedAccountTemporary.EndDate > ProtectedAccountTemporary.StartDate)
                        {
                            PA_TempGlobalization = string.Format(CultureInfo.CurrentCulture, " temporary (from {0} to {1})", ProtectedAccountTemporary.StartDate, ProtectedAccountTemporary.EndDate);
                        }
                    }
                }

                //// Remove the protected account.
                if (this.ShouldProcess(string.Format(CultureInfo.CurrentCulture, "\"{0}\" {1}{2} protected account", PA_AccountName, PA_Type, PA_TempGlobalization)))
                {
                    // Force skips only this second prompt; ShouldProcess still applies to -WhatIf
                    // and -Confirm. yesToAll and noToAll carry a Yes to All or No to All answer
                    // over to later accounts.
                    if (!(bool)this.Force)
                        if (!this.ShouldContinue(string.Format(CultureInfo.CurrentCulture, "Remove the \"{0}\" {1}{2} protected account.", PA_AccountName, PA_Type, PA_TempGlobalization), null, ref yesToAll, ref noToAll))
                            continue;
                    // A temporary account is deleted by name plus its own start and end, whatever
                    // its type. Other accounts are chosen by type, and any type other than User or
                    // Group goes to the OU delete.
                    if (protectedAccount.IsTemporary)
                    {
                        ProtectedAccountTemporary ProtectedAccountTemporary = (ProtectedAccountTemporary)protectedAccount;
                        bReturn = userLockServer.DeleteTemporaryProtectedAccount(PA_AccountName, ProtectedAccountTemporary.StartDate, ProtectedAccountTemporary.EndDate);
                    }
                    else if (PA_Type == ProtectedAccountType.User)
                        bReturn = userLockServer.DeleteProtectedUser(PA_AccountName);
                    else if (PA_Type == ProtectedAccountType.Group)
                        bReturn = userLockServer.DeleteProtectedGroup(PA_AccountName);
                    else
                        bReturn = userLockServer.DeleteProtectedOu(PA_AccountName);

                    // A failed delete becomes a non-terminating error that carries the server's
                    // last message, and the loop moves on to the next account.
                    if (!bReturn)
                    {
                        this.WriteError(new ErrorRecord(new FileNotFoundException(string.Format("Failed to remove the \"{0}\" {1}{2} protected account, reason: \"{3}\".", PA_AccountName, PA_Type, PA_TempGlobalization, userLockServer.Connection.LastMessage)), "FailedToRemoveProtectedAccount", ErrorCategory.ObjectNotFound, null));
                        continue;
                    }

                    this.WriteDebug(string.Format("The \"{0}\" {1}{2} protected account was successfully removed.", PA_AccountName, PA_Type, PA_TempGlobalization));
                    // With PassThru each removed account is written to the pipeline after its
                    // delete succeeds, so declined or failed accounts never appear.
                    if ((bool)this.PassThru)
                    {
                        this.WriteObject(protectedAccount, true);
                        this.WriteDebug(string.Format("The \"{0}\" {1}{2} protected account was successfully returned.", PA_AccountName, PA_Type, PA_TempGlobalization));
                    }
                }
            }

            //// Update if needed
            if (bReturn == true)
                userLockServer.ProtectedAccounts.Update();
        }
        #endregion
    }
}
