/*
 * Sets the popup window's width, its heading and the browser page title from the page that
 * cross-posted to it. The heading and title depend on that page's type and its ActionToDo string.
 * Page_Load tests the previous page against the agent-distribution page, the session page and six
 * report pages, in that order, and uses the first type that matches. Each branch casts the master
 * page to Popup and writes to its popupContainerCell and Title controls. If there is no previous
 * page, or no type or action matches, nothing is set and the master keeps its own values.
 */
using System;
using ObtaTia.UserLockLibrary;
using Properties = ObtaTia.UserLockLibrary.Properties;

namespace UserlockWebAdmin.AgentDistribution
{
    public partial class PopupInstall : UserLockWebPage
    {
        /// <summary>
        /// Runs on every load. Page.PreviousPage is non-null only when another page posted here
        /// across pages, so a direct request or an ordinary postback to this page falls through
        /// every branch and changes nothing.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // One width shared by every branch, so all of these popups open at the same size.
            var popupWidth = "500px";

            // Only the agent-distribution page and the session page offer several actions. Every
            // later branch handles just "Generate".
            if (Page.PreviousPage is Default)
            {
                // ActionToDo is matched as an exact, case-sensitive string. An action not listed
                // here leaves the master's defaults in place.
                switch (((Default)Page.PreviousPage).ActionToDo)
                {
                    // Each case builds the browser title as "section - action", for example
                    // "AgentDistribution - Install" using the localized resource texts. The popup
                    // heading shows the action alone.
                    case "InstallAgent":
                        ((Popup)Master).popupContainerCell.Width = popupWidth;
                        ((Popup)Master).Title.Text = global::ObtaTia.UserLockLibrary.Properties.Resources.Install;
                        Page.Title = string.Format("{0} - {1}", global::ObtaTia.UserLockLibrary.Properties.Resources.AgentDistribution, global::ObtaTia.UserLockLibrary.Properties.Resources.Install);
                        break;
                    case "UninstallAgent":
                        ((Popup)Master).popupContainerCell.Width = popupWidth;
                        ((Popup)Master).Title.Text = global::ObtaTia.UserLockLibrary.Properties.Resources.Uninstall;
                        Page.Title = string.Format("{0} - {1}", global::ObtaTia.UserLockLibrary.Properties.Resources.AgentDistribution, global::ObtaTia.UserLockLibrary.Properties.Resources.Uninstall);
                        break;
                    case "Restart":
                        ((Popup)Master).popupContainerCell.Width = popupWidth;
                        ((Popup)Master).Title.Text = global::ObtaTia.UserLockLibrary.Properties.Resources.Reboot;
                        Page.Title = string.Format("{0} - {1}", global::ObtaTia.UserLockLibrary.Properties.Resources.AgentDistribution, global::ObtaTia.UserLockLibrary.Properties.Resources.Reboot);
                        break;
                    case "Shutdown":
                        ((Popup)Master).popupContainerCell.Width = popupWidth;
                        ((Popup)Master).Title.Text = global::ObtaTia.UserLockLibrary.Properties.Resources.Shutdown;
                        Page.Title = string.Format("{0} - {1}", global::ObtaTia.UserLockLibrary.Properties.Resources.AgentDistribution, global::ObtaTia.UserLockLibrary.Properties.Resources.Shutdown);
                        break;
                }
            }
            else if (Page.PreviousPage is UserlockWebAdmin.UserSessions.UserSessionDefault)
            {
                // The same width and title steps as the agent branch, but the title prefix is the
                // Sessions text rather than the agent-distribution text.
                switch (((UserlockWebAdmin.UserSessions.UserSessionDefault)Page.PreviousPage).ActionToDo)
                {
                    // The four session actions differ only in which resource text is used as the
                    // heading and as the second part of the title.
                    case "LockSession":
                        ((Popup)Master).popupContainerCell.Width = popupWidth;
                        ((Popup)Master).Title.Text = global::ObtaTia.UserLockLibrary.Properties.Resources.Lock;
                        Page.Title = string.Format("{0} - {1}", global::ObtaTia.UserLockLibrary.Properties.Resources.Sessions, global::ObtaTia.UserLockLibrary.Properties.Resources.Lock);
                        break;
                    case "CloseSession":
                        ((Popup)Master).popupContainerCell.Width = popupWidth;
                        ((Popup)Master).Title.Text = global::ObtaTia.UserLockLibrary.Properties.Resources.Logoff;
                        Page.Title = string.Format("{0} - {1}", global::ObtaTia.UserLockLibrary.Properties.Resources.Sessions, global::ObtaTia.UserLockLibrary.Properties.Resources.Logoff);
                        break;
                    case "ResetSession":
                        ((Popup)Master).popupContainerCell.Width = popupWidth;
                        ((Popup)Master).Title.Text = global::ObtaTia.UserLockLibrary.Properties.Resources.Reset;
                        Page.Title = string.Format("{0} - {1}", global::ObtaTia.UserLockLibrary.Properties.Resources.Sessions, global::ObtaTia.UserLockLibrary.Properties.Resources.Reset);
                        break;
                    case "SendPopup":
                        ((Popup)Master).popupContainerCell.Width = popupWidth;
                        ((Popup)Master).Title.Text = global::ObtaTia.UserLockLibrary.Properties.Resources.SendPopup;
                        Page.Title = string.Format("{0} - {1}", global::ObtaTia.UserLockLibrary.Properties.Resources.Sessions, global::ObtaTia.UserLockLibrary.Properties.Resources.SendPopup);
                        break;
                    // The only case whose heading includes data from the request rather than
                    // resource texts alone.
                    case "Generate":
                        // Reads the raw request value stored under the key held in
                        // postEventArgumentID. A missing key gives null, and string.Format renders
                        // a null argument as empty text.
                        var idMachine = Request[postEventArgumentID];
                        ((Popup)Master).popupContainerCell.Width = popupWidth;
                        ((Popup)Master).Title.Text = string.Format("{0} {1} {2}", global::ObtaTia.UserLockLibrary.Properties.Resources.GeneratingReport, global::ObtaTia.UserLockLibrary.Properties.Resources.For, Server.HtmlEncode(idMachine));
                        // The browser title uses only the generating-report text and leaves out
                        // the request value, so the value never reaches the title.
                        Page.Title = global::ObtaTia.UserLockLibrary.Properties.Resources.GeneratingReport;
                        break;
                }
            }
            else if (Page.PreviousPage is UserlockWebAdmin.Reports.HistoryReport)
            {
                // The report pages follow one pattern: on "Generate", the heading and the browser
                // title are both "Report - report name".
                switch (((UserlockWebAdmin.Reports.HistoryReport)Page.PreviousPage).ActionToDo)
                {
                    // The heading and the title use the same string, built twice here.
                    case "Generate":
                        ((Popup)Master).popupContainerCell.Width = popupWidth;
                        ((Popup)Master).Title.Text = string.Format("{0} - {1}", global::ObtaTia.UserLockLibrary.Properties.Resources.Report, global::ObtaTia.UserLockLibrary.Properties.Resources.SessionsHistory);
                        Page.Title = string.Format("{0} - {1}", global::ObtaTia.UserLockLibrary.Properties.Resources.Report, global::ObtaTia.UserLockLibrary.Properties.Resources.SessionsHistory);
                        break;
                }
            }
            else if (Page.PreviousPage is UserlockWebAdmin.Reports.StatisticReport)
            {
                // Same as the history report branch, with the statistics resource as the report
                // name.
                switch (((UserlockWebAdmin.Reports.StatisticReport)Page.PreviousPage).ActionToDo)
                {
                    case "Generate":
                        ((Popup)Master).popupContainerCell.Width = popupWidth;
                        ((Popup)Master).Title.Text = string.Format("{0} - {1}", global::ObtaTia.UserLockLibrary.Properties.Resources.Report, global::ObtaTia.UserLockLibrary.Properties.Resources.SessionsStatistic);
                        Page.Title = string.Format("{0} - {1}", global::ObtaTia.UserLockLibrary.Properties.Resources.Report, global::ObtaTia.UserLockLibrary.Properties.Resources.SessionsStatistic);
                        break;
                }
            }
            else if (Page.PreviousPage is UserlockWebAdmin.Reports.DashboardReport)
            {
                // Same pattern, with the dashboard resource as the report name.
                switch (((UserlockWebAdmin.Reports.DashboardReport)Page.PreviousPage).ActionToDo)
                {
                    case "Generate":
                        ((Popup)Master).popupContainerCell.Width = popupWidth;
                        ((Popup)Master).Title.Text = string.Format("{0} - {1}", global::ObtaTia.UserLockLibrary.Properties.Resources.Report, global::ObtaTia.UserLockLibrary.Properties.Resources.Dashboard);
                        Page.Title = string.Format("{0} - {1}", global::ObtaTia.UserLockLibrary.Properties.Resources.Report, global::ObtaTia.UserLockLibrary.Properties.Resources.Dashboard);
                        break;
                }
            }
            else if (Page.PreviousPage is UserlockWebAdmin.Reports.SessionEvolutionReport)
            {
                // Same pattern, with the session-evolution config title resource as the report
                // name.
                switch (((UserlockWebAdmin.Reports.SessionEvolutionReport)Page.PreviousPage).ActionToDo)
                {
                    case "Generate":
                        ((Popup)Master).popupContainerCell.Width = popupWidth;
                        ((Popup)Master).Title.Text = string.Format("{0} - {1}", global::ObtaTia.UserLockLibrary.Properties.Resources.Report, global::ObtaTia.UserLockLibrary.Properties.Resources.SessionEvolutionConfig_Title);
                        Page.Title = string.Format("{0} - {1}", global::ObtaTia.UserLockLibrary.Properties.Resources.Report, global::ObtaTia.UserLockLibrary.Properties.Resources.SessionEvolutionConfig_Title);
                        break;
                }
            }
            else if (Page.PreviousPage is UserlockWebAdmin.Reports.RasSessionHistoryReport)
            {
                // Same pattern, with the RAS session history config title resource.
                switch (((UserlockWebAdmin.Reports.RasSessionHistoryReport)Page.PreviousPage).ActionToDo)
                {
                    case "Generate":
                        ((Popup)Master).popupContainerCell.Width = popupWidth;
                        ((Popup)Master).Title.Text = string.Format("{0} - {1}", global::ObtaTia.UserLockLibrary.Properties.Resources.Report, global::ObtaTia.UserLockLibrary.Properties.Resources.RasSessionHistoryConfig_Title);
                        Page.Title = string.Format("{0} - {1}", global::ObtaTia.UserLockLibrary.Properties.Resources.Report, global::ObtaTia.UserLockLibrary.Properties.Resources.RasSessionHistoryConfig_Title);
                        break;
                }
            }
            else if (Page.PreviousPage is UserlockWebAdmin.Reports.RasSessionStatisticsReport)
            {
                // Same pattern, with the RAS session statistics config title resource.
                switch (((UserlockWebAdmin.Reports.RasSessionStatisticsReport)Page.PreviousPage).ActionToDo)
                {
                    case "Generate":
                        ((Popup)Master).popupContainerCell.Width = popupWidth;
                        ((Popup)Master).Title.Text = string.Format("{0} - {1}", global::ObtaTia.UserLockLibrary.Properties.Resources.Report, global::ObtaTia.UserLockLibrary.Properties.Resources.RasSessionStatisticsConfig_Title);
                        Page.Title = string.Format("{0} - {1}", global::ObtaTia.UserLockLibrary.Properties.Resources.Report, global::ObtaTia.UserLockLibrary.Properties.Resources.RasSessionStatisticsConfig_Title);
                        break;
                }
            }
            else if (Page.PreviousPage is UserlockWebAdmin.Reports.RasSessionStatisticsEvolutionReport)
            {
                // This is the last type tested. If the previous page is of any other type, the
                // page is left unchanged.
                switch (((UserlockWebAdmin.Reports.RasSessionStatisticsEvolutionReport)Page.PreviousPage).ActionToDo)
                {
                    // Same pattern, with the RAS statistics-evolution config title resource.
                    case "Generate":
                        ((Popup)Master).popupContainerCell.Width = popupWidth;
                        ((Popup)Master).Title.Text = string.Format("{0} - {1}", global::ObtaTia.UserLockLibrary.Properties.Resources.Report, global::ObtaTia.UserLockLibrary.Properties.Resources.RasSessionStatisticsEvolutionConfig_Title);
                        Page.Title = string.Format("{0} - {1}", global::ObtaTia.UserLockLibrary.Properties.Resources.Report, global::ObtaTia.UserLockLibrary.Properties.Resources.RasSessionStatisticsEvolutionConfig_Title);
                        break;
                }
            }
        }
    }
}
