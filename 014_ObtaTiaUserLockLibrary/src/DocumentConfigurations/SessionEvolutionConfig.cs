/*
 * Builds the session evolution report, which shows how many sessions were open over time, grouped
 * by day, month, quarter, semester or year. Query selects logon and logoff events in time order,
 * with optional user, domain, computer and client filters. DataSource replays those events to
 * track the set of open sessions, and for each time group it writes the highest and lowest count
 * reached. Gaps between groups are filled with rows that carry the count held during the gap.
 * Settings come from the serialized properties or, for the web console, from the XML constructor,
 * which also builds the PDF report at once.
 */
namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    using ObtaTia.DocumentConfigurations;
    using ObtaTia.DocumentConfigurations.ConfigurationSections;
    using ObtaTia.DocumentLibrary;
    using ObtaTia.DocumentLibrary.DocumentConfigurations;
    using ObtaTia.UserLockLibrary.ConfigurationSections;
    using ObtaTia.UserLockLibrary.Reports;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Xml;

    [SrDisplayAttribute("SessionEvolutionConfig_Title", "UserLockReportsDatabase", -4)]
    public class SessionEvolutionConfig : UserLockConfigBase
    {
        /// <summary>
        /// DataSource reads EventType, ComputerName, ComputerSession and EventTime by index 0 to 3,
        /// so the column order of the SELECT must not change. {0} receives the time condition and
        /// {1} the field filters. Ascending time order is needed because the open-session count is
        /// computed by replaying the events in sequence.
        /// </summary>
        private const string QueryTemplate = @"

SELECT EventType, ComputerName, ComputerSession, EventTime, UserDomain, UserAccount
FROM UserLogonEvents 
WHERE EventType IN (0, 1)  
{0}
{1}
ORDER BY EventTime ASC
";                

        /// <summary>
        /// Table being built by DataSource. AddMissingDate appends gap rows to it, so it must exist
        /// before that method is called.
        /// </summary>
        private DataTable finalResult;

        /// <summary>
        /// Size of each time group. It drives GroupChanged, GetGroupDate and AddMissingDate, and
        /// the labels made by GetDisplayGroupTime.
        /// </summary>
        [SerializeProperty(typeof(SessionEvolutionSection))]
        public GroupMode GroupMode { get; set; }

        [SerializeProperty(typeof(SessionEvolutionSection))]
        public bool DisplayDetails { get; set; }

        /// <summary>
        /// Optional equality filters. Each one becomes an extra AND condition in Query and a line
        /// in Description.
        /// </summary>
        [SerializeProperty(typeof(SessionEvolutionSection))]
        public TypeBoolString UserName { get; set; }

        [SerializeProperty(typeof(SessionEvolutionSection))]
        public TypeBoolString DomainName { get; set; }
        
        [SerializeProperty(typeof(SessionEvolutionSection))]
        public TypeBoolString ComputerName { get; set; }

        [SerializeProperty(typeof(SessionEvolutionSection))]
        public TypeBoolString ClientAddress { get; set; }

        [SerializeProperty(typeof(SessionEvolutionSection))]
        public TypeBoolString ClientName { get; set; }

        private readonly string _SectionName = Properties.Resources.Configuration;

        public SessionEvolutionConfig() : base()
        { }

        /// <summary>
        /// Builds the configuration from the settings of the web console (evolution, protected group
        /// filter, time sections), then makes the PDF export report at once.
        /// </summary>
        public SessionEvolutionConfig(XmlDocument xmlDocument)
            : this()
        {
            m_ConnectionString = WebReportXml.ConnectionString(xmlDocument);
            // The provider is derived from the connection string, so the connection string has to
            // be read first.
            m_DatabaseProvider = GetDatabaseProvider(m_ConnectionString);
            ServerNameSelected = WebReportXml.ServerName(xmlDocument);
            GroupProtectedSelected = WebReportXml.ProtectedGroup(xmlDocument);
            XmlNode evolution = WebReportXml.Section(xmlDocument, "evolutionSection");
            // Without a saved group mode, the report groups by day.
            GroupMode = (GroupMode)XmlDataHelper.ReadInt(evolution, "comboBoxGroupMode", (int)GroupMode.Day);
            DisplayDetails = XmlDataHelper.ReadBool(evolution, "checkBoxDisplayDetails", false);
            XmlNode options = WebReportXml.Section(xmlDocument, "optionsSection");
            UserName = WebReportXml.Filter(options, "UserName");
            DomainName = WebReportXml.Filter(options, "DomainName");
            ComputerName = WebReportXml.Filter(options, "ComputerName");
            ClientAddress = WebReportXml.Filter(options, "ClientAdress");
            ClientName = WebReportXml.Filter(options, "ClientName");
            WebReportXml.ReadTime(this, xmlDocument);
            // GetDocument runs last, so the report is prepared from all the filters and time
            // limits read above.
            ReportExportPdf = (ObtaTia.DocumentConfigurations.EventReportBase)GetDocument();
        }


        protected override void AddPages()
        {
            // The report configuration page comes first, followed by the pages the base class
            // adds.
            base.AddPage("ReportConfig", this._SectionName, typeof(SessionEvolutionSection));
            base.AddPages();
        }

        public override void Load(XmlDocument configuration)
        {
            base.Load(configuration);
        }

        public override string Query
        {
            get
            {
                string subQuery = string.Empty;

                // Each enabled filter adds an AND condition that compares the column with its
                // value.
                subQuery += this.AddConditionWith(this.UserName, " UserAccount ", " AND ", " = ");
                subQuery += this.AddConditionWith(this.ComputerName, " ComputerName ", " AND ", " = ");
                subQuery += this.AddConditionWith(this.DomainName, " Userdomain ", " AND ", " = ");
                subQuery += this.AddConditionWith(this.ClientAddress, " ClientAddress ", " AND ", " = ");
                subQuery += this.AddConditionWith(this.ClientName, " ClientName ", " AND ", " = ");

                // The time condition gets an AND prefix only when a begin or end limit is active,
                // because the template's WHERE clause already holds the event type condition.
                return string.Format(QueryTemplate, (this.BeginLimit == 1 || this.EndLimit == 1 ? " AND " : string.Empty) + this.GetTimeCondition(-1, 0), subQuery);
            }
        }

        public override object DataSource
        {
            get
            {
                System.Data.DataSet ds = (System.Data.DataSet)base.DataSource;
                // Group filtering is applied to the raw rows before counting, using the domain,
                // account and computer columns.
                this.ApplyGroupFilter(ref ds, "UserDomain", "UserAccount", "ComputerName");

                DataTable queryResult = ds.Tables[0];
                finalResult = null;

                finalResult = new System.Data.DataTable("QueryResult1");
                // Open sessions keyed by computer name and session id, for example PC1/3. A logon
                // (1) adds the key and a logoff (0) removes it. A second logon for the same key is
                // counted once, and a logoff with no matching key changes nothing.
                SortedList<string, bool> Sessions = new SortedList<string, bool>();

                finalResult.Columns.Add("SessionCountMax", typeof(Int32));
                finalResult.Columns.Add("SessionCountMin", typeof(Int32));
                finalResult.Columns.Add("Time", typeof(DateTime));
                finalResult.Columns.Add("DisplayTime", typeof(string));

                finalResult.Columns.Add("SessionCountMin_0", typeof(Int32));
                // Rows added below never set this column, so it holds 0 in every row.
                finalResult.Columns["SessionCountMin_0"].DefaultValue = 0;
                
                // A tick count of 0 marks that no group has started yet. It keeps the first group
                // change from writing an empty row and keeps AddMissingDate from filling gaps
                // before the first group.
                DateTime lastGroupDateTime = new DateTime(0);

                DateTime lastDate = new DateTime(0);
                
                int maxSessionCount = 0;
                // Min starts at Int32.MaxValue so that the first count seen in a group always
                // replaces it.
                int minSessionCount = Int32.MaxValue;

                foreach (System.Data.DataRow dataRow in queryResult.Rows)
                {
                    // This is the count before the current event is applied, which is the number
                    // of sessions open during any gap before this event's group.
                    int totalCount = Sessions.Count;
                    DateTime dateTime = (DateTime)dataRow[3];
                    
                    // When the event falls outside the current group, the finished group is
                    // written and a new one is opened. With a begin limit, events before
                    // DateTimeBegin open no group. They only update the open-session set, so the
                    // first written group starts from the right count.
                    if (this.GroupChanged(dateTime, lastGroupDateTime))
                    {
                        if (this.BeginLimit == 0 || (this.BeginLimit == 1 && dateTime >= this.DateTimeBegin))
                        {
                            if (lastGroupDateTime.Ticks != 0)
                                finalResult.Rows.Add(new object[] { maxSessionCount, minSessionCount, lastGroupDateTime, this.GetDisplayGroupTime(lastGroupDateTime) });
    
                            lastGroupDateTime = this.GetGroupDate(dateTime);
                             
                            // Rows for empty periods between the previous group and the new one
                            // are added after the previous group's row, which keeps the table in
                            // time order. Example with days: a previous group on the 3rd and a new
                            // group on the 6th add rows for the 4th and 5th, each with the count
                            // held before this event.
                            AddMissingDate(lastDate, lastGroupDateTime, totalCount, out lastDate);

                            maxSessionCount = 0;
                            minSessionCount = Int32.MaxValue;
                        }
                    }

                    int logonId = (int)dataRow[0];
                    string session = string.Format("{0}/{1}", dataRow[1], dataRow[2]);
                    
                    if (logonId == 1)
                    {
                        Sessions[session] = true;
                    }
                    else if (logonId == 0)
                    {
                        Sessions.Remove(session);
                    }

                    // Max and min are taken after every event. A group that sees 2, 3 and then 1
                    // open sessions records 3 and 1.
                    if (maxSessionCount < Sessions.Count)
                        maxSessionCount = Sessions.Count;

                    if (minSessionCount > Sessions.Count)
                        minSessionCount = Sessions.Count;
                }

                // The last group is written only here, after the loop, because inside the loop a
                // group is written only when the next one starts.
                if (lastGroupDateTime.Ticks != 0)
                {
                    finalResult.Rows.Add(new object[] { maxSessionCount, minSessionCount, lastGroupDateTime, this.GetDisplayGroupTime(lastGroupDateTime) });

                    // With an end limit, periods after the last group up to DateTimeEnd are filled
                    // with the count still open at the end.
                    if (this.EndLimit == 1 && lastGroupDateTime < this.DateTimeEnd)
                    {
                        AddMissingDate(lastDate, this.DateTimeEnd, Sessions.Count, out lastDate);
                    }
                }


                // The first two tables of the base data set are dropped, the first being the raw
                // query result, and the computed table takes the name QueryResult. The set must
                // hold at least two tables, or RemoveAt throws.
                ds.Tables.RemoveAt(0);
                ds.Tables.RemoveAt(0);

                finalResult.TableName = "QueryResult";
                ds.Tables.Add(finalResult);
                return ds; 
            }
        }

        /// <summary>
        /// Adds one row per whole period strictly between lastDateTime and groupDateTime, using
        /// minSessions as both max and min because no event changed the count in between. Nothing
        /// is added when either date has 0 ticks or when there is no grouping. The loop stops once
        /// the next step reaches or passes the target, so a target that is not on a period boundary
        /// gets no row of its own. lastDate always comes back as groupDateTime.
        /// </summary>
        private void AddMissingDate(DateTime lastDateTime, DateTime groupDateTime, int minSessions, out DateTime lastDate)
        {
            if (groupDateTime.Ticks == 0 || lastDateTime.Ticks == 0 || this.GroupMode == GroupMode.None)
            {
                lastDate = groupDateTime;
                return;
            }

            switch (this.GroupMode)
            {
                case GroupMode.Day:
                    if (lastDateTime.AddDays(1) != groupDateTime)
                    {
                        while (lastDateTime.AddDays(1) != groupDateTime && lastDateTime.AddDays(1) < groupDateTime)
                        {
                            lastDateTime = lastDateTime.AddDays(1);
                            finalResult.Rows.Add(new object[] { minSessions , minSessions, lastDateTime, this.GetDisplayGroupTime(lastDateTime) });
                        }
                    }
                
               break;

                case GroupMode.Month:
                    // Example for months: going from the first of January to the first of April
                    // adds rows for February and March.
                    if (lastDateTime.AddMonths(1) != groupDateTime)
                    {
                        while (lastDateTime.AddMonths(1) != groupDateTime && lastDateTime.AddMonths(1) < groupDateTime)
                        {
                            lastDateTime = lastDateTime.AddMonths(1);
                            finalResult.Rows.Add(new object[] { minSessions, minSessions, lastDateTime, this.GetDisplayGroupTime(lastDateTime) });
                        }
                    }
                
                    break;

                case GroupMode.Quarter:
                    if (lastDateTime.AddMonths(3) != groupDateTime)
                    {
                        while (lastDateTime.AddMonths(3) != groupDateTime && lastDateTime.AddMonths(3) < groupDateTime)
                        {
                            lastDateTime = lastDateTime.AddMonths(3);
                            finalResult.Rows.Add(new object[] { minSessions, minSessions, lastDateTime, this.GetDisplayGroupTime(lastDateTime) });
                        }
                    }
                
                    break;

                case GroupMode.Semester:
                    if (lastDateTime.AddMonths(6) != groupDateTime)
                    {
                        while (lastDateTime.AddMonths(6) != groupDateTime && lastDateTime.AddMonths(6) < groupDateTime)
                        {
                            lastDateTime = lastDateTime.AddMonths(6);
                            finalResult.Rows.Add(new object[] { minSessions, minSessions, lastDateTime, this.GetDisplayGroupTime(lastDateTime) });
                        }
                    }

                    break;

                case GroupMode.Year:
                    if (lastDateTime.AddYears(1) != groupDateTime)
                    {
                        while (lastDateTime.AddYears(1) != groupDateTime && lastDateTime.AddYears(1) < groupDateTime)
                        {
                            lastDateTime = lastDateTime.AddYears(1);
                            finalResult.Rows.Add(new object[] { minSessions, minSessions, lastDateTime, this.GetDisplayGroupTime(lastDateTime) });
                        }
                    }

                    break;
            }

            lastDate = groupDateTime;
        }

        /// <summary>
        /// Labels a group start for display: a day uses the culture's short date pattern, a month
        /// is MM/yyyy, a quarter is a Roman numeral with the year, and a semester is S1 or S2 with
        /// the year.
        /// </summary>
        private string GetDisplayGroupTime(DateTime dateTime)
        {
            switch (this.GroupMode)
            {
                case GroupMode.Day:
                    return dateTime.Date.ToString("d");

                case GroupMode.Month:
                    return string.Format("{0}/{1}", dateTime.Date.ToString("MM"), dateTime.Year);

                case GroupMode.Quarter:
                    // Group starts from GetGroupDate always fall on month 1, 4, 7 or 10. Any other
                    // month keeps the label I.
                    string quarter = "I";
                    switch (dateTime.Date.Month)
                    {
                        case 1:
                            quarter = "I";
                            break;
                        case 4:
                            quarter = "II";
                            break;
                        case 7:
                            quarter = "III";
                            break;
                        case 10:
                            quarter = "IV";
                            break;
                    }

                    return string.Format("{0}/{1}", quarter, dateTime.Year);

                case GroupMode.Semester:
                    // Only month 1 gives S1, so a semester starting in month 7 gives S2.
                    return string.Format("{0}/{1}", dateTime.Date.Month == 1 ? "S1" : "S2", dateTime.Year);

                case GroupMode.Year:
                    return dateTime.Year.ToString();

                case GroupMode.None:
                default:
                    return dateTime.ToString();
            }
        }

        /// <summary>
        /// Returns the start of the group that holds dateTime. Example for quarters: month 8 gives
        /// (7 / 3) * 3 + 1 = 7, the first of July; for semesters, (7 / 6) * 6 + 1 is also 7. An
        /// unknown mode returns 0 ticks.
        /// </summary>
        private DateTime GetGroupDate(DateTime dateTime)
        {
            switch (this.GroupMode)
            {
                case GroupMode.None:
                    return dateTime;

                case GroupMode.Day:
                    return dateTime.Date;

                case GroupMode.Month:
                    return new DateTime(dateTime.Year, dateTime.Month, 1);

                case GroupMode.Quarter:
                    return new DateTime(dateTime.Year, ((int)(dateTime.Month - 1) / 3) * 3 + 1, 1);

                case GroupMode.Semester:
                    return new DateTime(dateTime.Year, ((int)(dateTime.Month - 1) / 6) * 6 + 1, 1);

                case GroupMode.Year:
                    return new DateTime(dateTime.Year, 1, 1);

                default:
                    return new DateTime(0); 
            }
        }

        /// <summary>
        /// Compares the event with the current group start. With no grouping every event forms its
        /// own group, and with an unknown mode no group ever starts, so no rows are written.
        /// </summary>
        private bool GroupChanged(DateTime dateTime, DateTime groupTime)
        {
            switch (this.GroupMode)
            {
                case GroupMode.None:
                    return true;

                case GroupMode.Day:
                    return dateTime.Date != groupTime;

                case GroupMode.Month:
                    return dateTime.Year != groupTime.Year || dateTime.Month != groupTime.Month;

                case GroupMode.Quarter:
                    // Months are compared by their zero-based quarter index. Months 7 and 9 share
                    // index 2, while month 10 starts a new quarter.
                    return dateTime.Year != groupTime.Year || ((int)(dateTime.Month - 1) / 3 != (int)(groupTime.Month - 1) / 3);

                case GroupMode.Semester:
                    return dateTime.Year != groupTime.Year || ((int)(dateTime.Month - 1) / 6 != (int)(groupTime.Month - 1) / 6);

                case GroupMode.Year:
                    return dateTime.Year != groupTime.Year;

                default:
                    return false; 
            }

        }

        public override object GetDocument()
        {
            // Both time fields point to the Time column, which holds the group start of each
            // computed row.
            SessionEvolutionReport report = new SessionEvolutionReport(this.DisplayDetails, this.GroupMode);
            report.MinTimeField = "Time";
            report.MaxTimeField = "Time";
            this.PrepareEventReport(report);
            return report;
        }

        public override string Description
        {
            get
            {
                string reportSectionContent = string.Empty;

                // GroupModeId is indexed by the integer value of GroupMode, so its order must
                // follow the enum.
                reportSectionContent += RtfHelper.GetBoolSectionDescription(DatabaseHelper.UserLockFieldTranslator.GroupModeId[(int)this.GroupMode]) +
                                        (this.DisplayDetails ? RtfHelper.GetBoolSectionDescription(Properties.Resources.DisplaySessionCountDetails) : string.Empty);


                reportSectionContent += this.UserName.AddConditionDescription(string.Format("{0}:", Properties.Resources.User));
                reportSectionContent += this.DomainName.AddConditionDescription(string.Format("{0}:", Properties.Resources.Domain));
                reportSectionContent += this.ComputerName.AddConditionDescription(string.Format("{0}:", Properties.Resources.Computer));
                reportSectionContent += this.ClientAddress.AddConditionDescription(string.Format("{0}:", Properties.Resources.ClientAddress));
                reportSectionContent += this.ClientName.AddConditionDescription(string.Format("{0}:", Properties.Resources.ClientName));

                if (reportSectionContent != string.Empty)
                    reportSectionContent = RtfHelper.GetSectionDescription(this._SectionName, reportSectionContent);

                // The protected group filter description is appended after the configuration
                // section.
                string groupFilter = this.GetGroupFilterDescription();

                return this.AddEventGlobalDescriptions(reportSectionContent + groupFilter);
            }
        }
    }
}
