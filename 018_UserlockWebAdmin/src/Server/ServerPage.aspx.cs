/*
 * Server page whose only logic sets the browser page title to the server display name; its content
 * comes from the embedded ServerPage control.
 */
using System;
using System.Web.UI.WebControls;
using ObtaTia.RemoteAccessLibrary;

namespace UserlockWebAdmin.Server
{
    /// <summary>
    /// Summary description for ServerPage.
    /// </summary>
    public class ServerPage : UserLockWebPage
    {
        protected UserlockWebAdmin.Server.UserControls.ServerPage ServerPage1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Page.Title = ServerDisplayName;
        }
    }
}
