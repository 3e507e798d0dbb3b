/*
 * Sets up the web application once at start-up and classifies request user agents into device
 * types. Application_Start first records an application name, opens a machine registry key and
 * prepares a data folder and log file, swallowing any failure in those steps. It then registers
 * areas, Web API, filters, routes and a DevExpress model binder. Finally it adds "Tablet" and
 * "Phone" display modes whose conditions call GetDeviceType on the request's user agent, so views
 * can have device-specific variants.
 */
using System;
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.WebPages;
using ObtaTia.DocumentLibrary;
using System.Web.Routing;
using DevExpress.Web.Mvc;
using ObtaTia.UserLockLibrary;

namespace UserLockMvcAdmin {
    // Note: For instructions on enabling IIS6 or IIS7 classic mode, 
    // visit http://go.microsoft.com/?LinkId=9394801

    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start() {
            // Any exception from the name, registry, folder or log set-up is caught here, so
            // start-up continues to route registration even when logging could not be prepared.
            try
            {
                Global.ApplicationName = "UserLock";
                try {
                    // The key path is built from ApplicationName, so the name must be set on the
                    // line above first; a failed open is ignored and leaves the key unset.
                    Global.MachineApplicationKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format(@"Software\ObtaTia\{0}", Global.ApplicationName));
                } catch {}
                try {
                    Global.InitCommonApplicationDataFolder(false);
                }
                catch { }
                Global.InitLogFile(true, "Logs\\WebConsoleLog", false);
            } catch { }
           
            var inited = UserLockPipe.InitPipeCrypt;
            
            AreaRegistration.RegisterAllAreas();

            // Web API configuration is registered before RouteConfig so its routes enter the route
            // table ahead of the MVC routes.
            WebApiConfig.Register(GlobalConfiguration.Configuration);
            FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
            RouteConfig.RegisterRoutes(RouteTable.Routes);
            // Replacing the default binder lets values posted by DevExpress editors bind to action
            // parameters.
            ModelBinders.Binders.DefaultBinder = new DevExpressEditorsBinder();

            // Each Insert at index 0 puts the mode ahead of the built-in ones, so Tablet (inserted
            // next) ends up first and Phone second; since GetDeviceType returns one value per
            // request, at most one of them matches.
            System.Web.WebPages.DisplayModeProvider.Instance.Modes.Insert(0, new System.Web.WebPages.DefaultDisplayMode("Phone") {
                ContextCondition = (context => GetDeviceType(context.GetOverriddenUserAgent()) == "Phone")
            });

