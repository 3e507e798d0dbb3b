/*
 * Builds a popup showing one user's time figures: Page_Load titles the master Popup with the
 * consumed-time caption followed by the hosting page's _UserName, then adds consumed-time and
 * effective-quota sections.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ObtaTia.UserLockLibrary.Properties;

namespace UserlockWebAdmin.UserSessions.UserControls
{
  public partial class TimeQuotasStatusDefault : UserControlPage
  {
    protected void Page_Load(object sender, EventArgs e)
    {
      ((Popup)Page.Master).Title.Text = string.Format("{0} {1}", Resources.ConsumedTimeOf,(Page as UserlockWebAdmin.UserSessions.TimeQuotasStatusDefault)._UserName);
      AddSection(Resources.ConsumedTime, "consumedTimeSection", "../UserSessions/UserControls/ConsumedTimeSection.ascx");
      AddSection(Resources.EffectiveTimeQuotas, "effectiveTimeQuotas", "../UserSessions/UserControls/EffectiveTimeQuotasSection.ascx");
    }
  }
}
