/*
 * Builds a session-history report control by passing five sections, each a localized title, a
 * control id and a user-control path, to the inherited AddSection on every load. Sections are
 * added in call order: sessions, options, protected-group filter, time, then sort/group. The class
 * itself holds no report logic; XmlConfig only passes the base value through.
 */
using System;
using System.Security.Principal;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Web;
using ObtaTia.DocumentConfigurations;
using ObtaTia.DocumentLibrary;
using ObtaTia.RemoteAccessLibrary;
using ObtaTia.UserLockLibrary;
using SqlGenerator = ObtaTia.DocumentLibrary.DatabaseHelper.SqlGenerator;
using Resources = ObtaTia.UserLockLibrary.Properties.Resources;
using ResourcesDocContainers = ObtaTia.DocumentConfigurations.Properties.Resources;

namespace UserlockWebAdmin.Reports.UserControls
{
    public class RasSessionHistoryReport : UserControlPage
    {
        /// <summary>
        /// Runs on every request, postbacks included, so the section list is rebuilt each time
        /// rather than kept in view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            AddSection(Resources.Sessions, "sessionsSection", @"UserControls/SessionSection.ascx");
            AddSection(Resources.Options, "optionsSection", @"UserControls/OptionSection.ascx");
            AddSection(Resources.ProtectedGroupFilter, "protectedGroupFilterSection", @"UserControls/ProtectedGroupFilterSection.ascx");
            AddSection(ResourcesDocContainers.Time, "timeSection", @"UserControls/TimeSection.ascx");
            AddSection(ResourcesDocContainers.SortGroup, "groupSection", @"UserControls/GroupSection.ascx");
        }

        public string ActionToDo = "none";

        /// <summary>
        /// Returns the base value unchanged; it gives a subclass or later change one place to alter
        /// the report configuration.
        /// </summary>
        public override string XmlConfig
        {
            get
            {
                return base.XmlConfig;
            }
        }

    }
}
