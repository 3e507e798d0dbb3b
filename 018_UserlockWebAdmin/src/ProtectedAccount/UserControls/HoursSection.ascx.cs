/*
 * Backs the web admin section that edits a protected account's time restrictions. It covers
 * whether the listed time frames are allowed or excepted, the action taken when time runs out, the
 * session-length, inactivity and logoff-countdown settings, and two editable grids of time frames
 * and time quotas. LoadProperties copies account values into the editors, and ApplyProperties
 * writes them back. Each grid is bound through an ObjectDataSource whose ObjectCreating handler
 * hands it a helper wrapping the account's TimeFrames or TimeQuotas collection, which Page_Load
 * keeps in ViewState across postbacks. Edit-form handlers convert between minutes since midnight
 * and hour, minute and AM/PM combo boxes, with the layout picked by the UI culture's AM/PM
 * designators.
 */
namespace UserlockWebAdmin.ProtectedAccount.UserControls
{
    using DevExpress.Web.ASPxEditors;
    using DevExpress.Web.ASPxGridView;
    using DevExpress.Web.Data;
    using ObtaTia.UserLockLibrary;
    using ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount;
    using ObtaTia.UserLockLibrary.Forms;
    using ObtaTia.UserLockLibrary.Properties;
    using System;
    using System.Threading;
    using System.Web.UI.WebControls;
    using UserlockWebAdmin;
    using UserlockWebAdmin.Controls;
    using UserlockWebAdmin.ProtectedAccount;

    /// <summary>
    /// User control for the hours section; it relies on OnInit running before Page_Load so that
    /// ProtectedAccount is already set when ViewState is merged into it.
    /// </summary>
    public class HoursSection : SectionControlBase
    {
        protected Label LabelTypePermission;
        protected ASPxComboBox comboBoxEditTypePermission;
        protected ObjectDataSource ObjectDataSourceTimeFrames;
        protected ASPxGridView gridControlHours;
        protected ASPxLabel labelControlOvertime;
        protected ASPxComboBox comboBoxEditActionOvertime;
        protected Label LabelSession;
        protected ASPxCheckBox checkEditMaxSessionLength;
        protected ASPxTextBox textEditMaxSessionLengthMin;
        protected ASPxLabel labelControlMaxSessionLengthMin;
        protected ASPxCheckBox checkEditMaxInactivity;
        protected ASPxTextBox textEditMaxInactivityMin;
        protected ASPxLabel labelControlMaxInactivityMin;
        protected ASPxLabel labelControlLogoffTimeOut1;
        protected ASPxTextBox textEditLogoffSettingMin;
        protected ASPxLabel labelControlLogoffTimeOutMin;
        protected Label LabeltimeQuotas;
        protected ObjectDataSource ObjectDataSourceTimeQuotas;
        protected ASPxGridView GridViewTimeQuotas;
        protected ASPxImage WarningImage;
        protected ASPxLabel labelNote;
        /// <summary>
        /// The account being edited, taken from the hosting page in OnInit; Page_Load and both
        /// data-source helpers read and change its TimeFrames and TimeQuotas.
        /// </summary>
        protected ProtectedAccount ProtectedAccount;

