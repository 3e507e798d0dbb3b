namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Which sessions are closed first when a user exceeds his limit (SERVER GET/SET
    /// EXCEEDINGSESSIONSORDER, sent as the int).
    /// </summary>
    public enum ExceedingSessionsOrder
    {
        OldestFirst = 0,
        NewestFirst = 1
    }
}
