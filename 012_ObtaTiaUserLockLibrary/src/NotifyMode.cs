namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Whether the users are told before a SHUTDOWN, sent as the int; Default is sent as "" and
    /// leaves it to the server.
    /// </summary>
    public enum NotifyMode
    {
        Default = -1,
        NoNotification = 0,
        Notify = 1
    }
}
