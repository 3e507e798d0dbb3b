/*
 * Holds the report fields shared by every reported user type: names, last logon and logoff data,
 * status and status trigger bits. Subclasses fill the protected fields while parsing server
 * replies, and the copy constructor lets a derived row start from an existing user. Two static
 * helpers convert server timestamps counted in seconds since 1970 and compare trigger bit fields.
 */
using System;
using System.ComponentModel;

namespace ObtaTia.UserLockLibrary
    {
    public class ReportedUserBase
        {

        protected string _UserName = string.Empty;
        protected DateTime _LastLogonDate;
        protected DateTime _LastLogoffDate;
        protected string _LastLoggedOffWorkstation = string.Empty;
        protected string _LastLoggedOnWorkstation = string.Empty;
        protected string _DisplayName = string.Empty;
        protected string _CanonicalName = string.Empty;
        protected string _Ou = string.Empty;
        protected UserStatus _Status = UserStatus.Unknown;
        protected uint _StatusTriggers;

        public ReportedUserBase ()
            {
            }

        /// <summary>
        /// Copies every field through the public getters, so the source must not be null.
        /// </summary>
        public ReportedUserBase(ReportedUserBase reportedUserBase)
            {
            _UserName = reportedUserBase.UserName;
            _LastLogonDate = reportedUserBase.LastLogonDate;
            _LastLogoffDate = reportedUserBase.LastLogoffDate;
            _LastLoggedOffWorkstation = reportedUserBase.LastLoggedOffWorkstation;
            _LastLoggedOnWorkstation = reportedUserBase.LastLoggedOnWorkstation;
            _DisplayName = reportedUserBase.DisplayName;
            _CanonicalName = reportedUserBase.CanonicalName;
            _Ou = reportedUserBase.Ou;
            _Status = reportedUserBase.Status;
            _StatusTriggers = reportedUserBase.StatusTriggers;
            }

        #region time utility methods

        /// <summary>
        /// Multiplies the seconds by 10,000,000 ticks and adds them to 1 January 1970. That date
        /// has an unspecified kind, which ToLocalTime treats as UTC, so 86400 becomes midnight of 2
        /// January 1970 UTC in local time. Zero means no date and returns DateTime.MinValue.
        /// </summary>
        internal static DateTime CTimeToDateTime (long lTmp)
            {
            return lTmp == 0 ? DateTime.MinValue : (new DateTime(1970, 1, 1) + new TimeSpan(lTmp * 10000000)).ToLocalTime();
            }

        #endregion

        #region methods handling logon triggers bit fields

        /// <summary>
        /// Example: current 0110 and old 0011 give XOR 0101. Added is then 0100 (set only now) and
        /// removed is 0001 (set only before). The result is true whenever the two values differ at
        /// all.
        /// </summary>
        public static bool DifferencesBetweenStatusTriggers(uint currentStatusTriggers, uint oldStatusTriggers, out uint addedTriggers, out uint removedTriggers)
            {
            addedTriggers = 0;
            removedTriggers = 0;

            addedTriggers = (currentStatusTriggers ^ oldStatusTriggers) & currentStatusTriggers;
            removedTriggers = (currentStatusTriggers ^ oldStatusTriggers) & oldStatusTriggers;

            return currentStatusTriggers != oldStatusTriggers;
            }
        #endregion



        /// <summary>
        /// Same value as UserName, exposed under a generic name.
        /// </summary>
        public string Name { get { return UserName; } }


        [DisplayName ("User account")]
        public string UserName
            {
            get { return _UserName; }
            }

        [DisplayName ("Last logon date")]
        public DateTime LastLogonDate
            {
            get { return _LastLogonDate;  }
            set { _LastLogonDate = value; }
            }

        [DisplayName ("Last logoff date")]
        public DateTime LastLogoffDate
            {
            get { return _LastLogoffDate;  }
            set { _LastLogoffDate = value; }
            }

        [DisplayName ("Last workstation logged off")]
        public string LastLoggedOffWorkstation
            {
            get { return _LastLoggedOffWorkstation;  }
            set { _LastLoggedOffWorkstation = value; }
            }

        [DisplayName ("Last workstation logged on")]
        public string LastLoggedOnWorkstation
            {
            get { return _LastLoggedOnWorkstation; }
            set { _LastLoggedOnWorkstation = value; }
            }

        [DisplayName ("User full name")]
        public string DisplayName 
            { 
            get { return _DisplayName; }
            }

        [DisplayName ("User canonical name")]
        public string CanonicalName
            {
            get { return _CanonicalName; }
            }

        [DisplayName ("Organizational Unit")]
        public string Ou
            {
            get { return _Ou; }
            }

        [DisplayName ("User Status")]
        public UserStatus Status
            {
            get { return _Status; }
            }

        [DisplayName ("User Status Triggers")]
        public uint StatusTriggers
            {
            get { return _StatusTriggers; }
            }

        /// <summary>
        /// Base reports carry no sessions; subclasses that hold sessions override this.
        /// </summary>
        public virtual int SessionCount { get {  return 0; } }
        }
    }
