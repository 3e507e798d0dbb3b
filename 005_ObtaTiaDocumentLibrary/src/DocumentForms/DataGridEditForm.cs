/*
 * Shows a query result or a list supplied by a subclass in a grid, with navigation, export, print
 * and row add/delete, and keeps each grid's column layout in the registry. ShowDocument loads the
 * configuration, saves the previous layout when the title changes, sets the editing mode and calls
 * RefreshDataGrid; Execute takes a DataTable or another object from the configuration, and
 * OnCompleted binds it, restores the layout and updates the counts. Subclasses plug in through
 * virtual members: BindingListItems supplies the list, ApplyBindingList writes edits back and
 * IsRowInvalid judges a row. Bar buttons, action-panel items and the grid's embedded navigator all
 * send row commands into one handler, where shared flags coordinate validation, pending changes
 * and the close prompt.
 */
namespace ObtaTia.DocumentLibrary.DocumentForms
{
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraNavBar;
    using DevExpress.XtraPrinting;
    using ObtaTia.DocumentLibrary.DatabaseHelper;
    using ObtaTia.DocumentLibrary.DocumentConfigurations;
    using ObtaTia.DocumentLibrary.Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// Document form whose content is a single grid view; subclasses turn it into an editor by
    /// overriding IsEditable, BindingListItems, ApplyBindingList, AddNewRow, RemoveRow and
    /// IsRowInvalid.
    /// </summary>
    public class DataGridEditForm : DocumentForm
    {
        /// <summary>
        /// Add and delete entries for the action panel, cleared and rebuilt on every
        /// PrepareActionItems call.
        /// </summary>
        private List<ActionMenuItem> dataGridActions = new List<ActionMenuItem>();
        /// <summary>
        /// Created only in PrepareActionItems; ChangeEditingMode and the navigator's Invalidated
        /// handler dereference it, so PrepareActionItems must have run before either of them.
        /// </summary>
        private NavBarItem itemAddRow;
        private NavBarItem itemDeleteRow;
        /// <summary>
        /// Title of the grid whose columns and layout are currently loaded; empty until the first
        /// load completes, which stops layout save and restore from running. It is also the default
        /// export file name.
        /// </summary>
        private string prevDataGridTitle = string.Empty;
        /// <summary>
        /// When set, replaces the title as the registry key name for the layout, so several titles
        /// can share one saved layout.
        /// </summary>
        protected string _ViewNameLayout = string.Empty;
        /// <summary>
        /// One-shot flag: when true, the next BeforeLeaveRow on an invalid row clears it and shows
        /// no prompt. It is set after a failed row validation, a failed commit or a confirmed
        /// delete.
        /// </summary>
        private bool gridViewEdit_ValidateRow_NotValidRow;
        /// <summary>
        /// Decides whether BeforeLeaveRow lets focus leave an invalid row; ShowInvalidRow sets it
        /// to false when it reopens a NULL cell and to true otherwise.
        /// </summary>
        private bool gridViewEdit_BeforeLeaveRow_Row_AllowLeaveRow = true;
        /// <summary>
        /// Button type of the most recent navigator command, kept for subclasses to read.
        /// </summary>
        protected NavigatorButtonType _NavigatorButtonType;
        /// <summary>
        /// Non-DataSet result of the query; when it is set, the grid is bound to the list from
        /// BindingListItems and not to this object.
        /// </summary>
        protected object _GenericDataSource;
        private DataTable _DataTable;
        private IBindingList bindingList;
        /// <summary>
        /// True once a row is added, committed, validated or deleted; OnApply clears it, and
        /// FormClosing asks whether to apply only while it is true.
        /// </summary>
        private bool _ChangesToApply;
        private string _AddRowDisplayName = "Add row";
        private string _DeleteRowDisplayName = "Delete row";
        /// <summary>
        /// Set by Cancel so the closing handler skips the apply prompt; FormClosing resets it
        /// afterwards.
        /// </summary>
        private bool addRowCancelled;
        /// <summary>
        /// Column to focus in a new row; null means the first grid column.
        /// </summary>
        private GridColumn _FocusedColumn;
        private IContainer components;
        private ImageCollection imageCollection1;
        private BarManager barManager1;
        private Bar bar1;
        private BarButtonItem barButtonItemLaunch;
        private BarButtonItem barButtonItemSchedule;
        private BarButtonItem barButtonItemExport;
        private PopupMenu popupMenuExport;
        private BarButtonItem barButtonItemExportXls;
        private BarButtonItem barButtonItemExportCsv;
        private BarButtonItem barButtonItemExportPdf;
        private BarButtonItem barButtonItemExportText;
        private BarButtonItem barButtonItemExportRtf;
        private BarButtonItem barButtonItemExportHtml;
        private BarButtonItem barButtonItemExportMht;
        private BarButtonItem barButtonItemPrint;
        private Bar bar2;
        private Bar bar3;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem barButtonItemAddRow;
        private BarButtonItem barButtonItemDeleteRow;
        private PopupMenu popupMenuActions;
        protected GridView gridViewEdit;
        protected RepositoryItemComboBox repositoryItemComboBox;
        public GridControl DataGridEditControl;
        private SaveFileDialog saveFileDialogExport;
        private BarEditItem barEditItemProgress;
        private BarStaticItem barStaticItemRows;
        private RepositoryItemProgressBar repositoryItemProgressBar;
        private Bar barToolsDataGrid;
        private BarButtonItem barButtonItemFirst;
        private BarButtonItem barButtonItemPreviousPage;
        private BarButtonItem barButtonItemPrevious;
        private BarStaticItem barStaticItemRecord;
        private BarButtonItem barButtonItemNext;
        private BarButtonItem barButtonItemNextPage;
        private BarButtonItem barButtonItemLast;
        private BarButtonItem barButtonItem7;
        private bool _editMode;

