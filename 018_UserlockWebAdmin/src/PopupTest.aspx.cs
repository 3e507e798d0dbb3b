/*
 * Code-behind for a test page whose load handler is empty, so only the base Page behaviour runs.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using ObtaTia.RemoteAccessLibrary;

namespace UserlockWebAdmin
{
    public class PopupTest : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
