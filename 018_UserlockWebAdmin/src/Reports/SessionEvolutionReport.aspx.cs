/*
 * Hosts the session count evolution report settings page. It sets the title on load, and XmlConfig
 * returns whatever the embedded SessionEvolutionReport user control builds, so the report
 * configuration comes wholly from that control; ActionToDo starts as none.
 */
using System;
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
	public class SessionEvolutionReport : UserlockWebAdmin.UserLockWebPage
	{
        protected UserlockWebAdmin.Reports.UserControls.GenerateButton GenerateButton1;
        protected UserlockWebAdmin.Reports.UserControls.SessionEvolutionReport SessionEvolutionReport1;
        protected UserlockWebAdmin.Reports.UserControls.GenerateButton GenerateButton2;
        public string ActionToDo = "none";

		protected void Page_Load(object sender, EventArgs e)
		{
            Page.Title = "Session count evolution";
		}

        public override string XmlConfig
        {
            get
            {
                return SessionEvolutionReport1.XmlConfig;
            }
        }
	}
}
