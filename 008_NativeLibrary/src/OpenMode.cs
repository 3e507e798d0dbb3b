using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeLibrary
{
    public enum OpenMode
    {
        /// <summary>
        /// Top bit 0x80000000 as a signed int. ReadWrite is 0xC0000000, ReadOnly | WriteOnly.
        /// </summary>
        ReadOnly = -2147483648,
        WriteOnly = 0x40000000,
        ReadWrite = -1073741824,
        /// <summary>
        /// Read and write access, as ReadWrite; the mode the product's pipe clients open with.
        /// </summary>
        ColorizeReadWrite = ReadWrite
    }
}
