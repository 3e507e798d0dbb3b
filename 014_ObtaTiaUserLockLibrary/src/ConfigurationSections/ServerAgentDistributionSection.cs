/*
 * Lets the user choose one server from a list read out of the configuration XML, saves the choice,
 * and marks the section ready only while a server name is selected. LoadConfig reads the server
 * list from the "UserLockServers" child of the given node and the earlier choice from this
 * section's own node, then replaces "." with the local machine name. SaveConfig writes the current
 * choice back, and the change handler keeps IsReady in step with edits.
 */
using System;
using System.Windows.Forms;
using ObtaTia.DocumentLibrary;
using System.Xml;

namespace ObtaTia.UserLockLibrary.ConfigurationSections
{
	public partial class ServerAgentDistributionSection : EventReportSectionBase
	{
		public ServerAgentDistributionSection()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Changes the array in place, so the caller sees the new entries; for example {".",
        /// "srv2"} becomes {machine name, "srv2"}.
        /// </summary>
        public static void ResolveLocalServerName(string[] ServerList, ref string ServerNameSelected)
        {
            for (int i = 0; i < ServerList.Length; i++)
            {
                if (ServerList[i] == ".")
                    ServerList[i] = Environment.MachineName;
            }
            if (ServerNameSelected == ".")
                ServerNameSelected = Environment.MachineName;
        }

		#region ConfigurationSection methods

		public override void LoadConfig(XmlNode xmlConfiguration)
		{
			base.LoadConfig(xmlConfiguration);
			XmlNode myDataNode = GetMyNode(xmlConfiguration);

            string[] serverList = XmlDataHelper.ReadStringList(xmlConfiguration.SelectSingleNode("UserLockServers"), "ServerList", ';');
            string serverNameSelected = XmlDataHelper.ReadString(myDataNode, "ServerNameSelected", string.Empty);
            // Runs before AddRange so the combo shows real names and a saved "." can still match
            // an entry.
            ResolveLocalServerName(serverList, ref serverNameSelected);
            ServerName.ComboBoxItems.AddRange(serverList);
            if (!String.IsNullOrEmpty(serverNameSelected) && ServerName.ComboBoxItems.Contains(serverNameSelected))
            {
                ServerName.SelectedText = serverNameSelected;
            }
            else if (serverList.Length > 0 && !string.IsNullOrEmpty(serverList[0]))
            {
                ServerName.SelectedText = serverList[0];
            }
            else
            {
                // Reached when the list is empty or begins with an empty entry.
                ServerName.SelectedIndex = 0;
            }

			// Taken from the combo's final text, so a selection that did not take leaves the
			// section not ready.
			IsReady = !String.IsNullOrEmpty(ServerName.SelectedText);
		}

		public override void SaveConfig(XmlNode xmlConfiguration)
		{
			base.SaveConfig(xmlConfiguration);

			XmlNode wMyDataNode = GetCreateMyNode(xmlConfiguration);

            XmlDataHelper.WriteString(wMyDataNode, "ServerNameSelected", ServerName.SelectedText);
		}
		#endregion

		private void ServerName_OnChanged(object sender, EventArgs e)
		{
			IsReady = !String.IsNullOrEmpty(ServerName.SelectedText);
		}
	}
}
