/*
 * Base page for the web admin. During init it adds three hidden fields to the form and reads the
 * server name from request parameters. It then connects to that UserLock server, or reuses the
 * previous page's server on a cross-page post. Finally it gives the connection to the data sources
 * on the master page. If no connection results, the request is transferred to Default.aspx. The
 * connection is disposed on unload unless the page is the source of a cross-page post. The base
 * page also chooses a culture from the Accept-Language header, builds icon markup and URLs, and
 * merges values into the ULWebCook cookie.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using ObtaTia.UserLockLibrary;
using System.Security.Principal;
using ObtaTia.UserLockLibrary.ConfigurationSections;
using System.Web.UI.HtmlControls;
using System.Web;
using DevExpress.XtraCharts;
using System.Web.SessionState;
using ObtaTia.DocumentLibrary;
using System.Globalization;
using ObtaTia.UserLockLibrary.Properties;
using System.Threading;

namespace UserlockWebAdmin
{
    public class UserLockWebPage : Page
    {
        protected UserLockServer _UserLockServer;
        /// <summary>
        /// The server name lives in a hidden form field so it is posted back with each request;
        /// OnInit reads it back from Request.Params.
        /// </summary>
        private HiddenField _UserLockServerNameField = new LanrodexHiddenField();
        private HiddenField _SelectionCountField = new LanrodexHiddenField();
        public HiddenField SelectionCountField { get { return _SelectionCountField; } }
        public HiddenField RowsWithoutSelection = new LanrodexHiddenField();

        public List<UserControlPage> UserLockControls = new List<UserControlPage>();

        /// <summary>
        /// Property used to set current UserLock security.
        /// Server UserLock name used while configuring report.
        /// </summary>
        public UserLockServer UserLockServer
        {
            get
            {
                return _UserLockServer;
            }
            set
            {
                // Assigning null is ignored, so the previous server and the posted name stay in
                // place.
                if (value == null)
                    return;
                _UserLockServerNameField.Value = value.ServerName;
                _UserLockServer = value;
            }
        }
        /// <summary>
        /// Property used to set current UserLock security.
        /// Server UserLock name used while retriving information from DataBase.
        /// </summary>
        public string ServerName
        {
            get
            {
                // An empty form value falls back to the ServerName entry of the ULWebCook cookie.
                // That value is stored in the field, so it is also posted on the next round trip.
                if (string.IsNullOrEmpty(_UserLockServerNameField.Value) && Request.Cookies["ULWebCook"] != null)
                {
                    _UserLockServerNameField.Value = Request.Cookies["ULWebCook"]["ServerName"];
                }
                return _UserLockServerNameField.Value;
            }
            set
            {
                // Setting the name connects at once. The outcome shows in UserLockServer,
                // ConnectionFailed and ConnectionError.
                _UserLockServerNameField.Value = value;
                ConnectServer();
            }
        }
        public string ServerDisplayName 
        {
            get
            {
                // Before a connection exists, the raw server name stands in for the display name.
                if (UserLockServer == null) return ServerName;
                return UserLockServer.DisplayName;
            }
        }
        //================================================================================
        private static string GetCurrentUserName()
        {
            WindowsIdentity wi = WindowsIdentity.GetCurrent();
            return (wi.Name); // the account name of the identity (Mono has no SID for it to translate)
        }

        //================================================================================
        public static string GetDeniedErrorMessage(UserLockServer userLockServer)
        {
            string userName = GetCurrentUserName();
            // The format receives the server connection's account name first and then the process
            // identity's name.
            return string.Format(Resources.NotAllowedAdministrateULServer, userLockServer.Connection.AccountName, userName); 
        }

        public static string GetConnectionErrorMessage(Exception ex)
        {
            return string.Format(Resources.WebServerSeeYouAs, ex.Message, GetCurrentUserName());
        }

        //================================================================================
        /// <summary>
        /// Open a connection to a UserLock server security.
        /// </summary>
        private void ConnectServer()
        {
            // With no name, no connection is tried; only the error fields are set, and
            // _UserLockServer is left as it was.
            if (string.IsNullOrEmpty(ServerName))
            {
                _ConnectionError = Resources.SpecifyServer;
                _ConnectionFailed = true;
                return;
            }


            try
            {
                _UserLockServer = new UserLockServer(ServerName);
                // A server that was created but did not connect, or that grants no rights (Rights
                // equals 0), is dropped to null. This makes InitUserLockServer transfer to
                // Default.aspx.
                if (!_UserLockServer.Connected)
                {
                    _ConnectionError = GetConnectionErrorMessage(_UserLockServer.ConnectionException);
                    _ConnectionFailed = true;
                    _UserLockServer = null;
                }
                else if (_UserLockServer.Connection.Rights == 0)
                {
                    string err = GetDeniedErrorMessage(_UserLockServer);
                    _ConnectionError = err;
                    _ConnectionFailed = true;
                    _UserLockServer = null;
                }
            }
            catch (Exception ex)
            {
                _ConnectionError = ex.Message;
                _ConnectionFailed = true;
            }
        }

        //================================================================================
        /// <summary>
        /// Create a UserLock server instance when the page initializes.
        /// If the server connection does not succeed, the request is transferred to the page asking for the server name.
        /// </summary>
        protected void InitUserLockServer()
        {
            // PreviousPage is set on a cross-page post. Reusing its server avoids a second
            // connection, and OnUnload skips disposal on that previous page so the shared object
            // stays usable.
            UserLockWebPage Previous = PreviousPage as UserLockWebPage;

            if(Previous != null)
            {
                if(Previous.UserLockServer != null)
                {
                    UserLockServer = Previous.UserLockServer;    
                }
                else
                {
                    _ConnectionError = Previous.ConnectionError;
                    _ConnectionFailed = true;
                }
            }
            else
            {
                ConnectServer();
            }

            // The check covers every path above: a failed connection, a previous page with no
            // server, or an empty name all end with the transfer. The return keeps the master-page
            // code below from running.
            if (_UserLockServer == null)
            {
                Server.Transfer("~\\Default.aspx");
                return;
            }

            UserlockMaster Master = this.Master as UserlockMaster;
            if (Master != null)
            {
                Master.ServerName = ServerName;
                Master.ServerDisplayName = UserLockServer.DisplayName;
                // Standard-mode servers hide the agent distribution node in the master page.
                if(UserLockServer.ServerType == ServerMode.Standard)
                    Master.showAgentDistributionNode = false;
            }
        }
        /// <summary>
        /// Error message associated with server connection.
        /// </summary>
        private string _ConnectionError;
        public string ConnectionError { get { return _ConnectionError; } }
        /// <summary>
        /// True if connection failed.
        /// </summary>
        private bool _ConnectionFailed;
        public bool ConnectionFailed { get { return _ConnectionFailed; } }

        protected override void OnUnload(EventArgs e)
        {
            base.OnUnload(e);
            if (IsCrossPagePostBack) return; // Mono unloads the previous page of a cross-page post; its server goes on to the next page
            // The server is disposed once and then set to null, so a later unload does not dispose
            // it again.
            if(_UserLockServer != null)
            {
                _UserLockServer.Dispose();
            }
            _UserLockServer = null;
        }


        //================================================================================
        protected override void OnInit(EventArgs e)
        {
            // Both values are static and are set again on every request, before base.OnInit, so
            // they are in place for controls that initialize afterwards.
            ObtaTia.DocumentLibrary.DatabaseHelper.QueryDataSetBase.Manual = true;
            ObtaTia.DocumentLibrary.Global.ApplicationName = "UserLock";
            base.OnInit(e);

            // Fixed IDs make the posted values come back under these names. Both counters restart
            // at "0" during init.
            _SelectionCountField.ID = "selectionCount";
            Form.Controls.Add(_SelectionCountField);
            _SelectionCountField.Value = "0";

            RowsWithoutSelection.ID = "RowsWithoutSelection";
            Form.Controls.Add(RowsWithoutSelection);
            RowsWithoutSelection.Value = "0";

            _UserLockServerNameField.ID = "UserLockServerName";
            Form.Controls.Add(_UserLockServerNameField);
            // Request.Params combines the query string, form, cookies and server variables, so the
            // server name may also arrive in the URL.
            _UserLockServerNameField.Value = Request.Params["UserLockServerName"];


            // Default1 pages stop here, with no connection attempt and no data-source wiring.
            if (this is Default1)
            {
                return;
            }

            InitUserLockServer();

            UserlockMaster Master = this.Master as UserlockMaster;
            // Only data sources placed directly in the content placeholder, or directly inside a
            // UserControlPage child of it, receive the server. Deeper nesting is not searched.
            if (Master != null)
                foreach (Control c in Master.ContentPlaceHolder1.Controls)
                {
                    UserlockDataSource dataSrc = c as UserlockDataSource;
                    if (dataSrc != null)
                    {
                        dataSrc.UserLockServerComponent = _UserLockServer;
                        continue;
                    }
                    UserControlPage ctrlPage = c as UserControlPage;
                    if (ctrlPage != null)
                    {
                        foreach (Control ctrlCtrl in ctrlPage.Controls)
                        {
                            UserlockDataSource innerDataSrc = ctrlCtrl as UserlockDataSource;
                            if (innerDataSrc != null)
                            {
                                innerDataSrc.UserLockServerComponent = _UserLockServer;    
                            }
                        }
                    }

                }

        }

        public static string GetUrl(string relativeUrl)
        {
            string Url;
            // For an application at "/ulweb", "/img/a.png" becomes "/ulweb/img/a.png". At the site
            // root the path is returned unchanged. The relative URL supplies its own leading
            // slash.
            if (HttpRuntime.AppDomainAppVirtualPath != "/")
            {
                Url = HttpRuntime.AppDomainAppVirtualPath + relativeUrl;
            }
            else
            {
                Url = relativeUrl;
            }
            return Url;
        }

        public string GetIcon(string imagePath, string text)
        {
            // IE gets an AlphaImageLoader filter, and other browsers get a CSS background image.
            // Both append seven non-breaking spaces and the text, which is inserted into the HTML
            // as given.
            if (Request.Browser.Browser == "IE")
            {
                return "<div class=\"icon16\" width=\"16\" style=\"background:transparent;filter: progid:DXImageTransform.Microsoft.AlphaImageLoader(src='" + GetUrl(imagePath) + "')\"></div>" +
                   "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + text;
            }
            else
            {
                return "<div class=\"icon16\" width=\"16\" style=\"background:url('" + GetUrl(imagePath) + "')\"></div>" +
                  "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + text;
            }
        }

        public virtual string XmlConfig
        {
            get
            {
                // The default is an empty configuration; report pages override this.
                return string.Empty;
            }
        }

        protected override void OnPreInit(EventArgs e)
        {
            base.OnPreInit(e);
        }

        protected string GetString(string fieldname)
        {
            // Resource keys are resolved against the type given by WinFormControlType, which is
            // null unless a subclass overrides it.
            return UserLockGlobal.GetString(fieldname, WinFormControlType);
        }

        protected virtual Type WinFormControlType
        {
            get { return null; }
        }

        protected override void InitializeCulture()
        {
            try
            {
                // For "fr-FR,fr;q=0.9,en;q=0.8", splitting on ';' gives "fr-FR,fr" and splitting
                // on ',' gives "fr-FR". A missing header or an unknown culture throws, and the
                // empty catch keeps the default culture.
                string textCulture = (string)Request.ServerVariables["HTTP_ACCEPT_LANGUAGE"];
                string newCulture = textCulture.Split(';')[0].Split(',')[0];
                CultureInfo ci = CultureInfo.CreateSpecificCulture(newCulture);
                // A specific culture is needed for formatting, so neutral results are skipped.
                if (ci != null && !ci.IsNeutralCulture)
                {
                    UICulture = ci.Name;
                    Culture = ci.Name;
                    Thread.CurrentThread.CurrentCulture = ci;
                    Thread.CurrentThread.CurrentUICulture = ci;
                }
            }
            catch { }

            base.InitializeCulture();
        }

        public void SetValueInCookie(string field, string value)
        {

            HttpCookie excPageCookie = Request.Cookies["ULWebCook"];
            HttpCookie answer = Response.Cookies["ULWebCook"];

            // Request values are copied only while the response cookie is still empty. A second
            // call in the same request therefore keeps values set by the first. For example, a
            // request holding ServerName=A followed by SetValueInCookie("X","1") gives a response
            // with ServerName=A and X=1.
            if (excPageCookie != null && answer.Values.Count == 0)
            {
                foreach (var key in excPageCookie.Values.Keys)
                {
                    if (!string.IsNullOrEmpty((string)key))
                    {
                        answer[(string)key] = excPageCookie[(string)key];
                    }
                }
            }

            // The expiry is pushed ten years ahead on every call, so the cookie persists across
            // browser sessions.
            answer.Expires = DateTime.Now.AddYears(10);
            answer[field] = value;
        }

    }
}
