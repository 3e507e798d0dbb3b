/*
 * Report configurations that pick snapshots from the database and, for computer reports, turn
 * stored sort, group and filter choices into SQL fragments and RTF description text.
 * SnapshotReportConfiguration adds a Time page and reads the chosen snapshot in Load.
 * ComputerReportConfiguration adds a ComputerFilterSettings helper; after Load, the helper
 * supplies the grouping, ORDER BY, FROM and WHERE pieces that GenerateSimpleQuery formats into a
 * query template. SnapshotDiffReportConfiguration instead reads a current snapshot, a reference
 * mode and a reference snapshot. Each Load calls base.Load first, so the configuration document
 * and connection settings exist before any section is read.
 */
namespace ObtaTia.DocumentConfigurations.DocumentConfigurations{
using System;
using System.Xml;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.ConfigurationItems;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentConfigurations.ConfigurationSections;
using ObtaTia.DocumentConfigurations.Properties;
using DevExpress.XtraReports.UI;

	/// <summary>
	/// Summary description for SnapshotReportConfiguration.
	/// </summary>
	abstract public class SnapshotReportConfiguration : DatabaseReportConfiguration, ISnapshotConfiguration
	{
		/// <summary>
		/// Snapshot id used in queries and the footer; it starts at 1 and is replaced only when
		/// Load succeeds.
		/// </summary>
		protected int m_Snapshot = 1;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void AddPages()
		{
			// The Time page is added before the pages added by the base class;
			// ComputerReportConfiguration adds its filter and sort pages before calling this.
			AddPage("Time", Resources.Time, TimeSectionType);

			base.AddPages();
		}

