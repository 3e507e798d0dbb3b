/*
 * The welcome and dashboard control of the server home page. On load it shows the server's display
 * name and the welcome texts, then draws the dashboard. Without a connection the dashboard table
 * is hidden. When connected, the user and session pies are always drawn; on a backup or standalone
 * TS server the second table row is hidden and the machine and agent pies are skipped.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;
using DevExpress.XtraCharts.Web;
using ObtaTia.UserLockLibrary;
using Properties = ObtaTia.UserLockLibrary.Properties;

namespace UserlockWebAdmin.Server.UserControls
{
    public partial class ServerPage : UserControlPage
    {
        protected Label ServerNameLabel;
        protected Label LabelWelcomULWebConsole;
        protected Label LabelWelcomULWebConsole1;
        protected Label LabelWelcomULWebConsole2;
        protected Label LabelWelcomULWebConsole3;
        protected Label LabelWelcomULWebConsole4;
        protected ASPxImage ASPxImage1;
        protected Label LabelWelcomULWebConsole5;
        protected ASPxImage ASPxImage2;
        protected Label LabelWelcomULWebConsole6;
        protected ASPxImage ASPxImage3;
        protected HtmlTable TableDashboard;
        protected WebChartControl WebChartControlUserStatistic;
        protected WebChartControl WebChartControlSessionStatistic;
        protected WebChartControl WebChartControlMachineStatistic;
        protected WebChartControl WebChartControlAgentStatistic;

        protected void Page_Load(object sender, EventArgs e)
        {
            ServerNameLabel.Text = UserLockServer.DisplayName;
            LabelWelcomULWebConsole.Text = Properties.Resources.WelcomULWebConsole;
            LabelWelcomULWebConsole1.Text = Properties.Resources.WelcomULWebConsole1;
            LabelWelcomULWebConsole2.Text = Properties.Resources.WelcomULWebConsole2;
            LabelWelcomULWebConsole3.Text = Properties.Resources.WelcomULWebConsole3;
            LabelWelcomULWebConsole4.Text = Properties.Resources.WelcomULWebConsole4;
            LabelWelcomULWebConsole5.Text = Properties.Resources.WelcomULWebConsole5;
            LabelWelcomULWebConsole6.Text = Properties.Resources.WelcomULWebConsole6;

            UpdateDashboard();
        }

        /// <summary>
        /// Render all pie diagram in dashboard page.
        /// </summary>
        private void UpdateDashboard()
        {
            // With no connection no statistics can be read, so the whole dashboard table is hidden
            // rather than showing empty charts.
            if (!UserLockServer.Connected)
            {
                TableDashboard.Visible = false;
                return;
            }

            DisplayPieStatistic(WebChartControlUserStatistic);
            DisplayPieStatistic(WebChartControlSessionStatistic);

            // Backup and standalone TS servers return here after hiding the second row, so the
            // machine and agent charts are never drawn for them.
            if (UserLockServer.ServerType == ServerMode.Backup || UserLockServer.ServerType == ServerMode.StandaloneTS)
            {
                TableDashboard.Rows[1].Visible = false;
                return;
            }

            DisplayPieStatistic(WebChartControlMachineStatistic);
            DisplayPieStatistic(WebChartControlAgentStatistic);
        }
    }
}
