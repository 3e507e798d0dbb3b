/*
 * Classifies a protected account by pairing it with the entry of the same AccountName and opposite
 * IsTemporary flag in the server's ProtectedAccounts list, then checking the temporary entry's
 * dates against the current time. Assigning PaRef runs GetAccountType once, which fills Type, the
 * start/end date pair and PaLink together. StartDate, EndDate, Message and MessageHtml only read
 * that stored state. The status is not recomputed as time passes; reassigning PaRef refreshes it.
 */
using System;
using ObtaTia.UserLockLibrary.Controls;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.Controls
{
    public class PaAdditionalInfo
    {
        /// <summary>
        /// GetAccountType produces only Permanent, InactivePermanent, ActiveTempo, ExpiredTempo and
        /// FutureTempo; the other values reach Message only through the public Type setter.
        /// </summary>
        public enum AccountType
        {
            Permanent,
            InactivePermanent,
            LockPermanent,
            ActiveTempo,
            FutureTempo,
            ExpiredTempo,
            UserBlocked
        }

        /// <summary>
        /// Searched for the counterpart account; set only by the two-argument constructor.
        /// </summary>
        private UserLockServer _UserLockServer;

        public PaAdditionalInfo()
        {
        }

        /// <summary>
        /// The server is stored before PaRef because the PaRef setter needs it to classify the
        /// account.
        /// </summary>
        public PaAdditionalInfo(UserLockServer userLockServer, ProtectedAccount paRef)
        {
            _UserLockServer = userLockServer;
            PaRef = paRef;
        }

        ProtectedAccount _PaRef;

        public ProtectedAccount PaRef
        {
            get { return _PaRef; }
            set
            {
                _PaRef = value;
                if (value != null && _UserLockServer != null)
                {
                    // Classification runs only when a non-null account is assigned, so setting
                    // null keeps the previous Type, dates and link. The parameterless constructor
                    // never sets the server, so without a server the classification is skipped
                    // and the previous Type, dates and link are kept.
                    Type = GetAccountType(value, out _Dates, out _PaLink);
                }
            }
        }

        /// <summary>
        /// Counterpart entry with the same AccountName. It stays null for a permanent account with
        /// no temporary entry, and for a temporary account whose permanent match is not found.
        /// </summary>
        private ProtectedAccount _PaLink;
        public ProtectedAccount PaLink
        {
            get { return _PaLink; }
            set { _PaLink = value; }
        }

        public AccountType Type { get; set; }

        /// <summary>
        /// MinValue when no date pair was stored, e.g. a permanent account with no temporary
        /// counterpart; otherwise index 0 holds the start and index 1 the end.
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                if (_Dates == null) return DateTime.MinValue;
                return _Dates[0];
            }
        }

        public DateTime EndDate
        {
            get
            {
                if (_Dates == null) return DateTime.MinValue;
                return _Dates[1];
            }
        }

        private DateTime[] _Dates;

        /// <summary>
        /// Empty when no account is assigned; dates are formatted by string.Format with the current
        /// culture's default DateTime format.
        /// </summary>
        public string Message
        {
            get
            {
                if (_PaRef != null)
                {
                    switch (Type)
                    {
                        case AccountType.Permanent:
                            return Resources.Permanent;
                        case AccountType.InactivePermanent:
                            return string.Format("{0} {1}", Resources.DisabledUntil, EndDate);
                        case AccountType.LockPermanent:
                            return "Lock";
                        case AccountType.ActiveTempo:
                            return string.Format("{0} {1}", Resources.ExpiresOn, EndDate);
                        case AccountType.FutureTempo:
                            return string.Format("{0} {1}", Resources.WillBeEnabledOn, StartDate);
                        case AccountType.ExpiredTempo:
                            return Resources.Expired;
                        case AccountType.UserBlocked:
                            return Resources.BlockedUser;
                    }
                }
                return "";
            }
        }

        /// <summary>
        /// Same mapping as Message, but each dated or negative status is prefixed with an icon span
        /// whose CSS class depends on the status; expired and blocked text is also coloured.
        /// </summary>
        public string MessageHtml
        {
            get
            {
                if (_PaRef != null)
                {
                    switch (Type)
                    {
                        case AccountType.Permanent:
                            return Resources.Permanent;
                        case AccountType.InactivePermanent:
                            return string.Format("<span class='spr ta-disabled gridicon pull-left'></span>{0} {1}", Resources.DisabledUntil, EndDate);
                        case AccountType.LockPermanent:
                            return "Lock";
                        case AccountType.ActiveTempo:
                            return string.Format("<span class='spr ta-active gridicon pull-left'></span>{0} {1}", Resources.ExpiresOn, EndDate);
                        case AccountType.FutureTempo:
                            return string.Format("<span class='spr ta-inactive gridicon pull-left'></span>{0} {1}", Resources.WillBeEnabledOn, StartDate);
                        case AccountType.ExpiredTempo:
                            return string.Format("<span class='spr ta-disabled gridicon pull-left'></span><font color='#d7d7cf'>{0}</font>", Resources.Expired);
                        case AccountType.UserBlocked:
                            return string.Format("<span class='spr ta-blocked gridicon pull-left'></span><font color='#dd5533'>{0}</font>", Resources.BlockedUser);
                    }
                }
                return "";
            }
        }

        /// <summary>
        /// Returns the status and, through the out parameters, the temporary entry's dates and the
        /// linked counterpart, both reset to null first.
        /// </summary>
        private AccountType GetAccountType(ProtectedAccount protectedAccount, out DateTime[] dates, out ProtectedAccount paLink)
        {
            dates = null;
            paLink = null;
            if (protectedAccount.IsTemporary)
            {
                // Assumes every account with IsTemporary set is a ProtectedAccountTemporary; any
                // other type throws InvalidCastException.
                ProtectedAccountTemporary protectedAccountTemporary = (ProtectedAccountTemporary)protectedAccount;
                paLink = _UserLockServer.ProtectedAccounts.Find(pa => pa.AccountName == protectedAccount.AccountName && pa.IsTemporary == false);
                dates = new[] { protectedAccountTemporary.StartDate, protectedAccountTemporary.EndDate };
                // Both bounds are inclusive: a start of yesterday and an end of tomorrow give
                // ActiveTempo, while an end one hour ago gives ExpiredTempo.
                if (protectedAccountTemporary.StartDate <= DateTime.Now)
                {
                    if (protectedAccountTemporary.EndDate >= DateTime.Now) return AccountType.ActiveTempo;
                    return AccountType.ExpiredTempo;
                }
                // Reached only when the start is after Now, and Now is never before Today, so a
                // start later today or beyond yields FutureTempo.
                if (protectedAccountTemporary.StartDate > DateTime.Today) return AccountType.FutureTempo;
            }
            else
            {
                // A permanent account is paired with the temporary entry of the same name that
                // Find returns, and null from Find means there is no temporary entry.
                ProtectedAccountTemporary paT = (ProtectedAccountTemporary)_UserLockServer.ProtectedAccounts.Find(pa => pa.AccountName == protectedAccount.AccountName && pa.IsTemporary);
                if (paT == null) return AccountType.Permanent;
                dates = new[] { paT.StartDate, paT.EndDate };
                paLink = paT;
                // Outside this inclusive window the account counts as Permanent. The dates and
                // link are still stored, so StartDate and EndDate show the temporary entry's
                // values.
                if (paT.StartDate <= DateTime.Now && paT.EndDate >= DateTime.Now)
                {
                    return AccountType.InactivePermanent;
                }
                return AccountType.Permanent;
            }
            return AccountType.Permanent;
        }
    }
}
