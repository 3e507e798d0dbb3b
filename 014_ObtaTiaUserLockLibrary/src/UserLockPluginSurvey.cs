/*
 * Launches a feedback survey for an event key. The license key is read from the first UserLock
 * server found, and together with the license expiration it selects BETA, LEADS or CLIENTS. A WPF
 * survey object is created on first use and reused for later launches. Exceptions are shown
 * through Global.DisplayException, not thrown.
 */
using System;
using System.Windows.Forms;
using ObtaTia.DocumentLibrary;
using PLUGIN_SURVEY_WPF.WebService;


namespace ObtaTia.UserLockLibrary
{
    public class UserLockPluginSurvey : IPluginSurvey
    {
        #region Fields
        private PLUGIN_SURVEY_WPF.PluginSurvey wpfPlugin;
        #endregion


        #region Public Methods

        public void LaunchPluginSurvey(string eventKey)
        {
            string licenseKey = string.Empty;

            try
            {
                var userlockServer = UserLockGlobal.GetFirstUserLockServer();
                if (userlockServer != null)
                {
                    licenseKey = userlockServer.GetLicenseKey();
                }

                // licenseKey is only filled when a server was found, so a non-empty key implies
                // userlockServer is not null below.
                if (Global.MainForm != null && !string.IsNullOrEmpty(eventKey) && !string.IsNullOrEmpty(licenseKey))
                {
                    DateTime expiredOn = DateTime.MinValue;
                    userlockServer.GetLicenseExpiration(out expiredOn);

                    // Case-insensitive: "beta" selects BETA. "eval", or an expiration that
                    // DoesLicenseExpire accepts, selects LEADS. Any other key selects CLIENTS.
                    var pluginType = (string.Compare(licenseKey, "beta", true) == 0) ? enutargetSurvey.BETA : (
                                     (string.Compare(licenseKey, "eval", true) == 0 || UserLockServer.DoesLicenseExpire(expiredOn)) ? enutargetSurvey.LEADS : enutargetSurvey.CLIENTS
                                     );


                    LaunchWpfSurvey(eventKey, licenseKey, pluginType);
                }
            }
            catch (Exception err)
            {
                Global.DisplayException(err);
            }
        }

        // Apart, so that the WPF survey types are loaded only when a survey is launched (a runtime
        // without WPF, such as Mono, cannot load them).
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LaunchWpfSurvey(string eventKey, string licenseKey, enutargetSurvey pluginType)
        {
                    // Built on first launch, so a later change of culture or main form is not
                    // picked up.
                    if (wpfPlugin == null)
                    {
                        wpfPlugin = new PLUGIN_SURVEY_WPF.PluginSurvey(Global.MainForm, licenseKey, Global.Culture.TwoLetterISOLanguageName, Global.ApplicationName, Application.ProductVersion, pluginType);
                    }

                    wpfPlugin.LaunchSurvey(eventKey);
        }
        #endregion
    }
}
