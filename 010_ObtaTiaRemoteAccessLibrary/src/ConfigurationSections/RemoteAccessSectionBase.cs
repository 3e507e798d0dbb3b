/*
 * Builds SQL filter text from a date range and from checked configuration controls, and uses it to
 * regenerate the lookup queries of combo controls in a Windows Forms configuration section. On
 * load, and on every change notification, the names of the section's own config controls are
 * collected and the virtual UpdateQueries is called. Derived sections override UpdateQueries. Date
 * and database changes arrive through ExternalNotification, which stores the begin and end dates
 * and the SQL dialect used for encoding values. Within UpdateQueries the order matters:
 * AddGlobalConditions resets Where and clears LocalConditions, so it has to run before the
 * AddLocalCondition calls, and GenerateQuery comes last.
 */
using System;
using System.Windows.Forms;
using ObtaTia.DocumentLibrary.DatabaseHelper;

namespace ObtaTia.RemoteAccessLibrary.ConfigurationSections
{
    using 
        ObtaTia.DocumentLibrary;
    using ObtaTia.DocumentLibrary.ConfigurationControls;
    using ObtaTia.DocumentConfigurations.ConfigurationSections;
    using ObtaTia.ConfigurationItems;

    /// <summary>
    /// Base section that keeps the shared filter state (dates, dialect, Where, LocalConditions) for
    /// derived report sections.
    /// </summary>
    public class RemoteAccessSectionBase : ConfigurationSection
    {
        #region constructor
        public RemoteAccessSectionBase()
        {
            // Only sets up the component container and hooks the Load handler that performs the
            // first query generation.
            this.InitializeComponent();
        } 
        #endregion

        #region Variables

        /// <summary>
        /// <code>List</code> of config item names
        /// </summary>
        private System.Collections.Generic.List<string> m_LocalConfigItems = new System.Collections.Generic.List<string>();

        /// <summary>
        /// local begin date
        /// </summary>
        protected DateTime? m_BeginDate;
        /// <summary>
        /// local end date
        /// </summary>
        protected DateTime? m_EndDate;

        /// <summary>
        /// <code>List</code> of conditions <seealso cref="ConfigurationSection.ConditionListItem"/>
        /// </summary>
        protected System.Collections.Generic.List<ConditionListItem> LocalConditions = new System.Collections.Generic.List<ConfigurationSection.ConditionListItem>();
        /// <summary>
        /// filter condition
        /// </summary>
        protected string Where = string.Empty;
        /// <summary>
        /// current database implementation
        /// </summary>
        protected SqlGenerator.DbImplementation m_DatabaseImplementation; 
        #endregion
        #region forms

        /// <summary>
        /// stores a config item name
        /// </summary>
        /// <param name="ConfigCtrlInt">config item</param>
        /// <param name="param">custom param (list of names)</param>
        private void AddConfigItemName(ConfigurationItem ConfigCtrlInt, object param)
        {
            // The item is cast to Control to read its Name. Names are appended without a duplicate
            // check, and ReceiveChangeNotification only tests membership with Contains.
            this.m_LocalConfigItems.Add(((System.Windows.Forms.Control)ConfigCtrlInt).Name);
        }
        /// <summary>
        /// initialzes the form when it is loaded
        /// </summary>
        /// <param name="sender">unused</param>
        /// <param name="e">unused</param>
        private void ComputerReportSectionBase_Load(object sender, System.EventArgs e)
        {
            // Names are gathered before the first UpdateQueries so that later notifications from
            // these controls can be recognised.
            this.ApplyOperationToConfigControls(this, new ConfigurationSection.ConfigurationControlOperation(this.AddConfigItemName));
            this.UpdateQueries();
        }
        /// <summary>
        /// external notification callback for changing conditions
        /// </summary>
        /// <param name="SourceItem">source item</param>
        /// <param name="configControl">source control</param>
        /// <param name="param">custom param</param>
        public override void ReceiveChangeNotification(string SourceItem, ConfigurationControl configControl, object param)
        {
            // The name list is refreshed on each notification, so controls that appear after load
            // are also recognised as local.
            this.ApplyOperationToConfigControls(this, new ConfigurationSection.ConfigurationControlOperation(this.AddConfigItemName));
            try
            {
                // The current dialect is saved before ExternalNotification, because a
                // DatabaseSection notification can replace it while still returning false.
                SqlGenerator.DbImplementation databaseImplementation = this.m_DatabaseImplementation;
                bool isProcessed = this.ExternalNotification(SourceItem, configControl, param);

                // Check if the source item affects a search parameter and update queries if
                // needed.
                if ((isProcessed == false) && (this.m_LocalConfigItems.Contains(SourceItem) == true))
                {
                    // A change from one of this section's own controls affects a search parameter,
                    // so it is treated as handled.
                    isProcessed = true;
                }
                if (isProcessed == true)
                {
                    this.UpdateQueries();
                    // Handled notifications stop here and are not passed on to the base
                    // ReceiveChangeNotification.
                    return;
                }
                // A dialect change alters how strings and times are encoded, so the queries are
                // rebuilt before the notification goes on to the base class.
                if (this.m_DatabaseImplementation != databaseImplementation)
                {
                    this.UpdateQueries();
                }
                base.ReceiveChangeNotification(SourceItem, configControl, param);
            }
            catch (System.Exception ex)
            {
                // Any failure during notification handling or query rebuilding is shown to the
                // user and not rethrown.
                Global.DisplayException(ex);
            }
        }