        /// <summary>
        /// Disables Launch and Schedule and enables Print and Export, gives the bar navigation
        /// buttons the navigator's own images and hints, and attaches the actions popup to the
        /// shared bar manager.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataGridEditForm()
        {
            this.InitializeComponent();
            this.barButtonItemLaunch.Enabled = false;
            this.barButtonItemPrint.Enabled = true;
            this.barButtonItemExport.Enabled = true;
            this.barButtonItemSchedule.Enabled = false;
            // Indices 0 to 7 select images from the navigator's default image list, so the bar
            // buttons look like the matching navigator buttons.
            this.AddImageToBarButtonItem(this.barButtonItemFirst, 0);
            this.AddImageToBarButtonItem(this.barButtonItemPreviousPage, 1);
            this.AddImageToBarButtonItem(this.barButtonItemPrevious, 2);
            this.AddImageToBarButtonItem(this.barButtonItemNext, 3);
            this.AddImageToBarButtonItem(this.barButtonItemNextPage, 4);
            this.AddImageToBarButtonItem(this.barButtonItemLast, 5);
            this.AddImageToBarButtonItem(this.barButtonItemAddRow, 6);
            this.AddImageToBarButtonItem(this.barButtonItemDeleteRow, 7);
            this.DataGridEditControl.EmbeddedNavigator.TextStringFormat = Resources.RecordOf;
            this.DataGridEditControl.EmbeddedNavigator.Buttons.First.Hint = Resources.First;
            this.DataGridEditControl.EmbeddedNavigator.Buttons.PrevPage.Hint = Resources.PreviousPage;
            this.DataGridEditControl.EmbeddedNavigator.Buttons.Prev.Hint = Resources.Previous;
            this.DataGridEditControl.EmbeddedNavigator.Buttons.Next.Hint = Resources.Next;
            this.DataGridEditControl.EmbeddedNavigator.Buttons.NextPage.Hint = Resources.NextPage;
            this.DataGridEditControl.EmbeddedNavigator.Buttons.Last.Hint = Resources.Last;
            this.DataGridEditControl.EmbeddedNavigator.Buttons.Append.Hint = Resources.Append;
            this.DataGridEditControl.EmbeddedNavigator.Buttons.Remove.Hint = Resources.Remove;
            this.DataGridEditControl.EmbeddedNavigator.Buttons.Edit.Hint = Resources.Edit;
            this.DataGridEditControl.EmbeddedNavigator.Buttons.EndEdit.Hint = Resources.EndEdit;
            this.DataGridEditControl.EmbeddedNavigator.Buttons.CancelEdit.Hint = Resources.CancelEdit;
            this.BarButtonSuperTip(this.barButtonItemFirst, Resources.First);
            this.BarButtonSuperTip(this.barButtonItemPreviousPage, Resources.PreviousPage);
            this.BarButtonSuperTip(this.barButtonItemPrevious, Resources.Previous);
            this.BarButtonSuperTip(this.barButtonItemNext, Resources.Next);
            this.BarButtonSuperTip(this.barButtonItemNextPage, Resources.NextPage);
            this.BarButtonSuperTip(this.barButtonItemLast, Resources.Last);
            this.popupMenuActions.Manager = BarManagerHelper.BarManager;
        }

        /// <summary>
        /// Copies one image from the embedded navigator's default image list into imageCollection1
        /// and points the bar item at the new slot. imageCollection1 is barManager1's image list,
        /// so the index returned by Add is the one the item must use; for example, if the
        /// collection already holds 4 images, the copy lands at index 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddImageToBarButtonItem(BarButtonItem barButtonItem, int index)
        {
            int imageIndex = this.imageCollection1.Images.Add(((ImageCollection)this.DataGridEditControl.EmbeddedNavigator.Buttons.DefaultImageList).Images[index]);
            barButtonItem.ImageIndex = imageIndex;
            barButtonItem.PaintStyle = BarItemPaintStyle.Standard;
        }

