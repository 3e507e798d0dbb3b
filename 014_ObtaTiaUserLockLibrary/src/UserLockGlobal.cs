/*
 * Static helpers for a server-management configuration UI. They look up localized strings,
 * translate statistic names, find the server the user is working with, open a PowerShell console
 * bound to that server, check for a new version, and decide whether agents are in use. Both server
 * lookups use the same order: first the control shown in ConfigForm (ServerItemControlBase, then
 * ServerControl), then the connected entries under the ServersConfig tree node. GetServerAddress
 * feeds StartPowerShell, and GetFirstUserLockServer feeds CheckForNewVersion. No state is kept;
 * each call reads the current form and tree.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors;
using System.Security;
using ObtaTia.DocumentLibrary;
using DevExpress.XtraTreeList.Nodes;
using System.Resources;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using System.Reflection;
using ObtaTia.UserLockLibrary.Properties;
using System.Diagnostics;
using ObtaTia.UserLockLibrary.Controls;
using Microsoft.Win32;
using System.ComponentModel;

namespace ObtaTia.UserLockLibrary
{
    public class UserLockGlobal
    {
        public static string GetString(string fieldName, Type winFormControlType)
        {
            // A ResourceManager built from a type reads the resources named after that type;
            // GetString returns null when fieldName has no entry.
            ResourceManager resMan = new ResourceManager(winFormControlType);
            return resMan.GetString(fieldName);
        }
        
        /// <summary>
        /// Falls back to the key itself when the resource is missing or empty, so a statistic with
        /// no translation shows its raw name instead of a blank.
        /// </summary>
        static string GetString(ResourceManager resMan, string name)
        {
            string s = resMan.GetString(name);
            
            if (!string.IsNullOrEmpty(s))
                return s;
            return name;
        }

        public static UserLockServer.Statistic TranslateStatistic(UserLockServer.Statistic source)
        {
            // Wraps the value in a one-element array so the array overload does the work; element
            // 0 is its only result.
            UserLockServer.Statistic[] sourceArray = { source };
            return TranslateStatistic(sourceArray)[0];
        }

        public static UserLockServer.Statistic[] TranslateStatistic(UserLockServer.Statistic[] source)
        {
            UserLockServer.Statistic[] result;
            // One manager over this assembly's Properties.Resources table is created per call and
            // shared by every element.
            ResourceManager resMan = new ResourceManager(typeof(Properties.Resources).FullName, typeof(Properties.Resources).Assembly);
            result = new UserLockServer.Statistic[source.Length];
            for (int n = 0; n < source.Length; n++ )
            {
                // Builds new Statistic objects rather than changing the source array; only the
                // name is translated, and Count and Total are copied as they are.
                result[n] = new UserLockServer.Statistic(GetString(resMan, source[n].StatisticName), source[n].Count, source[n].Total);
            }
            return result;
        }

        public static string GetServerAddress()
        {
            string serverAddress = null;
            // Empty server names are skipped. The ServerControl check runs second, so if the
            // current control matched both types, its name would replace the first one.
            ServerItemControlBase serverItemControl = ObtaTia.DocumentLibrary.DocumentForms.ConfigForm.CurrentControl as ServerItemControlBase;
            if (serverItemControl != null && !string.IsNullOrEmpty(serverItemControl.ServerConnection.ServerName))
                serverAddress = serverItemControl.ServerConnection.ServerName;
            ServerControl serverControl = ObtaTia.DocumentLibrary.DocumentForms.ConfigForm.CurrentControl as ServerControl;
            if (serverControl != null && !string.IsNullOrEmpty(serverControl.ServerConnection.ServerName))
                serverAddress = serverControl.ServerConnection.ServerName;
            // The tree is searched only when no control supplied a name; the first connected
            // server in node order wins.
            if (serverAddress == null)
            {
                TreeListNode serversNode = DocumentTreeHelper.FindNode(typeof(ServersConfig).FullName);
                if (serversNode != null)
                    foreach (TreeListNode configNode in serversNode.Nodes)
                    {
                        UserLockServerConfigInfo serverConfigInfo = configNode.Tag as UserLockServerConfigInfo;
                        if (serverConfigInfo != null && serverConfigInfo.UserLockServer.Connected)
                        {
                            serverAddress = serverConfigInfo.UserLockServer.ServerAddress;
                            break;
                        }
                    }
            }
            // "." is the default when nothing is found; StartPowerShell passes it on as the server
            // name and shows LocalMachineName in its place in the message.
            if (serverAddress == null)
                serverAddress = ".";
            return serverAddress;
        }

        public static void StartPowerShell()
        {
            StartPowerShell(GetServerAddress());
        }

        public static void StartPowerShell(string serverAddress)
        {
            try
            {
                // Combines major and minor into one decimal, e.g. 6 and 1 give 6 + 1 * 0.1 = 6.1;
                // it sets the last argument passed to ChangeConsole.
                decimal osVersion = Environment.OSVersion.Version.Major + Environment.OSVersion.Version.Minor * (decimal)0.1;
                // Check that PowerShell is present
                decimal wpsVersion = 0;
                // A missing key or an unparsable value leaves wpsVersion at 0, which is then
                // reported as PowerShell not installed.
                RegistryKey psKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\PowerShell\1\PowerShellEngine", false);
                if (psKey != null)
                {
                    object value = psKey.GetValue("PowerShellVersion");
                    string s = value as string;
                    if (s != null)
                        decimal.TryParse(s, System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out wpsVersion);
                }
                if (wpsVersion == 0)
                {
                    Global.DisplayError(Properties.Resources.PowerShellIsNotInstalled);
                    return;
                }
                if (wpsVersion == (decimal)1.0)
                {
                    Global.DisplayError(Properties.Resources.PowerShell1IsNotSupported);
                    return;
                }
                // When the "3" key exists, its value overwrites wpsVersion; otherwise the value
                // read from the "1" key stays. Example: the "1" key says 2.0 and there is no "3"
                // key, so wpsVersion stays 2.0 and is rejected below; a "3" key reading 5.1 lets
                // the launch continue.
                psKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\PowerShell\3\PowerShellEngine", false);
                if (psKey != null)
                {
                    object value = psKey.GetValue("PowerShellVersion");
                    string s = value as string;
                    if (s != null)
                        decimal.TryParse(s, System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out wpsVersion);
                }
                if (wpsVersion == (decimal)2.0)
                {
                    Global.DisplayError(Properties.Resources.PowerShell1IsNotSupported);
                    return;
                }

                // The survey runs before the module checks, so it is launched even when the module
                // turns out to be missing.
                Global.LaunchPluginSurvey("UL_SERVER_POWERSHELL");
                
                // Start the process
                ProcessStartInfo startInfo = new ProcessStartInfo("powershell.exe");
                // A UserLockPowerShell.dll in the PowerShell folder takes precedence and is
                // imported by its file path. Otherwise the Modules folder is imported, but only if
                // it contains that dll.
                string modulePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), @"Modules\UserLockPowerShell");
                string powerShellFolderModulePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), @"PowerShell\UserLockPowerShell.dll");
                if (File.Exists(powerShellFolderModulePath))
                    modulePath = powerShellFolderModulePath;
                else if (!File.Exists(Path.Combine(modulePath, "UserLockPowerShell.dll")))
                {
                    Global.DisplayError(Properties.Resources.UserLockPowerShellModuleNotInstalled);
                    return;
                }
                // The address goes inside a single-quoted PowerShell string, so each single quote
                // is doubled: O'Host becomes 'O''Host'.
                string quotedServerAddress = serverAddress != null ? serverAddress.Replace("'", "''") : null;
                // Placeholders: {0} module path, {1} escaped server name, {2} unable-to-connect
                // text, {3} connected text, {4} help hint, {5} server name for the failure
                // message. Doubled braces and doubled quotes produce literal braces and quotes in
                // the command. The script imports the module, stores the name in a global
                // variable, calls Get-UserLockServer, and sets the window title only when
                // connected.
                startInfo.Arguments = string.Format(@"-NoProfile -NoExit -ExecutionPolicy RemoteSigned -Command ""& {{Import-Module '{0}';Set-Variable 'UserLockServerName' '{1}' -Scope Global;Set-Variable 'UserLockServer' (Get-UserLockServer) -Scope Global;if ($UserLockServer.Connected) {{$Host.UI.RawUI.WindowTitle = 'UserLock PowerShell ' + '{3} ' + $UserLockServer.DisplayName;Write-Host ""{3} $UserLockServer.DisplayName""}} else {{Write-Host ""{2} {5}""}};Write-Host ""{4} `n""}}""",
                    modulePath, quotedServerAddress, Properties.Resources.UnableConnectServer, Properties.Resources.ConnectedToServer, Properties.Resources.RunGetCommandUserLockToGetHelp,
                    serverAddress == "." ? UserLockServer.LocalMachineName : serverAddress);
                // With shell execution off, powershell.exe is started directly; if it cannot be
                // found, Start throws the Win32Exception handled below.
                startInfo.UseShellExecute = false;
                startInfo.WorkingDirectory = Environment.GetEnvironmentVariable("USERPROFILE");
                Process process = new Process();
                process.StartInfo = startInfo;
                process.Start();
                // Passes the new process id, a console title and a flag that is true when the OS
                // version is 6.1 or lower.
                NativeLibrary.SystemRoutines.ChangeConsole(process.Id, "UserLock PowerShell", osVersion <= (decimal)6.1);
            }
            catch (Win32Exception ex)
            {
                // Native error 2 is the Windows file-not-found code, meaning powershell.exe could
                // not be located; every other Win32 failure is rethrown.
                if (ex.NativeErrorCode == 2)
                    Global.DisplayError(Properties.Resources.PowerShellIsNotInstalled);
                else
                    throw;
            }
        }

        /// <summary>
        /// Uses the same lookup order as GetServerAddress but returns the server object, only if it
        /// is connected; returns null when none is.
        /// </summary>
        public static UserLockServer GetFirstUserLockServer()
        {
            ServerItemControlBase serverItemControl = ObtaTia.DocumentLibrary.DocumentForms.ConfigForm.CurrentControl as ServerItemControlBase;
            if (serverItemControl != null && serverItemControl.UserLockServer != null && serverItemControl.UserLockServer.Connected)
                return serverItemControl.UserLockServer;
            ServerControl serverControl = ObtaTia.DocumentLibrary.DocumentForms.ConfigForm.CurrentControl as ServerControl;
            if (serverControl != null && serverControl.UserLockServer != null && serverControl.UserLockServer.Connected)
                return serverControl.UserLockServer;
            TreeListNode serversNode = DocumentTreeHelper.FindNode(typeof(ServersConfig).FullName);
            foreach (TreeListNode configNode in serversNode.Nodes)
            {
                UserLockServerConfigInfo serverConfigInfo = configNode.Tag as UserLockServerConfigInfo;
                if (serverConfigInfo.UserLockServer != null && serverConfigInfo.UserLockServer.Connected)
                    return serverConfigInfo.UserLockServer;
            }
            return null;
        }
        
        /// <summary>
        /// Returns version status including any exceptions encountered
        /// </summary>
        public static NewVersionStatus CheckForNewVersion()
        {
            NewVersionStatus newVersionStatus;
            DateTime maintenanceExpiration = DateTime.MinValue;
            UserLockServer userLockServer = GetFirstUserLockServer();
            if (userLockServer != null)
            {
                // When the license does not expire, the maximum date is passed instead, so the
                // version check sees maintenance with no end.
                userLockServer.GetMaintenanceExpiration(out maintenanceExpiration);
                if (!UserLockServer.DoesLicenseExpire(maintenanceExpiration))
                    maintenanceExpiration = DateTime.MaxValue;
                newVersionStatus = Global.CheckForNewVersion(maintenanceExpiration, userLockServer.GetLicenseKey());
            }
            else
                newVersionStatus = new ObtaTia.DocumentLibrary.NewVersionStatus(new UserException(Properties.Resources.NoUserLockServer));
            return newVersionStatus;
        }

        /// <summary>
        /// Checks to see whether an agent is already used
        /// </summary>
        public static bool CheckAgentAlreadyUsed(UserLockServer userlockServer)
        {
            // A null server, a standalone TS or backup server, or a connection without the
            // AgentDistribution right all count as used, so the statistics are never read in those
            // cases.
            if (userlockServer == null)
                return true;
            if (userlockServer.ServerType == ServerMode.StandaloneTS ||
                    userlockServer.ServerType == ServerMode.Backup)
                return true;
            if (!userlockServer.Connection.IsAllowed(UserLockRights.AgentDistribution))
                return true;
            bool agentUsed = false;
            // Each statistic name is compared case-insensitively with four AgentStatus names. A
            // match counts only when its Percent is above 0, and the first such match ends the
            // loop.
            for (int n = 0; n < userlockServer.AgentDistributionStatistics.Length; n++)
            {
                if (string.Compare(userlockServer.AgentDistributionStatistics[n].StatisticName, AgentStatus.Installed.ToString(), true) == 0 ||
                    string.Compare(userlockServer.AgentDistributionStatistics[n].StatisticName, AgentStatus.Installing.ToString(), true) == 0 ||
                    string.Compare(userlockServer.AgentDistributionStatistics[n].StatisticName, AgentStatus.Upgrading.ToString(), true) == 0 ||
                    string.Compare(userlockServer.AgentDistributionStatistics[n].StatisticName, AgentStatus.Uninstalling.ToString(), true) == 0)
                {
                    if (userlockServer.AgentDistributionStatistics[n].Percent > 0)
                    {
                        agentUsed = true;
                        break;
                    }
                }
            }
            // Check for agents which may be downloaded
            if (!agentUsed)
            {
                // Only when no statistic showed use, the answer comes from HeadbandNoAgentControl,
                // keyed by the server's display name.
                agentUsed = ObtaTia.DocumentLibrary.Controls.HeadbandNoAgentControl.GetAgentAlreadyUsed(userlockServer.DisplayName);
            }
            return agentUsed;
        }
    }
}