        /// <summary>
        /// Empty hook. Derived sections put their AddGlobalConditions, AddLocalCondition and
        /// GenerateQuery calls here.
        /// </summary>
        protected virtual void UpdateQueries()
        {
        }

        protected virtual bool ExternalNotification(string SourceItem, ConfigurationControl configControl, object param)
        {
            // Only a DateTimeFrameSection notification returns true. A DatabaseSection
            // notification updates the dialect but returns false, and the caller detects that
            // change separately.
            bool result = false;
            switch (SourceItem)
            {
                case "DateTimeFrameSection":
                    {
                        DateTimeFrameSection dateTimeFrame = configControl as DateTimeFrameSection;
                        // A null BeginDate or EndDate leaves that side of the range open, because
                        // AddGlobalConditions skips null dates.
                        this.m_BeginDate = dateTimeFrame.BeginDate;
                        this.m_EndDate = dateTimeFrame.EndDate;
                        result = true;
                        break;
                    }
                case "DatabaseSection":
                    {
                        DatabaseSection database = configControl as DatabaseSection;
                        // If the control is not a DatabaseSection, the previous dialect is kept.
                        if (database != null)
                        {
                            this.m_DatabaseImplementation = database.DatabaseImplementation;
                        }
                        break;
                    }
            }
            return result;
        }
        #endregion

        #region Query Generation
        //'Where clause' generator adding the global conditions such as begin and end date
        protected void AddGlobalConditions()
        {
            // Where is rebuilt from scratch on each call. For example, with only a begin date set,
            // Where becomes "EventTime > " followed by that time in the current dialect's format.
            this.Where = string.Empty;

            if (this.m_BeginDate.HasValue)
            {
                // Both bounds are strict comparisons, so events exactly at the begin or end time
                // are excluded.
                SqlGenerator.MergeWithAnd(ref this.Where, "EventTime > " + SqlGenerator.GetSqlTime(this.m_BeginDate.Value, this.m_DatabaseImplementation));
            }
            if (this.m_EndDate.HasValue)
            {
                SqlGenerator.MergeWithAnd(ref this.Where, "EventTime < " + SqlGenerator.GetSqlTime(this.m_EndDate.Value, this.m_DatabaseImplementation));
            }
            // Conditions from the previous pass are dropped here, so AddLocalCondition calls made
            // before this point would be lost.
            this.LocalConditions.Clear();
        }

        //Add filter Condition.
        protected void AddLocalCondition(CheckBoxConfig valueItem, string condition)
        {
            // The ListItem is null, so GetLocalCondition never matches it to a combo and this
            // condition filters every combo's query.
            if (valueItem.Checked)
            {
                this.LocalConditions.Add(new ConfigurationSection.ConditionListItem(null, condition));
            }
        }
        protected void AddLocalCondition(CheckComboConfig valueItem)
        {
            // Convenience overload: the field comes from the control's DisplayMember, values are
            // encoded as strings and no format string is used.
            this.AddLocalCondition(valueItem, string.Empty, string.Empty, false);
        }

