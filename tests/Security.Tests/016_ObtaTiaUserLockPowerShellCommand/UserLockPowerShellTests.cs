/*
 * Drives the UserLockPowerShell cmdlets end to end by running PowerShell scripts in a separate
 * pwsh process against a local server on the userlock\admin pipe, and asserting on the text the
 * script prints. Every test goes through Pwsh, which imports the module, optionally connects,
 * feeds the script on standard input and returns standard output followed by standard error. Tests
 * that create protected accounts remove them at the end of the same script. One test starts a
 * second server process under its own temporary directory and points pwsh at it through TMPDIR.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Security.Tests.UserLockPowerShellTests
{
    /// <summary>
    /// Runs the cmdlets of the UserLockPowerShell module in pwsh against the stand-in server on
    /// the pipe userlock\admin (started before the tests). The session stores a connected server
    /// in $UserLockServer, the reuse path of UlCmdlet.GetUls.
    /// </summary>
    public class UserLockPowerShellTests
    {
        /// <summary>
        /// The module DLL is expected beside the test assembly; its full path is pasted into
        /// Import-Module inside single quotes.
        /// </summary>
        static readonly string Module = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserLockPowerShell.dll");

        /// <summary>
        /// xUnit builds a new instance for each test, so Ensure is called before every test runs.
        /// </summary>
        public UserLockPowerShellTests()
        {
            StandInServer.Ensure();
        }

        /// <summary>
        /// Returns stdout and stderr together so a test can match text from either stream;
        /// connected=false skips creating $UserLockServer so cmdlets must open their own
        /// connection.
        /// </summary>
        static string Pwsh(string script, bool connected = true, string tmpDir = null)
        {
            // The Stop preference turns non-terminating cmdlet errors into exceptions, which is
            // what lets the try/catch blocks in the scripts capture refusal messages.
            string prologue = "$ErrorActionPreference = 'Stop'; Import-Module '" + Module + "'; ";
            if (connected)
                prologue += "$UserLockServer = [ObtaTia.UserLockLibrary.UserLockServer]::new('.'); ";
            // "-Command -" makes pwsh read the script from standard input instead of the argument
            // list.
            var psi = new ProcessStartInfo("pwsh", "-NoProfile -NonInteractive -Command -")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            // Keeps colour escape codes out of error text so plain substring assertions still
            // match.
            psi.EnvironmentVariables["NO_COLOR"] = "1";
            // A custom TMPDIR moves where pwsh looks for the server pipe, matching the separate
            // server started in the MinMax test.
            if (tmpDir != null)
                psi.EnvironmentVariables["TMPDIR"] = tmpDir;
            using (var p = Process.Start(psi))
            {
                p.StandardInput.WriteLine(prologue + script);
                // Closing stdin ends the script, so pwsh exits after running it.
                p.StandardInput.Close();
                // Stderr is drained asynchronously while stdout is read, so neither pipe can fill
                // up and block the child process.
                var error = p.StandardError.ReadToEndAsync();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output + error.Result;
            }
        }

        [Fact]
        public void Sessions_AreListed_AndOneIsLocked()
        {
            // The first line prints the state before locking; only the "locked=" line after
            // Lock-UserLockSession is asserted.
            string output = Pwsh(
                "(Get-UserLockSession -ComputerName 'WKS-002' | Where-Object SessionType -eq 'Workstation').IsLockedOrDisconnected; " +
                "Lock-UserLockSession -ComputerName 'WKS-002' -Force | Out-Null; " +
                "'locked=' + (Get-UserLockSession -ComputerName 'WKS-002' | Where-Object SessionType -eq 'Workstation').IsLockedOrDisconnected");
            Assert.Contains("locked=True", output);
        }

        [Fact]
        public void ProtectedAccount_IsCreated_ReadBack_AndRemoved()
        {
            // @() forces an array so Count reads 0 when Get returns nothing after removal.
            string output = Pwsh(
                "New-UserLockProtectedAccount -Name cwhite -Type User -Force; " +
                "'read=' + (Get-UserLockProtectedAccount -Name cwhite).FullName; " +
                "'effective=' + (Get-UserLockProtectedAccountEffective -Name jdoe).NbConcurrentWorkstations; " +
                "Remove-UserLockProtectedAccount -Name cwhite -Force; " +
                "'left=' + @(Get-UserLockProtectedAccount -Name cwhite).Count");
            Assert.Contains("read=Carol White", output);
            Assert.Contains("effective=1", output);
            Assert.Contains("left=0", output);
        }

        [Fact]
        public void ProtectedAccounts_PipedFromGet_AreAllRemoved()
        {
            const string Window = "-StartDate '2031-01-01' -EndDate '2031-01-02'";
            // SilentlyContinue keeps a failing New from stopping the script under the Stop
            // preference; Get and Remove use the same window as New, so only accounts in that
            // window are counted.
            string output = Pwsh(
                "New-UserLockProtectedAccount -Name bmartin,cwhite " + Window + " -Force -ErrorAction SilentlyContinue; " +
                "Get-UserLockProtectedAccount bmartin,cwhite " + Window + " | Remove-UserLockProtectedAccount -Force; " +
                "'left=' + @(Get-UserLockProtectedAccount bmartin,cwhite " + Window + ").Count");
            Assert.Contains("left=0", output);
        }

        [Fact]
        public void EffectiveRestrictions_ReadEveryPart()
        {
            // -ErrorVariable collects the error for the unknown user while SilentlyContinue stops
            // it from ending the script, so the expected result is no object and one error.
            string output = Pwsh("'sales=' + (Get-UserLockProtectedAccountEffective -Name jdoe).GroupRestsEff.GroupRestEffectiveInt['SALES']; " +
                "$o = Get-UserLockProtectedAccountEffective -Name nosuchuser -ErrorVariable e -ErrorAction SilentlyContinue; " +
                "'unknown=' + @($o).Count + ',' + $e.Count");
            Assert.Contains("sales=10", output);
            Assert.Contains("unknown=0,1", output);
        }

        [Fact]
        public void Sessions_ShowTheUsersFullName()
        {
            // Only the first jdoe session is read; the test expects its UserDisplayName to hold
            // the full name.
            string output = Pwsh("'name=' + (Get-UserLockSession | Where-Object UserName -eq 'jdoe' | Select-Object -First 1).UserDisplayName");
            Assert.Contains("name=John Doe", output);
        }

        [Fact]
        public void NewAccount_TakesItsOusSessionLength()
        {
            // Compares the new account's effective MaxSessionLength with the one stored on the
            // OU=Support entry.
            string output = Pwsh(
                "New-UserLockProtectedAccount -Name bmartin -Type User -Force -ErrorAction SilentlyContinue; " +
                "'same=' + ((Get-UserLockProtectedAccountEffective -Name bmartin).MaxSessionLength -eq (Get-UserLockProtectedAccount 'OU=Support,DC=example,DC=local').MaxSessionLength); " +
                "Remove-UserLockProtectedAccount -Name bmartin -Force");
            Assert.Contains("same=True", output);
        }

        [Fact]
        public void PipedAccount_IsProtectedUnderItsName()
        {
            // The piped account is added by its SID.
            const string Window = "-StartDate '2032-01-01' -EndDate '2032-01-02'";
            // $a is read before the account is removed, so the object piped back into New still
            // carries the account data; the expected identifier is made of the name, the word
            // Temporary and both ends of the window.
            string output = Pwsh(
                "New-UserLockProtectedAccount -Name cwhite " + Window + " -Force -ErrorAction SilentlyContinue; " +
                "$a = Get-UserLockProtectedAccount cwhite " + Window + "; Remove-UserLockProtectedAccount -Name cwhite " + Window + " -Force; " +
                "$a | New-UserLockProtectedAccount -Force; " +
                "'id=' + (Get-UserLockProtectedAccount cwhite " + Window + ").Identifier; " +
                "Remove-UserLockProtectedAccount -Name cwhite " + Window + " -Force");
            Assert.Contains("id=cwhite_Temporary_20320101000000_20320102000000", output);
        }

        [Fact]
        public void MinMaxSessionCounts_AreThoseOfEachPeriod()
        {
            // A stand-in server of its own (its pipe under its own TMPDIR): one session from before
            // this year, one from now.
            string dir = Path.Combine(Path.GetTempPath(), "minmax" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "server.xml"), "<UserLockServer><Computer name='WKS-9' /><User name='u9' />" +
                "<Session user='u9' computer='WKS-9' minutesAgo='600000' /><Session user='u9' computer='WKS-9' minutesAgo='0' /></UserLockServer>");
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output directory until the folder holding Security.sln is
            // found, to locate the server executable relative to it.
            while (!File.Exists(Path.Combine(root, "Security.sln")))
                root = Path.GetDirectoryName(root);
            // The server is given the pipe name and the XML file describing its computer, user and
            // two sessions.
            var psi = new ProcessStartInfo("mono", "bin/UserLockServer.exe 'userlock\\admin' " + Path.Combine(dir, "server.xml"))
            {
                WorkingDirectory = Path.Combine(root, "stubs", "UserLockServer"),
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            psi.EnvironmentVariables["TMPDIR"] = dir;
            using (var server = Process.Start(psi))
                try
                {
                    // Blocks until the server prints its first line, so the script does not try
                    // the pipe before the server is up.
                    server.StandardOutput.ReadLine();
                    // tmpDir makes pwsh use the same TMPDIR as this server; the three periods are
                    // printed as Min-Max pairs joined by commas.
                    string output = Pwsh("$c = $UserLockServer.MinMaxSessionCounts.Total; " +
                        "'counts=' + (($c.Day, $c.Year, $c.SinceUserLockInstallion | ForEach-Object { '' + $_.Min + '-' + $_.Max }) -join ',')", tmpDir: dir);
                    Assert.Contains("counts=1-2,1-2,0-2", output);
                }
                finally
                {
                    // The finally block kills the server and deletes its directory even when the
                    // assertion fails.
                    server.Kill();
                    Directory.Delete(dir, true);
                }
        }

        [Fact]
        public void ServerProperty_IsSet_AndReadBack()
        {
            // SetInfo writes the groups in order and re-applies the licence before the Advanced
            // group: the stand-in has no maintenance, so the General property is saved and the
            // licence step refuses.
            string output = Pwsh(
                "try { Set-UserLockServerConfiguration -Property TimeQuotasLogoffCountdown -Value 45 -Force } catch { 'refused: ' + $_.Exception.Message }; " +
                "'countdown=' + (Get-UserLockServerConfiguration -Property TimeQuotasLogoffCountdown)");
            Assert.Contains("refused: The maintenance of this license key has expired!", output);
            Assert.Contains("countdown=45", output);
        }

        [Fact]
        public void AgentDistribution_ListsComputers_AndInstallsAnAgent()
        {
            // 4>&1 sends the verbose stream to output so the install message reaches stdout; the
            // agent is uninstalled afterwards and that output discarded.
            string output = Pwsh(
                "'computers=' + (Get-UserLockAgentDistribution -AgentType Desktop | Select-Object -ExpandProperty Name) -join ','; " +
                "Install-UserLockAgent -Name 'WKS-003' -Force -Verbose 4>&1; " +
                "Uninstall-UserLockAgent -Name 'WKS-003' -Force | Out-Null");
            Assert.Contains("WKS-001", output);
            Assert.Contains("Succeeded to install agent on the \"WKS-003,0\" computer", output);
        }

        [Fact]
        public void BlockAndUnblock_PassTheNamedAccountThrough()
        {
            // -PassThru makes each cmdlet emit the account, whose string form is expected to be
            // the user name.
            string output = Pwsh(
                "'in=' + (Block-UserLockUserAccount -UserName dlee -CloseAllSessions $false -Force -PassThru); " +
                "'out=' + (Unblock-UserLockUserAccount -UserName dlee -Force -PassThru); " +
                "Remove-UserLockProtectedAccount -Name dlee -Force -ErrorAction SilentlyContinue");
            Assert.Contains("in=dlee", output);
            Assert.Contains("out=dlee", output);
        }

        [Fact]
        public void ProtectedAccount_NamedTwiceInAWindow_IsReadOnce()
        {
            const string Window = "-StartDate '2033-01-01' -EndDate '2033-01-02'";
            // The same name is given twice in one window; the test expects a single result.
            string output = Pwsh(
                "New-UserLockProtectedAccount -Name asmith " + Window + " -Force -ErrorAction SilentlyContinue; " +
                "'count=' + @(Get-UserLockProtectedAccount asmith,asmith " + Window + ").Count; " +
                "Remove-UserLockProtectedAccount -Name asmith " + Window + " -Force");
            Assert.Contains("count=1", output);
        }

        [Fact]
        public void FreshConnection_IsRefused_ForMaintenance()
        {
            // Without a stored $UserLockServer the cmdlet connects afresh, and the test expects
            // that connection to be refused with the maintenance message.
            string output = Pwsh("try { Get-UserLockServer } catch { 'refused: ' + $_.Exception.Message }", connected: false);
            Assert.Contains("refused: Maintenance is over!", output);
        }
    }
}
