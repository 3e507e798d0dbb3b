/*
 * Builds a session-history report section whose combo, checkbox and time controls feed the base
 * report class. UpdateQueries pairs each of five combo controls with a column name to add
 * conditions and generate queries. The change handlers keep dependent controls consistent: the
 * date picker follows its checkbox, the working-hours panel follows two options, and SubSession
 * follows the selected session types. SaveConfig and LoadConfig let the base class handle its part
 * first, then store the begin and end times and the session-type flags under this section's own
 * XML node.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.UserLockLibrary.Properties;
using Global=ObtaTia.DocumentLibrary.Global;

namespace ObtaTia.UserLockLibrary.ConfigurationSections
{
    public partial class SessionHistorySection : EventReportSectionBase
    {
        public SessionHistorySection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Global conditions are added first, then one local condition per control, then one query
        /// per control. Each control is paired with the same column string in both passes, so a new
        /// filter needs an entry in both.
        /// </summary>
        protected override void UpdateQueries()
        {
            AddGlobalConditions();
            AddLocalCondition(UserName,       "UserAccount");
            AddLocalCondition(DomainName,     "UserDomain");
            AddLocalCondition(ComputerName,   "ComputerName");
            AddLocalCondition(ClientAddress,  "ClientAddress");
            AddLocalCondition(ClientName,     "ClientName");

            GenerateQuery(UserName,       "UserAccount");
            GenerateQuery(DomainName,     "UserDomain");
            GenerateQuery(ComputerName,   "ComputerName");
            GenerateQuery(ClientAddress,  "ClientAddress");
            GenerateQuery(ClientName,     "ClientName");
        }
            
        private void DisplayActiveSessionsAt_OnChanged(object sender, EventArgs e)
        {
            dateTimeDisplayActiveSessionsAt.Enabled = DisplayActiveSessionsAt.Checked;
        }

        /// <summary>
        /// Runs each change handler once so that enabled states match the initial values. For
        /// example, DisplayActiveSessionsAt starts unchecked, so the date picker starts disabled.
        /// </summary>
        private void SessionHistorySection_Load(object sender, EventArgs e)
        {
            DisplayActiveSessionsAt_OnChanged(sender,e);
            WorksationWorkingHoursOnly_OnChanged(sender,e);
            DisplaySessions_OnChanged(sender,e);
        }

        /// <summary>
        /// Shared by the session-type checkboxes. If a change leaves all five listed boxes
        /// unchecked, it warns and re-checks the sender, so at least one of them stays checked.
        /// SubSession and LogonDenied also use this handler, but their state does not count toward
        /// the test.
        /// </summary>
        private void TestCheckSessionType(object sender, EventArgs e)
        {
            if (!FullSessions.Checked &&
                !LogonWithoutLogoff.Checked &&
                !LogoffWithoutLogon.Checked &&
                !LogonDeniedUserLock.Checked && 
                !LogonDeniedWindows.Checked )
            {
                XtraMessageBox.Show(Resources.SessionRequiered, Global.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ((CheckEdit) sender).Checked = true;
            }
        }

        private void DisplaySessions_OnChanged(object sender, EventArgs e)
        {
            EnablePanelWorkingHours();
        }

        private void WorksationWorkingHoursOnly_OnChanged(object sender, EventArgs e)
        {
            EnablePanelWorkingHours();
        }

        /// <summary>
        /// The panel is disabled only when both options are unchecked; checking either one enables
        /// it.
        /// </summary>
        private void EnablePanelWorkingHours()
        {
            if (!DisplaySessions.Checked && !WorksationWorkingHoursOnly.Checked)
                panelWorkingHoursOld.Enabled = false;
            else
                panelWorkingHoursOld.Enabled = true;
       }
          
        public override void SaveConfig(System.Xml.XmlNode xmlConfiguration)
        {
            base.SaveConfig(xmlConfiguration);
            XmlNode clientHistoryNode = GetCreateMyNode(xmlConfiguration);
            // Only the time of day is written, as ticks. For example, 08:00 becomes 8 ×
            // 36,000,000,000 = 288,000,000,000.
            XmlDataHelper.WriteLong(clientHistoryNode, "BeginTime", BeginTime.Time.TimeOfDay.Ticks);
            XmlDataHelper.WriteLong(clientHistoryNode, "EndTime",   EndTime.Time.TimeOfDay.Ticks);
            XmlDataHelper.WriteLong(clientHistoryNode, "SessionTypeHistory", (long) SessionTypeHistory.SessionTypeSelectedItems);
        }

        public override void LoadConfig(System.Xml.XmlNode xmlConfiguration)
        {
            base.LoadConfig(xmlConfiguration);
            XmlNode clientHistoryNode = GetMyNode(xmlConfiguration);
            // The ticks are added to DateTime.MinValue, so only the time of day is restored. A
            // missing value becomes 08:00 here and 18:00 for EndTime.
            BeginTime.Time = DateTime.MinValue + new TimeSpan(XmlDataHelper.ReadLong(clientHistoryNode, "BeginTime", new TimeSpan(8, 0, 00).Ticks));
            EndTime.Time   = DateTime.MinValue + new TimeSpan(XmlDataHelper.ReadLong(clientHistoryNode, "EndTime", new TimeSpan(18, 0, 00).Ticks));
            // If the value is missing, it defaults to Workstation plus Terminal, the same
            // initial value the designer sets.
            SessionTypeHistory.SessionTypeSelectedItems = (SessionType)XmlDataHelper.ReadLong(clientHistoryNode, "SessionTypeHistory", (long) SessionType.Workstation+(long) SessionType.Terminal);
        }

        /// <summary>
        /// SubSession stays enabled while either the Workstation or the Terminal flag is set.
        /// Otherwise it is disabled and also unchecked. IsReady is false only when no session type
        /// is selected.
        /// </summary>
        private void SessionTypeHistory_EditValueChanged(object sender, EventArgs e)
        {
            bool enabled = false;
            if ((SessionTypeHistory.SessionTypeSelectedItems & 
                (SessionType.Workstation | SessionType.Terminal)) != 0)
            {
                enabled = true;
            }
            SubSession.Enabled = enabled;
            if (!enabled)
                SubSession.Checked = enabled;
            IsReady = (SessionTypeHistory.SessionTypeSelectedItems != ObtaTia.UserLockLibrary.SessionType.None);
        }

        /// <summary>
        /// Compares the exact runtime type, so subclasses of ComboBoxEdit are ignored. A selected
        /// item containing a comma together with "*" or "?" is rejected and reset to index 0. For
        /// example, "a*,b" is rejected, while "a*" alone passes.
        /// </summary>
        private void CheckComboConfig_OnChanged(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof (DevExpress.XtraEditors.ComboBoxEdit))
            {
                DevExpress.XtraEditors.ComboBoxEdit cb = (sender as DevExpress.XtraEditors.ComboBoxEdit);
                if (cb.SelectedItem != null && cb.SelectedItem.ToString().Contains(","))
                    if (cb.SelectedItem.ToString().Contains("*") || cb.SelectedItem.ToString().Contains("?"))
                    {
                        XtraMessageBox.Show(Resources.WildcardsNotAvailableInList, Global.ApplicationName,
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cb.SelectedItem = "";
                        cb.SelectedIndex = 0;
                    }
            }
        }
    }
}
