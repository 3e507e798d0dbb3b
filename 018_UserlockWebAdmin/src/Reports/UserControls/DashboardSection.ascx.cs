/*
 * Section control for the dashboard statistics checkboxes. On a Backup or StandaloneTS server it
 * hides and unchecks the machine and agent distribution options, and it sets all four captions
 * from keyed text lookups.
 */
using System;
using DevExpress.Web.ASPxEditors;
using ObtaTia.UserLockLibrary.ConfigurationSections;

namespace UserlockWebAdmin.Reports.UserControls
{
    /// <summary>
    /// Summary description for DashboardSection.
    /// </summary>
    public class DashboardSection : SectionControlBase
    {
        protected ASPxCheckBox UserStatisticsCheckbox;
        protected ASPxCheckBox SessionStatisticsCheckbox;
        protected ASPxCheckBox MachineStatisticsCheckbox;
        protected ASPxCheckBox AgentDistributionStatisticsCheckbox;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            var show = true;
            // For any other server type, both options stay visible and checked.
            if (UserLockServer.ServerType == ObtaTia.UserLockLibrary.ServerMode.Backup || UserLockServer.ServerType == ObtaTia.UserLockLibrary.ServerMode.StandaloneTS)
            {
                show = false;
            }
            // Visible is the server-side flag, so when show is false these two checkboxes are not
            // rendered at all. Page_Load has no postback check, so this visibility and checked
            // state are reapplied on every load.
            MachineStatisticsCheckbox.Visible = show;
            MachineStatisticsCheckbox.Checked = show;
            AgentDistributionStatisticsCheckbox.Visible = show;
            AgentDistributionStatisticsCheckbox.Checked = show;

            UserStatisticsCheckbox.Text = GetString("UserStatistics.CheckBoxText");
            SessionStatisticsCheckbox.Text = GetString("SessionStatistics.CheckBoxText");
            MachineStatisticsCheckbox.Text = GetString("MachineStatistics.CheckBoxText");
            AgentDistributionStatisticsCheckbox.Text = GetString("AgentDistributionStatistics.CheckBoxText");
        }

        protected override Type WinFormControlType
        {
            get
            {
                return typeof(ServerServerPieStatisticSection);
            }
        }
    }
}
