/*
 * Lets the user edit the custom session limits that a set of protected accounts all share, then
 * writes the changes back to each account. Setting ProtectedAccountList keeps only the limits
 * every account holds as keys of a dictionary and shows them as rows of a DataTable bound to the
 * grid. Add, Edit, Delete and Clear All change only dictionary values and table rows; the accounts
 * change when the ProtectedAccountList getter runs ApplyDataGrid. UpdateButtons runs after each
 * action and each selection change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using ObtaTia.DocumentLibrary;
using ObtaTia.UserLockLibrary.Properties;
using DevExpress.XtraEditors;

namespace ObtaTia.UserLockLibrary.Forms
{
    /// <summary>
    /// Dialog built on BaseForm; the OK, Cancel and Reset buttons, splitContainer1 and
    /// panelControl1 are inherited from it.
    /// </summary>
    public class AdvancedCustomSessionLimitForm : BaseForm
    {
        private List<ProtectedAccount> _ProtectedAccountList;
        /// <summary>
        /// Keys are the shared limits, taken from the first account; the value is the pending
        /// change: null means unchanged, a value IsEqual to new CustomSessionLimit("") is the
        /// deletion marker, a value IsEqual to its key means added, and any other value replaces
        /// the key.
        /// </summary>
        private IDictionary<CustomSessionLimit, CustomSessionLimit> _CustomSessionLimitsDictionary;
        private IContainer components;
        private DevExpress.XtraGrid.GridControl gridControlLimits;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private GridColumn gridColumnSessionTypeText;
        private GridColumn gridColumnSessionType;
        private GridColumn gridColumnMaximumText;
        private GridColumn gridColumnMaximum;
        private SimpleButton simpleButtonAdd;
        private SimpleButton simpleButtonDelete;
        private SimpleButton simpleButtonClearAll;
        private SimpleButton simpleButtonEdit;
        /// <summary>
        /// Backs the grid; a row holds the limit as currently edited, which may be a dictionary
        /// value rather than its key, so row lookups try keys first and then values.
        /// </summary>
        private System.Data.DataTable _DataTable = new System.Data.DataTable("Limits");

        public AdvancedCustomSessionLimitForm()
        {
            InitializeComponent();
            Title = Resources.AdvancedCustomSessionLimits;
            simpleButtonReset.Visible = false;
            // OK stays disabled until an action records a change.
            simpleButtonOk.Enabled = false;

            _DataTable.Columns.Add("MaximumText");
            _DataTable.Columns.Add("Maximum", typeof(int));
            _DataTable.Columns.Add("SessionTypeText");
            _DataTable.Columns.Add("SessionType", typeof(SessionType));

            // Binds each grid column to the table column of the same name.
            gridColumnMaximumText.FieldName = "MaximumText";
            gridColumnMaximum.FieldName = "Maximum";
            gridColumnSessionTypeText.FieldName = "SessionTypeText";
            gridColumnSessionType.FieldName = "SessionType";

            // Stops the user hiding columns from the grid's column menu.
            foreach (GridColumn gridColumn in gridView1.Columns)
            gridColumn.OptionsColumn.AllowShowHide = false;

        }

        public AdvancedCustomSessionLimitForm(List<ProtectedAccount> protectedAccountList)
            : this()
        {
            // Setting the property fills the dictionary and rows first, so UpdateButtons sees the
            // filled grid.
            ProtectedAccountList = protectedAccountList;
            UpdateButtons();
        }

        public List<ProtectedAccount> ProtectedAccountList
        {
            get
            {
                // Each read writes the pending changes into the accounts before returning the same
                // list.
                ApplyDataGrid(_ProtectedAccountList);
                return _ProtectedAccountList;
            }
            set
            {
                _ProtectedAccountList = value;
                InitDataGrid(_ProtectedAccountList);
            }
        }

        private void InitDataGrid(List<ProtectedAccount> protectedAccounts)
        {
            _DataTable.Rows.Clear();
            // Reset to null so the first account in the loop seeds the keys.
            _CustomSessionLimitsDictionary = null;
          
            foreach (ProtectedAccount protectedAccount in protectedAccounts)
            {
                // The first account seeds every key with a null value. Example: accounts {A, B}
                // and {B2, C}, where B2 IsEqual B, leave only B, the first account's object.
                if (_CustomSessionLimitsDictionary == null)
                {
                    _CustomSessionLimitsDictionary = new Dictionary<CustomSessionLimit, CustomSessionLimit>();
                    foreach (CustomSessionLimit customSessionLimit in protectedAccount.CustomSessionLimits)
                        _CustomSessionLimitsDictionary.Add(customSessionLimit, null);
                }
                else
                {
                    // An account with no limits, or an already empty intersection, means nothing
                    // is shared, so the loop stops early.
                    if (protectedAccount.CustomSessionLimits.Count == 0 || _CustomSessionLimitsDictionary.Count == 0)
                    {
                        _CustomSessionLimitsDictionary.Clear();
                        break;
                    }
                    // Loops over a copy because keys are removed from the live dictionary inside
                    // the loop.
                    IDictionary<CustomSessionLimit, CustomSessionLimit> tmpCustomSessionLimitDictionary = new Dictionary<CustomSessionLimit, CustomSessionLimit>(_CustomSessionLimitsDictionary);
                    foreach (KeyValuePair<CustomSessionLimit, CustomSessionLimit> keyValuePair in tmpCustomSessionLimitDictionary)
                    {
                        bool isEquals = false;
                        foreach (CustomSessionLimit customSessionLimit in protectedAccount.CustomSessionLimits)
                        {
                            if (customSessionLimit.IsEqual(keyValuePair.Key))
                            {
                                isEquals = true;
                                break;
                            }
                        }
                        // Drops a key with no IsEqual match in this account; Remove takes the
                        // whole pair, which matches because every value is still null at this
                        // stage.
                        if (!isEquals)
                       _CustomSessionLimitsDictionary.Remove(keyValuePair);
                    }
                }
            }
            foreach (KeyValuePair<CustomSessionLimit, CustomSessionLimit> keyValuePair in _CustomSessionLimitsDictionary)
                _DataTable.Rows.Add(GetNewRow(keyValuePair.Key, _DataTable.NewRow()));

            gridControlLimits.DataSource = _DataTable;
		}

        /// <summary>
        /// For every account, applies each entry whose value is not null, testing in order for
        /// deleted, added, then replaced; null entries leave the account as it is.
        /// </summary>
        private void ApplyDataGrid(List<ProtectedAccount> protectedAccounts)
        {
            foreach (ProtectedAccount protectedAccount in protectedAccounts)
            {
                foreach (KeyValuePair<CustomSessionLimit, CustomSessionLimit> keyValuePair in _CustomSessionLimitsDictionary)
                {
                    if (keyValuePair.Value != null)
                    {
                        if (keyValuePair.Value.IsEqual(new CustomSessionLimit("")))
                        {
                            protectedAccount.CustomSessionLimits.Remove(keyValuePair.Key);
                        }
                        else if (keyValuePair.Key.IsEqual(keyValuePair.Value))
                        {
                            // Contains keeps an added limit from being inserted into an account
                            // twice.
                            if (!protectedAccount.CustomSessionLimits.Contains(keyValuePair.Value))
                                protectedAccount.CustomSessionLimits.Add(keyValuePair.Value);
                        }
                        else if (!keyValuePair.Value.IsEqual(new CustomSessionLimit("")) && !keyValuePair.Key.IsEqual(keyValuePair.Value))
                        {
                            // A replacement takes over the old limit's position in the account's
                            // list.
                            var index = protectedAccount.CustomSessionLimits.IndexOf(keyValuePair.Key);
                            if (index != -1)
                            {
                                protectedAccount.CustomSessionLimits.Remove(keyValuePair.Key);
                                protectedAccount.CustomSessionLimits.Insert(index, keyValuePair.Value);
                            }
                            else
                            {
                                // When IndexOf finds nothing, a scan with IsEqual over a copy
                                // locates the slot to overwrite; indexes in the copy and the
                                // original line up because nothing changed in between.
                                var tmpProtectedRefs = new CustomSessionLimits(protectedAccount.CustomSessionLimits);

                                foreach (CustomSessionLimit tmpProtectedRef in tmpProtectedRefs)
                                {
                                    if (tmpProtectedRef.IsEqual(keyValuePair.Key))
                                    {
                                        protectedAccount.CustomSessionLimits[tmpProtectedRefs.IndexOf(tmpProtectedRef)] = keyValuePair.Value;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private System.Data.DataRow GetNewRow(CustomSessionLimit customSessionLimit,System.Data.DataRow dataRow)
        {
            // -1 means no limit and shows as the Unlimited text; a maximum of 5 shows as "5".
            dataRow["MaximumText"] = customSessionLimit.Maximum == -1 ? Resources.Unlimited : customSessionLimit.Maximum.ToString(); 
            dataRow["Maximum"] = customSessionLimit.Maximum;
            // The text columns are for display; GetEditLimit reads back only the typed Maximum and
            // SessionType columns.
            dataRow["SessionTypeText"] = EnumTranlater.Translate(customSessionLimit.SessionTypes); 
            dataRow["SessionType"] = customSessionLimit.SessionTypes;
            return dataRow;
        }

        private void UpdateButtons()
        {
            // Delete and Edit need a selection; Clear All needs at least one row.
            simpleButtonDelete.Enabled = gridView1.SelectedRowsCount == 0 ? false : true;
            simpleButtonClearAll.Enabled = gridView1.RowCount > 0 ? true : false;
            simpleButtonEdit.Enabled = gridView1.SelectedRowsCount == 0 ? false : true;
        }

        private void simpleButtonAdd_Click(object sender, EventArgs e)
        {
            // A limit is added only if no key already matches it, or the matching key is marked
            // deleted, and its type may take a limit here. It is then stored with itself as its
            // value, which marks it as added; a deleted limit the accounts hold goes back to
            // unchanged.
            var ccs = new CustomSessionLimitForm(true);
            if (ccs.ShowDialog(this) == DialogResult.OK)
            {
                CustomSessionLimit customSessionLimit = ccs.CustomLimit;
                // True for RAS, Network and IIS, types that this form refuses with the
                // LimitAlreadyInSection message.
                bool VerificationTypeAccess = VerifTypeOnlyProhibit(customSessionLimit);
                CustomSessionLimit existingKey = GetDictionaryKey(customSessionLimit);
                // A matching key blocks the add unless its value is the deletion marker.
                bool isDeleted = existingKey != null && _CustomSessionLimitsDictionary[existingKey] != null && _CustomSessionLimitsDictionary[existingKey].IsEqual(new CustomSessionLimit(""));
                if ((existingKey == null || isDeleted) && !VerificationTypeAccess)
                {
                    _CustomSessionLimitsDictionary[existingKey ?? customSessionLimit] = isDeleted && _ProtectedAccountList[0].CustomSessionLimits.Contains(existingKey) ? null : customSessionLimit;
                    _DataTable.Rows.Add(GetNewRow(customSessionLimit,_DataTable.NewRow()));
                    simpleButtonOk.Enabled = true;
                }
                else
                {

                    XtraMessageBox.Show(VerificationTypeAccess ? Resources.LimitAlreadyInSection : Resources.ItemAlreadyExists, Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            UpdateButtons();
        }

        /// <summary>
        /// Compares with Equals, so only a value exactly equal to one of the three types counts.
        /// </summary>
        private bool VerifTypeOnlyProhibit(CustomSessionLimit customSessionLimit )
        {
            if (customSessionLimit.SessionTypes.Equals(SessionType.RAS) || customSessionLimit.SessionTypes.Equals(SessionType.Network) || customSessionLimit.SessionTypes.Equals(SessionType.IIS))
            {
                return true;
            }
            return false;
        }

        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
           var selectedRows = gridView1.GetSelectedRows();
            
            // Walks the selected handles from last to first so that removing a row does not shift
            // the rows still to be handled.
            for (int i = selectedRows.Length - 1; 0 <= i; i--)
            {
                var customSessionLimitSel = GetEditLimit(gridView1.GetDataRow(selectedRows[i]));
                CustomSessionLimit customSessionLimit = GetDictionaryKey(customSessionLimitSel);
                // A row showing a replacement is not a key; GetDictionaryValue maps it back to the
                // key it replaces.
                if (customSessionLimit == null) customSessionLimit = GetDictionaryValue(customSessionLimitSel);
                // Marks the key deleted whatever its earlier state, so ApplyDataGrid will remove
                // it from every account.
                _CustomSessionLimitsDictionary[customSessionLimit] = new CustomSessionLimit("");
                _DataTable.Rows.Remove(gridView1.GetDataRow(selectedRows[i]));
                simpleButtonOk.Enabled = true;
            }
            UpdateButtons();
        }

        private void simpleButtonClearAll_Click(object sender, EventArgs e)
        {
            // Iterates a copy because assigning through the indexer while enumerating the same
            // dictionary can invalidate the enumerator.
            IDictionary<CustomSessionLimit, CustomSessionLimit> tmpProtectedAccounts = new Dictionary<CustomSessionLimit, CustomSessionLimit>(_CustomSessionLimitsDictionary);
            foreach (KeyValuePair<CustomSessionLimit, CustomSessionLimit> keyValuePair in tmpProtectedAccounts)
                _CustomSessionLimitsDictionary[keyValuePair.Key] = new CustomSessionLimit(""); 
            // Rows go but keys stay, each holding the deletion marker, so ApplyDataGrid removes
            // every shared limit.
            _DataTable.Rows.Clear();
            simpleButtonOk.Enabled = true;
            UpdateButtons();
        }

        private void simpleButtonEdit_Click(object sender, EventArgs e)
        {
            var selectedRows = gridView1.GetSelectedRows();
            if (selectedRows.Length == 0) return;

            if (selectedRows.Length > 1)
            {
                // Two lists of separate limits from the same rows: protectedItemsRef keeps the
                // originals while protectedItems goes to the dialog, so changed items can be
                // detected.
                var protectedItemsRef = new List<ProtectedItem>();
                var protectedItems = new List<ProtectedItem>();
                var dataRows = new List<System.Data.DataRow>();
                
                for(int i=0;i<selectedRows.Length;i++)
                {
                    dataRows.Add(gridView1.GetDataRow(selectedRows[i]));
                    protectedItemsRef.Add(GetEditLimit(dataRows[i]));
                    protectedItems.Add(GetEditLimit(dataRows[i]));
                }

                var nameForm = new NameForm(protectedItems);
                if (nameForm.ShowDialog() == DialogResult.OK)
                {
                    int i = 0;
                    // Pairs dialog results with originals by position, so it relies on
                    // ProtectedItemList keeping the order and count it was given.
                    foreach (ProtectedItem protectedItem in nameForm.ProtectedItemList)
                    {
                        if (!protectedItemsRef[i].IsEqual(protectedItem))
                        SetUpdateButtonEdit((CustomSessionLimit)protectedItemsRef[i], (CustomSessionLimit)protectedItem,dataRows[i]);
                        i++;
                    }
                    simpleButtonOk.Enabled = true;
                }
            }
            else
            {
                var dataRow = gridView1.GetDataRow(selectedRows[0]);
                var protectedItemsRef = GetEditLimit(dataRow);
                // The dialog gets a new limit built from the row's, leaving protectedItemsRef
                // intact for the comparison below.
                var customSessionLimitForm = new CustomSessionLimitForm(new CustomSessionLimit(protectedItemsRef),true);
                if (customSessionLimitForm.ShowDialog() == DialogResult.OK)
                {
                    // An unchanged result records nothing and leaves OK as it was.
                    if (!protectedItemsRef.IsEqual(customSessionLimitForm.CustomLimit))
                    {
                        SetUpdateButtonEdit(protectedItemsRef, customSessionLimitForm.CustomLimit,dataRow);
                        simpleButtonOk.Enabled = true;
                    }
                }
            }
            UpdateButtons();
        }

        private void gridControlLimits_DoubleClick(object sender, EventArgs e)
        {
            // Shares the edit path, which returns at once when nothing is selected.
            simpleButtonEdit_Click(sender,e);
        }

        /// <summary>
        /// Linear scan with IsEqual that returns the stored key object, so the result can index the
        /// dictionary; null when nothing matches.
        /// </summary>
        private CustomSessionLimit GetDictionaryKey(CustomSessionLimit customSessionLimit)
        {
            CustomSessionLimit customSessionLimitRef=null;
            foreach (KeyValuePair<CustomSessionLimit, CustomSessionLimit> keyValuePair in _CustomSessionLimitsDictionary)
            {
                if (customSessionLimit.IsEqual(keyValuePair.Key))
                {
                    customSessionLimitRef = keyValuePair.Key;
                    break;
                }
            }
            return customSessionLimitRef;
        }

        /// <summary>
        /// Matches against pending values rather than keys and returns that entry's key; null
        /// values are skipped.
        /// </summary>
        private CustomSessionLimit GetDictionaryValue(CustomSessionLimit customSessionLimit)
        {
            CustomSessionLimit customSessionLimitRef=null;
            foreach (KeyValuePair<CustomSessionLimit, CustomSessionLimit> keyValuePair in _CustomSessionLimitsDictionary)
            {
                if (keyValuePair.Value!=null && customSessionLimit.IsEqual(keyValuePair.Value))
                {
                    customSessionLimitRef = keyValuePair.Key;
                    break;
                }
            }
            return customSessionLimitRef;
        }

        private CustomSessionLimit GetEditLimit(System.Data.DataRow dataRow)
        {
            // Only Maximum and SessionType come from the row; other members keep what the
            // CustomSessionLimit("") constructor gives them.
            CustomSessionLimit customSessionLimit = new CustomSessionLimit("");

            // Convert.ToInt32 unboxes the int stored in the Maximum column.
            customSessionLimit.Maximum = Convert.ToInt32(dataRow["Maximum"]);
            customSessionLimit.SessionTypes = (SessionType)dataRow["SessionType"];
            return customSessionLimit;
        }

        /// <summary>
        /// Records an edit from protectedItemRef, the limit shown in dataRow, to
        /// protectedItemUpdate, refusing a new limit that already matches a key or has a refused
        /// type; a row limit that is a replacement value is first mapped back to its key.
        /// </summary>
        private void SetUpdateButtonEdit(CustomSessionLimit protectedItemRef, CustomSessionLimit protectedItemUpdate,System.Data.DataRow dataRow)
        {
            CustomSessionLimit session = null;
            session = GetDictionaryKey(protectedItemRef);
            
            if (session == null)
               protectedItemRef = GetDictionaryValue(protectedItemRef);

            bool VerificationTypeAccess = VerifTypeOnlyProhibit(protectedItemUpdate);
            if (GetDictionaryKey(protectedItemUpdate) == null && !VerificationTypeAccess)
            {
                CustomSessionLimit key = GetDictionaryKey(protectedItemRef);
                // A pending value IsEqual to its key means the limit was added in this dialog and
                // is not yet in the accounts.
                CustomSessionLimit pending = _CustomSessionLimitsDictionary[key];
                // An added entry is marked deleted and the new limit becomes its own added entry;
                // otherwise the key gets the new limit as replacement. Example: an unchanged key
                // with Maximum 2 edited to 3 gets the 3 limit as value, which ApplyDataGrid swaps
                // in at the same position in each account.
                if (pending != null && key.IsEqual(pending))
                {
                    _CustomSessionLimitsDictionary[key] = new CustomSessionLimit("");
                    _CustomSessionLimitsDictionary.Add(protectedItemUpdate, protectedItemUpdate);
                }
                else
                    _CustomSessionLimitsDictionary[key] = protectedItemUpdate;
                // GetNewRow writes into the same DataRow the grid shows, so the row updates in
                // place.
                dataRow = GetNewRow(protectedItemUpdate,dataRow);
            }
            else
            {
                XtraMessageBox.Show(VerificationTypeAccess ? Resources.LimitAlreadyInSection : Resources.ItemAlreadyExists, Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void gridView1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateButtons();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the component container when called from Dispose rather than from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the grid, its four columns and the four buttons, places them in
        /// splitContainer1.Panel2, applies the layout resources and wires the Click, DoubleClick
        /// and SelectionChanged handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AdvancedCustomSessionLimitForm));
            gridControlLimits = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColumnSessionTypeText = new GridColumn();
            gridColumnSessionType = new GridColumn();
            gridColumnMaximumText = new GridColumn();
            gridColumnMaximum = new GridColumn();
            simpleButtonAdd = new SimpleButton();
            simpleButtonEdit = new SimpleButton();
            simpleButtonClearAll = new SimpleButton();
            simpleButtonDelete = new SimpleButton();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((ISupportInitialize)gridControlLimits).BeginInit();
            ((ISupportInitialize)gridView1).BeginInit();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(splitContainer1, "splitContainer1");
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(splitContainer1.Panel1, "splitContainer1.Panel1");
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(splitContainer1.Panel2, "splitContainer1.Panel2");
            splitContainer1.Panel2.Controls.Add(simpleButtonDelete);
            splitContainer1.Panel2.Controls.Add(simpleButtonClearAll);
            splitContainer1.Panel2.Controls.Add(simpleButtonEdit);
            splitContainer1.Panel2.Controls.Add(simpleButtonAdd);
            splitContainer1.Panel2.Controls.Add(gridControlLimits);
            // 
            // panelControl1
            // 
            resources.ApplyResources(panelControl1, "panelControl1");
            panelControl1.Appearance.BackColor = (Color)resources.GetObject("panelControl1.Appearance.BackColor");
            panelControl1.Appearance.BorderColor = (Color)resources.GetObject("panelControl1.Appearance.BorderColor");
            panelControl1.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("panelControl1.Appearance.GradientMode");
            panelControl1.Appearance.Image = (Image)resources.GetObject("panelControl1.Appearance.Image");
            panelControl1.Appearance.Options.UseBackColor = true;
            panelControl1.Appearance.Options.UseBorderColor = true;
            panelControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            // 
            // simpleButtonReset
            // 
            resources.ApplyResources(simpleButtonReset, "simpleButtonReset");
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(simpleButtonCancel, "simpleButtonCancel");
            // 
            // simpleButtonOk
            // 
            resources.ApplyResources(simpleButtonOk, "simpleButtonOk");
            // 
            // gridControlLimits
            // 
            resources.ApplyResources(gridControlLimits, "gridControlLimits");
            gridControlLimits.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControlLimits.EmbeddedNavigator.AccessibleDescription");
            gridControlLimits.EmbeddedNavigator.AccessibleName = resources.GetString("gridControlLimits.EmbeddedNavigator.AccessibleName");
            gridControlLimits.EmbeddedNavigator.AllowHtmlTextInToolTip = (DevExpress.Utils.DefaultBoolean)resources.GetObject("gridControlLimits.EmbeddedNavigator.AllowHtmlTextInToolTip");
            gridControlLimits.EmbeddedNavigator.Anchor = (AnchorStyles)resources.GetObject("gridControlLimits.EmbeddedNavigator.Anchor");
            gridControlLimits.EmbeddedNavigator.BackgroundImage = (Image)resources.GetObject("gridControlLimits.EmbeddedNavigator.BackgroundImage");
            gridControlLimits.EmbeddedNavigator.BackgroundImageLayout = (ImageLayout)resources.GetObject("gridControlLimits.EmbeddedNavigator.BackgroundImageLayout");
            gridControlLimits.EmbeddedNavigator.ImeMode = (ImeMode)resources.GetObject("gridControlLimits.EmbeddedNavigator.ImeMode");
            gridControlLimits.EmbeddedNavigator.MaximumSize = (Size)resources.GetObject("gridControlLimits.EmbeddedNavigator.MaximumSize");
            gridControlLimits.EmbeddedNavigator.TextLocation = (NavigatorButtonsTextLocation)resources.GetObject("gridControlLimits.EmbeddedNavigator.TextLocation");
            gridControlLimits.EmbeddedNavigator.ToolTip = resources.GetString("gridControlLimits.EmbeddedNavigator.ToolTip");
            gridControlLimits.EmbeddedNavigator.ToolTipIconType = (DevExpress.Utils.ToolTipIconType)resources.GetObject("gridControlLimits.EmbeddedNavigator.ToolTipIconType");
            gridControlLimits.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControlLimits.EmbeddedNavigator.ToolTipTitle");
            gridControlLimits.MainView = gridView1;
            gridControlLimits.Name = "gridControlLimits";
            gridControlLimits.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gridView1});
            gridControlLimits.DoubleClick += new EventHandler(gridControlLimits_DoubleClick);
            // 
            // gridView1
            // 
            gridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            resources.ApplyResources(gridView1, "gridView1");
            gridView1.Columns.AddRange(new GridColumn[] {
            gridColumnSessionTypeText,
            gridColumnSessionType,
            gridColumnMaximumText,
            gridColumnMaximum});
            gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridView1.GridControl = gridControlLimits;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsCustomization.AllowColumnMoving = false;
            gridView1.OptionsCustomization.AllowFilter = false;
            gridView1.OptionsCustomization.AllowGroup = false;
            gridView1.OptionsCustomization.AllowSort = false;
            gridView1.OptionsDetail.ShowDetailTabs = false;
            gridView1.OptionsLayout.Columns.AddNewColumns = false;
            gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView1.OptionsSelection.UseIndicatorForSelection = false;
            gridView1.OptionsView.ColumnAutoWidth = false;
            gridView1.OptionsView.ShowDetailButtons = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.OptionsView.ShowIndicator = false;
            gridView1.SelectionChanged += new SelectionChangedEventHandler(gridView1_SelectionChanged);
            // 
            // gridColumnSessionTypeText
            // 
            resources.ApplyResources(gridColumnSessionTypeText, "gridColumnSessionTypeText");
            gridColumnSessionTypeText.FieldName = "SessionTypeText";
            gridColumnSessionTypeText.Name = "gridColumnSessionTypeText";
            gridColumnSessionTypeText.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem()});
            // 
            // gridColumnSessionType
            // 
            resources.ApplyResources(gridColumnSessionType, "gridColumnSessionType");
            gridColumnSessionType.FieldName = "SessionType";
            gridColumnSessionType.Name = "gridColumnSessionType";
            // 
            // gridColumnMaximumText
            // 
            resources.ApplyResources(gridColumnMaximumText, "gridColumnMaximumText");
            gridColumnMaximumText.FieldName = "MaximumText";
            gridColumnMaximumText.Name = "gridColumnMaximumText";
            gridColumnMaximumText.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem()});
            // 
            // gridColumnMaximum
            // 
            resources.ApplyResources(gridColumnMaximum, "gridColumnMaximum");
            gridColumnMaximum.FieldName = "Maximum";
            gridColumnMaximum.Name = "gridColumnMaximum";
            gridColumnMaximum.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem()});
            // 
            // simpleButtonAdd
            // 
            resources.ApplyResources(simpleButtonAdd, "simpleButtonAdd");
            simpleButtonAdd.Name = "simpleButtonAdd";
            simpleButtonAdd.Click += new EventHandler(simpleButtonAdd_Click);
            // 
            // simpleButtonEdit
            // 
            resources.ApplyResources(simpleButtonEdit, "simpleButtonEdit");
            simpleButtonEdit.Name = "simpleButtonEdit";
            simpleButtonEdit.Click += new EventHandler(simpleButtonEdit_Click);
            // 
            // simpleButtonClearAll
            // 
            resources.ApplyResources(simpleButtonClearAll, "simpleButtonClearAll");
            simpleButtonClearAll.Name = "simpleButtonClearAll";
            simpleButtonClearAll.Click += new EventHandler(simpleButtonClearAll_Click);
            // 
            // simpleButtonDelete
            // 
            resources.ApplyResources(simpleButtonDelete, "simpleButtonDelete");
            simpleButtonDelete.Name = "simpleButtonDelete";
            simpleButtonDelete.Click += new EventHandler(simpleButtonDelete_Click);
            // 
            // AdvancedCustomSessionLimitForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "AdvancedCustomSessionLimitForm";
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ((ISupportInitialize)gridControlLimits).EndInit();
            ((ISupportInitialize)gridView1).EndInit();
            ResumeLayout(false);
        }

    }
}
