/*
 * Shows one server's sessions in two grids, one listing users and one listing machines, and
 * SessionViewMode decides which grid is visible. An optional tree of OUs filters the visible grid
 * on its OU column. Load refreshes the server data, restores the saved tree and OU state from
 * CurrentList, restores the grid layouts and builds the action panel. GetFilter then binds the
 * list that matches the checked predefined filter. Check boxes in an unbound column fill
 * _Selection, keyed by row handle, which drives the selected-sessions group with its logoff, lock,
 * reset, popup and command actions. LoadConfig and SaveConfig keep the view mode, filter name and
 * per-server lists in XML, and UnInit writes the grid layouts to the registry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Xml;
using ObtaTia.UserLockLibrary.Properties;
using ObtaTia.DocumentLibrary;
using ObtaTia.UserLockLibrary.Forms;
using ObtaTia.UserLockLibrary.ConfigurationSections;
using ObtaTia.UserLockLibrary.DatabaseManager;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraNavBar;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using System.Drawing;

namespace ObtaTia.UserLockLibrary.Controls
{
	/// <summary>
	/// Both grids sit in the same panel. Most members go through CurrentGridView,
	/// CurrentGridControl, ColumnOU and CurrentList, so one code path serves either mode as long as
	/// SessionViewMode is set first.
	/// </summary>
	public class UserSessionsControl : ServerItemControlBase
	{
		// ************************************
		// * Variables used for configuration *
		// ************************************
		string _NavBarXML;

		/// <summary>
		/// Select-all and unselect-all links on the action panel. PrepareActionItems recreates them
		/// and SelectUnSelectLink enables or disables them from the selection and row counts.
		/// </summary>
		NavBarItem _SelectAllLink;
		NavBarItem _UnselectAllLink;
		/// <summary>
		/// Links of the selected-sessions group. They are assigned only when
		/// AddActionsForSelectedObjects builds that group, which needs at least one checked
		/// session.
		/// </summary>
		NavBarItem _LogoffSessionLink;
		NavBarItem _LockSessionLink;
		NavBarItem _ResetSessionLink;
		NavBarItem _SendPopupSessionLink;
		/// <summary>
		/// The five predefined filter links. The active one is the link whose SmallImageIndex is
		/// not -1, and each link's Name is the key that GetFilter switches on.
		/// </summary>
		NavBarItem _NoCustomizedFilter;
		NavBarItem _FilterWithSessionsOnly;
		NavBarItem _FilterActiveSessionOnly;
		NavBarItem _FilterComputerUnavailableOnly;
		NavBarItem _FilterWithMoreOneSessionOnly;
		/// <summary>
		/// Group captioned with the focused row's name. PrepareActionItems sets it to null so the
		/// next AddActionsForReportObject creates a new group; later focus changes rename and
		/// refill the same group.
		/// </summary>
		NavBarGroup _NavBarGroupReport;
		/// <summary>
		/// True when the connection has the read-only sessions right but not the full right. It
		/// disables the logoff, lock, reset and popup actions.
		/// </summary>
		bool _PermissionReadOnly;
		/// <summary>
		/// Backing field of SessionViewMode. The setter compares against it, so grid visibility
		/// only changes on a real switch.
		/// </summary>
		SessionViewMode _SessionViewMode;
		/// <summary>
		/// Set by SelectUnselectAll while it writes every row, so the per-row UpdateSelection calls
		/// skip the costly panel rebuild. A single rebuild follows at the end.
		/// </summary>
		bool _DisableSelectionUpdate;

		/// <summary>
		/// Image index of the check icon that marks the active predefined filter. It stays -1 until
		/// the constructor registers the image.
		/// </summary>
		int _OkFilterIconId = -1;
		/// <summary>
		/// Checked sessions keyed by grid row handle, with each Session stored under at most one
		/// key. Example: session A checked at handle 2 and then at handle 5 leaves only {5: A}.
		/// </summary>
		SortedList<int, object> _Selection = new SortedList<int, object>();
		/// <summary>
		/// Set of the distinct OU strings in the current data. Only the keys matter, because every
		/// value written is true; the set feeds CreateTreeNodes.
		/// </summary>
		SortedList<string, bool> _TreeViewNodeList = new SortedList<string, bool>();
		/// <summary>
		/// Each list holds the items of one action-panel section. The right-click and Apps-key
		/// popups are built from the same lists, so the panel and the menu offer the same commands.
		/// </summary>
		List<ActionMenuItem> _ViewActions = new List<ActionMenuItem>();
		List<ActionMenuItem> _PredefinedFilterActions = new List<ActionMenuItem>();
		List<ActionMenuItem> _PrintActions = new List<ActionMenuItem>();
		List<ActionMenuItem> _SelectedObjectActions = new List<ActionMenuItem>();
		List<ActionMenuItem> _FocusedObjectActions = new List<ActionMenuItem>();

		/// <summary>
		/// No server is passed here, so none of the server-dependent setup done by the other
		/// constructor runs.
		/// </summary>
		public UserSessionsControl()
		{
			InitializeComponent();
		}
		#region INIT
		public UserSessionsControl(UserLockServer userLockServer)
			: base(userLockServer)
		{
			InitializeComponent();

			// Assigned through the property, so grid visibility and the form's view caption are
			// updated when this differs from the field's starting value. LoadConfig may switch it
			// later.
			SessionViewMode = SessionViewMode.ByUsers;

			//Remove the panel
			splitContainerControlTreeView.PanelVisibility = SplitPanelVisibility.Panel2;

			// Registered once. Its index is compared with each link's SmallImageIndex to tell
			// which predefined filter is active.
			_OkFilterIconId = ActionPanelHelper.AddActionImage("NavBar_Selection.png");

			//Initialize image collections
			treeListView.SelectImageList = imageCollectionTreeViewNew;
			
			//Popup menu use the 'global' BarManager
			popupMenuActions.Manager = BarManagerHelper.BarManager;

			//Format the SourceType column depending on EnumDefinition
			colSessionType.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			// Both session-type columns display through the custom formatter. FilterMode
			// DisplayText makes filtering match the translated text rather than the raw enum
			// value.
			colSessionType.DisplayFormat.Format = new EnumTranlater.SessionTypeFormatter();
			colSessionType.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;

			colSessionType2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colSessionType2.DisplayFormat.Format = new EnumTranlater.SessionTypeFormatter();
			colSessionType2.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;

			//Initialize the RepositoryItemImageComboBox
			repositoryItemImageComboBoxUserStatus.Items.Clear();
			// Replaces the designer items with one item per UserStatus value. Each item gets a
			// translated caption and uses the numeric value as its image index.
			foreach (UserStatus eEventSource in Enum.GetValues(typeof(UserStatus)))
			{
				repositoryItemImageComboBoxUserStatus.Items.Add(new ImageComboBoxItem(EnumTranlater.Translate(eEventSource), eEventSource, (int)eEventSource));
			}

			repositoryItemImageComboBoxIAP.Items.Clear();
			foreach (IAP ia in Enum.GetValues(typeof(IAP)))
			{
				// Here the item value is the enum name string (ia.ToString()), so a cell shows
				// this item only when its value equals that name.
				repositoryItemImageComboBoxIAP.Items.Add(new ImageComboBoxItem(EnumTranlater.Translate(ia), ia.ToString(), (int)ia));
			}

			// Both grids fill the same area; only the one matching SessionViewMode is visible.
			gridControlMachineSessions.Dock = DockStyle.Fill;
			gridControlUserSessions.Dock = DockStyle.Fill;				
			// In either grid, a change in row count clears the selection through
			// CustomGridView_RowCountChanged.
			gridViewMachineSessions.RowCountChanged += CustomGridView_RowCountChanged;
			gridViewUserSessions.RowCountChanged += CustomGridView_RowCountChanged;

			// A connection that has both rights is not read-only; only the read right without the
			// full right counts.
			_PermissionReadOnly = _ServerConnection.IsAllowed(UserLockRights.UserSessionsRO)
								&& !_ServerConnection.IsAllowed(UserLockRights.UserSessions);
		}

		#region AD TreeView Methods
		/// <summary>
		/// Collects the distinct OUs from the data of the current mode. It then shows or hides the
		/// tree panel as recorded for this server and builds the tree nodes only when the tree is
		/// shown. The OU column is hidden while the tree is shown, because the tree's node filter
		/// acts on that column.
		/// </summary>
		private void InitializeADTreeView()
		{
			//Capture all A.D Nodes
			_TreeViewNodeList.Clear();

			// Machine mode reads machine sessions; every other mode reads user sessions.
			if (_SessionViewMode == SessionViewMode.ByMachines)
			{
				foreach (ReportedMachineSession reportedMachineSession in _UserLockServer.MachineSessions)
				{
					// The indexer adds a new OU or overwrites an existing one, so each OU is kept
					// once.
					_TreeViewNodeList[reportedMachineSession.Ou] = true;
				}
			}
			else
			{
				foreach (ReportedUserSession reportedUserSession in _UserLockServer.UserSessions)
				{
					_TreeViewNodeList[reportedUserSession.Ou] = true;
				}
			}

			//To keep track that in the Grid view the column OU OR column BuildingDescription + colRoomDescription used
			//By following the V.6.1 specification, the job is simple, we just have to control the NavBar display AD Tree

			splitContainerControlTreeView.PanelVisibility = CurrentList[_UserLockServer.ServerName][0] == SplitPanelVisibility.Both.ToString() ?
				DevExpress.XtraEditors.SplitPanelVisibility.Both : DevExpress.XtraEditors.SplitPanelVisibility.Panel2;

			// CurrentList[server][0] holds the panel visibility as text, "Both" or "Panel2". It is
			// indexed without a ContainsKey check, so Load must already have added the entry for
			// this server.
			if (CurrentList[_UserLockServer.ServerName][0] == SplitPanelVisibility.Both.ToString())
			{
				CreateTreeNodes(_TreeViewNodeList, CurrentGridView, ColumnOU, treeListView, treeListColumnADTree.FieldName);
			}

			ColumnOU.Visible = CurrentList[_UserLockServer.ServerName][0] != SplitPanelVisibility.Both.ToString();
		}

		#endregion
		#endregion
		#region BaseControls
		/// <summary>
		/// Does nothing when there is no server. Otherwise, under an hourglass, it reloads
		/// sessions, reapplies the saved tree and OU state, restores the grid layouts, builds the
		/// actions, restores the filter choice and binds the data. Any exception is shown to the
		/// user rather than passed on.
		/// </summary>
		private void UserSessionsControl_Load(object sender, EventArgs e)
		{
			try
			{
				if (_UserLockServer == null) return;

				ObtaTia.DocumentLibrary.Global.LaunchPluginSurvey("UL_USER_SESSIONS_DISPLAY");

				using (HourGlass hgGlass = new HourGlass())
				{
					splitContainerMain1.Panel1Collapsed = UserLockGlobal.CheckAgentAlreadyUsed(_UserLockServer);

					//Refresh the list , in case the list was opened , then minimize, then restore from Task Bar
					//Then the list inside the controls will be stale, need to repopulate them
					_UserLockServer.Refresh(ServerDataElement.UserSessions);

					#region Used to configure ActiveFilter to navigate into the grid
					// The saved tree visibility and OU filter are applied only when this server
					// already has an entry in the list for the current mode.
					if (CurrentList.ContainsKey(_UserLockServer.ServerName))
					{
						//To keep track that in the Grid view the column OU ++
						splitContainerControlTreeView.PanelVisibility = CurrentList[_UserLockServer.ServerName][0] == SplitPanelVisibility.Both.ToString() ?
							DevExpress.XtraEditors.SplitPanelVisibility.Both : DevExpress.XtraEditors.SplitPanelVisibility.Panel2;

						// Index 1 holds the OU last picked in the tree; an empty string means no
						// OU filter.
						if (!string.IsNullOrEmpty(CurrentList[_UserLockServer.ServerName][1]))
						{
							// Builds criteria of the form ([Ou] = 'value') and strips single
							// quotes from the value so they cannot end the quoted literal early.
							// Example: a saved value R'D gives ([Ou] = 'RD'), while the filter's
							// display text keeps R'D.
							ColumnFilterInfo gridViewFilter = new ColumnFilterInfo(
								string.Format("([{0}] = '{1}')", ColumnOU.FieldName, CurrentList[_UserLockServer.ServerName][1].Replace("'", "")),
								"", CurrentList[_UserLockServer.ServerName][1], ColumnFilterType.Custom);

							CurrentGridView.ActiveFilter.Add(ColumnOU, gridViewFilter);
						}
					}
					// Not only on the first visit: the other view's entry is missing when the lists
					// were saved after DestroyHandle cleared _MachineList (Mono closes the
					// controls before the main form's FormClosed saves them).
					{
						// Adds default entries for both modes (tree hidden, no OU) when they are
						// absent and keeps any existing entries. Later code indexes CurrentList by
						// server name without checking.
						if (!_MachineList.ContainsKey(_UserLockServer.ServerName))
						{
							_MachineList.Add(_UserLockServer.ServerName, new[] { SplitPanelVisibility.Panel2.ToString(), string.Empty });
						}

						if (!_UserList.ContainsKey(_UserLockServer.ServerName))
						{
							_UserList.Add(_UserLockServer.ServerName, new[] { SplitPanelVisibility.Panel2.ToString(), string.Empty });
						}
					}
					#endregion

					// Layout keys differ per server and per mode, so each grid restores its own
					// column layout.
					gridViewUserSessions.RestoreLayoutFromRegistry(
						string.Format(@"HKEY_CURRENT_USER\Software\ObtaTia\{0}\{2}\{1}\SessionsByUser", Global.ApplicationName, UserLockServer.ServerName, Global.GridViewLayoutsKey));

					gridViewMachineSessions.RestoreLayoutFromRegistry(
						string.Format(@"HKEY_CURRENT_USER\Software\ObtaTia\{0}\{2}\{1}\SessionsByMachine", Global.ApplicationName, UserLockServer.ServerName, Global.GridViewLayoutsKey));

					// Order matters. PrepareActionItems creates the five filter links,
					// SetCurrentNavBarItem dereferences them to put the icon on the saved filter,
					// and GetCurrentNavBarItem then reads that icon back to choose what to bind.
					PrepareActionItems();

					SetCurrentNavBarItem(_NavBarXML);

					// GetFilter rebinds the data, rebuilds the tree and calls PrepareActionItems
					// again, so the panel reflects the newly bound rows.
					GetFilter(GetCurrentNavBarItem());

					// The cast expects GetMainNodeConfig to return a UserSessionsConfig.
					headerControl1.LabelControlName = (GetMainNodeConfig() as UserSessionsConfig).Title;
				}
			}
			catch (System.Exception exc)
			{
				ObtaTia.DocumentLibrary.Global.DisplayException(exc);
			}
		}

		/// <summary>
		/// Saves both grid layouts under the same per-server keys that Load restores from. Nothing
		/// is saved when no server is set.
		/// </summary>
		public override void UnInit()
		{
			if (UserLockServer != null)
			{
				gridViewUserSessions.SaveLayoutToRegistry(
					string.Format(@"HKEY_CURRENT_USER\Software\ObtaTia\{0}\{2}\{1}\SessionsByUser", Global.ApplicationName, UserLockServer.ServerName, Global.GridViewLayoutsKey));

				gridViewMachineSessions.SaveLayoutToRegistry(
					string.Format(@"HKEY_CURRENT_USER\Software\ObtaTia\{0}\{2}\{1}\SessionsByMachine", Global.ApplicationName, UserLockServer.ServerName, Global.GridViewLayoutsKey));
			}
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed(e);
		}

		/// <summary>
		/// Rebuilds the whole action panel: the view group, the predefined filter group, the print
		/// group, a group for the focused row and, through UpdateSelection, a group for the checked
		/// sessions. It runs after most state changes, so the view mode, tree visibility,
		/// auto-filter row, focused row and _Selection must already be current.
		/// </summary>
		public override void PrepareActionItems()
		{
			// After clearing, every link field from an earlier build points to a removed link
			// until it is reassigned below.
			ActionPanelHelper.Clear();

			// Setup the links in the action panel from the command sets
			NavBarGroup navBarGroupView = ActionPanelHelper.AddActionGroup(Resources.View);

			//Action bar : View Group
			_ViewActions.Clear();
			_ViewActions.Add(new ActionMenuItem("Refresh", Resources.Refresh, OnRefresh, OnRefresh));

			GridView gridView = CurrentGridView;
			if ((_UserLockServer.ServerType != ServerMode.StandaloneTS) || (_UserLockServer.ServerCommandSetVersion.Major >= 0))
			{
				// The view action offered switches to the other mode.
				if (_SessionViewMode == SessionViewMode.ByUsers)
				{
					_ViewActions.Add(new ActionMenuItem("ViewByMachines", Resources.ViewByMachines, OnMachineView, OnMachineView));
				}
				else
				{
					_ViewActions.Add(new ActionMenuItem("ViewByUsers", Resources.ViewByUsers, OnUsersView, OnUsersView));
				}

				//Tree Action
				if (splitContainerControlTreeView.PanelVisibility == SplitPanelVisibility.Both)
				{
					_ViewActions.Add(new ActionMenuItem("Hide AD tree", Resources.HideADTree, OnHideTreeList, OnHideTreeList));

					gridView.ActiveFilter.Changed += ActiveFilter_Changed;
				}
				else
				{
					//Because we can't display a given hierarchy by machine, so we must force "Display AD tree"
					//And this special case, only happen when the server is V7 with service pack, install the schema extensions
					//It will return the data with UserLockComputers view layout instead of UserLockSessions view layout
					bool bNotEnable = _UserLockServer.ServerType == ServerMode.StandaloneTS &&
									  _SessionViewMode == SessionViewMode.ByMachines;

					// The display-tree action is disabled in machine mode on standalone servers.
					// Unsubscribing keeps ActiveFilter_Changed silent while the tree is hidden.
					_ViewActions.Add(new ActionMenuItem("Display AD tree", Resources.DisplayADTree, OnDisplayTreeList, OnDisplayTreeList, -1, !bNotEnable));
					gridView.ActiveFilter.Changed -= ActiveFilter_Changed;
				}
			}
			else
			{
				//Only V6 with the 'Groups Of Computers' mode enable will hit this condition, switch to Users view
				SessionViewMode = SessionViewMode.ByUsers;
			}

			//Disable auto filter
			if (gridView.OptionsView.ShowAutoFilterRow)
			{
				// The toggle offers the opposite of the current state of the focused grid's
				// auto-filter row.
				_ViewActions.Add(new ActionMenuItem("Disable auto filter", Resources.DisableAutoFilter, OnDisableAutoFilter, OnDisableAutoFilter));
			}
			else
			{
				_ViewActions.Add(new ActionMenuItem("Enable auto filter", Resources.EnableAutoFilter, OnEnableAutoFilter, OnEnableAutoFilter));
			}

			//ConfigItems
			ActionPanelHelper.PrepareConfigActions(navBarGroupView, _ViewActions);

			// These two items are added after PrepareConfigActions has run, so they go on the
			// panel here one by one. Their links are kept for SelectUnSelectLink, and _ViewActions
			// still carries them into the popup.
			ActionMenuItem actionMenuItem = new ActionMenuItem("Select all", Resources.SelectAll, OnSelectAll, OnSelectAll, -1);
			_ViewActions.Add(actionMenuItem);
			_SelectAllLink = ActionPanelHelper.AddActionItem(navBarGroupView, actionMenuItem);

			actionMenuItem = new ActionMenuItem("Unselect all", Resources.UnselectAll, OnUnselectAll, OnUnselectAll, -1);
			_ViewActions.Add(actionMenuItem);
			_UnselectAllLink = ActionPanelHelper.AddActionItem(navBarGroupView, actionMenuItem);
			// Sets their enabled state at once from the current selection and row count.
			SelectUnSelectLink();

			AddActionsForCustomizedFilter();			
			AddActionsForPrint();

			//Create the Navgroup associated to the current selection
			_NavBarGroupReport = null;

			// Builds the focused-row group for whichever row type the grid holds: a user row uses
			// its display name, a machine row its machine name. No group is built when no data row
			// is focused.
			ReportedUserSession reportedUserSession = gridView.GetRow(gridView.FocusedRowHandle) as ReportedUserSession;
			if (reportedUserSession != null)
			{
				AddActionsForReportObject(reportedUserSession.DisplayName);
			}
			else
			{
				ReportedMachineSession reportedMachineSession = gridView.GetRow(gridView.FocusedRowHandle) as ReportedMachineSession;
				if (reportedMachineSession != null)
				{
					AddActionsForReportObject(reportedMachineSession.MachineName);
				}
			}

			UpdateSelection();
			_SelectedObjectActions.Clear();
		}

		/// <summary>
		/// Adds one filter entry both to _PredefinedFilterActions, used by the popup, and to the
		/// panel group. The icon is set when its key equals currentFilter. The link's Name is set
		/// to the key, which GetFilter and SetCurrentNavBarItem compare against.
		/// </summary>
		NavBarItem AddPredefinedFilterAction(string filterName, string currentFilter, string displayName, NavBarGroup navBarGroupCustomizedFilter)
		{
			// The item's verb is the filter key; SetCurrentNavBarItem matches Verb against the
			// chosen key to move the icon in the popup list.
			_PredefinedFilterActions.Add(new ActionMenuItem(filterName, displayName, OnPredefinedFilter, OnNoCustomizedFilter, currentFilter.Equals(filterName)? _OkFilterIconId : -1));

			NavBarItem datasetBoxAction = ActionPanelHelper.AddActionItem(navBarGroupCustomizedFilter, _PredefinedFilterActions[_PredefinedFilterActions.Count - 1]);
			datasetBoxAction.Name = filterName;

			return datasetBoxAction;
		}

		/// <summary>
		/// Reads which filter was active before the old links are replaced. On the first build,
		/// while any of the first four link fields is still null, it falls back to
		/// "_NoCustomizedFilter".
		/// </summary>
		private void AddActionsForCustomizedFilter()
		{
			string currentFilter = "_NoCustomizedFilter";

			if ((_NoCustomizedFilter != null) && (_FilterWithSessionsOnly != null) && (_FilterActiveSessionOnly != null) && (_FilterComputerUnavailableOnly != null))
			{
				currentFilter = GetCurrentNavBarItem().Name;
			}

			NavBarGroup navBarGroupCustomizedFilter = ActionPanelHelper.AddActionGroup(Resources.PredefinedFilter);

			//Action bar : Predefined Filter
			_PredefinedFilterActions.Clear();

			_NoCustomizedFilter = AddPredefinedFilterAction("_NoCustomizedFilter", currentFilter, Resources.AllUsersComputers, navBarGroupCustomizedFilter);
			_FilterWithSessionsOnly = AddPredefinedFilterAction("_FilterWithSessionsOnly", currentFilter, Resources.OnlyUsersComputersWithSessions, navBarGroupCustomizedFilter);
			_FilterActiveSessionOnly = AddPredefinedFilterAction("_FilterActiveSessionOnly", currentFilter, Resources.OnlyActiveSessions, navBarGroupCustomizedFilter);
			// The unavailable-computers filter is disabled just below in machine mode on
			// standalone servers, and SetCurrentNavBarItem leaves its icon alone in that case.
			_FilterComputerUnavailableOnly = AddPredefinedFilterAction("_FilterComputerUnavailableOnly", currentFilter, Resources.OnlySessionsUnavailableComputers, navBarGroupCustomizedFilter);
			//Not supported on EWTS
			_FilterComputerUnavailableOnly.Enabled = !(_UserLockServer.ServerType == ServerMode.StandaloneTS && _SessionViewMode == SessionViewMode.ByMachines);				
			
			_FilterWithMoreOneSessionOnly = AddPredefinedFilterAction("_FilterWithMoreOneSessionOnly", currentFilter, Resources.UsersComputersWithMoreOneSession, navBarGroupCustomizedFilter);
		}

		/// <summary>
		/// The print group has a single action, and OnPrintDataGrid sends only the rows the grid
		/// currently shows.
		/// </summary>
		private void AddActionsForPrint()
		{
			_PrintActions.Clear();
			_PrintActions.Add(new ActionMenuItem("Print data grid", Resources.PrintDataGrid, OnPrintDataGrid, OnPrintDataGrid));
			ActionPanelHelper.PrepareActionGroup(Resources.Print , _PrintActions);
		}

		/// <summary>
		/// Removes the group at index 4, if one exists, as the previous selection group. It then
		/// returns early when any remaining group already has this caption, compared
		/// case-insensitively. Example: with one session checked, the caption is that session's
		/// text; if the focused-row group has the same caption, no selection group is built.
		/// </summary>
		private void AddActionsForSelectedObjects(string labelControlNameText)
		{
			//If last group are focussed Session , delete them , so we can keep three pre-defined task
			if (ActionPanelHelper.NavBarControl.Groups.Count >= 5)
			{
				ActionPanelHelper.NavBarControl.Groups.Remove(ActionPanelHelper.NavBarControl.Groups[4]);
			}

			for (int index = 0; index < ActionPanelHelper.NavBarControl.Groups.Count; index++)
			{
				if (string.Compare(labelControlNameText, ActionPanelHelper.NavBarControl.Groups[index].Caption, true) == 0)
				{
					return;
				}
			}

			// The list is refilled only when the group is rebuilt, so with nothing checked the
			// popup gets no selected-session commands.
			_SelectedObjectActions.Clear();
			if (_Selection.Count > 0)
			{
				// Build SelectedObject Actions
				_SelectedObjectActions.Add(new ActionMenuItem("Logoff", Resources.Logoff, OnLogoffSession, OnLogoffSession, false, !_PermissionReadOnly));
				_SelectedObjectActions.Add(new ActionMenuItem("Lock", Resources.Lock, OnLogockSession, OnLogockSession, false, !_PermissionReadOnly));
				_SelectedObjectActions.Add(new ActionMenuItem("Reset", Resources.Reset, OnResetSession, OnResetSession, false, !_PermissionReadOnly));

				// Add actions in action panel  
				NavBarGroup navBarGroupSelectedObjects = ActionPanelHelper.AddActionGroup(labelControlNameText);

				// The logoff link is made from its resource text and handler directly, while the
				// lock and reset links reuse their ActionMenuItems at indexes 1 and 2.
				_LogoffSessionLink = ActionPanelHelper.AddActionItem(navBarGroupSelectedObjects, Resources.Logoff, OnLogoffSession, -1, !_PermissionReadOnly);
				_LockSessionLink = ActionPanelHelper.AddActionItem(navBarGroupSelectedObjects, _SelectedObjectActions[1]);
				_ResetSessionLink = ActionPanelHelper.AddActionItem(navBarGroupSelectedObjects, _SelectedObjectActions[2]);

				// SendPopup is added after the first three items, so it sits at index 3 in the
				// list, matching the index used for its link.
				_SelectedObjectActions.Add(new ActionMenuItem("SendPopup", Resources.SendPopup, OnSendPopupSession, OnSendPopupSession, false, !_PermissionReadOnly));
				_SendPopupSessionLink = ActionPanelHelper.AddActionItem(navBarGroupSelectedObjects, _SelectedObjectActions[3]);

				//Command lines from the configuration
				foreach (ComputerCommand computerCommand in CommandSection.Commands)
				{
					// Each configured command becomes an item captioned with its name.
					// GetComputerCommand later finds the command by the clicked caption, and when
					// two commands share a name the first match is used.
					ActionMenuItem actionMenuItem = new ActionMenuItem(computerCommand.CommandName, computerCommand.CommandName, OnExecuteCommandLine, OnExecuteCommandLine, false);
					_SelectedObjectActions.Add(actionMenuItem);
					_SendPopupSessionLink = ActionPanelHelper.AddActionItem(navBarGroupSelectedObjects, actionMenuItem);
				}
			}
		}

		/// <summary>
		/// Builds the actions for the focused row. History is offered in both modes. User rows also
		/// get status history, consumed time and effective restrictions, and on connected
		/// non-standalone servers with command set 9 or later a block or unblock action chosen from
		/// the account's current state.
		/// </summary>
		private void AddActionsForReportObject(string displayName)
		{
			//Action bar : Ou ++
			_FocusedObjectActions.Clear();
			_FocusedObjectActions.Add(new ActionMenuItem("DisplayHistory", Resources.DisplaySessionHistory, OnHistoryReport, OnHistoryReport));

			if (CurrentGridView == gridViewUserSessions)
			{
				_FocusedObjectActions.Add(new ActionMenuItem("DisplayStatusHistory", Resources.DisplayStatusHistory, OnStatusHistoryReport, OnStatusHistoryReport));
				_FocusedObjectActions.Add(new ActionMenuItem("DisplayConsumedTime", Resources.DisplayConsumedTime, OnUserQuota, OnUserQuota));
				_FocusedObjectActions.Add(new ActionMenuItem("EffectiveRestriction", Resources.DisplayEffectiveRestrictions, OnDisplayEffectiveRestriction, OnDisplayEffectiveRestriction));

				if ((UserLockServer.ServerCommandSetVersion.Major >= 9) && UserLockServer.Connected &&  UserLockServer.ServerType != ServerMode.StandaloneTS)
				{
					// The block and unblock actions are disabled when the connection may only read
					// the protected accounts (their read-only right without the full one).
					bool bNotEnable = (_ServerConnection.IsAllowed(UserLockRights.ProtectedAccountsRO)
									&& !_ServerConnection.IsAllowed(UserLockRights.ProtectedAccounts));

					// The account is matched by FullName against the display name. No match means
					// the user is not yet protected, so Block is offered.
					ProtectedAccount protectedAccount = _UserLockServer.ProtectedAccounts.Find(pa => pa.FullName == displayName);
					if (protectedAccount != null)
					{
						// The block property is fetched before its locked flag is read, so the
						// choice reflects the server's current state.
						protectedAccount.GetInfo(ProtectedAccount.AccountPropertyList.BlockUser);
						if (protectedAccount.IsLockedByUserlock)
						{
							_FocusedObjectActions.Add(new ActionMenuItem("UnblockUser", Resources.UnblockUser, OnUnblockUser, OnUnblockUser, -1, !bNotEnable));
						}
						else
						{
							_FocusedObjectActions.Add(new ActionMenuItem("BlockUser", Resources.BlockUser, OnBlockUser, OnBlockUser, -1, !bNotEnable));
						}
					}
					else
					{
						_FocusedObjectActions.Add(new ActionMenuItem("BlockUser", Resources.BlockUser, OnBlockUser, OnBlockUser, -1, !bNotEnable));
					}
				}
			}

			// Right after PrepareActionItems the group is null and a new one is created. Later
			// focus changes rename the same group and rebuild its links, so it keeps its place in
			// the panel.
			if (_NavBarGroupReport == null)
			{
				//New object ++
				_NavBarGroupReport = ActionPanelHelper.PrepareActionGroup(displayName, _FocusedObjectActions);
			}
			else
			{
				//Just recreate the item , and the name
				_NavBarGroupReport.Caption = displayName;
				_NavBarGroupReport.ItemLinks.Clear();

				foreach (ActionMenuItem actionMenuItem in _FocusedObjectActions)
				{
					ActionPanelHelper.AddActionItem(_NavBarGroupReport, actionMenuItem);
				}
			}
		}
		#endregion
		#region Action Methods

		/// <summary>
		/// Display the UserSession in View by Machines
		/// </summary>
		private void OnMachineView(object sender, EventArgs e)
		{
			// Switching mode and then refreshing rebinds the newly visible grid through GetFilter
			// with the active filter.
			SessionViewMode = SessionViewMode.ByMachines;
			OnRefresh(sender, e);
			CurrentGridControl.Focus();
		}

		/// <summary>
		/// Display the UserSession in View by User
		/// </summary>
		private void OnUsersView(object sender, EventArgs e)
		{
			SessionViewMode = SessionViewMode.ByUsers;
			OnRefresh(sender, e);
			CurrentGridControl.Focus();
		}

		/// <summary>
		/// Setting the same value does nothing. A switch shows exactly one grid and updates the
		/// main form's view label. CurrentGridView, CurrentGridControl, ColumnOU and CurrentList
		/// all follow this value.
		/// </summary>
		public SessionViewMode SessionViewMode
		{
			get { return _SessionViewMode; }
			set
			{
				if (_SessionViewMode != value)
				{
					_SessionViewMode = value;

					gridControlUserSessions.Visible = (_SessionViewMode == SessionViewMode.ByUsers);
					gridControlMachineSessions.Visible = !gridControlUserSessions.Visible;

					Global.ConfigForm.ControlViewMode = (_SessionViewMode == SessionViewMode.ByUsers) ? Resources.ViewByUsers : Resources.ViewByMachines;
				}
			}
		}

		/// <summary>
		/// Rebuilding the panel makes the toggle offer the opposite action.
		/// </summary>
		private void OnEnableAutoFilter(object sender, EventArgs e)
		{
			CurrentGridView.OptionsView.ShowAutoFilterRow = true;
			PrepareActionItems();
		}

		private void OnDisableAutoFilter(object sender, EventArgs e)
		{
			CurrentGridView.OptionsView.ShowAutoFilterRow = false;
			PrepareActionItems();

			//Because  the OU column is actually display , its FilterInfo is used for TreeView navigation
			//Must keep it or we loose the TreeView purpose
			if (splitContainerControlTreeView.PanelVisibility == SplitPanelVisibility.Both)
			{
				// With the tree shown, every column filter except the OU one is removed, because
				// the OU filter is what the tree applies. Without the tree, all filters are
				// cleared.
				ViewFilter viewFilter = CurrentGridView.ActiveFilter;

				// The loop runs backwards so RemoveAt does not shift entries that have not been
				// visited yet.
				for (int index = viewFilter.Count - 1; index >= 0; index--)
				{
					if (CurrentGridView.ActiveFilter[index].Column != this.ColumnOU)
					{
						CurrentGridView.ActiveFilter.RemoveAt(index);
					}
				}
			}
			else
			{
				CurrentGridView.ActiveFilter.Clear();
			}
		}

		/// <summary>
		/// Guard for ActiveFilter_Changed. Removing OU filters inside OnHideTreeList can leave the
		/// filter empty, which would otherwise call OnHideTreeList again.
		/// </summary>
		private bool _IsOnHideTreeList;

		private void OnHideTreeList(object sender, EventArgs e)
		{
			_IsOnHideTreeList = true;
			splitContainerControlTreeView.PanelVisibility = SplitPanelVisibility.Panel2;

			//If some active filter is clear (meaning that we are in All view mode which will even return 'Empty' data
			//We need to re-populate the filter info
			ViewFilter viewFilter = CurrentGridView.ActiveFilter;

			//Remove all OU filter since we do not need it anymore
			for (int index = viewFilter.Count - 1; index >= 0; index--)
			{
				// Removes only the OU filters; other user filters stay on the grid.
				if (CurrentGridView.ActiveFilter[index].Column == ColumnOU)
				{
					CurrentGridView.ActiveFilter.RemoveAt(index);
				}
			}

			//The Ou filter is no longer necessary
			CurrentGridView.Columns[ColumnOU.FieldName].Visible = true;

			// Passing false keeps the bound data and the selection. Only the stored tree and OU
			// state, the actions, the filter icon and the statistics are updated, and Panel2 is
			// stored for this server.
			GetFilter(GetCurrentNavBarItem(), false);
			UpdateMachineList();

			_IsOnHideTreeList = false;
		}

		/// <summary>
		/// Builds the nodes from _TreeViewNodeList, which holds the OUs from the last
		/// InitializeADTreeView run, and then shows the panel.
		/// </summary>
		private void OnDisplayTreeList(object sender, EventArgs e)
		{
			CreateTreeNodes(_TreeViewNodeList, CurrentGridView, ColumnOU, treeListView, treeListColumnADTree.FieldName);
			splitContainerControlTreeView.PanelVisibility = SplitPanelVisibility.Both;

			//Because the OU filter is used by the Tree node, the ou column must be hiden
			CurrentGridView.Columns[ColumnOU.FieldName].Visible = false;

			// Runs after the panel becomes Both, so UpdateMachineList inside GetFilter stores Both
			// for this server and PrepareActionItems offers the hide action.
			GetFilter(GetCurrentNavBarItem(), false);
			UpdateMachineList();
		}

		public override bool SupportRefresh
		{
			get { return true; }
		}

		/// <summary>
		/// Reloads sessions and rebinds through the active filter. When the tree is shown, it
		/// refocuses the node that was focused before, looked up by its Id.
		/// </summary>
		public override void RefreshView()
		{
			using (HourGlass hgGlass = new HourGlass())
			{
				//Because UserSessions are dynamic , that must be refreshed for accurate result 
				_UserLockServer.Refresh(ServerDataElement.UserSessions);

				//Keep current tree entry
				int treeListNodeId = -1;
				// The Id stays -1 when the tree is hidden or no node is focused.
				if (_UserLockServer != null && CurrentList[_UserLockServer.ServerName][0] == SplitPanelVisibility.Both.ToString())
				{
					if (treeListView.FocusedNode != null)
					{
						treeListNodeId = treeListView.FocusedNode.Id;
					}
				}

				GetFilter(GetCurrentNavBarItem());

				if (_UserLockServer != null && CurrentList[_UserLockServer.ServerName][0] == SplitPanelVisibility.Both.ToString())
				{
					// When this changes the focused node, FocusedNodeChanged reapplies that node's
					// OU filter and stores it.
					treeListView.SetFocusedNode(treeListView.FindNodeByID(treeListNodeId));
				}
			}

		}

		/// <summary>
		/// Counts the rows whose SessionType is not None and passes that count with the number of
		/// reported users or machines to the statistics text. Example: three user rows for two
		/// users, one row with SessionType None, passes 2 and 2.
		/// </summary>
		private void UpdateStatistics()
		{
			if (SessionViewMode == SessionViewMode.ByUsers)
			{
				// The cast requires the typed list that GetFilter binds, so this runs only after a
				// binding.
				ReportedUserSessions reportedSourceUserSessions = (ReportedUserSessions)CurrentGridControl.DataSource;

				int userCount = 0;

				foreach (ReportedUserSession reportedUserSession in reportedSourceUserSessions)
				{
					if (reportedUserSession.SessionType != SessionType.None) userCount++;
				}

				Global.ConfigForm.ControlStatistics = string.Format(Resources.SessionsUsers, userCount, reportedSourceUserSessions.ReportedUsers.Count);
			}
			else
			{
				ReportedMachineSessions reportedMachineSessions = (ReportedMachineSessions)CurrentGridControl.DataSource;
				int computerCount = 0;

				foreach (ReportedMachineSession reportedMachineSession in reportedMachineSessions)
				{
					if (reportedMachineSession.SessionType != SessionType.None) computerCount++;
				}

				Global.ConfigForm.ControlStatistics = string.Format(Resources.SessionsComputers, computerCount, reportedMachineSessions.ReportedMachines.Count);
			}

		}

		private void OnRefresh(object sender, EventArgs e)
		{
			RefreshView();
		}

		private void OnSelectAll(object sender, EventArgs e)
		{
			SelectUnselectAll(true);
		}

		private void OnUnselectAll(object sender, EventArgs e)
		{
			SelectUnselectAll(false);
		}

		/// <summary>
		/// The clicked item's Name carries the filter key, and true rebinds the grid to the
		/// matching server list.
		/// </summary>
		private void OnPredefinedFilter(object sender, ItemClickEventArgs e)
		{
			GetFilter(e.Item.Name, true);
		}

		/// <summary>
		/// Here the sender is the NavBarItem itself, and its Name is the filter key.
		/// </summary>
		private void OnNoCustomizedFilter(object sender, EventArgs e)
		{
			GetFilter((NavBarItem)sender);
		}

		private void OnFilterWithSessionsOnly(object sender, EventArgs e)
		{
			GetFilter((NavBarItem)sender);
		}

		private void OnFilterActiveSessionsOnly(object sender, EventArgs e)
		{
			GetFilter((NavBarItem)sender);
		}

		private void OnFilterComputerUnavailableOnly(object sender, EventArgs e)
		{
			GetFilter((NavBarItem)sender);
		}

		private void OnFilterWithMoreOneSessionOnly(object sender, EventArgs e)
		{
			GetFilter((NavBarItem)sender);
		}

		/// <summary>
		/// Call by the two commands logoff from the Action panel and the context menu.
		/// </summary>
		private void OnLogoffSession(object sender, EventArgs e)
		{
			ObtaTia.DocumentLibrary.Global.LaunchPluginSurvey("UL_USER_SESSIONS_LOGOFF");

			if (_UserLockServer != null)
			{
				// Passes the distinct sessions from Selection to the asynchronous progress sheet.
				// The sheet is titled with the list name and the action name.
				DisplayPropertySheet(new UserLockAsyncProgressConfig(_UserLockServer, string.Format("{0} - {1}", Resources.UserSessions, Resources.Logoff),
																	UserLockServer.OperationType.LogoffAnySession, Selection));
			}
		}

		/// <summary>
		/// Call by the two commandsLock from the Action panel and the context menu.
		/// </summary>
		private void OnLogockSession(object sender, EventArgs e)
		{
			ObtaTia.DocumentLibrary.Global.LaunchPluginSurvey("UL_USER_SESSIONS_LOCK");

			if (_UserLockServer != null)
			{
				// Same pattern as logoff, with the lock operation.
				DisplayPropertySheet(new UserLockAsyncProgressConfig( _UserLockServer, string.Format("{0} - {1}", Resources.UserSessions, Resources.Lock),
																	UserLockServer.OperationType.LockAnySession, Selection));
			}
		}

		/// <summary>
		/// Call by the two commands reset from the Action panel and the context menu.
		/// </summary>
		private void OnResetSession(object sender, EventArgs e)
		{
			ObtaTia.DocumentLibrary.Global.LaunchPluginSurvey("UL_USER_SESSIONS_RESET");

			if (_UserLockServer != null)
			{
				// Same pattern as logoff, with the reset operation.
				DisplayPropertySheet(new UserLockAsyncProgressConfig(_UserLockServer, string.Format("{0} - {1}", Resources.UserSessions, Resources.Reset),
																	UserLockServer.OperationType.ResetAnySession, Selection));
			}
		}


		/// <summary>
		/// Call by the two commands send popup from the Action panel and the context menu.
		/// </summary>
		private void OnSendPopupSession(object sender, EventArgs e)
		{
			SendPopupForm sendPopupForm = new SendPopupForm();

			// The server is contacted only when the dialog returns OK; the dialog's message and
			// title travel with the selection.
			if (sendPopupForm.ShowDialog(this) == DialogResult.OK)
			{
				ObtaTia.DocumentLibrary.Global.LaunchPluginSurvey("UL_USER_SESSIONS_POPUP");

				if (_UserLockServer != null)
				{
					DisplayPropertySheet(new UserLockAsyncProgressConfig(_UserLockServer, string.Format("{0} - {1}", Resources.UserSessions, Resources.SendPopup),
																						UserLockServer.OperationType.SendPopup, Selection, sendPopupForm.Message, sendPopupForm.Title));
				}
			}
		}

		/// <summary>
		/// Finds the configured command from the clicked caption. A panel click passes the
		/// NavElement as sender; a popup click passes the BarManager, with the item in
		/// ItemClickEventArgs. It returns null when the sender is neither of these or no command
		/// name matches.
		/// </summary>
		internal static ComputerCommand GetComputerCommand(object sender, EventArgs e)
		{
			NavElement navElem = sender as NavElement;
			BarManager barManager = sender as BarManager;

			ComputerCommand sendComputerCommandSet = null;
			string username = null;

			if (navElem != null)
			{
				username = navElem.Caption;
			}
			else if (barManager != null)
			{
				ItemClickEventArgs itemClickEventArgs = (e as ItemClickEventArgs);
				if (itemClickEventArgs != null)
				{
					username = itemClickEventArgs.Item.Caption;
				}
			}

			if (username != null)
			{
				foreach (ComputerCommand computerCommand in CommandSection.Commands)
				{
					if (computerCommand.CommandName == username)
					{
						sendComputerCommandSet = computerCommand;
						break;
					}
				}
			}
			return sendComputerCommandSet;
		}

		private void OnExecuteCommandLine(object sender, EventArgs e)
		{
			// Runs the command once per distinct selected session with that session's computer
			// name. Two sessions on one computer therefore run it twice on that computer.
			ComputerCommand sendComputerCommandSet = GetComputerCommand(sender, e);

			foreach (Session session in Selection)
			{
				sendComputerCommandSet.Execute(session.ComputerName);
			}
			ObtaTia.DocumentLibrary.Global.LaunchPluginSurvey("UL_USER_SESSIONS_CMDLINE");
		}

		// Actions on Selected Object
		private void OnHistoryReport(object sender, EventArgs e)
		{
			try
			{
				// The history document is keyed by user name in user mode and by machine name,
				// with the last argument true, in machine mode. The name is taken from the focused
				// row's display text.
				if (CurrentGridView == gridViewUserSessions)
				{
					DisplayDocument(new SessionHistoryConfig(_UserLockServer.GetConnectionString(), this.CurrentGridView.GetFocusedRowCellDisplayText(colUserName.FieldName), false), this.FindForm().MdiParent);
				}
				else
				{
					DisplayDocument(new SessionHistoryConfig(_UserLockServer.GetConnectionString(), this.CurrentGridView.GetFocusedRowCellDisplayText(colMachineName1.FieldName), true), this.FindForm().MdiParent);
				}
			}
			catch (Exception exc)
			{
				ObtaTia.DocumentLibrary.Global.DisplayException(exc);
			}
		}

		private void OnStatusHistoryReport(object sender, EventArgs e)
		{
			try
			{
				if (CurrentGridView == gridViewUserSessions)
				{
					// Status history exists only for users, so nothing happens in machine mode.
					DisplayDocument(new UserStatusHistoryConfig(_UserLockServer.GetConnectionString(), this.CurrentGridView.GetFocusedRowCellDisplayText(colUserName.FieldName)), this.FindForm().MdiParent);
				}
			}
			catch (Exception exc)
			{
				ObtaTia.DocumentLibrary.Global.DisplayException(exc);
			}
		}

		/// <summary>
		/// Occurs when user double click on a line on UserQuotas list in ReportedUserSessions
		/// </summary>
		private void OnUserQuota(object sender, EventArgs e)
		{
			try
			{
				// The cast expects a user row, which holds because this action is only built for
				// the user grid.
				ReportedUserSession reportedUserSession = (ReportedUserSession)CurrentGridView.GetFocusedRow();
				DisplayDataGridSheet(new TimeQutoasStatusConfig(_UserLockServer, reportedUserSession.UserName, reportedUserSession.DisplayName));
			}
			catch (System.Exception exc)
			{
				Global.DisplayException(exc);
			}
		}


		private void OnDisplayEffectiveRestriction(object sender, EventArgs e)
		{
			// Same reliance on a focused user row as OnUserQuota, passing only the account name.
			ReportedUserSession reportedMachineSession = (ReportedUserSession)CurrentGridView.GetFocusedRow();
			DisplayDataGridSheet(new EffectiveRestrictionConfig(_UserLockServer, reportedMachineSession.UserName));
		}

		/// <summary>
		/// Makes sure a protected-account record exists for the focused user, adding one if needed,
		/// and then shows the block dialog. On OK with blocking chosen it blocks the user, then
		/// refreshes. On cancel, a record added only for this dialog is deleted again, so
		/// cancelling leaves no new record.
		/// </summary>
		private void OnBlockUser(object sender, EventArgs e)
		{
			bool bNew = false;
			string selectedUsername = String.Empty;

			try
			{
				// Acts only in user mode and only when the focused row has a non-empty user name.
				if (CurrentGridView != null
					&& CurrentGridView == gridViewUserSessions
					&& !String.IsNullOrEmpty(CurrentGridView.GetFocusedRowCellDisplayText(colUserName))
					)
				{
					selectedUsername = CurrentGridView.GetFocusedRowCellDisplayText(colUserName);

					//Note for later : it is very important to get a fresh copy of ProtectedAccounts BEFORE performing an action that adds or removes one
					//				 otherwise the program may stay "blocked" by a "Stale" ProtectedAccounts list
					ProtectedAccount protectedAccount = _UserLockServer.ProtectedAccounts.Find(p => p.Name == selectedUsername);
					if (protectedAccount == null)
					{
						//Add the ProtectedAccount, we have to
						if (this.UserLockServer.AddProtectedAccount(selectedUsername, ProtectedAccountType.User))
						{
							// The record is looked up again after adding, so the dialog gets the
							// entry from the server's updated list. bNew marks it for removal on
							// cancel.
							protectedAccount = _UserLockServer.ProtectedAccounts.Find(p => p.Name == selectedUsername);
							bNew = true;
						}
					}

					//In both situation where the protectedAccount is deleted (by user cancel) or exist
					//Display the form
					if (protectedAccount != null)
					{
						BlockUserActionForm bua = new BlockUserActionForm(protectedAccount);
						if (bua.ShowDialog(ObtaTia.DocumentLibrary.Global.MainForm) == DialogResult.OK)
						{
							// The editing has been completed
							if (bua.NewIsLockedByUserlock)
							{
								// The user is to be blocked
								this.UserLockServer.BlockAUser(selectedUsername, bua.NewPermanentPAToCreate, bua.NewLockedByUserlockMsg, bua.NewCloseAllSessions);
							}

							//Note FocusedRowHandle is not serialize in the GridLayout, same goes every time we call "Refresh()"
							//MetaData are refreshed , need to restore
							int focusedRowHandle = CurrentGridView.FocusedRowHandle;
							// RefreshView rebinds the grid, which moves the focus, so the handle
							// is saved first and put back after the panel rebuild. When the
							// restored handle differs, FocusedRowChanged rebuilds the focused-row
							// group for that row.
							RefreshView();
							PrepareActionItems();
							CurrentGridView.FocusedRowHandle = focusedRowHandle;
						}
						else
						{
							// If the user cancels the form and it was a new ProtectedAccount, delete it
							if (bNew)
							{
								this.UserLockServer.DeleteProtectedAccount(protectedAccount);
							}
						}
					}
				}
			}
			catch (System.Exception exc)
			{
				Global.DisplayException(exc);
			}
		}

		/// <summary>
		/// Uses the same lookup-or-add as OnBlockUser, but without a bNew flag. A record added here
		/// stays whether or not the dialog is confirmed.
		/// </summary>
		private void OnUnblockUser(object sender, EventArgs e)
		{
			string selectedUsername = string.Empty;

			try
			{
				ProtectedAccount protectedAccount;

				if (CurrentGridView != null
					&& CurrentGridView == gridViewUserSessions
					&& !String.IsNullOrEmpty(CurrentGridView.GetFocusedRowCellDisplayText(colUserName))
					)
				{
					selectedUsername = CurrentGridView.GetFocusedRowCellDisplayText(colUserName);

					//Note for later : it is very important to get a fresh copy of ProtectedAccounts BEFORE performing an action that adds or removes one
					//				 otherwise the program may stay "blocked" by a "Stale" ProtectedAccounts list
					protectedAccount = _UserLockServer.ProtectedAccounts.Find(p => p.Name == selectedUsername);
					if (protectedAccount == null)
					{
						// Add the ProtectedAccount, we have to, whether we use it or not
						if (this.UserLockServer.AddProtectedAccount(selectedUsername, ProtectedAccountType.User))
						{
							protectedAccount = _UserLockServer.ProtectedAccounts.Find(p => p.Name == selectedUsername);
						}
					}

					//In both situation where the protectedAccount is deleted (by user cancel) or exist
					//Display the form
					if (protectedAccount != null)
					{
						UnblockUserActionForm uua = new UnblockUserActionForm(protectedAccount);
						if (uua.ShowDialog(ObtaTia.DocumentLibrary.Global.MainForm) == DialogResult.OK)
						{
							// Unblocks by user name and then refreshes while keeping the focused
							// row, as OnBlockUser does.
							this.UserLockServer.UnblockAUser(selectedUsername);

							//Note FocusedRowHandle is not serialize in the GridLayout, same goes every time we call "Refresh()"
							//MetaData are refreshed , need to restore
							int focusedRowHandle = CurrentGridView.FocusedRowHandle;
							RefreshView();
							PrepareActionItems();
							CurrentGridView.FocusedRowHandle = focusedRowHandle;
						}
					}
				}
			}
			catch (Exception exc)
			{
				ObtaTia.DocumentLibrary.Global.DisplayException(exc);
			}
		}

		/// <summary>
		/// Passes only the rows the grid currently shows, from GetCurrentDataGrid, with the mode
		/// they come from and the server name.
		/// </summary>
		private void OnPrintDataGrid(object sender, EventArgs e)
		{
			DisplayDocument(new ServerUserSessionConfig(GetCurrentDataGrid(),
				CurrentGridView == gridViewUserSessions ? ServerUserSessionConfig.ViewSessionType.User : ServerUserSessionConfig.ViewSessionType.Machine, _UserLockServer.ServerName), this.FindForm().MdiParent);
		}
		#endregion

		#region Document Configuration
		/// <summary>
		/// Reads the server list from the shared servers node and this control's own lists, view
		/// mode and filter name from its node. Server names are split on ';' and the per-server
		/// entries on '|'. A missing ViewBy keeps the current mode; a missing Filter gives
		/// "_NoCustomizedFilter", which Load turns into the check icon.
		/// </summary>
		public override void LoadConfig(XmlNode nodeConfiguration)
		{
			base.LoadConfig(nodeConfiguration);

			XmlNode nodeMyNodeConfiguration = GetMyNode(nodeConfiguration);

			ServersArray = XmlDataHelper.ReadStringList(nodeConfiguration.SelectSingleNode("UserLockServers"), "ServerList", ';');
			MachineListArray = XmlDataHelper.ReadStringList(nodeMyNodeConfiguration, "MachineList", '|');
			UserListArray = XmlDataHelper.ReadStringList(nodeMyNodeConfiguration, "UserList", '|');

			// Assigning the property switches the visible grid when the stored mode differs from
			// the current one.
			SessionViewMode = (SessionViewMode)XmlDataHelper.ReadInt(nodeMyNodeConfiguration, "ViewBy", (int)SessionViewMode);
			_NavBarXML = XmlDataHelper.ReadString(nodeMyNodeConfiguration, "Filter", "_NoCustomizedFilter");
		}

		/// <summary>
		/// Writes each per-server entry as name;visibility;ou, joined by '|'. Example: server S1
		/// with the tree shown and OU X, plus S2 with defaults, gives "S1;Both;X|S2;Panel2;".
		/// </summary>
		public override void SaveConfig(XmlNode nodeConfiguration)
		{
			// Servers skip saving. It's managed within UserLockAreaControl !
			StringMerger sbWList = new StringMerger();
			foreach (KeyValuePair<string, string[]> kvpair in _MachineList)
			{
				//Control visibility
				sbWList.MergeWithSeparator(string.Format("{0};{1};{2}", kvpair.Key, kvpair.Value[0], kvpair.Value[1]), "|");
			}

			StringMerger sbUList = new StringMerger();
			foreach (KeyValuePair<string, string[]> kvpair in _UserList)
			{
				//Control visibility
				sbUList.MergeWithSeparator(string.Format("{0};{1};{2}", kvpair.Key, kvpair.Value[0], kvpair.Value[1]), "|");
			}

			XmlNode nodeMyNodeConfiguration = GetCreateMyNode(nodeConfiguration);
			if (nodeMyNodeConfiguration != null)
			{
				XmlDataHelper.WriteString(nodeMyNodeConfiguration, "MachineList", (string)sbWList);
				XmlDataHelper.WriteString(nodeMyNodeConfiguration, "UserList", (string)sbUList);

				XmlDataHelper.WriteInt(nodeMyNodeConfiguration, "ViewBy", (int)_SessionViewMode);
				// The filter saved is the one whose link carries the icon. When no links were ever
				// built nothing is written, so the earlier stored value stays.
				NavBarItem currentFilter = GetCurrentNavBarItem();
				if (currentFilter != null)
				{
					XmlDataHelper.WriteString(nodeMyNodeConfiguration, "Filter", currentFilter.Name);
				}
			}

			base.SaveConfig(nodeConfiguration);
		}
		#endregion
		#region GridView callback Methods

		#region UserSession GridView

		private void gridControlUserSessions_MouseDown(object sender, MouseEventArgs e)
		{
			GridHitInfo hi = gridViewUserSessions.CalcHitInfo(e.Location);

			if (hi.InRowCell)
			{
				new GridCell(hi.RowHandle, hi.Column);
			}
		}

		/// <summary>
		/// Cells of adjacent rows merge only when both rows share a user name and the column holds
		/// per-user data. The listed per-session columns never merge, so each session keeps its own
		/// values. Handled is always set, which replaces the grid's value-based merging.
		/// </summary>
		private void gridViewUserSessions_CellMerge(object sender, CellMergeEventArgs e)
		{
			ReportedUserSession reportedUserSession = (ReportedUserSession)gridViewUserSessions.GetRow(e.RowHandle1);
			ReportedUserSession reportedUserSession1 = (ReportedUserSession)gridViewUserSessions.GetRow(e.RowHandle2);

			if (reportedUserSession.UserName == reportedUserSession1.UserName &&
				e.Column.FieldName != "SessionType" &&
				e.Column.FieldName != "IsLockedOrDisconnected" &&
				e.Column.FieldName != "SessionDisplayName" &&
				e.Column.FieldName != "SessionKeyName" &&
				e.Column != gridColumnStatus &&
				e.Column != gridColumnCheckSession &&
				e.Column != gridColumnSessionStatus &&
				e.Column != gridColumnSessionLogonDate &&
				e.Column != gridColumnSessionClientIp &&
				e.Column != gridColumnSessionClientName &&
				e.Column != gridColumnSessionLastActivity &&
				e.Column != gridColumnInitialAccessPoint &&
				e.Column != gridColumnInitialAccessIP)
			{
				e.Merge = true;
			}

			e.Handled = true;
		}

		private void gridViewUserSessions_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			ReportedUserSession reportedUserSession = e.Row as ReportedUserSession;

			if (reportedUserSession != null)
			{
				// Status text and check state are both computed, because neither is stored in the
				// row.
				CustomUnboundColumnData(e, reportedUserSession.SessionType, reportedUserSession.IsLockedOrDisconnected, reportedUserSession.Session, gridColumnCheckSession.Name);
			}
		}

		/// <summary>
		/// Rows without a session get a text editor in the check column, so no check box appears
		/// for them.
		/// </summary>
		private void gridViewUserSessions_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			ReportedUserSession reportedUserSession = (ReportedUserSession)gridViewUserSessions.GetRow(e.RowHandle);

			if (reportedUserSession != null)
			{
				CustomRowCellEdit(e, reportedUserSession.SessionType, gridColumnCheckSession.Name);
			}
		}

		/// <summary>
		/// Updates _Selection as soon as a box is toggled, before the value is posted, so the panel
		/// follows each click. When the value is posted, CustomUnboundColumnData calls
		/// UpdateSelection again; a second check at the same handle returns early.
		/// </summary>
		private void gridViewUserSessions_CellValueChanging(object sender, CellValueChangedEventArgs e)
		{
			ReportedUserSession reportedUserSession = (ReportedUserSession)gridViewUserSessions.GetRow(e.RowHandle);
			if (reportedUserSession != null && e.Column == gridColumnCheckSession)
			{
				//When the row is selected do not remove it
				if (reportedUserSession.SessionType != SessionType.None)
				{
					if ((e.Value is bool))
					{
						UpdateSelection(e.RowHandle, (bool)e.Value, reportedUserSession.Session);
					}
				}
			}
		}

		private void gridViewUserSessions_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ReportedUserSession reportedUserSession = (ReportedUserSession)gridViewUserSessions.GetRow(gridViewUserSessions.FocusedRowHandle);

			//Because the checkbox Column is actually support by UnboundColumn
			//The DB can't stock the Checked state as well
			//And the grid does not use 'FieldName' information
			//Here we need to check the SessionType for NoSession

			//All other columns are thru "DB first", the grid will use reportedUserSession Property Setter
			//but it does not the case for the Check column
			if (reportedUserSession.SessionType == SessionType.None)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Any column filter change, including the one the tree applies, stores the new OU filter
		/// for this server.
		/// </summary>
		private void gridViewUserSessions_ColumnFilterChanged(object sender, EventArgs e)
		{
			UpdateMachineList();
		}

		/// <summary>
		/// Rebuilds the focused-row group for the new user. A null row, such as a group row, leaves
		/// the group as it was.
		/// </summary>
		private void gridViewUserSessions_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			ReportedUserSession reportedUserSession = (ReportedUserSession)gridViewUserSessions.GetRow(e.FocusedRowHandle);
			if (reportedUserSession != null)
			{
				AddActionsForReportObject(reportedUserSession.DisplayName);
			}
		}
		#endregion

		#region MachineSession GridView

		/// <summary>
		/// Same rule as the user grid, keyed by machine name; its list of per-session columns has
		/// no access-point columns.
		/// </summary>
		private void gridViewMachineSessions_CellMerge(object sender, CellMergeEventArgs e)
		{
			ReportedMachineSession reportedMachineSession = (ReportedMachineSession)gridViewMachineSessions.GetRow(e.RowHandle1);
			ReportedMachineSession reportedMachineSession1 = (ReportedMachineSession)gridViewMachineSessions.GetRow(e.RowHandle2);

			if (reportedMachineSession.MachineName == reportedMachineSession1.MachineName &&
				e.Column.FieldName != "SessionType" &&
				e.Column.FieldName != "IsLockedOrDisconnected" &&
				e.Column.FieldName != "SessionDisplayName" &&
				e.Column.FieldName != "SessionKeyName" &&
				e.Column != gridColumnStatus2 &&
				e.Column != gridColumnCheckMachineSession &&
				e.Column != gridColumnSessionStatus1 &&
				e.Column != gridColumnSessionLogonDate1 &&
				e.Column != gridColumnSessionClientIp1 &&
				e.Column != gridColumnSessionClientName1 &&
				e.Column != gridColumnSessionLastActivity1
				)
			{
				e.Merge = true;
			}

			e.Handled = true;
		}

		private void gridViewMachineSessions_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			ReportedMachineSession reportedMachineSession = e.Row as ReportedMachineSession;

			if (reportedMachineSession != null)
			{
				// Uses the machine check column's name so the shared helper can tell which column
				// it is serving.
				CustomUnboundColumnData(e, reportedMachineSession.SessionType, reportedMachineSession.IsLockedOrDisconnected, reportedMachineSession.Session, gridColumnCheckMachineSession.Name);
			}
		}

		private void gridViewMachineSessions_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			ReportedMachineSession reportedMachineSession = (ReportedMachineSession)gridViewMachineSessions.GetRow(e.RowHandle);

			if (reportedMachineSession != null)
			{
				CustomRowCellEdit(e, reportedMachineSession.SessionType, gridColumnCheckMachineSession.Name);
			}
		}

		private void gridViewMachineSessions_ColumnFilterChanged(object sender, EventArgs e)
		{
			UpdateMachineList();
		}

		private void gridViewMachineSessions_CellValueChanging(object sender, CellValueChangedEventArgs e)
		{
			ReportedMachineSession reportedMachineSession = (ReportedMachineSession)gridViewMachineSessions.GetRow(e.RowHandle);
			if (reportedMachineSession != null && e.Column == gridColumnCheckMachineSession)
			{
				//When the row is selected do not remove it
				if (reportedMachineSession.SessionType != SessionType.None)
				{
					if ((e.Value is bool))
					{
						// Same handling as the user grid: only rows with a session and a boolean
						// value change the selection.
						UpdateSelection(e.RowHandle, (bool)e.Value, reportedMachineSession.Session);
					}
				}
			}
		}

		private void gridViewMachineSessions_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			ReportedMachineSession reportedMachineSession = (ReportedMachineSession)gridViewMachineSessions.GetRow(e.FocusedRowHandle);
			if (reportedMachineSession != null)
			{
				// Focus changes here caption the focused-row group with the machine name.
				AddActionsForReportObject(reportedMachineSession.MachineName);
			}
		}

		#endregion

		#region TreeListView grid filter synchronization
		private void treeListView_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
		{
			// A focused tree node applies its OU as a filter on ColumnOU of the current grid, and
			// the new OU is then stored for this server.
			FocusedNodeChanged(e.Node, CurrentGridView, ColumnOU);
			UpdateMachineList();
		}

		#endregion

		public override void CustomGridView_RowCountChanged(object sender, EventArgs e)
		{
			base.CustomGridView_RowCountChanged(sender, e);
			// Row handles stored in _Selection can point to different rows once the row count
			// changes, so the whole selection is dropped and the selection group is rebuilt.
			UpdateSelection(true);
		}

		/// <summary>
		/// Fills the two unbound columns. The status column is empty when there is no session,
		/// otherwise it shows locked or open text. The check state lives only in _Selection:
		/// reading looks up the row handle, and writing updates the selection for rows that have a
		/// session.
		/// </summary>
		private void CustomUnboundColumnData(CustomColumnDataEventArgs e, SessionType sessionType, bool isLockedOrDisconnected, Session session, string gridColumnCheckCaption)
		{
			// Specify a value to be displayed and stored for an unbound column
			if (e.Column == gridColumnStatus || e.Column == gridColumnStatus2)
			{
				if (sessionType == SessionType.None)
				{
					e.Value = string.Empty;
				}
				else
				{
					e.Value = (isLockedOrDisconnected) ? Resources.Locked : Resources.Open;
				}
			}
			else if (e.Column.Name == gridColumnCheckCaption)
			{
				if (e.IsGetData)
				{
					if (sessionType == SessionType.None)
					{
						e.Value = null;
					}
					else
					{
						object oHandle;
						// Converts the data-source index into a row handle, the key _Selection
						// uses; the two differ once the grid is sorted or filtered.
						if (_Selection.TryGetValue(CurrentGridView.GetRowHandle(e.ListSourceRowIndex), out oHandle))
						{
							e.Value = true;
						}
						else
						{
							e.Value = false;
						}
					}
				}
				//Update Selection
				else if (e.IsSetData)
				{
					if (e.Value is bool)
					{
						if (sessionType != SessionType.None) UpdateSelection(CurrentGridView.GetRowHandle(e.ListSourceRowIndex), (bool)e.Value, session);
					}
				}
			}
		}

		private void CustomRowCellEdit(CustomRowCellEditEventArgs e, SessionType sessionType, string gridColumnCheckCaption)
		{
			if (e.Column.Name == gridColumnCheckCaption)
			{
				if (sessionType == SessionType.None)
				{
					e.RepositoryItem = repositoryItemTextEdit1;
				}
				else
				{
					e.RepositoryItem = repositoryItemCheckEdit1;
				}
			}
		}
		#endregion
		#region Selection & Summary methods
		/// <summary>
		/// Returns each distinct Session once, in ascending row-handle order, for the management
		/// operations and the command runner.
		/// </summary>
		private List<object> Selection
		{
			// Retrieve the selection to refresh action panel items and do management operations
			get
			{
				List<object> selection = new List<object>();

				foreach (KeyValuePair<int, object> kvpair in _Selection)
				{
					if (!selection.Contains(kvpair.Value))
					{
						selection.Add(kvpair.Value);
					}
				}
				return selection;
			}
		}

		/// <summary>
		/// Method called when the filter actions are created
		/// The selectAll and unselectAll are related to datas actually contained in the master control
		/// </summary>
		private void UpdateSelection()
		{
			// Refreshes the link states, then rebuilds the selection group. Its caption is the
			// single session's ToString() or, for several sessions, the count. Example: 3 checked
			// formats SelectedSessions with 3.
			SelectUnSelectLink();
			string selectionText = (_Selection.Count == 1) ? (_Selection[_Selection.Keys[0]]).ToString() : string.Format(Resources.SelectedSessions, _Selection.Count);
			AddActionsForSelectedObjects(selectionText);
		}

		private void UpdateSelection(bool bClear)
		{
			// Only true clears; false does nothing.
			if (bClear == true)
			{
				_Selection.Clear();
				UpdateSelection();
			}
		}

		/// <summary>
		/// Keeps one key per Session. Checking a session already stored under another handle
		/// removes the old entry by index before setting the new handle. Example: {2: A}, then A
		/// checked at handle 5, gives {5: A}. Checking it again at the same handle returns before
		/// any rebuild. Unchecking removes the handle, and nothing happens when it is absent.
		/// </summary>
		private void UpdateSelection(int rowHandle, bool isSelected, Session session)
		{
			if (isSelected)
			{
				if (_Selection.ContainsValue(session))
				{
                    int iIndex = _Selection.IndexOfValue(session);

					if (_Selection.Keys[iIndex] == rowHandle)
                    {
                        return;
                    }

                    _Selection.RemoveAt(iIndex);
				}
				_Selection[rowHandle] = session;
			}
			else
			{
				_Selection.Remove(rowHandle);
			}

			// During select-all the rebuild is left to SelectUnselectAll.
			if (_DisableSelectionUpdate)
			{
				return;
			}
			UpdateSelection();
		}

		private void SelectUnSelectLink()
		{
			if (_SelectAllLink != null)
			{
				// Select all is enabled when at least one session exists and not all are checked.
				// The comparison is against sessions, not grid rows.
				_SelectAllLink.Enabled = (_Selection.Count != GridviewRowCountSession()) && (GridviewRowCountSession() != 0);
			}

			if (_UnselectAllLink != null)
			{
				_UnselectAllLink.Enabled = (_Selection.Count != 0);
			}
		}

		/// <summary>
		/// In case of UserSessions , the grid can contain a group of rows per user {1,N} dependinf if the user is actually 
		/// </summary>
		private int GridviewRowCountSession()
		{
			// Counts sessions, not rows. Each run of adjacent rows with the same user or machine
			// name adds that name's SessionCount once. Example: two rows for A with SessionCount
			// 2, then one row for B with SessionCount 1, gives 3. The first row always counts,
			// because format starts empty.
			int iRowCounter = 0;
			string format = string.Empty;

			for (int i = 0; i < CurrentGridView.RowCount; i++)
			{
				if (string.IsNullOrEmpty(format) || format != CurrentGridView.GetRowCellValue(i, CurrentGridView == gridViewUserSessions ? colUserName : colMachineName1).ToString())
				{
					iRowCounter += (int)CurrentGridView.GetRowCellValue(i, CurrentGridView == gridViewUserSessions ? colSessionCount : colSessionCount1);
				}

				format = CurrentGridView.GetRowCellValue(i, CurrentGridView == gridViewUserSessions ? colUserName : colMachineName1).ToString();
			}

			return iRowCounter;
		}

		/// <summary>
		/// Writes the check value into every row of the current grid inside begin and end update
		/// blocks, with per-row panel rebuilds suppressed, and then rebuilds once. Each write
		/// reaches _Selection through CustomUnboundColumnData, which skips rows without a session.
		/// </summary>
		private void SelectUnselectAll(bool select)
		{
			GridView gridView = CurrentGridView;
			GridControl gridControl = CurrentGridControl;
			GridColumn selectedColumn;

			if (SessionViewMode == SessionViewMode.ByUsers)
			{
				selectedColumn = gridColumnCheckSession;
			}
			else
			{
				selectedColumn = gridColumnCheckMachineSession;
			}

			//in case of SelectAll , use repressHandle to avoid call 
			//UpdateSelection because it costs CPU in case of HUGE list
			_DisableSelectionUpdate = true;

			gridControl.BeginUpdate();
			gridView.BeginDataUpdate();
			for (int i = 0; i < gridView.RowCount; i++)
			{
				gridView.SetRowCellValue(i, selectedColumn, select);
			}
			gridView.EndDataUpdate();
			gridControl.EndUpdate();

			// The rebuild runs before the flag is reset, so it sees the full selection.
			UpdateSelection();

			_DisableSelectionUpdate = false;
		}
		#endregion

		/************************************
		* Tools management for single list *
		************************************/
		#region Tools management for single list

		SortedList<string, string[]> CurrentList
		{
			// Per-server state for the current mode: index 0 holds the tree panel visibility as
			// text, index 1 the OU filter value.
			get
			{
				return (SessionViewMode == SessionViewMode.ByUsers) ? _UserList : _MachineList;
			}
		}

		GridColumn ColumnOU
		{
			get
			{
				// Both OU columns bind the Ou field, but each grid has its own column object, and
				// filters must target the right one.
				return (SessionViewMode == SessionViewMode.ByUsers) ? colOuUser : colOuMachine;
			}
		}

		GridView CurrentGridView
		{
			get { return (SessionViewMode == SessionViewMode.ByUsers) ? gridViewUserSessions : gridViewMachineSessions; }
		}

		GridControl CurrentGridControl
		{
			get { return (SessionViewMode == SessionViewMode.ByUsers) ? gridControlUserSessions : gridControlMachineSessions; }
		}

		/// <summary>
		/// Stores the current tree panel visibility and the OU filter for this server in
		/// CurrentList. The OU value is the text form of the right operand of the OU column's
		/// criteria, read as a binary operator. Any other criteria shape throws, and the catch then
		/// stores an empty value.
		/// </summary>
		private void UpdateMachineList()
		{
			CurrentList[_UserLockServer.ServerName][0] = splitContainerControlTreeView.PanelVisibility.ToString();
			//In order to initialize from the flat calling apps an OU filter.
			try
			{
				ViewColumnFilterInfo viewColumnFilterInfo = CurrentGridView.ActiveFilter[ColumnOU];

				if (viewColumnFilterInfo != null)
				{
					CurrentList[_UserLockServer.ServerName][1] = ((DevExpress.Data.Filtering.BinaryOperator)viewColumnFilterInfo.Filter.FilterCriteria).RightOperand.ToString();
				}
				else
				{
					CurrentList[_UserLockServer.ServerName][1] = string.Empty;
				}
			}
			catch
			{
				CurrentList[_UserLockServer.ServerName][1] = string.Empty;
			}
		}
		#endregion

		#region NavBarMenu methods

		/// <summary>
		/// The active filter is the first link that carries an icon. With none marked, it falls
		/// back to _NoCustomizedFilter, which is null before the first PrepareActionItems.
		/// </summary>
		NavBarItem GetCurrentNavBarItem()
		{
			// Get the filter from the aciton bar
			if (_NoCustomizedFilter != null && _NoCustomizedFilter.SmallImageIndex != -1) return _NoCustomizedFilter;
			if (_FilterWithSessionsOnly != null && _FilterWithSessionsOnly.SmallImageIndex != -1) return _FilterWithSessionsOnly;
			if (_FilterActiveSessionOnly != null && _FilterActiveSessionOnly.SmallImageIndex != -1) return _FilterActiveSessionOnly;
			if (_FilterComputerUnavailableOnly != null && _FilterComputerUnavailableOnly.SmallImageIndex != -1) return _FilterComputerUnavailableOnly;
			if (_FilterWithMoreOneSessionOnly != null && _FilterWithMoreOneSessionOnly.SmallImageIndex != -1) return _FilterWithMoreOneSessionOnly;
			return _NoCustomizedFilter;
		}

		/// <summary>
		/// Marks only the matching link with the check icon. The unavailable-computers link is left
		/// untouched in the machines view of standalone servers, where it is disabled.
		/// </summary>
		void SetCurrentNavBarItem(string navBarName)
		{
			_NoCustomizedFilter.SmallImageIndex = navBarName.Equals(_NoCustomizedFilter.Name)? _OkFilterIconId : -1;
			_FilterWithSessionsOnly.SmallImageIndex = navBarName.Equals(_FilterWithSessionsOnly.Name)? _OkFilterIconId : -1;
			_FilterActiveSessionOnly.SmallImageIndex = navBarName.Equals(_FilterActiveSessionOnly.Name)? _OkFilterIconId : -1;

			//Not enabled for computer view
			if (!(_UserLockServer.ServerType == ServerMode.StandaloneTS && _SessionViewMode == SessionViewMode.ByMachines))
			{
				_FilterComputerUnavailableOnly.SmallImageIndex = navBarName.Equals(_FilterComputerUnavailableOnly.Name)? _OkFilterIconId : -1;
			}
			 
			_FilterWithMoreOneSessionOnly.SmallImageIndex = navBarName.Equals(_FilterWithMoreOneSessionOnly.Name)? _OkFilterIconId : -1;

			// Also moves the icon in the popup item list, so the panel and the menu agree.
			foreach (ActionMenuItem ama in _PredefinedFilterActions)
			{
				ama.IconId = ama.Verb == navBarName ? _OkFilterIconId : -1;
			}
		}

		void GetFilter(NavBarItem navBarItem)
		{
			GetFilter(navBarItem, true);
		}

		/// <summary>
		/// With initGridControl true, it rebuilds the tree data, clears the selection and binds the
		/// server list that matches the key and the mode. In both cases it then stores the tree and
		/// OU state, rebuilds the panel, moves the icon to the key and updates the statistics. An
		/// unknown key binds nothing new, and exceptions are shown to the user.
		/// </summary>
		private void GetFilter(string actionName, bool initGridControl)
		{			
			try
			{
				if (initGridControl)
				{
					InitializeADTreeView();

					//Get all data from this time, after that we use filter methods 
					_Selection.Clear();

					switch (actionName)
					{
						case "_NoCustomizedFilter":
							CurrentGridControl.DataSource = (_SessionViewMode == SessionViewMode.ByUsers) ? _UserLockServer.AllUserSessions : _UserLockServer.MachineSessions;
							break;

						case "_FilterWithSessionsOnly":
							CurrentGridControl.DataSource = (_SessionViewMode == SessionViewMode.ByUsers) ? _UserLockServer.UserSessionsWithSessionOnly : _UserLockServer.MachineSessionsWithSessionOnly;
							break;

						case "_FilterActiveSessionOnly":
							CurrentGridControl.DataSource = (_SessionViewMode == SessionViewMode.ByUsers) ? _UserLockServer.UserSessionsActiveSessionsOnly : _UserLockServer.MachineSessionsActiveSessionsOnly;
							break;

						case "_FilterComputerUnavailableOnly":
							CurrentGridControl.DataSource = (_SessionViewMode == SessionViewMode.ByUsers) ? _UserLockServer.UserSessionsComputerUnavailableOnly : _UserLockServer.MachineSessionsComputerUnavailableOnly;
							break;

						case "_FilterWithMoreOneSessionOnly":
							CurrentGridControl.DataSource = (_SessionViewMode == SessionViewMode.ByUsers) ? _UserLockServer.UserSessionsWithMoreOneSessionOnly : _UserLockServer.MachineSessionsWithMoreOneSessionOnly;
							break;
					}
				}

				// Runs after binding, so the OU stored for the server reflects the grid's current
				// filter.
				UpdateMachineList();
				PrepareActionItems();
				// Runs after PrepareActionItems has recreated the links, so the icon lands on the
				// new ones.
				SetCurrentNavBarItem(actionName);
				UpdateStatistics();
			}
			catch (Exception exc)
			{
				Global.DisplayException(exc);
			}
		}

		private void GetFilter(NavBarItem navBarItem, bool initGridControl)
		{
			GetFilter(navBarItem.Name, initGridControl);
		}

		private void GridView_CustomFilterDialog(object sender, CustomFilterDialogEventArgs e)
		{
			// Marks the unfiltered entry as the active predefined filter without rebinding data.
			GetFilter(_NoCustomizedFilter, false);
		}

		/// <summary>
		/// Returns the rows the grid shows, in data-source order. When the row count equals the
		/// source count, the bound list itself is returned. Otherwise each source item with a
		/// non-negative row handle is copied into a new list. Example: 10 source rows with 4
		/// filtered out give a 6-item list.
		/// </summary>
		private object GetCurrentDataGrid()
		{
			if (CurrentGridView == gridViewUserSessions)
			{
				ReportedUserSessions reportedUserSessions = new ReportedUserSessions();
				reportedUserSessions.Clear();

				//Because hidden rows are still in the DataSource, compare its count with the number of rows
				//to keep only the data actually displayed in the grid.
				int dataSourceCount = ((ReportedUserSessions)CurrentGridView.DataSource).Count;
				if (!dataSourceCount.Equals(CurrentGridView.RowCount))
				{
					for (int i = 0; i < ((ReportedUserSessions)CurrentGridView.DataSource).Count; i++)
					{
						// Rows hidden by a filter have a negative row handle and are left out.
						if (CurrentGridView.GetRowHandle(i) >= 0)
						{
							reportedUserSessions.Add(((ReportedUserSessions)CurrentGridView.DataSource)[i]);
						}
					}
				}
				else
				{
					reportedUserSessions = (ReportedUserSessions)CurrentGridView.DataSource;
				}
				return reportedUserSessions;
			}

			// A list for populating the Report
			ReportedMachineSessions reportedMachineSessions = new ReportedMachineInteractiveSessions(_UserLockServer);
			reportedMachineSessions.Clear();

			if (!((ReportedMachineSessions)CurrentGridView.DataSource).Count.Equals(CurrentGridView.RowCount))
			{
				for (int i = 0; i < ((ReportedMachineSessions)CurrentGridView.DataSource).Count; i++)
				{
					if (CurrentGridView.GetRowHandle(i) >= 0)
					{
						reportedMachineSessions.Add(((ReportedMachineSessions)CurrentGridView.DataSource)[i]);
					}
				}
			}
			else
			{
				reportedMachineSessions = (ReportedMachineSessions)CurrentGridView.DataSource;
			}

			return reportedMachineSessions;
		}
		#endregion
		/// <summary>
		/// Subscribed only while the tree is shown. When the user clears every filter, including
		/// the tree's OU filter, the tree is hidden too. The flag stops the removals made inside
		/// OnHideTreeList from calling it again.
		/// </summary>
		private void ActiveFilter_Changed(object sender, EventArgs e)
		{
			if (CurrentGridView.ActiveFilter.IsEmpty && !_IsOnHideTreeList)
			{
				OnHideTreeList(sender, e);
			}
		}

		#region MouseClick event
		private void gridControlUserSessions_MouseClick(object sender, MouseEventArgs e)
		{
			// Right-click builds the popup from the same lists as the panel: view, filters, print,
			// the focused-row actions only when a row was hit, and then the selection actions.
			if (e.Button == MouseButtons.Right)
			{
				popupMenuActions.ClearLinks();

				BarManagerHelper.AddPopupMenuItems(popupMenuActions, _ViewActions);

				GridView gridView = CurrentGridView;

				//In order to get the focused cell 
				GridHitInfo hitInfo = gridView.CalcHitInfo(e.Location);
				// Focusing the row first raises FocusedRowChanged, which rebuilds
				// _FocusedObjectActions for that row before they are added below.
				if (hitInfo.InRow) gridView.FocusedRowHandle = hitInfo.RowHandle;

				BarManagerHelper.AddPopupMenuItems(popupMenuActions, _PredefinedFilterActions);
				BarManagerHelper.AddPopupMenuItems(popupMenuActions, _PrintActions);

				if (hitInfo.InRow)
				{
					gridView.FocusedRowHandle = hitInfo.RowHandle;

					BarManagerHelper.AddPopupMenuItems(popupMenuActions, _FocusedObjectActions);
				}

				BarManagerHelper.AddPopupMenuItems(popupMenuActions, _SelectedObjectActions);

				popupMenuActions.ShowPopup(Control.MousePosition);
			}
		}

		private void gridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			// A DateTime.MinValue cell is shown blank in both grids.
			if (e.Value is DateTime && (DateTime)e.Value == DateTime.MinValue)
			{
				e.DisplayText = string.Empty;
			}
		}

		private void gridView_KeyDown(object sender, KeyEventArgs e)
		{
			// The Apps key opens the same popup as a right-click, but it always includes the
			// focused-row actions. Without a focused data row the menu opens at screen point
			// (0,0).
			if (e.KeyData == Keys.Apps)
			{
				GridView gridView = sender as GridView;
				System.Drawing.Point loc = new System.Drawing.Point();

				if (gridView.FocusedRowHandle > -1)
				{
					GridViewInfo info = gridView.GetViewInfo() as GridViewInfo;
					GridCellInfo cell_info = info.GetGridCellInfo(gridView.FocusedRowHandle, gridView.FocusedColumn);
					// Places the menu one header-row height below the bottom edge of the focused
					// cell, converted to screen coordinates with this control's PointToScreen.
					loc = PointToScreen(new System.Drawing.Point(cell_info.Bounds.X, cell_info.Bounds.Y + cell_info.Bounds.Height + info.ColumnRowHeight));
				}

				popupMenuActions.ClearLinks();

				BarManagerHelper.AddPopupMenuItems(popupMenuActions, _ViewActions);
				BarManagerHelper.AddPopupMenuItems(popupMenuActions, _PredefinedFilterActions);
				BarManagerHelper.AddPopupMenuItems(popupMenuActions, _PrintActions);

				BarManagerHelper.AddPopupMenuItems(popupMenuActions, _FocusedObjectActions);
				BarManagerHelper.AddPopupMenuItems(popupMenuActions, _SelectedObjectActions);

				popupMenuActions.ShowPopup(loc);
			}
		}
		#endregion

		///<summary> 
		///Clean up any resources being used.
		///</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserSessionsControl));
			this.splitContainerControlTreeView = new DevExpress.XtraEditors.SplitContainerControl();
			this.treeListView = new DevExpress.XtraTreeList.TreeList();
			this.treeListColumnADTree = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumnADPath = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.gridControlUserSessions = new ObtaTia.DocumentLibrary.Controls.CustomGridControl();
			this.reportedUserSessionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.gridViewUserSessions = new ObtaTia.DocumentLibrary.Controls.CustomGridView();
			this.gridColumnUserStatusColor = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemImageComboBoxUserStatus = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.imageCollectionUserStatus = new DevExpress.Utils.ImageCollection(this.components);
			this.colDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUserName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSessionCount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCheckSession = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumnSessionStatus = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.imageCollectionNew = new DevExpress.Utils.ImageCollection(this.components);
			this.colSessionDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSessionKeyName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnStatus = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsLockedOrDisconnected = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.colSessionType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnInitialAccessPoint = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemImageComboBoxIAP = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.imageCollectionIAP = new DevExpress.Utils.ImageCollection(this.components);
			this.gridColumnInitialAccessIP = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastLogonDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastLoggedOnWorkstation = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastLogoffDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastLoggedOffWorkstation = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnSessionClientIp = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnSessionLogonDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnSessionClientName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnSessionLastActivity = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOuUser = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemGridLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemImageComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.gridControlMachineSessions = new ObtaTia.DocumentLibrary.Controls.CustomGridControl();
			this.reportedMachineSessionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.gridViewMachineSessions = new ObtaTia.DocumentLibrary.Controls.CustomGridView();
			this.colMachineName1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSessionCount1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCheckMachineSession = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumnSessionStatus1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemImageComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.colSessionKeyName2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSessionDisplayName2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnStatus2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsLockedOrDisconnected2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSessionType2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnSessionClientIp1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnSessionLogonDate1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastUser = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnSessionClientName1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnSessionLastActivity1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBuilding1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRoom1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOuMachine = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastMachineLogonDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastMachineActivity = new DevExpress.XtraGrid.Columns.GridColumn();
			this.reportedUserSessionsBindingSource2 = new System.Windows.Forms.BindingSource(this.components);
			this.popupMenuActions = new DevExpress.XtraBars.PopupMenu(this.components);
			((System.ComponentModel.ISupportInitialize)(this.imageCollectionTreeViewNew)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollectionTreeView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerMain2)).BeginInit();
			this.splitContainerMain2.Panel1.SuspendLayout();
			this.splitContainerMain2.Panel2.SuspendLayout();
			this.splitContainerMain2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerMain1)).BeginInit();
			this.splitContainerMain1.Panel2.SuspendLayout();
			this.splitContainerMain1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerBold)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerSmall)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControlTreeView)).BeginInit();
			this.splitContainerControlTreeView.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeListView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlUserSessions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reportedUserSessionsBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewUserSessions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxUserStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollectionUserStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollectionNew)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxIAP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollectionIAP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlMachineSessions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reportedMachineSessionsBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewMachineSessions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reportedUserSessionsBindingSource2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).BeginInit();
			this.SuspendLayout();
			// 
			// imageCollectionTreeViewNew
			// 
			this.imageCollectionTreeViewNew.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionTreeViewNew.ImageStream")));
			// 
			// imageCollectionTreeView
			// 
			this.imageCollectionTreeView.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionTreeView.ImageStream")));
			// 
			// splitContainerMain2
			// 
			resources.ApplyResources(this.splitContainerMain2, "splitContainerMain2");
			// 
			// splitContainerMain2.Panel1
			// 
			resources.ApplyResources(this.splitContainerMain2.Panel1, "splitContainerMain2.Panel1");
			// 
			// splitContainerMain2.Panel2
			// 
			resources.ApplyResources(this.splitContainerMain2.Panel2, "splitContainerMain2.Panel2");
			this.splitContainerMain2.Panel2.Controls.Add(this.splitContainerControlTreeView);
			// 
			// splitContainerMain1
			// 
			resources.ApplyResources(this.splitContainerMain1, "splitContainerMain1");
			// 
			// splitContainerMain1.Panel1
			// 
			resources.ApplyResources(this.splitContainerMain1.Panel1, "splitContainerMain1.Panel1");
			this.splitContainerMain1.Panel1Collapsed = true;
			// 
			// splitContainerMain1.Panel2
			// 
			resources.ApplyResources(this.splitContainerMain1.Panel2, "splitContainerMain1.Panel2");
			// 
			// headerControl1
			// 
			resources.ApplyResources(this.headerControl1, "headerControl1");
			this.headerControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("headerControl1.Appearance.BackColor")));
			this.headerControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("headerControl1.Appearance.GradientMode")));
			this.headerControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("headerControl1.Appearance.Image")));
			this.headerControl1.Appearance.Options.UseBackColor = true;
			// 
			// splitContainerControlTreeView
			// 
			resources.ApplyResources(this.splitContainerControlTreeView, "splitContainerControlTreeView");
			this.splitContainerControlTreeView.Name = "splitContainerControlTreeView";
			// 
			// splitContainerControlTreeView.Panel1
			// 
			resources.ApplyResources(this.splitContainerControlTreeView.Panel1, "splitContainerControlTreeView.Panel1");
			this.splitContainerControlTreeView.Panel1.Controls.Add(this.treeListView);
			// 
			// splitContainerControlTreeView.Panel2
			// 
			resources.ApplyResources(this.splitContainerControlTreeView.Panel2, "splitContainerControlTreeView.Panel2");
			this.splitContainerControlTreeView.Panel2.Controls.Add(this.gridControlUserSessions);
			this.splitContainerControlTreeView.Panel2.Controls.Add(this.gridControlMachineSessions);
			this.splitContainerControlTreeView.SplitterPosition = 168;
			// 
			// treeListView
			// 
			resources.ApplyResources(this.treeListView, "treeListView");
			this.treeListView.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnADTree,
            this.treeListColumnADPath});
			this.treeListView.Name = "treeListView";
			this.treeListView.OptionsBehavior.Editable = false;
			this.treeListView.OptionsSelection.EnableAppearanceFocusedRow = false;
			this.treeListView.OptionsSelection.InvertSelection = true;
			this.treeListView.OptionsView.ShowFocusedFrame = false;
			this.treeListView.OptionsView.ShowHorzLines = false;
			this.treeListView.OptionsView.ShowIndicator = false;
			this.treeListView.OptionsView.ShowVertLines = false;
			this.treeListView.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListView_FocusedNodeChanged);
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
			// gridControlUserSessions
			// 
			resources.ApplyResources(this.gridControlUserSessions, "gridControlUserSessions");
			this.gridControlUserSessions.DataSource = this.reportedUserSessionsBindingSource;
			// 
			// 
			// 
			this.gridControlUserSessions.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControlUserSessions.EmbeddedNavigator.AccessibleDescription");
			this.gridControlUserSessions.EmbeddedNavigator.AccessibleName = resources.GetString("gridControlUserSessions.EmbeddedNavigator.AccessibleName");
			this.gridControlUserSessions.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControlUserSessions.EmbeddedNavigator.AllowHtmlTextInToolTip")));
			this.gridControlUserSessions.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControlUserSessions.EmbeddedNavigator.Anchor")));
			this.gridControlUserSessions.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControlUserSessions.EmbeddedNavigator.BackgroundImage")));
			this.gridControlUserSessions.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControlUserSessions.EmbeddedNavigator.BackgroundImageLayout")));
			this.gridControlUserSessions.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gridControlUserSessions.EmbeddedNavigator.Buttons.Append.Hint");
			this.gridControlUserSessions.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridControlUserSessions.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gridControlUserSessions.EmbeddedNavigator.Buttons.CancelEdit.Hint");
			this.gridControlUserSessions.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gridControlUserSessions.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gridControlUserSessions.EmbeddedNavigator.Buttons.Edit.Hint");
			this.gridControlUserSessions.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gridControlUserSessions.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gridControlUserSessions.EmbeddedNavigator.Buttons.EndEdit.Hint");
			this.gridControlUserSessions.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gridControlUserSessions.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gridControlUserSessions.EmbeddedNavigator.Buttons.Remove.Hint");
			this.gridControlUserSessions.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gridControlUserSessions.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControlUserSessions.EmbeddedNavigator.ImeMode")));
			this.gridControlUserSessions.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControlUserSessions.EmbeddedNavigator.MaximumSize")));
			this.gridControlUserSessions.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControlUserSessions.EmbeddedNavigator.TextLocation")));
			this.gridControlUserSessions.EmbeddedNavigator.ToolTip = resources.GetString("gridControlUserSessions.EmbeddedNavigator.ToolTip");
			this.gridControlUserSessions.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControlUserSessions.EmbeddedNavigator.ToolTipIconType")));
			this.gridControlUserSessions.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControlUserSessions.EmbeddedNavigator.ToolTipTitle");
			this.gridControlUserSessions.MainView = this.gridViewUserSessions;
			this.gridControlUserSessions.Name = "gridControlUserSessions";
			this.gridControlUserSessions.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemGridLookUpEdit1,
            this.repositoryItemComboBox1,
            this.repositoryItemImageComboBox1,
            this.repositoryItemTextEdit1,
            this.repositoryItemCheckEdit1,
            this.repositoryItemImageComboBoxUserStatus,
            this.repositoryItemImageComboBox3,
            this.repositoryItemImageComboBoxIAP});
            this.gridControlUserSessions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewUserSessions});
			this.gridControlUserSessions.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControlUserSessions_MouseClick);
			// 
			// reportedUserSessionsBindingSource
			// 
			this.reportedUserSessionsBindingSource.DataSource = typeof(ObtaTia.UserLockLibrary.ReportedUserSessions);
			// 
			// gridViewUserSessions
			// 
			this.gridViewUserSessions.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewUserSessions.Appearance.HeaderPanel.GradientMode")));
			this.gridViewUserSessions.Appearance.HeaderPanel.Image = ((System.Drawing.Image)(resources.GetObject("gridViewUserSessions.Appearance.HeaderPanel.Image")));
			this.gridViewUserSessions.Appearance.HeaderPanel.Options.UseTextOptions = true;
			this.gridViewUserSessions.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridViewUserSessions.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			resources.ApplyResources(this.gridViewUserSessions, "gridViewUserSessions");
			this.gridViewUserSessions.ColumnPanelRowHeight = 45;
			this.gridViewUserSessions.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnUserStatusColor,
            this.colDisplayName,
            this.colUserName,
            this.colSessionCount,
            this.gridColumnCheckSession,
            this.gridColumnSessionStatus,
            this.colSessionDisplayName,
            this.colSessionKeyName,
            this.gridColumnStatus,
            this.colIsLockedOrDisconnected,
            this.colSessionType,
            this.gridColumnInitialAccessPoint,
            this.gridColumnInitialAccessIP,
            this.colLastLogonDate,
            this.colLastLoggedOnWorkstation,
            this.colLastLogoffDate,
            this.colLastLoggedOffWorkstation,
            this.gridColumnSessionClientIp,
            this.gridColumnSessionLogonDate,
            this.gridColumnSessionClientName,
            this.gridColumnSessionLastActivity,
            this.colOuUser});
			this.gridViewUserSessions.GridControl = this.gridControlUserSessions;
			this.gridViewUserSessions.Images = this.imageCollectionNew;
			this.gridViewUserSessions.Name = "gridViewUserSessions";
			this.gridViewUserSessions.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewUserSessions.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewUserSessions.OptionsFind.AlwaysVisible = true;
			this.gridViewUserSessions.OptionsFind.ShowCloseButton = false;
			this.gridViewUserSessions.OptionsView.AllowCellMerge = true;
			this.gridViewUserSessions.OptionsView.ColumnAutoWidth = false;
			this.gridViewUserSessions.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office2003;
			this.gridViewUserSessions.OptionsView.ShowGroupPanel = false;
			this.gridViewUserSessions.OptionsView.ShowIndicator = false;
			this.gridViewUserSessions.RowHeight = 24;
			this.gridViewUserSessions.CellMerge += new DevExpress.XtraGrid.Views.Grid.CellMergeEventHandler(this.gridViewUserSessions_CellMerge);
			this.gridViewUserSessions.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridViewUserSessions_CustomRowCellEdit);
			this.gridViewUserSessions.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewUserSessions_FocusedRowChanged);
			this.gridViewUserSessions.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewUserSessions_CellValueChanging);
			this.gridViewUserSessions.ColumnFilterChanged += new System.EventHandler(this.gridViewUserSessions_ColumnFilterChanged);
			this.gridViewUserSessions.CustomFilterDialog += new DevExpress.XtraGrid.Views.Grid.CustomFilterDialogEventHandler(this.GridView_CustomFilterDialog);
			this.gridViewUserSessions.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewUserSessions_CustomUnboundColumnData);
			this.gridViewUserSessions.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridView_CustomColumnDisplayText);
			this.gridViewUserSessions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView_KeyDown);
			// 
			// gridColumnUserStatusColor
			// 
			resources.ApplyResources(this.gridColumnUserStatusColor, "gridColumnUserStatusColor");
			this.gridColumnUserStatusColor.ColumnEdit = this.repositoryItemImageComboBoxUserStatus;
			this.gridColumnUserStatusColor.FieldName = "Status";
			this.gridColumnUserStatusColor.Name = "gridColumnUserStatusColor";
			this.gridColumnUserStatusColor.OptionsColumn.AllowEdit = false;
			this.gridColumnUserStatusColor.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			// 
			// repositoryItemImageComboBoxUserStatus
			// 
			resources.ApplyResources(this.repositoryItemImageComboBoxUserStatus, "repositoryItemImageComboBoxUserStatus");
			this.repositoryItemImageComboBoxUserStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBoxUserStatus.Buttons"))))}
			);
			this.repositoryItemImageComboBoxUserStatus.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxUserStatus.Items"), resources.GetString("repositoryItemImageComboBoxUserStatus.Items1"), ((int)(resources.GetObject("repositoryItemImageComboBoxUserStatus.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxUserStatus.Items3"), resources.GetString("repositoryItemImageComboBoxUserStatus.Items4"), ((int)(resources.GetObject("repositoryItemImageComboBoxUserStatus.Items5")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxUserStatus.Items6"), resources.GetString("repositoryItemImageComboBoxUserStatus.Items7"), ((int)(resources.GetObject("repositoryItemImageComboBoxUserStatus.Items8")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxUserStatus.Items9"), resources.GetString("repositoryItemImageComboBoxUserStatus.Items10"), ((int)(resources.GetObject("repositoryItemImageComboBoxUserStatus.Items11")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxUserStatus.Items12"), resources.GetString("repositoryItemImageComboBoxUserStatus.Items13"), ((int)(resources.GetObject("repositoryItemImageComboBoxUserStatus.Items14")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxUserStatus.Items15"), resources.GetString("repositoryItemImageComboBoxUserStatus.Items16"), ((int)(resources.GetObject("repositoryItemImageComboBoxUserStatus.Items17")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxUserStatus.Items18"), resources.GetString("repositoryItemImageComboBoxUserStatus.Items19"), ((int)(resources.GetObject("repositoryItemImageComboBoxUserStatus.Items20"))))});
			this.repositoryItemImageComboBoxUserStatus.Name = "repositoryItemImageComboBoxUserStatus";
			this.repositoryItemImageComboBoxUserStatus.SmallImages = this.imageCollectionUserStatus;
			// 
			// imageCollectionUserStatus
			// 
			this.imageCollectionUserStatus.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionUserStatus.ImageStream")));
			this.imageCollectionUserStatus.Images.SetKeyName(0, "NormalUnprotected.png");
			this.imageCollectionUserStatus.Images.SetKeyName(1, "NormalProtected.png");
			this.imageCollectionUserStatus.Images.SetKeyName(2, "Inactive.png");
			this.imageCollectionUserStatus.Images.SetKeyName(3, "New.png");
			this.imageCollectionUserStatus.Images.SetKeyName(4, "SuspiciousBehavior.png");
			this.imageCollectionUserStatus.Images.SetKeyName(5, "BadBehavior.png");
			// 
			// colDisplayName
			// 
			resources.ApplyResources(this.colDisplayName, "colDisplayName");
			this.colDisplayName.FieldName = "DisplayName";
			this.colDisplayName.Name = "colDisplayName";
			this.colDisplayName.OptionsColumn.AllowEdit = false;
			this.colDisplayName.OptionsColumn.ReadOnly = true;
			// 
			// colUserName
			// 
			resources.ApplyResources(this.colUserName, "colUserName");
			this.colUserName.FieldName = "UserName";
			this.colUserName.Name = "colUserName";
			this.colUserName.OptionsColumn.AllowEdit = false;
			this.colUserName.OptionsColumn.ReadOnly = true;
			// 
			// colSessionCount
			// 
			this.colSessionCount.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colSessionCount.AppearanceCell.GradientMode")));
			this.colSessionCount.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colSessionCount.AppearanceCell.Image")));
			this.colSessionCount.AppearanceCell.Options.UseTextOptions = true;
			this.colSessionCount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			resources.ApplyResources(this.colSessionCount, "colSessionCount");
			this.colSessionCount.FieldName = "SessionCount";
			this.colSessionCount.Name = "colSessionCount";
			this.colSessionCount.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnCheckSession
			// 
			resources.ApplyResources(this.gridColumnCheckSession, "gridColumnCheckSession");
			this.gridColumnCheckSession.ColumnEdit = this.repositoryItemCheckEdit1;
			this.gridColumnCheckSession.FieldName = "gridColumnCheckSession";
			this.gridColumnCheckSession.Name = "gridColumnCheckSession";
			this.gridColumnCheckSession.OptionsColumn.AllowMove = false;
			this.gridColumnCheckSession.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumnCheckSession.OptionsColumn.ShowInCustomizationForm = false;
			this.gridColumnCheckSession.OptionsFilter.AllowAutoFilter = false;
			this.gridColumnCheckSession.OptionsFilter.AllowFilter = false;
			this.gridColumnCheckSession.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
			// 
			// repositoryItemCheckEdit1
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			// 
			// gridColumnSessionStatus
			// 
			resources.ApplyResources(this.gridColumnSessionStatus, "gridColumnSessionStatus");
			this.gridColumnSessionStatus.ColumnEdit = this.repositoryItemImageComboBox1;
			this.gridColumnSessionStatus.FieldName = "SessionStatus";
			this.gridColumnSessionStatus.Name = "gridColumnSessionStatus";
			this.gridColumnSessionStatus.OptionsColumn.AllowEdit = false;
			this.gridColumnSessionStatus.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			// 
			// repositoryItemImageComboBox1
			// 
			resources.ApplyResources(this.repositoryItemImageComboBox1, "repositoryItemImageComboBox1");
			this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox1.Buttons"))))}
			);
			this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items"), resources.GetString("repositoryItemImageComboBox1.Items1"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items3"), resources.GetString("repositoryItemImageComboBox1.Items4"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items5")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items6"), resources.GetObject("repositoryItemImageComboBox1.Items7"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items8")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items9"), resources.GetString("repositoryItemImageComboBox1.Items10"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items11")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items12"), resources.GetString("repositoryItemImageComboBox1.Items13"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items14"))))});
			this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
			this.repositoryItemImageComboBox1.SmallImages = this.imageCollectionNew;
			// 
			// imageCollectionNew
			// 
			this.imageCollectionNew.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionNew.ImageStream")));
			// 
			// colSessionDisplayName
			// 
			resources.ApplyResources(this.colSessionDisplayName, "colSessionDisplayName");
			this.colSessionDisplayName.FieldName = "SessionDisplayName";
			this.colSessionDisplayName.Name = "colSessionDisplayName";
			this.colSessionDisplayName.OptionsColumn.AllowEdit = false;
			this.colSessionDisplayName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colSessionDisplayName.OptionsColumn.ReadOnly = true;
			this.colSessionDisplayName.OptionsFilter.AllowAutoFilter = false;
			this.colSessionDisplayName.OptionsFilter.AllowFilter = false;
			// 
			// colSessionKeyName
			// 
			resources.ApplyResources(this.colSessionKeyName, "colSessionKeyName");
			this.colSessionKeyName.FieldName = "SessionKeyName";
			this.colSessionKeyName.Name = "colSessionKeyName";
			this.colSessionKeyName.OptionsColumn.AllowEdit = false;
			this.colSessionKeyName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colSessionKeyName.OptionsColumn.ReadOnly = true;
			this.colSessionKeyName.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// gridColumnStatus
			// 
			resources.ApplyResources(this.gridColumnStatus, "gridColumnStatus");
			this.gridColumnStatus.FieldName = "gridColumnStatus";
			this.gridColumnStatus.Name = "gridColumnStatus";
			this.gridColumnStatus.OptionsColumn.AllowEdit = false;
			this.gridColumnStatus.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumnStatus.UnboundType = DevExpress.Data.UnboundColumnType.String;
			// 
			// colIsLockedOrDisconnected
			// 
			resources.ApplyResources(this.colIsLockedOrDisconnected, "colIsLockedOrDisconnected");
			this.colIsLockedOrDisconnected.ColumnEdit = this.repositoryItemTextEdit1;
			this.colIsLockedOrDisconnected.FieldName = "IsLockedOrDisconnected";
			this.colIsLockedOrDisconnected.Name = "colIsLockedOrDisconnected";
			this.colIsLockedOrDisconnected.OptionsColumn.AllowEdit = false;
			this.colIsLockedOrDisconnected.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colIsLockedOrDisconnected.OptionsColumn.ReadOnly = true;
			this.colIsLockedOrDisconnected.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// repositoryItemTextEdit1
			// 
			resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
			this.repositoryItemTextEdit1.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEdit1.Mask.AutoComplete")));
			this.repositoryItemTextEdit1.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.BeepOnError")));
			this.repositoryItemTextEdit1.Mask.EditMask = resources.GetString("repositoryItemTextEdit1.Mask.EditMask");
			this.repositoryItemTextEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.IgnoreMaskBlank")));
			this.repositoryItemTextEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit1.Mask.MaskType")));
			this.repositoryItemTextEdit1.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEdit1.Mask.PlaceHolder")));
			this.repositoryItemTextEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.SaveLiteral")));
			this.repositoryItemTextEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.ShowPlaceHolders")));
			this.repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat")));
			this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			// 
			// colSessionType
			// 
			this.colSessionType.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colSessionType.AppearanceCell.GradientMode")));
			this.colSessionType.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colSessionType.AppearanceCell.Image")));
			this.colSessionType.AppearanceCell.Options.UseTextOptions = true;
			this.colSessionType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			resources.ApplyResources(this.colSessionType, "colSessionType");
			this.colSessionType.FieldName = "SessionType";
			this.colSessionType.Name = "colSessionType";
			this.colSessionType.OptionsColumn.AllowEdit = false;
			this.colSessionType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colSessionType.OptionsColumn.ReadOnly = true;
			this.colSessionType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// gridColumnInitialAccessPoint
			// 
			resources.ApplyResources(this.gridColumnInitialAccessPoint, "gridColumnInitialAccessPoint");
			this.gridColumnInitialAccessPoint.ColumnEdit = this.repositoryItemImageComboBoxIAP;
			this.gridColumnInitialAccessPoint.FieldName = "InitialAccessPoint";
			this.gridColumnInitialAccessPoint.Name = "gridColumnInitialAccessPoint";
			this.gridColumnInitialAccessPoint.OptionsColumn.AllowEdit = false;
			this.gridColumnInitialAccessPoint.OptionsColumn.AllowSize = false;
			this.gridColumnInitialAccessPoint.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumnInitialAccessPoint.OptionsColumn.FixedWidth = true;
			this.gridColumnInitialAccessPoint.OptionsColumn.ShowCaption = false;
			// 
			// repositoryItemImageComboBoxIAP
			// 
			resources.ApplyResources(this.repositoryItemImageComboBoxIAP, "repositoryItemImageComboBoxIAP");
			this.repositoryItemImageComboBoxIAP.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBoxIAP.Buttons"))))}
			);
			this.repositoryItemImageComboBoxIAP.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxIAP.Items"), resources.GetString("repositoryItemImageComboBoxIAP.Items1"), ((int)(resources.GetObject("repositoryItemImageComboBoxIAP.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxIAP.Items3"), resources.GetString("repositoryItemImageComboBoxIAP.Items4"), ((int)(resources.GetObject("repositoryItemImageComboBoxIAP.Items5")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxIAP.Items6"), resources.GetString("repositoryItemImageComboBoxIAP.Items7"), ((int)(resources.GetObject("repositoryItemImageComboBoxIAP.Items8"))))});
			this.repositoryItemImageComboBoxIAP.Name = "repositoryItemImageComboBoxIAP";
			this.repositoryItemImageComboBoxIAP.SmallImages = this.imageCollectionIAP;
			// 
			// imageCollectionIAP
			// 
			this.imageCollectionIAP.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionIAP.ImageStream")));
			this.imageCollectionIAP.Images.SetKeyName(0, "icon_mapmarker.png");
			this.imageCollectionIAP.Images.SetKeyName(1, "icon_home.png");
			// 
			// gridColumnInitialAccessIP
			// 
			resources.ApplyResources(this.gridColumnInitialAccessIP, "gridColumnInitialAccessIP");
			this.gridColumnInitialAccessIP.FieldName = "InitialAccessIp";
			this.gridColumnInitialAccessIP.Name = "gridColumnInitialAccessIP";
			this.gridColumnInitialAccessIP.OptionsColumn.AllowEdit = false;
			this.gridColumnInitialAccessIP.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			// 
			// colLastLogonDate
			// 
			resources.ApplyResources(this.colLastLogonDate, "colLastLogonDate");
			this.colLastLogonDate.DisplayFormat.FormatString = "G";
			this.colLastLogonDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colLastLogonDate.FieldName = "LastLogonDate";
			this.colLastLogonDate.Name = "colLastLogonDate";
			this.colLastLogonDate.OptionsColumn.AllowEdit = false;
			this.colLastLogonDate.OptionsColumn.ReadOnly = true;
			// 
			// colLastLoggedOnWorkstation
			// 
			resources.ApplyResources(this.colLastLoggedOnWorkstation, "colLastLoggedOnWorkstation");
			this.colLastLoggedOnWorkstation.FieldName = "LastLoggedOnWorkstation";
			this.colLastLoggedOnWorkstation.Name = "colLastLoggedOnWorkstation";
			this.colLastLoggedOnWorkstation.OptionsColumn.AllowEdit = false;
			this.colLastLoggedOnWorkstation.OptionsColumn.ReadOnly = true;
			// 
			// colLastLogoffDate
			// 
			resources.ApplyResources(this.colLastLogoffDate, "colLastLogoffDate");
			this.colLastLogoffDate.DisplayFormat.FormatString = "G";
			this.colLastLogoffDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colLastLogoffDate.FieldName = "LastLogoffDate";
			this.colLastLogoffDate.Name = "colLastLogoffDate";
			this.colLastLogoffDate.OptionsColumn.AllowEdit = false;
			this.colLastLogoffDate.OptionsColumn.ReadOnly = true;
			// 
			// colLastLoggedOffWorkstation
			// 
			resources.ApplyResources(this.colLastLoggedOffWorkstation, "colLastLoggedOffWorkstation");
			this.colLastLoggedOffWorkstation.FieldName = "LastLoggedOffWorkstation";
			this.colLastLoggedOffWorkstation.Name = "colLastLoggedOffWorkstation";
			this.colLastLoggedOffWorkstation.OptionsColumn.AllowEdit = false;
			this.colLastLoggedOffWorkstation.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnSessionClientIp
			// 
			resources.ApplyResources(this.gridColumnSessionClientIp, "gridColumnSessionClientIp");
			this.gridColumnSessionClientIp.FieldName = "SessionClientIp";
			this.gridColumnSessionClientIp.Name = "gridColumnSessionClientIp";
			this.gridColumnSessionClientIp.OptionsColumn.AllowEdit = false;
			this.gridColumnSessionClientIp.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnSessionLogonDate
			// 
			resources.ApplyResources(this.gridColumnSessionLogonDate, "gridColumnSessionLogonDate");
			this.gridColumnSessionLogonDate.DisplayFormat.FormatString = "G";
			this.gridColumnSessionLogonDate.FieldName = "SessionLogonDate";
			this.gridColumnSessionLogonDate.Name = "gridColumnSessionLogonDate";
			this.gridColumnSessionLogonDate.OptionsColumn.AllowEdit = false;
			this.gridColumnSessionLogonDate.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnSessionClientName
			// 
			resources.ApplyResources(this.gridColumnSessionClientName, "gridColumnSessionClientName");
			this.gridColumnSessionClientName.FieldName = "SessionClientName";
			this.gridColumnSessionClientName.Name = "gridColumnSessionClientName";
			this.gridColumnSessionClientName.OptionsColumn.AllowEdit = false;
			this.gridColumnSessionClientName.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnSessionLastActivity
			// 
			resources.ApplyResources(this.gridColumnSessionLastActivity, "gridColumnSessionLastActivity");
			this.gridColumnSessionLastActivity.DisplayFormat.FormatString = "G";
			this.gridColumnSessionLastActivity.FieldName = "SessionLastActivity";
			this.gridColumnSessionLastActivity.Name = "gridColumnSessionLastActivity";
			this.gridColumnSessionLastActivity.OptionsColumn.AllowEdit = false;
			this.gridColumnSessionLastActivity.OptionsColumn.ReadOnly = true;
			// 
			// colOuUser
			// 
			resources.ApplyResources(this.colOuUser, "colOuUser");
			this.colOuUser.FieldName = "Ou";
			this.colOuUser.Name = "colOuUser";
			this.colOuUser.OptionsColumn.AllowEdit = false;
			this.colOuUser.OptionsColumn.ReadOnly = true;
			// 
			// repositoryItemGridLookUpEdit1
			// 
			resources.ApplyResources(this.repositoryItemGridLookUpEdit1, "repositoryItemGridLookUpEdit1");
			this.repositoryItemGridLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemGridLookUpEdit1.Buttons"))))}
			);
			this.repositoryItemGridLookUpEdit1.Name = "repositoryItemGridLookUpEdit1";
			this.repositoryItemGridLookUpEdit1.View = this.gridView1;
			// 
			// gridView1
			// 
			resources.ApplyResources(this.gridView1, "gridView1");
			this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			// 
			// repositoryItemComboBox1
			// 
			resources.ApplyResources(this.repositoryItemComboBox1, "repositoryItemComboBox1");
			this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox1.Buttons"))))}
			);
			this.repositoryItemComboBox1.Items.AddRange(new object[] {
            resources.GetString("repositoryItemComboBox1.Items"),
            resources.GetString("repositoryItemComboBox1.Items1")});
			this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
			// 
			// repositoryItemImageComboBox3
			// 
			resources.ApplyResources(this.repositoryItemImageComboBox3, "repositoryItemImageComboBox3");
			this.repositoryItemImageComboBox3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox3.Buttons"))))}
			);
			this.repositoryItemImageComboBox3.Name = "repositoryItemImageComboBox3";
			// 
			// gridControlMachineSessions
			// 
			resources.ApplyResources(this.gridControlMachineSessions, "gridControlMachineSessions");
			this.gridControlMachineSessions.DataSource = this.reportedMachineSessionsBindingSource;
			// 
			// 
			// 
			this.gridControlMachineSessions.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControlMachineSessions.EmbeddedNavigator.AccessibleDescription");
			this.gridControlMachineSessions.EmbeddedNavigator.AccessibleName = resources.GetString("gridControlMachineSessions.EmbeddedNavigator.AccessibleName");
			this.gridControlMachineSessions.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControlMachineSessions.EmbeddedNavigator.AllowHtmlTextInToolTip")));
			this.gridControlMachineSessions.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControlMachineSessions.EmbeddedNavigator.Anchor")));
			this.gridControlMachineSessions.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControlMachineSessions.EmbeddedNavigator.BackgroundImage")));
			this.gridControlMachineSessions.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControlMachineSessions.EmbeddedNavigator.BackgroundImageLayout")));
			this.gridControlMachineSessions.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gridControlMachineSessions.EmbeddedNavigator.Buttons.Append.Hint");
			this.gridControlMachineSessions.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridControlMachineSessions.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gridControlMachineSessions.EmbeddedNavigator.Buttons.CancelEdit.Hint");
			this.gridControlMachineSessions.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gridControlMachineSessions.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gridControlMachineSessions.EmbeddedNavigator.Buttons.Edit.Hint");
			this.gridControlMachineSessions.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gridControlMachineSessions.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gridControlMachineSessions.EmbeddedNavigator.Buttons.EndEdit.Hint");
			this.gridControlMachineSessions.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gridControlMachineSessions.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gridControlMachineSessions.EmbeddedNavigator.Buttons.Remove.Hint");
			this.gridControlMachineSessions.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gridControlMachineSessions.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControlMachineSessions.EmbeddedNavigator.ImeMode")));
			this.gridControlMachineSessions.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControlMachineSessions.EmbeddedNavigator.MaximumSize")));
			this.gridControlMachineSessions.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControlMachineSessions.EmbeddedNavigator.TextLocation")));
			this.gridControlMachineSessions.EmbeddedNavigator.ToolTip = resources.GetString("gridControlMachineSessions.EmbeddedNavigator.ToolTip");
			this.gridControlMachineSessions.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControlMachineSessions.EmbeddedNavigator.ToolTipIconType")));
			this.gridControlMachineSessions.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControlMachineSessions.EmbeddedNavigator.ToolTipTitle");
			this.gridControlMachineSessions.MainView = this.gridViewMachineSessions;
			this.gridControlMachineSessions.Name = "gridControlMachineSessions";
			this.gridControlMachineSessions.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit2,
            this.repositoryItemImageComboBox2});
            this.gridControlMachineSessions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMachineSessions});
			this.gridControlMachineSessions.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControlUserSessions_MouseClick);
			// 
			// reportedMachineSessionsBindingSource
			// 
			this.reportedMachineSessionsBindingSource.DataSource = typeof(ObtaTia.UserLockLibrary.ReportedMachineSession);
			// 
			// gridViewMachineSessions
			// 
			this.gridViewMachineSessions.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewMachineSessions.Appearance.HeaderPanel.GradientMode")));
			this.gridViewMachineSessions.Appearance.HeaderPanel.Image = ((System.Drawing.Image)(resources.GetObject("gridViewMachineSessions.Appearance.HeaderPanel.Image")));
			this.gridViewMachineSessions.Appearance.HeaderPanel.Options.UseTextOptions = true;
			this.gridViewMachineSessions.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridViewMachineSessions.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			resources.ApplyResources(this.gridViewMachineSessions, "gridViewMachineSessions");
			this.gridViewMachineSessions.ColumnPanelRowHeight = 45;
			this.gridViewMachineSessions.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMachineName1,
            this.colSessionCount1,
            this.gridColumnCheckMachineSession,
            this.gridColumnSessionStatus1,
            this.colSessionKeyName2,
            this.colSessionDisplayName2,
            this.gridColumnStatus2,
            this.colIsLockedOrDisconnected2,
            this.colSessionType2,
            this.gridColumnSessionClientIp1,
            this.gridColumnSessionLogonDate1,
            this.colLastUser,
            this.gridColumnSessionClientName1,
            this.gridColumnSessionLastActivity1,
            this.colBuilding1,
            this.colRoom1,
            this.colOuMachine,
            this.colLastMachineLogonDate,
            this.colLastMachineActivity});
			this.gridViewMachineSessions.GridControl = this.gridControlMachineSessions;
			this.gridViewMachineSessions.Images = this.imageCollectionNew;
			this.gridViewMachineSessions.Name = "gridViewMachineSessions";
			this.gridViewMachineSessions.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewMachineSessions.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewMachineSessions.OptionsFind.AlwaysVisible = true;
			this.gridViewMachineSessions.OptionsFind.ShowCloseButton = false;
			this.gridViewMachineSessions.OptionsLayout.StoreDataSettings = false;
			this.gridViewMachineSessions.OptionsView.AllowCellMerge = true;
			this.gridViewMachineSessions.OptionsView.ColumnAutoWidth = false;
			this.gridViewMachineSessions.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office2003;
			this.gridViewMachineSessions.OptionsView.ShowGroupPanel = false;
			this.gridViewMachineSessions.OptionsView.ShowIndicator = false;
			this.gridViewMachineSessions.RowHeight = 24;
			this.gridViewMachineSessions.CellMerge += new DevExpress.XtraGrid.Views.Grid.CellMergeEventHandler(this.gridViewMachineSessions_CellMerge);
			this.gridViewMachineSessions.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridViewMachineSessions_CustomRowCellEdit);
			this.gridViewMachineSessions.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewMachineSessions_FocusedRowChanged);
			this.gridViewMachineSessions.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewMachineSessions_CellValueChanging);
			this.gridViewMachineSessions.ColumnFilterChanged += new System.EventHandler(this.gridViewMachineSessions_ColumnFilterChanged);
			this.gridViewMachineSessions.CustomFilterDialog += new DevExpress.XtraGrid.Views.Grid.CustomFilterDialogEventHandler(this.GridView_CustomFilterDialog);
			this.gridViewMachineSessions.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewMachineSessions_CustomUnboundColumnData);
			this.gridViewMachineSessions.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridView_CustomColumnDisplayText);
			this.gridViewMachineSessions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView_KeyDown);
			// 
			// colMachineName1
			// 
			resources.ApplyResources(this.colMachineName1, "colMachineName1");
			this.colMachineName1.FieldName = "MachineName";
			this.colMachineName1.Name = "colMachineName1";
			this.colMachineName1.OptionsColumn.AllowEdit = false;
			this.colMachineName1.OptionsColumn.ReadOnly = true;
			// 
			// colSessionCount1
			// 
			this.colSessionCount1.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colSessionCount1.AppearanceCell.GradientMode")));
			this.colSessionCount1.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colSessionCount1.AppearanceCell.Image")));
			this.colSessionCount1.AppearanceCell.Options.UseTextOptions = true;
			this.colSessionCount1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			resources.ApplyResources(this.colSessionCount1, "colSessionCount1");
			this.colSessionCount1.FieldName = "SessionCount";
			this.colSessionCount1.Name = "colSessionCount1";
			this.colSessionCount1.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnCheckMachineSession
			// 
			resources.ApplyResources(this.gridColumnCheckMachineSession, "gridColumnCheckMachineSession");
			this.gridColumnCheckMachineSession.ColumnEdit = this.repositoryItemCheckEdit2;
			this.gridColumnCheckMachineSession.FieldName = "gridColumnCheckMachineSession";
			this.gridColumnCheckMachineSession.Name = "gridColumnCheckMachineSession";
			this.gridColumnCheckMachineSession.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumnCheckMachineSession.OptionsColumn.AllowMove = false;
			this.gridColumnCheckMachineSession.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumnCheckMachineSession.OptionsColumn.ShowInCustomizationForm = false;
			this.gridColumnCheckMachineSession.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
			// 
			// repositoryItemCheckEdit2
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
			this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
			// 
			// gridColumnSessionStatus1
			// 
			resources.ApplyResources(this.gridColumnSessionStatus1, "gridColumnSessionStatus1");
			this.gridColumnSessionStatus1.ColumnEdit = this.repositoryItemImageComboBox2;
			this.gridColumnSessionStatus1.FieldName = "SessionStatus";
			this.gridColumnSessionStatus1.Name = "gridColumnSessionStatus1";
			this.gridColumnSessionStatus1.OptionsColumn.AllowEdit = false;
			this.gridColumnSessionStatus1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumnSessionStatus1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			// 
			// repositoryItemImageComboBox2
			// 
			resources.ApplyResources(this.repositoryItemImageComboBox2, "repositoryItemImageComboBox2");
			this.repositoryItemImageComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox2.Buttons"))))}
			);
			this.repositoryItemImageComboBox2.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items"), resources.GetString("repositoryItemImageComboBox2.Items1"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items3"), resources.GetString("repositoryItemImageComboBox2.Items4"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items5")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items6"), resources.GetObject("repositoryItemImageComboBox2.Items7"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items8")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items9"), resources.GetString("repositoryItemImageComboBox2.Items10"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items11")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items12"), resources.GetString("repositoryItemImageComboBox2.Items13"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items14"))))});
			this.repositoryItemImageComboBox2.Name = "repositoryItemImageComboBox2";
			this.repositoryItemImageComboBox2.SmallImages = this.imageCollectionNew;
			// 
			// colSessionKeyName2
			// 
			resources.ApplyResources(this.colSessionKeyName2, "colSessionKeyName2");
			this.colSessionKeyName2.FieldName = "SessionKeyName";
			this.colSessionKeyName2.Name = "colSessionKeyName2";
			this.colSessionKeyName2.OptionsColumn.AllowEdit = false;
			this.colSessionKeyName2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colSessionKeyName2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colSessionKeyName2.OptionsColumn.ReadOnly = true;
			this.colSessionKeyName2.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// colSessionDisplayName2
			// 
			resources.ApplyResources(this.colSessionDisplayName2, "colSessionDisplayName2");
			this.colSessionDisplayName2.FieldName = "SessionDisplayName";
			this.colSessionDisplayName2.Name = "colSessionDisplayName2";
			this.colSessionDisplayName2.OptionsColumn.AllowEdit = false;
			this.colSessionDisplayName2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colSessionDisplayName2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colSessionDisplayName2.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnStatus2
			// 
			resources.ApplyResources(this.gridColumnStatus2, "gridColumnStatus2");
			this.gridColumnStatus2.FieldName = "gridColumnStatus2";
			this.gridColumnStatus2.Name = "gridColumnStatus2";
			this.gridColumnStatus2.OptionsColumn.AllowEdit = false;
			this.gridColumnStatus2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumnStatus2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumnStatus2.UnboundType = DevExpress.Data.UnboundColumnType.String;
			// 
			// colIsLockedOrDisconnected2
			// 
			resources.ApplyResources(this.colIsLockedOrDisconnected2, "colIsLockedOrDisconnected2");
			this.colIsLockedOrDisconnected2.FieldName = "IsLockedOrDisconnected";
			this.colIsLockedOrDisconnected2.Name = "colIsLockedOrDisconnected2";
			this.colIsLockedOrDisconnected2.OptionsColumn.AllowEdit = false;
			this.colIsLockedOrDisconnected2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colIsLockedOrDisconnected2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colIsLockedOrDisconnected2.OptionsColumn.ReadOnly = true;
			this.colIsLockedOrDisconnected2.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// colSessionType2
			// 
			this.colSessionType2.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colSessionType2.AppearanceCell.GradientMode")));
			this.colSessionType2.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colSessionType2.AppearanceCell.Image")));
			this.colSessionType2.AppearanceCell.Options.UseTextOptions = true;
			this.colSessionType2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			resources.ApplyResources(this.colSessionType2, "colSessionType2");
			this.colSessionType2.FieldName = "SessionType";
			this.colSessionType2.Name = "colSessionType2";
			this.colSessionType2.OptionsColumn.AllowEdit = false;
			this.colSessionType2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colSessionType2.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnSessionClientIp1
			// 
			resources.ApplyResources(this.gridColumnSessionClientIp1, "gridColumnSessionClientIp1");
			this.gridColumnSessionClientIp1.FieldName = "SessionClientIp";
			this.gridColumnSessionClientIp1.Name = "gridColumnSessionClientIp1";
			this.gridColumnSessionClientIp1.OptionsColumn.AllowEdit = false;
			this.gridColumnSessionClientIp1.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnSessionLogonDate1
			// 
			resources.ApplyResources(this.gridColumnSessionLogonDate1, "gridColumnSessionLogonDate1");
			this.gridColumnSessionLogonDate1.DisplayFormat.FormatString = "G";
			this.gridColumnSessionLogonDate1.FieldName = "SessionLogonDate";
			this.gridColumnSessionLogonDate1.Name = "gridColumnSessionLogonDate1";
			this.gridColumnSessionLogonDate1.OptionsColumn.AllowEdit = false;
			this.gridColumnSessionLogonDate1.OptionsColumn.ReadOnly = true;
			// 
			// colLastUser
			// 
			resources.ApplyResources(this.colLastUser, "colLastUser");
			this.colLastUser.FieldName = "LastUser";
			this.colLastUser.Name = "colLastUser";
			this.colLastUser.OptionsColumn.AllowEdit = false;
			this.colLastUser.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnSessionClientName1
			// 
			resources.ApplyResources(this.gridColumnSessionClientName1, "gridColumnSessionClientName1");
			this.gridColumnSessionClientName1.FieldName = "SessionClientName";
			this.gridColumnSessionClientName1.Name = "gridColumnSessionClientName1";
			this.gridColumnSessionClientName1.OptionsColumn.AllowEdit = false;
			this.gridColumnSessionClientName1.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnSessionLastActivity1
			// 
			resources.ApplyResources(this.gridColumnSessionLastActivity1, "gridColumnSessionLastActivity1");
			this.gridColumnSessionLastActivity1.DisplayFormat.FormatString = "G";
			this.gridColumnSessionLastActivity1.FieldName = "SessionLastActivity";
			this.gridColumnSessionLastActivity1.Name = "gridColumnSessionLastActivity1";
			this.gridColumnSessionLastActivity1.OptionsColumn.AllowEdit = false;
			this.gridColumnSessionLastActivity1.OptionsColumn.ReadOnly = true;
			// 
			// colBuilding1
			// 
			resources.ApplyResources(this.colBuilding1, "colBuilding1");
			this.colBuilding1.FieldName = "Building";
			this.colBuilding1.Name = "colBuilding1";
			this.colBuilding1.OptionsColumn.AllowEdit = false;
			this.colBuilding1.OptionsColumn.ReadOnly = true;
			// 
			// colRoom1
			// 
			resources.ApplyResources(this.colRoom1, "colRoom1");
			this.colRoom1.FieldName = "Room";
			this.colRoom1.Name = "colRoom1";
			this.colRoom1.OptionsColumn.AllowEdit = false;
			this.colRoom1.OptionsColumn.ReadOnly = true;
			// 
			// colOuMachine
			// 
			resources.ApplyResources(this.colOuMachine, "colOuMachine");
			this.colOuMachine.FieldName = "Ou";
			this.colOuMachine.Name = "colOuMachine";
			this.colOuMachine.OptionsColumn.AllowEdit = false;
			this.colOuMachine.OptionsColumn.ReadOnly = true;
			// 
			// colLastMachineLogonDate
			// 
			resources.ApplyResources(this.colLastMachineLogonDate, "colLastMachineLogonDate");
			this.colLastMachineLogonDate.DisplayFormat.FormatString = "G";
			this.colLastMachineLogonDate.FieldName = "LastMachineLogonTime";
			this.colLastMachineLogonDate.Name = "colLastMachineLogonDate";
			this.colLastMachineLogonDate.OptionsColumn.AllowEdit = false;
			// 
			// colLastMachineActivity
			// 
			resources.ApplyResources(this.colLastMachineActivity, "colLastMachineActivity");
			this.colLastMachineActivity.DisplayFormat.FormatString = "G";
			this.colLastMachineActivity.FieldName = "LastMachineActivity";
			this.colLastMachineActivity.Name = "colLastMachineActivity";
			this.colLastMachineActivity.OptionsColumn.AllowEdit = false;
			// 
			// reportedUserSessionsBindingSource2
			// 
			this.reportedUserSessionsBindingSource2.DataSource = typeof(ObtaTia.UserLockLibrary.ReportedUserSessions);
			// 
			// popupMenuActions
			// 
			this.popupMenuActions.Name = "popupMenuActions";
			// 
			// UserSessionsControl
			// 
			resources.ApplyResources(this, "$this");
			this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("UserSessionsControl.Appearance.BackColor")));
			this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("UserSessionsControl.Appearance.GradientMode")));
			this.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("UserSessionsControl.Appearance.Image")));
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Name = "UserSessionsControl";
			this.Load += new System.EventHandler(this.UserSessionsControl_Load);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControlUserSessions_MouseClick);
			((System.ComponentModel.ISupportInitialize)(this.imageCollectionTreeViewNew)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollectionTreeView)).EndInit();
			this.splitContainerMain2.Panel1.ResumeLayout(false);
			this.splitContainerMain2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerMain2)).EndInit();
			this.splitContainerMain2.ResumeLayout(false);
			this.splitContainerMain1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerMain1)).EndInit();
			this.splitContainerMain1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.styleControllerBold)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerSmall)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControlTreeView)).EndInit();
			this.splitContainerControlTreeView.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeListView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlUserSessions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reportedUserSessionsBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewUserSessions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxUserStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollectionUserStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollectionNew)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxIAP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollectionIAP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlMachineSessions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reportedMachineSessionsBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewMachineSessions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reportedUserSessionsBindingSource2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).EndInit();
			this.ResumeLayout(false);

		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.BindingSource reportedUserSessionsBindingSource;
		private System.Windows.Forms.BindingSource reportedUserSessionsBindingSource2;
		private ObtaTia.DocumentLibrary.Controls.CustomGridControl gridControlMachineSessions;
		private ObtaTia.DocumentLibrary.Controls.CustomGridView gridViewMachineSessions;
		private System.Windows.Forms.BindingSource reportedMachineSessionsBindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn colSessionDisplayName2;
		private DevExpress.XtraGrid.Columns.GridColumn colSessionKeyName2;
		private DevExpress.XtraGrid.Columns.GridColumn colIsLockedOrDisconnected2;
		private DevExpress.XtraGrid.Columns.GridColumn colSessionType2;
		private DevExpress.XtraGrid.Columns.GridColumn colMachineName1;
		private DevExpress.XtraGrid.Columns.GridColumn colBuilding1;
		private DevExpress.XtraGrid.Columns.GridColumn colRoom1;
		private DevExpress.XtraGrid.Columns.GridColumn colOuMachine;
		/// <summary>
		/// Unbound boolean column; its values come from _Selection through CustomUnboundColumnData.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCheckMachineSession;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnStatus2;
		private DevExpress.XtraEditors.SplitContainerControl splitContainerControlTreeView;
		/// <summary>
		/// Focusing a node filters the current grid on its OU column through
		/// treeListView_FocusedNodeChanged.
		/// </summary>
		private DevExpress.XtraTreeList.TreeList treeListView;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnADTree;
		private DevExpress.XtraGrid.Columns.GridColumn colSessionCount1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnSessionStatus1;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox2;
		/// <summary>
		/// Cleared and refilled from the action lists on every right-click or Apps key press.
		/// </summary>
		private DevExpress.XtraBars.PopupMenu popupMenuActions;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnADPath;
		private DevExpress.XtraGrid.Columns.GridColumn colLastUser;
		private ObtaTia.DocumentLibrary.Controls.CustomGridControl gridControlUserSessions;
		private ObtaTia.DocumentLibrary.Controls.CustomGridView gridViewUserSessions;
		private DevExpress.XtraGrid.Columns.GridColumn colDisplayName;
		private DevExpress.XtraGrid.Columns.GridColumn colUserName;
		private DevExpress.XtraGrid.Columns.GridColumn colSessionCount;
		/// <summary>
		/// Unbound check column of the user grid, filled and read through _Selection.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCheckSession;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnSessionStatus;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
		private DevExpress.XtraGrid.Columns.GridColumn colSessionDisplayName;
		private DevExpress.XtraGrid.Columns.GridColumn colSessionKeyName;
		/// <summary>
		/// Unbound string column showing locked or open text, empty for rows without a session.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnStatus;
		private DevExpress.XtraGrid.Columns.GridColumn colIsLockedOrDisconnected;
		/// <summary>
		/// Also used as the editor in the check columns for rows without a session, so no box is
		/// drawn there.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn colSessionType;
		private DevExpress.XtraGrid.Columns.GridColumn colLastLogonDate;
		private DevExpress.XtraGrid.Columns.GridColumn colLastLoggedOnWorkstation;
		private DevExpress.XtraGrid.Columns.GridColumn colLastLogoffDate;
		private DevExpress.XtraGrid.Columns.GridColumn colLastLoggedOffWorkstation;
		/// <summary>
		/// OU column of the user grid; it is the tree's filter target in user mode and is hidden
		/// while the tree is shown.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn colOuUser;
		private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
		private DevExpress.Utils.ImageCollection imageCollectionNew;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnUserStatusColor;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnSessionLogonDate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnSessionClientIp;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnSessionClientName;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnSessionLastActivity;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnSessionClientIp1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnSessionLogonDate1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnSessionClientName1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnSessionLastActivity1;
		private DevExpress.Utils.ImageCollection imageCollectionUserStatus;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxUserStatus;
		private DevExpress.XtraGrid.Columns.GridColumn colLastMachineLogonDate;
		private DevExpress.XtraGrid.Columns.GridColumn colLastMachineActivity;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnInitialAccessPoint;
		private DevExpress.Utils.ImageCollection imageCollectionIAP;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxIAP;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox3;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnInitialAccessIP;
		#endregion
	}

}
