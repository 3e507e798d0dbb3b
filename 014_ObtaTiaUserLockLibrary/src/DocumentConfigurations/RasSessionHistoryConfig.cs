/*
 * Defines a report configuration for remote-access session history: it holds filter settings,
 * builds SQL over UserLogonEvents and post-processes the resulting DataSet. The Query getter pairs
 * logon (201) rows with logoff (200) rows by SessionID through a LEFT JOIN, for full or still-open
 * sessions. It can then append, with UNION ALL, a flat query over denied-logon event types.
 * Filters are written once with EventLogon/EventLogoff prefixes, and the prefixes are stripped for
 * the flat part. DataSource applies the protected-group filter and adds a translated LogonInfoText
 * column, and a second small class supplies the per-server sessions node control.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Xml;
using ObtaTia.DocumentConfigurations.DocumentConfigurations;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.Controls;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.RemoteAccessLibrary;
using ObtaTia.RemoteAccessLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.ConfigurationSections;
using ObtaTia.UserLockLibrary.Controls;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    [SrDisplayAttribute("RasSessionHistoryConfig_Title", "UserLockReportsDatabase", -3)]
    public class RasSessionHistoryConfig : RasSessionHistoryConfigBase
    {
        /// <summary>
        /// Template for paired sessions: {0} and {1} are byte-count casts, {2} the
        /// hours/minutes/seconds columns (each ends in a comma, so {3} follows directly), {3} the
        /// length in seconds, {4} the SessionID test and {5} the time condition repeated inside
        /// both subqueries. The doubled {{4}} leaves String.Format as a literal {4} for the
        /// GenerateSimpleQuery call that follows, placed ahead of the SessionID text, which starts
        /// with WHERE or AND.
        /// </summary>
        const String QueryTemplateFull =
@"
SELECT EventLogon.EventType, EventLogon.EventTime as DateStart, EventLogoff.EventTime as DateStop, EventLogon.UserAccount as UserName, EventLogon.UserFullName,
EventLogon.UserDomain, EventLogon.ComputerName as Computer1, EventLogon.ClientName, EventLogon.ClientAddress,
EventLogon.ComputerSession, 
{0}/1024.0/1024.0 as MoReceived,
{1}/1024.0/1024.0 as MoSent, 
{2}
{3} as SessionLengthSeconde,
EventLogoff.Param1 as PortName,
EventLogoff.Param2 as ClientInternalIP,
EventLogon.LogonInfo as LogonInfo

FROM
    (	
	 (SELECT * FROM UserLogonEvents WHERE EventType = 201
      {5}
     )  as EventLogon  
	 LEFT JOIN 
	 (SELECT * FROM UserLogonEvents WHERE EventType = 200
      {5}
     ) as EventLogoff
	 ON  EventLogon.SessionID = EventLogoff.SessionID
	)
{{4}}
{4}
";

        /// <summary>
        /// Flat template for denied logons with the same output columns as the full template, so
        /// both can be joined by UNION ALL. {4} sits at the start and carries UNION ALL when a
        /// session query precedes it, and {5} is the event type list. DateStart and DateStop both
        /// take EventTime because a denied logon has no logoff row.
        /// </summary>
        const String QueryTemplateDenied =
@"
{4}

SELECT EventType, EventTime as DateStart, EventTime as DateStop, UserAccount as UserName, UserFullName,
UserDomain, ComputerName as Computer1, ClientName, ClientAddress,
ComputerSession, 
{0}/1024.0/1024.0 as MoReceived,
{1}/1024.0/1024.0 as MoSent, 
{2}
{3} as SessionLengthSeconde,
Param1 as PortName,
Param2 as ClientInternalIP,
LogonInfo

FROM UserLogonEvents
WHERE EventType IN ({5})
{{4}}
{{3}}
";
        /// <summary>
        /// Options-page filters persisted through RasSessionHistorySection; Query turns each into a
        /// SQL condition and Description into text.
        /// </summary>
        [SerializeProperty(typeof(RasSessionHistorySection))]
        public TypeBoolString DomainName { get; set; }
        [SerializeProperty(typeof(RasSessionHistorySection))]
        public TypeBoolString UserFullName { get; set; }
        [SerializeProperty(typeof(RasSessionHistorySection))]
        public TypeBoolString ClientName { get; set; }
        [SerializeProperty(typeof(RasSessionHistorySection))]
        public TypeBoolString ClientExternalIP { get; set; }
        [SerializeProperty(typeof(RasSessionHistorySection))]
        public TypeBoolString ClientInternalIP { get; set; }
        /// <summary>
        /// Group-filter selections persisted through ProtectedGroupFilterSection and passed
        /// together as one GroupFilterSettings to both DataSource and Description.
        /// </summary>
        [SerializeProperty(typeof(ProtectedGroupFilterSection))]
        public string ServerNameSelected { get; set; }
        [SerializeProperty(typeof(ProtectedGroupFilterSection))]
        public string GroupProtectedSelected { get; set; }
        [SerializeProperty(typeof(ProtectedGroupFilterSection))]
        public string SelectedGroup { get; set; }
        [SerializeProperty(typeof(ProtectedGroupFilterSection))]
        public string SelectedOU { get; set; }

        [DefaultValue(GroupFilterMode.NoGroupFilter)]
        [SerializeProperty(typeof(ProtectedGroupFilterSection))]
        public GroupFilterMode GroupFilterMode { get; set; }

        /// <summary>
        /// Resource titles reused for the settings pages and for the section heading in
        /// Description.
        /// </summary>
        private readonly string _SectionName = Resources.Configuration;
        private readonly string _SectionFilterName = Resources.ProtectedGroupFilter;

        /// <summary>
        /// Creates every TypeBoolString filter up front so Query and Description can call into
        /// them; the two selections start empty while SelectedGroup and SelectedOU stay unset.
        /// </summary>
        public RasSessionHistoryConfig()
        {
            DomainName = new TypeBoolString();
            UserFullName = new TypeBoolString();
            ClientName = new TypeBoolString();
            ClientExternalIP = new TypeBoolString();
            ClientInternalIP = new TypeBoolString();

            ServerNameSelected = "";
            GroupProtectedSelected = "";
            
        }

        /// <summary>
        /// Builds the configuration from the settings of the web console (options, protected group
        /// filter, time, sort/group sections), then makes the PDF export report at once.
        /// </summary>
        public RasSessionHistoryConfig(XmlDocument xmlDocument)
            : this()
        {
            // Read first because the database provider is derived from the connection string.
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
            XmlNode sessions = WebReportXml.Section(xmlDocument, "sessionsSection");
            FullSessions = XmlDataHelper.ReadBool(sessions, "FullSessionCheckBox", true);
            LogonWithoutLogoff = XmlDataHelper.ReadBool(sessions, "LogonWithoutLogoffCheckBox", true);
            // One checkbox drives both denied flags, so this path never selects UserLock and
            // Windows denials separately.
            LogonDeniedByUserLock = LogonDeniedByWindows = XmlDataHelper.ReadBool(sessions, "LogonDeniedCheckBox", true);
            WebReportXml.ReadTime(this, xmlDocument);
            WebReportXml.ReadGroup(this, xmlDocument);
            // Runs last so GetDocument works from the fully loaded settings, including the time
            // and group sections read just above.
            ReportExportPdf = (ObtaTia.DocumentConfigurations.EventReportBase)GetDocument();
        }

        /// <summary>
        /// Order of entries matters: Query indexes this array with EventSortField and maps indexes
        /// 0 to 4 to output columns. Byte counts are cast to float before dividing, so 3145728
        /// bytes gives 3.0 megabytes rather than an integer result.
        /// </summary>
        public override SortGroupField[] SortFields
        {
            get
            {
                return new[]
                           {
                               new SortGroupField(Resources.LogonTime, "EventLogon.EventTime" ),
                               new SortGroupField(Resources.LogoffTime, "EventLogoff.EventTime" ),
                               new SortGroupField(Resources.BytesReceived, String.Format(" {0}/1024.0/1024.0 ", GetSqlCast("EventLogoff.Param3" , "float"))),
                               new SortGroupField(Resources.BytesSent, String.Format(" {0}/1024.0/1024.0 ", GetSqlCast("EventLogoff.Param4" , "float"))),
                               new SortGroupField(Resources.SessionLength, GetSqlCast( "EventLogoff.Param5", "bigint"))
                           };
            }
        }

        /// <summary>
        /// Adds three client columns to the base grouping fields; they use unprefixed output column
        /// names.
        /// </summary>
        public override SortGroupField[] GroupFields
        {
            get
            {
                SortGroupField[] more = new[]
                                            {
                               new SortGroupField(
                                   Resources.
                                       ClientName,
                                   "ClientName"),

                               new SortGroupField(
                                   Resources.
                                       ClientExternalIP,
                                   "ClientAddress"),

                               new SortGroupField(
                                   Resources.
                                       ClientInternalIP,
                                   "ClientInternalIP")
                           };
                return (SortGroupField[])
                       MergeArray(base.GroupFields, more, typeof(SortGroupField));
            }
        }

        /// <summary>
        /// Registers the options page and the group filter page before the pages added by the base
        /// class.
        /// </summary>
        protected override void AddPages()
        {
            base.AddPage("ReportConfig", _SectionName, typeof(RasSessionHistorySection));
            base.AddPage("ProtectedGroupFilterConfig", _SectionFilterName, typeof(ProtectedGroupFilterSection));

            base.AddPages();
        }

        public override void Load(XmlDocument configuration)
        {
            base.Load(configuration);
        }

        protected override string SectionName
        {
            get
            {
                return "RasSessionHistorySection";
            }
        }

        /// <summary>
        /// Applies the group filter on the UserDomain, UserName and ClientName columns, then fills
        /// LogonInfoText from the numeric LogonInfo code of each row.
        /// </summary>
        public override object DataSource
        {
            get
            {
                var zzz = (DataSet) base.DataSource;
                UserLockConfigBaseEx.ApplyGroupFilter(ref zzz, new GroupFilterSettings(GroupFilterMode, ServerNameSelected, GroupProtectedSelected, SelectedGroup, SelectedOU), "UserDomain", "UserName", "ClientName");

                zzz.Tables[0].Columns.Add("LogonInfoText", typeof(string));

                foreach (DataRow r in zzz.Tables[0].Rows)
                {
                    // A NULL LogonInfo converts to an empty string, so such rows are skipped and
                    // their LogonInfoText stays empty.
                    if (!string.IsNullOrWhiteSpace(r["LogonInfo"].ToString()))
                    {                                                
                            // Only the incorrect-logon-hours event type goes through the Windows
                            // reason table; every other type, including UserLock denials, uses the
                            // UserLock reason table.
                            if (Convert.ToInt32(r["EventType"]) == (int) EventType.LogonDeniedIncorrectLogonHours)
                            {                              
                                r["LogonInfoText"] = EnumTranlater.TranslateLogonDeniedWindowsReason(Convert.ToUInt32(r["LogonInfo"]));
                            }
                            else
                            {                                
                                r["LogonInfoText"] = EnumTranlater.TranslateLogonDeniedUserLockReason(Convert.ToUInt32(r["LogonInfo"]));
                            }
                    }
                }                
        
                return zzz;
            }
        }

        /// <summary>
        /// Builds the SQL in stages: shared filters, then the session query, then the denied query
        /// appended with UNION ALL, then the order field, then a final GenerateSimpleQuery pass
        /// whose result is kept in TheFinalQuery.
        /// </summary>
        public override String Query
        {
            get
            {
                String where = String.Empty;

                SqlGenerator.MergeCondition(ref where, AddCondition(ServerName, " EventLogon.ComputerName = {0}"));
                SqlGenerator.MergeCondition(ref where, AddCondition(UserName, " EventLogon.UserAccount = {0}"));
                SqlGenerator.MergeCondition(ref where, AddCondition(UserFullName, " EventLogon.UserFullName = {0}"));
                // The doubled braces survive this format as {0} and {1}, left for AddCondition;
                // the user value is in megabytes and is scaled back to bytes, so 5 becomes
                // 5*1024*1024 compared to Param3.
                SqlGenerator.MergeCondition(ref where, AddCondition(BytesReceived, String.Format(" {0} {{0}} {{1}}*1024*1024", GetSqlCast("EventLogoff.Param3" , "bigint"))));
                SqlGenerator.MergeCondition(ref where, AddCondition(BytesSent, String.Format(" {0} {{0}} {{1}}*1024*1024", GetSqlCast("EventLogoff.Param4" ,  "bigint"))));

                // SessionLength.Value is read as ticks and converted to seconds, e.g. 36000000000
                // ticks yields the condition against 3600.
                if (SessionLength.Enabled)
                    SqlGenerator.MergeCondition(ref where, String.Format(" {0} {1} {2}",
                                                                         GetSqlCast("EventLogoff.Param5", "bigint"),
                                                                         SessionLength.TextOperator,
                                                                         new TimeSpan(SessionLength.Value).
                                                                             TotalSeconds));
   
                SqlGenerator.MergeCondition(ref where, AddCondition(DomainName, " EventLogon.UserDomain = {0}"));
                SqlGenerator.MergeCondition(ref where, AddCondition(ClientName, " EventLogon.ClientName = {0}"));
                SqlGenerator.MergeCondition(ref where, AddCondition(ClientExternalIP, " EventLogon.ClientAddress = {0}"));
                SqlGenerator.MergeCondition(ref where, AddCondition(ClientInternalIP, " EventLogoff.Param2 = {0}"));
                SqlGenerator.MergeCondition(ref where, AddCondition(PortName, " EventLogon.Param1 = {0}"));

                // The denied query reads UserLogonEvents without aliases, so the prefixes are
                // removed, and its template already has WHERE EventType IN (...), so a WHERE in
                // the merged text becomes AND.
                string whereDenied = string.Empty;
                if (!string.IsNullOrEmpty(where))
                {
                    whereDenied = where.Replace("EventLogon.", "").Replace("EventLogoff.", "");
                    if (whereDenied.ToUpper().Contains("WHERE"))
                        whereDenied = whereDenied.Replace("WHERE", "AND");
                }

                string join = String.Empty;
                string successQuery = string.Empty;
                // With neither session flag set, successQuery stays empty and the denied template
                // gets no UNION ALL prefix.
                if (FullSessions || LogonWithoutLogoff)
                {
                    String timeCond = string.Empty;
                    // This time condition is injected as {5} inside both subqueries, which limits
                    // the rows before the join.
                    SqlGenerator.MergeCondition(ref timeCond, GetTimeCondition(-1, 1), " AND ");
                    String join2 = String.Empty;

                    // Logoff time is the lower field and logon time the upper, so time conditions
                    // built from these select sessions that overlap the period rather than ones
                    // contained in it.
                    LowerTimeField = "EventLogoff.EventTime";
                    UpperTimeField = "EventLogon.EventTime";
                    if (BeginLimit == 1 || EndLimit == 1)
                    {
                        // Sessions with no logoff row have a NULL logoff time and would fail a
                        // lower-bound test, so the IS NULL branch keeps them.
                        if (!FullSessions || BeginLimit == 1)
                            SqlGenerator.MergeCondition(ref join2, " ( EventLogoff.EventTime IS NULL ", "");

                        if (FullSessions && !LogonWithoutLogoff)
                            SqlGenerator.MergeCondition(ref where, GetTimeCondition());


                        if (LogonWithoutLogoff)
                        {
                            // With both kinds of session wanted and a lower bound, the test
                            // becomes logoff IS NULL OR logoff after DateTimeBegin, closed by the
                            // parenthesis below.
                            if (FullSessions && BeginLimit == 1)
                                SqlGenerator.MergeCondition(ref join2, String.Format(" EventLogoff.EventTime > {0} ", GetSqlTime(DateTimeBegin)), "", "OR");
                            if (!string.IsNullOrEmpty(join2)) join2 += " ) ";

                            if (EndLimit == 1)
                                SqlGenerator.MergeCondition(ref join2, String.Format(" EventLogon.EventTime < {0} ", GetSqlTime(DateTimeEnd)), String.Empty);
                            // The assembled clause is wrapped in its own parentheses so its OR
                            // cannot bind to the other AND conditions in where.
                            SqlGenerator.MergeCondition(ref where, " ( " + join2 + " ) ");

                        }
                    }
                    

                    // After the LEFT JOIN, a non-NULL logoff SessionID means the session ended;
                    // with both flags set, neither test is added and both kinds are returned.
                    if (FullSessions && !LogonWithoutLogoff)
                        join += String.Format(" {0} EventLogoff.SessionID IS NOT NULL ", String.IsNullOrEmpty(where) ? "WHERE" : "AND");

                    if (!FullSessions && LogonWithoutLogoff)
                        join += String.Format(" {0} EventLogoff.SessionID IS NULL ", String.IsNullOrEmpty(where) ? "WHERE" : "AND");

                    successQuery = String.Format(QueryTemplateFull,
                                                 GetSqlCast("EventLogoff.Param3", "float"),
                                                 GetSqlCast("EventLogoff.Param4" , "float"),
                                                 GetSqlHHMMSS("EventLogoff.Param5"),
                                                 GetSqlCast("EventLogoff.Param5", "bigint"),
                                                 join,
                                                 timeCond);
                    // Fills the remaining placeholders of the session query with the shared
                    // filters before any denied query is appended.
                    successQuery = GenerateSimpleQuery(successQuery, where);
                }
                if (LogonDeniedByUserLock || LogonDeniedByWindows)
                {
                    string types = string.Empty;
                    // Codes are added only for the flags that are set, comma-separated; the
                    // enclosing if guarantees at least one.
                    SqlGenerator.MergeWithSeparator(ref types, LogonDeniedByUserLock ? "204" : "", ", ");
                    SqlGenerator.MergeWithSeparator(ref types, LogonDeniedByWindows ? "210, 211, 212, 213, 220" : "", ", ");
                    // Appending to successQuery puts the UNION ALL keyword between the
                    // already-finished session query and the denied one.
                    successQuery += string.Format(QueryTemplateDenied,
                                                 GetSqlCast("Param3", "float"),
                                                 GetSqlCast("Param4" , "float"),
                                                 GetSqlHHMMSS("Param5"),
                                                 GetSqlCast("Param5", "bigint"),
                                                 string.IsNullOrEmpty(successQuery) ? string.Empty : " UNION ALL ",
                                                 types);
                    WhereAndTimeCondition = " AND ";
                    // Time filtering for the denied part runs on the unprefixed EventTime column,
                    // joined to the filters with AND.
                    successQuery = GenerateSimpleQuery(successQuery, whereDenied, "EventTime");
                }
                OrderClauseField = string.Empty;
                // Without UNION ALL, a denied-only query still sorts on the chosen field, stripped
                // of its alias prefixes; a session-only query gets no order field here.
                if (!successQuery.Contains("UNION ALL"))
                {
                    if (LogonDeniedByUserLock || LogonDeniedByWindows)
                        OrderClauseField = SortFields[EventSortField].FieldName.
                            Replace("EventLogon.", "").Replace("EventLogoff.", "");
                    else
                        OrderClauseField = string.Empty;
                }
                else
                {
                    // A UNION ALL result can be ordered only by its output columns, so each sort
                    // index maps to an alias: e.g. index 2 gives MoReceived. An index outside 0 to
                    // 4 leaves the order field empty.
                    switch (EventSortField)
                    {
                        case 0: // LogonTime
                            OrderClauseField = SortFields[EventSortField].FieldName.Replace("EventLogon.EventTime", "DateStart");
                            break;
                        case 1:
                            OrderClauseField = SortFields[EventSortField].FieldName.Replace("EventLogoff.EventTime", "DateStop");
                            break;
                        case 2:
                            OrderClauseField = "MoReceived";
                            break;
                        case 3:
                            OrderClauseField = "MoSent";
                            break;
                        case 4:
                            OrderClauseField = "SessionLengthSeconde";
                            break;
                    }
                }
                // OrderClauseField is set above, before this final pass over the appended {5}
                // placeholder.
                TheFinalQuery = GenerateSimpleQuery(successQuery + "{5}");
                return TheFinalQuery;                
            }
        }

        /// <summary>
        /// Holds the text most recently returned by Query; only the Query getter writes it.
        /// </summary>
        private String TheFinalQuery = String.Empty;        

        /// <summary>
        /// Returns three columns, each with a trailing comma, in the SQL dialect of the current
        /// database; e.g. 3725 seconds gives 1 hour, 2 minutes and 5 seconds. The default dialect
        /// uses INT and MOD.
        /// </summary>
        private String GetSqlHHMMSS(String field)
        {
            switch (DatabaseImplementation)
            {
                case SqlGenerator.DbImplementation.Oracle:
                    return
                        String.Format(@"FLOOR(TO_NUMBER({0}) / 3600) as heures,
                                        FLOOR((TO_NUMBER({0}) % 3600) / 60) as minutes,
                                        (TO_NUMBER({0}) % 3600) % 60 as secondes,", field);
                case SqlGenerator.DbImplementation.SQLServer:
                    return
                        String.Format(@"CONVERT(int, {0}) / 3600	as heures,
                                        (CONVERT(int, {0}) % 3600) / 60 as minutes,
                                        (CONVERT(int, {0}) % 3600) % 60 as secondes,", field);
                case SqlGenerator.DbImplementation.MySQL:
                    return
                        String.Format(@"{0} DIV 3600 as heures,
                                        (({0} % 3600) DIV 60)	as minutes,
                                        (({0} % 3600) % 60) as secondes,", field);
                default:
                    return
                        String.Format(@"INT({0} / 3600) as heures,
                                        INT(INT({0} MOD 3600) / 60)	as minutes,
                                        ({0} MOD 3600) MOD 60 as secondes,", field);
            }
        }

        /// <summary>
        /// Base description, then one line for each option filter, wrapped under the options
        /// section heading, then the group-filter text, then the event-wide descriptions.
        /// </summary>
        public override string Description
        {
            get
            {
                String text = base.Description;
                
                text += DomainName.AddConditionDescription(string.Format("{0}:",Resources.Domain));
                text += UserFullName.AddConditionDescription(string.Format("{0}:", Resources.UserFullName));
                text += ClientName.AddConditionDescription(string.Format("{0}:", Resources.ClientName));
                text += ClientExternalIP.AddConditionDescription(string.Format("{0}:", Resources.ClientExternalIP));
                text += ClientInternalIP.AddConditionDescription(string.Format("{0}:", Resources.ClientInternalIP));

                if (text != String.Empty) // it's not empty if user selects some settings.
                    text = RtfHelper.GetSectionDescription(_SectionName, text);


                // Built from the same GroupFilterSettings values as in DataSource, so the text
                // matches the filter applied to the rows.
                String resultgrpfilter = UserLockConfigBaseEx.GetGroupFilterDescription(new GroupFilterSettings(GroupFilterMode, ServerNameSelected, GroupProtectedSelected, SelectedGroup, SelectedOU));

                return AddEventGlobalDescriptions(text + resultgrpfilter);
            }
        }
    }

    /// <summary>
    /// Per-server configuration for the sessions view; it adds no settings pages and returns empty
    /// descriptions and footer.
    /// </summary>
    internal class RasSessionsConfig: ServerItemConfigBase
    {
        public RasSessionsConfig(UserLockServer userLockServer)
            : base(userLockServer)
        {            
        }

        /// <summary>
        /// Passes the server taken by the constructor on to the control it creates.
        /// </summary>
        public override NodeControl GetControl()
        {
            return new RasSessionsControl(_UserLockServer);
        }

        protected override void AddPages(){   }

        public override string Description
        {
            get { return ""; }
        }

        public override string DescriptionReportFooter
        {
            get { return ""; }
        }
    }
}
