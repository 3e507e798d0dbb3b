/*
 * Lists the console's servers with their connection state and their user, session and computer
 * totals, and focuses a server's tree node on double-click. RefreshView finds the servers node in
 * the document tree and builds one row per child node whose Tag is a UserLockServerConfigInfo.
 * GetServerRow builds each row, refreshing a connected server's session data and reading the first
 * Total of each statistic through GetTotal. Each row's Tag holds its tree node, which is how the
 * double-click handler finds the node to focus.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList.Nodes;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.Controls;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.Controls
{
    /// <summary>
    /// Panel of the console's dashboard node: one row per server added to the console with its
    /// connection state and, for a connected server, its user, session and computer totals taken
    /// from the server's statistics. Double-clicking a row opens that server's node.
    /// </summary>
    internal class NewDashboardControl : NodeControlBase
    {
        /// <summary>
        /// Each item's Tag holds the TreeListNode it came from.
        /// </summary>
        private ListView listViewServers;

        public NewDashboardControl()
        {
            listViewServers = new ListView();
            listViewServers.Dock = DockStyle.Fill;
            listViewServers.View = View.Details;
            listViewServers.FullRowSelect = true;
            listViewServers.MultiSelect = false;
            listViewServers.Columns.Add(Resources.Server, 200);
            listViewServers.Columns.Add(Resources.Connected, 110);
            listViewServers.Columns.Add(Resources.Statistic_Users, 90);
            listViewServers.Columns.Add(Resources.Statistic_Sessions, 90);
            listViewServers.Columns.Add(Resources.Statistic_Computers, 90);
            listViewServers.DoubleClick += listViewServers_DoubleClick;
            Controls.Add(listViewServers);
            // Docked controls are laid out in reverse z-order, so bringing the Fill-docked list to
            // the front makes it take only the space left by the base class's other docked
            // controls.
            listViewServers.BringToFront();

            Load += NewDashboardControl_Load;
        }

        private void NewDashboardControl_Load(object sender, EventArgs e)
        {
            PrepareActionItems();
            RefreshView();
        }

        public override void PrepareActionItems()
        {
            ActionPanelHelper.Clear();
            // The group takes the header label's current text as its title.
            NavBarGroup group = ActionPanelHelper.AddActionGroup(labelControlName.Text);
            PrepareConfigActions(group);

            NavBarGroup groupView = ActionPanelHelper.AddActionGroup(Resources.View);
            ActionPanelHelper.AddActionItem(groupView, Resources.Refresh, OnRefresh, -1);
        }

        private void OnRefresh(object sender, NavBarLinkEventArgs e)
        {
            RefreshView();
        }

        public override bool SupportRefresh
        {
            get { return true; }
        }

        /// <summary>
        /// Rebuilds the rows from the servers node of the tree; a server that cannot be reached
        /// shows as disconnected with empty totals.
        /// </summary>
        public override void RefreshView()
        {
            using (new HourGlass())
            {
                // BeginUpdate suspends repainting while the rows are rebuilt. EndUpdate sits in
                // finally, so it runs on the early return and after any exception.
                listViewServers.BeginUpdate();
                try
                {
                    // The list is cleared first, so a missing servers node leaves it empty.
                    listViewServers.Items.Clear();
                    TreeListNode serversNode = DocumentTreeHelper.FindNode(typeof(ServersConfig).FullName);
                    if (serversNode == null)
                        return;

                    foreach (TreeListNode serverNode in serversNode.Nodes)
                    {
                        // Child nodes whose Tag is not config info are skipped.
                        UserLockServerConfigInfo configInfo = serverNode.Tag as UserLockServerConfigInfo;
                        if (configInfo == null)
                            continue;
                        // A disconnected row shows the configured display name, while a connected
                        // row shows the server's own DisplayName.
                        ListViewItem item = new ListViewItem(GetServerRow(configInfo.UserLockServer, configInfo.DisplayName));
                        item.Tag = serverNode;
                        listViewServers.Items.Add(item);
                    }
                }
                catch (Exception ex)
                {
                    Global.DisplayException(ex);
                }
                finally
                {
                    listViewServers.EndUpdate();
                }
            }
        }

        private static string[] GetServerRow(UserLockServer userLockServer, string displayName)
        {
            // The five cells match the five columns; a disconnected row leaves the three totals
            // blank.
            if (userLockServer == null || !userLockServer.Connected)
                return new[] { displayName, Resources.Disconnected, string.Empty, string.Empty, string.Empty };

            // Every connected server is refreshed on each RefreshView. If a refresh throws, the
            // catch in RefreshView ends the loop, and only the rows added before that server
            // remain.
            userLockServer.Refresh(ServerDataElement.UserSessions);
            return new[]
            {
                userLockServer.DisplayName,
                Resources.Connected,
                GetTotal(userLockServer.UserStatistics),
                GetTotal(userLockServer.SessionStatistics),
                GetTotal(userLockServer.MachineStatistics)
            };
        }

        /// <summary>
        /// Every entry of a statistic carries the same total; none gives an empty cell.
        /// </summary>
        private static string GetTotal(UserLockServer.Statistic[] statistics)
        {
            // A null or empty array gives an empty cell; otherwise the first entry's Total is
            // shown, so an array whose first Total is 42 shows "42".
            if (statistics == null || statistics.Length == 0)
                return string.Empty;
            return statistics[0].Total.ToString();
        }

        private void listViewServers_DoubleClick(object sender, EventArgs e)
        {
            // MultiSelect is false, so the count is 0 or 1; a double-click with nothing selected
            // does nothing.
            if (listViewServers.SelectedItems.Count != 1)
                return;
            TreeListNode serverNode = listViewServers.SelectedItems[0].Tag as TreeListNode;
            if (serverNode != null)
                serverNode.TreeList.FocusedNode = serverNode;
        }
    }
}
