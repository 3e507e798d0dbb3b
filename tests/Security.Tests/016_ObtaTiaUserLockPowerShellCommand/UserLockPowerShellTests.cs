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
        static readonly string Module = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserLockPowerShell.dll");

        public UserLockPowerShellTests()
        {
            StandInServer.Ensure();
        }

        static string Pwsh(string script, bool connected = true)
        {
            string prologue = "$ErrorActionPreference = 'Stop'; Import-Module '" + Module + "'; ";
            if (connected)
                prologue += "$UserLockServer = [ObtaTia.UserLockLibrary.UserLockServer]::new('.'); ";
            var psi = new ProcessStartInfo("pwsh", "-NoProfile -NonInteractive -Command -")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            psi.EnvironmentVariables["NO_COLOR"] = "1";
            using (var p = Process.Start(psi))
            {
                p.StandardInput.WriteLine(prologue + script);
                p.StandardInput.Close();
                var error = p.StandardError.ReadToEndAsync();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output + error.Result;
            }
        }

        [Fact]
        public void Sessions_AreListed_AndOneIsLocked()
        {
            string output = Pwsh(
                "(Get-UserLockSession -ComputerName 'WKS-002' | Where-Object SessionType -eq 'Workstation').IsLockedOrDisconnected; " +
                "Lock-UserLockSession -ComputerName 'WKS-002' -Force | Out-Null; " +
                "'locked=' + (Get-UserLockSession -ComputerName 'WKS-002' | Where-Object SessionType -eq 'Workstation').IsLockedOrDisconnected");
            Assert.Contains("locked=True", output);
        }

        [Fact]
        public void ProtectedAccount_IsCreated_ReadBack_AndRemoved()
        {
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
            string output = Pwsh(
                "'computers=' + (Get-UserLockAgentDistribution -AgentType Desktop | Select-Object -ExpandProperty Name) -join ','; " +
                "Install-UserLockAgent -Name 'WKS-003' -Force -Verbose 4>&1; " +
                "Uninstall-UserLockAgent -Name 'WKS-003' -Force | Out-Null");
            Assert.Contains("WKS-001", output);
            Assert.Contains("Succeeded to install agent on the \"WKS-003,0\" computer", output);
        }

        [Fact]
        public void FreshConnection_IsRefused_ForMaintenance()
        {
            string output = Pwsh("try { Get-UserLockServer } catch { 'refused: ' + $_.Exception.Message }", connected: false);
            Assert.Contains("refused: Maintenance is over!", output);
        }
    }
}
