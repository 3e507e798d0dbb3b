/*
 * License types with explicit values 0 through 3, with Invalid last.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeLibrary
{
    public enum LicenseType
    {
        Permanent = 0,
        Evaluation = 1,
        Temporary = 2,
        Invalid = 3
    }
}