        /// <summary>
        /// Restores the grid collections from ViewState, locks the editors on a backup server, and
        /// sets every caption from localized resources on each request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            this.gridControlHours = this.SetStyles(this.gridControlHours);
            this.GridViewTimeQuotas = this.SetStyles(this.GridViewTimeQuotas);
            // On the first request ViewState holds nothing, so the account's own collection is
            // kept; on later postbacks the copy saved by the previous request replaces it, so grid
            // edits made earlier survive until ApplyProperties runs.
            TimeFrames timeFrames = this.ViewState["TimeFrames"] as TimeFrames;
            if (timeFrames != null)
            {
                this.ProtectedAccount.TimeFrames = timeFrames;
            }
            // Stores the current collection back so the next postback restores the same edited
            // list; without this, each postback would start again from the page's account.
            this.ViewState["TimeFrames"] = this.ProtectedAccount.TimeFrames;
            // A null result, as on the first request, leaves the account's quotas in place, just
            // as for the time frames above.
            TimeQuotas timeQuotas = (TimeQuotas) this.ViewState["TimeQuotas"];
            if (timeQuotas != null)
            {
                this.ProtectedAccount.TimeQuotas = timeQuotas;
            }
            this.ViewState["TimeQuotas"] = this.ProtectedAccount.TimeQuotas;
            // In backup server mode every setting editor is disabled and both grids lose their
            // command column, so nothing in this section can be changed.
            if (UserLockServer.ServerType == ServerMode.Backup)
            {
                this.comboBoxEditActionOvertime.Enabled = false;
                this.comboBoxEditTypePermission.Enabled = false;
                this.checkEditMaxSessionLength.Enabled = false;
                this.textEditLogoffSettingMin.Enabled = false;
                this.textEditMaxSessionLengthMin.Enabled = false;
                this.checkEditMaxInactivity.Enabled = false;
                this.textEditMaxInactivityMin.Enabled = false;
                this.CommandColumnInvisible(this.gridControlHours);
                this.CommandColumnInvisible(this.GridViewTimeQuotas);
            }
            // Captions are looked up by the resource keys of the matching library controls, so
            // combo items are addressed by position and must already exist in the markup: two
            // permission types, three overtime actions.
            this.LabelTypePermission.Text = this.GetString("groupControlTypePermission.Text");
            this.comboBoxEditTypePermission.Items[0].Text = this.GetString("comboBoxEditTypePermission.Properties.Items");
            this.comboBoxEditTypePermission.Items[1].Text = this.GetString("comboBoxEditTypePermission.Properties.Items1");
            this.gridControlHours.Columns["MinutesFrom"].Caption = this.GetString("gridColumnBegin.Caption");
            this.gridControlHours.Columns["MinutesTo"].Caption = this.GetString("gridColumnEnd.Caption");
            this.gridControlHours.Columns["Monday"].Caption = this.GetString("gridColumnMonday.Caption");
            this.gridControlHours.Columns["Tuesday"].Caption = this.GetString("gridColumnTuesday.Caption");
            this.gridControlHours.Columns["Wednesday"].Caption = this.GetString("gridColumnWednesday.Caption");
            this.gridControlHours.Columns["Thursday"].Caption = this.GetString("gridColumnThursday.Caption");
            this.gridControlHours.Columns["Friday"].Caption = this.GetString("gridColumnFriday.Caption");
            this.gridControlHours.Columns["Saturday"].Caption = this.GetString("gridColumnSaturday.Caption");
            this.gridControlHours.Columns["Sunday"].Caption = this.GetString("gridColumnSunday.Caption");
            this.gridControlHours.Columns["SessionTypes"].Caption = this.GetString("gridColumnSessionTypes.Caption");
            this.LabelSession.Text = this.GetString("groupControlSession.Text");
            this.labelControlOvertime.Text = this.GetString("labelControlOvertime.Text");
            this.comboBoxEditActionOvertime.Items[0].Text = this.GetString("comboBoxEditActionOvertime.Properties.Items");
            this.comboBoxEditActionOvertime.Items[1].Text = this.GetString("comboBoxEditActionOvertime.Properties.Items1");
            this.comboBoxEditActionOvertime.Items[2].Text = this.GetString("comboBoxEditActionOvertime.Properties.Items2");
            this.checkEditMaxSessionLength.Text = this.GetString("checkEditMaxSessionLength.Properties.Caption");
            this.labelControlMaxSessionLengthMin.Text = this.GetString("labelControlMaxSessionLengthMin.Text");
            this.checkEditMaxInactivity.Text = this.GetString("checkEditMaxInactivity.Properties.Caption");
            this.labelControlMaxInactivityMin.Text = this.GetString("labelControlMaxInactivityMin.Text");
            this.labelControlLogoffTimeOut1.Text = this.GetString("labelControlNotificationTimeout.Text");
            this.labelControlLogoffTimeOutMin.Text = this.GetString("labelControlMaxSessionLengthMin.Text");
            ((GridViewCommandColumn) this.gridControlHours.Columns[0]).DeleteButton.Text = Resources.Delete;
            ((GridViewCommandColumn) this.gridControlHours.Columns[0]).NewButton.Text = Resources.New;
            ((GridViewCommandColumn) this.gridControlHours.Columns[0]).EditButton.Text = Resources.Edit;
            // The popup edit form borrows its caption from the HoursForm resources rather than
            // from this control's own.
            this.gridControlHours.SettingsText.PopupEditFormCaption = UserLockGlobal.GetString("$this.Text", typeof(HoursForm));
            this.gridControlHours.SettingsText.CommandUpdate = Resources.Update;
            this.gridControlHours.SettingsText.CommandCancel = Resources.Cancel;
            this.gridControlHours.SettingsText.EmptyDataRow = Resources.NoDataToDisplay;
            this.LabeltimeQuotas.Text = this.GetString("groupControlTimeQuotas.Text");
            this.GridViewTimeQuotas.Columns["Periodicity"].Caption = this.GetString("gridColumnPeriodText.Caption");
            this.GridViewTimeQuotas.Columns["MinutesFormated"].Caption = this.GetString("gridColumnQuota.Caption");
            this.GridViewTimeQuotas.Columns["SessionTypes"].Caption = this.GetString("gridColumnSessionTypeTextQuota.Caption");
            ((GridViewCommandColumn) this.GridViewTimeQuotas.Columns[0]).DeleteButton.Text = Resources.Delete;
            ((GridViewCommandColumn) this.GridViewTimeQuotas.Columns[0]).NewButton.Text = Resources.New;
            ((GridViewCommandColumn) this.GridViewTimeQuotas.Columns[0]).EditButton.Text = Resources.Edit;
            this.GridViewTimeQuotas.SettingsText.PopupEditFormCaption = UserLockGlobal.GetString("$this.Text", typeof(TimeQuotaForm));
            this.GridViewTimeQuotas.SettingsText.CommandUpdate = Resources.Update;
            this.GridViewTimeQuotas.SettingsText.CommandCancel = Resources.Cancel;
            this.GridViewTimeQuotas.SettingsText.EmptyDataRow = Resources.NoDataToDisplay;
            // The note below the grids is the only caption here taken from the shared Resources
            // class rather than a control-specific key.
            this.labelNote.Text = Resources.TimeRestrictionsNote;
        }

        /// <summary>
        /// Hides the New, Edit and Delete buttons and the whole first column, but only when that
        /// column really is a command column; otherwise the grid is left untouched.
        /// </summary>
        private void CommandColumnInvisible(ASPxGridView gridView)
        {
            GridViewCommandColumn column = gridView.Columns[0] as GridViewCommandColumn;
            if (column != null)
            {
                column.DeleteButton.Visible = false;
                column.NewButton.Visible = false;
                column.EditButton.Visible = false;
                gridView.Columns[0].Visible = false;
            }
        }

        /// <summary>
        /// Converts the hour, minute and AM/PM combos of the time-frame edit form into minutes
        /// since midnight, reading only their selected indexes. The hour layout must match
        /// SetComboBoxFormat: in 12-hour mode index 0..11 means 1..12, and in 24-hour mode the
        /// index is the hour. Minutes index equals the minute. SetComboBoxHours performs the
        /// reverse mapping.
        /// </summary>
        protected int CalculateTotalMinutes(string hoursComboBox, string minutesComboBox, string amPmComboBox)
        {
            ASPxComboBox hoursBox = this.gridControlHours.FindEditFormTemplateControl(hoursComboBox) as ASPxComboBox;
            ASPxComboBox minutesBox = this.gridControlHours.FindEditFormTemplateControl(minutesComboBox) as ASPxComboBox;
            ASPxComboBox amPmBox = this.gridControlHours.FindEditFormTemplateControl(amPmComboBox) as ASPxComboBox;
            int totalMinutes = 0;
            // 12-hour mode is chosen only when the UI culture's designators are exactly "AM" and
            // "PM"; the same test appears in the cell formatter, HtmlEditFormCreated and
            // SetComboBoxHours, and all four must agree.
            if ((Thread.CurrentThread.CurrentUICulture.DateTimeFormat.AMDesignator == "AM") && (Thread.CurrentThread.CurrentUICulture.DateTimeFormat.PMDesignator == "PM"))
            {
                // AM/PM index 0 is treated as AM. Index 11 is the hour "12", which in the morning
                // means midnight, so only the minutes count: 12:20 AM gives 20. Otherwise 9:30 AM
                // is index 8, giving (8+1)*60+30 = 570.
                if (amPmBox.SelectedIndex == 0)
                {
                    if (hoursBox.SelectedIndex == 11)
                    {
                        return minutesBox.SelectedIndex;
                    }
                    return (((hoursBox.SelectedIndex + 1) * 60) + minutesBox.SelectedIndex);
                }
                // For PM the same hour value is computed first; 12 PM stays as is, 12:15 PM giving
                // 735, while other hours add 720: 3:15 PM is index 2, (2+1)*60+15 = 195, plus 720
                // gives 915.
                totalMinutes = ((hoursBox.SelectedIndex + 1) * 60) + minutesBox.SelectedIndex;
                if (hoursBox.SelectedIndex != 11)
                {
                    return (totalMinutes + 720);
                }
                return totalMinutes;
            }
            // 24-hour mode: the index is the hour itself, so 18:45 gives 18*60+45 = 1125.
            return ((hoursBox.SelectedIndex * 60) + minutesBox.SelectedIndex);
        }

