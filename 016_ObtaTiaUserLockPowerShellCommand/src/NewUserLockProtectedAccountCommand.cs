/*
 * Adds protected users, groups or OUs to a UserLock server, either from names (parameter set
 * "ProtectedAccountName") or by recreating existing ProtectedAccount objects (parameter set
 * "InputObject"). ProcessRecord validates the names and the type. Inside the callback given to
 * UlHelper.Invoke it gets the server, then refuses a Backup server and a connection without the
 * ProtectedAccounts right. Each item passes ShouldProcess and, unless Force is set,
 * ShouldContinue, before one of six Add methods is chosen by temporary state and type. A false
 * result becomes a non-terminating error carrying the connection's LastMessage; on success
 * PassThru writes the new account, which the InputObject path first fills with the source's
 * configuration.
 */
using ObtaTia.UserLockLibrary;

using System.Globalization;
using System.Management.Automation;


namespace ObtaTia.UserLock.PowerShell.Commands
{
    /// <summary>
    /// This class that working on executes the "New-UserLockProtectedAccount" cmdlet.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "UserLockProtectedAccount", SupportsShouldProcess = true, DefaultParameterSetName = "ProtectedAccountName")]
    public class NewUserLockProtectedAccountCommand : SetUlCmdlet
    {
        #region [Field]

        /// <summary>
        /// Names for the "ProtectedAccountName" set; this stays null when only InputObject is
        /// bound.
        /// </summary>
        private string[] _accountNames;
        /// <summary>
        /// Defaults to User, so Type may be left out. In the "InputObject" set Type cannot be
        /// bound, so it keeps this value.
        /// </summary>
        private ProtectedAccountType _type = ProtectedAccountType.User;
        private ProtectedAccount[] inputObjects;
        /// <summary>
        /// StartDate and EndDate only shape the "ProtectedAccountName" path; the "InputObject" path
        /// reads its dates from each object.
        /// </summary>
        private System.DateTime _startDate;
        private System.DateTime _endDate;
        #endregion

        #region Params

        /// <summary>
        /// Protected account name to add.
        /// </summary>
        [Parameter(Position = 0, ValueFromPipeline = true,
         ValueFromPipelineByPropertyName = true, ParameterSetName = "ProtectedAccountName")]
        [ValidateNotNullOrEmpty]
        public string[] Name
        {
            get { return _accountNames; }
            set { _accountNames = value; }
        }
        

        /// <summary>
        /// Protected accounts to add.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "InputObject")]
        [ValidateNotNullOrEmpty]
        public ProtectedAccount[] InputObject
        {
             get { return inputObjects; }
            set { inputObjects = value; }
        }        

        /// <summary>
        /// Protected account type (User, Group or Ou) to add.
        /// </summary>
        [Alias("ProtectedAccountType", "AccountType")]
        [Parameter(ParameterSetName = "ProtectedAccountName")]
        public ProtectedAccountType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Temporary protected accoount start.
        /// </summary>
        [Alias("Start")]
        [Parameter]
        public System.DateTime StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }        

