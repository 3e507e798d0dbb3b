/*
 * Sets one property on UserLock protected accounts. Accounts are chosen in one of two ways: by
 * name patterns matched against the accounts held by a UserLock server, or as objects passed in
 * through the pipeline. Both ways are filtered by account type. Before any account is changed, the
 * cmdlet checks its arguments, the server's mode and the caller's rights. For each account it then
 * asks for confirmation, turns the text Value into the property's own type, assigns it through
 * reflection and saves it with SetInfo. GetPropertyGroups maps a property name to the
 * property-group flag that GetInfo and SetInfo load and save, so a save sends only the affected
 * group.
 */
using ObtaTia.UserLockLibrary;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Management.Automation;
using System.Reflection;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    /// <summary>
    /// <para type="synopsis">Set the properties of a protected account on a UserLock server.</para>
    /// <para type="description">The Set-UserLockProtectedAccount cmdlet sets a property value of one or more protected accounts on a UserLock server.</para>
    /// <para type="link">Add-UserLockProtectedAccount</para>
    /// <para type="link">Get-UserLockProtectedAccount</para>
    /// <para type="link">Invoke-UserLockAccountAuthentication</para>
    /// <para type="link">Remove-UserLockProtectedAccount</para>
    /// <para type="link">Test-UserLockAccountLogonPermission</para>
    /// <para type="link">Test-UserLockAccountRestriction</para>
    /// </summary>
    /// <example>
    /// <code>PS C:\Windows\system32> Set-UserLockProtectedAccount exa*le.local -Property EmailRecipient -Value Administrator@example.local
    /// ...</code>
    /// <para>Invokes the Set-UserLockProtectedAccount cmdlet to set the value of the </para>
    /// <para>EmailRecipient property of each protected accounts that begin with exa</para>
    /// <para>on the exa*le.local domain controller that are local to the EXAMPLE.LOCAL</para>
    /// <para>domain in the UserLock database of the first UserLock server that it finds.</para>
    /// <para>If no protected account begins with exa on the exa*le.local domain controller</para>
    /// <para>then an error is generated.</para>
    /// </example>
    /// <example>
    /// <code>PS C:\Windows\system32> Get-UserLockProtectedAccount example-munged -Group -Domain example.local | Set-UserLockProtectedAccount -PassThru | Set-UserLockProtectedAccount -Property IpRanges -Value 203.0.113.4
    /// ...</code>
    /// <para>Invokes the Set-UserLockProtectedAccount cmdlet to set the value of the</para>
    /// <para>IpRanges property of each protected accounts that are exactly equal</para>
    /// <para>to example-munged in the example.local real domain that are from the</para>
    /// <para>type group in the UserLock database of the local UserLock server.</para>
    /// <para>The -PassThru parameter is used to output the found groups to the pipeline.</para>
    /// <para>The -Value is the IP address to be restricted.</para>
    /// </example>
    [Cmdlet(VerbsCommon.Set, "UserLockProtectedAccount", DefaultParameterSetName = "PropertyValue", SupportsShouldProcess = true)]
    public class SetUserLockProtectedAccountCommand : PropValSetUlCmdlet
    {
        #region Parameters

        /// <summary>
        /// Holds the name patterns bound to Name; it is read only in the "PropertyValue" parameter
        /// set. Patterns are matched against each account's Identifier, not its AccountName.
        /// </summary>
        private string[] _accountNames;

        #region [System.Management.Automation.Parameter(Position = 0, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, ParameterSetName = "PropertyValue")]

        /// <summary>
        /// <para type="description">Specifies the name of one or more protected accounts to configure. Accepts wildcard characters.</para>
        /// </summary>
        [Parameter(Position = 0, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, ParameterSetName = "PropertyValue"), ValidateNotNullOrEmpty]
        public string[] Name
        {
            get
            {
                return _accountNames;
            }
            set
            {
                _accountNames = value;
            }
        }

        #endregion [System.Management.Automation.Parameter(Position = 0, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]

        /// <summary>
        /// Holds the accounts bound to InputObject in the "InputObject" set. The accounts in it are
        /// changed as given, without any lookup on the server.
        /// </summary>
        private ProtectedAccount[] inputObjects;

        #region [System.Management.Automation.Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "InputObject")]

        /// <summary>
        /// <para type="description">Specifies the Windows PowerShell custom object returned by the Get-UserLockProtectedAccount cmdlet.</para>
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "InputObject"), ValidateNotNullOrEmpty]
        public ProtectedAccount[] InputObject
        {
            get
            {
                return inputObjects;
            }
            set
            {
                inputObjects = value;
            }
        }

        #endregion [System.Management.Automation.Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "InputObject")]

        /// <summary>
        /// Holds the account types to act on. When it is empty, ProcessRecord fills it with User,
        /// Group and Ou, and that filled value stays on the field for later pipeline records.
        /// </summary>
        private ProtectedAccountType[] _type;

        #region [System.Management.Automation.Parameter(), System.Management.Automation.Alias("ProtectedAccountType", "AccountType")]

        /// <summary>
        /// <para type="description">Specifies the current protected account types.</para>
        /// </summary>
        [Parameter(), Alias("ProtectedAccountType", "AccountType")]
        public ProtectedAccountType[] Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        #endregion [System.Management.Automation.Parameter(), System.Management.Automation.Alias("ProtectedAccountType", "AccountType")]

        /// <summary>
        /// Keeps the DateTime default when the parameter is not given. ProcessRecord treats that
        /// default value as "no date".
        /// </summary>
        private DateTime _startDate;

        #region [Parameter(), Alias("Start")]

        /// <summary>
        /// <para type="description">Specifies the current start date of the temporary protected account.</para>
        /// </summary>
        [Parameter(), Alias("Start")]
        public DateTime StartDate
        {
            get
            {
                return _startDate;
            }
            set
            {
                _startDate = value;
            }
        }
        #endregion [Parameter(), Alias("Start")]

        /// <summary>
        /// Keeps the DateTime default when the parameter is not given. A temporary name suffix is
        /// built only when both dates are set and this one is later than StartDate.
        /// </summary>
        private DateTime _endDate;

        #region [Parameter(), Alias("End")]

        /// <summary>
        /// <para type="description">Specifies the current end date of the temporary protected account.</para>
        /// </summary>
        [Parameter(), Alias("End")]
        public DateTime EndDate
        {
            get
            {
                return _endDate;
            }
            set
            {
                _endDate = value;
            }
        }

        #endregion [Parameter(), Alias("End")]

        #endregion Parameters

        /// <summary>
        /// Runs once per pipeline record. It first validates the input and the server, then
        /// collects the matching accounts into pas. Each collected account is then confirmed,
        /// assigned and saved. Every failed precondition stops the whole pipeline through
        /// ThrowTerminatingError, so the return statements after those calls are never reached.
        /// </summary>
        protected override void ProcessRecord()
        {
            if (ParameterSetName == "PropertyValue")
            {
                // Name patterns are needed only in the "PropertyValue" set, because the
                // "InputObject" set brings its accounts with it.
                if (_accountNames == null || _accountNames.Length == 0)
                {
                    base.ThrowTerminatingError(new ErrorRecord(new ArgumentException("You must type one or more protected account names to remove. Wildcard characters are permited."), "EmptyAccountName", ErrorCategory.InvalidArgument, null));
                    return;
                }
            }
            if (_type == null || _type.Length == 0)
            {
                // No type given means all three types are selected, so both name matching and
                // pipeline filtering accept every account kind.
                _type = new ProtectedAccountType[] { ProtectedAccountType.User, ProtectedAccountType.Group, ProtectedAccountType.Ou };
            }
            // Rejects a single type equal to the enum's default value. That value can't match any
            // account type, so nothing would ever be selected.
            if (_type.Length == 1 && _type[0] == default(ProtectedAccountType))
            {
                base.ThrowTerminatingError(new ErrorRecord(new ArgumentException("Type parameter must be User, Group or Ou or a combination of them."), "InvalidAccountType", ErrorCategory.InvalidArgument, null));
                return;
            }
            // Checks the property name against the properties of ProtectedAccountTemporary. The
            // assignment step later looks properties up on that same type.
            if (!string.IsNullOrEmpty(Property))
            {
                PropertyPrecondition(Property, typeof(ProtectedAccountTemporary));
            }
            UserLockServer uls = null;
            // GetUls fills uls through the ref argument, and the next line reads uls directly.
            GetUls(ref uls, UserLockServerName);
            // Changes are refused on a server running in backup mode, before any account is
            // listed.
            if (uls.ServerType == ServerMode.Backup)
            {
                base.ThrowTerminatingError(new ErrorRecord(new ArgumentException("It is not possible to add, modify or delete a protected account on the backup UserLock server."), "ProtectedAccountModifDeniedOnBackup", ErrorCategory.InvalidArgument, null));
                return;
            }
            // Needs the ProtectedAccounts right on the current connection. Without it the cmdlet
            // stops here instead of failing account by account.
            if (!uls.Connection.IsAllowed(UserLockRights.ProtectedAccounts))
            {
                base.ThrowTerminatingError(new ErrorRecord(new ArgumentException("Failed because your account does not have UserLock permissions enough."), "FailedUserLockPermissionNotEnough", ErrorCategory.InvalidArgument, null));
                return;
            }
            base.WriteVerbose("Obtaining the list of matching ProtectedAccount objects.");
            List<ProtectedAccount> pas = new List<ProtectedAccount>();
            // fromPipeline is true in the "InputObject" set. Further down it makes apl cover all
            // groups and starts done as true, so pipeline accounts are saved even when no Property
            // is given.
            bool fromPipeline = false;
            // inputTemp, inputSuffix and inputTempString describe a temporary account picked by
            // StartDate and EndDate. They stay false or empty when the dates don't form a valid
            // range.
            bool inputTemp = false;
            string inputSuffix = "";
            string inputTempString = "";
            switch (ParameterSetName)
            {
                case "PropertyValue":
                    var noDate = new DateTime();
                    var sDate = StartDate;
                    var eDate = EndDate;
                    // All three conditions are needed. For example, if StartDate is given but
                    // EndDate is not, eDate equals noDate, so the names are used exactly as typed.
                    if (sDate != noDate && eDate != noDate && eDate > sDate)
                    {
                        inputTemp = true;
                        // The suffix is "_Temporary_", then the start as a 14-digit yyyyMMddHHmmss
                        // stamp, then "_", then the end in the same format. Temporary accounts are
                        // matched by an Identifier that ends this way.
                        inputSuffix = "_Temporary_" + StartDate.ToString("yyyyMMddHHmmss") + "_" + EndDate.ToString("yyyyMMddHHmmss");
                        inputTempString = string.Format(CultureInfo.CurrentCulture, " temporary (from {0} to {1})", StartDate, EndDate);
                    }
                    string[] accountNames = _accountNames;
                    // Maps each final pattern text to its compiled WildcardPattern. Repeated names
                    // end up under a single key, because the indexer assignment overwrites an
                    // existing entry.
                    var accountNamesDic = new Dictionary<string, WildcardPattern>();
                    foreach (string accountName in accountNames)
                    {
                        if (!accountNamesDic.ContainsKey(accountName))
                        {
                            var theName = accountName;
                            // A lone "*" is left without the suffix, so it still matches every
                            // account of the selected types, temporary or not.
                            if (inputTemp && accountName != "*")
                            {
                                theName = theName + inputSuffix;
                            }
                            // Matching ignores case and culture, so "EXA*" and "exa*" select the
                            // same accounts.
                            var wildOpt = WildcardOptions.CultureInvariant | WildcardOptions.IgnoreCase | WildcardOptions.Compiled;
                            var wildPattern = new WildcardPattern(theName, wildOpt);
                            accountNamesDic[theName] = wildPattern;
                        }
                    }
                    var wildPatterns = accountNamesDic.Values;
                    foreach (ProtectedAccount pa in uls.ProtectedAccounts)
                    {
                        // Accounts whose Type is not in _type are skipped before any pattern is
                        // tried.
                        if (Array.IndexOf<ProtectedAccountType>(_type, pa.Type) != -1)
                        {
                            var login = pa.Identifier;
                            var name = pa.AccountName;
                            var type = pa.Type;
                            string outputTempString = inputTempString;
                            // When no dates were given but the account is itself temporary, its
                            // own valid date range is put into the log text. This only changes the
                            // verbose and debug messages.
                            if (!inputTemp && pa.IsTemporary)
                            {
                                var tpa = (ProtectedAccountTemporary)pa;
                                var nDate = new DateTime();
                                var sDate2 = tpa.StartDate;
                                var eDate2 = tpa.EndDate;
                                if (sDate2 != nDate && eDate2 != nDate && eDate2 > sDate2)
                                {
                                    outputTempString = string.Format(CultureInfo.CurrentCulture, " temporary (from {0} to {1})", tpa.StartDate, tpa.EndDate);
                                }
                            }
                            base.WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Getting the \"{0}\" {1}{2} protected account.", name, type, outputTempString));
                            // The loop stops at the first pattern that matches, so an account is
                            // added to pas only once, even when several patterns fit it.
                            foreach (WildcardPattern wildPattern in wildPatterns)
                            {
                                if (wildPattern.IsMatch(login))
                                {
                                    base.WriteVerbose(string.Format(CultureInfo.CurrentCulture, "Acquired the \"{0}\" {1}{2} protected account.", name, type, outputTempString));
                                    // Loads from the server only the property group that holds
                                    // Property. This happens before the account is changed. With
                                    // no Property, nothing extra is loaded.
                                    if (!string.IsNullOrEmpty(Property))
                                    {
                                        ProtectedAccountBase.AccountPropertyList apl = ProtectedAccountBase.AccountPropertyList.Null;
                                        // apl starts at Null, and a name belongs to at most one
                                        // list in GetPropertyGroups, so apl ends with at most one
                                        // group bit.
                                        GetPropertyGroups(ref apl, Property);
                                        pa.GetInfo(apl);
                                        base.WriteDebug(string.Format("The \"{0}\" property group of the \"{1}\" property of the \"{2}\" {3}{4} protected account was successfully got.", apl, Property, name, type, outputTempString));
                                    }
                                    pas.Add(pa);
                                    base.WriteDebug(string.Format("The \"{0}\" {1}{2} protected account was successfully added to the local variable.", name, type, outputTempString));
                                    break;
                                }
                            }
                        }
                    }
                    break;
                case "InputObject":
                    fromPipeline = true;
                    if (InputObject == null)
                    {
                        base.WriteVerbose("No valid protected account on input.");
                    }
                    else
                    {
                        // Pipeline accounts are not matched by name. They are only filtered by the
                        // selected types.
                        foreach (var pa in InputObject)
                        {
                            // Only pass those accounts which are specified in the PS Params
                            // (because we also get them from the pipeline)
                            if (Array.IndexOf<ProtectedAccountType>(_type, pa.Type) != -1)
                            {
                                pas.Add(pa);
                            }
                        }
                    }
                    break;
                default:
                    base.ThrowTerminatingError(new ErrorRecord(new ArgumentException("Bad ParameterSetName"), "UnableToAccessUserLockProtectedAccountList", ErrorCategory.InvalidOperation, null));
                    return;
            }

            // An empty selection ends the pipeline with an ObjectNotFound error. This happens per
            // record, so one pipeline record with no match stops all later records too.
            if (pas.Count == 0)
            {
                base.ThrowTerminatingError(new ErrorRecord(new System.IO.IOException("No protected accounts to set."), "NoProtectedAccountsToSet", ErrorCategory.ObjectNotFound, null));
                return;
            }

            // The property list is taken from ProtectedAccountTemporary for every account, the
            // same type used by PropertyPrecondition.
            var pal = typeof(ProtectedAccountTemporary).GetProperties();
            {
                var apl = ProtectedAccountBase.AccountPropertyList.Null;
                // Pipeline objects are saved with every property group. Accounts found by name are
                // saved with only the group of Property, which stays Null when Property is empty
                // or unknown.
                if (fromPipeline)
                {
                    apl = ProtectedAccountBase.AccountPropertyList.All;
                }
                else
                {
                    // Cmdlet was called by parameters, we only have to fetch
                    // the required fields
                    GetPropertyGroups(ref apl, Property);
                }
                foreach (ProtectedAccount pa in pas)
                {
                    // A null entry is logged together with the connection's last server message
                    // and is then skipped.
                    if (pa == null)
                    {
                        base.WriteVerbose(string.Format("Null protected account, the last UserLock message is (see next line):\n{0}.", uls.Connection.LastMessage));
                        continue;
                    }
                    var name = pa.AccountName;
                    var type = pa.Type;
                    string outputTempString = inputTempString;
                    // Builds the same date text as in the matching loop. It is used in the
                    // confirmation prompt and in the log lines.
                    if (!inputTemp && pa.IsTemporary)
                    {
                        var tpa = (ProtectedAccountTemporary)pa;
                        var nDate = new DateTime();
                        var sDate2 = tpa.StartDate;
                        var eDate2 = tpa.EndDate;
                        if (sDate2 != nDate && eDate2 != nDate && eDate2 > sDate2)
                        {
                            outputTempString = string.Format(CultureInfo.CurrentCulture, " temporary (from {0} to {1})", tpa.StartDate, tpa.EndDate);
                        }
                    }
                    // ShouldProcess handles -WhatIf and -Confirm. With -WhatIf the account is
                    // neither changed nor written out.
                    if (base.ShouldProcess(string.Format(CultureInfo.CurrentCulture, "\"{0}\" {1}{2} protected account", name, type, outputTempString)))
                    {
                        // We ask for confirmation
                        if (!(bool)Force)
                        {
                            // Unless Force is set, the user is asked again. yesToAll and noToAll
                            // are base-class fields kept across calls, so a "Yes to All" or "No to
                            // All" answer also covers the later accounts and records.
                            if (!base.ShouldContinue(string.Format(CultureInfo.CurrentCulture, "Set the configuration of the \"{0}\" {1}{2} protected account.", name, type, outputTempString), null, ref yesToAll, ref noToAll))
                            {
                                continue;
                            }
                        }

                        // done starts as fromPipeline, so pipeline accounts are saved even when no
                        // property is assigned. Accounts found by name are saved only after a
                        // successful assignment.
                        bool done = fromPipeline;
                        if (!string.IsNullOrEmpty(Property))
                        {
                            foreach (PropertyInfo pi in pal)
                            {
                                // Property names are compared without regard to case, so
                                // "ipranges" finds the IpRanges property.
                                if (string.Compare(pi.Name, Property, true) == 0)
                                {
                                    object toSet = null;
                                    Type pt = pi.PropertyType;
                                    if (pt == typeof(CustomSessionLimits))
                                    {
                                        // A newline is put in front of Value before
                                        // CustomSessionLimits parses it.
                                        toSet = new CustomSessionLimits("\n" + Value);
                                    }
                                    else if (pt == typeof(Workstations) || pt == typeof(IpRanges) || pt == typeof(OuRestrictions))
                                    {
                                        var list = new List<string>();
                                        if (!Value.Contains("\n"))
                                        {
                                            list.Add(Value);
                                        }
                                        else
                                        {
                                            var str = Value.Replace("\r", "");
                                            str = str.Trim('"');
                                            string[] arr2 = str.Split('\n');
                                            for (uint i = 0; i < arr2.Length; i++)
                                            {
                                                list.Add(arr2[i]);
                                            }
                                        }
                                        if (pt == typeof(Workstations))
                                        {
                                            toSet = new Workstations(list);
                                        }
                                        else if (pt == typeof(IpRanges))
                                        {
                                            toSet = new IpRanges(list);
                                        }
                                        else
                                        {
                                            toSet = new OuRestrictions(list);
                                        }
                                    }
                                    else if (pt == typeof(TimeFrames) || pt == typeof(TimeQuotas))
                                    {
                                        var list = new List<string>();
                                        if (!Value.Contains("\n"))
                                        {
                                            list.Add(Value);
                                        }
                                        else
                                        {
                                            var str = Value.Replace("\r", "");
                                            // Here outer quotes and line feeds are trimmed from
                                            // both ends. An empty separator array makes Split
                                            // break on every whitespace character, so "a b\nc"
                                            // gives three items, and doubled spaces give empty
                                            // items.
                                            str = str.Trim(new char[] { '"', '\n' });
                                            string[] arr2 = str.Split(new char[] { });
                                            for (uint i = 0; i < arr2.Length; i++)
                                            {
                                                list.Add(arr2[i]);
                                            }
                                        }
                                        if (pt == typeof(TimeFrames))
                                        {
                                            toSet = new TimeFrames(list);
                                        }
                                        else
                                        {
                                            toSet = new TimeQuotas(list);
                                        }
                                    }
                                    else if (pt == typeof(Notifications))
                                    {
                                        toSet = new Notifications(Value);
                                    }
                                    else if (pt == typeof(ProtectedAccountBase.ExpirationActionEnum)) // ExpirationAction
                                    {
                                        // The four names are matched without regard to case. Any
                                        // other text leaves toSet null, so the property is not
                                        // assigned.
                                        if (string.Compare(Value, "Logoff", true) == 0)
                                        {
                                            toSet = ProtectedAccountBase.ExpirationActionEnum.Logoff;
                                        }
                                        else if (string.Compare(Value, "Lock", true) == 0)
                                        {
                                            toSet = ProtectedAccountBase.ExpirationActionEnum.Lock;
                                        }
                                        else if (string.Compare(Value, "DoNothing", true) == 0)
                                        {
                                            toSet = ProtectedAccountBase.ExpirationActionEnum.DoNothing;
                                        }
                                        else if (string.Compare(Value, "NotConfigured", true) == 0)
                                        {
                                            toSet = ProtectedAccountBase.ExpirationActionEnum.NotConfigured;
                                        }
                                    }
                                    else if (pt == typeof(ProtectedAccountBase.Trilean)) // EnabledSameCredNotifs, SubAuthApplyWsRestrictions, SubAuthDenyLogonFromAnother, SubAuthDenyLogonToAnother, SubAuthZoneRestriction
                                    {
                                        // The three names are matched without regard to case
                                        // first. Any other text is read as a number by
                                        // Convert.ToInt32, which throws when the text is not
                                        // numeric.
                                        if (string.Compare(Value, "Disabled", true) == 0)
                                        {
                                            toSet = ProtectedAccountBase.Trilean.Disabled;
                                        }
                                        else if (string.Compare(Value, "Enabled", true) == 0)
                                        {
                                            toSet = ProtectedAccountBase.Trilean.Enabled;
                                        }
                                        else if (string.Compare(Value, "NotConfigured", true) == 0)
                                        {
                                            toSet = ProtectedAccountBase.Trilean.NotConfigured;
                                        }
                                        else
                                        {
                                            var tri = (ProtectedAccountBase.Trilean)Convert.ToInt32(Value);
                                            // The cast number is used only if it equals one of the
                                            // three named members. Otherwise the raw text is
                                            // handed to Convert.ChangeType.
                                            if (tri == ProtectedAccountBase.Trilean.NotConfigured || tri == ProtectedAccountBase.Trilean.Disabled || tri == ProtectedAccountBase.Trilean.Enabled)
                                            {
                                                toSet = tri;
                                            }
                                            else
                                            {
                                                toSet = Convert.ChangeType(Value, pt);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Every other property type is converted with
                                        // Convert.ChangeType. For example, "5" becomes 5 for an
                                        // Int32 property, and text that can't be converted throws.
                                        toSet = Convert.ChangeType(Value, pt);
                                    }
                                    // toSet stays null only when the ExpirationAction text matched
                                    // none of the four names. In that case the property is not
                                    // assigned and done keeps its earlier value.
                                    if (toSet != null)
                                    {
                                        pi.SetValue(pa, toSet, null);
                                        done = true;
                                        break;
                                    }
                                }
                            }
                        }
                        // Saves the account only when something is to be written and a property
                        // group is known. Accounts found by name with an unrecognised Property are
                        // changed in memory but never sent to the server.
                        if (done && apl != ProtectedAccountBase.AccountPropertyList.Null)
                        {
                            pa.SetInfo(apl);
                            base.WriteDebug(string.Format("The \"{0}\" {1}{2} protected account was successfully set.", name, type, outputTempString));
                        }
                        // With PassThru, the account is written out after it has been saved. That
                        // lets another Set-UserLockProtectedAccount change a second property, as
                        // in the second help example.
                        if (PassThru)
                        {
                            base.WriteObject(pa, true);
                            base.WriteDebug(string.Format("The \"{0}\" {1}{2} protected account was successfully returned.", name, type, outputTempString));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds to apl the single group flag whose list holds propertyName, comparing without
        /// regard to case. Each block runs only while its flag is still clear, and it returns right
        /// after setting that flag. A name found in no list leaves apl unchanged. A null or empty
        /// name matches nothing.
        /// </summary>
        private static void GetPropertyGroups(ref ProtectedAccountBase.AccountPropertyList apl, string propertyName)
        {
            // Properties in the Basics group cover concurrent-session limits, welcome and
            // same-credential messages, popup and e-mail notifications, and the UserLock lock
            // state.
            if (((apl) & (ProtectedAccountBase.AccountPropertyList.Basics)) == ProtectedAccountBase.AccountPropertyList.Null)
            {
                if (string.Compare(propertyName, "NbConcurrentWorkstations", true) == 0 || string.Compare(propertyName, "NbConcurrentTerminals", true) == 0 || string.Compare(propertyName, "NbConcurrentLogins", true) == 0 || string.Compare(propertyName, "RasNbConcurrent", true) == 0 || string.Compare(propertyName, "IisNbConcurrentMax", true) == 0 || string.Compare(propertyName, "CustomSessionLimits", true) == 0 || string.Compare(propertyName, "AllowClosePreviousNew", true) == 0 || string.Compare(propertyName, "OnlyOneActiveSession", true) == 0 || string.Compare(propertyName, "DisplayWelcomeMessageNew", true) == 0 || string.Compare(propertyName, "EnabledSameCredNotifs", true) == 0 || string.Compare(propertyName, "SameCredNotifs", true) == 0 || string.Compare(propertyName, "NbConcurrentInitialAccessPoints", true) == 0 || string.Compare(propertyName, "EnabledPopupNotifs", true) == 0 || string.Compare(propertyName, "PopupNotifications", true) == 0 || string.Compare(propertyName, "EnabledEmailNotifs", true) == 0 || string.Compare(propertyName, "EmailNotifications", true) == 0 || string.Compare(propertyName, "PopupRecipient", true) == 0 || string.Compare(propertyName, "PopupLoginNotification", true) == 0 || string.Compare(propertyName, "PopupLogoffNotification", true) == 0 || string.Compare(propertyName, "FailedPopupLoginNotification", true) == 0 || string.Compare(propertyName, "EmailRecipient", true) == 0 || string.Compare(propertyName, "EmailLoginNotification", true) == 0 || string.Compare(propertyName, "EmailLogoffNotification", true) == 0 || string.Compare(propertyName, "FailedEmailLoginNotification", true) == 0 || string.Compare(propertyName, "IsLockedByUserlock", true) == 0 || string.Compare(propertyName, "LockedByUserlockMsg", true) == 0)
                {
                    apl |= ProtectedAccountBase.AccountPropertyList.Basics;
                    return;
                }
            }
            // The workstation, IP range and organisational unit restriction properties are loaded
            // and saved as one group.
            if (((apl) & (ProtectedAccountBase.AccountPropertyList.WorkstationRestrictions)) == ProtectedAccountBase.AccountPropertyList.Null)
            {
                if (string.Compare(propertyName, "ExceptWorkstationsNew", true) == 0 || string.Compare(propertyName, "Computers", true) == 0 || string.Compare(propertyName, "IpRanges", true) == 0 || string.Compare(propertyName, "OuRestrictions", true) == 0)
                {
                    apl |= ProtectedAccountBase.AccountPropertyList.WorkstationRestrictions;
                    return;
                }
            }
            // The time-frame, countdown, session length, inactivity and quota properties belong to
            // TimeRestrictions.
            if (((apl) & (ProtectedAccountBase.AccountPropertyList.TimeRestrictions)) == ProtectedAccountBase.AccountPropertyList.Null)
            {
                if (string.Compare(propertyName, "TimeCountdown", true) == 0 || string.Compare(propertyName, "ExceptTimeFramesNew", true) == 0 || string.Compare(propertyName, "ExpirationActionNew", true) == 0 || string.Compare(propertyName, "TimeFrames", true) == 0 || string.Compare(propertyName, "MaxSessionLength", true) == 0 || string.Compare(propertyName, "MaxInactivity", true) == 0 || string.Compare(propertyName, "EnabledTimeQuotas", true) == 0 || string.Compare(propertyName, "TimeQuotas", true) == 0)
                {
                    apl |= ProtectedAccountBase.AccountPropertyList.TimeRestrictions;
                    return;
                }
            }
            // The limits for a whole group, such as concurrent group logins, terminals, RAS and
            // IIS sessions, are kept in their own group.
            if (((apl) & (ProtectedAccountBase.AccountPropertyList.GroupBasics)) == ProtectedAccountBase.AccountPropertyList.Null)
            {
                if (string.Compare(propertyName, "NbConcurrentGroupLogins", true) == 0 || string.Compare(propertyName, "NbConcurrentGroupWorkstations", true) == 0 || string.Compare(propertyName, "NbConcurrentGroupTerminals", true) == 0 || string.Compare(propertyName, "RasNbConcurrentGroup", true) == 0 || string.Compare(propertyName, "IisNbConcurrentGroup", true) == 0)
                {
                    apl |= ProtectedAccountBase.AccountPropertyList.GroupBasics;
                    return;
                }
            }
            // This is the last group in the chain, so it sets its flag and then simply falls off
            // the end of the method.
            if (((apl) & (ProtectedAccountBase.AccountPropertyList.SubAuthStrategies)) == ProtectedAccountBase.AccountPropertyList.Null)
            {
                if (string.Compare(propertyName, "SubAuthApplyWsRestrictions", true) == 0 || string.Compare(propertyName, "SubAuthDenyLogonFromAnother", true) == 0 || string.Compare(propertyName, "SubAuthDenyLogonToAnother", true) == 0 || string.Compare(propertyName, "SubAuthZoneRestriction", true) == 0)
                {
                    apl |= ProtectedAccountBase.AccountPropertyList.SubAuthStrategies;
                }
            }
        }
    }
}
