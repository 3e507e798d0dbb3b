namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// First number of the COMMANDSET reply. NotCompatible makes the client close the connection;
    /// OldVersion is kept when the server does not answer COMMANDSET (a server older than the
    /// command sets). Each first name of a value is the one ToString gives.
    /// </summary>
    public enum ClientServerCompatibility
    {
        NotCompatible = 0,
        Compatible = 1,
        CompatibilityVersionAdminToolNeedsUpdate = 2,
        CompatibilityVersionServerNeedsUpdate = 3,
        OldVersion = 4,
        OldVersionServer = 4
    }
}
