/*
 * Shows and edits the general server settings. Page_Load localises the labels and fills the
 * exceeding-sessions order list, LoadProperties copies a ServerProperties object into the
 * controls, and ApplyProperties writes the editable values back. Server type, protected zone and
 * service version are displayed but never written back. On a backup server Page_Load disables the
 * inputs, but LoadProperties sets the location mask's Enabled state itself, so whichever of the
 * two runs later decides that control.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ObtaTia.UserLockLibrary.ConfigurationSections.Server;
using ObtaTia.UserLockLibrary.Properties;
using DevExpress.Web.ASPxEditors;

using ObtaTia.UserLockLibrary;
using ObtaTia.DocumentLibrary;


namespace UserlockWebAdmin.Server.UserControls
{
    public partial class ServerPropertiesGeneralSection : SectionControlBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (UserLockServer.ServerType == ServerMode.Backup)
            {
                textEditServerType.Enabled = false;
                memoProtectedZone.Enabled = false;
                textEditServiceVersion.Enabled = false;
                radioGroupPolicyChoice1.Enabled = false;
                radioGroupPolicyChoice2.Enabled = false;
                textEditLocalizationMask.Enabled = false;
            }

            ASPxLabelServerType.Text = GetString("labelControlServerType.Text");
            LabelPolicySetting.Text = GetString("groupControlPolicySettings.Text");
            radioGroupPolicyChoice1.Text = GetString("radioGroupPolicy.Properties.Items1");
            radioGroupPolicyChoice2.Text = GetString("radioGroupPolicy.Properties.Items3");
            LabelMask.Text = GetString("groupControlMask.Text");
            ASPxLabelLegende.Text = GetString("labelControlLegende.Text");
            labelProtectedZone.Text = GetString("labelProtectedZone.Text");
            labelServiceVersion.Text = GetString("labelServiceVersion.Text");
            LabelSessions.Text = GetString("groupControlSessions.Text");
            checkBoxConfigLogoffExceedingSessions.Text = GetString("checkComboConfigExceedingSessionsOrder.CheckBoxText");
            labelConfigExceedingSessionsOrder.Text = GetString("checkBoxConfigLogoffExceedingSessions.CheckBoxText");
            // The list is cleared first so each Page_Load leaves exactly these two items. Their
            // positions 0 and 1 must match the ExceedingSessionsOrder values, because load and
            // apply convert between the enum and SelectedIndex.
            checkComboConfigExceedingSessionsOrder.Items.Clear();
            checkComboConfigExceedingSessionsOrder.Items.Add(Resources.OldestFirst, 0);
            checkComboConfigExceedingSessionsOrder.Items.Add(Resources.NewestFirst, 1);
            LabelQuotas.Text = GetString("groupControlQuotas.Text");
            checkBoxConfigCarryOverUnusedTimeCount.Text = GetString("checkBoxConfigCarryOverUnusedTimeCount.CheckBoxText");
            labelTimeQuotasLogoffCountDown.Text = GetString("labelTimeQuotasLogoffCountDown.Text");
            labelMin.Text = GetString("labelMin.Text");
            ASPxLabelMask.Text = GetString("labelControlMask.Text");
            ASPxLabelFileCsv.Text = GetString("labelControlFileCsv.Text");
        }


        /// <summary>
        /// Informs the WinForm edit-type for accessing this section's UI elements
        /// </summary>
        protected override Type WinFormControlType
        {
            get { return typeof(ObtaTia.UserLockLibrary.ConfigurationSections.Server.ServerPropertiesGeneralSection); }
        }


        /// <summary>
        /// Accepts the configuration-section to be applied for providing the UI values
        /// </summary>
        /// <param name="propertyObject">The configuration-section, as returned in <see cref="ApplyProperties"/></param>
        public override void LoadProperties(object propertyObject)
        {
            // An argument that is null or not a ServerProperties leaves every control unchanged,
            // unlike ApplyProperties, which casts directly.
            ServerProperties sp = propertyObject as ServerProperties;
            if (sp != null)
            {
                textEditServerType.Text = GetServerTypeText(sp.ServerType);
                memoProtectedZone.Text = GetProtectedZoneText(sp.ProtectedZone);
                textEditServiceVersion.Text = sp.ServiceVersion;
                // The two radio buttons are set as a pair so exactly one is checked: the first for
                // most restrictive, the second otherwise.
                if(sp.MostRestrictive)
                {
                    radioGroupPolicyChoice1.Checked = true;
                    radioGroupPolicyChoice2.Checked = false;
                }
                else
                {
                    radioGroupPolicyChoice1.Checked = false;
                    radioGroupPolicyChoice2.Checked = true;
                }
                textEditLocalizationMask.Text = sp.LocationMask;

                // A negative LocationMapCount means no location file is loaded, so the mask box
                // stays editable and the label shows NoFile. Otherwise the mask box is locked and
                // the count is shown; for example, 12 reads as 12 followed by the machines text.
                bool useLocationFile = sp.LocationMapCount < 0;
                textEditLocalizationMask.Enabled = useLocationFile;
                if (useLocationFile)
                {
                    ASPxLabelFileCsvNbMachines.Text = string.Format("{0}", Resources.NoFile);
                }
                else
                {
                    ASPxLabelFileCsvNbMachines.Text = string.Format("{0} {1}", sp.LocationMapCount, Resources.machines);
                }
               
                checkBoxConfigCarryOverUnusedTimeCount.Checked = sp.CarryOverUnusedTimeCount;
                checkBoxConfigLogoffExceedingSessions.Checked = sp.LogoffExceedingSessions;
                // The enum value is used directly as the combo index, so it relies on the enum's
                // values matching the item positions set in Page_Load.
                checkComboConfigExceedingSessionsOrder.SelectedIndex = (int)sp.ExceedingSessionsOrder;
                spinEditTimeQuotasLogoffCountDown.Value = sp.TimeQuotasLogoffCountdown;
            }


        }


        /// <summary>
        /// Gets the Server type as Text
        /// </summary>
        private string GetServerTypeText(ServerMode serverMode)
        {
            // Only Backup, Primary and StandaloneTS have names; every other mode,
            // ProtectedServiceDisconnected included, shows the Invalid text.
            switch (serverMode)
            {
                case ServerMode.Backup:
                    return Resources.Backup;

                case ServerMode.Primary:
                    return Resources.Primary;

                case ServerMode.StandaloneTS:
                    return Resources.StandaloneTS;

                default:
                    return Resources.Invalid;
            }
        }

        /// <summary>
        /// Applies the configuration-section with the provided object parameter.
        /// </summary>
        /// <param name="propertyObject">the configuration-section which will be applied in the 'LoadProperties' of the page.</param>
        public override void ApplyProperties(object propertyObject)
        {
            // A direct cast, so anything other than a ServerProperties throws
            // InvalidCastException, and null fails on the first property write.
            ServerProperties sp = (ServerProperties)propertyObject;

            // Only the first radio button counts; if neither is checked, the policy is saved as
            // not most restrictive.
            if (radioGroupPolicyChoice1.Checked)
                sp.MostRestrictive = true;
            else
                sp.MostRestrictive = false;
            sp.LocationMask = textEditLocalizationMask.Text;
            sp.CarryOverUnusedTimeCount = checkBoxConfigCarryOverUnusedTimeCount.Checked;
            sp.LogoffExceedingSessions = checkBoxConfigLogoffExceedingSessions.Checked;
            sp.ExceedingSessionsOrder = (ExceedingSessionsOrder)checkComboConfigExceedingSessionsOrder.SelectedIndex;
            // Converts the spin editor's value into the integer countdown stored on the server
            // properties.
            sp.TimeQuotasLogoffCountdown = Convert.ToInt32(spinEditTimeQuotasLogoffCountDown.Value); 
        }
        #region Privates

        /// <summary>
        /// Get the protected Zone as text view
        /// </summary>
        /// <param name="value">the value read from the server</param>
        private string GetProtectedZoneText(string value)
        {
            //Global replacement string
            string strG = "\n";

            // A null zone gives an empty memo, and the memo height is left as it was.
            if (value == null)
            {
                return "";
            }

            //Split the string into lines
            string[] s = value.Split('\n');

            //Append carriage return only if string is not null 
            //(this prevent a useless carriage return at the end)
            ObtaTia.DocumentLibrary.DatabaseHelper.MergeableString strM = new ObtaTia.DocumentLibrary.DatabaseHelper.MergeableString();

            int nonEmptyLine = 0;
            // Lines are taken up to the first empty one, so a trailing newline adds nothing and
            // anything after a blank line is dropped; the literal (All) is shown as the localised
            // All text.
            for (int i = 0; i < s.Length; i++)
            {
                if (string.IsNullOrEmpty(s[i]))
                    break;

                //Replace the found element
                if (s[i].Equals("(All)"))
                    strM.MergeWithSeparator(Resources.All, strG);
                else
                    strM.MergeWithSeparator(s[i], strG);
                ++nonEmptyLine;
            }

            // Memo height follows the line count: zero or one line gives 15, two lines give 30,
            // and three or more give 32. For example, A, newline, (All), newline splits into A,
            // (All) and an empty string, which counts two lines and sets the height to 30.
            if (nonEmptyLine < 2)
            {
                memoProtectedZone.Height = 15;
            }
            else if (nonEmptyLine == 2)
            {
                memoProtectedZone.Height = 30;
            }
            else if (nonEmptyLine > 2)
            {
                memoProtectedZone.Height = 32;
            }

            //Return the whole string
            return (string)strM;
        }

        #endregion
    }
}
