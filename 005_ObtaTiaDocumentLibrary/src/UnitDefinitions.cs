/*
 * Turns a unit name into display text taken from the resources, using a lookup from enum names to
 * Unit values that is built on first use.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ObtaTia.DocumentLibrary
{
    public static class UnitDefinitions
    {
        public enum Unit
        {
            MHz = 0,
            KB,
            MB,
            GB,
        }
        static SortedList<string, Unit> sortedList = new SortedList<string, Unit>();

        public static string GetDisplayUnit(string textUnit)
        {
            lock (sortedList)
            {
                // Filled only once under the lock; the lookup below runs after the lock is
                // released.
                if (sortedList.Count == 0)
                { // Fill in the lookup by name
                    foreach (var value in Enum.GetValues(typeof(Unit)))
                        sortedList[value.ToString()] = (Unit)value;
                }
            }
            Unit realUnit;
            // Matching is case-sensitive on the enum names: "MB" is translated, while "mb" and
            // null come back unchanged.
            if (textUnit != null && sortedList.TryGetValue(textUnit, out realUnit))
            {
                return GetDisplayUnit(realUnit);
            }
            else
                return textUnit;
        }

        public static string GetDisplayUnit(Unit unit)
        {
            string unitTranslation = Properties.Resources.ResourceManager.GetString(unit.ToString());
            // A missing or empty resource falls back to the enum name, so Unit.GB gives "GB".
            if (!String.IsNullOrEmpty(unitTranslation))
                return unitTranslation;
            return unit.ToString();
        }
    }
}
