using System;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraReports.UI;
using ObtaTia.DocumentConfigurations.ConfigurationSections;
using ObtaTia.DocumentConfigurations.Properties;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

namespace ObtaTia.DocumentConfigurations.DocumentConfigurations
{
	/// <summary>
	/// Конфигурация события.
	/// </summary>
	public abstract class EventReportConfiguration : DatabaseReportConfiguration
	{
		#region Поля экземпляра

		/// <summary>
		/// Хранимая дата конца дорожек анализа.
		/// </summary>
		private DateTime _dateTimeEnd;

		/// <summary>
		/// Хранимая дата начала дорожек анализа.
		/// </summary>
		private DateTime _dateTimeBegin;

		/// <summary>
		/// Режим получения даты начала дорожек анализа.
		/// </summary>
		private BeginTimeMode _beginMode;

		/// <summary>
		/// Хранимый режим получения даты конца дорожек анализа.
		/// </summary>
		private EndTimeMode _endMode;

		/// <summary>
		/// Хранимое поле нижней границы даты дорожек анализа.
		/// </summary>
		private string _lowerTimeField = "EventTime";

		/// <summary>
		/// Хранимое поле верхней границы даты дорожек анализа.
		/// </summary>
		private string _upperTimeField = "EventTime";

		/// <summary>
		/// Хранимая строкa сортировки по полю.
		/// </summary>
		private string _orderClauseField = string.Empty;

		/// <summary>
		/// Хранимое условия выброки всех данных дорожек анализа.
		/// </summary>
		private string _whereAndTimeCondition = " AND ";

		private bool _hideSortGroup;

		/// <summary>
		/// Хранимый строка условиия выборки всех данных.
		/// </summary>
		private string _eventCondition;

		/// <summary>
		/// Хранимый формат строки описания отчета.
		/// </summary>
		private EventReportBase _reportFormat;

		private TimeFrameSelectionMode _timeFrameMode;

		private int _numberOfDays;

		/// <summary>
		/// Типизированное представление поля группировки.
		/// </summary>
		private TypeBool<int> _groupBy;

		private int _eventSortField;

		private int _sortOrder;
		#endregion

		#region Конструкторы

		/// <summary>
		/// Инициализация экземпляра класса <see
		/// cref="EventReportConfiguration"/>.
		/// </summary>
		public EventReportConfiguration()
		{
			_beginMode = BeginTimeMode.FirstEvent;
			_endMode = EndTimeMode.LastEvent;
			_groupBy = new TypeBool<int>();
			_sortOrder = 0;
		}

		#endregion

		#region Свойства

		/// <summary>
		/// Получает или задает режим получения даты начала дорожек анализа.
		/// </summary>
		[SerializeProperty(typeof(DateTimeFrameSection))]
		public BeginTimeMode BeginMode
		{
			get
			{
				// Any time frame other than the default case overrides the stored begin mode, so
				// the stored value matters only when TimeFrameMode falls through to the default
				// case.
				return GetBeginMode(TimeFrameMode, _beginMode);
			}

			set
			{
				_beginMode = value;
			}
		}

		/// <summary>
		/// Получает или задает режим получения даты конца дорожек анализа.
		/// </summary>
		[SerializeProperty(typeof(DateTimeFrameSection))]
		public EndTimeMode EndMode
		{
			get
			{
				// As with BeginMode, the time frame decides the end mode; "current" periods and
				// LastSpecifiedDays have no upper bound.
				return GetEndMode(TimeFrameMode, _endMode);
			}

			set
			{
				_endMode = value;
			}
		}

		[SerializeProperty(typeof(DateTimeFrameSection))]
		public TimeFrameSelectionMode TimeFrameMode
		{
			get
			{
				return _timeFrameMode;
			}
			set
			{
				_timeFrameMode = value;
			}
		}

		[SerializeProperty(typeof(DateTimeFrameSection))]
		public int NumberOfDays
		{
			get
			{
				return _numberOfDays;
			}
			set
			{
				_numberOfDays = value;
			}
		 }