        /// <summary>
        /// Fills the non-grid editors from the account passed in; the grids get their data
        /// separately through the ObjectDataSources.
        /// </summary>
        public override void LoadProperties(object propertyObject)
        {
            ProtectedAccount account = propertyObject as ProtectedAccount;
            // Index 1 means the time frames are exceptions (ExceptTimeFrames true); index 0 means
            // they are the permitted hours.
            this.comboBoxEditTypePermission.SelectedIndex = account.ExceptTimeFrames ? 1 : 0;
            // The overtime combo order is DoNothing, LogOff, Lock, so index = 0, 1, 2; an action
            // outside these three leaves the current selection unchanged.
            switch (account.ExpirationAction)
            {
                case ProtectedAccount.ExpirationActionEnum.LogOff:
                    this.comboBoxEditActionOvertime.SelectedIndex = 1;
                    break;

                case ProtectedAccount.ExpirationActionEnum.DoNothing:
                    this.comboBoxEditActionOvertime.SelectedIndex = 0;
                    break;

                case ProtectedAccount.ExpirationActionEnum.Lock:
                    this.comboBoxEditActionOvertime.SelectedIndex = 2;
                    break;
            }
            // -1 is the sentinel for "no limit": the check box is cleared and the minutes box left
            // empty. Any other value, zero included, checks the box and shows the number.
            this.checkEditMaxSessionLength.Checked = account.MaxSessionLength != -1;
            this.textEditMaxSessionLengthMin.Text = (account.MaxSessionLength == -1) ? string.Empty : account.MaxSessionLength.ToString();
            this.checkEditMaxInactivity.Checked = account.MaxInactivity != -1;
            this.textEditMaxInactivityMin.Text = (account.MaxInactivity == -1) ? string.Empty : account.MaxInactivity.ToString();
            // The logoff countdown has no sentinel and is always shown as a number.
            this.textEditLogoffSettingMin.Text = account.TimeCountdown.ToString();
        }

