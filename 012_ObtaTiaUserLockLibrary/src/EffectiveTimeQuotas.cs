/*
 * Wraps every quota from the given set in an effective quota computed against one shared status.
 */
using System.Collections.Generic;

namespace ObtaTia.UserLockLibrary
{
    public class EffectiveTimeQuotas : List<EffectiveTimeQuota>
    {
        #region .ctor

        public EffectiveTimeQuotas(TimeQuotas timeQuotas,
            TimeQuotaStatus timeQuotaStatus)
        {
            foreach (TimeQuota timeQuota in timeQuotas)
            {
                // Entries follow the enumeration order of the quotas, and an empty quota set
                // yields an empty list.
                Add(new EffectiveTimeQuota(timeQuota, timeQuotaStatus));
            }
        }

        #endregion
    }
}
