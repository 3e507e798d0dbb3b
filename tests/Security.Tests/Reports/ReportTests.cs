/*
 * Tests report configurations by generating them against the fixture's rows and the local server.
 * Saved builds a configuration, saves it to XML and loads a new instance from that XML, so each
 * test sees only what survives the round trip. Generate writes one file and returns CSV text or
 * the path, ChartRows returns the data a chart report is drawn from, and AssertPdf checks a PDF
 * header. Shown replays how configuration sections share one user XML document. Displayed drives
 * the console host to show a server report and export it as text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using DevExpress.XtraReports.UI;
using ObtaTia.DocumentConfigurations.DocumentConfigurations;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.ConfigurationControls;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.ConfigurationSections;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using Security.Tests.ConsoleServersAndAccounts;
using Xunit;

namespace Security.Tests.ReportsTests
{
    /// <summary>
    /// The report nodes of the console (Reports and Reports/Server): a configuration saved the way
    /// the console saves it, loaded back and generated to files, on the events of a test user in
    /// the MariaDB event database and on the stand-in server's sessions, agents and statistics.
    /// </summary>
    public class ReportTests : IClassFixture<EventRows>
    {
        readonly EventRows rows;

        public ReportTests(EventRows rows)
        {
            this.rows = rows;
        }

        /// <summary>The configuration as saved (set, then section values as its form writes them) and loaded again.</summary>
        internal static T Saved<T>(string connectionString, Action<T> set, string section, params string[] checkedOptions) where T : DatabaseReportConfiguration, new()
        {
            // Connection and provider are set first; set then adds report-specific values such as
            // the user filter.
            var configuration = new T { ConnectionString = connectionString, DatabaseProvider = "System.Data.Odbc" };
            if (set != null)
                set(configuration);
            XmlDocument document;
            configuration.Save(out document);
            // checkedOptions are ignored when section is null; otherwise each one is written as
            // true under the section node, which is created if missing, e.g.
            // RasSessionHistorySection/FullSessions.
            if (section != null)
                foreach (string option in checkedOptions)
                    XmlDataHelper.WriteBool(XmlDataHelper.GetCreateNode(document.DocumentElement, section), option, true);
            var loaded = new T();
            loaded.Load(document);
            return loaded;
        }

        internal static TypeBoolString Filter(string value)
        {
            return new TypeBoolString { Enabled = true, Value = value };
        }

        /// <summary>Document generation of the configuration into one file; its text (CSV) or the file name.</summary>
        static string Generate(ReportConfiguration configuration, string extension)
        {
            // A fresh folder per call, with the file named after the type, e.g.
            // SessionHistoryConfig.csv.
            string file = Path.Combine(EventRows.NewFolder(), configuration.GetType().Name + extension);
            configuration.FileToGenerate1 = new TypeBool<string> { Enabled = true, Value = file };
            var files = new List<string>();
            configuration.GenerateDocuments(ref files);
            // Exactly one generated file, and it is the one asked for.
            Assert.Equal(new[] { file }, files.ToArray());
            Assert.True(new FileInfo(file).Length > 0, file);
            // CSV text is returned for Contains checks; for other formats the path is returned,
            // for AssertPdf.
            return extension == ".csv" ? File.ReadAllText(file) : file;
        }

        /// <summary>The rows a chart report is drawn from.</summary>
        static DataTable ChartRows(ReportConfiguration configuration)
        {
            // CreateDocument builds the report so its DataSource is filled; the first table of
            // that DataSet holds the chart rows.
            using (var report = (XtraReport)configuration.GetDocument())
            {
                report.CreateDocument();
                var data = (DataSet)report.DataSource;
                return data.Tables[0];
            }
        }

        static void AssertPdf(string file)
        {
            byte[] head = new byte[5];
            using (var stream = File.OpenRead(file))
                stream.Read(head, 0, 5);
            // Every PDF file starts with these five ASCII bytes.
            Assert.Equal("%PDF-", System.Text.Encoding.ASCII.GetString(head));
        }

        [Fact]
        public void QueryDataSet_QueriedAgainHoldsItsRowsOnce()
        {
            using (var data = new ObtaTia.DocumentLibrary.DatabaseHelper.QueryDataSet(rows.ConnectionString, "System.Data.Odbc", "SELECT EventType FROM UserLogonEvents"))
            {
                int once = data.Tables["QueryResult"].Rows.Count;
                // Assigning Query again must leave the same row count, not add the rows a second
                // time.
                data.Query = "SELECT EventType FROM UserLogonEvents";
                Assert.Equal(once, data.Tables["QueryResult"].Rows.Count);
            }
        }

        [Fact]
        public void PartialTableLoader_LoadsTheRowAfterAFullBatch()
        {
            using (var connection = new System.Data.Odbc.OdbcConnection(rows.ConnectionString))
            {
                connection.Open();
                // seq_1_to_1001 is a MariaDB sequence table yielding the values 1 through 1001.
                using (var loader = new ObtaTia.DocumentLibrary.DatabaseHelper.PartialTableLoader(connection, "SELECT seq FROM seq_1_to_1001"))
                {
                    var table = new DataTable();
                    table.Columns.Add("seq", typeof(long));
                    int loaded = 0;
                    // Rows.Count is added after every call, so the assertion holds only if these
                    // per-call counts add up to the 1001 rows of the sequence.
                    while (loader.LoadData(table))
                        loaded += table.Rows.Count;
                    Assert.Equal(1001, loaded);
                }
            }
        }

        [Fact]
        public void DatabaseReports_ShowTheEventsOfTheDatabase()
        {
            string user = rows.User;

            string history = Generate(Saved<SessionHistoryConfig>(rows.ConnectionString, c => c.UserName = Filter(user), null), ".csv");
            Assert.Contains(user + "," + EventRows.Domain + "," + EventRows.Computer1, history);
            Assert.Contains(user + "," + EventRows.Domain + "," + EventRows.Computer2, history);
            AssertPdf(Generate(Saved<SessionHistoryConfig>(rows.ConnectionString, c => c.UserName = Filter(user), null), ".pdf"));

            string status = Generate(Saved<UserStatusHistoryConfig>(rows.ConnectionString, c => c.UserName = Filter(user), null), ".csv");
            Assert.Contains(user + ",Report Tester," + EventRows.Domain, status);

            string statistics = Generate(Saved<SessionStatisticsConfig>(rows.ConnectionString, c => c.UserName = Filter(user), null), ".csv");
            // The test expects 2 right after the user and domain columns.
            Assert.Contains(user + "," + EventRows.Domain + ",2,", statistics);

            DataTable evolution = ChartRows(Saved<SessionEvolutionConfig>(rows.ConnectionString, c => c.UserName = Filter(user), null));
            // The sessions at -5/-4 and -3/-1 hours do not overlap, so the highest SessionCountMax
            // in the chart rows is expected to be 1.
            Assert.Equal(1, evolution.Rows.Cast<DataRow>().Max(r => Convert.ToInt32(r["SessionCountMax"])));

            // No user filter; FullSessions and LogonWithoutLogoff are checked in the section, and
            // the fixture's user and RAS port must appear.
            string ras = Generate(Saved<RasSessionHistoryConfig>(rows.ConnectionString, null, "RasSessionHistorySection", "FullSessions", "LogonWithoutLogoff"), ".csv");
            Assert.Contains(user, ras);
            Assert.Contains(EventRows.RasPort, ras);

            string rasStatistics = Generate(Saved<RasSessionStatisticsConfig>(rows.ConnectionString, null, null), ".csv");
            // One RAS session of 1800 seconds, shown as 00:30:00.
            Assert.Contains(user + ",1,00:30:00", rasStatistics);

            DataTable rasEvolution = ChartRows(Saved<RasSessionStatisticsEvolutionConfig>(rows.ConnectionString, null, null));
            Assert.NotEmpty(rasEvolution.Rows);
        }

        [Fact]
        public void RasEvolution_GroupedByUser_ChartsEachUser()
        {
            // The "b" suffix is not matched by Dispose's exact delete, so finally removes these
            // rows.
            string other = rows.User + "b";
            rows.Insert(rows.Now.AddHours(-3), 201, "RAS-SRV", "105", null, null, other);
            rows.Insert(rows.Now.AddHours(-2.5), 200, "RAS-SRV", "105", EventRows.RasPort, "1800", other);
            try
            {
                // One group header per user: the second registers the chart palette again.
                DataTable evolution = ChartRows(Saved<RasSessionStatisticsEvolutionConfig>(rows.ConnectionString,
                    c => c.GroupBy = new TypeBool<int> { Enabled = true, Value = 1 }, null));
                Assert.Contains(evolution.Rows.Cast<DataRow>(), r => (string)r["UserName"] == other);
            }
            finally
            {
                rows.Execute("DELETE FROM UserLogonEvents WHERE UserAccount = ?", other);
            }
        }

        [Fact]
        public void UserStatusHistory_WithTheStatusFilterOnAndNoStatusChecked_ListsTheChanges()
        {
            // The status filter is on with no status checked, and the changes must still be
            // listed.
            var config = Saved<UserStatusHistoryConfig>(rows.ConnectionString, c => { c.UserName = Filter(rows.User); c.checkBoxCurrentStatus = true; }, null);
            Assert.Contains(rows.User + ",Report Tester," + EventRows.Domain, Generate(config, ".csv"));
        }

        [Fact]
        public void UserStatusHistory_ReasonsFilter_ListsOnlyTheTriggersThatChanged()
        {
            var config = Saved<UserStatusHistoryConfig>(rows.ConnectionString, c => c.UserName = Filter(rows.User), null);
            // The field is non-public, so it is set by reflection after loading, with Value "1".
            typeof(UserStatusHistoryConfig).GetField("Triggers", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(config, new TypeBoolString { Enabled = true, Value = "1" });
            string status = Generate(config, ".csv");
            // The added trigger shows as its resource text followed by "|added", and
            // UserStatusTriggers_512 must be absent.
            Assert.Contains(ObtaTia.UserLockLibrary.Properties.Resources.UserStatusTriggers_1 + "|added", status);
            Assert.DoesNotContain(ObtaTia.UserLockLibrary.Properties.Resources.UserStatusTriggers_512, status);
        }

        /// <summary>
        /// The configuration as the console's form keeps it: the section of the report's page loads
        /// the user node, where other reports' sections saved theirs, and saves into it.
        /// </summary>
        static T Shown<T>(XmlDocument user, string page, string connectionString) where T : DocumentConfiguration, new()
        {
            // First throws if no page of T has this InternalName.
            ConfigurationSection section = DocumentForm.CreateConfigurationSection(new T().ConfigurationPagesList.First(p => p.InternalName == page));
            // Loading from and saving back to the shared document element is what lets one
            // report's section leave values for the next, so call order matters.
            section.LoadSection(user.DocumentElement);
            section.SaveConfig(user.DocumentElement);
            var configuration = new T();
            configuration.Load(user);
            var database = configuration as DatabaseReportConfiguration;
            if (database != null)
            {
                database.ConnectionString = connectionString;
                database.DatabaseProvider = "System.Data.Odbc";
            }
            return configuration;
        }

        [Fact]
        public void SessionReports_AfterAReportWithoutSortFields_SortOnTheirOwnFields()
        {
            var user = new XmlDocument();
            user.LoadXml("<Configuration/>");
            // The evolution report goes first and writes the sort section; statistics must still
            // sort on its own fields and produce rows for the user.
            Shown<SessionEvolutionConfig>(user, "SortSection", rows.ConnectionString);
            var statistics = Shown<SessionStatisticsConfig>(user, "SortSection", rows.ConnectionString);
            statistics.UserName = Filter(rows.User);
            Assert.Contains(rows.User + "," + EventRows.Domain + ",", Generate(statistics, ".csv"));
        }

        [Fact]
        public void SessionHistory_AfterTheRasEvolutionReport_SortsOnItsOwnFields()
        {
            var user = new XmlDocument();
            // The document already holds EventSortField 3, which the RAS evolution report must
            // read as 0 before history is shown.
            user.LoadXml("<Configuration><EventReportSortSection><EventSortField>3</EventSortField></EventReportSortSection></Configuration>");
            Assert.Equal(0, Shown<RasSessionStatisticsEvolutionConfig>(user, "SortSection", rows.ConnectionString).EventSortField);
            var history = Shown<SessionHistoryConfig>(user, "SortSection", rows.ConnectionString);
            history.UserName = Filter(rows.User);
            Assert.Contains(rows.User + "," + EventRows.Domain + "," + EventRows.Computer1, Generate(history, ".csv"));
        }

        /// <summary>The lines of the report the console displays for the node of this configuration.</summary>
        static string[] Displayed(ConsoleHost console, Type configuration)
        {
            string file = Path.Combine(EventRows.NewFolder(), configuration.Name + ".txt");
            // Selects the node by the type's full name, runs Display and exports the loaded report
            // as tab-separated text lines.
            console.Run(() =>
            {
                ConsoleHost.Select(configuration.FullName);
                ConsoleHost.Action("Display");
                console.LoadedReport().Report.ExportToText(file);
            });
            return File.ReadAllLines(file);
        }

        [Fact]
        public void ServerReports_OnTheirDefaultSettings_ShowTheirRowsUnderTheirHeadings()
        {
            using (var console = new ConsoleHost())
            {
                string[] sessions = Displayed(console, typeof(ServerUserSessionConfig));
                string[] agents = Displayed(console, typeof(ServerAgentDistributionConfig));
                foreach (var session in console.Checker.AllUserSessions)
                    Assert.Contains(sessions, l => l.StartsWith(session.DisplayName + "\t" + session.UserName + "\t"));
                foreach (var machine in console.Checker.AgentDistribution)
                    Assert.Contains(agents, l => l.StartsWith(machine.MachineName + "\t") && l.Contains(machine.AgentVersion) && l.Contains("\t" + EnumTranlater.Translate(machine.Roles) + "\t"));
                // Errors raised by the console during these actions fail the test here.
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void ServerDashboard_ShowsTheSessionStatisticsOfTheServer()
        {
            using (var server = new UserLockServer("."))
            {
                var dashboard = Saved<ServerServerPieStatisticConfig>(rows.ConnectionString, null, null);
                DataTable pies = ChartRows(dashboard);
                // Both sides are sorted, so only the set of counts matters and the order of the
                // pie slices does not.
                Assert.Equal(server.SessionStatistics.Select(s => s.Count).OrderBy(n => n),
                    pies.Rows.Cast<DataRow>().Where(r => (string)r["Pie"] == "SessionStatistics").Select(r => (int)r["Count"]).OrderBy(n => n));
                AssertPdf(Generate(dashboard, ".pdf"));
            }
        }
    }
}
