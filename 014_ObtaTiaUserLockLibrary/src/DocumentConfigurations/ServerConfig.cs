/*
 * Represents one server node in the configuration tree. It wraps a UserLockServer built from a
 * name and subscribes to that server's connection so a dropped link clears the node. It fills the
 * node with child entries for the components the connection's rights allow, and it builds the
 * node's action menu. TreeViewNode is the shared state: AppendChildNodes stores it, and
 * OnDisconnected, UpdateConnectionStatus, ReconnectServer and OnDelete all read it.
 * ReconnectServer and OnDelete therefore expect AppendChildNodes to have run first.
 */
using System;
using System.Collections.Generic;
using ObtaTia.DocumentLibrary.Controls;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary;
using System.Windows.Forms;
using ObtaTia.UserLockLibrary.Controls;
using ObtaTia.UserLockLibrary.DocumentForms;
using ObtaTia.UserLockLibrary.ConfigurationSections.Server;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using ObtaTia.DocumentLibrary.DocumentForms;
using System.IO;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations;

internal class ServerConfig : ContainerConfiguration
{
    /// <summary>
    /// Server object for this node. OnDelete calls PrepareForRelease on it and then sets it to
    /// null; after that, ServerConnection returns null and AppendChildNodes returns early.
    /// </summary>
    protected UserLockServer _UserLockServer;
    /// <summary>
    /// Connection cached at construction. Its OnDisconnected event is the one this instance is
    /// subscribed to, and AppendChildNodes reads rights and server type from it.
    /// </summary>
    private UlConnection _ServerConnection;
    /// <summary>
    /// Image index used for the tree node while the server is not connected; the constructor
    /// assigns 20.
    /// </summary>
    private int _DisconnectedIcon = -1;

    public ServerConfig(string serverName)
        {
        _UserLockServer = new UserLockServer(serverName);

        _ServerConnection = _UserLockServer.Connection;
        // When the connection drops, the handler removes the child nodes and refreshes the node
        // icon.
        _ServerConnection.OnDisconnected += OnDisconnected;

        _DisconnectedIcon = 20;
        }

    public ServerProperties ServerProperties
        {
        get { return _UserLockServer.Properties; }
        }

    public UserLockServer UserLockServer
        {
        get { return _UserLockServer; }
        }

    public UlConnection ServerConnection
        {
        get
            {
            // Returns null once OnDelete has released the server.
            if (_UserLockServer == null) return null;
            return _UserLockServer.Connection;
            }
        }

    public string ServerName
        {
        get { return _UserLockServer.ServerName; }
        set
            {
            // Any exception from assigning the name is swallowed. The splash screen is closed
            // first, then the failure is reported as an inability to connect, showing the name the
            // getter returns afterwards.
            try
                {
                _UserLockServer.ServerName = value;
                }
            catch (Exception ex)
                {
                Splasher.Close();
                XtraMessageBox.Show(string.Format("{0} {1}\n{2}: {3}", Properties.Resources.UnableConnectServer, this.ServerName, Properties.Resources.Error, ex.Message));
                }
            }
        }

    /// <summary>
    /// Turns an icon file name into a tree image index through DocumentTreeHelper.AddTreeImage,
    /// then delegates to the index-based overload.
    /// </summary>
    private TreeListNode AppendChildNode(TreeListNode treeNode, 
        string childNodeInternalName, 
        string childNodeDisplayName, 
        string iconName,
        DocumentConfigInfo documentConfigInfo)
        {
        return AppendChildNode(treeNode,
            childNodeInternalName,
            childNodeDisplayName,
            DocumentTreeHelper.AddTreeImage(iconName),
            documentConfigInfo);
        }

