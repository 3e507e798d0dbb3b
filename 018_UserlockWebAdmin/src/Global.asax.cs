/*
 * Holds the ASP.NET application event handlers; only Application_Start does any work, and the
 * other handlers are empty.
 */
using System;
using ObtaTia.UserLockLibrary;

namespace UserlockWebAdmin
{
    /// <summary>
    /// Summary description for Global.
    /// </summary>
    public class Global : System.Web.HttpApplication
    {

        protected void Application_Start(Object sender, EventArgs e)
        {
            // Reads the static InitPipeCrypt member once at application start and discards the
            // value, so its getter and the type's static initialization run before requests are
            // served.
            var ignored = UserLockPipe.InitPipeCrypt;
        }

        protected void Session_Start(Object sender, EventArgs e)
        {

        }

        protected void Application_BeginRequest(Object sender, EventArgs e)
        {

        }

        protected void Application_AuthenticateRequest(Object sender, EventArgs e)
        {
        }

        protected void Application_Error(Object sender, EventArgs e)
        {

        }

        protected void Session_End(Object sender, EventArgs e)
        {

        }

        protected void Application_End(Object sender, EventArgs e)
        {

        }

    }
}
