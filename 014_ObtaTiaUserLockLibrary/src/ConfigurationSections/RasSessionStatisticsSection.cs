/*
 * Configures the filter controls of a RAS session statistics section and builds its query
 * conditions. The constructor runs the designer setup, binds each filter control to a column and
 * loads the DisplayBy choices. UpdateQueries adds global conditions, keeps only event types 200
 * and 201, then passes each of eight controls with its column to AddLocalCondition and afterwards
 * to GenerateQuery for UserLogonEvents.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ObtaTia.RemoteAccessLibrary.ConfigurationSections;
using static ObtaTia.DocumentLibrary.ConfigurationControls.ConfigurationSection;
using ObtaTia.UserLockLibrary.DatabaseHelper;
using ObtaTia.RemoteAccessLibrary;

namespace ObtaTia.UserLockLibrary.ConfigurationSections
{
    /// <summary>
    /// Represents group of settings which can be used to control graph of RAS session statistics
    /// </summary>
    public partial class RasSessionStatisticsSection : RasSessionStatisticsSectionBase
    {

        /// <summary>
        /// Constructor of RasSessionStatisticsSection
        /// </summary>
        public RasSessionStatisticsSection()
        {
            InitializeComponent();

            // Sets the same column names the designer set, so each control's DisplayMember matches
            // the column it is paired with in UpdateQueries.
            ServerName.DisplayMember = "ComputerName";
            UserName.DisplayMember = "UserAccount";
            UserFullName.DisplayMember = "UserFullName";
            DomainName.DisplayMember = "UserDomain";
            ClientName.DisplayMember = "ClientName";
            ClientExternalIP.DisplayMember = "ClientAddress";
            ClientInternalIP.DisplayMember = "Param2";
            PortName.DisplayMember = "Param1";

            // Clearing first drops the resource-loaded designer items, so only the DisplayById
            // entries are listed and none appear twice.
            DisplayBy.ComboBoxItems.Clear();
            DisplayBy.ComboBoxItems.AddRange(UserLockFieldTranslator.DisplayById);
            // Starts DisplayBy on its first entry, as the designer setup also does.
            DisplayBy.SelectedIndex = 0;

        }

        /// <summary>
        /// Updating queries for this configuration section
        /// </summary>
        protected override void UpdateQueries()
        {
            AddGlobalConditions();
            // display only logon events
            LocalConditions.Add(new ConditionListItem("EventType IN (200, 201)"));

            // Each control is paired with the same column here as in the GenerateQuery calls
            // below; changing a pairing in one list needs the same change in the other.
            AddLocalCondition(ServerName, "ComputerName");
            AddLocalCondition(UserName, "UserAccount");
            AddLocalCondition(UserFullName, "UserFullName");
            AddLocalCondition(DomainName, "UserDomain");
            AddLocalCondition(ClientName, "ClientName");
            AddLocalCondition(ClientExternalIP, "ClientAddress");
            AddLocalCondition(ClientInternalIP, "Param2");
            AddLocalCondition(PortName, "Param1");

            string tableName = "UserLogonEvents";
            GenerateQuery(ServerName, "ComputerName", tableName);
            GenerateQuery(UserName, "UserAccount", tableName);
            GenerateQuery(UserFullName, "UserFullName", tableName);
            GenerateQuery(DomainName, "UserDomain", tableName);
            GenerateQuery(ClientName, "ClientName", tableName);
            GenerateQuery(ClientExternalIP, "ClientAddress", tableName);
            GenerateQuery(ClientInternalIP, "Param2", tableName);
            GenerateQuery(PortName, "Param1", tableName);
        }
    }
}
