/*
 * Defines a user-status-history report that filters status-change events by user, domain, current
 * status, previous status and trigger flags, then turns the query rows into readable text. The
 * Query property builds the SQL from the filter values, DataSource runs it through the base class
 * and fills the empty placeholder columns with translated status names and trigger lines, and
 * GetDocument and Description build the report and its RTF summary from the same filters. A
 * configuration created for a named user keeps the filters set in its constructor, because Load
 * skips reading stored settings whenever a name is present.
 */
namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using ConfigurationSections;
    using DevExpress.XtraEditors;
    using DocumentConfigurations = ObtaTia.DocumentConfigurations.DocumentConfigurations;
    using DocumentLibrary;
    using DocumentLibrary.DatabaseHelper;
    using DocumentLibrary.DocumentConfigurations;
    using Reports;

    [SrDisplayAttribute("UserStatusHistory", "UserLockReportsDatabase", -6)]
    public class UserStatusHistoryConfig : UserLockConfigBase
    {
        #region Query

        /// <summary>
        /// Column order matters: DataSource writes by index, so Status is 4, CurrentStatus 5,
        /// OldStatus 6, PreviousStatus 7, Triggers 8, Reason 9 and OldTriggers 10. The three
        /// empty-string columns are only placeholders for translated text, and the numbered slots
        /// are filled by GenerateSimpleQuery.
        /// </summary>
        private const string Query_Status = @"
SELECT EventTime, UserAccount, UserFullName, UserDomain, Status , '' as CurrentStatus, OldStatus, '' as PreviousStatus, Triggers, '' as Reason, OldTriggers
FROM UserStatus
{2}
{4}
{3}
{5}
";


        #endregion

        #region Поля и Параметры

        /// <summary>
        /// Holds the user part of the constructor's name argument after any domain prefix is
        /// removed; when it is non-empty, Load does nothing.
        /// </summary>
        private string _Name;
        private readonly string _SectionName = Properties.Resources.Configuration;
        /// <summary>
        /// Статус
        /// </summary>
        public TypeBoolString CurrentStatus = new TypeBoolString();
        /// <summary>
        /// The Value is a comma-separated list of status numbers, and Enabled decides whether the
        /// Query property filters on it.
        /// </summary>
        private TypeBoolString PreviousStatus = new TypeBoolString();
        /// <summary>
        /// The Value is a decimal bit mask of UserStatusTriggers; Load defaults it to "0".
        /// </summary>
        private TypeBoolString Triggers = new TypeBoolString();
        /// <summary>
        /// GetDocument picks one of these entries by GroupBy.Value, so index 0 groups by account
        /// and index 1 by domain.
        /// </summary>
        private DocumentConfigurations.DatabaseReportConfiguration.SortGroupField[] m_SortGroupFields =
            new DocumentConfigurations.DatabaseReportConfiguration.SortGroupField[]
            {
                new DocumentConfigurations.DatabaseReportConfiguration.SortGroupField(Properties.Resources.User,
                    "UserAccount", true),
                new DocumentConfigurations.DatabaseReportConfiguration.SortGroupField(Properties.Resources.Domain,
                    "UserDomain", true)
            };
        #endregion

        #region Конструктор

        /// <summary>
        /// Инициализация параметров по умолчанию
        /// </summary>
        public UserStatusHistoryConfig()
        {
            // Имя пользователя
            UserName = new TypeBoolString();

            // Имя домена
            DomainName = new TypeBoolString();

            // Статус         
            checkBoxCurrentStatus = false;
            checkBoxPreviousStatus = false;
            CurrentStatus = new TypeBoolString();
            PreviousStatus = new TypeBoolString();
            Triggers = new TypeBoolString();
            ServerNameSelected = "";
            GroupProtectedSelected = "";
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса UserStatusHistoryConfig.
        /// </summary>
        public UserStatusHistoryConfig(string connectionString)
            : this()
        {
            // The provider is derived from the connection string, so it must be set after the
            // string.
            m_ConnectionString = connectionString;
            m_DatabaseProvider = GetDatabaseProvider(m_ConnectionString);
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса UserStatusHistoryConfig.
        /// </summary>
        public UserStatusHistoryConfig(string connectionString, string name)
            : this()
        {
            _Name = name;

            // Если указанно пользователь с доменом
            if (_Name.Contains("\\"))
            {
                // For "CORP\\jsmith" this gives DomainName "CORP" and UserName "jsmith"; a name
                // without a backslash leaves the domain filter as the default constructor set it.
                var userDomain = _Name.Split('\\');
                DomainName.Value = userDomain[0];
                DomainName.Enabled = true;

                _Name = userDomain[1];
            }

            UserName.Value = _Name;
            UserName.Enabled = true;

            m_ConnectionString = connectionString;
            m_DatabaseProvider = GetDatabaseProvider(m_ConnectionString);

            // A report opened for a single user starts from a fixed window covering the last 30
            // days.
            SortOrder = 1;
            BeginMode = DocumentConfigurations.BeginTimeMode.Fixed;
            DateTimeBegin = DateTime.Now.AddDays(-30);
        }

        #endregion

        #region Свойства

        // 1. Вкладка настроек

        [SerializeProperty(typeof(UserStatusHistorySection))]
        public TypeBoolString UserName { get; set; }

        [SerializeProperty(typeof(UserStatusHistorySection))]
        public TypeBoolString DomainName { get; set; }

        /// <summary>
        /// Статус
        /// </summary>
        [SerializeProperty(typeof(UserStatusHistorySection))]
        [System.ComponentModel.DefaultValue(false)]
        public bool checkBoxCurrentStatus { get; set; }
        
        [SerializeProperty(typeof(UserStatusHistorySection))]
        [System.ComponentModel.DefaultValue(false)]
        public bool checkBoxPreviousStatus { get; set; }
        
        [SerializeProperty(typeof(UserStatusHistorySection))]
        [System.ComponentModel.DefaultValue(false)]
        public bool checkBoxReasons { get; set; }

        public override DocumentConfigurations.DatabaseReportConfiguration.SortGroupField[] GroupFields
        {
            get
            {
                return m_SortGroupFields;
            }
        }

        public override DocumentConfigurations.DatabaseReportConfiguration.SortGroupField[] SortFields
        {
            get
            {
                return new DocumentConfigurations.DatabaseReportConfiguration.SortGroupField[]
                { 
                    new DocumentConfigurations.DatabaseReportConfiguration.SortGroupField(Properties.Resources.LogonTime,  "EventTime"),
                };
            }
        }
        #endregion

        #region Методы

        /// <summary>
        /// Добавить страницу
        /// </summary>
        protected override void AddPages()
        {
            // 2. Вкладка настроек
            AddPage("ReportConfig", _SectionName, typeof(UserStatusHistorySection));

            base.AddPages();
        }

        /// <summary>
        /// Загрузка конфигурации документа
        /// </summary>
        /// <param name="configuration">Данные конфигурации</param>
        public override void Load(System.Xml.XmlDocument configuration)
        {
            // Stored settings are read only for an unnamed configuration, so they cannot overwrite
            // the user and domain set by the named constructor.
            if (string.IsNullOrEmpty(_Name))
            {
                base.Load(configuration);

                var userStatusHistorySection = GetSection("Configuration/UserStatusHistorySection");

                //// Статус

                CurrentStatus.Enabled = checkBoxCurrentStatus;
                // Each filter's Enabled flag comes from its checkbox property as it stands after
                // base.Load, and its Value comes from the stored section.
                CurrentStatus.Value = userStatusHistorySection.ReadString("CurrentStatus", "");

                PreviousStatus.Enabled = checkBoxPreviousStatus;
                PreviousStatus.Value = userStatusHistorySection.ReadString("PreviousStatus", "");

                Triggers.Enabled = checkBoxReasons;
                Triggers.Value = userStatusHistorySection.ReadString("Triggers", "0");
            }
        }

        /// <summary>
        /// Group filtering is skipped in ComputerOU mode; both DataSource and Description check
        /// this.
        /// </summary>
        bool CanBeGroupFiltered
        {
            get
            {
                return GroupFilterMode != GroupFilterMode.ComputerOU;
            }
        }

        public override object DataSource
        {
            get
            {
                // The base result must be a DataSet holding a table named QueryResult, whose rows
                // are edited in place before filtering.
                var dataSet = (System.Data.DataSet)base.DataSource;
                foreach (System.Data.DataRow row in dataSet.Tables["QueryResult"].Rows)
                {
                    // Fills the placeholder columns from the numeric ones: the Status at 4 feeds 5
                    // and the OldStatus at 6 feeds 7.
                    row[5] = EnumTranlater.Translate((UserStatus)row[4]);
                    row[7] = EnumTranlater.Translate((UserStatus)row[6]);
                    uint addedTriggers = 0;
                    uint removedTriggers = 0;
                    // Compares the new Triggers mask (column 8) with OldTriggers (column 10) and
                    // returns the bits in two masks, passed as added and removed.
                    ReportedUserBase.DifferencesBetweenStatusTriggers(
                        Convert.ToUInt32(row[8]),
                        Convert.ToUInt32(row[10]),
                        out addedTriggers,
                        out removedTriggers);

                    var triggerBuilder = new StringBuilder();
                    TranslateTriggers(ref triggerBuilder, addedTriggers, "added");
                    TranslateTriggers(ref triggerBuilder, removedTriggers, "removed");
                    // Column 9 receives the StringBuilder itself, with one "name|added" or
                    // "name|removed" line per trigger, added ones first.
                    row[9] = triggerBuilder;
                }

                if (CanBeGroupFiltered)
                {
                    UserLockConfigBaseEx.ApplyGroupFilter(ref dataSet,
                        new GroupFilterSettings(GroupFilterMode, ServerNameSelected, GroupProtectedSelected, SelectedGroup, SelectedOU),
                        "UserDomain",
                        "UserAccount",
                        "ComputerName");
                }
                return dataSet;
            }
        }

        private void TranslateTriggers(ref StringBuilder triggerBuilder, uint triggers, string type)
        {
            // A zero mask adds nothing, so a row with no trigger change leaves the builder empty.
            if (triggers > 0)
            {
                string[] statuses = EnumTranlater.Translate(triggers);
                for (int i = 0; i < statuses.Length; i++)
                    triggerBuilder.AppendLine(string.Format("{0}|{1}", statuses[i], type));
            }
        }

        // Запрос в базу данных
        public override string Query
        {
            get
            {
                var conditions = string.Empty;

                SqlGenerator.MergeCondition(ref conditions, AddConditionWith(UserName, "UserAccount ", "", "="));
                SqlGenerator.MergeCondition(ref conditions, AddConditionWith(DomainName, "Userdomain ", "", "="));
                // The list is cleaned before use; if no integer survives, the status filter is
                // dropped even when enabled.
                if (CurrentStatus.Enabled && ToSqlIntegerList(CurrentStatus.Value) != string.Empty) SqlGenerator.MergeCondition(ref conditions, string.Format("Status IN ({0})", ToSqlIntegerList(CurrentStatus.Value)));
                if (PreviousStatus.Enabled && ToSqlIntegerList(PreviousStatus.Value) != string.Empty) SqlGenerator.MergeCondition(ref conditions, string.Format("OldStatus IN ({0})", ToSqlIntegerList(PreviousStatus.Value)));
                // GetSqlTriggers turns the stored mask into a list of flag values that SqlBitOr
                // builds the Triggers condition from.
                if (Triggers.Enabled) SqlGenerator.MergeCondition(ref conditions, SqlGenerator.SqlBitOr("Triggers", GetSqlTriggers(Triggers.Value), DatabaseImplementation));

                // With no filter conditions, WhereAndTimeCondition is switched to a WHERE keyword;
                // otherwise it keeps the value it already had.
                if (string.IsNullOrWhiteSpace(conditions)) WhereAndTimeCondition = " WHERE ";

                return GenerateSimpleQuery(Query_Status, conditions, "EventTime");
            }
        }

        private static string ToSqlIntegerList(string value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;

            int number;
            // Items that are not integers are dropped, and parsing normalises the rest, so " 3, 05
            // ,abc" becomes "3,5".
            var numbers = value.Split(',')
                .Where(e => int.TryParse(e.Trim(), out number))
                .Select(e => int.Parse(e.Trim()).ToString());
            return string.Join(",", numbers);
        }

        public override object GetDocument()
        {
            var statusReport = new UserStatusHistoryReport();

            // With grouping enabled, GroupBy.Value must be a valid index into GroupFields, that is
            // 0 or 1.
            statusReport.GroupField = GroupBy.Enabled ? GroupFields[GroupBy.Value].FieldName : String.Empty;
            // Both the lower and the upper time bound come from the same EventTime column.
            statusReport.MinTimeField = "EventTime";
            statusReport.MaxTimeField = "EventTime";
            PrepareEventReport(statusReport);

            return statusReport;
        }

        public override string Description
        {
            get
            {
                // Only enabled filters add text; the filter block is wrapped in a section titled
                // with the configuration name only when it is not empty.
                var description = string.Empty;

                description += UserName.AddConditionDescription(string.Format("{0}:", Properties.Resources.User));
                description += DomainName.AddConditionDescription(string.Format("{0}:", Properties.Resources.Domain));

                if (CurrentStatus.Enabled)
                {
                    description += RtfHelper.GetBoolSectionDescription(string.Format("{0}:", Properties.Resources.CurrentStatus), GetStatus(CurrentStatus.Value));
                }

                if (PreviousStatus.Enabled)
                {
                    description += RtfHelper.GetBoolSectionDescription(string.Format("{0}:", Properties.Resources.PreviousStatus), GetStatus(PreviousStatus.Value));
                }

                if (Triggers.Enabled)
                {
                    description += GetDetailsTriggers(Triggers.Value);
                }

                if (description != string.Empty)
                {
                    description = RtfHelper.GetSectionDescription(_SectionName, description);
                }

                // The group filter text is left out in ComputerOU mode, matching the data
                // filtering in DataSource.
                string groupFilterDescription = CanBeGroupFiltered ? this.GetGroupFilterDescription() : string.Empty;
                return AddEventGlobalDescriptions(description + groupFilterDescription);
            }
        }

        private string GetDetailsTriggers(string value)
        {
            // Writes a Reasons header, then one entry for each UserStatusTriggers flag fully set
            // in the decimal mask; if the enum held 1, 2 and 4, the value "5" would list 1 and 4.
            string description = RtfHelper.GetBoolSectionDescription(string.Format("{0}:", Properties.Resources.Reasons), "");

            foreach (uint triggerEnum in Enum.GetValues(typeof(UserStatusTriggers)))
            {
                // A zero member is skipped because masking with zero always matches.
                if (triggerEnum != 0 && (Convert.ToUInt32(value) & triggerEnum) == triggerEnum)
                {
                    description += RtfHelper.GetBoolSectionDescription(EnumTranlater.Translate(triggerEnum)[0]);
                }
            }
            return description;
        }

        private int[] GetSqlTriggers(string value)
        {
            var triggerList = new List<int>();
            // Unlike GetDetailsTriggers, this loop keeps any zero-valued member, so such a member,
            // if the enum has one, is always in the list.
            foreach (uint triggerEnum in Enum.GetValues(typeof(UserStatusTriggers)))
            {
                if ((Convert.ToUInt32(value) & triggerEnum) == triggerEnum)
                {
                    triggerList.Add(Convert.ToInt32(triggerEnum));
                }
            }
            return triggerList.ToArray();
        }

        ///<summary>
        /// Получить статус
        /// </summary>
        /// <param name="value">индекс</param>
        /// <returns>Строковое значение статуса</returns>
        private string GetStatus(string value)
        {
            string statusStr = "";

            // Joins the translated names of the selected statuses with ", ", giving an empty
            // string when none match.
            foreach (UserStatus userStatus in Enum.GetValues(typeof(UserStatus)))
            {
                // Comma-separated items that are not integers are skipped. Statuses come
                // out in enum order, not in the order they were selected.
                var isContains = value.Split(',').ToList().Exists(e => { int n; return int.TryParse(e.Trim(), out n) && n == (int)userStatus; });

                if (isContains)
                    statusStr = string.Format("{0}{1}{2}", statusStr, string.IsNullOrWhiteSpace(statusStr) ? "" : ", ", EnumTranlater.Translate(userStatus));
            }

            return statusStr;
        }
        #endregion
    }
}
