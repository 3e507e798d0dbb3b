using System;
using System.Collections.Generic;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxTreeList;
using ObtaTia.DocumentLibrary;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.Controls;
using ObtaTia.UserLockLibrary.Properties;
using UserlockWebAdmin.Controls;
using Convert = System.Convert;

namespace UserlockWebAdmin.AgentDistribution.UserControls
{
    public partial class Default : UserControlPage
    {
        #region AgentDistributionHelper subclass
        /// <summary>
        /// This class provides the machine data of the grid according to the selected filter
        /// </summary>
        public class AgentDistributionHelper : UserLockDataSourceHelper
        {
            private UserLockServer _UserLockServer;

            public int _Filter;

            public AgentDistributionHelper(UserLockServer userLockServer, int filter)
            {
                _UserLockServer = userLockServer;
                _Filter = filter;
            }

            public int Filter
            {
                get { return _Filter; }
                set { _Filter = value; }
            }

            public MachineStates GetMachineData()
            {
                // The values 0 to 3 follow the order of the FilterComboBox items set in Page_Load.
                // Any other value, such as -1 when nothing is selected, falls back to showing all
                // machines.
                if (Filter == 0)//show all
                    return _UserLockServer.AgentDistribution;
                else if (Filter == 1)//show dc
                    return _UserLockServer.AgentDistributionDCOnly;
                else if (Filter == 2)//show agent not deploy
                    return _UserLockServer.AgentDistributionWithoutAgent;
                else if (Filter == 3)//show unavailable
                    return _UserLockServer.AgentDistributionUnavailable;
                else //show all
                    return _UserLockServer.AgentDistribution;
            }
        }

        #endregion

        public string ActionToDo = "none";
        public bool ShowOrgaUnitButtonStatus = true;

