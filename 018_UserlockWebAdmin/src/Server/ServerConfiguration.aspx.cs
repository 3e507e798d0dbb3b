/*
 * Popup page for server properties that widens the popup cell to 600px and sets the spacer height
 * to 50px. It sets both the popup title and the browser page title to the PropertiesFor resource
 * text followed by ServerDisplayName.
 */
using System;
using System.Web.UI.WebControls;
using ObtaTia.RemoteAccessLibrary;
using ObtaTia.UserLockLibrary;

namespace UserlockWebAdmin.Server
{
    /// <summary>
    /// Summary description for ServerConfiguration.
    /// </summary>
    public class ServerConfiguration : UserLockWebPage
    {
        protected UserlockWebAdmin.Server.UserControls.ServerConfiguration ServerConfiguration1;

        protected void Page_Load(object sender, EventArgs e)
        {
            ((Popup)Master).popupContainerCell.Width = "600px";
            ((Popup)Master).Title.Text = string.Format("{0} {1}", ObtaTia.UserLockLibrary.Properties.Resources.PropertiesFor, ServerDisplayName);
            ((Popup)Master).marginHeight.Style.Add("height", "50px");
            Page.Title = string.Format("{0} {1}", ObtaTia.UserLockLibrary.Properties.Resources.PropertiesFor, ServerDisplayName);
        }
    }
}
