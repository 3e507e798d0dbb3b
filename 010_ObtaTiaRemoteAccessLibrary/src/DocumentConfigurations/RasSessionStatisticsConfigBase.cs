/*
 * Configures the remote access session statistics report. The filters are read from XML, and one
 * average time filter is applied in memory after the query has run. DataSource takes the base
 * DataSet and, when AverageTime is enabled, keeps only the QueryResult rows whose per day or per
 * week average passes the chosen threshold. GetDocument picks the plotted column by using
 * GraphType as an index into GraphTypeFields. It picks the grouping column by using the GroupBy
 * value as an index into GroupFields.
 */
using System;
using ObtaTia.DocumentConfigurations.DocumentConfigurations;
using ObtaTia.RemoteAccessLibrary.DatabaseHelper;
using ObtaTia.RemoteAccessLibrary.Reports;
using System.Xml;
using ObtaTia.DocumentLibrary;
using System.Data;
using ObtaTia.RemoteAccessLibrary.Properties;

namespace ObtaTia.RemoteAccessLibrary.DocumentConfigurations
{
  public class RasSessionStatisticsConfigBase : RemoteAccessConfigBase
  {
    protected TypeBoolString ServerName;
    protected TypeBoolString PortName;
    protected TypeBoolString UserName;
    protected TypeBoolOp<int>  BytesSent;
    protected TypeBoolOp<int> BytesReceived;
    /// <summary>
    /// The value 0 means per working day and 1 means per week. This order matches AverageTimeId and
    /// the switch in DataSource.
    /// </summary>
    protected TypeBool<int> AverageTime;
    protected TypeBoolOp<long> AverageTimeData;
    /// <summary>
    /// This is a direct index into the five entries of GraphTypeFields, so it must lie in 0..4.
    /// </summary>
    protected int GraphType;

    private String _DisplayByReportTitleAxisX = String.Empty;

    public RasSessionStatisticsConfigBase()
    {
      this.ServerName = new TypeBoolString();
      this.PortName = new TypeBoolString();
      this.UserName = new TypeBoolString();
      this.BytesSent = new TypeBoolOp<int>();
      this.BytesReceived = new TypeBoolOp<int>();
      this.AverageTime = new TypeBool<int>();
      this.AverageTimeData = new TypeBoolOp<long>();
      this.GraphType = 0;
    }

    #region Properties
    public override DatabaseReportConfiguration.SortGroupField[] GroupFields
    {
      get 
      {
        // A new array is built on every call. The order of the entries is what the GroupBy value
        // indexes in GetDocument.
        DatabaseReportConfiguration.SortGroupField[] fields =
          {
            new DatabaseReportConfiguration.SortGroupField(Resources.Domain, "UserDomain", false, null, null, true),//not INVARIANT render
            new DatabaseReportConfiguration.SortGroupField(Resources.UserName, "UserName", false, null, null, false) //not INVARIANT render
          };

        return fields;
      }
    }

    public override DatabaseReportConfiguration.SortGroupField[] SortFields
    {
      get 
      {
        // The field names are SQL expressions rather than plain columns. For example, the average
        // time per session sorts by SUM(temps) / COUNT(OrderNb).
        DatabaseReportConfiguration.SortGroupField[] fields =
          {
            new DatabaseReportConfiguration.SortGroupField(Resources.UserName, "UserName"), //not INVARIANT render
            new DatabaseReportConfiguration.SortGroupField(Resources.SessionCount, "COUNT(OrderNb)"), //not INVARIANT render
            new DatabaseReportConfiguration.SortGroupField(Resources.TotalSessionTime, "SUM(Temps)"), //not INVARIANT render
            new DatabaseReportConfiguration.SortGroupField(Resources.AverageTimePerSession, "SUM(temps) / COUNT(OrderNb)") //not INVARIANT render
          };

        return fields;
      }
    }

