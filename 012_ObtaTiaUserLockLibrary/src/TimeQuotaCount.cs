/*
 * Pairs each time quota with the time still left in its period: a count copies the quota's
 * settings, then subtracts the matching consumed time from the quota's length. The list type
 * builds one count per quota, either from a plain quota list or from effective quotas held under a
 * single key.
 */
using System;
using System.Collections.Generic;

namespace ObtaTia.UserLockLibrary
{
    public class TimeQuotaCount : TimeQuota
    {
        TimeSpan _TimeLeft;

        /// <summary>
        /// Serialized time left
        /// </summary>
        public TimeSpan TimeLeft
        {
            get { return _TimeLeft; }
        }

        public TimeQuotaCount(TimeQuota timeQuota, TimeQuotaStatus timeQuotaStatus)
        {
            Minutes = timeQuota.Minutes;
            Periodicity = timeQuota.Periodicity;
            SessionTypes = timeQuota.SessionTypes;

            TimeSpan consumedTime = new TimeSpan(0);
            foreach (ConsumedTime cTime in timeQuotaStatus)
            {
                // An entry counts when its session type shares any bit with the quota's types, and
                // GetConsumedTime adds its counters for every period flag set.
                if((cTime.SessionType & SessionTypes) != 0)
                {
                    consumedTime += cTime.GetConsumedTime(Periodicity);
                }
            }

            // Goes negative once usage passes the quota; e.g. 120 minutes per day with matching
            // entries of 30 and 45 minutes leaves 45 minutes.
            _TimeLeft = TimeLength - consumedTime;
        }
    }

    public class TimeQuotasCounts : List<TimeQuotaCount>
    {
        public TimeQuotasCounts(TimeQuotas timeQuotas, TimeQuotaStatus timeQuotaStatus)
        {
            foreach(TimeQuota timeQuota in timeQuotas)
            {
                Add(new TimeQuotaCount(timeQuota, timeQuotaStatus));
            }
        }
        public TimeQuotasCounts(TimeQuotasEff tqe, TimeQuotaStatus timeQuotaStatus)
        {
            // With zero or several keys the list is left empty.
            if (tqe.TimeQuotasEffective.Count != 1)
                return;

            foreach (KeyValuePair<string, TimeQuotas> kvp in tqe.TimeQuotasEffective)
            {
                if (!string.IsNullOrEmpty(kvp.Key) &&
                    !string.IsNullOrEmpty(kvp.Value.ToString()) &&
                    kvp.Value.Count > 0)
                {
                    foreach (TimeQuota timeQuota in kvp.Value)
                    {
                        Add(new TimeQuotaCount(timeQuota, timeQuotaStatus));
                    }
                }
            }
        }
    }
}