        protected void AddLocalCondition(CheckComboConfig valueItem, string conditionfield)
        {
            this.AddLocalCondition(valueItem, conditionfield, string.Empty, false);
        }

        protected void AddLocalCondition(CheckComboConfig valueItem, string conditionfield, bool isNumeric)
        {
            this.AddLocalCondition(valueItem, conditionfield, string.Empty, isNumeric);
        }

        protected void AddLocalCondition(CheckComboConfig valueItem, string conditionfield, string conditionComplexe)
        {
            this.AddLocalCondition(valueItem, conditionfield, conditionComplexe, false);
        }
        private void AddLocalCondition(CheckComboConfig valueItem, string conditionfield, string conditionComplexe, bool isNumeric)
        {
            // DisplayMember and conditionfield fill each other in. An empty DisplayMember takes
            // the given field, and an empty field takes the DisplayMember. This sync runs even
            // when the control is unchecked.
            if (string.IsNullOrEmpty(valueItem.DisplayMember))
            {
                valueItem.DisplayMember = conditionfield;
            }
            else if (string.IsNullOrEmpty(conditionfield))
            {
                conditionfield = valueItem.DisplayMember;
            }

            if (!valueItem.Checked)
            {
                return;
            }
            // A checked control with no selection adds no condition.
            object value = valueItem.SelectedValue;
            if (value == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(conditionComplexe))
            {
                if (value is string && !isNumeric)
                {
                    // String values are encoded for the current dialect unless isNumeric is set.
                    // For example, field Computer with a selected string gives "Computer = "
                    // followed by the encoded value.
                    this.LocalConditions.Add(new ConfigurationSection.ConditionListItem(valueItem, string.Format("{0} = {1}", conditionfield, SqlGenerator.EncodeString(value.ToString(), this.m_DatabaseImplementation))));
                }
                else
                {
                    // Non-string values, and numeric ones, are written through their ToString with
                    // no quoting.
                    this.LocalConditions.Add(new ConfigurationSection.ConditionListItem(valueItem, string.Format("{0} = {1}", conditionfield, value)));
                }
            }
            else
            {
                // conditionComplexe is a format string whose {0} receives the raw value. For
                // example, "Size > {0}" with value 5 gives "Size > 5".
                this.LocalConditions.Add(new ConfigurationSection.ConditionListItem(valueItem, string.Format(conditionComplexe, value)));
            }

        }

        protected void AddLocalCondition(CheckListBoxConfig valueItem, string conditionfield, bool isNumeric)
        {
            this.AddLocalCondition(valueItem, conditionfield, string.Empty, null, isNumeric);
        }
        protected void AddLocalCondition(CheckListBoxConfig valueItem, string conditionfield, string[] translatorValue, bool isNumeric)
        {
            this.AddLocalCondition(valueItem, conditionfield, string.Empty, translatorValue, isNumeric);
        }
        private void AddLocalCondition(CheckListBoxConfig valueItem, string conditionfield, string conditionComplexe, string[] translatorValue, bool isNumeric)
        {
            if (string.IsNullOrEmpty(valueItem.DisplayMember))
            {
                valueItem.DisplayMember = conditionfield;
            }
            else if (string.IsNullOrEmpty(conditionfield))
            {
                conditionfield = valueItem.DisplayMember;
            }

            if (!valueItem.Checked)
            {
                return;
            }
            // Numeric mode reads SelectedEditValue; otherwise the displayed SelectedText is used.
            object value = isNumeric ? valueItem.SelectedEditValue : valueItem.SelectedText;
            if (value == null)
            {
                return;
            }
            if (translatorValue != null && isNumeric)
            {
                // The value is split on ';' and each part is replaced by its index in
                // translatorValue, in translatorValue order. With translatorValue {"Low","High"}
                // and value "High;Low", index 0 is merged first, then index 1. Parts not found in
                // the table are dropped.
                string[] valueTable = value.ToString().Split(';');
                string translatedValue = string.Empty;
                for (int i = 0; i < translatorValue.Length; i++)
                {
                    foreach (string item in valueTable)
                    {
                        if (translatorValue[i].Equals(item))
                        {
                            SqlGenerator.MergeWithComa(ref translatedValue, i.ToString());
                        }
                    }
                }
                // The translated index list is now a string, but isNumeric is true, so it is
                // inserted into IN (...) without encoding.
                value = translatedValue;
            }
            if (string.IsNullOrEmpty(conditionComplexe))
            {
                if (value is string && !isNumeric)
                {
                    // The whole selected text is encoded as a single string inside the IN list.
                    this.LocalConditions.Add(new ConfigurationSection.ConditionListItem(valueItem, string.Format("{0} IN ({1})", conditionfield, SqlGenerator.EncodeString(value.ToString(), this.m_DatabaseImplementation))));
                }
                else
                {
                    this.LocalConditions.Add(new ConfigurationSection.ConditionListItem(valueItem, string.Format("{0} IN ({1})", conditionfield, value)));
                }
            }
            else
            {
                this.LocalConditions.Add(new ConfigurationSection.ConditionListItem(valueItem, string.Format(conditionComplexe, value)));
            }

        }

