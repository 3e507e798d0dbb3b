using System.Drawing;
using ObtaTia.ConfigurationItems;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.ConfigurationSections
{
    /// <summary>
    /// Settings of the RAS session history report (RasSessionHistoryConfig): the filters of the
    /// base section (server, user, port, sizes, length, kinds of session) plus the user's full
    /// name and domain and the client's name and addresses.
    /// </summary>
    public class RasSessionHistorySection : ObtaTia.RemoteAccessLibrary.ConfigurationSections.RasSessionHistorySectionBase
    {
        private CheckComboConfig DomainName;
        private CheckComboConfig UserFullName;
        private CheckComboConfig ClientName;
        private CheckComboConfig ClientExternalIP;
        private CheckComboConfig ClientInternalIP;

        public RasSessionHistorySection()
        {
            InitializeComponent();

            // Param1 holds the port and Param2 the client's internal address of the RAS events;
            // UpdateQueries uses the same columns so the lists and the filters agree.
            ServerName.DisplayMember = "ComputerName";
            UserName.DisplayMember = "UserAccount";
            PortName.DisplayMember = "Param1";
        }

        protected override void UpdateQueries()
        {
            AddGlobalConditions();
            // RAS logons and logoffs, and the logons denied by UserLock or by Windows.
            LocalConditions.Add(new ConditionListItem("EventType IN (200, 201, 204, 210, 211, 212, 213)"));

            AddLocalCondition(ServerName, "ComputerName");
            AddLocalCondition(UserName, "UserAccount");
            AddLocalCondition(UserFullName, "UserFullName");
            AddLocalCondition(DomainName, "UserDomain");
            AddLocalCondition(ClientName, "ClientName");
            AddLocalCondition(ClientExternalIP, "ClientAddress");
            AddLocalCondition(ClientInternalIP, "Param2");
            AddLocalCondition(PortName, "Param1");

            string table = "UserLogonEvents";
            GenerateQuery(ServerName, "ComputerName", table);
            GenerateQuery(UserName, "UserAccount", table);
            GenerateQuery(UserFullName, "UserFullName", table);
            GenerateQuery(DomainName, "UserDomain", table);
            GenerateQuery(ClientName, "ClientName", table);
            GenerateQuery(ClientExternalIP, "ClientAddress", table);
            GenerateQuery(ClientInternalIP, "Param2", table);
            GenerateQuery(PortName, "Param1", table);
        }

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
                Location = new Point(3, top),
                Size = new Size(380, 24)
            };
        }

        private void InitializeComponent()
        {
            splitContainer1.Panel2.SuspendLayout();
            SuspendLayout();

            // The new filters go below the base section's filters in the right-hand panel.
            int top = 0;
            foreach (System.Windows.Forms.Control control in splitContainer1.Panel2.Controls)
                top = System.Math.Max(top, control.Bottom);
            top += 4;

            UserFullName = NewFilter("UserFullName", Resources.UserFullName, "UserFullName", top);
            DomainName = NewFilter("DomainName", Resources.Domain, "UserDomain", top + 28);
            ClientName = NewFilter("ClientName", Resources.ClientName, "ClientName", top + 56);
            ClientExternalIP = NewFilter("ClientExternalIP", Resources.ClientExternalIP, "ClientAddress", top + 84);
            ClientInternalIP = NewFilter("ClientInternalIP", Resources.ClientInternalIP, "Param2", top + 112);

            splitContainer1.Panel2.Controls.AddRange(new System.Windows.Forms.Control[] { UserFullName, DomainName, ClientName, ClientExternalIP, ClientInternalIP });
            Name = "RasSessionHistorySection";
            Height += 140;

            splitContainer1.Panel2.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
