namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// How UserLockServer.SessionStatistics groups the session counts: interactive sessions
    /// together, by session type, or every bucket shown apart.
    /// </summary>
    public enum SessionStatisticMode
    {
        GroupInteractive,
        GroupBySessionType,
        ShowBreakDown
    }
}
