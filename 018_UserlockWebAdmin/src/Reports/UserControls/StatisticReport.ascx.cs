/*
 * Builds the statistic report form from five sections: sessions, options, protected group filter,
 * time and sort group, added in that order.
 */
using System;

namespace UserlockWebAdmin.Reports.UserControls
{
    /// <summary>
    /// Summary description for StatisticReport.
    /// </summary>
    public class StatisticReport : UserControlPage
    {
        public string ActionToDo = "none";
        protected void Page_Load(object sender, EventArgs e)
        {
            // SessionSection.ascx switches to its statistic-only layout only when the hosting page
            // is the Reports.StatisticReport page class, not this control type.
            AddSection(ObtaTia.UserLockLibrary.Properties.Resources.Sessions, "sessionsSection",
             "UserControls/SessionSection.ascx");

            AddSection(ObtaTia.UserLockLibrary.Properties.Resources.Options, "optionsSection",
             "UserControls/OptionSection.ascx");

            AddSection(ObtaTia.UserLockLibrary.Properties.Resources.ProtectedGroupFilter, "protectedGroupFilterSection",
             "UserControls/ProtectedGroupFilterSection.ascx");

            AddSection(ObtaTia.DocumentConfigurations.Properties.Resources.Time, "timeSection",
             "UserControls/TimeSection.ascx");

            AddSection(ObtaTia.DocumentConfigurations.Properties.Resources.SortGroup, "groupSection",
             "UserControls/GroupSection.ascx");
        }

        public override string XmlConfig
        {
            get
            {
                // Returns the base value unchanged.
                return base.XmlConfig;
            }
        }
    }
}
