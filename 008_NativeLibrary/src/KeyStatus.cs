/*
 * Outcomes of a key check, numbered implicitly: Valid is 0 and NoKey is 6.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeLibrary
{
    public enum KeyStatus
    {
        Valid,
        Invalid,
        Expired,
        MaintenanceExpired,
        BlackListed,
        OldVersion,
        NoKey
    }
}
