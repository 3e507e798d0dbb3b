/*
 * Holds the list of servers shown under the servers node of the navigation tree and keeps that
 * list in the user configuration as a semicolon-separated ServerList. On a first run with no saved
 * servers, the constructor probes a local service once; if it is running, it adds this machine,
 * sets the nodes to expand and makes the dashboard the selected document. AppendChildNode connects
 * to one server, adds its tree node and child nodes, and starts two delayed background checks that
 * marshal back to the main form to show compatibility and license warnings. OnAddServer refuses
 * duplicates by display name, appends the node, saves the list again from the tree and refreshes
 * the current control. Compatibility warnings the user opts out of are recorded per server and
 * version pair under a Compatibility node.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;

using ObtaTia.UserLockLibrary.Forms;
using ObtaTia.UserLockLibrary.Controls;
using ObtaTia.UserLockLibrary.Properties;
using ObtaTia.UserLockAPI;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.DocumentLibrary.Forms;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    [SrDisplay("Servers", "UserLock", 1)]
    [Icon(1)]
    public class ServersConfig : ContainerConfiguration
    {
        /// <summary>
        /// Static, so the local-service probe runs at most once per process, even if several
        /// instances are built with an empty list.
        /// </summary>
        private static bool _LocalServerChecked;
        /// <summary>
        /// Server names read from Configuration/UserLockServers/ServerList. The constructor checks
        /// the field for null or empty, and the Servers setter replaces it.
        /// </summary>
        private string[] _Servers = null;

        public ServersConfig()
        {
            // Load must come first so that ReadStringList reads from the user configuration
            // document.
            Load(Global.UserConfigNode.OwnerDocument);

            _Servers = ReadStringList("Configuration/UserLockServers/ServerList", ';');

            if (_Servers == null || _Servers.Length == 0)
            {
                if (!_LocalServerChecked)
                {
                    // Set before the probe, so a failing probe is not retried.
                    _LocalServerChecked = true;

                    bool serverConfigured = false;

                    try
                    {
                        // Reading Status throws if no such service exists; the empty catch
                        // swallows any exception and leaves serverConfigured false.
                        using (ServiceController uLServiceController = new ServiceController("UL2000"))
                        {
                            //Check if the service is running
                            if (uLServiceController.Status == ServiceControllerStatus.Running)
                            {
                                // Assigning the property rather than the field also writes the
                                // one-name list back to the configuration.
                                Servers = new[] { uLServiceController.MachineName };
                                // Expected key of the new server node, using the same Servers_
                                // prefix that AppendChildNode gives node keys.
                                var sNewNodeName = string.Format("Servers_{0}", Environment.MachineName);

                                //Set the dashboard window into new reports
                                XmlDataHelper.WriteString(Global.UserConfigNode,
                                    "SelectedDocument",
                                    typeof(DashBoardConfig).FullName);

                                // ExpandedNodes lists the path from the root group, through this
                                // container, to the server node and a reports node, so the tree
                                // opens there at start.
                                var xsMainFormConfig = new XmlSection(
                                    XmlDataHelper.GetCreateNode(Global.UserConfigNode, "MainForm"));
                                
                                //Expand the new local server
                                xsMainFormConfig.WriteStringList("ExpandedNodes", 
                                    new[]
                                        {
                                            "UserLock",
                                            GetType().FullName,
                                            sNewNodeName,
                                            "UserLockReportsDatabase"
                                        });

                                serverConfigured = true;
                            }
                        }
                    }
                    catch { }

                    if (!serverConfigured)
                    {
                        // Without a running local service, the dashboard is still made the
                        // selected document.
                        XmlDataHelper.WriteString(Global.UserConfigNode, "SelectedDocument", typeof(DashBoardConfig).FullName);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one server under treeNode. The node's first value is the display name, its key is
        /// Servers_ plus that name, and Path extends the parent's path: a parent Path of Root and a
        /// name of SRV1 give Root/SRV1.
        /// </summary>
        public static TreeListNode AppendChildNode(TreeListNode treeNode, string computerName, int iconId)
        {
            UserLockServerConfigInfo serverConfigInfo = new UserLockServerConfigInfo(computerName);
            string name = serverConfigInfo.UserLockServer.DisplayName;

            TreeListNode serverNode = treeNode.TreeList.AppendNode(
                new object[] { name, string.Format("Servers_{0}", name) },
                treeNode.Id, iconId, iconId, -1);

            serverNode.SetValue("Path", string.Format("{0}/{1}", treeNode.GetValue("Path"), name));

            serverConfigInfo.TreeViewNode = serverNode;
            serverNode.Tag = serverConfigInfo;

            // The node's config info creates the ServerConfig, which refreshes its connection
            // status before the rights check below.
            ServerConfig serverConfig = (ServerConfig)serverConfigInfo.GetDocumentConfiguration();
            serverConfig.UpdateConnectionStatus();

            if (serverConfigInfo.UserLockServer.Connected)
            {
                // A connection without rights is closed and reported; only a server that grants
                // some right gets child nodes.
                if (serverConfigInfo.UserLockServer.Connection.Rights != UserLockRights.None)
                {
                    serverConfig.AppendChildNodes(serverNode);

                    if (Global.PluginSurvey == null)
                    {
                        // Created on the first server that has rights and then shared through
                        // Global.
                        Global.PluginSurvey = new UserLockPluginSurvey();
                    }
                }
                else
                {
                    ((UserLockPipe)serverConfigInfo.UserLockServer.Connection).Close();
                    serverConfig.UpdateConnectionStatus();

                    // Closes the splash screen before showing the error.
                    Splasher.Close();
                    XtraMessageBox.Show(
                        string.Format(Resources.UserLockAdministrationNotAllowed, serverConfig.UserLockServer.ServerName),
                        Global.ApplicationName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }

                // Both checks run on pool threads, wait half a second, then use BeginInvoke to
                // reach the main form's thread, because they open forms. The returned node does
                // not wait for them.
                Task.Factory.StartNew(() => CheckClientServerCompatibility(serverConfigInfo));
                Task.Factory.StartNew(() => CheckLicense(serverConfigInfo));
            }
            else
            {
                Splasher.Close();

                // A FileNotFoundException from connecting gets a short message naming the
                // computer; any other connection exception goes to the general handler.
                if (serverConfigInfo.UserLockServer.ConnectionException is System.IO.FileNotFoundException)
                {
                    XtraMessageBox.Show(
                        string.Format("{0} {1}\n{2}", Resources.UnableConnectUserLockServer, computerName,
                        serverConfigInfo.UserLockServer.ConnectionException.Message),
                        Global.ApplicationName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                else
                {
                    Global.DisplayException(serverConfigInfo.UserLockServer.ConnectionException);
                }
            }

            return serverNode;
        }

        /// <summary>
        /// Delegate type for BeginInvoke. It binds to the CheckLicense overload that takes a
        /// UserLockServer, not the one that takes config info.
        /// </summary>
        private delegate void CheckLicenseRoutine(UserLockServer userLockServer);
        
        private static void CheckLicense(UserLockServerConfigInfo serverConfigInfo)
        {
            Thread.Sleep(500);

            Global.MainForm.BeginInvoke(new CheckLicenseRoutine(CheckLicense), serverConfigInfo.UserLockServer);
        }

        private static void CheckLicense(UserLockServer userLockServer)
        {
            // The license form appears only for primary or standalone terminal-server modes, when
            // the license is not valid and the connection may read server properties.
            if ((userLockServer.ServerType == ServerMode.Primary || userLockServer.ServerType == ServerMode.StandaloneTS)
                && userLockServer.Properties.LicenseStatus != LicenseStatus.Valid
                && userLockServer.Connection.IsAllowed(UserLockRights.ServerPropertiesRO))
            {
                LicenseForm licenseForm = new LicenseForm(userLockServer.Properties);
                // Shown when the form's don't-show flag is off, or when the license status differs
                // from the one recorded with that flag.
                if (licenseForm.DontShowAgain == false || licenseForm.LastLicenseStatus != userLockServer.Properties.LicenseStatus)
                {
                    licenseForm.Show(Global.MainForm);
                }
            }
        }

        /// <summary>
        /// Delegate for BeginInvoke; it binds to the overload that takes a UserLockServer.
        /// </summary>
        private delegate void CheckClientServerCompatibilityRoutine(UserLockServer userLockServer);

        private static void CheckClientServerCompatibility(UserLockServerConfigInfo serverConfigInfo)
        {
            Thread.Sleep(500);

            Global.MainForm.BeginInvoke(new CheckClientServerCompatibilityRoutine(CheckClientServerCompatibility),
                 serverConfigInfo.UserLockServer);
        }

        private static void CheckClientServerCompatibility(UserLockServer userLockServer)
        {
            // Unpacks the server's compatibility result, display name and both command-set
            // versions for the check below.
            CheckClientServerCompatibility(userLockServer.ServerCompatibility, userLockServer.DisplayName,
                userLockServer.ServerCommandSetVersion, userLockServer.ClientCommandSetVersion);
        }

        private static void CheckClientServerCompatibility(ClientServerCompatibility serverCompatibility,
            string serverDisplayName, Version serverCommandSetVersion, Version clientCommandSetVersion)
        {
            // A warning stays silent only for the exact server name and version pair the user
            // opted out of; see SetCompatibilityDisplayed.
            if (!WasCompatibilityAlreadyChecked(serverDisplayName, serverCommandSetVersion, clientCommandSetVersion))
            {
                string displayText = string.Empty;

                // Any other compatibility value leaves displayText empty, and nothing is shown.
                if (serverCompatibility == ClientServerCompatibility.OldVersion)
                {
                    displayText = string.Format(Resources.OldServerVersionWarning, serverDisplayName);
                }
                else if (serverCompatibility == ClientServerCompatibility.CompatibilityVersionAdminToolNeedsUpdate)
                {
                    displayText = string.Format(Resources.CompatibilityVersionWithNewFeatures, serverDisplayName);
                }
                else if (serverCompatibility == ClientServerCompatibility.CompatibilityVersionServerNeedsUpdate)
                {
                    displayText = string.Format(Resources.CompatibilityVersionWithNewFeatures, serverDisplayName);
                }

                if (!string.IsNullOrEmpty(displayText))
                {
                    // DisplayNextTime false means the user asked not to see the warning again, so
                    // the pair is recorded as checked.
                    if (DisplayInformation(displayText) == false)
                    {
                        SetCompatibilityDisplayed(serverDisplayName, serverCommandSetVersion, clientCommandSetVersion);
                    }
                }
            }
        }

        private static bool DisplayInformation(string text)
        {
            Splasher.Close();
            InformationForm informationForm = new InformationForm();
            const int initialWidth = 380;
            // The height is 9/16 of the width: 380 * 9 / 16 = 213 with integer division.
            informationForm.Size = new System.Drawing.Size(initialWidth, initialWidth * 9 / 16);

            informationForm.DisplayedMessage = text;
            informationForm.Text = Resources.VersionCompatibilityWarning;

            informationForm.ShowDialog(Global.MainForm);
            return informationForm.DisplayNextTime;
        }

        public static string GetNodeName(string serverName)
        {
            //The Xml node must not start with a number
            //if it starts with a number, an underscore is appended at the begining
            if (serverName[0] >= '0' && serverName[0] <= '9')//Check if it's a number
            {
                return "_" + serverName;
            }
            else
            {
                return serverName;
            }
        }

        private static bool WasCompatibilityAlreadyChecked(string serverName, Version serverVersion, Version apiVersion)
        {
            XmlNode compatibilityNode = XmlDataHelper.GetCreateNode(Global.UserConfigNode, "Compatibility");
            XmlNode serverNode = XmlDataHelper.GetCreateNode(compatibilityNode, GetNodeName(serverName));
            string fieldName = string.Format("Checked-{0}-{1}", serverVersion, apiVersion);
            bool wasChecked = XmlDataHelper.ReadBool(serverNode, fieldName, false);
            return wasChecked;
        }

        private static void SetCompatibilityDisplayed(string serverName, Version serverVersion, Version apiVersion)
        {
            XmlNode compatibilityNode = XmlDataHelper.GetCreateNode(Global.UserConfigNode, "Compatibility");
            XmlNode serverNode = XmlDataHelper.GetCreateNode(compatibilityNode, GetNodeName(serverName));
            string fieldName = string.Format("Checked-{0}-{1}", serverVersion, apiVersion);
            XmlDataHelper.WriteBool(serverNode, fieldName, true);
        }

        public string[] Servers
        {
            get { return _Servers; }
            // Writes the list back as one string joined with semicolons ({A, B} becomes A;B), the
            // separator the constructor reads with. A null value throws in the foreach.
            set
            { 
                _Servers = value;
                StringMerger stringMerger = new StringMerger();
                foreach (string srv in _Servers)
                {
                    stringMerger.MergeWithSeparator(srv, ";");
                }
                // The path mirrors Configuration/UserLockServers/ServerList, which the constructor
                // reads.
                XmlNode nodeConf = XmlDataHelper.GetCreateNode(XmlDataHelper.GetCreateNode(m_Configuration, "Configuration"), "UserLockServers");
                XmlDataHelper.WriteString(nodeConf, "ServerList", stringMerger);
            }
        }

        /// <summary>
        /// Rebuilds the list from the children of serversNode in tree order. Each entry takes the
        /// node's config-info ServerName, or the node's Name column if that is missing, and the
        /// result is saved through the Servers setter.
        /// </summary>
        public void UpdateServers(TreeListNode serversNode)
        {
            string [] servers = new string[serversNode.Nodes.Count];

            for (int i = 0; i < serversNode.Nodes.Count; i++)
            {
                UserLockServerConfigInfo userLockServerConfigInfo = serversNode.Nodes[i].Tag as UserLockServerConfigInfo;

                servers[i] = (userLockServerConfigInfo != null && !string.IsNullOrEmpty(userLockServerConfigInfo.ServerName))
                    ? userLockServerConfigInfo.ServerName
                    : (string)serversNode.Nodes[i].GetValue("Name");
            }
            Servers = servers;
        }

        /// <summary>
        /// Acts only when exactly one server is configured and connected. It fills the user-level
        /// database section from that server: the connection string without password, the ODBC
        /// provider, and the database password, encrypted with the DatabaseSection type name as an
        /// argument.
        /// </summary>
        private void UpdateDabaseSection(TreeListNode serverNode)
        {
            if (serverNode != null && _Servers.Length == 1)
            {
                UserLockServerConfigInfo userLockServerConfigInfo = (UserLockServerConfigInfo) serverNode.Tag;
                if (!userLockServerConfigInfo.UserLockServer.Connected)
                {
                    return;
                }
                XmlSection databaseSection = new XmlSection(XmlDataHelper.GetCreateNode(Global.UserConfigNode, "DatabaseSection"));
                databaseSection.WriteString("ConnectionString", userLockServerConfigInfo.UserLockServer.ConnectionStringWithoutPassword);
                databaseSection.WriteString("DatabaseProvider", "System.Data.Odbc");
                databaseSection.WriteString("Password",
                    ConfigurationBase.EncryptDecryptString(true, 
                    userLockServerConfigInfo.UserLockServer.GetDatabasePassword(),
                    typeof(ObtaTia.DocumentConfigurations.ConfigurationSections.DatabaseSection).Name));
            }
        }

        #region ContainerConfiguration Members
        public override void AppendChildNodes(TreeListNode treeNode)
        {
            // The node is kept so that OnAddServer can append later servers under it.
            TreeViewNode = treeNode;
            TreeListNode lastNode = null;
            foreach (string server in _Servers)
            {
                // Every server gets icon 42. Only the last node reaches UpdateDabaseSection, which
                // acts only on a one-server list.
                lastNode = AppendChildNode(treeNode, server, 42);
            }
            UpdateDabaseSection(lastNode);
        }
      
        public override void DeleteNode(string name)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override DocumentLibrary.Controls.NodeControl GetControl()
        {
            return new ServersControl();
        }

        public override List<ActionMenuItem> GetActionMenuItems()
        {
            return new List<ActionMenuItem>
                {
                    new ActionMenuItem("AddServer", Resources.AddServer, OnAddServer, OnAddServer)
                };
        }

        /// <summary>
        /// Handles both the navigation-bar link and the toolbar item; the event argument type picks
        /// which survey key is launched.
        /// </summary>
        public void OnAddServer(object sender, EventArgs e)
        {
            ManageComputerForm form = new ManageComputerForm();
            if (form.ShowDialog() == DialogResult.OK)
            {
                if(e is DevExpress.XtraNavBar.NavBarLinkEventArgs)
                {
                    Global.LaunchPluginSurvey("UL_WELCOME_ADD_SERVER");
                }
                else if(e is DevExpress.XtraBars.ItemClickEventArgs)
                {
                    Global.LaunchPluginSurvey("UL_SERVER_ADD");
                }

                string selectedComputer = form.SelectedComputer;

                // When the tree was not built through AppendChildNodes, the container node is
                // found by this type's full name.
                if (TreeViewNode == null)
                {
                    TreeViewNode = DocumentTreeHelper.FindNode(GetType().FullName);
                }
                //Check if the server is already added
                UserLockServerConfigInfo newServreConfigInfo = new UserLockServerConfigInfo(selectedComputer);
                // The duplicate check compares display names in upper case, so adding SRV1 when
                // srv1 exists is refused.
                foreach (string server in _Servers)
                {
                    UserLockServerConfigInfo currServerConfigInfo = new UserLockServerConfigInfo(server);
                    if (currServerConfigInfo.DisplayName.ToUpper().Equals(newServreConfigInfo.DisplayName.ToUpper()))
                    {
                        XtraMessageBox.Show(Resources.ServerAlreadyAdded, Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }

                TreeListNode serverNode = AppendChildNode(TreeViewNode, form.SelectedComputer, 42);
                // UpdateServers reads back every child node, so the new server is saved with the
                // rest of the list.
                UpdateServers(TreeViewNode);
                // Acts only if the new server is the only entry after the update.
                UpdateDabaseSection(serverNode);
                
                // Refreshes whichever control is current; a cast that yields null is skipped.
                ServersControl part = ConfigForm.CurrentControl as ServersControl;
                if (part != null)
                {
                    part.RefreshList();
                    part.AddActionsForSelectedServer();
                }
                NewDashboardControl dashBoardControl = ConfigForm.CurrentControl as NewDashboardControl;
                if (dashBoardControl != null)
                {
                    dashBoardControl.RefreshView();
                }
            }
        }

        protected override void AddPages()
        {
        }

        public override object GetDocument()
        {
            return null;
        }

        public override void GenerateDocuments(ref List<string> files)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override DocumentForm GetDocumentForm()
        {
            return null;
        }

        public override Type GetDocumentFormType()
        {
            return null;
        }

        public override string Description
        {
            get { return null; }
        }

        public override string DescriptionReportFooter
        {
            get { return null; }
        }

        #endregion
    }
}
