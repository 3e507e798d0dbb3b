/*
 * Builds the remote-access session statistics report, in which the rows of UserLogonEvents with
 * EventType 200 are totalled per user, per full name or per client computer. The options are
 * filled by the parameterless constructor, by Load, or from a web-console XmlDocument. Query
 * selects one of three SQL templates for the database provider. It fills the display column, the
 * HAVING byte thresholds and any extra fields with string.Format, then passes the remaining
 * placeholders and the WHERE filters to GenerateSimpleQuery. DataSource runs that query through
 * the base class and may then narrow the rows with a group filter. Description summarizes the same
 * options.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.RemoteAccessLibrary.DocumentConfigurations;
using ObtaTia.RemoteAccessLibrary.DatabaseHelper;
using ObtaTia.UserLockLibrary.ConfigurationSections;
using ObtaTia.UserLockLibrary.DatabaseHelper;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    [SrDisplayAttribute("RasSessionStatisticsConfig_Title", "UserLockReportsDatabase", -2)]
    public class RasSessionStatisticsConfig : RasSessionStatisticsConfigBase
    {

        #region Query

        //version for SQL Server and Oracle
        private const string QueryStatisticsSQL =
           @"
SELECT  DISTINCT {{0}} UserName, UserDomain
		, CONVERT(float, (MAX(OrderNb) - MIN(LogonTime))) as Intervalle
		, COUNT(OrderNb) as NbSession
		, SUM(Temps) as TotalTempsSession
		, (SUM(Temps) / COUNT(OrderNb)) As TempsMoyenSession
        , CONVERT(float, 0.0) as TempsMoyenJour
        , CONVERT(float, 0.0) as TempsMoyenSemaine
		, SUM(DerivTable.MoSent/1024.0/1024.0) as MoSentStat, SUM(DerivTable.MoReceived/1024.0/1024.0) as MoReceivedStat
        , MIN(LogonTime) as MinLogon, MAX(OrderNb) as MaxLogoff
        {2}
FROM ( 
		SELECT DATEADD(s, - CAST(Param5 as bigint), EventTime ) as LogonTime,
		EventTime as LogoffTime, EventTime as OrderNb,
		UserDomain, Param1 as Port,
        {0} as UserName,
		CAST(Param3 as bigint) As MoReceived, CAST(Param4 as bigint) As MoSent,
		CONVERT( float, DATEADD(s, CAST(Param5 as bigint), 0 )) as Temps,
        Param2, ClientName, ClientAddress
        {2}
		FROM UserLogonEvents 
        WHERE EventType = 200
        {{3}}
        {{4}}
	) as DerivTable  
GROUP BY {{0}} UserName, UserDomain 
{2}
{1}
";

        //version for MySQL
        private const string QueryStatisticsMySQL =
           @"
SELECT  DISTINCT {{0}} UserName, UserDomain
 		, (MAX(OrderNb) - MIN(LogonTime) + 0.0000000000)/86400.0000000000 as Intervalle
        , COUNT(OrderNb) as NbSession
        , SUM(Temps + 0.0000000000)/86400.0000000000 as TotalTempsSession
        , ((SUM(Temps)/COUNT(OrderNb))+ 0.0000000000)/86400.0000000000 as TempsMoyenSession
	    , 0.0 as TempsMoyenJour
	    , 0.0 as TempsMoyenSemaine
		, SUM(DerivTable.MoSent/1024.0/1024.0) as MoSentStat, SUM(DerivTable.MoReceived/1024.0/1024.0) as MoReceivedStat
        , MIN(LogonTime) as MinLogon, MAX(LogoffTime) as MaxLogoff
        {2}
FROM ( 
		SELECT DATE_ADD(EventTime, INTERVAL - CAST(Param5 as SIGNED INTEGER) SECOND ) as LogonTime,
		EventTime as LogoffTime, EventTime as OrderNb,
		UserDomain, Param1 as Port,
        {0} as UserName,
		CAST(Param3 as SIGNED INTEGER) As MoReceived, CAST(Param4 as SIGNED INTEGER) As MoSent,
		Param5 as Temps,
        Param2, ClientName, ClientAddress
        {2}
        FROM UserLogonEvents 
        WHERE EventType = 200
        {{3}}
        {{4}}
	) as DerivTable  
GROUP BY {{0}} UserName, UserDomain 
{2}
{1}
";

        //version for Access
        private const string QueryStatisticsAccess =
           @"
SELECT  DISTINCT {{0}} UserName, UserDomain
		, (MAX(OrderNb) - MIN(OrderNb)) as Intervalle
		, COUNT(OrderNb) as NbSession
		, SUM(Temps) as TotalTempsSession
		, (SUM(Temps) / COUNT(OrderNb)) As TempsMoyenSession
        , NULL as TempsMoyenJour
        , NULL as TempsMoyenSemaine
		, SUM(DerivTable.MoSent/1024.0/1024.0) as MoSentStat, SUM(DerivTable.MoReceived/1024.0/1024.0) as MoReceivedStat
        , MIN(OrderNb) as MinLogon, MAX(OrderNb) as MaxLogoff
        {2}
FROM ( 
		
SELECT DATEADD('s', - INT(Param5), EventTime ) as LogonTime,
		EventTime as LogoffTime, EventTime as OrderNb,
		UserDomain, Param1 as Port,
        {0} as UserName,
		INT(Param3) As MoReceived, INT(Param4) As MoSent,
		DATEADD('s', INT(Param5), 0 ) as Temps,
        Param2, ClientName, ClientAddress
        {2}
		FROM UserLogonEvents 
        WHERE EventType = 200
        {{3}}
        {{4}}
	) as DerivTable  
GROUP BY {{0}} UserName, UserDomain
{2}
{1}
";

        #endregion

        #region Convenient Access to the Configuration

        /// <summary>
        /// Domain option, tested against the UserDomain column in Query and listed in Description.
        /// </summary>
        [SerializeProperty(typeof(RasSessionStatisticsSection))]
        public TypeBoolString DomainName { get; set; }

        /// <summary>
        /// Full-name option, tested against the UserFullName column.
        /// </summary>
        [SerializeProperty(typeof(RasSessionStatisticsSection))]
        public TypeBoolString UserFullName { get; set; }

        /// <summary>
        /// Représente le nom d'ordinateur du client
        /// </summary>
        [SerializeProperty(typeof(RasSessionStatisticsSection))]
        public TypeBoolString ClientName { get; set; }

        /// <summary>
        /// Représente l'adresse ip externe
        /// </summary>
        [SerializeProperty(typeof(RasSessionStatisticsSection))]
        public TypeBoolString ClientExternalIP { get; set; }

        /// <summary>
        /// Représente l'adresse ip interne
        /// </summary>
        [SerializeProperty(typeof(RasSessionStatisticsSection))]
        public TypeBoolString ClientInternalIP { get; set; }

        /// <summary>
        /// Affiche les résultats par nom d'utilisateur (0), nom complet (1) ou nom d'ordinateur (2)
        /// </summary>
        [SerializeProperty(typeof(RasSessionStatisticsSection))]
        public int DisplayBy { get; set; }

        /// <summary>
        /// This property and the four below belong to the protected group filter page. DataSource
        /// and Description pass them to GroupFilterSettings.
        /// </summary>
        [SerializeProperty(typeof(ProtectedGroupFilterSection))]
        public string ServerNameSelected { get; set; }

        [SerializeProperty(typeof(ProtectedGroupFilterSection))]
        public string GroupProtectedSelected { get; set; }

        [SerializeProperty(typeof(ProtectedGroupFilterSection))]
        public string SelectedGroup { get; set; }

        [SerializeProperty(typeof(ProtectedGroupFilterSection))]
        public string SelectedOU { get; set; }

        [SerializeProperty(typeof(ProtectedGroupFilterSection))]
        [DefaultValue(GroupFilterMode.ProtectedGroup)]
        public GroupFilterMode GroupFilterMode { get; set; }

        #endregion Convenient Access to the Configuration

        /// <summary>
        /// Section names from resources. _SectionName also heads the options block of Description.
        /// </summary>
        private readonly string _SectionName = Resources.Configuration;
        private readonly string _SectionFilterName = Resources.ProtectedGroupFilter;

        /// <summary>
        /// Column selected as UserName and grouped on, indexed by DisplayBy. A DisplayBy outside 0
        /// to 2 makes Query throw IndexOutOfRangeException.
        /// </summary>
        private string[] DisplayByField = { "UserAccount", "UserFullName", "ClientName" };
        
        // Constructeur
        public RasSessionStatisticsConfig()
        {
            // The five options start as empty instances so that Query and Description can call
            // methods on them before any configuration is loaded. SelectedGroup and SelectedOU
            // stay null.
            DomainName = new TypeBoolString();
            UserFullName = new TypeBoolString();
            ClientName = new TypeBoolString();
            ClientExternalIP = new TypeBoolString();
            ClientInternalIP = new TypeBoolString();

            DisplayBy = 0;

            // Empty strings make Query add no UserAccount field until a protected group is chosen.
            ServerNameSelected = "";
            GroupProtectedSelected = "";
        }

        /// <summary>
        /// Builds the configuration from the settings of the web console (options, protected group
        /// filter, time, sort/group sections), then makes the PDF export report at once.
        /// </summary>
        public RasSessionStatisticsConfig(XmlDocument xmlDocument)
            : this()
        {
            // The connection string is read first because the provider is derived from it.
            m_ConnectionString = WebReportXml.ConnectionString(xmlDocument);
            m_DatabaseProvider = GetDatabaseProvider(m_ConnectionString);
            ServerNameSelected = WebReportXml.ServerName(xmlDocument);
            GroupProtectedSelected = WebReportXml.ProtectedGroup(xmlDocument);
            XmlNode options = WebReportXml.Section(xmlDocument, "optionsSection");
            DomainName = WebReportXml.Filter(options, "DomainName");
            // UserName, ServerName, PortName and GraphType are inherited settings, filled here
            // from the same options section as this class's own filters.
            UserName = WebReportXml.Filter(options, "UserAccount");
            UserFullName = WebReportXml.Filter(options, "UserFullName");
            ClientName = WebReportXml.Filter(options, "ClientName");
            ServerName = WebReportXml.Filter(options, "ServerName");
            ClientExternalIP = WebReportXml.Filter(options, "ClientExternalIP");
            ClientInternalIP = WebReportXml.Filter(options, "ClientInternalIP");
            PortName = WebReportXml.Filter(options, "PortName");
            // A missing DisplayByComboBox or GraphTypeComboBox node reads as 0, which for
            // DisplayBy means display by user account.
            DisplayBy = XmlDataHelper.ReadInt(options, "DisplayByComboBox", 0);
            GraphType = XmlDataHelper.ReadInt(options, "GraphTypeComboBox", 0);
            WebReportXml.ReadTime(this, xmlDocument);
            WebReportXml.ReadGroup(this, xmlDocument);
            // GetDocument is called only after every setting above has been read. Its result is
            // kept as the PDF export report.
            ReportExportPdf = (ObtaTia.DocumentConfigurations.EventReportBase)GetDocument();
        }


        public override ObtaTia.DocumentConfigurations.DocumentConfigurations.DatabaseReportConfiguration.SortGroupField[] GroupFields
        {
            get
            {
                // Client grouping fields use the same columns as the WHERE filters in Query:
                // ClientAddress for the external IP and Param2 for the internal IP.
                var result = new[] {
                    new ObtaTia.DocumentConfigurations.DocumentConfigurations.DatabaseReportConfiguration.SortGroupField(Properties.Resources.ClientName, "ClientName", true, null, null, true),
                    new ObtaTia.DocumentConfigurations.DocumentConfigurations.DatabaseReportConfiguration.SortGroupField(Properties.Resources.ClientExternalIP, "ClientAddress", true, null, null, true),
                    new ObtaTia.DocumentConfigurations.DocumentConfigurations.DatabaseReportConfiguration.SortGroupField(Properties.Resources.ClientInternalIP, "Param2", true, null, null, true),
                };
                // MergeArray combines the base grouping fields with these three into one typed
                // array.
                return (ObtaTia.DocumentConfigurations.DocumentConfigurations.DatabaseReportConfiguration.SortGroupField[])
                    this.MergeArray(base.GroupFields, result, typeof(ObtaTia.DocumentConfigurations.DocumentConfigurations.DatabaseReportConfiguration.SortGroupField));
            }
        }

        /// <summary>
        /// Add the page of our configuration with the assigned section
        /// </summary>
        protected override void AddPages()
        {
            // This class's two pages are registered before the base pages.
            this.AddPage("ReportConfig", this._SectionName, typeof(RasSessionStatisticsSection));
            this.AddPage("ProtectedGroupFilterConfig", this._SectionFilterName,
                         typeof(ProtectedGroupFilterSection));
            base.AddPages();
        }
        /// <summary>
        /// Get the object configuration and affect result on varaible
        /// </summary>
        /// <param name="configuration"></param>
        public override void Load(XmlDocument configuration)
        {
            base.Load(configuration);
            // Runs after base.Load, so the X-axis title uses DisplayBy as it stands once loading
            // is done.
            DisplayByReportTitleAxisX = UserLockFieldTranslator.DisplayById[DisplayBy];
        }
        /// <summary>
        /// Give the name of our section
        /// </summary>
        protected override string SectionName
        {
            get { return "RasSessionStatisticsSection"; }
        }

        private bool CanBeGroupFiltered
        {
            get
            {
                // Group filtering applies only when the display key and the filter mode agree.
                // Displaying by user (0 or 1) needs any mode other than ComputerOU, and displaying
                // by computer (2) needs ComputerOU. For example, DisplayBy 2 with ProtectedGroup
                // gives false, and the rows are left unfiltered.
                return (DisplayBy < 2 && GroupFilterMode != GroupFilterMode.ComputerOU)
                       || (DisplayBy == 2 && this.GroupFilterMode == GroupFilterMode.ComputerOU);
            }
        }

        /// <summary>
        /// Get the datasource by making the query and return the result in a dataset
        /// </summary>
        public override object DataSource
        {
            get
            {
                // The base class runs Query and returns a DataSet.
                var result = ((DataSet)base.DataSource);

                if (CanBeGroupFiltered)
                {
                    var groupFilterSettings = new GroupFilterSettings(GroupFilterMode, ServerNameSelected, GroupProtectedSelected,
                                                                   SelectedGroup, SelectedOU);
                    // Passed by ref, so the filter may replace the DataSet. With DisplayBy 0 the
                    // UserName column already holds the account. Otherwise the UserAccount column
                    // added by Query is named.
                    UserLockConfigBaseEx.ApplyGroupFilter(ref result, groupFilterSettings, "UserDomain", 
                        DisplayBy == 0 ? "UserName" : "UserAccount",
                        "UserName");
                }

                return result; 
            }
        }

        /// <summary>
        /// La requete effectué par rapport à la configuration
        /// </summary>
        public override string Query
        {
            get
            {
                string whereCondition = string.Empty;
                // AddCondition turns each option into an AND test on its column. The joined string
                // goes to GenerateSimpleQuery as the WHERE condition.
                whereCondition += this.AddCondition(ServerName, " AND ComputerName = {0}");
                whereCondition += this.AddCondition(PortName, " AND Param1 = {0}");
                whereCondition += this.AddCondition(UserName, " AND UserAccount = {0}");
                whereCondition += AddCondition(DomainName, " AND UserDomain = {0}");
                whereCondition += AddCondition(UserFullName, " AND UserFullName = {0}");
                whereCondition += AddCondition(ClientName, " AND ClientName = {0}");
                whereCondition += AddCondition(ClientExternalIP, " AND ClientAddress = {0}");
                whereCondition += AddCondition(ClientInternalIP, " AND Param2 = {0}");

                string condition = string.Empty;
                // The byte thresholds are compared against raw summed byte counts, so the entered
                // value is multiplied by 1024*1024 and acts as megabytes. Both tests come after
                // GROUP BY in the template, so they are merged under HAVING.
                SqlGenerator.MergeCondition(ref condition, AddCondition(BytesReceived, " SUM(DerivTable.MoReceived) {0} {1}*1024*1024"), " HAVING ");
                SqlGenerator.MergeCondition(ref condition, AddCondition(BytesSent, " SUM(DerivTable.MoSent) {0} {1}*1024*1024"), " HAVING ");

                string fieldsList = "";
                // With a protected group and display by full name, UserAccount is added to the
                // inner select, the outer select and the GROUP BY. This gives the group filter in
                // DataSource an account to match.
                if (!string.IsNullOrEmpty(GroupProtectedSelected) && DisplayBy == 1)
                {
                    fieldsList = @", UserAccount";
                }

                // For example, DisplayBy 2 fills the inner {0} with ClientName, so client names
                // are returned in the UserName column.
                string query = string.Format(SelectQuery(), DisplayByField[DisplayBy], condition, fieldsList);

                // After this first Format, {0}, {3}, {4} and the appended {5} are left for
                // GenerateSimpleQuery, which also receives the WHERE condition.
                return
                    this.GenerateSimpleQuery(query + " {5} ", whereCondition);
            }
        }
        /// <summary>
        /// Generate the select query for statistics by going on the good database implementation
        /// </summary>
        /// <returns></returns>
        private string SelectQuery()
        {
            // Cleared on every call, so an ordering field is set only for MySQL, and only when
            // EventSortField is 2 or 3.
            this.OrderClauseField = string.Empty;
            switch (DatabaseImplementation)
            {
                case DocumentLibrary.DatabaseHelper.SqlGenerator.DbImplementation.SQLServer:
                case DocumentLibrary.DatabaseHelper.SqlGenerator.DbImplementation.Oracle:
                    return QueryStatisticsSQL;
                case DocumentLibrary.DatabaseHelper.SqlGenerator.DbImplementation.MySQL:
                    switch (EventSortField)
                    {
                        case 2:
                            // The sort is set to the column aliases of the MySQL template, which
                            // are already expressed in days.
                            this.OrderClauseField = "TotalTempsSession";
                            break;
                        case 3:
                            this.OrderClauseField = "TempsMoyenSession";
                            break;
                    }
                    return QueryStatisticsMySQL;
                case DocumentLibrary.DatabaseHelper.SqlGenerator.DbImplementation.MsAccess:
                // Any provider not listed above uses the Access template.
                default:
                    return QueryStatisticsAccess;
            }
        }
        /// <summary>
        /// Enrich the description with the source configuration
        /// </summary>
        public override string Description
        {
            get
            {
                // The base description starts the text, so the options section heading below wraps
                // it together with these options.
                string result = base.Description;

                // DisplayBy is always listed. The five options below are passed to
                // AddConditionDescription with their labels.
                result += RtfHelper.GetBoolSectionDescription(String.Format("{0}:", Resources.DisplayBy),
                       String.Format("{0}", UserLockFieldTranslator.DisplayById[DisplayBy]));

                result += DomainName.AddConditionDescription(string.Format("{0}:", Resources.Domain));
                result += UserFullName.AddConditionDescription(string.Format("{0}:", Resources.UserFullName));
                result += ClientName.AddConditionDescription(string.Format("{0}:", Resources.ClientName));
                result += ClientExternalIP.AddConditionDescription(string.Format("{0}:", Resources.ClientExternalIP));
                result += ClientInternalIP.AddConditionDescription(string.Format("{0}:", Resources.ClientInternalIP));

                // The section heading is added only when some text exists.
                if (result != string.Empty)
                {
                    result = RtfHelper.GetSectionDescription(_SectionName,
                        result);
                }

                string groupFilterDescription = string.Empty;

                // A group filter is described only when one is selected and CanBeGroupFiltered
                // allows it, matching the rows that DataSource actually filters.
                if (GroupFilterMode != GroupFilterMode.NoGroupFilter && CanBeGroupFiltered)
                {
                    var groupFilterSettings = new GroupFilterSettings(GroupFilterMode, ServerNameSelected, GroupProtectedSelected,
                                                                   SelectedGroup, SelectedOU);

                    groupFilterDescription = UserLockConfigBaseEx.GetGroupFilterDescription(groupFilterSettings);
                }
                // The group filter text follows the options section, and
                // AddEventGlobalDescriptions completes the result.
                return AddEventGlobalDescriptions(result + groupFilterDescription);
            }
        }
    }
}
