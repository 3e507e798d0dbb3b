/*
 * Works out which protected account the properties popup edits and puts its name in the page
 * title. A request from the ProtectedAccountDefault page looks up the account by the postback
 * event argument and saves its name in view state. Later requests reload the account from that
 * saved name. The popup master's container is also sized here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DevExpress.Web.ASPxCallback;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.Properties;
using ObtaTia.UserLockLibrary.ConfigurationSections.Server;


namespace UserlockWebAdmin.ProtectedAccount
{
    public partial class Properties : UserLockWebPage
    {
        /// <summary>
        /// The section controls read this field from the page in their OnInit.
        /// </summary>
        public ObtaTia.UserLockLibrary.ProtectedAccount _ProtectedAccount;
        protected UserlockWebAdmin.ProtectedAccount.UserControls.Properties Properties1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (PreviousPage is ProtectedAccountDefault)
            {
                _ProtectedAccount = UserLockServer.GetProtectedAccount(Request[postEventArgumentID]);
                ViewState["ProtectedAccountName"] = _ProtectedAccount.AccountName;
            }
            else
            {
                // Any other request depends on the name saved in view state by an earlier arrival
                // from the list page.
                _ProtectedAccount = UserLockServer.GetProtectedAccount(ViewState["ProtectedAccountName"].ToString());
            }

            ((Popup)this.Master).popupContainerCell.Width = "600px";
            ((Popup)this.Master).marginHeight.Style.Add("height", "50px");

            Page.Title = string.Format("{0} {1}", Resources.PropertiesFor, _ProtectedAccount.AccountName);
        }
    }
}
