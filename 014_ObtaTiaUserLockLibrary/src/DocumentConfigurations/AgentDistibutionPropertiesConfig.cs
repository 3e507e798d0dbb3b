/*
 * Provides the Agent Distribution node of a UserLock server and the property sheet opened from it.
 * AgentDistributionConfig picks its tree icon and its action menu from the AutoMode flag in the
 * server's AgentDistributionProperties. Its start and stop handlers change that flag, write it to
 * the server, then redraw the icon and the action panel so both match the new state. The
 * Properties action opens AgentDistibutionPropertiesConfig, which edits a separate
 * AgentDistributionProperties object and writes all of its values on save.
 */
using System;
using System.Collections.Generic;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.Controls;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.UserLockLibrary.Controls;
using ObtaTia.UserLockLibrary.DocumentForms;
using ObtaTia.UserLockLibrary.Forms;
using ObtaTia.UserLockLibrary.Properties;
using ObtaTia.UserLockLibrary.ConfigurationSections.AgentDistribution;
using DevExpress.XtraBars;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
	/// <summary>
	/// Represents the property pages of the AgentDistribution node
	/// </summary>
	internal class AgentDistibutionPropertiesConfig : ServerItemConfigBase
	{
		/// <summary>
		/// Built in the constructor as a new object rather than taken from the server's own
		/// AgentDistributionProperties, so edits on the sheet are written only through
		/// SaveProperties.
		/// </summary>
		private AgentDistributionProperties _AgentDistributionProperties;

		public AgentDistibutionPropertiesConfig(UserLockServer userLockServer)
			: base(userLockServer)
		{
			_DisplayName = String.Format("{0} {1}", Resources.AgentDistributionProperties, _UserLockServer.DisplayName);
			_AgentDistributionProperties = new AgentDistributionProperties(_UserLockServer);
		}

		protected override void AddPages()
		{
			AddPage("General", Resources.General, typeof(GeneralSection));
			AddPage("AgentConfiguration", Resources.AgentConfiguration, typeof(AgentConfigurationSection));
		}

		public override object PropertyObject
		{
			get { return _AgentDistributionProperties; }
		}

		public override void SaveProperties()
		{
			// The survey call runs before the write, so it happens even if SetInfo then throws;
			// PropertyList.All sends every property, not only those changed on the sheet.
			Global.LaunchPluginSurvey("UL_AGENT_SETTINGS_SAVE");

			_AgentDistributionProperties.SetInfo(AgentDistributionProperties.PropertyList.All);
		}

		public override string InternalName => $"UserLock/{_UserLockServer.ServerName}/AgentDistribution";
	}

	/// <summary>
	/// Represents a tree node for AgentDistribution node
	/// </summary>
	[SrDisplay("AgentDistribution", "", -1)]
	internal class AgentDistributionConfig : ServerItemConfigBase
	{
		/// <summary>
		/// All four stay -1 until the constructor registers the images; action ids and tree ids
		/// come from separate image lists, so each file is added once to each list.
		/// </summary>
		public int StopIconId = -1;
		public int StartIconId = -1;
		public int StartedIconId = -1;
		public int StoppedIconId = -1;

		public AgentDistributionConfig(UserLockServer userLockServer)
			: base(userLockServer)
		{
			StartIconId = ActionPanelHelper.AddActionImage("agent_distribution_on_png24.png");
			StopIconId = ActionPanelHelper.AddActionImage("agent_distribution_off_png24.png");
			StartedIconId = DocumentTreeHelper.AddTreeImage("agent_distribution_on_png24.png");
			StoppedIconId = DocumentTreeHelper.AddTreeImage("agent_distribution_off_png24.png");
		}

		public override NodeControl GetControl()
		{
			return new AgentDistributionControl(_UserLockServer);
		}

		protected override void AddPages()
		{
			//No sections
		}

		public override int IconIndex
		{
			get
			{
				return _UserLockServer.AgentDistributionProperties.AutoMode ?
					StartedIconId : StoppedIconId;
			}
		}

		public override List<ActionMenuItem> GetActionMenuItems()
		{
			// Changing agent auto deployment needs the ModifySettings right
			bool readOnly = _UserLockServer.Connection.IsAllowed(UserLockRights.AgentDistributionRO)
							&& !_UserLockServer.Connection.IsAllowed(UserLockRights.AgentDistribution);

			List<ActionMenuItem> menuItems = new List<ActionMenuItem>();
			// Only one toggle item is offered under the key "ChangeAutoMode": Stop while AutoMode
			// is on, Start while off. readOnly is true only with the read-only right and without
			// the full right, so a user with neither right gets false.
			if (_UserLockServer.AgentDistributionProperties.AutoMode)
				menuItems.Add(new ActionMenuItem("ChangeAutoMode", Resources.StopAutomaticMode, OnStopAutomaticMode, OnStopAutomaticMode, true, !readOnly));
			else
				menuItems.Add(new ActionMenuItem("ChangeAutoMode", Resources.StartAutomaticMode, OnStartAutomaticMode, OnStartAutomaticMode, true, !readOnly));

			menuItems.Add(new ActionMenuItem("Properties", Resources.Properties, OnDisplayProperties, OnDisplayProperties));

			return menuItems;
		}

		private void OnDisplayProperties(object sender, EventArgs e)
		{
			try
			{
				// A new sheet configuration is built on each click; any exception, including one
				// raised while building it, is shown instead of propagating.
				DocumentConfiguration.DisplayPropertySheet(new AgentDistibutionPropertiesConfig(_UserLockServer));
			}
			catch (Exception ex)
			{
				Global.DisplayException(ex);
			}
		}

		private void RefreshIcon()
		{
			// TreeViewNode is null until the node is in the tree; setting both image indexes keeps
			// the icon the same whether or not the node is selected.
			if (TreeViewNode == null) return;

			TreeViewNode.SelectImageIndex = IconIndex;
			TreeViewNode.ImageIndex = IconIndex;
		}

		private static void RefreshActionPanel()
		{
			// Action items are rebuilt only when the control currently shown is an
			// AgentDistributionControl; otherwise nothing happens.
			AgentDistributionControl agentDistributionControl = ConfigForm.CurrentControl as AgentDistributionControl;
			if (agentDistributionControl != null)
				agentDistributionControl.PrepareActionItems();
		}

		/// <summary>
		/// Start automatic deployment mode on UserLock server
		/// </summary>
		public void OnStartAutomaticMode(object sender, EventArgs e)
		{
			try
			{
				// Read exising deployment mode
				_UserLockServer.AgentDistributionProperties.GetInfo(AgentDistributionProperties.PropertyList.DeployMode);

				// DeployMode is fetched just above so the server's value decides; when it is
				// false, the dialog and the user-config mark are skipped and the mode is switched
				// on directly.
				if (_UserLockServer.AgentDistributionProperties.DeployMode)
				{
					// if mode is instalationMode, modifiy starting message
					_UserLockServer.AgentDistributionProperties.GetInfo(AgentDistributionProperties.PropertyList.ExcludeServers);
					var confirmationForm = new AgentDistributionAutomaticModeForm
						(AgentDistributionAutomaticModeForm.automaticModeStep.startingConfirmation, _UserLockServer.AgentDistributionProperties.ExcludeServers);

					// Cancel returns before anything is written, so AutoMode and ExcludeServers
					// keep their server values.
					if (confirmationForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
					{
						return;
					}
					_UserLockServer.AgentDistributionProperties.ExcludeServers = confirmationForm == null ? true : confirmationForm.ExcludeServersDeployment;
					// next time, use automatic mode to install new agent
					SetAgentAlreadyUsed(_UserLockServer.DisplayName);
				}

				// Writing All also sends the ExcludeServers choice made in the dialog above.
				_UserLockServer.AgentDistributionProperties.AutoMode = true;
				_UserLockServer.AgentDistributionProperties.SetInfo(AgentDistributionProperties.PropertyList.All);

				// Update the tree view image with 'Enable' image
				RefreshIcon();

				// Update the action panel to display button to cancel auto deploy
				RefreshActionPanel();
				
				// Display deployment modification confirmation
				var confimationAuto = new AgentDistributionAutomaticModeForm(AgentDistributionAutomaticModeForm.automaticModeStep.modeOnConfirmation);
				// Reached only after SetInfo succeeded; a failure there skips the icon, panel and
				// dialog and goes to DisplayException.
				confimationAuto.ShowDialog();
			}
			catch (Exception ex)
			{
				Global.DisplayException(ex);
			}
		}

		/// <summary>
		/// Stop automatic deployment mode on UserLock server
		/// </summary>
		public void OnStopAutomaticMode(object sender, EventArgs e)
		{
			try
			{
				_UserLockServer.AgentDistributionProperties.AutoMode = false;
				// Only the AutoMode entry is passed to SetInfo here, unlike the start handler.
				_UserLockServer.AgentDistributionProperties.SetInfo(AgentDistributionProperties.PropertyList.AutoMode);

				// Update the tree view image with 'Disable' image
				RefreshIcon();

				// Update the action panel to display button to start auto deploy
				RefreshActionPanel();

				// Display deployment modification confirmation
				var confimationAuto = new AgentDistributionAutomaticModeForm(AgentDistributionAutomaticModeForm.automaticModeStep.modeOffConfirmation);
				confimationAuto.ShowDialog();
			}
			catch (Exception ex)
			{
				Global.DisplayException(ex);
			}
		}

		public override string Description => String.Empty;

		public override string DescriptionReportFooter => String.Empty;

		/// <summary>
		/// Writes true to InstallOrStartAutomaticMode in this server's node under AgentAlreadyUsed
		/// in the user configuration node; the name passes through GetNodeName first.
		/// </summary>
		public static void SetAgentAlreadyUsed(string serverName)
		{
			System.Xml.XmlNode deployRootKey = XmlDataHelper.GetCreateNode(Global.UserConfigNode, "AgentAlreadyUsed");
			System.Xml.XmlNode CurrentServerKey = XmlDataHelper.GetCreateNode(deployRootKey, GetNodeName(serverName));
			XmlDataHelper.WriteBool(CurrentServerKey, "InstallOrStartAutomaticMode", true);
		}

		private static string GetNodeName(string serverName)
		{
			// Only the first character is checked, so the name must be non-empty. A leading digit
			// gets an underscore, e.g. "2SRV" becomes "_2SRV", since XML names cannot begin with a
			// digit.
			if(serverName[0]>='0' && serverName[0]<='9')
			{
				return "_" + serverName;
			}
			return serverName;
		}
	}
}
