using System;

using ObtaTia.UserLockAPI.Properties;
using ObtaTia.DocumentLibrary;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// TimeQuota class
    /// </summary>
    [Serializable()]
    public class TimeQuota : ProtectedItem
    {
        /// <summary>
        /// Enumeration of 'timequota periodicity'
        /// </summary>
        [Flags]
        public enum Period : byte
        {
            None = 0,
            Day = 1,
            Week = 2,
            Month = 4,
            Quarter = 8,
            Semester = 16,
            Year = 32,
            All = Day | Week | Month | Quarter | Semester | Year
        }

        Period _Period;

        /// <summary>
        /// -1 means not set; TimeLength treats it as zero.
        /// </summary>
        int _Minutes = -1;

        /// <summary>
        /// Constructor for a TimeQuota
        /// </summary>
        public TimeQuota()
            : base()
        {
        }

        /// <summary>
        /// Construct a TimeQuota from a serialized string.
        /// </summary>
        /// <param name="timeQuota">The serialized TimeQuota string.</param>
        public TimeQuota(string timeQuota) :
            base()
        {
            string[] elements = timeQuota.Split(':');
            // Expected layout is "period:minutes:types"; any other part count leaves the defaults.
            if (elements.Length == 3)
                Init((Period)Convert.ToInt32(elements[0]), 
                     Convert.ToInt32(elements[1]), 
                     (SessionType)Convert.ToInt32(elements[2]));
        }

        /// <summary>
        /// Construct a TimeQuota as a copy of another one.
        /// </summary>
        /// <param name="timeQuota">Another TimeQuota</param>
        public TimeQuota(TimeQuota timeQuota)
        {
            _Period = timeQuota._Period;
            _Minutes = timeQuota._Minutes;
            SessionTypes = timeQuota.SessionTypes;
        }

        /// <summary>
        /// Construct a TimeQuota from parameters
        /// </summary>
        /// <param name="period">Period</param>
        /// <param name="minutes">number of minutes</param>
        /// <param name="sessionTypes">Session type</param>
        public TimeQuota(Period period, int minutes, SessionType sessionTypes)
            : base()
        {
            Init(period, minutes, sessionTypes);
        }

        /// <summary>
        /// Initialize a TimeQuota
        /// </summary>
        /// <param name="period">Period</param>
        /// <param name="minutes">number of minutes</param>
        /// <param name="sessionTypes">Session types</param>
        private void Init(Period period, int minutes, SessionType sessionTypes)
        {
            if (ValidateParameters(period,
                                   minutes, 
                                   sessionTypes))
            {
                _Period = period;
                _Minutes = minutes;
                SessionTypes = sessionTypes;
            }
        }

        /// <summary>
        /// Validate parameters for TimeQuota
        /// </summary>
        /// <param name="period">Period</param>
        /// <param name="minutes">number of minutes</param>
        /// <param name="sessionTypes">Session types</param>
        /// <returns>true if parameters are valid</returns>
        private static bool ValidateParameters(Period period,
                                               int minutes, 
                                               SessionType sessionTypes)
        {
            // The minutes value is not checked, so negative values other than -1 pass.
            return 
                IsValidPeriod(period) &&
                IsValidSessionType(sessionTypes);
        }

        /// <summary>
        /// Validate Period
        /// </summary>
        /// <param name="period">Period</param>
        /// <returns>true if Period is valid</returns>
        static bool IsValidPeriod(Period period)
        {
            // Accepts any non-empty combination of the six period bits; a value above 63 sets bits
            // with no period.
            return period > 0 && period <= Period.All;
        }

        /// <summary>
        /// Overloaded method of BaseListedItem
        /// Method for setting/removing item to UserLock server
        /// </summary>
        /// <param name="ulCnx">Server connection, needed for calling methods on server</param>
        /// <param name="add">true = adding item to server, false = removing item from server</param>
        /// <param name="protectedAccountName">Method used for replace value</param>
        public override void SetToUserLockServer(UlConnection ulCnx, bool add, string protectedAccountName)
        {

        }

        public override bool IsEqual(BaseListedItem baselisteditem)
        {
            TimeQuota other = (TimeQuota)baselisteditem;
            return
                other._Period == _Period &&
                other._Minutes == _Minutes &&
                other.SessionTypes == SessionTypes;
        }

        /// <summary>
        /// Periodicity for a TimeQuota
        /// </summary>
        public Period Periodicity
        {
            get
            {
                return _Period;
            }
            set
            {
                _Period = value;
            }
        }

        /// <summary>
        /// Minutes for a TimeQuota
        /// </summary>
        public int Minutes
        {
            get
            {
                return _Minutes;
            }
            set
            {
                _Minutes = value;
            }
        }

        /// <summary>
        /// Time length of a TimeQuota
        /// </summary>
        public TimeSpan TimeLength
        {
            get
            {
                // Minutes larger than 59 roll over, so 150 gives 2 h 30 min.
                return new TimeSpan(0, _Minutes == -1? 00: _Minutes, 0);
            }
            set
            {
                // Fractions of a minute are cut off, so 90.9 minutes stores 90.
                _Minutes = (int)value.TotalMinutes;
            }
        }

        public string MinutesFormated
        {
            get
            {
                TimeSpan timeSpan = TimeLength;
                // Days are folded into hours so the text is never a day count; 1500 minutes gives
                // "25:00".
                int hours = (timeSpan.Days != 0 ? timeSpan.Days * 24 : 0) + timeSpan.Hours;

                return string.Format("{0}:{1}",
                    hours, timeSpan.Minutes.ToString("D2"));
            }
            set
            {
                // Empty input, input without a colon, or "0:00" leaves the value as it was; a
                // third part after another colon is ignored.
                if (!string.IsNullOrEmpty(value) && value.Contains(":") && value != "0:00")
                {
                    string[] parts = value.Split(':');
                    TimeLength = new TimeSpan(Convert.ToInt32(parts[0]), Convert.ToInt32(parts[1]), 0);
                }
            }
        }

        public override string ToString()
        {
            // Shows the period and session types by enum name, unlike Serialize, so this text
            // cannot be read back by the string constructor.
            return string.Format("{0}:{1}:{2}",
                _Period, _Minutes, SessionTypes);
        }

        /// <summary>
        /// Serialized a TimeQuota
        /// </summary>
        /// <returns>Serialized TimeQuota</returns>
        public string Serialize()
        {
            return string.Format("{0}:{1}:{2}",
                (int)_Period, _Minutes, (int)SessionTypes);
        }

    }
}
