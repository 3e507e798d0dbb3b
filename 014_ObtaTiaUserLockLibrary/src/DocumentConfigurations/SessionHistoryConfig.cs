/*
 * Builds a session history report over the UserLogonEvents table and computes its summary figures.
 * The Query property fills one shared list of numbered placeholders in up to three SQL templates,
 * joined with UNION ALL: logons paired with logoffs, logoffs with no earlier logon, and denied
 * logons. The placeholders take filter conditions, event type lists and provider-specific SQL.
 * DataSource runs that query and applies the group filter, then marks rows visible or hidden by
 * working hours, removes the hidden ones, translates LogonInfo codes and stores totals in fields.
 * DescriptionReportFooter only reads those fields, so DataSource must be read first. Query also
 * sets _Days and may clear SubSession, both of which are read later in the same DataSource call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Xml;

using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DatabaseHelper;

using ObtaTia.UserLockLibrary.ConfigurationSections;
using ObtaTia.UserLockLibrary.DatabaseHelper;
using ObtaTia.UserLockLibrary.Reports;

using ObtaTia.DocumentConfigurations.DocumentConfigurations;

using ObtaTia.DocumentLibrary.DocumentConfigurations;

using ObtaTia.DocumentConfigurations;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    [SrDisplay("SessionsHistory", "UserLockReportsDatabase", -7)]
    public class SessionHistoryConfig : UserLockConfigBase
    {
        
		/// <summary>
		/// Resource text used both as the title of the settings page in AddPages and as the section
		/// heading in Description.
		/// </summary>
		private readonly String _SectionName = Properties.Resources.Configuration;
        /// <summary>
        /// Set only by the name-based constructor. While it is non-empty, Load skips reading saved
        /// settings, so the user or computer filter built from the name is kept.
        /// </summary>
        private String _Name;
        /// <summary>
        /// Moment used by Query when DisplayActiveSessionsAt is on, to keep only sessions spanning
        /// it. Load reads it from the saved section and falls back to the current time.
        /// </summary>
        private DateTime dateTimeDisplayActiveSessionsAt;
        
        /// <summary>
        /// Template for paired sessions. {0} is the table alias keyword, {1} the join kind, {2} the
        /// logon-side conditions and {3} the LogoffTime and LogoffEventType select from
        /// SelectLogoffEventType. {6} adds the optional SubSessionId match, {7} and {8} are the
        /// logon and logoff event type lists, and {10} is the time condition repeated inside both
        /// subqueries. All three templates are formatted together with one argument list, so each
        /// placeholder number means the same thing in every template.
        /// </summary>
        private const String Query_Session = @"
SELECT  LogonTable.OrderNb, LogonTable.LogonTime, {3}, LogonTable.UserAccount, LogonTable.UserDomain,
	LogonTable.UserFullName, LogonTable.ClientAddress, LogonTable.ComputerName, LogonTable.ClientName, LogonTable.ComputerSession,
	LogonTable.LogonEventType, LogonTable.SessionId, LogonTable.SubSessionId, LogonTable.LogonInfo 
FROM
(
	(SELECT UserLogonEvents.EventTime as OrderNb,
			UserLogonEvents.EventTime as LogonTime, UserLogonEvents.EventType as LogonEventType, 
			UserLogonEvents.UserAccount as UserAccount, UserLogonEvents.UserDomain as UserDomain,
			UserLogonEvents.UserFullName as UserFullName,
			UserLogonEvents.ComputerName as ComputerName, UserLogonEvents.ClientName as ClientName,
			UserLogonEvents.ClientAddress as ClientAddress, UserLogonEvents.ComputerSession as ComputerSession,
			UserLogonEvents.SessionId as SessionId, UserLogonEvents.SubSessionId as SubSessionId, 
            UserLogonEvents.LogonInfo as LogonInfo
	 FROM 	UserLogonEvents WHERE UserLogonEvents.EventType IN ({7})
	 {10}
	 )  {0} LogonTable
	
	{1}

	(SELECT UserLogonEvents.EventTime as LogoffTime, UserLogonEvents.EventType as LogoffEventType, 
			UserLogonEvents.ComputerName as ComputerName, UserLogonEvents.ComputerSession as ComputerSession,
			UserLogonEvents.SessionId as SessionId, UserLogonEvents.SubSessionId as SubSessionId
	 FROM 	UserLogonEvents WHERE UserLogonEvents.EventType IN ({8})
	 {10}
	)  {0} LogoffTable 

	ON 	LogonTable.SessionId = LogoffTable.SessionId
    {6}
	AND LogonTable.ComputerName = LogoffTable.ComputerName
	AND LogonTable.ComputerSession = LogoffTable.ComputerSession 
)
{2}
";

        /// <summary>
        /// Template for logoffs with no matching logon at or before them. The LEFT JOIN leaves
        /// LogonTable.LogonTime null for those rows, and the fixed WHERE keeps only them. LogonTime
        /// is filled with LogoffTime and LogonEventType with -1, which DataSource reads as "starts
        /// at report begin". {4} is placed after the fixed WHERE, so every LogoffWhere fragment
        /// must begin with AND.
        /// </summary>
        private const String Query_LogoffWithoutLogon = @"
SELECT  LogoffTable.OrderNb, LogoffTable.LogoffTime as LogonTime, LogoffTable.LogoffTime, LogoffTable.LogoffEventType, 
LogoffTable.UserAccount, LogoffTable.UserDomain, LogoffTable.UserFullName, LogoffTable.ClientAddress, 
LogoffTable.ComputerName, LogoffTable.ClientName, LogoffTable.ComputerSession, -1 as LogonEventType, 
LogoffTable.SessionId, LogoffTable.SubSessionId, LogoffTable.LogonInfo 
FROM 
( 
	(SELECT UserLogonEvents.EventTime as OrderNb, UserLogonEvents.EventTime as LogoffTime,
			UserLogonEvents.UserAccount as UserAccount, UserLogonEvents.UserDomain as UserDomain,
			UserLogonEvents.UserFullName as UserFullName, UserLogonEvents.ClientAddress as ClientAddress, 
			UserLogonEvents.ComputerName as ComputerName, UserLogonEvents.ClientName as ClientName, 
			UserLogonEvents.ComputerSession as ComputerSession, -1 as LogonEventType, 
			UserLogonEvents.EventType as LogoffEventType, UserLogonEvents.SessionId as SessionId,
			UserLogonEvents.SubSessionId as SubSessionId,
            UserLogonEvents.LogonInfo as LogonInfo

	FROM UserLogonEvents WHERE UserLogonEvents.EventType IN ({8})
	{10}
	) {0} LogoffTable

	LEFT JOIN

	(SELECT UserLogonEvents.EventTime as LogonTime, UserLogonEvents.SessionId as SessionId, UserLogonEvents.SubSessionId as SubSessionId,
			UserLogonEvents.ComputerName as ComputerName, UserLogonEvents.ComputerSession as ComputerSession
	FROM UserLogonEvents WHERE EventType IN ({7})
	{10}
	) {0} LogonTable

	ON LogonTable.SessionId = LogoffTable.SessionId
    {6}
	AND LogonTable.ComputerName = LogoffTable.ComputerName
	AND LogonTable.ComputerSession = LogoffTable.ComputerSession 
	AND LogonTable.LogonTime <= LogoffTable.LogoffTime 
)

WHERE LogonTable.LogonTime IS NULL
{4}
";

        /// <summary>
        /// Template for denied logons: one event per row, with EventTime used as both LogonTime and
        /// LogoffTime and EventType placed in both type columns. {9} is the denied event type list
        /// and {5} the conditions, which also follow a fixed WHERE and so start with AND.
        /// </summary>
        private const String Query_LogonDenied = @"
SELECT  UserLogonEvents.EventTime as OrderNb, UserLogonEvents.EventTime as LogonTime, UserLogonEvents.EventTime as LogoffTime, UserLogonEvents.EventType as LogoffEventType, 
	UserLogonEvents.UserAccount as UserAccount, UserLogonEvents.UserDomain as UserDomain,
	UserLogonEvents.UserFullName as UserFullName, UserLogonEvents.ClientAddress as ClientAddress, 
	UserLogonEvents.ComputerName as ComputerName, UserLogonEvents.ClientName as ClientName, 
	UserLogonEvents.ComputerSession as ComputerSession, UserLogonEvents.EventType as LogonEventType, 
	UserLogonEvents.SessionId as SessionId, 
	UserLogonEvents.SubSessionId as SubSessionId,
    UserLogonEvents.LogonInfo as LogonInfo
 
FROM 	UserLogonEvents
WHERE UserLogonEvents.EventType IN ({9})
{5}
";

        /// <summary>
        /// Exposed by GroupFields. GetDocument indexes it with GroupBy.Value, so the order of
        /// entries is the mapping from the saved group index to a column.
        /// </summary>
        private SortGroupField[] m_SortGroupFields = new SortGroupField[] { 
            new SortGroupField(Properties.Resources.User, "UserAccount", true, null, null, false), 
            new SortGroupField(Properties.Resources.Domain, "UserDomain", true, null, null, false), 
            new SortGroupField(Properties.Resources.Computer, "ComputerName", true, null, null, false),
            new SortGroupField(Properties.Resources.ClientName, "ClientName", true, null, null, false), 
            new SortGroupField(Properties.Resources.ClientExternalIP, "ClientAddress", true, null, null, false)
        };
        /// <summary>
        /// Indexed by DisplaySessions.Value in Description: 0 picks the outside-working-hours
        /// heading and 1 the inside one, matching the two branches of CheckWorkingHours.
        /// </summary>
        String[] DisplaySessionsId = new[] {Properties.Resources.DisplaySessionsOutsideWorkingHours,Properties.Resources.DisplaySessionsInsideWorkingHours};

        /// <summary>
        /// Receives the fully formatted query text in Query, before the ORDER BY step.
        /// </summary>
        String TestQuery;

        /// <summary>
        /// Both values are in days. DataSource sets them and DescriptionReportFooter reads them.
        /// </summary>
        private Double ReportTimeLength, TotalSessionTime;
        /// <summary>
        /// Set by DataSource: the computer count, or NumberOfComputers when that is enabled, and
        /// the number of distinct UserFullName values in the kept rows.
        /// </summary>
        private Int32 ConcernedComputers, ConcernedUsers;
        /// <summary>
        /// Indexed by Convert.ToInt16(WorksationWorkingHoursOnly), so false gives 0 (whole report
        /// time) and true gives 1 (working hours).
        /// </summary>
        String[] DescriptionFooterId = new[] { Properties.Resources.ValuesComputedGlobalReportTime, Properties.Resources.ValuesComputedForWorkingHours };

        /// <summary>
        /// Creates every filter object so that later code can read Enabled and Value without null
        /// checks. All session kinds and all SessionType values are included by default, and
        /// working-hour filtering is off.
        /// </summary>
        public SessionHistoryConfig()
        {
            UserName = new TypeBoolString();
            DomainName = new TypeBoolString();
            ComputerName = new TypeBoolString();
            ClientAddress = new TypeBoolString();
            ClientName = new TypeBoolString();
            DisplaySessions = new TypeBool<int>();
            NumberOfComputers = new TypeBool<int>();
            SessionTypeHistory = SessionType.All;

            FullSessions = true;
            LogonWithoutLogoff = true;
            LogoffWithoutLogon = true;
            LogonDeniedUserLock = true;
            LogonDeniedWindows = true;
            SubSession = true;
            DisplayActiveSessionsAt = false;
            WorksationWorkingHoursOnly = false;
            ServerNameSelected = "";
            GroupProtectedSelected = "";
        }

        /// <summary>
        /// Builds the configuration from the settings of the web console (sessions, options, protected
        /// group filter, time, sort/group sections), then makes the PDF export report at once.
        /// </summary>
        public SessionHistoryConfig(XmlDocument xmlDocument)
            : this(WebReportXml.ConnectionString(xmlDocument))
        {
            ServerNameSelected = WebReportXml.ServerName(xmlDocument);
            GroupProtectedSelected = WebReportXml.ProtectedGroup(xmlDocument);
            XmlNode sessions = WebReportXml.Section(xmlDocument, "sessionsSection");
            FullSessions = XmlDataHelper.ReadBool(sessions, "FullSessionCheckBox", true);
            LogonWithoutLogoff = XmlDataHelper.ReadBool(sessions, "LogonWithoutLogoffCheckBox", true);
            LogoffWithoutLogon = XmlDataHelper.ReadBool(sessions, "LogoffWithoutLogonCheckBox", true);
            LogonDeniedUserLock = XmlDataHelper.ReadBool(sessions, "LogonDeniedUserLockCheckBox", true);
            LogonDeniedWindows = XmlDataHelper.ReadBool(sessions, "LogonDeniedWindowsCheckBox", true);
            SubSession = XmlDataHelper.ReadBool(sessions, "SubSessionCheckBox", true);
            SessionTypeHistory = WebReportXml.SessionTypes(sessions, "SessionTypesEditControl1", SessionType.All);
            XmlNode options = WebReportXml.Section(xmlDocument, "optionsSection");
            UserName = WebReportXml.Filter(options, "UserName");
            DomainName = WebReportXml.Filter(options, "DomainName");
            ComputerName = WebReportXml.Filter(options, "ComputerName");
            ClientAddress = WebReportXml.Filter(options, "ClientAdress");
            ClientName = WebReportXml.Filter(options, "ClientName");
            // Time and group settings are read into this instance before GetDocument, so the PDF
            // report is built with them.
            WebReportXml.ReadTime(this, xmlDocument);
            WebReportXml.ReadGroup(this, xmlDocument);
            ReportExportPdf = (ObtaTia.DocumentConfigurations.EventReportBase)GetDocument();
        }


        public SessionHistoryConfig(String connectionString)
            : this()
        {
            // The provider derived here is passed to QueryUserLock when DataSource runs the query.
            m_ConnectionString = connectionString;
            m_DatabaseProvider = GetDatabaseProvider(m_ConnectionString);
        }

        public SessionHistoryConfig(String connectionString, String name, Boolean compterName)
            : this()
        {
            _Name = name;
            if (compterName)
            {
                ComputerName.Value = _Name;
                ComputerName.Enabled = true;
            }
            else
            {
                if (_Name.Contains("\\"))
                {
                    var splitValues = _Name.Split(new Char[] { '\\' });
                    DomainName.Value = splitValues[0];
                    DomainName.Enabled = true;
                    _Name = splitValues[1];
                }

                UserName.Value = _Name;
                UserName.Enabled = true;
            }

            m_ConnectionString = connectionString;
            m_DatabaseProvider = GetDatabaseProvider(m_ConnectionString);
            // The report window starts 30 days before the moment of construction. Because _Name is
            // set, Load will not replace these settings.
            SortOrder = 1;
            BeginMode = BeginTimeMode.Date;
            DateTimeBegin = DateTime.Now.AddDays(-30);
        }

        /// <summary>
        /// The five TypeBoolString filters each hold a Value and an Enabled flag. Query turns the
        /// enabled ones into conditions on LogonTable, LogoffTable and UserLogonEvents, and
        /// Description lists them.
        /// </summary>
        [SerializeProperty(typeof(SessionHistorySection))]
        public TypeBoolString UserName { set; get; }

        [SerializeProperty(typeof(SessionHistorySection))]
        public TypeBoolString DomainName { set; get; }

        [SerializeProperty(typeof(SessionHistorySection))]
        public TypeBoolString ComputerName { set; get; }

        [SerializeProperty(typeof(SessionHistorySection))]
        public TypeBoolString ClientAddress { set; get; }

        [SerializeProperty(typeof(SessionHistorySection))]
        public TypeBoolString ClientName { set; get; }

        /// <summary>
        /// FullSessions and LogonWithoutLogoff select the paired template, which uses an INNER JOIN
        /// when only FullSessions is set. LogoffWithoutLogon adds the second template, and the two
        /// denied flags add the third and choose which denied codes are listed.
        /// </summary>
        [SerializeProperty(typeof(SessionHistorySection))]
        [DefaultValue(true)]     
        public Boolean FullSessions { set; get; }

        [SerializeProperty(typeof(SessionHistorySection))]
        [DefaultValue(true)]     
        public Boolean LogonWithoutLogoff { set; get; }

        [SerializeProperty(typeof(SessionHistorySection))]
        [DefaultValue(true)]     
        public Boolean LogoffWithoutLogon { set; get; }

        [SerializeProperty(typeof(SessionHistorySection))]
        [DefaultValue(true)]     
        public Boolean LogonDeniedUserLock { set; get; }

        [SerializeProperty(typeof(SessionHistorySection))]
        [DefaultValue(true)]     
        public Boolean LogonDeniedWindows { set; get; }

        /// <summary>
        /// When true, the logon and logoff lists gain the 3, 5 and 2, 6 codes, and logons must
        /// match logoffs on SubSessionId. Query sets it to false when SessionTypeHistory has
        /// neither the Terminal nor the Workstation bit, and that change stays on the instance.
        /// </summary>
        [SerializeProperty(typeof(SessionHistorySection))]
        [DefaultValue(true)]     
        public Boolean SubSession { set; get; }

        /// <summary>
        /// Limits sessions to those active at dateTimeDisplayActiveSessionsAt, and leaves out the
        /// denied template entirely.
        /// </summary>
        [SerializeProperty(typeof(SessionHistorySection))]
        [DefaultValue(false)]     
        public Boolean DisplayActiveSessionsAt { set; get; }

        /// <summary>
        /// When true, report length and session time count only the overlap with the weekday
        /// BeginTime–EndTime windows, and the footer uses the working-hours heading.
        /// </summary>
        [SerializeProperty(typeof(SessionHistorySection))]
        [DefaultValue(false)]     
        public Boolean WorksationWorkingHoursOnly { set; get; }
        /// <summary>
        /// When enabled, its Value replaces the count of distinct computer names in the footer
        /// figures.
        /// </summary>
        [SerializeProperty(typeof(SessionHistorySection))]
        [DefaultValue(1)]     
        public TypeBool<int> NumberOfComputers { set; get; }
        /// <summary>
        /// Enabled turns on per-row filtering in CheckWorkingHours. Value 0 hides sessions that
        /// fall inside working hours; any other value keeps only sessions that touch them.
        /// </summary>
        [SerializeIndexProperty(typeof(SessionHistorySection))]
        public TypeBool<int> DisplaySessions { set; get; }
        /// <summary>
        /// BeginTime and EndTime are tick counts read as TimeSpan, and only their hours, minutes
        /// and seconds are applied to each day. For example, 09:00 is 9 × 36,000,000,000 =
        /// 324,000,000,000 ticks.
        /// </summary>
        [SerializeProperty(typeof(SessionHistorySection))]
        public Int64 BeginTime { set; get; }
        [SerializeProperty(typeof(SessionHistorySection))]
        public Int64 EndTime { set; get; }
        /// <summary>
        /// Weekday flags. Query and GetTimSessionWorkingHours combine them into a bit mask with
        /// Sunday = 1, Monday = 2, … Saturday = 64.
        /// </summary>
        [SerializeProperty(typeof(SessionHistorySection))]
        [DefaultValue(false)]     
        public Boolean Monday { set; get; }
        [SerializeProperty(typeof(SessionHistorySection))]
        [DefaultValue(false)]     
        public Boolean Tuesday { set; get; }
        [SerializeProperty(typeof(SessionHistorySection))]
        [DefaultValue(false)]     
        public Boolean Wednesday { set; get; }
        [SerializeProperty(typeof(SessionHistorySection))]
        [DefaultValue(false)]     
        public Boolean Thursday { set; get; }
        [SerializeProperty(typeof(SessionHistorySection))]
        [DefaultValue(false)]     
        public Boolean Friday { set; get; }
        [SerializeProperty(typeof(SessionHistorySection))]
        [DefaultValue(false)]     
        public Boolean Saturday { set; get; }
        [SerializeProperty(typeof(SessionHistorySection))]
        [DefaultValue(false)]     
        public Boolean Sunday { set; get; }
        /// <summary>
        /// Weekday bit mask rebuilt on every read of Query, and 0 unless DisplaySessions or
        /// working-hours mode is on. For example, Saturday and Sunday give 64 + 1 = 65.
        /// CheckWorkingHours reads it, and that works because DataSource reads Query before its row
        /// loop.
        /// </summary>
        [SerializeProperty(typeof(SessionHistorySection))]
        [DefaultValue(0)]     
        public Int32 _Days { set; get; }
        /// <summary>
        /// Flags value. Query matches it against each SessionType by name to build the event type
        /// lists, and FilterInteractiveSessions uses it to tell terminal from workstation sessions.
        /// </summary>
        [SerializeProperty(typeof(SessionHistorySection))]
        [DefaultValue(SessionType.All)]     
        public SessionType SessionTypeHistory { set; get; }
        public override SortGroupField[] GroupFields
        {
            get { return m_SortGroupFields; }
        }

        protected override void AddPages()
        {
            // Adds the session history settings page ahead of the pages the base class adds.
            base.AddPage("ReportConfig", _SectionName, typeof(SessionHistorySection));
            base.AddPages();
        }

        /// <summary>
        /// Skipped entirely when _Name is set, so a report created for a named user or computer
        /// keeps its constructor filters instead of the saved ones.
        /// </summary>
        public override void Load(XmlDocument configuration)
        {
            if (String.IsNullOrEmpty(_Name))
            {
                base.Load(configuration);
                var sec = GetSection(@"Configuration/SessionHistorySection");
                dateTimeDisplayActiveSessionsAt = sec.ReadDateTime("dateTimeDisplayActiveSessionsAt/DateTime", DateTime.Now);
            }
        }

        /// <summary>
        /// A new array is built on each read. EventSortField indexes it (0 = LogonTime, 1 =
        /// LogoffTime) to give the ORDER BY column when the query is a union.
        /// </summary>
        public override SortGroupField[] SortFields
        {
            get
            {
                return new[] {
                    new SortGroupField(Properties.Resources.LogonTime, "LogonTime"),
                    new SortGroupField(Properties.Resources.LogoffTime, "LogoffTime")};
            }
        }

        /// <summary>
        /// Writes 0 or 1 into the row's Visible column. Each day's window is rebuilt on the logon
        /// date and again on the logoff date. In both branches the weekday of the logoff decides
        /// which bit of _Days is tested. Dividing by the bit value only scales the test to 0 or 1.
        /// </summary>
        public void CheckWorkingHours(DataRow Row)
        {
            // Hors des horaires de travail
            if (DisplaySessions.Value == 0)
            {
                TimeSpan FromBegin = new TimeSpan(BeginTime);
                TimeSpan FromEnd = new TimeSpan(EndTime);
                DateTime DtLogon = (DateTime)Row["LogonTime"];
                DateTime DtLogoff = (DateTime)Row["LogoffTime"];
                DateTime SysBegin = new DateTime(DtLogon.Year, DtLogon.Month, DtLogon.Day, FromBegin.Hours, FromBegin.Minutes, FromBegin.Seconds);
                DateTime SysEnd = new DateTime(DtLogon.Year, DtLogon.Month, DtLogon.Day, FromEnd.Hours, FromEnd.Minutes, FromEnd.Seconds);
                DateTime RealBegin = new DateTime(DtLogoff.Year, DtLogoff.Month, DtLogoff.Day, FromBegin.Hours, FromBegin.Minutes, FromBegin.Seconds);
                DateTime RealEnd = new DateTime(DtLogoff.Year, DtLogoff.Month, DtLogoff.Day, FromEnd.Hours, FromEnd.Minutes, FromEnd.Seconds);

                // Outside-hours mode: a row is hidden only when logon and logoff both fall
                // strictly inside the window on their own days and the logoff weekday is selected.
                // With a 08:00–18:00 window and _Days = 2, Monday 09:00–17:00 gives Visible 0,
                // while Monday 07:00–17:00 gives 1.
                if ((SysBegin < DtLogon && DtLogon < SysEnd) && (RealBegin < DtLogoff && DtLogoff < RealEnd))
                {
                    switch (DtLogoff.DayOfWeek)
                    {
                        case DayOfWeek.Sunday:
                            Row["Visible"] = (_Days & 1) != 0 ? 0 : 1;
                            break;
                        case DayOfWeek.Monday:
                            Row["Visible"] = (_Days & 2) / 2 != 0 ? 0 : 1;
                            break;
                        case DayOfWeek.Tuesday:
                            Row["Visible"] = (_Days & 4) / 4 != 0 ? 0 : 1;
                            break;
                        case DayOfWeek.Wednesday:
                            Row["Visible"] = (_Days & 8) / 8 != 0 ? 0 : 1;
                            break;
                        case DayOfWeek.Thursday:
                            Row["Visible"] = (_Days & 16) / 16 != 0 ? 0 : 1;
                            break;
                        case DayOfWeek.Friday:
                            Row["Visible"] = (_Days & 32) / 32 != 0 ? 0 : 1;
                            break;
                        case DayOfWeek.Saturday:
                            Row["Visible"] = (_Days & 64) / 64 != 0 ? 0 : 1;
                            break;
                    }
                }
                else
                {
                    Row["Visible"] = 1;
                }
            }
            // Dans les horaires de travail
            else
            {
                TimeSpan FromBegin = new TimeSpan(BeginTime);
                TimeSpan FromEnd = new TimeSpan(EndTime);
                DateTime DtLogon = (DateTime)Row["LogonTime"];
                DateTime DtLogoff = (DateTime)Row["LogoffTime"];
                DateTime SysBegin = new DateTime(DtLogon.Year, DtLogon.Month, DtLogon.Day, FromBegin.Hours, FromBegin.Minutes, FromBegin.Seconds);
                DateTime SysEnd = new DateTime(DtLogon.Year, DtLogon.Month, DtLogon.Day, FromEnd.Hours, FromEnd.Minutes, FromEnd.Seconds);
                DateTime RealBegin = new DateTime(DtLogoff.Year, DtLogoff.Month, DtLogoff.Day, FromBegin.Hours, FromBegin.Minutes, FromBegin.Seconds);
                DateTime RealEnd = new DateTime(DtLogoff.Year, DtLogoff.Month, DtLogoff.Day, FromEnd.Hours, FromEnd.Minutes, FromEnd.Seconds);
                // Inside-hours mode: the session is intersected with the window on the logon day
                // and on the logoff day.
                DateTime[] Intersection1 = UserLockFieldTranslator.Intersection(SysBegin, SysEnd, DtLogon, DtLogoff);
                DateTime[] Intersection2 = UserLockFieldTranslator.Intersection(RealBegin, RealEnd, DtLogon, DtLogoff);

                // The row stays visible only when the checked intersection entries all differ from
                // DateTime.MinValue and the logoff weekday is selected. Otherwise it gets Visible
                // 0.
                if (Intersection1[0] != DateTime.MinValue && Intersection1[1] != DateTime.MinValue && Intersection2[0] != DateTime.MinValue && Intersection1[1] != DateTime.MinValue)
                {
                    switch (DtLogoff.DayOfWeek)
                    {
                        case DayOfWeek.Sunday:
                            Row["Visible"] = ((_Days & 1) == 0) ? 0 : 1;
                            break;
                        case DayOfWeek.Monday:
                            Row["Visible"] = ((_Days & 2) / 2 == 0) ? 0 : 1;
                            break;
                        case DayOfWeek.Tuesday:
                            Row["Visible"] = ((_Days & 4) / 4 == 0) ? 0 : 1;
                            break;
                        case DayOfWeek.Wednesday:
                            Row["Visible"] = ((_Days & 8) / 8 == 0) ? 0 : 1;
                            break;
                        case DayOfWeek.Thursday:
                            Row["Visible"] = ((_Days & 16) / 16 == 0) ? 0 : 1;
                            break;
                        case DayOfWeek.Friday:
                            Row["Visible"] = ((_Days & 32) / 32 == 0) ? 0 : 1;
                            break;
                        case DayOfWeek.Saturday:
                            Row["Visible"] = ((_Days & 64) / 64 == 0) ? 0 : 1;
                            break;
                    }
                }
                else
                {
                    Row["Visible"] = 0;
                }
            }
        }

        public override Object DataSource
        {
            get
            {
                // Reading Query here also sets _Days and may reset SubSession, which the steps
                // below depend on.
                DataSet Source = new DatabaseHelper.QueryUserLock(GetConnectionStringWithPassword(), m_DatabaseProvider, Query);
                // Filters rows by the selected protected group, matching on domain, account and
                // computer columns.
                ApplyGroupFilter(ref Source, "UserDomain", "UserAccount", "ComputerName");
                // Every row starts visible. Only the working-hours check below can hide rows, and
                // it runs only when DisplaySessions is enabled.
                DataColumn VisibleColumn = Source.Tables[0].Columns.Add("Visible", typeof(int));

                foreach (DataRow Row in Source.Tables[0].Rows)
                {
                    Row[VisibleColumn.Ordinal] = 1;
                }

                if (DisplaySessions.Enabled)
                {
                    foreach (DataRow Row in Source.Tables[0].Rows)
                    {
                        CheckWorkingHours(Row);
                    }
                }

                // The totals are reset because the property can be read more than once on the same
                // instance.
                ReportTimeLength = 0;
                TotalSessionTime = 0;
                ConcernedComputers = 0;
                ConcernedUsers = 0;
                DateTime[] InterDates;

                // InterDates holds the report span. Both entries stay DateTime.MinValue when there
                // are no rows. The span is taken before hidden rows are removed, so hidden rows
                // still count toward it.
                GetTimeIntervalle(Source, out InterDates);

                // In working-hours mode the report length is the sum of the weekday window
                // overlaps within the span. Otherwise it is the plain span in days.
                if (WorksationWorkingHoursOnly)
                {
                    ReportTimeLength = GetTimSessionWorkingHours(InterDates[0], InterDates[1]);
                }
                else
                {
                    ReportTimeLength = GetTimeIntervalle(Source);
                }

                SortedList<string, Boolean> SLComputerNames = new SortedList<string, Boolean>();
                SortedList<string, Boolean> SLUserFullNames = new SortedList<string, Boolean>();
                List<DataRow> RowsToRemove = new List<DataRow>();

                // Rows are collected first and removed afterwards, because removing rows from the
                // collection inside its own foreach would break the enumeration.
                foreach (DataRow Row in Source.Tables[0].Rows)
                {
                    if ((Int32)Row["Visible"] == 0)
                        RowsToRemove.Add(Row);
                }

                foreach (DataRow ToRemove in RowsToRemove)
                {
                    Source.Tables[0].Rows.Remove(ToRemove);
                }

                Source.Tables[0].Columns.Add("LogonInfoText", typeof(String));

                foreach (DataRow Row in Source.Tables[0].Rows)
                {
                    if (!String.IsNullOrWhiteSpace(Row["LogonInfo"].ToString()))
                    {
                        // Codes 20, 120, 220 and 420 use the Windows denial reason translation.
                        // Any other event type with LogonInfo uses the UserLock reason
                        // translation.
                        switch (Convert.ToInt32(Row["LogonEventType"]))
                        {
                            case 20:
                            case 120:
                            case 220:
                            case 420:
                                Row["LogonInfoText"] = EnumTranlater.TranslateLogonDeniedWindowsReason(Convert.ToUInt32(Row["LogonInfo"]));
                                break;

                            default:
                                Row["LogonInfoText"] = EnumTranlater.TranslateLogonDeniedUserLockReason(Convert.ToUInt32(Row["LogonInfo"]));
                                break;
                        }
                    }

                    // The SortedList is used only as a set of distinct names. Rows of every kind,
                    // including denied ones, add to these counts.
                    SLComputerNames[Row["ComputerName"].ToString()] = true;
                    SLUserFullNames[Row["UserFullName"].ToString()] = true;

                    // Rows whose LogoffEventType is 4, 10, 11 or 12 add no session time. The
                    // denied template puts its event type in this column, so these codes appear in
                    // the denied lists.
                    if (!Row["LogoffEventType"].Equals(4) && !Row["LogoffEventType"].Equals(10) && !Row["LogoffEventType"].Equals(11) && !Row["LogoffEventType"].Equals(12) && Convert.ToInt16(Row["Visible"]) == 1)
                    {
                        if (!WorksationWorkingHoursOnly)
                        {
                            TimeSpan LogonTime, LogoffTime;

                            // The start is clamped to the report begin when a begin limit is set
                            // and the logon is earlier, or when the row is a logoff without logon
                            // (LogonEventType -1). For example, a logon on the 30th at 22:00 with
                            // a begin limit on the 1st at 00:00 counts from the 1st.
                            if (((BeginLimit == 1) && ((DateTime)Row["LogonTime"] < InterDates[0])) || (Row["LogonEventType"].Equals(-1)))
                            {
                                LogonTime = new TimeSpan(InterDates[0].Ticks);
                            }
                            else
                            {
                                DateTime dateTime = (DateTime)Row["LogonTime"];
                                LogonTime = new TimeSpan(dateTime.Ticks);
                            }

                            // The end is clamped to the report end when an end limit is set and
                            // the logoff is later, or when no logoff was found (LogoffEventType -1
                            // from SelectLogoffEventType).
                            if (((EndLimit == 1) && ((DateTime)Row["LogoffTime"] > InterDates[1])) || (Row["LogoffEventType"].Equals(-1)))
                            {
                                LogoffTime = new TimeSpan(InterDates[1].Ticks);
                            }
                            else
                            {
                                LogoffTime = new TimeSpan(((DateTime)Row["LogoffTime"]).Ticks);
                            }

                            // Ticks are turned into day counts before subtracting. For example,
                            // 09:00 to 17:30 adds 8.5 / 24 ≈ 0.354 days.
                            TotalSessionTime += LogoffTime.TotalDays - LogonTime.TotalDays;
                        }
                        else
                        {
                            // The same -1 substitutions apply here, but only the overlap with the
                            // selected weekday windows is added.
                            TotalSessionTime += GetTimSessionWorkingHours(Row["LogonEventType"].Equals(-1) ? InterDates[0] : (DateTime)Row["LogonTime"],
                                                 Row["LogoffEventType"].Equals(-1) ? InterDates[1] : (DateTime)Row["LogoffTime"]);
                        }
                    }
                }

                ConcernedComputers = NumberOfComputers.Enabled ? NumberOfComputers.Value : SLComputerNames.Count;
                ConcernedUsers = SLUserFullNames.Count;

                return Source;
            }
        }

        public override String DescriptionReportFooter
        {
            get
            {
                // Every figure comes from the fields set by the last DataSource read. For example,
                // a report length of 7 days, 2 computers and 3.5 session days give a computer time
                // of 14 days, an average of 1.75 days (42:00:00) and a usage of round(350 / 14) =
                // 25%.
                String SectionDescription = RtfHelper.GetBoolSectionDescription(String.Format("{0}:", Properties.Resources.ReportTimeLength), TransformStringToTime(ReportTimeLength));
                SectionDescription += RtfHelper.GetBoolSectionDescription(String.Format("{0}:", Properties.Resources.ConcernedComputers), Convert.ToString(ConcernedComputers));
                SectionDescription += RtfHelper.GetBoolSectionDescription(String.Format("{0}:", Properties.Resources.TotalSessionTime), TransformStringToTime(TotalSessionTime));
                SectionDescription += RtfHelper.GetBoolSectionDescription(String.Format("{0}:", Properties.Resources.TotalComputerTime), TransformStringToTime(ReportTimeLength * ConcernedComputers));
                // The averages return 0, shown as " -- ", when either the total or the divisor is
                // zero.
                SectionDescription += RtfHelper.GetBoolSectionDescription(String.Format("{0}:", Properties.Resources.AverageComputerTime), TransformStringToTime(
                        (TotalSessionTime == 0 || ConcernedComputers == 0) ? 0 : TotalSessionTime / ConcernedComputers));
                SectionDescription += RtfHelper.GetBoolSectionDescription(String.Format("{0}:", Properties.Resources.WorkstationUsage), Convert.ToString(
                        (TotalSessionTime == 0 || ConcernedComputers == 0) ? 0 : Math.Round((TotalSessionTime * 100) / (ReportTimeLength * ConcernedComputers))) + "%");
                SectionDescription += RtfHelper.GetBoolSectionDescription(String.Format("{0}:", Properties.Resources.ConcernedUsers), Convert.ToString(ConcernedUsers));
                SectionDescription += RtfHelper.GetBoolSectionDescription(String.Format("{0}:", Properties.Resources.AverageTimePerUser), TransformStringToTime(
                     (TotalSessionTime == 0 || ConcernedUsers == 0) ? 0 : TotalSessionTime / ConcernedUsers));

                // The heading depends on the working-hours flag, so the reader can tell which
                // basis the figures use.
                if (SectionDescription != String.Empty)
                    SectionDescription = RtfHelper.GetSectionDescription(DescriptionFooterId[Convert.ToInt16(WorksationWorkingHoursOnly)], SectionDescription);

                if (!String.IsNullOrEmpty(SectionDescription))
                {
                    return RtfHelper.GetFormatGlobalDescription(SectionDescription);
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// Returns " -- " for exactly zero. Otherwise it returns total hours (not capped at 24),
        /// minutes and seconds, each padded to two digits. For example, 1.75 days gives "42:00:00"
        /// and 0.0625 days gives "01:30:00".
        /// </summary>
        private String TransformStringToTime(Double timeTotalDays)
        {
            if (timeTotalDays == 0)
                return " -- ";

            TimeSpan FromBegin = TimeSpan.FromDays(timeTotalDays);
            return String.Format("{0}:{1}:{2}",
                                 ((int)FromBegin.TotalHours < 10 ? "0" : String.Empty) + (Convert.ToString((int)FromBegin.TotalHours)),
                                 (FromBegin.Minutes < 10 ? "0" : String.Empty) + (FromBegin.Minutes.ToString()),
                                 (FromBegin.Seconds < 10 ? "0" : String.Empty) + (FromBegin.Seconds.ToString()));
        }

        public override Object GetDocument()
        {
            SessionHistoryReport Report = new SessionHistoryReport();

            // The group column comes from GroupFields at the index GroupBy.Value, or no grouping
            // when GroupBy is disabled.
            Report.GroupField = GroupBy.Enabled ? GroupFields[GroupBy.Value].FieldName : String.Empty;
            Report.MinTimeField = "LogonTime";
            Report.MaxTimeField = "LogoffTime";

            PrepareEventReport(Report);

            return Report;
        }

        /// <summary>
        /// Fills placeholder {3}. When no logoff joins, LogoffTime falls back to LogonTime and
        /// LogoffEventType to -1. DataSource treats -1 as a session still open at the report end.
        /// Each branch uses its provider's null function. The default branch returns the raw
        /// columns, so they may be null.
        /// </summary>
        String SelectLogoffEventType()
        {
            switch (this.DatabaseImplementation)
            {
                case SqlGenerator.DbImplementation.SQLServer:
                case SqlGenerator.DbImplementation.Oracle:
                    return @" ISNULL(LogoffTable.LogoffTime, LogonTable.LogonTime) as LogoffTime, 
                              ISNULL(LogoffTable.LogoffEventType, -1) as LogoffEventType ";

                case SqlGenerator.DbImplementation.MsAccess:
                    return @" IIF(ISNULL(LogoffTable.LogoffTime), LogonTable.LogonTime, LogoffTable.LogoffTime) as LogoffTime,
                              IIF(ISNULL(LogoffTable.LogoffEventType), -1, LogoffTable.LogoffEventType) as LogoffEventType ";

                case SqlGenerator.DbImplementation.MySQL:
                    return @" IFNULL(LogoffTable.LogoffTime, LogonTable.LogonTime) as LogoffTime, 
                              IFNULL(LogoffTable.LogoffEventType, -1) as LogoffEventType ";

                default:
                    return @" LogoffTable.LogoffTime, LogoffTable.LogoffEventType ";
            }
        }

        /// <summary>
        /// Span of the report in days, or 0 when the table has no rows.
        /// </summary>
        private Double GetTimeIntervalle(DataSet dataSet)
        {
            if (dataSet.Tables[0].Rows.Count == 0 || dataSet == null)
                return 0;

            DateTime[] InterDates;
            GetTimeIntervalle(dataSet, out InterDates);
            return (InterDates[1] - InterDates[0]).TotalDays;
        }

        /// <summary>
        /// The entries stay DateTime.MinValue when there are no rows. A begin or end limit set to 1
        /// uses the configured date. Otherwise the earliest LogonTime or latest LogoffTime is used,
        /// from a Select with an empty filter that returns all rows sorted. If reading that first
        /// value throws, the other time column is used instead.
        /// </summary>
        private void GetTimeIntervalle(DataSet dataSet, out DateTime[] interDate)
        {
            interDate = new DateTime[2];

            if (dataSet.Tables[0].Rows.Count == 0)
                return;

            if (BeginLimit == 1)
                interDate[0] = DateTimeBegin;
            else
            {
                try { interDate[0] = (DateTime)dataSet.Tables[0].Select("", "LogonTime ASC")[0]["LogonTime"]; }
                catch { interDate[0] = (DateTime)dataSet.Tables[0].Select("", "LogoffTime ASC")[0]["LogoffTime"]; }
            }

            if (EndLimit == 1)
                interDate[1] = DateTimeEnd;
            else
            {
                try { interDate[1] = (DateTime)dataSet.Tables[0].Select("", "LogoffTime DESC")[0]["LogoffTime"]; }
                catch { interDate[1] = (DateTime)dataSet.Tables[0].Select("", "LogonTime DESC")[0]["LogonTime"]; }
            }
        }

        /// <summary>
        /// Sums, in days, the overlap between [MinDate, MaxDate] and each selected weekday's
        /// BeginTime–EndTime window. The loop steps one day at a time from midnight of MinDate's
        /// day, so the day of MaxDate is also visited.
        /// </summary>
        private Double GetTimSessionWorkingHours(DateTime MinDate, DateTime MaxDate)
        {
            Double totalTime = 0;
            Boolean TimetableBoolean = false;

            // The same weekday bit layout as _Days, rebuilt here from the day flags so this method
            // does not depend on Query having run.
            UInt32 _DaysFinal = Convert.ToUInt32(Sunday ? 1 : 0) + Convert.ToUInt32(Monday ? 2 : 0) + Convert.ToUInt32(Tuesday ? 4 : 0) +
                                Convert.ToUInt32(Wednesday ? 8 : 0) + Convert.ToUInt32(Thursday ? 16 : 0) + Convert.ToUInt32(Friday ? 32 : 0) +
                                Convert.ToUInt32(Saturday ? 64 : 0);

            // Each of the seven cases sets TimetableBoolean, so no day keeps the previous day's
            // value. For example, with MinDate Monday 10:00, MaxDate Tuesday 12:00, a 08:00–18:00
            // window and both days selected, Monday adds 8 hours and Tuesday 4, giving 0.5 days.
            for (DateTime i = MinDate.Date; i <= MaxDate; i = i.AddDays(1))
            {
                switch (i.DayOfWeek)
                {
                    case DayOfWeek.Sunday:
                        TimetableBoolean = ((_DaysFinal & 1) == 0) ? false : true; break;
                    case DayOfWeek.Monday:
                        TimetableBoolean = ((_DaysFinal & 2) / 2 == 0) ? false : true; break;
                    case DayOfWeek.Tuesday:
                        TimetableBoolean = ((_DaysFinal & 4) / 4 == 0) ? false : true; break;
                    case DayOfWeek.Wednesday:
                        TimetableBoolean = ((_DaysFinal & 8) / 8 == 0) ? false : true; break;
                    case DayOfWeek.Thursday:
                        TimetableBoolean = ((_DaysFinal & 16) / 16 == 0) ? false : true; break;
                    case DayOfWeek.Friday:
                        TimetableBoolean = ((_DaysFinal & 32) / 32 == 0) ? false : true; break;
                    case DayOfWeek.Saturday:
                        TimetableBoolean = ((_DaysFinal & 64) / 64 == 0) ? false : true; break;
                }

                if (TimetableBoolean)
                {
                    TimeSpan FromBegin = new TimeSpan(BeginTime);
                    TimeSpan FromEnd = new TimeSpan(EndTime);
                    DateTime[] InterDate = UserLockFieldTranslator.Intersection(MinDate, MaxDate,
                                           new DateTime(i.Year, i.Month, i.Day, FromBegin.Hours, FromBegin.Minutes, FromBegin.Seconds),
                                           new DateTime(i.Year, i.Month, i.Day, FromEnd.Hours, FromEnd.Minutes, FromEnd.Seconds));

                    totalTime += (InterDate[1] - InterDate[0]).TotalDays;
                }
            }

            return totalTime;
        }

        /// <summary>
        /// Terminal sessions require ClientName to differ from ComputerName, and workstation
        /// sessions require them to be equal. Any other SessionTypeHistory value adds nothing. This
        /// version merges into the logon conditions through SqlGenerator.MergeCondition.
        /// </summary>
        void FilterInteractiveSessions(ref String conditions, String tableName)
        {
            if (SessionTypeHistory == SessionType.Terminal)
            {
                SqlGenerator.MergeCondition(ref conditions, String.Format("{0}.ClientName <> {0}.ComputerName", tableName));
            }
            else if (SessionTypeHistory == SessionType.Workstation)
            {
                SqlGenerator.MergeCondition(ref conditions, String.Format("{0}.ClientName = {0}.ComputerName", tableName));
            }
        }

        /// <summary>
        /// Same test as FilterInteractiveSessions, but the text is appended with a leading AND
        /// because it follows a fixed WHERE in the logoff and denied templates.
        /// </summary>
        void FilterInteractiveSessions2(ref String conditions, String tableName)
        {
            if (SessionTypeHistory == SessionType.Terminal)
            {
                conditions += String.Format(" AND {0}.ClientName <> {0}.ComputerName", tableName);
            }
            else if (SessionTypeHistory == SessionType.Workstation)
            {
                conditions += String.Format(" AND {0}.ClientName = {0}.ComputerName", tableName);
            }
        }

        public override String Query
        {
            get
            {
                // Clears SubSession when neither the Terminal nor the Workstation bit is selected.
                // This writes the property itself, so Description and later reads see the change.
                if ((SessionTypeHistory & (SessionType.Terminal | SessionType.Workstation)) == 0)
                {
                    SubSession = false;
                }

                String join = "LEFT JOIN";
                String LogonWhere = String.Empty;
                String LogoffWhere = String.Empty;
                String UserLogonWhere = String.Empty;
                String orderBy = String.Empty;
                String LogonLogoffQuery = String.Empty;

                #region Session

                //Condition d'activité de session
                if (DisplayActiveSessionsAt)
                {
                    // Keeps paired sessions that started at or before the chosen moment and either
                    // ended at or after it or are still open. Logoffs without logon must end at or
                    // after that moment.
                    if (FullSessions || LogonWithoutLogoff)
                        SqlGenerator.MergeCondition(ref LogonWhere, String.Format(" LogonTable.LogonTime <= {0}  AND ( {0} <= LogoffTable.LogoffTime OR LogoffTable.LogoffTime IS NULL) ", GetSqlTime(dateTimeDisplayActiveSessionsAt)));

                    if (LogoffWithoutLogon)
                        LogoffWhere += String.Format(" AND LogoffTable.LogoffTime >=  {0} ", GetSqlTime(dateTimeDisplayActiveSessionsAt));
                }

                // With only complete sessions wanted, an INNER JOIN drops logons that have no
                // logoff.
                if (FullSessions && !LogonWithoutLogoff)
                {
                    join = " INNER JOIN ";
                }

                SqlGenerator.MergeCondition(ref LogonWhere, AddConditionWithJoker(ClientAddress, " LogonTable.ClientAddress = {0} "));
                SqlGenerator.MergeCondition(ref LogonWhere, AddConditionWith(UserName, "LogonTable.UserAccount ", "", "="));
                SqlGenerator.MergeCondition(ref LogonWhere, AddConditionWith(DomainName, "LogonTable.Userdomain ", "", "="));
                SqlGenerator.MergeCondition(ref LogonWhere, AddConditionWith(ComputerName, "LogonTable.ComputerName ", "", "="));
                SqlGenerator.MergeCondition(ref LogonWhere, AddConditionWith(ClientName, "LogonTable.ClientName ", "", "="));

                FilterInteractiveSessions(ref LogonWhere, "LogonTable");

                //Box Horaires Debut et Fin
                if (FullSessions || LogonWithoutLogoff)
                {
                    String conditionTime = String.Empty;

                    // GetTimeCondition builds on LowerTimeField and UpperTimeField, so they are
                    // set to the session columns before the calls in this block.
                    LowerTimeField = "LogonTable.LogonTime";
                    UpperTimeField = "LogoffTable.LogoffTime";

                    // Opens a parenthesis that is closed at the later " ) " appends, letting
                    // still-open sessions pass the time test.
                    if (!FullSessions || BeginLimit == 1)
                        SqlGenerator.MergeCondition(ref conditionTime, " ( LogoffTable.LogoffTime IS NULL ", "");

                    if (BeginLimit == 1 || EndLimit == 1)
                    {
                        if (FullSessions && !LogonWithoutLogoff)
                            SqlGenerator.MergeCondition(ref LogonWhere, GetTimeCondition());

                        if (LogonWithoutLogoff)
                        {
                            // With both session kinds and a begin limit, a session passes when it
                            // is still open or ends after the begin date. An end limit then also
                            // requires it to start before the end date, so sessions overlapping
                            // the window are kept.
                            if (FullSessions && (BeginLimit == 1))
                                SqlGenerator.MergeCondition(ref conditionTime, String.Format(" LogoffTable.LogoffTime > {0} ", GetSqlTime(DateTimeBegin)), "", "OR");

                            if (!String.IsNullOrEmpty(conditionTime))
                            {
                                conditionTime += " ) ";
                            }

                            if (EndLimit == 1)
                                SqlGenerator.MergeCondition(ref conditionTime, String.Format(" LogonTable.LogonTime < {0} ", GetSqlTime(DateTimeEnd)), String.Empty);

                            SqlGenerator.MergeCondition(ref LogonWhere, " ( " + conditionTime + " ) ");
                        }
                    }
                    else
                    {
                        if (!String.IsNullOrEmpty(conditionTime))
                        {
                            SqlGenerator.MergeCondition(ref LogonWhere, conditionTime + " ) ");
                        }
                    }
                }

                #endregion

                #region Logoff

                // The logoff conditions mirror the logon filters against LogoffTable, each with a
                // leading AND for the fixed WHERE in the second template.
                LogoffWhere += AddConditionWithJoker(ClientAddress, " AND LogoffTable.ClientAddress = {0} ");
                LogoffWhere += AddConditionWith(UserName, " LogoffTable.UserAccount ", " AND ", " = ");
                LogoffWhere += AddConditionWith(DomainName, " LogoffTable.Userdomain ", " AND ", " = ");
                LogoffWhere += AddConditionWith(ComputerName, " LogoffTable.ComputerName ", " AND ", " = ");
                LogoffWhere += AddConditionWith(ClientName, " LogoffTable.ClientName ", " AND ", " = ");

                FilterInteractiveSessions2(ref LogoffWhere, "LogoffTable");

                if (SubSession)
                {
                    // Keeps only logoffs with a SubSessionId of 0 or more when sub-sessions are
                    // included.
                    LogoffWhere += " AND LogoffTable.SubSessionId > -1 ";
                }

                if (BeginLimit == 1 && LogoffWithoutLogon)
                {
                    SqlGenerator.MergeCondition(ref LogoffWhere, String.Format(" LogoffTable.LogoffTime > {0} ", GetSqlTime(DateTimeBegin)), "AND");
                }

                #endregion

                #region LogonDenied

                UserLogonWhere += AddConditionWithJoker(ClientAddress, " AND UserLogonEvents.ClientAddress = {0} ");
                UserLogonWhere += AddConditionWith(UserName, " UserLogonEvents.UserAccount ", " AND ", " = ");
                UserLogonWhere += AddConditionWith(DomainName, " UserLogonEvents.Userdomain ", " AND ", " = ");
                UserLogonWhere += AddConditionWith(ComputerName, " UserLogonEvents.ComputerName ", " AND ", " = ");
                UserLogonWhere += AddConditionWith(ClientName, " UserLogonEvents.ClientName ", " AND ", " = ");

                FilterInteractiveSessions2(ref UserLogonWhere, "UserLogonEvents");

                // The denied template has one time column, so both bounds now point at EventTime.
                // This must follow the session block, whose GetTimeCondition calls used the
                // session columns.
                LowerTimeField = "UserLogonEvents.EventTime";
                UpperTimeField = "UserLogonEvents.EventTime";

                SqlGenerator.MergeCondition(ref UserLogonWhere, GetTimeCondition(), "AND");

                String TimeConditionNoParam = String.Empty;
                // Fills placeholder {10}, the time condition placed inside every subquery on
                // UserLogonEvents. It uses the EventTime fields set just above.
                SqlGenerator.MergeCondition(ref TimeConditionNoParam, GetTimeCondition(-1, 1), "AND");

                #endregion

                #region LogonLogoffQuery construction

                // Only the selected templates are joined. The denied template is left out when
                // DisplayActiveSessionsAt is on.
                if (FullSessions || LogonWithoutLogoff) { SqlGenerator.MergeWithSeparator(ref LogonLogoffQuery, Query_Session, " UNION ALL "); }
                if (LogoffWithoutLogon) { SqlGenerator.MergeWithSeparator(ref LogonLogoffQuery, Query_LogoffWithoutLogon, " UNION ALL "); }
                if ((LogonDeniedUserLock || LogonDeniedWindows) && (!DisplayActiveSessionsAt))
                    SqlGenerator.MergeWithSeparator(ref LogonLogoffQuery, Query_LogonDenied, " UNION ALL ");

                #endregion

                #region Working hours
                _Days = 0;

                if (DisplaySessions.Enabled || WorksationWorkingHoursOnly)
                    _Days = (Sunday ? 1 : 0) + (Monday ? 2 : 0) + (Tuesday ? 4 : 0) +
                            (Wednesday ? 8 : 0) + (Thursday ? 16 : 0) + (Friday ? 32 : 0) +
                            (Saturday ? 64 : 0);
                #endregion

                #region ReadingDex
                String EventTypeLogon = String.Empty;
                String EventTypeLogoff = String.Empty;
                String EventTypeLogonDenied = String.Empty;

                // Each SessionType value whose name appears in the text of SessionTypeHistory adds
                // its codes. For example, Terminal | RAS prints both names, giving logon types "1,
                // 201" without sub-sessions.
                foreach (var sessionType in Enum.GetValues(typeof(SessionType)))
                {
                    if (((SessionType)SessionTypeHistory).ToString().Contains((((SessionType)sessionType).ToString())))
                    {
                        switch ((SessionType)sessionType)
                        {
                            case SessionType.Network:
                            case SessionType.None:
                                continue;

                            case SessionType.Terminal:
                            case SessionType.Workstation:
                            case SessionType.Terminal | SessionType.Workstation:
                                SqlGenerator.MergeWithSeparator(ref EventTypeLogon, SubSession ? "1, 3, 5" : "1", ", ");
                                SqlGenerator.MergeWithSeparator(ref EventTypeLogoff, SubSession ? "0, 2, 6" : "0", ", ");
                                SqlGenerator.MergeWithSeparator(ref EventTypeLogonDenied, LogonDeniedUserLock ? "4" : String.Empty, ", ");
                                SqlGenerator.MergeWithSeparator(ref EventTypeLogonDenied, LogonDeniedWindows ? "10, 11, 12, 13, 20" : String.Empty, ", ");
                                SqlGenerator.MergeWithSeparator(ref EventTypeLogonDenied, LogonDeniedWindows ? "410, 411, 412, 413, 420" : "", ", ");
                                break;

                            case SessionType.RAS:
                                SqlGenerator.MergeWithSeparator(ref EventTypeLogon, "201", ", ");
                                SqlGenerator.MergeWithSeparator(ref EventTypeLogoff, "200", ", ");
                                SqlGenerator.MergeWithSeparator(ref EventTypeLogonDenied, LogonDeniedUserLock ? "204" : String.Empty, ", ");
                                SqlGenerator.MergeWithSeparator(ref EventTypeLogonDenied, LogonDeniedWindows ? "210, 211, 212, 213, 220" : String.Empty, ", ");
                                break;

                            case SessionType.IIS:
                                SqlGenerator.MergeWithSeparator(ref EventTypeLogon, "101", ", ");
                                SqlGenerator.MergeWithSeparator(ref EventTypeLogoff, "100", ", ");
                                SqlGenerator.MergeWithSeparator(ref EventTypeLogonDenied, LogonDeniedUserLock ? "104" : String.Empty, ", ");
                                SqlGenerator.MergeWithSeparator(ref EventTypeLogonDenied, LogonDeniedWindows ? "110, 111, 112, 113, 120" : String.Empty, ", ");
                                break;

                            case SessionType.All:
                                SqlGenerator.MergeWithSeparator(ref EventTypeLogon, SubSession? "1, 3, 5, 101, 201" : "1, 101, 201", ", ");
                                SqlGenerator.MergeWithSeparator(ref EventTypeLogoff, SubSession? "0, 2, 6, 100, 200" : "0, 100, 200", ", ");
                                SqlGenerator.MergeWithSeparator(ref EventTypeLogonDenied, LogonDeniedUserLock ? "4, 104, 204" : String.Empty, ", ");
                                SqlGenerator.MergeWithSeparator(ref EventTypeLogonDenied, LogonDeniedWindows ? "10, 11, 12, 13, 20, 110, 111, 112, 113, 120, 210, 211, 212, 213, 220, 410, 411, 412, 413, 420" : String.Empty, ", ");
                                break;
                        }
                    }
                }
                #endregion

                //Construction de la requête
                String format = String.Format(LogonLogoffQuery, GetProviderOracle(), join, LogonWhere, SelectLogoffEventType(), LogoffWhere, UserLogonWhere,
                    SubSession ? " AND LogonTable.SubSessionId = LogoffTable.SubSessionId " : String.Empty,
                    EventTypeLogon, EventTypeLogoff, EventTypeLogonDenied, TimeConditionNoParam);

                TestQuery = format;
                OrderClauseField = String.Empty;

                // A single template can be ordered by a qualified table column. A UNION ALL can
                // only be ordered by an output column name, so the name from SortFields is used
                // there.
                if (!format.Contains("UNION ALL"))
                {
                    if (FullSessions || LogoffWithoutLogon || LogonWithoutLogoff)
                    {
                        OrderClauseField = EventSortField == 0 ? "LogonTable.LogonTime" : "LogoffTable.LogoffTime";
                        orderBy = OrderClauseField;
                    }
                    else
                    {
                        OrderClauseField = "UserLogonEvents.EventTime";
                        orderBy = OrderClauseField;
                    }
                }
                else
                {
                    orderBy = SortFields[EventSortField].FieldName;
                }

                // The combined text and the chosen order column go to GenerateSimpleQuery, whose
                // result is the text DataSource runs.
                format = GenerateSimpleQuery(format + "{5}", String.Empty, orderBy);
                return format;
            }
        }

        /// <summary>
        /// Fills {0}. Oracle does not accept AS before a table alias, so it gets nothing. Every
        /// other provider gets " as ".
        /// </summary>
        String GetProviderOracle()
        {
            switch (this.DatabaseImplementation)
            {
                case SqlGenerator.DbImplementation.Oracle:
                    return String.Empty;
                default:
                    return " as ";
            }
        }

        public override String Description
        {
            get
            {
                String _Description = String.Empty;

                // Each enabled filter adds its own line, and each true session flag adds its
                // label.
                _Description += UserName.AddConditionDescription(String.Format("{0}:", Properties.Resources.User));
                _Description += DomainName.AddConditionDescription(String.Format("{0}:", Properties.Resources.Domain));
                _Description += ComputerName.AddConditionDescription(String.Format("{0}:", Properties.Resources.Computer));
                _Description += ClientAddress.AddConditionDescription(String.Format("{0}:", Properties.Resources.ClientAddress));
                _Description += ClientName.AddConditionDescription(String.Format("{0}:", Properties.Resources.ClientName));
                _Description += FullSessions ? RtfHelper.GetBoolSectionDescription(Properties.Resources.FullSession) : String.Empty;
                _Description += LogonWithoutLogoff ? RtfHelper.GetBoolSectionDescription(Properties.Resources.LogonWithoutLogoff) : String.Empty;
                _Description += LogoffWithoutLogon ? RtfHelper.GetBoolSectionDescription(Properties.Resources.LogoffWithoutLogon) : String.Empty;
                _Description += LogonDeniedUserLock ? RtfHelper.GetBoolSectionDescription(Properties.Resources.LogonDeniedUserLock) : String.Empty;
                _Description += LogonDeniedWindows ? RtfHelper.GetBoolSectionDescription(Properties.Resources.LogonDeniedWindows) : String.Empty;
                _Description += SubSession ? RtfHelper.GetBoolSectionDescription(Properties.Resources.SubSession) : String.Empty;
                _Description += RtfHelper.GetBoolSectionDescription(String.Format("{0}:", Properties.Resources.SessionTypes), EnumTranlater.Translate(SessionTypeHistory)); 
                _Description += DisplayActiveSessionsAt ? RtfHelper.GetBoolSectionDescription(String.Format("{0}:", Properties.Resources.DisplayActiveSessionsAt),
                    dateTimeDisplayActiveSessionsAt.ToString()) : String.Empty;
        
                if (DisplaySessions.Enabled)
                {
                    _Description += @"\par";
                    _Description += RtfHelper.GetSectionDescription(DisplaySessionsId[DisplaySessions.Value], String.Empty);
                    // The stored ticks are added to DateTime.MinValue only so they can be shown
                    // with the long time pattern ("T"), which follows the current culture.
                    TimeSpan FromBegin = new TimeSpan(BeginTime);
                    _Description += RtfHelper.GetBoolSectionDescription(String.Format("{0}:", Properties.Resources.Begin), new DateTime(DateTime.MinValue.Ticks).Add(FromBegin).ToString("T"));
                    FromBegin = new TimeSpan(EndTime);
                    _Description += RtfHelper.GetBoolSectionDescription(String.Format("{0}:", Properties.Resources.End), new DateTime(DateTime.MinValue.Ticks).Add(FromBegin).ToString("T"));

                    // Days are listed from Monday to Sunday, in a different order from the
                    // Sunday-first bit mask.
                    String _DaysString = String.Empty;
                    SqlGenerator.MergeWithComa(ref _DaysString, Monday ? Properties.Resources.Monday : String.Empty);
                    SqlGenerator.MergeWithComa(ref _DaysString, Tuesday ? Properties.Resources.Tuesday : String.Empty);
                    SqlGenerator.MergeWithComa(ref _DaysString, Wednesday ? Properties.Resources.Wednesday : String.Empty);
                    SqlGenerator.MergeWithComa(ref _DaysString, Thursday ? Properties.Resources.Thursday : String.Empty);
                    SqlGenerator.MergeWithComa(ref _DaysString, Friday ? Properties.Resources.Friday : String.Empty);
                    SqlGenerator.MergeWithComa(ref _DaysString, Saturday ? Properties.Resources.Saturday : String.Empty);
                    SqlGenerator.MergeWithComa(ref _DaysString, Sunday ? Properties.Resources.Sunday : String.Empty);
                    _Description += RtfHelper.GetBoolSectionDescription(String.Format("{0}:", Properties.Resources.Days2), _DaysString);
                }


                // Only a non-empty description gets the section heading. The group filter
                // description is appended after it, outside that section.
                if (_Description != String.Empty)
                    _Description = RtfHelper.GetSectionDescription(_SectionName, _Description);

                String GroupFilterDescription = GetGroupFilterDescription();
                return AddEventGlobalDescriptions(_Description + GroupFilterDescription);
            }
        }
    }
}
