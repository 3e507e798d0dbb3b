// Stands in for the Windows native module (Module1 of the C++/CLI NativeLibrary): its console
// handling (AllocConsole, SetStdHandle, the console window of a started process). Here console
// input goes through System.Console, and the console is the terminal the process runs in.
using System;
using System.IO;
using Microsoft.Win32.SafeHandles;

namespace NativeLibrary
{
    public static unsafe partial class Module1
    {
        /// <summary>Handle that standard input was redirected to by RedirectStdIn</summary>
        public static void* hLocalStdIn;

        /// <summary>Closes a handle (a file or pipe handle of this process); a null handle is left alone.</summary>
        public static void CloseHandle(void* handle)
        {
            if (handle != null)
                new SafeFileHandle(new IntPtr(handle), true).Dispose();
        }

        /// <summary>Makes the given pipe the standard input read through System.Console.</summary>
        public static bool RedirectStdIn(void* hStdInPipe)
        {
            var handle = new SafeFileHandle(new IntPtr(hStdInPipe), false);
            Console.SetIn(new StreamReader(new FileStream(handle, FileAccess.Read)));
            hLocalStdIn = hStdInPipe;
            return true;
        }

        /// <summary>
        /// Shows or hides the console. The console is the terminal of the process, which is
        /// there already; showing it with a title sets the terminal's title.
        /// </summary>
        public static bool ShowConsole(bool show, string title)
        {
            if (show && title != null)
                Console.Title = title;
            return true;
        }

        /// <summary>
        /// Windows gave the console window of a started process a title and icon. A process
        /// started here gets no console window of its own, so there is nothing to change.
        /// </summary>
        public static void ChangeConsole(int processId, string title, bool legacyConsole)
        {
        }
    }
}
