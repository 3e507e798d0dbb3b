/*
 * Three registry redirection choices, numbered implicitly: Disable is 0, To64bits 1 and To32bits
 * 2.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeLibrary
{
    public enum RegistryRedirection
    {
        Disable,
        To64bits,
        To32bits
    }
}
