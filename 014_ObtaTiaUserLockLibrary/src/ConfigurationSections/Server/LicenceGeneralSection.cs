/*
 * Shows a server's licence key with its user count, licence expiry and maintenance expiry, and
 * lets the key be edited and saved back. LoadProperties fills the key box from ServerProperties
 * and calls DisplayLicense, which tests the key through the server, sets _IsKeyOk and fills the
 * labels and the status picture. Each edit of the key re-runs DisplayLicense through the
 * EditValueChanging handler, which marks the section modified when the key differs from the loaded
 * one. ApplyProperties writes the key to the passed properties only when the latest test passed,
 * and LoadProperties must run first because every other method reads _CurrentServerProperties.
 */
using System;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.ConfigurationControls;

namespace ObtaTia.UserLockLibrary.ConfigurationSections.Server
{
    public partial class LicenceGeneralSection : PropertySection
    {
        #region Class Members

        /// <summary>
        /// Set by LoadProperties; its server connection tests keys, and its stored licence values
        /// feed the NoKeyEntered and BETA/EVAL displays.
        /// </summary>
        private ServerProperties _CurrentServerProperties;
        /// <summary>
        /// Key as loaded; edits are compared against it to decide IsModified and whether the loaded
        /// status is reused.
        /// </summary>
        private string _CurrentLicense = String.Empty;

        /// <summary>
        /// Result of the latest DisplayLicense call; while it is false ApplyProperties saves
        /// nothing.
        /// </summary>
        private bool _IsKeyOk;

        #endregion

        public LicenceGeneralSection()
        {
            InitializeComponent();
            // The status picture stays hidden until a key is edited or fails its test.
            pictureEditLicense.Visible = false;
        }

        #region PropertySection Overrides

        public override void LoadProperties(object propertyObject)
        {
            _CurrentServerProperties = (ServerProperties) propertyObject;
            _CurrentLicense = _CurrentServerProperties.LicenseKey;
            textEditLicenceKey.Text = _CurrentLicense;
            DisplayLicense(_CurrentLicense, _CurrentServerProperties.LicenseStatus);
            // Subscribed after the Text assignment above, so loading the key does not itself raise
            // the handler.
            textEditLicenceKey.EditValueChanging += textEditLicenceKey_EditValueChanging;
            
            // LANRODEX servers are always read-only here. On other servers, editing is disabled only
            // when the user may change configurations but not the server licence.
            if ((_CurrentServerProperties.ServerType == ServerMode.Backup)
                || (_CurrentServerProperties.UserLockServer.Connection.IsAllowed(UserLockRights.ServerPropertiesRO) &&
                !_CurrentServerProperties.UserLockServer.Connection.IsAllowed(UserLockRights.ServerProperties)))
            {
                base.DisabledControls();
            }
        }

        public override void ApplyProperties(object propertyObject)
        {
            int maxUsers;
            DateTime licenseExpiration = DateTime.MinValue;
            DateTime maintenancExpiration = DateTime.MinValue;
            string errorMsg = String.Empty;

            //Only save if the key checked out.
            if (_IsKeyOk)
            {
                // Only the key text is copied onto the passed object; the user count and dates
                // come from the test below.
                ServerProperties copy = (ServerProperties) propertyObject;

                copy.LicenseKey = textEditLicenceKey.Text;

                //Call again to test the license key and get it's properties.
                _CurrentServerProperties.UserLockServer.TestLicenseKey(textEditLicenceKey.Text, 
                    out maxUsers, 
                    out licenseExpiration, 
                    out maintenancExpiration, 
                    out errorMsg);

                //if we are entering a real live key - send out a populating email for default plugins.
                if ((textEditLicenceKey.Text != "BETA")
                    && (textEditLicenceKey.Text != "EVAL")
                    && (licenseExpiration > new DateTime(1899, 12, 30)))
                {                    
                    // Runs only for keys other than BETA and EVAL whose tested expiration lies
                    // strictly after 1899-12-30, so a date equal to it does not trigger the
                    // survey.
                    Global.LaunchPluginSurvey("UL_UPDATE_DEF_KEY");                    
                }
            }
        }

        #endregion

        /// <summary>
        /// Runs before the new text is committed. Typing back the loaded key restores its stored
        /// status and clears the modified flag; any other value is tested as UserModifiedKey, so
        /// adding one character to a valid key shows the new test result and sets IsModified.
        /// </summary>
        private void textEditLicenceKey_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if ((e.NewValue).ToString().Equals(_CurrentLicense))
            {
                DisplayLicense(_CurrentLicense, _CurrentServerProperties.LicenseStatus);
                // Set after DisplayLicense, so it hides the picture even when that call showed the
                // error image for the loaded key.
                pictureEditLicense.Visible = false;
                base.IsModified = false;
            }
            else
            {
                DisplayLicense(e.NewValue.ToString(), LicenseStatus.UserModifiedKey);
                pictureEditLicense.Visible = true;
                // Overrides the false that DisplayLicense sets for an invalid key, so an invalid
                // edit still counts as modified, though ApplyProperties skips saving it because
                // _IsKeyOk is false.
                base.IsModified = true;
            }
        }