        /// <summary>
        /// Called at the beginning of the page loading.
        /// </summary>
        /// <param name="sender">the object which initiated the event</param>
        /// <param name="e">argument of the event</param>
        protected void Page_Load(object sender, EventArgs e)
        {

            #region -- Cookies recover
            // The saved filter and tree state are restored only on the first load. On postbacks
            // the controls keep their own state, and reapplying the cookie would undo the user's
            // latest choice.
            if (!IsPostBack && Request.Cookies["ULWebCook"] != null)
            {
                // Convert.ToInt32 throws if the cookie value is not numeric.
                if (!String.IsNullOrEmpty(Request.Cookies["ULWebCook"]["AgentDistributionFilter"]))
                    FilterComboBox.SelectedIndex = Convert.ToInt32(Request.Cookies["ULWebCook"]["AgentDistributionFilter"]);
                // The cookie stores the neutral keys "DisplayADTree" or "HideADTree", not
                // localized text. They are turned into resource text below, once CreateNodes has
                // run.
                if (!String.IsNullOrEmpty(Request.Cookies["ULWebCook"]["AgentDistributionADTree"]))
                    TreeButton.Text = Request.Cookies["ULWebCook"]["AgentDistributionADTree"];
                else
                    TreeButton.Text = "DisplayADTree";
            }
            #endregion

            // Binding must come before the selection count is read further down, which decides
            // whether the action buttons are enabled.
            AgentDistributionGrid.DataBind();

            #region  -- layout tweeks --
            AgentDistributionGrid = SetStyles(AgentDistributionGrid);
            UnitTreeList          = SetStyles(UnitTreeList);
            SetPageLength(AgentDistributionGrid, GridviewOptions1.NbItemsComboBox.Value);

            /* Tree node creation*/
            CreateNodes();
            if (!IsPostBack)
                TreeButton.Text = TreeButton.Text.Equals("DisplayADTree") ? Resources.DisplayADTree
                                                                          : Resources.HideADTree;
            #endregion

            #region -- Resources settings --
            LabelAgentDistribution.Text                    = Resources.AgentDistribution;
            InstallAgentButton.Text                        = Resources.Install;
            PropertiesButton.Text                          = Resources.Properties;
            UninstallAgentButton.Text                      = Resources.Uninstall;
            RestartButton.Text                             = Resources.Reboot;
            ShutdownButton.Text                            = Resources.Shutdown;
            FilterComboBox.Items[0].Text                   = Resources.DisplayAllMachines;
            FilterComboBox.Items[1].Text                   = Resources.DisplayOnlyDC;
            FilterComboBox.Items[2].Text                   = Resources.DisplayOnlyMachinesWithoutAgentInstalled;
            FilterComboBox.Items[3].Text                   = Resources.DisplayOnlyUnavailableMachines;
            OUTitle.Text                                   = GetString("treeListColumnADTree.Caption");

            ((GridViewCommandColumn)AgentDistributionGrid.Columns[0]).ClearFilterButton.Text = Resources.Clear;
            AgentDistributionGrid.Columns["MachineName"].Caption        = GetString("colMachineName.Caption");
            AgentDistributionGrid.Columns["AgentType"].Caption          = GetString("colAgentType.Caption");
            AgentDistributionGrid.Columns["AgentStatus"].Caption        = GetString("colAgentStatus.Caption");
            AgentDistributionGrid.Columns["AgentVersion"].Caption       = GetString("colAgentVersion.Caption");
            AgentDistributionGrid.Columns["LastCheckTime"].Caption      = GetString("colLastCheckTime.Caption");
            AgentDistributionGrid.Columns["LastCheckStatus"].Caption    = GetString("colLastCheckStatus.Caption");
            AgentDistributionGrid.Columns["IsServer"].Caption           = GetString("colIsServer.Caption");
            AgentDistributionGrid.Columns["OrganisationalUnit"].Caption = GetString("colOrganisationalUnit.Caption");
            AgentDistributionGrid.Columns["LastSuccess"].Caption        = GetString("colLastSuccess.Caption");
            #endregion

            //Enable (or not) buttons
            bool enableButtons = AgentDistributionGrid.Selection.Count != 0;
            InstallAgentButton.ClientEnabled = enableButtons;
            UninstallAgentButton.ClientEnabled = enableButtons;
            RestartButton.ClientEnabled = enableButtons;
            ShutdownButton.ClientEnabled = enableButtons;
            
            // Organisational Unit Button
            bool isADTreeVisible = TreeButton.Text == Resources.HideADTree;
            orgaUnitMargin.Visible = isADTreeVisible;
            orgaUnitMarginBis.Visible = isADTreeVisible;
            AgentDistributionGrid.Columns["OrganisationalUnit"].Visible = !isADTreeVisible;

            // Automatic Mode: 
            if (UserLockServer.AgentDistributionProperties.AutoMode)
            {
                AutomaticModeButton.Text = Resources.StopAutomaticMode;
                AutomaticModeLabel.Text = string.Format("{0}: {1}", Resources.AutomaticMode, Resources.Enabled);
                AutomaticModeLabel.ForeColor = System.Drawing.Color.Green;
            }
            else
            {
                AutomaticModeButton.Text = Resources.StartAutomaticMode;
                AutomaticModeLabel.Text = string.Format("{0}: {1}", Resources.AutomaticMode, Resources.Disabled);
                AutomaticModeLabel.ForeColor = System.Drawing.Color.FromArgb(180, 32, 32);
            }

            #region -- Icon settings --
            InstallAgentButton.Image.Url                    = UserLockWebPage.GetUrl("/images/icons/agent_install_png8.png");
            InstallAgentButton.Image.UrlDisabled            = UserLockWebPage.GetUrl("/images/icons/agent_install_disabled_png8.png");
            UninstallAgentButton.Image.Url                  = UserLockWebPage.GetUrl("/images/icons/agent_uninstall_png8.png");
            UninstallAgentButton.Image.UrlDisabled          = UserLockWebPage.GetUrl("/images/icons/agent_uninstall_disabled_png8.png");
            RestartButton.Image.Url                         = UserLockWebPage.GetUrl("/images/icons/reboot_computer_png8.png");
            RestartButton.Image.UrlDisabled                 = UserLockWebPage.GetUrl("/images/icons/reboot_computer_disabled_png8.png");
            ShutdownButton.Image.Url                        = UserLockWebPage.GetUrl("/images/icons/shutdown_png8.png");
            ShutdownButton.Image.UrlDisabled                = UserLockWebPage.GetUrl("/images/icons/shutdown_off_png8.png");
            PropertiesButton.ImageUrl                       = UserLockWebPage.GetUrl("/images/icons/properties_png8.png");
            // The icon shows the action the button will perform, not the current state: the "on"
            // image appears while automatic mode is off.
            AutomaticModeButton.ImageUrl                    = AutomaticModeButton.Text == Resources.StartAutomaticMode ? UserLockWebPage.GetUrl("/images/icons/agent_distribution_on_png8.png") : UserLockWebPage.GetUrl("/images/icons/agent_distribution_off_png8.png");
            #endregion
        }

        /// <summary>
        /// Gets the type of the WinForm control.
        /// </summary>
        protected override Type WinFormControlType
        {
            get { return typeof(AgentDistributionControl); }
        }

