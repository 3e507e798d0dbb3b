/*
 * Lists the protected accounts of a UserLock server, filtered by wildcard names and by account
 * type, and writes either each account or one chosen property of it. ProcessRecord first fills in
 * defaults and rejects a lone None type. Inside the callback given to UlHelper.Invoke it then gets
 * the server through GetUls, checks the ProtectedAccountsView right and calls Update on the
 * account collection. It builds one case-insensitive wildcard pattern per distinct name and walks
 * the accounts, keeping those whose type was requested and whose identifier matches a pattern.
 * When a valid StartDate/EndDate window is given, every name other than "*" gets a temporary
 * suffix before matching.
 */
using ObtaTia.UserLockLibrary;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Management.Automation;
using System.Reflection;

namespace ObtaTia.UserLock.PowerShell.Commands
{
    #region [GetProtectedAccount]
    /// <summary>
    /// This class that working on executes the "Get-UserLockProtectedAccount" cmdlet.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "UserLockProtectedAccount")]
    public class GetUserLockProtectedAccountCommand : PropUlCmdlet
    {
        private string[] _accountNames;
        /// <summary>
        /// Requested account types: an account is kept only if its Type appears here. An empty or
        /// unset value means all of User, Group and Ou.
        /// </summary>
        private ProtectedAccountType[] _type;
        /// <summary>
        /// StartDate and EndDate keep the default DateTime value when not bound, and ProcessRecord
        /// reads that default as "not given".
        /// </summary>
        private DateTime _startDate;
        private DateTime _endDate;

        #region Params

        /// <summary>
        /// Name of the protected account (also it can contain wildcards).
        /// </summary>
        [Parameter(Position = 0, ValueFromPipeline = true,
             ValueFromPipelineByPropertyName = true)]
        [ValidateNotNullOrEmpty]
        public string[] Name
        {
            get { return _accountNames; }
            set { _accountNames = value; }
        }

        /// <summary>
        /// Protected account type (User, Group or Ou) to process.
        /// </summary>
        [Alias("ProtectedAccountType", "AccountType")]
        [Parameter]
        public ProtectedAccountType[] Type
        {
            get { return _type; }
            set { _type = value; }
        }
        
