/*
 * The master page shared by the admin pages: it builds the navigation tree from the connected
 * user's rights, localizes the header, tab and server-connection popup, and handles switching to
 * another server. Page_Load calls EditTreeList first, which reads the content page as a
 * UserLockWebPage, appends the nodes the rights allow under one root and selects the node matching
 * the current page type. TreeList_HtmlDataCellPrepared then gives each node its icon and text by
 * key. The connect button tries a new UserLockServer, shows any error in the popup label, or
 * stores the server name in the content page and a cookie and reloads the page.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxTreeList;
using ObtaTia.UserLockLibrary;
using Properties = ObtaTia.UserLockLibrary.Properties;

namespace UserlockWebAdmin
{
	public class UserlockMaster : System.Web.UI.MasterPage
	{
        protected ContentPlaceHolder headerPlaceHolder;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected HyperLink HeadServerName;
        protected ASPxButton ServerConfigurationButton;
        public ASPxTreeList TreeList;
        protected DevExpress.Web.ASPxTabControl.ASPxPageControl ASPxPageControl1;
        public ContentPlaceHolder ContentPlaceHolder1;
        public DevExpress.Web.ASPxPopupControl.ASPxPopupControl ServerConnectionPopup;
        protected ASPxRadioButton serverConnectChoice1;
        protected ASPxRadioButton serverConnectChoice2;
        protected ASPxTextBox ServerConnectionInput;
        protected ASPxButton ServerConnectionButton;
        protected ASPxButton CancelButton;
        protected Label ServerConnectionLabel;
        /// <summary>
        /// Assigned only by ServerConnectionButton_Click, for the connection being tried.
        /// </summary>
        protected UserLockServer _UserLockServer;

        /// <summary>
        /// Backing field of ServerName; its upper-cased value is the tree text for the server node
        /// when ServerDisplayName is empty.
        /// </summary>
        string serverNodeName = String.Empty;
        /// <summary>
        /// Read by EditTreeList during this master's Page_Load; set to false before then to leave
        /// the agent distribution node out of the tree.
        /// </summary>
        public bool showAgentDistributionNode = true;

        /// <summary>
        /// The tree is rebuilt on every load, and EditTreeList runs before SetStyles and before the
        /// cell handler fills icons and text.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            EditTreeList();

            HeadServerName.Text = ServerDisplayName;
            TreeList = SetStyles(TreeList);

            // Registered under a fixed type and key, so the script is included once per page
            // however often this runs.
            Page.ClientScript.RegisterClientScriptInclude(GetType(), "MasterScripts", UserLockWebPage.GetUrl("/js/MasterScripts.js"));
            Page.Title = Properties.Resources.UserLockWebAdmin;

            ServerConfigurationButton.Text  = Properties.Resources.ServerConfiguration;

            ASPxPageControl1.TabPages[0].Text = Properties.Resources.Configuration;

            ServerConnectionPopup.HeaderText = String.Format("{0} ...", Properties.Resources.ChooseServer);
            serverConnectChoice1.Text = Properties.Resources.LocalServer;
            serverConnectChoice2.Text = Properties.Resources.ServerName;

            ServerConnectionButton.Text = Properties.Resources.Connect;
            CancelButton.Text = Properties.Resources.Cancel;
        }

        public string ServerName
        {
            get { return serverNodeName; }
            set
            {
                serverNodeName = value;
            }
        }

        /// <summary>
        /// Within this class it is assigned only after a successful connection; otherwise the
        /// server node falls back to ServerName.
        /// </summary>
        public String ServerDisplayName { get; set; }
        
        /// <summary>
        /// Each flag is tested with a bitwise AND against the rights mask; for example, rights
        /// holding MessagesView but not ProtectedAccountsView produce a Messages node and no
        /// protected accounts node. The cast needs the content page to derive from UserLockWebPage,
        /// or it throws.
        /// </summary>
        public void EditTreeList()
        {
            //Shows only the elements to which the user will have access
            var parent = (UserLockWebPage)Page;
            var rights = parent.UserLockServer.Connection.Rights;

            // The root has no parent; every other node hangs under it or under the reports node.
            TreeListNode CHOOSENODE = TreeList.AppendNode("_chooseNode");

            if ((rights & UserLockRights.ProtectedAccountsView) != 0)
            {
                TreeListNode PROTECTEDACCOUNTNODE = TreeList.AppendNode("_protectedAccountNode", CHOOSENODE);
                PROTECTEDACCOUNTNODE.Selected = (this.Page is ProtectedAccount.ProtectedAccountDefault);
            }

            if ((rights & UserLockRights.MessagesView) != 0)
            {
                TreeListNode MESSAGESNODE = TreeList.AppendNode("_messagesNode", CHOOSENODE);
                MESSAGESNODE.Selected = (this.Page is Message.MessagesDefault);
            }

            if ((rights & UserLockRights.UserSessionsView) != 0)
            {
                TreeListNode USERSESSIONNODE = TreeList.AppendNode("_userSessionNode", CHOOSENODE);
                USERSESSIONNODE.Selected = (this.Page is UserSessions.UserSessionDefault);
            }
            // This node needs all three: the flag left on, a server type other than
            // AgentConsultation, and the ViewAgentDistribution right.
            if (showAgentDistributionNode && (parent.UserLockServer.ServerType != ServerMode.AgentConsultation) && ((rights & UserLockRights.ViewAgentDistribution) != 0) )
            {
                TreeListNode AGENTDISTRIBUTIONNODE = TreeList.AppendNode("_agentDistributionNode", CHOOSENODE);
                AGENTDISTRIBUTIONNODE.Selected = ( (showAgentDistributionNode) && (this.Page is AgentDistribution.Default));
            }

            // The reports branch uses the UserSessionsView right, the same as the sessions node,
            // and adds all seven report nodes at once.
            if ((rights & UserLockRights.UserSessionsView) != 0)
            {
                TreeListNode REPORTSNODE = TreeList.AppendNode("_reportsNode", CHOOSENODE);

                TreeListNode HISTORYREPORTNODE = TreeList.AppendNode("_historyReportNode", REPORTSNODE);
                HISTORYREPORTNODE.Selected = (this.Page is Reports.HistoryReport);

                TreeListNode STATISTICREPORTNODE = TreeList.AppendNode("_statisticReportNode", REPORTSNODE);
                STATISTICREPORTNODE.Selected = (this.Page is Reports.StatisticReport);

                TreeListNode SESSIONEVOLUTIONREPORTNODE = TreeList.AppendNode("_sessionEvolutionReportNode", REPORTSNODE);
                SESSIONEVOLUTIONREPORTNODE.Selected = (this.Page is Reports.SessionEvolutionReport);

                TreeListNode RASSESSIONHISTORYREPORTNODE = TreeList.AppendNode("_rasSessionHistoryReportNode", REPORTSNODE);
                RASSESSIONHISTORYREPORTNODE.Selected = (this.Page is Reports.RasSessionHistoryReport);

                TreeListNode RASSESSIONSTATISTICSREPORTNODE = TreeList.AppendNode("_rasSessionStatisticsReportNode", REPORTSNODE);
                RASSESSIONSTATISTICSREPORTNODE.Selected = (this.Page is Reports.RasSessionStatisticsReport);

                TreeListNode RASSESSIONSTATISTICSEVOLUTIONREPORTNODE = TreeList.AppendNode("_rasSessionStatisticsEvolutionReportNode", REPORTSNODE);
                RASSESSIONSTATISTICSEVOLUTIONREPORTNODE.Selected = (this.Page is Reports.RasSessionStatisticsEvolutionReport);

                TreeListNode DASHBOARDREPORTNODE = TreeList.AppendNode("_dashboardReportNode", REPORTSNODE);
                DASHBOARDREPORTNODE.Selected = (this.Page is Reports.DashboardReport);
            }

            // The button stays visible but is enabled only when the ViewServerConfiguration bit is
            // set.
            ServerConfigurationButton.Enabled = !((rights & UserLockRights.ViewServerConfiguration) == 0);
        }

        /// <summary>
        /// Choice 2 uses the typed name; otherwise "." is used for the local server. An empty typed
        /// name stops with a prompt before any connection is tried.
        /// </summary>
        protected void ServerConnectionButton_Click(object sender, EventArgs e)
        {
            if (serverConnectChoice2.Checked)
            {
                ServerName = ServerConnectionInput.Text;
            }
            else
            {
                ServerName = ".";
            }
            if (String.IsNullOrEmpty(ServerName))
            {
                ServerConnectionLabel.Text = Properties.Resources.SpecifyServer;
                return;
            }
            
            // The ThreadAbortException handler must come before the general one, or the redirect's
            // end of request would be caught and shown as a connection error.
            try
            {
                // Three outcomes: not connected shows the connection error, connected with no
                // rights shows the denied message, and anything else is a success.
                _UserLockServer = new UserLockServer(ServerName);
                if (!_UserLockServer.Connection.Connected)
                {
                    ServerConnectionLabel.Text = UserLockWebPage.GetConnectionErrorMessage(_UserLockServer.ConnectionException);
                }
                else
                    if (_UserLockServer.Connection.Rights == UserLockRights.None)
                    {
                        ServerConnectionLabel.Text = UserLockWebPage.GetDeniedErrorMessage(_UserLockServer);
                    }
                    else
                    {
                        ServerDisplayName = _UserLockServer.DisplayName;

                        var parent = Page as UserLockWebPage;
                        if (parent != null)
                        {
                            parent.ServerName = ServerName;
                            // The cookie keeps the chosen server for later requests, and the
                            // content page's ServerName takes it at once.
                            parent.SetValueInCookie("ServerName", ServerName);
                        }

                        // Response.Redirect reloads the current page with a fresh request so the tree
                        // and content are rebuilt for the new server; it ends the request, so nothing
                        // after it runs.
                        Response.Redirect(Request.RawUrl);
                    }
            }
            catch (System.Threading.ThreadAbortException)
            {
                throw; // the end of the request by Response.Redirect, which Mono does not always raise again after the catch below
            }
            catch (Exception ex)
            {
                ServerConnectionLabel.Text = UserLockWebPage.GetConnectionErrorMessage(ex);
            }
        }

        /// <summary>
        /// Returns the same tree it was given, so callers can assign the result back as Page_Load
        /// does.
        /// </summary>
        public ASPxTreeList SetStyles(ASPxTreeList tree)
        {
            tree.CssClass = "treeList";
            tree.Styles.SelectedNode.CssClass = "selectedNode";
            return tree;
        }

        /// <summary>
        /// Builds client script that posts back to the given URL with validation and no auto
        /// postback; RequiresJavaScriptProtocol prefixes it with "javascript:" so it can sit in an
        /// href.
        /// </summary>
        protected string PostBackAction(string postBackUrl)
        {
            PostBackOptions options = new PostBackOptions(this);
            options.AutoPostBack = false;
            options.RequiresJavaScriptProtocol = true;
            options.PerformValidation = true;
            options.ActionUrl = UserLockWebPage.GetUrl(postBackUrl);

            return Page.ClientScript.GetPostBackEventReference(options);
        }

        protected string GetUrl(String file)
        {
            return UserLockWebPage.GetUrl(file);
        }

        /// <summary>
        /// Only Title column cells are filled: the node key picks an icon path and localized text,
        /// which go into the NodeImage and NodeText template controls of that cell.
        /// </summary>
        protected void TreeList_HtmlDataCellPrepared(object sender, TreeListHtmlDataCellEventArgs e)
        {
            if (e.Column.FieldName == "Title")
            {
                String image = String.Empty;
                String text = String.Empty;

                switch (e.NodeKey)
                {
                    case "_chooseNode":
                        image = "/images/icons/server_choose_png24.png";
                        text = Properties.Resources.ChooseServer;
                        break;
                    case "_serverNode":
                        image = "/images/icons/server_png24.png";
                        // With no display name the stored name is shown upper-cased; "srv01"
                        // becomes "SRV01".
                        text = (!String.IsNullOrEmpty(ServerDisplayName)) ? ServerDisplayName : serverNodeName.ToUpper();
                        break;
                    case "_protectedAccountNode":
                        image = "/images/icons/protected_accounts_png24.png";
                        text = Properties.Resources.ProtectedAccounts;
                        break;
                    case "_messagesNode":
                        image = "/images/icons/messages_png24.png";
                        text = Properties.Resources.Messages;
                        break;
                    case "_userSessionNode":
                        image = "/images/icons/user_sessions_png24.png";
                        text = Properties.Resources.UserSessions;
                        break;
                    case "_agentDistributionNode":
                        // The icon shows whether agent distribution is in automatic mode, reading
                        // the current server's properties on each render.
                        image = ((UserLockWebPage)Page).UserLockServer.AgentDistributionProperties.AutoMode ? "/images/icons/agent_distribution_on_png24.png" : "/images/icons/agent_distribution_off_png24.png";
                        text = Properties.Resources.AgentDistribution;
                        break;
                    case "_reportsNode":
                        image = "/images/icons/report_png24.png";
                        text = Properties.Resources.Reports;
                        break;
                    case "_historyReportNode":
                        image = "/images/icons/session_report_png24.png";
                        text = Properties.Resources.SessionsHistory;
                        break;
                    case "_statisticReportNode":
                        image = "/images/icons/session_report_png24.png";
                        text = Properties.Resources.SessionsStatistic;
                        break;
                    case "_sessionEvolutionReportNode":
                        image = "/images/icons/session_report_png24.png";
                        text = Properties.Resources.SessionEvolutionConfig_Title;
                        break;
                    case "_rasSessionHistoryReportNode":
                        image = "/images/icons/session_report_png24.png";
                        text = Properties.Resources.RasSessionHistoryConfig_Title;
                        break;
                    case "_rasSessionStatisticsReportNode":
                        image = "/images/icons/session_report_png24.png";
                        text = Properties.Resources.RasSessionStatisticsConfig_Title;
                        break;
                    case "_rasSessionStatisticsEvolutionReportNode":
                        image = "/images/icons/session_report_png24.png";
                        text = Properties.Resources.RasSessionStatisticsEvolutionConfig_Title;
                        break;
                    case "_dashboardReportNode":
                        image = "/images/icons/session_report_png24.png";
                        text = Properties.Resources.Dashboard;
                        break;
                    // Unknown keys get the report icon and empty text.
                    default:
                        image = "/images/icons/session_report_png24.png";
                        break;
                }

                ASPxImage currentImage = (ASPxImage)TreeList.FindDataCellTemplateControl(e.NodeKey, e.Column, "NodeImage");
                if (image != string.Empty)
                {
                    currentImage.ImageUrl = UserLockWebPage.GetUrl(image);
                }
                else
                {
                    currentImage.Visible = false;
                }

                Literal currentText = (Literal)TreeList.FindDataCellTemplateControl(e.NodeKey, e.Column, "NodeText");
                currentText.Text = text;
            }
        }
    }
}
