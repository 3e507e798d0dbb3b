/*
 * Code-behind for the user sessions page. On the first request only, Page_Load restores the view
 * choice, tree button text, session filter and popup texts from the ULWebCook cookie. On every
 * request it then removes whichever of the users or machines views is not shown. The popup
 * properties write back to the same cookie keys, and XmlConfig turns HistoryFilterItem and the
 * current view into a history report configuration covering the last 30 days.
 */
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.Properties;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using UserlockWebAdmin.UserSessions.UserControls;
using System.Xml;

namespace UserlockWebAdmin.UserSessions
{
	public class UserSessionDefault : UserLockWebPage
	{
		/// <summary>
		/// Starts as "none" until a caller sets ActionToDo.
		/// </summary>
		private string _ActionTodo = "none";
		private string _SendPopupTitle = string.Empty;
		private string _SendPopupMessage = string.Empty;
		/// <summary>
		/// Stays null until a caller sets it, and XmlConfig needs it set.
		/// </summary>
		private string _HistoryFilterItem;

		public UserControls.UserSessionDefault UserSessionDefault1;
		public UserSessionsByUsers UserSessionsByUsers1;
		public UserSessionsByMachines UserSessionsByMachines1;
		
		#region events
		protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                // Settings from the cookie are restored only on the first request; on postbacks
                // the controls keep their posted state.
                if (Request.Cookies["ULWebCook"] != null)
                {
                    // Convert.ToBoolean accepts only "True" or "False" in any letter case and
                    // throws on any other text stored in the cookie.
                    if (!String.IsNullOrEmpty(Request.Cookies["ULWebCook"]["ViewByUsersRadio"]))
                    {
                        // The two radio buttons are kept exclusive: the machines view is always
                        // the inverse of the users view.
                        UserSessionDefault1.ViewByUsersRadio.Checked = Convert.ToBoolean(Request.Cookies["ULWebCook"]["ViewByUsersRadio"]);
                        UserSessionDefault1.ViewByMachinesRadio.Checked = !UserSessionDefault1.ViewByUsersRadio.Checked;
                    }
                    // An empty or absent entry resets the tree button to "DisplayADTree"; when
                    // there is no cookie at all, the button keeps its markup text.
                    if (!String.IsNullOrEmpty(Request.Cookies["ULWebCook"]["UserSessionADTree"]))
                        UserSessionDefault1.TreeButton.Text = Request.Cookies["ULWebCook"]["UserSessionADTree"];
                    else
                        UserSessionDefault1.TreeButton.Text = "DisplayADTree";
                    // The stored index must be within the combo box's item count, and
                    // Convert.ToInt32 throws on non-numeric text.
                    if (!String.IsNullOrEmpty(Request.Cookies["ULWebCook"]["UserSessionFilter"]))
                        UserSessionDefault1.SessionFilterComboBox.SelectedIndex = Convert.ToInt32(Request.Cookies["ULWebCook"]["UserSessionFilter"]);
                    // The title is assigned to the field directly, so it is not written back to
                    // the cookie. The message below goes through SendPopupMessage, whose setter
                    // also stores it.
                    if (!String.IsNullOrEmpty(Request.Cookies["ULWebCook"]["SendPopupTitle"]))
                        _SendPopupTitle = Request.Cookies["ULWebCook"]["SendPopupTitle"];
                    else
                        _SendPopupTitle = Resources.TitlePopupHere;
                    if (!String.IsNullOrEmpty(Request.Cookies["ULWebCook"]["SendPopupMessage"]))
                        SendPopupMessage = Request.Cookies["ULWebCook"]["SendPopupMessage"];
                    else
                        SendPopupMessage = Resources.EnterMessageHere;
                }
            }
            //Remove unused usercontrol
            if (UserSessionDefault1.ViewByMachinesRadio.Checked && UserLockServer.ServerType != ServerMode.StandaloneTS)
            {
                // This block runs on every request, postbacks included, and after the cookie
                // restore, so the restored radio state decides the view. On a StandaloneTS server
                // the else branch always runs and keeps the users view, whatever the radio button
                // shows.
                UserSessionsByUsers1.Parent.Controls.Remove(UserSessionsByUsers1);
                this.Page.Title = string.Format("{0} - {1}", ObtaTia.UserLockLibrary.Properties.Resources.UserSessions, Resources.ViewByMachines);
            }
            else
            {
                UserSessionsByMachines1.Parent.Controls.Remove(UserSessionsByMachines1);
                this.Page.Title = string.Format("{0} - {1}", ObtaTia.UserLockLibrary.Properties.Resources.UserSessions, Resources.ViewByUsers);
            }
        }
		#endregion
		#region properties and methods
		public List<string> Selection
		{
			get { return this.UserSessionDefault1.Selection; }
		}

		public string ActionToDo
		{
			get { return _ActionTodo; }
			set { _ActionTodo = value; }
		}

		/// <summary>
		/// True means the machines view is selected.
		/// </summary>
		public bool ViewMode
		{
			get { return this.UserSessionDefault1.ViewByMachinesRadio.Checked; }
		}

		public string SendPopupTitle
		{
			get { return _SendPopupTitle; }
			// Each popup setter stores the value under the same key that Page_Load reads, so the
			// next first request restores it.
			set { _SendPopupTitle = value; SetValueInCookie("SendPopupTitle", value); }
		}

		public string SendPopupMessage
		{
			get { return _SendPopupMessage; }
			set { _SendPopupMessage = value; SetValueInCookie("SendPopupMessage", value); }
		}

		public string HistoryFilterItem
		{
			get { return _HistoryFilterItem; }
			set { _HistoryFilterItem = value; }
		}

		/// <summary>
		/// Builds the settings for a history report on HistoryFilterItem, which must be set before
		/// this is read.
		/// </summary>
		public override string XmlConfig
		{
			get
			{
				// Builds a new document each time the property is read. The root element is
				// HistoryReport1, and it holds a connection string plus the options, sessions,
				// time and group sections.
				XmlDocument doc = new XmlDocument();
				XmlNode xNode = doc.CreateElement("HistoryReport1");
				XmlNode xRoot = doc.AppendChild(xNode);
				XmlNode xAlias;

				XmlNode xChild = UserControlPage.GetCreateMyNode(xRoot, "ConnectionString");
				xChild.InnerText = UserLockServer.ConnectionString;

                xAlias = UserControlPage.GetCreateMyNode(xRoot, "optionsSection");
                // A "DOMAIN\name" value, such as "CORP\jsmith", is split: "CORP" turns on the
                // domain filter and the item itself is rewritten to "jsmith". Reading this again
                // therefore gives no domain part.
                if (HistoryFilterItem.Contains("\\"))
                {
                    // For example, "SALES\pc01" in the machines view gives DomainNameCheckBox true
                    // with SALES, UserNameCheckBox false and ComputerNameCheckBox true, and both
                    // name text boxes get pc01.
                    string[] values = HistoryFilterItem.Split(new char[] { '\\' });
                    xChild = UserControlPage.GetCreateMyNode(xAlias, "DomainNameCheckBox");
                    xChild.InnerText = "true";
                    xChild = UserControlPage.GetCreateMyNode(xAlias, "DomainNameTextBox");
                    xChild.InnerText = values[0];
                    HistoryFilterItem = values[1];
                }
                // The same text fills both the user and computer name fields; the view mode
                // decides which checkbox is on.
                xChild = UserControlPage.GetCreateMyNode(xAlias, "UserNameCheckBox");
                xChild.InnerText = this.UserSessionDefault1.ViewByMachinesRadio.Checked ? "false" : "true";
                xChild = UserControlPage.GetCreateMyNode(xAlias, "UserNameTextBox");
                xChild.InnerText = HistoryFilterItem;
                xChild = UserControlPage.GetCreateMyNode(xAlias, "ComputerNameCheckBox");
                xChild.InnerText = this.UserSessionDefault1.ViewByMachinesRadio.Checked ? "true" : "false";
				xChild = UserControlPage.GetCreateMyNode(xAlias, "ComputerNameTextBox");
				xChild.InnerText = HistoryFilterItem;

				// All six session kinds are turned on, so the report covers full sessions, logons
				// without a logoff, logoffs without a logon, both kinds of denial and
				// sub-sessions.
				xAlias = UserControlPage.GetCreateMyNode(xRoot, "sessionsSection");
				xChild = UserControlPage.GetCreateMyNode(xAlias, "FullSessionCheckBox");
				xChild.InnerText = "true";
				xChild = UserControlPage.GetCreateMyNode(xAlias, "LogonWithoutLogoffCheckBox");
				xChild.InnerText = "true";
				xChild = UserControlPage.GetCreateMyNode(xAlias, "LogoffWithoutLogonCheckBox");
				xChild.InnerText = "true";
				xChild = UserControlPage.GetCreateMyNode(xAlias, "LogonDeniedUserLockCheckBox");
				xChild.InnerText = "true";
				xChild = UserControlPage.GetCreateMyNode(xAlias, "LogonDeniedWindowsCheckBox");
				xChild.InnerText = "true";
				xChild = UserControlPage.GetCreateMyNode(xAlias, "SubSessionCheckBox");
				xChild.InnerText = "true";

				xAlias = UserControlPage.GetCreateMyNode(xRoot, "timeSection");
				xChild = UserControlPage.GetCreateMyNode(xAlias, "FromDateEdit");
				// The report covers the last 30 days from now, written in the server's current
				// culture format.
				xChild.InnerText = DateTime.Now.AddDays(-30).ToString();

				xAlias = UserControlPage.GetCreateMyNode(xRoot, "groupSection");
				xChild = UserControlPage.GetCreateMyNode(xAlias, "OrderComboBox");
				xChild.InnerText = "1";

				// InnerXml returns the markup as a single string with no XML declaration, since
				// none was added.
				return doc.InnerXml;
			}
		}
		#endregion
	}
}
