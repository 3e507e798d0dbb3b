namespace ObtaTia.DocumentConfigurations.DatabaseManager
{
    /// <summary>
    /// The progress messages the event cleaner sends: Start once the connection is open, End with
    /// the error text (empty on success) after the delete, Done last in every case. The values are
    /// the message numbers EventCleanerFormBase.ProcessNotification reads.
    /// </summary>
    public enum EventCleanerProgress
    {
        Done = 0,
        Start = 1,
        End = 2
    }
}
