/*
 * Base for list items that can compare themselves with another item and push themselves to a
 * server connection; the static helper compares two lists item by item.
 */
using System;
using System.Collections.Generic;

namespace ObtaTia.UserLockLibrary
    {
    [Serializable]
    public abstract class BaseListedItem
        {
        /// <summary>
        /// Two nulls count as equal and one null as unequal. Otherwise the lists must match in
        /// length and order, with list2's item calling IsEqual on list1's item at each index.
        /// </summary>
        public static bool AreListsEqual<T>(List<T> list1, List<T> list2) where T : BaseListedItem
            {
            if (list1 == null && list2 == null)
                return true;

            if (list1 == null || list2 == null)
                return false;

            int iCount = list2.Count;
            if (list1.Count != iCount)
                return false;

            for (int i = 0; i < iCount; i++)
                {
                T item2 = list2[i];
                if (!item2.IsEqual(list1[i]))
                    return false;
                }

            return true;
            }


        public abstract bool IsEqual (BaseListedItem baselisteditem);
        public abstract void SetToUserLockServer (UlConnection UlCnx, bool bAdd, string sProtectedAccountName);
        }
    }
