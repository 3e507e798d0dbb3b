/*
 * A popup page that shows one user's consumed time. It takes the user name from the page that
 * posted to it and keeps that name across postbacks. It then sizes the popup and puts the name in
 * the title.
 */
using System;

using ObtaTia.UserLockLibrary;

namespace UserlockWebAdmin.UserSessions
{
    using Properties = ObtaTia.UserLockLibrary.Properties;

    public class TimeQuotasStatusDefault : UserLockWebPage
    {
        protected UserlockWebAdmin.UserSessions.UserControls.TimeQuotasStatusDefault TimeQuotasStatusDefault1;
        public TimeQuotaStatus _TimeQuotaStatusDefault;
        /// <summary>
        /// Public because EffectiveTimeQuotasSection reads it from this page to choose whose quotas
        /// to load.
        /// </summary>
        public string _UserName;
        protected void Page_Load(object sender, EventArgs e)
        {
            // On a cross-page post from UserSessionDefault, the name comes from the posted event
            // argument and is stored in ViewState. Later postbacks of this popup read it back, so
            // the else branch depends on that first request having stored it.
            if (this.Page.PreviousPage is UserSessionDefault)
            {
                _UserName = Request[postEventArgumentID];
                ViewState["UserName"] = _UserName;
            }
            else
            {
                _UserName = ViewState["UserName"].ToString();
            }
            // Size of PopUp
            ((Popup)Master).popupContainerCell.Width = "600px";
            ((Popup)Master).marginHeight.Style.Add("height", "50px");

            // Title of PopUp
            Page.Title = string.Format("{0} {1}", Properties.Resources.ConsumedTimeOf, _UserName);
        }
    }
}
