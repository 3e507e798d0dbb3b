/*
 * Shows the agent distribution settings in a property section and writes them back. LoadProperties
 * copies an AgentDistributionProperties object into the editors, and disables them for users who
 * hold only read-only distribution rights. ApplyProperties copies the editor values back into the
 * same kind of object. Every editor's change event goes to OnChanged, which marks the section as
 * modified.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using ObtaTia.DocumentLibrary.ConfigurationControls;


namespace ObtaTia.UserLockLibrary.ConfigurationSections.AgentDistribution
{
    public partial class GeneralSection : PropertySection
    {
        public GeneralSection()
        {
            InitializeComponent();
        }

        #region Public Methods

        public override void LoadProperties(object propertyObject)
        {

            AgentDistributionProperties properties = (AgentDistributionProperties)propertyObject;


            checkEditForceReboot.Checked = properties.ForceReboot;
            checkEditCloseApplicationsUnsaved.Checked = properties.ForceClose;
            textEditRebootTimeOut.Text = properties.RebootTimeOut.ToString();

            checkEditExcluseServersDeployment.Checked = properties.ExcludeServers;
            checkEditCheckPreviousInstallAgent.Checked = properties.CheckPrevious;
            
            // DeployMode is a bool, so false selects item 0 and true selects item 1.
            comboBoxEditDistribution.SelectedIndex = Convert.ToInt32(properties.DeployMode);

            checkEditEnableRemoteRegistry.Checked = properties.EnableRemoteRegistry;


            // Controls are disabled only when read-only rights are granted and full rights are
            // not; a user with both rights can still edit.
            if ((properties.UserLockServer.Connection.IsAllowed(UserLockRights.AgentDistributionRO) &&
                 !properties.UserLockServer.Connection.IsAllowed(UserLockRights.AgentDistribution)))
            {
                DisabledControls();
            }

        }

        public override void ApplyProperties(object propertyObject)
        {
            AgentDistributionProperties properties = (AgentDistributionProperties)propertyObject;

            properties.ForceReboot = checkEditForceReboot.Checked;
            properties.ForceClose = checkEditCloseApplicationsUnsaved.Checked;
            // Convert.ToInt32 throws FormatException if the text is empty or is not a whole
            // number.
            properties.RebootTimeOut = Convert.ToInt32(textEditRebootTimeOut.Text);
            
            properties.ExcludeServers = checkEditExcluseServersDeployment.Checked;

            properties.CheckPrevious = checkEditCheckPreviousInstallAgent.Checked;
            
            // Index 0 maps back to false and index 1 to true, the reverse of the mapping in
            // LoadProperties.
            properties.DeployMode = Convert.ToBoolean(comboBoxEditDistribution.SelectedIndex);
            properties.EnableRemoteRegistry = checkEditEnableRemoteRegistry.Checked;
        }
        #endregion
        private void OnChanged(object sender, EventArgs e)
        {
            IsModified = true;
        }
    }
}
