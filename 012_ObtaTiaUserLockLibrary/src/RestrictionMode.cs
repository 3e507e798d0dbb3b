namespace ObtaTia.UserLockLibrary
{
    /// <summary>
    /// How a list of workstations or hours applies, in the stored 0..2 numbering of
    /// ExceptWorkstations and ExceptTimeFrames: 0 only the listed ones, 1 all except the listed
    /// ones, 2 not configured. Effective restrictions say demand_enforce for "True" and disabled for
    /// "False". Each first name of a value is the one ToString gives.
    /// </summary>
    public enum RestrictionMode
    {
        disabled = 0,
        Only = 0,
        demand_enforce = 1,
        Except = 1,
        NotDefined = 2
    }
}