        /// <summary>
        /// Create an organisation OU tree.
        /// </summary>
        private void CreateNodes()
        {
            TreeListNode parent = null;
            TreeListNode child = null;
            string path = string.Empty;

            // This runs on every load, postbacks included. Nodes that already exist are found by
            // key and reused, so running it again adds no duplicates.
            foreach (MachineState machine in UserLockServer.AgentDistribution)
            {
                // Each unit path is split on '/'. Node keys are the cumulative path with spaces
                // replaced by "#nbsp;", while the Name column keeps the original segment. For
                // example, "Sales Dept/Paris" gives the keys "Sales#nbsp;Dept" and
                // "Sales#nbsp;Dept/Paris".
                var splitTree = machine.OrganisationalUnit.SplitEx('/');
                // Since parent is never assigned, every machine's path is walked from the root.
                child  = parent;
                path = "";

                for (int i = 0; i < splitTree.Length; i++)
                {
                    if (path == "")
                        path = splitTree[i].Replace(" ", "#nbsp;");
                    else
                        path = path + "/" + splitTree[i].Replace(" ", "#nbsp;");

                    // When the key already exists, that node becomes the parent for the next
                    // segment, so machines that share a prefix share branches.
                    if(UnitTreeList.FindNodeByKeyValue(path) == null)
                    {
                        TreeListNode newTree = UnitTreeList.AppendNode(path, child);
                        newTree["Name"] = splitTree[i];
                        child = newTree;
                    }
                    else
                        child = UnitTreeList.FindNodeByKeyValue(path);
                }

            }
        }

        /// <summary>
        /// Represent the key of the selection
        /// </summary>
        public List<string> Selection
        {
            get
            {
                List<string> unitSelection = new List<string>();

                // Returns the KeyName values of the selected rows, which may span pages. The list
                // is empty when nothing is selected.
                foreach (object obj in AgentDistributionGrid.GetSelectedFieldValues("KeyName"))
                {
                    unitSelection.Add(obj.ToString());
                }


                return unitSelection;
            }
        }
        #region -- Button event --
        /// <summary>
        /// Called when the "Install" button is clicked, set the current action to "InstallAgent"
        /// </summary>
        /// <param name="sender">the object which initiated the event</param>
        /// <param name="e">argument of the event</param>
        protected void InstallAgentButton_Click(object sender, EventArgs e)
        {
            ActionToDo = "InstallAgent";
        }

        /// <summary>
        /// Called when the "Uninstall" button is clicked, set the current action to "UninstallAgent"
        /// </summary>
        /// <param name="sender">the object which initiated the event</param>
        /// <param name="e">argument of the event</param>
        protected void UninstallAgentButton_Click(object sender, EventArgs e)
        {
            ActionToDo = "UninstallAgent";
        }

        /// <summary>
        /// Called when the "Restart" button is clicked, set the current action to "Restart"
        /// </summary>
        /// <param name="sender">the object which initiated the event</param>
        /// <param name="e">argument of the event</param>
        protected void RestartButton_Click(object sender, EventArgs e)
        {
            ActionToDo = "Restart";
        }

        /// <summary>
        /// Called when the "Shutdown" button is clicked, set the current action to "Shutdown"
        /// </summary>
        /// <param name="sender">the object which initiated the event</param>
        /// <param name="e">argument of the event</param>
        protected void ShutdownButton_Click(object sender, EventArgs e)
        {
            ActionToDo = "Shutdown";
        }

        /// <summary>
        /// Called when the "Tree" button is clicked, change the behaviour of the parent grid
        /// </summary>
        /// <param name="sender">the object which initiated the event</param>
        /// <param name="e">argument of the event</param>
        protected void TreeButton_Click(object sender, EventArgs e)
        {
            // The branch is chosen by the current localized text, and the text is then flipped.
            // Hiding the tree clears the grid filter, so an organisational-unit filter applied
            // from the tree does not stay hidden.
            if (TreeButton.Text == Resources.HideADTree)
            {
                TreeButton.Text = Resources.DisplayADTree;
                orgaUnitMargin.Visible = false;
                orgaUnitMarginBis.Visible = false;
                AgentDistributionGrid.Columns["OrganisationalUnit"].Visible = true;

                //Clear filter
                AgentDistributionGrid.FilterExpression = string.Empty;
            }
            else
            {
                TreeButton.Text = Resources.HideADTree;
                orgaUnitMargin.Visible = true;
                orgaUnitMarginBis.Visible = true;
                AgentDistributionGrid.Columns["OrganisationalUnit"].Visible = false;
            }
            // The cookie gets the neutral key, not the localized text, to match how Page_Load
            // reads it back.
            if (Page is UserLockWebPage)
                ((UserLockWebPage)Page).SetValueInCookie("AgentDistributionADTree", TreeButton.Text == Resources.DisplayADTree ? "DisplayADTree" : "HideADTree");
        }

