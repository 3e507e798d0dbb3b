/*
 * Code-behind for the session statistics report page: it sets the page title on each load and
 * takes its XML configuration from the embedded StatisticReport1 user control.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using UserlockWebAdmin.Reports.UserControls;
using ObtaTia.UserLockLibrary.Properties;
using DevExpress.XtraReports.UI;
using ObtaTia.UserLockLibrary.ConfigurationSections;
using UserlockWebAdmin.Reports;

namespace UserlockWebAdmin.Reports
{
    public partial class StatisticReport : UserLockWebPage
    {
        public string ActionToDo = "none";

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.Title = "Session Statistics Configutation";
        }

        public override string XmlConfig
        {
            get
            {
                // The page keeps no configuration of its own; whatever the embedded control
                // returns is what callers of the page's XmlConfig receive.
                return StatisticReport1.XmlConfig;
            }
        }
    }
}
