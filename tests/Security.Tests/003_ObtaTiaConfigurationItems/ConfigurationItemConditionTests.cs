/*
 * Each test fills one settings row the way its form would, saves it into a fresh section node,
 * reads the section back through XmlSection and checks either the SQL condition text or the
 * reloaded value. SaveToSection is the shared round trip, so every test relies on SaveConfig and
 * the XmlSection readers agreeing on the element written under the row's Name.
 */
using System.Xml;
using ObtaTia.ConfigurationItems;
using ObtaTia.DocumentLibrary;
using Xunit;

namespace Security.Tests.ConfigurationItemTests
{
    /// <summary>
    /// A settings row is saved into its section's XML, read back by the report configuration and
    /// turned into the SQL condition it contributes (WinForms: run under xvfb-run).
    /// </summary>
    public class ConfigurationItemConditionTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so this runs again before each one.
        /// </summary>
        public ConfigurationItemConditionTests()
        {
            // As the applications do at start.
            Global.ApplicationName = "UserLock";
        }

        static XmlSection SaveToSection(ObtaTia.DocumentLibrary.ConfigurationControls.ConfigurationItem item)
        {
            var doc = new XmlDocument();
            // A new XmlDocument is made on each call, so nothing written by an earlier save can
            // leak into the section being read.
            XmlNode section = XmlDataHelper.GetCreateNode(XmlDataHelper.GetCreateConfigurationNode(doc), "TestSection");
            item.SaveConfig(section);
            return new XmlSection(section);
        }

        [Fact]
        public void OperatorRow_OperatorAndValue_BecomeTheCondition()
        {
            var item = new CheckOperatorListConfig { Name = "BytesSent", CheckBox = true, ValueType = System.TypeCode.Int32 };
            item.Checked = true;
            item.Operator = 3;
            item.SelectedText = "5";

            // The reader is given the same key as the row's Name, because that is the element
            // SaveConfig wrote.
            TypeBoolOp<int> condition = SaveToSection(item).ReadIntBoolOp("BytesSent", 0);

            // Operator 3 is expected to fill the first placeholder as '>', and the selected text 5
            // fills the second placeholder unquoted because the row is Int32.
            Assert.Equal(" AND BytesSent > 5", condition.AddCondition(" AND BytesSent {0} {1}"));
        }

        [Fact]
        public void ComboRow_SelectedText_BecomesTheQuotedCondition_OnlyWhenChecked()
        {
            var item = new CheckComboConfig { Name = "ServerName", CheckBox = true, ComboBox = true };
            item.ComboBoxItems.AddRange(new object[] { "SRV-01", "SRV-02" });
            item.SelectedText = "SRV-02";
            item.Checked = true;

            // For a string value, the placeholder is expected to receive the text already quoted,
            // 'SRV-02', not the bare text.
            Assert.Equal(" AND Computer = 'SRV-02'", SaveToSection(item).ReadStringBoolEx("ServerName", null).AddCondition(" AND Computer = {0}"));

            // Unchecking saves a disabled value, and for that value AddCondition is expected to
            // contribute nothing, not even the leading AND.
            item.Checked = false;
            Assert.Equal(string.Empty, SaveToSection(item).ReadStringBoolEx("ServerName", null).AddCondition(" AND Computer = {0}"));
        }

        [Fact]
        public void DateRow_WithATimeOnTheDate_ReloadsTheSameDate()
        {
            var item = new DateTimeConfig { Name = "From" };
            // Adding hours checks that the time part is dropped, since the reloaded Date must
            // equal the bare day three days back.
            item.Date = System.DateTime.Today.AddDays(-3).AddHours(10);
            var reloaded = new DateTimeConfig { Name = "From" };

            reloaded.LoadConfig(SaveToSection(item).Node);

            Assert.Equal(System.DateTime.Today.AddDays(-3), reloaded.Date);
        }
    }
}
