#region Using directives

using System;
using System.Xml;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

#endregion

namespace ObtaTia.DocumentConfigurations.DocumentConfigurations
{
    /// <summary>
    /// Base for reports that compare two snapshots of computers; grouping, sorting and filtering
    /// come from a shared ComputerFilterSettings instance.
    /// </summary>
    public abstract class ComputerDiffReportConfiguration : SnapshotDiffReportConfiguration
    {
        private ComputerFilterSettings m_ComputerFilterSettings;

        public ComputerDiffReportConfiguration()
            : base()
        {
            m_ComputerFilterSettings = new ComputerFilterSettings(this);
        }
        /// <summary>
        /// Sets the ReportSections that will compose the report.
        /// </summary>
        protected override void AddPages()
        {
            // Filter sections are added before the base pages, so they come first in the page
            // order.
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
            // Runs after base.Load so the filter settings read from the configuration just loaded.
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
        /// Gives the fields that will be used to sort the results.
        /// </summary>
        public string SelectedSortFields
        {
            get { return m_ComputerFilterSettings.SelectedSortFields; }
        }
        /// <summary>
        /// Gives the sql order by expession using the grouping and the sorting settings.
        /// </summary>
        public string OrderClause
        {
            // Grouping field goes first so rows stay together per group before the chosen sort
            // fields apply.
            get { return string.Format("ORDER BY {0}, {1}", GroupingField, SelectedSortFields); }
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
        /// <param name="conditions">Any additional conditions for the report - such as for the status.</param>
        protected String GenerateSimpleQuery(String queryTemplate, String conditions)
        {
            // Template placeholders map as {0} grouping, {1} from, {2} where, {3} current
            // snapshot, {4} extra conditions, {5} order by, {6} reference snapshot; templates must
            // use this order.
            return string.Format(queryTemplate, GroupingField, SelectFrom, SelectWhere, m_Snapshot, conditions,
                                 OrderClause, RefSnapshot);
        }
        
        public override SortGroupField[] GroupFields
        {
            get { return ComputerFilterSettings.m_GroupFields; }
        }

        protected string SnapshotDiffDescription
        {
            get
            {
                // Both snapshot times are fetched on every read, so each access costs two database
                // queries.
                string refTediff =
                    CommonQueries.GetSnapshotDescription(m_DatabaseProvider,
                                                         GetConnectionStringWithPassword(), m_Snapshot,
                                                         "shot_time");
                string refTedif =
                    CommonQueries.GetSnapshotDescription(m_DatabaseProvider,
                                                         GetConnectionStringWithPassword(), RefSnapshot,
                                                         "shot_time");

                // Convert.ToDateTime parses with the current culture, so the stored shot_time text
                // must match it.
                DateTime tediff = Convert.ToDateTime(refTediff);
                DateTime tedif = Convert.ToDateTime(refTedif);
                // The description always lists the earlier snapshot first, whichever of the two
                // was chosen as reference.
                if (tedif.CompareTo(tediff) > 0)
                    return RtfHelper.GetDiffDescription(Title, tediff.ToString(), tedif.ToString());

                return RtfHelper.GetDiffDescription(Title, tedif.ToString(), tediff.ToString());
            }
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
            // The snapshot comparison text is always prepended, joined to the section text by an
            // RTF paragraph break.
            return m_ComputerFilterSettings.GlobalDescriptions(SnapshotDiffDescription + @"\par" + sectionDescription, titleHeader);
        }
    }
}
