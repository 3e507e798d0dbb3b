/*
 * Checks the console's Advanced nodes and the database wizard forms against the MariaDB event
 * database that the EventRows fixture fills and shares across the class. Launch and Display open a
 * DataGridForm for a configuration and wait until its data arrives. Column reads one field of each
 * visible row as text, so grid contents are compared as strings. The tests add rows through the
 * fixture, open configurations saved by ReportTests.Saved or built by hand, and compare what the
 * grids, the logon cleaner section and the wizard forms show with the counts the fixture's rows
 * imply.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraGrid.Views.Grid;
using ObtaTia.ConfigurationItems;
using ObtaTia.DocumentConfigurations.DatabaseManager;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.UserLockLibrary.DatabaseHelper;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using Security.Tests.ConsoleServersAndAccounts;
using Xunit;

namespace Security.Tests.ReportsTests
{
    /// <summary>
    /// The Advanced nodes of the console on the MariaDB event database: the raw tables and the SQL
    /// query shown in their data grid form and exported, and the logon cleaner.
    /// </summary>
    public class AdvancedTests : IClassFixture<EventRows>
    {
        /// <summary>
        /// Shared by every test in the class. Its user, computers and time set the expected counts.
        /// </summary>
        readonly EventRows rows;

        public AdvancedTests(EventRows rows)
        {
            this.rows = rows;
        }

        /// <summary>The document of the configuration as its data grid form shows it (Launch).</summary>
        static GridView Launch(DocumentConfiguration configuration, out DataGridForm form)
        {
            // A BarManager is created only when none is set yet; every later launch reuses it.
            if (BarManagerHelper.BarManager == null)
                BarManagerHelper.BarManager = new DevExpress.XtraBars.BarManager();
            form = (DataGridForm)configuration.GetDocumentForm();
            form.Show();
            return Display(form, configuration);
        }

        /// <summary>Display of the configuration in the form's tab (ConfigForm reuses an open one so).</summary>
        static GridView Display(DataGridForm form, DocumentConfiguration configuration)
        {
            form.DocumentConfig = configuration;
            form.ShowDocument();
            var view = (GridView)form.GridControl.MainView;
            // Waits up to 300 × 50 ms, about 15 seconds, while the form is busy or has no data
            // source. The last DoEvents lets the grid take the data even when the loop ended on
            // its limit.
            for (int i = 0; i < 300 && (form.IsBusy || form.GridControl.DataSource == null); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            Application.DoEvents();
            return view;
        }

        static List<string> Column(GridView view, string field)
        {
            var values = new List<string>();
            // Rows are read through GetVisibleRowHandle, so the values come in display order. Null
            // cells become empty strings through Convert.ToString.
            for (int i = 0; i < view.RowCount; i++)
                values.Add(Convert.ToString(view.GetRowCellValue(view.GetVisibleRowHandle(i), field)));
            return values;
        }

        [Fact]
        public void EventTables_AndSqlQuery_AreShownInTheGrid()
        {
            DataGridForm form;
            GridView events = Launch(ReportTests.Saved<UserLogonEventsConfig>(rows.ConnectionString, null, null), out form);
            // Seven is the number of rows the fixture holds for its user in UserLogonEvents; the
            // cleaner test checks the same count after purging.
            Assert.Equal(7, Column(events, "UserAccount").Count(u => u == rows.User));
            form.Close();

            GridView status = Launch(ReportTests.Saved<UserStatusConfig>(rows.ConnectionString, null, null), out form);
            Assert.Contains(rows.User, Column(status, "UserAccount"));
            form.Close();

            // The query text is written into the saved XML under SQLQuerySection and then loaded
            // into a new config, the same way a saved node is read back.
            var query = new SQLQueryConfig { ConnectionString = rows.ConnectionString, DatabaseProvider = "System.Data.Odbc" };
            XmlDocument document;
            query.Save(out document);
            XmlDataHelper.WriteString(XmlDataHelper.GetCreateNode(document.DocumentElement, "SQLQuerySection"), "MemoEditQuery",
                "SELECT ComputerName, COUNT(*) AS Events FROM UserLogonEvents WHERE UserAccount = '" + rows.User + "' GROUP BY ComputerName ORDER BY ComputerName");
            query = new SQLQueryConfig();
            query.Load(document);
            GridView result = Launch(query, out form);
            // Grouped and ordered by computer name: RAS-SRV sorts first, and the counts 2, 3 and 2
            // add up to the user's 7 events.
            Assert.Equal(new[] { "RAS-SRV", EventRows.Computer1, EventRows.Computer2 }, Column(result, "ComputerName"));
            Assert.Equal(new[] { "2", "3", "2" }, Column(result, "Events"));
            form.Close();
        }

        [Fact]
        public void ReusedTab_ShowsTheColumnsOfTheTableDisplayedInIt()
        {
            DataGridForm form;
            Launch(ReportTests.Saved<UserLogonEventsConfig>(rows.ConnectionString, null, null), out form);
            // Display reuses the form that showed UserLogonEvents. The status table's OldStatus
            // column must appear, and the events table's EventType column must be gone.
            GridView status = Display(form, ReportTests.Saved<UserStatusConfig>(rows.ConnectionString, null, null));
            Assert.NotNull(status.Columns["OldStatus"]);
            Assert.Null(status.Columns["EventType"]);
            form.Close();
        }

        [Fact]
        public void ServersConnectionString_WithItsPassword_OpensTheEventDatabase()
        {
            // A report node's database section as ServersConfig writes it: the string with the mask, the password apart.
            DatabaseConnectionSettings settings;
            using (var server = new ObtaTia.UserLockLibrary.UserLockServer("."))
                settings = new DatabaseConnectionSettings(server.ConnectionStringWithoutPassword, "System.Data.Odbc") { Password = server.GetDatabasePassword() };
            string count, interval;
            DateTime oldest, newest;
            using (DbConnectionEx connection = settings.GetConnectionEx())
                EventCleanerConfigBase.GetDatabaseInformation(connection, "UserLogonEvents", out count, out oldest, out newest, out interval);
            // At least the fixture's seven rows, because the table can also hold rows from other
            // tests.
            Assert.True(int.Parse(count) >= 7, count);
        }

        [Fact]
        public void LogonCleaner_ShowsCountAndOldestEvent_AndPurgesOlderEvents()
        {
            // Two events, 500 and 400 days old, both older than the 300-day limit chosen below, so
            // the purge must remove them.
            rows.Execute("INSERT INTO UserLogonEvents (EventTime, EventType, UserAccount, UserDomain, ComputerName) VALUES (?, 1, ?, ?, ?)",
                rows.Now.AddDays(-500), rows.User, EventRows.Domain, EventRows.Computer1);
            rows.Execute("INSERT INTO UserLogonEvents (EventTime, EventType, UserAccount, UserDomain, ComputerName) VALUES (?, 0, ?, ?, ?)",
                rows.Now.AddDays(-400), rows.User, EventRows.Domain, EventRows.Computer1);

            using (var console = new ConsoleHost())
            {
                // The node's database section holds the server's string, with the mask, as ServersConfig writes it.
                Func<string, string> text = name => ConsoleHost.Find<Control>(console.Form, name).Text;
                // The record count and oldest date that the cleaner section shows, read as text.
                Func<string[]> figures = () => new[] { "RecordCount", "BeginDate" }.Select(n => ConsoleHost.Find<CheckValueConfig>(console.Form, n).TextValue).ToArray();
                // Pumps messages every 100 ms up to 300 times, about 30 seconds, until done holds.
                // It does not fail when time runs out; the asserts after it do.
                Action<Func<bool>> until = done =>
                {
                    for (int i = 0; i < 300 && !done(); i++)
                        ConsoleHost.Pump(100);
                };
                var shown = console.Run(() =>
                {
                    ConsoleHost.Select(typeof(LogonCleanerConfig).FullName);
                    string connection = text("TextConnectionString");
                    // The section is used only once its connection check reports success.
                    until(() => text("textBoxStatus") == ObtaTia.DocumentConfigurations.Properties.Resources.Success);
                    // RemoveOlderThan with 300 days reaches the two inserted rows, and the final
                    // count requires the fixture's own seven rows to survive.
                    ConsoleHost.Find<CheckComboConfig>(console.Form, "Operation").SelectedIndex = (int)EventCleanOperation.RemoveOlderThan;
                    ConsoleHost.Find<CheckComboConfig>(console.Form, "ConfigurationDays").SelectedText = "300";
                    ConsoleHost.Click(console.Form, "Get information");
                    // Read before Display, the action that runs the purge.
                    var before = figures();
                    ConsoleHost.Action("Display");
                    // Done, the section shows the figures again.
                    until(() => console.Document<EventCleanerFormBase>().Text.EndsWith(ObtaTia.DocumentConfigurations.Properties.Resources.Done));
                    return new { connection, before, after = figures() };
                });
                Assert.Contains("********", shown.connection);
                // Before the purge the oldest event is at least 500 days old, so it is one of the
                // inserted rows.
                Assert.True(DateTime.Parse(shown.before[1]) <= rows.Now.AddDays(-500), shown.before[1]);
                // At least the two inserted rows must be gone: for example, 12 before must give 10
                // or fewer.
                Assert.True(int.Parse(shown.after[0]) <= int.Parse(shown.before[0]) - 2, shown.before[0] + " -> " + shown.after[0]);
                // After the purge the oldest event is newer than the 300-day cutoff.
                Assert.True(DateTime.Parse(shown.after[1]) > rows.Now.AddDays(-300), shown.after[1]);
                Assert.Equal(7L, Convert.ToInt64(rows.Scalar("SELECT COUNT(*) FROM UserLogonEvents WHERE UserAccount = ?", rows.User)));
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void DatabaseWizard_StartsTheCheckedProvider_NotTheHoveredOne()
        {
            using (var form = new ObtaTia.DocumentLibrary.Forms.DBWizardForm())
            {
                form.Show();
                var list = (DevExpress.XtraEditors.CheckedListBoxControl)form.Controls.Find("checkedListBoxControlSelect", true)[0];
                // Item 4 is checked while item 1 is only selected. WizardProvider must follow the
                // check and give 4.
                list.Items[4].CheckState = CheckState.Checked;
                // Hot-tracking selects the item under the mouse, here SQL Server.
                list.SelectedIndex = 1;
                Assert.Equal(4, form.WizardProvider);
            }
        }

        [Fact]
        public void DatabaseWizard_MySqlOdbcForm_BuildsAWorkingConnectionString()
        {
            // The form takes the first installed ODBC driver named MySQL (.ci/install registers the MariaDB one so).
            Assert.True(new ODBCInformation(DatabaseWizard.DbSourceEnumeration.MySql).IsDriverOdbcMySql);
            using (var form = new ObtaTia.DocumentLibrary.Forms.DBMySQLForm(DatabaseWizard.ProviderTypeEnumeration.Odbc))
            {
                form.Show();
                form.Controls.Find("textEditHostname", true)[0].Text = "localhost";
                form.Controls.Find("textEditPort", true)[0].Text = "3306";
                form.Controls.Find("textEditUsername", true)[0].Text = "userlock";
                form.Controls.Find("textEditPassword", true)[0].Text = "userlock";
                // The drop-down lists the databases of the server (through the MySQL ODBC driver).
                var databases = (DevExpress.XtraEditors.ComboBoxEdit)form.Controls.Find("comboBoxEditDatabase", true)[0];
                // Opening the drop-down makes the form list the server's databases, so the
                // userlock item can be chosen.
                databases.DroppedDown = true;
                databases.SelectedItem = "userlock";
                databases.DroppedDown = false;
                ((DevExpress.XtraEditors.SimpleButton)form.Controls.Find("simpleButtonOk", true)[0]).PerformClick();

                // The password is kept apart from the string, which holds a mask in its place.
                Assert.Contains("********", form.ConnectionString);
                // A report node's database section with what the form built.
                var events = new UserLogonEventsConfig { ConnectionString = form.ConnectionString, DatabaseProvider = "System.Data.Odbc", Password = form.Password };
                // GetDocument runs the node's query with the form's string and password, and the
                // fixture user's 7 rows show that the string connects.
                var table = (DataTable)events.GetDocument();
                Assert.Equal(7, table.Select("UserAccount = '" + rows.User + "'").Length);

                // Opened on a stored string, the form shows its user and its database each in its own field.
                using (var again = new ObtaTia.DocumentLibrary.Forms.DBMySQLForm(DatabaseWizard.ProviderTypeEnumeration.Odbc))
                {
                    // A stored string with user reader, a masked password and database userlock,
                    // as a node would keep it.
                    again.ConnectionString = new ODBCInformation(DatabaseWizard.DbSourceEnumeration.MySql).CreateConnectionString("localhost", "reader", "********", "userlock", false, 3306);
                    again.Show();
                    Assert.Equal("reader", again.Controls.Find("textEditUsername", true)[0].Text);
                    // A port that is not a number keeps the database list and OK disabled.
                    again.Controls.Find("textEditPort", true)[0].Text = "abc";
                    Assert.False(again.Controls.Find("comboBoxEditDatabase", true)[0].Enabled);
                    Assert.False(again.Controls.Find("simpleButtonOk", true)[0].Enabled);
                }
            }
        }
    }
}
