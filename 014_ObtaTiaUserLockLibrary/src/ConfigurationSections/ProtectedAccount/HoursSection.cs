/*
 * Edits the hour restrictions and session limits of one or more protected accounts in a DevExpress
 * WinForms panel. LoadProperties copies account values into combo boxes, masked text boxes and a
 * DataTable of time frames, and it fills _TimeFrameDictionary through base-class helpers. The add,
 * edit, delete and clear handlers change that table and dictionary through HoursForm dialogs and
 * base helpers. ApplyProperties writes everything back. After each change, UpdateButtons and
 * GetIsReady recompute which controls are enabled and whether the page is ready, then raise a
 * change notification. GetNewRow and GetEditRow convert between grid rows and TimeFrame objects.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ObtaTia.UserLockLibrary.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount
{
    public class HoursSection : ProtectedAccountSectionBase
    {
        /// <summary>
        /// Set by LoadProperties when more than one account is passed in. UpdateButtons then
        /// disables the permission combo and the grid and shows the information label.
        /// </summary>
        private bool _MultiSelection;
        /// <summary>
        /// Item order matters: code elsewhere compares the selected index with 0, 1 and 2. Index 2
        /// disables the grid, index 1 switches the empty-grid message, and index 0 with no rows
        /// makes the page not ready.
        /// </summary>
        private string[] ExceptTimeFramesText = new string[] { Properties.Resources.Authorized, Properties.Resources.Denied, Properties.Resources.NotConfiguredPlu };
        private string[] ExpirationActionText = new string[] { Properties.Resources.DoNothing, Properties.Resources.LogoffSession, Properties.Resources.LockSession, Properties.Resources.NotDefined };
        public string[] ComboBoxText = new string[] { Properties.Resources.Disabled, Properties.Resources.Enabled, Properties.Resources.NotDefined };
        /// <summary>
        /// Holds the base readiness captured after a session text or combo change, so GetIsReady
        /// can combine it with the grid rule. It starts true, so an untouched panel does not block
        /// readiness.
        /// </summary>
        private bool _IsPanelSessionReady = true;
        /// <summary>
        /// One row per time frame. The column names added in the constructor are the keys that
        /// GetNewRow and GetEditRow read and write.
        /// </summary>
        private DataTable _DataTableTimeFrame = new DataTable("TimeFrame");
        /// <summary>
        /// Filled by InitDataGrid through a ref parameter, then shared by the add, edit, delete,
        /// clear and apply helpers. VerifDictionaryKey searches both its keys and its values.
        /// </summary>
        private Dictionary<ProtectedItem, ProtectedItem> _TimeFrameDictionary;
        private IContainer components;

        private ComboBoxEdit comboBoxEditTypePermission;
        private SimpleButton simpleButtonEditHours;
        private SimpleButton simpleButtonDeleteHours;
        private SimpleButton simpleButtonAddHours;
        private LabelControl labelControlOvertime;
        private DevExpress.XtraEditors.TextEdit textEditMaxSessionLength;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditActionOvertime;
        private DevExpress.XtraEditors.LabelControl labelLogoffSettingMin;
        private DevExpress.XtraEditors.TextEdit textEditLogoffSettingMin;
        private DevExpress.XtraEditors.LabelControl labelMaxSessionLength;
        private DevExpress.XtraGrid.GridControl gridControlHours;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTimeFrame;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEnd;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSunday;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnMonday;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTuesday;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnWednesday;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnThursday;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnFriday;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSaturday;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private System.Windows.Forms.BindingSource protectedAccountsBindingSource;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClearAllHours;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSessionTypes;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraEditors.LabelControl labelControlInformation;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBegin;
        private DevExpress.XtraEditors.TextEdit textEditMaxInactivity;
        private DevExpress.XtraEditors.LabelControl labelMaxInactivity;
        private DevExpress.XtraEditors.GroupControl groupControlSession;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditMaxSessionLength;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditMaxInactivity;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditLogoffSettingMin;
        private DevExpress.XtraEditors.LabelControl labelControlLogoffSettingMin;
        private DevExpress.XtraEditors.LabelControl labelControlMaxInactivity;
        private DevExpress.XtraEditors.LabelControl labelControlMaxSessionLength;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.PictureEdit pictureEditLogoffSettingMin;
        private PictureEdit pictureEditMaxInactivity;
        private PictureEdit pictureEditMaxSessionLength;
        private PictureEdit pictureEditActionOvertime;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.PanelControl panelGridView;

        public HoursSection() : base()
        {
            // Must run first, because the lines below set FieldName on grid columns that it
            // creates.
            InitializeComponent();

            #region Add Columns
            //Set the column fields
            _DataTableTimeFrame.Columns.Add("Begin");
            // These names must stay in step with the FieldName assignments below and with the keys
            // used in GetNewRow and GetEditRow. Renaming one means renaming all of them.
            _DataTableTimeFrame.Columns.Add("End");
            // The day columns are Boolean so that GetEditRow's (bool) casts succeed and the shared
            // check editor can show them.
            _DataTableTimeFrame.Columns.Add("Mo", Type.GetType("System.Boolean"));
            _DataTableTimeFrame.Columns.Add("Tu", Type.GetType("System.Boolean"));
            _DataTableTimeFrame.Columns.Add("We", Type.GetType("System.Boolean"));
            _DataTableTimeFrame.Columns.Add("Th", Type.GetType("System.Boolean"));
            _DataTableTimeFrame.Columns.Add("Fr", Type.GetType("System.Boolean"));
            _DataTableTimeFrame.Columns.Add("Sa", Type.GetType("System.Boolean"));
            _DataTableTimeFrame.Columns.Add("Su", Type.GetType("System.Boolean"));
            _DataTableTimeFrame.Columns.Add("SessionTypeText");
            // Stores the enum itself so that GetEditRow can write it back into the TimeFrame
            // constructor string with ToString.
            _DataTableTimeFrame.Columns.Add("SessionType", typeof(SessionType));
            gridColumnBegin.FieldName = "Begin";
            gridColumnEnd.FieldName = "End";
            gridColumnMonday.FieldName = "Mo";
            gridColumnTuesday.FieldName = "Tu";
            gridColumnWednesday.FieldName = "We";
            gridColumnThursday.FieldName = "Th";
            gridColumnFriday.FieldName = "Fr";
            gridColumnSaturday.FieldName = "Sa";
            gridColumnSunday.FieldName = "Su";
            gridColumnSessionTypes.FieldName = "SessionTypeText";
            gridColumn11.FieldName = "SessionType";

            // Stops users from hiding columns through the column menu.
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gridViewTimeFrame.Columns)
                col.OptionsColumn.AllowShowHide = false;
            #endregion

            #region Load ComboBoxs
            //Load ComboBoxs
            LoadComboBoxItems(this.comboBoxEditTypePermission, (object[])ExceptTimeFramesText);
            LoadComboBoxItems(this.comboBoxEditActionOvertime, (object[])ExpirationActionText);
            LoadComboBoxItems(this.comboBoxEditMaxSessionLength);
            LoadComboBoxItems(this.comboBoxEditMaxInactivity);

            // Replaces the three resource items added by the designer with two entries. Index 0
            // hides the minutes box and index 1 shows it (see
            // comboBoxEditLogoffSettingMin_SelectedIndexChanged).
            comboBoxEditLogoffSettingMin.Properties.Items.Clear();
            comboBoxEditLogoffSettingMin.Properties.Items.AddRange(
                new object[]{
                    Properties.Resources.NotDefined,
                    Properties.Resources.LimitedTo
                });
            // Leaves no selection until LoadProperties picks an index from the loaded value.
            comboBoxEditLogoffSettingMin.SelectedIndex = -1;
            #endregion

            // Starts without a border; UpdateButtons and the empty-grid draw handler add the
            // warning border when it applies.
            panelGridView.BorderStyle = BorderStyles.NoBorder;
        }

        /// <summary>
        /// propertyObject must be a List&lt;ProtectedAccount&gt; with at least one element. It is
        /// cast directly, and element 0 supplies the server, so an empty list throws.
        /// </summary>
        public override void LoadProperties(object propertyObject)
        {
            IList list = base.GetProtectedAccountIList(propertyObject);
            _MultiSelection = ((List<UserLockLibrary.ProtectedAccount>)propertyObject).Count > 1 ? true : false;

            #region Permission Hours
            //ComboBox
            base.InitComponent(list, this.comboBoxEditTypePermission, "ExceptTimeFramesNew");
            #endregion

            #region Action overtime
            //ComboBox
            base.InitComponent(list, this.comboBoxEditActionOvertime, "ExpirationActionNew");
            pictureEditActionOvertime.ToolTip = Properties.Resources.ActionOvertimeTooltip;
            #endregion

            #region MaxSessionLength
            //Fill text and combobox
            base.InitComponent(list, this.textEditMaxSessionLength, "MaxSessionLength");
            // The text box must be filled before this call, because ChangeSelectedIndex derives
            // the combo index from the text just loaded.
            comboBoxEditMaxSessionLength.SelectedIndex = base.ChangeSelectedIndex(this.textEditMaxSessionLength);
            pictureEditMaxSessionLength.ToolTip = Properties.Resources.MaxSessionLengthTooltip;
            #endregion

            #region MaxInactivity
            //Fill text and combobox
            base.InitComponent(list, this.textEditMaxInactivity, "MaxInactivity");
            comboBoxEditMaxInactivity.SelectedIndex = base.ChangeSelectedIndex(this.textEditMaxInactivity);
            pictureEditMaxInactivity.ToolTip = Properties.Resources.MaxInactivityTooltip;
            #endregion

            #region TimeCountdown
            //Fill text and combobox
            base.InitComponent(list, this.textEditLogoffSettingMin, "TimeCountdown");
            // Normalizes an empty value, "?" or a negative number to "-2". The || short-circuits,
            // so "?" never reaches Convert.ToInt32. Example: "-5" becomes "-2".
            if (string.IsNullOrEmpty(textEditLogoffSettingMin.Text) ||
                textEditLogoffSettingMin.Text == "?" ||
                Convert.ToInt32(textEditLogoffSettingMin.Text) < 0)
            {
                textEditLogoffSettingMin.Text = "-2";
            }
            // Collapses the base index onto the two-entry list: results 0 and 1 map to index 0,
            // and anything from 2 up maps to index 1.
            comboBoxEditLogoffSettingMin.SelectedIndex = base.ChangeSelectedIndex(this.textEditLogoffSettingMin) < 2 ? 0 : 1;
            pictureEditLogoffSettingMin.ToolTip = Properties.Resources.LogoffSettingMinTooltip;
            #endregion

            #region Initialize DataGrid

            // Must come before UpdateButtons, because the grid's row count drives the button
            // states and the readiness check.
            this.InitDataGrid((List<UserLockLibrary.ProtectedAccount>)propertyObject,
                "TimeFrames", ref _TimeFrameDictionary, _DataTableTimeFrame, gridControlHours);

            #endregion

            //Buttons
            this.UpdateButtons();

            //Online mode Read only
            UserLockServer userLockServer = ((List<UserLockLibrary.ProtectedAccount>)propertyObject)[0].UserLockServer;
            // The page becomes read-only on a backup server, or when the connection has the
            // read-only right but lacks the full protected-accounts right.
            if (userLockServer.ServerType == ServerMode.Backup || (userLockServer.Connection.IsAllowed(UserLockRights.ProtectedAccountsRO) && !userLockServer.Connection.IsAllowed(UserLockRights.ProtectedAccounts)))
                this.DisabledControls();
        }

        public override void ApplyProperties(object propertyObject)
        {
            IList list = base.GetProtectedAccountIList(propertyObject);

            // Both settings are written when either combo is enabled. With several accounts
            // selected, the permission combo is disabled, but the overtime combo may still be
            // enabled.
            if (comboBoxEditTypePermission.Enabled || comboBoxEditActionOvertime.Enabled)
            {
                base.ApplyComponent(list, comboBoxEditTypePermission, "ExceptTimeFramesNew");
                base.ApplyComponent(list, comboBoxEditActionOvertime, "ExpirationActionNew");
            }

            //MaxSessionLength
            base.ApplyComponent(list, comboBoxEditMaxSessionLength, textEditMaxSessionLength, "MaxSessionLength");

            //MaxInactivity
            base.ApplyComponent(list, comboBoxEditMaxInactivity, textEditMaxInactivity, "MaxInactivity");

            //LogoffSetting
            foreach (UserLockLibrary.ProtectedAccount item in list)
                item.TimeCountdown = Convert.ToInt32(textEditLogoffSettingMin.Text);

            // Passes a fresh TimeFrame instance, as the add, delete and clear helpers do.
            this.ApplyDataGrid((List<UserLockLibrary.ProtectedAccount>)propertyObject, "TimeFrames", _TimeFrameDictionary, new TimeFrame());
        }

        /// <summary>
        /// Wired to the permission and overtime combos. A permission change refreshes the grid so
        /// the empty-grid message and border repaint for the new index.
        /// </summary>
        private void OnChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ComboBoxEdit;
            if (comboBox != null && comboBox == comboBoxEditTypePermission)
            {
                GridView view = gridViewTimeFrame;
                view.GridControl.Refresh();
            }

            this.IsModified = true;
            UpdateButtons();
        }

        public override void textEdit_OnChanged(object sender, EventArgs e)
        {
            base.textEdit_OnChanged(sender, e);
            // Captures the base validation result before GetIsReady overwrites base.IsReady with
            // the combined result.
            _IsPanelSessionReady = base.IsReady;
            GetIsReady();
        }

        public override void comboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            base.comboBoxEdit_SelectedIndexChanged(sender, e);

            ComboBoxEdit combobox = sender as ComboBoxEdit;
            // Finds the unit label by naming convention. For example, "comboBoxEditMaxInactivity"
            // becomes "labelMaxInactivity", which is looked up among the combo's parent's
            // controls. Renaming either control breaks the lookup, and a missing label makes the
            // next line throw.
            LabelControl label = combobox.Parent.Controls["label" + combobox.Name.Replace("comboBoxEdit", "")] as LabelControl;

            //show label when combobox diferent of (disabled or enable)
            label.Visible = combobox.SelectedIndex > 1;

            _IsPanelSessionReady = base.IsReady;
            GetIsReady();
        }

        private void comboBoxEditLogoffSettingMin_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 hides the minutes box and its label; index 1 shows them.
            textEditLogoffSettingMin.Visible = comboBoxEditLogoffSettingMin.SelectedIndex > 0;
            labelLogoffSettingMin.Visible = comboBoxEditLogoffSettingMin.SelectedIndex > 0;
            if (!textEditLogoffSettingMin.Visible)
            {
                // A hidden box stores "-2", so ApplyProperties still gets a number. Switching to
                // index 1 turns that "-2" into an empty box the user must fill.
                textEditLogoffSettingMin.Text = "-2";
            }
            else if (Convert.ToInt32(textEditLogoffSettingMin.Text) < 0)
            {
                textEditLogoffSettingMin.Text = string.Empty;
            }

            List<Control> listControl = new List<Control>();
            listControl.Add(labelControlLogoffSettingMin);
            listControl.Add(labelLogoffSettingMin);
            // Lets the base restyle the minutes box together with both of its labels.
            base.ChangeColor(textEditLogoffSettingMin, listControl.ToArray());

            // Ready when the combo is at index 0, or when the text is a whole number above zero.
            // Example: "0" is not ready and "15" is.
            base.IsReady = comboBoxEditLogoffSettingMin.SelectedIndex == 0 ||
                     (!string.IsNullOrWhiteSpace(textEditLogoffSettingMin.Text) &&
                      System.Convert.ToInt32(textEditLogoffSettingMin.Text) > 0);
            base.IsModified = true;
        }

        /// <summary>
        /// Draws a message in the empty grid unless the permission index is 2. Index 1 uses the
        /// denied text, and index 0 also adds the coloured border. With no rows at index 1, the
        /// border is left as it was.
        /// </summary>
        private void gridView_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
        {
            GridView view = (GridView)sender;
            //Without row and enabled of grid
            if (view.RowCount == 0 && comboBoxEditTypePermission.SelectedIndex != 2)
            {
                //Draw the empty message
                StringFormat centeredStringFormat = new StringFormat();
                // The chained assignment centres the text both horizontally and vertically.
                centeredStringFormat.Alignment =
                centeredStringFormat.LineAlignment = StringAlignment.Center;
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                string msg = Properties.Resources.GridViewEmpty;
                if (comboBoxEditTypePermission.SelectedIndex == 1)
                    msg = Properties.Resources.GridViewEmptyDenied;

                e.Graphics.DrawString(msg, e.Appearance.Font,
                new SolidBrush(Color.FromArgb(215, 87, 52)),
                new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height), centeredStringFormat);

                //Change color border
                if (comboBoxEditTypePermission.SelectedIndex == 0)
                {
                    //Add border panel
                    panelGridView.Appearance.BorderColor = Color.FromArgb(215, 87, 52);
                    panelGridView.BorderStyle = BorderStyles.Simple;
                }
            }
            else
                panelGridView.BorderStyle = BorderStyles.NoBorder;
        }

        /// <summary>
        /// Not ready when permission index 0 has no rows or the session panel is not ready.
        /// Otherwise readiness mirrors IsModified, so an unchanged page is never ready. The
        /// notification is raised in every case.
        /// </summary>
        private void GetIsReady()
        {
            //Verify if is ready and if grid requires at least one row
            if ((comboBoxEditTypePermission.SelectedIndex == 0 && gridViewTimeFrame.RowCount == 0) || !_IsPanelSessionReady)
            {
                base.IsReady = false;
            }
            else
            {
                base.IsReady = base.IsModified;
            }

            base.TriggerChangeNotification();
        }

        #region Button events Action

        /// <summary>
        /// On OK, the base helper adds the dialog's time frame to both the table and the
        /// dictionary.
        /// </summary>
        private void simpleButtonAddHours_Click(object sender, EventArgs e)
        {
            HoursForm hoursForm = new HoursForm();
            if (hoursForm.ShowDialog() == DialogResult.OK)
            {
                base.SetAddButtonEdit(hoursForm.TimeFrameHour, _DataTableTimeFrame, _TimeFrameDictionary, new TimeFrame());
            }
        }

        private void simpleButtonDeleteHours_Click(object sender, EventArgs e)
        {
            this.DeleteProtectedItem(gridViewTimeFrame, _TimeFrameDictionary, new TimeFrame(), _DataTableTimeFrame);
        }

        private void simpleButtonClearAllHours_Click(object sender, EventArgs e)
        {
            base.ClearAllProtectedItem(_TimeFrameDictionary, _DataTableTimeFrame, new TimeFrame());
        }

        /// <summary>
        /// Routes the Delete key to the delete handler. The sender is then the grid control, not
        /// the button.
        /// </summary>
        private void gridControlHours_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                simpleButtonDeleteHours_Click(sender, e);
        }

        /// <summary>
        /// Also wired to the grid's DoubleClick. With no selection, the method returns before
        /// UpdateButtons.
        /// </summary>
        private void simpleButtonEditHours_Click(object sender, EventArgs e)
        {
            int[] selectedRowHandles = gridViewTimeFrame.GetSelectedRows();

            //MultiEdit
            if (selectedRowHandles.Length > 1)
            {
                base.MultipleEditProtectedItem(selectedRowHandles, typeof(TimeFrame), _TimeFrameDictionary, gridViewTimeFrame);
            }
            //Select one Edit
            else if (selectedRowHandles.Length > 0)
            {
                DataRow row = gridViewTimeFrame.GetDataRow(selectedRowHandles[0]);
                // GetEditRow builds a new object on each call. One copy is kept as the reference
                // and a separate one seeds the dialog, so edits in the dialog never touch the
                // reference.
                TimeFrame currProtectedItem = (TimeFrame)GetEditRow(row, typeof(TimeFrame));
                HoursForm hoursForm = new HoursForm((TimeFrame)GetEditRow(row, typeof(TimeFrame)));
                if (hoursForm.ShowDialog() == DialogResult.OK)
                {
                    this.SetUpdateButtonEdit(currProtectedItem, hoursForm.TimeFrameHour, row, _TimeFrameDictionary);
                }
            }
            else
                return;

            UpdateButtons();
        }

        private void gridViewTimeFrame_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            UpdateButtons();
        }

        #endregion

        #region Make Protected Item

        /// <summary>
        /// Returns the dictionary entry that matches the update, skipping the entry whose key
        /// equals protectedItemRef (the item being edited). A key matches on begin, end and days; a
        /// value matches on its own begin and end plus the key's days. Session types must be equal,
        /// or the update's SessionTypes must be 0, which matches any. Returns null when nothing
        /// matches or the update is not a TimeFrame.
        /// </summary>
        public override ProtectedItem VerifDictionaryKey(ProtectedItem protectedItemRef, ProtectedItem protectedItemUpdate, Dictionary<ProtectedItem, ProtectedItem> protectedItemDictionary)
        {
            foreach (KeyValuePair<ProtectedItem, ProtectedItem> keyValue in protectedItemDictionary)
            {
                if (protectedItemRef == null || !keyValue.Key.IsEqual(protectedItemRef))
                {
                    if (protectedItemUpdate.GetType() == typeof(TimeFrame))
                    {
                        TimeFrame key = keyValue.Key as TimeFrame;
                        TimeFrame value = keyValue.Value as TimeFrame;

                        if (key.MinutesFrom == ((TimeFrame)protectedItemUpdate).MinutesFrom &&
                            key.MinutesTo == ((TimeFrame)protectedItemUpdate).MinutesTo &&
                            key.DaysOfWeek == ((TimeFrame)protectedItemUpdate).DaysOfWeek)
                        {
                            // Example: a key of 480–1020 with the same days, and an update with
                            // SessionTypes 0, returns that key.
                            if (key.SessionTypes == ((TimeFrame)protectedItemUpdate).SessionTypes ||
                                ((TimeFrame)protectedItemUpdate).SessionTypes == 0)
                                return keyValue.Key;
                        }

                        if (value != null &&
                            value.MinutesFrom == ((TimeFrame)protectedItemUpdate).MinutesFrom &&
                            value.MinutesTo == ((TimeFrame)protectedItemUpdate).MinutesTo &&
                            key.DaysOfWeek == ((TimeFrame)protectedItemUpdate).DaysOfWeek)
                        {
                            if (key.SessionTypes == ((TimeFrame)protectedItemUpdate).SessionTypes ||
                                ((TimeFrame)protectedItemUpdate).SessionTypes == 0)
                                return keyValue.Value;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Fills a row from a TimeFrame. Minutes are added to today's date and shown in the current
        /// culture's short-time format. In an en-US culture, 540 shows as "9:00 AM", and 1440 rolls
        /// over and shows as "12:00 AM".
        /// </summary>
        public override DataRow GetNewRow(ProtectedItem protectedItem, DataRow dataRow)
        {
            if (protectedItem.GetType() == typeof(TimeFrame))
            {
                dataRow["Begin"] = (DateTime.Today + new TimeSpan(0, ((TimeFrame)protectedItem).MinutesFrom, 0)).ToString("t");
                dataRow["End"] = (DateTime.Today + new TimeSpan(0, ((TimeFrame)protectedItem).MinutesTo, 0)).ToString("t");
                dataRow["Mo"] = (((TimeFrame)protectedItem).DaysOfWeek & TimeFrame.WeekDays.Monday) == TimeFrame.WeekDays.Monday;
                // Dividing the masked value by its flag gives 1 when the day is set and 0
                // otherwise, the same result as the Monday equality test.
                dataRow["Tu"] = (int)(((TimeFrame)protectedItem).DaysOfWeek & TimeFrame.WeekDays.Tuesday) / (int)TimeFrame.WeekDays.Tuesday == 1;
                dataRow["We"] = (int)(((TimeFrame)protectedItem).DaysOfWeek & TimeFrame.WeekDays.Wednesday) / (int)TimeFrame.WeekDays.Wednesday == 1;
                dataRow["Th"] = (int)(((TimeFrame)protectedItem).DaysOfWeek & TimeFrame.WeekDays.Thursday) / (int)TimeFrame.WeekDays.Thursday == 1;
                dataRow["Fr"] = (int)(((TimeFrame)protectedItem).DaysOfWeek & TimeFrame.WeekDays.Friday) / (int)TimeFrame.WeekDays.Friday == 1;
                dataRow["Sa"] = (int)(((TimeFrame)protectedItem).DaysOfWeek & TimeFrame.WeekDays.Saturday) / (int)TimeFrame.WeekDays.Saturday == 1;
                dataRow["Su"] = (int)(((TimeFrame)protectedItem).DaysOfWeek & TimeFrame.WeekDays.Sunday) / (int)TimeFrame.WeekDays.Sunday == 1;
            }
            // The session-type fields are set for any item type, not just TimeFrame.
            dataRow["SessionType"] = protectedItem.SessionTypes;
            dataRow["SessionTypeText"] = EnumTranlater.Translate(protectedItem.SessionTypes);
            return dataRow;
        }

        /// <summary>
        /// The inverse of GetNewRow. Begin and End are parsed back to minutes with the current
        /// culture, so the round trip relies on the same culture that formatted them. Text that
        /// cannot be parsed gives "0". The day booleans are ORed into flags and narrowed to a byte,
        /// then the parts are joined as "from:to:days:sessiontype". A DBNull day value makes the
        /// (bool) cast throw, and any type other than TimeFrame yields null.
        /// </summary>
        public override ProtectedItem GetEditRow(DataRow dataRow, Type type)
        {
            ProtectedItem protectedItem = null;
            switch (type.Name)
            {
                case "TimeFrame":
                    DateTime date;
                    string strMinutesFrom = "0";
                    string strMinutesTo = "0";
                    if (DateTime.TryParse(dataRow["Begin"].ToString(), out date)) strMinutesFrom = date.TimeOfDay.TotalMinutes.ToString();
                    if (DateTime.TryParse(dataRow["End"].ToString(), out date)) strMinutesTo = date.TimeOfDay.TotalMinutes.ToString();
                    byte daysOfWeek = (byte)(
                            ((bool)dataRow["Mo"] ? TimeFrame.WeekDays.Monday : 0) |
                            ((bool)dataRow["Tu"] ? TimeFrame.WeekDays.Tuesday : 0) |
                            ((bool)dataRow["We"] ? TimeFrame.WeekDays.Wednesday : 0) |
                            ((bool)dataRow["Th"] ? TimeFrame.WeekDays.Thursday : 0) |
                            ((bool)dataRow["Fr"] ? TimeFrame.WeekDays.Friday : 0) |
                            ((bool)dataRow["Sa"] ? TimeFrame.WeekDays.Saturday : 0) |
                            ((bool)dataRow["Su"] ? TimeFrame.WeekDays.Sunday : 0));

                    protectedItem = new TimeFrame(
                        string.Format("{0}:{1}:{2}:{3}", strMinutesFrom, strMinutesTo, daysOfWeek,
                            dataRow["SessionType"].ToString()));
                    break;
            }
            return protectedItem;
        }

        #endregion

        /// <summary>
        /// Update Buttons
        /// </summary>
        public override void UpdateButtons()
        {
            // Sizing the label to the section's width lets vertical autosize wrap the text. This
            // method only ever shows the label, never hides it.
            labelControlInformation.AutoSizeMode = LabelAutoSizeMode.Vertical;
            labelControlInformation.Width = this.Width;
            labelControlInformation.Text = Properties.Resources.MultiSelectionControls;
            if (_MultiSelection) labelControlInformation.Visible = true;

            comboBoxEditTypePermission.Enabled = !_MultiSelection;
            // An index of -1 also passes the < 2 test, so the grid is enabled before any
            // permission is selected.
            gridControlHours.Enabled = comboBoxEditTypePermission.SelectedIndex < 2 && !_MultiSelection;
            simpleButtonAddHours.Enabled = gridControlHours.Enabled;
            simpleButtonDeleteHours.Enabled = (gridViewTimeFrame.SelectedRowsCount != 0 && gridControlHours.Enabled);
            simpleButtonClearAllHours.Enabled = (gridViewTimeFrame.RowCount > 0 && gridControlHours.Enabled);
            simpleButtonEditHours.Enabled = (gridViewTimeFrame.SelectedRowsCount != 0 && gridControlHours.Enabled);

            // Does not depend on multi-selection, unlike the permission combo and the grid.
            comboBoxEditActionOvertime.Enabled = comboBoxEditTypePermission.SelectedIndex < 2;

            if (gridViewTimeFrame.RowCount == 0 && comboBoxEditTypePermission.SelectedIndex == 0)
            {
                //Add border panel
                panelGridView.Appearance.BorderColor = Color.FromArgb(215, 87, 52);
                panelGridView.BorderStyle = BorderStyles.Simple;
            }
            else
                panelGridView.BorderStyle = BorderStyles.NoBorder;

            // Every button refresh also recomputes readiness and raises the change notification.
            GetIsReady();
        }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from localized resources and wires the handlers. The session combos go
        /// to comboBoxEdit_SelectedIndexChanged, the text boxes to textEdit_OnChanged, and the
        /// permission and overtime combos to OnChanged. The grid's DoubleClick goes to the edit
        /// handler and its KeyUp to the Delete-key handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HoursSection));
            this.groupControlSession = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxEditLogoffSettingMin = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditMaxInactivity = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditMaxSessionLength = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelMaxInactivity = new DevExpress.XtraEditors.LabelControl();
            this.textEditLogoffSettingMin = new DevExpress.XtraEditors.TextEdit();
            this.textEditMaxInactivity = new DevExpress.XtraEditors.TextEdit();
            this.labelLogoffSettingMin = new DevExpress.XtraEditors.LabelControl();
            this.labelControlLogoffSettingMin = new DevExpress.XtraEditors.LabelControl();
            this.labelControlMaxSessionLength = new DevExpress.XtraEditors.LabelControl();
            this.labelMaxSessionLength = new DevExpress.XtraEditors.LabelControl();
            this.textEditMaxSessionLength = new DevExpress.XtraEditors.TextEdit();
            this.labelControlMaxInactivity = new DevExpress.XtraEditors.LabelControl();
            this.pictureEditMaxSessionLength = new DevExpress.XtraEditors.PictureEdit();
            this.pictureEditMaxInactivity = new DevExpress.XtraEditors.PictureEdit();
            this.pictureEditLogoffSettingMin = new DevExpress.XtraEditors.PictureEdit();
            this.gridControlHours = new DevExpress.XtraGrid.GridControl();
            this.protectedAccountsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewTimeFrame = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnBegin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnEnd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnMonday = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnTuesday = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnWednesday = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnThursday = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnFriday = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSaturday = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSunday = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSessionTypes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControlOvertime = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditActionOvertime = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButtonClearAllHours = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonEditHours = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDeleteHours = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAddHours = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEditTypePermission = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlInformation = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureEditActionOvertime = new DevExpress.XtraEditors.PictureEdit();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panelGridView = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlSession)).BeginInit();
            this.groupControlSession.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLogoffSettingMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMaxInactivity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMaxSessionLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLogoffSettingMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMaxInactivity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMaxSessionLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditMaxSessionLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditMaxInactivity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLogoffSettingMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.protectedAccountsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTimeFrame)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditActionOvertime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditTypePermission.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditActionOvertime.Properties)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelGridView)).BeginInit();
            this.panelGridView.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupControlSession
            // 
            resources.ApplyResources(this.groupControlSession, "groupControlSession");
            this.groupControlSession.Controls.Add(this.tableLayoutPanel2);
            this.groupControlSession.Name = "groupControlSession";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.comboBoxEditLogoffSettingMin, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxEditMaxInactivity, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxEditMaxSessionLength, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelMaxInactivity, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.textEditLogoffSettingMin, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.textEditMaxInactivity, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.labelLogoffSettingMin, 4, 2);
            this.tableLayoutPanel2.Controls.Add(this.labelControlLogoffSettingMin, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.labelControlMaxSessionLength, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelMaxSessionLength, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.textEditMaxSessionLength, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelControlMaxInactivity, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.pictureEditMaxSessionLength, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.pictureEditMaxInactivity, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.pictureEditLogoffSettingMin, 0, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // comboBoxEditLogoffSettingMin
            // 
            resources.ApplyResources(this.comboBoxEditLogoffSettingMin, "comboBoxEditLogoffSettingMin");
            this.comboBoxEditLogoffSettingMin.Name = "comboBoxEditLogoffSettingMin";
            this.comboBoxEditLogoffSettingMin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditLogoffSettingMin.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.comboBoxEditLogoffSettingMin.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditLogoffSettingMin.Properties.Items"),
            resources.GetString("comboBoxEditLogoffSettingMin.Properties.Items1"),
            resources.GetString("comboBoxEditLogoffSettingMin.Properties.Items2")});
            this.comboBoxEditLogoffSettingMin.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditLogoffSettingMin.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditLogoffSettingMin_SelectedIndexChanged);
            // 
            // comboBoxEditMaxInactivity
            // 
            resources.ApplyResources(this.comboBoxEditMaxInactivity, "comboBoxEditMaxInactivity");
            this.comboBoxEditMaxInactivity.Name = "comboBoxEditMaxInactivity";
            this.comboBoxEditMaxInactivity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditMaxInactivity.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.comboBoxEditMaxInactivity.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditMaxInactivity.Properties.Items"),
            resources.GetString("comboBoxEditMaxInactivity.Properties.Items1"),
            resources.GetString("comboBoxEditMaxInactivity.Properties.Items2")});
            this.comboBoxEditMaxInactivity.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditMaxInactivity.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit_SelectedIndexChanged);
            // 
            // comboBoxEditMaxSessionLength
            // 
            resources.ApplyResources(this.comboBoxEditMaxSessionLength, "comboBoxEditMaxSessionLength");
            this.comboBoxEditMaxSessionLength.Name = "comboBoxEditMaxSessionLength";
            this.comboBoxEditMaxSessionLength.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditMaxSessionLength.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.comboBoxEditMaxSessionLength.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditMaxSessionLength.Properties.Items"),
            resources.GetString("comboBoxEditMaxSessionLength.Properties.Items1"),
            resources.GetString("comboBoxEditMaxSessionLength.Properties.Items2")});
            this.comboBoxEditMaxSessionLength.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditMaxSessionLength.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit_SelectedIndexChanged);
            // 
            // labelMaxInactivity
            // 
            resources.ApplyResources(this.labelMaxInactivity, "labelMaxInactivity");
            this.labelMaxInactivity.Name = "labelMaxInactivity";
            // 
            // textEditLogoffSettingMin
            // 
            resources.ApplyResources(this.textEditLogoffSettingMin, "textEditLogoffSettingMin");
            this.textEditLogoffSettingMin.Name = "textEditLogoffSettingMin";
            this.textEditLogoffSettingMin.Properties.Mask.EditMask = resources.GetString("textEditLogoffSettingMin.Properties.Mask.EditMask");
            this.textEditLogoffSettingMin.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditLogoffSettingMin.Properties.Mask.MaskType")));
            this.textEditLogoffSettingMin.Properties.NullValuePrompt = resources.GetString("textEditLogoffSettingMin.Properties.NullValuePrompt");
            this.textEditLogoffSettingMin.EditValueChanged += new System.EventHandler(this.textEdit_OnChanged);
            // 
            // textEditMaxInactivity
            // 
            resources.ApplyResources(this.textEditMaxInactivity, "textEditMaxInactivity");
            this.textEditMaxInactivity.Name = "textEditMaxInactivity";
            this.textEditMaxInactivity.Properties.Mask.EditMask = resources.GetString("textEditMaxInactivity.Properties.Mask.EditMask");
            this.textEditMaxInactivity.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditMaxInactivity.Properties.Mask.MaskType")));
            this.textEditMaxInactivity.Properties.NullValuePrompt = resources.GetString("textEditMaxInactivity.Properties.NullValuePrompt");
            this.textEditMaxInactivity.EditValueChanged += new System.EventHandler(this.textEdit_OnChanged);
            // 
            // labelLogoffSettingMin
            // 
            resources.ApplyResources(this.labelLogoffSettingMin, "labelLogoffSettingMin");
            this.labelLogoffSettingMin.Name = "labelLogoffSettingMin";
            // 
            // labelControlLogoffSettingMin
            // 
            resources.ApplyResources(this.labelControlLogoffSettingMin, "labelControlLogoffSettingMin");
            this.labelControlLogoffSettingMin.Name = "labelControlLogoffSettingMin";
            // 
            // labelControlMaxSessionLength
            // 
            resources.ApplyResources(this.labelControlMaxSessionLength, "labelControlMaxSessionLength");
            this.labelControlMaxSessionLength.Name = "labelControlMaxSessionLength";
            // 
            // labelMaxSessionLength
            // 
            resources.ApplyResources(this.labelMaxSessionLength, "labelMaxSessionLength");
            this.labelMaxSessionLength.Name = "labelMaxSessionLength";
            // 
            // textEditMaxSessionLength
            // 
            resources.ApplyResources(this.textEditMaxSessionLength, "textEditMaxSessionLength");
            this.textEditMaxSessionLength.Name = "textEditMaxSessionLength";
            this.textEditMaxSessionLength.Properties.Mask.EditMask = resources.GetString("textEditMaxSessionLength.Properties.Mask.EditMask");
            this.textEditMaxSessionLength.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditMaxSessionLength.Properties.Mask.MaskType")));
            this.textEditMaxSessionLength.Properties.NullValuePrompt = resources.GetString("textEditMaxSessionLength.Properties.NullValuePrompt");
            this.textEditMaxSessionLength.EditValueChanged += new System.EventHandler(this.textEdit_OnChanged);
            // 
            // labelControlMaxInactivity
            // 
            resources.ApplyResources(this.labelControlMaxInactivity, "labelControlMaxInactivity");
            this.labelControlMaxInactivity.Name = "labelControlMaxInactivity";
            // 
            // pictureEditMaxSessionLength
            // 
            resources.ApplyResources(this.pictureEditMaxSessionLength, "pictureEditMaxSessionLength");
            this.pictureEditMaxSessionLength.Cursor = System.Windows.Forms.Cursors.Help;
            this.pictureEditMaxSessionLength.EditValue = global::ObtaTia.UserLockLibrary.Properties.Resources.help_icon_2;
            this.pictureEditMaxSessionLength.Name = "pictureEditMaxSessionLength";
            this.pictureEditMaxSessionLength.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditMaxSessionLength.Properties.Appearance.BackColor")));
            this.pictureEditMaxSessionLength.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditMaxSessionLength.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // pictureEditMaxInactivity
            // 
            resources.ApplyResources(this.pictureEditMaxInactivity, "pictureEditMaxInactivity");
            this.pictureEditMaxInactivity.Cursor = System.Windows.Forms.Cursors.Help;
            this.pictureEditMaxInactivity.Name = "pictureEditMaxInactivity";
            this.pictureEditMaxInactivity.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditMaxInactivity.Properties.Appearance.BackColor")));
            this.pictureEditMaxInactivity.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditMaxInactivity.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // pictureEditLogoffSettingMin
            // 
            resources.ApplyResources(this.pictureEditLogoffSettingMin, "pictureEditLogoffSettingMin");
            this.pictureEditLogoffSettingMin.Cursor = System.Windows.Forms.Cursors.Help;
            this.pictureEditLogoffSettingMin.Name = "pictureEditLogoffSettingMin";
            this.pictureEditLogoffSettingMin.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditLogoffSettingMin.Properties.Appearance.BackColor")));
            this.pictureEditLogoffSettingMin.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditLogoffSettingMin.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // gridControlHours
            // 
            resources.ApplyResources(this.gridControlHours, "gridControlHours");
            this.gridControlHours.DataSource = this.protectedAccountsBindingSource;
            this.gridControlHours.MainView = this.gridViewTimeFrame;
            this.gridControlHours.Name = "gridControlHours";
            this.gridControlHours.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridControlHours.TabStop = false;
            this.gridControlHours.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTimeFrame,
            this.gridView2});
            this.gridControlHours.DoubleClick += new System.EventHandler(this.simpleButtonEditHours_Click);
            this.gridControlHours.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridControlHours_KeyUp);
            // 
            // gridViewTimeFrame
            // 
            this.gridViewTimeFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.gridViewTimeFrame.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnBegin,
            this.gridColumnEnd,
            this.gridColumnMonday,
            this.gridColumnTuesday,
            this.gridColumnWednesday,
            this.gridColumnThursday,
            this.gridColumnFriday,
            this.gridColumnSaturday,
            this.gridColumnSunday,
            this.gridColumnSessionTypes,
            this.gridColumn11});
            this.gridViewTimeFrame.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewTimeFrame.GridControl = this.gridControlHours;
            this.gridViewTimeFrame.Name = "gridViewTimeFrame";
            this.gridViewTimeFrame.OptionsBehavior.Editable = false;
            this.gridViewTimeFrame.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewTimeFrame.OptionsCustomization.AllowFilter = false;
            this.gridViewTimeFrame.OptionsCustomization.AllowGroup = false;
            this.gridViewTimeFrame.OptionsCustomization.AllowSort = false;
            this.gridViewTimeFrame.OptionsDetail.ShowDetailTabs = false;
            this.gridViewTimeFrame.OptionsLayout.Columns.AddNewColumns = false;
            this.gridViewTimeFrame.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewTimeFrame.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewTimeFrame.OptionsSelection.MultiSelect = true;
            this.gridViewTimeFrame.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewTimeFrame.OptionsView.ColumnAutoWidth = false;
            this.gridViewTimeFrame.OptionsView.ShowDetailButtons = false;
            this.gridViewTimeFrame.OptionsView.ShowGroupPanel = false;
            this.gridViewTimeFrame.OptionsView.ShowIndicator = false;
            this.gridViewTimeFrame.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewTimeFrame_SelectionChanged);
            this.gridViewTimeFrame.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridView_CustomDrawEmptyForeground);
            // 
            // gridColumnBegin
            // 
            resources.ApplyResources(this.gridColumnBegin, "gridColumnBegin");
            this.gridColumnBegin.FieldName = "Begin";
            this.gridColumnBegin.Name = "gridColumnBegin";
            // 
            // gridColumnEnd
            // 
            resources.ApplyResources(this.gridColumnEnd, "gridColumnEnd");
            this.gridColumnEnd.FieldName = "End";
            this.gridColumnEnd.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.Value;
            this.gridColumnEnd.Name = "gridColumnEnd";
            // 
            // gridColumnMonday
            // 
            resources.ApplyResources(this.gridColumnMonday, "gridColumnMonday");
            this.gridColumnMonday.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumnMonday.Name = "gridColumnMonday";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // gridColumnTuesday
            // 
            resources.ApplyResources(this.gridColumnTuesday, "gridColumnTuesday");
            this.gridColumnTuesday.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumnTuesday.Name = "gridColumnTuesday";
            // 
            // gridColumnWednesday
            // 
            resources.ApplyResources(this.gridColumnWednesday, "gridColumnWednesday");
            this.gridColumnWednesday.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumnWednesday.Name = "gridColumnWednesday";
            // 
            // gridColumnThursday
            // 
            resources.ApplyResources(this.gridColumnThursday, "gridColumnThursday");
            this.gridColumnThursday.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumnThursday.Name = "gridColumnThursday";
            // 
            // gridColumnFriday
            // 
            resources.ApplyResources(this.gridColumnFriday, "gridColumnFriday");
            this.gridColumnFriday.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumnFriday.Name = "gridColumnFriday";
            // 
            // gridColumnSaturday
            // 
            resources.ApplyResources(this.gridColumnSaturday, "gridColumnSaturday");
            this.gridColumnSaturday.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumnSaturday.Name = "gridColumnSaturday";
            // 
            // gridColumnSunday
            // 
            resources.ApplyResources(this.gridColumnSunday, "gridColumnSunday");
            this.gridColumnSunday.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumnSunday.FieldName = "Su";
            this.gridColumnSunday.Name = "gridColumnSunday";
            this.gridColumnSunday.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnSunday.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnSessionTypes
            // 
            resources.ApplyResources(this.gridColumnSessionTypes, "gridColumnSessionTypes");
            this.gridColumnSessionTypes.FieldName = "SessionTypeText";
            this.gridColumnSessionTypes.Name = "gridColumnSessionTypes";
            // 
            // gridColumn11
            // 
            resources.ApplyResources(this.gridColumn11, "gridColumn11");
            this.gridColumn11.FieldName = "SessionType";
            this.gridColumn11.Name = "gridColumn11";
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridControlHours;
            this.gridView2.Name = "gridView2";
            // 
            // labelControlOvertime
            // 
            resources.ApplyResources(this.labelControlOvertime, "labelControlOvertime");
            this.labelControlOvertime.Name = "labelControlOvertime";
            // 
            // comboBoxEditActionOvertime
            // 
            resources.ApplyResources(this.comboBoxEditActionOvertime, "comboBoxEditActionOvertime");
            this.comboBoxEditActionOvertime.Name = "comboBoxEditActionOvertime";
            this.comboBoxEditActionOvertime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditActionOvertime.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.comboBoxEditActionOvertime.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditActionOvertime.Properties.Items"),
            resources.GetString("comboBoxEditActionOvertime.Properties.Items1"),
            resources.GetString("comboBoxEditActionOvertime.Properties.Items2")});
            this.comboBoxEditActionOvertime.Properties.NullValuePrompt = resources.GetString("comboBoxEditActionOvertime.Properties.NullValuePrompt");
            this.comboBoxEditActionOvertime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditActionOvertime.SelectedIndexChanged += new System.EventHandler(this.OnChanged);
            // 
            // simpleButtonClearAllHours
            // 
            resources.ApplyResources(this.simpleButtonClearAllHours, "simpleButtonClearAllHours");
            this.simpleButtonClearAllHours.Name = "simpleButtonClearAllHours";
            this.simpleButtonClearAllHours.Click += new System.EventHandler(this.simpleButtonClearAllHours_Click);
            // 
            // simpleButtonEditHours
            // 
            resources.ApplyResources(this.simpleButtonEditHours, "simpleButtonEditHours");
            this.simpleButtonEditHours.Name = "simpleButtonEditHours";
            this.simpleButtonEditHours.Click += new System.EventHandler(this.simpleButtonEditHours_Click);
            // 
            // simpleButtonDeleteHours
            // 
            resources.ApplyResources(this.simpleButtonDeleteHours, "simpleButtonDeleteHours");
            this.simpleButtonDeleteHours.Name = "simpleButtonDeleteHours";
            this.simpleButtonDeleteHours.Click += new System.EventHandler(this.simpleButtonDeleteHours_Click);
            // 
            // simpleButtonAddHours
            // 
            resources.ApplyResources(this.simpleButtonAddHours, "simpleButtonAddHours");
            this.simpleButtonAddHours.Name = "simpleButtonAddHours";
            this.simpleButtonAddHours.Click += new System.EventHandler(this.simpleButtonAddHours_Click);
            // 
            // comboBoxEditTypePermission
            // 
            resources.ApplyResources(this.comboBoxEditTypePermission, "comboBoxEditTypePermission");
            this.comboBoxEditTypePermission.Name = "comboBoxEditTypePermission";
            this.comboBoxEditTypePermission.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditTypePermission.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.comboBoxEditTypePermission.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditTypePermission.Properties.Items"),
            resources.GetString("comboBoxEditTypePermission.Properties.Items1")});
            this.comboBoxEditTypePermission.Properties.NullValuePrompt = resources.GetString("comboBoxEditTypePermission.Properties.NullValuePrompt");
            this.comboBoxEditTypePermission.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditTypePermission.SelectedIndexChanged += new System.EventHandler(this.OnChanged);
            // 
            // labelControlInformation
            // 
            this.labelControlInformation.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlInformation.Appearance.Font")));
            resources.ApplyResources(this.labelControlInformation, "labelControlInformation");
            this.labelControlInformation.Name = "labelControlInformation";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelControlOvertime, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxEditActionOvertime, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureEditActionOvertime, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pictureEditActionOvertime
            // 
            resources.ApplyResources(this.pictureEditActionOvertime, "pictureEditActionOvertime");
            this.pictureEditActionOvertime.Cursor = System.Windows.Forms.Cursors.Help;
            this.pictureEditActionOvertime.EditValue = global::ObtaTia.UserLockLibrary.Properties.Resources.help_icon_2;
            this.pictureEditActionOvertime.Name = "pictureEditActionOvertime";
            this.pictureEditActionOvertime.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditActionOvertime.Properties.Appearance.BackColor")));
            this.pictureEditActionOvertime.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditActionOvertime.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.comboBoxEditTypePermission, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // panelGridView
            // 
            resources.ApplyResources(this.panelGridView, "panelGridView");
            this.panelGridView.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("panelGridView.Appearance.BorderColor")));
            this.panelGridView.Appearance.Options.UseBorderColor = true;
            this.panelGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGridView.Controls.Add(this.gridControlHours);
            this.panelGridView.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
            this.panelGridView.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelGridView.Name = "panelGridView";
            // 
            // HoursSection
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("HoursSection.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelGridView);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.groupControlSession);
            this.Controls.Add(this.simpleButtonClearAllHours);
            this.Controls.Add(this.simpleButtonEditHours);
            this.Controls.Add(this.labelControlInformation);
            this.Controls.Add(this.simpleButtonDeleteHours);
            this.Controls.Add(this.simpleButtonAddHours);
            this.Name = "HoursSection";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleControllerNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlSession)).EndInit();
            this.groupControlSession.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLogoffSettingMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMaxInactivity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMaxSessionLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLogoffSettingMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMaxInactivity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMaxSessionLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditMaxSessionLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditMaxInactivity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLogoffSettingMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.protectedAccountsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTimeFrame)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditActionOvertime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditTypePermission.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditActionOvertime.Properties)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelGridView)).EndInit();
            this.panelGridView.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
