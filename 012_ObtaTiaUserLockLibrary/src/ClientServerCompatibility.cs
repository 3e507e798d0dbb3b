namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// First number of the COMMANDSET reply. NotCompatible makes the client close the connection;
    /// OldVersion is kept when the server does not answer COMMANDSET (a server older than the
    /// command sets).
    /// </summary>
    public enum ClientServerCompatibility
    {
        NotCompatible = 0,
        Compatible = 1,
        CompatibilityVersionAdminToolNeedsUpdate = 2,
        CompatibilityVersionServerNeedsUpdate = 3,
        OldVersion = 4
    }
}
