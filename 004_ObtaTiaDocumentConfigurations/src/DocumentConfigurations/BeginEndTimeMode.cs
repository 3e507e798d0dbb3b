/*
 * Lists how a time range's begin and end are chosen: the first or last event, an explicit time, or
 * the start of a calendar period.
 */
namespace ObtaTia.DocumentConfigurations.DocumentConfigurations {
    using DocumentLibrary;
    using DocumentLibrary.Forms;

    public enum BeginTimeMode {
        FirstEvent,
        EventFrom,
        BeginCurrentDay,
        BeginPreviousDay,
        BeginCurrentWeek,
        BeginPreviousWeek,
        BeginCurrentMonth,
        BeginPreviousMonth,
        BeginCurrentQuarter,
        BeginPreviousQuarter,
        BeginCurrentYear,
        BeginPreviousYear,
        // Other names callers give the explicit start.
        Date = EventFrom,
        Fixed = EventFrom,
        Enabled = EventFrom,
        RelativeDate = EventFrom
    }

    /// <summary>
    /// Numbers here differ from BeginTimeMode after BeginCurrentDay, since there are no
    /// previous-period members; for example, BeginCurrentWeek is 4 there but 3 here, so convert
    /// between the two enums by name, not by casting.
    /// </summary>
    public enum EndTimeMode {
        LastEvent,
        EventTo,
        BeginCurrentDay,
        BeginCurrentWeek,
        BeginCurrentMonth,
        BeginCurrentQuarter,
        BeginCurrentYear,
        // Other names callers give the explicit end.
        Enabled = EventTo,
        RelativeDate = EventTo
    }
}
