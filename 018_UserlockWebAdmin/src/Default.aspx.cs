/*
 * Chooses the server that the admin pages connect to. On a first direct request it reads the
 * server name from the cookie. If the cookie gives no name, it falls back to the local machine
 * when the local service is running, and it hands the request to the server page once a name is
 * known. Otherwise it shows the chooser, along with any connection error from a page that
 * transferred here. The button handler stores the chosen name, local or typed, under the same
 * cookie key.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using ObtaTia.UserLockLibrary;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.ServiceProcess;
using UserlockWebAdmin.Controls;

using DevExpress.Web.ASPxEditors;

namespace UserlockWebAdmin
{
    public class Default1 : UserLockWebPage 
    {
        protected Panel Panel1;
        protected ASPxRadioButton serverConnectChoice1;
        protected ASPxRadioButton serverConnectChoice2;
        protected ASPxTextBox ServerConnectionInput;
        protected ASPxButton ServerConnectionButton;
        protected Label ServerConnectionLabel;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // A request reached through Server.Transfer or a cross-page post has a PreviousPage,
            // so it is not sent on again from here. The chooser and any error from that page stay
            // on screen.
            if (!IsPostBack &&
                PreviousPage == null)
            {
                // On a first visit there is no cookie, and ServerName keeps the value the base
                // page gave it.
                if (Request.Cookies["ULWebCook"] != null)
                {
                    ServerName = Request.Cookies["ULWebCook"]["ServerName"];
                }
                // if server name is empty, try localhost connection first
                if (String.IsNullOrEmpty(ServerName))
                {
                    // ServiceController throws when the service is missing or cannot be queried.
                    // The catch keeps that from ending the request, so the chooser is shown
                    // instead.
                    try
                    {
                        ServiceController sc = new ServiceController("UL2000");
                        if (sc.Status == ServiceControllerStatus.Running)
                        {
                            // "." stands for the local machine. Saving it in the cookie lets later
                            // requests skip this service check.
                            ServerName = ".";
                            SetValueInCookie("ServerName", ServerName);
                        }
                    }
                    catch (Exception exception)
                    {
                    }
                }

                // if server name not empty, transfer to new page
                if (!String.IsNullOrEmpty(ServerName))
                {
                    // The transfer ends this page's processing. The return keeps the chooser setup
                    // below from running if execution comes back.
                    Server.Transfer("~\\Server/ServerPage.aspx");
                    return;
                }
            }

            // Only a page of the same base type gives ConnectionFailed and ConnectionError, which
            // tell the user why the chooser is showing.
            UserLockWebPage prevPage = PreviousPage as UserLockWebPage;
            if (prevPage != null && prevPage.ConnectionFailed)
            {
                ServerConnectionLabel.Text = prevPage.ConnectionError;
            }

            // The page may run under a master other than Popup, so the cast is checked before its
            // title and height are set.
            Popup popupMasterPage = Master as Popup;
            if (popupMasterPage != null)
            {
                popupMasterPage.Title.Text = String.Format("{0} ...", ObtaTia.UserLockLibrary.Properties.Resources.ChooseServer);
                popupMasterPage.marginHeight.Style.Value = "height:150px;";
            }
            this.Page.Title = ObtaTia.UserLockLibrary.Properties.Resources.UserLockWebAdmin;
            //Set Text from language file 
            serverConnectChoice1.Text = ObtaTia.UserLockLibrary.Properties.Resources.LocalServer;
            serverConnectChoice2.Text = ObtaTia.UserLockLibrary.Properties.Resources.ServerName;
            ServerConnectionButton.Text = ObtaTia.UserLockLibrary.Properties.Resources.Connect;
        }

        /// <summary>
        /// The second choice takes the typed name exactly as entered, even when empty, and anything
        /// else means the local machine. Only ServerName and the cookie change; this handler does
        /// not navigate.
        /// </summary>
        protected void ServerConnectionButton_Click(object sender, EventArgs e)
        {
            if (serverConnectChoice2.Checked)
            {
                ServerName = ServerConnectionInput.Text;
            }
            else
            {
                ServerName = ".";
            }
            SetValueInCookie("ServerName", ServerName);
        }

        
    }
}