        /// <summary>
        /// Runs before Page_Load, which depends on ProtectedAccount being set here.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The hosting page must be the ProtectedAccount Properties page; any other page makes
            // this cast throw.
            this.ProtectedAccount = ((UserlockWebAdmin.ProtectedAccount.Properties) this.Page)._ProtectedAccount;
        }

        /// <summary>
        /// Supplying the instance stops the data source from constructing the helper itself, so
        /// every select, insert, update or delete works on this control's account and its
        /// ViewState-restored collection.
        /// </summary>
        protected void ObjectDataSourceTimeFrames_ObjectCreating(object sender, ObjectDataSourceEventArgs e)
        {
            e.ObjectInstance = new TimeFramesHelper(this.ProtectedAccount);
        }

        protected void ObjectDataSourceTimeQuotas_ObjectCreating(object sender, ObjectDataSourceEventArgs e)
        {
            e.ObjectInstance = new TimeQuotasHelper(this.ProtectedAccount);
        }

        /// <summary>
        /// Shows MinutesFrom and MinutesTo, stored as minutes since midnight, as clock times. 915
        /// becomes 15:15, shown as 3:15 PM with the short pattern in an "AM"/"PM" culture; other
        /// cultures use the long pattern, which can include seconds. The fixed date is only a
        /// carrier for formatting, and because only Hours and Minutes are used, 1440 shows as
        /// midnight.
        /// </summary>
        protected void gridControlHours_HtmlDataCellPrepared(object sender, ASPxGridViewTableDataCellEventArgs e)
        {
            if ((e.DataColumn.FieldName == "MinutesFrom") || (e.DataColumn.FieldName == "MinutesTo"))
            {
                TimeSpan span = new TimeSpan(0, Convert.ToInt32(e.CellValue), 0);
                DateTime time = new DateTime(2000, 1, 1, span.Hours, span.Minutes, 0);
                System.Globalization.DateTimeFormatInfo dateTimeFormat = Thread.CurrentThread.CurrentUICulture.DateTimeFormat;
                e.Cell.Text = (dateTimeFormat.AMDesignator == "AM") && (dateTimeFormat.PMDesignator == "PM") ? time.ToString(dateTimeFormat.ShortTimePattern) : time.ToString(dateTimeFormat.LongTimePattern);
            }
        }

        /// <summary>
        /// Prepares the time-frame edit form: fills the begin and end combos for the current clock
        /// mode and localizes the field labels, reusing the grid's column captions.
        /// </summary>
        protected void gridControlHours_HtmlEditFormCreated(object sender, ASPxGridViewEditFormEventArgs e)
        {
            ASPxComboBox beginHoursBox = this.gridControlHours.FindEditFormTemplateControl("beginHoursComboBox") as ASPxComboBox;
            ASPxComboBox beginMinutesBox = this.gridControlHours.FindEditFormTemplateControl("beginMinutesComboBox") as ASPxComboBox;
            ASPxComboBox beginAmPmBox = this.gridControlHours.FindEditFormTemplateControl("beginAmPmComboBox") as ASPxComboBox;
            ASPxComboBox endHoursBox = this.gridControlHours.FindEditFormTemplateControl("endHoursComboBox") as ASPxComboBox;
            ASPxComboBox endMinutesBox = this.gridControlHours.FindEditFormTemplateControl("endMinutesComboBox") as ASPxComboBox;
            ASPxComboBox endAmPmBox = this.gridControlHours.FindEditFormTemplateControl("endAmPmComboBox") as ASPxComboBox;
            this.gridControlHours.FindEditFormTemplateControl("MinutesTo");
            // This flag decides both the hour list and whether the AM/PM combo is shown, so it has
            // to give the same answer CalculateTotalMinutes will see when the form is posted back.
            bool showAmPmComboBox = (Thread.CurrentThread.CurrentUICulture.DateTimeFormat.AMDesignator == "AM") && (Thread.CurrentThread.CurrentUICulture.DateTimeFormat.PMDesignator == "PM");
            this.SetComboBoxFormat(beginHoursBox, beginMinutesBox, beginAmPmBox, showAmPmComboBox);
            this.SetComboBoxFormat(endHoursBox, endMinutesBox, endAmPmBox, showAmPmComboBox);
            ((ASPxLabel) this.gridControlHours.FindEditFormTemplateControl("ASPxLabelBegin")).Text = this.GetString("gridColumnBegin.Caption");
            ((ASPxLabel) this.gridControlHours.FindEditFormTemplateControl("ASPxLabelEnd")).Text = this.GetString("gridColumnEnd.Caption");
            ((ASPxLabel) this.gridControlHours.FindEditFormTemplateControl("ASPxLabelMo")).Text = this.GetString("gridColumnMonday.Caption");
            ((ASPxLabel) this.gridControlHours.FindEditFormTemplateControl("ASPxLabelTu")).Text = this.GetString("gridColumnTuesday.Caption");
            ((ASPxLabel) this.gridControlHours.FindEditFormTemplateControl("ASPxLabelWe")).Text = this.GetString("gridColumnWednesday.Caption");
            ((ASPxLabel) this.gridControlHours.FindEditFormTemplateControl("ASPxLabelTh")).Text = this.GetString("gridColumnThursday.Caption");
            ((ASPxLabel) this.gridControlHours.FindEditFormTemplateControl("ASPxLabelFr")).Text = this.GetString("gridColumnFriday.Caption");
            ((ASPxLabel) this.gridControlHours.FindEditFormTemplateControl("ASPxLabelSa")).Text = this.GetString("gridColumnSaturday.Caption");
            ((ASPxLabel) this.gridControlHours.FindEditFormTemplateControl("ASPxLabelSu")).Text = this.GetString("gridColumnSunday.Caption");
        }

        /// <summary>
        /// The edit form is a template, so the grid cannot gather values on its own; each field is
        /// read from its named template control and stored under the key that becomes the parameter
        /// name of TimeFramesHelper.Insert.
        /// </summary>
        protected void gridControlHours_RowInserting(object sender, ASPxDataInsertingEventArgs e)
        {
            // Begin and end are stored as minutes since midnight; nothing here requires the end to
            // come after the begin.
            e.NewValues["MinutesFrom"] = this.CalculateTotalMinutes("beginHoursComboBox", "beginMinutesComboBox", "beginAmPmComboBox");
            e.NewValues["MinutesTo"] = this.CalculateTotalMinutes("endHoursComboBox", "endMinutesComboBox", "endAmPmComboBox");
            // A template control missing under one of these IDs yields null and makes the Checked
            // read below throw.
            ASPxCheckBox mondayBox = this.gridControlHours.FindEditFormTemplateControl("MondayCheckBox") as ASPxCheckBox;
            ASPxCheckBox tuesdayBox = this.gridControlHours.FindEditFormTemplateControl("TuesdayCheckBox") as ASPxCheckBox;
            ASPxCheckBox wednesdayBox = this.gridControlHours.FindEditFormTemplateControl("WednesdayCheckBox") as ASPxCheckBox;
            ASPxCheckBox thursdayBox = this.gridControlHours.FindEditFormTemplateControl("ThursdayCheckBox") as ASPxCheckBox;
            ASPxCheckBox fridayBox = this.gridControlHours.FindEditFormTemplateControl("FridayCheckBox") as ASPxCheckBox;
            ASPxCheckBox saturdayBox = this.gridControlHours.FindEditFormTemplateControl("SaturdayCheckBox") as ASPxCheckBox;
            ASPxCheckBox sundayBox = this.gridControlHours.FindEditFormTemplateControl("SundayCheckBox") as ASPxCheckBox;
            e.NewValues["Monday"] = mondayBox.Checked;
            e.NewValues["Tuesday"] = tuesdayBox.Checked;
            e.NewValues["Wednesday"] = wednesdayBox.Checked;
            e.NewValues["Thursday"] = thursdayBox.Checked;
            e.NewValues["Friday"] = fridayBox.Checked;
            e.NewValues["Saturday"] = saturdayBox.Checked;
            e.NewValues["Sunday"] = sundayBox.Checked;
            SessionTypesEditControl control = this.gridControlHours.FindEditFormTemplateControl("SessionTypesEditControlHour") as SessionTypesEditControl;
            e.NewValues["SessionTypes"] = control.SessionTypes;
        }

        /// <summary>
        /// Identical to RowInserting except that the values feed TimeFramesHelper.Update; a change
        /// to either field mapping must be made in both.
        /// </summary>
        protected void gridControlHours_RowUpdating(object sender, ASPxDataUpdatingEventArgs e)
        {
            e.NewValues["MinutesFrom"] = this.CalculateTotalMinutes("beginHoursComboBox", "beginMinutesComboBox", "beginAmPmComboBox");
            e.NewValues["MinutesTo"] = this.CalculateTotalMinutes("endHoursComboBox", "endMinutesComboBox", "endAmPmComboBox");
            ASPxCheckBox mondayBox = this.gridControlHours.FindEditFormTemplateControl("MondayCheckBox") as ASPxCheckBox;
            ASPxCheckBox tuesdayBox = this.gridControlHours.FindEditFormTemplateControl("TuesdayCheckBox") as ASPxCheckBox;
            ASPxCheckBox wednesdayBox = this.gridControlHours.FindEditFormTemplateControl("WednesdayCheckBox") as ASPxCheckBox;
            ASPxCheckBox thursdayBox = this.gridControlHours.FindEditFormTemplateControl("ThursdayCheckBox") as ASPxCheckBox;
            ASPxCheckBox fridayBox = this.gridControlHours.FindEditFormTemplateControl("FridayCheckBox") as ASPxCheckBox;
            ASPxCheckBox saturdayBox = this.gridControlHours.FindEditFormTemplateControl("SaturdayCheckBox") as ASPxCheckBox;
            ASPxCheckBox sundayBox = this.gridControlHours.FindEditFormTemplateControl("SundayCheckBox") as ASPxCheckBox;
            e.NewValues["Monday"] = mondayBox.Checked;
            e.NewValues["Tuesday"] = tuesdayBox.Checked;
            e.NewValues["Wednesday"] = wednesdayBox.Checked;
            e.NewValues["Thursday"] = thursdayBox.Checked;
            e.NewValues["Friday"] = fridayBox.Checked;
            e.NewValues["Saturday"] = saturdayBox.Checked;
            e.NewValues["Sunday"] = sundayBox.Checked;
            SessionTypesEditControl control = this.gridControlHours.FindEditFormTemplateControl("SessionTypesEditControlHour") as SessionTypesEditControl;
            e.NewValues["SessionTypes"] = control.SessionTypes;
        }

        /// <summary>
        /// Rejects a time frame with no weekday ticked or with no session type, gathering every
        /// message before reporting them.
        /// </summary>
        protected void gridControlHours_RowValidating(object sender, ASPxDataValidationEventArgs e)
        {
            ASPxCheckBox mondayBox = this.gridControlHours.FindEditFormTemplateControl("MondayCheckBox") as ASPxCheckBox;
            ASPxCheckBox tuesdayBox = this.gridControlHours.FindEditFormTemplateControl("TuesdayCheckBox") as ASPxCheckBox;
            ASPxCheckBox wednesdayBox = this.gridControlHours.FindEditFormTemplateControl("WednesdayCheckBox") as ASPxCheckBox;
            ASPxCheckBox thursdayBox = this.gridControlHours.FindEditFormTemplateControl("ThursdayCheckBox") as ASPxCheckBox;
            ASPxCheckBox fridayBox = this.gridControlHours.FindEditFormTemplateControl("FridayCheckBox") as ASPxCheckBox;
            ASPxCheckBox saturdayBox = this.gridControlHours.FindEditFormTemplateControl("SaturdayCheckBox") as ASPxCheckBox;
            ASPxCheckBox sundayBox = this.gridControlHours.FindEditFormTemplateControl("SundayCheckBox") as ASPxCheckBox;
            SessionTypesEditControl control = this.gridControlHours.FindEditFormTemplateControl("SessionTypesEditControlHour") as SessionTypesEditControl;
            this.CalculateTotalMinutes("beginHoursComboBox", "beginMinutesComboBox", "beginAmPmComboBox");
            this.CalculateTotalMinutes("endHoursComboBox", "endMinutesComboBox", "endAmPmComboBox");
            string error = string.Empty;
            // Only the case where all seven day boxes are clear is rejected; any single ticked day
            // passes.
            if ((!mondayBox.Checked && !tuesdayBox.Checked) && (((!wednesdayBox.Checked && !thursdayBox.Checked) && !fridayBox.Checked) && (!saturdayBox.Checked && !sundayBox.Checked)))
            {
                error = error + string.Format("<li>{0}</li>", Resources.TimeFrameInvalidDay);
            }
            // SessionTypes is compared with the text "None", so the check relies on how
            // SessionTypesEditControl reports an empty selection.
            if (control.SessionTypes == "None")
            {
                error = error + string.Format("<li>{0}</li>", Resources.TimeFrameInvalidSessionType);
            }
            // All failures are reported together as one HTML list through RowError; when both
            // checks pass, RowError is left untouched.
            if (error != string.Empty)
            {
                e.RowError = "<ul class=\"errorList\">" + error + "</ul>";
            }
        }

        /// <summary>
        /// Matches the column by its Name rather than FieldName, because the cell holds a
        /// TimeQuota.Period value that is replaced with its translated text.
        /// </summary>
        protected void GridViewTimeQuotas_HtmlDataCellPrepared(object sender, ASPxGridViewTableDataCellEventArgs e)
        {
            if (e.DataColumn.Name == "colPeriodicityText")
            {
                e.Cell.Text = EnumTranlater.Translate((TimeQuota.Period) e.CellValue);
            }
        }

        /// <summary>
        /// Builds the quota edit form: it loads the row being edited, or a new TimeQuota when
        /// inserting, then refills the periodicity list and splits the stored time into the hour
        /// and minute spin edits.
        /// </summary>
        protected void GridViewTimeQuotas_HtmlEditFormCreated(object sender, ASPxGridViewEditFormEventArgs e)
        {
            // EditingRowVisibleIndex is -1 while a new row is being inserted, hence the fresh
            // TimeQuota supplying default values.
            TimeQuota quota = (this.GridViewTimeQuotas.EditingRowVisibleIndex > -1) ? ((TimeQuota) this.GridViewTimeQuotas.GetRow(this.GridViewTimeQuotas.EditingRowVisibleIndex)) : new TimeQuota();
            ASPxComboBox comboBox = (ASPxComboBox) this.GridViewTimeQuotas.FindEditFormTemplateControl("comboBoxPeriodicity");
            // The list is cleared and rebuilt on each call from the enum, so it never holds
            // duplicates, and the All value is never offered.
            comboBox.Items.Clear();
            ListEditItem item = new ListEditItem();
            foreach (TimeQuota.Period period in Enum.GetValues(typeof(TimeQuota.Period)))
            {
                if (period != TimeQuota.Period.All)
                {
                    ListEditItem item2 = comboBox.Items.Add(EnumTranlater.Translate(period));
                    // The selection moves to every item that is either the quota's own period or
                    // None; since Enum.GetValues returns values in ascending order, the later of
                    // those two in that order ends up selected.
                    if ((quota.Periodicity == period) || (period == TimeQuota.Period.None))
                    {
                        item = item2;
                    }
                }
            }
            comboBox.SelectedItem = item;
            ASPxSpinEdit hourEdit = (ASPxSpinEdit) this.GridViewTimeQuotas.FindEditFormTemplateControl("spinEditHour");
            string minutesFormated = quota.MinutesFormated;
            // MinutesFormated must contain a colon with numbers on both sides: "12:30" gives hour
            // 12 and minute 30. Text without a colon makes the index-1 read below throw.
            hourEdit.Number = Convert.ToInt32(minutesFormated.Split(':')[0]);
            ASPxSpinEdit minuteEdit = (ASPxSpinEdit) this.GridViewTimeQuotas.FindEditFormTemplateControl("spinEditMinute");
            minuteEdit.Number = Convert.ToInt32(minutesFormated.Split(':')[1]);
            ((ASPxLabel) this.GridViewTimeQuotas.FindEditFormTemplateControl("labelTimeQuota")).Text = string.Format("{0} {1}", UserLockGlobal.GetString("labelTimeQuota.Text", typeof(TimeQuotaForm)), UserLockGlobal.GetString("label_hhhh_mm.Text", typeof(TimeQuotaForm)));
            ((ASPxLabel) this.GridViewTimeQuotas.FindEditFormTemplateControl("LabelPeriodicity")).Text = UserLockGlobal.GetString("checkComboConfigPeriod.CheckBoxText", typeof(TimeQuotaForm));
        }

        /// <summary>
        /// Builds the quota values from the template controls under the parameter names of
        /// TimeQuotasHelper.Insert. The time is rebuilt by joining the two spin edits' text with a
        /// colon, the inverse of the split in HtmlEditFormCreated.
        /// </summary>
        protected void GridViewTimeQuotas_RowInserting(object sender, ASPxDataInsertingEventArgs e)
        {
            e.NewValues["MinutesFormated"] = string.Format("{0}:{1}", ((ASPxSpinEdit) this.GridViewTimeQuotas.FindEditFormTemplateControl("spinEditHour")).Text, ((ASPxSpinEdit) this.GridViewTimeQuotas.FindEditFormTemplateControl("spinEditMinute")).Text);
            SessionTypesEditControl control = this.GridViewTimeQuotas.FindEditFormTemplateControl("SessionTypesEditControlQuota") as SessionTypesEditControl;
            e.NewValues["SessionTypes"] = control.SessionTypes;
            // The periodicity is recovered by translating each enum value and comparing it with
            // the selected item's text. The first match wins, and if nothing matches, Periodicity
            // is left out of NewValues.
            foreach (TimeQuota.Period period in Enum.GetValues(typeof(TimeQuota.Period)))
            {
                if (EnumTranlater.Translate(period) == ((ASPxComboBox) this.GridViewTimeQuotas.FindEditFormTemplateControl("comboBoxPeriodicity")).SelectedItem.Text)
                {
                    e.NewValues["Periodicity"] = period;
                    break;
                }
            }
        }

        /// <summary>
        /// Same mapping as GridViewTimeQuotas_RowInserting, feeding TimeQuotasHelper.Update
        /// instead; the two must be kept in step.
        /// </summary>
        protected void GridViewTimeQuotas_RowUpdating(object sender, ASPxDataUpdatingEventArgs e)
        {
            e.NewValues["MinutesFormated"] = string.Format("{0}:{1}", ((ASPxSpinEdit) this.GridViewTimeQuotas.FindEditFormTemplateControl("spinEditHour")).Text, ((ASPxSpinEdit) this.GridViewTimeQuotas.FindEditFormTemplateControl("spinEditMinute")).Text);
            SessionTypesEditControl control = this.GridViewTimeQuotas.FindEditFormTemplateControl("SessionTypesEditControlQuota") as SessionTypesEditControl;
            e.NewValues["SessionTypes"] = control.SessionTypes;
            foreach (TimeQuota.Period period in Enum.GetValues(typeof(TimeQuota.Period)))
            {
                if (EnumTranlater.Translate(period) == ((ASPxComboBox) this.GridViewTimeQuotas.FindEditFormTemplateControl("comboBoxPeriodicity")).SelectedItem.Text)
                {
                    e.NewValues["Periodicity"] = period;
                    break;
                }
            }
        }

        /// <summary>
        /// Rejects a quota whose periodicity is the first item in the rebuilt list, or whose
        /// session type reads "None", reporting every message through RowError at once.
        /// </summary>
        protected void GridViewTimeQuotas_RowValidating(object sender, ASPxDataValidationEventArgs e)
        {
            ASPxComboBox periodicityBox = (ASPxComboBox) this.GridViewTimeQuotas.FindEditFormTemplateControl("comboBoxPeriodicity");
            SessionTypesEditControl control = this.GridViewTimeQuotas.FindEditFormTemplateControl("SessionTypesEditControlQuota") as SessionTypesEditControl;
            string error = string.Empty;
            // Index 0 is the first non-All period in enum order, as added by
            // GridViewTimeQuotas_HtmlEditFormCreated; changing the enum order changes which choice
            // is refused.
            if (periodicityBox.SelectedIndex == 0)
            {
                error = error + string.Format("<li>{0}</li>", Resources.PeriodInvalid);
            }
            if (control.SessionTypes == "None")
            {
                error = error + string.Format("<li>{0}</li>", Resources.TimeFrameInvalidSessionType);
            }
            if (error != string.Empty)
            {
                e.RowError = "<ul class=\"errorList\">" + error + "</ul>";
            }
        }

        /// <summary>
        /// Populates one set of time combos so that indexes line up with CalculateTotalMinutes and
        /// SetComboBoxHours. Items are appended, so each call expects empty combos from a freshly
        /// built edit form.
        /// </summary>
        protected void SetComboBoxFormat(ASPxComboBox hoursComboBox, ASPxComboBox minutesComboBox, ASPxComboBox amPmComboBox, bool showAmPmComboBox)
        {
            if (showAmPmComboBox)
            {
                // 12-hour mode: items "1" to "12", so the index is the hour minus one and "12"
                // sits at index 11.
                for (int i = 1; i <= 12; i++)
                {
                    hoursComboBox.Items.Add(i.ToString(), i);
                }
            }
            else
            {
                // 24-hour mode: "00" to "23", zero-padded below 10, so the index equals the hour.
                for (int j = 0; j <= 23; j++)
                {
                    if (j < 10)
                    {
                        hoursComboBox.Items.Add("0" + j.ToString(), j);
                    }
                    else
                    {
                        hoursComboBox.Items.Add(j.ToString(), j);
                    }
                }
            }
            // Minutes "00" to "59" in both modes, so the index equals the minute.
            for (int k = 0; k <= 59; k++)
            {
                if (k < 10)
                {
                    minutesComboBox.Items.Add("0" + k.ToString(), k);
                }
                else
                {
                    minutesComboBox.Items.Add(k.ToString(), k);
                }
            }
            // The AM/PM combo is only hidden on the client; it stays on the server, where
            // CalculateTotalMinutes reads it only in 12-hour mode.
            amPmComboBox.ClientVisible = showAmPmComboBox;
        }

        /// <summary>
        /// Selects the combo entries matching a minutes-since-midnight value held in a bound
        /// template text box, reversing CalculateTotalMinutes. Days are dropped because only
        /// span.Hours and span.Minutes are used.
        /// </summary>
        protected void SetComboBoxHours(string timeTextBoxName, string hoursComboBoxName, string minutesComboBoxName, string amPmComboBoxName)
        {
            ASPxTextBox timeBox = this.gridControlHours.FindEditFormTemplateControl(timeTextBoxName) as ASPxTextBox;
            // An empty bound value becomes 0 through Convert.ToInt32, so a new row starts at
            // midnight.
            TimeSpan span = new TimeSpan(0, Convert.ToInt32(timeBox.Value), 0);
            ASPxComboBox hoursBox = this.gridControlHours.FindEditFormTemplateControl(hoursComboBoxName) as ASPxComboBox;
            ASPxComboBox minutesBox = this.gridControlHours.FindEditFormTemplateControl(minutesComboBoxName) as ASPxComboBox;
            ASPxComboBox amPmBox = this.gridControlHours.FindEditFormTemplateControl(amPmComboBoxName) as ASPxComboBox;
            bool twelveHourClock = (Thread.CurrentThread.CurrentUICulture.DateTimeFormat.AMDesignator == "AM") && (Thread.CurrentThread.CurrentUICulture.DateTimeFormat.PMDesignator == "PM");
            if (!twelveHourClock)
            {
                // 24-hour mode: index equals the hour and the AM/PM combo is not touched.
                hoursBox.SelectedIndex = span.Hours;
                minutesBox.SelectedIndex = span.Minutes;
            }
            else if (span.Hours >= 12)
            {
                // Noon is item "12" at index 11, marked PM: 720 gives index 11, PM.
                if (span.Hours == 12)
                {
                    hoursBox.SelectedIndex = 11;
                }
                else
                {
                    // Afternoon hours 13..23 map to items "1".."11": 915 is 15:15, so 15 - 13 = 2,
                    // which is item "3", PM.
                    hoursBox.SelectedIndex = span.Hours - 13;
                }
                minutesBox.SelectedIndex = span.Minutes;
                amPmBox.SelectedIndex = 1;
            }
            else
            {
                // Midnight is item "12" at index 11, marked AM, so 0 gives index 11 and 20 gives
                // index 11 with minute 20.
                if (span.Hours == 0)
                {
                    hoursBox.SelectedIndex = 11;
                }
                else
                {
                    // Morning hours 1..11 map to index hour-1: 570 is 9:30, giving index 8, which
                    // is item "9", AM.
                    hoursBox.SelectedIndex = span.Hours - 1;
                }
                minutesBox.SelectedIndex = span.Minutes;
                amPmBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Writes the non-grid editors back to the account; the grid collections are already
        /// changed in place by the helpers.
        /// </summary>
        public override void ApplyProperties(object propertyObject)
        {
            ProtectedAccount account = propertyObject as ProtectedAccount;
            account.ExceptTimeFrames = this.comboBoxEditTypePermission.SelectedIndex != 0;
            // The combo index is cast straight to the enum. The enum's values must therefore be
            // DoNothing = 0, LogOff = 1 and Lock = 2, matching LoadProperties.
            account.ExpirationAction = (ProtectedAccount.ExpirationActionEnum) this.comboBoxEditActionOvertime.SelectedIndex;
            // An unchecked box stores the -1 sentinel, which LoadProperties reads as no limit.
            // When checked, the text must parse as an integer, since Convert.ToInt32 throws
            // FormatException on other text, including an empty box.
            account.MaxSessionLength = this.checkEditMaxSessionLength.Checked ? Convert.ToInt32(this.textEditMaxSessionLengthMin.Text) : -1;
            account.MaxInactivity = this.checkEditMaxInactivity.Checked ? Convert.ToInt32(this.textEditMaxInactivityMin.Text) : -1;
            // The countdown is always parsed, so this box must hold a number whatever the other
            // settings are.
            account.TimeCountdown = Convert.ToInt32(this.textEditLogoffSettingMin.Text);
        }

        /// <summary>
        /// DataBinding handler of the hidden MinutesFrom box in the edit template; it looks the box
        /// up by ID rather than using sender, then sets the begin combos from its value.
        /// </summary>
        protected void MinutesFrom_DataBinding(object sender, EventArgs e)
        {
            this.SetComboBoxHours("MinutesFrom", "beginHoursComboBox", "beginMinutesComboBox", "beginAmPmComboBox");
        }

        /// <summary>
        /// Same as MinutesFrom_DataBinding for the end time and its combos.
        /// </summary>
        protected void MinutesTo_DataBinding(object sender, EventArgs e)
        {
            this.SetComboBoxHours("MinutesTo", "endHoursComboBox", "endMinutesComboBox", "endAmPmComboBox");
        }

        /// <summary>
        /// Returns the library's HoursSection type from the ProtectedAccount configuration
        /// sections, not this control's own type; the global-qualified name is needed because both
        /// types share the simple name.
        /// </summary>
        protected override Type WinFormControlType
        {
            get
            {
                return typeof(global::ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount.HoursSection);
            }
        }

        /// <summary>
        /// Common base for the ObjectDataSource helpers, holding the account they were created for;
        /// each one is built per data operation by the ObjectCreating handlers.
        /// </summary>
        public class ProtectedAccountHelper : UserLockDataSourceHelper
        {
            protected ProtectedAccount _ProtectedAccount;

            public ProtectedAccountHelper(ProtectedAccount protectedAccount)
            {
                this._ProtectedAccount = protectedAccount;
            }
        }

        /// <summary>
        /// Data-source object for the time-frame grid. ObjectDataSource calls GetData, Insert,
        /// Update and Delete by name and matches parameters to field names, so renaming a parameter
        /// breaks that binding.
        /// </summary>
        public class TimeFramesHelper : HoursSection.ProtectedAccountHelper
        {
            private TimeFrames _TimeFrames;

            public TimeFramesHelper(ProtectedAccount protectedAccount) : base(protectedAccount)
            {
                // Holds the account's own collection, so every change here lands directly in the
                // list that Page_Load saves to ViewState.
                this._TimeFrames = protectedAccount.TimeFrames;
            }

            /// <summary>
            /// Removes the first frame with the given name; an unknown name does nothing.
            /// </summary>
            public void Delete(string name)
            {
                TimeFrame timeFrame = this.FindTimeFrame(name);
                if (timeFrame != null)
                {
                    this._TimeFrames.Remove(timeFrame);
                }
            }

            /// <summary>
            /// Linear scan returning the first frame whose Name matches, or null when none does,
            /// including on an empty list.
            /// </summary>
            private TimeFrame FindTimeFrame(string name)
            {
                foreach (TimeFrame frame in this._TimeFrames)
                {
                    if (frame.Name == name)
                    {
                        return frame;
                    }
                }
                return null;
            }

            /// <summary>
            /// Returns the live collection, not a copy, so the grid shows whatever earlier Insert,
            /// Update or Delete calls left in it.
            /// </summary>
            public TimeFrames GetData()
            {
                return this._TimeFrames;
            }

            /// <summary>
            /// Creates a frame, copies the values into it through UpdateTimeFrame, and appends it
            /// at the end of the list.
            /// </summary>
            public void Insert(string name, int MinutesFrom, int MinutesTo, bool Monday, bool Tuesday, bool Wednesday, bool Thursday, bool Friday, bool Saturday, bool Sunday, SessionType sessionTypes)
            {
                TimeFrame timeFrame = new TimeFrame();
                UpdateTimeFrame(MinutesFrom, MinutesTo, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday, sessionTypes, timeFrame);
                this._TimeFrames.Add(timeFrame);
            }

            /// <summary>
            /// Shared by Insert and Update; a null frame, which is what Update passes for an
            /// unknown name, makes it a no-op.
            /// </summary>
            private static void UpdateTimeFrame(int MinutesFrom, int MinutesTo, bool Monday, bool Tuesday, bool Wednesday, bool Thursday, bool Friday, bool Saturday, bool Sunday, SessionType sessionTypes, TimeFrame timeFrame)
            {
                if (timeFrame != null)
                {
                    timeFrame.MinutesFrom = MinutesFrom;
                    timeFrame.MinutesTo = MinutesTo;
                    timeFrame.Monday = Monday;
                    timeFrame.Tuesday = Tuesday;
                    timeFrame.Wednesday = Wednesday;
                    timeFrame.Thursday = Thursday;
                    timeFrame.Friday = Friday;
                    timeFrame.Saturday = Saturday;
                    timeFrame.Sunday = Sunday;
                    timeFrame.SessionTypes = sessionTypes;
                }
            }

            /// <summary>
            /// Changes the first frame with the given name in place; if none matches, nothing is
            /// changed and no error is raised.
            /// </summary>
            public void Update(string name, int MinutesFrom, int MinutesTo, bool Monday, bool Tuesday, bool Wednesday, bool Thursday, bool Friday, bool Saturday, bool Sunday, SessionType sessionTypes)
            {
                TimeFrame timeFrame = this.FindTimeFrame(name);
                UpdateTimeFrame(MinutesFrom, MinutesTo, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday, sessionTypes, timeFrame);
            }
        }

        /// <summary>
        /// Data-source object for the quota grid, with the same call and parameter-name contract as
        /// TimeFramesHelper.
        /// </summary>
        public class TimeQuotasHelper : HoursSection.ProtectedAccountHelper
        {
            private TimeQuotas _TimeQuotas;

            public TimeQuotasHelper(ProtectedAccount protectedAccount) : base(protectedAccount)
            {
                // As with time frames, it wraps the account's live TimeQuotas collection rather
                // than a copy.
                this._TimeQuotas = protectedAccount.TimeQuotas;
            }

            /// <summary>
            /// Removes the first quota whose Name matches; an unknown name leaves the list
            /// unchanged.
            /// </summary>
            public void Delete(string name)
            {
                TimeQuota quota = this.FindTimeQuota(name);
                if (quota != null)
                {
                    this._TimeQuotas.Remove(quota);
                }
            }

            /// <summary>
            /// Linear scan returning the first quota with a matching Name, or null when there is
            /// none.
            /// </summary>
            private TimeQuota FindTimeQuota(string name)
            {
                foreach (TimeQuota quota in this._TimeQuotas)
                {
                    if (quota.Name == name)
                    {
                        return quota;
                    }
                }
                return null;
            }

            /// <summary>
            /// Returns the live collection bound by the quota grid.
            /// </summary>
            public TimeQuotas GetData()
            {
                return this._TimeQuotas;
            }

            /// <summary>
            /// Builds a new quota from the posted period, "h:m" text and session types, and appends
            /// it to the list.
            /// </summary>
            public void Insert(string name, TimeQuota.Period Periodicity, string MinutesFormated, SessionType sessionTypes)
            {
                TimeQuota quota = new TimeQuota {
                    MinutesFormated = MinutesFormated,
                    Periodicity = Periodicity,
                    SessionTypes = sessionTypes
                };
                this._TimeQuotas.Add(quota);
            }

            /// <summary>
            /// Changes the first quota with the given name in place; no match means no change and
            /// no error.
            /// </summary>
            public void Update(string name, TimeQuota.Period Periodicity, string MinutesFormated, SessionType sessionTypes)
            {
                TimeQuota quota = this.FindTimeQuota(name);
                if (quota != null)
                {
                    quota.MinutesFormated = MinutesFormated;
                    quota.Periodicity = Periodicity;
                    quota.SessionTypes = sessionTypes;
                }
            }
        }
    }
}