		/// <summary>
		/// Получает или задает значение начала дорожек анализа.
		/// </summary>
		public DateTime DateTimeBegin
		{
			get
			{
				// For LastSpecifiedDays the stored begin date is ignored and the start is
				// recomputed from today, e.g. NumberOfDays 7 on the 10th gives the 3rd at
				// midnight.
				return GetDateTimeBegin(DateTime.Today, this.BeginMode, TimeFrameMode != TimeFrameSelectionMode.LastSpecifiedDays ? _dateTimeBegin : DateTime.Today.AddDays(-NumberOfDays));
			}

			set
			{
				_dateTimeBegin = value;
			}
		}

		/// <summary>
		/// Получает или задает значение конца дорожек анализа.
		/// </summary>
		public DateTime DateTimeEnd
		{
			get
			{
				return GetDateTimeEnd(DateTime.Today, this.EndMode, _dateTimeEnd);
			}

			set
			{
				_dateTimeEnd = value;
			}
		}

		/// <summary>
		/// Получает или задает типизированное представление поля группировки.
		/// </summary>
		[SerializeIndexProperty(typeof(EventReportSortSection))]
		public TypeBool<int> GroupBy
		{
			get
			{
				return _groupBy;
			}

			set
			{
				_groupBy = value;
			}
		}

		[SerializeProperty(typeof(EventReportSortSection))]
		public int EventSortField
		{
			get
			{
				return _eventSortField;
			}

			set
			{
				_eventSortField = value;
			}
		}

		[SerializeProperty(typeof(EventReportSortSection))]
		public int SortOrder
		{
			get
			{
				return _sortOrder;
			}

			set
			{
				_sortOrder = value;
			}
		}

		/// <summary>
		/// Получает числовое представление нижней границы фильтра.
		/// </summary>
		protected int BeginLimit
		{
			get
			{
				// 1 means a lower bound is applied; FirstEvent means the range is open from the
				// earliest event.
				return this.BeginMode != BeginTimeMode.FirstEvent ? 1 : 0;
			}
		}

		/// <summary>
		/// Получает числовое представление верхней границы фильтра.
		/// </summary>
		protected int EndLimit
		{
			get
			{
				// 1 means an upper bound is applied; LastEvent leaves the range open to the latest
				// event.
				return this.EndMode != EndTimeMode.LastEvent ? 1 : 0;
			}
		}

		/// <summary>
		/// Получает или задает нижнюю границу фильтра дат поиска.
		/// </summary>
		public string LowerTimeField
		{
			get
			{
				return _lowerTimeField;
			}

			set
			{
				_lowerTimeField = value;
			}
		}

		/// <summary>
		/// Получает или задает верхнюю границу фильтра дат поиска.
		/// </summary>
		public string UpperTimeField
		{
			get
			{
				return _upperTimeField;
			}

			set
			{
				_upperTimeField = value;
			}
		}

		#endregion

		#region Методы

				/// <summary>
		/// Добавляет страницу секции в конфигурацию.
		/// </summary>
		protected override void AddPages()
		{
			// добавление страниц сортировки
			if (!DisableSort)
			{
				// The sort page receives the sort and group field lists as constructor arguments
				// and is added only when sorting is not disabled.
				AddPage("SortSection", Resources.SortGroup, typeof(EventReportSortSection), new object[]
						{ SortFields, GroupFields });
			}

			AddPage("Time", Resources.Time, typeof(DateTimeFrameSection));
			base.AddPages();
		}

		/// <summary>
		/// Загружает параметры конфигурации.
		/// </summary>
		/// <param name="configuration">
		/// xml-документ с настройками конфигурации.
		/// </param>
		public override void Load(XmlDocument configuration)
		{
			base.Load(configuration);

			// Dates are read after the base load so the configuration section is already
			// available.
			this.GetSettings();
		}

