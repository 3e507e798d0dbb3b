/*
 * Six grouping periods numbered 0 to 5; None is the default zero value.
 */
namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    public enum GroupMode
    {
        None,
        Day,
        Month,
        Quarter,
        Semester,
        Year
    }

}
