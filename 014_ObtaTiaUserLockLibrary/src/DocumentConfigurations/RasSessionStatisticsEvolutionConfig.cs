/*
 * Holds the settings of a report on how RAS session counts, duration and traffic change over time,
 * and turns them into SQL plus a group-filtered data set. Query first calls GetDisplayBy, which
 * picks the per-database bucket expression and, as a side effect, stores the matching subquery in
 * SubQuery. The query then fills QueryTemplate and passes it with the Where text to
 * GenerateSimpleQuery. DataSource takes the base result and, when CanBeGroupFiltered allows it,
 * applies the protected group filter. The XmlDocument constructor reads every setting and then
 * builds the PDF document at once.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using ObtaTia.DocumentConfigurations.DocumentConfigurations;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.RemoteAccessLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.ConfigurationSections;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
	[SrDisplayAttribute("RasSessionStatisticsEvolutionConfig_Title", "UserLockReportsDatabase")]
	public class RasSessionStatisticsEvolutionConfig : RasSessionStatisticsEvolutionConfigBase
	{
		[SerializeProperty(typeof(RasSessionStatisticsEvolutionSection))]
		public TypeBoolString DomainName { get; set; }
		[SerializeProperty(typeof(RasSessionStatisticsEvolutionSection))]
		public TypeBoolString UserFullName { get; set; }
		[SerializeProperty(typeof(RasSessionStatisticsEvolutionSection))]
		public TypeBoolString ClientName { get; set; }
		[SerializeProperty(typeof(RasSessionStatisticsEvolutionSection))]
		public TypeBoolString ClientExternalIP { get; set; }
		[SerializeProperty(typeof(RasSessionStatisticsEvolutionSection))]
		public TypeBoolString ClientInternalIP { get; set; }

		[SerializeProperty(typeof(ProtectedGroupFilterSection))]
		public string ServerNameSelected { get; set; }
		[SerializeProperty(typeof(ProtectedGroupFilterSection))]
		public string GroupProtectedSelected { get; set; }
		[SerializeProperty(typeof(ProtectedGroupFilterSection))]
		public string SelectedGroup { get; set; }
		[SerializeProperty(typeof(ProtectedGroupFilterSection))]
		public string SelectedOU { get; set; }
		[SerializeProperty(typeof(ProtectedGroupFilterSection))]
		[DefaultValue(GroupFilterMode.NoGroupFilter)]
		public GroupFilterMode GroupFilterMode { get; set; }

		/// <summary>
		/// Section titles from the resources, used both as page titles in AddPages and as the
		/// heading in Description.
		/// </summary>
		private readonly string _SectionName = Properties.Resources.Configuration;
		private readonly string _SectionFilterName = Properties.Resources.ProtectedGroupFilter;

		/// <summary>
		/// Every filter object starts empty, so Query and Description can call methods on them
		/// without a null check. SubQuery stays empty until GetDisplayBy sets it.
		/// </summary>
		public RasSessionStatisticsEvolutionConfig()
		{
			DomainName = new TypeBoolString();
			UserFullName = new TypeBoolString();
			ClientName = new TypeBoolString();
			ClientExternalIP = new TypeBoolString();
			ClientInternalIP = new TypeBoolString();
			SubQuery = string.Empty;
			ServerNameSelected = "";
			GroupProtectedSelected = "";
		}

        /// <summary>
        /// Builds the configuration from the settings of the web console (options, protected group
        /// filter, time, sort/group sections), then makes the PDF export report at once.
        /// </summary>
        public RasSessionStatisticsEvolutionConfig(XmlDocument xmlDocument)
            : this()
        {
            // The provider is derived from the connection string just read, so these two lines
            // must stay in this order.
            m_ConnectionString = WebReportXml.ConnectionString(xmlDocument);
            m_DatabaseProvider = GetDatabaseProvider(m_ConnectionString);
            ServerNameSelected = WebReportXml.ServerName(xmlDocument);
            GroupProtectedSelected = WebReportXml.ProtectedGroup(xmlDocument);
            XmlNode options = WebReportXml.Section(xmlDocument, "optionsSection");
            DomainName = WebReportXml.Filter(options, "DomainName");
            UserName = WebReportXml.Filter(options, "UserAccount");
            UserFullName = WebReportXml.Filter(options, "UserFullName");
            ClientName = WebReportXml.Filter(options, "ClientName");
            ServerName = WebReportXml.Filter(options, "ServerName");
            ClientExternalIP = WebReportXml.Filter(options, "ClientExternalIP");
            ClientInternalIP = WebReportXml.Filter(options, "ClientInternalIP");
            PortName = WebReportXml.Filter(options, "PortName");
            // A missing combo value falls back to 0, the daily bucket in GetDisplayBy.
            DisplayBy = XmlDataHelper.ReadInt(options, "DisplayByComboBox", 0);
            WebReportXml.ReadTime(this, xmlDocument);
            WebReportXml.ReadGroup(this, xmlDocument);
            // Runs last, after every filter, time and group setting has been read into this
            // object.
            ReportExportPdf = (ObtaTia.DocumentConfigurations.EventReportBase)GetDocument();
        }


		/// <summary>
		/// Query and DataSource use GroupBy.Value as an index into this merged array, so the order
		/// MergeArray gives to base and client fields decides which column each index means.
		/// </summary>
		public override DatabaseReportConfiguration.SortGroupField[] GroupFields
		{
			get
			{
				DatabaseReportConfiguration.SortGroupField[] newFields = new DatabaseReportConfiguration.SortGroupField[]
					{
						new DatabaseReportConfiguration.SortGroupField(Properties.Resources.ClientName, "ClientName"),
						new DatabaseReportConfiguration.SortGroupField(Properties.Resources.ClientExternalIP, "ClientExternalIP"),
						new DatabaseReportConfiguration.SortGroupField(Properties.Resources.ClientInternalIP, "ClientInternalIP")
					};

				return (DatabaseReportConfiguration.SortGroupField[])MergeArray(base.GroupFields, newFields, typeof(DatabaseReportConfiguration.SortGroupField));
			}
		}


		protected override void AddPages()
		{
			AddPage("ReportConfig", _SectionName, typeof(RasSessionStatisticsEvolutionSection));
			AddPage("ProtectedGroupFilterConfig", _SectionFilterName, typeof(ProtectedGroupFilterSection));
			base.AddPages();
		}

		/// <summary>
		/// base.Load fills the serialized properties, but DisplayBy is read here by hand from the
		/// section path, with 0 (daily) as the default.
		/// </summary>
		public override void Load(XmlDocument configuration)
		{
			base.Load(configuration);
			XmlSection XSection = base.GetSection("Configuration" + "/" + "RasSessionStatisticsEvolutionSection");
			base.DisplayBy = XSection.ReadInt("DisplayBy", 0);
		}

		protected override string SectionName
		{
			get { return "RasSessionStatisticsEvolutionSection"; }
		}

		/// <summary>
		/// Only two combinations allow the group filter: index 1 with any mode except ComputerOU,
		/// or index 3 with ComputerOU. With GroupBy disabled it is always false.
		/// </summary>
		private bool CanBeGroupFiltered
		{
			get
			{
				if (!this.GroupBy.Enabled)
					return false;
				else
					return (GroupBy.Value == 1 && GroupFilterMode != GroupFilterMode.ComputerOU) || (GroupBy.Value == 3 && GroupFilterMode == GroupFilterMode.ComputerOU);
			}
		}
		public override object DataSource
		{
			get
			{
				DataSet DataSource = (DataSet)base.DataSource;
				if (this.CanBeGroupFiltered)
				{
					// The data set is passed by ref and may be replaced. UserDomain is available
					// in the rows because Query adds it to the GROUP BY when index 1 is used.
					UserLockConfigBaseEx.ApplyGroupFilter(ref DataSource, new GroupFilterSettings(GroupFilterMode, ServerNameSelected, GroupProtectedSelected, SelectedGroup, SelectedOU), "UserDomain", this.GroupFields[GroupBy.Value].FieldName, this.GroupFields[GroupBy.Value].FieldName);
				}
				return DataSource;
			}
		}

		/// <summary>
		/// {0} is the period bucket, used in both SELECT and GROUP BY. {2} is an optional list of
		/// grouping columns that starts with a comma, {3} is the HAVING clause and {4} is ASC or
		/// DESC. The doubled {{3}} and {{4}} come out of this format as literal {3} and {4} inside
		/// the derived table and are handed on to GenerateSimpleQuery. The traffic sums divide by
		/// 1024 twice, so 2097152 becomes 2.0. Ordering by MIN(DateStart) keeps the periods in time
		/// order, which sorting text labels such as week strings would not do.
		/// </summary>
		private const string QueryTemplate = @"
SELECT {0} as OnlyDateStart,  
MIN(DerivTable.DateStart) as DateStart, 
MAX(DerivTable.DateStop) as DateStop,	
SUM(DerivTable.Temps) as TempsSession,  
SUM(DerivTable.KoSend/1024.0/1024.0) as TotalKoSend, SUM(DerivTable.KoReceived/1024.0/1024.0) as TotalKoReceived
{2}
FROM 
(  
    {1}
    {{3}}
    {{4}}
) as DerivTable  

GROUP BY {0} {2}
{3}
ORDER BY MIN(DerivTable.DateStart) {4} 
";
		private string SubQuery ;

	
		public override string Query
		{
			get
			{
				string SqlGroupByHaving = string.Empty;

				string Where = string.Empty;

				// These conditions use the column names of UserLogonEvents (ComputerName, Param1,
				// Param2, ClientAddress), not the aliases of the derived table.
				Where += AddCondition(ServerName, " AND ComputerName = {0}");
				Where += AddCondition(PortName, " AND Param1 = {0}");
				Where += AddCondition(UserName, " AND UserAccount = {0}");
				Where += AddCondition(DomainName, " AND UserDomain = {0}");
				
				Where += AddCondition(UserFullName, " AND UserFullName = {0}");
				Where += AddCondition(ClientName, " AND ClientName = {0}");
				Where += AddCondition(ClientExternalIP, " AND ClientAddress = {0}");
				Where += AddCondition(ClientInternalIP, " AND Param2 = {0}");
				

				TypeBoolOp<long> DisplayTimeSpan = TimeData;
				// TimeData holds ticks, and the HAVING clause compares against Temps, which is in
				// days. So the value is turned into total days, and a decimal comma is replaced by
				// a dot for SQL. For example, 1296000000000 ticks gives 1.5 days, so the text
				// becomes "1.5" even under a comma locale.
				SqlGenerator.MergeCondition(ref SqlGroupByHaving, AddCondition(DisplayTimeSpan, " SUM(DerivTable.Temps) {0} {1} ", "", new TimeSpan(DisplayTimeSpan.Value).TotalDays.ToString().Replace(",", ".")), " HAVING ");
				SqlGenerator.MergeCondition(ref SqlGroupByHaving, AddCondition(BytesSent, " SUM(DerivTable.KoSend/1024.0/1024.0) {0} {1} "), " HAVING ");
				SqlGenerator.MergeCondition(ref SqlGroupByHaving, AddCondition(BytesReceived, " SUM(DerivTable.KoReceived/1024.0/1024.0) {0} {1} "), " HAVING ");

				
				string SqlGroupBy = GroupBy.Enabled ? ", DerivTable." + this.GroupFields[GroupBy.Value].FieldName : "";
				// Grouping by index 1 also groups by UserDomain, so the result keeps the domain
				// column that the group filter in DataSource needs.
				if (this.GroupBy.Enabled && this.GroupBy.Value == 1)
				{
					SqlGroupBy = ", DerivTable." + this.GroupFields[this.GroupBy.Value].FieldName + ", DerivTable.UserDomain";
				}
				
				// C# evaluates the arguments left to right, so GetDisplayBy sets SubQuery before
				// this.SubQuery is read. Swapping those two arguments would insert an empty
				// string.
				string Query = string.Format(QueryTemplate,GetDisplayBy(), this.SubQuery, SqlGroupBy, SqlGroupByHaving, this.SortOrder == 0 ? "ASC" : "DESC" );
				return GenerateSimpleQuery(Query, Where);
			}
		}

		/// <summary>
		/// Each row is one EventType 200 event. DateStart is EventTime minus Param5 seconds. Temps
		/// is the same duration expressed in days, as a float offset from date zero, to match the
		/// day-based HAVING test.
		/// </summary>
		private const string SubQueryStatEvoSQL = 
		@"
    SELECT DATEADD(s, - CAST(Param5 as bigint), EventTime ) as DateStart,
    EventTime as DateStop,
	UserDomain, UserAccount as UserName, Param1 as Port,
    ClientName, ClientAddress as ClientExternalIP, Param2 as ClientInternalIP,     
    CAST(Param3 as bigint) As KoReceived, CAST(Param4 as bigint) As KoSend,
    CONVERT( float, DATEADD(s, CAST(Param5 as bigint), 0 )) as Temps
    FROM UserLogonEvents 
    WHERE EventType = 200
";


		/// <summary>
		/// Gives the same columns as the SQL Server version. Here Temps is Param5/86400, so 43200
		/// seconds gives 0.5.
		/// </summary>
		private const string SubQueryStatEvoMySQL =
		@"
    SELECT DATE_ADD(EventTime, INTERVAL - CAST(Param5 as SIGNED INTEGER) SECOND ) as DateStart,
	EventTime as DateStop,
	UserDomain, UserAccount as UserName, Param1 as Port,
    ClientName, ClientAddress as ClientExternalIP, Param2 as ClientInternalIP,     
	CAST(Param3 as SIGNED INTEGER) As KoReceived, CAST(Param4 as SIGNED INTEGER) As KoSend,
	Param5/86400 as Temps
	FROM UserLogonEvents 
    WHERE EventType = 200
";

		/// <summary>
		/// Access version: Temps is a date serial from DATEADD on 0, which is likewise counted in
		/// days.
		/// </summary>
		private const string SubQueryStatEvoAccess = 
		@"
    SELECT DATEADD('s', - INT(Param5), EventTime ) as DateStart,
	EventTime as DateStop,
	UserDomain, UserAccount as UserName, Param1 as Port,
    ClientName, ClientAddress as ClientExternalIP, Param2 as ClientInternalIP,     
	INT(Param3) As KoReceived, INT(Param4) As KoSend,
	DATEADD('s', INT(Param5), 0 ) as Temps
	FROM UserLogonEvents 
    WHERE EventType = 200

";

		/// <summary>
		/// NotDetected is treated as SQL Server, and any other unlisted implementation falls to
		/// Access. DisplayBy 0 means day, 1 week with year (week 5 of year Y gives "5 (Y)"), 2
		/// month/year and 3 year. Any other value acts as 0.
		/// </summary>
		private string GetDisplayBy()
		{
			switch (DatabaseImplementation)
			{
				case SqlGenerator.DbImplementation.NotDetected:
				case SqlGenerator.DbImplementation.SQLServer:
					SubQuery = SubQueryStatEvoSQL;
					switch (DisplayBy)
					{
						case 1:
							return " CAST(DATEPART(ww, DerivTable.DateStart) as varchar) + ' (' + CAST(DATEPART(yyyy, DerivTable.DateStart) as varchar) + ')' ";
						case 2:
							return " CAST(DATEPART(m, DerivTable.DateStart) as varchar) + '/' + CAST(DATEPART(yyyy, DerivTable.DateStart) as varchar) ";
						case 3:
							return " DATEPART(yyyy, DerivTable.DateStart) ";
						case 0:
						default:
							// FLOOR on the float form of DateStart drops the time of day, so every
							// session of one day falls into the same bucket.
							return " CONVERT(smalldatetime, FLOOR(CAST(DerivTable.DateStart as float)),101) ";
					}

				case SqlGenerator.DbImplementation.MySQL:
					SubQuery = SubQueryStatEvoMySQL;
					switch (DisplayBy)
					{
						case 1:
							return " CONCAT(CAST(EXTRACT(WEEK FROM DerivTable.DateStart) as CHAR), ' (', CAST(EXTRACT(YEAR FROM DerivTable.DateStart) as CHAR), ')') ";
						case 2:
							return " CONCAT(CAST(EXTRACT(MONTH FROM DerivTable.DateStart) as CHAR), '/', CAST(EXTRACT(YEAR FROM DerivTable.DateStart) as CHAR)) ";
						case 3:
							return " EXTRACT(YEAR FROM DerivTable.DateStart) ";
						case 0:
						default:
							return " DATE(DerivTable.DateStart) ";
					}

				case SqlGenerator.DbImplementation.MsAccess:
				default:
					SubQuery = SubQueryStatEvoAccess;
					switch (DisplayBy)
					{
						case 1:
							return " STR(DATEPART('ww', DerivTable.DateStart)) + ' (' + STR(DATEPART('yyyy', DerivTable.DateStart)) + ')' ";
						case 2:
							return " STR(DATEPART('m', DerivTable.DateStart)) + '/' + STR(DATEPART('yyyy', DerivTable.DateStart)) ";
						case 3:
							return " DATEPART('yyyy', DerivTable.DateStart) ";
						case 0:
						default:
							return " DateValue(INT(DerivTable.DateStart)) ";
					}
			}
		}
		/// <summary>
		/// Only the five filters declared in this class are added here, under this class's section
		/// heading. The wrapper is applied only when at least one of them gave text.
		/// </summary>
		public override string Description
		{
			get
			{
				string SectionDescription = base.Description;

				SectionDescription += DomainName.AddConditionDescription(string.Format("{0}:", Resources.Domain));
				SectionDescription += UserFullName.AddConditionDescription(string.Format("{0}:", Resources.UserFullName));
				SectionDescription += ClientName.AddConditionDescription(string.Format("{0}:", Resources.ClientName));
				SectionDescription += ClientExternalIP.AddConditionDescription(string.Format("{0}:", Resources.ClientExternalIP));
				SectionDescription += ClientInternalIP.AddConditionDescription(string.Format("{0}:", Resources.ClientInternalIP));
				
				if (SectionDescription != string.Empty)
				{
					SectionDescription = RtfHelper.GetSectionDescription(this._SectionName, SectionDescription);
				}
				
				string GroupFilterDescription = string.Empty;
				// The group filter is described only when a mode is set and CanBeGroupFiltered
				// holds, which matches when DataSource actually applies it.
				if (GroupFilterMode != 0 && CanBeGroupFiltered)
				{
					GroupFilterDescription = UserLockConfigBaseEx.GetGroupFilterDescription(new GroupFilterSettings(GroupFilterMode, ServerNameSelected, GroupProtectedSelected, SelectedGroup, SelectedOU));
				}

				return AddEventGlobalDescriptions(SectionDescription + GroupFilterDescription);
			}
		}
	}
}