		/// <summary>
		/// Сериализует дату в xml.
		/// </summary>
		/// <param name="xmlParentNode">
		/// xml-элемент для помещения сериализованных значений.
		/// </param>
		/// <param name="nodeName">Имя создаваемого элемента.</param>
		/// <param name="date">Сериализуемая дата.</param>
		private static void SerializeDateTime(XmlNode xmlParentNode, string nodeName, DateTime date)
		{
			var node = XmlDataHelper.GetCreateNode(xmlParentNode, nodeName);

			XmlDataHelper.WriteDateTime(node, "DateTime", date);

			// The time of day is kept separately from the day offset so loading can rebuild the
			// same clock time on a shifted date.
			XmlDataHelper.WriteLong(node, "Time", date.TimeOfDay.Ticks);

			// вычитание дат возвращает интервал времени (в ms), 
			// но мы считаем количество дней.
			var diff = DateTime.Today - date.Date;

			// Dates are stored relative to today: a date 3 days ago is written as 3, so after
			// loading it again lies 3 days before the loading day.
			XmlDataHelper.WriteInt(node, "RelativeDate", (int)diff.TotalDays);
		}

		/// <summary>
		/// Сериализует значения свойств в xml.
		/// </summary>
		/// <param name="xmlConfigurationNode">
		/// xml-элемент для помещения сериализованных значений.
		/// </param>
		public override void Save(XmlNode xmlConfigurationNode)
		{
			base.Save(xmlConfigurationNode);

			var xmlNode = XmlDataHelper.GetCreateNode(xmlConfigurationNode, typeof(DateTimeFrameSection).Name);

			SerializeDateTime(xmlNode, "dateTimeBegin", this.DateTimeBegin);
			SerializeDateTime(xmlNode, "dateTimeEnd", this.DateTimeEnd);
		}

