using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using Xunit;

// The tests share the pipe userlock\admin (the stand-in server's, or a test's own peer): one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Security.Tests
{
    /// <summary>
    /// Makes sure the stand-in server (stubs/UserLockServer) answers on userlock\admin, starting it
    /// when nothing does; the one it started ends with the test run.
    /// </summary>
    public static class StandInServer
    {
        static Process _Server;

        /// <summary>Under Mono the pipe is this socket; a test's own pipe peer sets it aside (SetAside, PutBack).</summary>
        static readonly string Socket = Path.Combine(Path.GetTempPath(), @"CoreFxPipe_userlock\admin");

        public static void Ensure()
        {
            if (Answers())
                return;
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "Security.sln")))
                dir = Path.GetDirectoryName(dir);
            string serverDir = Path.Combine(dir, "stubs", "UserLockServer");
            var psi = new ProcessStartInfo("mono", "bin/UserLockServer.exe")
            {
                WorkingDirectory = serverDir,
                UseShellExecute = false,
            };
            psi.EnvironmentVariables["USERLOCK_SMTP_PORT"] = "2525";
            if (_Server == null)
            {
                AppDomain.CurrentDomain.DomainUnload += Stop;
                AppDomain.CurrentDomain.ProcessExit += Stop;
            }
            else
                Stop(null, null);
            _Server = Process.Start(psi);
            for (int i = 0; i < 40 && !Answers(); i++)
                System.Threading.Thread.Sleep(250);
        }

        static void Stop(object sender, EventArgs e)
        {
            if (!_Server.HasExited)
            {
                _Server.Kill();
                _Server.WaitForExit();
            }
        }

        /// <summary>Moves the socket of the server that answers aside, for a test's own peer.</summary>
        public static void SetAside()
        {
            rename(Socket, Socket + ".aside");
        }

        /// <summary>Puts the socket set aside back in place of the peer's.</summary>
        public static void PutBack()
        {
            rename(Socket + ".aside", Socket);
        }

        // The C library's: MONO_IOMAP would map the backslash of the socket's name.
        [DllImport("libc")]
        static extern int rename(string from, string to);

        static bool Answers()
        {
            try
            {
                using (var pipe = new NamedPipeClientStream(".", @"userlock\admin", PipeDirection.InOut))
                    pipe.Connect(500);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
