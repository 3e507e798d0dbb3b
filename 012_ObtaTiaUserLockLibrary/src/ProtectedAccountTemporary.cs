/*
 * Extends a protected account with a validity window encoded in its name. The name is the account
 * name followed by a 40-character suffix: "_Temporary_", a 14-digit start, "_" and a 14-digit end,
 * each in yyyyMMddHHmmss form. Each loading constructor lets the base class load the account, then
 * InitFromTemporaryName splits the full name into the plain account name and the two dates.
 * Identifier returns the full temporary name, so queries made by Identifier address the temporary
 * entry.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.ComponentModel;
using System.Security;


namespace ObtaTia.UserLockLibrary
{
    public class ProtectedAccountTemporary : ProtectedAccount
    {
        private string _temporaryName;
        private DateTime _startDate;
        private DateTime _endDate;
        public ProtectedAccountTemporary()
        {
        }

        public ProtectedAccountTemporary(string accountName, UserLockServer userLockServer)
            : base(accountName, userLockServer)
        {
            if (ProtectedAccounts.IsTemporaryName(accountName))
            {
                // Takes the part before the 40-character suffix; for a 44-character name, that is
                // the first 4 characters.
                string identifer = accountName.Substring(0, accountName.Length - 40);
                // S-1-5-21 are the most common first characters of a SID
                // corresponding to the domain database we're in
                if (identifer.Length > 3 &&
                    string.Compare(identifer, AccountName, true) != 0 &&
                    string.Compare(identifer.Substring(0, 4), "S-1-", true) == 0)
                {
                    // the temporary name contains (most probably) a sid, although the base protected account name was passed on
                    accountName = AccountName + accountName.Substring(accountName.Length - 40);
                }
            }

            // Runs on the possibly rewritten name. A name without the temporary suffix leaves
            // _temporaryName empty, so Identifier returns an empty string.
            this.InitFromTemporaryName(accountName);
        }

        public ProtectedAccountTemporary(UserLockServer userLockServer, string line)
            : base(userLockServer, line)
        {
            char[] separators = { ';' };
            string[] part = line.Split(separators);
            // Only the first token is the name, because the base constructor has already parsed
            // the rest of the line. InitFromTemporaryName then overwrites _AccountName with the
            // plain part.
            if (part.Length > 1 && ProtectedAccounts.IsTemporaryName(part[0]))
                this.InitFromTemporaryName(part[0]);
        }

        public ProtectedAccountTemporary(string accountName, UserLockServer userLockServer, AccountPropertyList propertyList)
            : base(accountName, userLockServer, propertyList)
        {

            InitFromTemporaryName(accountName);
        }

        /// <summary>
        /// Inits the temporary information from a complete temporary name.
        /// </summary>
        /// <param name="s">The complete temporary name.</param>
        public int InitFromTemporaryName(string s)
        {
            // Cleared first, so a name that fails the check leaves Identifier empty. The method
            // returns 1 in that case and 0 on success.
            _temporaryName = "";
            if (!ProtectedAccounts.IsTemporaryName(s))
                return 1;

            int nbchar = s.Length;

            _temporaryName = s;
            _AccountName = s.Substring(0, nbchar - 40);
            // Offsets within the suffix: 11 characters of "_Temporary_", the start date at 11 to
            // 24, the underscore at 25 and the end date at 26 to 39. For a 44-character name, the
            // start date is characters 15 to 28 of the whole string.
            _startDate = ConvertFromStringToDateTime(s.Substring(nbchar - 40 + 11, 14));
            _endDate = ConvertFromStringToDateTime(s.Substring(nbchar - 40 + 26, 14));
            return 0;
        }

        /// <summary>
        /// Convert a string at format YYYYMMDDHHMMSS to Datetime.
        /// </summary>
        /// <param name="s">String to convert.</param>
        /// <returns></returns>
        public static DateTime ConvertFromStringToDateTime(string s)
        {
            DateTime d = new DateTime();
            // Any length other than 14, or digits that form no valid date or time, return the
            // default DateTime. The catch swallows both format and range errors.
            if (s.Length != 14)
                return d;
            try
            {
                d = new DateTime(Convert.ToInt32(s.Substring(0, 4)),  // year
                        Convert.ToInt32(s.Substring(4, 2)),   // month
                        Convert.ToInt32(s.Substring(6, 2)),   // day
                        Convert.ToInt32(s.Substring(8, 2)),   // hour
                        Convert.ToInt32(s.Substring(10, 2)),  // minute
                        Convert.ToInt32(s.Substring(12, 2))); // second
            }
            catch (Exception)
            {
            }
            return d;
        }

        public static string ComputeTemporaryName(string accountName, DateTime startDate, DateTime endDate)
        {
            // Appends the suffix only when this exact suffix is not already present, so calling
            // the method twice gives the same name.
            if (!accountName.Contains("_Temporary_" + startDate.ToString("yyyyMMddHHmmss") + "_" + endDate.ToString("yyyyMMddHHmmss")))
                return accountName + "_Temporary_" + startDate.ToString("yyyyMMddHHmmss") + "_" + endDate.ToString("yyyyMMddHHmmss");

            return accountName;
        }

        #region ProtectedAccountAttributs
        [Category("Information")]
        public override bool IsTemporary
        {
            get
            {
                bool ret = true;
                return ret;
            }
        }
        [Category("Information")]
        public override string Identifier
        {
            get
            {
                // Non-null once InitFromTemporaryName has run, and empty when the name had no
                // temporary suffix.
                if (_temporaryName != null)
                    return _temporaryName;
                return "";
            }
        }
        [Category("Temporary")]
        public string TemporaryName
        {
            get { return _temporaryName; }
        }
        [Category("Temporary")]
        public DateTime StartDate
        {
            get { return _startDate; }
        }
        [Category("Temporary")]
        public DateTime EndDate
        {
            get { return _endDate; }
        }
        #endregion
    }
}
