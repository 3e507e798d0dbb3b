/*
 * Shows, per server, the computers that can run an agent in a DevExpress grid, with an optional
 * organisational-unit tree, four predefined data views, a side action panel and right-click or
 * menu-key popups. Load refreshes the server data, restores the grid layout and the saved tree and
 * filter state, then builds the action panel and binds the grid to the chosen view. Grid, tree and
 * filter events keep the per-server state in _MachineList current, and SaveConfig writes it back.
 * Rebuilding the action panel replaces the filter nav items, so the current filter is re-marked
 * after every rebuild. Install, uninstall, power and command actions act on the selected rows
 * through progress property sheets.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.Controls;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.ConfigurationSections;
using ObtaTia.UserLockLibrary.DatabaseManager;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.Properties;
using DevExpress.XtraEditors;

#endregion

namespace ObtaTia.UserLockLibrary.Controls
{
    /// <summary>
    /// A server item control whose grid rows are MachineState objects drawn from one of four
    /// collections on the UserLockServer.
    /// </summary>
    public class AgentDistributionControl : ServerItemControlBase
    {
        /// <summary>
        /// Set in Load from the main node config. PrepareActionItems and both popup builders
        /// dereference it, so they rely on Load having set it.
        /// </summary>
        private AgentDistributionConfig _AgentDistributionConfig;
        /// <summary>
        /// Keys are the distinct organisational units seen in the agent data, filled in Load and
        /// handed to CreateTreeNodes to build the tree; the bool value is always true.
        /// </summary>
        private readonly SortedList<string, bool> _TreeViewNodeList = new SortedList<string, bool>();
        /// <summary>
        /// Holds the predefined filter key read by LoadConfig, defaulting to "_NoCustomizedFilter";
        /// Load applies it once the nav items exist.
        /// </summary>
        private string _NavBarXML;

        /// <summary>
        /// Kept so SelectUnSelectLink can enable or disable these links as the selection changes;
        /// both are null until PrepareActionItems runs.
        /// </summary>
        private NavBarItem _SelectAllLink;
        private NavBarItem _UnselectAllLink;

        /// <summary>
        /// The four predefined filter items. Each one's Name is its filter key, and the one whose
        /// SmallImageIndex is not -1 is the current filter; all are null before the first
        /// PrepareActionItems.
        /// </summary>
        private NavBarItem _NoCustomizedFilter;
        private NavBarItem _FilterDCOnly;
        private NavBarItem _FilterWithoutAgent;
        private NavBarItem _FilterUnavailable;

        /// <summary>
        /// Icon ids start at -1 ("no icon"); the stop and start ids come from the config in Load,
        /// the OK id from the constructor.
        /// </summary>
        private int _StopIconId = -1;
        private int _StartIconId = -1;
        private int _OkFilterIconId = -1;

        /// <summary>
        /// Action lists rebuilt with the panel and reused, in a fixed order, to fill the popup menu
        /// on right-click or the menu key.
        /// </summary>
        private List<ActionMenuItem> _ViewActions = new List<ActionMenuItem>();
        private readonly List<ActionMenuItem> _SelectedObjectActions = new List<ActionMenuItem>();
        private readonly List<ActionMenuItem> _PredefinedFilterActions = new List<ActionMenuItem>();
        private readonly List<ActionMenuItem> _PrintActions = new List<ActionMenuItem>();

        private bool _PermissionReadOnly;

        #region Constructor

        /// <summary>
        /// Builds the designer controls only, with no server attached.
        /// </summary>
        public AgentDistributionControl()
        {
            InitializeComponent();
        }

        public AgentDistributionControl(UserLockServer userLockServer)
            : base(userLockServer)
        {
            InitializeComponent();

            // The tree panel starts hidden; Load may show it again from the saved state.
            splitContainerControlAgent.PanelVisibility = SplitPanelVisibility.Panel2;

            // Add the selection image to ActionPanelHelper
            _OkFilterIconId = ActionPanelHelper.AddActionImage("NavBar_Selection.png");

            // Set the treelistview's imagelist
            treeListView.SelectImageList = imageCollectionTreeViewNew;

            // Initialize the Action menu with the action bar manager
            popupMenuAction.Manager = BarManagerHelper.BarManager;
            headerControl1.LabelTotalCountAllowHtml = true;

            // Read-only mode applies only when the read-only right is granted and the full right
            // is not; it disables the selected-object actions and the automatic-mode toggle.
            _PermissionReadOnly = _ServerConnection.IsAllowed(UserLockRights.AgentDistributionRO) &&
                                 !(_ServerConnection.IsAllowed(UserLockRights.AgentDistribution));

            // The arrow cursor shows read-only users that the automatic-mode label does not
            // respond to clicks.
            labelControlAutomaticMode.Cursor = _PermissionReadOnly ? Cursors.Arrow : Cursors.Hand;
        }

        #endregion

        #region Events

        /// <summary>
        /// Wrapped in try/catch so a failing server call shows an error dialog instead of leaving
        /// the control half built.
        /// </summary>
        private void AgentDistributionControl_Load(object sender, EventArgs e)
        {
            try
            {
                Global.LaunchPluginSurvey("UL_AGENT_DISPLAY");

                // The steps below run in order: refresh data, restore layout, collect OUs, restore
                // the tree and OU filter, read the auto mode, build the panel, then bind the grid.
                using (new HourGlass())
                {
                    // Hide the selection panel if an agent is already installed
                    splitContainerMain1.Panel1Collapsed = UserLockGlobal.CheckAgentAlreadyUsed(_UserLockServer);

                    // Execute UserLockService - AgentDistribution
                    _UserLockServer.Refresh(ServerDataElement.AgentDistribution);

                    // Af507 : GetGridLayout
                    gridViewAgentDistribution.RestoreLayoutFromRegistry(
                        string.Format(@"HKEY_CURRENT_USER\Software\ObtaTia\{0}\{2}\{1}\AgentDistribution",
                                      Global.ApplicationName, UserLockServer.ServerName, Global.GridViewLayoutsKey));

                    // Prepare the _TreeViewNodeList (used in the CreateTreeNodes method)
                    foreach (var machineState in _UserLockServer.AgentDistribution)
                    {
                        // Indexing rather than Add lets repeated OUs collapse to one key; rows
                        // from several computers in one OU give a single tree node.
                        _TreeViewNodeList[machineState.OrganisationalUnit] = true;
                    }

                    // A saved entry is a two-item array: [0] is the panel visibility name ("Both"
                    // or "Panel2") and [1] is the OU filter value, or empty.
                    if (_MachineList.ContainsKey(_UserLockServer.ServerName))
                    {
                        // Only the exact string "Both" shows the tree; any other stored value
                        // falls back to the grid alone.
                        splitContainerControlAgent.PanelVisibility =
                            _MachineList[_UserLockServer.ServerName][0] == "Both"
                                ? SplitPanelVisibility.Both
                                : SplitPanelVisibility.Panel2;

                        // An empty OU value means no tree filter was saved, so no column filter is
                        // rebuilt.
                        if (!string.IsNullOrEmpty(_MachineList[_UserLockServer.ServerName][1]))
                        {
                            // Rebuilds the saved OU filter as an auto filter on the OU column.
                            // Single quotes are stripped from the value so it cannot end the
                            // quoted literal early; for Sales, the criteria becomes
                            // ([OrganisationalUnit] = 'Sales').
                            var filter = new ColumnFilterInfo(
                                string.Format("([OrganisationalUnit] = '{0}')",
                                              _MachineList[_UserLockServer.ServerName][1].Replace("'", "")),
                                "",
                                _MachineList[_UserLockServer.ServerName][1],
                                ColumnFilterType.AutoFilter);
                            // Adding the filter before the tree is built lets CreateTreeNodes see
                            // the active OU filter on the grid.
                            gridViewAgentDistribution.ActiveFilter.Add(colOrganisationalUnit, filter);
                        }

                        // Create the TreeNodes if the tree is visible.
                        if (splitContainerControlAgent.PanelVisibility == SplitPanelVisibility.Both)
                        {
                            // Create the TreeNodes
                            CreateTreeNodes(_TreeViewNodeList, gridViewAgentDistribution, colOrganisationalUnit,
                                            treeListView, "treeListColumnADTree");
                        }
                    }
                    else
                    {
                        // First visit for this server: store the default state so UpdateAgentList
                        // and SaveConfig always find an entry for it.
                        _MachineList.Add(_UserLockServer.ServerName, new[] {"Panel2", string.Empty});
                    }

                    // The OU column is hidden whenever the tree is shown, since the tree already
                    // gives the unit; this runs for both saved and new servers.
                    colOrganisationalUnit.Visible = splitContainerControlAgent.PanelVisibility != SplitPanelVisibility.Both;

                    // Retrieve the automatic mode property
                    _UserLockServer.AgentDistributionProperties.GetInfo(
                        AgentDistributionProperties.PropertyList.AutoMode);

                    // Settings Buttons
                    _AgentDistributionConfig = GetMainNodeConfig() as AgentDistributionConfig;
                    // If the main node config is not an AgentDistributionConfig, the icon ids stay
                    // -1 and the title is left as it is.
                    if (_AgentDistributionConfig != null)
                    {
                        _StopIconId = _AgentDistributionConfig.StopIconId;
                        _StartIconId = _AgentDistributionConfig.StartIconId;
                        headerControl1.LabelControlName = _AgentDistributionConfig.Title;
                    }

                    // Must run before SetCurrentNavBarItem: it creates the four filter NavBarItems
                    // that the next call dereferences. It also reads AutoMode through the
                    // row-count handler, which is why the property is fetched just above.
                    PrepareActionItems();
                    // Marks the saved filter. An unknown key marks none of the four, and
                    // GetCurrentNavBarItem then falls back to the no-filter item.
                    SetCurrentNavBarItem(_NavBarXML);
                    // Binds the grid to the marked view's collection; GetFilter rebuilds the
                    // action panel once more after binding.
                    GetFilter(GetCurrentNavBarItem());
                }
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }


        // Enregistrer les parametres locaux
        public override void UnInit()
        {
            // The grid layout is saved under the same registry path, by server name, that Load
            // restores from; with no server nothing is saved.
            if (UserLockServer != null)
            {
                gridViewAgentDistribution.SaveLayoutToRegistry(
                    string.Format(@"HKEY_CURRENT_USER\Software\ObtaTia\{0}\{2}\{1}\AgentDistribution",
                                  Global.ApplicationName, UserLockServer.ServerName, Global.GridViewLayoutsKey));
            }
        }


        //AF508
        public override void PrepareActionItems()
        {
            // Clearing first means each call rebuilds every group from scratch. Groups are added
            // in the order main, View, predefined filter, print, then selected items, which
            // AddActionsForSelectedObjects relies on.
            ActionPanelHelper.Clear();

            // Create the group for the Main Menu items (Agent Distribution Console)
            NavBarGroup navBarGroupMainMenuItems = ActionPanelHelper.AddActionGroup(Resources.AgentDistribution);

            // Set up the main menu items for Agent Distribution Console
            _AgentDistributionConfig.PrepareConfigActions(navBarGroupMainMenuItems);
            // Calls the row-count handler directly to refresh the header count and the
            // automatic-mode label when the panel is rebuilt.
            gridViewAgentDistribution_RowCountChanged(gridViewAgentDistribution, new EventArgs());

            // Create the group for the View menu items
            _ViewActions.Clear();
            // The View group's entries depend on the current state: the tree toggle offers the
            // opposite of the current visibility, and the auto-filter toggle likewise.
            NavBarGroup navBarGroupView = ActionPanelHelper.AddActionGroup(Resources.View);
            _ViewActions.Add(new ActionMenuItem("Refresh",
                                                Resources.Refresh,
                                                new ItemClickEventHandler(OnRefresh),
                                                new NavBarLinkEventHandler(OnRefresh)));
            // The filter-changed handler is attached only while the tree is shown, so clearing
            // every filter can hide the tree; it is detached when the tree is hidden.
            if (splitContainerControlAgent.PanelVisibility == SplitPanelVisibility.Both) // AD is visible
            {
                _ViewActions.Add(new ActionMenuItem("Hide AD tree",
                                                    Resources.HideADTree,
                                                    new ItemClickEventHandler(OnHideTreeList),
                                                    new NavBarLinkEventHandler(OnHideTreeList)));
                gridViewAgentDistribution.ActiveFilter.Changed += ActiveFilter_Changed;
            }
            else // AD is not visible
            {
                _ViewActions.Add(new ActionMenuItem("Display AD tree",
                                                    Resources.DisplayADTree,
                                                    new ItemClickEventHandler(OnDisplayTreeList),
                                                    new NavBarLinkEventHandler(OnDisplayTreeList)));
                gridViewAgentDistribution.ActiveFilter.Changed -= ActiveFilter_Changed;
            }

            if (gridViewAgentDistribution.OptionsView.ShowAutoFilterRow)
            {
                _ViewActions.Add(new ActionMenuItem("Disable auto filter",
                                                    Resources.DisableAutoFilter,
                                                    new ItemClickEventHandler(OnDisableAutoFilter),
                                                    new NavBarLinkEventHandler(OnDisableAutoFilter)));
            }
            else
            {
                _ViewActions.Add(new ActionMenuItem("Enable auto filter",
                                                    Resources.EnableAutoFilter,
                                                    new ItemClickEventHandler(OnEnableAutoFilter),
                                                    new NavBarLinkEventHandler(OnEnableAutoFilter)));
            }

            // Only the entries added so far go through PrepareConfigActions; select and unselect
            // are added one by one below so their NavBarItems can be kept.
            ActionPanelHelper.PrepareConfigActions(navBarGroupView, _ViewActions);

            ActionMenuItem actionMenuItem = new ActionMenuItem("Select all",
                                                               Resources.SelectAll,
                                                               new ItemClickEventHandler(OnSelectAll),
                                                               new NavBarLinkEventHandler(OnSelectAll));
            // Also appended to _ViewActions so the popup menu offers them, even though they are
            // placed in the panel separately.
            _ViewActions.Add(actionMenuItem);
            _SelectAllLink = ActionPanelHelper.AddActionItem(navBarGroupView, actionMenuItem);

            actionMenuItem = new ActionMenuItem("Unselect all",
                                                Resources.UnselectAll,
                                                new ItemClickEventHandler(OnUnselectAll),
                                                new NavBarLinkEventHandler(OnUnselectAll));
            _ViewActions.Add(actionMenuItem);
            _UnselectAllLink = ActionPanelHelper.AddActionItem(navBarGroupView, actionMenuItem);

            // Sets the enabled state of the new links at once, without waiting for a selection
            // change.
            SelectUnSelectLink();

            // The filter group is built before print and selected objects, which keeps the
            // selected-objects group at index 4.
            AddActionsForCustomizedFilter();
            AddActionsForPrint();
            AddActionsForSelectedObjects();
        }


        // Actions Menu
        private void AddActionsForSelectedObjects()
        {
            // When the selection changes, the selected-objects group from the previous call is the
            // fifth group; removing it first stops groups from stacking up. With nothing selected,
            // no group is re-added.
            if (ActionPanelHelper.NavBarControl.Groups.Count >= 5) // 5th group
                ActionPanelHelper.NavBarControl.Groups.Remove(ActionPanelHelper.NavBarControl.Groups[4]);
            _SelectedObjectActions.Clear();

            if (gridViewAgentDistribution.SelectedRowsCount > 0)
            {
                // The final argument is false for read-only users, so these actions reach the
                // ActionMenuItem in that state.
                _SelectedObjectActions.Add(new ActionMenuItem("Install",
                                                              Resources.Install,
                                                              OnInstallAgent,
                                                              OnInstallAgent,
                                                              -1,
                                                              !_PermissionReadOnly));

                _SelectedObjectActions.Add(new ActionMenuItem("Uninstall",
                                                              Resources.Uninstall,
                                                              OnUninstallAgent,
                                                              OnUninstallAgent,
                                                              -1,
                                                              !_PermissionReadOnly));

                _SelectedObjectActions.Add(new ActionMenuItem("Reboot",
                                                              Resources.Reboot,
                                                              OnRebootComputer,
                                                              OnRebootComputer,
                                                              -1,
                                                              !_PermissionReadOnly));

                _SelectedObjectActions.Add(new ActionMenuItem("Shutdown",
                                                              Resources.Shutdown,
                                                              OnShutdownComputer,
                                                              OnShutdownComputer,
                                                              -1,
                                                              !_PermissionReadOnly));

                _SelectedObjectActions.Add(new ActionMenuItem("WakeUp",
                                                              Resources.WakeUp,
                                                              OnWakeUpComputer,
                                                              OnWakeUpComputer,
                                                              -1,
                                                              !_PermissionReadOnly));

                // Commands
                foreach (var computerCommand in CommandSection.Commands)
                {
                    // One entry per configured command, labelled by its name. Every entry shares
                    // OnExecuteCommandLine, which resolves the command from the sender.
                    _SelectedObjectActions.Add(new ActionMenuItem(computerCommand.CommandName,
                                                                  computerCommand.CommandName,
                                                                  OnExecuteCommandLine,
                                                                  OnExecuteCommandLine,
                                                                  false));
                }

                // Add the Group "Selected"
                NavBarGroup navBarGroupSelected = AddNavBarGroupSelected();

                // Add actions for "Selected Items" to this group
                ActionPanelHelper.PrepareConfigActions(navBarGroupSelected, _SelectedObjectActions);
            }
        }


        // Returns the group "Select"
        protected NavBarGroup AddNavBarGroupSelected()
        {
            // The group title is the machine name for a single selection, otherwise the formatted
            // count; with 3 rows selected, Resources.SelectedComputers gets 3 as {0}.
            string navBarGroupName = string.Empty;
            if (gridViewAgentDistribution.SelectedRowsCount == 1)
            {
                var machineState =
                    (MachineState) gridViewAgentDistribution.GetRow(gridViewAgentDistribution.GetSelectedRows()[0]);
                navBarGroupName = machineState.MachineName;
            }
            else
            {
                navBarGroupName = string.Format(Resources.SelectedComputers, gridViewAgentDistribution.SelectedRowsCount);
            }
            NavBarGroup group = ActionPanelHelper.AddActionGroup(navBarGroupName);
            return group;
        }

        /// <summary>
        /// Adds one predefined filter to the list and the panel and returns its NavBarItem. The
        /// item's Name is set to the filter key, which GetCurrentNavBarItem and GetFilter use to
        /// know which view is active.
        /// </summary>
        private NavBarItem AddPredefinedFilterAction(string filterName, string currentFilter, string displayName,
                                                     NavBarGroup navBarGroupCustomizedFilter)
        {
            // The OK icon goes only to the entry whose key equals currentFilter. The popup click
            // goes to OnPredefinedFilter, and the panel link to OnNoCustomizedFilter, which serves
            // all four filters.
            _PredefinedFilterActions.Add(new ActionMenuItem(filterName,
                                                            displayName,
                                                            OnPredefinedFilter,
                                                            OnNoCustomizedFilter,
                                                            currentFilter.Equals(filterName) ? _OkFilterIconId : -1));
            // The item just added is the last in the list, so it is the one placed in the panel.
            NavBarItem returnedItem = ActionPanelHelper.AddActionItem(navBarGroupCustomizedFilter, _PredefinedFilterActions[_PredefinedFilterActions.Count - 1]);
            returnedItem.Name = filterName;
            return returnedItem;
        }

        private void AddActionsForCustomizedFilter()
        {
            // On the first build the four items do not exist yet, so the no-filter view is
            // assumed; later builds read the mark from the old items before they are replaced.
            string currentFilter = "_NoCustomizedFilter";
            if ((_NoCustomizedFilter != null) && (_FilterDCOnly != null) && (_FilterWithoutAgent != null) &&
                (_FilterUnavailable != null))
            {
                currentFilter = GetCurrentNavBarItem().Name;
            }

            // The list is cleared after the current key has been read, so rebuilding keeps the
            // same filter marked.
            NavBarGroup navBarGroupCustomizedFilter = ActionPanelHelper.AddActionGroup(Resources.PredefinedFilter);
            _PredefinedFilterActions.Clear();
            _NoCustomizedFilter = AddPredefinedFilterAction("_NoCustomizedFilter", currentFilter,
                                                            Resources.DisplayAllMachines, navBarGroupCustomizedFilter);

            _FilterDCOnly = AddPredefinedFilterAction("_FilterDCOnly", currentFilter, Resources.DisplayOnlyDC,
                                                      navBarGroupCustomizedFilter);

            _FilterWithoutAgent = AddPredefinedFilterAction("_FilterWithoutAgent", currentFilter,
                                                            Resources.DisplayOnlyMachinesWithoutAgentInstalled,
                                                            navBarGroupCustomizedFilter);

            _FilterUnavailable = AddPredefinedFilterAction("_FilterUnavailable", currentFilter,
                                                           Resources.DisplayOnlyUnavailableMachines,
                                                           navBarGroupCustomizedFilter);
        }

        private void AddActionsForPrint()
        {
            _PrintActions.Clear();
            _PrintActions.Add(new ActionMenuItem("Print data grid",
                                                 Resources.PrintDataGrid,
                                                 OnPrintDataGrid,
                                                 OnPrintDataGrid));

            // The print entries are handed to PrepareActionGroup with the Print resource title.
            ActionPanelHelper.PrepareActionGroup(Resources.Print, _PrintActions);
        }

        #endregion

        #region Actions

        /// <summary>
        /// Opens the agent distribution properties sheet for the current server.
        /// </summary>
        private void OnDisplayProperties(object sender, NavBarLinkEventArgs e)
        {
            DisplayPropertySheet(new AgentDistibutionPropertiesConfig(_UserLockServer));
        }

        /// <summary>
        /// Shared by the View menu item and its panel link.
        /// </summary>
        private void OnRefresh(object sender, EventArgs e)
        {
            RefreshView();
        }

        /// <summary>
        /// Hides the tree, drops the OU filter the tree had applied, shows the OU column again and
        /// rebuilds the panel so it offers "Display AD tree".
        /// </summary>
        private void OnHideTreeList(object sender, EventArgs e)
        {
            splitContainerControlAgent.PanelVisibility = SplitPanelVisibility.Panel2;

            // Re-applies the current filter mark without rebinding the data source; this also
            // clears the selection and refreshes statistics.
            GetFilter(GetCurrentNavBarItem(), false);

            // Rebuild the active filter with the AD Path (if any)
            var filter = new ViewFilter();
            filter = gridViewAgentDistribution.ActiveFilter;

            // Walks backward because RemoveAt shifts the later entries; a forward loop would skip
            // the filter right after each one removed.
            for (int i = filter.Count - 1; i >= 0; i--)
                if (gridViewAgentDistribution.ActiveFilter[i].Column == colOrganisationalUnit)
                {
                    gridViewAgentDistribution.ActiveFilter.RemoveAt(i);
                }

            // Show the OrganisationalUnit column
            gridViewAgentDistribution.Columns[colOrganisationalUnit.FieldName].Visible = true;

            // Stores the hidden state and the now-empty OU value for this server.
            UpdateAgentList();
            PrepareActionItems();
        }

        /// <summary>
        /// Rebuilds the tree nodes from the OU set collected in Load before the tree panel is
        /// shown.
        /// </summary>
        private void OnDisplayTreeList(object sender, EventArgs e)
        {
            // Display the tree if it is hide
            CreateTreeNodes(_TreeViewNodeList, gridViewAgentDistribution, colOrganisationalUnit, treeListView,
                            "treeListColumnADTree");

            // Runs while the panel state is still the old one; the PrepareActionItems call below
            // rebuilds the panel for the new state.
            GetFilter(GetCurrentNavBarItem(), false);
            splitContainerControlAgent.PanelVisibility = SplitPanelVisibility.Both;

            // Hide the OrganisationalUnit column
            gridViewAgentDistribution.Columns[colOrganisationalUnit.FieldName].Visible = false;
            // Records "Both" in _MachineList so the next Load reopens the tree.
            UpdateAgentList();
            PrepareActionItems();
        }

        /// <summary>
        /// Attached only while the tree is shown. When all filters are cleared, the tree is hidden
        /// and the panel is rebuilt; for example, clearing the filter panel collapses the tree.
        /// </summary>
        private void ActiveFilter_Changed(object sender, EventArgs e)
        {
            if (gridViewAgentDistribution.ActiveFilter.IsEmpty)
            {
                splitContainerControlAgent.PanelVisibility = SplitPanelVisibility.Panel2;
                PrepareActionItems();
            }

            // Runs even when filters remain, keeping the OU column visibility in line with the
            // panel state.
            colOrganisationalUnit.Visible = splitContainerControlAgent.PanelVisibility != SplitPanelVisibility.Both;
        }

        /// <summary>
        /// Showing the auto-filter row changes which View entry applies, so GetFilter rebuilds the
        /// panel without rebinding.
        /// </summary>
        private void OnEnableAutoFilter(object sender, EventArgs e)
        {
            gridViewAgentDistribution.OptionsView.ShowAutoFilterRow = true;
            GetFilter(GetCurrentNavBarItem(), false);
        }

        /// <summary>
        /// Hides the auto-filter row and removes the column filters the user typed, keeping the
        /// tree's OU filter when the tree is shown.
        /// </summary>
        private void OnDisableAutoFilter(object sender, EventArgs e)
        {
            gridViewAgentDistribution.OptionsView.ShowAutoFilterRow = false;
            GetFilter(GetCurrentNavBarItem(), false);

            if (splitContainerControlAgent.PanelVisibility == SplitPanelVisibility.Both) //AD is visible
            {
                // Keep the filter on AD path but remove the filters in columns
                var filter = new ViewFilter();
                filter = gridViewAgentDistribution.ActiveFilter;

                // Backward walk for the same reason as in OnHideTreeList; here everything except
                // the OU column filter is removed.
                for (int i = filter.Count - 1; i >= 0; i--)
                    if (gridViewAgentDistribution.ActiveFilter[i].Column != colOrganisationalUnit)
                    {
                        gridViewAgentDistribution.ActiveFilter.RemoveAt(i);
                    }
            }
            else // AD is not visible
            {
                // With the tree hidden, no OU filter has to be kept, so every filter is cleared.
                gridViewAgentDistribution.ActiveFilter.Clear();
            }
        }

        private void OnSelectAll(object sender, EventArgs e)
        {
            gridViewAgentDistribution.SelectAll();
        }

        private void OnUnselectAll(object sender, EventArgs e)
        {
            gridViewAgentDistribution.ClearSelection();
        }

        /// <summary>
        /// Popup menu path: the clicked bar item's Name is used as the filter key and the data
        /// source is rebound. A name that matches none of the four keys leaves the data source
        /// unchanged.
        /// </summary>
        private void OnPredefinedFilter(object sender, ItemClickEventArgs e)
        {
            GetFilter(e.Item.Name, true);
        }

        /// <summary>
        /// Panel link path: the sender is the filter's NavBarItem, and its Name, set in
        /// AddPredefinedFilterAction, picks the view, so this one handler serves all four filters.
        /// </summary>
        private void OnNoCustomizedFilter(object sender, NavBarLinkEventArgs e)
        {
            GetFilter((NavBarItem) sender);
        }

        /// <summary>
        /// Like OnNoCustomizedFilter, the sender's Name picks the view.
        /// </summary>
        private void OnFilterDCOnly(object sender, NavBarLinkEventArgs e)
        {
            GetFilter((NavBarItem) sender);
        }

        private void OnFilterWithoutAgent(object sender, NavBarLinkEventArgs e)
        {
            GetFilter((NavBarItem) sender);
        }

        private void OnFilterUnavailable(object sender, NavBarLinkEventArgs e)
        {
            GetFilter((NavBarItem) sender);
        }

        /// <summary>
        /// Calls LaunchPluginSurvey once per selected row with a key chosen by agent type (DC and
        /// Desktop share a key, and other types send none), then opens the install progress sheet.
        /// </summary>
        private void OnInstallAgent(object sender, EventArgs e)
        {
            // Not deduplicated: a computer listed on several rows gets one call per row.
            foreach (MachineState machineState in GetSelectedRowsList())
            {
                switch (machineState.AgentType)
                {
                    case AgentType.DC:
                    case AgentType.Desktop:
                        Global.LaunchPluginSurvey("UL_AGENT_INSTALL_DESKTOP");
                        break;
                    case AgentType.RRAS:
                        Global.LaunchPluginSurvey("UL_AGENT_INSTALL_RRAS");
                        break;
                    case AgentType.IAS:
                        Global.LaunchPluginSurvey("UL_AGENT_INSTALL_IAS");
                        break;
                    case AgentType.IIS:
                        Global.LaunchPluginSurvey("UL_AGENT_INSTALL_IIS");
                        break;
                }
            }
            // SetAgentAlreadyUsed is static; the instance checks only decide whether it is called.
            if (_AgentDistributionConfig != null && _UserLockServer != null)
            {
                AgentDistributionConfig.SetAgentAlreadyUsed(_UserLockServer.DisplayName);
            }
            // Recomputes the collapsed state right away so the selection panel can disappear
            // before the install sheet opens.
            if (_UserLockServer != null)
            {
                // Hide the selection panel if an agent is already installed
                splitContainerMain1.Panel1Collapsed = UserLockGlobal.CheckAgentAlreadyUsed(_UserLockServer);

                // The progress sheet gets every selected row, including repeated machine names, as
                // a list of objects.
                DisplayPropertySheet(new UserLockAsyncProgressConfig(_UserLockServer,
                                                                     Resources.DeployerAgent,
                                                                     UserLockServer.OperationType.InstallAnyAgent,
                                                                     new List<object>(GetSelectedRowsList())));
            }
        }

        /// <summary>
        /// Same per-row, per-type dispatch as install, with uninstall keys; the already-used flag
        /// is not changed here.
        /// </summary>
        private void OnUninstallAgent(object sender, EventArgs e)
        {
            foreach (MachineState machineState in GetSelectedRowsList())
            {
                switch (machineState.AgentType)
                {
                    case AgentType.DC:
                    case AgentType.Desktop:
                        Global.LaunchPluginSurvey("UL_AGENT_UNINSTALL_DESKTOP");
                        break;
                    case AgentType.RRAS:
                        Global.LaunchPluginSurvey("UL_AGENT_UNINSTALL_RRAS");
                        break;
                    case AgentType.IAS:
                        Global.LaunchPluginSurvey("UL_AGENT_UNINSTALL_IAS");
                        break;
                    case AgentType.IIS:
                        Global.LaunchPluginSurvey("UL_AGENT_UNINSTALL_IIS");
                        break;
                }
            }

            if (_UserLockServer != null)
            {
                DisplayPropertySheet(new UserLockAsyncProgressConfig(_UserLockServer,
                                                                     Resources.DeployerAgent,
                                                                     UserLockServer.OperationType.UninstallAnyAgent,
                                                                     new List<object>(GetSelectedRowsList())));
            }
        }

        /// <summary>
        /// Reboot, shutdown and wake-up pass the distinct list, so each computer gets the operation
        /// once even when it appears on several rows.
        /// </summary>
        private void OnRebootComputer(object sender, EventArgs e)
        {
            Global.LaunchPluginSurvey("UL_AGENT_RESTART");

            if (_UserLockServer != null)
            {
                DisplayPropertySheet(new UserLockAsyncProgressConfig(_UserLockServer,
                                                                     Resources.Reboot,
                                                                     UserLockServer.OperationType.Reboot,
                                                                     new List<object>(GetSelectedRowsList(true))));
            }
        }

        private void OnShutdownComputer(object sender, EventArgs e)
        {
            Global.LaunchPluginSurvey("UL_AGENT_SHUTDOWN");

            if (_UserLockServer != null)
            {
                DisplayPropertySheet(new UserLockAsyncProgressConfig(_UserLockServer,
                                                                     Resources.Shutdown,
                                                                     UserLockServer.OperationType.Shutdown,
                                                                     new List<object>(GetSelectedRowsList(true))));
            }
        }

        private void OnWakeUpComputer(object sender, EventArgs e)
        {
            Global.LaunchPluginSurvey("UL_AGENT_WAKEUP");

            if (_UserLockServer != null)
            {
                DisplayPropertySheet(new UserLockAsyncProgressConfig(_UserLockServer,
                                                                     Resources.WakeUp,
                                                                     UserLockServer.OperationType.WakeUp,
                                                                     new List<object>(GetSelectedRowsList(true))));
            }
        }

        /// <summary>
        /// Runs the clicked command once per distinct selected machine name, in selection order,
        /// then calls LaunchPluginSurvey.
        /// </summary>
        void OnExecuteCommandLine(object sender, EventArgs e)
        {
            // Resolves which configured command was clicked from the sender and event arguments,
            // since every command entry shares this handler.
            ComputerCommand computerCommand = UserSessionsControl.GetComputerCommand(sender,e);
            foreach (MachineState machineState in GetSelectedRowsList(true))
            {
                computerCommand.Execute(machineState.MachineName);
            }
            Global.LaunchPluginSurvey("UL_AGENT_CMDLINE");
        }

        /// <summary>
        /// Prints the grid through PrintCustomHelper in landscape.
        /// </summary>
        private void OnPrintDataGrid(object sender, EventArgs e)
        {
            var printCustomHelper = new PrintCustomHelper(this) { Landscape = true };
            printCustomHelper.PrintAllInCustomReport();
        }

        /// <summary>
        /// Selection changes refresh the select and unselect links and rebuild the selected-objects
        /// group with its new title and actions.
        /// </summary>
        private void gridViewAgentDistribution_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            SelectUnSelectLink();
            AddActionsForSelectedObjects();
        }

        private void SelectUnSelectLink()
        {
            if (_SelectAllLink != null)
            {
                // Select all is enabled only when there are rows and not all are selected: 10 rows
                // with 3 selected gives enabled, 10 of 10 gives disabled, and 0 rows gives
                // disabled.
                _SelectAllLink.Enabled = (gridViewAgentDistribution.SelectedRowsCount == 0 ||
                                          (gridViewAgentDistribution.SelectedRowsCount <
                                           gridViewAgentDistribution.RowCount)) &&
                                         (gridViewAgentDistribution.RowCount != 0);
            }

            if (_UnselectAllLink != null)
            {
                _UnselectAllLink.Enabled = (gridViewAgentDistribution.SelectedRowsCount != 0);
            }
        }

        /// <summary>
        /// Any column filter change, including a tree click, is recorded so the OU value in
        /// _MachineList stays current.
        /// </summary>
        private void gridViewAgentDistribution_ColumnFilterChanged(object sender, EventArgs e)
        {
            // Parse each filter on treeview
            UpdateAgentList();
        }

        /// <summary>
        /// Fills the unbound string columns, whose FieldNames match their column names, with
        /// translated text for the enum values of the row.
        /// </summary>
        private void gridViewAgentDistribution_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            MachineState machineState = (MachineState)e.Row;

            // Rows that are not MachineState objects, or null, are left without a value.
            if (machineState == null)
                return;
            if (e.Column == colLastCheckStatus)
            {
                e.Value = EnumTranlater.Translate(machineState.LastCheckStatus);
            }
            if (e.Column == colAgentType)
            {
                e.Value = EnumTranlater.Translate(machineState.AgentType);
            }
            if (e.Column == colAgentStatus)
            {
                e.Value = EnumTranlater.Translate(machineState.AgentStatus);
            }
            if (e.Column == colIsServer)
            {
                e.Value = EnumTranlater.Translate(machineState.Roles);
            }
            if (e.Column == colLastCheckStatut_ErrorReason)
            {
                // This column combines the last check status with the connection error reason
                // string in one translated text.
                e.Value = EnumTranlater.Translate(machineState.LastCheckStatus, machineState.LastConnectionErrorReasonString);
            }
        }

        /// <summary>
        /// Opening the custom filter dialog marks the no-filter view without rebinding, so the
        /// shown data source stays the same.
        /// </summary>
        private void gridViewAgentDistribution_CustomFilterDialog(object sender, CustomFilterDialogEventArgs e)
        {
            GetFilter(_NoCustomizedFilter, false);
        }

        /// <summary>
        /// Passes the newly focused node to FocusedNodeChanged with the grid and OU column, then
        /// records the resulting OU filter.
        /// </summary>
        private void treeListView_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            FocusedNodeChanged(e.Node, gridViewAgentDistribution, colOrganisationalUnit);
            UpdateAgentList();
        }

        #endregion

        #region Save and Load Config

        /// <summary>
        /// Reads this control's settings from its own node and the shared server list from the
        /// UserLockServers node; base.LoadConfig runs last.
        /// </summary>
        public override void LoadConfig(XmlNode nodeConfiguration)
        {
            XmlNode myNode = GetMyNode(nodeConfiguration);
            // Server names are separated by ';'.
            ServersArray = XmlDataHelper.ReadStringList(nodeConfiguration.SelectSingleNode("UserLockServers"), "ServerList", ';');
            // Agent entries are separated by '|'; each entry has the server;visibility;OU form
            // written by SaveConfig.
            MachineListArray = XmlDataHelper.ReadStringList(myNode, "AgentList", '|');
            // Kept until Load runs, because the filter items do not exist yet at this point.
            _NavBarXML = XmlDataHelper.ReadString(myNode, "Filter", "_NoCustomizedFilter");
            XmlDataHelper.ReadBool(nodeConfiguration, string.Format("AgentAlreadyUsed/{0}/InstallOrStartAutomaticMode", _UserLockServer.DisplayName), false);
            base.LoadConfig(nodeConfiguration);
        }


        //AF509
        public override void SaveConfig(XmlNode nodeConfiguration)
        {
            // Each server becomes "name;visibility;OU" and entries are joined with '|'; for
            // example, SRV1 with the tree on Sales and SRV2 with no tree give
            // "SRV1;Both;Sales|SRV2;Panel2;".
            StringMerger sMerger = new StringMerger();
            foreach (KeyValuePair<string, string[]> valuePair in _MachineList)
            {
                sMerger.MergeWithSeparator(string.Format("{0};{1};{2}", valuePair.Key, valuePair.Value[0], valuePair.Value[1]),
                                           "|");
            }

            XmlNode myNode = GetCreateMyNode(nodeConfiguration);
            XmlDataHelper.WriteString(myNode, "AgentList", (string)sMerger);

            // The filter key is written only when an item exists; before the first
            // PrepareActionItems the previous value stays in the node.
            NavBarItem currentfilter = GetCurrentNavBarItem();
            if (currentfilter != null)
            {
                XmlDataHelper.WriteString(myNode, "Filter", currentfilter.Name);
            }

            base.SaveConfig(nodeConfiguration);
        }

        #endregion

        #region Internal...

        /// <summary>
        /// Casts each selected row to AgentDistributionProperties and returns them in selection
        /// order.
        /// </summary>
        private List<AgentDistributionProperties> GetSelectedAgentDistributionProperties()
        {
            var selectedRowsList = new List<AgentDistributionProperties>();
            int[] selectedRows = gridViewAgentDistribution.GetSelectedRows();
            foreach (int selectedRow in selectedRows)
            {
                selectedRowsList.Add(
                    (AgentDistributionProperties) gridViewAgentDistribution.GetRow(selectedRow));
            }

            return selectedRowsList;
        }

        /// <summary>
        /// Keeps every selected row, including repeated machine names.
        /// </summary>
        private IList<object> GetSelectedRowsList()
        {
            return GetSelectedRowsList(false);
        }

        /// <summary>
        /// With distinct true, only the first row for each MachineName is kept; rows A/Desktop,
        /// A/IIS and B give A/Desktop and B. Each row is checked against the list built so far.
        /// </summary>
        private IList<object> GetSelectedRowsList(bool distinct)
        {
            var selectedRowsList = new List<object>();
            int[] selectedRows = gridViewAgentDistribution.GetSelectedRows();
            foreach (int selectedRow in selectedRows)
            {
                MachineState machineState = (MachineState) gridViewAgentDistribution.GetRow(selectedRow);
                if (!distinct || (distinct && !(selectedRowsList.Exists(delegate(object m)
                                                                            {
                                                                                return ((MachineState)m).MachineName == machineState.MachineName;
                                                                            }))))
                {
                    selectedRowsList.Add(machineState);
                }
            }

            return selectedRowsList;
        }

        private void UpdateAgentList()
        {
            // Update the current state of the panel
            _MachineList[_UserLockServer.ServerName][0] = splitContainerControlAgent.PanelVisibility.ToString();

            //If a filter is used on the tree update the _AgentList
            try
            {
                // The try covers both a missing OU filter and criteria of another shape: when the
                // OU filter is not a BinaryOperator, the cast throws and the catch stores an empty
                // value.
                ViewColumnFilterInfo filter = gridViewAgentDistribution.ActiveFilter[colOrganisationalUnit];
                if (filter != null)
                {
                    // The right operand of "[OrganisationalUnit] = 'Sales'" is the OU value, which
                    // Load later turns back into a filter.
                    _MachineList[_UserLockServer.ServerName][1] = ((BinaryOperator) filter.Filter.FilterCriteria).RightOperand.ToString();
                }
                else
                {
                    _MachineList[_UserLockServer.ServerName][1] = string.Empty;
                }
            }
            catch
            {
                _MachineList[_UserLockServer.ServerName][1] = string.Empty;
            }
        }

        /// <summary>
        /// Returns the first of the four filter items marked with an icon, checked in fixed order;
        /// with none marked, or before the items exist, it returns _NoCustomizedFilter, which may
        /// still be null.
        /// </summary>
        private NavBarItem GetCurrentNavBarItem()
        {
            if ((_NoCustomizedFilter != null) && (_NoCustomizedFilter.SmallImageIndex != -1))
            {
                return _NoCustomizedFilter;
            }
            if ((_FilterDCOnly != null) && (_FilterDCOnly.SmallImageIndex != -1))
            {
                return _FilterDCOnly;
            }
            if ((_FilterWithoutAgent != null) && (_FilterWithoutAgent.SmallImageIndex != -1))
            {
                return _FilterWithoutAgent;
            }
            if ((_FilterUnavailable != null) && (_FilterUnavailable.SmallImageIndex != -1))
            {
                return _FilterUnavailable;
            }
            return _NoCustomizedFilter;
        }

        /// <summary>
        /// Marks exactly one item with the OK icon, the one whose key equals navBarName; an unknown
        /// name marks none. This throws if the four items have not yet been created by
        /// PrepareActionItems.
        /// </summary>
        private void SetCurrentNavBarItem(string navBarName)
        {
            _NoCustomizedFilter.SmallImageIndex = navBarName.Equals("_NoCustomizedFilter") ? _OkFilterIconId : -1;
            _FilterDCOnly.SmallImageIndex = navBarName.Equals("_FilterDCOnly") ? _OkFilterIconId : -1;
            _FilterWithoutAgent.SmallImageIndex = navBarName.Equals("_FilterWithoutAgent") ? _OkFilterIconId : -1;
            _FilterUnavailable.SmallImageIndex = navBarName.Equals("_FilterUnavailable") ? _OkFilterIconId : -1;

            // Also updates the icon of the matching action menu entry so the popup menu shows the
            // same mark.
            foreach (ActionMenuItem item in _PredefinedFilterActions)
            {
                item.IconId = (item.Verb == navBarName) ? _OkFilterIconId : -1;
            }
        }

        /// <summary>
        /// Null guard for the overloads that take an item; when the item is null, nothing is
        /// rebound or rebuilt.
        /// </summary>
        private void GetFilter(NavBarItem navBarItem)
        {
            if (navBarItem != null)
            {
                GetFilter(navBarItem, true);
            }
        }

        /// <summary>
        /// Switches the view: it optionally rebinds the grid to the chosen collection, then clears
        /// the selection, saves state, rebuilds the panel, marks the filter and recounts
        /// statistics.
        /// </summary>
        private void GetFilter(string filterName, bool initGridControl)
        {
            // With initGridControl false, only the marks, panel and statistics change; the data
            // source stays as it is.
            if (initGridControl)
            {
                switch (filterName)
                {
                    case "_NoCustomizedFilter":
                        gridControlAgentDistribution.DataSource = _UserLockServer.AgentDistribution;
                        break;
                    case "_FilterDCOnly":
                        gridControlAgentDistribution.DataSource = _UserLockServer.AgentDistributionDCOnly;
                        break;
                    case "_FilterWithoutAgent":
                        gridControlAgentDistribution.DataSource = _UserLockServer.AgentDistributionWithoutAgent;
                        break;
                    case "_FilterUnavailable":
                        gridControlAgentDistribution.DataSource = _UserLockServer.AgentDistributionUnavailable;
                        break;
                }
            }

            // Clearing first means the selected-objects group built by the PrepareActionItems
            // below starts empty, since rows from the old source are no longer shown.
            gridViewAgentDistribution.ClearSelection();

            UpdateAgentList();
            // The rebuild replaces the four NavBarItems, so the mark set by the next line must
            // come after it or it would be lost.
            PrepareActionItems();
            SetCurrentNavBarItem(filterName);

            // Counts from the collection just bound, so it must follow the rebind.
            UpdateStatistics();
        }

        /// <summary>
        /// Uses the item's Name, set to its filter key in AddPredefinedFilterAction.
        /// </summary>
        private void GetFilter(NavBarItem navBarItem, bool initGridControl)
        {
            var filterName = navBarItem.Name;
            GetFilter(filterName, initGridControl);
        }


        //AF510
        private object GetCurrentDataGrid()
        {
            // Starts from an empty collection that is filled only when the grid hides some rows.
            var currentDataGrid = new MachineStates(_UserLockServer);
            currentDataGrid.Clear();

            // When the grid shows fewer rows than the data source holds, a filter is active and
            // only the visible rows are copied.
            if (gridViewAgentDistribution != null &&
                !((MachineStates)gridViewAgentDistribution.DataSource).Count.Equals(gridViewAgentDistribution.RowCount))
            //Filter Drill Down is Enable.
            {
                for (int i = 0; i < ((MachineStates)gridViewAgentDistribution.DataSource).Count; i++)
                {
                    // A negative row handle for source index i means that record is filtered out;
                    // for example, 5 records with handles 0, -1, 1, -1, 2 copy records 0, 2 and 4.
                    if (gridViewAgentDistribution.GetRowHandle(i) >= 0)
                        currentDataGrid.Add(((MachineStates)gridViewAgentDistribution.DataSource)[i]);
                }
            }
            else
            {
                // With no filter, the data source collection itself is returned rather than a
                // copy.
                currentDataGrid = (MachineStates)gridViewAgentDistribution.DataSource;
            }
            return currentDataGrid;
        }

        /// <summary>
        /// Left and right clicks update the selection; a right click also opens the popup menu
        /// built from the current action lists.
        /// </summary>
        private void gridControlAgentDistribution_MouseClick(object sender, MouseEventArgs e)
        {
            if (popupMenuAction == null)
            {
                return;
            }

            GridHitInfo hitInfo = gridViewAgentDistribution.CalcHitInfo(e.Location);
            // A click on empty grid space, outside rows and the group, filter and column panels,
            // clears the selection.
            if (!(hitInfo.InRow || hitInfo.InGroupPanel || hitInfo.InFilterPanel || hitInfo.InColumnPanel))
            {
                gridViewAgentDistribution.ClearSelection();
            }

            // Handle ctrl key
            if (hitInfo.InRow)
            {
                // Re-applies the clicked row's current selection state after the grid's own click
                // handling.
                if (gridViewAgentDistribution.IsRowSelected(hitInfo.RowHandle))
                {
                    gridViewAgentDistribution.SelectRow(hitInfo.RowHandle);
                }
                else
                {
                    gridViewAgentDistribution.UnselectRow(hitInfo.RowHandle);
                }
            }

            if (e.Button == MouseButtons.Right)
            {
                // Rebuilds the popup each time in a fixed order: config actions, view, predefined
                // filters, print, then selected objects.
                popupMenuAction.ClearLinks();
                BarManagerHelper.AddPopupMenuItems(popupMenuAction, _AgentDistributionConfig.GetActionMenuItems());
                BarManagerHelper.AddPopupMenuItems(popupMenuAction, _ViewActions);
                BarManagerHelper.AddPopupMenuItems(popupMenuAction, _PredefinedFilterActions);
                BarManagerHelper.AddPopupMenuItems(popupMenuAction, _PrintActions);
                BarManagerHelper.AddPopupMenuItems(popupMenuAction, _SelectedObjectActions);
                popupMenuAction.ShowPopup(Control.MousePosition);
            }
        }
        #endregion

        #region Refresh

        public override bool SupportRefresh
        {
            get { return true; }
        }

        /// <summary>
        /// Fetches the auto mode and fresh data, rebinds the current view, restores the tree focus
        /// and updates the collapsed selection panel; errors go to the exception dialog.
        /// </summary>
        public override void RefreshView()
        {
            try
            {
                using (new HourGlass())
                {
                    // Retrieve the automatic mode property
                    _UserLockServer.AgentDistributionProperties.GetInfo(
                        AgentDistributionProperties.PropertyList.AutoMode);

                    // Execute UserLockService - AgentDistribution
                    _UserLockServer.Refresh(ServerDataElement.AgentDistribution);
                    // Remembered by node Id so focus can be restored after GetFilter rebuilds the
                    // panel; stays -1 when no node was focused.
                    int lastFocusedNodeId = -1;
                    // Refresh Tree
                    if (treeListView.FocusedNode != null)
                    {
                        lastFocusedNodeId = treeListView.FocusedNode.Id;
                    }

                    // Rebinds the grid to the marked view so the refreshed collection is shown.
                    GetFilter(GetCurrentNavBarItem());
                    treeListView.SetFocusedNode(treeListView.FindNodeByID(lastFocusedNodeId));

                    // Hide the selection panel if an agent is already installed
                    splitContainerMain1.Panel1Collapsed = UserLockGlobal.CheckAgentAlreadyUsed(_UserLockServer);

                }
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }
        #endregion

        #region Statistics

        /// <summary>
        /// Shows the installed-agent count and the distinct-computer count of the bound collection.
        /// </summary>
        private void UpdateStatistics()
        {
            var machineStates =
                (MachineStates) gridControlAgentDistribution.DataSource;
            int agentInstalled = 0;
            // Keys deduplicate machine names: rows A (installed), A (not installed) and B
            // (installed) give 2 installed agents on 2 computers.
            var machineList = new SortedList<string, bool>();
            foreach (MachineState machineState in machineStates)
            {
                if (machineState.AgentStatus == AgentStatus.Installed)
                {
                    agentInstalled++;
                }
                machineList[machineState.MachineName] = true;
            }
            Global.ConfigForm.ControlStatistics = string.Format(Resources.InstalledAgentsComputers, agentInstalled,
                                                                machineList.Count);
        }

        #endregion

        #region Design of the datagrid

        //Design de la datagrid
        private void gridViewAgentDistribution_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Dates on or before 1900-01-01 in the three date columns are shown as blank, so unset
            // values such as DateTime.MinValue show no date.
            if (e.Column.FieldName == "LastCheckTime" || e.Column.FieldName == "LastSuccess" || e.Column.FieldName == "LastAgentActivity")
            {
                if (e.Value is DateTime && ((DateTime)e.Value) <= new DateTime(1900, 1, 1))
                {
                    e.DisplayText = string.Empty;
                }
            }
        }

        #endregion

        #region Tool tip for the agent column

        /// <summary>
        /// Supplies a tooltip only over agent status cells whose status is WaitingReboot or
        /// CorruptedInstall.
        /// </summary>
        private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != gridControlAgentDistribution)
                return;

            // Only the view under the mouse is checked; other views return early.
            var grid = gridControlAgentDistribution.GetViewAt(e.ControlMousePosition) as GridView;
            if (grid == null)
                return;

            GridHitInfo hitInfo = grid.CalcHitInfo(e.ControlMousePosition);

            // "colAgentStatus" is that column's FieldName, set in InitializeComponent, not a data
            // property name.
            if (hitInfo.InRowCell != true || hitInfo.Column.FieldName != "colAgentStatus")
                return;

            var machineState = (MachineState)grid.GetRow(hitInfo.RowHandle);
            if (machineState == null)
                return;

            // The tooltip key ties it to this row and column, and the message shows the translated
            // status.
            if (machineState.AgentStatus == AgentStatus.WaitingReboot || machineState.AgentStatus == AgentStatus.CorruptedInstall)
                e.Info = new ToolTipControlInfo(new CellToolTipInfo(hitInfo.RowHandle, hitInfo.Column, "cell"),
                                                string.Format(Resources.WaitingForReboot, EnumTranlater.Translate(machineState.AgentStatus)));
        }
        #endregion

        /// <summary>
        /// Besides the base row-count update, this redraws the automatic-mode label from the cached
        /// AutoMode value; PrepareActionItems calls it directly as well.
        /// </summary>
        private void gridViewAgentDistribution_RowCountChanged(object sender, EventArgs e)
        {
            CustomGridView_RowCountChanged(sender, e);
            headerControl1.LabelTotalCount = headerControl1.LabelTotalCount;

            labelControlAutomaticMode.ToolTip = Resources.AgentDistributionAutoModeOffTooltip;
            if (_UserLockServer.AgentDistributionProperties.AutoMode)
            {
                // Green background with a bold ON while automatic mode is on, orange-red with a
                // bold OFF otherwise; the bold tag renders because the label allows HTML.
                labelControlAutomaticMode.BackColor = Color.FromArgb(123, 171, 19);
                labelControlAutomaticMode.Text = string.Format("{0} <b>{1}</b>", Resources.AutomaticMode, Resources.ON);
            }
            else
            {
                labelControlAutomaticMode.BackColor = Color.FromArgb(214, 82, 20);
                labelControlAutomaticMode.Text = string.Format("{0} <b>{1}</b>", Resources.AutomaticMode, Resources.OFF);
            }
        }

        /// <summary>
        /// The menu key opens the same popup as a right click, placed just below the focused cell.
        /// </summary>
        private void gridViewAgentDistribution_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Apps)
            {
                GridView gV = sender as GridView;
                Point p= new Point();
                // With no focused row, p stays at (0,0).
                if (gV.FocusedRowHandle > -1)
                {
                    GridViewInfo viewInfo = gV.GetViewInfo() as GridViewInfo;
                    GridCellInfo cI = viewInfo.GetGridCellInfo(gV.FocusedRowHandle, gV.FocusedColumn);
                    // Offsets the cell's bottom edge by the column header height before converting
                    // to screen coordinates.
                    p = this.PointToScreen(new Point(cI.Bounds.X, cI.Bounds.Y + cI.Bounds.Height + viewInfo.ColumnRowHeight));
                }

                popupMenuAction.ClearLinks();
                BarManagerHelper.AddPopupMenuItems(popupMenuAction, _AgentDistributionConfig.GetActionMenuItems());
                BarManagerHelper.AddPopupMenuItems(popupMenuAction, _ViewActions);
                BarManagerHelper.AddPopupMenuItems(popupMenuAction, _PredefinedFilterActions);
                BarManagerHelper.AddPopupMenuItems(popupMenuAction, _PrintActions);
                BarManagerHelper.AddPopupMenuItems(popupMenuAction, _SelectedObjectActions);
                popupMenuAction.ShowPopup(p);
            }
        }

        /// <summary>
        /// Toggles automatic mode for users with full rights. AutoMode is read from the server
        /// first, so the toggle acts on the server's current state and not on the cached label.
        /// </summary>
        private void labelControlAutomaticMode_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_PermissionReadOnly && _AgentDistributionConfig != null)
                {
                    _UserLockServer.AgentDistributionProperties.GetInfo(AgentDistributionProperties.PropertyList.AutoMode);
                    if (_UserLockServer.AgentDistributionProperties.AutoMode)
                    {
                        _AgentDistributionConfig.OnStopAutomaticMode(this, new EventArgs());
                    }
                    else
                    {
                        StartAutomaticMode(_AgentDistributionConfig);
                    }
                }
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        /// <summary>
        /// The argument must be an AgentDistributionConfig, because the cast throws for any other
        /// DocumentConfiguration. A null argument does nothing; otherwise the view is refreshed so
        /// the label and data show the new mode.
        /// </summary>
        public void StartAutomaticMode(DocumentConfiguration agentDistributionConfig)
        {
            if (agentDistributionConfig != null)
            {
                ((AgentDistributionConfig)agentDistributionConfig).OnStartAutomaticMode(this, new EventArgs());
                RefreshView();
            }
        }

        /// <summary>
        /// The no-agent headband's auto-install button starts automatic mode through the same path
        /// as the label.
        /// </summary>
        protected override void headbandNoAgentControl1_OnClickButtonAutoInstall(object sender, EventArgs e)
        {
            StartAutomaticMode(_AgentDistributionConfig);
        }

        /// <summary>
        /// Keeps the automatic-mode label 10 pixels from the control's right edge when the panel
        /// resizes, leaving its vertical position unchanged.
        /// </summary>
        private void splitContainerMain2_Panel1_Resize(object sender, EventArgs e)
        {
            labelControlAutomaticMode.Location = new Point(Width - labelControlAutomaticMode.Width - 10, labelControlAutomaticMode.Location.Y); 
        }

        #region Component Designer generated code

        private IContainer components;
        private SplitContainerControl splitContainerControlAgent;
        private TreeList treeListView;
        private CustomGridControl gridControlAgentDistribution;
        private CustomGridView gridViewAgentDistribution;
        private GridView gridView2;
        private BindingSource machineStatesBindingSource3;
        private GridColumn colMachineName;
        private GridColumn colAgentStatus;
        private GridColumn colAgentVersion;
        private GridColumn colIsServer;
        private GridColumn colLastCheckTime;
        private GridColumn colLastCheckStatus;
        /// <summary>
        /// Bound to OrganisationalUnit. Its filter is the one the tree sets and UpdateAgentList
        /// stores, and it is hidden while the tree is shown.
        /// </summary>
        private GridColumn colOrganisationalUnit;
        private TreeListColumn treeListColumnADTree;
        private GridColumn colBuilding;
        private GridColumn colRoom;
        private GridColumn colAgentType;
        private GridColumn gridColumnImage;
        private RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private PopupMenu popupMenuAction;
        private ImageCollection imageCollection1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemComboBox repositoryItemComboBox1;
        private TreeListColumn treeListColumnADPath;
        private ToolTipController toolTipController1;
        private GridColumn colLastSuccess;
        private GridColumn gridColumnIpAddress;
        private GridColumn gridColumnIpMask;
        private GridColumn gridColumnMacAddress;
        private GridColumn gridColumnLastAgentActivity;
        private GridColumn gridColumnErrorReason;
        private GridColumn colLastCheckStatut_ErrorReason;
        private LabelControl labelControlAutomaticMode;

        /// <summary>
        /// Disposes the designer container along with the components it owns, then lets the base
        /// class dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: the grid is read-only, multi-select and sorted by machine name
        /// ascending, with an always-visible find panel. The unbound string columns are filled by
        /// CustomUnboundColumnData, and the grid, tree, tooltip, label and Load events are wired to
        /// the handlers in this class. The selection panel starts collapsed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AgentDistributionControl));
            this.splitContainerControlAgent = new SplitContainerControl();
            this.treeListView = new TreeList();
            this.treeListColumnADTree = new TreeListColumn();
            this.treeListColumnADPath = new TreeListColumn();
            this.gridControlAgentDistribution = new CustomGridControl();
            this.machineStatesBindingSource3 = new BindingSource(this.components);
            this.gridViewAgentDistribution = new CustomGridView();
            this.gridColumnImage = new GridColumn();
            this.repositoryItemImageComboBox1 = new RepositoryItemImageComboBox();
            this.imageCollection1 = new ImageCollection(this.components);
            this.colMachineName = new GridColumn();
            this.colAgentType = new GridColumn();
            this.colAgentStatus = new GridColumn();
            this.colAgentVersion = new GridColumn();
            this.colLastCheckStatut_ErrorReason = new GridColumn();
            this.colLastCheckStatus = new GridColumn();
            this.gridColumnErrorReason = new GridColumn();
            this.colIsServer = new GridColumn();
            this.colLastCheckTime = new GridColumn();
            this.colLastSuccess = new GridColumn();
            this.colBuilding = new GridColumn();
            this.colRoom = new GridColumn();
            this.colOrganisationalUnit = new GridColumn();
            this.gridColumnIpAddress = new GridColumn();
            this.gridColumnIpMask = new GridColumn();
            this.gridColumnMacAddress = new GridColumn();
            this.gridColumnLastAgentActivity = new GridColumn();
            this.repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            this.repositoryItemComboBox1 = new RepositoryItemComboBox();
            this.toolTipController1 = new ToolTipController(this.components);
            this.gridView2 = new GridView();
            this.popupMenuAction = new PopupMenu(this.components);
            this.labelControlAutomaticMode = new LabelControl();
            ((ISupportInitialize)(this.imageCollectionTreeViewNew)).BeginInit();
            ((ISupportInitialize)(this.imageCollectionTreeView)).BeginInit();
            ((ISupportInitialize)(this.splitContainerMain2)).BeginInit();
            this.splitContainerMain2.Panel1.SuspendLayout();
            this.splitContainerMain2.Panel2.SuspendLayout();
            this.splitContainerMain2.SuspendLayout();
            ((ISupportInitialize)(this.splitContainerMain1)).BeginInit();
            this.splitContainerMain1.Panel2.SuspendLayout();
            this.splitContainerMain1.SuspendLayout();
            ((ISupportInitialize)(this.styleControllerBold)).BeginInit();
            ((ISupportInitialize)(this.styleControllerSmall)).BeginInit();
            ((ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((ISupportInitialize)(this.splitContainerControlAgent)).BeginInit();
            this.splitContainerControlAgent.SuspendLayout();
            ((ISupportInitialize)(this.treeListView)).BeginInit();
            ((ISupportInitialize)(this.gridControlAgentDistribution)).BeginInit();
            ((ISupportInitialize)(this.machineStatesBindingSource3)).BeginInit();
            ((ISupportInitialize)(this.gridViewAgentDistribution)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((ISupportInitialize)(this.gridView2)).BeginInit();
            ((ISupportInitialize)(this.popupMenuAction)).BeginInit();
            this.SuspendLayout();
            // 
            // imageCollectionTreeViewNew
            // 
            this.imageCollectionTreeViewNew.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("imageCollectionTreeViewNew.ImageStream")));
            // 
            // imageCollectionTreeView
            // 
            this.imageCollectionTreeView.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("imageCollectionTreeView.ImageStream")));
            // 
            // splitContainerMain2
            // 
            this.splitContainerMain2.Panel1.Controls.Add(this.labelControlAutomaticMode);
            this.splitContainerMain2.Panel1.Resize += new EventHandler(this.splitContainerMain2_Panel1_Resize);
            this.splitContainerMain2.Panel2.Controls.Add(this.splitContainerControlAgent);
            resources.ApplyResources(this.splitContainerMain2, "splitContainerMain2");
            // 
            // splitContainerMain1
            // 
            resources.ApplyResources(this.splitContainerMain1, "splitContainerMain1");
            this.splitContainerMain1.Panel1Collapsed = true;
            // 
            // headerControl1
            // 
            this.headerControl1.Appearance.BackColor = ((Color)(resources.GetObject("headerControl1.Appearance.BackColor")));
            this.headerControl1.Appearance.Options.UseBackColor = true;
            // 
            // splitContainerControlAgent
            // 
            resources.ApplyResources(this.splitContainerControlAgent, "splitContainerControlAgent");
            this.splitContainerControlAgent.Name = "splitContainerControlAgent";
            this.splitContainerControlAgent.Panel1.Controls.Add(this.treeListView);
            resources.ApplyResources(this.splitContainerControlAgent.Panel1, "splitContainerControlAgent.Panel1");
            this.splitContainerControlAgent.Panel2.Controls.Add(this.gridControlAgentDistribution);
            resources.ApplyResources(this.splitContainerControlAgent.Panel2, "splitContainerControlAgent.Panel2");
            this.splitContainerControlAgent.SplitterPosition = 178;
            // 
            // treeListView
            // 
            this.treeListView.Columns.AddRange(new TreeListColumn[] {
            this.treeListColumnADTree,
            this.treeListColumnADPath});
            resources.ApplyResources(this.treeListView, "treeListView");
            this.treeListView.Name = "treeListView";
            this.treeListView.OptionsBehavior.Editable = false;
            this.treeListView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.treeListView.OptionsSelection.InvertSelection = true;
            this.treeListView.OptionsView.ShowFocusedFrame = false;
            this.treeListView.OptionsView.ShowHorzLines = false;
            this.treeListView.OptionsView.ShowIndicator = false;
            this.treeListView.OptionsView.ShowVertLines = false;
            this.treeListView.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.treeListView_FocusedNodeChanged);
            // 
            // treeListColumnADTree
            // 
            resources.ApplyResources(this.treeListColumnADTree, "treeListColumnADTree");
            this.treeListColumnADTree.FieldName = "treeListColumnADTree";
            this.treeListColumnADTree.Name = "treeListColumnADTree";
            // 
            // treeListColumnADPath
            // 
            resources.ApplyResources(this.treeListColumnADPath, "treeListColumnADPath");
            this.treeListColumnADPath.FieldName = "ADPath";
            this.treeListColumnADPath.Name = "treeListColumnADPath";
            // 
            // gridControlAgentDistribution
            // 
            this.gridControlAgentDistribution.DataSource = this.machineStatesBindingSource3;
            resources.ApplyResources(this.gridControlAgentDistribution, "gridControlAgentDistribution");
            this.gridControlAgentDistribution.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlAgentDistribution.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlAgentDistribution.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControlAgentDistribution.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlAgentDistribution.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlAgentDistribution.MainView = this.gridViewAgentDistribution;
            this.gridControlAgentDistribution.Name = "gridControlAgentDistribution";
            this.gridControlAgentDistribution.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemImageComboBox1,
            this.repositoryItemTextEdit1,
            this.repositoryItemComboBox1});
            this.gridControlAgentDistribution.ToolTipController = this.toolTipController1;
            this.gridControlAgentDistribution.ViewCollection.AddRange(new BaseView[] {
            this.gridViewAgentDistribution,
            this.gridView2});
            this.gridControlAgentDistribution.MouseClick += new MouseEventHandler(this.gridControlAgentDistribution_MouseClick);
            // 
            // machineStatesBindingSource3
            // 
            this.machineStatesBindingSource3.DataSource = typeof(MachineStates);
            // 
            // gridViewAgentDistribution
            // 
            this.gridViewAgentDistribution.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridViewAgentDistribution.Appearance.HeaderPanel.TextOptions.WordWrap = WordWrap.Wrap;
            this.gridViewAgentDistribution.BorderStyle = BorderStyles.NoBorder;
            this.gridViewAgentDistribution.ColumnPanelRowHeight = 45;
            this.gridViewAgentDistribution.Columns.AddRange(new GridColumn[] {
            this.gridColumnImage,
            this.colMachineName,
            this.colAgentType,
            this.colAgentStatus,
            this.colAgentVersion,
            this.colLastCheckStatut_ErrorReason,
            this.colLastCheckStatus,
            this.gridColumnErrorReason,
            this.colIsServer,
            this.colLastCheckTime,
            this.colLastSuccess,
            this.colBuilding,
            this.colRoom,
            this.colOrganisationalUnit,
            this.gridColumnIpAddress,
            this.gridColumnIpMask,
            this.gridColumnMacAddress,
            this.gridColumnLastAgentActivity});
            this.gridViewAgentDistribution.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            this.gridViewAgentDistribution.GridControl = this.gridControlAgentDistribution;
            this.gridViewAgentDistribution.Images = this.imageCollection1;
            this.gridViewAgentDistribution.Name = "gridViewAgentDistribution";
            this.gridViewAgentDistribution.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            this.gridViewAgentDistribution.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            this.gridViewAgentDistribution.OptionsBehavior.Editable = false;
            this.gridViewAgentDistribution.OptionsFind.AlwaysVisible = true;
            this.gridViewAgentDistribution.OptionsFind.ShowCloseButton = false;
            this.gridViewAgentDistribution.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewAgentDistribution.OptionsSelection.MultiSelect = true;
            this.gridViewAgentDistribution.OptionsView.ColumnAutoWidth = false;
            this.gridViewAgentDistribution.OptionsView.GroupDrawMode = GroupDrawMode.Office2003;
            this.gridViewAgentDistribution.OptionsView.ShowGroupPanel = false;
            this.gridViewAgentDistribution.OptionsView.ShowIndicator = false;
            this.gridViewAgentDistribution.RowHeight = 24;
            this.gridViewAgentDistribution.SortInfo.AddRange(new GridColumnSortInfo[] {
            new GridColumnSortInfo(this.colMachineName, ColumnSortOrder.Ascending)});
            this.gridViewAgentDistribution.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewAgentDistribution_SelectionChanged);
            this.gridViewAgentDistribution.ColumnFilterChanged += new EventHandler(this.gridViewAgentDistribution_ColumnFilterChanged);
            this.gridViewAgentDistribution.CustomFilterDialog += new CustomFilterDialogEventHandler(this.gridViewAgentDistribution_CustomFilterDialog);
            this.gridViewAgentDistribution.CustomUnboundColumnData += new CustomColumnDataEventHandler(this.gridViewAgentDistribution_CustomUnboundColumnData);
            this.gridViewAgentDistribution.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(this.gridViewAgentDistribution_CustomColumnDisplayText);
            this.gridViewAgentDistribution.KeyDown += new KeyEventHandler(this.gridViewAgentDistribution_KeyDown);
            this.gridViewAgentDistribution.RowCountChanged += new EventHandler(this.gridViewAgentDistribution_RowCountChanged);
            // 
            // gridColumnImage
            // 
            this.gridColumnImage.ColumnEdit = this.repositoryItemImageComboBox1;
            resources.ApplyResources(this.gridColumnImage, "gridColumnImage");
            this.gridColumnImage.Name = "gridColumnImage";
            this.gridColumnImage.OptionsColumn.AllowEdit = false;
            this.gridColumnImage.OptionsColumn.FixedWidth = true;
            this.gridColumnImage.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repositoryItemImageComboBox1
            // 
            resources.ApplyResources(this.repositoryItemImageComboBox1, "repositoryItemImageComboBox1");
            this.repositoryItemImageComboBox1.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox1.Buttons"))))});
            this.repositoryItemImageComboBox1.Items.AddRange(new ImageComboBoxItem[] {
            new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items"), resources.GetObject("repositoryItemImageComboBox1.Items1"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items2"))))});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            this.repositoryItemImageComboBox1.SmallImages = this.imageCollection1;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // colMachineName
            // 
            resources.ApplyResources(this.colMachineName, "colMachineName");
            this.colMachineName.FieldName = "MachineName";
            this.colMachineName.Name = "colMachineName";
            this.colMachineName.OptionsColumn.ReadOnly = true;
            // 
            // colAgentType
            // 
            resources.ApplyResources(this.colAgentType, "colAgentType");
            this.colAgentType.FieldName = "colAgentType";
            this.colAgentType.Name = "colAgentType";
            this.colAgentType.UnboundType = UnboundColumnType.String;
            // 
            // colAgentStatus
            // 
            resources.ApplyResources(this.colAgentStatus, "colAgentStatus");
            this.colAgentStatus.FieldName = "colAgentStatus";
            this.colAgentStatus.Name = "colAgentStatus";
            this.colAgentStatus.OptionsColumn.ReadOnly = true;
            this.colAgentStatus.UnboundType = UnboundColumnType.String;
            // 
            // colAgentVersion
            // 
            resources.ApplyResources(this.colAgentVersion, "colAgentVersion");
            this.colAgentVersion.FieldName = "AgentVersion";
            this.colAgentVersion.Name = "colAgentVersion";
            this.colAgentVersion.OptionsColumn.ReadOnly = true;
            // 
            // colLastCheckStatut_ErrorReason
            // 
            resources.ApplyResources(this.colLastCheckStatut_ErrorReason, "colLastCheckStatut_ErrorReason");
            this.colLastCheckStatut_ErrorReason.FieldName = "colLastCheckStatut_ErrorReason";
            this.colLastCheckStatut_ErrorReason.Name = "colLastCheckStatut_ErrorReason";
            this.colLastCheckStatut_ErrorReason.UnboundType = UnboundColumnType.String;
            // 
            // colLastCheckStatus
            // 
            resources.ApplyResources(this.colLastCheckStatus, "colLastCheckStatus");
            this.colLastCheckStatus.FieldName = "colLastCheckStatus";
            this.colLastCheckStatus.Name = "colLastCheckStatus";
            this.colLastCheckStatus.OptionsColumn.ReadOnly = true;
            this.colLastCheckStatus.UnboundType = UnboundColumnType.String;
            // 
            // gridColumnErrorReason
            // 
            resources.ApplyResources(this.gridColumnErrorReason, "gridColumnErrorReason");
            this.gridColumnErrorReason.FieldName = "LastConnectionErrorReasonString";
            this.gridColumnErrorReason.Name = "gridColumnErrorReason";
            // 
            // colIsServer
            // 
            resources.ApplyResources(this.colIsServer, "colIsServer");
            this.colIsServer.FieldName = "colIsServer";
            this.colIsServer.Name = "colIsServer";
            this.colIsServer.OptionsColumn.ReadOnly = true;
            this.colIsServer.UnboundType = UnboundColumnType.String;
            // 
            // colLastCheckTime
            // 
            resources.ApplyResources(this.colLastCheckTime, "colLastCheckTime");
            this.colLastCheckTime.DisplayFormat.FormatString = "G";
            this.colLastCheckTime.DisplayFormat.FormatType = FormatType.DateTime;
            this.colLastCheckTime.FieldName = "LastCheckTime";
            this.colLastCheckTime.Name = "colLastCheckTime";
            this.colLastCheckTime.OptionsColumn.ReadOnly = true;
            // 
            // colLastSuccess
            // 
            resources.ApplyResources(this.colLastSuccess, "colLastSuccess");
            this.colLastSuccess.DisplayFormat.FormatString = "G";
            this.colLastSuccess.DisplayFormat.FormatType = FormatType.DateTime;
            this.colLastSuccess.FieldName = "LastSuccess";
            this.colLastSuccess.Name = "colLastSuccess";
            // 
            // colBuilding
            // 
            resources.ApplyResources(this.colBuilding, "colBuilding");
            this.colBuilding.FieldName = "Building";
            this.colBuilding.Name = "colBuilding";
            // 
            // colRoom
            // 
            resources.ApplyResources(this.colRoom, "colRoom");
            this.colRoom.FieldName = "Room";
            this.colRoom.Name = "colRoom";
            // 
            // colOrganisationalUnit
            // 
            resources.ApplyResources(this.colOrganisationalUnit, "colOrganisationalUnit");
            this.colOrganisationalUnit.FieldName = "OrganisationalUnit";
            this.colOrganisationalUnit.Name = "colOrganisationalUnit";
            this.colOrganisationalUnit.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnIpAddress
            // 
            resources.ApplyResources(this.gridColumnIpAddress, "gridColumnIpAddress");
            this.gridColumnIpAddress.FieldName = "Ipv4Address";
            this.gridColumnIpAddress.Name = "gridColumnIpAddress";
            // 
            // gridColumnIpMask
            // 
            resources.ApplyResources(this.gridColumnIpMask, "gridColumnIpMask");
            this.gridColumnIpMask.FieldName = "Ipv4Mask";
            this.gridColumnIpMask.Name = "gridColumnIpMask";
            // 
            // gridColumnMacAddress
            // 
            resources.ApplyResources(this.gridColumnMacAddress, "gridColumnMacAddress");
            this.gridColumnMacAddress.FieldName = "MacAddress";
            this.gridColumnMacAddress.Name = "gridColumnMacAddress";
            // 
            // gridColumnLastAgentActivity
            // 
            resources.ApplyResources(this.gridColumnLastAgentActivity, "gridColumnLastAgentActivity");
            this.gridColumnLastAgentActivity.DisplayFormat.FormatString = "G";
            this.gridColumnLastAgentActivity.DisplayFormat.FormatType = FormatType.DateTime;
            this.gridColumnLastAgentActivity.FieldName = "LastAgentActivity";
            this.gridColumnLastAgentActivity.Name = "gridColumnLastAgentActivity";
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemComboBox1
            // 
            resources.ApplyResources(this.repositoryItemComboBox1, "repositoryItemComboBox1");
            this.repositoryItemComboBox1.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("repositoryItemComboBox1.Buttons"))))});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // toolTipController1
            // 
            this.toolTipController1.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridControlAgentDistribution;
            this.gridView2.Name = "gridView2";
            // 
            // popupMenuAction
            // 
            this.popupMenuAction.Name = "popupMenuAction";
            // 
            // labelControlAutomaticMode
            // 
            this.labelControlAutomaticMode.AllowHtmlString = true;
            resources.ApplyResources(this.labelControlAutomaticMode, "labelControlAutomaticMode");
            this.labelControlAutomaticMode.Appearance.ForeColor = ((Color)(resources.GetObject("labelControlAutomaticMode.Appearance.ForeColor")));
            this.labelControlAutomaticMode.Cursor = Cursors.Hand;
            this.labelControlAutomaticMode.Name = "labelControlAutomaticMode";
            this.labelControlAutomaticMode.Click += new EventHandler(this.labelControlAutomaticMode_Click);
            // 
            // AgentDistributionControl
            // 
            this.Appearance.BackColor = ((Color)(resources.GetObject("AgentDistributionControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = AutoScaleMode.None;
            this.Name = "AgentDistributionControl";
            resources.ApplyResources(this, "$this");
            this.Load += new EventHandler(this.AgentDistributionControl_Load);
            ((ISupportInitialize)(this.imageCollectionTreeViewNew)).EndInit();
            ((ISupportInitialize)(this.imageCollectionTreeView)).EndInit();
            this.splitContainerMain2.Panel1.ResumeLayout(false);
            this.splitContainerMain2.Panel1.PerformLayout();
            this.splitContainerMain2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainerMain2)).EndInit();
            this.splitContainerMain2.ResumeLayout(false);
            this.splitContainerMain1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainerMain1)).EndInit();
            this.splitContainerMain1.ResumeLayout(false);
            ((ISupportInitialize)(this.styleControllerBold)).EndInit();
            ((ISupportInitialize)(this.styleControllerSmall)).EndInit();
            ((ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((ISupportInitialize)(this.splitContainerControlAgent)).EndInit();
            this.splitContainerControlAgent.ResumeLayout(false);
            ((ISupportInitialize)(this.treeListView)).EndInit();
            ((ISupportInitialize)(this.gridControlAgentDistribution)).EndInit();
            ((ISupportInitialize)(this.machineStatesBindingSource3)).EndInit();
            ((ISupportInitialize)(this.gridViewAgentDistribution)).EndInit();
            ((ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((ISupportInitialize)(this.imageCollection1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((ISupportInitialize)(this.gridView2)).EndInit();
            ((ISupportInitialize)(this.popupMenuAction)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
