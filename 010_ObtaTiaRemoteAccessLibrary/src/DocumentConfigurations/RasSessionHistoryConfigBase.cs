/*
 * Configures the remote access session history report. Load first runs the base loader, then reads
 * each filter from the XML section named by SectionName. Description turns the enabled options
 * into RTF fragments, and DescriptionReportFooter adds a fixed note only when its flag is set.
 * GetDocument builds the report document and ties its time range to the DateStart and DateStop
 * columns. Query returns an empty string here.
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
  public class RasSessionHistoryConfigBase : RemoteAccessConfigBase
  {
    #region members
    protected TypeBoolString  ServerName;
    protected TypeBoolString  UserName;
    protected bool      FullSessions;
    protected bool      LogonWithoutLogoff;
    protected bool      LogonDeniedByUserLock;
    protected bool      LogonDeniedByWindows;   
    protected TypeBoolOp<int>   BytesSent;
    protected TypeBoolOp<int>   BytesReceived;
    protected TypeBoolOp<long>  SessionLength;
    protected TypeBoolString  PortName;

    private bool _DisplayDescriptionReportFooter = false;

    /// <summary>
    /// GroupFields returns this one instance array on every call. The second argument is a column
    /// name, so it must match the query result, for example Computer1 for the server.
    /// </summary>
    SortGroupField[] m_SortGroupFields =
      {
        new SortGroupField(Resources.ServerName, "Computer1", true, null, null, true),//not INVARIANT render
        new SortGroupField(Resources.UserName, "UserName", true, null, null, true) //not INVARIANT render
      };
    #endregion

    #region constructor
    public RasSessionHistoryConfigBase()
    {
      ServerName = new TypeBoolString();
      UserName = new TypeBoolString();
      BytesSent = new TypeBoolOp<int>();
      BytesReceived = new TypeBoolOp<int>();
      SessionLength = new TypeBoolOp<long>();
      PortName = new TypeBoolString();
    }
    #endregion

    #region Properties
    public override DatabaseReportConfiguration.SortGroupField[] GroupFields
    {
      get { return m_SortGroupFields; }
    }

    /// <summary>
    /// Returning null offers no sort choices for this report.
    /// </summary>
    public override DatabaseReportConfiguration.SortGroupField[] SortFields
    {
      get { return null; }
    }
    #endregion

    #region functions
    protected override void AddPages()
    {
      base.AddPages();
    }
    #endregion

    #region load and save the configuration
    public override void Load(XmlDocument configuration)
    {
      base.Load(configuration);
      XmlSection section = this.GetSection("Configuration/" + SectionName);

      // Each reader takes a default that applies when the key is absent. The string filters
      // default to null and the byte filters to 0.
      ServerName = section.ReadStringBoolEx("ServerName", null);
      UserName = section.ReadStringBoolEx("UserName", null);
      FullSessions = section.ReadBool("FullSessions", false);
      LogonWithoutLogoff = section.ReadBool("LogonWithoutLogoff", false);
      LogonDeniedByUserLock = section.ReadBool("LogonDeniedByUserLock", false);
      LogonDeniedByWindows = section.ReadBool("LogonDeniedByWindows", false);
      BytesSent = section.ReadIntBoolOp("BytesSent", 0);
      BytesReceived = section.ReadIntBoolOp("BytesReceived", 0);
      // The default session length is 10 minutes stored as ticks: 10 × 60 × 10,000,000 =
      // 6,000,000,000.
      SessionLength = section.ReadLongBoolOp("SessionLength", new TimeSpan(0,10,0).Ticks);
      PortName = section.ReadStringBoolEx("PortName", null);
    }

    //Read/write Flag to take or not the description report footer
    public bool DisplayDescriptionReportFooter
    {
      get { return _DisplayDescriptionReportFooter;  }
      set { _DisplayDescriptionReportFooter = value; }
    }
    #endregion

    #region Query / DataSource / GetDocument = non INVARIANT render

    public override string Query
    {
      get
      {
        string s_query = System.String.Empty;
        return s_query;
      }
    }

    public override object GetDocument()
    {
      RasSessionHistoryReportBase document = new RasSessionHistoryReportBase();
      // The document is prepared first, then given the names of the columns that bound its time
      // range.
      this.PrepareEventReport(document);

      document.MinTimeField = "DateStart"; //not INVARIANT render
      document.MaxTimeField = "DateStop"; //not INVARIANT render

      return document;
    }
    #endregion

    #region Description = non INVARIANT render
    public override string Description
    {
      get
      {
        string strResult = string.Empty;
        // Only options that are switched on add a fragment, so with nothing enabled the
        // description is an empty string.
        strResult += FullSessions ? RtfHelper.GetBoolSectionDescription(Resources.FullSession) : string.Empty;
        strResult += LogonWithoutLogoff ? RtfHelper.GetBoolSectionDescription(Resources.LogonWithoutLogoff) : string.Empty;
        strResult += LogonDeniedByUserLock ? RtfHelper.GetBoolSectionDescription(Resources.LogonDeniedByUserLock) : string.Empty;
        strResult += LogonDeniedByWindows ? RtfHelper.GetBoolSectionDescription(Resources.LogonDeniedByWindows) : string.Empty;
        strResult += ServerName.AddConditionDescription(string.Format("{0}:", Resources.ServerName));
        strResult += UserName.AddConditionDescription(string.Format("{0}:", Resources.UserName));
        // The byte filters are labelled in MB; the stored int is shown with that unit.
        strResult += BytesSent.AddConditionDescription(Resources.BytesSent, " MB"); //not INVARIANT render
        strResult += BytesReceived.AddConditionDescription(Resources.BytesReceived, " MB"); //not INVARIANT render
        // A raw RTF format string is passed with the label, the time text and a unit suffix. With
        // the default 6,000,000,000 ticks, GetTimeText yields 00:10:00.
        strResult += SessionLength.AddConditionDescription("\\pard\\li57\\sl276\\slmult1\\cf2\\b\\f0\\fs18 {2}  \\b0{0}\\i {1} {3} \\i0\\par\\pard", //not INVARIANT render
                                                           Resources.SessionLength, GetTimeText(SessionLength.Value), " (hh:mm:ss)");
        strResult += PortName.AddConditionDescription(string.Format("{0}:", Resources.PortName));

        return strResult;
      }
    }

    //Fonction qui retourne la description à rajouter dans le rapport ('pied du rapport')
    public override string DescriptionReportFooter
    {
      get
      {
        // Unless DisplayDescriptionReportFooter was set to true, the footer is empty.
        if (this.DisplayDescriptionReportFooter)
        {
          string strResult = RtfHelper.GetSectionDescription (string.Empty,                                       
                             RtfHelper.GetBoolSectionDescription(Resources.UsernamePasswordDomainIncorrect));
          return RtfHelper.GetFormatGlobalDescription(strResult);
        }
        else
          return string.Empty;
      }
  }
    #endregion
  }
}