    public DatabaseReportConfiguration.SortGroupField[] GraphTypeFields
    {
      get 
      {
        // The entries follow the same order as GraphTypeId. The *_Double_Hours columns are the
        // ones RemoteAccessFieldTranslator fills by multiplying a day fraction by 24, so 0.5 day
        // becomes 12 hours.
        DatabaseReportConfiguration.SortGroupField[] fields =
          {
            new DatabaseReportConfiguration.SortGroupField(Resources.SessionCount, "QueryResult.NbSession"), //not INVARIANT render
            new DatabaseReportConfiguration.SortGroupField(string.Format("{0} {1}", Resources.TotalSessionTime, Resources.Hours), "QueryResult.TotalTempsSessionDouble_Hours"), //not INVARIANT render
            new DatabaseReportConfiguration.SortGroupField(string.Format("{0} {1}", Resources.AverageTimePerSession, Resources.Hours), "QueryResult.TempsMoyenSessionDouble_Hours"), //not INVARIANT render
            new DatabaseReportConfiguration.SortGroupField(string.Format("{0} {1}", Resources.AverageTimePerWorkingDay, Resources.Hours),"QueryResult.TempsMoyenJourDouble_Hours"), //not INVARIANT render
            new DatabaseReportConfiguration.SortGroupField(string.Format("{0} {1}", Resources.AverageTimePerWeek, Resources.Hours), "QueryResult.TempsMoyenSemaineDouble_Hours") //not INVARIANT render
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
      XmlSection section = this.GetSection("Configuration/" + SectionName);

      this.ServerName = section.ReadStringBoolEx("ServerName", null);
      this.UserName = section.ReadStringBoolEx("UserName", null);
      this.PortName = section.ReadStringBoolEx("PortName", null);
      this.BytesSent = section.ReadIntBoolOp("BytesSent", 0);
      this.BytesReceived = section.ReadIntBoolOp("BytesReceived", 0);
      // The default index is 0, which is per working day.
      this.AverageTime = section.ReadIndexBool("AverageTime", 0); //not INVARIANT render
      // The default threshold is 10 minutes in ticks, the same as the session length default in
      // the history report.
      this.AverageTimeData = section.ReadLongBoolOp("AverageTimeData", new TimeSpan(0,10,0).Ticks);
      // The default graph type 0 plots the session count.
      this.GraphType = section.ReadInt("GraphType", 0);
    }
    #endregion

    #region Query / DataSource
    public override string Query
    {
      get    
      {
        String query = String.Empty;

        return query;
      }
    }

    public override object DataSource
    {
      get
      {
        // The base result is used as a DataSet. When no average filter is enabled, it is returned
        // unchanged.
        DataSet dsRasSessionResult = (DataSet)base.DataSource;

        string strField = string.Empty;

        if (this.AverageTime.Enabled)
        {
          // Any value other than 0 or 1 leaves strField empty.
          switch (this.AverageTime.Value)
          {
            case 0:
              strField = "TempsMoyenJour";
              break;
            case 1:
              strField = "TempsMoyenSemaine";
              break;
          }
          // The threshold is converted to days, the unit TranslateStatistics uses for these
          // columns. For example, operator > with 10 minutes gives TempsMoyenJour > 0.00694… The
          // comma is replaced because DataTable filter expressions need a dot as decimal
          // separator, and some cultures print a comma.
          string strFilter = string.Format("{0} {1} {2}", strField, this.AverageTimeData.TextOperator, new TimeSpan(AverageTimeData.Value).TotalDays).Replace(",", ".");

          DataTable _dtResult = new DataTable("QueryResult"); //not INVARIANT render
          // Clone copies only the schema, with no rows, and replaces the table created on the line
          // above. The name QueryResult matches the prefix used in GraphTypeFields.
          _dtResult = dsRasSessionResult.Tables["QueryResult"].Clone(); //not INVARIANT render
          _dtResult.TableName = "QueryResult"; //not INVARIANT render


          // ImportRow copies each matching row into the new table with its values.
          foreach (DataRow dr in dsRasSessionResult.Tables[0].Select(strFilter))
            {
              _dtResult.ImportRow(dr);
            }

          // The returned set holds only the filtered table. Any other tables of the base DataSet
          // are not carried over.
          DataSet _dsTempResult = new DataSet();
          _dsTempResult.Tables.Add(_dtResult);

          return _dsTempResult;
        }
        else
          return dsRasSessionResult;
      }
    }

    public string DisplayByReportTitleAxisX
    {
      get { return _DisplayByReportTitleAxisX; }
      set { _DisplayByReportTitleAxisX = value; }
    }
    #endregion

    #region GetDocument = non INVARIANT render
    public override object GetDocument()
    {
      // The arguments are the plotted column, its label, the X axis title and the group column.
      // The group column is an empty string when GroupBy is off. For example, GraphType 1 plots
      // QueryResult.TotalTempsSessionDouble_Hours.
      RasSessionStatisticsReportBase document = new RasSessionStatisticsReportBase(
        this.GraphTypeFields[this.GraphType].FieldName, this.GraphTypeFields[this.GraphType].DisplayName, DisplayByReportTitleAxisX,
        base.GroupBy.Enabled ? ((DatabaseReportConfiguration)this).GroupFields[base.GroupBy.Value].FieldName : string.Empty);

      document.MinTimeField = "MinLogon";
      document.MaxTimeField = "MaxLogoff";

      this.PrepareEventReport(document);

      return document;
    }

    #endregion

    #region Description
    public override string Description
    {
      get
      {
        string strResult = string.Empty;

        strResult += ServerName.AddConditionDescription(string.Format("{0}:", Resources.ServerName));
        strResult += UserName.AddConditionDescription(string.Format("{0}:", Resources.UserName));
        strResult += PortName.AddConditionDescription(string.Format("{0}:", Resources.PortName));
        strResult += BytesSent.AddConditionDescription(Resources.BytesSent, " MB"); //not INVARIANT render
        strResult += BytesReceived.AddConditionDescription(Resources.BytesReceived, " MB"); //not INVARIANT render

        // The average filter is described only when it is enabled. Its value indexes the two
        // entries of AverageTimeId.
        if (AverageTime.Enabled)
        {
          strResult += AverageTime.AddConditionDescription(string.Format("{0}:", Resources.AverageTime), RemoteAccessFieldTranslator.AverageTimeId[AverageTime.Value]);
          strResult += AverageTimeData.AddConditionDescription("\\pard\\li57\\sl276\\slmult1\\cf2\\b\\f0\\fs18 {2}  \\b0{0}\\i {1} {3} \\i0\\par\\pard",
                                                               Resources.Time,
                                                               GetTimeText(AverageTimeData.Value), " (hh:mm:ss)"); //not INVARIANT render
        }

        // The graph type is added to the description in every case, whichever filters are on.
        strResult += RtfHelper.GetBoolSectionDescription(string.Format("{0}:", Resources.GraphType),
                                                         GraphTypeFields[this.GraphType].DisplayName);
        return strResult;
      }
    }
    #endregion
  }
}