        protected void GenerateQuery(CheckComboConfig listItem)
        {
            // Defaults: the displayed field falls back to DisplayMember, the table is ET_Events,
            // and the result is stored in listItem.Query.
            GenerateQuery(listItem, string.Empty);
        }
        protected void GenerateQuery(CheckComboConfig listItem, string FieldToDisplay)
        {
            GenerateQuery(listItem, FieldToDisplay, "ET_Events");
        }
        protected void GenerateQuery(CheckComboConfig listItem, string FieldToDisplay, string tableName)
        {
            listItem.Query = GenerateQueryOnly(listItem, FieldToDisplay, tableName);
        }
        protected string GenerateQueryOnly(CheckComboConfig listItem, string FieldToDisplay, string tableName)
        {
            // An explicit FieldToDisplay takes precedence over the control's DisplayMember.
            if (!string.IsNullOrEmpty(listItem.DisplayMember) && string.IsNullOrEmpty(FieldToDisplay))
            {
                FieldToDisplay = listItem.DisplayMember;
            }
            string localCondition = GetLocalCondition(listItem);

            // An alias is cut off for ORDER BY. For example, "Name as N" gives "SELECT DISTINCT
            // Name as N FROM ET_Events <where> ORDER BY Name".
            string[] fieldSort = FieldToDisplay.Split(new string[] { " as " }, StringSplitOptions.None);
            return (string.Format("SELECT DISTINCT {2} FROM {1} {0} ORDER BY {3}", localCondition, tableName, FieldToDisplay, fieldSort[0]));
        }
        protected string GetLocalCondition(CheckComboConfig listItem)
        {
            string localCondition = string.Empty;

            foreach (ConfigurationSection.ConditionListItem con in this.LocalConditions)
            {
                // A combo's own condition is skipped, so its list still offers every value allowed
                // by the other filters rather than only its current selection.
                if (object.ReferenceEquals(con.ListItem, listItem))
                {
                    continue;
                }
                if (string.IsNullOrEmpty(con.Condition))
                {
                    continue;
                }
                if (con.Condition.Contains(" as "))
                {
                    // For conditions containing " as ", only the text between the first and second
                    // " as " is used.
                    string[] sqlCondition = con.Condition.Split(new string[] { " as " }, StringSplitOptions.None);
                    localCondition += (localCondition != string.Empty ? " AND " : string.Empty) + sqlCondition[1];
                }
                else
                {
                    localCondition += (localCondition != string.Empty ? " AND " : string.Empty) + con.Condition;
                }
            }
            {
                string WhereAll = string.Empty;
                // The global date filter and the combined local conditions are joined with
                // MergeWithAnd, so either part may be empty.
                SqlGenerator.MergeWithAnd(ref WhereAll, this.Where);
                SqlGenerator.MergeWithAnd(ref WhereAll, localCondition);
                if (WhereAll != string.Empty)
                {
                    // The leading space lets the result sit directly after the table name in
                    // GenerateQueryOnly. An empty result adds no WHERE at all.
                    WhereAll = " WHERE " + WhereAll;
                }
                return (WhereAll);
            }
        }
        #endregion

        #region VS Generated Code

        /// <summary>
        /// <see cref="IDisposable"/>
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing is true; the base class still
            // runs in both cases.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Container created by InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// Hooks the Load event so that the name collection and the first UpdateQueries run when
        /// the section is loaded.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Load += new System.EventHandler(this.ComputerReportSectionBase_Load);
        } 
        #endregion
    }
}
