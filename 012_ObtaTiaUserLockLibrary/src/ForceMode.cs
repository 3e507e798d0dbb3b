namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Whether a SHUTDOWN closes applications without asking, sent as the int; Default is sent as
    /// "" and leaves it to the server.
    /// </summary>
    public enum ForceMode
    {
        Default = -1,
        NoForce = 0,
        Force = 1
    }
}
