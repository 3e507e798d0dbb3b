/*
 * Hosts the dashboard report configuration page: Page_Load sets the browser title, and XmlConfig
 * returns the configuration XML of the embedded DashboardReport1 control rather than building its
 * own.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


namespace UserlockWebAdmin.Reports
{
  public partial class DashboardReport : UserLockWebPage
  {
    public string ActionToDo = "none";
    protected void Page_Load(object sender, EventArgs e)
    {
      Page.Title = "Dashboard Report Configuration";
    }
    public override string XmlConfig
    {
      get
      {
        return DashboardReport1.XmlConfig;
      }
    }
  }
}
