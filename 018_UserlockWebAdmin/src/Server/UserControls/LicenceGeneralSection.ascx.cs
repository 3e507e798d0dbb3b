/*
 * Shows licence details for a server. Page_Load disables the key, users and expiration boxes on a
 * Backup server and sets the captions. LoadProperties turns a ServerProperties object into display
 * text, and ApplyProperties writes back only the licence key. LoadProperties has three cases by
 * key: "EVAL", "BETA", and any other key, which shows the stored user count, expiration date and
 * maintenance date.
 */
using System;
using ObtaTia.RemoteAccessLibrary.Properties;
using DevExpress.Web.ASPxEditors;
using ObtaTia.UserLockLibrary.ConfigurationSections.Server;

namespace UserlockWebAdmin.Server.UserControls
{
    /// <summary>
    /// Summary description for LicenceGeneralSection.
    /// </summary>
    public class LicenceGeneralSection : SectionControlBase
    {
        protected ASPxLabel ASPxLabelLicenceKey;
        protected ASPxTextBox textEditLicenceKey;
        protected ASPxLabel ASPxLabelUsers;
        protected ASPxTextBox textEditUsers;
        protected ASPxLabel ASPxLabelExpiration;
        protected ASPxTextBox textEditExpiration;
        protected ASPxLabel ASPxLabelMaintenance;
        protected ASPxTextBox textEditMaintenance;

        protected void Page_Load(object sender, EventArgs e)
        {
            if(UserLockServer.ServerType == ObtaTia.UserLockLibrary.ServerMode.Backup)
            {
                // Only these three boxes are disabled; the maintenance box keeps its state.
                textEditExpiration.Enabled = false;
                textEditLicenceKey.Enabled = false;
                textEditUsers.Enabled = false;
            }

            ASPxLabelLicenceKey.Text = GetString("labelControlLicenceKey.Text");
            ASPxLabelUsers.Text = GetString("labelControlUserSessions.Text");
            ASPxLabelExpiration.Text = GetString("labelControlExpiration.Text");
            ASPxLabelMaintenance.Text = GetString("labelControlMaintenance.Text");
        }

        protected override Type WinFormControlType
        {
            get { return typeof (ObtaTia.UserLockLibrary.ConfigurationSections.Server.LicenceGeneralSection); }
        }

        public override void LoadProperties(object propertyObject)
        {
            // Uses as with a null check, so any object that is not a ServerProperties leaves the
            // boxes unchanged, whereas ApplyProperties casts directly and throws
            // InvalidCastException for such an object.
            var properties = propertyObject as ObtaTia.UserLockLibrary.ServerProperties;
            if (properties != null)
            {
                textEditLicenceKey.Text = properties.LicenseKey;
                // The key comparisons are exact and case-sensitive, so "eval" falls into the
                // general branch.
                if (properties.LicenseKey == "EVAL")
                {
                    //eval version
                    textEditUsers.Text = ObtaTia.UserLockLibrary.Properties.Resources.Unlimited;
                    // The evaluation case shows a fixed text of 30 followed by the Days resource,
                    // not a date read from the properties.
                    textEditExpiration.Text = String.Format("30 {0}",ObtaTia.UserLockLibrary.Properties.Resources.Days);
                    textEditMaintenance.Text = String.Empty;
                }
                else if (properties.LicenseKey == "BETA")
                {
                    textEditMaintenance.Text = String.Empty;
                    // A beta key counts as valid only while the current local time is before
                    // LicenseExpiration; otherwise the boxes show 0 users and the Expired text.
                    if (DateTime.Now < properties.LicenseExpiration)
                    {
                        //beta version
                        textEditUsers.Text = ObtaTia.UserLockLibrary.Properties.Resources.Unlimited;
                        textEditExpiration.Text = (properties.LicenseExpiration == new DateTime(1899, 12, 30)) ?
                        ObtaTia.UserLockLibrary.Properties.Resources.Unlimited : properties.LicenseExpiration.ToString("d");
                    }
                    else
                    {
                        //expired beta

                        textEditUsers.Text = "0";
                        textEditExpiration.Text = ObtaTia.UserLockLibrary.Properties.Resources.Expired;
                    }
                }
                else
                {
                    textEditUsers.Text = properties.LicenseMaxUsers.ToString();
                    // The fixed 1899-12-30 date is tested before the past-date check; because that
                    // date is earlier than now, reversing the order would show Expired instead of
                    // Unlimited.
                    if (properties.LicenseExpiration == new DateTime(1899,12,30))
                        textEditExpiration.Text = ObtaTia.UserLockLibrary.Properties.Resources.Unlimited;
                    else if (properties.LicenseExpiration < DateTime.Now)
                    {
                        textEditExpiration.Text = ObtaTia.UserLockLibrary.Properties.Resources.Expired;
                    }
                    else
                    {
                        // ToString("d") gives the short date pattern of the current culture.
                        textEditExpiration.Text = properties.LicenseExpiration.ToString("d");
                    }

                    // Any maintenance date on or before the fixed date, for example
                    // DateTime.MinValue, leaves the box empty.
                    textEditMaintenance.Text = properties.MaintenanceExpiration <= new DateTime(1899, 12, 30) ? string.Empty : properties.MaintenanceExpiration.ToString("d");

                }
            }
        }

        public override void ApplyProperties(object propertyObject)
        {
            var properties = (ObtaTia.UserLockLibrary.ServerProperties)propertyObject;
            // Only the key is written back; the users and date boxes on this section are display
            // values and are not copied to the properties.
            properties.LicenseKey = textEditLicenceKey.Text;
        }
    }
}
