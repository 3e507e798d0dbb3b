/*
 * Gives admin MVC controllers a lazily opened connection to a UserLock server, named by a
 * ServerName value in the ULWebCook cookie and falling back to "." when none is set. The
 * UserLockServer property opens the connection on first use through ConnectServer. ConnectServer
 * records an error message and a failure flag, so later reads in the same request do not retry.
 * Display name, mode, type and rights checks all go through that property and return empty,
 * Invalid or false when there is no connection. Initialize reads the property early, and Dispose
 * releases the instance.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Net.NetworkInformation;
using System.Data.SqlClient;
using ObtaTia.UserLockLibrary;
using System.Web.Security;

namespace ObtaTia.UserLockMvcAdmin.Controllers
{
    public abstract class UserLockServerController : Controller
    {
        /// <summary>
        /// ConnectServer leaves this holding an instance only when the connection succeeded with
        /// some rights; after a failed check it is set back to null.
        /// </summary>
        protected UserLockServer _UserLockServer = null;
        private string _ServerName = string.Empty;
        public UserLockServer UserLockServer
        {
            get
            {
                // The _ConnectionFailed check stops repeated attempts after one failure. Only the
                // ServerName setter starts a new attempt, and a success there clears the flag.
                if (_UserLockServer == null && !_ConnectionFailed)
                    ConnectServer();
                return _UserLockServer;
            }
        }

        public string ServerName
        {
            get
            {
                // The cookie is read only while no name is cached, so a name set through the
                // setter wins over the cookie. Example: with no cookie and no name set, the getter
                // returns ".".
                if (string.IsNullOrWhiteSpace(_ServerName) && 
                    Request.Cookies["ULWebCook"] != null)
                    _ServerName = Request.Cookies["ULWebCook"]["ServerName"];
                
                if (string.IsNullOrWhiteSpace(_ServerName))
                    _ServerName = ".";
                return _ServerName;
            }
            set
            {
                if (_ServerName == value)
                    return;
                _ServerName = value;
                // Clearing the cached instance first makes ConnectServer build a new one for the
                // new name, even if an earlier attempt failed.
                _UserLockServer = null;
                ConnectServer();
            }
        }

        public string ServerDisplayName
        {
            get
            {
                if (UserLockServer == null)
                    return string.Empty;
                return UserLockServer.DisplayName;
            }
        }

        public ServerMode ServerModeType
        {
            get
            {
                if (UserLockServer == null)
                    return ServerMode.Invalid;
                return UserLockServer.ServerType;
            }
        }

        public string ServerType
        {
            get
            {
                if (UserLockServer == null)
                    return string.Empty;
                return UserLockServer.ServerType.ToString();
            }
        }
        public bool IsAllowed(UserLockRights right)
        {
            if (UserLockServer == null)
                return false;
            return UserLockServer.Connection.IsAllowed(right);
        }

        public void SetValueInCookie(string field, string value){
            // The request cookie holds the values the browser sent, while the response cookie is
            // the one written back.
            var cookies = Request.Cookies["ULWebCook"];
            HttpCookie cookie = Response.Cookies["ULWebCook"];
            // Incoming values are copied only while the response cookie is still empty. Several
            // calls in one request therefore add fields without losing earlier ones or the
            // browser's stored values.
            if (cookies != null &&
                cookie.Values.Count == 0)
                foreach (var key in cookies.Values.Keys)
                {
                    if(!string.IsNullOrEmpty(key as string)){
                        cookie[key as string] = cookies[key as string];
                    }
                }
            // Each write moves the expiry to ten years after the current local time.
            cookie.Expires = DateTime.Now.AddYears(10);
            cookie[field] = value;
        }
        #region ConnectServer

        private string _ConnectionError = null;
        public string ConnectionError
        {
            get
            {
                return _ConnectionError;
            }
        }
        private bool _ConnectionFailed = false;
        public bool ConnectionFailed
        {
            get
            {
                return _ConnectionFailed;
            }
        }
        private void ConnectServer()
        {
            if (string.IsNullOrEmpty(ServerName))
            {
                _ConnectionError = UserLockLibrary.Properties.Resources.SpecifyServer;
                _ConnectionFailed = true;
                return;
            }
            try
            {
                _UserLockServer = new UserLockServer(ServerName);
                // There are three outcomes: not connected, connected with no rights, or usable.
                // Only the last keeps the instance, and it sets the error to an empty string
                // rather than null.
                if (!_UserLockServer.Connected)
                {
                    _ConnectionError = GetConnectionErrorMessage(_UserLockServer.ConnectionException);
                    _ConnectionFailed = true;
                    _UserLockServer = null;
                }
                else if (_UserLockServer.Connection.Rights == UserLockRights.None)
                {
                    var error = GetDeniedErrorMessage(_UserLockServer);
                    _ConnectionError = error;
                    _ConnectionFailed = true;
                    _UserLockServer = null;
                }
                else
                {
                    _ConnectionError = "";
                    _ConnectionFailed = false;
                }
            }
            catch (Exception ex)
            {
                // An exception keeps only its message text and marks the connection as failed.
                _ConnectionError = ex.Message;
                _ConnectionFailed = true;
            }
        }
        public string GetConnectionErrorMessage(Exception ex)
        {
            // Fills the resource text with the exception message and then the Windows account
            // name, in that order.
            return string.Format(UserLockLibrary.Properties.Resources.WebServerSeeYouAs, ex.Message, CurrentUserName);
        }
        private string CurrentUserName
        {
            get
            {
                // This is the Windows identity of the running thread, which can differ from the
                // web user who sent the request.
                return System.Security.Principal.WindowsIdentity.GetCurrent().Name;
            }
        }
        public string GetDeniedErrorMessage(UserLockServer userLockServer)
        {
            return string.Format(UserLockLibrary.Properties.Resources.NotAllowedAdministrateULServer, userLockServer.Connection.AccountName, CurrentUserName);
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (_UserLockServer != null)
                _UserLockServer.Dispose();
            _UserLockServer = null;
        }
        protected override void Initialize(System.Web.Routing.RequestContext requestContext)
        {
            base.Initialize(requestContext);
            // Reading UserLockServer here triggers the connection attempt during initialization.
            // As a result, ConnectionError and ConnectionFailed are set before any action runs.
            if (UserLockServer == null ||
                !UserLockServer.Connected)
            {
                RedirectToAction("ServerConnection", "Home");
            }
        }
        public string GetIcon(string imagePath, string text, string altText)
        {
            // Returns markup as a string: a 16-pixel image whose title is altText, followed by
            // non-breaking spaces and text.
            return "<img width=\"16\" height=\"16\"  src=\"" + imagePath + "\" title=\"" + altText + "\"></div>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + text;
        }
        public string GetIcon(string browser, string imagePath, string text, string altText)
        {
            
            // The "IE" branch draws the image with an AlphaImageLoader filter, while other
            // browsers get a CSS background url. Both branches resolve the path through GetUrl.
            if (browser == "IE")
            return "<div class=\"icon16\" width=\"16\" style=\"background:transparent;filter: progid:DXImageTransform.Microsoft.AlphaImageLoader(src='"+ GetUrl(imagePath) + "')\" title=\"" + altText + "\"></div>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + text;
            else return "<div class=\"icon16\" width=\"16\" style=\"background:url('" + GetUrl(imagePath) + "')\" title=\"" + altText + "\"></div>&nbsp;&nbsp;&nbsp;&nbsp;" + text;
        }
        private string GetUrl(string relativeUrl)
        {
            string url;
            // Example: with the application at virtual path "/admin", "/img/a.png" becomes
            // "/admin/img/a.png". At the site root the path is returned unchanged.
            if (HttpRuntime.AppDomainAppVirtualPath != "/")
                url = (HttpRuntime.AppDomainAppVirtualPath) + relativeUrl;   
            else url = relativeUrl;
            return url;
        }
    }
}
