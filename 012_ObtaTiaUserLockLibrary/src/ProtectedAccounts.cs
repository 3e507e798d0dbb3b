/*
 * Collects the server's protected accounts into a list and writes their settings back. Loading
 * uses one of two replies. LISTEX gives one ';'-separated line per account, which is parsed
 * directly. LIST ALL gives one name per line, and each account is then loaded by name with the
 * requested property groups. An entry becomes a ProtectedAccountTemporary when its name carries
 * the temporary suffix, and a ProtectedAccount otherwise. SetProtectedAccountsProperties writes
 * the chosen groups back, and FindAccount looks entries up by identifier or SID.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Security.Principal;
using System.Security;
using Microsoft.Win32;


namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// <para>contient les protected account qu'on recupere</para>
    /// </summary>
    public class ProtectedAccounts : List<ProtectedAccount>
    {
        protected UserLockServer _UserLockServer;
        private UlConnection _UlCnx;
        public UserLockServer UserLockServer { get { return _UserLockServer; } }

        /// <summary>
        /// This string is eleven characters long, and IsTemporaryName and the temporary-name
        /// offsets depend on that exact length.
        /// </summary>
        public const string S_TEMPORARY_ = "_Temporary_";

        public ProtectedAccounts(UserLockServer userLockServer)
            : this(userLockServer, ProtectedAccountBase.AccountPropertyList.List)
        {
        }

        //<summary>
        // <para>Constructeur</para>
        //</summary>
        //<param name="userLockServer">service Userlock Server sur lequel on veut récupérer nos Protected Accounts</param>
        public ProtectedAccounts(UserLockServer userLockServer, ProtectedAccountBase.AccountPropertyList propertyList)
        {
            _UserLockServer = userLockServer;
            _UlCnx = _UserLockServer.Connection;
            Update(propertyList);
        }

        /// <summary>
        /// ProtectedAccounts.Update<br/>
        /// Make a fresh update with all properties
        /// </summary>
        public void Update()
        {
            Update(ProtectedAccountBase.AccountPropertyList.All);
        }

        /// <summary>
        /// ProtectedAccounts.Update<br/>
        /// Specified the properties level to update
        /// </summary>
        private void Update(ProtectedAccountBase.AccountPropertyList propertyList)
        {
            // The List level appends parsed lines without clearing, so it relies on starting from
            // an empty collection, as in the constructor. A null LISTEX reply switches the level
            // to All, so the LIST ALL path below runs instead.
            if (propertyList == ProtectedAccountBase.AccountPropertyList.List)
            {
                List<String> listLines = _UlCnx.GetStringList("LISTEX");
                if (listLines != null)
                {
                    foreach (string s in listLines)
                    {
                        if (string.IsNullOrEmpty(s) == true)
                            continue;

                        char[] separators = { ';' };
                        string[] part = s.Split(separators);
                        // The part.Length > 1 check keeps a line with no separator from being
                        // built as a temporary account.
                        if (part.Length > 1 && IsTemporaryName(part[0]))
                            Add(new ProtectedAccountTemporary(_UserLockServer, s));
                        else
                            Add(new ProtectedAccount(_UserLockServer, s));
                    }
                }
                else
                {
                    propertyList = ProtectedAccountBase.AccountPropertyList.All;
                }
            }

            if (propertyList != ProtectedAccountBase.AccountPropertyList.List)
            {
                // Runs for any level other than List, including the fallback from a null LISTEX
                // reply. A reply that fails UlConnection.IsOk leaves the collection unchanged.
                string sProtectedAccounts = _UlCnx.Execute("LIST ALL");
                if (UlConnection.IsOk(sProtectedAccounts))
                    InitFromList(sProtectedAccounts, propertyList);
            }
        }

        /// <summary>
        /// ProtectedAccounts.InitFromList<br/>
        /// Initialize the ProtectedAccount from the list, with specified properties
        /// </summary>
        private void InitFromList(string sProtectedAccounts, ProtectedAccountBase.AccountPropertyList propertyList)
        {
            // Clearing first means Update() replaces the contents. Reading stops at the first
            // empty line, which also handles a trailing newline at the end of the reply.
            Clear();
            string[] list = sProtectedAccounts.Split(new Char[] { '\n' });
            for (int i = 1; i < list.Length; i++) // The first line return the number of accounts
            {
                string protectedAccount = list[i];
                if (string.IsNullOrEmpty(protectedAccount))
                    break;

                try
                {
                    if (IsTemporaryName(protectedAccount))
                    {
                        ProtectedAccountTemporary temporaryAccount = new ProtectedAccountTemporary(protectedAccount, _UserLockServer, propertyList);
                        this.Add(temporaryAccount);
                    }
                    else
                    {
                        ProtectedAccount protectedAccountObject = new ProtectedAccount(protectedAccount, _UserLockServer, propertyList);
                        this.Add(protectedAccountObject);
                    }
                }
                catch (Exception e)
                {
                    // An account that fails to load is traced and skipped instead of aborting the
                    // whole list.
                    Trace.WriteLine(string.Format("Protected account {0} error: {1}", protectedAccount, e.Message));
                }
            }
        }

        /// <summary>
        /// ProtectedAccounts.SetProtectedAccountsProperties <br/>
        /// Update server with specified properties
        /// </summary>
        public void SetProtectedAccountsProperties(ProtectedAccountBase.AccountPropertyList propertyList)
        {
            foreach (ProtectedAccount account in this)
                account.SetInfo(propertyList);
        }

        /// <summary>
        /// Matches on Identifier without regard to case. When the identifier is a SID, it also
        /// matches a temporary account by its SID-based temporary name, or a plain account by its
        /// SID.
        /// </summary>
        public ProtectedAccount FindAccount(string identifer)
        {
            foreach (ProtectedAccount account in this)
            {
                // The comparison ignores case, e.g. "s-1-5-21-x" matches an Identifier of
                // "S-1-5-21-X".
                if (account.Identifier.ToUpper() == identifer.ToUpper())
                    return account;

                if (identifer.StartsWith("S-1-") == true)
                {
                    if (account.IsTemporary == true)
                    {
                        if (IsTemporaryName(identifer) == true)
                        {
                            ProtectedAccountTemporary at = (ProtectedAccountTemporary)account;
                            // Rebuilds the temporary name with the SID in place of the account
                            // name, using the dates parsed from this account's own temporary name.
                            string id = ProtectedAccountTemporary.ComputeTemporaryName(account.Sid, at.StartDate, at.EndDate);
                            if (id.ToUpper() == identifer.ToUpper())
                                return account;
                        }
                    }
                    else
                    {
                        if (IsTemporaryName(identifer) == false &&
                            account.Sid.ToUpper() == identifer.ToUpper())
                            return account;
                    }
                }
            }
            return null;
        }

        public static bool IsTemporaryName(string s)
        {
            // Requires more than 40 characters, so at least one character of account name, and
            // "_Temporary_" starting 40 characters from the end, compared without regard to case.
            // The date digits are not checked, and null or empty input gives false.
            return !string.IsNullOrEmpty(s) && s.Length > 40 && 0 == string.Compare(s.Substring(s.Length - 40, 11), S_TEMPORARY_, true);
        }

    }
}
