/*
 * A report page button: on load it shows the localized "generate report" text, and on click it
 * finds which report page hosts it and sets that page's ActionToDo to "Generate".
 */
using System;
using System.Web;
using DevExpress.Web.ASPxEditors;
using Properties = ObtaTia.UserLockLibrary.Properties;

namespace UserlockWebAdmin.Reports.UserControls
{
	public class GenerateButton : UserControlPage
	{
        protected ASPxButton ASPxButtonGenerate;

        protected void Page_Load(object sender, EventArgs e)
        {
            ASPxButtonGenerate.Text = Properties.Resources.GenerateReport;
        }

        /// <summary>
        /// Each report class declares its own ActionToDo, so the host page is tested type by type;
        /// a host of any other type gets no change, and a new report page has to be added to this
        /// chain for the button to work on it.
        /// </summary>
        protected void ASPxButton1_Click(Object sender, EventArgs e)
        {
            if (Page is  Reports.StatisticReport)
            {
                (Page as Reports.StatisticReport).ActionToDo = "Generate";
            }
            else if (Page is Reports.HistoryReport)
            {
                (Page as Reports.HistoryReport).ActionToDo = "Generate";
            }
            else if (Page is Reports.DashboardReport)
            {
                (Page as Reports.DashboardReport).ActionToDo = "Generate";
            }
            else if (Page is Reports.SessionEvolutionReport)
            {
                (Page as Reports.SessionEvolutionReport).ActionToDo = "Generate";
            }
            else if (Page is Reports.RasSessionHistoryReport)
            {
                (Page as Reports.RasSessionHistoryReport).ActionToDo = "Generate";
            }
            else if (Page is Reports.RasSessionStatisticsReport)
            {
                (Page as Reports.RasSessionStatisticsReport).ActionToDo = "Generate";
            }
            else if (Page is Reports.RasSessionStatisticsEvolutionReport)
            {
                (Page as Reports.RasSessionStatisticsEvolutionReport).ActionToDo = "Generate";
            }
        }
    }
}
