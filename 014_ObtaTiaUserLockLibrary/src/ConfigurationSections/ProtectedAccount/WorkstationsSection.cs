/*
 * Edits the workstation restrictions of one or more protected accounts in a single grid that mixes
 * three kinds of entry: named computers, IP ranges and organizational-unit restrictions.
 * LoadProperties loads the accounts' Computers, IpRanges and OuRestrictions lists through
 * InitDataGrid into _DataTableProtectedItem and _ProtectedItemDictionary. ApplyProperties writes
 * them back through ApplyDataGrid using the same field order. The add, edit, delete and clear
 * handlers open dialogs and pass the results to shared helpers. The overrides GetNewRow,
 * GetEditRow and VerifDictionaryKey turn items into rows, turn rows back into items and look for
 * duplicate entries. The combo box index and the multi-selection flag decide, in UpdateButtons,
 * which controls are enabled and whether IsReady is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ObtaTia.UserLockLibrary.Forms;
using ObtaTia.UserLockLibrary.Properties;
using NativeLibrary;


namespace ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount
{
    /// <summary>
    /// Class WorkstationsSection
    /// </summary>
    public partial class WorkstationsSection : ProtectedAccountSectionBase
    {
        /// <summary>
        /// The except workstations text
        /// </summary>
        private readonly string[] ExceptWorkstationsText =
        {
            Resources.Authorized,
            Resources.Denied,
            Resources.NotDefined
        };

        /// <summary>
        /// The name of the server
        /// </summary>
        private string _ServerName;

        /// <summary>
        /// The multi selection
        /// </summary>
        private bool _MultiSelection;

        /// <summary>
        /// The _ data table protected item
        /// </summary>
        private readonly DataTable _DataTableProtectedItem = new DataTable("ProtectedItem");

        /// <summary>
        /// The _ protected item dictionary
        /// </summary>
        private Dictionary<ProtectedItem, ProtectedItem> _ProtectedItemDictionary;

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkstationsSection"/> class.
        /// </summary>
        public WorkstationsSection()
        {
            InitializeComponent();

            // Logo holds an int kind code (0 workstation, 1 IP range, 2 OU restriction, as written
            // by GetNewRow) and is the only column that tells the three entry kinds apart;
            // SessionType keeps the raw enum so GetEditRow can rebuild an item, while
            // SessionTypeText holds its translated display text.
            _DataTableProtectedItem.Columns.Add("Logo", Type.GetType("System.Int32"));
            _DataTableProtectedItem.Columns.Add("Name");
            _DataTableProtectedItem.Columns.Add("SessionType", typeof(SessionType));
            _DataTableProtectedItem.Columns.Add("SessionTypeText");

            // The grid columns are bound to the table columns by these names, so both sides must
            // use exactly the same strings.
            gridColumn1.FieldName = "Logo";
            gridColumnName.FieldName = "Name";
            gridColumnSessionTypes.FieldName = "SessionTypeText";
            gridColumn4.FieldName = "SessionType";

            // Stops the user from hiding any grid column through the grid's customization options.
            foreach (GridColumn column in gridView1.Columns)
            {
                column.OptionsColumn.AllowShowHide = false;
            }

            // The SelectedIndex tests in this class treat 0 as Authorized, 1 as Denied and 2 as
            // not defined, matching the order of ExceptWorkstationsText.
            LoadComboBoxItems(comboBoxEditLoggedOn, ExceptWorkstationsText);
            // Starts with no border; the red border is set later only when Authorized is chosen
            // and the grid has no rows.
            panelGridView.BorderStyle = BorderStyles.NoBorder;
        }


        /// <summary>
        /// Loads the properties.
        /// </summary>
        /// <param name="propertyObject">The property object.</param>
        public override void LoadProperties(object propertyObject)
        {
            // use ServerAddress for connection
            if (propertyObject != null)
            {
                // The server address is kept for the Active Directory computer picker in
                // simpleButtonAddComputer_Click; when several accounts are loaded, the first
                // account's server is used.
                _ServerName = (((List<ObtaTia.UserLockLibrary.ProtectedAccount>) propertyObject)[0]).UserLockServer.ServerAddress;
            }
            IList protectedAccounts = GetProtectedAccountIList(propertyObject);
            // With more than one account, UpdateButtons disables the combo box, the grid and every
            // grid button and shows the multi-selection notice.
            _MultiSelection = ((List<ObtaTia.UserLockLibrary.ProtectedAccount>)propertyObject).Count > 1;

            // Binds comboBoxEditLoggedOn to the accounts' ExceptWorkstationsNew property, given by
            // name.
            InitComponent(protectedAccounts, comboBoxEditLoggedOn, "ExceptWorkstationsNew");

            // These property names of the three lists are shown together in one grid;
            // ApplyProperties repeats the same names in the same order.
            string[] fieldNames = new[]
                                      {
                                          "Computers",
                                          "IpRanges",
                                          "OuRestrictions"
                                      };

            // The dictionary is passed by ref, so InitDataGrid may replace
            // _ProtectedItemDictionary; the add, edit, delete and apply code later uses whatever
            // instance it leaves in the field.
            InitDataGrid((List<ObtaTia.UserLockLibrary.ProtectedAccount>)propertyObject, fieldNames, ref _ProtectedItemDictionary,
                         _DataTableProtectedItem, gridControlWorkstations);


            // Runs before the read-only check, so DisabledControls is applied last and overrides
            // the enabled states set here.
            UpdateButtons();

            // disable the controls if the console is in ReadOnly mode
            UserLockServer userLockServer = ((List<ObtaTia.UserLockLibrary.ProtectedAccount>) propertyObject)[0].UserLockServer;
            // The section is read-only when the server is a backup, or when the connection has the
            // read-only protected-accounts right without the full right; a connection holding both
            // rights stays editable.
            if (userLockServer.ServerType == ServerMode.Backup ||  (userLockServer.Connection.IsAllowed(UserLockRights.ProtectedAccountsRO) 
                                                                        && !userLockServer.Connection.IsAllowed(UserLockRights.ProtectedAccounts)))
            {
                DisabledControls();
            }
        }

        /// <summary>
        /// Assign the selected properties to the item in the list.
        /// </summary>
        public override void ApplyProperties(object propertyObject)
        {
            IList protectedAccounts = GetProtectedAccountIList(propertyObject);
            // Writes the combo box choice back to ExceptWorkstationsNew on each account before the
            // grid lists are applied.
            ApplyComponent(protectedAccounts, comboBoxEditLoggedOn, "ExceptWorkstationsNew");

            List<ObtaTia.UserLockLibrary.ProtectedAccount> protectedAccountList = (List<ObtaTia.UserLockLibrary.ProtectedAccount>)propertyObject;
            string[] fieldNames = new[]
                                      {
                                          "Computers",
                                          "IpRanges",
                                          "OuRestrictions"
                                      };
            // Empty-named placeholder items, one per field name and in the same order, so
            // Computers pairs with Workstation, IpRanges with IpRange and OuRestrictions with
            // OuRestriction.
            object[] objectTypes = new object[]
                                       {
                                          new Workstation(""),
                                          new IpRange(""),
                                          new OuRestriction("")
                                       };
            // Applies the current _ProtectedItemDictionary, so it must hold the state built by
            // LoadProperties and changed by the add, edit and delete handlers.
            ApplyDataGrid(protectedAccountList, fieldNames, _ProtectedItemDictionary, objectTypes );
        }

        /// <summary>
        /// Called when [changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void OnChanged(object sender, EventArgs e)
        {
            // update the grid view when the combobox has been changed
            // You have to redraw the gridview if the combobox is changed because the emptytem Label
            // needs to redrawn.
            if (sender is ComboBoxEdit && (sender == comboBoxEditLoggedOn))
            {
                // The empty-grid message drawn in gridView_CustomDrawEmptyForeground depends on
                // the combo box index, so the grid is repainted to redraw it.
                gridView1.GridControl.Refresh();
            }
            // IsModified is set before UpdateButtons because GetIsReady copies it into IsReady.
            IsModified = true;
            // check if the panel needs to be updated
            UpdateButtons();
        }

        /// <summary>
        /// Grids the view_ custom draw empty foreground.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs"/> instance containing the event data.</param>
        private void gridView_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
        {
            GridView gridView = (GridView)sender;
            // A message is drawn only when the grid has no rows and Not defined (index 2) is not
            // chosen; in every other case the else branch removes the border.
            if (gridView.RowCount == 0 && comboBoxEditLoggedOn.SelectedIndex != 2)
            {
                // Create the String Format to align the text in the middle
                StringFormat stringFormat = new StringFormat
                                                {
                                                    Alignment = StringAlignment.Center, 
                                                    LineAlignment = StringAlignment.Center
                                                };
                // now the text in bold
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);

                // default message when only authorized is selected
                string messageText = Resources.GridViewEmpty;
                // if denied is selected show another message text
                if (comboBoxEditLoggedOn.SelectedIndex == 1)
                {
                    // Denied gets its own message but no red border; GetIsReady blocks only an
                    // empty Authorized list, so an empty Denied list can still be confirmed.
                    messageText = Resources.GridViewEmptyDeniedWks;
                }

                // Create The text in the gridview
                e.Graphics.DrawString(messageText, e.Appearance.Font,
                                      new SolidBrush(Color.FromArgb(215, 87, 52)),
                                      new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height),
                                      stringFormat);

                // Same rule as in UpdateButtons: an empty grid with Authorized selected gets a red
                // one-pixel border around the grid panel.
                if (comboBoxEditLoggedOn.SelectedIndex == 0)
                {
                    // Red Border around grid control of 1 pixel if there are no details for Authorized Computers
                    panelGridView.Appearance.BorderColor = Color.FromArgb(215, 87, 52);
                    panelGridView.BorderStyle = BorderStyles.Simple;
                }

            }
            else
            {
                // Either rows exist or Not defined is selected, so any red border is removed.
                panelGridView.BorderStyle = BorderStyles.NoBorder;
            }
        }

        /// <summary>
        /// Handles the Click event of the simpleButtonAddIPRange control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void simpleButtonAddIPRange_Click(object sender, EventArgs e)
        {
            // open the form and pass it the values to be shown 
            IPRangeForm ipRangeForm = new IPRangeForm();
            
            // check if parent response is OK
            if (ipRangeForm.ShowDialog() == DialogResult.OK)
            {
                // The empty IpRange is passed next to the dialog's result as a template of the
                // entry kind; the other add handlers follow the same pattern with Workstation and
                // OuRestriction.
                SetAddButtonEdit(ipRangeForm.IPRange, _DataTableProtectedItem, _ProtectedItemDictionary, new IpRange());
            }
        }

        /// <summary>
        /// Edits the Workstations
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void simpleButtonEdit_Click(object sender, EventArgs e)
        {
            // get the selected index with the array of selected indexes
            int[] selectedIndexes = gridView1.GetSelectedRows();

            // check if there are  multiple entries in the selecttion
            if (selectedIndexes.Length > 1)
            {
                // there something selected so update the grid with te defined values
                MultipleEditProtectedItem(selectedIndexes, typeof(ProtectedItem),_ProtectedItemDictionary , gridView1);
            }
            else if (selectedIndexes.Length == 0)
            {
                // Do Nothing if no index is Selected
                return;
            }
            else
            {
                // get the current datarow
                DataRow oldRow = gridView1.GetDataRow(selectedIndexes[0]);
                // get the protectedItemRef from the datarow
                ProtectedItem protectedItemRef = GetEditRow(oldRow, typeof (ProtectedItem));
                // The kind is taken from the exact runtime type of the item that GetEditRow
                // rebuilt from the row's Logo code. GetEditRow is then called again so the dialog
                // gets a separate instance. protectedItemRef stays the pre-edit item and is passed
                // to SetUpdateButtonEdit together with the old row.
                if (protectedItemRef.GetType() == typeof(Workstation))
                {
                    // open the workstationform and show the old values
                    WorkstationForm workstationForm = new WorkstationForm((Workstation)GetEditRow(oldRow, typeof(Workstation)));
                    // check if workstationform is OK
                    if (workstationForm.ShowDialog() == DialogResult.OK)
                    {
                        // there something selected so update the grid with te defined values
                        SetUpdateButtonEdit(protectedItemRef, workstationForm.WorkstationFull, oldRow, _ProtectedItemDictionary);
                    }
                }
                // Each branch compares exact types, so only one of the three dialogs can open for
                // a row.
                if (protectedItemRef.GetType() == typeof(IpRange))
                {
                    // open the Iform and pass it the values to be shown
                    IPRangeForm ipRangeForm = new IPRangeForm((IpRange)GetEditRow(oldRow, typeof(IpRange)));
                    // Cancelling the dialog leaves the row unchanged; only OK passes the edited
                    // range on.
                    if (ipRangeForm.ShowDialog() == DialogResult.OK)
                    {
                        // there something selected so update the grid with te defined values
                        SetUpdateButtonEdit(protectedItemRef, ipRangeForm.IPRange, oldRow, _ProtectedItemDictionary);
                    }
                }
                if (protectedItemRef.GetType() == typeof(OuRestriction))
                {
                    // open the Iform and pass it the values to be shown
                    OuRestrictionForm ouRestrictionForm = new OuRestrictionForm((OuRestriction)GetEditRow(oldRow, typeof(OuRestriction)));
                    // The OU dialog is handled like the other two kinds: OuRestrictionFull is
                    // handed on together with the unchanged reference item.
                    if (ouRestrictionForm.ShowDialog() == DialogResult.OK)
                    {
                        // there something selected so update the grid with te defined values
                        SetUpdateButtonEdit(protectedItemRef, ouRestrictionForm.OuRestrictionFull, oldRow, _ProtectedItemDictionary);
                    }
                }
            }

            // make sure the buttons are set correct
            UpdateButtons();
        }

        /// <summary>
        /// Handles the Click event of the simpleButtonAddName control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void simpleButtonAddName_Click(object sender, EventArgs e)
        {
            // open the form and pass it the values to be shown 
            WorkstationForm workstationForm = new WorkstationForm();
            // check if parent response is OK
            if (workstationForm.ShowDialog() == DialogResult.OK)
            {
                // WorkstationFull is the dialog's result; the new empty Workstation only marks the
                // entry kind.
                SetAddButtonEdit(workstationForm.WorkstationFull, _DataTableProtectedItem, _ProtectedItemDictionary, new Workstation());
            }
        }

        /// <summary>
        /// Handles the Click event of the simpleButtonClearAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void simpleButtonClearAll_Click(object sender, EventArgs e)
        {
            // clear the grid
            object[] objectTypes = new object[]
                                       {
                                           new IpRange(""),
                                           new Workstation(""),
                                           new OuRestriction("")                                                                                                              
                                       };
            // Passes one placeholder for each of the three kinds so that entries of every kind are
            // cleared from the dictionary and the table.
            ClearAllProtectedItem(_ProtectedItemDictionary, _DataTableProtectedItem, objectTypes);
        }

        /// <summary>
        /// Handles the Click event of the simpleButtonDelete control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            // delete the selected rows from the grid
            object[] objectTypes = new object[]
                                       {
                                           new Workstation(""),
                                           new IpRange(""),
                                           new OuRestriction("")
                                       };
            // The grid view is passed so the selected rows can be read, along with one placeholder
            // for each entry kind.
            DeleteProtectedItem(gridView1, _ProtectedItemDictionary, objectTypes, _DataTableProtectedItem);
        }

        /// <summary>
        /// Handles the KeyUp event of the gridControlWorkstations control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs" /> instance containing the event data.</param>
        private void gridControlWorkstations_KeyUp(object sender, KeyEventArgs e)
        {
            // check if the DELETE-key is pressed while the grid has Focus
            // and update the grid
            if (e.KeyCode == Keys.Delete)
            {
                // Pressing Delete on the grid runs exactly the same code as the Delete button.
                simpleButtonDelete_Click(sender, e);
            }
        }

        /// <summary>
        /// Handles the Click event of the simpleButtonAddComputer control.
        /// </summary>
        private void simpleButtonAddComputer_Click(object sender, EventArgs e)
        {
            // open the object picker
            List<string> result = new List<string>();
            // The picker fills result with the chosen computers for the server saved in
            // LoadProperties; if result stays empty, the name dialog is not opened.
            AdObjectPicker.SelectComputers(Handle, _ServerName , result);
            // check if there are selected items there
            if (result.Count != 0)
            {
                // open the form and pass it the found objects
                NameForm nameForm = new NameForm(result);
                if (nameForm.ShowDialog() == DialogResult.OK)
                {
                    // Each workstation returned by NameForm is added with its own SetAddButtonEdit
                    // call.
                    foreach (Workstation workstation in nameForm.WorksationsFull)
                    {
                        SetAddButtonEdit(workstation, _DataTableProtectedItem, _ProtectedItemDictionary, new Workstation());
                    }
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the simpleButtonAddOuComputer control.
        /// </summary>
        private void simpleButtonAddOuComputer_Click(object sender, EventArgs e)
        {
            // OU restrictions are added through the same path as the other kinds, with an empty
            // OuRestriction as the kind template.
            OuRestrictionForm ouRestrictionForm = new OuRestrictionForm();
            // check if parent response is OK
            if (ouRestrictionForm.ShowDialog() == DialogResult.OK)
            {
                SetAddButtonEdit(ouRestrictionForm.OuRestrictionFull, _DataTableProtectedItem, _ProtectedItemDictionary, new OuRestriction());
            }
        }

        /// <summary>
        /// Handles the DoubleClick event of the gridControlWorkstations control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void gridControlWorkstations_DoubleClick(object sender, EventArgs e)
        {
            // A double-click follows the Edit button's path, which includes the multiple-row edit
            // when several rows are selected.
            simpleButtonEdit_Click(sender, e);
        }

        /// <summary>
        /// Handles the SelectionChanged event of the gridView1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.Data.SelectionChangedEventArgs" /> instance containing the event data.</param>
        private void gridView1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Recomputed on each selection change, so Delete and Edit are enabled only while at
            // least one row is selected.
            UpdateButtons();
        }

        /// <summary>
        /// Updates the buttons.
        /// </summary>
        public override void UpdateButtons()
        {
            // determine the buttons should be enabled or not
            labelControlInformation.AutoSizeMode = LabelAutoSizeMode.Vertical;
            // The label width follows the section width and the label grows vertically, so the
            // multi-selection notice wraps instead of running past the edge.
            labelControlInformation.Width = Width;
            
            labelControlInformation.Text = Resources.MultiSelectionControls;
            // This method only shows the notice and never hides it.
            if (_MultiSelection)
            {
                labelControlInformation.Visible = true;
            }
            // Several selected accounts disable the combo box here and the grid below.
            comboBoxEditLoggedOn.Enabled = (!_MultiSelection);
            // set the state of the grid
            // disable the grid when NotDefined is selected
            gridControlWorkstations.Enabled = ((comboBoxEditLoggedOn.SelectedIndex < 2) && (!_MultiSelection));

            // set the state of the grid-buttons
            simpleButtonAddIPRange.Enabled = gridControlWorkstations.Enabled;
            // All four add buttons follow the grid state, which is enabled for index 0 or 1 with a
            // single account; a SelectedIndex of -1 is also below 2 and enables them.
            simpleButtonAddName.Enabled = simpleButtonAddIPRange.Enabled;
            simpleButtonAddComputer.Enabled = simpleButtonAddIPRange.Enabled;
            simpleButtonAddOuComputer.Enabled = simpleButtonAddIPRange.Enabled;
            // Delete and Edit also need at least one selected row, and Clear all needs at least
            // one row in the grid.
            simpleButtonDelete.Enabled = (gridView1.SelectedRowsCount != 0) && (gridControlWorkstations.Enabled);
            simpleButtonClearAll.Enabled = (gridView1.RowCount > 0) && (gridControlWorkstations.Enabled);
            simpleButtonEdit.Enabled = (gridView1.SelectedRowsCount != 0) && (gridControlWorkstations.Enabled);

            // Repeats the border rule of gridView_CustomDrawEmptyForeground, so the border is also
            // set each time the buttons are updated, not only when the empty grid is painted.
            if (gridView1.RowCount == 0 && comboBoxEditLoggedOn.SelectedIndex == 0)
            {
                // Red Border around grid control of 1 pixel if there are no details for Authorized Computers
                panelGridView.Appearance.BorderColor = Color.FromArgb(215, 87, 52);
                panelGridView.BorderStyle = BorderStyles.Simple;
            }
            else
            {
                panelGridView.BorderStyle = BorderStyles.NoBorder;
            }

            // determine if all the nececaryy values are filled in, 
            // so the OK button can be enabled
            GetIsReady();
        }

        /// <summary>
        /// Determines whether fields are valid and enables/disables command buttons as needed
        /// </summary>
        private void GetIsReady()
        {
            // check if the combobox and the gridview are correctly filled
            if ((comboBoxEditLoggedOn.SelectedIndex == 0) && (gridView1.RowCount == 0))
            {
                // An Authorized choice with no entries can never be confirmed, even after changes.
                IsReady = false;
            }
            else
            {
                // Otherwise the section is ready only when something changed; for example, Denied
                // with zero rows and IsModified true gives IsReady true.
                IsReady = IsModified;
            }

            // Listeners are notified after every recompute, even when IsReady has not changed.
            TriggerChangeNotification();
        }

        /// <summary>
        /// Verifies the dictionary key.
        /// </summary>
        /// <param name="protectedItemRef">The _ protectedItemRef.</param>
        /// <param name="protectedItemUpdate">The _ protected item update.</param>
        /// <param name="protectedItemDictionary">The _ protected item dictionary.</param>
        /// <returns></returns>
        public override ProtectedItem VerifDictionaryKey(ProtectedItem protectedItemRef, ProtectedItem protectedItemUpdate, Dictionary<ProtectedItem, ProtectedItem> protectedItemDictionary)
        {
            // check the existing items for the same name and sesiontypes
            foreach (KeyValuePair<ProtectedItem, ProtectedItem> keyValuePair in protectedItemDictionary)
            {
                // Only entries of the same concrete type as the update can clash. protectedItemRef
                // is null when an item is added. When an item is edited, the entry whose key
                // IsEqual to protectedItemRef is skipped, so the item is not reported as a
                // duplicate of itself.
                if (keyValuePair.Key.GetType() == protectedItemUpdate.GetType())
                {
                    // need to add the expections when you deside to edit the key-field
                    if ((protectedItemRef == null) || ! keyValuePair.Key.IsEqual(protectedItemRef))
                    {
                        // compare the keyValuePair with Workstation
                        #region compare Workstation ----
                        if (protectedItemUpdate.GetType() == typeof(Workstation))
                        {
                            // need to convert the values
                            Workstation workstationKey = keyValuePair.Key as Workstation;
                            // The type test above makes the Key cast succeed, but the Value may be
                            // null or of another type, in which case as gives null and the null
                            // test below skips the Value check.
                            Workstation workstationValue = keyValuePair.Value as Workstation;

                            // Workstations match on ComputerName, and their session types must
                            // also be equal unless the update has SessionType.None, which matches
                            // any. Example: a stored key PC1 with some types and an update PC1
                            // with None return that key; the same update with different, non-None
                            // types does not match.
                            if ((workstationKey.ComputerName == ((Workstation)protectedItemUpdate).ComputerName))
                            {
                                if ((workstationKey.SessionTypes == ((Workstation)protectedItemUpdate).SessionTypes)
                                    || (((Workstation)protectedItemUpdate).SessionTypes == SessionType.None))
                                {
                                    // Returns the stored key itself, not the update, so the caller
                                    // receives the existing entry.
                                    return keyValuePair.Key;
                                }
                            }

                            // The Value side is compared by ComputerName, but its session types
                            // are read from the Key, not from the Value.
                            if ((workstationValue != null) && (workstationValue.ComputerName == ((Workstation)protectedItemUpdate).ComputerName))
                            {
                                if ((workstationKey.SessionTypes == ((Workstation)protectedItemUpdate).SessionTypes)
                                    || (((Workstation)protectedItemUpdate).SessionTypes == SessionType.None))
                                {
                                    return keyValuePair.Value;
                                }
                            }
                        }
                        #endregion
                        // compare the keyValuePair with IPRange
                        #region compare IPRange -----
                        if (protectedItemUpdate.GetType() == typeof(IpRange))
                        {
                            IpRange ipRangeKey = keyValuePair.Key as IpRange;
                            IpRange ipRangeValue = keyValuePair.Value as IpRange;

                            // IP ranges clash only when both IpFrom and IpTo are equal; ranges
                            // that merely overlap with different bounds are not reported.
                            if (ipRangeKey.IpFrom == ((IpRange) protectedItemUpdate).IpFrom &&
                                ipRangeKey.IpTo == ((IpRange) protectedItemUpdate).IpTo)
                            {
                                if ((ipRangeKey.SessionTypes == ((IpRange)protectedItemUpdate).SessionTypes)
                                    || (((IpRange)protectedItemUpdate).SessionTypes == SessionType.None))
                                {
                                    return keyValuePair.Key;
                                }
                            }

                            // The Value is checked the same way, by both bounds, with session
                            // types again taken from the Key.
                            if ((ipRangeValue != null) && (ipRangeValue.IpFrom == ((IpRange) protectedItemUpdate).IpFrom && ipRangeValue.IpTo == ((IpRange) protectedItemUpdate).IpTo))
                            {
                                if ((ipRangeKey.SessionTypes == ((IpRange)protectedItemUpdate).SessionTypes)
                                    || (((IpRange)protectedItemUpdate).SessionTypes == SessionType.None))
                                {
                                    return keyValuePair.Value;
                                }
                            }
                        }
                        #endregion
                        // compare the keyValuePair with OURestriction
                        #region compare OuRestriction -----
                        if (protectedItemUpdate.GetType() == typeof(OuRestriction))
                        {
                            OuRestriction ouRestrictionKey = keyValuePair.Key as OuRestriction;
                            OuRestriction ouRestrictionValue = keyValuePair.Value as OuRestriction;

                            // OU restrictions match on DistinguishedName under the same
                            // session-type rule, including None as a wildcard.
                            if ((ouRestrictionKey.DistinguishedName == ((OuRestriction)protectedItemUpdate).DistinguishedName))
                            {
                                if ((ouRestrictionKey.SessionTypes == ((OuRestriction)protectedItemUpdate).SessionTypes)
                                    || (((OuRestriction)protectedItemUpdate).SessionTypes == SessionType.None))
                                {
                                    return keyValuePair.Key;
                                }
                            }
                            if ((ouRestrictionValue != null) && (ouRestrictionValue.DistinguishedName == ((OuRestriction)protectedItemUpdate).DistinguishedName))
                            {
                                if ((ouRestrictionKey.SessionTypes == ((OuRestriction)protectedItemUpdate).SessionTypes)
                                    || (((OuRestriction)protectedItemUpdate).SessionTypes == SessionType.None))
                                {
                                    return keyValuePair.Value;
                                }
                            }
                        }
                        #endregion
                    }
                }
            }
            // Null means that no conflicting entry of the same type was found.
            return null;

        }

        /// <summary>
        /// Gets the new row.
        /// </summary>
        /// <param name="protectedItem">The _ protected item.</param>
        /// <param name="dataRow">The data row.</param>
        /// <returns></returns>
        public override DataRow GetNewRow(ProtectedItem protectedItem, DataRow dataRow)
        {
            // update the values in the already selected row
            if (protectedItem.GetType() == typeof(Workstation))
            {
                // The Logo codes 0, 1 and 2 must stay in step with the switch in GetEditRow and
                // with the three items of repositoryItemImageComboBox1 that display this column.
                dataRow["Logo"] = 0;
            }
            if (protectedItem.GetType() == typeof(IpRange))
            {
                dataRow["Logo"] = 1;
            }
            if (protectedItem.GetType() == typeof(OuRestriction))
            {
                dataRow["Logo"] = 2;
            }
            // The row passed in is filled in place and returned; no new row is created here.
            dataRow["Name"] = protectedItem.Name;
            dataRow["SessionType"] = protectedItem.SessionTypes;
            // The translated text is stored next to the raw enum, so the grid shows a readable
            // label while SessionType keeps the value that GetEditRow reads back.
            dataRow["SessionTypeText"] = EnumTranlater.Translate(protectedItem.SessionTypes);
            
            return dataRow;
        }

        /// <summary>
        /// Gets the edit row.
        /// </summary>
        /// <param name="dataRow">The data row.</param>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public override ProtectedItem GetEditRow(DataRow dataRow, Type type)
        {
            // The item is rebuilt from three columns only: the Logo code picks the class, Name
            // goes to its constructor, and SessionType is copied afterwards.
            ProtectedItem protectedItem = null;
            switch ((int) dataRow["Logo"])
            {
                case 0:
                    protectedItem = new Workstation(dataRow["Name"].ToString());
                    break;
                case 1:
                    protectedItem = new IpRange(dataRow["Name"].ToString());
                    break;
                case 2:
                    protectedItem = new OuRestriction(dataRow["Name"].ToString());
                    break;
                default:
                    break;
            }
            // Relies on Logo being 0, 1 or 2, so that one of the cases above has set
            // protectedItem.
            protectedItem.SessionTypes = (SessionType) dataRow["SessionType"];
            return protectedItem;
       }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns imageCollection1, before the base
            // cleanup runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Miscellaneous Code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkstationsSection));
            this.labelControlAllowAccount = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditLoggedOn = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButtonAddIPRange = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAddName = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAddComputer = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClearAll = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonEdit = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlWorkstations = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSessionTypes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemImageEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControlInformation = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonAddOuComputer = new DevExpress.XtraEditors.SimpleButton();
            this.panelGridView = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLoggedOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlWorkstations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelGridView)).BeginInit();
            this.panelGridView.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControlAllowAccount
            // 
            resources.ApplyResources(this.labelControlAllowAccount, "labelControlAllowAccount");
            this.labelControlAllowAccount.Name = "labelControlAllowAccount";
            // 
            // comboBoxEditLoggedOn
            // 
            resources.ApplyResources(this.comboBoxEditLoggedOn, "comboBoxEditLoggedOn");
            this.comboBoxEditLoggedOn.Name = "comboBoxEditLoggedOn";
            this.comboBoxEditLoggedOn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditLoggedOn.Properties.Buttons"))))});
            this.comboBoxEditLoggedOn.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditLoggedOn.Properties.Items"),
            resources.GetString("comboBoxEditLoggedOn.Properties.Items1")});
            this.comboBoxEditLoggedOn.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditLoggedOn.SelectedIndexChanged += new System.EventHandler(this.OnChanged);
            // 
            // simpleButtonAddIPRange
            // 
            resources.ApplyResources(this.simpleButtonAddIPRange, "simpleButtonAddIPRange");
            this.simpleButtonAddIPRange.Name = "simpleButtonAddIPRange";
            this.simpleButtonAddIPRange.Click += new System.EventHandler(this.simpleButtonAddIPRange_Click);
            // 
            // simpleButtonAddName
            // 
            resources.ApplyResources(this.simpleButtonAddName, "simpleButtonAddName");
            this.simpleButtonAddName.Name = "simpleButtonAddName";
            this.simpleButtonAddName.Click += new System.EventHandler(this.simpleButtonAddName_Click);
            // 
            // simpleButtonAddComputer
            // 
            resources.ApplyResources(this.simpleButtonAddComputer, "simpleButtonAddComputer");
            this.simpleButtonAddComputer.Name = "simpleButtonAddComputer";
            this.simpleButtonAddComputer.Click += new System.EventHandler(this.simpleButtonAddComputer_Click);
            // 
            // simpleButtonDelete
            // 
            resources.ApplyResources(this.simpleButtonDelete, "simpleButtonDelete");
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            this.simpleButtonDelete.Click += new System.EventHandler(this.simpleButtonDelete_Click);
            // 
            // simpleButtonClearAll
            // 
            resources.ApplyResources(this.simpleButtonClearAll, "simpleButtonClearAll");
            this.simpleButtonClearAll.Name = "simpleButtonClearAll";
            this.simpleButtonClearAll.Click += new System.EventHandler(this.simpleButtonClearAll_Click);
            // 
            // simpleButtonEdit
            // 
            resources.ApplyResources(this.simpleButtonEdit, "simpleButtonEdit");
            this.simpleButtonEdit.Name = "simpleButtonEdit";
            this.simpleButtonEdit.Click += new System.EventHandler(this.simpleButtonEdit_Click);
            // 
            // gridControlWorkstations
            // 
            resources.ApplyResources(this.gridControlWorkstations, "gridControlWorkstations");
            this.gridControlWorkstations.MainView = this.gridView1;
            this.gridControlWorkstations.Name = "gridControlWorkstations";
            this.gridControlWorkstations.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemImageEdit1,
            this.repositoryItemImageComboBox1});
            this.gridControlWorkstations.TabStop = false;
            this.gridControlWorkstations.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1,
            this.gridView2});
            this.gridControlWorkstations.DoubleClick += new System.EventHandler(this.gridControlWorkstations_DoubleClick);
            this.gridControlWorkstations.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridControlWorkstations_KeyUp);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumnName,
            this.gridColumnSessionTypes,
            this.gridColumn4});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.gridControlWorkstations;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsDetail.ShowDetailTabs = false;
            this.gridView1.OptionsLayout.Columns.AddNewColumns = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsSelection.UseIndicatorForSelection = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowDetailButtons = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            this.gridView1.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridView_CustomDrawEmptyForeground);
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.ColumnEdit = this.repositoryItemImageComboBox1;
            this.gridColumn1.FieldName = "Logo";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowShowHide = false;
            // 
            // repositoryItemImageComboBox1
            // 
            resources.ApplyResources(this.repositoryItemImageComboBox1, "repositoryItemImageComboBox1");
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox1.Buttons"))))});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items"), resources.GetObject("repositoryItemImageComboBox1.Items1"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items3"), resources.GetObject("repositoryItemImageComboBox1.Items4"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items5")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items6"), resources.GetObject("repositoryItemImageComboBox1.Items7"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items8"))))});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            this.repositoryItemImageComboBox1.SmallImages = this.imageCollection1;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // gridColumnName
            // 
            resources.ApplyResources(this.gridColumnName, "gridColumnName");
            this.gridColumnName.FieldName = "Name";
            this.gridColumnName.Name = "gridColumnName";
            this.gridColumnName.OptionsColumn.AllowShowHide = false;
            // 
            // gridColumnSessionTypes
            // 
            resources.ApplyResources(this.gridColumnSessionTypes, "gridColumnSessionTypes");
            this.gridColumnSessionTypes.FieldName = "SessionTypeText";
            this.gridColumnSessionTypes.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.gridColumnSessionTypes.Name = "gridColumnSessionTypes";
            this.gridColumnSessionTypes.OptionsColumn.AllowShowHide = false;
            // 
            // gridColumn4
            // 
            resources.ApplyResources(this.gridColumn4, "gridColumn4");
            this.gridColumn4.FieldName = "SessionType";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowShowHide = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // repositoryItemImageEdit1
            // 
            resources.ApplyResources(this.repositoryItemImageEdit1, "repositoryItemImageEdit1");
            this.repositoryItemImageEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageEdit1.Buttons"))))});
            this.repositoryItemImageEdit1.Images = this.imageCollection1;
            this.repositoryItemImageEdit1.Name = "repositoryItemImageEdit1";
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridControlWorkstations;
            this.gridView2.Name = "gridView2";
            // 
            // labelControlInformation
            // 
            this.labelControlInformation.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlInformation.Appearance.Font")));
            resources.ApplyResources(this.labelControlInformation, "labelControlInformation");
            this.labelControlInformation.Name = "labelControlInformation";
            // 
            // simpleButtonAddOuComputer
            // 
            resources.ApplyResources(this.simpleButtonAddOuComputer, "simpleButtonAddOuComputer");
            this.simpleButtonAddOuComputer.Name = "simpleButtonAddOuComputer";
            this.simpleButtonAddOuComputer.Click += new System.EventHandler(this.simpleButtonAddOuComputer_Click);
            // 
            // panelGridView
            // 
            resources.ApplyResources(this.panelGridView, "panelGridView");
            this.panelGridView.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("panelGridView.Appearance.BorderColor")));
            this.panelGridView.Appearance.Options.UseBorderColor = true;
            this.panelGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGridView.Controls.Add(this.gridControlWorkstations);
            this.panelGridView.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelGridView.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelGridView.Name = "panelGridView";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelControlAllowAccount, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxEditLoggedOn, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // WorkstationsSection
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("WorkstationsSection.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panelGridView);
            this.Controls.Add(this.simpleButtonAddOuComputer);
            this.Controls.Add(this.simpleButtonEdit);
            this.Controls.Add(this.labelControlInformation);
            this.Controls.Add(this.simpleButtonAddComputer);
            this.Controls.Add(this.simpleButtonClearAll);
            this.Controls.Add(this.simpleButtonDelete);
            this.Controls.Add(this.simpleButtonAddName);
            this.Controls.Add(this.simpleButtonAddIPRange);
            this.Name = "WorkstationsSection";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLoggedOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlWorkstations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelGridView)).EndInit();
            this.panelGridView.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlAllowAccount;
        /// <summary>
        /// Index 0 is Authorized, 1 Denied and 2 not defined; its SelectedIndexChanged event runs
        /// OnChanged.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditLoggedOn;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAddIPRange;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAddName;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAddComputer;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClearAll;
        private DevExpress.XtraEditors.SimpleButton simpleButtonEdit;
        /// <summary>
        /// A double-click edits and the Delete key deletes rows; UpdateButtons enables it only for
        /// index 0 or 1 with a single account.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControlWorkstations;
        /// <summary>
        /// A multi-select view whose selection drives Edit and Delete; its empty-foreground drawing
        /// shows the warning text.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        /// <summary>
        /// Shows the Logo code as a kind icon through repositoryItemImageComboBox1.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageEdit repositoryItemImageEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSessionTypes;
        /// <summary>
        /// Bound to the raw SessionType enum, while gridColumnSessionTypes shows the translated
        /// text.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        /// <summary>
        /// The multi-selection notice, shown by UpdateButtons when several accounts are loaded.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelControlInformation;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAddOuComputer;
        /// <summary>
        /// Hosts the grid; its border turns red when Authorized is chosen and the grid is empty.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelGridView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        #endregion
    }
}
