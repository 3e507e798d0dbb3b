/*
 * A user control that, on load, adds one section under the localized Dashboard title, loaded from
 * UserControls/DashboardSection.ascx.
 */
using System;

namespace UserlockWebAdmin.Reports.UserControls
{
    using Properties = ObtaTia.UserLockLibrary.Properties;

    public class DashboardReport : UserControlPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            AddSection(Properties.Resources.Dashboard, "dashboardSection", "UserControls/DashboardSection.ascx");
        }

        public override string XmlConfig
        {
            get { return base.XmlConfig; }
        }
    }
}