        /// <summary>
        /// Called when the "AutomaticMode" button is clicked, start or stop the agent automatic distribution
        /// </summary>
        /// <param name="sender">the object which initiated the event</param>
        /// <param name="e">argument of the event</param>
        protected void AutomaticModeButton_Click(object sender, EventArgs e)
        {
            // This flips the stored flag and persists it with SetInfo before the UI is updated, so
            // the labels reflect the value that was written.
            UserLockServer.AgentDistributionProperties.AutoMode = !UserLockServer.AgentDistributionProperties.AutoMode;
            UserLockServer.AgentDistributionProperties.SetInfo();
            AutomaticModeButton.Text = UserLockServer.AgentDistributionProperties.AutoMode ? Resources.StopAutomaticMode : Resources.StartAutomaticMode;
            AutomaticModeLabel.Text = string.Format("{0}: {1}", Resources.AutomaticMode, UserLockServer.AgentDistributionProperties.AutoMode ? Resources.Enabled : Resources.Disabled);
            AutomaticModeLabel.ForeColor = UserLockServer.AgentDistributionProperties.AutoMode ? System.Drawing.Color.Green : System.Drawing.Color.Red;
            AutomaticModeButton.ImageUrl = UserLockServer.AgentDistributionProperties.AutoMode ? UserLockWebPage.GetUrl("/images/icons/agent_distribution_off_png8.png") : UserLockWebPage.GetUrl("/images/icons/agent_distribution_on_png8.png");

            // Refresh TreeList Node
            TreeListNode agentDistributionNode = ((UserlockMaster)Page.Master).TreeList.FindNodeByKeyValue("_agentDistributionNode");
            if (agentDistributionNode != null)
            {
                agentDistributionNode["Title"] = UserLockServer.AgentDistributionProperties.AutoMode ? GetIcon("/images/icons/agent_distribution_on_png24.png", "Agent Distribution")
                                                                                                     : GetIcon("/images/icons/agent_distribution_off_png24.png", "Agent Distribution");
                ((UserlockMaster)Page.Master).TreeList.RefreshVirtualTree(agentDistributionNode);
            }
        }
        #endregion
        #region -- Formatting Events --
        /// <summary>
        /// Called when each cells of gridview are prepared
        /// </summary>
        /// <param name="sender">the object which initiated the event</param>
        /// <param name="e">argument of the event</param>
        protected void AgentDistributionGrid_HtmlDataCellPrepared(object sender, ASPxGridViewTableDataCellEventArgs e)
        {
            e.Cell.BorderColor = System.Drawing.Color.FromArgb(94, 94, 94);
        }

        protected void AgentDistributionGrid_HtmlCommandCellPrepared(object sender, DevExpress.Web.ASPxGridView.ASPxGridViewTableCommandCellEventArgs e)
        {
            //Change colors for filter line
            if (e.CommandCellType.ToString() == "Filter")
                e.Cell.BackColor = System.Drawing.Color.FromArgb(243, 229, 186);
            
            //Set Cell Boder
            e.Cell.BorderColor = System.Drawing.Color.FromArgb(94, 94, 94);
        }

        /// <summary>
        /// This method is called just befor the databinding
        /// It creates the data source helper with the selected filter
        /// </summary>
        /// <param name="sender">the object which initiated the event</param>
        /// <param name="e">argument of the event</param>
        protected void ObjectDataSource1_ObjectCreating(object sender, System.Web.UI.WebControls.ObjectDataSourceEventArgs e)
        {
            // A new helper is built on each data-source creation, so the grid always uses the
            // filter index as it is at bind time.
            e.ObjectInstance = new AgentDistributionHelper(UserLockServer, FilterComboBox.SelectedIndex);
        }

        /// <summary>
        /// Called when each row of the gridview is prepared
        /// </summary>
        /// <param name="sender">the object which initiated the event</param>
        /// <param name="e">argument of the event</param>
        protected void AgentDistributionGrid_HtmlRowPrepared(object sender, ASPxGridViewTableRowEventArgs e)
        {
            if (e.Row.Cells.Count > 1)
            {
                MachineState currentMachine = (MachineState)AgentDistributionGrid.GetRow(e.VisibleIndex);
            }
        }

