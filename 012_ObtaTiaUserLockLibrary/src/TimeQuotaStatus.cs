/*
 * Parses a status report from the server into one consumed-time entry per session type, each
 * holding seconds used per day, week, month, quarter, semester and year. The report text is split
 * into an effective-quotas part and a counts part. The counts are loaded first because each
 * TimeQuotaCount built afterwards reads this list to find its usage. The status then keeps the
 * counts per effective key, a flat list of all effective quotas, and a single count list when
 * there is only one key.
 */
using System;
using System.Collections.Generic;
using ObtaTia.DocumentLibrary;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Consumed time for a session type and time frame
    /// </summary>
    public class ConsumedTime
    {
        SessionType _SessionType;

        TimeSpan _Day;
        TimeSpan _Week;
        TimeSpan _Month;
        TimeSpan _Quarter;
        TimeSpan _Semester;
        TimeSpan _Year;

        public ConsumedTime(string serialized)
        {
            string[] splitResults = serialized.Split(',');
            // A line with fewer than seven comma-separated fields stops the whole parse; fields
            // after the seventh are ignored.
            if (splitResults.Length < 7)
                throw new Exception("Invalid quota balance information");

            _SessionType = (SessionType)Enum.Parse(typeof(SessionType), splitResults[0]);
            _Day = ToTimeSpan(splitResults[1]);
            _Week = ToTimeSpan(splitResults[2]);
            _Month = ToTimeSpan(splitResults[3]);
            _Quarter = ToTimeSpan(splitResults[4]);
            _Semester = ToTimeSpan(splitResults[5]);
            _Year = ToTimeSpan(splitResults[6]);
        }
        static TimeSpan SecondsToTimeSpan(int seconds)
        {
            // Seconds become ticks of 100 ns each, so "90" gives 1 minute 30 seconds.
            return new TimeSpan(seconds * 10000000L);
        }
        static TimeSpan ToTimeSpan(string seconds)
        {
            return SecondsToTimeSpan(int.Parse(seconds));
        }
        public ConsumedTime(
            SessionType sessionType,
            TimeSpan day,
            TimeSpan week,
            TimeSpan month,
            TimeSpan quarter,
            TimeSpan semester,
            TimeSpan year)
        {
            _SessionType = sessionType;
            _Day = day;
            _Week = week;
            _Month = month;
            _Quarter = quarter;
            _Semester = semester;
            _Year = year;
        }

        public SessionType SessionType
        {
            get { return _SessionType; }
        }
        public TimeSpan Day
        {
            get { return _Day; }
        }
        public TimeSpan Week
        {
            get { return _Week; }
        }
        public TimeSpan Month
        {
            get { return _Month; }
        }
        public TimeSpan Quarter
        {
            get { return _Quarter; }
        }
        public TimeSpan Semester
        {
            get { return _Semester; }
        }
        public TimeSpan Year
        {
            get { return _Year; }
        }

        /// <summary>
        /// Pick sum of consumed time for a given time frame and SessionType
        /// </summary>
        /// <param name="period">Periodicity</param>
        /// <returns>Sum of consumed time for given time period and SessionType</returns>
        public TimeSpan GetConsumedTime(TimeQuota.Period period)
        {
            TimeSpan consumedTime = new TimeSpan(0);

            // A period flag with several bits sums several counters; e.g. Day|Week with 10 and 50
            // minutes used gives 60 minutes.
            if (period == 0)
                return consumedTime;

            if ((period & TimeQuota.Period.Day) != 0)
                consumedTime += Day;
            if ((period & TimeQuota.Period.Week) != 0)
                consumedTime += Week;
            if ((period & TimeQuota.Period.Month) != 0)
                consumedTime += Month;
            if ((period & TimeQuota.Period.Quarter) != 0)
                consumedTime += Quarter;
            if ((period & TimeQuota.Period.Semester) != 0)
                consumedTime += Semester;
            if ((period & TimeQuota.Period.Year) != 0)
                consumedTime += Year;

            return consumedTime;
        }
    }

    /// <summary>
    /// CSV
    /// TimeQuotaStatus : SessionType,Day,Week,Month,Quarter,Semester,Year
    /// </summary>
    public class TimeQuotaStatus : List<ConsumedTime>
    {
        TimeQuotasCounts _timeQuotasCounts;

        Dictionary<string, TimeQuotasCounts> _TimeQuotasEffective = new Dictionary<string, TimeQuotasCounts>();
        /// <summary>
        /// Starts empty and gathers the quotas of every effective key in the constructor.
        /// </summary>
        TimeQuotas _EffectiveTimeQuotas = new TimeQuotas(new List<string>());

        /// <summary>
        /// The time quotas that apply to the user (all the effective ones read with the status), each
        /// with the time left of its period once the consumed time is taken off (018 web console).
        /// </summary>
        public EffectiveTimeQuotas EffectiveQuotas
        {
            // Builds a new object on each read from the quotas gathered so far.
            get { return new EffectiveTimeQuotas(_EffectiveTimeQuotas, this); }
        }

        /// <summary>
        /// Create a TimeQuotaStatus from serialized data
        /// </summary>
        /// <param name="serialized"></param>
        public TimeQuotaStatus(string serialized)
        {
            if (serialized == null)
                throw new UserException("Empty quota status data!");

            // Exactly two non-empty parts must remain: the quotas after the first marker and the
            // count lines after the header. Any text before the first marker adds a third part and
            // is rejected.
            string[] splitResults = serialized.Split(new string[] { "Time quotas are:", "Time counts are:\nST, D, W, M, Q, S, Y" }, 
                                                     StringSplitOptions.RemoveEmptyEntries);
            if (splitResults.Length != 2)
                throw new UserException("Invalid quota status data!");

            TimeQuotasEff timeQuotasEff = new TimeQuotasEff(splitResults[0]);
            string[] timeQuotas = splitResults[1].Split('\n');

            // Must run before the counts are built below, since TimeQuotaCount sums over this
            // list.
            Init(timeQuotas);

            // Create TimeQuotasCounts for all time quotas effective 
            foreach (KeyValuePair<string, TimeQuotas> kvp in timeQuotasEff.TimeQuotasEffective)
            {
                _EffectiveTimeQuotas.AddRange(kvp.Value);
                // Each key gets counts for its own quotas, with usage taken from this whole
                // status.
                _TimeQuotasEffective.Add(kvp.Key, 
                                         new TimeQuotasCounts(kvp.Value, this));
            }

            // TimeQuotasCounts leaves this list empty unless there is exactly one effective key.
            _timeQuotasCounts = new TimeQuotasCounts(timeQuotasEff, this);
        }

        /// <summary>
        /// Initialize time quota status from lines of text
        /// </summary>
        /// <param name="lines">list of consumed time</param>
        public TimeQuotaStatus(string[] lines)
        {
            Init(lines);
        }

        void Init(string[] lines)
        {
            foreach (string line in lines)
            {
                // Blank lines, such as the one after a trailing newline, are skipped; any other
                // line must parse or the constructor throws.
                if (!string.IsNullOrEmpty(line))
                    Add(new ConsumedTime(line));
            }
        }

        public TimeQuotasCounts TimeQuotasCounts
        {
            get { return _timeQuotasCounts; }
        }

        public Dictionary<string, TimeQuotasCounts> TimeQuotasEffective
        {
            get { return _TimeQuotasEffective; }
        }
    }
}
