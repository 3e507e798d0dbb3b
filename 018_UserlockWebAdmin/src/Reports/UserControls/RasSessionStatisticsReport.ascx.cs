/*
 * Three partial classes for report configuration controls. RasSessionStatisticsReport stacks the
 * option, protected-group filter, time and sort/group sections on load, and keeps the base
 * XmlConfig. GroupSection fills its sort-field, group-by and order combo boxes according to the
 * type of the hosting page, so one control serves statistic, history and RAS session reports.
 * EvolutionSection fills a group-mode combo box with every GroupMode value, labelled through
 * Translate. Each section names the configuration section type it maps to through
 * WinFormControlType.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ObtaTia.DocumentConfigurations.ConfigurationSections;
using ObtaTia.DocumentConfigurations;
using ObtaTia.UserLockLibrary.Properties;
namespace UserlockWebAdmin.Reports.UserControls
{
    public partial class RasSessionStatisticsReport : UserControlPage
    {
       public string ActionToDo = "none";  
        /// <summary>
        /// Sections are added in this order on every load, each with a caption, an ID and the path
        /// of the user control that renders it.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            AddSection(Resources.Options, "optionsSection", "UserControls/OptionSection.ascx");
            AddSection(Resources.ProtectedGroupFilter, "protectedGroupFilterSection","UserControls/ProtectedGroupFilterSection.ascx");
            AddSection(ObtaTia.DocumentConfigurations.Properties.Resources.Time, "timeSection", "UserControls/TimeSection.ascx");
            AddSection(ObtaTia.DocumentConfigurations.Properties.Resources.SortGroup, "groupSection", "UserControls/GroupSection.ascx");
        }
        public override string XmlConfig
        {
            get
            {
                return base.XmlConfig;
            }
        }
    }
    public partial class GroupSection : SectionControlBase
    {
        /// <summary>
        /// The sort and group-by lists are cleared first, so rebuilding them on each load does not
        /// duplicate entries. A hosting page that matches none of the type checks leaves both lists
        /// empty.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            SortComboBox.Items.Clear();
            GroupByComboBox.Items.Clear();
            if (Page is UserlockWebAdmin.Reports.StatisticReport)
            {
                SortComboBox.Items.Add(Resources.UserMachine, (int)EventReportSortSection.SortFields.UserMachine);
                SortComboBox.Items.Add(Resources.SessionsCount, (int)EventReportSortSection.SortFields.SessionsCount);
                SortComboBox.Items.Add(Resources.TotalSessionTime, (int)EventReportSortSection.SortFields.TotalSessionTime);
                SortComboBox.Items.Add(Resources.AverageTimePerSession, (int)EventReportSortSection.SortFields.AverageTimePerSession);
                // The None entry takes the value one below GroupMode.UserMachine, so it sits just
                // before the real grouping modes.
                GroupByComboBox.Items.Add(Resources.None, (int)EventReportSortSection.GroupMode.UserMachine - 1);
                GroupByComboBox.Items.Add(Resources.UserMachine, (int)EventReportSortSection.GroupMode.UserMachine);
                GroupByComboBox.Items.Add(Resources.Domain, (int)EventReportSortSection.GroupMode.Domain);
            }
            else if (Page is UserlockWebAdmin.Reports.HistoryReport)
            {
                SortComboBox.Items.Add(Resources.LogonTime, (int)EventReportSortSection.SortFields.LogonTime);
                SortComboBox.Items.Add(Resources.LogoffTime, (int)EventReportSortSection.SortFields.LogoffTime);
                // Same pattern as above, here one below GroupMode.User.
                GroupByComboBox.Items.Add(Resources.None, (int)EventReportSortSection.GroupMode.User - 1);
                GroupByComboBox.Items.Add(Resources.User, (int)EventReportSortSection.GroupMode.User);
                GroupByComboBox.Items.Add(Resources.Domain, (int)EventReportSortSection.GroupMode.Domain);
                GroupByComboBox.Items.Add(Resources.Computer, (int)EventReportSortSection.GroupMode.Computer);
                GroupByComboBox.Items.Add(Resources.ClientName, (int)EventReportSortSection.GroupMode.ClientName);
                GroupByComboBox.Items.Add(Resources.ClientIP, (int)EventReportSortSection.GroupMode.ClientIP);
            }
            else if (Page is UserlockWebAdmin.Reports.RasSessionHistoryReport || Page is UserlockWebAdmin.Reports.RasSessionStatisticsReport || Page is UserlockWebAdmin.Reports.RasSessionStatisticsEvolutionReport)
            {
                // The RAS session pages share the group-by list built below and differ only in
                // sort fields: history sorts by times, bytes and length, statistics sorts by user
                // and session figures, and the evolution report hides sorting altogether.
                if (Page is UserlockWebAdmin.Reports.RasSessionHistoryReport)
                {
                    SortComboBox.Items.Add(Resources.LogonTime, (int)EventReportSortSection.SortFields.LogonTime);
                    SortComboBox.Items.Add(Resources.LogoffTime, (int)EventReportSortSection.SortFields.LogoffTime);
                    SortComboBox.Items.Add(Resources.BytesReceived, (int)EventReportSortSection.SortFields.BytesReceived);
                    SortComboBox.Items.Add(Resources.BytesSent, (int)EventReportSortSection.SortFields.BytesSent);
                    SortComboBox.Items.Add(Resources.SessionLength, (int)EventReportSortSection.SortFields.SessionLength);
                }
                else if (Page is UserlockWebAdmin.Reports.RasSessionStatisticsReport)
                {
                    // In this branch the labels come from the remote access library resources
                    // rather than the UserLock ones.
                    SortComboBox.Items.Add(ObtaTia.RemoteAccessLibrary.Properties.Resources.UserName, (int)EventReportSortSection.SortFields.User);
                    SortComboBox.Items.Add(ObtaTia.RemoteAccessLibrary.Properties.Resources.SessionCount, (int)EventReportSortSection.SortFields.SessionsCount);
                    SortComboBox.Items.Add(ObtaTia.RemoteAccessLibrary.Properties.Resources.TotalSessionTime, (int)EventReportSortSection.SortFields.TotalSessionTime);
                    SortComboBox.Items.Add(ObtaTia.RemoteAccessLibrary.Properties.Resources.AverageTimePerSession, (int)EventReportSortSection.SortFields.AverageTimePerSession);
                }
                else if (Page is UserlockWebAdmin.Reports.RasSessionStatisticsEvolutionReport)
                {
                    SortLabel.Visible = false;
                    SortComboBox.Visible = false;
                }
                // Values are numbered by position, and None gets -1 because i++ hands out the
                // value before incrementing: None is -1, ServerName 0 and User 1. The evolution
                // report inserts PortName as 2, which moves ClientName from 2 to 3 and shifts both
                // IP entries by one, so the stored numbers depend on which page hosts the control.
                int i = -1;
                GroupByComboBox.Items.Add(Resources.None, i++);
                GroupByComboBox.Items.Add(Resources.ServerName, i++);
                GroupByComboBox.Items.Add(Resources.User, i++);
                if (Page is UserlockWebAdmin.Reports.RasSessionStatisticsEvolutionReport)
                    GroupByComboBox.Items.Add(ObtaTia.RemoteAccessLibrary.Properties.Resources.PortName, i++);
                GroupByComboBox.Items.Add(Resources.ClientName, i++);
                GroupByComboBox.Items.Add(Resources.ClientExternalIP, i++);
                GroupByComboBox.Items.Add(Resources.ClientInternalIP, i++);
            }
            // Each load selects the first entry of every list, so None is the default grouping and
            // the first listed field is the default sort.
            SortComboBox.SelectedIndex = 0;
            GroupByComboBox.SelectedIndex = 0;
            // The order choices come from this control's own resource strings, with ascending
            // first.
            OrderComboBox.Items.Add(GetString("SortOrder.ComboBoxItems"), (int)EventReportSortSection.SortOrder.Ascending);
            OrderComboBox.Items.Add(GetString("SortOrder.ComboBoxItems1"), (int)EventReportSortSection.SortOrder.Descending);
            OrderComboBox.SelectedIndex = 0;
            GroupByLabel.Text = GetString("GroupBy.CheckBoxText");
            SortLabel.Text = GetString("EventSortField.CheckBoxText");
            OrderLabel.Text = GetString("SortOrder.CheckBoxText");
        }
        /// <summary>
        /// EventReportSortSection supplies the enums whose values are stored in the combo items
        /// above.
        /// </summary>
        protected override Type WinFormControlType
        {
            get { return typeof(ObtaTia.DocumentConfigurations.ConfigurationSections.EventReportSortSection); }
        }
    }
    public partial class EvolutionSection : SectionControlBase
    {
        /// <summary>
        /// Lists every GroupMode value in enum order, storing its integer value with its Translate
        /// label, then selects the first entry.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            labelGroupMode.Text = GetString("GroupMode.CheckBoxText");
            comboBoxGroupMode.Items.Clear();
            foreach (ObtaTia.UserLockLibrary.DocumentConfigurations.GroupMode item in Enum.GetValues(typeof(ObtaTia.UserLockLibrary.DocumentConfigurations.GroupMode)))
            {
                comboBoxGroupMode.Items.Add(Translate(item), (int)item);
            }

            comboBoxGroupMode.SelectedIndex = 0;
            checkBoxDisplayDetails.Text = GetString("DisplayDetails.CheckBoxText");
        }
        protected override Type WinFormControlType
        {
            get { return typeof(ObtaTia.UserLockLibrary.ConfigurationSections.SessionEvolutionSection); }
        }
        /// <summary>
        /// Maps Day through Year to their library labels; any other value gets the None label.
        /// </summary>
        public string Translate(ObtaTia.UserLockLibrary.DocumentConfigurations.GroupMode groupMode)
        {
            switch (groupMode)
            {
                case ObtaTia.UserLockLibrary.DocumentConfigurations.GroupMode.Day:
                    return ObtaTia.UserLockLibrary.Properties.Resources.Day;
                case ObtaTia.UserLockLibrary.DocumentConfigurations.GroupMode.Month:
                    return ObtaTia.UserLockLibrary.Properties.Resources.Month;
                case ObtaTia.UserLockLibrary.DocumentConfigurations.GroupMode.Quarter:
                    return ObtaTia.UserLockLibrary.Properties.Resources.Quarter;
                case ObtaTia.UserLockLibrary.DocumentConfigurations.GroupMode.Semester:
                    return ObtaTia.UserLockLibrary.Properties.Resources.Semester;
                case ObtaTia.UserLockLibrary.DocumentConfigurations.GroupMode.Year:
                    return ObtaTia.UserLockLibrary.Properties.Resources.Year;
                default:
                    return ObtaTia.UserLockLibrary.Properties.Resources.None;
            }
        }
    }
}
