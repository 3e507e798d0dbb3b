/*
 * Builds a pie-chart statistics report for one server and picks which of four statistic groups to
 * draw. The settings come from an XML dashboard document through the XML constructor, or from the
 * configuration section through Load. Load then opens a `UserLockServer` connection and clears any
 * selection the server's state or mode rules out. GetDocument passes the four flags to the report,
 * DataSource builds one table whose rows carry a pie name, and Description renders the server name
 * and chosen graphs for the PDF header. The flag fields are shared state, so Load or the XML
 * constructor must run before GetDocument, DataSource or Description.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;

using ObtaTia.UserLockAPI;
using ObtaTia.UserLockLibrary.ConfigurationSections;
using ObtaTia.UserLockLibrary.Properties;
using ObtaTia.UserLockLibrary.Reports;
using ObtaTia.DocumentConfigurations;
using ObtaTia.DocumentConfigurations.ConfigurationSections;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    [SrDisplay("Dashboard", "UserLockReportsServer", 3)]
    public class ServerServerPieStatisticConfig : UserLockConfigBase
    {
        /// <summary>
        /// Source document given to the XML constructor; it is only read there.
        /// </summary>
        private XmlDocument _XmlDocument;
        /// <summary>
        /// Connection that GetDataSet pulls statistics from; it is null until the XML constructor
        /// or Load creates it.
        /// </summary>
        private UserLockServer _UserLockServer;
        /// <summary>
        /// Resource title used both as the name of the first configuration page in AddPages and as
        /// the heading that wraps the Description text.
        /// </summary>
        private readonly string _SectionName = Resources.Configuration;

        private string ServerNameSelected = string.Empty;
        /// <summary>
        /// Each flag selects one pie. GetDocument passes the flags to the report under the same
        /// strings that GetDataSet writes into the Pie column, so the keys and column values must
        /// stay in step.
        /// </summary>
        private bool UserStatistics = true;
        private bool MachineStatistics = true;
        private bool SessionStatistics = true;
        private bool AgentDistributionStatistics = true;
        /// <summary>
        /// When true, Load reads its settings from the configuration section. The server-name
        /// constructor sets it to false, so the name passed in is kept and Load only connects and
        /// adjusts the flags.
        /// </summary>
        private bool bPrintReporter = true;

        public ServerServerPieStatisticConfig() { }

        public ServerServerPieStatisticConfig(string serverName)
        {
            ServerNameSelected = serverName; bPrintReporter = false;
        }

        public ServerServerPieStatisticConfig(XmlDocument xmlDocument)
        {
            _XmlDocument = xmlDocument;

            // Reads the server name from the DashboardReport1 root. An absent value gives an empty
            // name, which is still passed to the server constructor on the next line.
            ServerNameSelected = XmlDataHelper.ReadString(_XmlDocument.SelectSingleNode("DashboardReport1"), "CnxServerName", "");
            _UserLockServer = new UserLockServer(ServerNameSelected);

            //Section : Dashboard configurations
            XmlNode dashboardSectionNode = _XmlDocument.SelectSingleNode("DashboardReport1/dashboardSection");
            // Defaults here differ from Load: the machine and agent pies are off unless the
            // document turns them on.
            UserStatistics = XmlDataHelper.ReadBool(dashboardSectionNode, "UserStatisticsCheckbox", true);
            MachineStatistics = XmlDataHelper.ReadBool(dashboardSectionNode, "MachineStatisticsCheckbox", false);
            SessionStatistics = XmlDataHelper.ReadBool(dashboardSectionNode, "SessionStatisticsCheckbox", true);
            AgentDistributionStatistics = XmlDataHelper.ReadBool(dashboardSectionNode, "AgentDistributionStatisticsCheckbox", false);

            //Section : Group configurations
            XmlNode groupSectionNode = _XmlDocument.SelectSingleNode("DashboardReport1/groupSection");
            // Sort settings are stored before GetDocument runs below, so the report built from the
            // current state sees them.
            SortOrder = XmlDataHelper.ReadInt(groupSectionNode, "OrderComboBox", 1);
            EventSortField = XmlDataHelper.ReadInt(groupSectionNode, "SortComboBox", 0);

            // Builds the PDF export report at once, so it reflects the flags and sort settings
            // read above.
            ReportExportPdf = (EventReportBase)GetDocument();
        }

        public override void Load(XmlDocument configuration)
        {
            if (bPrintReporter)
            {
                // base.Load must run first so that GetSection can find the Configuration section
                // in the loaded document.
                base.Load(configuration);

                //Section : ServerServerPieStatisticSection configurations
                XmlSection serverServerPieStatisticSection = GetSection(@"Configuration/ServerServerPieStatisticSection");

                //Reading configurations from xml
                ServerNameSelected = serverServerPieStatisticSection.ReadString("ServerNameSelected", string.Empty);
                // Missing entries default to true, so an empty section shows all four pies until
                // the server checks below narrow them.
                UserStatistics = serverServerPieStatisticSection.ReadBool("UserStatistics", true);
                MachineStatistics = serverServerPieStatisticSection.ReadBool("MachineStatistics", true);
                SessionStatistics = serverServerPieStatisticSection.ReadBool("SessionStatistics", true);
                AgentDistributionStatistics = serverServerPieStatisticSection.ReadBool("AgentDistributionStatistics", true);
            }

            //Generate report
            _UserLockServer = new UserLockServer(ServerNameSelected);

            //if the serevr is not connected, select no pie controller
            if (!_UserLockServer.Connected)
            {
                // With no connection every pie is off, so GetDataSet adds no rows and Description
                // lists no graphs. The return also skips the server-mode check below.
                UserStatistics = false;
                MachineStatistics = false;
                SessionStatistics = false;
                AgentDistributionStatistics = false;
                return;
            }

            //Check for error with the default configurations of the control
            if (_UserLockServer.ServerType == ServerMode.StandaloneTS || _UserLockServer.ServerType == ServerMode.Backup)
            {
                // Standalone terminal-server and backup modes keep only the user and session pies.
                MachineStatistics = false;
                AgentDistributionStatistics = false;
            }
        }

        protected override void AddPages()
        {
            // Pages are added in order: the statistic selection titled by _SectionName, then
            // report layout, then document generation. The boolean and Title arguments go to
            // AddPage as given.
            AddPage("ReportConfig", _SectionName, typeof(ServerServerPieStatisticSection));
            AddPage("Reportlayout", Resources.ReportLayout, typeof(ReportLayoutSection), false);
            AddPage("DocumentGeneration", Resources.DocumentGeneration, typeof(DocumentGenerationSection), true, Title);
        }

        public override string Query
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public override object GetDocument()
        {
            // SortedList orders its keys by name, so the report receives the flags alphabetically
            // whatever order is written here.
            var report = new ServerServerPieStatisticReport(
                new SortedList<string, bool>
                {
                    {"UserStatistics", UserStatistics},
                    {"MachineStatistics", MachineStatistics},
                    {"SessionStatistics", SessionStatistics},
                    {"AgentDistributionStatistics", AgentDistributionStatistics}
                });
            // Both time fields name the EventDate column, which every row sets to today's date.
            report.MinTimeField = "EventDate";
            report.MaxTimeField = "EventDate";

            // Applies the shared event-report settings from the base class before the report is
            // returned.
            PrepareEventReport(report);

            return report;
        }

        public override object DataSource
        {
            // Builds a fresh DataSet from the current flags and connection on each access.
            get { return GetDataSet(); }
        }

        public override string Description
        {
            get
            {
                // Create the description section for the pdf document
                string text = "";

                text += RtfHelper.GetBoolSectionDescription(string.Format("{0}:", Resources.ServerName), ServerNameSelected);
                
                // MergeWithComa appends to selectedGraphs by reference and joins the names with a
                // comma; with the user and session pies on, the result is those two resource
                // titles separated by a comma.
                var selectedGraphs = "";
                
                if(UserStatistics)
                    DocumentLibrary.DatabaseHelper.SqlGenerator.MergeWithComa(ref selectedGraphs, Resources.UserStatistic);
                if(MachineStatistics)
                    DocumentLibrary.DatabaseHelper.SqlGenerator.MergeWithComa(ref selectedGraphs, Resources.MachineStatistic);
                if(SessionStatistics)
                    DocumentLibrary.DatabaseHelper.SqlGenerator.MergeWithComa(ref selectedGraphs, Resources.SessionBreakdown);
                if(AgentDistributionStatistics)
                    DocumentLibrary.DatabaseHelper.SqlGenerator.MergeWithComa(ref selectedGraphs, Resources.AgentStatistic);
                
                // The Graphs entry is added only when at least one pie is on, so a disconnected
                // server gives only the server-name entry.
                text += (!string.IsNullOrEmpty(selectedGraphs)) ? RtfHelper.GetBoolSectionDescription(string.Format("{0}:", Resources.Graphs), selectedGraphs) : string.Empty;

                // Wraps the entries under the _SectionName heading.
                if (text != string.Empty)
                {
                    // Adjust indentation
                    text = RtfHelper.GetSectionDescription(_SectionName, text);
                }

                // Appends the inherited event descriptions after the section text.
                return AddEventGlobalDescriptions(text);
            }
        }

        private DataSet GetDataSet()
        {
            // A single table named QueryResult holds the rows of every selected pie; the Pie
            // column tells the report which chart each row belongs to.
            DataSet dataSet = new DataSet();
            DataTable table = new DataTable("QueryResult");
            table.Columns.Add("Pie");
            table.Columns.Add("StatisticName");
            // Count and Total are Int32 and Percent is Double, so each Statistic value must
            // convert to these types when GetNewRow assigns it.
            table.Columns.Add("Count", Type.GetType("System.Int32"));
            table.Columns.Add("Percent", Type.GetType("System.Double"));
            table.Columns.Add("Total", Type.GetType("System.Int32"));
            table.Columns.Add("EventDate", Type.GetType("System.DateTime"));
            
            if (UserStatistics)
            {
                // Each group goes through TranslateStatistic before its rows are built. Groups are
                // appended in a fixed order: user, machine, session, agent.
                foreach (UserLockServer.Statistic userStatistic in UserLockGlobal.TranslateStatistic(_UserLockServer.UserStatistics))
                {
                    table.Rows.Add(GetNewRow(userStatistic, "UserStatistics", table.NewRow()));
                }
            }
            if (MachineStatistics)
            {
                foreach (UserLockServer.Statistic machineStatistic in UserLockGlobal.TranslateStatistic(_UserLockServer.MachineStatistics))
                {
                    table.Rows.Add(GetNewRow(machineStatistic, "MachineStatistics", table.NewRow()));
                }
            }
            if (SessionStatistics)
            {
                foreach (UserLockServer.Statistic sessionStatistic in UserLockGlobal.TranslateStatistic(_UserLockServer.SessionStatistics))
                {
                    table.Rows.Add(GetNewRow(sessionStatistic, "SessionStatistics", table.NewRow()));
                }
            }
            if (AgentDistributionStatistics)
            {
                foreach (UserLockServer.Statistic agentDistributionStatistic in UserLockGlobal.TranslateStatistic(_UserLockServer.AgentDistributionStatistics))
                {
                    table.Rows.Add(GetNewRow(agentDistributionStatistic, "AgentDistributionStatistics", table.NewRow()));
                }
            }
            dataSet.Tables.Add(table);

            return dataSet;
        }

        /// <summary>
        /// Fills a row that must come from this table's NewRow so that the columns exist. The row
        /// is returned unattached, and the caller adds it.
        /// </summary>
        private DataRow GetNewRow(UserLockServer.Statistic statistic, string statisticPie, DataRow dataRow)
        {
            dataRow["Pie"] = statisticPie;
            dataRow["StatisticName"] = statistic.StatisticName;
            dataRow["Count"] = statistic.Count;
            dataRow["Percent"] = statistic.Percent;
            dataRow["Total"] = statistic.Total;
            // DateTime.Today has no time part, so every row is stamped with today's date at
            // midnight.
            dataRow["EventDate"] = DateTime.Today;
            return dataRow;
        }
    }
}
