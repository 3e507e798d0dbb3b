/*
 * Shows a database query result in an editable DevExpress grid and writes the user's row changes
 * back to the source table. ShowDocument loads or captures the document configuration and calls
 * the inherited Start. The overridden Execute fetches a DataSet and keeps its QueryResult table,
 * and OnCompleted binds that table, formats date columns and restores the saved grid layout.
 * Toolbar buttons, action-panel links and the embedded navigator all go through one navigator
 * click handler, which sets m_IsModified on add, delete and end-edit. ApplyDataTable sends
 * deleted, modified and added rows through _TableDefinition on one connection, and closing the
 * form offers to apply pending changes and saves the layout.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.Properties;
using NativeLibrary;

#endregion

namespace ObtaTia.DocumentLibrary.DocumentForms
{
	public class DataGridEditTableForm : DocumentForm
	{
		#region Fields 

		/// <summary>
		/// Filled by PrepareActionItems with the add and delete entries it registers, and cleared
		/// again each time that method runs.
		/// </summary>
		private readonly List<ActionMenuItem> m_ActionMenuItems = new List<ActionMenuItem>();
		private NavBarItem m_ActionRowAdd;
		private NavBarItem m_ActionRowDelete;
		/// <summary>
		/// Title of the last query that completed. It stays empty until the first completion, which
		/// blocks layout storage, and it is compared with the configuration title to detect a
		/// switch to another document.
		/// </summary>
		private string m_FormTitle = string.Empty;
		/// <summary>
		/// When non-empty, replaces the title as the last part of the registry key for the grid
		/// layout, so several documents can share one saved layout.
		/// </summary>
		protected string _ViewNameLayout = string.Empty;
		/// <summary>
		/// Records which navigator button was handled last. It is set before the switch, so
		/// unhandled button types are recorded too.
		/// </summary>
		protected NavigatorButtonType _NavigatorButtonType;
		/// <summary>
		/// Set by adding, deleting, ending an edit or any key pressed in the grid, and cleared only
		/// after a successful apply. FormClosing prompts to apply while it is true.
		/// </summary>
		private bool m_IsModified;
		/// <summary>
		/// Skips the close-time prompt for one close only. FormClosing resets it afterwards.
		/// </summary>
		private bool m_IsCancelled;

		public List<string> _PrimaryKeyList = new List<string>();
		/// <summary>
		/// Receives the delete, update and insert calls in ApplyDataTable, so it must be assigned
		/// before any apply or confirmed close with changes.
		/// </summary>
		public TableDefinition _TableDefinition;
		private string m_AddRowDisplayName = "Add row";
		private string m_DeleteRowDisplayName = "Delete row";

		private IContainer components;
		private BarManager barManager;
		private Bar barTools;
		private BarButtonItem barButtonItemLaunch;
		private BarButtonItem barButtonItemSchedule;
		private BarButtonItem barButtonItemExport;
		private BarButtonItem barButtonItemPrint;
		private Bar barMainMenu;
		private Bar barStatus;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private Bar barNavigation;
		private BarButtonItem barButtonItemAddRow;
		private BarButtonItem barButtonItemDeleteRow;
		private PopupMenu popupMenuActions;
		private SaveFileDialog saveFileDialogExport;
		private BarEditItem barEditItemProgress;
		private BarStaticItem barStaticItemRows;
		private RepositoryItemProgressBar repositoryItemProgressBar;
		private PopupMenu popupMenuExport;
		private BarButtonItem barButtonItemExportXls;
		private BarButtonItem barButtonItemExportCsv;
		private BarButtonItem barButtonItemExportPdf;
		private BarButtonItem barButtonItemExportText;
		private BarButtonItem barButtonItemExportRtf;
		private BarButtonItem barButtonItemExportHtml;
		private BarButtonItem barButtonItemExportMht;
		private BarButtonItem barButtonItemFirst;
		private BarButtonItem barButtonItemPreviousPage;
		private BarButtonItem barButtonItemPrevious;
		private BarStaticItem barStaticItemRecord;
		private BarButtonItem barButtonItemNext;
		private BarButtonItem barButtonItemNextPage;
		private BarButtonItem barButtonItemLast;
		private BarButtonItem barButtonItem7;
		private GridView gridViewEdit;
		protected RepositoryItemComboBox repositoryItemComboBox;
		protected GridControl gridControlEdit;
		private ImageCollection imageCollection2;

		private bool m_IsEditable;
		#endregion

		/// <summary>
		/// Matches the grid's export methods that take only a file name, so each format can be
		/// chosen at run time and called the same way.
		/// </summary>
		private delegate void ExportFileDelegate(string fileName);

		#region Constructors
		/// <summary>
		/// Builds the designer layout, then copies navigator icons onto the bar buttons and sets
		/// localized hints and super tips from the resources.
		/// </summary>
		public DataGridEditTableForm()
		{
			//Configuration
			InitializeComponent();

			// Launch and Schedule stay disabled here, while Print and Export stay available.
			barButtonItemLaunch.Enabled = false;
			barButtonItemSchedule.Enabled = false;
			barButtonItemPrint.Enabled = true;
			barButtonItemExport.Enabled = true;

			// The icon indexes 0 to 7 follow the order of the navigator's default image list:
			// first, previous page, previous, next, next page, last, append, remove.
			AddNavigatorImage(barButtonItemFirst, 0);
			AddNavigatorImage(barButtonItemPreviousPage, 1);
			AddNavigatorImage(barButtonItemPrevious, 2);
			AddNavigatorImage(barButtonItemNext, 3);
			AddNavigatorImage(barButtonItemNextPage, 4);
			AddNavigatorImage(barButtonItemLast, 5);
			AddNavigatorImage(barButtonItemAddRow, 6);
			AddNavigatorImage(barButtonItemDeleteRow, 7);

			gridControlEdit.EmbeddedNavigator.TextStringFormat = Resources.RecordOf;
			gridControlEdit.EmbeddedNavigator.Buttons.First.Hint = Resources.First;
			gridControlEdit.EmbeddedNavigator.Buttons.PrevPage.Hint = Resources.PreviousPage;
			gridControlEdit.EmbeddedNavigator.Buttons.Prev.Hint = Resources.Previous;
			gridControlEdit.EmbeddedNavigator.Buttons.Next.Hint = Resources.Next;
			gridControlEdit.EmbeddedNavigator.Buttons.NextPage.Hint = Resources.NextPage;
			gridControlEdit.EmbeddedNavigator.Buttons.Last.Hint = Resources.Last;
			gridControlEdit.EmbeddedNavigator.Buttons.Append.Hint = Resources.Append;
			gridControlEdit.EmbeddedNavigator.Buttons.Remove.Hint = Resources.Remove;
			gridControlEdit.EmbeddedNavigator.Buttons.Edit.Hint = Resources.Edit;
			gridControlEdit.EmbeddedNavigator.Buttons.EndEdit.Hint = Resources.EndEdit;
			gridControlEdit.EmbeddedNavigator.Buttons.CancelEdit.Hint = Resources.CancelEdit;

			BarButtonSuperTip(barButtonItemFirst, Resources.First);
			BarButtonSuperTip(barButtonItemPreviousPage, Resources.PreviousPage);
			BarButtonSuperTip(barButtonItemPrevious, Resources.Previous);
			BarButtonSuperTip(barButtonItemNext, Resources.Next);
			BarButtonSuperTip(barButtonItemNextPage, Resources.NextPage);
			BarButtonSuperTip(barButtonItemLast, Resources.Last);

			// Rebinds the actions popup from the designer's local bar manager to the shared one
			// from BarManagerHelper.
			popupMenuActions.Manager = BarManagerHelper.BarManager;
			gridViewEdit.OptionsNavigation.EnterMoveNextColumn = true;
		}
		#endregion

		#region Properties
		public DatabaseConnectionSettings _DatabaseCnxSettings { get; set; }

		public string _TableName { get; set; }

		/// <summary>
		/// Gets or sets the table that have been queried
		/// </summary>
		protected DataTable _QueryTable { get; set; }
		protected DataSet _DataSet { get; set; }
	
		/// <summary>
		/// Gets or sets the add row display name.
		/// </summary>
		/// <value>The add row display name.</value>
		public string AddRowDisplayName
		{
			get { return m_AddRowDisplayName; }
			set { m_AddRowDisplayName = value; }
		}

		/// <summary>
		/// Gets or sets the delete row display name.
		/// </summary>
		/// <value>The delete row display name.</value>
		public string DeleteRowDisplayName
		{
			get { return m_DeleteRowDisplayName; }
			set { m_DeleteRowDisplayName = value; }
		}

		#endregion

		/// <summary>
		/// Shows the document.
		/// </summary>
		/// <param name="documentConfig">The document config.</param>
		public override void ShowDocument(XmlDocument documentConfig)
		{
			Text = m_DocConfig.Title;
			if (m_DocConfig == null)
			{
				return;
			}

			// A null config is filled by SaveSections, and a supplied one is loaded into
			// m_DocConfig. If the title then differs from m_FormTitle, the layout is stored first,
			// while m_FormTitle still holds the old title, so it lands under the previous
			// document's key before the columns are cleared.
			if (documentConfig == null)
			{
				SaveSections(out documentConfig);
			}
			else  // get the config supplied in parameter
			{
				m_DocConfig.Load(documentConfig);
			}

			// Store Grid Config
			if (m_FormTitle != m_DocConfig.Title)
			{
				// Store additional settings 
				StoreGridLayout();
				((ColumnView)gridViewEdit).Columns.Clear();
			}

			// Renew query
			RefreshTable();
		}

		/// <summary>
		/// Refreshes the table.
		/// </summary>
		private void RefreshTable()
		{
			// Detaching the data source empties the grid while the new query runs, and the title
			// shows the querying state until OnCompleted resets it.
			gridControlEdit.DataSource = null;
			Text = string.Format("{0} - {1}", m_DocConfig.Title, "Querying");
			Start();
		}

		/// <summary>
		/// Call the queried  database
		/// </summary>
		protected override void Execute()
		{
			object value;
			// GetGenericDocument returns an untyped object, so only a DataSet result is used here.
			value = m_DocConfig.GetGenericDocument();
			if (value != null)
			{
				_DataSet = value as DataSet;
				// DataTableCollection's string indexer returns null for a missing name, so a
				// DataSet without a QueryResult table leaves _QueryTable null and OnCompleted
				// stops before binding.
				if (_DataSet != null)
					_QueryTable = _DataSet.Tables["QueryResult"];
			}
		}

		/// <summary>
		/// <para>Binds the queried table to the grid once the query is completed.</para>
		/// </summary>
		protected override void OnCompleted()
		{
			// With no table there is nothing to bind, and the grid stays detached.
			if (_QueryTable == null)
			{
				return;
			}

			// Load grid Config
			if (m_FormTitle != m_DocConfig.Title)
			{
				// The new title is stored before RetrieveGridLayout so the restore reads the new
				// document's key. On the first completion m_FormTitle is empty, so a layout is
				// always restored then.
				m_FormTitle = m_DocConfig.Title;
				// Retrieve additional settings and apply
				RetrieveGridLayout();
			}

			if (_QueryTable != null)
			{
				gridControlEdit.DataSource = _QueryTable;

				// Table column i is paired with grid column i. "G" is the general date and time
				// pattern of the current culture, so a value shows its short date followed by its
				// time.
				for (int i = 0; i < _QueryTable.Columns.Count; i++)
				{
					if (_QueryTable.Columns[i].DataType == typeof(DateTime))
					{
						// Format DateTime using short dateTime format
						gridViewEdit.Columns[i].DisplayFormat.FormatString = "G";
					}
				}
			}

			// This subclass hook runs after binding, so it can adjust the columns the grid has
			// just created.
			DataGridConfiguration();

			UpdateRecordStatus();

			Text = m_DocConfig.Title;
		}

		public override void PrepareActionItems()
		{
			// Clears the panel and the stored items first, so calling this again rebuilds the
			// groups without duplicates.
			ActionPanelHelper.Clear();

			m_ActionMenuItems.Clear();

			NavBarGroup grpDraftName = ActionPanelHelper.AddActionGroup(FormTitle);

			// The same method is passed for both handler slots of the menu item, so either path
			// appends a row through the navigator handler.
			ActionMenuItem actionMenuItem = new ActionMenuItem("AddRow", AddRowDisplayName, OnAddRowAction, OnAddRowAction);

			m_ActionMenuItems.Add(actionMenuItem);
			m_ActionRowAdd = ActionPanelHelper.AddActionItem(grpDraftName, actionMenuItem);
			// Reuses the navigator icon that AddNavigatorImage copied into imageCollection2, so
			// the panel link and the bar button show the same image.
			m_ActionRowAdd.SmallImage = imageCollection2.Images[barButtonItemAddRow.ImageIndex];
			m_ActionRowAdd.Enabled = true;

			actionMenuItem = new ActionMenuItem("DeleteRow", DeleteRowDisplayName, OnDeleteRowAction, OnDeleteRowAction);

			m_ActionMenuItems.Add(actionMenuItem);
			m_ActionRowDelete = ActionPanelHelper.AddActionItem(grpDraftName, actionMenuItem);
			m_ActionRowDelete.SmallImage = imageCollection2.Images[barButtonItemDeleteRow.ImageIndex];
			m_ActionRowDelete.Enabled = true;

		   IsEditable = true;
			if (!IsEditable)
			{
				ActionPanelHelper.AddActionGroup(Resources.Option);
			}
								
			// ** 2 *** Action buttons to Modify  or cloturer draft DataGridView
			NavBarGroup grp;
			if (IsEditable)
			{
				grp = ActionPanelHelper.AddActionGroup(Resources.Modifications);

				// Apply commits and keeps the form open, OK closes and lets FormClosing offer to
				// apply, and Cancel closes without that prompt.
				ActionPanelHelper.AddActionItem(grp, Resources.Apply, OnApplyModifications, -1);
				ActionPanelHelper.AddActionItem(grp, Resources.OK, OnOkModifications, -1);
				ActionPanelHelper.AddActionItem(grp, Resources.Cancel, OnCancelModifications, -1);
			}

			// ** 3 *** Action buttons to Manipulate  DataGridView
			NavBarGroup grpPrint = ActionPanelHelper.AddActionGroup(Resources.PrintDataGrid);

			ActionPanelHelper.AddActionItem(grpPrint, Resources.Print, OnPrintDataGrid, -1);

			// The super tips follow the display-name properties, so names set before this call
			// reach both the panel and the bar buttons.
			BarButtonSuperTip(barButtonItemAddRow, m_AddRowDisplayName);
			BarButtonSuperTip(barButtonItemDeleteRow, m_DeleteRowDisplayName);
		}
		private void OnApplyModifications(object sender, NavBarLinkEventArgs e)
		{
			// RefreshData redraws the grid from the table, whose row states ApplyDataTable has
			// already accepted, before the modified flag is cleared.
			ApplyDataTable();
			gridViewEdit.RefreshData();
			m_IsModified = false;
		}

		private void OnOkModifications(object sender, NavBarLinkEventArgs e)
		{
			// Closing goes through FormClosing, which asks whether to apply if m_IsModified is
			// set.
			Close();
		}
		private void OnCancelModifications(object sender, NavBarLinkEventArgs e)
		{
			// Set before Close so that FormClosing discards pending edits without asking.
			m_IsCancelled = true;
			Close();
		}
		protected void OnPrintDataGrid(object sender, NavBarLinkEventArgs e)
		{
			PrintManager();
		}
		
		private void barButtonItemPrint_ItemClick(object sender, ItemClickEventArgs e)
		{
			PrintManager();
		}

		private void barButtonItemExport_ItemClick(object sender, ItemClickEventArgs e)
		{
			ExportFileDelegate exportFile;
			string fileExtension;
			// The clicked item's Name selects both the export method and the filter index. An
			// unknown name yields a null delegate, and nothing happens.
			int filterIndex = GetFilterIndexAndExportMethod(e.Item.Name, out exportFile, out fileExtension);

			if (exportFile != null)
			{
				saveFileDialogExport.DefaultExt = fileExtension;
				saveFileDialogExport.FileName = m_FormTitle;
				saveFileDialogExport.FilterIndex = filterIndex;

				// The dialog proposes the current title as the file name, and the export runs only
				// if the user confirms a path.
				if (saveFileDialogExport.ShowDialog() == DialogResult.OK)
					exportFile(saveFileDialogExport.FileName);
			}
		}

		private void barButtonItemLaunch_ItemClick(object sender, ItemClickEventArgs e)
		{
		}

		private void OnAddRowAction(object sender, EventArgs e)
		{
			gridControlEdit_ButtonClick(gridControlEdit.EmbeddedNavigator.Buttons.Append);
		}

		private void OnDeleteRowAction(object sender, EventArgs e)
		{
			gridControlEdit_ButtonClick(gridControlEdit.EmbeddedNavigator.Buttons.Remove);
		}

		#region Navigation

		private void DataGridEditTableForm_ToolBar_ItemClick(object sender, ItemClickEventArgs e)
		{
			// These strings must match the Name values set in InitializeComponent, or a click on
			// that item falls through without any action.
			switch (e.Item.Name)
			{
				case "barButtonItemFirst":
					gridControlEdit_ButtonClick(gridControlEdit.EmbeddedNavigator.Buttons.First);
					break;
				case "barButtonItemPreviousPage":
					gridControlEdit_ButtonClick(gridControlEdit.EmbeddedNavigator.Buttons.PrevPage);
					break;
				case "barButtonItemPrevious":
					gridControlEdit_ButtonClick(gridControlEdit.EmbeddedNavigator.Buttons.Prev);
					break;
				case "barButtonItemNext":
					gridControlEdit_ButtonClick(gridControlEdit.EmbeddedNavigator.Buttons.Next);
					break;
				case "barButtonItemNextPage":
					gridControlEdit_ButtonClick(gridControlEdit.EmbeddedNavigator.Buttons.NextPage);
					break;
				case "barButtonItemLast":
					gridControlEdit_ButtonClick(gridControlEdit.EmbeddedNavigator.Buttons.Last);
					break;
				case "barButtonItemAddRow":
					gridControlEdit_ButtonClick(gridControlEdit.EmbeddedNavigator.Buttons.Append);
					break;
				case "barButtonItemDeleteRow":
					gridControlEdit_ButtonClick(gridControlEdit.EmbeddedNavigator.Buttons.Remove);
					break;
			}
		}
		#endregion

		#region Form close
		private void DataGridEditTableForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Confirm close if modification were made
			if (m_IsModified && m_IsCancelled == false)
			{
				// Answering No closes without writing anything. The pending edits stay only in the
				// in-memory table, which closes with the form.
				if (XtraMessageBox.Show(Resources.ApplyAllModifiedSettings, Global.ApplicationName,
										MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// Update data
					ApplyDataTable();
				}
			}

			// Reset here so a later close of the same form prompts again.
			m_IsCancelled = false;

			// The layout is stored on every close, whether or not the user applied changes.
			StoreGridLayout();
		}
		#endregion
		#region Events for navigator buttons

		private void gridControlEdit_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
		{
			//Mark the last clicked button
			_NavigatorButtonType = e.Button.ButtonType;

			// Actions go to the focused view, which can differ from gridViewEdit when other views
			// are focused.
			ColumnView view = (ColumnView)gridControlEdit.FocusedView;

			switch (e.Button.ButtonType)
			{
				case NavigatorButtonType.Append:
					// The new row exists only in the DataTable with Added state until
					// ApplyDataTable inserts it.
					view.AddNewRow();
					m_IsModified = true;
					e.Handled = true;
					break;
				case NavigatorButtonType.Remove:
					// Confirmation is required. On Yes, the DeleteSelectedRow hook runs before the
					// view removes the rows, so an override still sees the selected row. Each
					// answer closes the editor.
					DialogResult result = XtraMessageBox.Show(Resources.RemoveCurrentRow, Global.ApplicationName,
												 MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
					if (result == DialogResult.Yes)
					{
						DeleteSelectedRow(sender);
						view.DeleteSelectedRows();
						m_IsModified = true;
						e.Handled = true;
					}
					// Clear any editor errors
					view.CloseEditor();
					break;
				case NavigatorButtonType.Edit:
					view.ShowEditor();
					e.Handled = true;
					break;
				case NavigatorButtonType.EndEdit:
					// UpdateCurrentRow posts the edited values to the data row before
					// ValidateSelectedRow runs, so the hook sees the committed values.
					view.UpdateCurrentRow();
					view.CloseEditor();
					ValidateSelectedRow(sender);
					m_IsModified = true;
					e.Handled = true;
					break;
				case NavigatorButtonType.CancelEdit:
					// Hiding the editor before CancelUpdateCurrentRow discards the open edit as
					// well as the row's uncommitted values.
					view.HideEditor();
					view.CancelUpdateCurrentRow();
					e.Handled = true;
					break;
				case NavigatorButtonType.First:
					view.MoveFirst();
					e.Handled = true;
					break;
				case NavigatorButtonType.PrevPage:
					view.MovePrevPage();
					e.Handled = true;
					break;
				case NavigatorButtonType.Prev:
					view.MovePrev();
					e.Handled = true;
					break;
				case NavigatorButtonType.Next:
					view.MoveNext();
					e.Handled = true;
					break;
				case NavigatorButtonType.NextPage:
					view.MoveNextPage();
					e.Handled = true;
					break;
				case NavigatorButtonType.Last:
					// Moves to the last visible row rather than the last data row, so rows hidden
					// by filtering are skipped.
					view.MoveLastVisible();
					e.Handled = true;
					break;
			}
		}
		#endregion
		#region Grid events


		private void gridControlEdit_ProcessGridKey(object sender, KeyEventArgs e)
		{
			// Prevent beeping when pressing enter
			if (e.KeyCode == Keys.Return)
			{
				// Enter is turned into a Tab keystroke and marked handled, which moves focus to
				// the next cell.
				SendKeys.SendWait("{TAB}");
				e.Handled = true;
			}
			// Every key pressed in the grid, including navigation keys, marks the form as
			// modified.
			m_IsModified = true;
		}


		private void gridControlEdit_EmbeddedNavigator_Paint(object sender, PaintEventArgs e)
		{
			// An empty grid shows position 0. Otherwise the zero-based Position is shown
			// one-based: with 30 records and the first focused, Position 0 is shown as 1 of 30.
			int position = gridControlEdit.EmbeddedNavigator.NavigatableControl.RecordCount == 0 ? 0 : gridControlEdit.EmbeddedNavigator.NavigatableControl.Position + 1;
			barStaticItemRecord.Caption = string.Format(Resources.RecordOf, position, gridControlEdit.EmbeddedNavigator.NavigatableControl.RecordCount);
		}

		private void gridControlEdit_EmbeddedNavigator_Invalidated(object sender, InvalidateEventArgs e)
		{
			gridControlEdit.EmbeddedNavigator.NavigatableControl.IsActionEnabled(NavigatorButtonType.Remove);
			// Each toolbar navigation button mirrors whether the grid's navigator would allow the
			// same action at the current position.
			barButtonItemFirst.Enabled = gridControlEdit.EmbeddedNavigator.NavigatableControl.IsActionEnabled(NavigatorButtonType.First);
			barButtonItemPreviousPage.Enabled = gridControlEdit.EmbeddedNavigator.NavigatableControl.IsActionEnabled(NavigatorButtonType.PrevPage);
			barButtonItemPrevious.Enabled = gridControlEdit.EmbeddedNavigator.NavigatableControl.IsActionEnabled(NavigatorButtonType.Prev);
			barButtonItemNext.Enabled = gridControlEdit.EmbeddedNavigator.NavigatableControl.IsActionEnabled(NavigatorButtonType.Next);
			barButtonItemNextPage.Enabled = gridControlEdit.EmbeddedNavigator.NavigatableControl.IsActionEnabled(NavigatorButtonType.NextPage);
			barButtonItemLast.Enabled = gridControlEdit.EmbeddedNavigator.NavigatableControl.IsActionEnabled(NavigatorButtonType.Last);
		}
		#endregion

		#region Properties
		public virtual bool IsEditable
		{
			get
			{
				return m_IsEditable;
			}
			set
			{
				m_IsEditable = value;
			}
		}

		protected virtual string FormTitle
		{
			get
			{
				// Used as the caption of the first action-panel group, so it follows the window
				// text at the moment PrepareActionItems runs.
				return Text;
			}
		}
		#endregion

		#region Overridable methods

		/// <summary>
		/// <para>Used to configure the datagrid </para>
		/// </summary>
		public virtual void DataGridConfiguration()
		{
		}

		/// <summary>
		/// <para>Used to configure deletion behavior</para>
		/// </summary>
		/// <param name="sender"></param>
		public virtual void DeleteSelectedRow(object sender)
		{

		}

		/// <summary>
		/// <para>Used to configure validation behavior on modifications</para>
		/// </summary>
		/// <param name="sender"></param>
		public virtual void ValidateSelectedRow(object sender)
		{
		
		}

		/// <summary>
		/// <para>Used to configure _TableDefinition with new filed at runtime</para>
		/// </summary>
		public virtual void AddFieldDefinitionInTable()
		{
		
		}

		/// <summary>
		/// <para>Used to commit modifications on _QueryTable to database Table</para>
		/// </summary>
		public virtual void ApplyDataTable()
		{
			// Subclasses can extend _TableDefinition here before any statement is built from it.
			AddFieldDefinitionInTable();

			// A single connection serves all statements and is disposed when the using block ends,
			// even if a statement throws.
			using (DbConnectionEx connection = _DatabaseCnxSettings.GetConnectionEx())
			{
				// Push delete statements
				DataRow[] deletedRows = _QueryTable.Select(null, null, DataViewRowState.Deleted);
				// Deletes are sent first, then updates, then inserts. Select with
				// DataViewRowState.Deleted returns the rows removed since the last AcceptChanges.
				foreach (DataRow row in deletedRows)
				{
					_TableDefinition.DeleteRow(connection, row);
				}

				// Push modified Rows statements
				DataRow[] modifiedRows = _QueryTable.Select(null, null, DataViewRowState.ModifiedCurrent);
				// ModifiedCurrent yields the current values of changed rows. Rows added since the
				// last AcceptChanges have Added state and are not included here.
				foreach (DataRow row in modifiedRows)
				{
					_TableDefinition.UpdateRow(connection, row);
				}

				// Push inserted rows statements
				DataRow[] addedRows = _QueryTable.Select(null, null, DataViewRowState.Added);
				// Inserts pass the row's values as an array in table column order, not the DataRow
				// itself.
				foreach (DataRow row in addedRows)
				{
					_TableDefinition.InsertRow(connection, row.ItemArray);
				}

				// Deleted rows are dropped and all others marked Unchanged, so the next apply does
				// not send them again. If a statement throws, this line is not reached and every
				// row keeps its pending state.
				_QueryTable.AcceptChanges();
			}
		}
		#endregion

		private void UpdateRecordStatus()
		{
			// The count comes from the view, not from _QueryTable.
			barStaticItemRows.Caption = string.Format(
				"{0} {1}", gridViewEdit.RowCount, Resources.Rows);
		}

		private void StoreGridLayout()
		{
			// No layout is stored before the first query completes, because the title is still
			// empty then. Example key:
			// HKEY_CURRENT_USER\Software\ObtaTia\<ApplicationName>\<GridViewLayoutsKey>\Customers,
			// where _ViewNameLayout, when set, replaces the title.
			if (m_FormTitle != string.Empty)
			{
				gridViewEdit.SaveLayoutToRegistry(
					string.Format(
						"HKEY_CURRENT_USER\\Software\\ObtaTia\\{1}\\{2}\\{0}",
						string.IsNullOrEmpty(_ViewNameLayout) ? m_FormTitle : _ViewNameLayout,
						Global.ApplicationName, Global.GridViewLayoutsKey));
			}
		}

		private void RetrieveGridLayout()
		{
			// Any exception during restore is swallowed, so a missing or unreadable key leaves the
			// grid's current columns as they are.
			try
			{
				if (m_FormTitle != string.Empty)
				{
					gridViewEdit.RestoreLayoutFromRegistry(
						string.Format(
							"HKEY_CURRENT_USER\\Software\\ObtaTia\\{1}\\{2}\\{0}",
							string.IsNullOrEmpty(_ViewNameLayout) ? m_FormTitle : _ViewNameLayout,
							Global.ApplicationName, Global.GridViewLayoutsKey));
				}
			}
			catch
			{
			}
		}

		private void AddNavigatorImage(BarButtonItem barButtonItem, int iconIndex)
		{
			// Adds a copy of the navigator's default icon to imageCollection2, the bar manager's
			// image list, and points the button at the new index. The index comes after the
			// designer's own images, so it is not iconIndex itself.
			int imageIndex =
				 imageCollection2.Images.Add(
					 ((ImageCollection)gridControlEdit.EmbeddedNavigator.Buttons.DefaultImageList).Images[iconIndex]);
			barButtonItem.ImageIndex = imageIndex;
			barButtonItem.PaintStyle = BarItemPaintStyle.Standard;
		}

		public void Navigator_ButtonClick(NavigatorButtonType buttonType)
		{
			// Public entry point that sends a button type through the same handler as a navigator
			// click, so external callers get the same modified-flag and hook behaviour.
			gridControlEdit_ButtonClick(
				gridControlEdit.EmbeddedNavigator.Buttons.ButtonByButtonType(buttonType));
		}

		private void gridControlEdit_ButtonClick(NavigatorButtonBase button)
		{
			// Passes gridViewEdit as sender, which the delete and validate hooks receive in place
			// of the navigator.
			gridControlEdit_ButtonClick(gridViewEdit,
																							  new NavigatorButtonClickEventArgs(button));
		}

		private void ExportToCsv(string fileName)
		{
			// The field separator is the current culture's list separator rather than a fixed
			// comma. Encoding.Default is the system's default encoding.
			TextExportOptions textExportOptions = new TextExportOptions(CultureInfo.CurrentCulture.TextInfo.ListSeparator, Encoding.Default);
			gridControlEdit.ExportToText(fileName, textExportOptions);
		}

		private int GetFilterIndexAndExportMethod(string itemExportName, out ExportFileDelegate exportFile, out string fileExtension)
		{
			// Defaults for unknown item names: no export method and no extension.
			exportFile = null;
			fileExtension = String.Empty;

			switch (itemExportName)
			{
				case "barButtonItemExport":
				case "barButtonItemExportXls":
					exportFile = gridControlEdit.ExportToXls;
					fileExtension = "xls";
					// The returned value is a SaveFileDialog FilterIndex, which counts from 1. The
					// main Export button and the XLS item both choose XLS.
					return 2;
				case "barButtonItemExportCsv":
					exportFile = ExportToCsv;
					fileExtension = "csv";
					return 3;
				case "barButtonItemExportText":
					exportFile = gridControlEdit.ExportToText;
					fileExtension = "txt";
					return 4;
				case "barButtonItemExportRtf":
					exportFile = gridControlEdit.ExportToRtf;
					fileExtension = "rtf";
					return 5;
				case "barButtonItemExportPdf":
					exportFile = gridControlEdit.ExportToPdf;
					fileExtension = "pdf";
					return 6;
				case "barButtonItemExportHtml":
					exportFile = gridControlEdit.ExportToHtml;
					fileExtension = "htm";
					return 7;
				case "barButtonItemExportMht":
					exportFile = gridControlEdit.ExportToMht;
					fileExtension = "mht";
					return 8;
				default:
					// Unknown names select the first filter, and the null delegate stops the
					// caller from opening the dialog.
					return 1;
			}
		}

		private void OptionsPrinting_CustomizingPrintDesigner(object sender, ChangeEventArgs e)
		{
			if (e.EventName == "ProgressPositionChanged")
			{
				int position = (int)e.ValueOf("ProgressPosition");
				barEditItemProgress.EditValue = position;
				Application.DoEvents();
			}
		}

		private void PrintManager()
		{
			// Build a new DataTable object to be printed
			DataSet dataSet = new DataSet();
			DataTable dataTable = new DataTable("QueryResult");
			BandedGridView bandedGridView = gridControlEdit.MainView as BandedGridView;
			GridView gridView = bandedGridView != null && bandedGridView.Bands.Count > 0 ? bandedGridView : gridViewEdit;

			// Retrieve visible columns
			foreach (GridColumn gridColumn in gridView.Columns)
			{
				if (gridColumn.Visible)
				{
					dataTable.Columns.Add(gridColumn.FieldName);
					dataTable.Columns[gridColumn.FieldName].Caption = gridColumn.Caption;
				}
			}

			// Use formatted value, without edit properties 
			for (int iRows = 0; iRows < gridView.RowCount; iRows++)
			{
				DataRow dataRow = dataTable.NewRow();

				foreach (GridColumn column in gridViewEdit.Columns)
				{
					if (column.Visible)
						dataRow[column.FieldName] =
								 gridView.GetRowCellDisplayText(iRows, column.FieldName);
				}
				dataTable.Rows.Add(dataRow);
			}
			dataSet.Tables.Add(dataTable);
		}

		private string BuildSqlQuery(string tableName)
		{
			MergeableString fieldList = new MergeableString();

			foreach (DataColumn column in _QueryTable.Columns)
			{
				fieldList.MergeWithComa(SqlGenerator.EncodeField(column.ColumnName, SqlGenerator.GetDatabaseImplementation(_DatabaseCnxSettings)));
			}

			return string.Format("SELECT  {0} FROM {1}", fieldList, tableName);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary>
		/// Designer layout. The seven format items and the main Export button share one click
		/// handler, and the eight navigation-bar buttons share the toolbar handler that maps item
		/// names to navigator buttons.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DataGridEditTableForm));
			barManager = new BarManager(components);
			barTools = new Bar();
			barButtonItemLaunch = new BarButtonItem();
			barButtonItemSchedule = new BarButtonItem();
			barButtonItemExport = new BarButtonItem();
			popupMenuExport = new PopupMenu(components);
			barButtonItemExportXls = new BarButtonItem();
			barButtonItemExportCsv = new BarButtonItem();
			barButtonItemExportText = new BarButtonItem();
			barButtonItemExportPdf = new BarButtonItem();
			barButtonItemExportRtf = new BarButtonItem();
			barButtonItemExportHtml = new BarButtonItem();
			barButtonItemExportMht = new BarButtonItem();
			barButtonItemPrint = new BarButtonItem();
			barMainMenu = new Bar();
			barStatus = new Bar();
			barStaticItemRows = new BarStaticItem();
			barEditItemProgress = new BarEditItem();
			repositoryItemProgressBar = new RepositoryItemProgressBar();
			barNavigation = new Bar();
			barButtonItemFirst = new BarButtonItem();
			barButtonItemPreviousPage = new BarButtonItem();
			barButtonItemPrevious = new BarButtonItem();
			barStaticItemRecord = new BarStaticItem();
			barButtonItemNext = new BarButtonItem();
			barButtonItemNextPage = new BarButtonItem();
			barButtonItemLast = new BarButtonItem();
			barButtonItemAddRow = new BarButtonItem();
			barButtonItemDeleteRow = new BarButtonItem();
			barDockControlTop = new BarDockControl();
			barDockControlBottom = new BarDockControl();
			barDockControlLeft = new BarDockControl();
			barDockControlRight = new BarDockControl();
			imageCollection2 = new ImageCollection(components);
			barButtonItem7 = new BarButtonItem();
			popupMenuActions = new PopupMenu(components);
			saveFileDialogExport = new SaveFileDialog();
			gridControlEdit = new GridControl();
			gridViewEdit = new GridView();
			repositoryItemComboBox = new RepositoryItemComboBox();
			((ISupportInitialize)splitContainerControlDoc).BeginInit();
			splitContainerControlDoc.SuspendLayout();
			((ISupportInitialize)barManager).BeginInit();
			((ISupportInitialize)popupMenuExport).BeginInit();
			((ISupportInitialize)repositoryItemProgressBar).BeginInit();
			((ISupportInitialize)imageCollection2).BeginInit();
			((ISupportInitialize)popupMenuActions).BeginInit();
			((ISupportInitialize)gridControlEdit).BeginInit();
			((ISupportInitialize)gridViewEdit).BeginInit();
			((ISupportInitialize)repositoryItemComboBox).BeginInit();
			SuspendLayout();
			// 
			// splitContainerControlDoc
			// 
			splitContainerControlDoc.Location = new Point(0, 51);
			splitContainerControlDoc.LookAndFeel.Style = LookAndFeelStyle.Flat;
			splitContainerControlDoc.LookAndFeel.UseDefaultLookAndFeel = false;
			splitContainerControlDoc.Panel1.Controls.Add(gridControlEdit);
			splitContainerControlDoc.Size = new Size(569, 230);
			splitContainerControlDoc.SplitterPosition = 244;
			// 
			// barManager
			// 
			barManager.Bars.AddRange(new Bar[] { barTools, barMainMenu, barStatus, barNavigation });
			barManager.DockControls.Add(barDockControlTop);
			barManager.DockControls.Add(barDockControlBottom);
			barManager.DockControls.Add(barDockControlLeft);
			barManager.DockControls.Add(barDockControlRight);
			barManager.Form = this;
			barManager.Images = imageCollection2;
			barManager.Items.AddRange(new BarItem[] {
				barButtonItemLaunch,
				barButtonItemSchedule,
				barButtonItemExport,
				barButtonItemPrint,
				barButtonItemAddRow,
				barButtonItemDeleteRow,
				barStaticItemRows,
				barEditItemProgress,
				barButtonItemExportXls,
				barButtonItemExportCsv,
				barButtonItemExportText,
				barButtonItemExportPdf,
				barButtonItemExportRtf,
				barButtonItemExportHtml,
				barButtonItemExportMht,
				barButtonItemFirst,
				barButtonItemPreviousPage,
				barButtonItemPrevious,
				barButtonItemNext,
				barButtonItemNextPage,
				barButtonItemLast,
				barButtonItem7,
				barStaticItemRecord });
			barManager.MainMenu = barMainMenu;
			barManager.MaxItemId = 11;
			barManager.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemProgressBar });
			barManager.StatusBar = barStatus;
			// 
			// barTools
			// 
			barTools.BarName = "Tools";
			barTools.DockCol = 0;
			barTools.DockRow = 1;
			barTools.DockStyle = BarDockStyle.Top;
			barTools.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(barButtonItemLaunch),
				new LinkPersistInfo(barButtonItemSchedule),
				new LinkPersistInfo(barButtonItemExport),
				new LinkPersistInfo(barButtonItemPrint) });
			barTools.Text = "Tools";
			barTools.Visible = false;
			// 
			// barButtonItemLaunch
			// 
			barButtonItemLaunch.ButtonStyle = BarButtonStyle.DropDown;
			barButtonItemLaunch.Caption = "Launch";
			barButtonItemLaunch.Id = 4;
			barButtonItemLaunch.ImageIndex = 0;
			barButtonItemLaunch.Name = "barButtonItemLaunch";
			barButtonItemLaunch.ItemClick += barButtonItemLaunch_ItemClick;
			// 
			// barButtonItemSchedule
			// 
			barButtonItemSchedule.Caption = "Schedule";
			barButtonItemSchedule.Id = 5;
			barButtonItemSchedule.ImageIndex = 1;
			barButtonItemSchedule.Name = "barButtonItemSchedule";
			// 
			// barButtonItemExport
			// 
			barButtonItemExport.ButtonStyle = BarButtonStyle.DropDown;
			barButtonItemExport.Caption = "Export";
			barButtonItemExport.DropDownControl = popupMenuExport;
			barButtonItemExport.Id = 6;
			barButtonItemExport.ImageIndex = 2;
			barButtonItemExport.MergeOrder = 5;
			barButtonItemExport.Name = "barButtonItemExport";
			barButtonItemExport.ItemClick += barButtonItemExport_ItemClick;
			// 
			// popupMenuExport
			// 
			popupMenuExport.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(barButtonItemExportXls),
				new LinkPersistInfo(barButtonItemExportCsv),
				new LinkPersistInfo(barButtonItemExportText),
				new LinkPersistInfo(barButtonItemExportPdf),
				new LinkPersistInfo(barButtonItemExportRtf),
				new LinkPersistInfo(barButtonItemExportHtml),
				new LinkPersistInfo(barButtonItemExportMht) });
			popupMenuExport.Manager = barManager;
			popupMenuExport.Name = "popupMenuExport";
			// 
			// barButtonItemExportXls
			// 
			barButtonItemExportXls.Caption = "Export to XLS";
			barButtonItemExportXls.Id = 9;
			barButtonItemExportXls.Name = "barButtonItemExportXls";
			barButtonItemExportXls.ItemClick += barButtonItemExport_ItemClick;
			// 
			// barButtonItemExportCsv
			// 
			barButtonItemExportCsv.Caption = "Export to CSV";
			barButtonItemExportCsv.Id = 10;
			barButtonItemExportCsv.Name = "barButtonItemExportCsv";
			barButtonItemExportCsv.ItemClick += barButtonItemExport_ItemClick;
			// 
			// barButtonItemExportText
			// 
			barButtonItemExportText.Caption = "Export to text";
			barButtonItemExportText.Id = 12;
			barButtonItemExportText.Name = "barButtonItemExportText";
			barButtonItemExportText.ItemClick += barButtonItemExport_ItemClick;
			// 
			// barButtonItemExportPdf
			// 
			barButtonItemExportPdf.Caption = "Export to PDF";
			barButtonItemExportPdf.Id = 11;
			barButtonItemExportPdf.Name = "barButtonItemExportPdf";
			barButtonItemExportPdf.ItemClick += barButtonItemExport_ItemClick;
			// 
			// barButtonItemExportRtf
			// 
			barButtonItemExportRtf.Caption = "Export to RTF";
			barButtonItemExportRtf.Id = 13;
			barButtonItemExportRtf.Name = "barButtonItemExportRtf";
			barButtonItemExportRtf.ItemClick += barButtonItemExport_ItemClick;
			// 
			// barButtonItemExportHtml
			// 
			barButtonItemExportHtml.Caption = "Export to HTML";
			barButtonItemExportHtml.Id = 14;
			barButtonItemExportHtml.Name = "barButtonItemExportHtml";
			barButtonItemExportHtml.ItemClick += barButtonItemExport_ItemClick;
			// 
			// barButtonItemExportMht
			// 
			barButtonItemExportMht.Caption = "Export to MHT";
			barButtonItemExportMht.Id = 15;
			barButtonItemExportMht.Name = "barButtonItemExportMht";
			barButtonItemExportMht.ItemClick += barButtonItemExport_ItemClick;
			// 
			// barButtonItemPrint
			// 
			barButtonItemPrint.Caption = "Print";
			barButtonItemPrint.Id = 7;
			barButtonItemPrint.ImageIndex = 3;
			barButtonItemPrint.MergeOrder = 6;
			barButtonItemPrint.Name = "barButtonItemPrint";
			barButtonItemPrint.ItemClick += barButtonItemPrint_ItemClick;
			// 
			// barMainMenu
			// 
			barMainMenu.BarName = "Main menu";
			barMainMenu.DockCol = 0;
			barMainMenu.DockRow = 0;
			barMainMenu.DockStyle = BarDockStyle.Top;
			barMainMenu.OptionsBar.MultiLine = true;
			barMainMenu.OptionsBar.UseWholeRow = true;
			barMainMenu.Text = "Main menu";
			// 
			// barStatus
			// 
			barStatus.BarName = "Status bar";
			barStatus.CanDockStyle = BarCanDockStyle.Bottom;
			barStatus.DockCol = 0;
			barStatus.DockRow = 0;
			barStatus.DockStyle = BarDockStyle.Bottom;
			barStatus.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(barStaticItemRows),
				new LinkPersistInfo(BarLinkUserDefines.Width, barEditItemProgress, "", false, true, true, 143) });
			barStatus.OptionsBar.AllowQuickCustomization = false;
			barStatus.OptionsBar.DrawDragBorder = false;
			barStatus.OptionsBar.UseWholeRow = true;
			barStatus.Text = "Status bar";
			barStatus.Visible = false;
			// 
			// barStaticItemRows
			// 
			barStaticItemRows.Id = 2;
			barStaticItemRows.Name = "barStaticItemRows";
			barStaticItemRows.TextAlignment = StringAlignment.Near;
			// 
			// barEditItemProgress
			// 
			barEditItemProgress.Edit = repositoryItemProgressBar;
			barEditItemProgress.Id = 16;
			barEditItemProgress.Name = "barEditItemProgress";
			// 
			// repositoryItemProgressBar
			// 
			repositoryItemProgressBar.Name = "repositoryItemProgressBar";
			// 
			// barNavigation
			// 
			barNavigation.BarName = "Navigation";
			barNavigation.DockCol = 1;
			barNavigation.DockRow = 1;
			barNavigation.DockStyle = BarDockStyle.Top;
			barNavigation.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(barButtonItemFirst),
				new LinkPersistInfo(barButtonItemPreviousPage),
				new LinkPersistInfo(barButtonItemPrevious),
				new LinkPersistInfo(barStaticItemRecord),
				new LinkPersistInfo(barButtonItemNext),
				new LinkPersistInfo(barButtonItemNextPage),
				new LinkPersistInfo(barButtonItemLast),
				new LinkPersistInfo(barButtonItemAddRow),
				new LinkPersistInfo(barButtonItemDeleteRow) });
			barNavigation.Offset = 46;
			barNavigation.OptionsBar.AllowRename = true;
			barNavigation.Text = "ToolsDataGrid";
			barNavigation.Visible = false;
			// 
			// barButtonItemFirst
			// 
			barButtonItemFirst.Caption = "First";
			barButtonItemFirst.Id = 2;
			barButtonItemFirst.Name = "barButtonItemFirst";
			barButtonItemFirst.ItemClick += DataGridEditTableForm_ToolBar_ItemClick;
			// 
			// barButtonItemPreviousPage
			// 
			barButtonItemPreviousPage.Caption = "PreviousPage";
			barButtonItemPreviousPage.Id = 3;
			barButtonItemPreviousPage.Name = "barButtonItemPreviousPage";
			barButtonItemPreviousPage.ItemClick += DataGridEditTableForm_ToolBar_ItemClick;
			// 
			// barButtonItemPrevious
			// 
			barButtonItemPrevious.Caption = "Previous";
			barButtonItemPrevious.Id = 4;
			barButtonItemPrevious.Name = "barButtonItemPrevious";
			barButtonItemPrevious.ItemClick += DataGridEditTableForm_ToolBar_ItemClick;
			// 
			// barStaticItemRecord
			// 
			barStaticItemRecord.Caption = "Record 1 of 30";
			barStaticItemRecord.Id = 10;
			barStaticItemRecord.Name = "barStaticItemRecord";
			barStaticItemRecord.TextAlignment = StringAlignment.Near;
			// 
			// barButtonItemNext
			// 
			barButtonItemNext.Caption = "Next";
			barButtonItemNext.Id = 5;
			barButtonItemNext.Name = "barButtonItemNext";
			barButtonItemNext.ItemClick += DataGridEditTableForm_ToolBar_ItemClick;
			// 
			// barButtonItemNextPage
			// 
			barButtonItemNextPage.Caption = "NextPage";
			barButtonItemNextPage.Id = 6;
			barButtonItemNextPage.Name = "barButtonItemNextPage";
			barButtonItemNextPage.ItemClick += DataGridEditTableForm_ToolBar_ItemClick;
			// 
			// barButtonItemLast
			// 
			barButtonItemLast.Caption = "Last";
			barButtonItemLast.Id = 7;
			barButtonItemLast.Name = "barButtonItemLast";
			barButtonItemLast.ItemClick += DataGridEditTableForm_ToolBar_ItemClick;
			// 
			// barButtonItemAddRow
			// 
			barButtonItemAddRow.Caption = "Add";
			barButtonItemAddRow.Id = 0;
			barButtonItemAddRow.Name = "barButtonItemAddRow";
			barButtonItemAddRow.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			barButtonItemAddRow.ItemClick += DataGridEditTableForm_ToolBar_ItemClick;
			// 
			// barButtonItemDeleteRow
			// 
			barButtonItemDeleteRow.Caption = "Delete";
			barButtonItemDeleteRow.Id = 1;
			barButtonItemDeleteRow.Name = "barButtonItemDeleteRow";
			barButtonItemDeleteRow.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			barButtonItemDeleteRow.ItemClick += DataGridEditTableForm_ToolBar_ItemClick;
			// 
			// imageCollection2
			// 
			imageCollection2.ImageStream = (ImageCollectionStreamer)resources.GetObject("imageCollection2.ImageStream");
			// 
			// barButtonItem7
			// 
			barButtonItem7.Caption = "barButtonItem7";
			barButtonItem7.Id = 9;
			barButtonItem7.Name = "barButtonItem7";
			// 
			// popupMenuActions
			// 
			popupMenuActions.Name = "popupMenuActions";
			// 
			// saveFileDialogExport
			// 
			saveFileDialogExport.DefaultExt = "xls";
			saveFileDialogExport.Filter = resources.GetString("saveFileDialogExport.Filter");
			saveFileDialogExport.Title = "Export data";
			// 
			// gridControlEdit
			// 
			gridControlEdit.Dock = DockStyle.Fill;
			gridControlEdit.EmbeddedNavigator.Name = "";
			gridControlEdit.EmbeddedNavigator.ButtonClick += gridControlEdit_ButtonClick;
			gridControlEdit.EmbeddedNavigator.Invalidated += gridControlEdit_EmbeddedNavigator_Invalidated;
			gridControlEdit.EmbeddedNavigator.Paint += gridControlEdit_EmbeddedNavigator_Paint;
			gridControlEdit.Location = new Point(0, 0);
			gridControlEdit.MainView = gridViewEdit;
			gridControlEdit.Name = "gridControlEdit";
			gridControlEdit.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemComboBox });
			gridControlEdit.Size = new Size(563, 195);
			gridControlEdit.TabIndex = 0;
			gridControlEdit.UseEmbeddedNavigator = true;
			gridControlEdit.ViewCollection.AddRange(new BaseView[] { gridViewEdit });
			gridControlEdit.ProcessGridKey += gridControlEdit_ProcessGridKey;
			// 
			// gridViewEdit
			// 
			gridViewEdit.GridControl = gridControlEdit;
			gridViewEdit.Name = "gridViewEdit";
			gridViewEdit.OptionsLayout.Columns.AddNewColumns = false;
			gridViewEdit.OptionsLayout.Columns.RemoveOldColumns = false;
			gridViewEdit.OptionsNavigation.EnterMoveNextColumn = true;
			// 
			// repositoryItemComboBox
			// 
			repositoryItemComboBox.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			repositoryItemComboBox.Name = "repositoryItemComboBox";
			repositoryItemComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
			// 
			// DataGridEditTableForm
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(569, 304);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			Name = "DataGridEditTableForm";
			SplitterPosition = 244;
			SplitterPositionBackup = 244;
			FormClosing += DataGridEditTableForm_FormClosing;
			Controls.SetChildIndex(barDockControlTop, 0);
			Controls.SetChildIndex(barDockControlBottom, 0);
			Controls.SetChildIndex(barDockControlRight, 0);
			Controls.SetChildIndex(barDockControlLeft, 0);
			Controls.SetChildIndex(splitContainerControlDoc, 0);
			((ISupportInitialize)splitContainerControlDoc).EndInit();
			splitContainerControlDoc.ResumeLayout(false);
			((ISupportInitialize)barManager).EndInit();
			((ISupportInitialize)popupMenuExport).EndInit();
			((ISupportInitialize)repositoryItemProgressBar).EndInit();
			((ISupportInitialize)imageCollection2).EndInit();
			((ISupportInitialize)popupMenuActions).EndInit();
			((ISupportInitialize)gridControlEdit).EndInit();
			((ISupportInitialize)gridViewEdit).EndInit();
			((ISupportInitialize)repositoryItemComboBox).EndInit();
			ResumeLayout(false);
		}

		#endregion
	}
}
