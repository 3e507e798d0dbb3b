/*
 * Builds the settings panel of the user status history report: user and domain filters, plus three
 * checked lists, each enabled by its own check box. SaveConfig writes the checked statuses as a
 * comma list of their numeric values and the checked reasons as one OR-ed mask. LoadConfig parses
 * both back into checks. List positions map to the Statuses array order and to the Triggers
 * enumeration order, because each list is built from the same sequence that the save and load code
 * indexes. UpdateLists ties each list's Enabled state to its check box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ObtaTia.ConfigurationItems;
using ObtaTia.DocumentLibrary;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.ConfigurationSections
{
    /// <summary>
    /// Settings of the user status history report (UserStatusHistoryConfig): filters on the user
    /// and domain, and, each behind its check box, the current statuses, the previous statuses
    /// and the reasons to keep. The statuses are saved as a comma list of their values
    /// ("CurrentStatus", "PreviousStatus") and the reasons as one mask ("Triggers"), which is how
    /// the configuration reads them.
    /// </summary>
    public class UserStatusHistorySection : EventReportSectionBase
    {
        // The statuses in the order of their values (the enum also has older names for them).
        private static readonly UserStatus[] Statuses =
        {
            UserStatus.Unknown, UserStatus.Unprotected, UserStatus.Protected, UserStatus.Inactive,
            UserStatus.New, UserStatus.Risk, UserStatus.HighRisk
        };

        /// <summary>
        /// Check box and list pairs are linked only through UpdateLists, which reads each box's
        /// Checked state.
        /// </summary>
        private CheckComboConfig UserName;
        private CheckComboConfig DomainName;
        private CheckBoxConfig checkBoxCurrentStatus;
        private CheckBoxConfig checkBoxPreviousStatus;
        private CheckBoxConfig checkBoxReasons;
        private CheckedListBox checkedListCurrentStatus;
        private CheckedListBox checkedListPreviousStatus;
        private CheckedListBox checkedListReasons;

        public UserStatusHistorySection()
        {
            InitializeComponent();
        }

        protected override void UpdateQueries()
        {
            AddGlobalConditions();
            AddLocalCondition(UserName, "UserAccount");
            AddLocalCondition(DomainName, "UserDomain");

            // Both filters also take the extra "UserStatus" argument, unlike the plain
            // two-argument form.
            GenerateQuery(UserName, "UserAccount", "UserStatus");
            GenerateQuery(DomainName, "UserDomain", "UserStatus");
        }

        public override void SaveConfig(XmlNode xmlConfiguration)
        {
            // The base class saves the filters and check boxes first; the list states then go into
            // this section's own node.
            base.SaveConfig(xmlConfiguration);
            XmlNode node = GetCreateMyNode(xmlConfiguration);
            XmlDataHelper.WriteString(node, "CurrentStatus", GetStatusList(checkedListCurrentStatus));
            XmlDataHelper.WriteString(node, "PreviousStatus", GetStatusList(checkedListPreviousStatus));
            // The mask is stored as decimal text; for example, reasons with values 2 and 8 are
            // saved as "10".
            XmlDataHelper.WriteString(node, "Triggers", GetTriggers().ToString());
        }

        public override void LoadConfig(XmlNode xmlConfiguration)
        {
            base.LoadConfig(xmlConfiguration);
            XmlNode node = GetMyNode(xmlConfiguration);
            // A missing entry reads as an empty string, which parses to no values and leaves every
            // status unchecked.
            SetStatusList(checkedListCurrentStatus, XmlDataHelper.ReadString(node, "CurrentStatus", ""));
            SetStatusList(checkedListPreviousStatus, XmlDataHelper.ReadString(node, "PreviousStatus", ""));
            uint triggers;
            // When TryParse fails, triggers stays 0, so every reason is unchecked.
            uint.TryParse(XmlDataHelper.ReadString(node, "Triggers", "0"), out triggers);
            SetTriggers(triggers);
            // Lists are re-enabled here because the check boxes restored by the base class may
            // have changed state.
            UpdateLists();
        }

        /// <summary>
        /// The checked statuses as their values, e.g. "1,5".
        /// </summary>
        private static string GetStatusList(CheckedListBox list)
        {
            // Index i in the list is Statuses[i], cast to its numeric value. No checked items give
            // an empty string.
            return string.Join(",", list.CheckedIndices.Cast<int>().Select(i => ((int)Statuses[i]).ToString()));
        }

        /// <summary>
        /// Parsing is lenient: " 3, x,5" gives [3, 5], since items are trimmed and non-numbers are
        /// skipped. Values that match no entry in Statuses are ignored.
        /// </summary>
        private static void SetStatusList(CheckedListBox list, string value)
        {
            var values = new List<int>();
            foreach (string item in value.Split(','))
            {
                int number;
                if (int.TryParse(item.Trim(), out number))
                    values.Add(number);
            }
            // Every item is set, so checks left from an earlier load are cleared.
            for (int i = 0; i < Statuses.Length; i++)
                list.SetItemChecked(i, values.Contains((int)Statuses[i]));
        }

        /// <summary>
        /// Enum.GetValues returns the values sorted by their unsigned magnitude, and None is left
        /// out. The reasons list and both mask methods index this same order.
        /// </summary>
        private IEnumerable<UserStatusTriggers> Triggers
        {
            get { return Enum.GetValues(typeof(UserStatusTriggers)).Cast<UserStatusTriggers>().Where(t => t != UserStatusTriggers.None); }
        }

        private uint GetTriggers()
        {
            // Each checked index is OR-ed in; checked reasons with values 2 and 8 give a mask of
            // 10.
            uint mask = 0;
            var triggers = Triggers.ToArray();
            foreach (int i in checkedListReasons.CheckedIndices)
                mask |= (uint)triggers[i];
            return mask;
        }

        private void SetTriggers(uint mask)
        {
            var triggers = Triggers.ToArray();
            for (int i = 0; i < triggers.Length; i++)
                checkedListReasons.SetItemChecked(i, (mask & (uint)triggers[i]) == (uint)triggers[i]);
        }

        /// <summary>
        /// A disabled list keeps its checks, and SaveConfig still writes them.
        /// </summary>
        private void UpdateLists()
        {
            checkedListCurrentStatus.Enabled = checkBoxCurrentStatus.Checked;
            checkedListPreviousStatus.Enabled = checkBoxPreviousStatus.Checked;
            checkedListReasons.Enabled = checkBoxReasons.Checked;
        }

        private void CheckBox_OnChanged(object sender, EventArgs e)
        {
            UpdateLists();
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
                Location = new Point(8, top),
                Size = new Size(420, 24)
            };
        }

        private CheckBoxConfig NewCheckBox(string name, string text, int top)
        {
            var checkBox = new CheckBoxConfig
            {
                Name = name,
                CheckBox = true,
                Checked = false,
                CheckBoxText = text,
                Location = new Point(8, top),
                Size = new Size(200, 24)
            };
            // Every toggle re-runs UpdateLists, so the matching list is enabled or disabled at
            // once.
            checkBox.OnChanged += CheckBox_OnChanged;
            return checkBox;
        }

        private static CheckedListBox NewList(IEnumerable<string> items, int top, int height)
        {
            // CheckOnClick toggles an item with a single click. IntegralHeight false keeps the
            // exact height given.
            var list = new CheckedListBox { CheckOnClick = true, Location = new Point(216, top), Size = new Size(212, height), IntegralHeight = false };
            list.Items.AddRange(items.Cast<object>().ToArray());
            return list;
        }

        /// <summary>
        /// UpdateLists runs at the end so that all three lists start disabled while their boxes are
        /// unchecked.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            UserName = NewFilter("UserName", Resources.User, "UserAccount", 8);
            DomainName = NewFilter("DomainName", Resources.Domain, "UserDomain", 36);

            checkBoxCurrentStatus = NewCheckBox("checkBoxCurrentStatus", Resources.CurrentStatus, 72);
            checkedListCurrentStatus = NewList(Statuses.Select(s => EnumTranlater.Translate(s)), 72, 110);
            checkBoxPreviousStatus = NewCheckBox("checkBoxPreviousStatus", Resources.PreviousStatus, 190);
            checkedListPreviousStatus = NewList(Statuses.Select(s => EnumTranlater.Translate(s)), 190, 110);
            checkBoxReasons = NewCheckBox("checkBoxReasons", Resources.Reasons, 308);
            // Translate also gives the label of None (0 matches every mask) first; the reason's own
            // label is the last one.
            checkedListReasons = NewList(Triggers.Select(t => EnumTranlater.Translate((uint)t).Last()), 308, 150);

            Controls.AddRange(new Control[]
            {
                UserName, DomainName,
                checkBoxCurrentStatus, checkedListCurrentStatus,
                checkBoxPreviousStatus, checkedListPreviousStatus,
                checkBoxReasons, checkedListReasons
            });
            Name = "UserStatusHistorySection";
            Size = new Size(440, 466);
            UpdateLists();
            ResumeLayout(false);
        }
    }
}
