/*
 * Code-behind for the agent distribution properties popup: on load it widens the Popup master's
 * container to 600px, sets a 50px top margin, and titles the page with the resource text followed
 * by the server's display name.
 */
using System;
using System.Web;
using ObtaTia.UserLockLibrary;
using System.Web.UI.WebControls;

namespace UserlockWebAdmin.AgentDistribution
{
	public class Properties : UserLockWebPage
	{
        protected UserlockWebAdmin.AgentDistribution.UserControls.Properties Properties1;

        protected void Page_Load(object sender, EventArgs e)
        {
            
            (Master as Popup).popupContainerCell.Width = "600px";
            (Master as Popup).marginHeight.Style.Add("height", "50px");

            Page.Title = String.Format("{0} {1}", ObtaTia.UserLockLibrary.Properties.Resources.AgentDistributionProperties, UserLockServer.DisplayName);
        }
    }
}
