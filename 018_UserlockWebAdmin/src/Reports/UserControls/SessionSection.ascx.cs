/*
 * Session filter section whose visible checkboxes depend on the page hosting it. A statistic
 * report page forces full sessions only. A RAS session history report offers full sessions, logons
 * without logoff and denied logons. Any other page shows the detailed set without the combined
 * denied-logon option. Captions come from keyed text lookups, except LogonDenied, which is read
 * using the RAS session history section type.
 */
using System;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;
using ObtaTia.RemoteAccessLibrary.ConfigurationSections;
using ObtaTia.UserLockLibrary;

namespace UserlockWebAdmin.Reports.UserControls
{
    /// <summary>
    /// Summary description for SessionSection.
    /// </summary>
    public class SessionSection : SectionControlBase
    {
        protected Label SessionFilterLabel;
        protected ASPxCheckBox FullSessionCheckBox;
        protected ASPxCheckBox LogonWithoutLogoffCheckBox;
        protected ASPxCheckBox LogonDeniedCheckBox;
        protected ASPxCheckBox LogoffWithoutLogonCheckBox;
        protected ASPxCheckBox LogonDeniedUserLockCheckBox;
        protected ASPxCheckBox LogonDeniedWindowsCheckBox;
        protected ASPxCheckBox SubSessionCheckBox;
        protected UserlockWebAdmin.Controls.SessionTypesEditControl SessionTypesEditControl1;

        protected void Page_Load(object sender, EventArgs e)
        {
            LogonDeniedWindowsCheckBox.Style.Add("margin-bottom", "20px");
            // Tests the class of the hosting page, not of this control, so the same section takes
            // a different layout on each report page.
            if (this.Page is UserlockWebAdmin.Reports.StatisticReport)
            {
                SessionTypesEditControl1.Visible = false;
                // Full sessions is checked but only hidden on the client through ClientVisible, so
                // it stays rendered and checked; the other options use Visible false and are not
                // rendered at all.
                FullSessionCheckBox.Checked = true;
                FullSessionCheckBox.ClientVisible = false;
                LogonWithoutLogoffCheckBox.Visible = false;
                LogoffWithoutLogonCheckBox.Visible = false;
                LogonDeniedUserLockCheckBox.Visible = false;
                LogonDeniedWindowsCheckBox.Visible = false;
                LogonDeniedCheckBox.Visible = false;
            }
            else if (this.Page is UserlockWebAdmin.Reports.RasSessionHistoryReport)
            {
                SessionTypesEditControl1.Visible = false;
                // In this mode the three offered options start checked, and the rest start
                // unchecked and hidden on the client, so the hidden ones are still rendered with a
                // false value.
                FullSessionCheckBox.Checked = true;
                FullSessionCheckBox.ClientVisible = true;
                LogonWithoutLogoffCheckBox.Checked = true;
                LogonWithoutLogoffCheckBox.ClientVisible = true;
                LogonDeniedCheckBox.Checked = true;
                LogonDeniedCheckBox.ClientVisible = true;
                LogoffWithoutLogonCheckBox.Checked = false;
                LogoffWithoutLogonCheckBox.ClientVisible = false;
                LogonDeniedUserLockCheckBox.Checked = false;
                LogonDeniedUserLockCheckBox.ClientVisible = false;
                LogonDeniedWindowsCheckBox.Checked = false;
                LogonDeniedWindowsCheckBox.ClientVisible = false;
                // SubSession uses server-side Visible, so unlike the others it is not rendered at
                // all for this page.
                SubSessionCheckBox.Visible = false;
            }
            else
            {
                // Pages other than the two report types never offer the combined denied-logon
                // option; it is rendered unchecked and hidden.
                LogonDeniedCheckBox.Checked = false;
                LogonDeniedCheckBox.ClientVisible = false;
            }

            SessionFilterLabel.Text = GetString("SessionTypeGroupControl.Text");
            FullSessionCheckBox.Text = GetString("FullSessions.CheckBoxText");
            LogonWithoutLogoffCheckBox.Text = GetString("LogonWithoutLogoff.CheckBoxText");
            LogoffWithoutLogonCheckBox.Text = GetString("LogoffWithoutLogon.CheckBoxText");
            LogonDeniedUserLockCheckBox.Text = GetString("LogonDeniedUserLock.CheckBoxText");
            LogonDeniedWindowsCheckBox.Text = GetString("LogonDeniedWindows.CheckBoxText");
            SubSessionCheckBox.Text = GetString("SubSession.CheckBoxText");


            LogonDeniedCheckBox.Text = UserLockGlobal.GetString("LogonDenied.CheckBoxText", typeof(RasSessionHistorySectionBase));
        }

        protected override Type WinFormControlType
        {
            get
            {
                return typeof(ObtaTia.UserLockLibrary.ConfigurationSections.SessionHistorySection);
            }
        }
    }
}