        /// <summary>
        /// Caption of the add-row action; read by PrepareActionItems, so it must be set before that
        /// method runs for the action item and the tooltip to use it.
        /// </summary>
        public string AddRowDisplayName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._AddRowDisplayName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._AddRowDisplayName = value;
            }
        }

        public string DeleteRowDisplayName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._DeleteRowDisplayName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._DeleteRowDisplayName = value;
            }
        }

        /// <summary>
        /// Shows or hides the navigator's edit buttons and enables or disables the add and delete
        /// controls and grid editing together; Launch is enabled only when editing is off.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangeEditingMode(bool editMode)
        {
            this.DataGridEditControl.EmbeddedNavigator.Buttons.Append.Visible = editMode;
            this.DataGridEditControl.EmbeddedNavigator.Buttons.Remove.Visible = editMode;
            this.DataGridEditControl.EmbeddedNavigator.Buttons.Edit.Visible = editMode;
            this.DataGridEditControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = editMode;
            this.DataGridEditControl.EmbeddedNavigator.Buttons.EndEdit.Visible = editMode;
            this.barButtonItemAddRow.Enabled = editMode;
            this.barButtonItemDeleteRow.Enabled = editMode;
            this.barButtonItemLaunch.Enabled = !editMode;
            this.itemAddRow.Enabled = editMode;
            this.itemDeleteRow.Enabled = editMode;
            this.gridViewEdit.OptionsBehavior.Editable = editMode;
        }

        /// <summary>
        /// With no configuration passed, SaveSections produces one from the current settings;
        /// otherwise the passed one is loaded. A changed title saves the outgoing grid's layout
        /// under its old name and clears the columns so the new data source creates its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ShowDocument(XmlDocument documentConfig)
        {
            this.Text = this.m_DocConfig.Title;
            if (this.m_DocConfig != null)
            {
                if (documentConfig == null)
                {
                    this.SaveSections(out documentConfig);
                }
                else
                {
                    this.m_DocConfig.Load(documentConfig);
                }
                if (this.prevDataGridTitle != this.m_DocConfig.Title)
                {
                    this.RememberGridViewLayout();
                    this.gridViewEdit.Columns.Clear();
                }
                this.ChangeEditingMode(this.IsEditable);
                this.RefreshDataGrid();
            }
        }

        /// <summary>
        /// Editing switch read by ShowDocument and PrepareActionItems; it is false unless set or
        /// overridden.
        /// </summary>
        public virtual bool IsEditable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._editMode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._editMode = value;
            }
        }

        /// <summary>
        /// Drops the old binding before querying and puts a Querying suffix on the title, which
        /// OnCompleted replaces with the plain title once data arrives.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshDataGrid()
        {
            this.DataGridEditControl.DataSource = null;
            this.Text = this.m_DocConfig.Title + " - " + "Querying";
            this.Start();
        }

        /// <summary>
        /// Only fills the two source fields; binding to the grid happens in OnCompleted. A DataSet
        /// contributes just its table named QueryResult, which is null when that table is absent;
        /// any other non-null object is kept as a generic source.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Execute()
        {
            this._DataTable = null;
            this._GenericDataSource = null;
            object genericDocument = this.m_DocConfig.GetGenericDocument();
            if (genericDocument != null)
            {
                DataSet set = genericDocument as DataSet;
                if (set != null)
                {
                    this._DataTable = set.Tables["QueryResult"];
                }
                else
                {
                    this._GenericDataSource = genericDocument;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCompleted()
        {
            // With neither source set, nothing is bound and the title keeps its Querying suffix.
            if ((this._DataTable != null) || (this._GenericDataSource != null))
            {
                if (this._GenericDataSource != null)
                {
                    this.bindingList = this.BindingListItems();
                    this.DataGridEditControl.DataSource = this.bindingList;
                }
                // The layout is restored only on the first load of a title, after the list is
                // bound so that its columns exist; refreshing the same title keeps the user's
                // current layout.
                if (this.prevDataGridTitle != this.m_DocConfig.Title)
                {
                    this.prevDataGridTitle = this.m_DocConfig.Title;
                    this.RestoreGridViewLayout();
                }
                if (this._DataTable != null)
                {
                    this.DataGridEditControl.DataSource = this._DataTable;
                    for (int i = 0; i < this._DataTable.Columns.Count; i++)
                    {
                        // DateTime columns get the "G" format, the culture's short date plus long
                        // time, so times are shown as well as dates.
                        if (this._DataTable.Columns[i].DataType == typeof(DateTime))
                        {
                            this.gridViewEdit.Columns[i].DisplayFormat.FormatString = "G";
                        }
                    }
                }
                // Subclass hook for column setup, called after the source is bound and the layout
                // restored so its settings are not replaced by the saved layout.
                this.DataGridConfiguration();
                this.TotalRowsNumber();
                this.Text = this.m_DocConfig.Title;
            }
        }

        /// <summary>
        /// RowCount is the number of rows the view shows after filtering and grouping; the handler
        /// on RowCountChanged keeps this label current.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TotalRowsNumber()
        {
            this.barStaticItemRows.Caption = $"{this.gridViewEdit.RowCount} {Resources.Rows}";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual IBindingList BindingListItems()
        {
            return this.BindingListItems(false);
        }

        /// <summary>
        /// Base version returns null, which leaves the grid with no data; subclasses return the
        /// list to edit. OnApply and RefreshFunction pass true, OnCompleted passes false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual IBindingList BindingListItems(bool newBindingList)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void DataGridConfiguration()
        {
        }

        /// <summary>
        /// Title of the first action-panel group; defaults to the window text.
        /// </summary>
        protected virtual string FormTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.Text;
            }
        }

        /// <summary>
        /// Rebuilds the action panel from scratch: the add/delete group titled FormTitle, then
        /// Refresh when read-only or Apply, OK and Cancel when editable, then a print group in both
        /// cases. The add and delete items reuse the image indices set on the bar buttons in the
        /// constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void PrepareActionItems()
        {
            ActionPanelHelper.Clear();
            this.dataGridActions.Clear();
            NavBarGroup navGroup = ActionPanelHelper.AddActionGroup(this.FormTitle);
            ActionMenuItem item = new ActionMenuItem("AddRow", this.AddRowDisplayName, new ItemClickEventHandler(this.OnAddRow), new NavBarLinkEventHandler(this.OnAddRow));
            this.dataGridActions.Add(item);
            this.itemAddRow = ActionPanelHelper.AddActionItem(navGroup, item);
            this.itemAddRow.SmallImage = this.imageCollection1.Images[this.barButtonItemAddRow.ImageIndex];
            this.itemAddRow.Enabled = this.IsEditable;
            item = new ActionMenuItem("DeleteRow", this.DeleteRowDisplayName, new ItemClickEventHandler(this.OnDeleteRow), new NavBarLinkEventHandler(this.OnDeleteRow));
            this.dataGridActions.Add(item);
            this.itemDeleteRow = ActionPanelHelper.AddActionItem(navGroup, item);
            this.itemDeleteRow.SmallImage = this.imageCollection1.Images[this.barButtonItemDeleteRow.ImageIndex];
            this.itemDeleteRow.Enabled = this.IsEditable;
            if (!this.IsEditable)
            {
                NavBarGroup optionGroup = ActionPanelHelper.AddActionGroup(Resources.Option);
                ActionPanelHelper.AddActionItem(optionGroup, Resources.Refresh, new NavBarLinkEventHandler(this.OnRefresh), -1);
            }
            if (this.IsEditable)
            {
                NavBarGroup modificationsGroup = ActionPanelHelper.AddActionGroup(Resources.Modifications);
                ActionPanelHelper.AddActionItem(modificationsGroup, Resources.Apply, new NavBarLinkEventHandler(this.OnApply), -1);
                ActionPanelHelper.AddActionItem(modificationsGroup, Resources.OK, new NavBarLinkEventHandler(this.OnOk), -1);
                ActionPanelHelper.AddActionItem(modificationsGroup, Resources.Cancel, new NavBarLinkEventHandler(this.OnCancel), -1);
            }
            NavBarGroup printGroup = ActionPanelHelper.AddActionGroup(Resources.PrintDataGrid);
            ActionPanelHelper.AddActionItem(printGroup, Resources.Print, new NavBarLinkEventHandler(this.OnPrintDataGrid), -1);
            this.BarButtonSuperTip(this.barButtonItemAddRow, this.AddRowDisplayName);
            this.BarButtonSuperTip(this.barButtonItemDeleteRow, this.DeleteRowDisplayName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void OnPrintDataGrid(object sender, NavBarLinkEventArgs e)
        {
            this.DataGridEditControl.ShowPrintPreview();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItemPrint_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.DataGridEditControl.ShowPrintPreview();
        }

        /// <summary>
        /// Shared by the Export button and each format entry of its popup: the clicked item's name
        /// selects the export function, file extension and dialog filter index. A name with no
        /// mapping yields a null function and nothing happens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItemExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            string empty;
            ExportAsFunc exportAsFunc;
            int filterIndex = this.GetExportSettings(e.Item.Name, out exportAsFunc, out empty);
            if (exportAsFunc != null)
            {
                this.saveFileDialogExport.DefaultExt = empty;
                this.saveFileDialogExport.FileName = this.prevDataGridTitle;
                this.saveFileDialogExport.FilterIndex = filterIndex;
                if (this.saveFileDialogExport.ShowDialog() == DialogResult.OK)
                {
                    exportAsFunc(this.saveFileDialogExport.FileName);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItemSchedule_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.RefreshFunction();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void OnRefresh(object sender, NavBarLinkEventArgs e)
        {
            this.RefreshFunction();
        }

        /// <summary>
        /// Reloads the list from the subclass, passing true, and rebinds it; edits in the previous
        /// list that were not applied are not written back here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshFunction()
        {
            this.bindingList = this.BindingListItems(true);
            this.DataGridEditControl.DataSource = this.bindingList;
            this.gridViewEdit.RefreshData();
        }

        /// <summary>
        /// Subclass hook that writes the edited list back to its store; the base does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ApplyBindingList()
        {
        }

        /// <summary>
        /// Writes edits back, reloads a fresh list, rebinds it and clears the pending-changes flag,
        /// in that order, so the grid shows the stored state after applying.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnApply(object sender, NavBarLinkEventArgs e)
        {
            this.ApplyBindingList();
            this.bindingList = this.BindingListItems(true);
            this.DataGridEditControl.DataSource = this.bindingList;
            this.gridViewEdit.RefreshData();
            this._ChangesToApply = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOk(object sender, NavBarLinkEventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// The flag makes FormClosing skip its apply prompt, so Cancel discards pending changes
        /// without asking.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCancel(object sender, NavBarLinkEventArgs e)
        {
            this.addRowCancelled = true;
            base.Close();
        }

        /// <summary>
        /// Asks whether to apply only when changes are pending and Cancel was not used; answering
        /// No closes without applying. The layout is saved on every close.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DataGridEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this.addRowCancelled && this._ChangesToApply && (XtraMessageBox.Show(Resources.ApplyAllModifiedSettings, Global.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                this.ApplyBindingList();
            }
            this.addRowCancelled = false;
            this.RememberGridViewLayout();
        }

        /// <summary>
        /// Action-panel add and delete go through the same handler as the navigator buttons, so
        /// validation and confirmation are identical in all three places.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAddRow(object sender, EventArgs e)
        {
            this.navigatorButton_Clicked(this.DataGridEditControl.EmbeddedNavigator.Buttons.Append);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDeleteRow(object sender, EventArgs e)
        {
            this.navigatorButton_Clicked(this.DataGridEditControl.EmbeddedNavigator.Buttons.Remove);
        }

        /// <summary>
        /// Maps bar buttons to navigator buttons by the item Name set in InitializeComponent;
        /// renaming an item without updating this switch makes its click do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItemTest_ItemClick(object sender, ItemClickEventArgs e)
        {
            switch (e.Item.Name)
            {
                case "barButtonItemFirst":
                    this.navigatorButton_Clicked(this.DataGridEditControl.EmbeddedNavigator.Buttons.First);
                    return;

                case "barButtonItemPreviousPage":
                    this.navigatorButton_Clicked(this.DataGridEditControl.EmbeddedNavigator.Buttons.PrevPage);
                    return;

                case "barButtonItemPrevious":
                    this.navigatorButton_Clicked(this.DataGridEditControl.EmbeddedNavigator.Buttons.Prev);
                    return;

                case "barButtonItemNext":
                    this.navigatorButton_Clicked(this.DataGridEditControl.EmbeddedNavigator.Buttons.Next);
                    return;

                case "barButtonItemNextPage":
                    this.navigatorButton_Clicked(this.DataGridEditControl.EmbeddedNavigator.Buttons.NextPage);
                    return;

                case "barButtonItemLast":
                    this.navigatorButton_Clicked(this.DataGridEditControl.EmbeddedNavigator.Buttons.Last);
                    return;

                case "barButtonItemAddRow":
                    this.navigatorButton_Clicked(this.DataGridEditControl.EmbeddedNavigator.Buttons.Append);
                    return;

                case "barButtonItemDeleteRow":
                    this.navigatorButton_Clicked(this.DataGridEditControl.EmbeddedNavigator.Buttons.Remove);
                    return;
            }
        }

        /// <summary>
        /// Builds navigator click arguments for a button and calls the navigator handler directly,
        /// with the grid view as sender.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void navigatorButton_Clicked(NavigatorButtonBase btn)
        {
            this.DataGridEditControl_EmbeddedNavigator_ButtonClick(this.gridViewEdit, new NavigatorButtonClickEventArgs(btn));
        }

        /// <summary>
        /// Key path is HKEY_CURRENT_USER\Software\ObtaTia\&lt;application name&gt;\&lt;layouts
        /// key&gt;\&lt;view name or title&gt;. Nothing is saved before the first load completes,
        /// while the title is still empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RememberGridViewLayout()
        {
            if (this.prevDataGridTitle != string.Empty)
            {
                this.gridViewEdit.SaveLayoutToRegistry(string.Format("HKEY_CURRENT_USER\\Software\\ObtaTia\\{1}\\{2}\\{0}", string.IsNullOrEmpty(this._ViewNameLayout) ? this.prevDataGridTitle : this._ViewNameLayout, Global.ApplicationName, Global.GridViewLayoutsKey));
            }
        }

        /// <summary>
        /// A missing or unreadable saved layout is ignored, leaving the columns as the data source
        /// created them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RestoreGridViewLayout()
        {
            try
            {
                if (this.prevDataGridTitle != string.Empty)
                {
                    this.gridViewEdit.RestoreLayoutFromRegistry(string.Format("HKEY_CURRENT_USER\\Software\\ObtaTia\\{1}\\{2}\\{0}", string.IsNullOrEmpty(this._ViewNameLayout) ? this.prevDataGridTitle : this._ViewNameLayout, Global.ApplicationName, Global.GridViewLayoutsKey));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Every path sets e.Handled, so the grid never runs its own action for these buttons.
        /// PostEditor first pushes the value in an open cell editor into the row, so the validation
        /// and the commit below see the user's last keystrokes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DataGridEditControl_EmbeddedNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            this._NavigatorButtonType = e.Button.ButtonType;
            this.gridViewEdit.PostEditor();
            switch (e.Button.ButtonType)
            {
                case NavigatorButtonType.Append:
                {
                    // Adding is refused while the focused row has a NULL cell: that cell's editor
                    // is reopened instead. The pending-changes flag is set in both cases.
                    int invalidColumn = this.IsRowInvalid(this.gridViewEdit, this.gridViewEdit.FocusedRowHandle);
                    if (invalidColumn >= 0)
                    {
                        this.ShowInvalidRow(this.gridViewEdit, this.gridViewEdit.FocusedRowHandle, invalidColumn);
                    }
                    else
                    {
                        this.AddNewRow();
                    }
                    this._ChangesToApply = true;
                    break;
                }
                case NavigatorButtonType.Remove:
                {
                    DialogResult result = XtraMessageBox.Show(Resources.RowDeletionWarning, Global.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (result == DialogResult.Yes)
                    {
                        // Deleting moves focus off the removed row, so the flag suppresses the
                        // invalid-row prompt that BeforeLeaveRow would otherwise show.
                        this.gridViewEdit_ValidateRow_NotValidRow = true;
                        this.RemoveRow(this.gridViewEdit, this.gridViewEdit.FocusedRowHandle);
                        this._ChangesToApply = true;
                    }
                    break;
                }
                case NavigatorButtonType.EndEdit:
                    this.gridViewEdit.CloseEditor();
                    // UpdateCurrentRow returns true on success, so this flag becomes true after a
                    // failed commit, and the next BeforeLeaveRow skips its prompt.
                    this.gridViewEdit_ValidateRow_NotValidRow = !this.gridViewEdit.UpdateCurrentRow();
                    this._ChangesToApply = true;
                    break;

                // Discards the edits of the current row and closes any open editor without
                // validating.
                case NavigatorButtonType.CancelEdit:
                    this.gridViewEdit.HideEditor();
                    this.gridViewEdit.CancelUpdateCurrentRow();
                    break;
                case NavigatorButtonType.First:
                    this.gridViewEdit.MoveFirst();
                    break;
                case NavigatorButtonType.PrevPage:
                    this.gridViewEdit.MovePrevPage();
                    break;
                case NavigatorButtonType.Prev:
                    this.gridViewEdit.MovePrev();
                    break;
                case NavigatorButtonType.Next:
                    this.gridViewEdit.MoveNext();
                    break;
                case NavigatorButtonType.NextPage:
                    this.gridViewEdit.MoveNextPage();
                    break;
                case NavigatorButtonType.Last:
                    this.gridViewEdit.MoveLastVisible();
                    break;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Runs before focus moves off a row; rows that IsRowInvalid accepts are never held. For an
        /// invalid row, the prompt is skipped once if the flag is set, and the move is allowed or
        /// blocked by AllowLeaveRow. For example, after ValidateRow shows a NULL cell, which sets
        /// AllowLeaveRow false and the flag true, this handler only clears the flag and keeps focus
        /// on the row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void gridViewEdit_BeforeLeaveRow_Row(object sender, RowAllowEventArgs e)
        {
            GridView view = (GridView) sender;
            int invalidColumn = this.IsRowInvalid(view, e.RowHandle);
            if (invalidColumn >= 0)
            {
                if (this.gridViewEdit_ValidateRow_NotValidRow)
                {
                    this.gridViewEdit_ValidateRow_NotValidRow = false;
                }
                else
                {
                    this.ShowInvalidRow((GridView) sender, e.RowHandle, invalidColumn);
                }
                e.Allow = this.gridViewEdit_BeforeLeaveRow_Row_AllowLeaveRow;
            }
        }

        /// <summary>
        /// A row with an invalid column reopens that cell and sets the one-shot flag so the
        /// BeforeLeaveRow that follows does not prompt a second time; a valid row marks changes as
        /// pending.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void gridViewEdit_ValidateRow_Row(object sender, ValidateRowEventArgs e)
        {
            GridView view = (GridView) sender;
            int invalidColumn = this.IsRowInvalid(view, e.RowHandle);
            if (invalidColumn >= 0)
            {
                this.ShowInvalidRow(view, e.RowHandle, invalidColumn);
                this.gridViewEdit_ValidateRow_NotValidRow = true;
            }
            else
            {
                this._ChangesToApply = true;
            }
        }

        /// <summary>
        /// Returns the AbsoluteIndex of the first column whose displayed text is exactly "NULL", or
        /// -1. The invalid row handle is negative and is returned as it is, so callers checking for
        /// a value of 0 or more treat it as having no invalid column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int IsRowInvalid(GridView view, int rowHandle)
        {
            if (rowHandle == GridControl.InvalidRowHandle)
            {
                return rowHandle;
            }
            foreach (GridColumn column in view.Columns)
            {
                if (view.GetRowCellDisplayText(rowHandle, column) == "NULL")
                {
                    return column.AbsoluteIndex;
                }
            }
            return -1;
        }

        /// <summary>
        /// Used by AddNewRow to choose the column that gets the editor; falls back to the grid's
        /// first column.
        /// </summary>
        public GridColumn FocusedColumn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this._FocusedColumn != null)
                {
                    return this._FocusedColumn;
                }
                return this.gridViewEdit.Columns[0];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._FocusedColumn = value;
            }
        }

        /// <summary>
        /// Adds nothing itself: the new item must already be at the end of bindingList, which must
        /// be set. The row for data-source index Count-1 is focused, put into edit and marked
        /// modified so row validation runs when it is left; the editor then opens on FocusedColumn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void AddNewRow()
        {
            this.gridViewEdit.RefreshData();
            this.gridViewEdit.FocusedRowHandle = this.gridViewEdit.GetRowHandle(this.bindingList.Count - 1);
            this.gridViewEdit.DataController.BeginCurrentRowEdit();
            this.gridViewEdit.SetFocusedRowModified();
            this.gridViewEdit.FocusedColumn = this.FocusedColumn;
            this.gridViewEdit.ShowEditor();
        }

        /// <summary>
        /// Converts the row handle to a data-source index, because sorting or filtering change the
        /// order, and removes that item from the bound list. For example, with the view sorted,
        /// handle 0 may be source index 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void RemoveRow(GridView view, int rowHandle)
        {
            int index = view.GetDataSourceRowIndex(rowHandle);
            this.bindingList.RemoveAt(index);
            view.RefreshData();
        }

        /// <summary>
        /// Checks the cell again: only when it really shows "NULL" is the row put into edit with
        /// that cell's editor open and leaving blocked. An override of IsRowInvalid that flags a
        /// column for any other reason therefore lets the row be left.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowInvalidRow(GridView view, int currentHandle, int Invalid)
        {
            if (view.GetRowCellDisplayText(currentHandle, view.Columns[Invalid]) == "NULL")
            {
                view.DataController.BeginCurrentRowEdit();
                view.SetFocusedRowModified();
                view.FocusedColumn = view.Columns[Invalid];
                view.ShowEditor();
                this.gridViewEdit_BeforeLeaveRow_Row_AllowLeaveRow = false;
            }
            else
            {
                this.gridViewEdit_BeforeLeaveRow_Row_AllowLeaveRow = true;
            }
        }

        /// <summary>
        /// Mirrors the embedded navigator's enabled actions onto the bar buttons and the delete
        /// action item each time the navigator repaints.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DataGridEditControl_EmbeddedNavigator_Invalidated(object sender, InvalidateEventArgs e)
        {
            bool canRemove = this.DataGridEditControl.EmbeddedNavigator.NavigatableControl.IsActionEnabled(NavigatorButtonType.Remove);
            this.itemDeleteRow.Enabled = this.barButtonItemDeleteRow.Enabled = canRemove;
            this.barButtonItemFirst.Enabled = this.DataGridEditControl.EmbeddedNavigator.NavigatableControl.IsActionEnabled(NavigatorButtonType.First);
            this.barButtonItemPreviousPage.Enabled = this.DataGridEditControl.EmbeddedNavigator.NavigatableControl.IsActionEnabled(NavigatorButtonType.PrevPage);
            this.barButtonItemPrevious.Enabled = this.DataGridEditControl.EmbeddedNavigator.NavigatableControl.IsActionEnabled(NavigatorButtonType.Prev);
            this.barButtonItemNext.Enabled = this.DataGridEditControl.EmbeddedNavigator.NavigatableControl.IsActionEnabled(NavigatorButtonType.Next);
            this.barButtonItemNextPage.Enabled = this.DataGridEditControl.EmbeddedNavigator.NavigatableControl.IsActionEnabled(NavigatorButtonType.NextPage);
            this.barButtonItemLast.Enabled = this.DataGridEditControl.EmbeddedNavigator.NavigatableControl.IsActionEnabled(NavigatorButtonType.Last);
        }

        /// <summary>
        /// Subclass hook for validating single cell values; the base accepts all values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void gridViewEdit_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void DataGridEditControl_EditorKeyPress(object sender, KeyPressEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool IsValidMacAddress(string macAddress)
        {
            string empty = string.Empty;
            return this.IsValidMacAddress(macAddress, out empty);
        }

        /// <summary>
        /// Requires six groups split on '-', each a hex number from 0 to FF; on success the out
        /// value is rebuilt from the groups as two-digit uppercase hex. For example,
        /// "a-1b-0-ff-3-4c" gives "0A-1B-00-FF-03-4C". On failure the out value is the input
        /// unchanged; a null input is not caught here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool IsValidMacAddress(string macAddress, out string macAddressRegEx)
        {
            try
            {
                string[] groups = macAddress.Split(new char[] { '-' });
                if (groups.Length != 6)
                {
                    macAddressRegEx = macAddress;
                    return false;
                }
                macAddressRegEx = string.Empty;
                foreach (string group in groups)
                {
                    // A group too large for int raises OverflowException, handled below; a value
                    // outside 0 to FF is refused.
                    int value = int.Parse(group, NumberStyles.HexNumber);
                    if ((value < 0) || (value > 0xFF))
                    {
                        macAddressRegEx = macAddress;
                        return false;
                    }
                    // Each formatted group is passed with the "-" separator to
                    // SqlGenerator.MergeWithSeparator, which builds the normalized string in
                    // macAddressRegEx.
                    SqlGenerator.MergeWithSeparator(ref macAddressRegEx, $"{value:X2}", "-");
                }
                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                macAddressRegEx = macAddress;
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool IsValidIp(string ip, out string ipRegEx)
        {
            string[] parts = ip.Split(new char[] { '.' });
            if (parts.Length != 4)
            {
                ipRegEx = ip;
                return false;
            }
            try
            {
                ipRegEx = string.Empty;
                foreach (string part in parts)
                {
                    byte value = Convert.ToByte(part);
                    SqlGenerator.MergeWithSeparator(ref ipRegEx, $"{value:D}", ".");
                }
                return true;
            }
            catch (Exception)
            {
                ipRegEx = ip;
                return false;
            }
        }

        /// <summary>
        /// Separates fields with the current culture's list separator, for example "," in en-US and
        /// ";" in many European cultures, so spreadsheet programs on the same machine split the
        /// columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportAsCsv(string fileName)
        {
            string listSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            TextExportOptions options = new TextExportOptions(listSeparator, Encoding.Default);
            this.DataGridEditControl.ExportToText(fileName, options);
        }

        /// <summary>
        /// Returns the save dialog's 1-based filter index for the item: 2 for xls, which is also
        /// used for the Export button itself, then 3 to 8 for csv, txt, rtf, pdf, htm and mht. Any
        /// other name returns 1 with no export function. These numbers must follow the order of the
        /// dialog's filter list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetExportSettings(string currentName, out ExportAsFunc exportAsFunc, out string extenstion)
        {
            exportAsFunc = null;
            extenstion = string.Empty;
            if (currentName != null)
            {
                if (!(currentName == "barButtonItemExport") && !(currentName == "barButtonItemExportXls"))
                {
                    if (currentName == "barButtonItemExportCsv")
                    {
                        exportAsFunc = new ExportAsFunc(this.ExportAsCsv);
                        extenstion = "csv";
                        return 3;
                    }
                    if (currentName == "barButtonItemExportText")
                    {
                        exportAsFunc = new ExportAsFunc(this.DataGridEditControl.ExportToText);
                        extenstion = "txt";
                        return 4;
                    }
                    if (currentName == "barButtonItemExportRtf")
                    {
                        exportAsFunc = new ExportAsFunc(this.DataGridEditControl.ExportToRtf);
                        extenstion = "rtf";
                        return 5;
                    }
                    if (currentName == "barButtonItemExportPdf")
                    {
                        exportAsFunc = new ExportAsFunc(this.DataGridEditControl.ExportToPdf);
                        extenstion = "pdf";
                        return 6;
                    }
                    if (currentName == "barButtonItemExportHtml")
                    {
                        exportAsFunc = new ExportAsFunc(this.DataGridEditControl.ExportToHtml);
                        extenstion = "htm";
                        return 7;
                    }
                    if (currentName == "barButtonItemExportMht")
                    {
                        exportAsFunc = new ExportAsFunc(this.DataGridEditControl.ExportToMht);
                        extenstion = "mht";
                        return 8;
                    }
                }
                else
                {
                    exportAsFunc = new ExportAsFunc(this.DataGridEditControl.ExportToXls);
                    extenstion = "xls";
                    return 2;
                }
            }
            return 1;
        }

        /// <summary>
        /// Moves the status-bar progress editor to the reported position; DoEvents lets the bar
        /// repaint while the calling work keeps the UI thread busy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void progressReflector_ChangeCaption(object sender, ChangeEventArgs e)
        {
            if (e.EventName == "ProgressPositionChanged")
            {
                int position = (int) e.ValueOf("ProgressPosition");
                this.barEditItemProgress.EditValue = position;
                Application.DoEvents();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void gridViewEdit_RowCountChanged(object sender, EventArgs e)
        {
            this.TotalRowsNumber();
        }

        /// <summary>
        /// The navigator position is zero-based, so 1 is added for display, and an empty source
        /// shows 0. For example, position 4 of 10 records formats RecordOf with 5 and 10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DataGridEditControl_EmbeddedNavigator_Paint(object sender, PaintEventArgs e)
        {
            int recordNumber = (this.DataGridEditControl.EmbeddedNavigator.NavigatableControl.RecordCount == 0) ? 0 : (this.DataGridEditControl.EmbeddedNavigator.NavigatableControl.Position + 1);
            this.barStaticItemRecord.Caption = string.Format(Resources.RecordOf, recordNumber, this.DataGridEditControl.EmbeddedNavigator.NavigatableControl.RecordCount);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: the Tools, status and navigation bars start hidden; the Launch
        /// button's click runs the same refresh as the Schedule handler; the grid opens editors on
        /// click; and the grid, navigator and form events are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataGridEditForm));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barButtonItemLaunch = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSchedule = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExport = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenuExport = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemExportXls = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExportCsv = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExportText = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExportPdf = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExportRtf = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExportHtml = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExportMht = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPrint = new DevExpress.XtraBars.BarButtonItem();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barStaticItemRows = new DevExpress.XtraBars.BarStaticItem();
            this.barEditItemProgress = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.barToolsDataGrid = new DevExpress.XtraBars.Bar();
            this.barButtonItemFirst = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPreviousPage = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPrevious = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItemRecord = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItemNext = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemNextPage = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemLast = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAddRow = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDeleteRow = new DevExpress.XtraBars.BarButtonItem();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.popupMenuActions = new DevExpress.XtraBars.PopupMenu(this.components);
            this.DataGridEditControl = new DevExpress.XtraGrid.GridControl();
            this.gridViewEdit = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.saveFileDialogExport = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlDoc)).BeginInit();
            this.splitContainerControlDoc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridEditControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControlDoc
            // 
            resources.ApplyResources(this.splitContainerControlDoc, "splitContainerControlDoc");
            this.splitContainerControlDoc.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.splitContainerControlDoc.LookAndFeel.UseDefaultLookAndFeel = false;
            this.splitContainerControlDoc.Panel1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("splitContainerControlDoc.Panel1.Appearance.BackColor")));
            this.splitContainerControlDoc.Panel1.Appearance.Options.UseBackColor = true;
            this.splitContainerControlDoc.Panel1.Controls.Add(this.DataGridEditControl);
            this.splitContainerControlDoc.SplitterPosition = 201;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2,
            this.bar3,
            this.barToolsDataGrid});
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemLaunch,
            this.barButtonItemSchedule,
            this.barButtonItemExport,
            this.barButtonItemPrint,
            this.barButtonItemAddRow,
            this.barButtonItemDeleteRow,
            this.barStaticItemRows,
            this.barEditItemProgress,
            this.barButtonItemExportXls,
            this.barButtonItemExportCsv,
            this.barButtonItemExportText,
            this.barButtonItemExportPdf,
            this.barButtonItemExportRtf,
            this.barButtonItemExportHtml,
            this.barButtonItemExportMht,
            this.barButtonItemFirst,
            this.barButtonItemPreviousPage,
            this.barButtonItemPrevious,
            this.barButtonItemNext,
            this.barButtonItemNextPage,
            this.barButtonItemLast,
            this.barButtonItem7,
            this.barStaticItemRecord});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 11;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar});
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 1;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLaunch),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSchedule),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPrint)});
            this.bar1.Offset = 46;
            resources.ApplyResources(this.bar1, "bar1");
            this.bar1.Visible = false;
            // 
            // barButtonItemLaunch
            // 
            this.barButtonItemLaunch.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barButtonItemLaunch, "barButtonItemLaunch");
            this.barButtonItemLaunch.Id = 4;
            this.barButtonItemLaunch.ImageIndex = 0;
            this.barButtonItemLaunch.Name = "barButtonItemLaunch";
            this.barButtonItemLaunch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSchedule_ItemClick);
            // 
            // barButtonItemSchedule
            // 
            resources.ApplyResources(this.barButtonItemSchedule, "barButtonItemSchedule");
            this.barButtonItemSchedule.Id = 5;
            this.barButtonItemSchedule.ImageIndex = 1;
            this.barButtonItemSchedule.Name = "barButtonItemSchedule";
            // 
            // barButtonItemExport
            // 
            this.barButtonItemExport.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barButtonItemExport, "barButtonItemExport");
            this.barButtonItemExport.DropDownControl = this.popupMenuExport;
            this.barButtonItemExport.Id = 6;
            this.barButtonItemExport.ImageIndex = 2;
            this.barButtonItemExport.MergeOrder = 5;
            this.barButtonItemExport.Name = "barButtonItemExport";
            this.barButtonItemExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // popupMenuExport
            // 
            this.popupMenuExport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExportXls),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExportCsv),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExportText),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExportPdf),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExportRtf),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExportHtml),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExportMht)});
            this.popupMenuExport.Manager = this.barManager1;
            this.popupMenuExport.Name = "popupMenuExport";
            // 
            // barButtonItemExportXls
            // 
            resources.ApplyResources(this.barButtonItemExportXls, "barButtonItemExportXls");
            this.barButtonItemExportXls.Id = 9;
            this.barButtonItemExportXls.Name = "barButtonItemExportXls";
            this.barButtonItemExportXls.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonItemExportCsv
            // 
            resources.ApplyResources(this.barButtonItemExportCsv, "barButtonItemExportCsv");
            this.barButtonItemExportCsv.Id = 10;
            this.barButtonItemExportCsv.Name = "barButtonItemExportCsv";
            this.barButtonItemExportCsv.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonItemExportText
            // 
            resources.ApplyResources(this.barButtonItemExportText, "barButtonItemExportText");
            this.barButtonItemExportText.Id = 12;
            this.barButtonItemExportText.Name = "barButtonItemExportText";
            this.barButtonItemExportText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonItemExportPdf
            // 
            resources.ApplyResources(this.barButtonItemExportPdf, "barButtonItemExportPdf");
            this.barButtonItemExportPdf.Id = 11;
            this.barButtonItemExportPdf.Name = "barButtonItemExportPdf";
            this.barButtonItemExportPdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonItemExportRtf
            // 
            resources.ApplyResources(this.barButtonItemExportRtf, "barButtonItemExportRtf");
            this.barButtonItemExportRtf.Id = 13;
            this.barButtonItemExportRtf.Name = "barButtonItemExportRtf";
            this.barButtonItemExportRtf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonItemExportHtml
            // 
            resources.ApplyResources(this.barButtonItemExportHtml, "barButtonItemExportHtml");
            this.barButtonItemExportHtml.Id = 14;
            this.barButtonItemExportHtml.Name = "barButtonItemExportHtml";
            this.barButtonItemExportHtml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonItemExportMht
            // 
            resources.ApplyResources(this.barButtonItemExportMht, "barButtonItemExportMht");
            this.barButtonItemExportMht.Id = 15;
            this.barButtonItemExportMht.Name = "barButtonItemExportMht";
            this.barButtonItemExportMht.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonItemPrint
            // 
            resources.ApplyResources(this.barButtonItemPrint, "barButtonItemPrint");
            this.barButtonItemPrint.Id = 7;
            this.barButtonItemPrint.ImageIndex = 3;
            this.barButtonItemPrint.MergeOrder = 6;
            this.barButtonItemPrint.Name = "barButtonItemPrint";
            this.barButtonItemPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPrint_ItemClick);
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.OptionsBar.MultiLine = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemRows),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barEditItemProgress, global::ObtaTia.DocumentLibrary.Properties.Resources.DevExpress_ExportOption_RtfExportMode_SingleFile, false, true, true, 143)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar3, "bar3");
            this.bar3.Visible = false;
            // 
            // barStaticItemRows
            // 
            this.barStaticItemRows.Id = 2;
            this.barStaticItemRows.Name = "barStaticItemRows";
            this.barStaticItemRows.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barEditItemProgress
            // 
            this.barEditItemProgress.Edit = this.repositoryItemProgressBar;
            this.barEditItemProgress.Id = 16;
            this.barEditItemProgress.Name = "barEditItemProgress";
            // 
            // repositoryItemProgressBar
            // 
            this.repositoryItemProgressBar.Name = "repositoryItemProgressBar";
            // 
            // barToolsDataGrid
            // 
            this.barToolsDataGrid.BarName = "Navigation";
            this.barToolsDataGrid.DockCol = 2;
            this.barToolsDataGrid.DockRow = 0;
            this.barToolsDataGrid.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barToolsDataGrid.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPreviousPage),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPrevious),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemRecord),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemNext),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemNextPage),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLast),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAddRow),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDeleteRow)});
            this.barToolsDataGrid.Offset = 219;
            this.barToolsDataGrid.OptionsBar.AllowRename = true;
            resources.ApplyResources(this.barToolsDataGrid, "barToolsDataGrid");
            this.barToolsDataGrid.Visible = false;
            // 
            // barButtonItemFirst
            // 
            resources.ApplyResources(this.barButtonItemFirst, "barButtonItemFirst");
            this.barButtonItemFirst.Id = 2;
            this.barButtonItemFirst.Name = "barButtonItemFirst";
            this.barButtonItemFirst.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemTest_ItemClick);
            // 
            // barButtonItemPreviousPage
            // 
            resources.ApplyResources(this.barButtonItemPreviousPage, "barButtonItemPreviousPage");
            this.barButtonItemPreviousPage.Id = 3;
            this.barButtonItemPreviousPage.Name = "barButtonItemPreviousPage";
            this.barButtonItemPreviousPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemTest_ItemClick);
            // 
            // barButtonItemPrevious
            // 
            resources.ApplyResources(this.barButtonItemPrevious, "barButtonItemPrevious");
            this.barButtonItemPrevious.Id = 4;
            this.barButtonItemPrevious.Name = "barButtonItemPrevious";
            this.barButtonItemPrevious.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemTest_ItemClick);
            // 
            // barStaticItemRecord
            // 
            resources.ApplyResources(this.barStaticItemRecord, "barStaticItemRecord");
            this.barStaticItemRecord.Id = 10;
            this.barStaticItemRecord.Name = "barStaticItemRecord";
            this.barStaticItemRecord.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonItemNext
            // 
            resources.ApplyResources(this.barButtonItemNext, "barButtonItemNext");
            this.barButtonItemNext.Id = 5;
            this.barButtonItemNext.Name = "barButtonItemNext";
            this.barButtonItemNext.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemTest_ItemClick);
            // 
            // barButtonItemNextPage
            // 
            resources.ApplyResources(this.barButtonItemNextPage, "barButtonItemNextPage");
            this.barButtonItemNextPage.Id = 6;
            this.barButtonItemNextPage.Name = "barButtonItemNextPage";
            this.barButtonItemNextPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemTest_ItemClick);
            // 
            // barButtonItemLast
            // 
            resources.ApplyResources(this.barButtonItemLast, "barButtonItemLast");
            this.barButtonItemLast.Id = 7;
            this.barButtonItemLast.Name = "barButtonItemLast";
            this.barButtonItemLast.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemTest_ItemClick);
            // 
            // barButtonItemAddRow
            // 
            resources.ApplyResources(this.barButtonItemAddRow, "barButtonItemAddRow");
            this.barButtonItemAddRow.Id = 0;
            this.barButtonItemAddRow.Name = "barButtonItemAddRow";
            this.barButtonItemAddRow.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemAddRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemTest_ItemClick);
            // 
            // barButtonItemDeleteRow
            // 
            resources.ApplyResources(this.barButtonItemDeleteRow, "barButtonItemDeleteRow");
            this.barButtonItemDeleteRow.Id = 1;
            this.barButtonItemDeleteRow.Name = "barButtonItemDeleteRow";
            this.barButtonItemDeleteRow.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemDeleteRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemTest_ItemClick);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // barButtonItem7
            // 
            resources.ApplyResources(this.barButtonItem7, "barButtonItem7");
            this.barButtonItem7.Id = 9;
            this.barButtonItem7.Name = "barButtonItem7";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // popupMenuActions
            // 
            this.popupMenuActions.Name = "popupMenuActions";
            // 
            // DataGridEditControl
            // 
            resources.ApplyResources(this.DataGridEditControl, "DataGridEditControl");
            this.DataGridEditControl.EmbeddedNavigator.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.DataGridEditControl_EmbeddedNavigator_ButtonClick);
            this.DataGridEditControl.EmbeddedNavigator.Invalidated += new System.Windows.Forms.InvalidateEventHandler(this.DataGridEditControl_EmbeddedNavigator_Invalidated);
            this.DataGridEditControl.EmbeddedNavigator.Paint += new System.Windows.Forms.PaintEventHandler(this.DataGridEditControl_EmbeddedNavigator_Paint);
            this.DataGridEditControl.MainView = this.gridViewEdit;
            this.DataGridEditControl.Name = "DataGridEditControl";
            this.DataGridEditControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox});
            this.DataGridEditControl.UseEmbeddedNavigator = true;
            this.DataGridEditControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewEdit});
            this.DataGridEditControl.EditorKeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DataGridEditControl_EditorKeyPress);
            // 
            // gridViewEdit
            // 
            this.gridViewEdit.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewEdit.Appearance.EvenRow.BackColor")));
            this.gridViewEdit.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewEdit.GridControl = this.DataGridEditControl;
            this.gridViewEdit.Name = "gridViewEdit";
            this.gridViewEdit.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
            this.gridViewEdit.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gridViewEdit.OptionsLayout.Columns.AddNewColumns = false;
            this.gridViewEdit.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewEdit.OptionsView.ColumnAutoWidth = false;
            this.gridViewEdit.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewEdit.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.gridViewEdit_BeforeLeaveRow_Row);
            this.gridViewEdit.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridViewEdit_ValidateRow_Row);
            this.gridViewEdit.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridViewEdit_ValidatingEditor);
            this.gridViewEdit.RowCountChanged += new System.EventHandler(this.gridViewEdit_RowCountChanged);
            // 
            // repositoryItemComboBox
            // 
            resources.ApplyResources(this.repositoryItemComboBox, "repositoryItemComboBox");
            this.repositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox.Buttons"))))});
            this.repositoryItemComboBox.Name = "repositoryItemComboBox";
            this.repositoryItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // saveFileDialogExport
            // 
            this.saveFileDialogExport.DefaultExt = "xls";
            resources.ApplyResources(this.saveFileDialogExport, "saveFileDialogExport");
            // 
            // DataGridEditForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "DataGridEditForm";
            this.SplitterPosition = 201;
            this.SplitterPositionBackup = 201;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DataGridEditForm_FormClosing);
            this.Controls.SetChildIndex(this.barDockControlTop, 0);
            this.Controls.SetChildIndex(this.barDockControlBottom, 0);
            this.Controls.SetChildIndex(this.barDockControlRight, 0);
            this.Controls.SetChildIndex(this.barDockControlLeft, 0);
            this.Controls.SetChildIndex(this.splitContainerControlDoc, 0);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlDoc)).EndInit();
            this.splitContainerControlDoc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridEditControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Signature shared by ExportAsCsv and the grid's single-file-name export methods, so
        /// GetExportSettings can return any of them to the export click handler.
        /// </summary>
        private delegate void ExportAsFunc(string fileName);
    }
}
