/*
 * Builds the settings panel of the session evolution report and turns its filters into query
 * conditions. InitializeComponent stacks a group mode list, a details check box and five
 * check-and-combo filters. UpdateQueries adds the global conditions, a fixed event type condition,
 * then one local condition and one value query per filter. Each filter is passed with the column
 * name whose values fill its list.
 */
using System.Drawing;
using ObtaTia.ConfigurationItems;
using ObtaTia.UserLockLibrary.DatabaseHelper;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.ConfigurationSections
{
    /// <summary>
    /// Settings of the session evolution report (SessionEvolutionConfig): the grouping period,
    /// whether the minimum and maximum counts are detailed, and filters on the user, domain,
    /// computer and client. Each item is named after the configuration property it fills.
    /// </summary>
    public class SessionEvolutionSection : EventReportSectionBase
    {
        /// <summary>
        /// Each field name matches a configuration property, as the class summary says, so renaming
        /// a field changes which property it fills.
        /// </summary>
        private CheckComboConfig GroupMode;
        private CheckBoxConfig DisplayDetails;
        private CheckComboConfig UserName;
        private CheckComboConfig DomainName;
        private CheckComboConfig ComputerName;
        private CheckComboConfig ClientAddress;
        private CheckComboConfig ClientName;

        public SessionEvolutionSection()
        {
            InitializeComponent();
        }

        protected override void UpdateQueries()
        {
            // The global conditions come first; each filter lists the values of its column among
            // the logon and logoff events.
            AddGlobalConditions();
            // This fixed condition is added ahead of the filter conditions and does not depend on
            // any control.
            LocalConditions.Add(new ConditionListItem("EventType IN (0, 1)"));
            AddLocalCondition(UserName, "UserAccount");
            AddLocalCondition(DomainName, "UserDomain");
            AddLocalCondition(ComputerName, "ComputerName");
            AddLocalCondition(ClientAddress, "ClientAddress");
            AddLocalCondition(ClientName, "ClientName");

            // Each filter gets a value query on the same column as its condition; the two column
            // lists must stay in step.
            GenerateQuery(UserName, "UserAccount");
            GenerateQuery(DomainName, "UserDomain");
            GenerateQuery(ComputerName, "ComputerName");
            GenerateQuery(ClientAddress, "ClientAddress");
            GenerateQuery(ClientName, "ClientName");
        }

        /// <summary>
        /// Each filter starts unchecked. It keeps its items in query order because
        /// ComboBoxItemsSorted is false.
        /// </summary>
        private static CheckComboConfig NewFilter(string name, string text, string displayMember, int top)
        {
            return new CheckComboConfig
            {
                Name = name,
                CheckBox = true,
                Checked = false,
                CheckBoxText = text,
                ComboBox = true,
                ComboBoxItemsSorted = false,
                DisplayMember = displayMember,
                ReceiveNotifications = true,
                SendNotifications = true,
                Location = new Point(8, top),
                Size = new Size(420, 24)
            };
        }

        /// <summary>
        /// The filters sit 28 pixels apart from y 72, below the group mode at 8 and the details box
        /// at 36.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            GroupMode = new CheckComboConfig
            {
                Name = "GroupMode",
                CheckBox = false,
                CheckBoxText = Resources.DisplayBy,
                ComboBox = true,
                ComboBoxItemsSorted = false,
                TextEditDisabled = true,
                Location = new Point(8, 8),
                Size = new Size(420, 24)
            };
            // The positions follow the GroupMode enum: None, Day, Month, Quarter, Semester, Year.
            GroupMode.ComboBoxItems.AddRange(UserLockFieldTranslator.GroupModeId);
            GroupMode.SelectedIndex = 0;

            DisplayDetails = new CheckBoxConfig
            {
                Name = "DisplayDetails",
                CheckBox = true,
                Checked = false,
                CheckBoxText = Resources.DisplaySessionCountDetails,
                Location = new Point(8, 36),
                Size = new Size(420, 24)
            };

            UserName = NewFilter("UserName", Resources.User, "UserAccount", 72);
            DomainName = NewFilter("DomainName", Resources.Domain, "UserDomain", 100);
            ComputerName = NewFilter("ComputerName", Resources.Computer, "ComputerName", 128);
            ClientAddress = NewFilter("ClientAddress", Resources.ClientAddress, "ClientAddress", 156);
            ClientName = NewFilter("ClientName", Resources.ClientName, "ClientName", 184);

            Controls.AddRange(new System.Windows.Forms.Control[] { GroupMode, DisplayDetails, UserName, DomainName, ComputerName, ClientAddress, ClientName });
            Name = "SessionEvolutionSection";
            Size = new Size(440, 216);
            ResumeLayout(false);
        }
    }
}
