namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Whether a session is the user's initial access point (the session through which the user
    /// first reached the network) or a session opened from it.
    /// </summary>
    public enum IAP
    {
        Unknown = 0,
        NonInitialAccessPoint = 1,
        InitialAccessPoint = 2
    }
}
