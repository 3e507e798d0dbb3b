#region Using directives

using System;
using System.Xml;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

#endregion

namespace ObtaTia.DocumentConfigurations.DocumentConfigurations
{
    /// <summary>
    /// Base for time-evolution reports on computers, adding the shared computer filter to the time
    /// conditions.
    /// </summary>
    public abstract class ComputerEvolutionReportConfiguration : SnapshotEvolutionConfiguration
    {
        private ComputerFilterSettings m_ComputerFilterSettings;

        public ComputerEvolutionReportConfiguration()
            : base()
        {
            m_ComputerFilterSettings = new ComputerFilterSettings(this);
        }
        /// <summary>
        /// Sets the ReportSections that will compose the report.
        /// </summary>
        protected override void AddPages()
        {
            // Filter sections come before the Time page added by the base class.
            ComputerFilterSettings.AddSections(this);
            base.AddPages();
        }

        /// <summary>
        /// Initializes the object from the provided XmlDocument.
        /// </summary>
        /// <param name="configuration">The XmlDocument form which to initialize the object.</param>
        public override void Load(XmlDocument configuration)
        {
            base.Load(configuration);
            // Filter settings are read only after base.Load has taken in the configuration.
            m_ComputerFilterSettings.GetSettings();
        }

        /// <summary>
        /// Gives the field that will be used to group the results.
        /// </summary>
        public string GroupingField
        {
            get { return m_ComputerFilterSettings.GroupingField; }
        }
        /// <summary>
        /// Gives the sql order by expession using the grouping and the sorting settings.
        /// </summary>
        public string OrderClause
        {
            // Within each group rows sort by server and then scan time, so each computer's history
            // reads in order; the query must expose a ScanTime column.
            get { return string.Format("ORDER BY {0}, servers.server_name, ScanTime", GroupingField); }
        }
        /// <summary>
        /// Gives the sql fom expression.
        /// </summary>
        public string SelectFrom
        {
            get { return m_ComputerFilterSettings.SelectFrom; }
        }
        /// <summary>
        /// Gives the sql where expression.
        /// </summary>
        public string SelectWhere
        {
            get { return m_ComputerFilterSettings.SelectWhere; }
        }
        /// <summary>
        /// Constructs the sql query gathering the different sql expressions.
        /// </summary>
        /// <param name="queryTemplate">The template in which to fit the expression to create the resulting query.</param>
        protected String GenerateSimpleQuery(String queryTemplate)
        {
            return GenerateSimpleQuery(queryTemplate, String.Empty);
        }
        /// <summary>
        /// Constructs the sql query gathering the different sql expressions.
        /// </summary>
        /// <param name="queryTemplate">The template in which to fit the expression to create the resulting query.</param>
        /// <param name="conditions">Any additional conditions for the report - such as for the status.</param>
        protected String GenerateSimpleQuery(String queryTemplate, String conditions)
        {
            // Placeholders differ from the diff report: {0} grouping, {1} from, {2} where, {3}
            // time condition, {4} order by, {5} extra conditions.
            return string.Format(queryTemplate, GroupingField, SelectFrom, SelectWhere, TimeCondition,
                                 OrderClause, conditions);
        }
        public override SortGroupField[] GroupFields
        {
            get { return ComputerFilterSettings.m_GroupFields; }
        }
        public string AddGlobalDescriptions()
        {
            return AddGlobalDescriptions(string.Empty, string.Empty);
        }
        public string AddGlobalDescriptions(string sectionDescription)
        {
            return AddGlobalDescriptions(sectionDescription, string.Empty);
        }
        protected string AddGlobalDescriptions(String sectionDescription, String titleHeader)
        {
            // Unlike the diff report, no snapshot description is prepended here.
            return m_ComputerFilterSettings.GlobalDescriptions(sectionDescription, titleHeader);
        }
    }
}