		/// <summary>
		/// Получает описание развернутого отчета.
		/// </summary>
		public override string DescriptionReportFooter
		{
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Получает условие нижней границы дат выборки.
		/// </summary>
		public string LowerTimeCondition
		{
			get
			{
				if (this.BeginLimit == 1)
				{
					// The bound is strict, so events exactly at the begin time are excluded.
					return this.LowerTimeField + " > " + GetSqlTime(this.DateTimeBegin);
				}

				return string.Empty;
			}
		}

		/// <summary>
		/// Получает условие верхней границы дат выборки.
		/// </summary>
		public string UpperTimeCondition
		{
			get
			{
				if (this.EndLimit == 1)
				{
					// The bound is strict, so an end at the start of the current day or period
					// excludes everything from that moment on.
					return this.UpperTimeField + " < " + GetSqlTime(this.DateTimeEnd);
				}

				return string.Empty;
			}
		}

		/// <summary>
		/// Получает строку условия фильтров по времени.
		/// </summary>
		protected string TimeConditions
		{
			get
			{
				string result = string.Empty;
				SqlGenerator.MergeWithSeparator(ref result, this.LowerTimeCondition, " AND ");
				SqlGenerator.MergeWithSeparator(ref result, this.UpperTimeCondition, " AND ");

				if (!string.IsNullOrEmpty(result))
				{
					// The prefix is added only when at least one bound exists, so an open range
					// adds nothing to the query.
					return this.WhereAndTimeCondition + result;
				}

				return string.Empty;
			}
		}

		/// <summary>
		/// Получает поле группировки.
		/// </summary>
		public string GroupingField
		{
			get
			{
				// Grouping adds a select column only when the group field is marked as such and
				// needs either an extra table or a group field; the trailing comma lets the
				// template put it before the remaining columns.
				if (GroupBy.Enabled && GroupFields[GroupBy.Value].GroupField &&
					(GroupFields[GroupBy.Value].NeededTable != null || GroupFields[GroupBy.Value].NeededGroupField))
				{
					return string.Format(" {0},", GroupFields[GroupBy.Value].FieldName);
				}

				return "";
			}
		}

		/// <summary>
		/// Получает или задает поле сортировки.
		/// </summary>
		protected string OrderClauseField
		{
			get
			{
				return _orderClauseField;
			}

			set
			{
				_orderClauseField = value;
			}
		}

		/// <summary>
		/// Получает строку сортировки.
		/// </summary>
		public string OrderClause
		{
			get
			{
				string result = string.Empty;
				// When no explicit order field is set, the selected sort field index is used only
				// if it is not -1 and SortFields exists; otherwise the order falls back to
				// EventTime.
				if (!EventSortField.Equals(-1) && string.IsNullOrEmpty(OrderClauseField) && SortFields != null)
				{
					// The resolved field is cached in OrderClauseField, so later changes to
					// EventSortField do not change the ORDER BY until OrderClauseField is cleared.
					OrderClauseField = SortFields[EventSortField].FieldName;
				}
				else if(string.IsNullOrEmpty(OrderClauseField))
				{
					OrderClauseField = "EventTime";
				}

				
				// если выбрана группировка под отчетом
				if (this.GroupBy.Enabled && GroupFields[GroupBy.Value].NeededGroupField)
				{
					// The group field is placed first so rows arrive grouped; {1} is the group
					// field and {0} the direction, so the direction applies only to the sort
					// field, e.g. "ORDER BY Grp,EventTime DESC".
					result = "ORDER BY {1}," + OrderClauseField + " {0}";
					return string.Format(result, this.SortOrder == 0 ? "ASC" : "DESC", GroupFields[GroupBy.Value].FieldName);
				}

				result = "ORDER BY " + OrderClauseField + " {0}";
				// SortOrder 0 means ascending; any other value gives DESC.
				return string.Format(result, this.SortOrder == 0 ? "ASC" : "DESC");
			}
		}

		/// <summary>
		/// Получает дополнительную таблицу выборки данных.
		/// </summary>
		public string FromGroup
		{
			get
			{
				if (!this.GroupBy.Enabled || GroupFields[GroupBy.Value].NeededTable == null)
				{
					return string.Empty;
				}

				return ", " + GroupFields[GroupBy.Value].NeededTable;
			}
		}

		/// <summary>
		/// Получает снэпшот текущего дерева.
		/// </summary>
		/// <returns>Снэпшот дерева.</returns>
		private int ConfigurationSnapshot()
		{
			return CommonQueries.GetSnapshot(m_DatabaseProvider, GetConnectionStringWithPassword(), 1);
		}

		/// <summary>
		/// Получает условия, любой группы.
		/// </summary>
		public string WhereGroup
		{
			get
			{
				if (GroupBy.Enabled && GroupFields[GroupBy.Value].NeededCondition != null)
				{
					// NeededCondition is a format string whose {0} receives the current tree
					// snapshot, which is queried from the database on each read.
					return string.Format(GroupFields[GroupBy.Value].NeededCondition, ConfigurationSnapshot());
				}

				return string.Empty;
			}
		}

		/// <summary>
		/// Получает или задает ведущие символы условия.
		/// </summary>
		public string WhereAndTimeCondition
		{
			get
			{
				return _whereAndTimeCondition;
			}

			set
			{
				_whereAndTimeCondition = value;
			}
		}

		/// <summary>
		/// Получает строку запроса с условиями по любому типу отчета.
		/// </summary>
		/// <param name="queryTemplate">Шаблон формирования запроса.</param>
		/// <returns>Строка запроса.</returns>
		protected string GenerateSimpleQuery(string queryTemplate)
		{
			return this.GenerateSimpleQuery(queryTemplate, string.Empty, "EventTime", "EventTime");
		}

		/// <summary>
		/// Получает строку запроса с условиями по любому типу отчета.
		/// </summary>
		/// <param name="queryTemplate">Шаблон формирования запроса.</param>
		/// <param name="conditions">
		/// Дополнительные условия выборки.
		/// </param>
		/// <returns>Строка запроса.</returns>
		protected string GenerateSimpleQuery(string queryTemplate, string conditions)
		{
			return this.GenerateSimpleQuery(queryTemplate, conditions, "EventTime", "EventTime");
		}

		/// <summary>
		/// Получает строку запроса с условиями по любому типу отчета.
		/// </summary>
		/// <param name="queryTemplate">Шаблон формирования запроса.</param>
		/// <param name="conditions">
		/// Дополнительные условия выборки.
		/// </param>
		/// <param name="timeField">Поле таблицы с датами.</param>
		/// <returns>Строка запроса.</returns>
		protected string GenerateSimpleQuery(string queryTemplate, string conditions, string timeField)
		{
			return this.GenerateSimpleQuery(queryTemplate, conditions, timeField, timeField);
		}

		/// <summary>
		/// Получает строку запроса с условиями по любому типу отчета.
		/// </summary>
		/// <param name="queryTemplate">Шаблон формирования запроса.</param>
		/// <param name="conditions">
		/// Дополнительные условия выборки.
		/// </param>
		/// <param name="lowerTimeField">
		/// Поле таблицы с датами для нижней границы.
		/// </param>
		/// <param name="upperTimeField">Поле таблицы с датами.</param>
		/// <returns>Строка запроса.</returns>
		protected string GenerateSimpleQuery(string queryTemplate, string conditions, string lowerTimeField, string upperTimeField)
		{
			// если ничего не выбрали
			if (this.WhereAndTimeCondition.Trim().ToUpper().Equals("WHERE")
				&& this.WhereGroup == string.Empty
				&& this.TimeConditions == string.Empty
				&& !string.IsNullOrEmpty(conditions))
			{
				// заменяем AND в начале дополнительныхх условий на where
				conditions = this.WhereAndTimeCondition + conditions.Substring(4);
			}

			// The time fields must be set before TimeConditions and OrderClause are read below,
			// because those getters build their SQL from LowerTimeField and UpperTimeField.
			this.LowerTimeField = lowerTimeField;
			this.UpperTimeField = upperTimeField;

			// The template receives, in order: {0} grouping field, {1} extra table, {2} group
			// condition, {3} time conditions, {4} extra conditions, {5} ORDER BY.
			return string.Format(
				queryTemplate,
				this.GroupingField,
				this.FromGroup,
				this.WhereGroup,
				this.TimeConditions,
				conditions,
				this.OrderClause);
		}

		/// <summary>
		/// Подготавливает параметры для отчета.
		/// </summary>
		/// <param name="report">Отчет.</param>
		protected void PrepareEventReport(EventReportBase report)
		{
			PrepareEventReport(report, true);
		}

		/// <summary>
		/// Подготавливает параметры для отчета.
		/// </summary>
		/// <param name="report">Отчет.</param>
		protected void PrepareEventReport(EventReportBase report, bool isEnabledSortOrder)
		{
			// The index is bounds-checked here, unlike the SQL getters, so a stale GroupBy value
			// simply disables grouping in the report.
			if (GroupBy.Enabled && this.GroupFields != null && this.GroupFields.Length > GroupBy.Value)
			{
				report.GroupField = this.GroupFields[GroupBy.Value].FieldName;
			}
			else
			{
				report.GroupField = null;
			}
			// When sort order is disabled the report always sorts time ascending.
			report.TimeSortOrder = isEnabledSortOrder ? this.SortOrder : 0;

			this.PrepareDatabaseReport(report);
		}

		/// <summary>
		/// Проверяет  отключены ли сортировки.
		/// </summary>
		public virtual bool DisableSort
		{
			get
			{
				return _hideSortGroup;
			}
		}

		/// <summary>
		/// Получает профайл в котором расчитан запрос.
		/// </summary>
		public override string Profile
		{
			get
			{
				return Global.ApplicationName;
			}
		}
		#endregion

		/// <summary>
		/// Получает первый день недели текущей культуры.
		/// </summary>
		private static int FirstWeekDay
		{
			get
			{
				return (int)Thread.CurrentThread.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
			}
		}

		/// <summary>
		/// Получает дату первого дня календарной недели, в которую входит
		/// заданная дата.
		/// </summary>
		private static DateTime GetWeekBegin(DateTime date)
		{
			int dayOfWeek = (int)date.DayOfWeek;
			// Steps back to the culture's first weekday; with Monday first, a Sunday (0) gives
			// 1-0-7 = -6 days, i.e. the previous Monday.
			return date.AddDays(FirstWeekDay - dayOfWeek - (dayOfWeek < FirstWeekDay ? 7 : 0));
		}

		/// <summary>
		/// Заполняет период события от - до заданной даты на основе
		/// параметра запуска "Интервал анализа данных".
		/// </summary>
		public static DateTime GetDateTimeBegin(DateTime today, BeginTimeMode beginMode, DateTime dateTimeFrom)
		{
			switch (beginMode)
			{
				case BeginTimeMode.EventFrom:
					return dateTimeFrom;

				case BeginTimeMode.BeginCurrentDay:
					return today;

				case BeginTimeMode.BeginPreviousDay:
					return (today.AddDays(-1));

				case BeginTimeMode.BeginCurrentWeek:
					return GetWeekBegin(today); // получаем дату первого дня текущей календарной недели

				case BeginTimeMode.BeginPreviousWeek:
					return GetWeekBegin(today).AddDays(-7); // получаем дату первого дня предыдущей календарной недели

				case BeginTimeMode.BeginCurrentMonth:
					return new DateTime(today.Year, today.Month, 1);

				case BeginTimeMode.BeginPreviousMonth:
					// January rolls back to December of the previous year, since month 0 is not
					// valid.
					if (today.Month == 1)
						return new DateTime(today.Year - 1, 12, 1);
					return new DateTime(today.Year, today.Month - 1, 1);

				case BeginTimeMode.BeginCurrentQuarter:
					// Zero-based quarter: May gives (5-1)/3 = 1, so the quarter begins in month 4.
					int currentQuarter = (today.Month - 1) / 3;
					return new DateTime(today.Year, currentQuarter * 3 + 1, 1);

				case BeginTimeMode.BeginPreviousQuarter:
					int nowQuarter = (today.Month - 1) / 3;
					// In the first quarter the previous quarter starts on the 1st of October of
					// last year.
					if (nowQuarter == 0) return new DateTime(today.Year-1, 10, 1);
					return new DateTime(today.Year, (nowQuarter-1)* 3 + 1, 1);
					

				case BeginTimeMode.BeginCurrentYear:
					return new DateTime(today.Year, 1, 1);

				case BeginTimeMode.BeginPreviousYear:
					return new DateTime(today.Year - 1, 1, 1);

				default:
					// Unhandled modes yield the earliest possible date, so no effective lower
					// bound.
					return DateTime.MinValue;
			}
		}

		/// <summary>
		/// Заполняет период события до - от заданной даты на основе
		/// параметра запуска "Интервал анализа данных".
		/// </summary>
		public static DateTime GetDateTimeEnd(DateTime today, EndTimeMode endMode, DateTime dateTimeTo)
		{
			switch (endMode)
			{
				case EndTimeMode.EventTo:
					return dateTimeTo;

				case EndTimeMode.BeginCurrentDay:
					return today;

				case EndTimeMode.BeginCurrentWeek:
					return GetWeekBegin(today);     // получаем дату первого дня текущей календарной недели

				case EndTimeMode.BeginCurrentMonth:
					return new DateTime(today.Year, today.Month, 1);

				case EndTimeMode.BeginCurrentQuarter:
					int currentQuarter = (today.Month - 1) / 3;
					return new DateTime(today.Year, currentQuarter * 3 + 1, 1);

				case EndTimeMode.BeginCurrentYear:
					return new DateTime(today.Year, 1, 1);

				default:
					// Unhandled modes yield the latest possible date, so no effective upper bound.
					return DateTime.MaxValue;
			}
		}

		public static BeginTimeMode GetBeginMode(TimeFrameSelectionMode timeFrameMode, BeginTimeMode beginMode)
		{
			switch (timeFrameMode)
			{
				case TimeFrameSelectionMode.LastSpecifiedDays:
					return BeginTimeMode.EventFrom;
				case TimeFrameSelectionMode.Today:
					return BeginTimeMode.BeginCurrentDay;
				case TimeFrameSelectionMode.Yesterday:
					return BeginTimeMode.BeginPreviousDay;
				case TimeFrameSelectionMode.CurrentWeek:
					return BeginTimeMode.BeginCurrentWeek;
				case TimeFrameSelectionMode.PreviousWeek:
					return BeginTimeMode.BeginPreviousWeek;
				case TimeFrameSelectionMode.CurrentMonth:
					return BeginTimeMode.BeginCurrentMonth;
				case TimeFrameSelectionMode.PreviousMonth:
					return BeginTimeMode.BeginPreviousMonth;
				case TimeFrameSelectionMode.CurrentQuarter:
					return BeginTimeMode.BeginCurrentQuarter;
				case TimeFrameSelectionMode.PreviousQuarter:
					return BeginTimeMode.BeginPreviousQuarter;
				case TimeFrameSelectionMode.CurrentYear:
					return BeginTimeMode.BeginCurrentYear;
				case TimeFrameSelectionMode.PreviousYear:
					return BeginTimeMode.BeginPreviousYear;
				default:
					return beginMode;
			}
		}

		public static EndTimeMode GetEndMode(TimeFrameSelectionMode timeFrameMode, EndTimeMode endMode)
		{
			switch (timeFrameMode)
			{
				case TimeFrameSelectionMode.LastSpecifiedDays:
					return EndTimeMode.LastEvent;
				case TimeFrameSelectionMode.Today:
					return EndTimeMode.LastEvent;
				case TimeFrameSelectionMode.Yesterday:
					return EndTimeMode.BeginCurrentDay;
				case TimeFrameSelectionMode.CurrentWeek:
					return EndTimeMode.LastEvent;
				case TimeFrameSelectionMode.PreviousWeek:
					return EndTimeMode.BeginCurrentWeek;
				case TimeFrameSelectionMode.CurrentMonth:
					return EndTimeMode.LastEvent;
				case TimeFrameSelectionMode.PreviousMonth:
					return EndTimeMode.BeginCurrentMonth;
				case TimeFrameSelectionMode.CurrentQuarter:
					return EndTimeMode.LastEvent;
				case TimeFrameSelectionMode.PreviousQuarter:
					return EndTimeMode.BeginCurrentQuarter;
				case TimeFrameSelectionMode.CurrentYear:
					return EndTimeMode.LastEvent;
				case TimeFrameSelectionMode.PreviousYear:
					return EndTimeMode.BeginCurrentYear;
				default:
					return endMode;
			}
		}

		/// <summary>
		/// Загружает параметры фильтров для результатов событий.
		/// </summary>
		protected void GetSettings()
		{
			var section = GetSection("Configuration/DateTimeFrameSection");

			var now = DateTime.Today;

			this.DateTimeBegin = now
				- new TimeSpan(section.ReadInt("dateTimeBegin/RelativeDate", 0), 0, 0, 0)
				+ new TimeSpan(section.ReadLong("dateTimeBegin/Time", 0));

			// Loading adds the stored time of day to today minus the stored day count, e.g.
			// RelativeDate 2 and Time 9h on the 10th give the 8th at 09:00.
			this.DateTimeEnd = DateTime.Today
				- new TimeSpan(section.ReadInt("dateTimeEnd/RelativeDate", 0), 0, 0, 0)
				+ new TimeSpan(section.ReadLong("dateTimeEnd/Time", 0));
		}

		/// <summary>
		/// Получает описание сортировки.
		/// </summary>
		/// <returns>Описание сортировки.</returns>
		private string SortDescription
		{
			get
			{
				string result = string.Empty;

				if (GroupFields != null)
				{
					// добавляем группировку
					result += GroupBy.AddConditionDescription(
								string.Format("{0}:", Resources.GroupBy), this.GroupFields[this.GroupBy.Value].DisplayName);
				}

				if (SortFields != null)
				{
					result += !this.EventSortField.Equals(-1) ?
							RtfHelper.GetBoolSectionDescription(
							string.Format("{0}:", Resources.SortField),
							this.SortFields[this.EventSortField].DisplayName) : string.Empty;
				}
					
				result += RtfHelper.GetBoolSectionDescription(string.Format("{0}:", Resources.SortOrder), this.SortOrder == 0 ? Resources.Ascending : Resources.Descending);

                result += "\\par";

				string time = RtfHelper.GetDiffDescription(
					Resources.Events,
					this.BeginLimit == 1 ? this.DateTimeBegin.ToString() : "%MinTime%",
					this.EndLimit == 1 ? this.DateTimeEnd.ToString() : "%MaxTime%");

				result += time;

				if (result != string.Empty)
				{
					result = RtfHelper.GetSectionDescription(Resources.SortFilter, result);
				}

				return result;
			}
		}

		/// <summary>
		/// Получает глобальное описание событий.
		/// </summary>
		/// <param name="sectionDescription">Описание секции событий.</param>
		/// <param name="titleHeader">Заголовок описания отчета событий.</param>
		/// <returns>Глобальное описание событий.</returns>
		private string BuildEventGlobalDescriptions(string sectionDescription, string titleHeader)
		{
			string result = string.Empty;
			SqlGenerator.MergeWithSeparator(ref result, RtfHelper.GetTitleHeader(titleHeader), "\\par");
			SqlGenerator.MergeWithSeparator(ref result, sectionDescription, "\\par");

			// Any error building the sort description, such as an index out of range for a stale
			// group or sort field, drops that section instead of failing the whole description.
			try
			{
				SqlGenerator.MergeWithSeparator(ref result, this.SortDescription, "\\par");
			}
			catch
			{
			}

			// The placeholder is appended after every section and is meant to be replaced later by
			// the report.
			result += "%NoData%";

			return RtfHelper.GetFormatGlobalDescription(result);
		}

		/// <summary>
		/// Получает глобальное описание событий.
		/// </summary>
		/// <param name="sectionDescription">Описание секции событий.</param>
		/// <returns>Глобальное описание событий.</returns>
		public string AddEventGlobalDescriptions(string sectionDescription)
		{
			return AddEventGlobalDescriptions(sectionDescription, string.Empty);
		}

		/// <summary>
		/// Получает глобальное описание событий с заголовком.
		/// </summary>
		/// <param name="sectionDescription">Описание секции событий.</param>
		/// <param name="titleHeader">Заголовок описания отчета событий.</param>
		/// <returns>Глобальное описание событий.</returns>
		public string AddEventGlobalDescriptions(string sectionDescription, string titleHeader)
		{
			return this.BuildEventGlobalDescriptions(sectionDescription, titleHeader);
		}

		/// <summary>
			/// Получает или задает строку условия выборки данных. 
		/// </summary>
		public string EventCondition
		{
			get
			{
				return _eventCondition;
			}

			set
			{
				_eventCondition = value;
			}
		}

		/// <summary>
		/// Получает строку условия времени выборки отчета.
		/// </summary>
		/// <returns>Строка условия выборки.</returns>
		public string GetTimeCondition()
		{
			return this.GetTimeCondition(0);
		}

		public string GetTimeCondition(int months)
		{
			return this.GetTimeCondition(months, months);
		}

		/// <summary>
		/// Month offsets shift each bound independently, e.g. monthsMinDate -1 moves the lower
		/// bound one month earlier; zero leaves the bound as is.
		/// </summary>
		public string GetTimeCondition(int monthsMinDate, int monthsMaxDate)
		{
			var result = string.Empty;

			if (this.BeginLimit == 1)
			{
				SqlGenerator.MergeWithSeparator(
					ref result,
					this.LowerTimeField + " > " + GetSqlTime(monthsMinDate != 0 ? this.DateTimeBegin.AddMonths(monthsMinDate) : this.DateTimeBegin),
					" AND ");
			}

			if (this.EndLimit == 1)
			{
				SqlGenerator.MergeWithSeparator(
					ref result,
					this.UpperTimeField + " < " + GetSqlTime(monthsMaxDate != 0 ? this.DateTimeEnd.AddMonths(monthsMaxDate) : this.DateTimeEnd),
					" AND ");
			}

			return result;
		}

		/// <summary>
			/// Получает или задает значение свойства формата отчета.
		/// </summary>
		public EventReportBase ReportExportPdf
		{
			get
			{
				return _reportFormat;
			}

			set
			{
				_reportFormat = value;
			}
		}
	}
}
