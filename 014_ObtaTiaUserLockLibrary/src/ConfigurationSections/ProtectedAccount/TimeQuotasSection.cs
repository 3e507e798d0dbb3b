/*
 * Lets the user set the time-quota state of one or more protected accounts and edit a list of
 * quotas shown in a grid. LoadProperties fills the state combo and the grid from the accounts,
 * keeping rows in a DataTable and item pairs in a dictionary. The add, edit, delete and clear
 * handlers open TimeQuotaForm or call inherited helpers with that table and dictionary, then call
 * UpdateButtons. UpdateButtons recomputes which controls are enabled and the red empty-grid
 * border, then sets readiness through GetIsReady. ApplyProperties writes the combo state back, and
 * writes the quota list only when index 1 is selected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ObtaTia.DocumentLibrary;

namespace ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount
{
    public partial class TimeQuotasSection : ProtectedAccountSectionBase
    {
      
        #region Variables

        /// <summary>
        /// Rows shown by gridViewQuotas; the constructor adds its columns under the same names the
        /// grid columns use as FieldName, and GetNewRow and GetEditRow read and write cells by
        /// those names.
        /// </summary>
        private DataTable _DataTableTimeQuota = new DataTable("TimeQuota");
        /// <summary>
        /// The order matters: Enabled sits at index 1, and the code tests SelectedIndex == 1 in
        /// several places to mean the quotas are enabled.
        /// </summary>
        public string[] ComboBoxText = {
          Properties.Resources.Disabled,
          Properties.Resources.Enabled,
          Properties.Resources.NotDefined
        };
        /// <summary>
        /// Filled by reference in LoadProperties through InitDataGrid and passed to every add,
        /// edit, delete, clear and apply helper, so it stays null until LoadProperties has run.
        /// </summary>
        private Dictionary<ProtectedItem, ProtectedItem> _TimeQuotaDictionary;
        /// <summary>
        /// Set in LoadProperties when more than one account is loaded; UpdateButtons then disables
        /// the combo and the grid.
        /// </summary>
        private bool _MultiSelection;
        #endregion Variables

        #region Constructor

        public TimeQuotasSection()
        {
            InitializeComponent();

            memoEditNote.Text = Properties.Resources.TimeRestrictionsNote;

            _DataTableTimeQuota.Columns.Add("PeriodText");
            _DataTableTimeQuota.Columns.Add("Quota");
            _DataTableTimeQuota.Columns.Add("SessionTypeText");
            // SessionType and Period are typed enum columns, so GetEditRow can format the raw
            // values back into the string it passes to the TimeQuota constructor.
            _DataTableTimeQuota.Columns.Add("SessionType", typeof(SessionType));
            _DataTableTimeQuota.Columns.Add("Period", typeof(TimeQuota.Period));
            // gridColumnPeriodText is bound to "PeriodText", as in the designer, so the column
            // shows the translated text rather than the raw enum.
            gridColumnPeriodText.FieldName = "PeriodText";
            gridColumnQuota.FieldName = "Quota";
            gridColumnSessionTypeTextQuota.FieldName = "SessionTypeText";
            gridColumnSessionTypeQuota.FieldName = "SessionType";
            gridColumnPeriod.FieldName = "Period";

            // Stops users from hiding any grid column through the column menu.
            foreach (DevExpress.XtraGrid.Columns.GridColumn c in gridViewQuotas.Columns)
            {
                c.OptionsColumn.AllowShowHide = false;
            }

            //load combobox items
            LoadComboBoxItems(comboBoxEditEnabledTimeQuotas, ComboBoxText);
            // The panel starts with no border; UpdateButtons and the empty-grid draw handler
            // switch it to a red border when the quotas are enabled but none exist.
            panelGridView.BorderStyle = BorderStyles.NoBorder;
        }

        #endregion Constructor

        #region Button Event

        private void simpleButtonAddQuotas_Click(object sender, EventArgs e)
        {
            Forms.TimeQuotaForm f = new Forms.TimeQuotaForm();
            // Only an OK result adds a quota, but UpdateButtons runs either way.
            if (f.ShowDialog() == DialogResult.OK)
            {
                SetAddButtonEdit(f.TimeQuotaDisplay, _DataTableTimeQuota, _TimeQuotaDictionary, new TimeQuota());
            }
            UpdateButtons();
        }

        private void simpleButtonEditQuotas_Click(object sender, EventArgs e)
        {
            try
            {
                // MultiSelect is on, so more than one row can be selected. A double-click on the
                // grid is also routed to this handler.
                int[] rows = gridViewQuotas.GetSelectedRows();
                //multiple select
                if (rows.Length > 1)
                {
                    MultipleEditProtectedItem(rows, typeof(TimeQuota), _TimeQuotaDictionary, gridViewQuotas);
                }
                else
                {
                    if (rows.Length == 0)
                    {
                        // Returning here skips UpdateButtons, since nothing has changed.
                        return;
                    }
                    //load datarow
                    DataRow dataRow = gridViewQuotas.GetDataRow(rows[0]);
                    // GetEditRow builds a new TimeQuota on each call. The form therefore gets its
                    // own copy, and programRef still describes the row's original values for
                    // SetUpdateButtonEdit after the user edits in the form.
                    TimeQuota programRef = (TimeQuota)GetEditRow(dataRow, typeof(TimeQuota));

                    Forms.TimeQuotaForm f = new Forms.TimeQuotaForm((TimeQuota)GetEditRow(dataRow, typeof(TimeQuota)));
                    //one select
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        SetUpdateButtonEdit(programRef, f.TimeQuotaDisplay, dataRow, _TimeQuotaDictionary);
                    }
                }
                UpdateButtons();
            }
            catch (Exception ex)
            {
                // Errors from the helpers or the form are shown to the user instead of being
                // rethrown from the event handler.
                Global.DisplayException(ex);
            }
        }

        private void simpleButtonClearAllQuotas_Click(object sender, EventArgs e)
        {
            try
            {
                ClearAllProtectedItem(_TimeQuotaDictionary, _DataTableTimeQuota, new TimeQuota());
                UpdateButtons();
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        private void simpleButtonDeleteQuotas_Click(object sender, EventArgs e)
        {
            try
            {
                DeleteProtectedItem(gridViewQuotas, _TimeQuotaDictionary, new TimeQuota(), _DataTableTimeQuota);
                UpdateButtons();
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        private void gridControlTimeQuotas_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // The Delete key goes through the same handler, so it gets the same error display
                // and button refresh.
                simpleButtonDeleteQuotas_Click(sender, e);
            }
        }

        private void gridViewQuotas_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            UpdateButtons();
        }

        private void checkEditEnabledTimeQuotas_CheckedChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }
        #endregion Button Event

        #region Inherited Methods

        public override void LoadProperties(object propertyObject)
        {
            IList allAcconuts = GetProtectedAccountIList(propertyObject);
            // The cast assumes a List of ProtectedAccount; the first element is read directly, so
            // an empty list throws here.
            _MultiSelection = ((List<UserLockLibrary.ProtectedAccount>)propertyObject).Count > 1;
            UserLockLibrary.ProtectedAccount account = ((List<UserLockLibrary.ProtectedAccount>)propertyObject)[0];
            // The first account is kept on the note label, so memoEditNote_Click can open that
            // account's server settings.
            memoEditNote.Tag = account;
            //load component
            InitComponent(allAcconuts, comboBoxEditEnabledTimeQuotas, "EnabledTimeQuotas");
            InitDataGrid((List<UserLockLibrary.ProtectedAccount>)propertyObject, "TimeQuotas", ref _TimeQuotaDictionary, _DataTableTimeQuota, gridControlTimeQuotas);
            UpdateButtons();
            
            UserLockServer userLockServer = ((List<UserLockLibrary.ProtectedAccount>) propertyObject)[0].UserLockServer;
            
            // Controls are disabled on a backup server, or when the connection has read-only
            // rights to protected accounts without write rights. This runs after UpdateButtons, so
            // it takes effect after the usual enable logic.
            if (userLockServer.ServerType == ServerMode.Backup || (userLockServer.Connection.IsAllowed(UserLockRights.ProtectedAccountsRO) && !userLockServer.Connection.IsAllowed(UserLockRights.ProtectedAccounts)))
            {
                DisabledControls();
            }
        }

        public override void ApplyProperties(object propertyObject)
        {
            IList allAcconuts = GetProtectedAccountIList(propertyObject);
            //Save component
            ApplyComponent(allAcconuts, comboBoxEditEnabledTimeQuotas, "EnabledTimeQuotas");

            // The quota list is applied only when Enabled is selected; with Disabled or Not
            // defined, only the combo state is written.
            if (comboBoxEditEnabledTimeQuotas.SelectedIndex == 1)
            {
                ApplyDataGrid((List<UserLockLibrary.ProtectedAccount>)propertyObject, "TimeQuotas", _TimeQuotaDictionary, new TimeQuota());
            }
        }

        private void OnChanged(object sender, EventArgs e)
        {
            ComboBoxEdit comboBox = sender as ComboBoxEdit;
            if (comboBox != null)
            {
                if (comboBox == comboBoxEditEnabledTimeQuotas)
                {
                    // Forces a repaint so the empty-grid message in
                    // gridView_CustomDrawEmptyForeground updates for the new combo state.
                    gridViewQuotas.GridControl.Refresh();
                }
            }
            // Any selection change in the combo marks the section as modified, even if the user
            // reselects the same state.
            IsModified = true;
            UpdateButtons();
        }
        #endregion Inherited Methods

        #region Private Methodes

        /// <summary>
        /// Redering for NullText in GridView
        /// </summary>
        private void gridView_CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            ComboBoxEdit comboBoxEditEnabledProgram = comboBoxEditEnabledTimeQuotas;
            int indexProgramLimitEnabled = 1;

            // The message and red border appear only when the grid has no rows and Enabled is
            // selected; the colour matches the border that UpdateButtons sets.
            if (view.RowCount == 0 && comboBoxEditEnabledProgram.SelectedIndex == indexProgramLimitEnabled)
            {
                StringFormat drawFormat = new StringFormat();
                drawFormat.Alignment = StringAlignment.Center;
                drawFormat.LineAlignment = StringAlignment.Center;
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                e.Graphics.DrawString(Properties.Resources.GridViewEmpty, e.Appearance.Font, new SolidBrush(Color.FromArgb(215, 87, 52)), new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height), drawFormat);
                panelGridView.Appearance.BorderColor = Color.FromArgb(215, 87, 52);
                panelGridView.BorderStyle = BorderStyles.Simple;
            }
            else
            {
                panelGridView.BorderStyle = BorderStyles.NoBorder;
            }
        }

        private void GetIsReady()
        {
            // Enabled with zero quotas is never ready, even when modified. Otherwise readiness
            // follows IsModified; for example, Disabled with unsaved changes gives IsReady = true.
            if ((comboBoxEditEnabledTimeQuotas.SelectedIndex == 1) && (gridViewQuotas.RowCount == 0))
            {
                IsReady = false;
            }
            else
            {
                IsReady = IsModified;
            }
            TriggerChangeNotification();
        }
        #endregion Private Methodes

        #region override ProtectedComponent

        /// <summary>
        /// Verifikation when are adding some ProtectedItem to the Dictionar
        /// </summary>
        /// <param name="protectedItemRef">ProtectedItem reference (Edit or Update)</param>
        /// <param name="protectedItemUpdate">New ProtectedItem</param>
        /// <param name="protectedItemDictionary">Dictionar</param>
        /// <returns>Return the matching ProtectedItem if it is found, otherways return null</returns>
        public override ProtectedItem VerifDictionaryKey(ProtectedItem protectedItemRef, ProtectedItem protectedItemUpdate, Dictionary<ProtectedItem, ProtectedItem> protectedItemDictionary)
        {
            // Looks for an entry that conflicts with protectedItemUpdate: same Periodicity and
            // either the same SessionTypes, or SessionTypes 0 on the update, which matches every
            // session type. For an edit, the entry whose key equals protectedItemRef is skipped,
            // so an item never conflicts with itself. With a null ref (an add), no entry is
            // skipped. The key is checked before the value, and the first match found is returned.
            foreach (KeyValuePair<ProtectedItem, ProtectedItem> keyValuePair in protectedItemDictionary)
            {
                if ((protectedItemRef == null) || !keyValuePair.Key.IsEqual(protectedItemRef))
                {
                    if (protectedItemUpdate.GetType() == typeof(TimeQuota))
                    {
                        TimeQuota keyItem = keyValuePair.Key as TimeQuota;
                        TimeQuota valueItem = keyValuePair.Value as TimeQuota;

                        if ((keyItem.Periodicity == ((TimeQuota)protectedItemUpdate).Periodicity) && 
                            ((keyItem.SessionTypes == ((TimeQuota)protectedItemUpdate).SessionTypes) || ((TimeQuota)protectedItemUpdate).SessionTypes == 0))
                        {
                            return keyValuePair.Key;
                        }
                        // The value side may be null, so it is checked only when present.
                        if ((valueItem != null) &&
                            ((valueItem.Periodicity == ((TimeQuota)protectedItemUpdate).Periodicity) && 
                            ((valueItem.SessionTypes == ((TimeQuota)protectedItemUpdate).SessionTypes) || ((TimeQuota)protectedItemUpdate).SessionTypes == 0)))
                        {
                            return keyValuePair.Value;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Get the new DataRow for adding a VerifDictionaryKey result (TimeQuota)
        /// </summary>
        /// <param name="protectedItem">ProtectedItem</param>
        /// <param name="dataRow">Empty DataRow</param>
        public override DataRow GetNewRow(ProtectedItem protectedItem, DataRow dataRow)
        {
            // Period and quota cells are filled only for a TimeQuota; the session-type cells are
            // filled for any ProtectedItem.
            if (protectedItem.GetType() == typeof(TimeQuota))
            {
                // PeriodText holds the translated text for display, and Period keeps the raw enum
                // that GetEditRow reads back.
                dataRow["PeriodText"] = EnumTranlater.Translate(((TimeQuota)protectedItem).Periodicity);
                dataRow["Quota"] = ((TimeQuota)protectedItem).MinutesFormated;
                dataRow["Period"] = ((TimeQuota)protectedItem).Periodicity;
            }
            dataRow["SessionType"] = protectedItem.SessionTypes;
            dataRow["SessionTypeText"] = EnumTranlater.Translate(protectedItem.SessionTypes);
            return dataRow;
        }

        /// <summary>
        /// Create the new TimeQuota
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        /// <param name="type">Type</param>
        public override ProtectedItem GetEditRow(DataRow dataRow, Type type)
        {
            // Any type name other than TimeQuota falls through and returns null.
            ProtectedItem protectedItem = null;
            switch (type.Name)
            {
                case "TimeQuota":
                {
                    TimeQuota timeQuota = new TimeQuota();
                    // The displayed quota text is parsed back into minutes through a temporary
                    // TimeQuota's MinutesFormated setter. The item is then rebuilt from a
                    // "Period:Minutes:SessionType" string; for example, 90 minutes gives
                    // "{Period}:90:{SessionType}" with the enum names filled in.
                    timeQuota.MinutesFormated = (string)dataRow["Quota"];
                    protectedItem = new TimeQuota(string.Format("{0}:{1}:{2}", dataRow["Period"], timeQuota.Minutes, dataRow["SessionType"]));
                }
                    break;
            }

            return protectedItem;
        }

        #endregion override ProtectedComponent

        public override void UpdateButtons()
        {
            // The information text is reset on each call. Visible is only ever set to true here,
            // so this method never hides the label again.
            labelControlInformation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControlInformation.Width = Width;
            labelControlInformation.Text = Properties.Resources.MultiSelectionControls;

            //verify if it is multiSelect user controls
            if (_MultiSelection)
            {
                labelControlInformation.Visible = true;
            }
            //Enabled or Disabled time quotas
            comboBoxEditEnabledTimeQuotas.Enabled = !_MultiSelection;
            //Enabled or Disabled time quota datagrid
            gridControlTimeQuotas.Enabled = ((comboBoxEditEnabledTimeQuotas.SelectedIndex == 1) && !_MultiSelection);

            simpleButtonAddQuotas.Enabled = gridControlTimeQuotas.Enabled;

            //delete button
            simpleButtonDeleteQuotas.Enabled = (gridViewQuotas.SelectedRowsCount == 0 || !gridControlTimeQuotas.Enabled)
                                                   ? false
                                                   : true;
            simpleButtonClearAllQuotas.Enabled = (gridViewQuotas.RowCount > 0 && gridControlTimeQuotas.Enabled) ? true : false;
            simpleButtonEditQuotas.Enabled = (gridViewQuotas.SelectedRowsCount == 0 || !gridControlTimeQuotas.Enabled)
                                                 ? false
                                                 : true;
            //note visible when Enabled is selected
            tableLayoutPanelNote.Visible = comboBoxEditEnabledTimeQuotas.SelectedIndex == 1;

            //border when DataGrid is empty
            if (gridViewQuotas.RowCount == 0 && comboBoxEditEnabledTimeQuotas.SelectedIndex == 1)
            {
                panelGridView.Appearance.BorderColor = Color.FromArgb(215, 87, 52);
                panelGridView.BorderStyle = BorderStyles.Simple;
            }
            else
            {
                panelGridView.BorderStyle = BorderStyles.NoBorder;
            }
            // Called last, so readiness reflects the row count and combo state just used above.
            GetIsReady();
        }

        #region ClickNote

        private void memoEditNote_Click(object sender, EventArgs e)
        {
            UserLockLibrary.ProtectedAccount pa = (UserLockLibrary.ProtectedAccount)memoEditNote.Tag;
            // Refreshes the account's information first, then opens the property sheet of the
            // server that owns the account stored in the label's Tag by LoadProperties.
            pa.GetInfo();
            DocumentConfigurations.ServerPropertiesConfig serverPropertiesConfig = new ObtaTia.UserLockLibrary.DocumentConfigurations.ServerPropertiesConfig(pa.UserLockServer);
            serverPropertiesConfig.DisplayPropertySheet();
        }

        #endregion ClickNote
    }
}
