/*
 * User control for the remote-access session statistics evolution report. On each load it adds
 * four sections by title, ID and control path: options, protected-group filter, time and
 * sort/group. It exposes the base class's XML configuration unchanged.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using UserlockWebAdmin.Reports;
using ObtaTia.DocumentLibrary;
using ObtaTia.RemoteAccessLibrary;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.ConfigurationSections;
using DevExpress.XtraReports.UI;
using ObtaTia.UserLockLibrary.Properties;

namespace UserlockWebAdmin.Reports.UserControls
{
    public partial class RasSessionStatisticsEvolutionReport : UserControlPage
    {
        public string ActionToDo = "none";
        //------------------------------------------------------------------------------------------
        protected void Page_Load(object sender, EventArgs e)
        {
            // The first argument is the visible title, the second the section ID and the third the
            // .ascx path. The options section is the OptionSection control, which adds day, week,
            // month and year choices for this page type.
            AddSection(Resources.Options, "optionsSection", "UserControls/OptionSection.ascx");
            AddSection(Resources.ProtectedGroupFilter, "protectedGroupFilterSection", "UserControls/ProtectedGroupFilterSection.ascx");
            AddSection(ObtaTia.DocumentConfigurations.Properties.Resources.Time, "timeSection", "UserControls/TimeSection.ascx");
            AddSection(ObtaTia.DocumentConfigurations.Properties.Resources.SortGroup, "groupSection", "UserControls/GroupSection.ascx");
        }
        //--------------------------------------------------------------------------------------------
        public override string XmlConfig
        {
            get
            {
                // This passes straight through to UserControlPage. Removing the override would not
                // change the result.
                return base.XmlConfig;
            }
        }
    }
}
