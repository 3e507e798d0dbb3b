namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// What SHUTDOWN does, sent as the int; Default is sent as "" and leaves it to the server.
    /// </summary>
    public enum ExecutionMode
    {
        Default = -1,
        Shutdown = 0,
        Reboot = 1
    }
}
