/*
 * Holds the filters and period of the session evolution report, reads them from its section of the
 * XML configuration, and turns them into a report document and a description. The constructor
 * gives every filter an empty object, and Load replaces them with stored values. GetDocument and
 * Description then read these values. GroupFields supplies the column GetDocument groups by,
 * chosen by the inherited GroupBy setting. DisplayBy is passed on to the report but is not read by
 * Load.
 */
using System;
using System.Xml;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentConfigurations.DocumentConfigurations;
using ObtaTia.RemoteAccessLibrary.DatabaseHelper;
using ObtaTia.RemoteAccessLibrary.Reports;
using ObtaTia.RemoteAccessLibrary.Properties;

namespace ObtaTia.RemoteAccessLibrary.DocumentConfigurations
{
  /// <summary>
  /// Base of the session evolution report: the filters of RasSessionStatisticsEvolutionSectionBase
  /// and the period (DisplayBy) the sessions are summed by.
  /// </summary>
  public abstract class RasSessionStatisticsEvolutionConfigBase : RemoteAccessConfigBase
  {
    protected TypeBoolString ServerName;
    protected TypeBoolString UserName;
    protected TypeBoolString PortName;
    protected TypeBoolOp<int> BytesSent;
    protected TypeBoolOp<int> BytesReceived;
    protected TypeBoolOp<long> TimeData;
    /// <summary>
    /// 0 day, 1 week, 2 month, 3 year: an index into RemoteAccessFieldTranslator.DisplayDateId.
    /// </summary>
    protected int DisplayBy;

    /// <summary>
    /// Non-null filters here let Description run even when Load is never called.
    /// </summary>
    public RasSessionStatisticsEvolutionConfigBase()
    {
      this.ServerName = new TypeBoolString();
      this.UserName = new TypeBoolString();
      this.PortName = new TypeBoolString();
      this.BytesSent = new TypeBoolOp<int>();
      this.BytesReceived = new TypeBoolOp<int>();
      this.TimeData = new TypeBoolOp<long>();
      this.DisplayBy = 0;
    }

    #region Properties
    /// <summary>
    /// The field names are columns of the per-session table the evolution query sums, so
    /// GroupBy.Value selects one of them.
    /// </summary>
    public override DatabaseReportConfiguration.SortGroupField[] GroupFields
    {
      get
      {
        // A new array is built on each read. Its order is what GroupBy.Value indexes: 0 is
        // UserDomain, 1 is UserName and 2 is Port.
        DatabaseReportConfiguration.SortGroupField[] fields =
          {
            new DatabaseReportConfiguration.SortGroupField(Resources.Domain, "UserDomain"), //not INVARIANT render
            new DatabaseReportConfiguration.SortGroupField(Resources.UserName, "UserName"), //not INVARIANT render
            new DatabaseReportConfiguration.SortGroupField(Resources.PortName, "Port") //not INVARIANT render
          };

        return fields;
      }
    }

    public override DatabaseReportConfiguration.SortGroupField[] SortFields
    {
      get
      {
        // Rows sort by the earliest session start in each group, an aggregate expression rather
        // than a plain column.
        DatabaseReportConfiguration.SortGroupField[] fields =
          {
            new DatabaseReportConfiguration.SortGroupField(Resources.Time, "MIN(DateStart)") //not INVARIANT render
          };

        return fields;
      }
    }
    #endregion

    protected override void AddPages()
    {
      base.AddPages();
    }

    #region load and save the configuration
    public override void Load(XmlDocument configuration)
    {
      base.Load(configuration);
      // Base.Load is called first; the filters then come from the node named Configuration/
      // followed by SectionName.
      XmlSection section = this.GetSection("Configuration/" + SectionName);

      // Stored values replace the constructor defaults; absent entries fall back to null text or
      // to 0 for the byte filters.
      this.ServerName = section.ReadStringBoolEx("ServerName", null);
      this.UserName = section.ReadStringBoolEx("UserName", null);
      this.PortName = section.ReadStringBoolEx("PortName", null);
      this.BytesSent = section.ReadIntBoolOp("BytesSent", 0);
      this.BytesReceived = section.ReadIntBoolOp("BytesReceived", 0);
      // When no duration is stored, 10 minutes expressed in ticks is used.
      this.TimeData = section.ReadLongBoolOp("TimeData", new TimeSpan(0, 10, 0).Ticks);
    }
    #endregion

    #region Query / GetDocument = non INVARIANT render
    public override string Query
    {
      get
      {
        String query = String.Empty;

        return query;
      }
    }

    /// <summary>
    /// With GroupBy disabled the report gets an empty group field. Otherwise GroupBy.Value must lie
    /// in 0 to 2; for example, 2 passes "Port".
    /// </summary>
    public override object GetDocument()
    {
      // The report runs the query again for its subreports, so it gets the connection as well.
      RasSessionStatisticsEvolutionReportBase document = new RasSessionStatisticsEvolutionReportBase(
        base.GroupBy.Enabled ? this.GroupFields[base.GroupBy.Value].FieldName : string.Empty,
        this.DisplayBy, this.GetConnectionStringWithPassword(), m_DatabaseProvider, this.Query);

      // Both session time columns are set after construction and before PrepareEventReport
      // receives the document.
      document.MinTimeField = "DateStart"; //not INVARIANT render
      document.MaxTimeField = "DateStop"; //not INVARIANT render

      this.PrepareEventReport(document);

      return document;
    }
    #endregion

    #region Description
    public override string Description
    {
      get
      {
        // Each filter appends its own text in a fixed order. The time line uses an RTF paragraph
        // pattern with four placeholders and shows the threshold through GetTimeText, with an
        // hh:mm:ss hint.
        string strResult = string.Empty;

        strResult += ServerName.AddConditionDescription(string.Format("{0}:", Resources.ServerName));
        strResult += UserName.AddConditionDescription(string.Format("{0}:", Resources.UserName));
        strResult += PortName.AddConditionDescription(string.Format("{0}:", Resources.PortName));
        strResult += BytesSent.AddConditionDescription(Resources.BytesSent, " MB"); //not INVARIANT render
        strResult += BytesReceived.AddConditionDescription(Resources.BytesReceived, " MB"); //not INVARIANT render
        strResult += TimeData.AddConditionDescription("\\pard\\li57\\sl276\\slmult1\\cf2\\b\\f0\\fs18 {2}  \\b0{0}\\i {1} {3} \\i0\\par\\pard", //not INVARIANT render
                                                      Resources.Time, GetTimeText(TimeData.Value), " (hh:mm:ss)");

        return strResult;
      }
    }
    #endregion
  }
}
