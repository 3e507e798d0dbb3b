/*
 * Shows the server's protected accounts in a read-only grid and builds the side action panel and
 * right-click menu around that grid. On load it refreshes the account list and fills a dictionary
 * of additional info keyed by account identifier; the type column, its display text and the cell
 * colours all read that dictionary. It then restores the saved grid layout and reapplies the saved
 * predefined filter. The current filter is the one filter nav bar item whose small image index is
 * not -1, and it is saved with the wizard-or-form choice through SaveConfig and LoadConfig.
 * Account-changing actions end in RefreshView, which reloads data, rebuilds the action panel and
 * reapplies the filter, in that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraNavBar;

using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.Controls;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.Forms;
using ObtaTia.UserLockLibrary.Properties;

using NativeLibrary;
using ObtaTia.UserLockLibrary.Wizard;
using ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount;
using System.Reflection;
using System.Xml;

namespace ObtaTia.UserLockLibrary.Controls
{
    public partial class ProtectedAccountsControl : ServerItemControlBase
    {
        #region FIELDS
        /// <summary>
        /// Set on load from GetMainNodeConfig. While it is null, PrepareActionItems adds no
        /// creation group, and AddActionsForSelectedObjects uses the lower group index to match.
        /// </summary>
        private ProtectedAccountsConfig _ProtectedAccountsConfig;
        /// <summary>
        /// The links for select all and unselect all are kept so that SelectUnSelectLink can enable
        /// or disable them. They stay null until PrepareActionItems has run once, which is why
        /// SelectUnSelectLink checks them.
        /// </summary>
        private NavBarItem _SelectAllLink;
        private NavBarItem _UnselectAllLink;
        /// <summary>
        /// True when the read-only protected accounts right is granted without the full right. It
        /// is computed once in the constructor and disables the add-temporary, clone, block,
        /// unblock and delete actions, and also the Delete key handling.
        /// </summary>
        private bool _PermissionReadOnly;
        /// <summary>
        /// Filter name read by LoadConfig, with "_NoCustomizedFilter" as the default. Load uses it
        /// once to mark and apply the saved filter.
        /// </summary>
        private string _NavBarXML;
        /// <summary>
        /// The six predefined filter items are recreated by AddActionsForCustomizedFilter on every
        /// panel rebuild. The first of them, in declaration order, whose SmallImageIndex is not -1
        /// is the active filter, and GetCurrentNavBarItem and SaveConfig rely on that.
        /// </summary>
        private NavBarItem _NoCustomizedFilter;
        private NavBarItem _FilterAllActiveAccounts;
        private NavBarItem _FilterPermanent;
        private NavBarItem _FilterTemporary;
        private NavBarItem _FilterActiveTemporary;
        private NavBarItem _FilterInactiveTemporary;
        /// <summary>
        /// True only during Load, from UpdatePaAdditionalInfoList until the end of the method. It
        /// stops PrepareActionItems from repeating the quick access call that
        /// UpdatePaAdditionalInfoList has just made.
        /// </summary>
        private bool _UpdateDone;
        /// <summary>
        /// The view, filter, print and selected-object action lists also feed the right-click and
        /// Apps-key menus. Each rebuild clears them before refilling, so entries do not pile up.
        /// </summary>
        private List<ActionMenuItem> _ViewActions = new List<ActionMenuItem>();
        /// <summary>
        /// Image index of the check mark that flags the active filter. The value -1 means no icon,
        /// and GetCurrentNavBarItem uses that to find the active item.
        /// </summary>
        private int _OkFilterIconId = -1;
        /// <summary>
        /// Keyed by account Identifier and rebuilt whenever data is reloaded. The unbound column,
        /// display text and cell style handlers index it directly for each row, so every displayed
        /// account's identifier must be present. When it is empty, those handlers skip their work.
        /// </summary>
        private Dictionary<string, PaAdditionalInfo> _ProtectedAccountInfoList = new Dictionary<string, PaAdditionalInfo>();
        private List<ActionMenuItem> _SelectedObjectActions = new List<ActionMenuItem>();
        private List<ActionMenuItem> _PredefinedFilterActions = new List<ActionMenuItem>();
        private List<ActionMenuItem> _PrintActions = new List<ActionMenuItem>();
        /// <summary>
        /// Last mouse-up point in grid coordinates, (-1,-1) before any click. DoubleClick hit-tests
        /// this point because its plain EventArgs carries no location.
        /// </summary>
        private Point _MouseLocation = new Point(-1, -1);
        /// <summary>
        /// Chooses whether AddAccount opens the wizard or the advanced form first. The forms can
        /// flip it, and it is persisted in the configuration, so the next add starts with whichever
        /// form was last used.
        /// </summary>
        private bool IsWizardUsed = true;
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Parameterless constructor that only builds the designer layout. It sets no
        /// server-dependent state such as the read-only flag or the type combo items.
        /// </summary>
        public ProtectedAccountsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runtime constructor. It translates the empty-state texts, sets up the empty-state panel
        /// and the popup menu, registers the filter check icon, rebuilds the account type combo and
        /// computes the read-only flag.
        /// </summary>
        public ProtectedAccountsControl(UserLockServer userLockServer)
            : base(userLockServer)
        {
            InitializeComponent();

            //translation
            labelNoPaTitle.Text = Resources.NoPaDefined_title;
            // The texts come from resources at runtime. The big add button stays hidden until
            // PrepareActionItems finds a loaded configuration on a connected, non-backup server.
            labelNoPaText.Text = Resources.NoPaDefined_text;
            buttonAddAccount.Text = Resources.ProtectANewAccountUpper;

            //Normally designer hides buttons but not in 'run'
            buttonAddAccount.Visible = false;

            //initialize panel no protected account
            panelNoProtectedAccount.Location = new Point(0, 0);
            // Anchored on all sides, so the panel follows the control's size after Load sets it to
            // the client size.
            panelNoProtectedAccount.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            // Brought in front of the grid so that, when UpdatePaAdditionalInfoList makes it
            // visible for a server with zero accounts, it covers the grid.
            panelNoProtectedAccount.BringToFront();
            panelNoProtectedAccount.Visible = false;

            // The popup menu is given the shared bar manager, which the right-click and Apps-key
            // handlers need to show it.
            popupMenuActions.Manager = BarManagerHelper.BarManager;

            gridView1.RowCountChanged += CustomGridView_RowCountChanged;

            // Registers the check image with the action panel and keeps the returned index for
            // marking the active filter.
            _OkFilterIconId = ActionPanelHelper.AddActionImage("NavBar_Selection.png");

            // Replaces the designer's combo items. The first item is blank with image -1, so a
            // value that matches no item shows no icon.
            repositoryItemImageComboBoxAccountType.Items.Clear();
            repositoryItemImageComboBoxAccountType.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", null, -1));
            // Each enum value becomes an item whose value is the enum and whose image index is its
            // numeric value. For example, a value numbered 3 uses image 3. ExpiredTempo is an
            // exception and reuses image 1, and UserBlocked always uses image 5.
            foreach (PaAdditionalInfo.AccountType _PaType in Enum.GetValues(typeof(PaAdditionalInfo.AccountType)))
            {
                switch ((int)_PaType)
                {
                    case (int)PaAdditionalInfo.AccountType.ExpiredTempo:
                        repositoryItemImageComboBoxAccountType.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(_PaType.ToString(), _PaType, 1));
                        break;
                    case (int)PaAdditionalInfo.AccountType.UserBlocked:
                        repositoryItemImageComboBoxAccountType.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(_PaType.ToString(), _PaType, 5));
                        break;
                    default:
                        repositoryItemImageComboBoxAccountType.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(_PaType.ToString(), _PaType, (int)_PaType));
                        break;
                }
            }

            // Same read-only test as in PrepareActionItems and GetActionMenuItemsAdd. Here it is
            // stored once for the selected-object actions and the Delete key.
            _PermissionReadOnly = _ServerConnection.IsAllowed(UserLockRights.ProtectedAccountsRO) && !_ServerConnection.IsAllowed(UserLockRights.ProtectedAccounts);
        }
        #endregion

        #region ACTIONS
        
        /// <summary>
        /// Rebuilds the whole action panel from scratch. The groups are added in a fixed order:
        /// creation (only with a loaded configuration on a connected, non-backup server), View,
        /// Predefined filter, Print, then the selected objects. AddActionsForSelectedObjects
        /// depends on this order to find the selected-object group at index 4 or 3.
        /// </summary>
        public override void PrepareActionItems()
        {
            // Clearing first is required because every caller (Load, RefreshView, GetFilter and
            // the auto filter toggles) expects a fresh set of groups, not an appended one.
            ActionPanelHelper.Clear();

            //"Creation" action group
            if (_ProtectedAccountsConfig != null && _UserLockServer.Connected && _UserLockServer.ServerType != ServerMode.Backup)
            {
                // Read-only means ProtectedAccountsRO is granted without ProtectedAccounts. In that mode
                // add buttons are shown but disabled.
                bool reserverMode = _ServerConnection.IsAllowed(UserLockRights.ProtectedAccountsRO) && !_ServerConnection.IsAllowed(UserLockRights.ProtectedAccounts);

                // The creation group hosts a single button inside a container sized to that
                // button. The enabled argument is false in read-only mode, so the button is
                // visible but cannot add accounts.
                DevExpress.XtraNavBar.NavBarGroupControlContainer controlAddUser = new NavBarGroupControlContainer();
                NavBarGroup navBarGroupCreation = ActionPanelHelper.AddActionGroup(Resources.ProtectedAccounts);
                ButtonControl buttonAddUser = new ButtonControl(!reserverMode, Resources.ProtectANewAccountUpper);

                navBarGroupCreation.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
                controlAddUser.Size = new Size(buttonAddUser.Width, buttonAddUser.Height);
                ActionPanelHelper.NavBarControl.Controls.Add(controlAddUser);
                navBarGroupCreation.ControlContainer = controlAddUser;
                navBarGroupCreation.Visible = true;
                buttonAddUser.Dock = DockStyle.Fill;
                buttonAddUser.ButtonClick += button_ButtonClick;
                controlAddUser.Controls.Add(buttonAddUser);

                // The empty-state add button only becomes visible here, with the same enabled rule
                // as the panel button. Disconnected or backup servers therefore keep it hidden.
                buttonAddAccount.Visible = true;
                buttonAddAccount.Enabled = !reserverMode;
            }

            //view action group
            _ViewActions.Clear();
            // View group. Its item list is rebuilt on each call, and the right-click menu reuses
            // it.
            NavBarGroup navBarGroupView = ActionPanelHelper.AddActionGroup(Resources.View);

            //refresh
            _ViewActions.Add(new ActionMenuItem("Refresh", Resources.Refresh, OnRefresh, OnRefresh));

            //auto filter
            if (gridView1.OptionsView.ShowAutoFilterRow)
            {
                // The toggle's label reflects the current state. Both handlers call
                // PrepareActionItems again, so after a click the opposite label replaces this one.
                _ViewActions.Add(new ActionMenuItem("Disable auto filter", Resources.DisableAutoFilter, OnDisableAutoFilter, OnDisableAutoFilter));
            }
            else
            {
                // Shown when the auto filter row is hidden.
                _ViewActions.Add(new ActionMenuItem("Enable auto filter", Resources.EnableAutoFilter, OnEnableAutoFilter, OnEnableAutoFilter));
            }

            // Only the refresh and auto filter items go through PrepareConfigActions. Select all
            // and unselect all are added one by one below so that their nav bar links can be kept
            // for enabling.
            ActionPanelHelper.PrepareConfigActions(navBarGroupView, _ViewActions);

            ActionMenuItem actionMenuItem;

            //select
            actionMenuItem = new ActionMenuItem("Select all", Resources.SelectAll, OnSelectAll, OnSelectAll, -1);
            // Also added to _ViewActions so that the context menus offer select all and unselect
            // all.
            _ViewActions.Add(actionMenuItem);
            _SelectAllLink = ActionPanelHelper.AddActionItem(navBarGroupView, actionMenuItem);

            //unselect
            actionMenuItem = new ActionMenuItem("Unselect all", Resources.UnselectAll, OnUnselectAll, OnUnselectAll, -1);
            _ViewActions.Add(actionMenuItem);
            _UnselectAllLink = ActionPanelHelper.AddActionItem(navBarGroupView, actionMenuItem);

            // Sets the enabled state of the new links at once, before any selection change fires.
            SelectUnSelectLink();

            // The filter group must follow View and precede Print and the selected-object group to
            // keep the group indexes assumed in AddActionsForSelectedObjects.
            AddActionsForCustomizedFilter();

            AddActionsForPrint();

            AddActionsForSelectedObjects();

            // Quick access is shown only while the empty-state panel is hidden, that is, when
            // accounts exist. The call is skipped during Load because UpdatePaAdditionalInfoList
            // has just made it.
            if (!_UpdateDone && Global.DefaultQuickAccessVisibility == DevExpress.XtraBars.Docking.DockVisibility.Visible)
            {
                Global.DisplayQuickAccess(!panelNoProtectedAccount.Visible);
            }
        }

        /// <summary>
        /// Tells the base class that this control can be refreshed; RefreshView does the reload.
        /// </summary>
        public override bool SupportRefresh
        {
            get { return true; }
        }

        #endregion

        #region LOAD / INIT
        /// <summary>
        /// Load order matters. Data and the info dictionary come first. Then PrepareActionItems
        /// creates the filter items that SetCurrentNavBarItem and GetFilter modify. Then the saved
        /// filter is applied. The wait cursor is disposed in the finally block even when an
        /// exception cuts the load short.
        /// </summary>
        private void ProtectedAccountsControl_Load(object sender, EventArgs e)
        {
            HourGlass hourGlass = null;
            try
            {
                Global.LaunchPluginSurvey("UL_PA_DISPLAY");

                hourGlass = new HourGlass();

                // The first panel is collapsed when CheckAgentAlreadyUsed returns true and shown
                // otherwise, overriding the collapsed state set in the designer.
                splitContainerMain1.Panel1Collapsed = (UserLockGlobal.CheckAgentAlreadyUsed(_UserLockServer));

                // The "as" cast gives null for any other config type. PrepareActionItems then
                // leaves out the creation group, and the title assignment below throws into the
                // catch.
                _ProtectedAccountsConfig = GetMainNodeConfig() as ProtectedAccountsConfig;

                // Marks the load as in progress so that PrepareActionItems skips the quick access
                // call made inside UpdatePaAdditionalInfoList.
                _UpdateDone = UpdatePaAdditionalInfoList();

                // Clears any selection left by rebinding, so the selected-object group starts
                // empty.
                gridView1.ClearSelection();

                // Must run before the filter lines below, because it creates the six filter items
                // they read and modify.
                PrepareActionItems();

                //Restore grid layout
                gridView1.RestoreLayoutFromRegistry(string.Format(@"HKEY_CURRENT_USER\Software\ObtaTia\{0}\{1}\ProtectedAccounts", Global.ApplicationName, Global.GridViewLayoutsKey));

                // The grid layout above is restored from the same per-user registry key that
                // UnInit saves to. This line marks the filter saved in the configuration, and
                // GetFilter then rebinds the grid to that subset.
                SetCurrentNavBarItem(_NavBarXML);
                GetFilter(GetCurrentNavBarItem());

                headerControl1.LabelControlName = _ProtectedAccountsConfig.Title;

                // The split container and the empty-state panel are both sized to the client area,
                // so whichever is in front fills the control.
                splitContainerMain1.Size = new System.Drawing.Size(ClientSize.Width, ClientSize.Height);
                panelNoProtectedAccount.Size = new System.Drawing.Size(ClientSize.Width, ClientSize.Height);
                // After this reset, later PrepareActionItems calls (from refresh, filters and
                // toggles) make the quick access call again.
                _UpdateDone = false;
            }
            catch (Exception ex)
            {
                // Any failure during load is shown to the user and the rest of the load is
                // skipped.
                Global.DisplayException(ex);
            }
            finally
            {
                if (hourGlass != null)
                {
                    hourGlass.Dispose();
                }
            }
        }

        /// <summary>
        /// Reloads accounts from the server and rebuilds the info dictionary from scratch. It then
        /// toggles the empty-state panel and quick access and binds the grid to the full,
        /// unfiltered list. It always returns true. Callers that show a filtered view must reapply
        /// the filter afterwards, as RefreshView does.
        /// </summary>
        public bool UpdatePaAdditionalInfoList()
        {
            PaAdditionalInfo _localPa = null;
            // Fetches fresh account data before the list is read, so the dictionary and the grid
            // show the same snapshot.
            _UserLockServer.Refresh(ServerDataElement.ProtectedAccounts);

            // Cleared first because Dictionary.Add throws on an existing key. An identifier that
            // appears twice in the server list would still make Add throw.
            _ProtectedAccountInfoList.Clear();
            foreach (ProtectedAccount _pa in _UserLockServer.ProtectedAccounts)
            {
                // Locked accounts get the UserBlocked type, overriding the type PaAdditionalInfo
                // computed. All other accounts keep the computed type.
                if (_pa.IsLockedByUserlock)
                {
                    _localPa = new PaAdditionalInfo(_UserLockServer, _pa);
                    _localPa.Type = PaAdditionalInfo.AccountType.UserBlocked;
                    _ProtectedAccountInfoList.Add(_pa.Identifier, _localPa);
                }
                else
                {
                    _ProtectedAccountInfoList.Add(_pa.Identifier, new PaAdditionalInfo(_UserLockServer, _pa));
                }
            }

            //We display the illustration if there is no protected account.
            panelNoProtectedAccount.Visible = (_UserLockServer.ProtectedAccounts.Count == 0);

            // The empty-state panel is visible only when the server returns zero accounts. Quick
            // access follows the opposite state when its default visibility is Visible.
            if (Global.DefaultQuickAccessVisibility == DevExpress.XtraBars.Docking.DockVisibility.Visible)
            {
                Global.DisplayQuickAccess(!panelNoProtectedAccount.Visible);
            }

            // Rebinding to the server's list replaces the designer's binding source as the grid
            // data.
            gridControl1.DataSource = _UserLockServer.ProtectedAccounts;
            return true;
        }

        /// <summary>
        /// Saves the grid layout to the same registry key that Load restores from.
        /// </summary>
        public override void UnInit()
        {
            gridView1.SaveLayoutToRegistry(string.Format(@"HKEY_CURRENT_USER\Software\ObtaTia\{0}\{1}\ProtectedAccounts", Global.ApplicationName, Global.GridViewLayoutsKey));
        }

        #endregion

        #region ACTIONS ADD
        /// <summary>
        /// Builds the single "protect a new account" entry that the context menus show first. It
        /// returns an empty list when the server is disconnected or is a backup. The last argument
        /// disables the entry in read-only mode.
        /// </summary>
        public List<ActionMenuItem> GetActionMenuItemsAdd()
        {
            List<ActionMenuItem> actionMenuItems = new List<ActionMenuItem>();

            if (!_UserLockServer.Connected || _UserLockServer.ServerType == ServerMode.Backup)
            {
                return actionMenuItems;
            }

            bool reserverMode = _ServerConnection.IsAllowed(UserLockRights.ProtectedAccountsRO) && !_ServerConnection.IsAllowed(UserLockRights.ProtectedAccounts);

            actionMenuItems.Add(new ActionMenuItem("ProtectedANewAccount", Resources.ProtectANewAccount, OnAddUser, OnAddUser, false, !reserverMode));
            
            return actionMenuItems;
        }

        /// <summary>
        /// Gives the selected-object group a title: the account name when one row is selected, or
        /// otherwise the SelectedAccounts format filled with the count, for example 3.
        /// </summary>
        protected NavBarGroup AddNavBarGroupSelected()
        {
            string title=string.Empty;

            if (gridView1.SelectedRowsCount == 1)
            {
                ProtectedAccount protectedAccount = (ProtectedAccount)gridView1.GetRow(gridView1.GetSelectedRows()[0]);
                title = protectedAccount.AccountName;
            }
            else
            {
                title = string.Format(Resources.SelectedAccounts, gridView1.SelectedRowsCount);
            }

            NavBarGroup groupActionsSelected = ActionPanelHelper.AddActionGroup(title);
            return groupActionsSelected;
        }

        /// <summary>
        /// Replaces only the selected-object group. It removes the old group by position and then
        /// adds a new one listing actions valid for the current selection. It adds nothing when no
        /// row is selected.
        /// </summary>
        private void AddActionsForSelectedObjects()
        {
            ProtectedAccount _PaToTest;
            ProtectedAccount protectedAccount = null;

            _SelectedObjectActions.Clear();

            // The selected-object group is rebuilt on every selection change. Removing the group
            // that follows the creation (when shown), View, filter and Print groups first keeps a
            // stale group from stacking up.
            int selectedGroupIndex = (_ProtectedAccountsConfig != null && _UserLockServer != null && _UserLockServer.Connected && _UserLockServer.ServerType != ServerMode.Backup) ? 4 : 3;
            // Example: with a loaded configuration on a connected, non-backup server, the groups
            // are creation 0, View 1, filter 2, Print 3 and selected 4. With five groups present,
            // index 4 is removed. Right after PrepareActionItems there are only four, so nothing
            // is removed.
            if (ActionPanelHelper.NavBarControl.Groups.Count >= selectedGroupIndex + 1)
            {
                ActionPanelHelper.NavBarControl.Groups.Remove(ActionPanelHelper.NavBarControl.Groups[selectedGroupIndex]);
            }

            if (gridView1.SelectedRowsCount > 0)
            {
                if (gridView1.SelectedRowsCount == 1)
                {
                    // With a single selection, the actions below depend on that account's type and
                    // temporary state.
                    protectedAccount = (ProtectedAccount)gridView1.GetRow(gridView1.GetSelectedRows()[0]);

                    //not for Backup mode
                    if (_UserLockServer.Connected && _UserLockServer.ServerType != ServerMode.Backup)
                    {
                        //manage temporary
                        _PaToTest = _UserLockServer.ProtectedAccounts.Find(f => { return f.Identifier.Contains(protectedAccount.AccountName + "_Temporary_"); });

                        // _PaToTest holds any account whose identifier contains the account name
                        // followed by "_Temporary_". For account "svc", finding
                        // "svc_Temporary_..." hides the action. A temporary account is offered
                        // only for a permanent account that has none yet.
                        if (!protectedAccount.IsTemporary && _PaToTest == null)
                        {
                            _SelectedObjectActions.Add(new ActionMenuItem("AddTempoAssociated", Resources.NewTemporaryAccount, OnAddTempoAssociated, OnAddTempoAssociated, -1, !_PermissionReadOnly));
                        }

                        // Clone is offered for one selected account of any type on a connected,
                        // non-backup server.
                        _SelectedObjectActions.Add(new ActionMenuItem("CreateNewPaCopyCfg", Resources.CloneAccount, OnCreateNewPaCopyCfg, OnCreateNewPaCopyCfg, -1, !_PermissionReadOnly));
                    }

                    // Member listing applies only to group and OU entries.
                    switch (protectedAccount.Type)
                    {
                        case ProtectedAccountType.Group:
                        case ProtectedAccountType.Ou:
                            _SelectedObjectActions.Add(new ActionMenuItem("DisplayMembers", Resources.DisplayMembers, OnDisplayMembers, OnDisplayMembers));
                            break;
                    }

                    if (protectedAccount.Type == ProtectedAccountType.User)
                    {
                        // Effective restrictions are offered only for user accounts.
                        _SelectedObjectActions.Add(new ActionMenuItem("EffectiveRestriction", Resources.DisplayEffectiveRestrictions, OnDisplayEffectiveRestriction, OnDisplayEffectiveRestriction));
                    }                    
                }

                // Properties is offered for any number of selected accounts.
                _SelectedObjectActions.Add(new ActionMenuItem("Properties", Resources.Properties, OnDisplayProperties, OnDisplayProperties));

                //User lock control (only for user)
                if (UserLockServer.ServerCommandSetVersion.Major >= 9 && gridView1.SelectedRowsCount == 1)
                {

                    // Together with the enclosing test (server command set major version 9 or
                    // higher and exactly one row selected), block and unblock apply only to users
                    // on a connected, non-backup server.
                    if (_UserLockServer.Connected && _UserLockServer.ServerType != ServerMode.Backup)
                    {
                        protectedAccount = (ProtectedAccount)gridView1.GetRow(gridView1.GetSelectedRows()[0]);

                        if (protectedAccount.Type == ProtectedAccountType.User)
                        {
                            // Only one of the two actions appears, chosen by the current lock
                            // state.
                            if (protectedAccount.IsLockedByUserlock)
                                _SelectedObjectActions.Add(new ActionMenuItem("UnblockUser", Resources.UnblockUser, OnUnblockUser, OnUnblockUser, -1, !_PermissionReadOnly));
                            else
                                _SelectedObjectActions.Add(new ActionMenuItem("BlockUser", Resources.BlockUser, OnBlockUser, OnBlockUser, -1, !_PermissionReadOnly));
                        }
                    }

                }


                if (UserLockServer.Connected && UserLockServer.ServerType != ServerMode.Backup)
                {
                    // Delete is offered for a selection of any size, but only on a connected,
                    // non-backup server.
                    _SelectedObjectActions.Add(new ActionMenuItem("Delete", Resources.Delete, OnDeleteAccount, OnDeleteAccount, -1, !_PermissionReadOnly));
                }

                // Added last so that the group lands at the index the removal above targets on the
                // next selection change.
                NavBarGroup groupActionsSelected = AddNavBarGroupSelected();

                ActionPanelHelper.PrepareConfigActions(groupActionsSelected, _SelectedObjectActions);
            }
        }

        /// <summary>
        /// Creates one filter action, with the check icon only when filterName equals
        /// currentFilter, and adds it to the group. The item's Name is set to the filter name
        /// because GetFilter, GetCurrentNavBarItem and SaveConfig all identify filters by that
        /// name.
        /// </summary>
        private NavBarItem AddPredefinedFilterAction(string filterName, string currentFilter, string displayName, NavBarGroup navBarGroupCustomizedFilter)
        {
            // Two handlers are given. OnPredefinedFilter takes bar item click args and reads the
            // clicked item's name. OnNoCustomizedFilter casts its sender to a NavBarItem.
            _PredefinedFilterActions.Add(new ActionMenuItem(filterName, displayName
                , OnPredefinedFilter, OnNoCustomizedFilter, currentFilter.Equals(filterName) ? _OkFilterIconId : -1));

            NavBarItem navBarItem = ActionPanelHelper.AddActionItem(navBarGroupCustomizedFilter,
                                 _PredefinedFilterActions[_PredefinedFilterActions.Count - 1]);

            navBarItem.Name = filterName;
            return navBarItem;
        }

        /// <summary>
        /// Reads the active filter from the existing items before replacing them, so the check mark
        /// survives each panel rebuild. On the first call those fields are null, so the no-filter
        /// item is marked.
        /// </summary>
        private void AddActionsForCustomizedFilter()
        {
            string currentFilter = "_NoCustomizedFilter";
            if (_NoCustomizedFilter != null
                && _FilterAllActiveAccounts != null
                && _FilterPermanent != null
                && _FilterTemporary != null
                && _FilterActiveTemporary != null)
            {
                currentFilter = GetCurrentNavBarItem().Name;
            }

            NavBarGroup navBarGroupCustomizedFilter = ActionPanelHelper.AddActionGroup(Resources.PredefinedFilter);
            _PredefinedFilterActions.Clear();
            _NoCustomizedFilter = AddPredefinedFilterAction("_NoCustomizedFilter", currentFilter, Resources.Filter_AllAccounts, navBarGroupCustomizedFilter);
            _FilterAllActiveAccounts = AddPredefinedFilterAction("_FilterAllActiveAccounts", currentFilter, Resources.Filter_AllActiveAccounts, navBarGroupCustomizedFilter);

            _FilterPermanent = AddPredefinedFilterAction("_FilterPermanent", currentFilter, Resources.Filter_OnlyPermanent, navBarGroupCustomizedFilter);

            _FilterTemporary = AddPredefinedFilterAction("_FilterTemporary", currentFilter, Resources.Filter_OnlyTemporary, navBarGroupCustomizedFilter);
            
            _FilterActiveTemporary = AddPredefinedFilterAction("_FilterActiveTemporary", currentFilter, Resources.Filter_OnlyActiveTemporary, navBarGroupCustomizedFilter);

            _FilterInactiveTemporary = AddPredefinedFilterAction("_FilterInactiveTemporary", currentFilter, Resources.Filter_OnlyInactiveTemporary, navBarGroupCustomizedFilter);
        }
        /// <summary>
        /// The Print group contains a single print-grid action.
        /// </summary>
        private void AddActionsForPrint()
        {
            _PrintActions.Clear();
            _PrintActions.Add(new ActionMenuItem("Print data grid", Resources.PrintDataGrid, OnPrintDataGrid, OnPrintDataGrid));
            ActionPanelHelper.PrepareActionGroup(Resources.Print, _PrintActions);
        }

        /// <summary>
        /// Each selection change refreshes the select and unselect links and replaces the
        /// selected-object group.
        /// </summary>
        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            SelectUnSelectLink();
            AddActionsForSelectedObjects();
        }

        private void SelectUnSelectLink()
        {
            if (_SelectAllLink != null)
            {
                // Example: with 10 rows, select all is enabled with 0 or 3 selected and disabled
                // with 10 selected. With 0 rows it is always disabled.
                _SelectAllLink.Enabled = (gridView1.SelectedRowsCount == 0
                                          || (gridView1.SelectedRowsCount < gridView1.RowCount))
                                         && (gridView1.RowCount != 0);
            }

            if (_UnselectAllLink != null)
            {
                // Unselect all is enabled whenever at least one row is selected.
                _UnselectAllLink.Enabled = gridView1.SelectedRowsCount > 0;
            }
        }

        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
        }

        #endregion

        #region ACTIONS

        /// <summary>
        /// Returns the selected accounts in the order GetSelectedRows gives them. Handlers that act
        /// on one account use element 0.
        /// </summary>
        private List<ProtectedAccount> GetSelectedProtectedAccounts()
        {
            List<ProtectedAccount> protectedAccountList = new List<ProtectedAccount>();

            int[] selectedRows = gridView1.GetSelectedRows();
            foreach (int i in selectedRows)
            {
                ProtectedAccount protectedAccount = (ProtectedAccount)gridView1.GetRow(i);
                protectedAccountList.Add(protectedAccount);
            }
            return protectedAccountList;
        }

        /// <summary>
        /// Calls GetInfo on each account before building one property sheet config from the whole
        /// list.
        /// </summary>
        private void DisplayProperties(List<ProtectedAccount> selectedProtectedAccounts)
        {
            foreach (ProtectedAccount protectedAccount in selectedProtectedAccounts)
            {
                protectedAccount.GetInfo();
            }
            DisplayPropertySheet(new ProtectedAccountPropertiesConfig(_UserLockServer, selectedProtectedAccounts));
        }

        private void OnDisplayProperties(object sender, EventArgs e)
        {
            try
            {
                DisplayProperties(GetSelectedProtectedAccounts());
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        /// <summary>
        /// Acts on the first selected account only. The type test repeats the user-only rule used
        /// when the action is offered.
        /// </summary>
        private void OnDisplayEffectiveRestriction(object sender, EventArgs e)
        {
            List<ProtectedAccount> protectedAccounts = GetSelectedProtectedAccounts();
            if (protectedAccounts[0].Type == ProtectedAccountType.User)
            {
                DisplayDataGridSheet(new EffectiveRestrictionConfig(_UserLockServer, protectedAccounts[0].AccountName));
            }
        }

        private void OnDisplayMembers(object sender, EventArgs e)
        {
            DisplayMembers(GetSelectedProtectedAccounts());
        }

        /// <summary>
        /// Opens a separate data grid sheet for each selected group or OU and skips users. GetInfo
        /// runs on every selected account, users included.
        /// </summary>
        private void DisplayMembers(List<ProtectedAccount> selectedProtectedAccounts)
        {
            foreach (ProtectedAccount protectedAccount in selectedProtectedAccounts)
            {
                protectedAccount.GetInfo();
                switch (protectedAccount.Type)
                {
                    case ProtectedAccountType.Group:
                    case ProtectedAccountType.Ou:
                        DisplayDataGridSheet(new DisplayMembersConfig(protectedAccount));
                        break;
                }
            }

            Global.LaunchPluginSurvey("UL_PA_DISPLAY_MEMBERS");
        }

        /// <summary>
        /// Rebinds the grid to the full server list without reloading from the server, rebuilding
        /// the info dictionary or reapplying the predefined filter.
        /// </summary>
        public void RefreshDataSource()
        {
            gridControl1.DataSource = _UserLockServer.ProtectedAccounts;
            gridControl1.RefreshDataSource();
        }

        /// <summary>
        /// The panel button, the empty-state button and OnAddUser all start the add flow with the
        /// User type.
        /// </summary>
        private void button_ButtonClick(object sender, EventArgs e)
        {
            OnAddUser(sender, e);
        }

        private void buttonAddAccount_Click(object sender, EventArgs e)
        {
            OnAddUser(sender, e);
        }

        private void OnAddUser(object sender, EventArgs e)
        {
            AddAccount(ProtectedAccountType.User, false);
        }

        private void OnAddGroup(object sender, EventArgs e)
        {
            AddAccount(ProtectedAccountType.Group, false);
        }

        private void OnAddOrganizationalUnit(object sender, EventArgs e)
        {
            AddAccount(ProtectedAccountType.Ou, false);
        }

        /// <summary>
        /// Passes the selected account with temporary set to true, so the form starts a temporary
        /// account based on it.
        /// </summary>
        private void OnAddTempoAssociated(object sender, EventArgs e)
        {
            List<ProtectedAccount> protectedAccounts = GetSelectedProtectedAccounts();

            AddAccount(protectedAccounts[0], protectedAccounts[0].Type, true);
        }

        /// <summary>
        /// Entry point for adding a new account of the given type with no source account.
        /// </summary>
        private void AddAccount(ProtectedAccountType paType, bool temporary)
        {
            try
            {
                AddAccount(null, paType, temporary);
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        /// <summary>
        /// Alternates between the advanced form and the wizard until one of them finishes. When the
        /// flag is true, the wizard runs. On OK it creates the account and exits. On cancel with
        /// LaunchAdvanced it clears the flag and loops to the advanced form. On any other cancel it
        /// exits. The flag keeps its last value for the next add.
        /// </summary>
        private void AddAccount(ProtectedAccount protectedAccount, ProtectedAccountType paType, bool temporary)
        {
            try
            {
                while (true)
                {
                    if (!IsWizardUsed)
                    {
                        using (TemporaryForm temporaryForm = new TemporaryForm(_UserLockServer, protectedAccount, paType, temporary))
                        {
                            // When the advanced form returns OK, the account is created. The flag
                            // stays false, so the else branch below ends the loop.
                            if (temporaryForm.ShowDialog(this) == DialogResult.OK)
                            {
                                CreateAccount(temporaryForm.AccountName, temporaryForm.IsTemporary, temporaryForm.StartDate, temporaryForm.EndDate, temporaryForm.AccountType, temporaryForm.IdPaToCopyCfgFrom);
                            }
                            else if (temporaryForm.LaunchWizard)
                            {
                                // Setting the flag here makes the wizard block below run in this
                                // same pass.
                                IsWizardUsed = true;
                            }
                        }
                    }

                    if (IsWizardUsed)
                    {
                        using (ProtectedAccountWizardForm protectedAccountWizard = new ProtectedAccountWizardForm(_UserLockServer, protectedAccount, paType, temporary))
                        {
                            if (protectedAccountWizard.ShowDialog(this) == DialogResult.OK)
                            {
                                CreateAccount(protectedAccountWizard.AccountName, protectedAccountWizard.IsTemporary, protectedAccountWizard.StartDate, protectedAccountWizard.EndDate, protectedAccountWizard.AccountType, protectedAccountWizard.IdPaToCopyCfgFrom);
                                break;
                            }
                            else if (protectedAccountWizard.LaunchAdvanced)
                            {
                                IsWizardUsed = false;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        /// <summary>
        /// Adds a temporary account with start and end dates, or a permanent one. Both can copy
        /// configuration from idPaToCopyCfgFrom. On failure it shows the server connection's last
        /// message and returns without refreshing.
        /// </summary>
        private void CreateAccount(string accountName, bool isTemporary, DateTime startDate, DateTime endtDate, ProtectedAccountType paType, string idPaToCopyCfgFrom)
        {
            bool result;
            using (new HourGlass())
            {
                result = isTemporary ? _UserLockServer.AddTemporaryProtectedAccount(accountName, startDate, endtDate, paType, idPaToCopyCfgFrom) : _UserLockServer.AddProtectedAccount(accountName, paType, idPaToCopyCfgFrom);
            }

            if (!result)
            {
                MessageBox.Show(_ServerConnection.LastMessage, Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The survey key depends on whether the account is temporary and, for permanent
            // accounts, on its type.
            if (isTemporary)
            {
                Global.LaunchPluginSurvey("UL_PA_ADD_TEMP_ACCOUNT");
            }
            else
            {
                switch (paType)
                {
                    case ProtectedAccountType.User:
                        Global.LaunchPluginSurvey("UL_PA_ADD_USER");
                        break;
                    case ProtectedAccountType.Group:
                        Global.LaunchPluginSurvey("UL_PA_ADD_GROUP");
                        break;
                    case ProtectedAccountType.Ou:
                        Global.LaunchPluginSurvey("UL_PA_ADD_OU");
                        break;
                }
            }
            // The refresh reloads the list, so the new account appears with the active filter
            // reapplied.
            RefreshView();
        }

        /// <summary>
        /// Clones the first selected account. The user picks a new target of the same type (user or
        /// group with the object picker, OU with a form). The new account copies the source
        /// identifier's configuration, and a temporary source gives a temporary copy with the same
        /// start and end dates.
        /// </summary>
        private void OnCreateNewPaCopyCfg(object sender, EventArgs e)
        {
            List<ProtectedAccount> selP = GetSelectedProtectedAccounts();
            string accountName = "";

            switch (selP[0].Type)
            {
                case ProtectedAccountType.User:
                    {
                        accountName = AdObjectPicker.SelectUser(Handle, _UserLockServer.ServerAddress, true);
                        break;
                    }

                case ProtectedAccountType.Group:
                    {
                        accountName = AdObjectPicker.SelectGroup(Handle, _UserLockServer.ServerAddress, true);
                        break;
                    }

                case ProtectedAccountType.Ou:
                    {
                        using (OuForm _ouForm = new OuForm())
                        {
                            if (_ouForm.ShowDialog() == DialogResult.OK)
                            {
                                accountName = _ouForm.SelectedOu;
                            }
                            break;
                        }
                    }
            }

            // An empty name means the picker or form was cancelled, so nothing is added.
            // RefreshView still runs below.
            if (!string.IsNullOrEmpty(accountName))
            {
                bool result;
                using (new HourGlass())
                {
                    // The date fields are read by casting to ProtectedAccountTemporary whenever
                    // IsTemporary is true.
                    result = selP[0].IsTemporary ? _UserLockServer.AddTemporaryProtectedAccount(accountName, ((ProtectedAccountTemporary)selP[0]).StartDate, ((ProtectedAccountTemporary)selP[0]).EndDate, selP[0].Type, selP[0].Identifier) : _UserLockServer.AddProtectedAccount(accountName, selP[0].Type, selP[0].Identifier);
                }

                if (!result)
                {
                    MessageBox.Show(_ServerConnection.LastMessage, Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    Global.LaunchPluginSurvey("UL_PA_CLONE_ACCOUNT");
                }
            }
            RefreshView();
        }

        /// <summary>
        /// One confirmation covers the whole selection. Each account is then deleted on its own,
        /// and a failure shows the server message and moves on to the next. Example: with 3
        /// selected and 1 failing, one error box appears, the count reaches 2 and the view
        /// refreshes.
        /// </summary>
        private void OnDeleteAccount(object sender, EventArgs e)
        {
            try
            {
                DialogResult answer = XtraMessageBox.Show(Resources.RemoveProtectedAccountConfirm, Global.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (answer == DialogResult.Yes)
                {
                    List<ProtectedAccount> selectedProtectedAccounts = GetSelectedProtectedAccounts();

                    int result = 0;
                    foreach (ProtectedAccount pa in selectedProtectedAccounts)
                    {
                        if (pa.IsTemporary)
                        {
                            // Temporary accounts are deleted by name plus start and end dates.
                            // Permanent accounts are deleted by passing the account object.
                            ProtectedAccountTemporary paToDelete = pa as ProtectedAccountTemporary;
                            if (!_UserLockServer.DeleteTemporaryProtectedAccount(paToDelete.AccountName, paToDelete.StartDate, paToDelete.EndDate))
                            {
                                MessageBox.Show(_ServerConnection.LastMessage, Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                result++;
                            }
                        }
                        else
                        {
                            if (!_UserLockServer.DeleteProtectedAccount(pa))
                            {
                                MessageBox.Show(_ServerConnection.LastMessage, Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                result++;
                            }
                        }
                    }
                    // The view is rebound and refreshed only when at least one delete succeeded.
                    if (result > 0)
                    {
                        Global.LaunchPluginSurvey("UL_PA_DELETE_ACCOUNT");
                        gridControl1.DataSource = _UserLockServer.ProtectedAccounts;
                        RefreshView();
                    }
                }
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        /// <summary>
        /// Reloads data, which rebinds the full list. It then rebuilds the panel, which keeps the
        /// current filter mark, and reapplies that filter by name, all behind the loading panel.
        /// </summary>
        public override void RefreshView()
        {
            try
            {
                using (new HourGlass())
                {
                    gridView1.ShowLoadingPanel();
                    UpdatePaAdditionalInfoList();
                    PrepareActionItems();
                    GetFilter(GetCurrentNavBarItem());
                    gridView1.HideLoadingPanel();
                }
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        //**********************************
        // User Lock control
        //**********************************
        private void OnBlockUser(object sender, EventArgs e)
        {
            // Acts only when exactly one unlocked account is selected. The block request is sent
            // only when the dialog returns OK with the lock option set. It carries the account's
            // Name, whether to create a permanent account, the message and whether to close all
            // sessions.
            try
            {
                ProtectedAccount protectedAccountSelected = (ProtectedAccount)gridView1.GetRow(gridView1.GetSelectedRows()[0]);

                if (gridView1.SelectedRowsCount == 1 && protectedAccountSelected != null && !protectedAccountSelected.IsLockedByUserlock)
                {

                    BlockUserActionForm blockUserWindow = new BlockUserActionForm(protectedAccountSelected);
                    if (blockUserWindow.ShowDialog(Global.MainForm) == DialogResult.OK)
                    {
                        if (blockUserWindow.NewIsLockedByUserlock)
                        {
                            //Block All Action
                            UserLockServer.BlockAUser(protectedAccountSelected.Name,
                                blockUserWindow.NewPermanentPAToCreate, blockUserWindow.NewLockedByUserlockMsg, blockUserWindow.NewCloseAllSessions);
                            RefreshView();
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        /// <summary>
        /// Acts only when exactly one locked account is selected and the confirmation dialog
        /// returns OK. It then sends the unblock request with the account's Name and refreshes the
        /// view.
        /// </summary>
        private void OnUnblockUser(System.Object sender, System.EventArgs e)
        {
            try
            {
                ProtectedAccount protectedAccountSelected = (ProtectedAccount)gridView1.GetRow(gridView1.GetSelectedRows()[0]);

                if (gridView1.SelectedRowsCount == 1 && protectedAccountSelected != null && protectedAccountSelected.IsLockedByUserlock)
                {

                    UnblockUserActionForm unblockUserWindow = new UnblockUserActionForm(protectedAccountSelected);
                    if (unblockUserWindow.ShowDialog(Global.MainForm) == DialogResult.OK)
                    {
                        //Unblock All Action
                        UserLockServer.UnblockAUser(protectedAccountSelected.Name);
                        RefreshView();
                    }

                }
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }
        
        #endregion

        #region OTHER
        
        private void OnRefresh(object sender, EventArgs e)
        {
            RefreshView();
        }

        private void OnEnableAutoFilter(object sender, EventArgs e)
        {
            // Rebuilding the actions swaps the View toggle to its disable label.
            gridView1.OptionsView.ShowAutoFilterRow = true;
            PrepareActionItems();
        }

        private void OnDisableAutoFilter(object sender, EventArgs e)
        {
            gridView1.OptionsView.ShowAutoFilterRow = false;
            // Clearing ActiveFilter drops every grid filter criterion, not only the auto filter
            // row's. Predefined filters are kept because they work by rebinding the data source.
            gridView1.ActiveFilter.Clear();
            PrepareActionItems();
        }

        private void OnSelectAll(object sender, EventArgs e)
        {
            // Selecting rows raises SelectionChanged, which updates the links and the
            // selected-object group.
            gridView1.SelectAll();
        }

        private void OnUnselectAll(object sender, EventArgs e)
        {
            gridView1.ClearSelection();
        }

        private void OnPrintDataGrid(object sender, EventArgs e)
        {
            // The whole grid is printed in landscape through the custom report helper.
            PrintCustomHelper pch = new PrintCustomHelper(this) { Landscape = true }; 
            pch.PrintAllInCustomReport();
        }

        /// <summary>
        /// Context menu path: the clicked bar item's name is the filter name.
        /// </summary>
        private void OnPredefinedFilter(object sender, ItemClickEventArgs e)
        {
            GetFilter(e.Item.Name, true);
        }

        /// <summary>
        /// Nav bar path: the sender is the filter item itself.
        /// </summary>
        private void OnNoCustomizedFilter(object sender, EventArgs e)
        {
            GetFilter((NavBarItem)sender);
        }

        /// <summary>
        /// Opens properties for the double-clicked row only, whatever else is selected. A hit
        /// outside any row gives an invalid handle and does nothing.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            GridHitInfo info = gridView1.CalcHitInfo(_MouseLocation);
            if (info.RowHandle != GridControl.InvalidRowHandle)
            {
                List<ProtectedAccount> selectedProtectedAccounts = new List<ProtectedAccount>();
                selectedProtectedAccounts.Add((ProtectedAccount)gridView1.GetRow(info.RowHandle));
                DisplayProperties(selectedProtectedAccounts);
            }
        }

        private void gridView1_MouseUp(object sender, MouseEventArgs e)
        {
            _MouseLocation = e.Location;
        }

        /// <summary>
        /// Supplies the unbound type column with the type stored in the dictionary under the row's
        /// identifier. The combo item maps that value to an icon. Nothing is supplied while the
        /// dictionary is empty.
        /// </summary>
        private void gridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column == gridColumnTypeAccount && _ProtectedAccountInfoList.Count>0)
            {
                e.Value = _ProtectedAccountInfoList[((ProtectedAccount)e.Row).Identifier].Type;
            }
        }
        #endregion

        #region FILTER

        /// <summary>
        /// Checks the six items in a fixed order and returns the first that shows an icon. When
        /// none does, it returns the no-filter item, which is null before the first panel build.
        /// </summary>
        private NavBarItem GetCurrentNavBarItem()
        {
            if (_NoCustomizedFilter != null && _NoCustomizedFilter.SmallImageIndex != -1)
            {
                return _NoCustomizedFilter;
            }

            if (_FilterAllActiveAccounts != null && _FilterAllActiveAccounts.SmallImageIndex != -1)
            {
                return _FilterAllActiveAccounts;
            }

            if (_FilterPermanent != null && _FilterPermanent.SmallImageIndex != -1)
            {
                return _FilterPermanent;
            }

            if (_FilterTemporary != null && _FilterTemporary.SmallImageIndex != -1)
            {
                return _FilterTemporary;
            }

            if (_FilterActiveTemporary != null && _FilterActiveTemporary.SmallImageIndex != -1)
            {
                return _FilterActiveTemporary;
            }

            if (_FilterInactiveTemporary != null && _FilterInactiveTemporary.SmallImageIndex != -1)
            {
                return _FilterInactiveTemporary;
            }
            return _NoCustomizedFilter;
        }

        /// <summary>
        /// Marks the named item and unmarks the others, and also updates the icon of the matching
        /// menu action so the context menu shows the same check. An unknown name marks nothing, and
        /// GetCurrentNavBarItem then falls back to the no-filter item. All six items must already
        /// exist.
        /// </summary>
        private void SetCurrentNavBarItem(string navBarName)
        {
            _NoCustomizedFilter.SmallImageIndex = (navBarName.Equals("_NoCustomizedFilter") ? _OkFilterIconId : -1);
            _FilterAllActiveAccounts.SmallImageIndex = (navBarName.Equals("_FilterAllActiveAccounts") ? _OkFilterIconId : -1);
            _FilterPermanent.SmallImageIndex = (navBarName.Equals("_FilterPermanent") ? _OkFilterIconId : -1);
            _FilterTemporary.SmallImageIndex = (navBarName.Equals("_FilterTemporary") ? _OkFilterIconId : -1);
            _FilterActiveTemporary.SmallImageIndex = (navBarName.Equals("_FilterActiveTemporary") ? _OkFilterIconId : -1);
            _FilterInactiveTemporary.SmallImageIndex = (navBarName.Equals("_FilterInactiveTemporary") ? _OkFilterIconId : -1);

            foreach (ActionMenuItem _ActionMenuItem in _PredefinedFilterActions)
            {
                _ActionMenuItem.IconId = (_ActionMenuItem.Verb == navBarName ? _OkFilterIconId : -1);
            }
        }

        /// <summary>
        /// Both overloads apply the filter named by the item.
        /// </summary>
        private void GetFilter(NavBarItem navBarItem)
        {
            GetFilter(navBarItem, true);
        }

        private void GetFilter(NavBarItem navBarItem, bool initGridControl)
        {
            GetFilter(navBarItem.Name, initGridControl);
        }

        /// <summary>
        /// Rebinds the grid to a new list for the named filter. Active accounts are those typed
        /// Permanent or ActiveTempo, inactive temporary accounts are those typed FutureTempo, and
        /// the permanent and temporary filters test IsTemporary. The types come from new
        /// PaAdditionalInfo objects, not from the dictionary, so the UserBlocked override plays no
        /// part here. An unknown name leaves the data source unchanged.
        /// </summary>
        private void GetFilter(string actionName, bool initGridControl)
        {
            try
            {
                if (initGridControl)
                {
                    switch (actionName)
                    {
                        case "_NoCustomizedFilter":
                            gridControl1.DataSource = _UserLockServer.ProtectedAccounts;
                            break;
                        case "_FilterAllActiveAccounts":
                            gridControl1.DataSource = _UserLockServer.ProtectedAccounts.FindAll(p => new PaAdditionalInfo(_UserLockServer, p).Type == PaAdditionalInfo.AccountType.Permanent || new PaAdditionalInfo(_UserLockServer, p).Type == PaAdditionalInfo.AccountType.ActiveTempo);
                            break;
                        case "_FilterPermanent":
                            gridControl1.DataSource = _UserLockServer.ProtectedAccounts.FindAll(p => p.IsTemporary == false);
                            break;
                        case "_FilterTemporary":
                            gridControl1.DataSource = _UserLockServer.ProtectedAccounts.FindAll(p => p.IsTemporary == true);
                            break;
                        case "_FilterActiveTemporary":
                            gridControl1.DataSource = _UserLockServer.ProtectedAccounts.FindAll(p => new PaAdditionalInfo(_UserLockServer, p).Type == PaAdditionalInfo.AccountType.ActiveTempo);
                            break;
                        case "_FilterInactiveTemporary":
                            gridControl1.DataSource = _UserLockServer.ProtectedAccounts.FindAll(p => new PaAdditionalInfo(_UserLockServer, p).Type == PaAdditionalInfo.AccountType.FutureTempo);
                            break;
                    }
                }

                // The panel is rebuilt before marking because the rebuild recreates the filter
                // items. Marking afterwards makes the new items show actionName.
                PrepareActionItems();
                SetCurrentNavBarItem(actionName);
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        /// <summary>
        /// Reads the saved filter name (default no filter) and wizard flag (default true). They
        /// take effect when Load applies them.
        /// </summary>
        public override void LoadConfig(XmlNode nodeConfiguration)
        {
            base.LoadConfig(nodeConfiguration);

            XmlNode nodeMyConfiguration = GetMyNode(nodeConfiguration);

            _NavBarXML = XmlDataHelper.ReadString(nodeMyConfiguration, "Filter", "_NoCustomizedFilter");

            IsWizardUsed = XmlDataHelper.ReadBool(nodeMyConfiguration, "IsWizardUsed", true);
        }

        /// <summary>
        /// Writes the active filter's name and the wizard flag into this control's node before the
        /// base class saves its own part.
        /// </summary>
        public override void SaveConfig(XmlNode nodeConfiguration)
        {
            XmlNode nodeMyConfiguration = GetCreateMyNode(nodeConfiguration);

            if (nodeMyConfiguration != null)
            {
                NavBarItem _NavBarItemSelected = GetCurrentNavBarItem();
                if (_NavBarItemSelected != null)
                {
                    XmlDataHelper.WriteString(nodeMyConfiguration, "Filter", _NavBarItemSelected.Name);
                }

                XmlDataHelper.WriteBool(nodeMyConfiguration, "IsWizardUsed", IsWizardUsed);
            }

            base.SaveConfig(nodeConfiguration);
        }

        #endregion

        #region EVENTS
        /// <summary>
        /// Delete is ignored in Backup mode and for read-only permissions, matching
        /// when the Delete action is enabled.
        /// </summary>
        private void gridControl1_KeyUp(object sender, KeyEventArgs e)
        {
            // Deletes the whole selection, after the same confirmation the Delete action uses.
            if (e.KeyCode == Keys.Delete && _UserLockServer.ServerType != ServerMode.Backup && !_PermissionReadOnly)
            {
                OnDeleteAccount(sender, e);
            }
        }

        /// <summary>
        /// For the limit, action and notification columns, attaches the display text handler to the
        /// cell's editor when the cell has a value. Removing the handler before adding it keeps one
        /// subscription per editor, even though this event fires for every cell.
        /// </summary>
        private void gridView1_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            if (e.Column == colNbConcurrentInitialAccessPoints || e.Column == colNbConcurrentWorkstations || e.Column == colNbConcurrentLogins
                      || e.Column == colNbConcurrentTerminals || e.Column == colNbConcurrentGroupWorkstations || e.Column == colNbConcurrentGroupLogins
                      || e.Column == colNbConcurrentGroupTerminals || e.Column == colExpirationAction || e.Column == colDisplayWelcomeMessage
                      || e.Column == colAllowClosePrevious || e.Column == colPopupNotification || e.Column == colEmailNotification)
            {
                if (gridView1.GetRowCellValue(e.RowHandle, e.Column) != null)
                {
                    e.RepositoryItem.CustomDisplayText -= RepositoryItem_CustomDisplayText;
                    e.RepositoryItem.CustomDisplayText += RepositoryItem_CustomDisplayText;
                }
            }
        }

        /// <summary>
        /// Maps raw values to readable text. "-2" and "NotConfigured" become not defined, and "-1"
        /// becomes unlimited, so a limit of 5 shows "5". The overtime actions take their wording
        /// from HoursSection's resources so it matches that section. Any other text is left as it
        /// is.
        /// </summary>
        private void RepositoryItem_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            switch (e.DisplayText)
            {
                case "NotConfigured":
                case "-2": e.DisplayText = Resources.NotDefined; break;
                case "-1": e.DisplayText = Resources.Unlimited; break;
                case "Disabled": e.DisplayText = Resources.Disabled; break;
                case "Enabled": e.DisplayText = Resources.Enabled; break;
                case "DoNothing": e.DisplayText = new System.Resources.ResourceManager(typeof(HoursSection)).GetString("comboBoxEditActionOvertime.Properties.Items"); break;
                case "Lock": e.DisplayText = new System.Resources.ResourceManager(typeof(HoursSection)).GetString("comboBoxEditActionOvertime.Properties.Items2"); break;
                case "Logoff": e.DisplayText = new System.Resources.ResourceManager(typeof(HoursSection)).GetString("comboBoxEditActionOvertime.Properties.Items1"); break;
            }
        }

        /// <summary>
        /// Filter row cells are left alone. Temporary accounts get the translated temporary suffix
        /// after the name, so "svc" becomes "svc" plus that word. The type column shows the
        /// dictionary's message for the account.
        /// </summary>
        private void gridView1_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            CustomGridView _Sender = sender as CustomGridView;

            if (_Sender.IsFilterRow(e.RowHandle))
            {
                return;
            }

            if (e.Column == colAccountName)
            {
                 ProtectedAccount protectedAccount = (ProtectedAccount)_Sender.GetRow(e.RowHandle);
                 if (protectedAccount != null && protectedAccount.IsTemporary)
                {
                    e.DisplayText = string.Format("{0} {1}", e.Value, Resources.temporary);
                }
            }

            if (e.Column == gridColumnTypeAccount && _ProtectedAccountInfoList != null && _ProtectedAccountInfoList.Count > 0)
            {
                // Looks up the dictionary entry by the row account's identifier; every displayed
                // row must have one.
                ProtectedAccount _PAtemp = (ProtectedAccount)_Sender.GetRow(e.RowHandle);
                if (_PAtemp != null)
                    e.DisplayText = _ProtectedAccountInfoList[_PAtemp.Identifier].Message;
            }
        }

        /// <summary>
        /// Greys out cells for blocked accounts, expired or future temporary accounts, and values
        /// that agree with or defer to a linked account. Negative handles (group and filter rows)
        /// and an empty dictionary leave the default style.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.RowHandle < 0) { return; }

            if (_ProtectedAccountInfoList.Count == 0) { return; }

            CustomGridView _Sender = sender as CustomGridView;
            ProtectedAccount paTemp = (ProtectedAccount)_Sender.GetRow(e.RowHandle);
            ProtectedAccount paLink = _ProtectedAccountInfoList[paTemp.Identifier].PaLink;
            PaAdditionalInfo.AccountType AccountType= _ProtectedAccountInfoList[paTemp.Identifier].Type;

            // For a locked account, the type cell is drawn orange-red and every other cell light
            // gray, and no further rules apply.
            if (paTemp.IsLockedByUserlock)
            {
                if (e.Column == gridColumnTypeAccount)
                {
                    e.Appearance.ForeColor = Color.FromArgb(0xDD, 0x55, 0x33);
                }
                else
                {
                    e.Appearance.ForeColor = Color.LightGray;
                }
                return;
            }

            // The type cell is greyed only for expired accounts.
            if (e.Column == gridColumnTypeAccount)
            {
                if (AccountType == PaAdditionalInfo.AccountType.ExpiredTempo)
                {
                    e.Appearance.ForeColor = Color.LightGray;
                    return;
                }
            }
            else if (AccountType ==  PaAdditionalInfo.AccountType.InactivePermanent
                        || AccountType ==  PaAdditionalInfo.AccountType.ActiveTempo
                        || AccountType ==  PaAdditionalInfo.AccountType.FutureTempo
                        || AccountType ==  PaAdditionalInfo.AccountType.ExpiredTempo)
            {
                if (AccountType == PaAdditionalInfo.AccountType.FutureTempo || AccountType == PaAdditionalInfo.AccountType.ExpiredTempo)
                {
                    // A temporary account that is future or expired is greyed in every column
                    // except the type cell.
                    if (paTemp.IsTemporary)
                    {
                        e.Appearance.ForeColor = Color.LightGray;
                        return;
                    }
                }

                //Link to check if the line is not part of the configuration
                if(paLink != null)
                {
                    // Name columns are never greyed by the comparison with the linked account.
                    if (e.Column == colAccountName || e.Column == ColFullAccountName || e.Column == colFullName)
                    {
                        return;
                    }
                    // The same property is read from both accounts through reflection, using the
                    // column's FieldName.
                    PropertyInfo propPa = paTemp.GetType().GetProperty(e.Column.FieldName);
                    object paTempProp = propPa.GetValue(paTemp, null);

                    PropertyInfo propLink = paLink.GetType().GetProperty(e.Column.FieldName);
                    object paLinkProp = propLink.GetValue(paLink, null);

                    //Compare two line and if no compare
                    if (!paTempProp.Equals(paLinkProp))
                    {
                        // The values differ. An own value of -2 (not defined) is greyed. So is a
                        // defined own value when the linked account is temporary with a defined
                        // value. Example: own 4 and temporary link 5 is grey; own 4 and link -2
                        // keeps the default colour.
                        if (paTempProp.Equals(-2))
                        {
                            e.Appearance.ForeColor = Color.LightGray;
                            return;
                        }
                        else if (!paLinkProp.Equals(-2) && paLink.IsTemporary)
                        {
                            e.Appearance.ForeColor = Color.LightGray;
                            return;
                        }
                    }
                    else
                    {
                        // Equal values: a permanent account's defined value is greyed. Example:
                        // own 3 and link 3 on a permanent account is grey.
                        if (!paTemp.IsTemporary && !paTempProp.Equals(-2) )
                        {
                            e.Appearance.ForeColor = Color.LightGray;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The Apps key opens the same menu as a right click. With a focused row, the menu is
        /// placed below the focused cell: the cell's bottom plus the column header height,
        /// converted with this control's PointToScreen. Otherwise the position stays at (0,0).
        /// </summary>
        private void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Apps)
            {
                CustomGridView _View = sender as CustomGridView;
                Point _Position = new Point();

                if (_View.FocusedRowHandle > -1)
                {
                    GridViewInfo _GridViewInfo = _View.GetViewInfo() as GridViewInfo;
                    GridCellInfo _GridCellInfo = _GridViewInfo.GetGridCellInfo(_View.FocusedRowHandle, _View.FocusedColumn);
                    _Position = this.PointToScreen(new Point(_GridCellInfo.Bounds.X, _GridCellInfo.Bounds.Y + _GridCellInfo.Bounds.Height + _GridViewInfo.ColumnRowHeight));
                }

                // Menu order: add, view, filters, print, then selected-object actions. The lists
                // are those built by the last panel rebuild.
                popupMenuActions.ClearLinks();
                BarManagerHelper.AddPopupMenuItems(popupMenuActions, GetActionMenuItemsAdd());
                BarManagerHelper.AddPopupMenuItems(popupMenuActions, _ViewActions);
                BarManagerHelper.AddPopupMenuItems(popupMenuActions, _PredefinedFilterActions);
                BarManagerHelper.AddPopupMenuItems(popupMenuActions, _PrintActions);
                BarManagerHelper.AddPopupMenuItems(popupMenuActions, _SelectedObjectActions);
                popupMenuActions.ShowPopup(_Position);
            }
        }
        #endregion
        #region GRID EVENTS
        private void gridControl1_MouseClick(object sender, MouseEventArgs e)
        {
            // A click outside rows, the group panel, the filter panel and the column headers
            // clears the selection.
            GridHitInfo HI = gridView1.CalcHitInfo(e.Location);
            if (!HI.InRow && !HI.InGroupPanel && !HI.InFilterPanel && !HI.InColumnPanel)
            {
                gridView1.ClearSelection();
            }

            if (HI.InRow)
            {
                // For a click in a row, the row's current selection state is reapplied: a selected
                // row stays selected and an unselected row stays unselected.
                if (gridView1.IsRowSelected(HI.RowHandle))
                {
                    gridView1.SelectRow(HI.RowHandle);
                }
                else
                {
                    gridView1.UnselectRow(HI.RowHandle);
                }
            }


            // A right click shows the same menu as the Apps key, at the cursor position.
            if (e.Button == MouseButtons.Right)
            {
                popupMenuActions.ClearLinks();
                BarManagerHelper.AddPopupMenuItems(popupMenuActions, GetActionMenuItemsAdd());
                BarManagerHelper.AddPopupMenuItems(popupMenuActions, _ViewActions);
                BarManagerHelper.AddPopupMenuItems(popupMenuActions, _PredefinedFilterActions);
                BarManagerHelper.AddPopupMenuItems(popupMenuActions, _PrintActions);
                BarManagerHelper.AddPopupMenuItems(popupMenuActions, _SelectedObjectActions);
                popupMenuActions.ShowPopup(Control.MousePosition);
            }
        }

        #endregion
        #region DRAWING

        /// <summary>
        /// On every paint, the button's region is clipped to a rounded rectangle with corner box 20
        /// and the outline is drawn in near-white.
        /// </summary>
        private void buttonAddAccount_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            System.Drawing.Drawing2D.GraphicsPath FormPath = CreateRoundedRectangle(buttonAddAccount.ClientRectangle, 20);
            buttonAddAccount.Region = new System.Drawing.Region(FormPath);
            e.Graphics.DrawPath(new Pen(Color.FromArgb(0xF8, 0xF8, 0xF8)), FormPath);
        }

        /// <summary>
        /// Builds a closed path of four quarter arcs joined by straight edges. The radius is the
        /// arc's bounding box size, so each corner's curve radius is half of it. Example: a 100x40
        /// rectangle without fill shrinks to 99x39, the top edge runs from x=10 to x=89 and the
        /// top-right arc box starts at x=79. With fill, the size is kept and the right and bottom
        /// arcs move one pixel inward instead.
        /// </summary>
        private static System.Drawing.Drawing2D.GraphicsPath CreateRoundedRectangle(Rectangle rectangle, int radius, bool fill = false)
        {
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding);
            int halfRadius = radius / 2;
            int offset = fill ? 1 : 0;

            path.StartFigure();
            if (!fill)
            {
                // Shrinking by one pixel keeps the right and bottom outline inside the region the
                // path also defines.
                rectangle.Size = new Size(rectangle.Width - 1, rectangle.Height - 1);
            }

            path.AddArc(rectangle.Left, rectangle.Top, radius, radius, 180f, 90f);
            path.AddLine(rectangle.Left + halfRadius, rectangle.Top, rectangle.Right - halfRadius - offset, rectangle.Top);
            path.AddArc(rectangle.Right - radius - offset, rectangle.Top, radius, radius, 270f, 90f);
            path.AddLine(rectangle.Right, rectangle.Top + halfRadius, rectangle.Right, rectangle.Bottom - halfRadius);
            path.AddArc(rectangle.Right - radius - offset, rectangle.Bottom - radius - offset, radius, radius, 0f, 90f);
            path.AddLine(rectangle.Right - halfRadius, rectangle.Bottom, rectangle.Left + halfRadius, rectangle.Bottom);
            path.AddArc(rectangle.Left, rectangle.Bottom - radius - offset, radius, radius, 90f, 90f);
            path.AddLine(rectangle.Left, rectangle.Bottom - halfRadius, rectangle.Left, rectangle.Top + halfRadius);
            path.CloseFigure();

            return path;
        }
        #endregion

    }
}
