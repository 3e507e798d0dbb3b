/*
 * Builds a per-user or per-machine session statistics report. It pairs logon and logoff rows of
 * UserLogonEvents on their session id and sums the session durations for each group. Query fills
 * the Query_Stat template with name and sub-session filters, an interval value and an optional
 * HAVING threshold, and adapts the duration expression to SQL Server, MySQL or Access. GetDocument
 * prepares a SessionStatisticsReport, and DataSource applies the group or OU filter when the view
 * and filter mode allow it. The XmlDocument constructor reads its settings from a web console
 * document and builds the PDF report in one step.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList.Nodes;


using ObtaTia.DocumentLibrary.Controls;
using ObtaTia.DocumentConfigurations.DocumentConfigurations;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.ConfigurationSections;
using ObtaTia.UserLockLibrary.Reports;
using ObtaTia.UserLockLibrary.DocumentForms;
using DevExpress.XtraCharts;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.UserLockLibrary.Properties;
using System.ComponentModel.Design;
using ObtaTia.DocumentLibrary;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    /// <summary>
    /// Listed under the UserLockReportsDatabase path with sort index -5; SrDisplayAttribute
    /// resolves the display name from a resource key.
    /// </summary>
    [SrDisplay("SessionsStatistic", "UserLockReportsDatabase", -5)]
    public class SessionStatisticsConfig : UserLockConfigBase
    {
        #region private members
        /// <summary>
        /// The template is filled in two stages. In Query, string.Format sets {0} to the summed
        /// duration, {1} to the HAVING clause, {2} to the interval value, {3} to the user or
        /// machine column and {4} to the view number. The doubled braces come out as literal {4},
        /// {3} and {5} placeholders in the text passed to GenerateSimpleQuery. AverageTimeDay
        /// divides the total by interval*5/7 and AverageTimeWeek by interval/7; with an interval of
        /// 14, these divisors are 10 and 2.
        /// </summary>
        private const string
            Query_Stat = @"
SELECT  {3} as UserMachine, LogonTable.UserDomain as UserDomain, {4} as ViewType,  
COUNT(*) as NbSession,  
{0}  as TotalSessionTime, 
( {0}  / COUNT(*)) As AverageTimeSession,  
{0}  / ({2}*5.0/7.0) as AverageTimeDay,  
{0}  / ({2}/7.0) as AverageTimeWeek, 
MIN(LogonTable.EventTime) AS MinLogon, 
MAX(LogoffTable.EventTime) AS MaxLogoff 
FROM UserLogonEvents as LogonTable, UserLogonEvents as LogoffTable 
WHERE LogonTable.SessionId = LogoffTable.SessionId  
{{4}}
{{3}}
GROUP BY {3}, LogonTable.UserDomain 
{1}
{{5}}
";

        private XmlDocument _XmlDocument;
        /// <summary>
        /// For serialize
        /// </summary>
        private readonly string _SectionName = Resources.Configuration;

        /// <summary>
        /// Group-by choices. GetDocument indexes this array with GroupBy.Value, so 0 groups by the
        /// UserMachine column and 1 by UserDomain. The array lasts for the object's life, unlike
        /// SortFields, which builds a new array on every read.
        /// </summary>
        private SortGroupField[] m_SortGroupFields = {
			new SortGroupField(Resources.UserMachine, "UserMachine", true, null, null, false),			
			new SortGroupField(Resources.Domain, "UserDomain", true, null, null, false)
		};

        #endregion

        #region Constructor

        /// <summary>
        /// Creates empty filter objects so that Query and Description, which read their Enabled and
        /// Value members directly, have objects to read before any configuration is loaded. The
        /// server and protected group start as empty strings.
        /// </summary>
        public SessionStatisticsConfig()
        {
            this.UserName = new TypeBoolString();
            this.ComputerName = new TypeBoolString();
            this.DomainName = new TypeBoolString();
            this.Filter = new TypeBool<int>();
            this.FilterLength = new TypeBoolOp<int>();

            this.ServerNameSelected = "";
            this.GroupProtectedSelected = "";
        }

        /// <summary>
        /// Builds the configuration from the settings of the web console, then makes the PDF export
        /// report at once.
        /// </summary>
        public SessionStatisticsConfig(XmlDocument xmlDocument)
            : this()
        {
            // The connection string is read first because the provider is derived from it.
            m_ConnectionString = WebReportXml.ConnectionString(xmlDocument);
            m_DatabaseProvider = GetDatabaseProvider(m_ConnectionString);
            ServerNameSelected = WebReportXml.ServerName(xmlDocument);
            GroupProtectedSelected = WebReportXml.ProtectedGroup(xmlDocument);
            // The sub-session flag comes from the sessionsSection node, and the view and name
            // filters come from optionsSection; a missing view value gives 0, the user view.
            SubSession = XmlDataHelper.ReadBool(WebReportXml.Section(xmlDocument, "sessionsSection"), "SubSessionCheckBox", false);
            XmlNode options = WebReportXml.Section(xmlDocument, "optionsSection");
            ViewType = XmlDataHelper.ReadInt(options, "ViewTypeComboBox", 0);
            UserName = WebReportXml.Filter(options, "UserName");
            DomainName = WebReportXml.Filter(options, "DomainName");
            ComputerName = WebReportXml.Filter(options, "ComputerName");
            // Time and group settings are read last, so GetDocument below runs with every value
            // already set.
            WebReportXml.ReadTime(this, xmlDocument);
            WebReportXml.ReadGroup(this, xmlDocument);
            // The built report must be an EventReportBase, because the cast throws otherwise; it
            // is kept as the PDF export report.
            ReportExportPdf = (ObtaTia.DocumentConfigurations.EventReportBase)GetDocument();
        }

        #endregion

        /// <summary>
        /// Indexed by Filter.Value in Description: 0 selects the per-working-day text and 1 the
        /// per-week text.
        /// </summary>
        private string[] FilterId = { Resources.AverageTimePerWorkingDay, Resources.AverageTimePerWeek };

        /// <summary>
        /// Indexed by ViewType in Description, so ViewType must be 0 or 1 there.
        /// </summary>
        private string[] ViewTypeId = { Resources.ViewByUsers, Resources.ViewByMachines };

        #region Properties

        /// <summary>
        /// 0: View by Users
        /// 1: View by Machines
        /// </summary>
        [DefaultValue(0)]
        [SerializeProperty(typeof(SessionStatisticsSection))]
        public int ViewType { get; set; }

        [SerializeProperty(typeof(SessionStatisticsSection))]
        public TypeBoolString UserName { get; set; }

        [SerializeProperty(typeof(SessionStatisticsSection))]
        public TypeBoolString ComputerName { get; set; }

        [SerializeProperty(typeof(SessionStatisticsSection))]
        public TypeBoolString DomainName { get; set; }

        [DefaultValue(false)]
        [SerializeProperty(typeof(SessionStatisticsSection))]
        public bool SubSession { get; set; }

        [SerializeProperty(typeof(SessionStatisticsSection))]
        public TypeBool<int> Filter { get; set; }

        [SerializeProperty(typeof(SessionStatisticsSection))]
        public TypeBoolOp<int> FilterLength { get; set; }

        public override SortGroupField[] GroupFields
        {
            get
            {
                return m_SortGroupFields;
            }
        }

        public override SortGroupField[] SortFields
        {
            get
            {
                // Built on each read, so the first entry follows the current ViewType:
                // LogonTable.UserAccount for 0, LogonTable.ComputerName otherwise. The duration
                // entries use the same database-specific expression as the query.
                return new SortGroupField[] {                    
					new SortGroupField(Resources.UserMachine,string.Format("LogonTable.{0}",ViewType==0 ?"UserAccount":"ComputerName")),
					new SortGroupField(Resources.SessionsCount,"COUNT(*)"),
                    new SortGroupField(Resources.TotalSessionTime, GetSqlConvertFloat("LogonTable.EventTime","LogoffTable.EventTime")),
                    new SortGroupField(Resources.AverageTimePerSession, String.Format("( {0} / COUNT(*))", GetSqlConvertFloat("LogonTable.EventTime", "LogoffTable.EventTime")))
				};
            }
        }

        #endregion

        #region DocumentConfiguration Members

        protected override void AddPages()
        {
            // The statistics page is added before the base pages.
            AddPage("ReportConfig", _SectionName, typeof(SessionStatisticsSection));
            base.AddPages();
        }

        #region Model members

        public override void Load(XmlDocument configuration)
        {
            base.Load(configuration);
        }

        #endregion

        #region IDocumentConfiguration Membres

        public override object GetDocument()
        {
            // The MinLogon and MaxLogoff names match the MIN and MAX aliases in Query_Stat. The
            // group field is empty when grouping is off; otherwise it is the field name at index
            // GroupBy.Value.
            SessionStatisticsReport report = new SessionStatisticsReport();
            report.GroupField = GroupBy.Enabled ? GroupFields[GroupBy.Value].FieldName : string.Empty;
            report.MinTimeField = "MinLogon";
            report.MaxTimeField = "MaxLogoff";
            // PrepareEventReport is called only after the report fields above are set.
            PrepareEventReport(report);

            return report;
        }

        public override object DataSource
        {
            get
            {
                // base.DataSource must return a DataSet, because the cast throws otherwise. The
                // group filter then works on the UserDomain and UserMachine columns produced by
                // Query.
                DataSet dataSet = (DataSet)base.DataSource;

                // When CanBeGroupFiltered is false, the data set is returned exactly as queried.
                if (CanBeGroupFiltered)
                {
                    ApplyGroupFilter(ref dataSet, "UserDomain", "UserMachine", "UserMachine");
                }
                return dataSet;
            }
        }
        #endregion

        #region commun members
        public override string Query
        {
            get
            {

                string logonClause = "";
                string filterOpe = "";
                // The grouping column is the user account for view 0 and the computer name for any
                // other view value.
                string computerName = ViewType == 0 ? " LogonTable.UserAccount " : " LogonTable.ComputerName ";

                OrderClauseField = "";

                // With sub-sessions, logon events of types 1, 3 and 5 are paired with logoff
                // events of types 0, 2 and 6 that share the sub-session id as well as the session
                // id. Otherwise only type 1 is paired with type 0.
                if (SubSession)
                {
                    logonClause += @" AND LogonTable.EventType IN (1, 3, 5) AND LogoffTable.EventType IN (0, 2, 6) AND LogonTable.SubSessionId = LogoffTable.SubSessionId ";

                }
                else
                {
                    logonClause += @" AND LogonTable.EventType = 1 AND LogoffTable.EventType = 0 ";
                }

                #region filter
                // These conditions use the LogonTable alias and start with AND, so they extend the
                // join conditions.
                logonClause += AddConditionWith(this.UserName, " LogonTable.UserAccount ", " AND ", " = ");
                logonClause += AddConditionWith(this.ComputerName, " LogonTable.ComputerName ", " AND ", " = ");
                logonClause += AddConditionWith(this.DomainName, " LogonTable.Userdomain ", " AND ", " = ");

                // The same filters are built again, without alias or leading AND, and joined with
                // AND into a standalone WHERE clause that GetIntervalle receives. The clause stays
                // empty when no filter adds a condition.
                string outerClause = AddConditionWith(this.UserName, " UserAccount ", "", " = ");
                SqlGenerator.MergeWithAnd(ref outerClause, AddConditionWith(this.ComputerName, " ComputerName ", "", " = "));
                SqlGenerator.MergeWithAnd(ref outerClause, AddConditionWith(this.DomainName, " Userdomain ", "", " = "));

                if (!string.IsNullOrEmpty(outerClause))
                    outerClause = " WHERE " + outerClause;

                #endregion
                string intervalle = GetIntervalle(outerClause, _XmlDocument);

                // The HAVING clause divides the summed duration by the interval scaled by 5/7 when
                // Filter.Value is 0, or by 1/7 otherwise, and compares the result with the chosen
                // length in days. For 90 minutes, TimeSpan(0, 90, 0).TotalDays is 0.0625, and it
                // is written with a dot even where the culture uses a comma.
                if (Filter.Enabled)
                {
                    TimeSpan dureeFilter = new TimeSpan(0, FilterLength.Value, 0);
                    string select = "";
                    select = String.Format(" {0} ){1}/7.0 ",
                        intervalle.Replace(",", "."),
                        (Filter.Value == 0 ? "*5.0" : ""));

                    // On Access this reads HAVING SUM(...)/(FIRST( interval )*5.0/7.0 ) op days;
                    // on other databases the FIRST name is empty and only the parentheses remain.
                    filterOpe = String.Format(" HAVING {0}/({1}({2}) {3} {4} ",
                   GetSqlConvertFloat("LogonTable.EventTime", "LogoffTable.EventTime"),
                   GetSqlFIRST(),
                   select,
                   FilterLength.TextOperator,
                   dureeFilter.TotalDays.ToString().Replace(",", "."));
                }

                // The view type is inserted as its number, so the ViewType column holds that
                // number.
                string selectQuery = string.Format(Query_Stat, GetSqlConvertFloat("LogonTable.EventTime",
                                                                                 "LogoffTable.EventTime"),
                                                            filterOpe,
                                                            intervalle,
                                                            computerName,
                                                            ViewType);


                // GenerateSimpleQuery receives the half-filled template, the join conditions and
                // both time column names.
                return GenerateSimpleQuery(selectQuery, logonClause, "LogonTable.EventTime", "LogoffTable.EventTime");

            }
        }

        /// <summary>
        /// Returns FIRST only for Access; SQL Server, MySQL and any other value get an empty
        /// string, which leaves plain parentheses in the HAVING clause.
        /// </summary>
        private String GetSqlFIRST()
        {
            switch (DatabaseImplementation)
            {
                case ObtaTia.DocumentLibrary.DatabaseHelper.SqlGenerator.DbImplementation.MsAccess:
                    return "FIRST";
                case ObtaTia.DocumentLibrary.DatabaseHelper.SqlGenerator.DbImplementation.SQLServer:
                case ObtaTia.DocumentLibrary.DatabaseHelper.SqlGenerator.DbImplementation.MySQL:
                default:
                    return "";
            }
        }

        /// <summary>
        /// Every branch yields a SUM of logoff time minus logon time. SQL Server and an undetected
        /// database convert both times to float, and Access or any other database subtracts them
        /// directly. MySQL divides the difference in seconds by 86400, so a two-hour session adds
        /// 7200/86400, about 0.0833.
        /// </summary>
        private string GetSqlConvertFloat(string logonText, string logoffText)
        {
            switch (DatabaseImplementation)
            {
                case ObtaTia.DocumentLibrary.DatabaseHelper.SqlGenerator.DbImplementation.SQLServer:
                case ObtaTia.DocumentLibrary.DatabaseHelper.SqlGenerator.DbImplementation.NotDetected:
                    return String.Format(@" SUM(CONVERT(float,{0}) - CONVERT(float,{1})) ", logoffText, logonText);
                case ObtaTia.DocumentLibrary.DatabaseHelper.SqlGenerator.DbImplementation.MySQL:
                    return String.Format(@" SUM((TO_SECONDS(CAST({0} as DATETIME)) - TO_SECONDS(CAST({1} as DATETIME)) + 0.0000000000)/86400.0000000000)", logoffText, logonText);
                case ObtaTia.DocumentLibrary.DatabaseHelper.SqlGenerator.DbImplementation.MsAccess:
                default:
                    return String.Format(@" SUM({0} - {1}) ", logoffText, logonText);
            }
        }

        /// <summary>
        /// if filter by group is apply, group by the column with group name is necessary for proper rendering
        /// expect from computer OU view
        /// </summary>
        private bool CanBeGroupFiltered
        {
            get
            {
                // True in two cases: any view other than 1 with a mode other than ComputerOU, or
                // view 1 with ComputerOU (&& binds tighter than ||). So the machine view with a
                // group filter, or the user view with a computer OU filter, leaves the data
                // unfiltered.
                return ViewType != 1 && GroupFilterMode != GroupFilterMode.ComputerOU
                    || (ViewType == 1 && GroupFilterMode == GroupFilterMode.ComputerOU);
            }
        }
        #endregion
        #region IDocumentConfiguration Members

        public override string Description
        {
            get
            {
                string sDescription = string.Empty;
                sDescription += RtfHelper.GetBoolSectionDescription(String.Format("{0}:", Resources.ViewType), ViewTypeId[ViewType]);
                sDescription += UserName.AddConditionDescription(String.Format("{0}:", Resources.User));
                sDescription += ComputerName.AddConditionDescription(String.Format("{0}:", Resources.Computer));
                sDescription += DomainName.AddConditionDescription(String.Format("{0}:", Resources.Domain));
                sDescription += this.SubSession ? RtfHelper.GetBoolSectionDescription(Resources.SubSession) : string.Empty;
                if (Filter.Enabled)
                {
                    // For 90 minutes this gives "1h 30mn": the floor of TotalHours, followed by
                    // the Minutes component.
                    TimeSpan dureeFilter = new TimeSpan(0, FilterLength.Value, 0);
                    sDescription += RtfHelper.GetBoolSectionDescription(String.Format("{0}:", FilterId[Filter.Value]), String.Format("{0}h {1}mn",
                        Convert.ToInt32(Math.Floor(dureeFilter.TotalHours)).ToString(), dureeFilter.Minutes));
                }
                // The parts are wrapped in a section headed by _SectionName only when at least one
                // part produced text.
                if (sDescription != string.Empty)
                {
                    sDescription = RtfHelper.GetSectionDescription(_SectionName, sDescription);
                }

                string groupDescription = string.Empty;
                // Group filter text appears only when a group filter is set and CanBeGroupFiltered
                // lets DataSource apply it, so the description matches the filtering.
                if (GroupFilterMode != GroupFilterMode.NoGroupFilter && CanBeGroupFiltered)
                {
                    groupDescription = GetGroupFilterDescription();
                }

                return AddEventGlobalDescriptions(sDescription + groupDescription);
            }
        }

        #endregion
        #endregion
    }
}
