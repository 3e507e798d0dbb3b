/*
 * Copies agent distribution settings between an AgentDistributionProperties object and this
 * section's editors: LoadProperties fills the controls, and ApplyProperties writes them back.
 * DisplayErrors and ProtectConsole are inverted both ways because their check boxes are worded
 * negatively. Every editor's change event, wired in InitializeComponent, marks the section as
 * modified.
 */
using System;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.ConfigurationSections.AgentDistribution
{
	public partial class AgentConfigurationSection: PropertySection
	{
		public AgentConfigurationSection()
		{
			InitializeComponent();
			// The designer items are replaced by these three strings, whose order must match the
			// numeric values of JoinMode because the selected index is cast to and from that enum
			// directly.
			comboBoxEditJoinMode.Properties.Items.Clear();
			comboBoxEditJoinMode.Properties.Items.Add(Resources.Always);
			comboBoxEditJoinMode.Properties.Items.Add(Resources.IfNewSessionNotAllowed);
			comboBoxEditJoinMode.Properties.Items.Add(Resources.Never);
			comboBoxEditJoinMode.SelectedIndex = 0;
		}

		public override void LoadProperties(object propertyObject)
		{
			AgentDistributionProperties properties = (AgentDistributionProperties)propertyObject;
			checkEditNotDisplayErrors.Checked = !properties.DisplayErrors;
			checkEditDisableRefusedConnections.Checked = properties.DisableRefusedConnections;
			checkEditScreenSaverAsLock.Checked = properties.ScreenSaverAsLock;
			comboBoxEditJoinMode.SelectedIndex = (int)properties.JoinMode;
			checkEditCheckNotProtectConsole.Checked = !properties.ProtectConsole;
			// Users with read-only rights but without full rights get the controls disabled.
			if (properties.UserLockServer.Connection.IsAllowed(UserLockRights.AgentDistributionRO) &&
				!properties.UserLockServer.Connection.IsAllowed(UserLockRights.AgentDistribution))
			{
				DisabledControls();
			}
		}

		public override void ApplyProperties(object propertyObject)
		{
			AgentDistributionProperties properties = (AgentDistributionProperties)propertyObject;
			properties.DisplayErrors = !checkEditNotDisplayErrors.Checked;
			properties.DisableRefusedConnections = checkEditDisableRefusedConnections.Checked;
			properties.ScreenSaverAsLock = checkEditScreenSaverAsLock.Checked;
			properties.JoinMode = (JoinMode)comboBoxEditJoinMode.SelectedIndex;
			properties.ProtectConsole = !checkEditCheckNotProtectConsole.Checked;
		}

		void OnChanged(object sender, EventArgs e)
		{
			IsModified = true;
		}
	}
}
