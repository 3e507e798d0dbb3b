/*
 * Covers the console tree around a server: the dashboard row for the connected server, finding,
 * removing and adding the local server under Servers, reconnecting a server node, and that node's
 * statistic charts. Expected values come from the stub server itself, through the checker
 * connection or its XML data file. The stored server list is read from the user configuration.
 * Reflection is used for the private static flag that limits the local-service lookup to once per
 * process, and for the main form's tree menu.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.DocumentLibrary.Forms;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.Forms;
using Xunit;

namespace Security.Tests.ConsoleServersAndAccounts
{
    /// <summary>The dashboard, the Servers node and a server's own node, against the stand-in server.</summary>
    public class ServersTests
    {
        [Fact]
        public void Dashboard_ListsTheServerWithItsTotals()
        {
            using (var console = new ConsoleHost())
            {
                // The current control's only ListView is the dashboard list. The sub-item texts of
                // its first row are returned in column order.
                var row = console.Run(() =>
                {
                    ConsoleHost.Select(typeof(DashBoardConfig).FullName);
                    var list = ConsoleHost.All<ListView>(ConfigForm.CurrentControl).Single();
                    return list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
                });

                // The users and computers of the stand-in's data file; its sessions as it lists them
                // (other tests end some).
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                // Climbs from the binary folder to the one holding Security.sln, under which the
                // stub server's XML data file lives.
                while (!File.Exists(Path.Combine(dir, "Security.sln")))
                    dir = Path.GetDirectoryName(dir);
                var data = XDocument.Load(Path.Combine(dir, "stubs", "UserLockServer", "UserLockServer.xml")).Root;
                var server = console.Checker;
                // Sessions are summed over the REPORTSESSIONS, REPORTSESSIONS RAS and
                // REPORTSESSIONS IIS lists. For example, 3, 1 and 0 entries give 4.
                int sessions = new[] { "", " RAS", " IIS" }.Sum(kind => server.Connection.GetStringList("REPORTSESSIONS" + kind).Count);
                // The columns are the name, the connection state, the user and computer counts
                // from the data file, and the live session total.
                Assert.Equal(new[] { server.DisplayName, "Connected", data.Elements("User").Count().ToString(),
                    sessions.ToString(), data.Elements("Computer").Count().ToString() }, row);
            }
        }

        /// <summary>
        /// ServersConfig looks for the local service once per console process, the first time it
        /// finds no server stored; the tests start the console more than once in one process.
        /// </summary>
        static void LocalServiceLookedFor(bool lookedFor)
        {
            // The private static field is set directly. False makes the next console look for the
            // local service again; true keeps the console from looking.
            typeof(ServersConfig).GetField("_LocalServerChecked", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, lookedFor);
        }

        [Fact]
        public void Servers_FindsAndListsTheLocalServer()
        {
            LocalServiceLookedFor(false);
            // With the flag cleared and an empty argument, the console must find the local server
            // on its own for the asserts below to pass.
            using (var console = new ConsoleHost(""))
            {
                var listed = console.Run(() =>
                {
                    var node = ConsoleHost.ServerNode;
                    Assert.True(node != null, "no server listed");
                    return new { Name = (string)node.GetValue("Name"), Children = node.Nodes.Count, List = ServerList() };
                });
                Assert.Equal(console.Checker.DisplayName, listed.Name);
                // A found server gets the same four child nodes as after a reconnect, and the
                // stored list holds ".".
                Assert.Equal(4, listed.Children);
                Assert.Equal(".", listed.List);
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void Servers_RemoveAndAddTheLocalServer()
        {
            // The flag is set so that, once the server is removed, the console does not look for
            // the local service and add it back, which would break the empty checks.
            LocalServiceLookedFor(true);
            using (var console = new ConsoleHost())
            {
                console.AnswerMessage("Yes");
                var afterRemove = console.Run(() =>
                {
                    ConsoleHost.Select(ConsoleHost.ServerNode);
                    ConsoleHost.Action("Remove the server");
                    return new { Nodes = DocumentTreeHelper.FindNode(typeof(ServersConfig).FullName).Nodes.Count, List = ServerList() };
                });
                // Removal must empty both the Servers node and the stored server list.
                Assert.Equal(0, afterRemove.Nodes);
                Assert.Equal("", afterRemove.List);

                // The add dialog's handler is queued before the menu opens it. It picks "." and
                // confirms with OK.
                console.Answer<ManageComputerForm>(f =>
                {
                    f.SelectedComputer = ".";
                    ConsoleHost.Click(f, "OK");
                });
                var afterAdd = console.Run(() =>
                {
                    // Servers takes no focus (MainForm): its menu, as a right click on it opens it.
                    var flags = BindingFlags.NonPublic | BindingFlags.Instance;
                    // The private PopupConfigTree is called with the Servers node to build its
                    // context menu. The private menu field is then read to click "Add a server",
                    // and the one-second pump lets the new node appear.
                    typeof(MainFormBase).GetMethod("PopupConfigTree", flags).Invoke(console.Form, new object[] { DocumentTreeHelper.FindNode(typeof(ServersConfig).FullName), Point.Empty });
                    var menu = (PopupMenu)typeof(MainFormBase).GetField("popupMenuConfigTree", flags).GetValue(console.Form);
                    var link = menu.ItemLinks.Cast<BarItemLink>().Single(l => l.Item.Caption == "Add a server");
                    link.Item.PerformClick(link);
                    ConsoleHost.Pump(1000);
                    var node = ConsoleHost.ServerNode;
                    Assert.True(node != null, "No server added; dialogs: " + string.Join("\n", console.Dialogs) + "\n" + string.Join("\n", console.Errors));
                    return new { Name = (string)node.GetValue("Name"), Children = node.Nodes.Count, List = ServerList() };
                });
                Assert.Equal(console.Checker.DisplayName, afterAdd.Name);
                Assert.Equal(4, afterAdd.Children);
                Assert.Equal(".", afterAdd.List);
                console.AssertNoErrors();
            }
        }

        static string ServerList()
        {
            // A missing ServerList node reads as an empty string, the same as a list that holds no
            // server.
            var node = Global.UserConfigNode.SelectSingleNode("UserLockServers/ServerList");
            return node == null ? "" : node.InnerText;
        }

        [Fact]
        public void Server_ReconnectRebuildsItsNodes()
        {
            using (var console = new ConsoleHost())
            {
                var state = console.Run(() =>
                {
                    var node = ConsoleHost.Select(ConsoleHost.ServerNode);
                    var server = ((UserLockServerConfigInfo)node.Tag).UserLockServer;
                    // The children are cleared first, so the names read after Reconnect can only
                    // come from the rebuild.
                    node.Nodes.Clear();
                    ConsoleHost.Action("Reconnect");
                    return new { server.Connected, Children = node.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => (string)n.GetValue("Name")).ToArray() };
                });
                Assert.True(state.Connected);
                Assert.Equal(new[] { "Protected accounts", "Messages", "User sessions", "Agent distribution" }, state.Children);
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void ServerNode_ShowsItsStatisticChartsAndPrintsThem()
        {
            using (var console = new ConsoleHost())
            {
                var titles = console.Run(() =>
                {
                    ConsoleHost.Select(ConsoleHost.ServerNode);
                    // Only visible charts are taken, keyed by control name with their first title.
                    // Each title must contain its statistic's first total as a word set off by
                    // spaces, for example " 12 ".
                    return ConsoleHost.All<ChartControl>(ConfigForm.CurrentControl).Where(c => c.Visible)
                        .ToDictionary(c => c.Name, c => c.Titles[0].Text);
                });
                var server = console.Checker;
                Assert.Contains(" " + server.UserStatistics[0].Total + " ", titles["chartControlUserStatistic"]);
                Assert.Contains(" " + server.SessionStatistics[0].Total + " ", titles["chartControlSessionStatistic"]);
                Assert.Contains(" " + server.MachineStatistics[0].Total + " ", titles["chartControlMachineStatistic"]);
                Assert.Contains(" " + server.AgentDistributionStatistics[0].Total + " ", titles["chartControlAgentStatistic"]);

                var printed = console.Run(() =>
                {
                    // Printing loads a report whose text must equal the server's display name. If
                    // no report loads, null is returned and the equality fails.
                    ConsoleHost.Action("Print the dashboard");
                    var report = console.LoadedReport();
                    return report == null ? null : report.Text;
                });
                Assert.Equal(server.DisplayName, printed);
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void ServerNode_KeepsItsChartsAfterRefresh()
        {
            using (var console = new ConsoleHost())
            {
                var shown = console.Run(() =>
                {
                    ConsoleHost.Select(ConsoleHost.ServerNode);
                    // After Refresh, all four charts must still be visible.
                    ConsoleHost.Action("Refresh");
                    return ConsoleHost.All<ChartControl>(ConfigForm.CurrentControl).Count(c => c.Visible);
                });
                Assert.Equal(4, shown);
                console.AssertNoErrors();
            }
        }
    }
}