        /// <summary>
        /// Only the listed codes have translated text; any other code is shown as its number.
        /// </summary>
        private string GetLastCheckStatusTraduction(int lastCheckStatus)
        {
            switch (lastCheckStatus)
            {
                case -1:
                    return Resources.Unknown;
                case 0:
                    return Resources.Success;
                case 5:
                    return Resources.AccessDenied;
                case 52:
                    return Resources.InvalidAddress;
                case 53:
                    return Resources.Unreachable;
                default:
                    return lastCheckStatus.ToString();
            }
        }

        /// <summary>
        /// Gets an icon html tag with its text beside
        /// </summary>
        /// <param name="imagePath">the path to the image</param>
        /// <param name="text">the text</param>
        public string GetIcon(string imagePath, string text)
        {
            // IE gets the AlphaImageLoader filter so that PNG transparency is drawn; other
            // browsers use a plain background image.
            if (Request.Browser.Browser == "IE")
                return "<div class=\"icon16\" width=\"16\" style=\"background:transparent;filter: progid:DXImageTransform.Microsoft.AlphaImageLoader(src='" + UserLockWebPage.GetUrl(imagePath) + "')\"></div>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + text;
            else
                return "<div class=\"icon16\" width=\"16\" style=\"background:url('" + UserLockWebPage.GetUrl(imagePath) + "')\"></div>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + text;
        }
        #endregion
        /// <summary>
        /// Called when the page index is changed
        /// </summary>
        protected void AgentDistributionGrid_PageIndexChanged(object sender, EventArgs e)
        {
            //Disable buttons
            InstallAgentButton.ClientEnabled = false;
            UninstallAgentButton.ClientEnabled = false;
            RestartButton.ClientEnabled = false;
            ShutdownButton.ClientEnabled = false;

            CheckIfSelectAllDone.Checked = false;
            // Changing page drops the selection and the select-all state, so the disabled buttons
            // match an empty selection.
            AgentDistributionGrid.Selection.UnselectAll();
            ((UserLockWebPage)Page).RowsWithoutSelection.Value = "0";
        }

        /// <summary>
        /// Called when the filter is changed
        /// </summary>
        protected void FilterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Page is UserLockWebPage)
                ((UserLockWebPage)Page).SetValueInCookie("AgentDistributionFilter", FilterComboBox.SelectedIndex.ToString());
        }

        /// <summary>
        /// Used to format the grid display text: statuses and enums are translated and invalid dates are hidden.
        /// </summary>
        /// <param name="sender">the object which initiated the event</param>
        /// <param name="e">argument of the event</param>
        protected void AgentDistributionGrid_CustomColumnDisplayText(object sender, ASPxGridViewColumnDisplayTextEventArgs e)
        {
            switch (e.Column.FieldName)
            {
                case "LastCheckStatus":
                    // The unboxing cast requires the LastCheckStatus field to be an int.
                    e.DisplayText = GetLastCheckStatusTraduction((int)e.Value);
                    break;

                case "AgentType":
                    e.DisplayText = EnumTranlater.Translate((AgentType)e.Value);  
                    break;

                case "AgentStatus":
                    e.DisplayText = EnumTranlater.Translate((AgentStatus)e.Value);        
                    break;
                case "Roles":
                    e.DisplayText = EnumTranlater.Translate((MachineState.ServerLevel)e.Value);    
                    break;
                case "LastCheckTime":
                case "LastSuccess":
                    // Dates on or before 1 January 1900 are treated as never set and shown blank.
                    // Values that are not DateTime keep their default text.
                    if (e.Value is DateTime && (DateTime)e.Value <= new DateTime(1900, 1, 1))
                        e.DisplayText = string.Empty;
                    break;
            }
        }

        #region -- TreeList event --
        protected void UnitTreeList_HtmlDataCellPrepared(object sender, TreeListHtmlDataCellEventArgs e)
        {
            ASPxImage oImage = (ASPxImage)UnitTreeList.FindDataCellTemplateControl(e.NodeKey, e.Column, "NodeImage");
            // Level 1 is the top of the tree and gets the server icon; deeper levels get the unit
            // icon.
            oImage.ImageUrl = UserLockWebPage.GetUrl(e.Level == 1 ? "/images/icons/servers_png24.png" : "/images/icons/orgaUnit_png24.png");
            ((System.Web.UI.WebControls.Literal)UnitTreeList.FindDataCellTemplateControl(e.NodeKey, e.Column, "NodeText")).Text = e.CellValue.ToString();
        }
        #endregion
    }
}