        /// <summary>
        /// Temporary protected accoount start.
        /// </summary>
        [Alias("Start")]
        [Parameter]
        public DateTime StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        /// <summary>
        /// End of the temporary protected account.
        /// </summary>
        [Alias("End")]
        [Parameter]
        public DateTime EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }
        #endregion
        protected override void ProcessRecord()
        {
            #region [Check Param]            
            // Giving no names matches everything through the single pattern "*".
            if (_accountNames == null || _accountNames.Length == 0)
            {
                _accountNames = new string[] { @"*" };
            }

            if (_type == null || _type.Length == 0)
            {
                _type = new ProtectedAccountType[] { ProtectedAccountType.User, ProtectedAccountType.Group, ProtectedAccountType.Ou };
            }

            // Only a list made of exactly one None is refused. A mix such as None and User passes
            // this check, and the None entry then only adds accounts whose Type is None.
            if (_type.Length == 1 && _type[0] == ProtectedAccountType.None)
            {                
                ErrorRecord er = new ErrorRecord(new System.ArgumentException(DonotrepeatManager.GetMessage(@"TypeProtectedAccountTypeMustBeUserGroupOUAcombinationofthem")), "InvalidAccountType",
                    ErrorCategory.InvalidArgument, null);
                ThrowTerminatingError(er);
                return;
            }
            #endregion



            // A Property name is checked against the members of ProtectedAccountTemporary before
            // any connection is made.
            if (!string.IsNullOrEmpty(Property))
            {
                PropertyPrecondition(Property, typeof(ProtectedAccountTemporary));
            }



            UlHelper.Invoke(module =>
            {
                UserLockLibrary.UserLockServer server = null;
                // GetUls fills server through its ref argument, using UserLockServerName.
                GetUls(ref server, UserLockServerName);

                
                // Without the ProtectedAccountsView right, the whole command ends with a
                // terminating error before anything is read.
                if (!server.Connection.IsAllowed(UserLockLibrary.UserLockRights.ProtectedAccountsView))
                {
                    ErrorRecord er = new ErrorRecord(new System.ArgumentException(DonotrepeatManager.GetMessage("YourNotAllowed")), "FailedUserLockPermissionNotEnough",
                        ErrorCategory.InvalidArgument, null);
                    ThrowTerminatingError(er);
                    return;
                }

            #region [Check Param 2]
            server.ProtectedAccounts.Update();
            
            //Temporary protected account
            bool useTemporary = false;
            string suffix = "";
            string suffixToUser = "";
            DateTime tmp = new DateTime();
            // A window counts only when both dates differ from the default and EndDate is later
            // than StartDate; otherwise names are matched as typed. Each date is written as 14
            // digits (yyyyMMddHHmmss), so "svc*" becomes "svc*_Temporary_<14 digits>_<14 digits>".
            if ((StartDate != tmp) && (EndDate != tmp))
                if (EndDate > StartDate)
                {
                    useTemporary = true;
                    suffix = @"_Temporary_" + StartDate.ToString("yyyyMMddHHmmss") + "_" + EndDate.ToString("yyyyMMddHHmmss");
                    suffixToUser = string.Format(CultureInfo.CurrentCulture, DonotrepeatManager.GetMessage("temporaryfromto"), StartDate, EndDate);
                }

            //Name of the protected account to process
            Dictionary<string, WildcardPattern> dictNames = new Dictionary<string, WildcardPattern>();
            foreach (string accountName in _accountNames)
            {
                // The key is the name after suffixing, so a repeated name yields only one pattern.
                // "*" is never suffixed, so it still matches every identifier, temporary or not.
                if (!dictNames.ContainsKey(useTemporary && accountName != "*" ? accountName + suffix : accountName))
                {
                    string tmpAccountName = accountName;
                    if (useTemporary && accountName != "*")
                    {
                        tmpAccountName = tmpAccountName + suffix;//For returns temporary accounts if wildcard used
                    }

                    WildcardOptions options = WildcardOptions.Compiled |
                                             WildcardOptions.CultureInvariant |
                                             WildcardOptions.IgnoreCase;

                    // Matching ignores case and culture, so "SVC*" and "svc*" select the same
                    // accounts.
                    WildcardPattern patternName = new WildcardPattern(tmpAccountName, options);
                    dictNames.Add(tmpAccountName, patternName);
                }
            }
            #endregion


                Dictionary<string, WildcardPattern>.ValueCollection dictNames1 = dictNames.Values;
                foreach (UserLockLibrary.ProtectedAccount protectedAccount in server.ProtectedAccounts.ToArray())
                {
                    // Type filter: Array.IndexOf returns -1 for an account whose Type is not in
                    // _type, so that account is skipped without any name test.
                    if (Array.IndexOf(_type, protectedAccount.Type) != -1)
                    {
                        string identifier = protectedAccount.Identifier;
                        string accountName = protectedAccount.AccountName;
                       

                        ProtectedAccountType type = protectedAccount.Type;
                        string typeToUser = suffixToUser;
                        // typeToUser is only message text. It is empty when no window was given,
                        // and in that case a temporary account with a valid window of its own
                        // shows its own dates instead.
                        if((typeToUser == "" || typeToUser == null) && protectedAccount.IsTemporary)
                        {
                            //If the user not typed parameters, but protected account is temporary
                            ProtectedAccountTemporary protAccTmp = (ProtectedAccountTemporary)protectedAccount;

                            DateTime strtTmp = new DateTime();
                            if ((protAccTmp.StartDate != strtTmp) && (protAccTmp.EndDate != strtTmp))
                                if (protAccTmp.EndDate > protAccTmp.StartDate)
                                {
                                    suffix = @"_Temporary_" + protAccTmp.StartDate.ToString("yyyyMMddHHmmss") + "_" + protAccTmp.EndDate.ToString("yyyyMMddHHmmss");
                                    typeToUser = string.Format(CultureInfo.CurrentCulture, DonotrepeatManager.GetMessage("temporaryfromto"), protAccTmp.StartDate, protAccTmp.EndDate);
                                }
                        }                        

                        WriteVerbose(string.Format(CultureInfo.CurrentCulture, DonotrepeatManager.GetMessage("Gettingawithprotectedaccount"), accountName, type, typeToUser));

                        foreach (WildcardPattern patternName in dictNames1)
                        {
                            // Patterns are tested against Identifier, not AccountName. A suffixed
                            // pattern with no trailing wildcard therefore only matches identifiers
                            // that end with the same suffix.
                            if (patternName.IsMatch(identifier))
                            {
                                WriteVerbose(string.Format(CultureInfo.CurrentCulture, DonotrepeatManager.GetMessage("Acquiredawithprotectedaccount"), accountName, type, typeToUser));
                                //Retrieved protected accounts are processed

                                if (!string.IsNullOrEmpty(Property))
                                {
                                    //Process the property
                                    System.Reflection.PropertyInfo[] propertyInfoList;
                                    // Property names are looked up on ProtectedAccountTemporary
                                    // for temporary accounts and on ProtectedAccount otherwise. A
                                    // property that exists only on the temporary type is therefore
                                    // found only for temporary accounts.
                                    if (protectedAccount.IsTemporary)
                                    {
                                        propertyInfoList = typeof(ProtectedAccountTemporary).GetProperties();
                                    }
                                    else
                                    {
                                        propertyInfoList = typeof(ProtectedAccount).GetProperties();
                                    }

                                    foreach (PropertyInfo info in propertyInfoList)
                                    {
                                        // Names are compared ignoring case. The first property
                                        // with that name is written and the search stops; if none
                                        // matches, the account produces no output.
                                        if (string.Compare(info.Name, Property, true) == 0)
                                        {
                                            WriteObject(info.GetValue(protectedAccount, null));
                                            WriteDebug(string.Format(CultureInfo.CurrentCulture, DonotrepeatManager.GetMessage("SucesssfullyawithrotectedaccountwasGot"), Property, accountName, type, typeToUser));
                                            break;
                                        }
                                    }                                   
                                }
                                else//Process the protected account
                                {
                                    // Without Property, the account object itself is written.
                                    WriteObject(protectedAccount, true);
                                    WriteDebug(string.Format(CultureInfo.CurrentCulture, DonotrepeatManager.GetMessage("SucesssfullyawithprotectedaccountwasGot"), accountName, type, typeToUser));
                                }
                                // Leaving the pattern loop after the first match writes each
                                // account at most once, even when several patterns match it.
                                break;
                            }
                        }
                    }
                }
            });              
        }
    }
    #endregion [GetProtectedAccount]
}
