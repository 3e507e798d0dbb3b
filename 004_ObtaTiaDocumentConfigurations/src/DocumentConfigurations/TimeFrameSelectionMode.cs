
/*
 * Lists the ways a time frame can be chosen: a custom range, a count of recent days, or a named
 * calendar period.
 */
namespace ObtaTia.DocumentConfigurations.DocumentConfigurations
{
    public enum TimeFrameSelectionMode
    {
        /// <summary>
        /// Values number from zero in declaration order, so reordering members changes their
        /// numeric values.
        /// </summary>
        Custom,
        LastSpecifiedDays,
        Today,
        Yesterday,
        CurrentWeek,
        PreviousWeek,
        CurrentMonth,
        PreviousMonth,
        CurrentQuarter,
        PreviousQuarter,
        CurrentYear,
        PreviousYear
    }
}
