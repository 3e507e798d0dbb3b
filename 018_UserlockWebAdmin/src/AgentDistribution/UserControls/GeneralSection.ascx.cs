/*
 * Binds the agent distribution general settings to a set of DevExpress editors. Page_Load fills
 * the captions from keyed text lookups, LoadProperties copies values from an
 * AgentDistributionProperties object into the editors, and ApplyProperties writes them back. Both
 * LoadProperties and ApplyProperties end with SetVisible, so the close-unsaved-applications
 * checkbox is shown on the client only while force reboot is checked. The distribution combo box
 * carries a boolean as an item index, so its two items must stay in the order false, true.
 */
using System;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;

namespace UserlockWebAdmin.AgentDistribution.UserControls
{
    /// <summary>
    /// Summary description for GeneralSection.
    /// </summary>
    public class GeneralSection : SectionControlBase
    {
        protected Label LabelReboot;
        protected ASPxCheckBox checkEditForceReboot;
        protected ASPxCheckBox checkEditCloseApplicationsUnsaved;
        protected ASPxLabel labelControlRebootTimeOut;
        protected ASPxTextBox textEditRebootTimeOut;
        protected Label LabelAutomaticDeployer;
        protected ASPxCheckBox checkEditExcluseServersDeployment;
        protected ASPxCheckBox checkEditCheckPreviousInstallAgent;
        protected ASPxLabel labelControlDistribution;
        protected ASPxComboBox comboBoxEditDistribution;

        protected void Page_Load(object sender, EventArgs e)
        {
            LabelReboot.Text = GetString("groupControlReboot.Text");
            checkEditForceReboot.Text = GetString("checkEditForceReboot.Properties.Caption");
            checkEditCloseApplicationsUnsaved.Text = GetString("checkEditCloseApplicationsUnsaved.Properties.Caption");
            labelControlRebootTimeOut.Text = GetString("labelControlRebootTimeOut.Text");
            LabelAutomaticDeployer.Text = GetString("groupControlAutomaticDeployer.Text");
            checkEditExcluseServersDeployment.Text = GetString("checkEditExcluseServersDeployment.Properties.Caption");
            checkEditCheckPreviousInstallAgent.Text = GetString("checkEditCheckPreviousInstallAgent.Properties.Caption");
            labelControlDistribution.Text = GetString("labelControlDistribution.Text");
            // Item 0 stands for a false DeployMode and item 1 for true, which matches the index
            // conversions in LoadProperties and ApplyProperties.
            comboBoxEditDistribution.Items[0].Text = GetString("comboBoxEditDistribution.Properties.Items");
            comboBoxEditDistribution.Items[1].Text = GetString("comboBoxEditDistribution.Properties.Items1");
        }

        protected override Type WinFormControlType
        {
            get
            {
                return typeof(ObtaTia.UserLockLibrary.ConfigurationSections.AgentDistribution.GeneralSection);
            }
        }

        public override void LoadProperties(object propertyObject)
        {
            var properties = (ObtaTia.UserLockLibrary.AgentDistributionProperties)propertyObject;
            checkEditForceReboot.Checked = properties.ForceReboot;
            checkEditCloseApplicationsUnsaved.Checked = properties.ForceClose;
            textEditRebootTimeOut.Text = properties.RebootTimeOut.ToString();
            checkEditExcluseServersDeployment.Checked = properties.ExcludeServers;
            checkEditCheckPreviousInstallAgent.Checked = properties.CheckPrevious;
            // Convert.ToInt32 maps the boolean to 0 or 1, so false selects the first item and true
            // selects the second.
            comboBoxEditDistribution.SelectedIndex = Convert.ToInt32(properties.DeployMode);
            SetVisible();
        }

        public override void ApplyProperties(object propertyObject)
        {
            var properties = (ObtaTia.UserLockLibrary.AgentDistributionProperties)propertyObject;
            properties.ForceReboot = checkEditForceReboot.Checked;
            properties.ForceClose = checkEditCloseApplicationsUnsaved.Checked;
            // Convert.ToInt32 throws FormatException for text that is not an integer and
            // OverflowException for values outside the Int32 range, and in either case the
            // properties below are not assigned; a null text converts to 0.
            properties.RebootTimeOut = Convert.ToInt32(textEditRebootTimeOut.Text);
            properties.ExcludeServers = checkEditExcluseServersDeployment.Checked;
            properties.CheckPrevious = checkEditCheckPreviousInstallAgent.Checked;
            // Any non-zero index becomes true: index 1 gives true, index 0 gives false, and -1
            // (nothing selected) also gives true.
            properties.DeployMode = Convert.ToBoolean(comboBoxEditDistribution.SelectedIndex);
            SetVisible();
        }

        /// <summary>
        /// Uses ClientVisible, so the checkbox is still rendered and only hidden in the browser,
        /// and its checked value is kept either way.
        /// </summary>
        public void SetVisible()
        {
            if (checkEditForceReboot.Checked)
                checkEditCloseApplicationsUnsaved.ClientVisible = true;
            else
                checkEditCloseApplicationsUnsaved.ClientVisible = false;
        }
    }
}
