/*
 * Edits a report time frame: a selection combo picks a preset or a custom range, begin and end
 * mode combos pick how each bound is found, and two date pickers hold the bounds, plus a day count
 * for the last-N-days preset. Mode changes flow through SetSectionMode, SetBeginMode or
 * SetEndMode, which derive dates through EventReportConfiguration, rerun Validate to set IsReady
 * and toggle the error label, then raise a change notification. The change handlers return early
 * while _Loading is set, and the LoadConfig overloads call SetSectionMode once after reading
 * instead. BeginDate and EndDate expose the bounds, giving null for the open first-event and
 * last-event modes.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;

using ObtaTia.ConfigurationItems;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentConfigurations;
using ObtaTia.DocumentConfigurations.Properties;
using BeginTimeMode = ObtaTia.DocumentConfigurations.DocumentConfigurations.BeginTimeMode;
using EndTimeMode = ObtaTia.DocumentConfigurations.DocumentConfigurations.EndTimeMode;
using TimeFrameSelectionMode = ObtaTia.DocumentConfigurations.DocumentConfigurations.TimeFrameSelectionMode;
using EventReportConfiguration = ObtaTia.DocumentConfigurations.DocumentConfigurations.EventReportConfiguration;

namespace ObtaTia.DocumentConfigurations.ConfigurationSections
{
    [ToolboxItem(false)]
    public partial class DateTimeFrameSection : DocumentLibrary.ConfigurationControls.ConfigurationSection
    {
        /// <summary>
        /// Item lists for the selection, begin and end combos. Each combo's SelectedIndex is cast
        /// straight to TimeFrameSelectionMode, BeginTimeMode or EndTimeMode, so an entry's position
        /// in its array must equal its enum value.
        /// </summary>
        public string[] SelectionText;
        public string[] BeginModeText;
        public string[] EndModeText;


        /// <summary>
        /// Create a new TimeFrame section
        /// </summary>
        public DateTimeFrameSection()
        {
            SelectionText = new string[]{
                Resources.Selection_Custom,
                Resources.Selection_NumberDays,
                Resources.Selection_Today,
                Resources.Selection_Yesterday,
                Resources.Selection_CurrentWeek,
                Resources.Selection_PreviousWeek,
                Resources.Selection_CurrentMonth,
                Resources.Selection_PreviousMonth
            };
    
            BeginModeText = new string[]{
                Resources.Mode_FirstEvent,
                Resources.Mode_EventFrom,
                Resources.Mode_CurrentDay,
                Resources.Mode_PreviousDay,
                Resources.Mode_CurrentWeek,
                Resources.Mode_PreviousWeek,
                Resources.Mode_CurrentMonth,
                Resources.Mode_PreviousMonth
            };
            // End offers fewer modes than begin, so a shared text can sit at different indexes:
            // Mode_CurrentDay is at 2 in both arrays, but Mode_CurrentWeek is at 4 for begin and 3
            // for end.
            EndModeText = new string[]{
                Resources.Mode_LastEvent,
                Resources.Mode_EventTo,
                Resources.Mode_CurrentDay,
                Resources.Mode_CurrentWeek,
                Resources.Mode_CurrentMonth
            };

            InitializeComponent();
            // InitializeComponent filled the combos from designer resources; they are cleared and
            // refilled from the localized Resources strings, and index 0 is selected again after
            // each refill.
            TimeFrameMode.ComboBoxItems.Clear();
            TimeFrameMode.ComboBoxItems.AddRange(SelectionText);
            TimeFrameMode.SelectedIndex = 0;

            comboBoxTypeBegin.ComboBoxItems.Clear();
            comboBoxTypeBegin.ComboBoxItems.AddRange(BeginModeText);
            comboBoxTypeBegin.SelectedIndex = 0;

            comboBoxTypeEnd.ComboBoxItems.Clear();
            comboBoxTypeEnd.ComboBoxItems.AddRange(EndModeText);
            comboBoxTypeEnd.SelectedIndex = 0;

            // The begin picker starts at yesterday, replacing the fixed date the designer
            // assigned.
            dateTimeBegin.Date = DateTime.Today - new TimeSpan(1, 0, 0, 0, 0);

            labelControlError.Text = Resources.InvalidTimeFrame;
        }

        /// <summary>
        /// The begin date of this timeframe
        /// </summary>
        public DateTime? BeginDate
        {
            get
            {
                // Index 0 is the first-event entry, an open start, so no date is returned; any
                // other begin mode returns the picker's combined date and time.
                if (comboBoxTypeBegin.SelectedIndex == 0)
                    return new DateTime?();
                DateTime dtBeg = dateTimeBegin.DateTime;
                return new DateTime?(dtBeg);
            } 
        }

        /// <summary>
        /// The end date of this timeframe
        /// </summary>
        public DateTime? EndDate
        {
            get
            {
                // In the last-event mode there is no fixed end, so callers get null. Every other
                // end mode yields the date held in dateTimeEnd.
                if (comboBoxTypeEnd.SelectedIndex != (int)DocumentConfigurations.EndTimeMode.LastEvent)
                    return new DateTime?(dateTimeEnd.DateTime);
                
                return new DateTime?(); //null
            }
        }


        /// <summary>
        /// Handles Begin Time Mode Selection
        /// </summary>
        private void SetBeginMode()
        {
            BeginTimeMode beginMode = (BeginTimeMode)comboBoxTypeBegin.SelectedIndex;
            
            switch (beginMode)
            {
                case BeginTimeMode.FirstEvent:
                    dateTimeBegin.Visible = false;
                    // Validate rejects a MinValue date even when the start is open, so an unset
                    // picker is moved to today to keep a first-event range valid. A date set
                    // earlier is left as it is for when EventFrom is chosen again.
                    if (dateTimeBegin.Date == DateTime.MinValue.Date)
                    {
                        dateTimeBegin.Date = DateTime.Today.Date;
                        dateTimeBegin.Time = DateTime.MinValue;
                    }
                    break;
                case BeginTimeMode.EventFrom:
                    dateTimeBegin.Visible = true;
                    // The explicit date is editable only in custom selection mode; in other
                    // selection modes it is shown but grayed.
                    dateTimeBegin.Grayed = TimeFrameMode.SelectedIndex != (int)TimeFrameSelectionMode.Custom;
                    break;
                default:
                    // Remaining modes derive the date from today and the picker's current value
                    // through GetDateTimeBegin. The picker is then read-only and visible only in
                    // custom mode.
                    dateTimeBegin.Visible = IsCustomType();
                    dateTimeBegin.Grayed = true;
                    DateTime tempDate = EventReportConfiguration.GetDateTimeBegin(DateTime.Today, beginMode, dateTimeBegin.DateTime);
                    dateTimeBegin.Date = tempDate.Date;
                    dateTimeBegin.Time = tempDate;
                    break;
            }

            // This check sees whatever end date is current; SetSectionMode validates again after
            // SetEndMode so IsReady reflects both recomputed bounds.
            IsReady = Validate();

            TriggerChangeNotification();
        }

        /// <summary>
        /// Called when the begin mode is changed
        /// </summary>
        private void comboBoxTypeBegin_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While _Loading is set, index changes are ignored.
            if (_Loading)
                return;

            SetBeginMode();
        }

        /// <summary>
        /// Validates the result is between the appropriate dates
        /// </summary>
        private bool Validate()
        {
            bool result = false;
            // Both bounds explicit: begin must be strictly before end, so equal begin and end fail
            // and show the error label.
            if (comboBoxTypeEnd.SelectedIndex == (int)EndTimeMode.EventTo && comboBoxTypeBegin.SelectedIndex == (int)BeginTimeMode.EventFrom)
                result = (dateTimeBegin.DateTime < dateTimeEnd.DateTime && dateTimeBegin.Date != DateTime.MinValue && dateTimeEnd.Date != DateTime.MinValue);
            else if (comboBoxTypeBegin.SelectedIndex == (int)BeginTimeMode.FirstEvent ||comboBoxTypeEnd.SelectedIndex == (int)EndTimeMode.LastEvent)
                result = (dateTimeBegin.Date != DateTime.MinValue && dateTimeEnd.Date != DateTime.MinValue);
            else
                result = (dateTimeBegin.DateTime < dateTimeEnd.DateTime && dateTimeBegin.Date != DateTime.MinValue && dateTimeEnd.Date
               != DateTime.MinValue);

            // The error label is driven from here, so every caller of Validate also updates what
            // the user sees.
            labelControlError.Visible = !result;
            return result;
        }

        private bool IsCustomType()
        {
            return TimeFrameMode.SelectedIndex == (int)TimeFrameSelectionMode.Custom;
        }

        private bool IsNumberOfDaysType()
        {
            return TimeFrameMode.SelectedIndex == (int)TimeFrameSelectionMode.LastSpecifiedDays;
        }


        #region End Time Mode
        /// <summary>
        /// Mirrors SetBeginMode for the end bound: LastEvent hides the picker and backfills an
        /// unset date, EventTo shows it editable only in custom mode, and other modes compute the
        /// end from today through GetDateTimeEnd.
        /// </summary>
        private void SetEndMode()
        {
            switch ((EndTimeMode)comboBoxTypeEnd.SelectedIndex)
            {
                case EndTimeMode.LastEvent:
                    dateTimeEnd.Visible = false;
                    if (dateTimeEnd.Date == DateTime.MinValue.Date)
                    {
                        dateTimeEnd.Date = DateTime.Today.Date;
                        dateTimeEnd.Time = DateTime.MinValue;
                    }
                    break;
                case EndTimeMode.EventTo:
                    dateTimeEnd.Visible = true;
                    dateTimeEnd.Grayed = !IsCustomType();
                    break;
                default:
                    dateTimeEnd.Visible = IsCustomType();
                    dateTimeEnd.Grayed = true;
                    DateTime tempDate = EventReportConfiguration.GetDateTimeEnd(DateTime.Today, (EndTimeMode)comboBoxTypeEnd.SelectedIndex, dateTimeEnd.DateTime);
                    dateTimeEnd.Date = tempDate.Date;
                    dateTimeEnd.Time = tempDate;

                    break;
            }
            IsReady = Validate();
            TriggerChangeNotification();
        }

        private void comboBoxTypeEnd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_Loading)
                return;
            SetEndMode();
        }

        /// <summary>
        /// The designer attaches this handler to both dateTimeBegin and dateTimeEnd, so editing
        /// either date revalidates without recomputing any mode.
        /// </summary>
        private void dateTimeEnd_OnChange(object sender, EventArgs e)
        {
            if (_Loading)
                return;
            IsReady = Validate();
            TriggerChangeNotification();
        }
        #endregion



        #region Mode config

        public override void LoadConfig(DocumentLibrary.DocumentConfigurations.DocumentConfiguration configuration)
        {
            // After the base restores values, SetSectionMode reapplies visibility, derived dates
            // and IsReady, since the change handlers skip that work while _Loading is set.
            base.LoadConfig(configuration);
            SetSectionMode();
        }

        public override void LoadConfig(XmlNode xmlConfiguration)
        {
            if (GetMyNode(xmlConfiguration) == null)
            {
                // We don't know what settings to load, just set the default time frame
                TimeFrameMode.SelectedIndex = (int)TimeFrameSelectionMode.Today - 1;
            }

            XmlNode base_node;
            XmlNode my_node;
            base.LoadConfig(xmlConfiguration, out base_node, out my_node);
            // Reads from the section's own node when present, otherwise from the base node; a
            // missing value gives seven days.
            NumberOfDays.Value = XmlDataHelper.ReadInt(my_node ?? base_node, "NumberOfDays", 7);
            SetSectionMode();
        }

        public override void SaveConfig(XmlNode xmlConfiguration)
        {
            XmlNode base_node;
            XmlNode my_node;
            base.SaveConfig(xmlConfiguration, out base_node, out my_node);
            if (base_node == null)
                // Nowhere to save
                return;
            // Written to the same node LoadConfig reads from. The spin edit takes whole numbers up
            // to 999999, so Convert.ToInt32 keeps the value exactly.
            XmlDataHelper.WriteInt(my_node ?? base_node, "NumberOfDays", Convert.ToInt32(NumberOfDays.Value));
        }

        private void ApplyAutoTimeFrame()
        {
            // Only the last-N-days preset sets the begin date here; for example 7 days when today
            // is the 10th gives a begin date of the 3rd.
            if (TimeFrameMode.SelectedIndex == (int)TimeFrameSelectionMode.LastSpecifiedDays)
            {
                dateTimeBegin.Date = DateTime.Today - new TimeSpan((int)NumberOfDays.Value, 0, 0, 0);
                dateTimeBegin.Time = DateTime.Today;
            }
        }


        private void DisplayControlsBasedOnMode()
        {
            bool customType = IsCustomType();
            // Begin and end combos are editable only in custom mode; in the number-of-days mode
            // they stay visible but grayed, and in other presets they are hidden.
            comboBoxTypeBegin.Grayed = !customType;
            comboBoxTypeEnd.Grayed = !customType;
            if (!IsNumberOfDaysType())
            {
                comboBoxTypeBegin.Visible = customType;
                comboBoxTypeEnd.Visible = customType;
            }
            else
            {
                comboBoxTypeBegin.Visible = true;
                comboBoxTypeEnd.Visible = true;
            }
            NumberOfDays.Visible = TimeFrameMode.SelectedIndex == (int)TimeFrameSelectionMode.LastSpecifiedDays;
            labelNumberOfDays.Visible = TimeFrameMode.SelectedIndex == (int)TimeFrameSelectionMode.LastSpecifiedDays;

            // The selection mode decides the begin and end modes through GetBeginMode and
            // GetEndMode, given the current ones. These indexes must be set before SetBeginMode
            // and SetEndMode, which read them.
            comboBoxTypeBegin.SelectedIndex = (int)EventReportConfiguration.GetBeginMode((TimeFrameSelectionMode)TimeFrameMode.SelectedIndex, (BeginTimeMode)comboBoxTypeBegin.SelectedIndex);
            comboBoxTypeEnd.SelectedIndex = (int)EventReportConfiguration.GetEndMode((TimeFrameSelectionMode)TimeFrameMode.SelectedIndex, (EndTimeMode)comboBoxTypeEnd.SelectedIndex);

            ApplyAutoTimeFrame();
        }

        private void SetSectionMode()
        {
            // Order matters: the combo modes are settled first, then each bound is recomputed,
            // then both are validated together.
            DisplayControlsBasedOnMode();
            SetBeginMode();
            SetEndMode();
            IsReady = Validate();
            TriggerChangeNotification();
        }

        private void TimeFrameMode_OnChanged(object sender, EventArgs e)
        {
            if (_Loading)
                return;
            SetSectionMode();
        }

        private void NumberOfDays_EditValueChanged(object sender, EventArgs e)
        {
            if (_Loading)
                return;
            // A new day count only moves the begin date; the modes are not recomputed.
            ApplyAutoTimeFrame();
        }
        #endregion

    }
}
