/*
 * Adds a time page to database reports and turns that page's saved settings into an SQL filter on
 * snapshots. Load reads the evolution mode, day age and selected snapshot list from the
 * Configuration/SnapshotEvolutionSection node. TimeCondition then builds an AND clause from them
 * for the report's query.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using System.Xml;
using ObtaTia.DocumentConfigurations.ConfigurationSections;
using ObtaTia.DocumentConfigurations.Properties;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

#endregion

namespace ObtaTia.DocumentConfigurations.DocumentConfigurations
{
    [Icon(IconCode.TimeHistory)]
    public abstract class SnapshotEvolutionConfiguration : DatabaseReportConfiguration
    {
        /// <summary>
        /// Mode 0 filters on the listed snapshot ids, and mode 2 on snapshots taken after m_dayAge
        /// days before today. Any other value adds no filter.
        /// </summary>
        private int m_evolutionMode;
        private int m_dayAge;
        private string m_selectedSnapshots;
        /// <summary>
        /// Sets the ReportSections that will compose the report.
        /// </summary>
        protected override void AddPages()
        {
            base.AddPage("Time", Resources.Time, typeof (SnapshotEvolutionSection));
            base.AddPages();
        }
        public override void Load(XmlDocument configuration)
        {
            base.Load(configuration);
            XmlSection node = GetSection("Configuration/SnapshotEvolutionSection");
            m_evolutionMode = node.ReadInt("EvolutionMode", m_evolutionMode);
            m_dayAge = node.ReadInt("DayAge", m_dayAge);
            // The current field values are passed as defaults, so the constructor's 30 days and
            // empty list apply when no value is stored.
            m_selectedSnapshots = node.ReadString("SelectedSnapshots", m_selectedSnapshots);
        }
        /// <summary>
        /// Gets the sql sort condition for the snapshots.
        /// </summary>
        public string TimeCondition
        {
            get
            {
                switch (m_evolutionMode)
                {
                    case 0:
                        return String.Format(" AND snapshots.id_snapshot IN ({0})", SelectedSnapshotIds);
                    case 2:
                        // Example: with m_dayAge 30, the cutoff is today's midnight minus 30 days,
                        // formatted by GetSqlTime.
                        return String.Format(" AND snapshots.shot_time > {0}",
                                             GetSqlTime(DateTime.Today - new TimeSpan(m_dayAge, 0, 0, 0, 0)));
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Gets the selected snapshot ids as a numeric sql list, or -1 when none is selected.
        /// </summary>
        private string SelectedSnapshotIds
        {
            get
            {
                List<string> ids = new List<string>();
                foreach (string part in (m_selectedSnapshots ?? String.Empty).Split(','))
                {
                    long id;
                    // Only parts that parse as invariant-culture integers are kept, and they are
                    // rewritten in invariant form, so "3, x,7" gives "3,7". When nothing parses,
                    // "-1" keeps the IN list from being empty.
                    if (long.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                        ids.Add(id.ToString(CultureInfo.InvariantCulture));
                }
                return ids.Count > 0 ? String.Join(",", ids.ToArray()) : "-1";
            }
        }

        public override string Profile
        {
            get { return "WinReporter"; }
        }
        protected SnapshotEvolutionConfiguration()
        {
            m_dayAge = 30;
            m_selectedSnapshots = string.Empty;
        }
    }
}
