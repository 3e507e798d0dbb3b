/*
 * Hosts the session history report settings page. Page_Load sets the title, and XmlConfig returns
 * the configuration built by the embedded HistoryReport user control. That control's type lives in
 * the UserControls namespace and is separate from this page class of the same name.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Configuration;
using DevExpress.Web.ASPxHiddenField;

namespace UserlockWebAdmin.Reports
{
	public class HistoryReport : UserlockWebAdmin.UserLockWebPage
	{
        protected UserlockWebAdmin.Reports.UserControls.GenerateButton GenerateButton1;
        protected UserlockWebAdmin.Reports.UserControls.HistoryReport HistoryReport1;
        protected UserlockWebAdmin.Reports.UserControls.GenerateButton GenerateButton2;
        public string ActionToDo = "none";

		protected void Page_Load(object sender, EventArgs e)
		{
            Page.Title = "Session History Configuration";
		}

		public override string XmlConfig
		{
			get { return HistoryReport1.XmlConfig; }
		}
	}
}
