using System;
using System.Linq;

namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Effective quota has TimeLeft but in addition to quota timelength,
    /// consumed time is already substracted.
    /// </summary>
    public class EffectiveTimeQuota : TimeQuota
    {
        /// <summary>
        /// Set only by the constructor; it can be negative when consumed time exceeds the quota
        /// length.
        /// </summary>
        private TimeSpan _TimeLeft;

        public TimeSpan TimeLeft
        {
            get { return _TimeLeft; }
        }

        #region .ctor

        public EffectiveTimeQuota(TimeQuota timeQuota,
            TimeQuotaStatus timeQuotaStatus)
        {
            // Get minutes, periodicity and session types from quota
            Minutes = timeQuota.Minutes;
            Periodicity = timeQuota.Periodicity;
            SessionTypes = timeQuota.SessionTypes;
            // Ignore TimeLeft in quota

            // Calculate TimeSpan from consumed times with same session types as the quota
            TimeSpan consumedByQuotaSessionTypes = new TimeSpan(0);

            foreach (ConsumedTime consumedTime in timeQuotaStatus)
            {
                // SessionType and SessionTypes are tested as bit flags, so a consumed time counts
                // if it shares any flag with the quota.
                if ((consumedTime.SessionType & SessionTypes) != 0)
                {
                    // Each consumed time is asked for its share within the quota's own
                    // periodicity.
                    consumedByQuotaSessionTypes += consumedTime.GetConsumedTime(Periodicity);
                }
            }

            // Substract consumed time for same session types from quota length
            _TimeLeft = TimeLength - consumedByQuotaSessionTypes;
        }

        #endregion
    }
}