        /// <summary>
        /// Fills the user, expiry and maintenance labels and the status picture for key, and
        /// records in _IsKeyOk whether it passed.
        /// </summary>
        private void DisplayLicense(string key, LicenseStatus licenseStatus)
        {
            int maxUsers = 0;
            DateTime licenseExpiration = DateTime.MinValue;
            DateTime maintenancExpiration = DateTime.MinValue;
            string errorMsg = string.Empty;

            // Checks the text box rather than the key argument; when the box is blank no test runs
            // and _IsKeyOk keeps the value from the previous call.
            if (!string.IsNullOrWhiteSpace(textEditLicenceKey.Text))
            {
                // NoKeyEntered skips the server test and takes the user count and dates already
                // stored in the server properties.
                if (licenseStatus != LicenseStatus.NoKeyEntered)
                {
                    _IsKeyOk = _CurrentServerProperties.UserLockServer.TestLicenseKey(key,
                        out maxUsers,
                        out maintenancExpiration,
                        out licenseExpiration,
                        out errorMsg);
                }
                else
                {
                    _IsKeyOk = true;
                    maxUsers = _CurrentServerProperties.LicenseMaxUsers;
                    licenseExpiration = _CurrentServerProperties.LicenseExpiration;
                    maintenancExpiration = _CurrentServerProperties.MaintenanceExpiration;
                }
            }

            if (!_IsKeyOk)
            {
                // A failed key shows a double dash in every label and the error image; the test's
                // message becomes the tooltip, or the generic invalid-licence text when that
                // message is blank.
                labelControlUsers.Text = Properties.Resources.DoubleDash;
                labelControlExpiration.Text = Properties.Resources.DoubleDash;
                labelControlExpiration.Appearance.Image = null;
                labelControlExpiration.ToolTip = string.Empty;
                labelControlMaintenance.Text = Properties.Resources.DoubleDash;
                labelControlMaintenance.Appearance.Image = null;
                labelControlMaintenance.ToolTip = string.Empty;
                pictureEditLicense.Visible = true;
                pictureEditLicense.Image = Properties.Resources.Error_Image;
                pictureEditLicense.ToolTip = string.IsNullOrWhiteSpace(errorMsg)
                    ? Properties.Resources.InvalidLicense
                    : errorMsg;

                // Cleared so a failed key is not marked modified here; for edited keys the change
                // handler sets the flag again after this returns.
                base.IsModified = false;
                
                return;
            }

            pictureEditLicense.Image = Properties.Resources.OK_Image;
            pictureEditLicense.ToolTip = string.Empty;
            // A passing key counts as modified only when it differs from the loaded key.
            base.IsModified = (key != _CurrentLicense);

            //Beta and Eval keys get special designation.
            if ((key == "BETA") || (key == "EVAL"))
            {
                labelControlMaintenance.Text = string.Empty;

                //When 30 day limit on the license expires, notify that beta/eval has expired.
                if (DateTime.Now < _CurrentServerProperties.LicenseExpiration)
                {
                    // BETA and EVAL ignore the tested values: they show unlimited users and the
                    // stored server expiration until that date passes, after which users show 0
                    // and the picture switches to the alert image.
                    labelControlUsers.Text = Properties.Resources.Unlimited;
                    labelControlExpiration.Text = _CurrentServerProperties.LicenseExpiration.ToString("d");
                    labelControlExpiration.Appearance.Image = null;
                    labelControlExpiration.ToolTip = "";
                }
                else
                {
                    labelControlUsers.Text = "0";
                    labelControlExpiration.Text = Properties.Resources.Expired;
                    pictureEditLicense.Image = Properties.Resources.Alert_Image;
                    pictureEditLicense.ToolTip = string.Format("BETA {0}", Properties.Resources.Expired.ToLower());
                }
            }
            else //Handle an official license.
            {
                labelControlUsers.Text = maxUsers.ToString();

                if (licenseExpiration == new DateTime(1899, 12, 30))
                {
                    // An expiration of exactly 1899-12-30 is shown as unlimited, a date before now
                    // as expired with the error image, and any other date as a short date.
                    labelControlExpiration.Text = Properties.Resources.Unlimited;
                    labelControlExpiration.Appearance.Image = null;
                    labelControlExpiration.ToolTip = "";
                }
                else if (licenseExpiration < DateTime.Now)
                {
                    labelControlExpiration.Text = Properties.Resources.Expired;
                    labelControlExpiration.Appearance.Image = Properties.Resources.Error_Image;
                    labelControlExpiration.ToolTip = Properties.Resources.License_Expired;
                }
                else
                {
                    labelControlExpiration.Text = licenseExpiration.ToString("d");
                    labelControlExpiration.Appearance.Image = null;
                    labelControlExpiration.ToolTip = "";
                }

                if (maintenancExpiration <= new DateTime(1899, 12, 30))
                {
                    // Maintenance dates on or before 1899-12-30, including the DateTime.MinValue
                    // default, leave the maintenance label blank.
                    labelControlMaintenance.Text = string.Empty;
                    labelControlMaintenance.Appearance.Image = null;
                    labelControlMaintenance.ToolTip = "";
                }
                else
                {
                    labelControlMaintenance.Text = maintenancExpiration.ToString("d");
                    // A past maintenance date still shows, but with the alert image and the
                    // expired tooltip; a date of yesterday, for example, shows that date plus the
                    // alert.
                    labelControlMaintenance.Appearance.Image = DateTime.Now < maintenancExpiration
                                                                    ? null
                                                                    : Properties.Resources.Alert_Image;
                    labelControlMaintenance.ToolTip = DateTime.Now < maintenancExpiration
                                                          ? ""
                                                          : Properties.Resources.License_MaintenanceExpired;
                }
            }
        }
    }
}
