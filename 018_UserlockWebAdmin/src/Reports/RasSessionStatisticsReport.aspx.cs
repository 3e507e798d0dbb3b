/*
 * Report page for RAS / VPN user statistics that sets a fixed page title and exposes the XmlConfig
 * of its embedded report control as its own.
 */
using System;

namespace UserlockWebAdmin.Reports
{
    /// <summary>
    /// Summary description for RasSessionStatisticsReport.
    /// </summary>
    public class RasSessionStatisticsReport : UserLockWebPage
    {
        public string ActionToDo = "none";
        protected UserlockWebAdmin.Reports.UserControls.GenerateButton GenerateButton1;
        protected UserlockWebAdmin.Reports.UserControls.RasSessionStatisticsReport RasSessionStatisticsReport1;
        protected UserlockWebAdmin.Reports.UserControls.GenerateButton GenerateButton2;

        protected void Page_Load(object sender, EventArgs e)
        {
            Page.Title = "RAS / VPN user statistics";
        }


        public override string XmlConfig
        {
            get
            {
                // Delegates to the embedded control, so the page's configuration is whatever that
                // control returns.
                return RasSessionStatisticsReport1.XmlConfig;
            }
        }

    }
}