        /// <summary>
        /// End of the temporary protected account.
        /// </summary>
        [Alias("End")]
        [Parameter]
        public System.DateTime EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }
        #endregion

        protected override void ProcessRecord()
        {
            #region [Check Param]
            // ValidateNotNullOrEmpty only runs on bound values, so this check catches the case
            // where Name was never supplied in its parameter set.
            if (ParameterSetName == "ProtectedAccountName")
            {
                if (_accountNames == null || _accountNames.Length == 0)
                {                    
                    ErrorRecord er = new ErrorRecord(new System.ArgumentException(DonotrepeatManager.GetMessage("MustTypeAtLeastOneProtectedaccountname")), "EmptyProtectedAccountName",
                        ErrorCategory.InvalidArgument, null);
                    ThrowTerminatingError(er);
                    return;
                }
            }

            // This check runs in both sets. Because InputObject leaves _type at User, it only
            // fails for a bound Type outside User, Group and Ou, such as None. The Add branches
            // below rely on it by sending every type that is not User or Group to the Ou method.
            if (_type != ProtectedAccountType.User && _type != ProtectedAccountType.Group && _type != ProtectedAccountType.Ou)
            {                
                ErrorRecord er = new ErrorRecord(new System.ArgumentException(DonotrepeatManager.GetMessage("ProtectedAccountTypeTypemustbeUserGroupOUacombinationofthem")), "InvalidAccountType",
                    ErrorCategory.InvalidArgument, null);
                ThrowTerminatingError(er);
                return;
             }
            #endregion

            UlHelper.Invoke(module =>
            {
                UserLockLibrary.UserLockServer uls = null;
                GetUls(ref uls, UserLockServerName);

                // A server in Backup mode is refused with a terminating error, before the rights
                // check.
                if (uls.ServerType == ServerMode.Backup)
                {
                    ErrorRecord er = new ErrorRecord(new System.ArgumentException(DonotrepeatManager.GetMessage("ItIsNotPossibleTonotAddModifyOrOeleteProtectedAccountOnTheBackupUserLockServer")), "ProtectedAccountModifDeniedOnBackup",
                        ErrorCategory.InvalidArgument, null);
                    ThrowTerminatingError(er);
                    return;
                }

                // Adding needs the ProtectedAccounts right; without it the command ends before any
                // prompt.
                if (!uls.Connection.IsAllowed(UserLockLibrary.UserLockRights.ProtectedAccounts))
                {
                    ErrorRecord er = new ErrorRecord(new System.ArgumentException(DonotrepeatManager.GetMessage("YourNotAllowed")), "FailedUserLockPermissionNotEnough",
                        ErrorCategory.InvalidArgument, null);
                    ThrowTerminatingError(er);
                    return;
                }

                WriteDebug("Creating ProtectedAccount object.");
                // Every Add call overwrites isOk, so it only ever reflects the current item.
                bool isOk = false;

                switch (ParameterSetName)
                {
                    #region [ProtectedAccountName]
                    case "ProtectedAccountName":
                        {
                            //Temporary protected account
                            bool useTemporary = false;
                            string suffix = "";
                            string suffixToUser = "";
                            System.DateTime tmp = new System.DateTime();
                            // The window rule matches the Get command: both dates must be set and
                            // EndDate must be after StartDate. Otherwise permanent accounts are
                            // created and the dates are ignored, for example when the dates are
                            // equal or only StartDate is given.
                            if ((StartDate != tmp) && (EndDate != tmp))
                                if (EndDate > StartDate)
                                {
                                    useTemporary = true;
                                    suffix = @"_Temporary_" + StartDate.ToString("yyyyMMddHHmmss") + "_" + EndDate.ToString("yyyyMMddHHmmss");
                                    suffixToUser = string.Format(CultureInfo.CurrentCulture, DonotrepeatManager.GetMessage("temporaryfromto"), StartDate, EndDate);
                                }

                            //Type of the protected account to process..
                            ProtectedAccountType type = _type;

                            foreach (string accountName in _accountNames)
                            {
                                // accountNameT is used only for the PassThru lookup. For a
                                // temporary add it is the name plus "_Temporary_<start>_<end>",
                                // with 14 digits per date; for a permanent add the suffix is
                                // empty, so it equals the name.
                                string accountNameT = accountName + suffix;
                                // When ShouldProcess returns false, for example under WhatIf, only
                                // this name is skipped.
                                if (!ShouldProcess(string.Format(CultureInfo.CurrentCulture, DonotrepeatManager.GetMessage("TheProtectedAccount"), accountName, type, suffixToUser)))
                                    continue;

                                if (!Force)
                                {
                                    // yesToAll and noToAll are passed by reference, so a "Yes to
                                    // All" or "No to All" answer is kept and used to answer the
                                    // prompts that follow.
                                    if (!ShouldContinue(string.Format(CultureInfo.CurrentCulture, DonotrepeatManager.GetMessage("CreateProtectedAccount"), accountName, type, suffixToUser), null,
                                                        ref yesToAll, ref noToAll))
                                    {
                                        continue;
                                    }
                                }


                                WriteVerbose(
                                    string.Format(CultureInfo.CurrentCulture,
                                                 DonotrepeatManager.GetMessage("AttemptingToCreateProtectedAccount"),
                                                 accountName, type, suffixToUser));

                                // The temporary Add methods receive the bare name plus the two
                                // dates; the suffix is not passed to them.
                                if (useTemporary)
                                {
                                    if (type == ProtectedAccountType.User)
                                    {
                                        isOk = uls.AddTemporaryProtectedUser(accountName, StartDate, EndDate);
                                    }
                                    else if (type == ProtectedAccountType.Group)
                                    {
                                        isOk = uls.AddTemporaryProtectedGroup(accountName, StartDate, EndDate);
                                    }
                                    else
                                    {
                                        // This branch is reached for every type other than User
                                        // and Group; the type check near the top limits that to
                                        // Ou.
                                        isOk = uls.AddTemporaryProtectedOu(accountName, StartDate, EndDate);
                                    }
                                }
                                else
                                {
                                    if (type == ProtectedAccountType.User)
                                    {
                                        isOk = uls.AddProtectedUser(accountName);
                                    }
                                    else if (type == ProtectedAccountType.Group)
                                    {
                                        isOk = uls.AddProtectedGroup(accountName);
                                    }
                                    else
                                    {
                                        isOk = uls.AddProtectedOu(accountName);
                                    }
                                }

                                if (!isOk)
                                {
                                    // A failed add is reported through WriteError, so the loop
                                    // continues with the next name. The reason text comes from
                                    // uls.Connection.LastMessage.
                                    ErrorRecord er = new ErrorRecord(new System.IO.FileNotFoundException(string.Format(CultureInfo.CurrentCulture, DonotrepeatManager.GetMessage("FailedToCreateProtectedaccountReason"), accountName, type, suffixToUser, uls.Connection.LastMessage)), "FailedToCreateProtectedAccount",
                                        ErrorCategory.ObjectNotFound, null);
                                    WriteError(er);
                                }
                                else
                                {
                                    WriteDebug(string.Format(CultureInfo.CurrentCulture, DonotrepeatManager.GetMessage("Sucessfullycreatedtheprotectedaccount"), accountName, type, suffixToUser));
                                    if (PassThru)
                                    {
                                        // The new account is looked up with accountNameT, which is
                                        // the name plus any temporary suffix.
                                        WriteObject(uls.GetProtectedAccount(accountNameT), true);
                                    }
                                }
                            }
                            break;
                        }
                    #endregion

                    #region [InputObject]
                    case "InputObject":
                        {
                            // A null InputObject only writes a verbose note and adds nothing.
                            if (InputObject == null)
                            {
                                WriteVerbose("No valid protected account on input.");
                                break;
                            }
                            foreach (ProtectedAccount protectedAccount in InputObject)
                            {
                                // Null entries in the array are skipped one at a time, and the
                                // remaining entries are still processed.
                                if (protectedAccount == null)
                                {
                                    WriteVerbose(string.Format(CultureInfo.CurrentCulture, DonotrepeatManager.GetMessage("NullprotectedaccountReason"), uls.Connection.LastMessage));
                                    continue;
                                }

                                ProtectedAccountType type = protectedAccount.Type;
                                // Here the Add methods receive the Sid, while AccountName is used
                                // only in messages and prompts.
                                string identifier = protectedAccount.Sid;
                                string accountName = protectedAccount.AccountName;
                                

                                // Temporary state and dates come from the object itself; the
                                // StartDate and EndDate parameters play no part in this path.
                                bool useTemporary = protectedAccount.IsTemporary;
                                string suffix = "";
                                string suffixToUser = "";
                                if (useTemporary)
                                {
                                    ProtectedAccountTemporary protectedAccountTemporary =
                                        (ProtectedAccountTemporary)protectedAccount;

                                    System.DateTime tmp = new System.DateTime();
                                    // Suffix and display text are built only for a window where
                                    // both dates are set and EndDate is after StartDate. Otherwise
                                    // both stay empty while useTemporary is still true.
                                    if ((protectedAccountTemporary.StartDate != tmp) && (protectedAccountTemporary.EndDate != tmp))
                                        if (protectedAccountTemporary.EndDate > protectedAccountTemporary.StartDate)
                                        {
                                            suffix = @"_Temporary_" + protectedAccountTemporary.StartDate.ToString("yyyyMMddHHmmss") + "_" + protectedAccountTemporary.EndDate.ToString("yyyyMMddHHmmss");
                                            suffixToUser = string.Format(CultureInfo.CurrentCulture, DonotrepeatManager.GetMessage("temporaryfromto"), protectedAccountTemporary.StartDate, protectedAccountTemporary.EndDate);
                                        }
                                }

                                if (!ShouldProcess(string.Format(CultureInfo.CurrentCulture, DonotrepeatManager.GetMessage("TheProtectedAccount"), accountName, type, suffixToUser)))
                                    continue;
                                if (!Force)
                                {
                                    if (!ShouldContinue(string.Format(CultureInfo.CurrentCulture, DonotrepeatManager.GetMessage("CreateProtectedAccount"), accountName, type, suffixToUser), null,
                                                        ref yesToAll, ref noToAll))
                                    {
                                        continue;
                                    }
                                }
                                WriteVerbose(
                                    string.Format(CultureInfo.CurrentCulture,
                                                 DonotrepeatManager.GetMessage("AttemptingToCreateProtectedAccount"),
                                                 accountName, type, suffixToUser));

                                if (useTemporary)
                                {
                                    // The object is cast again because the earlier cast is scoped
                                    // to the block above.
                                    ProtectedAccountTemporary protectedAccountTemporary = (ProtectedAccountTemporary)protectedAccount;
                                    if (type == ProtectedAccountType.User)
                                    {
                                        isOk = uls.AddTemporaryProtectedUser(identifier, protectedAccountTemporary.StartDate, protectedAccountTemporary.EndDate);
                                    }
                                    else if (type == ProtectedAccountType.Group)
                                    {
                                        isOk = uls.AddTemporaryProtectedGroup(identifier, protectedAccountTemporary.StartDate, protectedAccountTemporary.EndDate);
                                    }
                                    else
                                    {
                                        isOk = uls.AddTemporaryProtectedOu(identifier, protectedAccountTemporary.StartDate, protectedAccountTemporary.EndDate);
                                    }
                                }
                                else
                                {
                                    if (type == ProtectedAccountType.User)
                                    {
                                        isOk = uls.AddProtectedUser(identifier);
                                    }
                                    else if (type == ProtectedAccountType.Group)
                                    {
                                        isOk = uls.AddProtectedGroup(identifier);
                                    }
                                    else
                                    {
                                        isOk = uls.AddProtectedOu(identifier);
                                    }
                                }

                                // As in the name path, failures are non-terminating, so the loop
                                // goes on with the next object.
                                if (!isOk)
                                {
                                    ErrorRecord er = new ErrorRecord(new System.IO.FileNotFoundException(string.Format(CultureInfo.CurrentCulture, DonotrepeatManager.GetMessage("FailedToCreateProtectedaccountReason"), accountName, type, suffixToUser, uls.Connection.LastMessage)), "FailedToCreateProtectedAccount",
                                        ErrorCategory.ObjectNotFound, null);
                                    WriteError(er);
                                }
                                else
                                {
                                    // After a successful add, the new account is fetched by Sid
                                    // plus suffix, its configuration is copied from the source's
                                    // Identifier through CopyCfg, and SetInfo is called. Because
                                    // of this order, the object written by PassThru already
                                    // carries the copied settings.
                                    ProtectedAccount updatedObject = uls.GetProtectedAccount(identifier + suffix);
                                    updatedObject.CopyCfg(protectedAccount.Identifier);
                                    updatedObject.SetInfo();

                                    WriteDebug(string.Format(CultureInfo.CurrentCulture, DonotrepeatManager.GetMessage("Sucessfullycreatedtheprotectedaccount"), accountName, type, suffixToUser));                                    

                                    if (PassThru)
                                    {
                                        WriteObject(updatedObject, true);
                                        WriteDebug(string.Format(CultureInfo.CurrentCulture, DonotrepeatManager.GetMessage("Sucessfullyreturnedtheprotectedaccount"), accountName, type, suffixToUser));
                                    }
                                }
                            }
                            break;
                        }
                     #endregion

                    // Any other parameter set name ends the command with a terminating error.
                    default:
                        {
                            ErrorRecord er = new ErrorRecord(new System.ArgumentException("Bad ParameterSetName"), "BadParameterSetName",
                                ErrorCategory.InvalidOperation, null);
                            ThrowTerminatingError(er);
                            break;
                        }
                }
            });  
        }
    }
}
