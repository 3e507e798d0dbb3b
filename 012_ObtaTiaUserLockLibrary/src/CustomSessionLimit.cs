/*
 * Holds one custom session limit: a maximum session count paired with a set of session types, read
 * from and written to the text form "maximum:types". A value of -2 marks an unset maximum. A limit
 * is valid only when the maximum is set and the types lie above None and no higher than All.
 * SetToUserLockServer does nothing for a single limit.
 */
using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Summary description for CustomSessionLimit.
    /// </summary>
    [Serializable]
    public class CustomSessionLimit : ProtectedItem
    {
        #region Artificial Properties

        /// <summary>
        /// -2 is the sentinel for no maximum. IsValid rejects only this value, so other negatives
        /// such as -1 still pass.
        /// </summary>
        private int _Maximum = -2;

        public int Maximum
        {
            get { return _Maximum; }
            set { _Maximum = value; }
        }
        #endregion

        public CustomSessionLimit()
        {
        }

        /// <summary>
        /// Structured as <A HREF="DECONSTRUCTED_FORMAT_OF_CUSTOM_SESSION_LIMITS">Deconstructed format of CUSTOM SESSION LIMITS</A>.
        /// </summary>
        /// <param name="customSessionLimit"></param>
        public CustomSessionLimit(string customSessionLimit)
        {
            SessionTypes = SessionType.None;
            // Input without exactly one colon leaves Maximum at -2 and SessionTypes at None, so
            // IsValid() returns false. Non-numeric parts make the Convert calls throw.
            string[] sCustomSessionLimit = customSessionLimit.Split(':');
            if (sCustomSessionLimit.Length == 2)
            {
                long i64 = Convert.ToInt64(sCustomSessionLimit[0]);
                int i = (int)i64;
                SessionType sType = (SessionType)Convert.ToInt32(sCustomSessionLimit[1]);
                // If the parsed pair fails the check, both fields stay at their unset values
                // instead of holding a partial limit.
                if (IsValid(i, sType))
                {
                    _Maximum = i;
                    SessionTypes = sType;
                }
            }
        }

        public CustomSessionLimit(CustomSessionLimit customSessionLimit)
        {
            _Maximum = customSessionLimit._Maximum;
            SessionTypes = customSessionLimit.SessionTypes;
        }

        public CustomSessionLimit(SessionType sessionTypes, int maximum)
        {
            _Maximum = maximum;
            SessionTypes = sessionTypes;
        }
        /// <summary>
        /// Structured as <A HREF="DECONSTRUCTED_FORMAT_OF_CUSTOM_SESSION_LIMITS">Deconstructed format of CUSTOM SESSION LIMITS</A>.
        /// </summary>
        /// <returns></returns>
        public string Serialize()
        {
            // SessionTypes is written as its unsigned numeric value. For example, maximum 3 with a
            // types value of 6 gives "3:6", the form the string constructor reads back.
            return String.Format("{0}:{1}", _Maximum, (UInt64)SessionTypes);
        }

        public override void SetToUserLockServer(UlConnection ulCnx, bool add, string protectedAccountName)
        {
        }

        public override bool IsEqual(BaseListedItem baselisteditem)
        {
            return ((CustomSessionLimit)baselisteditem)._Maximum == _Maximum &&
                   ((CustomSessionLimit)baselisteditem).SessionTypes == SessionTypes;
        }

        public bool IsValid()
        {
            return IsValid(_Maximum, SessionTypes);
        }

        public static bool IsValid(int iMaximum, SessionType sessionTypes)
        {
            return iMaximum != -2 &&
                sessionTypes > SessionType.None &&
                sessionTypes <= SessionType.All;
        }
    }
}
