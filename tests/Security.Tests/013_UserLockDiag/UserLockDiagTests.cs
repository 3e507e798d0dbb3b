using System;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using ObtaTia.UserLockLibrary;
using Xunit;

namespace Security.Tests.UserLockDiagTests
{
    /// <summary>
    /// Runs UserLockDiag.exe (013's build output) under Mono against the stand-in server and
    /// checks its printed figures against the server and the event database.
    /// </summary>
    public class UserLockDiagTests
    {
        [Fact]
        public void Diagnostics_PrintTheServerFigures_AndTheEventCountOfTheDatabase()
        {
            StandInServer.Ensure();
            // The event tables whose records 013 counts, made as the console's "Create tables" makes them.
            using (var server = new UserLockServer("."))
                server.CreateTable();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up one folder at a time until the solution file is found; the executable's
            // path is built from that root.
            while (!File.Exists(Path.Combine(dir, "Security.sln")))
                dir = Path.GetDirectoryName(dir);
            var psi = new ProcessStartInfo("mono", Path.Combine(dir, "013_UserLockDiag", "bin", "Debug", "UserLockDiag.exe"))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            string output;
            using (var p = Process.Start(psi))
            {
                // No key to wait for: the closing Console.ReadKey returns at once.
                p.StandardInput.Close();
                // Standard error is drained in the background so a full error pipe cannot stall
                // the child while standard output is read to its end.
                p.StandardError.ReadToEndAsync();
                output = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(120000));
            }

            Assert.Contains("UserLock version = ", output);
            using (var server = new UserLockServer("."))
            {
                Assert.Contains(string.Format("License {0}/{1}", server.TotalSessionCount, server.MaxSessionCount), output);
                Assert.NotEmpty(server.SessionStatistics);
                foreach (var statistic in server.SessionStatistics)
                    Assert.Contains(string.Format("{0,-20} {1,6} ", statistic.StatisticName, statistic.Count), output);

                using (var conn = new OdbcConnection(server.GetConnectionString()))
                using (var cmd = new OdbcCommand("SELECT COUNT(*) FROM UserLogonEvents", conn))
                {
                    conn.Open();
                    // The number after "Number of records: " is compared, as a long, with COUNT(*)
                    // taken from the database after the program has run.
                    var records = Regex.Match(output, @"Number of records: (\d+)");
                    Assert.True(records.Success, output);
                    Assert.Equal(Convert.ToInt64(cmd.ExecuteScalar()), long.Parse(records.Groups[1].Value));
                }
            }
        }
    }
}