    private TreeListNode AppendChildNode(TreeListNode treeNode, 
        string childNodeInternalName, 
        string childNodeDisplayName, 
        int iconId,
        DocumentConfigInfo documentConfigInfo)
        {
        // Appends a child under treeNode with two column values: the display name and a key
        // "{server}_{internal}". For example, server "SRV1" with internal name "Messages" gives
        // "SRV1_Messages". The same icon is used for the normal and selected states.
        TreeListNode node = treeNode.TreeList.AppendNode(new object[] {
            childNodeDisplayName, 
            string.Format("{0}_{1}", this.ServerName, childNodeInternalName)},
            treeNode.Id,
            iconId,
            iconId,
            -1);
        // The Path column extends the parent's path with the child's display name. For example,
        // parent path "X/SRV1" and child "Messages" give "X/SRV1/Messages".
        node.SetValue("Path", string.Format("{0}/{1}", treeNode.GetValue("Path"), childNodeDisplayName));
        // The node's Tag carries its DocumentConfigInfo. OnDelete reads the parent's Tag as one
        // and clears the children's Tags.
        node.Tag = documentConfigInfo;
        return node;
        }

    /// <summary>
    /// Create sub nodes
    /// </summary>
    /// <param name="treeNode"></param>
    public override void AppendChildNodes(TreeListNode treeNode)
        {
        // The node is stored before any early return, so OnDisconnected and UpdateConnectionStatus
        // can reach it even when no children are added.
        TreeViewNode = treeNode;

        if (_UserLockServer == null) return;

        // The icon is refreshed before the connection check, so a disconnected server still shows
        // the disconnected image.
        UpdateConnectionStatus();

        // A disconnected server gets no child nodes.
        if (!_ServerConnection.Connected) return;

        // Each component node is added only when the connection's rights include the matching view
        // right.
        if (_ServerConnection.IsAllowed(UserLockRights.ProtectedAccountsView))
            AppendChildNode(treeNode, 
                "ProtectedAccounts",
                Properties.Resources.ProtectedAccounts,
                "protected_accounts_png24.png",
                new UserLockServerConfigInfo(_UserLockServer, ServerComponentConfigEnum.ProtectedAccounts));
        if (_ServerConnection.IsAllowed(UserLockRights.MessagesView))
            AppendChildNode(treeNode, 
                "Messages", 
                Properties.Resources.Messages,
                "messages_png24.png",
                new UserLockServerConfigInfo(_UserLockServer, ServerComponentConfigEnum.Messages));
        if (_ServerConnection.IsAllowed(UserLockRights.UserSessionsView))
            AppendChildNode(treeNode,
                "UserSessions", 
                Properties.Resources.UserSessions,
                "user_sessions_png24.png",
                new UserLockServerConfigInfo(_UserLockServer, ServerComponentConfigEnum.UserSessions));
        
        // Agent distribution is offered only when the server type is neither StandaloneTS nor
        // Backup and the ViewAgentDistribution right is granted.
        if (_ServerConnection.ServerType != ServerMode.StandaloneTS &&
            _ServerConnection.ServerType != ServerMode.Backup &&
            _ServerConnection.IsAllowed(UserLockRights.ViewAgentDistribution)) 
            {
            UserLockServerConfigInfo info = new UserLockServerConfigInfo(_UserLockServer, ServerComponentConfigEnum.AgentDistribution);
            // A configuration is created from the info only to read its IconIndex for the new
            // node.
            AgentDistributionConfig config = (info.GetDocumentConfiguration()) as AgentDistributionConfig;
            TreeListNode agentNode = AppendChildNode(treeNode, 
                "AgentDistribution",
                Properties.Resources.AgentDistribution,
                config.IconIndex,
                info);
            // The node is assigned to the info after the append, because the node is created with
            // the info as its Tag. Later GetDocumentConfiguration calls on the info pass this node
            // to the configuration they build.
            info.TreeViewNode = agentNode; 
            }
        }

