/*
 * Edits agent distribution settings in a web form with localized captions. Page_Load sets the
 * labels, check boxes and the three join-mode items from resources. LoadProperties copies an
 * AgentDistributionProperties object into the controls, and ApplyProperties writes the controls
 * back into such an object. Two check boxes are worded negatively, so DisplayErrors and
 * ProtectConsole are inverted in both directions. The combo box's index is the JoinMode value
 * itself.
 */
using DevExpress.Web.ASPxEditors;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.ConfigurationSections.AgentDistribution;
using ObtaTia.UserLockLibrary.Properties;
using System;

namespace UserlockWebAdmin.AgentDistribution.UserControls
{
	/// <summary>
	/// Web user control that edits the agent distribution settings
	/// </summary>
	public partial class AgentConfigurationSection : SectionControlBase
	{
		/// <summary>
		/// Runs when the control is loaded
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{

			LabelStandard.Text = GetString("groupControlStandart.Text");
			checkEditNotDisplayErrors.Text = GetString("checkEditNotDisplayErrors.Properties.Caption");
			checkEditDisableRefusedConnections.Text = GetString("checkEditDisableRefusedConnections.Properties.Caption");
			checkEditScreenSaverAsLock.Text = GetString("checkEditScreenSaverAsLock.Properties.Caption");
			LabelTerminalServers.Text = GetString("groupControlTerminalServers.Text");
			labelControlJoinMode.Text = GetString("labelControlTryJoin.Text");
			// Items are addressed by position because both property methods cast between the item
			// index and JoinMode. Reordering these items would change which mode gets saved.
			this.comboBoxEditJoinMode.Items[0].Text = Resources.Never;
			this.comboBoxEditJoinMode.Items[1].Text = Resources.IfNewSessionNotAllowed;
			this.comboBoxEditJoinMode.Items[2].Text = Resources.Always;
			this.checkEditCheckNotProtectConsole.Text = GetString("checkEditCheckNotProtectConsole.Properties.Caption");



		}

		/// <summary>
		/// This is the library's section type of the same name, a different class from this web
		/// control.
		/// </summary>
		protected override Type WinFormControlType
		{
			get { return typeof(ObtaTia.UserLockLibrary.ConfigurationSections.AgentDistribution.AgentConfigurationSection); }
		}

		/// <summary>
		/// Functions that updates values to current web user control
		/// </summary>
		public override void LoadProperties(object propertyObject)
		{
			AgentDistributionProperties properties = (AgentDistributionProperties)propertyObject;
			// The box means "do not display errors", so DisplayErrors true leaves it unchecked.
			checkEditNotDisplayErrors.Checked = !properties.DisplayErrors;
			checkEditDisableRefusedConnections.Checked = properties.DisableRefusedConnections;
			checkEditScreenSaverAsLock.Checked = properties.ScreenSaverAsLock;
			// The enum's numeric value is the item index; for example, a value of 1 selects the
			// second item.
			comboBoxEditJoinMode.SelectedIndex = (int)properties.JoinMode;
			checkEditCheckNotProtectConsole.Checked = !properties.ProtectConsole;
		}

		/// <summary>
		/// Function that updates values to user control configuration
		/// </summary>
		public override void ApplyProperties(object propertyObject)
		{
			AgentDistributionProperties properties = (AgentDistributionProperties)propertyObject;
			// The inversion is undone here, so a load followed by an apply keeps DisplayErrors
			// unchanged.
			properties.DisplayErrors = !checkEditNotDisplayErrors.Checked;
			properties.DisableRefusedConnections = checkEditDisableRefusedConnections.Checked;
			properties.ScreenSaverAsLock = checkEditScreenSaverAsLock.Checked;
			// The index is cast straight back, so it must line up with the item order set in
			// Page_Load.
			properties.JoinMode = (JoinMode)comboBoxEditJoinMode.SelectedIndex;
			properties.ProtectConsole = !checkEditCheckNotProtectConsole.Checked;
		}
	}
}
