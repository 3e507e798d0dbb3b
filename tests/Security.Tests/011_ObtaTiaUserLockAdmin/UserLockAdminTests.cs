using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using ObtaTia.DocumentLibrary;
using ObtaTia.UserLockAdmin;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using Xunit;

namespace Security.Tests.UserLockAdminTests
{
    /// <summary>
    /// The admin console's main window (011) on the stand-in server, in an application data folder
    /// of its own whose Default.xml lists the local server, as Add server leaves it. Needs a display
    /// (xvfb-run) and MONO_IOMAP=all, as the console itself.
    /// </summary>
    public class UserLockAdminTests
    {
        [Fact]
        public void MainForm_ListsTheServer_UnderServers_WithItsChildNodes()
        {
            StandInServer.Ensure();
            string home = Path.Combine(Path.GetTempPath(), "ula-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            string previous = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, "config"));
            try
            {
                Global.ApplicationName = "UserLock";
                Global.InitRegistryKeys();
                Global.InitApplicationDataFolder();
                Global.InitCommonApplicationDataFolder(false);
                // Named as MainFormBase names it; MONO_IOMAP=all (.ci/run) maps the backslash.
                File.WriteAllText(string.Format("{0}\\{1}", Global.ApplicationDataFolder, "Default.xml"),
                    "<Configuration><UserLockServers><ServerList>.</ServerList></UserLockServers></Configuration>");

                string serverName;
                using (var server = new UserLockServer("."))
                    serverName = server.DisplayName;

                using (var form = new MainForm())
                {
                    form.Show();
                    Application.DoEvents();

                    TreeListNode servers = DocumentTreeHelper.ConfigurationTree.FindNodeByFieldValue("Key", typeof(ServersConfig).FullName);
                    TreeListNode server = servers.Nodes.Cast<TreeListNode>().Single();
                    Assert.Equal("Servers_" + serverName, server.GetValue("Key"));
                    // Connected with rights: its protected accounts, messages and user sessions.
                    Assert.True(server.Nodes.Count >= 3, "child nodes: " + server.Nodes.Count);
                    form.Close();
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previous);
                Global.InitApplicationDataFolder();
                Directory.Delete(home, true);
            }
        }
    }
}
