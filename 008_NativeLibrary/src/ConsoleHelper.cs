/*
 * Static wrappers for console and standard-input redirection that forward to native routines in
 * Module1. The SafeFileHandle keeps ownership of the pipe, while the locally held stdin handle is
 * closed here.
 */
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace NativeLibrary
{
    public partial class ConsoleHelper
    {
        public static bool _Visible = false;
        
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool RedirectStdIn(SafeFileHandle hStdInPipe)
        {
            unsafe
            {
                // DangerousGetHandle passes the raw handle without adding a reference, so the
                // caller's SafeFileHandle must stay open for the length of the call.
                return Module1.RedirectStdIn(hStdInPipe.DangerousGetHandle().ToPointer());
            }
        }

        public static void UninitStdInOut()
        {
            unsafe
            {
                Module1.CloseHandle(Module1.hLocalStdIn);
                // Nulling the pointer after closing keeps the field from holding a handle that has
                // already been closed.
                Module1.hLocalStdIn = null;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool ShowConsole([MarshalAs(UnmanagedType.U1)] bool show)
        {
            // Forwards to the two-argument overload, with null as the second argument.
            return ShowConsole(show, null);
        }

        public static bool Visible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _Visible; }
        }
    }
}