    /// <summary>
    /// Method tries recrate connecting
    /// </summary>
    public void ReconnectServer()
        {
        try
            {
            // Children are cleared first, so a refused or failed reconnect leaves no stale
            // component nodes.
            TreeViewNode.Nodes.Clear();
            UserLockServer.Reconnect();

            // Rights of None means the server answered but grants no administration. The pipe is
            // then closed, the icon refreshed and a stop message shown instead of rebuilding
            // children.
            if (UserLockServer.Connection.Rights != UserLockRights.None)
                {
                Global.LaunchPluginSurvey("UL_SERVER_RECONNECT");
                // On success the Name column is refreshed with the server's display name and the
                // children are rebuilt from the new rights.
                TreeViewNode.SetValue("Name", UserLockServer.DisplayName);
                AppendChildNodes(TreeViewNode);
                }
            else
                {
                ((UserLockPipe)UserLockServer.Connection).Close();
                // Runs after the pipe is closed so the icon switches to the disconnected image.
                UpdateConnectionStatus();
                XtraMessageBox.Show(string.Format(Properties.Resources.UserLockAdministrationNotAllowed, UserLockServer.ServerName), 
                    Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        catch (Exception ex)
            {
            // Any failure during reconnect, including a missing TreeViewNode, ends here as a
            // connection error message.
            System.Windows.Forms.MessageBox.Show(string.Format("{0} {1}\n{2}: {3}", Properties.Resources.UnableConnectServer, this.ServerName, Properties.Resources.Error, ex.Message),
                Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

    public override NodeControl GetControl()
        {
        return new ServerControl(this);
        }

    public override List<ActionMenuItem> GetActionMenuItems()
        {
        List<ActionMenuItem> menuList = new List<ActionMenuItem>();
        // Delete, Reconnect and PowerShell are always offered, whatever the connection state.
        menuList.Add(new ActionMenuItem("Delete", Properties.Resources.RemoveServer, OnDelete, OnDelete, true));
        menuList.Add(new ActionMenuItem("Reconnect", Properties.Resources.Reconnect, OnReconnect, OnReconnect));
        menuList.Add(new ActionMenuItem("PowerShell", "UserLock PowerShell", OnPowerShell, OnPowerShell));
        // Properties appears only for a connected server. The four property and permission rights
        // are passed to IsAllowed combined as flags.
        if (ServerConnection.Connected && ServerConnection.IsAllowed(UserLockRights.ServerPropertiesRO | UserLockRights.PermissionsRO | UserLockRights.ServerProperties | UserLockRights.Permissions))
            menuList.Add(new ActionMenuItem("Properties", Properties.Resources.Properties, OnProperties, OnProperties));

        // Sync
        if (ServerConnection.Connected && ServerConnection.ServerType == ServerMode.Backup)
            {
            // Synchronisation actions are added only for a connected server whose type is Backup.
            menuList.Add(new ActionMenuItem("Sync", Properties.Resources.SynchronizeServer, OnSynchronize, OnSynchronize));
            menuList.Add(new ActionMenuItem("SessionSync", Properties.Resources.SynchronizeSession, OnSynchronizeSession, OnSynchronizeSession));
            }

        return menuList;
        }

    /// <summary>
    /// Handler for the connection's OnDisconnected event. The null check covers a disconnect before
    /// AppendChildNodes has stored the node; otherwise children are cleared and focus moves to the
    /// server node.
    /// </summary>
    public void OnDisconnected(Exception ex)
        {
        if (TreeViewNode != null)
            {
            TreeViewNode.Nodes.Clear();
            TreeViewNode.TreeList.FocusedNode = TreeViewNode;
            }

        UpdateConnectionStatus();
        }

    private void OnDelete(object sender, EventArgs e)
        {
        // Nothing is removed unless the user answers Yes.
        DialogResult result = XtraMessageBox.Show(Properties.Resources.RemoveServerConfirm,
            Global.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        if (result == DialogResult.Yes)
            {
            // remove it from configuration
            TreeListNode parentNode = TreeViewNode.ParentNode;
            // The parent node and its ServersConfig are captured before this node is deleted;
            // UpdateServers is then given that parent after the deletion.
            ServersConfig serversConfig = ((DocumentConfigInfo)parentNode.Tag).GetDocumentConfiguration() as ServersConfig;
            // Tags on this node and its children are cleared, detaching their config info from the
            // deleted nodes.
            TreeViewNode.Tag = null;

            foreach (TreeListNode node in TreeViewNode.Nodes)
                node.Tag = null;

            TreeViewNode.TreeList.DeleteNode(TreeViewNode);
            serversConfig.UpdateServers(parentNode);

            // Whichever of the servers list or dashboard is the current control is refreshed to
            // drop the removed server.
            ServersControl serversControl = ConfigForm.CurrentControl as ServersControl;
            if (serversControl != null)
                {
                serversControl.RefreshList();
                serversControl.AddActionsForSelectedServer();
                }

            NewDashboardControl dashControl = ConfigForm.CurrentControl as NewDashboardControl;
            if (dashControl != null)
                dashControl.RefreshView();
            // The server is released and the field nulled; later calls to ServerConnection return
            // null and AppendChildNodes returns early.
            _UserLockServer.PrepareForRelease();
            _UserLockServer = null;

            // After removal the dashboard node is selected.
            DocumentTreeHelper.SelectListNode(DocumentTreeHelper.ConfigurationTree, typeof(DashBoardConfig).FullName);
            Global.LaunchPluginSurvey("UL_SERVER_REMOVE");
            }
        }

    /// <summary>
    /// Refreshes the open ServerControl, if it is the current control, and sets the node icon to
    /// index 2 when connected or to _DisconnectedIcon otherwise. Both the normal and selected image
    /// indexes get the same value.
    /// </summary>
    public void UpdateConnectionStatus()
        {
        ServerControl serverControl = ConfigForm.CurrentControl as UserLockLibrary.Controls.ServerControl;
        if (serverControl != null)
            serverControl.UpdateConnectionStatus();

        if (this.TreeViewNode != null)
            {
            TreeViewNode.SelectImageIndex = this.UserLockServer.Connected ? 2 : _DisconnectedIcon;
            TreeViewNode.ImageIndex = TreeViewNode.SelectImageIndex;
            }
        }

    private void OnReconnect(object sender, EventArgs e)
        {
        // The status is refreshed after every reconnect attempt, including success and exception
        // paths, where ReconnectServer itself does not do so.
        ReconnectServer();
        UpdateConnectionStatus();
        }

    private void OnPowerShell(object sender, EventArgs e)
        {
        // Starts PowerShell for this node's server name.
        UserLockGlobal.StartPowerShell(ServerName);
        }

    private void OnProperties(object sender, EventArgs e)
        {
        try
            {
            // Shows the property sheet for this server. Any exception is passed to
            // Global.DisplayException rather than propagated.
            DocumentConfiguration.DisplayPropertySheet(new ServerPropertiesConfig(this.UserLockServer));
            }
        catch (Exception ex)
            {
            Global.DisplayException(ex);
            }
        }

    private void OnSynchronize(object sender, EventArgs e)
        {
        try
            {
            // A reply containing "OK:" anywhere shows the completed message with an Information
            // icon. Any other reply shows the started message with an Error icon.
            string info = UserLockServer.GetEnforceSync();
            if (info.Contains("OK:"))
                XtraMessageBox.Show(Properties.Resources.SynchronizationCompleted, Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                XtraMessageBox.Show(Properties.Resources.SynchronizationStarted, Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        catch (Exception ex)
            {
            Global.DisplayException(ex);
            }
        }

    private void OnSynchronizeSession(object sender, EventArgs e)
        {
        try
            {
            // The message text is the reply with its first four characters dropped, so "OK: done"
            // shows "done". The icon is Information when the reply contains "OK:" and Warning
            // otherwise.
            string info = UserLockServer.GetEnforceSessionSync();
            XtraMessageBox.Show(
                info.Substring(4),
                Global.ApplicationName,
                MessageBoxButtons.OK,
                info.Contains("OK:") ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
            }
        catch (Exception ex)
            {
            Global.DisplayException(ex);
            }
        }

    
    private void OnRestart(object sender, EventArgs e)
        {
        }

    public override void DeleteNode(string name)
        {
        }

    protected override void AddPages()
        {
        }

    public override object GetDocument()
        {
        throw new Exception("The method or operation is not implemented.");
        }

    public override void GenerateDocuments(ref List<string> files)
        {
        throw new Exception("The method or operation is not implemented.");
        }

    public override DocumentForm GetDocumentForm()
        {
        throw new Exception("The method or operation is not implemented.");
        }

    public override Type GetDocumentFormType()
        {
        throw new Exception("The method or operation is not implemented.");
        }

    public override string Description
        {
        get { return ""; }
        }

    public override string DescriptionReportFooter
        {
        get { return ""; }
        }
    }
