/*
 * Products numbered implicitly, so Undefined is 0 and a default value reads as Undefined.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeLibrary
{
    public enum Product
    {
        Undefined,
        UserLock,
        RemoteExec,
        EvenTrigger,
        FileAudit,
        WinReporter
    }
}
