using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using Xunit;

// The tests share the pipe userlock\admin (the stand-in server's, or a test's own peer): one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Security.Tests
{
    /// <summary>
    /// Makes sure the stand-in server (stubs/UserLockServer) answers on userlock\admin, starting it
    /// when nothing does (a test's own pipe peer replaces the socket of a server started before).
    /// </summary>
    public static class StandInServer
    {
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
            Process.Start(psi);
            for (int i = 0; i < 40 && !Answers(); i++)
                System.Threading.Thread.Sleep(250);
        }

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
