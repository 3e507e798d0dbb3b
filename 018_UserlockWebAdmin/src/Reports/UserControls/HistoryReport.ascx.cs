/*
 * Builds the session history report's settings form. On each load it adds five sections: sessions,
 * options, protected group filter, time and sort/group. Each section gets a localised caption, an
 * ID and the path of the user control to load, and XmlConfig returns the base class's value
 * unchanged.
 */
using ObtaTia.DocumentConfigurations;
using System;
using DevExpress.XtraReports.Configuration;
using ObtaTia.UserLockLibrary.Properties;

namespace UserlockWebAdmin.Reports.UserControls
{
    public partial class HistoryReport : UserControlPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            AddSection(Resources.Sessions, "sessionsSection", "UserControls/SessionSection.ascx");
            AddSection(Resources.Options, "optionsSection", "UserControls/OptionSection.ascx");
            AddSection(Resources.ProtectedGroupFilter, "protectedGroupFilterSection", "UserControls/ProtectedGroupFilterSection.ascx");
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
}