		/// <summary>
		/// Besides naming the page type, its Name locates the section
		/// "Configuration/&lt;TypeName&gt;" in Load, so an override moves both the page and where
		/// the snapshot is read from.
		/// </summary>
		protected virtual Type TimeSectionType
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return typeof(ConfigurationSections.SnapshotSection);}
		}
		
		/// <summary>
		/// The table this query returns is handed to GetSnapshot in Load, so an override changes
		/// the list of snapshots the stored value is matched against.
		/// </summary>
		protected virtual string SnapshotsQuery
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return "SELECT id_snapshot FROM snapshots ORDER BY id_snapshot";}
		}

		public int Snapshot
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return m_Snapshot;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set{m_Snapshot = value;}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Load(XmlDocument configuration)
		{
			// Runs first so the configuration and connection settings are loaded before the query
			// and GetSection below use them.
			base.Load(configuration);

			// If the query or the read throws, the exception is swallowed and m_Snapshot keeps its
			// earlier value, which is 1 on a new instance.
			try
			{
				// Get the list of available snapshots
				System.Data.DataTable snapshots = new ObtaTia.DocumentLibrary.DatabaseHelper.QueryDataTable(GetConnectionStringWithPassword(), m_DatabaseProvider, SnapshotsQuery);
			
				// Extract information
				XmlSection section = GetSection(string.Format("Configuration/{0}", TimeSectionType.Name));
				m_Snapshot = GetSnapshot(section, "Snapshot", snapshots);
			}
			catch
			{
			}
		}


		// Parent interface overrides
		public override string Profile
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return "WinReporter";}
		}

		/// <summary>
		/// Empty here; ComputerReportConfiguration sets footer text separately through
		/// PageFooterDescription in PrepareDatabaseReport.
		/// </summary>
		public override string DescriptionReportFooter
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return string.Empty;}
		}
	}

	/// <summary>
	/// Summary description for ComputerReportConfiguration.
	/// </summary>
	abstract public class ComputerReportConfiguration : SnapshotReportConfiguration
	{
		/// <summary>
		/// Holds the sort, group and filter choices; it is created in the constructor and filled
		/// from the configuration by GetSettings during Load.
		/// </summary>
		private ComputerFilterSettings m_FilterSettings;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ComputerReportConfiguration()
		{
			// The parent is passed so the helper can call GetSection, AddCondition, SortFields and
			// DatabaseSettings on it.
			m_FilterSettings = new ComputerFilterSettings(this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void AddPages()
		{
			// When DisableSortFilter is overridden to true, neither the filter page nor the sort
			// page is added.
			if (!DisableSortFilter) ComputerFilterSettings.AddSections(this);

			base.AddPages();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Load(XmlDocument configuration)
		{
			// The snapshot is read by base.Load; the sort and filter values are not read from the
			// configuration until GetSettings runs here, so the query properties below depend on
			// Load having been called.
			base.Load(configuration);
			
			// Read the configuration
			m_FilterSettings.GetSettings();
		}

		public string GroupingField
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return m_FilterSettings.GroupingField;}
		}

		public XRColumnSortOrder GroupFieldSortOrder
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return m_FilterSettings.GroupFieldSortOrder;}
		}

		public string SelectedSortFields
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return m_FilterSettings.SelectedSortFields;}
		}

		/// <summary>
		/// With grouping index 0 and the fallback sort, this yields "ORDER BY servers.domain_name,
		/// servers.server_name  ASC".
		/// </summary>
		public string OrderClause
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return string.Format("ORDER BY {0}, {1}", GroupingField, SelectedSortFields);}
		}

		public string SelectFrom
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return m_FilterSettings.SelectFrom;}
		}

		public string SelectWhere
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return m_FilterSettings.SelectWhere;}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected string GenerateSimpleQuery(string queryTemplate, string conditions)
		{
			// Template placeholders: {0} grouping field, {1} extra FROM tables, {2} WHERE
			// fragment, {3} snapshot id, {4} caller conditions, {5} full ORDER BY clause. Every
			// WHERE fragment begins with " AND", so {2} must follow an existing condition in the
			// template.
			return string.Format(queryTemplate, GroupingField, SelectFrom, SelectWhere, m_Snapshot, conditions, OrderClause);
		}

		// DatabaseReportConfiguration override
		public override SortGroupField[] GroupFields
		{
			// Shared static list; its order (domain, then container) matches the index mapping in
			// ComputerFilterSettings.GroupingField.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ComputerFilterSettings.m_GroupFields;}
		}


		// Report configuration 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void PrepareDatabaseReport(ReportBase report)
		{
			base.PrepareDatabaseReport(report);

			// The footer describes the snapshot stored in m_Snapshot, and the group order follows
			// the stored sort direction.
			report.PageFooterDescription = CommonQueries.GetSnapshotDescription(this.m_DatabaseProvider, this.GetConnectionStringWithPassword(), this.m_Snapshot);
			report.GroupFieldSortOrder = GroupFieldSortOrder;
		}

	#region Description
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string AddGlobalDescriptions(string sectionDescription)
		{
			// Same as the two-argument overload with an empty title header.
			return AddGlobalDescriptions(sectionDescription, string.Empty);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected string AddGlobalDescriptions(string sectionDescription, string titleHeader)
		{
			return m_FilterSettings.GlobalDescriptions(sectionDescription, titleHeader);
		}
	#endregion Description

		protected virtual bool DisableSortFilter
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return false;}
		}

		public override bool DisplaySectionComputerFilter
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return base.DisplaySectionComputerFilter;}
		}
    }

	/// <summary>
	/// Holds the values read from ComputerSortSection and ComputerFilterSection and turns them into
	/// SQL fragments and RTF description text for its parent configuration.
	/// </summary>
	class ComputerFilterSettings
	{
		protected DatabaseReportConfiguration m_Parent;

		public ComputerFilterSettings(DatabaseReportConfiguration parent)
		{
			m_Parent = parent;
		}

		// Selection indes for the primary sort field
        [SerializeProperty(typeof(ComputerSortSection))] // Read/write methods are in GetSettings() directly
        public int m_SortField1
		{
			get{return m_SortField;}
			set{m_SortField = value;}
		}
		/// <summary>
		/// Index into the parent's SortFields; -1 makes SelectedSortFields fall back to sorting by
		/// server name.
		/// </summary>
		private int m_SortField = 0;

		// Selection indes for the secondary sort field
        [SerializeProperty(typeof(ComputerSortSection))] // Read/write methods are in GetSettings() directly
        public TypeBool<int> m_SortField2
		{
			get{return m_SortField2m;}
			set{m_SortField2m = value;}
		}
		/// <summary>
		/// Its Value indexes SortFields, but it is used only when Enabled.
		/// </summary>
		private TypeBool<int> m_SortField2m;

		// Selection indes for the Direction
        [SerializeProperty(typeof(ComputerSortSection))] // Read/write methods are in GetSettings() directly
        public int m_SortOrder
		{
			get{return m_SortOrder2;}
			set{m_SortOrder2 = value;}
		}
		/// <summary>
		/// 0 means ascending, anything else descending; it applies to both sort fields and to the
		/// group order.
		/// </summary>
		private int m_SortOrder2 = 0;

		// Selection indes for the Grouping
        [SerializeProperty(typeof(ComputerSortSection))] // Read/write methods are in GetSettings() directly
        public int m_GroupField
		{
			get{return m_GroupField2;}
			set{m_GroupField2 = value;}
		}
		/// <summary>
		/// 0 groups by domain name, any other value by container.
		/// </summary>
		private int m_GroupField2 = 0;

		// Define Filter variables to configurate can be store
        [SerializeProperty(typeof(ComputerFilterSection))] // Read/write methods are in GetSettings() directly
        public TypeBool<int> m_OSLevelFilter
		{
			get{return m_OSLevelFilter2;}
			set{m_OSLevelFilter2 = value;}
		}
		/// <summary>
		/// When enabled, Value 0 selects workstations (OSlevel = 0) and any other value selects
		/// servers (OSlevel &gt; 0).
		/// </summary>
		private TypeBool<int> m_OSLevelFilter2;
        [SerializeProperty(typeof(ComputerFilterSection))] // Read/write methods are in GetSettings() directly
        public TypeBoolString m_ComputerNameFilter
		{
			get{return m_ComputerNameFilter2;}
			set{m_ComputerNameFilter2 = value;}
		}
		private TypeBoolString m_ComputerNameFilter2;
        [SerializeProperty(typeof(ComputerFilterSection))] // Read/write methods are in GetSettings() directly
        public TypeBoolString m_DomainFilter
		{
			get{return m_DomainFilter2;}
			set{m_DomainFilter2 = value;}
		}
		private TypeBoolString m_DomainFilter2;
        [SerializeProperty(typeof(ComputerFilterSection))] // Read/write methods are in GetSettings() directly
        public TypeBoolString m_ADContainerFilter
		{
			get{return m_ADContainerFilter2;}
			set{m_ADContainerFilter2 = value;}
		}
		private TypeBoolString m_ADContainerFilter2;
        [SerializeProperty(typeof(ComputerFilterSection))] // Read/write methods are in GetSettings() directly
        public TypeBoolString m_SubnetFilter
		{
			get{return m_SubnetFilter2;}
			set{m_SubnetFilter2 = value;}
		}
		private TypeBoolString m_SubnetFilter2;

		public string ComputerFilterDescriptions
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				string descriptions = string.Empty;

				descriptions += m_OSLevelFilter.AddConditionDescription(Resources.Level, m_OSLevelFilter.Value == 0 ? Resources.Workstations :Resources.Servers);
				descriptions += m_ComputerNameFilter.AddConditionDescription(Resources.ComputerName, m_ComputerNameFilter.DisplayValue);
				descriptions += m_DomainFilter.AddConditionDescription(Resources.Domain);
				descriptions += m_ADContainerFilter.AddConditionDescription(Resources.ADContainer);
				descriptions += m_SubnetFilter.AddConditionDescription(Resources.Subnet);

				// Wrapped in a titled section only when at least one piece produced text, so with
				// no text the result stays empty.
				if (descriptions != string.Empty)
				{
					descriptions = RtfHelper.GetSectionDescription(Resources.ComputerFilter, descriptions);
				}

				return descriptions;
			}
		}

		//----------------------------------------------------------------------
		public static DatabaseReportConfiguration.SortGroupField[] m_GroupFields = new DatabaseReportConfiguration.SortGroupField[] 
		{	new DatabaseReportConfiguration.SortGroupField(Resources.Domain, "servers.domain_name"),
			new DatabaseReportConfiguration.SortGroupField(Resources.ADContainer, "servers.container")};


		/// <summary>
		/// Merges the title header, the section description and the filter descriptions with the
		/// RTF paragraph mark "\par", appends the %NoData% token after all of them, and passes the
		/// result to RtfHelper for final formatting.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GlobalDescriptions(string sectionDescription, string titleHeader)
		{
			string descriptionRtf = string.Empty;

			SqlGenerator.MergeWithSeparator(ref descriptionRtf, RtfHelper.GetTitleHeader(titleHeader), "\\par");
			SqlGenerator.MergeWithSeparator(ref descriptionRtf, sectionDescription, "\\par");
			SqlGenerator.MergeWithSeparator(ref descriptionRtf, this.ComputerFilterDescriptions, "\\par");

			descriptionRtf += "%NoData%";

			return RtfHelper.GetFormatGlobalDescription(descriptionRtf);
		}

		public string SelectWhere
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			get
			{
				string additionalConditions = string.Empty;
				// ------------------------- Compute status and type filter options were enabled
				if (m_OSLevelFilter.Enabled)
				{
					// Value 0 gives " AND servers.OSlevel  = 0"; any other value gives " AND
					// servers.OSlevel  > 0".
					additionalConditions += string.Format(" AND servers.OSlevel {0}", m_OSLevelFilter.Value == 0 ? " = 0" : " > 0");
				}
				// A value that holds ';' or ' ' is treated as a list: after encoding, each
				// separator becomes "','", which splits the encoded value into items of an IN
				// list.
				if (m_ComputerNameFilter.Enabled && (m_ComputerNameFilter.Value.Contains(";") || m_ComputerNameFilter.Value.Contains(" ")))
				{
					// This is a string separated with semi-commas or spaces
					additionalConditions += string.Format(" AND servers.server_name IN ({0})", 
						SqlGenerator.EncodeString(m_ComputerNameFilter.Value, SqlGenerator.GetDatabaseImplementation(m_Parent.DatabaseSettings.DatabaseProvider, m_Parent.DatabaseSettings.ConnectionString)).Replace(";", "','").Replace(" ", "','"));
				}
				else
				{
					// Also reached when the filter is disabled; AddCondition receives the filter
					// with its Enabled flag.
					additionalConditions += m_Parent.AddCondition(m_ComputerNameFilter, " AND servers.server_name = {0}");
				}
				additionalConditions += m_Parent.AddCondition(m_DomainFilter, " AND servers.domain_name = {0}");
				additionalConditions += m_Parent.AddCondition(m_ADContainerFilter, " AND servers.Container = {0}");
				// This joins ServersSubnets on snapshot and server name; SelectFrom adds that
				// table only when the subnet filter is enabled, so the two must change together.
				additionalConditions += m_Parent.AddCondition(m_SubnetFilter, "  AND ServersSubnets.id_snapshot = servers.id_snapshot AND ServersSubnets.server_name = servers.server_name AND ServersSubnets.subnet = {0}");

				return additionalConditions;
			}
		}


		// Read the config from the registry and assign it
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetSettings()
		{
			// The second argument of each read is the default value passed to the reader.
			XmlSection section = m_Parent.GetSection("Configuration/ComputerSortSection");

			m_SortField1 = section.ReadInt("FirstSortField", 0);
			m_SortField2 = section.ReadIndexBool("SecondSortField", 0);
			m_SortOrder = section.ReadInt("SortOrder", 0);
			m_GroupField = section.ReadInt("GroupBy", 0);

			section = m_Parent.GetSection("Configuration/ComputerFilterSection");

			m_OSLevelFilter  = section.ReadIndexBool("OSLevelFilter", 0);
			m_DomainFilter   = section.ReadStringBoolEx("DomainFilter", "");
			m_ADContainerFilter   = section.ReadStringBoolEx("ADContainerFilter", "");
			m_SubnetFilter   = section.ReadStringBoolEx("SubnetFilter", "");
			m_ComputerNameFilter  = section.ReadStringBoolEx("NameFilterList", "");
		}

		public string GroupingField
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return (m_GroupField == 0) ? "servers.domain_name" : "servers.Container";}
		}

		public string SelectFrom
		{
			// The leading comma assumes the template puts this directly after another table in the
			// FROM list.
			get{return m_SubnetFilter.Enabled ? ", ServersSubnets" : "";}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static public void AddSections(DatabaseReportConfiguration parent)
		{
			// The filter page is added only when the parent shows it; the sort page is always
			// added, with the parent's sort and group field lists.
			if(parent.DisplaySectionComputerFilter)
				 parent.AddPage("ComputerFilter", Resources.ComputerFilter, typeof(ComputerFilterSection));

			parent.AddPage("SortSection", Resources.SortGroup, typeof(ComputerSortSection), parent.SortFields, parent.GroupFields);
		}

		public XRColumnSortOrder GroupFieldSortOrder
		{
			get{return m_SortOrder == 0 ? XRColumnSortOrder.Ascending : XRColumnSortOrder.Descending;}
		}

		public string SelectedSortFields
		{
			get
			{
				string direction = (m_SortOrder == 0) ? " ASC" : " DESC";
				// For example, with no parent sort list and m_SortOrder 1, the result is
				// "servers.server_name  DESC".
				if (m_Parent == null || m_Parent.SortFields == null || m_SortField1 == -1) 
				{
					return "servers.server_name " + direction;
				}
				else 
				{
					// Both fields share one direction: with indexes pointing to fields "a" and "b"
					// and m_SortOrder 0, the result is "a ASC, b ASC".
					string fields = m_Parent.SortFields[m_SortField1].FieldName + direction;
					if (m_SortField2.Enabled) fields += ", " + m_Parent.SortFields[m_SortField2.Value].FieldName + direction;
					return fields;
				}
			}
		}
	}

	[IconAttribute(27)]
	/// <summary>
	/// Summary description for SnapshotDiffReportConfiguration.
	/// </summary>
	abstract public class SnapshotDiffReportConfiguration : DatabaseReportConfiguration
	{
		protected int m_Snapshot   = 1;
		/// <summary>
		/// Mode 3 selects the stored m_RefSnapshot; any other mode is resolved from the database by
		/// RefSnapshot.
		/// </summary>
		protected int m_RefMode    = 2;
		private int m_RefSnapshot = 1;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void AddPages()
		{
			AddPage("Time", Resources.Time, typeof(SnapshotDiffSection));

			base.AddPages();
		}


		protected int RefSnapshot
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// For modes other than 3, each read queries the database, resolving the reference
				// from the mode and the current snapshot.
				if(m_RefMode != 3)
					return CommonQueries.GetSnapshot(this.m_DatabaseProvider, this.GetConnectionStringWithPassword(), m_RefMode, m_Snapshot);
				else
					return m_RefSnapshot;
			} // get{}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Load(XmlDocument configuration)
		{
			// Unlike SnapshotReportConfiguration.Load, nothing here catches errors, so failures
			// from the query or the reads reach the caller.
			base.Load(configuration);

			// Extract information
			XmlSection section = GetSection("Configuration/SnapshotDiffSection"); 
			System.Data.DataTable snapshots = new ObtaTia.DocumentLibrary.DatabaseHelper.QueryDataTable(this.GetConnectionStringWithPassword(), m_DatabaseProvider, "SELECT id_snapshot FROM snapshots ORDER BY id_snapshot"); 
			m_Snapshot = GetSnapshot(section, "Snapshot",  snapshots);
			m_RefMode  = section.ReadInt("RefSnapshotMode", 2);
			// Read whatever the mode is, but RefSnapshot uses it only when m_RefMode is 3.
			m_RefSnapshot = GetSnapshot(section, "RefSnapshot",  snapshots);
		}


		// Parent interface overrides
		public override string Profile
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return "WinReporter";}
		}

	}

} // namespace
