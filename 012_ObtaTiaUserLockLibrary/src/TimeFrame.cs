using System;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// TimeFrame class
    /// </summary>
    [Serializable()]
    public class TimeFrame : ProtectedItem
    {
        /// <summary>
        /// Equals 127, all seven day bits set.
        /// </summary>
        private const int I_MAX_DAYS_SUM = (int)WeekDays.All;
        private const int I_24_HOURS_IN_MINUTES = 60 * 24;

        int _MinutesFrom = 0;
        int _MinutesTo = 0;
        WeekDays _WeekDays = 0;

        /// <summary>
        /// Enumeration of 'days of the week'
        /// </summary>
        [Flags] public enum WeekDays : byte
        {
            None = 0,
            Monday = 1,
            Tuesday = 2,
            Wednesday = 4,
            Thursday = 8,
            Friday = 16,
            Saturday = 32,
            Sunday = 64,
            All = Monday | Tuesday | Wednesday | Thursday | Friday | Saturday | Sunday,
            WEEKDAYS = Monday | Tuesday | Wednesday | Thursday | Friday
        }

        /// <summary>
        /// Constructor for a TimeFrame
        /// </summary>
        public TimeFrame()
            : base()
        {
        }

        /// <summary>
        /// Construct a TimeFrame from a serialized string.
        /// </summary>
        /// <param name="timeFrame">The serialized TimeFrame string.</param>
        public TimeFrame(string timeFrame) : base()
        {
            string[] elements = timeFrame.Split(':');
            // Any part count other than four leaves the default frame: minutes 0, no weekdays.
            if( elements.Length == 4)
                Init(Convert.ToInt32(elements[0]),Convert.ToInt32(elements[1]), (WeekDays)Convert.ToInt32(elements[2]), (SessionType)Convert.ToInt32(elements[3]));
        }

        public TimeFrame(TimeFrame timeFrame)
        {
            _MinutesFrom = timeFrame._MinutesFrom;
            _MinutesTo = timeFrame._MinutesTo;
            _WeekDays = timeFrame._WeekDays;
            SessionTypes = timeFrame.SessionTypes;
        }

        /// <summary>
        /// Initialize a TimeFrame
        /// </summary>
        /// <param name="minutesFrom">minute from</param>
        /// <param name="minutesTo">minute to</param>
        /// <param name="weekDays">WeekDays</param>
        /// <param name="sessionTypes">SessionType</param>
        private void Init(int minutesFrom, int minutesTo, WeekDays weekDays, SessionType sessionTypes)
        {
            // Values that fail validation are dropped silently and the fields keep their defaults,
            // so a bad serialized frame still gets added.
            if (ValidateParameters(minutesFrom, 
                                   minutesTo, 
                                   weekDays, 
                                   sessionTypes))
            {
                _MinutesFrom = minutesFrom;
                _MinutesTo = minutesTo;
                _WeekDays = weekDays;
                SessionTypes = sessionTypes;
            }
        }

        /// <summary>
        /// Validate parameters for a TimeFrame
        /// </summary>
        /// <param name="minutesFrom">minute from</param>
        /// <param name="minutesTo">minute to</param>
        /// <param name="weekDays">WeekDays</param>
        /// <param name="sessionTypes">SessionType</param>
        /// <returns>true if parameters are valid</returns>
        private static bool ValidateParameters(int minutesFrom, 
                                               int minutesTo, 
                                               WeekDays weekDays, 
                                               SessionType sessionTypes)
        {
            // Both ends are minutes after midnight in the range 0 to 1439; the check does not
            // require From to come before To.
            return 
                minutesFrom >= 0 &&
                minutesTo >= 0 && 
                minutesFrom < I_24_HOURS_IN_MINUTES &&
                minutesTo < I_24_HOURS_IN_MINUTES &&
                IsValidWeekDays(weekDays) &&
                IsValidSessionType(sessionTypes);
        }

        /// <summary>
        /// Validate a set of WeekDays
        /// </summary>
        /// <param name="weekDays">WeekDays</param>
        /// <returns>true if WeekDays is valid</returns>
        static bool IsValidWeekDays(WeekDays weekDays)
        {
            // Any non-empty combination of day flags is accepted; a value above 127 sets bits that
            // are not days.
            return weekDays > 0 && weekDays <= (WeekDays)I_MAX_DAYS_SUM;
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

        /// <summary>
        /// Throws InvalidCastException when the item is not a TimeFrame.
        /// </summary>
        public override bool IsEqual(BaseListedItem baselisteditem)
        {
            return 
                ((TimeFrame)baselisteditem)._MinutesFrom == _MinutesFrom &&
                ((TimeFrame)baselisteditem)._MinutesTo == _MinutesTo &&
                ((TimeFrame)baselisteditem)._WeekDays == _WeekDays &&
                ((TimeFrame)baselisteditem).SessionTypes == SessionTypes;
        }

        /// <summary>
        /// Minutes after midnight to start the TimeFrame
        /// </summary>
        public int MinutesFrom
        {
            get
            {
                return _MinutesFrom;
            }
            // The setters bypass ValidateParameters, so any int can be stored.
            set
            {
                _MinutesFrom = value;
            }
        }

        /// <summary>
        /// TimeSpan of start of TimeFrame
        /// </summary>
        public TimeSpan From
        {
            get
            {
                // Minutes become ticks: 90 × 60 × 1000 × 10000 = 54,000,000,000 ticks, which is 1
                // h 30 min.
                return new TimeSpan(_MinutesFrom * 60L * 1000L * 10000L);
            }
        }

        /// <summary>
        /// Minutes after midnight to end the TimeFrame
        /// </summary>
        public int MinutesTo
        {
            get
            {
                return _MinutesTo;
            }
            set
            {
                _MinutesTo = value;
            }
        }
        /// <summary>
        /// TimeSpan of end of TimeFrame
        /// </summary>
        public TimeSpan To
        {
            get
            {
                return new TimeSpan(_MinutesTo * 60L * 1000L * 10000L);
            }
        }

        /// <summary>
        /// WeekDays for a TimeFrame
        /// </summary>
        public WeekDays DaysOfWeek
        {
            get
            {
                return _WeekDays;
            }
            set
            {
                _WeekDays = value;
            }
        }

        public override string ToString()
        {
            return Serialize();
        }

        /// <summary>
        /// Serialize a TimeFrame
        /// </summary>
        /// <returns></returns>
        public string Serialize()
        {
            // Writes the numeric form "from:to:days:types", the same four-field layout the string
            // constructor reads.
            return string.Format("{0}:{1}:{2}:{3}",
                MinutesFrom, MinutesTo,
                (int)_WeekDays, (int)SessionTypes);
        }

        /// <summary>
        /// Set or reset a WeekDays flag
        /// </summary>
        /// <param name="value">true = set; false = reset</param>
        /// <param name="day">WeekDay to set/reset</param>
        private void SetDayValue(bool value, WeekDays day)
        {
            if (value)
                _WeekDays |= day;
            else
                _WeekDays &= ~day;
        }

        /// <summary>
        /// true for monday is enabled
        /// </summary>
        public bool Monday
        {
            get
            {
                return (_WeekDays & WeekDays.Monday) != 0;
            }
            set
            {
                SetDayValue(value, WeekDays.Monday);
            }
        }
        /// <summary>
        /// true for tuesday is enabled
        /// </summary>
        public bool Tuesday
        {
            get
            {
                return (_WeekDays & WeekDays.Tuesday) != 0;
            }
            set
            {
                SetDayValue(value, WeekDays.Tuesday);
            }
        }
        /// <summary>
        /// true for wednesday is enabled
        /// </summary>
        public bool Wednesday
        {
            get
            {
                return (_WeekDays & WeekDays.Wednesday) != 0;
            }
            set
            {
                SetDayValue(value, WeekDays.Wednesday);
            }
        }
        /// <summary>
        /// true for thursday is enabled
        /// </summary>
        public bool Thursday
        {
            get
            {
                return (_WeekDays & WeekDays.Thursday) != 0;
            }
            set
            {
                SetDayValue(value, WeekDays.Thursday);
            }
        }
        /// <summary>
        /// true for friday is enabled
        /// </summary>
        public bool Friday
        {
            get
            {
                return (_WeekDays & WeekDays.Friday) != 0;
            }
            set
            {
                SetDayValue(value, WeekDays.Friday);
            }
        }
        /// <summary>
        /// true if saturday is enabled
        /// </summary>
        public bool Saturday
        {
            get
            {
                return (_WeekDays & WeekDays.Saturday) != 0;
            }
            set
            {
                SetDayValue(value, WeekDays.Saturday);
            }
        }
        /// <summary>
        /// true if sunday is enabled
        /// </summary>
        public bool Sunday
        {
            get
            {
                return (_WeekDays & WeekDays.Sunday) != 0;
            }
            set
            {
                SetDayValue(value, WeekDays.Sunday);
            }
        }
    }
}
