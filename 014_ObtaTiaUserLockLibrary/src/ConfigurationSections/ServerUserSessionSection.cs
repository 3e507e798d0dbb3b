/*
 * Edits a report section that picks a server and a view type, and stores only the chosen server
 * name in this section's XML node. LoadConfig fills the server combo from a shared list and
 * restores the saved choice. The change handlers then keep IsReady tied to a non-empty server
 * selection. They also enable the building, room and unit fields only for the second view type.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraBars;
using ObtaTia.DocumentLibrary;
using ObtaTia.ConfigurationItems;

namespace ObtaTia.UserLockLibrary.ConfigurationSections
{
    public partial class ServerUserSessionSection : EventReportSectionBase
    {
        #region Constructors
        public ServerUserSessionSection()
        {
            InitializeComponent();
        }
        #endregion

        #region Load/Save
        public override void LoadConfig(XmlNode xmlConfiguration)
        {
            base.LoadConfig(xmlConfiguration);
            XmlNode sectionNode = GetMyNode(xmlConfiguration);

            // The server list is read from the whole configuration rather than this section's
            // node, so the sections share one list.
            var serverNode = xmlConfiguration.SelectSingleNode("UserLockServers");
            string[] serverList = XmlDataHelper.ReadStringList(serverNode, "ServerList", ';');
            var serverName = XmlDataHelper.ReadString(sectionNode, "ServerNameSelected", string.Empty);

            // serverName is passed by ref and may be replaced before it is matched against the
            // list.
            ServerAgentDistributionSection.ResolveLocalServerName(serverList, ref serverName);

            ServerName.ComboBoxItems.AddRange(serverList);


            // Fallback order: with list {"A","B"} and a saved "C", "A" is selected; an empty list
            // falls back to index 0.
            if (!string.IsNullOrEmpty(serverName) && ServerName.ComboBoxItems.Contains(serverName))
            {
                ServerName.SelectedText = serverName;                
            }
            else if (serverList.Length > 0 && !string.IsNullOrEmpty(serverList[0]))
            {
                ServerName.SelectedText = serverList[0];
            }
            else
            {
                ServerName.SelectedIndex = 0;
            }

            IsReady = !string.IsNullOrEmpty(ServerName.SelectedText);

        }

        public override void SaveConfig(XmlNode xmlConfiguration)
        {
            base.SaveConfig(xmlConfiguration);
            XmlNode sectionNode = GetCreateMyNode(xmlConfiguration);
            XmlDataHelper.WriteString(sectionNode, "ServerNameSelected", ServerName.SelectedText);
        }
        #endregion

        #region General handlers
        private void ViewType_OnChanged(object sender, EventArgs e)
        {
            // This handler is also attached to Load, so the three fields start in the state that
            // matches the view type.
            var isByBuildingViewType = (ViewType.SelectedIndex == 1);
            Building.Enabled = isByBuildingViewType;
            Room.Enabled = isByBuildingViewType;
            OrganizationalUnit.Enabled = isByBuildingViewType;
        }

        private void ServerName_OnChanged(object sender, EventArgs e)
        {
            IsReady = !string.IsNullOrEmpty(ServerName.SelectedText);
        }
        #endregion

    }
}
