namespace UserlockWebAdmin.Reports.UserControls
{
    /// <summary>
    /// The choices of the report sort/group section, as the numbers the report configurations read
    /// back: a sort field or group field is its position in the report's SortFields / GroupFields
    /// (one group less stands for no grouping), the sort order 0 ascending and 1 descending.
    /// </summary>
    public static class EventReportSortSection
    {
        public enum SortFields
        {
            // Session statistics
            UserMachine = 0, SessionsCount = 1, TotalSessionTime = 2, AverageTimePerSession = 3,
            // Session history, RAS history
            LogonTime = 0, LogoffTime = 1, BytesReceived = 2, BytesSent = 3, SessionLength = 4,
            // RAS statistics
            User = 0
        }

        public enum GroupMode
        {
            // Session statistics
            UserMachine = 0,
            // Session history (UserMachine and Domain for the statistics)
            User = 0, Domain = 1, Computer = 2, ClientName = 3, ClientIP = 4
        }

        public enum SortOrder
        {
            Ascending = 0, Descending = 1
        }
    }
}
