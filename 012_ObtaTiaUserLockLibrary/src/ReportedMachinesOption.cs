namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// Short forms of the computer report (see ReportedInteractiveMachines): Simple gives state and
    /// session count only, SimpleExtended the last user too.
    /// </summary>
    public enum ReportedMachinesOption
    {
        Simple,
        SimpleExtended
    }
}
