/*
 * Recognized key versions, numbered implicitly from 0.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeLibrary
{
    public enum KeyVersion
    {
        /// <summary>
        /// Undefined is 0, so a default-initialized field reads as Undefined.
        /// </summary>
        Undefined,
        NTRama35,
        WinReporter11,
        WinReporter3,
        WinReporter35,
        UserLock2,
        UserLock3,
        UserLock4,
        EvenTrigger1,
        EvenTrigger2,
        FileAudit21,
        FileAudit3,
        RemoteExec2,
        RemoteExec3,
        RemoteExec4
    }
}
