namespace ObtaTia.DocumentConfigurations.DocumentConfigurations {
    using DocumentLibrary;
    using DocumentLibrary.Forms;
    using DocumentLibrary.Utilities;
    using DatabaseProtocol;
    using DocumentLibrary.TemplateExpressions;
    using DocumentLibrary.CustomDocumentData;

    /// <summary>
    /// Start of the report range: either the first event, an explicit start, or the beginning of a
    /// current or previous calendar period.
    /// </summary>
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
        BeginPreviousYear
    }

    /// <summary>
    /// End of the report range; each calendar choice is the beginning of the current period, so
    /// that period itself falls outside the range.
    /// </summary>
    public enum EndTimeMode {
        LastEvent,
        EventTo,
        BeginCurrentDay,
        BeginCurrentWeek,
        BeginCurrentMonth,
        BeginCurrentQuarter,
        BeginCurrentYear
    }
}
