/*
 * Two view choices with fixed values: ByMachines is 0, ByUsers is 1.
 */
namespace ObtaTia.UserLockLibrary.Controls
{
    public enum SessionViewMode
    {
        ByMachines = 0,
        ByUsers = 1
    }
}