            System.Web.WebPages.DisplayModeProvider.Instance.Modes.Insert(0, new System.Web.WebPages.DefaultDisplayMode("Tablet") {
                ContextCondition = (context => GetDeviceType(context.GetOverriddenUserAgent()) == "Tablet")
            });

        }
        /// <summary>
        /// Detects a mobile device (including iPhone, iPod, iPad, mobile device, tablet device, etc.)
        /// </summary>
        /// <param name="userAgent">User's Request.UserAgent</param>
        /// <returns>Returns Desktop, Tablet or Phone.</returns>
        public static string GetDeviceType(String userAgent)
        {
            string deviceType;
            // Regex.IsMatch throws on a null input, so a missing user agent is treated as empty,
            // which matches no test and ends up as "Phone".
            userAgent = userAgent ?? string.Empty;

            // Tests run top to bottom and the first match wins, so tablet checks must stay ahead
            // of phone and desktop checks. Example: a user agent containing "iPad" matches
            // "iP(a|ro)d" and returns "Tablet"; "tablet" alone counts only when "Tablet PC" and
            // "RX-34" are absent.
            if (System.Text.RegularExpressions.Regex.IsMatch(userAgent, "iP(a|ro)d", System.Text.RegularExpressions.RegexOptions.IgnoreCase) ||
                   (System.Text.RegularExpressions.Regex.IsMatch(userAgent, "tablet", System.Text.RegularExpressions.RegexOptions.IgnoreCase) && !System.Text.RegularExpressions.Regex.IsMatch(userAgent, "Tablet.(PC)", System.Text.RegularExpressions.RegexOptions.IgnoreCase) && !System.Text.RegularExpressions.Regex.IsMatch(userAgent, "RX-34", System.Text.RegularExpressions.RegexOptions.IgnoreCase)) ||
                   System.Text.RegularExpressions.Regex.IsMatch(userAgent, "FOLIO", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                deviceType = "Tablet";
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(userAgent, "Linux", System.Text.RegularExpressions.RegexOptions.IgnoreCase) && System.Text.RegularExpressions.Regex.IsMatch(userAgent, "Android", System.Text.RegularExpressions.RegexOptions.IgnoreCase) && !System.Text.RegularExpressions.Regex.IsMatch(userAgent, "Fennec|mobi|HTC.Magic|HTCX06HT|Nexus.One|SC-02B|fone.945", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                deviceType = "Tablet";
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(userAgent, "Kindle", System.Text.RegularExpressions.RegexOptions.IgnoreCase) ||
                     (System.Text.RegularExpressions.Regex.IsMatch(userAgent, "Mac.OS", System.Text.RegularExpressions.RegexOptions.IgnoreCase) && System.Text.RegularExpressions.Regex.IsMatch(userAgent, "Silk", System.Text.RegularExpressions.RegexOptions.IgnoreCase)))
            {
                deviceType = "Tablet";
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(userAgent, "GT-P10|SC-01C|SHW-M180S|SGH-T849|SCH-I800|SHW-M180L|SPH-P100|SGH-I987|zt180|HTC(.Flyer|\\\\_Flyer)|Sprint.ATP51|ViewPad7|pandigital(sprnova|nova)|Ideos.S7|Dell.Streak.7|Advent.Vega|A101IT|A70BHT|MID7015|Next2|nook", System.Text.RegularExpressions.RegexOptions.IgnoreCase) ||
                    (System.Text.RegularExpressions.Regex.IsMatch(userAgent, "MB511", System.Text.RegularExpressions.RegexOptions.IgnoreCase) && System.Text.RegularExpressions.Regex.IsMatch(userAgent, "RUTEM", System.Text.RegularExpressions.RegexOptions.IgnoreCase)))
            {
                deviceType = "Tablet";
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(userAgent, "BOLT|Fennec|Iris|Maemo|Minimo|Mobi|mowser|NetFront|Novarra|Prism|RX-34|Skyfire|Tear|XV6875|XV6975|Google.Wireless.Transcoder", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                deviceType = "Phone";
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(userAgent, "Opera", System.Text.RegularExpressions.RegexOptions.IgnoreCase) && System.Text.RegularExpressions.Regex.IsMatch(userAgent, "Windows.NT.5", System.Text.RegularExpressions.RegexOptions.IgnoreCase) && System.Text.RegularExpressions.Regex.IsMatch(userAgent, "HTC|Xda|Mini|Vario|SAMSUNG\\-GT\\-i8000|SAMSUNG\\-SGH\\-i9", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                deviceType = "Phone";
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(userAgent, @"Windows.(NT|XP|ME|9)|Tablet.(PC)") && !System.Text.RegularExpressions.Regex.IsMatch(userAgent, "Phone", System.Text.RegularExpressions.RegexOptions.IgnoreCase) || System.Text.RegularExpressions.Regex.IsMatch(userAgent, "Win(9|.9|NT)", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                deviceType = "Desktop";
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(userAgent, "Macintosh|PowerPC", System.Text.RegularExpressions.RegexOptions.IgnoreCase) && !System.Text.RegularExpressions.Regex.IsMatch(userAgent, "Silk", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                deviceType = "Desktop";
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(userAgent, "Linux", System.Text.RegularExpressions.RegexOptions.IgnoreCase) && System.Text.RegularExpressions.Regex.IsMatch(userAgent, "X11", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                deviceType = "Desktop";
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(userAgent, "Solaris|SunOS|BSD", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                deviceType = "Desktop";
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(userAgent, "Bot|Crawler|Spider|Yahoo|ia_archiver|Covario-IDS|findlinks|DataparkSearch|larbin|Mediapartners-Google|NG-Search|Snappy|Teoma|Jeeves|TinEye", System.Text.RegularExpressions.RegexOptions.IgnoreCase) && !System.Text.RegularExpressions.Regex.IsMatch(userAgent, "Mobile", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                deviceType = "Desktop";

            } 
            else
            {
                // Anything unrecognised, including an empty string, is classed as a phone.
                deviceType = "Phone";
            }

            return deviceType;
        }
    }
}
