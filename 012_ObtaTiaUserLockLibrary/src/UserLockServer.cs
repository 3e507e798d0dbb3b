using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Globalization;
using ObtaTia.DocumentLibrary;
using System.Data;
using ObtaTia.UserLockAPI.Properties;

namespace ObtaTia.UserLockLibrary
{
  /// <summary>
  /// Client-side view of one logon-control server. It owns a UlConnection and caches every report
  /// it fetches. The caches stay until Refresh clears them, so repeated reads cost no round trips
  /// but can show stale data. Dispose closes the connection; the finalizer does the same if Dispose
  /// was never called.
  /// </summary>
  public class UserLockServer : IDisposable
  {
    #region Internal structures
    /// <summary>
    /// Filter callbacks used by the filtered machine views. Each one decides whether to add the
    /// machine, or a trimmed copy of it, to the open list it is given.
    /// </summary>
    private delegate void MachineFilter(ReportedMachines reportedMachinesOpen, ReportedMachine reportedMachine);
    /// <summary>
    /// Filter callbacks used by the filtered user views. They follow the same contract as
    /// MachineFilter, but for users.
    /// </summary>
    private delegate void UserFilter(ReportedUsers reportedUsersOpen, ReportedUser reportedUser);

    private Exception _ConnectionException;
    private String _ServerName;
    private String _DisplayName;
    private ServerMode _ServerType = ServerMode.Invalid;
    private UlConnection _Connection = new UlConnection();
    private ServerProperties _Properties;
    private MinMaxSessionCounts _mmscs;
    private ProtectedAccounts _ProtectedAccounts;
    private Messages _Messages;

    private ReportedUserSessions _UserSessions;
    /// <summary>
    /// The session dictionaries are keyed by KeyName as the server reports it. Lookups upper-case
    /// the key first, so a match is found only when the stored KeyName is already in upper case.
    /// </summary>
    private Dictionary<string, InteractiveSessionImpl> _SessionDictionary;
    private Dictionary<string, RasSession> _RasSessionDictionary;
    private Dictionary<string, IisSession> _IisSessionDictionary;

    private ReportedUserSessions _AllUserSessions;
    private ReportedUserSessions _UserSessionsWithSessionOnly;
    private ReportedUserSessions _UserSessionsActiveSessionsOnly;
    private ReportedUserSessions _UserSessionsWithMoreOneSessionOnly;
    private ReportedUserSessions _UserSessionsComputerUnavailableOnly;
    
    private ReportedMachineSessions _MachineInteractiveSessions;
    private ReportedMachineSessions _MachineSessions;
    private ReportedRasMachines _ReportedRasMachines;
    private ReportedIisMachines _ReportedIisMachines;
    private ReportedMachineSessions _MachineSessionsWithSessionOnly;
    private ReportedMachineSessions _MachineSessionsActiveSessionsOnly;
    private ReportedMachineSessions _MachineSessionsComputerUnavailableOnly;
    private ReportedMachineSessions _MachineSessionsWithMoreOneSessionOnly;

    private ReportedRasSessions _RasUserSessions;
    private ReportedIisSessions _IisUserSessions;

    private List<Session> _AllSessions;
    private List<InteractiveSession> _InteractiveSessions;
    private List<RasSession> _RasSessions;
    private List<IisSession> _IisSessions;
    private ReportedMachines _ReportedMachinesSimple;
    private ReportedMachines _ReportedMachinesSimpleEx;
    private MachineStates _AgentDistribution;
    private AgentDistributionProperties _AgentDistributionProperties;

    /// <summary>
    /// One bucket of a statistics breakdown: a name, how many items fall in it, and the total they
    /// are measured against.
    /// </summary>
    public class Statistic
    {
      private String _StatisticName;
      private Int32 _Count;
      private Int32 _Total;
      public Statistic(String statisticName, int count, int total)
      {
        _StatisticName = statisticName;
        _Count = count;
        _Total = total;
    }
      public String StatisticName
      {
        get { return _StatisticName; }
      }
      public Int32 Count
      {
        get { return _Count; }
        set { _Count = value; }
      }
      public Int32 Total
      {
        get
        {
          return _Total;
        }
      }

      /// <summary>
      /// Floating-point ratio from 0 to 1, not a percentage. Example: Count 3 and Total 12 give
      /// 0.25. With Total 0 the double division gives NaN when Count is 0 and Infinity otherwise;
      /// it never throws.
      /// </summary>
      public Double Percent
      {
        get { return ((double)Count / Total); }
      }
    }

    /// <summary>
    /// Handle to a server-side asynchronous operation. The Type chooses which
    /// QUERY/UNSUBSCRIBE/CANCEL command family is used with the Identifier.
    /// </summary>
    public class TaskAsync
    {
      public enum TaskAsyncType { SessionTask, MachineTask }

      private int _Identifier;
      private TaskAsyncType _Type;

      /// <summary>
      /// Parses the server reply to an ...ASYNC command. Example: "Task identifier 42" splits on
      /// the marker into {"42"}, giving Identifier 42. A null reply throws UserException. Any reply
      /// that does not leave exactly one non-empty piece also throws UserException. A non-numeric
      /// remainder makes Convert.ToInt32 throw FormatException.
      /// </summary>
      public TaskAsync(String serialized, TaskAsyncType type)
      {
        if (serialized == null)
          throw new UserException("Empty identifier task data!");

        String[] strAsynchTask = serialized.Split(new string[] { "Task identifier " }, StringSplitOptions.RemoveEmptyEntries);
        if(strAsynchTask.Length != 1)
          throw new UserException("Invalid identifier task data!");

        _Identifier = Convert.ToInt32(strAsynchTask[0]);
        _Type = type;
      }

      public int Identifier
      {
        get { return _Identifier; }
      }

      public TaskAsyncType Type
      {
        get { return _Type; }
      }
    }

    /// <summary>
    /// One per-item result line of an asynchronous task. State is true for "OK: " and false for
    /// "KO: ".
    /// </summary>
    public class TaskAsyncResult
    {
      private String _Key;
      private bool _State;
      private String _Details;

      public TaskAsyncResult(String key, bool state, String details)
      {
        _Key = key;
        _State = state;
        _Details = details;
      }

      /// <summary>
      /// Expected form is "OK: key: details" or "KO: key: details". Example: "OK: PC1: done" gives
      /// Key "PC1". Details starts at 4 + 2 + 3 = 9, which gives "done". The "+ 2" skips the colon
      /// after the key and the one character that follows it. Details keeps any further colons,
      /// because the split is limited to two parts.
      /// </summary>
      public TaskAsyncResult(String serialized)
      {
        if (serialized.StartsWith("OK: "))
          _State = true;
        else if (serialized.StartsWith("KO: "))
          _State = false;
        else
          throw new UserException("Invalid result of asynchronous task!");

        // RemoveEmptyEntries with a count of 2 means a reply with no colon after the key, or with
        // nothing after it, fails the length check below.
        String[] data = serialized.Substring(4).Split(new char[]{':'}, 2, StringSplitOptions.RemoveEmptyEntries);
        if (data.Length == 2)
        {
          _Key = data[0];
          _Details = serialized.Substring(4 + 2 +_Key.Length);
        }
        else
          throw new UserException("Invalid result of asynchronous task! Threre is no key");
      }
      
      public String Key
      {
        get { return _Key; }
      }

      public bool State
      {
        get { return _State; }
      }

      public String Details
      {
        get { return _Details; }
        // Settable so that QueryStateAsyncTask can append continuation lines that follow a result
        // line.
        set { _Details = value; }
      }
    }

    #endregion
    #region Computed Internal Data

    /// <summary>
    /// Fixed minimum maintenance date checked by CheckMaintenance. The check fails if the licence's
    /// maintenance ends before this date.
    /// </summary>
    internal static DateTime RequiredMaintenance
    {
      get
      {
        return new DateTime(2013, 5, 1);
      }
    }

    /// <summary>
    /// Closes the connection before throwing, so a caller that catches the exception is not left
    /// holding an open connection to a server whose licence is refused.
    /// </summary>
    private void CheckMaintenance()
    {
      if (!IsMaintenanceSufficient(RequiredMaintenance))
      {
        _Connection.Close();
        throw new UserException(Resources.MaintenanceExpired);
      }
    }
    /// <summary>
    /// Negotiates the command set with the server. It starts from OldVersion and 0.0, so an empty
    /// or unparsable reply makes every "Major &lt; 8" and "Major &lt; 9" check below choose the
    /// oldest commands or refuse the call.
    /// </summary>
    private void CheckCompatibility()
    {
      ServerCompatibility = ClientServerCompatibility.OldVersion;
      ServerCommandSetVersion = new Version(0, 0);
      // The client announces its own version (9.0) as "COMMANDSET 9.0".
      string result = _Connection.GetString(string.Format("COMMANDSET {0}.{1}", this.ClientCommandSetVersion.Major, this.ClientCommandSetVersion.Minor));

      if (!string.IsNullOrWhiteSpace(result))
      {
        // The reply is split on both ',' and '.'. Example: "1,9.0" gives {"1","9","0"}:
        // compatibility 1 and version 9.0. Fewer than three pieces leaves the defaults in place.
        string[] values = result.Split(new char[] { ',','.' });


        if (values.Length >= 3)
	      {
          int tmp = 0;
          // Each piece is parsed independently. A bad compatibility value still lets a good
          // version be stored, and the reverse is also true.
          if (int.TryParse(values[0], out tmp))
            ServerCompatibility = (ClientServerCompatibility)tmp;

          int minor, major;
          if (int.TryParse(values[1], out major) && int.TryParse(values[2], out minor))
            ServerCommandSetVersion  = new Version(major, minor); 
        }


      }

      // Only an explicit NotCompatible closes the connection and throws. OldVersion and any other
      // value keep the connection usable.
      if (ServerCompatibility == ClientServerCompatibility.NotCompatible)
      {
        _Connection.Close();
        throw new UserException(Resources.CommandSetNotCompatible);
      }
    }

    public ClientServerCompatibility ServerCompatibility
    {
      get;
      private set;
    }

    public Version ClientCommandSetVersion
    {
      get
      {
        return new Version(9,0);
      }
    }

    public Version ServerCommandSetVersion
    {
      get;
      private set;
    }

    ///<summary>
    ///Gets the server name of the remote computer. If local, returns null. Use LocalMachineName to obtain the name of localhost.
    ///</summary>
    public string ServerAddress
    {
        // "." is the internal marker for the local machine, so callers get null rather than ".".
        get
        {
            return ServerName == "." ? null : ServerName;
        }
    }

    public static string LocalMachineName
    {
        get
        {
            return Environment.MachineName;
        }

    }
    public string UserName
    {
        get;
        set;
    }

    public string DomainName
    {
        get;
        set;
    }

    public string Password
    {
        get;
        set;
    }

    public UlConnection Connection
    {
        get { return _Connection; }
    }
  #endregion

  #region Ula Statistics

  private SessionStatisticMode _SessionStatisticMode = SessionStatisticMode.GroupInteractive;

  /// <summary>
  /// Every statistics array is built on first read and then cached. Refresh clears each one with
  /// its data group. SessionStatisticMode also clears the session one when it changes.
  /// </summary>
  private Statistic[] _SessionStatistics;
    private Statistic[] _UserStatistics;
    private Statistic[] _UserStatusStatistics;
    private Statistic[] _MachineStatistics;
    private Statistic[] _AgentDistributionStatistics;
    private Statistic[] _AgentTypeStatistics;
    private Statistic[] _MachineStateStatistics;
    private Statistic[] _ProtectedAccountStatistics;

    public SessionStatisticMode SessionStatisticMode
    {
      get { return _SessionStatisticMode; }
      set 
      {
        // The cache is cleared only on an actual change, so assigning the same mode keeps the
        // cached array.
        if (_SessionStatisticMode != value)
          _SessionStatistics = null;
        _SessionStatisticMode = value; 
      }
    }

    /// <summary>
    /// Server-computed counts are preferred. Each reply line is "Name:count", for example "RAS:4",
    /// and the total is the sum of the recognised names. Unknown names are ignored and add nothing
    /// to the total. A line without ':' makes statistics[1] throw IndexOutOfRangeException.
    /// </summary>
    public Statistic[] SessionStatistics
    {
      get
      {
        if (_SessionStatistics != null)
        {
          return _SessionStatistics;
        }
        int orphanedSessionCount = 0;
        int lockedWorkstationSessionCount = 0;
        int activeWorkstationSessionCount = 0;
        int lockedTerminalSessionCount = 0;
        int activeTerminalSessionCount = 0;
        int rasSessionCount = 0;
        int iisSessionCount = 0;
        int totalSessionCount = 0;

        List<string> lstStatistics = Connection.GetStringList("STATISTIC SESSIONS");

        if (lstStatistics != null)
        {
          foreach (string statistic in lstStatistics)
          {
            string[] statistics = statistic.Split(new Char[] { ':' });

            switch (statistics[0])
            {
              case "LockedWorkstation":
                // The assignment and the addition to the total happen in one expression. If a name
                // appears twice, the later count replaces the bucket but both counts stay in the
                // total.
                totalSessionCount += lockedWorkstationSessionCount = Convert.ToInt32(statistics[1]);
                break;
              case "ActiveWorkstation":
                totalSessionCount += activeWorkstationSessionCount = Convert.ToInt32(statistics[1]);
                break;
              case "LockedTerminal":
                totalSessionCount += lockedTerminalSessionCount = Convert.ToInt32(statistics[1]);
                break;
              case "ActiveTerminal":
                totalSessionCount += activeTerminalSessionCount = Convert.ToInt32(statistics[1]);
                break;
              case "RAS":
                totalSessionCount += rasSessionCount = Convert.ToInt32(statistics[1]);
                break;
              case "IIS":
                totalSessionCount += iisSessionCount = Convert.ToInt32(statistics[1]);
                break;
              case "Orphaned":
                totalSessionCount += orphanedSessionCount = Convert.ToInt32(statistics[1]);
                break;
            }
          }
        }

        else
        {
          foreach (ReportedUserSession rs in this.AllUserSessions)
          {
            // Null sessions are left out of both the buckets and the total.
            if (rs.SessionType == SessionType.None)
              continue;
            totalSessionCount++;
            switch (rs.SessionType)
            {
              case SessionType.Interactive: //never because AllSessions        
                break;
              case SessionType.Workstation:
                // A Workstation or Terminal session on an unavailable computer counts as Orphaned,
                // whatever its lock state.
                if (rs.ComputerAvailable)
                  if (rs.IsLockedOrDisconnected)
                    lockedWorkstationSessionCount++;
                  else
                    activeWorkstationSessionCount++;
                else
                  orphanedSessionCount++;
                break;
              case SessionType.Terminal:
                if (rs.ComputerAvailable)
                  if (rs.IsLockedOrDisconnected)
                    lockedTerminalSessionCount++;
                  else
                    activeTerminalSessionCount++;
                else
                  orphanedSessionCount++;
                break;
              case SessionType.IIS:
                iisSessionCount++;
                break;
              case SessionType.RAS:
                rasSessionCount++;
                break;
            }
          }
        }

        // The modes only regroup the same counts. Example: with 2 locked workstation sessions and
        // 1 locked terminal session, GroupInteractive reports LockedInteractive 3, and the
        // per-type mode reports LockedWorkstation 2 and LockedTerminal 1.
        if (this.SessionStatisticMode == SessionStatisticMode.GroupInteractive)
        {
          _SessionStatistics = new Statistic[] {
        new Statistic("LockedInteractive", lockedWorkstationSessionCount + lockedTerminalSessionCount, totalSessionCount),
        new Statistic("ActiveInteractive", activeWorkstationSessionCount + activeTerminalSessionCount, totalSessionCount),
        new Statistic("RAS", rasSessionCount, totalSessionCount),
        new Statistic("IIS", iisSessionCount, totalSessionCount),
        new Statistic("Orphaned", orphanedSessionCount, totalSessionCount)
      };
        }
        else if (this.SessionStatisticMode == SessionStatisticMode.GroupBySessionType)
        {
          _SessionStatistics = new Statistic[] {
        new Statistic("Workstation", activeWorkstationSessionCount + lockedWorkstationSessionCount, totalSessionCount),
        new Statistic("Terminal", activeTerminalSessionCount + lockedTerminalSessionCount, totalSessionCount),
        new Statistic("RAS", rasSessionCount, totalSessionCount),
        new Statistic("IIS", iisSessionCount, totalSessionCount),
        new Statistic("Orphaned", orphanedSessionCount, totalSessionCount)
      };
        }
        else
        {
          _SessionStatistics = new Statistic[] {
        new Statistic("LockedWorkstation", lockedWorkstationSessionCount, totalSessionCount),
        new Statistic("ActiveWorkstation", activeWorkstationSessionCount, totalSessionCount),
        new Statistic("LockedTerminal", lockedTerminalSessionCount, totalSessionCount),
        new Statistic("ActiveTerminal", activeTerminalSessionCount, totalSessionCount),
        new Statistic("RAS", rasSessionCount, totalSessionCount),
        new Statistic("IIS", iisSessionCount, totalSessionCount),
        new Statistic("Orphaned", orphanedSessionCount, totalSessionCount)
      };

        }

        return _SessionStatistics;
      }
    }
    /// <summary>
    /// Users bucketed by session count: zero, one, or more than one. The total comes from the
    /// server lines, or from the full user count when the list is built locally.
    /// </summary>
    public Statistic[] UserStatistics
    {
      get
      {
        if (_UserStatistics != null)
        {
          return _UserStatistics;
        }
        
        int uiSessCont0 = 0, uiSessCont1 = 0, uiSessContGT1 = 0, uiTotalCount = 0;

        var lstStatistics = Connection.GetStringList("STATISTIC USERSESSIONS");
    
        if (lstStatistics != null)
        {
          foreach (string statistic in lstStatistics)
          {
            string[] statistics = statistic.Split(new Char[] { ':' });

            switch (statistics[0])
            {
              case "ZeroSession":
                uiTotalCount += uiSessCont0 = Convert.ToInt32(statistics[1]);
                break;

              case "OneSession":
                uiTotalCount += uiSessCont1 = Convert.ToInt32(statistics[1]);
                break;
              case "MoreThanOneSession":
                uiTotalCount += uiSessContGT1 = Convert.ToInt32(statistics[1]);
                break;
 
            }
          }
        }

        else
        {
          // A negative SessionCount would land in no bucket but would still be counted in the
          // total below.
          foreach (ReportedUser ru in this.AllUserSessions.ReportedUsers)
          {
            if (ru.SessionCount == 0)
              uiSessCont0++;
            else if (ru.SessionCount == 1)
              uiSessCont1++;
            else if (ru.SessionCount > 1)
              uiSessContGT1++;
          }

          uiTotalCount = AllUserSessions.ReportedUsers.Count;
        }

        _UserStatistics = new Statistic[] {
        new Statistic("ZeroSession", uiSessCont0, uiTotalCount),
        new Statistic("OneSession", uiSessCont1, uiTotalCount),
        new Statistic("MoreThanOneSession", uiSessContGT1, uiTotalCount)
      };

        return _UserStatistics;
      }
    }

    /// <summary>
    /// Users bucketed by protection status. The server reply has no "Unknown" name, so Unknown is 0
    /// when the server answers. When the list is built locally, Unknown is counted.
    /// </summary>
    public Statistic[] UserStatusStatistics
    {
      get
      {
        if (_UserStatusStatistics != null)
        {
          return _UserStatusStatistics;
        }

        int uiRiskCount = 0, uiNewCount = 0, uiProtectedCount = 0, uiInactiveCount = 0, uiUnprotectedCount = 0, uiUnknownCount = 0, uiHighRiskCount = 0, uiTotalCount = 0;

        var lstStatistics = Connection.GetStringList("STATISTIC USERSTATUS");

        if (lstStatistics != null)
        {
          foreach (string statistic in lstStatistics)
          {
            string[] statistics = statistic.Split(new Char[] { ':' });

            switch (statistics[0])
            {
              case "UnProtected":
                uiTotalCount += uiUnprotectedCount = Convert.ToInt32(statistics[1]);
                break;

              case "Protected":
                uiTotalCount += uiProtectedCount = Convert.ToInt32(statistics[1]);
                break;

              case "Inactive":
                uiTotalCount += uiInactiveCount = Convert.ToInt32(statistics[1]);
                break;

              case "New":
                uiTotalCount += uiNewCount = Convert.ToInt32(statistics[1]);
                break;

              case "Risk":
                uiTotalCount += uiRiskCount = Convert.ToInt32(statistics[1]);
                break;

              case "HighRisk":
                uiTotalCount += uiHighRiskCount = Convert.ToInt32(statistics[1]);
                break;

            }
          }
        }

        else
        {
          foreach (ReportedUser ru in this.AllUserSessions.ReportedUsers)
          {
            switch (ru.Status)
            {
              case UserStatus.Unprotected:
                uiUnprotectedCount++;
                break;

              case UserStatus.Protected:
                uiProtectedCount++;
                break;

              case UserStatus.Inactive:
                uiInactiveCount++;
                break;

              case UserStatus.New:
                uiNewCount++;
                break;

              case UserStatus.Risk:
                uiRiskCount++;
                break;

              case UserStatus.HighRisk:
                uiHighRiskCount++;
                break;

              case UserStatus.Unknown:
                uiUnknownCount++;
                break;
            }
          }

          uiTotalCount = AllUserSessions.ReportedUsers.Count;
        }

        _UserStatusStatistics = new Statistic[] {
        new Statistic("Unknown", uiUnknownCount, uiTotalCount),
        new Statistic("Inactive", uiInactiveCount, uiTotalCount),
        new Statistic("New", uiNewCount, uiTotalCount),
        new Statistic("Protected", uiProtectedCount, uiTotalCount),
        new Statistic("Unprotected", uiUnprotectedCount, uiTotalCount),
        new Statistic("Risk", uiRiskCount, uiTotalCount),
        new Statistic("HighRisk", uiHighRiskCount, uiTotalCount)
      };

        return _UserStatusStatistics;
      }
    }

    /// <summary>
    /// Machines bucketed by session count. Here the total is always the sum of the three buckets,
    /// not a separate figure.
    /// </summary>
    public Statistic[] MachineStatistics
    {
      get
      {
        if (_MachineStatistics != null)
        {
          return _MachineStatistics;
        }

        int uiMachineSessContGT1 = 0, uiMachineSessCont0 = 0, uiMachineSessCont1 = 0, uiTotalCount = 0;
        

          var lstStatistics = Connection.GetStringList("STATISTIC MACHINESESSIONS");

          if (lstStatistics != null)
          {
            foreach (string statistic in lstStatistics)
            {
              string[] statistics = statistic.Split(new Char[] { ':' });

              switch (statistics[0])
              {
                case "Machines without sessions":
                  uiMachineSessCont0 = Convert.ToInt32(statistics[1]);
                  break;

                case "Machines with one session":
                  uiMachineSessCont1 = Convert.ToInt32(statistics[1]);
                  break;

                case "Machines with more than one session":
                  uiMachineSessContGT1 = Convert.ToInt32(statistics[1]);
                  break;

              }
            }
          }

          else
          {
            // MachineSessions has one row per session, and the rows of one machine are adjacent.
            // Each machine is counted once, at its first row, using that row's SessionCount. If
            // the rows of a machine were not adjacent, the machine would be counted once for each
            // run.
            string lastMachine = string.Empty;

            foreach (ReportedMachineSession rs in this.MachineSessions)
            {
              if (lastMachine != rs.MachineName)
              {
                /// This first "if" was here to avoid counting the Null sessions, SessionCount do not include the Null sessions.
                if (rs.SessionCount == 0)
                  uiMachineSessCont0++;
                else if (rs.SessionCount == 1)
                  uiMachineSessCont1++;
                else if (rs.SessionCount > 1)
                  uiMachineSessContGT1++;
              }
              lastMachine = rs.MachineName;
            }
          }

          uiTotalCount = uiMachineSessCont0 + uiMachineSessCont1 + uiMachineSessContGT1;
          _MachineStatistics = new Statistic[] {
          new Statistic("ZeroSession", uiMachineSessCont0, uiTotalCount),
          new Statistic("OneSession", uiMachineSessCont1, uiTotalCount),
          new Statistic("MoreThanOneSession", uiMachineSessContGT1, uiTotalCount)
        };

        return _MachineStatistics;
      }
    }

    /// <summary>
    /// Agent status breakdown. The array order must match the numeric AgentStatus values, because
    /// both paths index the array by that number.
    /// </summary>
    public Statistic[] AgentDistributionStatistics
    {
      get
      {
        if (_AgentDistributionStatistics != null)
        {
          return _AgentDistributionStatistics;
        }
        int uiTotalCount = 0;

        List<string> lstStatistics = Connection.GetStringList("STATISTIC AGENTDISTRIBUTION");

        if (lstStatistics != null)
        {
          foreach (string statistic in lstStatistics)
          {
            // First pass only totals the counts. The buckets are filled after the array exists.
            uiTotalCount += Convert.ToInt32(statistic.Split(new Char[] { ':' })[1]);
          }
        }

        else
        {
          uiTotalCount = AgentDistribution.Count;
        }

        _AgentDistributionStatistics = new Statistic[] {
        new Statistic(AgentStatus.NotInstalled.ToString(), 0, uiTotalCount),
        new Statistic(AgentStatus.Installed.ToString(), 0, uiTotalCount),
        new Statistic(AgentStatus.Unknown.ToString(), 0, uiTotalCount),
        new Statistic(AgentStatus.Installing.ToString(), 0, uiTotalCount),
        new Statistic(AgentStatus.Uninstalling.ToString(), 0, uiTotalCount),
        new Statistic(AgentStatus.Upgrading.ToString(), 0, uiTotalCount)
      };

        if (lstStatistics != null)
        {
          foreach (string statistic in lstStatistics)
          {
            string[] statistics = statistic.Split(new Char[] { ':' });
            // Here the name part of each line is the numeric status index, not a text name.
            // Example: "1:25" sets index 1 (Installed) to 25. An index of 6 or more throws
            // IndexOutOfRangeException.
            _AgentDistributionStatistics[Convert.ToInt32(statistics[0])].Count = Convert.ToInt32(statistics[1]);
          }
        }
        else
        {
          foreach (MachineState ms in AgentDistribution)
          {
            _AgentDistributionStatistics[(int)ms.AgentStatus].Count += 1;
          }
        }

        return _AgentDistributionStatistics;
      }
    }

    /// <summary>
    /// Agent type breakdown. Locally, only machines whose agent is Installed, Installing or
    /// Upgrading are counted, but the total is all machines in AgentDistribution. So the
    /// percentages do not have to add up to 1.
    /// </summary>
    public Statistic[] AgentTypeStatistics
    {
      get
      {
        if (_AgentTypeStatistics != null)
        {
          return _AgentTypeStatistics;
        }
        int uiTotalCount = 0;

        List<string> lstStatistics = Connection.GetStringList("STATISTIC AGENTTYPES");

        if (lstStatistics != null)
        {
          foreach (string statistic in lstStatistics)
          {
            uiTotalCount += Convert.ToInt32(statistic.Split(new Char[] { ':' })[1]);
          }
        }

        else
        {
          uiTotalCount = AgentDistribution.Count;
        }

        _AgentTypeStatistics = new Statistic[] {
        new Statistic(AgentType.Desktop.ToString(), 0, uiTotalCount),
        new Statistic(AgentType.RRAS.ToString(), 0, uiTotalCount),
        new Statistic(AgentType.IAS.ToString(), 0, uiTotalCount),
        new Statistic(AgentType.IIS.ToString(), 0, uiTotalCount),
      };

        if (lstStatistics != null)
        {
          foreach (string statistic in lstStatistics)
          {
            string[] statistics = statistic.Split(new Char[] { ':' });
            switch (statistics[0])
            {
              // These names are accepted and skipped on purpose. They still count in the total
              // computed above.
              case "NotInstalled":
                break;
              case "Unknown":
                break;
              case "Desktop":
                _AgentTypeStatistics[0].Count = Convert.ToInt32(statistics[1]);
                break;
              case "RRAS":
                _AgentTypeStatistics[1].Count = Convert.ToInt32(statistics[1]);
                break;
              case "IAS":
                _AgentTypeStatistics[2].Count = Convert.ToInt32(statistics[1]);
                break;
              case "IIS":
                _AgentTypeStatistics[3].Count = Convert.ToInt32(statistics[1]);
                break;
            }
          }
        }

        else
        {
          foreach (MachineState ms in AgentDistribution)
          {
            if (ms.AgentStatus == AgentStatus.Installed || ms.AgentStatus == AgentStatus.Installing || ms.AgentStatus == AgentStatus.Upgrading)
            {
              switch (ms.AgentType)
              {
                case AgentType.Desktop:
                  _AgentTypeStatistics[0].Count += 1;
                  break;
                case AgentType.RRAS:
                  _AgentTypeStatistics[1].Count += 1;
                  break;
                case AgentType.IAS:
                  _AgentTypeStatistics[2].Count += 1;
                  break;
                case AgentType.IIS:
                  _AgentTypeStatistics[3].Count += 1;
                  break;
              }
            }
          }
        }

        return _AgentTypeStatistics;
      }
    }

    /// <summary>
    /// Machine role breakdown. DC is counted in uiDCCount but is never part of the server total and
    /// has no bucket in the result. Locally the total is all machines, so there the DC machines are
    /// still counted in it.
    /// </summary>
    public Statistic[] MachineStateStatistics
    {
      get
      {
        if (_MachineStateStatistics != null)
        {
          return _MachineStateStatistics;
        }


        int uiDCCount = 0, uiDesktopCount = 0, uiRRASCount = 0, uiIASCount = 0, uiIISCount = 0, uiUnknownCount = 0, uiTotalCount = 0;

        List<string> lstStatistics = Connection.GetStringList("STATISTIC MACHINES");

        if (lstStatistics != null)
        {
          foreach (string statistic in lstStatistics)
          {
            string[] statistics = statistic.Split(new Char[] { ':' });

            switch (statistics[0])
            {
              case "Desktop":
                uiTotalCount += uiDesktopCount = Convert.ToInt32(statistics[1]);
                break;

              case "DC":
                uiDCCount += Convert.ToInt32(statistics[1]);
                break;

              case "RRAS":
                uiTotalCount += uiRRASCount = Convert.ToInt32(statistics[1]);
                break;

              case "IAS":
                uiTotalCount += uiIASCount = Convert.ToInt32(statistics[1]);
                break;

              case "IIS":
                uiTotalCount += uiIISCount = Convert.ToInt32(statistics[1]);
                break;

              case "Unknown":
                uiTotalCount += uiUnknownCount = Convert.ToInt32(statistics[1]);
                break;
            }

          }
        }

        else
        {
          uiTotalCount = AgentDistribution.Count;

          foreach (MachineState ms in AgentDistribution)
          {
            switch (ms.AgentType)
            {
              case AgentType.Desktop:
                uiDesktopCount++;
                break;

              case AgentType.DC:
                uiDCCount++;
                break;

              case AgentType.RRAS:
                uiRRASCount++;
                break;

              case AgentType.IAS:
                uiIASCount++;
                break;

              case AgentType.IIS:
                uiIISCount++;
                break;
            }
          }
        }
        // The last bucket takes its name from MachineState.ServerLevel.Unknown. On the local path
        // it stays 0, because that path never counts unknowns.
        _MachineStateStatistics = new Statistic[] {
        new Statistic(AgentType.IAS.ToString(), uiIASCount, uiTotalCount),
        new Statistic(AgentType.IIS.ToString(), uiIISCount, uiTotalCount),
        new Statistic(AgentType.RRAS.ToString(), uiRRASCount, uiTotalCount),
        new Statistic(AgentType.Desktop.ToString(), uiDesktopCount, uiTotalCount),
        new Statistic(ObtaTia.UserLockLibrary.MachineState.ServerLevel.Unknown.ToString(), uiUnknownCount, uiTotalCount)
      };

        return _MachineStateStatistics;
      }
    }

    /// <summary>
    /// Protected accounts by type. Server lines use the numeric ProtectedAccountType as the key,
    /// for example "1:40" for users. The array order must follow those values, from 0 (None) to 3
    /// (Ou).
    /// </summary>
    public Statistic[] ProtectedAccountStatistics
    {
      get
      {
        if (_ProtectedAccountStatistics != null)
        {
          return _ProtectedAccountStatistics;
        }
        int uiTotalCount = 0;

        List<string> lstStatistics = Connection.GetStringList("STATISTIC PROTECTEDACCOUNTS");
        if (lstStatistics != null)
        {
          foreach (string statistic in lstStatistics)
          {
            uiTotalCount += Convert.ToInt32(statistic.Split(new Char[] { ':' })[1]);
          }
        }

        else
        {
          uiTotalCount = ProtectedAccounts.Count;
        }

        _ProtectedAccountStatistics = new Statistic[] {
        new Statistic(ProtectedAccountType.None.ToString(), 0, uiTotalCount),
        new Statistic(ProtectedAccountType.User.ToString(), 0, uiTotalCount),
        new Statistic(ProtectedAccountType.Group.ToString(), 0, uiTotalCount),
        new Statistic(ProtectedAccountType.Ou.ToString(), 0, uiTotalCount),
      }; 
        int iSelectedType, iSelectedCount;
        if (lstStatistics != null)
        {
          foreach (string statistic in lstStatistics)
          {
            string[] statistics = statistic.Split(new Char[] { ':' });
            iSelectedType = Convert.ToInt32(statistics[0]);
            iSelectedCount = Convert.ToInt32(statistics[1]);
            _ProtectedAccountStatistics[iSelectedType].Count = iSelectedCount;
          }
        }

        else
        {
          foreach (ProtectedAccount pa in this.ProtectedAccounts)
          {
            _ProtectedAccountStatistics[(int)pa.Type].Count += 1;
          }
        }

        return _ProtectedAccountStatistics;
      }
    }

    #endregion

    /// <summary>
    /// An empty user name, domain and password connect with the identity of the current process.
    /// </summary>
    public UserLockServer(String serverName)
      : this(serverName, string.Empty, string.Empty, string.Empty)
    {
    }
    public UserLockServer()
      : this(".")
    {
    }
    
  /// <summary>
  /// A blank server name, or the local machine name compared without case, is stored as "." so that
  /// local access is recognised everywhere. The constructor never throws on a connection failure.
  /// The exception is kept in ConnectionException, and callers must check it or Connected before
  /// use.
  /// </summary>
  public UserLockServer(string serverName, string userName, string domainName, string password)
  {
    if (string.IsNullOrWhiteSpace(serverName) || serverName.Trim().ToUpper() == LocalMachineName.ToUpper())
      _ServerName = ".";
    else
      _ServerName = serverName;
    UserName = userName;
    DomainName = domainName;
    Password = password;

    try
    {
      _Connection.Connect(_ServerName, UserName, DomainName, password);
      // The compatibility check runs only after a successful Connect. Its UserException on an
      // incompatible server is also caught and stored here.
      CheckCompatibility();
    }
    catch (Exception ex)
    {
        _ConnectionException = ex;
    }
  }

  public Exception ConnectionException
  {
      get
      {
          return _ConnectionException;
      }
  }

    /**
     * ServerName
     *
     * The server hostname or . for the local machine
     *
     * Setting the server will automatically close any existing connection.
     * You must reinitialize all the methods after changing the server name.
     **/

    public string ServerName
    {
      get { return _ServerName; }
      // Reconnects using only the name, without the stored credentials. The display name is
      // dropped so that it is fetched again from the new server. The cached reports are not
      // cleared, so call Refresh after changing servers.
      set
      {
        if (ServerName == value)
          return;

        if (!string.IsNullOrEmpty(ServerName))
          _Connection.Close();
          
        // The name is stored only after Connect returns. If Connect throws, ServerName keeps the
        // old value even though the old connection is already closed.
        _Connection.Connect(value);
        _ServerName = value;
        _DisplayName = null;
      }
    }

    ///<summary>
    ///Gets the server name displayed in the UI. if local, returns the local host hostname. Use LocalMachineName to obtain the name of localhost. 
    ///</summary>    

    public string DisplayName
    {
      // Uses the server's own display name when it gives one, and otherwise the host name ("." is
      // shown as the local name). While disconnected the fallback is returned without being
      // cached, so that a later connection can still fetch the real name.
      get
      {
        if (_DisplayName == null)
        {
          if (Connected)
          {
            _DisplayName = _Connection.GetString("SERVER GET DISPLAYNAME");
            if (string.IsNullOrEmpty(_DisplayName))
              _DisplayName = ServerName == "." ? LocalMachineName : ServerName;
          }
          else
            return ServerName == "." ? LocalMachineName : ServerName;
        }
        return _DisplayName;
      }
    }

    public ServerMode ServerType
    {
      get
      {
        // Read from the connection each time, so it follows failovers. The field keeps only the
        // last value seen.
        if (_Connection != null)
          _ServerType = _Connection.ServerType;

        return _ServerType;
      }
    }

    ///<summary>
    ///Gets the backup server name for an active master server. If there is no backup server it returns null.
    ///</summary>    
    public string BackupServer
    {
      get
      {
        // Reply form is "flag\nname". A backup server is reported only when the flag is 1.
        // Example: "1\nSRV2" gives "SRV2". A non-numeric flag makes Convert.ToInt32 throw.
        string strResult = _Connection.GetString("BACKUPSERVER GET");
        if (!string.IsNullOrEmpty(strResult))
        {
          string[] tokens = strResult.Split(new Char[] { '\n' });
          if (tokens.Length > 1 && Convert.ToInt32(tokens[0]) == 1)
            return tokens[1];
        }

        return null;
      }
    }
    public string ConnectionString
    {
      get { return GetConnectionString(); }
    }

    public string GetConnectionString()
    {
      String strConnectionString = _Connection.GetString("GETCONNECTIONSTRING");
      BuildRemoteConnectionString(ref strConnectionString);
      return strConnectionString;
    }

    /// <summary>
    /// Servers older than command set 9 cannot strip the password, so those get the full connection
    /// string.
    /// </summary>
    public string ConnectionStringWithoutPassword
    {
      get
      {
        if (this.ServerCommandSetVersion.Major < 9)
          return GetConnectionString();

        String strConnectionString = _Connection.GetString("GETCONNECTIONSTRING_WITHOUTPASSWORD");
        BuildRemoteConnectionString(ref strConnectionString);
        return strConnectionString;
      }
    }

    /// <summary>
    /// Older servers have no separate password command. They get an empty string, because the full
    /// string from GetConnectionString already holds the password.
    /// </summary>
    public String GetDatabasePassword()
    {
      if (this.ServerCommandSetVersion.Major < 9)
        return string.Empty;

      return _Connection.GetString("GETDATABASEPASSWORD");
    }

    private void BuildRemoteConnectionString(ref string connectionGetString)
    {
        if (DisplayName != LocalMachineName)
        {
            System.Data.Odbc.OdbcConnectionStringBuilder builder = new System.Data.Odbc.OdbcConnectionStringBuilder(connectionGetString);
            if (builder.Driver == "{MICROSOFT ACCESS DRIVER (*.MDB)}")
            {
                string strFileName = (string)builder["DBQ"];
                string[] strFileNames = strFileName.Split(new char[] { ':' });
                // Exactly one ':' with a single drive letter before it. A UNC path or a path with
                // extra colons fails this test and is not changed.
                if (strFileNames.Length == 2 && strFileNames[0].Length == 1)
                {
                    builder["DBQ"] = string.Format("\\\\{0}\\{1}${2}", ServerName, strFileNames[0], strFileNames[1]);
                    connectionGetString = builder.ConnectionString;
                }
            }
        }
    }

    ///<summary>
    ///Gets the object with all server properties.
    ///</summary>
    public ServerProperties Properties
    {
      get
      {
        if (_Properties == null)
          _Properties = new ServerProperties(this);
        return _Properties;
      }
    }

    ///<summary>
    ///Gets the Min Max SessionCounts for this UserLock Service.
    ///If the UserLock Service version is older than "8" it returns NULL!
    ///</summary>
    public void UpdateMinMaxSessionCounts()
    {
      // Cleared first, so it stays null for old servers or an empty reply. The MinMaxSessionCounts
      // property then asks the server again on every read until a value is obtained.
      _mmscs = null;
      bool bIsOldVersion = ServerCommandSetVersion.Major < 8;
      if (bIsOldVersion) return;

      String str = this.Connection.GetString("SERVER GET MIN_MAX_SESSION_COUNTS");

      if (string.IsNullOrEmpty(str)) return;

      _mmscs = new MinMaxSessionCounts(str);
    }
    public MinMaxSessionCounts MinMaxSessionCounts
    {
        get
        {
            if (_mmscs == null)
                UpdateMinMaxSessionCounts();
            return _mmscs;
        }
    }

    ///<summary>
    ///Gets the license expiration date.
    ///</summary>
    ///<param name="endDate">Get an out parameter with the license expiration date.</param>
    public void GetLicenseExpiration(out DateTime endDate)
    {
      bool bIsOldVersion = ServerCommandSetVersion.Major < 8;
      _Connection.GetDateTime(bIsOldVersion ? "LICENSE GET EXPIRATION" : "SERVER GET LICENSE_EXPIRATION", out endDate);
    }

    ///<summary>
    ///Gets the license maintenance expiration date.
    ///</summary>
    ///<param name="endDate">Get an out parameter with the license maintenance expiration date.</param>
    public void GetMaintenanceExpiration(out DateTime endDate)
    {
      bool bIsOldVersion = ServerCommandSetVersion.Major < 8;
      _Connection.GetDateTime(bIsOldVersion ? "LICENSE GET ENDMAINTENANCE" : "SERVER GET LICENSE_MAINT_EXP", out endDate);
    }

    /// <summary>
    /// The OLE Automation base date, which is what DateTime.FromOADate(0) gives, marks a licence
    /// with no end date. Any other date is treated as a real expiry.
    /// </summary>
    public static bool DoesLicenseExpire(DateTime endDate)
    {
        return !endDate.Equals(new DateTime(1899, 12, 30));
    }

    public String GetLicenseKey()
    {
      bool bIsOldVersion = ServerCommandSetVersion.Major < 8;
      return _Connection.GetString(bIsOldVersion ? "LICENSE GET" : "SERVER GET LICENSE_KEY");
    }

    ///<summary>
    ///Tests if the License Maintenance is greater than the date given.
    ///</summary>
    ///<param name="minDate">The minimum maintenance expiration date.</param>
    public bool IsMaintenanceSufficient(DateTime minDate)
    {
      // An evaluation key, or a licence with an end date, always passes. Only a perpetual licence
      // is checked against its maintenance date.
      String strLicenseKey = GetLicenseKey();
      if (strLicenseKey == "EVAL") return true;

      DateTime endDate = DateTime.MinValue;
      GetLicenseExpiration(out endDate);
      if (DoesLicenseExpire(endDate)) return true;

      GetMaintenanceExpiration(out endDate);
      return endDate >= minDate;
    }

    /// <summary>
    /// A licence with an end date is rated on that date. A perpetual one is rated on its
    /// maintenance date. Example: an expiry 3 days after today gives ExpireInLessThanOneWeek, while
    /// a maintenance end 20 days after today gives MaintenanceExpiresInLessThanOneMonth. The
    /// comparisons use Today at midnight, so a date earlier today already counts as expired.
    /// </summary>
    public static LicenseStatus GetLicenseStatus(DateTime expirationDate, DateTime maintenanceExpirationDate)
    {
      if (DoesLicenseExpire(expirationDate))
      {
        if (expirationDate <= DateTime.Today)
          return LicenseStatus.Expired;

        else if (expirationDate <= DateTime.Today + new TimeSpan(1, 0, 0, 0))
          return LicenseStatus.ExpireInLessThanOneDay;

        else if (expirationDate <= DateTime.Today + new TimeSpan(7, 0, 0, 0))
          return LicenseStatus.ExpireInLessThanOneWeek;

        else
          return LicenseStatus.Valid;
      }
      else
      {
        if (maintenanceExpirationDate <= DateTime.Today)
          return LicenseStatus.MaintenanceExpired;

        else if (maintenanceExpirationDate <= DateTime.Today + new TimeSpan(7, 0, 0, 0))
          return LicenseStatus.MaintenanceExpireInLessThanOneWeek;

        else if (maintenanceExpirationDate <= DateTime.Today + new TimeSpan(30, 0, 0, 0))
          return LicenseStatus.MaintenanceExpiresInLessThanOneMonth;

        else
          return LicenseStatus.Valid;
      }
    }

    public LicenseStatus LicenseStatus
    {
        get
        {
            DateTime expirationDate;
            GetLicenseExpiration(out expirationDate);
            DateTime maintenanceExpirationDate;
            GetMaintenanceExpiration(out maintenanceExpirationDate);
            return GetLicenseStatus(expirationDate, maintenanceExpirationDate);
        }
    }

    /// <summary>
    /// -1 means unlimited. Example with a maximum of 100: 90 sessions is Ok, 91 to 100 is
    /// NinetyPercentUsed, and 101 is AllUsed. Reaching exactly the maximum is not yet AllUsed.
    /// </summary>
    public static LicenseUseStatus GetLicenseUseStatus(int maxSessionCount, int currentSessionCount)
    {
        if (maxSessionCount == -1)
          return LicenseUseStatus.Ok;

        else if (currentSessionCount > maxSessionCount)
          return LicenseUseStatus.AllUsed;

        else if (currentSessionCount > maxSessionCount * 0.9)
          return LicenseUseStatus.NinetyPercentUsed;

        else
          return LicenseUseStatus.Ok;
    }
    public LicenseUseStatus LicenseUseStatus
    {
        get
        {
            // Two separate server queries, so the counts may come from slightly different moments.
            return GetLicenseUseStatus(MaxSessionCount, TotalSessionCount);
        }
    }

    /// <summary>
    /// Old servers cannot test keys. They return true with the defaults set here: 0 sessions and
    /// MaxValue dates.
    /// </summary>
    public bool TestLicenseKey(String key, out int maxSessions, out DateTime maintenanceExpiration, out DateTime licenseExpiration, out String keyStatus)
    {
      keyStatus = string.Empty;
      maxSessions = 0;
      maintenanceExpiration = DateTime.MaxValue;
      licenseExpiration = DateTime.MaxValue;

      bool bIsOldVersion = ServerCommandSetVersion.Major < 8;
      if (bIsOldVersion) return true;


      string str = Connection.Execute(string.Format("LICENSE TEST {0}", key));

      bool ret = UlConnection.IsOk(str);

      int errorCode = 0;
      // Success reply form is "OK: ...\nmaxSessions\nlicenceOADate\nmaintenanceOADate". Missing
      // trailing lines keep their defaults. The dates are parsed with the invariant culture, so
      // '.' is the decimal point.
      string[] result = str.Split(new Char[] { '\n' });
      
      if (ret)
      {
        if (result.Length > 1)
          Int32.TryParse(result[1], out maxSessions);

        if (result.Length > 2)
          licenseExpiration = DateTime.FromOADate(Convert.ToDouble(result[2], NumberFormatInfo.InvariantInfo));

        if (result.Length > 3)
          maintenanceExpiration = DateTime.FromOADate(Convert.ToDouble(result[3], NumberFormatInfo.InvariantInfo));
      }
      else
      {
        // On failure, keyStatus is the first line without its "OK: " or "KO: " prefix. The error
        // code is parsed but not returned.
        if (result[0].Length >= 4)
          keyStatus = result[0].Substring(4);
      
        if (result.Length >= 2)
          Int32.TryParse(result[1], out errorCode);
      }    
      return ret;
    }

    /// <summary>
    /// Asks the server whether the described session would be allowed. The date is sent as an
    /// OADate formatted with en-US, so the decimal point does not depend on the local culture. The
    /// return value is always 0.
    /// </summary>
    public Int32 TestUserLockSession(string userName, string computerName, string clientName, String clientIps, 
      SessionType sessionType, DateTime dateTime, out Boolean isAllowed, out String ulSrvAnswer)
    {
      bool bIsNotAvailable = ServerCommandSetVersion.Major < 9;
      if (bIsNotAvailable) throw new UserException("This method is not supported in UserLock services older than 9 version.");
      //  SimulateSession "accountName" "computerName" "clientName" clientIps SessionType CheckDate(in OADate)
      //  Response de la commande => "OK: Session can Open"
      //                          => "KO: Session can Open"

      ulSrvAnswer = Connection.Execute(string.Format("SimulateSession \"{0}\" \"{1}\" \"{2}\" \"{3}\" \"{4}\" \"{5}\"", 
        userName, computerName, clientName, clientIps, sessionType, dateTime.ToOADate().ToString(new CultureInfo("en-US"))));

      UlConnection.IsOk(ulSrvAnswer);
      isAllowed = true;

      // Character 4 is the first one after the "OK: " or "KO: " prefix. A '0' there means refused,
      // and any other reply counts as allowed.
      if (ulSrvAnswer.Length >= 5 && ulSrvAnswer[4] == '0')
        isAllowed = false;

      return 0;
    }
    public String TestUserLockSession(string userName)
    {
      string computerName = "";
      string clientName = "";
      string clientIps = "";
      // new DateTime() is DateTime.MinValue.
      DateTime dateTime = new DateTime();
      SessionType sessionType = SessionType.Workstation;
      Boolean isAllowed = true;
      String ulSrvAnswer = "";
      TestUserLockSession(userName, computerName, clientName, clientIps, sessionType, dateTime, out isAllowed, out ulSrvAnswer);
      return ulSrvAnswer;
    }

    public Boolean IsSmtpConfigured
    {
      get
      {
        // Without read access to server properties the SMTP settings cannot be checked, so the
        // answer is true rather than a false warning.
        if ((this.Connection.Rights & UserLockRights.ServerPropertiesRO) == 0)
          return true;
        string strFrom = Connection.GetString("SERVER GET SMTP_FROM");
        string strServer = Connection.GetString("SERVER GET SMTP_SERVER");
        if (string.IsNullOrWhiteSpace(strFrom) || string.IsNullOrWhiteSpace(strServer))
          return false;
        return true;
      }
    }

    public Boolean CheckAdminCredentials(String account, String domain, String password)
    {
      bool bIsOldVersion = ServerCommandSetVersion.Major < 8;
      if (bIsOldVersion) throw new UserException("This method is not supported in UserLock services older than 8 version.");

      // The password goes through SetString as a separate value, not inside the formatted command
      // text.
      return _Connection.SetString(string.Format("SERVER CHECK_CREDENTIALS \"{0}\" \"{1}\"", account, domain), password);
    }

    public Boolean AdminCredentialsStatus
    {
      get { return _Connection.ExecuteNoData("SERVER ADMIN_CREDENTIALS_STATUS"); }
    }
    /**
      * ProtectedAccounts
      *
      * Initialized with the protected users and protected groups from the server
      * This might take a couple of seconds to build
      *
      **/
    public ProtectedAccounts ProtectedAccounts
    {
      get
      {
        if (_ProtectedAccounts == null)
          _ProtectedAccounts = new ProtectedAccounts(this);
        return _ProtectedAccounts;
      }
    }

    /**
      * Messages
      *
      * Initialized with the user alert messages from the server
      *
      **/
    public Messages Messages
    {
      get
      {
        if (_Messages == null)
          _Messages = new Messages(this);
        return _Messages;
      }
    }

    /**
      * UserSessions
      *
      * Initialized with the sessions from the server
      **/
    private void InitInteractiveUserSessions()
    {
      // The list is rebuilt from the report first. The detail fields from REPORTSESSIONS (client
      // IP, activity and logon times, initial access point, terminal flag) are then copied onto
      // matching sessions. With no detail entries, the sessions keep only what the report gave.
      _UserSessions = new ReportedUserSessions(this);

      if (SessionDictionary == null || SessionDictionary.Count == 0)
          return;
      InteractiveSessionImpl isession;
      UserSession session;
      foreach (ReportedUserSession r in _UserSessions)
      {
        // Only sessions of type UserSession receive the details. Other session objects in the list
        // are left as they are.
        if (SessionDictionary.TryGetValue(r.SessionKeyName.ToUpper(), out isession))
        {
          session = r.Session as UserSession;
          if (session != null)
          {
            session.SetClientIp(isession.ClientIp);
            session.SetLastActivity(isession.LastActivity);
            session.SetLogonDate(isession.LogonDate);
            session.SetInitialAccessIp(isession.InitialAccessIp);
            session.SetIsInitialAccessPoint(isession.IsInitialAccessPoint);
            if (session != null)
              session.SetIsTerminal(isession.IsTerminal);
            
          }
        }
      }
    }
    public ReportedUserSessions UserSessions
    {
      get
      {
        if (_UserSessions == null)
        {
          InitInteractiveUserSessions();
        }
        return _UserSessions;
      }
    }

    private Dictionary<String, InteractiveSessionImpl> SessionDictionary
    {
      get
      {
        if (_SessionDictionary == null)
        {
          _SessionDictionary = new Dictionary<String, InteractiveSessionImpl>();

          // A null reply leaves an empty dictionary cached, so the server is not asked again until
          // Refresh. Duplicate keys keep the last entry.
          List<String> sessions = Connection.GetStringList("REPORTSESSIONS");
          if (sessions != null)
          {
            foreach (String s in sessions)
            {
              InteractiveSessionImpl session = new InteractiveSessionImpl(this, s);
              _SessionDictionary[session.KeyName] = session;
            }
          }
        }
        return _SessionDictionary;
      }
    }

    /// <summary>
    /// Same pattern as the interactive sessions. RAS detail records fill in the fields missing from
    /// the RAS report.
    /// </summary>
    private void InitRasSessions()
    {
      _RasUserSessions = new ReportedRasSessions(this);

      if (RasSessionDictionary == null || RasSessionDictionary.Count == 0)
        return;

      RasSession rsession;
      RasSession session;
      foreach (ReportedRasSession r in _RasUserSessions)
      {
        if (RasSessionDictionary.TryGetValue(r.SessionKeyName.ToUpper(), out rsession))
        {
          session = r.Session;
          if (session != null)
          {
            session.UpdateMissingFields(rsession);
          }
        }
      }
    }

    private Dictionary<String, RasSession> RasSessionDictionary
    {
      get
      {
        if (_RasSessionDictionary == null)
        {
          _RasSessionDictionary = new Dictionary<String, RasSession>();

          List<String> sessions = Connection.GetStringList("REPORTSESSIONS RAS");
          if (sessions != null)
          {
            foreach (String s in sessions)
            {
              RasSession session = new RasSessionImpl(this, s);
              _RasSessionDictionary[session.KeyName] = session;
            }
          }
        }
        return _RasSessionDictionary;
      }
    }

    private void InitIisSessions()
    {
      _IisUserSessions = new ReportedIisSessions(this);

      if (IisSessionDictionary == null || IisSessionDictionary.Count == 0)
        return;

      IisSession isession;
      IisSession session;
      foreach (ReportedIisSession r in _IisUserSessions)
      {
        if (IisSessionDictionary.TryGetValue(r.SessionKeyName.ToUpper(), out isession))
        {
          session = r.Session;
          if (session != null)
          {
            session.UpdateMissingFields(isession);
          }
        }
      }
    }

    private Dictionary<String, IisSession> IisSessionDictionary
    {
      get
      {
        if (_IisSessionDictionary == null)
        {
          _IisSessionDictionary = new Dictionary<String, IisSession>();

          List<String> sessions = Connection.GetStringList("REPORTSESSIONS IIS");
          if (sessions != null)
          {
            foreach (String s in sessions)
            {
              IisSession session = new IisSession(this, s);
              _IisSessionDictionary[session.KeyName] = session;
            }
          }
        }
        return _IisSessionDictionary;
      }
    }

    /// <summary>
    /// Merges interactive, RAS and IIS users into one list keyed by upper-cased user name. Example:
    /// a user with one desktop session and one RAS session becomes one ReportedUser with two
    /// sessions. A user seen only through RAS or IIS is added as a new entry. The result is cached
    /// until Refresh.
    /// </summary>
    public ReportedUserSessions AllUserSessions
    {
      get
      {
        if (_AllUserSessions != null)
        {
          return _AllUserSessions;
        }
        

        // The three sources are loaded only if not already loaded, so a cached source list is
        // reused even if it is older than the others.
        if (_UserSessions == null)
          InitInteractiveUserSessions();
        
        if (_RasUserSessions == null)
          InitRasSessions();
        if (_IisUserSessions == null)
          InitIisSessions();


        ReportedUsers ret = new ReportedUsers(_UserSessions.ReportedUsers, this);//Interative List copy
        List<ReportedRasUser> ras = _RasUserSessions.ReportedRasUsers;
        List<ReportedIisUser> iis = _IisUserSessions.ReportedIisUsers;

        Dictionary<string, ReportedUser> uls = new Dictionary<string, ReportedUser>();
        foreach (ReportedUser ruls in ret)
        {
          // With two interactive users whose names differ only in case, the later one wins the
          // key, and RAS or IIS sessions are merged into that one only.
          uls[ruls.UserName.ToUpper()] = ruls;
        }


        ReportedUser rul;
        foreach (ReportedRasUser r in ras)
        {
            // We exclude machineName on the KEY because RAS machines are not defined so if the user is in the interactive list it is not added again
            //We read after in the ReportedRasUsers loop the sessions of hte allready defined users
            if (!uls.TryGetValue(r.UserName.ToUpper(), out rul))
            {
                rul = new ReportedUser(r);
                foreach (RasSession s in r.RasSessions)
                    rul.UserSessions.Add(s);

                ret.Add(rul);
                uls[r.UserName.ToUpper()] = rul;
            }
            else
            {
                // RAS data can hold a newer logon or logoff than the interactive data, so the
                // later dates and their workstations win. IIS users are merged without this date
                // update.
                GetLastDates(rul, r);
                foreach (RasSession s in r.RasSessions)
                    rul.UserSessions.Add(s);
            }           
        }
        ReportedUser ruil;
        foreach (ReportedIisUser r in iis)
        {
            if (!uls.TryGetValue(r.UserName.ToUpper(), out ruil))
            {
                ruil = new ReportedUser(r);
                foreach (IisSession s in r.IisSessions)
                    ruil.UserSessions.Add(s);

                ret.Add(ruil);
                uls[r.UserName.ToUpper()] = ruil;
            }
            else
            {
                foreach (IisSession s in r.IisSessions)
                    ruil.UserSessions.Add(s);
            }
        }
        
        _AllUserSessions = new ReportedUserSessions(ret);
        return _AllUserSessions;
      }
    }

    /// <summary>
    /// Each date moves only forward, and it moves together with its workstation so that the pair
    /// stays consistent.
    /// </summary>
    private void GetLastDates(ReportedUser reportedUser, ReportedUserBase reportUserBase)
    {
      if (reportedUser.LastLogoffDate < reportUserBase.LastLogoffDate)
      {
        reportedUser.LastLogoffDate = reportUserBase.LastLogoffDate;
        reportedUser.LastLoggedOffWorkstation = reportUserBase.LastLoggedOffWorkstation;
      }

      if (reportedUser.LastLogonDate < reportUserBase.LastLogonDate)
      {
        reportedUser.LastLogonDate = reportUserBase.LastLogonDate;
        reportedUser.LastLoggedOnWorkstation = reportUserBase.LastLoggedOnWorkstation;
      }
    }

    /// <summary>
    /// Both updates write LastUser. When both dates move forward, the user comes from the same
    /// source either way.
    /// </summary>
    private void GetLastDates(ReportedMachine reportedMachine, ReportedMachineBase reportMachineBase)
    {
      if (reportedMachine.LastMachineActivity < reportMachineBase.LastMachineActivity)
      {
        reportedMachine.LastMachineActivity = reportMachineBase.LastMachineActivity;
        reportedMachine.LastUser = reportMachineBase.LastUser;
      }

      if (reportedMachine.LastMachineLogonTime < reportMachineBase.LastMachineLogonTime)
      {
        reportedMachine.LastMachineLogonTime = reportMachineBase.LastMachineLogonTime;
        reportedMachine.LastUser = reportMachineBase.LastUser;
      }
    }

    /// <summary>
    /// Builds the filtered view once from AllUserSessions and stores it in the caller's field
    /// through the ref. Later reads return that stored view until Refresh clears the field.
    /// </summary>
    private ReportedUserSessions GetFilteredUserSessions(ref ReportedUserSessions filteredUserSessions, UserFilter userFilter)
    {
      if (filteredUserSessions != null)
      {
        return filteredUserSessions;
      }
      List<ReportedUser> sourceUsers = this.AllUserSessions.ReportedUsers;
      ReportedUsers reportedUsersOpen = new ReportedUsers(this, true, false);
      foreach (ReportedUser reportedUser in sourceUsers)
        userFilter.Invoke(reportedUsersOpen, reportedUser);
     
      filteredUserSessions = new ReportedUserSessions(reportedUsersOpen);
      return filteredUserSessions;      
    }

    private static void AddUserIfSessions(ReportedUsers reportedUsersOpen, ReportedUser reportedUser)
    {
      if (reportedUser.SessionCount > 0)
        reportedUsersOpen.Add(reportedUser);      
    }

    /// <summary>
    /// Gets the users sessions with session available only.
    /// </summary>
    public ReportedUserSessions UserSessionsWithSessionOnly
    {
      get
      {
        return GetFilteredUserSessions(ref _UserSessionsWithSessionOnly, AddUserIfSessions);
      }
    }


    /// <summary>
    /// Works on a copy, so the shared user keeps all of its sessions. Only sessions whose exact
    /// type is UserSession and that are locked or disconnected are removed. Derived session types
    /// are always kept. The loop reads the original list by index and removes from the copy, so the
    /// indexes stay valid.
    /// </summary>
    private static void AddUserIfActiveSessions(ReportedUsers reportedUsersOpen, ReportedUser reportedUser)
    {
      ReportedUser reportedUserCopy = new ReportedUser(reportedUser);
      for (int i = 0; i < reportedUser.UserSessions.Count; i++)
      {
        if (reportedUser.UserSessions[i].GetType() == typeof(UserSession) && ((UserSession)reportedUser.UserSessions[i]).IsLockedOrDisconnected)
          reportedUserCopy.UserSessions.Remove(reportedUser.UserSessions[i]);
      }

      if (reportedUserCopy.UserSessions.Count > 0)
        reportedUsersOpen.Add(reportedUserCopy);
    }

    /// <summary>
    /// Gets the users sessions with active sessions only.
    /// </summary>
    public ReportedUserSessions UserSessionsActiveSessionsOnly
    {
      get
      {
        return GetFilteredUserSessions(ref _UserSessionsActiveSessionsOnly, AddUserIfActiveSessions);      
      }
    }
    
    private static void AddUserIfMoreThanOneSession(ReportedUsers reportedUsersOpen, ReportedUser reportedUser)
    {
      if (reportedUser.SessionCount > 1)
        reportedUsersOpen.Add(reportedUser);
    }

    /// <summary>
    /// Return the user sessions with more than one session.
    /// </summary>
    public ReportedUserSessions UserSessionsWithMoreOneSessionOnly
    {
      get
      {
        return GetFilteredUserSessions(ref _UserSessionsWithMoreOneSessionOnly, AddUserIfMoreThanOneSession);        
      }
    }

    /// <summary>
    /// Keeps only UserSession entries on computers that are unavailable. All other session kinds
    /// are dropped from the copy. A user with nothing left is not added.
    /// </summary>
    private static void AddUserIfSessionsOnUnavailableComputers(ReportedUsers reportedUsersOpen, ReportedUser reportedUser)
    {
      if (reportedUser.SessionCount > 0)
      {
        ReportedUser user = new ReportedUser(reportedUser);
        for (int i = 0; i < reportedUser.UserSessions.Count; i++)
        {
          if ((reportedUser.UserSessions[i] is UserSession && ((UserSession)reportedUser.UserSessions[i]).ComputerAvailable) || !(reportedUser.UserSessions[i] is UserSession))
            user.UserSessions.Remove(reportedUser.UserSessions[i]);
        }

        if (user.UserSessions.Count > 0)
          reportedUsersOpen.Add(user);
      }
    }

    /// <summary>
    /// Return an umgrouped ReportedUsers List with sessions on computers not available (A.K.A. Orphaned sessions).
    /// </summary>
    public ReportedUserSessions UserSessionsComputerUnavailableOnly
    {
      get
      {
        // An inactive backup server cannot say whether computers are available, so the
        // orphaned-session view is refused there.
        if (ServerType == ServerMode.Backup)
          throw new UserException(Resources.OperationNotSupportedOnABackupServer);

        return GetFilteredUserSessions(ref _UserSessionsComputerUnavailableOnly, AddUserIfSessionsOnUnavailableComputers);        
      }
    }

    private void InitInteractiveMachineSessions()
    {
      // Same detail merge as for users. Machine rows also take the user name from the detail
      // record.
      _MachineInteractiveSessions = new ReportedMachineInteractiveSessions(this);

      if (SessionDictionary == null || SessionDictionary.Count == 0)
          return;
      InteractiveSessionImpl isession;
      MachineSession session;
      foreach (ReportedMachineSession r in _MachineInteractiveSessions)
      {
        if (SessionDictionary.TryGetValue(r.SessionKeyName.ToUpper(), out isession))
        {
          session = r.Session as MachineSession;
          if (session != null)
          {
            session.SetClientIp(isession.ClientIp);
            session.SetLastActivity(isession.LastActivity);
            session.SetLogonDate(isession.LogonDate);
            session.SetInitialAccessIp(isession.InitialAccessIp);
            session.SetIsInitialAccessPoint(isession.IsInitialAccessPoint);
            if (session != null)
              session.SetIsTerminal(isession.IsTerminal);
            if (session != null)
              session.SetUserName(isession.UserName);
          }
        }
      }
    }

    private ReportedMachineSessions MachineInteractiveSessions
    {
      get
      {
        if (_MachineInteractiveSessions == null)
          InitInteractiveMachineSessions();
        return _MachineInteractiveSessions;
      }
    }

    public ReportedMachineSessions MachineSessions
    {
      get
      {
        if (_MachineSessions == null)
          InitAllMachineSessions();
        return _MachineSessions;
      }
    }

    /// <summary>
    /// Servers before command set 9 report interactive machines only, so that list is used
    /// directly. Newer servers also merge RAS and IIS machines, keyed by upper-cased machine name.
    /// </summary>
    private void InitAllMachineSessions()
    {
      if (_MachineInteractiveSessions == null)
        InitInteractiveMachineSessions();
      if (ServerCommandSetVersion.Major < 9)
      {
        _MachineSessions = _MachineInteractiveSessions;
        return;
      }

      // The RAS and IIS machine lists are built once, and their sessions are enriched from the RAS
      // and IIS session dictionaries before the merge below.
      if (_ReportedRasMachines == null)
      {
        _ReportedRasMachines = new ReportedRasMachines(this);
      }

      RasSession rsession;
      RasSession session;
      foreach (ReportedMachine rasMachine in _ReportedRasMachines)
      {
        if (rasMachine.MachineSessions != null)
        {
          foreach (Session s in rasMachine.MachineSessions)
          {
            if (RasSessionDictionary.TryGetValue(s.KeyName.ToUpper(), out rsession))
            {
              session = s as RasSession;
              if (session != null)
              {
                session.UpdateMissingFields(rsession);
              }
            }
          }
        }
      }

      if (_ReportedIisMachines == null)
      {
          _ReportedIisMachines = new ReportedIisMachines(this);
      }

      IisSession isession;
      IisSession issession;
      foreach (ReportedMachine iisMachine in _ReportedIisMachines)
      {
        if (iisMachine.MachineSessions != null)
        {
          foreach (Session s in iisMachine.MachineSessions)
          {
            if (IisSessionDictionary.TryGetValue(s.KeyName.ToUpper(), out isession))
            {
              issession = s as IisSession;
              if (issession != null)
              {
                issession.UpdateMissingFields(isession);
              }
            }
          }
        }
      }
      
        ReportedMachine rm, mr;
        ReportedMachines machineSessions = new ReportedMachines(_MachineInteractiveSessions.ReportedMachines, this);//Interative List copy
        
        Dictionary<string, ReportedMachine> mcs = new Dictionary<string, ReportedMachine>();

        foreach (ReportedMachine rmcs in machineSessions)
        {
          mcs[rmcs.MachineName.ToUpper()] = rmcs;
        }
          
        foreach (ReportedRasMachine r in _ReportedRasMachines)
        {
          if (!mcs.TryGetValue(r.MachineName.ToUpper(), out rm))
          {
            // A machine seen only through RAS is copied into a new ReportedMachine. Its sessions
            // are not added here, so they come only through that copy constructor.
            rm = new ReportedMachine(r);

            machineSessions.Add(rm);
            mcs[r.MachineName.ToUpper()] = rm;
          }
          else
          {
            GetLastDates(rm, r);

            if (r.MachineSessions != null)
            {
              foreach (Session s in r.MachineSessions)
                rm.MachineSessions.Add(s);
            }
          }
          // Runs after any sessions have been added, so the machine's count matches its session
          // list.
          rm.SynchronizeSessionCount();
        }


        foreach (ReportedIisMachine r in _ReportedIisMachines)
        {
          if (!mcs.TryGetValue(r.MachineName.ToUpper(), out mr))
          {
            mr = new ReportedMachine(r);

              machineSessions.Add(mr);
              mcs[r.MachineName.ToUpper()] = mr;
          }
          else
          {
            GetLastDates(mr, r);

            if (r.MachineSessions != null)
            {
              foreach (Session s in r.MachineSessions)
                mr.MachineSessions.Add(s);
            }
          }
          mr.SynchronizeSessionCount();
        }
       
        _MachineSessions = new ReportedMachineSessions(machineSessions);
    }

    /// <summary>
    /// Rebuilt from MachineSessions on every call. The ref field receives the latest result but is
    /// never read first.
    /// </summary>
    private ReportedMachineSessions GetFilteredMachineSessions(ref ReportedMachineSessions filteredMachineSessions, MachineFilter machineFilter)
    {
      List<ReportedMachine> sourceMachines = this.MachineSessions.ReportedMachines; 
      ReportedMachines reportedMachinesOpen = new ReportedInteractiveMachines(this); 
      // The list is cleared because the ReportedInteractiveMachines constructor may load entries,
      // and the filter must start from an empty list.
      reportedMachinesOpen.Clear();
      foreach (ReportedMachine reportedMachine in sourceMachines)
        machineFilter.Invoke(reportedMachinesOpen, reportedMachine);
      
      filteredMachineSessions = new ReportedMachineSessions(reportedMachinesOpen);
      return filteredMachineSessions;
    }
    private static void AddMachineIfSession(ReportedMachines reportedMachinesOpen, ReportedMachine reportedMachine)
    {
      if (reportedMachine.SessionCount > 0)
        reportedMachinesOpen.Add(reportedMachine);
    }
    /// <summary>
    /// Gets the machines and sessions with session available only.
    /// </summary>
    public ReportedMachineSessions MachineSessionsWithSessionOnly
    {
      get
      {
        return GetFilteredMachineSessions(ref _MachineSessionsWithSessionOnly, AddMachineIfSession);
      }
    }

    private static void AddMachineIfActiveSessions(ReportedMachines reportedMachinesOpen, ReportedMachine reportedMachine)
    {
      // Works on a copy so that the shared machine keeps its locked and disconnected sessions. A
      // machine whose sessions are all locked or disconnected is left out.
      if (reportedMachine.SessionCount > 0)
      {
        ReportedMachine reportedMachineCopy = new ReportedMachine(reportedMachine);
        for (int i = 0; i < reportedMachine.MachineSessions.Count; i++)
        {
          if (reportedMachine.MachineSessions[i].IsLockedOrDisconnected)
            reportedMachineCopy.MachineSessions.Remove(reportedMachine.MachineSessions[i]);
        }

        if (reportedMachineCopy.MachineSessions.Count > 0)
          reportedMachinesOpen.Add(reportedMachineCopy);
      }
    }

    /// <summary>
    ///  Gets the machines and sessions with active sessions only.
    /// </summary>
    public ReportedMachineSessions MachineSessionsActiveSessionsOnly
    {
      get
      {
        return GetFilteredMachineSessions(ref _MachineSessionsActiveSessionsOnly, AddMachineIfActiveSessions);
      }
    }

    private static void AddMachineIfUnavailable(ReportedMachines reportedMachinesOpen, ReportedMachine reportedMachine)
    {
      if (reportedMachine.SessionCount > 0 && !reportedMachine.Available)
        reportedMachinesOpen.Add(reportedMachine);
    }

    /// <summary>
    /// Gets the machines and sessions with unavailable computers only.
    /// </summary>
    public ReportedMachineSessions MachineSessionsComputerUnavailableOnly
    {
      get
      {
        // Same rule as for users: availability is not known on an inactive backup server.
        if (ServerType == ServerMode.Backup)
          throw new UserException(Resources.OperationNotSupportedOnABackupServer);

        return GetFilteredMachineSessions(ref _MachineSessionsComputerUnavailableOnly, AddMachineIfUnavailable);
      }
    }

    private static void AddmachineIfMoreThanOneSession(ReportedMachines reportedMachinesOpen, ReportedMachine reportedMachine)
    {
      if (reportedMachine.SessionCount > 1)
        reportedMachinesOpen.Add(reportedMachine);
    }
    /// <summary>
    /// Gets the machines and sessions with more than 1 session.
    /// </summary>
    public ReportedMachineSessions MachineSessionsWithMoreOneSessionOnly
    {
      get
      {
        return GetFilteredMachineSessions(ref _MachineSessionsWithMoreOneSessionOnly, AddmachineIfMoreThanOneSession);       
      }
    }

    public ReportedRasSessions RasUserSessions
    {
      get
      {
        if (_RasUserSessions == null) 
            InitRasSessions();  
        return _RasUserSessions;
      }
    }
    private ReportedIisSessions IisUserSessions
    {
        get
        {
            if (_IisUserSessions == null) 
                InitIisSessions();  

            return _IisUserSessions;
        }
    }
    public List<ReportedUser> ReportedUsers
    {
      get { return UserSessions.ReportedUsers; }
    }
    public List<ReportedUser> AllReportedUsers
    {
      get { return AllUserSessions.ReportedUsers; }
    }
    /// <summary>
    /// Built from the merged user view, so RAS and IIS sessions are included. Null session rows are
    /// skipped.
    /// </summary>
    public List<Session> AllSessions
    {
      get
      {
        if (_AllSessions == null)
        {
          _AllSessions = new List<Session>();
          foreach (ReportedUserSession sr in AllUserSessions)
          {
            if (sr.Session != null)
              _AllSessions.Add(sr.Session);
          }
        }
        return _AllSessions;
      }
    }
    /// <summary>
    /// Only the interactive report. RAS and IIS sessions never appear here.
    /// </summary>
    public List<InteractiveSession> InteractiveSessions
    {
      get
      {
        if (_InteractiveSessions == null)
        {
          _InteractiveSessions = new List<InteractiveSession>();

          foreach (ReportedUserSession r in UserSessions)
          {
            if (r.Session is InteractiveSession)
              _InteractiveSessions.Add(r.Session as InteractiveSession);
          }
        }
        return _InteractiveSessions;
      }


    }


    public List<RasSession> RasSessions
    {
      get
      {
        if (_RasSessions == null)
        {
          _RasSessions = new List<RasSession>();

          foreach (ReportedRasSession r in RasUserSessions)
          {
            if (r.Session != null)
              _RasSessions.Add(r.Session);
          }
        }
        return _RasSessions;
      }


    }

    public List<IisSession> IisSessions
    {
      get
      {
        if (_IisSessions == null)
        {
          _IisSessions = new List<IisSession>();

          foreach (ReportedIisSession r in IisUserSessions)
          {
            if (r.Session != null)
              _IisSessions.Add(r.Session);
          }
        }
        return _IisSessions;
      }
    }
    public List<ReportedMachine> ReportedMachines
    {
      get { return MachineSessions.ReportedMachines; }
    }

    public List<ReportedMachine> ReportedMachinesSimple
    {
      get
      {
        if (_ReportedMachinesSimple == null)
          _ReportedMachinesSimple = new ReportedInteractiveMachines(this, false, ReportedMachinesOption.Simple);
        return _ReportedMachinesSimple;
      }
    }

    /// <summary>
    /// Asks the server directly on every call and bypasses the caches. An empty reply throws a
    /// plain Exception, not UserException.
    /// </summary>
    public ReportedUser GetReportedUser(string userName)
    {
      List<String> results = Connection.GetStringList(string.Format("REPORT user {0}", userName));
      if (results != null && results.Count >= 1 && !string.IsNullOrEmpty(results[0]))
      {
        return new ReportedUser(results[0]);
      }
      throw new Exception("User not found!");
    }
    /// <summary>
    /// Exact, case-sensitive match on the name within the cached machine list. Throws if there is
    /// no match.
    /// </summary>
    public ReportedMachine GetReportedMachine(string machineName)
    {
      foreach (ReportedMachine reportedMachine in MachineSessions.ReportedMachines)
      {
        if (reportedMachine.MachineName == machineName)
          return reportedMachine;
      }
      throw new Exception("Computer not found!");
    }

     
    public List<ReportedMachine> ReportedMachinesSimpleEx
    {
      get
      {
        if (_ReportedMachinesSimpleEx == null)
          _ReportedMachinesSimpleEx = new ReportedInteractiveMachines(this, false, ReportedMachinesOption.SimpleExtended);
        return _ReportedMachinesSimpleEx;
      }
    }

    /// <summary>
    /// Gets the TimeQuota Status of a user for all session types and periods
    /// </summary>
    /// <param name="userAccount">User account</param>
    /// <returns>User's TimeQuotaStatus</returns>
    public TimeQuotaStatus GetUserQuotaStatus(string userAccount)
    {      
      string result = Connection.GetString(string.Format("TIMEQUOTASCOUNTS \"{0}\"", userAccount));
      TimeQuotaStatus status = new TimeQuotaStatus(result);

      return status;
    }

    /// <summary>
    /// Decrease the consumed time by a user on a specific period, including consumed time by orphaned and disconnected sessions.
    /// </summary>
    /// <param name="userAccount">User account</param>
    /// <param name="minutes">Minutes to decrement</param>    
    /// <param name="period">Period to check</param>
    /// <param name="sessionType">Session Type</param>
    public void DecreaseConsumedTime(string userAccount, SessionType sessionType, TimeQuota.Period period, int minutes)
    {
      // Argument order on the wire is account, minutes, session type, period, even though the
      // method's parameter order differs. A minutes value of -1 resets the consumed time (see
      // ResetConsumedTime).
      Connection.ExecuteNoData(string.Format("DECREASECONSUMEDTIME \"{0}\" {1} {2} {3}", userAccount, minutes, (int)sessionType, (byte)period));
    }

    /// <summary>
    /// Decrease the consumed time by a user on a specific period, including consumed time by orphaned and disconnected sessions.
    /// </summary>
    /// <param name="userAccount">User account</param>
    /// <param name="timeToDecrease">TimeSpan to decrement</param>    
    /// <param name="period">Period to check</param>
    /// <param name="sessionType">Session Type</param>
    public void DecreaseConsumedTime(string userAccount, SessionType sessionType, TimeQuota.Period period, TimeSpan timeToDecrease)
    {
      // TotalMinutes is truncated toward zero, so 90.9 minutes sends 90, and anything under one
      // minute sends 0.
      DecreaseConsumedTime(userAccount, sessionType, period, (int)timeToDecrease.TotalMinutes);
    }

    /// <summary>
    /// Reset the consumed time by a user to zero, on all periods, and session type, including consumed time by orphaned and disconnected sessions.
    /// </summary>
    /// <param name="userAccount">User account</param>
    public void ResetConsumedTime(string userAccount)
    {
      ResetConsumedTime(userAccount, SessionType.All, TimeQuota.Period.All);
    }

    /// <summary>
    /// Reset the consumed time by a user to zero, on a specific period, including consumed time by orphaned and disconnected sessions.
    /// </summary>
    /// <param name="sessionType">Session Type</param>
    /// <param name="userAccount">User account</param>
    /// <param name="period">Period to check</param>
    public void ResetConsumedTime(string userAccount, SessionType sessionType, TimeQuota.Period period)
    {
      // -1 is the reset marker for DECREASECONSUMEDTIME.
      DecreaseConsumedTime(userAccount, sessionType, period, -1);
    }

    /**
      * AgentDistribution
      *
      * Initialized with all user distribution computers
      *
      **/
    public MachineStates AgentDistribution
    {
      get
      {
        if (_AgentDistribution == null)
          _AgentDistribution = new MachineStates(this);

        return _AgentDistribution;
      }
    }
    /**
      * AgentDistributionWithoutAgent
      *
      * Initialized with all user distribution computers with the agent status 'not installed'
      *
      **/
    public MachineStates AgentDistributionWithoutAgent
    {
      get
      {
        // A new list on every read. The flag passed to MachineStates gives an empty list that is
        // filled from the cached AgentDistribution.
        MachineStates ret = new MachineStates(this, true);

        foreach (MachineState ms in AgentDistribution)
        {
          if (ms.AgentStatus == AgentStatus.NotInstalled)
            ret.Add(ms);
        }

        return ret;
      }
    }

    /**
      * AgentDistributionUnavailable
      *
      * Initialized with all user distribution computers with Check Status = UNAVAILABLE
      *
      **/
    public MachineStates AgentDistributionUnavailable
    {
      get
      {
        MachineStates ret = new MachineStates(this, true);

        foreach (MachineState ms in AgentDistribution)
        {
          // Machines are picked by the raw LastCheckStatus value 53, as the header comment
          // describes.
          if (ms.LastCheckStatus == 53)
            ret.Add(ms);
        }

        return ret;
      }
    }

    
    /**
        * AgentDistributionProperties
        *
        * Initialized with the agent distribution selected options
        *
        **/
    public AgentDistributionProperties AgentDistributionProperties
    {
        get
        {
            if (_AgentDistributionProperties == null)
                _AgentDistributionProperties = new AgentDistributionProperties(this);

            return _AgentDistributionProperties;
        }
    }
    /**
        * AgentDistributionDCOnly
        *
        * Initialized only with domain controllers
        *
        **/
    public MachineStates AgentDistributionDCOnly
    {
        get
        {
            MachineStates ret = new MachineStates(this, true);

            // Should not count the machines with Role == ServerLevel.Unknown.
            // Some of this machines maybe are DC(s), who knows?
            foreach (MachineState ms in AgentDistribution)
            {
                // Requires the DC flag and excludes the Unknown role value. That keeps Unknown out
                // even if its bit pattern overlaps DC.
                if ((ms.Roles & MachineState.ServerLevel.DC) != 0 && ms.Roles != MachineState.ServerLevel.Unknown)
                    ret.Add(ms);
            }

            return ret;
        }
    }

    /// <summary>
    /// Gets the total number of sessions including orphaned and disconnected sessions.
    /// </summary>
    public int TotalSessionCount
    {
        // Live server query, never cached.
        get { return _Connection.GetInt("SERVER GET COUNTOFSESSIONS"); }
    }

    ///<summary>
    ///Gets the maximum number of sessions allowed by the License.
    ///</summary>
    public int MaxSessionCount
    {
      get
      {
        bool bIsOldVersion = ServerCommandSetVersion.Major < 8;

        int retSessMax = _Connection.GetInt(bIsOldVersion ? "LICENSE GET MAXUSERS" : "SERVER GET LICENSE_MAXUSERS");

        return retSessMax;
      }
    }

    public void Refresh()
    {
      Refresh(ServerDataElement.All);
    }
 
    /// <summary>
    /// Drops the cached data for the flagged groups, so the next read fetches from the server
    /// again. The UserSessions group also drops every session-based statistic that was derived from
    /// it. Objects already handed out to callers are not updated.
    /// </summary>
    public void Refresh(ServerDataElement elements)
    {
      if ((elements & ServerDataElement.AgentDistribution) != 0)
      {
        _AgentDistribution = null;
        _AgentDistributionStatistics = null;
        _AgentTypeStatistics = null;
        _MachineStateStatistics = null;
      }

      if ((elements & ServerDataElement.AgentDistributionProperties) != 0)
      {
        _AgentDistributionProperties = null;
      }

      if ((elements & ServerDataElement.UserSessions) != 0)
      {
        _SessionDictionary = null;
        _RasSessionDictionary = null;
        _IisSessionDictionary = null;
         _AllSessions = null;
        _InteractiveSessions = null;
        _RasSessions = null;
        _IisSessions = null;                               
        _MachineInteractiveSessions = null;
        _MachineSessions = null;
        _ReportedRasMachines = null;
        _ReportedIisMachines = null;
        _MachineSessionsWithMoreOneSessionOnly = null;
        _MachineSessionsComputerUnavailableOnly = null;
        _MachineSessionsActiveSessionsOnly = null;
        _ReportedMachinesSimple = null;
        _ReportedMachinesSimpleEx = null;
        _IisUserSessions = null;
        _RasUserSessions = null;
        _UserSessions = null;
        _AllUserSessions = null;
        _UserSessionsWithSessionOnly = null;
        _UserSessionsActiveSessionsOnly = null;
        _UserSessionsComputerUnavailableOnly = null;
        _UserSessionsWithMoreOneSessionOnly = null;

        _SessionStatistics = null;
        _UserStatistics = null;
        _UserStatusStatistics = null;
        _MachineStatistics = null;
      }

      if ((elements & ServerDataElement.Messages) != 0)
      {
          _Messages = null;
      }

      if ((elements & ServerDataElement.Properties) != 0)
      {
          _Properties = null;
      }

      if ((elements & ServerDataElement.ProtectedAccounts) != 0)
      {
        _ProtectedAccounts = null;
        _ProtectedAccountStatistics = null;
      }
    }

    /// <summary>
    /// Reconnects with the stored credentials and checks compatibility again. Unlike the
    /// constructor, any failure is thrown, and ConnectionException stays null.
    /// </summary>
    public void Reconnect()
    {
      _ConnectionException = null;
      this.Connection.Close();
      this.Connection.Connect(ServerName, UserName, DomainName, Password);
      this.CheckCompatibility();
    }

    public bool Connected
    {
      get
      {
        if (Connection == null)
          return false;
        else
          return Connection.Connected;
      }
    }

    
    /// <summary>
    /// Get the ProtectedAccount who has the given identifier
    /// </summary>
    /// <param name="identifier">
    ///<para>The identifier has the format: <example> [user|group|ou],[name],[domain] </example></para>
    ///<para>Samples:</para>
    ///<para><example>"user,John_Doe,TestDomain"</example></para> 
    ///<para><example>"group,TestGroup,EmptyDomain"</example></para> 
    ///<para><example>"ou,OU=Testing_and_Simulation,DC=Sample,DC=Acme,DC=Net"</example></para>
    ///</param>     
    public ProtectedAccount GetProtectedAccount(String identifier)
    {
      return GetProtectedAccount(identifier, ProtectedAccountBase.AccountPropertyList.CFG_PROP_PA_PROPERTY_ALL);
    }

    /// <summary>
    /// Gets the information about the specified account name. Throws an exception if there is no account with that name.
    /// </summary>
    /// <param name="accountName">The name of the account to retrieve. Can be one of the following formats:
    /// User: [UserName], [UserName,DomainName]
    /// Group: gp,[GroupName], gp,[GroupName,DomainName] also valid when protexCfg with Session Sys Processig
    /// Organizational Unit: ou,[DistinguishedName]
    ///</param>
    /// <param name="propertyList">Defines the properties that will be retrieved from the server.
    /// CFG_PROP_PA_PROPERTY_INFO_NONE = 0, CFG_PROP_PA_PROPERTY_BLOCKEDBY_USERLOCK = 0x01, CFG_PROP_PA_PROPERTY_BLOCKING_MSG = 0x02,  CFG_PROP_PA_PROPERTY_ALL = 0xff
    ///</param>
    /// <returns>ProtectedAccount information by the requested parameter. If there is no information available, an exception will be thrown.</returns>
    public ProtectedAccount GetProtectedAccount(String accountName, ProtectedAccountBase.AccountPropertyList propertyList)
    {
      // Once the protected account list is loaded, the lookup uses it and propertyList is ignored.
      // Before that, a new object is fetched from the server with the requested properties.
      if (_ProtectedAccounts != null)
        return _ProtectedAccounts.FindAccount(accountName);
      if (ProtectedAccounts.IsTemporaryName(accountName))
        return new ProtectedAccountTemporary(accountName, this, propertyList);
      return new ProtectedAccount(accountName, this, propertyList);
    }

    public ProtectedAccount GetTemporaryProtectedAccount(String accountName, DateTime startDate, DateTime endDate)
    {
      bool bIsOldVersion = ServerCommandSetVersion.Major < 8;
      if (bIsOldVersion) throw new UserException("This method is not supported in UserLock services older than 8 version.");

      // Temporary accounts are stored under a name derived from the base name and both dates, so
      // the same dates must be given to find them.
      string temporaryAccountName = ProtectedAccountTemporary.ComputeTemporaryName(accountName, startDate, endDate);
      return GetProtectedAccount(temporaryAccountName);
    }

    public ProtectedAccountEffective GetProtectedAccountEffective(String accountName, ProtectedAccountBase.AccountPropertyList propertyList, ProtectedAccountBase.ComplexEffRestsPropertyList cersPropertyList)
    {
      return new ProtectedAccountEffective(accountName, this, propertyList, cersPropertyList);
    }
    
    /// <summary>
    /// Returns if the account name is a protected user, protected group or organizational unit and the information about the specified account name. 
    /// </summary>
    /// <param name="accountName">The name of the account. Can be one of the following formats:
    /// User: [UserName], [UserName,DomainName] 
    /// Group: gp,[GroupName], gp,[GroupName,DomainName] also valid when protexCfg with Session Sys Processig 
    /// Organizational Unit: ou,[DistinguishedName]
    ///</param>
    /// <returns>Returns true if account name is a protected group (User, Group or OU) and false if it isn't.</returns>
    public bool DoesProtectedAccountExist(String accountName)
    {
      // Any non-empty TYPE reply counts as existing.
      String result = Connection.GetString(string.Format("GET \"{0}\" TYPE", accountName));
      return !string.IsNullOrEmpty(result);
    }

    /// <summary>
    /// Adds the specified group name as a protected group.
    /// </summary>
    /// <param name="groupName">The name of the group to add as a protected group. Can be on the following formats:
    /// Group: gp,[GroupName], gp,[GroupName,DomainName] also valid when protexCfg with Session Sys Processig
    ///</param>
    /// <returns>Returns true if the protected group was correctly added, returns false if not.</returns>
    public bool AddProtectedGroup(String groupName)
    {
      ProtectedAccount paNotUsed;
      return AddProtectedGroup(groupName, out paNotUsed);
    }
    /// <summary>
    /// The cached list is updated only if it is already loaded, so that adding an account does not
    /// force the whole list to load. The object is temporary or permanent depending on the name
    /// form.
    /// </summary>
    public bool AddProtectedGroup(String groupName, out ProtectedAccount paRet)
    {
      paRet = null;
      bool bRet = _Connection.ExecuteNoData(string.Format("ADD GROUP \"{0}\"", groupName));
      if (bRet)
      {
          if (ProtectedAccounts.IsTemporaryName(groupName))
          {
              paRet = new ProtectedAccountTemporary(groupName, this);
              if (_ProtectedAccounts != null)
              {
                  _ProtectedAccounts.Add(paRet);
              }
          }
          else
          {
            paRet = new ProtectedAccount(groupName, this);
            if (_ProtectedAccounts != null)
            {
                _ProtectedAccounts.Add(paRet);
            }
          }
      }
      return bRet;
    }

    /// <summary>
    /// Adds the specified user name as a protected user.
    /// </summary>
    /// <param name="userName">
    /// The name of the user to add as a protected user. Can be on the following formats:
    /// User: [UserName], [UserName,DomainName]
    ///</param>
    /// <returns>Returns true if the protected user was correctly added, returns false if not.</returns>
    public bool AddProtectedUser(String userName)
    {
      ProtectedAccount paNotUsed;
      return AddProtectedUser(userName, out paNotUsed);
    }
    public bool AddProtectedUser(String userName, out ProtectedAccount paRet)
    {
      paRet = null;
      bool bRet = _Connection.ExecuteNoData(string.Format("ADD USER \"{0}\"", userName));
      if (bRet)
      {
          if (ProtectedAccounts.IsTemporaryName(userName))
          {
              paRet = new ProtectedAccountTemporary(userName, this);
              if (_ProtectedAccounts != null)
              {
                  _ProtectedAccounts.Add(paRet);
              }
          }
          else
          {
            paRet = new ProtectedAccount(userName, this);
            if (_ProtectedAccounts != null)
            {
                _ProtectedAccounts.Add(paRet);
            }
          }
      }
      return bRet;
    }

    /// <summary>
    /// Adds the specified organizational unit as a protected organizational unit.
    /// </summary>
    /// <param name="ouDistinguishedName">
    /// The distinguished name of the organizational unit to add as a protected account. Can be on the following format:
    /// Organizational Unit: ou,[IdName](valid when processing is manualSessionParse, also)
    ///</param>
    /// <returns>Returns true if the protected organizational unit was correctly added, returns false if not.</returns>
    public bool AddProtectedOu(String ouDistinguishedName)
    {
      ProtectedAccount paNotUsed;
      return AddProtectedOu(ouDistinguishedName, out paNotUsed);
    }
    public bool AddProtectedOu(String ouDistinguishedName, out ProtectedAccount paRet)
    {
      paRet = null;
      bool bRet = _Connection.ExecuteNoData(string.Format("ADD OU \"{0}\"", ouDistinguishedName));
      if (bRet)
      {
          if (ProtectedAccounts.IsTemporaryName(ouDistinguishedName))
          {
              paRet = new ProtectedAccountTemporary(ouDistinguishedName, this);
              if (_ProtectedAccounts != null)
              {
                  _ProtectedAccounts.Add(paRet);
              }
          }
          else
          {
            paRet = new ProtectedAccount(ouDistinguishedName, this);
            if (_ProtectedAccounts != null)
            {
                _ProtectedAccounts.Add(paRet);
            }
          }
      }
      return bRet;
    }

    public bool AddProtectedAccount(String accountName, ProtectedAccountType pat)
    {
      switch (pat)
      {
        case ProtectedAccountType.User:
          return AddProtectedUser(accountName);
        case ProtectedAccountType.Group:
          return AddProtectedGroup(accountName);
        case ProtectedAccountType.Ou:
          return AddProtectedOu(accountName);
      }
      return false;
    }

    /// <summary>
    /// Adds the account, optionally copies configuration from another account, then takes the
    /// blocked flag and message from an existing account with the same AccountName. Any failure
    /// returns false, but the account created earlier is not removed.
    /// </summary>
    public bool AddProtectedAccount(String accountName, ProtectedAccountType pat, String idPaToCopyCfgFrom)
    {
      bool bRet = false;
      ProtectedAccount paRet = null;
      switch (pat)
      {
        case ProtectedAccountType.User:
          bRet = this.AddProtectedUser(accountName,out paRet);
          break;
        case ProtectedAccountType.Group:
          bRet = AddProtectedGroup(accountName,out paRet);
          break;
        case ProtectedAccountType.Ou:
          bRet = AddProtectedOu(accountName,out paRet);
          break;
        default:
          break;
      }
      if (!bRet)
          return bRet;
      if (paRet == null)
          return bRet;

      if (!string.IsNullOrEmpty(idPaToCopyCfgFrom))
      {
          bRet = paRet.CopyCfg(idPaToCopyCfgFrom);
          if (!bRet)
              return bRet;
      }

      // Reading ProtectedAccounts here loads the full list if it was not loaded yet. The new
      // account is excluded by Identifier. When several others match, the first one found is used.
      List<ProtectedAccount> lpaTrunced = this.ProtectedAccounts.FindAll(p => p.AccountName == accountName && p.Identifier != paRet.Identifier);
      if(lpaTrunced != null && lpaTrunced.Count > 0)
      {
          paRet.IsLockedByUserlock = lpaTrunced[0].IsLockedByUserlock;
          paRet.LockedByUserlockMsg = lpaTrunced[0].LockedByUserlockMsg;
      }

      // Writes the copied settings to the server. Before this call they exist only on the client
      // object.
      paRet.SetInfo();
      return true;
    }

    /// <summary>
    /// Adds the specified user name as a temporary protected user. The Name of the account will be modified, adding a suffix with start and end dates.
    /// </summary>
    /// <param name="accountName">The name of the user to add as a protected user.</param>
    /// <param name="startDate">The Start Date of the protection. If a date millisecond value is different than 0, it will be set to 0.</param>
    /// <param name="endDate">The End Date of the protection. If a date millisecond value is different than 999, it will be set to 999.</param>
    /// <returns>Returns true if the protected user was correctly added, returns false if not.</returns>
    public bool AddTemporaryProtectedUser(String accountName, DateTime startDate, DateTime endDate)
    {
      return AddTemporaryProtectedAccount(accountName, startDate, endDate, ProtectedAccountType.User);
    }

    /// <summary>
    /// Adds the specified group name as a temporary group user. The Name of the account will be modified, adding a suffix with start and end dates.
    /// </summary>
    /// <param name="accountName">The name of the Group to add as a protected Group.</param>
    /// <param name="startDate">The Start Date of the protection. If a date millisecond value is different than 0, it will be set to 0.</param>
    /// <param name="endDate">The End Date of the protection. If a date millisecond value is different than 999, it will be set to 999.</param>
    /// <returns>Returns true if the protected Group was correctly added, returns false if not.</returns>
    public bool AddTemporaryProtectedGroup(String accountName, DateTime startDate, DateTime endDate)
    {
      return AddTemporaryProtectedAccount(accountName, startDate, endDate, ProtectedAccountType.Group);
    }

    /// <summary>
    /// Adds the specified OU as a temporary OU user. The Name of the account will be modified, adding a suffix with start and end dates.
    /// </summary>
    /// <param name="accountName">The name of the OU to add as a protected OU.</param>
    /// <param name="startDate">The Start Date of the protection. If a date millisecond value is different than 0, it will be set to 0.</param>
    /// <param name="endDate">The End Date of the protection. If a date millisecond value is different than 999, it will be set to 999.</param>
    /// <returns>Returns true if the protected OU was correctly added, returns false if not.</returns>
    public bool AddTemporaryProtectedOu(String accountName, DateTime startDate, DateTime endDate)
    {
      return AddTemporaryProtectedAccount(accountName, startDate, endDate, ProtectedAccountType.Ou);
    }

    /// <summary>
    /// Adds the specified user name as a protected temporary user. The Name of the account will be modified, adding a suffix with start and end dates.
    /// </summary>
    /// <param name="accountName">The name of the user to add as a protected user.</param>
    /// <param name="startDate">The Start Date of the protection. If a date millisecond value is different than 0, it will be set to 0.</param>
    /// <param name="endDate">The End Date of the protection. If a date millisecond value is different than 999, it will be set to 999.</param>
    /// <param name="paRet">The resulting protected account.</param>
    /// <returns>Returns true if the protected user was correctly added, returns false if not.</returns>
    public bool AddTemporaryProtectedUser(String accountName, DateTime startDate, DateTime endDate, out ProtectedAccount paRet)
    {
        return AddTemporaryProtectedAccount(accountName, startDate, endDate, ProtectedAccountType.User, out paRet);
    }

    /// <summary>
    /// Adds the specified group name as a protected temporary group. The Name of the account will be modified, adding a suffix with start and end dates.
    /// </summary>
    /// <param name="accountName">The name of the Group to add as a protected Group.</param>
    /// <param name="startDate">The Start Date of the protection. If a date millisecond value is different than 0, it will be set to 0.</param>
    /// <param name="endDate">The End Date of the protection. If a date millisecond value is different than 999, it will be set to 999.</param>
    /// <param name="paRet">The resulting protected account.</param>
    /// <returns>Returns true if the protected Group was correctly added, returns false if not.</returns>
    public bool AddTemporaryProtectedGroup(String accountName, DateTime startDate, DateTime endDate, out ProtectedAccount paRet)
    {
        return AddTemporaryProtectedAccount(accountName, startDate, endDate, ProtectedAccountType.Group, out paRet);
    }

    /// <summary>
    /// Adds the specified OU as a protected temporary OU. The Name of the account will be modified, adding a suffix with start and end dates.
    /// </summary>
    /// <param name="accountName">The name of the OU to add as a protected OU.</param>
    /// <param name="startDate">The Start Date of the protection. If a date millisecond value is different than 0, it will be set to 0.</param>
    /// <param name="endDate">The End Date of the protection. If a date millisecond value is different than 999, it will be set to 999.</param>
    /// <param name="paRet">The resulting protected account.</param>
    /// <returns>Returns true if the protected OU was correctly added, returns false if not.</returns>
    public bool AddTemporaryProtectedOu(String accountName, DateTime startDate, DateTime endDate, out ProtectedAccount paRet)
    {
        return AddTemporaryProtectedAccount(accountName, startDate, endDate, ProtectedAccountType.Ou, out paRet);
    }

    /// <summary>
    /// The account is added under its computed temporary name, and that name is returned through
    /// paRet.
    /// </summary>
    public bool AddTemporaryProtectedAccount(String accountName, DateTime startDate, DateTime endDate, ProtectedAccountType pat, out ProtectedAccount paRet)
    {
        paRet = null;
        bool bIsOldVersion = ServerCommandSetVersion.Major< 8;
        if (bIsOldVersion) throw new UserException("This method is not supported in UserLock services older than 8 version.");


        String temporaryName = ProtectedAccountTemporary.ComputeTemporaryName(accountName, startDate, endDate);

        switch (pat)
        {
            case ProtectedAccountType.User:
                return AddProtectedUser(temporaryName, out paRet);

            case ProtectedAccountType.Group:
                return AddProtectedGroup(temporaryName, out paRet);

            case ProtectedAccountType.Ou:
                return AddProtectedOu(temporaryName, out paRet);
        }
        return false;
    }

    public bool AddTemporaryProtectedAccount(String accountName, DateTime startDate, DateTime endDate, ProtectedAccountType pat)
    {
        ProtectedAccount paRet = null;
        return AddTemporaryProtectedAccount(accountName, startDate, endDate, pat, out paRet);
    }
    /// <summary>
    /// With the flag set, the new temporary account copies its configuration from the permanent
    /// account with the given name.
    /// </summary>
    public bool AddTemporaryProtectedAccount(String accountName, DateTime startDate, DateTime endDate, ProtectedAccountType pat, bool bCopyCfgFromPrmPa)
    {
        if (!bCopyCfgFromPrmPa)
            return AddTemporaryProtectedAccount(accountName, startDate, endDate, pat);

        bool bRet = false;
        ProtectedAccount paRet = null;
        switch (pat)
        {
            case ProtectedAccountType.User:
                bRet = this.AddTemporaryProtectedUser(accountName, startDate, endDate, out paRet);
                break;
            case ProtectedAccountType.Group:
                bRet = AddTemporaryProtectedGroup(accountName, startDate, endDate, out paRet);
                break;
            case ProtectedAccountType.Ou:
                bRet = AddTemporaryProtectedOu(accountName, startDate, endDate, out paRet);
                break;
            default:
                break;
        }
        if (!bRet)
            return bRet;
        if (paRet == null)
            return bRet;

        bRet = paRet.CopyCfg(accountName);
        if (!bRet)
            return bRet;

        paRet.SetInfo();
        return true;
    }
    public bool AddTemporaryProtectedAccount(String accountName, DateTime startDate, DateTime endDate, ProtectedAccountType pat, String idPaToCopyCfgFrom)
    {
        bool bRet = false;
        ProtectedAccount paRet = null;
        switch (pat)
        {
            case ProtectedAccountType.User:
                bRet = this.AddTemporaryProtectedUser(accountName, startDate, endDate, out paRet);
                break;
            case ProtectedAccountType.Group:
                bRet = AddTemporaryProtectedGroup(accountName, startDate, endDate, out paRet);
                break;
            case ProtectedAccountType.Ou:
                bRet = AddTemporaryProtectedOu(accountName, startDate, endDate, out paRet);
                break;
            default:
                break;
        }
        if (!bRet)
            return bRet;
        if (paRet == null)
            return bRet;
        if (!string.IsNullOrEmpty(idPaToCopyCfgFrom))
        {
            bRet = paRet.CopyCfg(idPaToCopyCfgFrom);
            if (!bRet)
                return bRet;
        }

        List<ProtectedAccount> lpaTrunced = this.ProtectedAccounts.FindAll(p => p.AccountName == accountName && p.Identifier != paRet.Identifier);
        if (lpaTrunced != null && lpaTrunced.Count > 0)
        {
            paRet.IsLockedByUserlock = lpaTrunced[0].IsLockedByUserlock;
            paRet.LockedByUserlockMsg = lpaTrunced[0].LockedByUserlockMsg;
        }

        paRet.SetInfo();
        return true;
    }

    /// <summary>
    /// Delete the given protected account.
    /// </summary>
    /// <param name="protectedAccount">
    /// Object ProtectedAccount
    ///</param>
    /// <returns>Returns true if the protected account was correctly deleted, returns false if not.</returns>
    public bool DeleteProtectedAccount(ProtectedAccount protectedAccount)
    {
      // Deleted on the server by Identifier and type. The cached list is updated only after the
      // server confirms.
      bool bRet = DeleteProtectedAccount(protectedAccount.Identifier, protectedAccount.Type);
      if (bRet && _ProtectedAccounts != null)
      {
          _ProtectedAccounts.Remove(protectedAccount);
      }

      return bRet;
    }

    public bool DeleteProtectedAccount(String accountName)
    {
      ProtectedAccount pa = null;
      // Matched on Identifier without regard to case. Returns false if no loaded account matches.
      foreach (ProtectedAccount p in ProtectedAccounts)
       if(string.Compare(accountName, p.Identifier, true) == 0)
        {
            pa = p;
            break;
        }

      if (pa == null)
        return false;

      return DeleteProtectedAccount(pa);
    }

    /// <summary>
    /// Delete the given temporary protected account. If the account wasn't temporary, this method returns false.
    /// </summary>
    /// <param name="accountName">The name of the account. Can be one of the following formats:
    /// User: [UserName], [UserName,DomainName]
    /// Group: gp,[GroupName], gp,[GroupName,DomainName] also valid when protexCfg with Session Sys Processig 
    /// Organizational Unit: ou,[DistinguishedName]
    ///</param>
    /// <param name="startDate">The Start Date of the temporary account.</param>
    /// <param name="endDate">The End Date of the temporary account.</param>
    /// <returns>Returns true if the protected account was correctly deleted, returns false if not.</returns>
    public bool DeleteTemporaryProtectedAccount(String accountName, DateTime startDate, DateTime endDate)
    {
        bool bIsOldVersion = ServerCommandSetVersion.Major < 8;
        if (bIsOldVersion) throw new UserException("This method is not supported in UserLock services older than 8 version.");

        String temporaryAccountName = ProtectedAccountTemporary.ComputeTemporaryName(accountName, startDate, endDate);
        ProtectedAccountTemporary pa = null;
        foreach (ProtectedAccount p in this.ProtectedAccounts)
        {
            if (p.IsTemporary)
            {
                ProtectedAccountTemporary patmp = (ProtectedAccountTemporary)p;
                // Both AccountName (exact) and the computed temporary name (case ignored) must
                // match, so an account with the same dates but a different base name is not
                // picked.
                if (accountName == patmp.AccountName && patmp.TemporaryName.Length > 0 && string.Compare(patmp.TemporaryName, temporaryAccountName, true) == 0)
                {
                    pa = patmp;
                    break;
                }
            }
        }

        if (pa == null)
            return false;

        return this.DeleteProtectedAccount(pa);
    }

    /// <summary>
    /// Delete the given protected account.
    /// </summary>
    /// <param name="accountName">
    /// The name of the account. Can be one of the following formats:
    /// User: [UserName], [UserName,DomainName]
    /// Group: gp,[GroupName], gp,[GroupName,DomainName] also valid when protexCfg with Session Sys Processig 
    /// Organizational Unit: ou,[DistinguishedName]
    ///</param>
    /// <param name="protectedAccountType">
    /// Allowed values: User, Group, Ou
    ///</param>
    /// <returns>Returns true if the protected account was correctly deleted, returns false if not.</returns>
    public bool DeleteProtectedAccount(String accountName, ProtectedAccountType protectedAccountType)
    {
      switch (protectedAccountType)
      {
        case ProtectedAccountType.User:
          return DeleteProtectedUser(accountName);
        case ProtectedAccountType.Group:
          return DeleteProtectedGroup(accountName);
        case ProtectedAccountType.Ou:
          return DeleteProtectedOu(accountName);
      }
      return false;
    }

    /// <summary>
    /// Deletes the specified group name as a protected group.
    /// </summary>
    /// <param name="groupName">The name of the group to delete as a protected group. Can be on the following formats:
    /// Group: gp,[GroupName], gp,[GroupName,DomainName]
    ///</param>
    /// <returns>Returns true if the protected group was correctly deleted, returns false if not.</returns>
    public bool DeleteProtectedGroup(String groupName)
    {
      return _Connection.ExecuteNoData(string.Format("DELETE GROUP \"{0}\"", groupName));
    }

    /// <summary>
    /// Deletes the specified organizational unit name as a protected organizational unit.
    /// </summary>
    /// <param name="ouDistinguishedName">The distinguighed name of the organizational unit to delete as a protected organizational unit. Can be on the following format:
    /// Organizational unit: ou,[Organization Distinguished Name] (valid when processing is manualSessionParse, also)
    ///</param>
    /// <returns>Returns true if the protected organizational unit was correctly deleted, returns false if not.</returns>
    public bool DeleteProtectedOu(String ouDistinguishedName)
    {
      return _Connection.ExecuteNoData(string.Format("DELETE OU \"{0}\"", ouDistinguishedName));
    }

    /// <summary>
     /// Deletes the specified user name as a protected user.
    /// </summary>
    /// <param name="userName">The name of the user to delete as a protected user. Can be on the following formats:
    /// User: [UserName], [UserName,DomainName]
    ///</param>
    /// <returns>Returns true if the protected user was correctly deleted, returns false if not.</returns>
    public bool DeleteProtectedUser(String userName)
    {
      return _Connection.ExecuteNoData(string.Format("DELETE USER \"{0}\"", userName));
    }

    /// <summary>
    /// Queries the state of an asynchronous operation.
    /// </summary>
    /// <param name="taskAsync">
    /// ref TaskAsync asynchronousTakInstance.
    ///</param>
    /// <returns>
    /// Returns a collection of operation results of by the asynchronous operation. If there is not results yet, the result will be an empty collection.
    /// Return NULL when there is no asynchronous operation with the parameter id TaskAsync.
    /// </returns>
    public List<TaskAsyncResult> QueryStateAsyncTask(ref TaskAsync taskAsync)
    {
      bool bIsOldVersion = ServerCommandSetVersion.Major < 8;
      if (bIsOldVersion) throw new UserException("Asynchronous operations are not supported in UserLock services older than 8 version.");

      List<TaskAsyncResult> tars = new List<TaskAsyncResult>();

      String strResults;
      if (taskAsync.Type == TaskAsync.TaskAsyncType.SessionTask)
        strResults = _Connection.Execute(string.Format("QUERYASYNCSESS \"{0}\"", taskAsync.Identifier));
      else
        strResults = _Connection.Execute(string.Format("QUERYASYNCAG \"{0}\"", taskAsync.Identifier));

      // First line "OK: " means the task is known, and "KO: " means it is unknown, which returns
      // null. Each later "OK: "/"KO: " line starts a new result. Any other line is appended to the
      // Details of the previous result with a newline. A continuation line before any result
      // throws.
      String[] results = strResults.Split(new Char[] { '\n' });

      if (results[0].StartsWith("KO: "))
        return null;
      if (results[0].StartsWith("OK: "))
      {
        for (int i = 1; i < results.Length; i++)
        {
          if (results[i].StartsWith("OK: ") || results[i].StartsWith("KO: "))
            tars.Add(new TaskAsyncResult(results[i]));
          else if (tars.Count != 0)
          {
            TaskAsyncResult tmpTar = tars[tars.Count - 1];
            tmpTar.Details = tmpTar.Details + "\n" + results[i];
          }
          else
            throw new UserException("Invalid result of asynchornous task!");
        }
      }
      else
        throw new UserException("Invalid result of the query asynchornous task!");

      return tars;
    }

    /// <summary>
    /// Cancel the query of the state of an asynchronous operation.
    /// </summary>
    /// <param name="taskAsync">
    /// TaskAsync.
    ///</param>
    /// <returns>
    /// Returns true if the query of the asynchronous task was unsuscribed. Returns false if no previous query over the asynchronous task has been previously done.
    /// </returns>
    public bool UnsubcribeQueryAsyncTask(TaskAsync taskAsync)
    {
      bool bIsOldVersion = ServerCommandSetVersion.Major < 8;
      if (bIsOldVersion) throw new UserException("Asynchronous operations are not supported in UserLock services older than 8 version.");

      if (taskAsync.Type == TaskAsync.TaskAsyncType.SessionTask)
        return _Connection.ExecuteNoData(string.Format("UNSUBSCRIBEQUERYASYNCSESS \"{0}\"", taskAsync.Identifier));
      else
        return _Connection.ExecuteNoData(string.Format("UNSUBSCRIBEQUERYASYNCAG \"{0}\"", taskAsync.Identifier));
    }

    /// <summary>
    /// Cancels the specified asynchronous operation.
    /// </summary>
    /// <param name="taskAsync">
    /// TaskAsync.
    ///</param>
    /// <returns>
    /// If the asynchronous operation with the given id ran and finished , it returns false. Otherwise it returns true.
    /// </returns>
    public bool CancelAsyncTask(TaskAsync taskAsync)
    {
      bool bIsOldVersion = ServerCommandSetVersion.Major < 8;
      if (bIsOldVersion) throw new UserException("Asynchronous operations are not supported in UserLock services older than 8 version.");

      if (taskAsync.Type == TaskAsync.TaskAsyncType.SessionTask)
        return _Connection.ExecuteNoData(string.Format("CANCELASYNCSESS \"{0}\"", taskAsync.Identifier));
      else
        return _Connection.ExecuteNoData(string.Format("CANCELASYNCAG \"{0}\"", taskAsync.Identifier));
    }

    public enum OperationType { LockAnySession, LogoffAnySession, ResetAnySession, InstallAnyAgent, UninstallAnyAgent, SendPopup, Reboot, Shutdown, WakeUp };
    public interface IOperationParams
    { }
    public class SendPopupParams : IOperationParams
    {
      private String _Title = string.Empty;
      private String _Message;

      public SendPopupParams()
      { }

      public String Title
      {
        get { return _Title; }
        set { _Title = value; }
      }

      public String Message
      {
        get { return _Message; }
        set { _Message = value; }
      }
    }

    public class ShutdownParams : IOperationParams
    {
      private ExecutionMode _ExecutionMode = ExecutionMode.Default;
      private NotifyMode _NotifyMode = NotifyMode.Default;
      private double _TimeOut = double.NaN;
      private ForceMode _ForceMode = ForceMode.Default;
      private String _Message = string.Empty;

      public ShutdownParams()
      { }

      public ExecutionMode ExecutionMode
      {
        get { return _ExecutionMode; }
        set { _ExecutionMode = value; }
      }

      public NotifyMode NotifyMode
      {
        get { return _NotifyMode; }
        set { _NotifyMode = value; }
      }

      public double TimeOut
      {
        get { return _TimeOut; }
        set { _TimeOut = value; }
      }

      public ForceMode ForceMode
      {
        get { return _ForceMode; }
        set { _ForceMode = value; }
      }

      public String Message
      {
        get { return _Message; }
        set { _Message = value; }
      }
    }

    public interface IOperationNotify
    {
      void OperationStarted(TaskAsync taskAsync);
      void Notification(TaskAsyncResult taskAsyncResult, int hits, int fails, int total);
    }
    /// <summary>
    /// Executes an operation on the given items.
    /// </summary>
    /// <param name="operationType">The type of operation.</param>
    /// <param name="itemKeys">The items keys.</param>
    /// <param name="operationParams">Specific parameters for the operation, use NULL when there is no parameters.</param>
    /// <param name="callBackInstance">A interface callback instance object to notify after each state. If it is NULL for synchonous execution </param>
    /// <returns>Returns true if the operation was correctly executed, false otherwise.</returns>

    public bool ExecuteOperation(OperationType operationType, String[] itemKeys, IOperationParams operationParams, IOperationNotify callBackInstance)
    {
      // Starts the task. With a callback, it polls until every item has reported, then runs one
      // last query. Without a callback, it only unsubscribes from the result stream, so the task
      // runs on with no one collecting results.
      TaskAsync taskAsync = null;

      switch (operationType)
      {
        case OperationType.LogoffAnySession:
          taskAsync = LogoffAnySessionAsync(itemKeys);
          break;
        case OperationType.LockAnySession:
          taskAsync = LockAsync(itemKeys);
          break;
        case OperationType.SendPopup:
          SendPopupParams sppo = operationParams as SendPopupParams;
          if (sppo == null)
            throw new UserException("No send popup parameters.");
          taskAsync = SendPopupAsync(itemKeys, sppo.Message, sppo.Title);
          break;
        case OperationType.ResetAnySession:
          taskAsync = ResetAnySessionAsync(itemKeys);
          break;
        case OperationType.InstallAnyAgent:
          taskAsync = InstallAnyAgentAsync(itemKeys);
          break;
        case OperationType.UninstallAnyAgent:
          taskAsync = UninstallAnyAgentAsync(itemKeys);
          break;
        case OperationType.Reboot:
          taskAsync = RebootAsync(itemKeys);
          break;
        case OperationType.Shutdown:
          // Shutdown accepts null parameters and then uses the defaults. Passing a non-null object
          // of another type throws.
          if (operationParams != null)
          {
            ShutdownParams shutdownParams = operationParams as ShutdownParams;
            if (shutdownParams == null)
              throw new UserException("No shutdown parameters.");
            taskAsync = ShutdownAsync(itemKeys, shutdownParams.ExecutionMode, shutdownParams.NotifyMode, shutdownParams.TimeOut, shutdownParams.ForceMode, shutdownParams.Message);
          }
          else
            taskAsync = ShutdownAsync(itemKeys);
          break;
        case OperationType.WakeUp:
          taskAsync = WakeUpAsync(itemKeys);
          break;
        default:
          throw new UserException("Invalid operation type.");
      }

      if (callBackInstance != null)
      {
        // Called even when the task is null, so the callback must accept null.
        callBackInstance.OperationStarted(taskAsync);

        if (taskAsync != null)
        {
          int hits = 0;
          int fails = 0;
          // One result per key is expected. With an empty key array the loop is skipped.
          int total = itemKeys.Length;
          while (hits + fails != total)
          {
            List<TaskAsyncResult> tars = QueryStateAsyncTask(ref taskAsync);
            if (tars == null)
              return false;

            if (tars.Count > 0)
            {
              foreach (TaskAsyncResult tar in tars)
              {
                if (tar.State)
                  hits++;
                else
                  fails++;
                callBackInstance.Notification(tar, hits, fails, total);
              }

              if (hits + fails != total)
              {
                // The wait after each poll depends on the results it returned: 2 s after a single
                // result, 1 s after several, 3 s after none.
                if (tars.Count == 1)
                  System.Threading.Thread.Sleep(2000);
                else
                  System.Threading.Thread.Sleep(1000);
              }

            }

            else if (hits + fails != total)
              System.Threading.Thread.Sleep(3000);
          }

          // A final query that says the task is unknown turns a complete run into a false return.
          if (QueryStateAsyncTask(ref taskAsync) == null)
            return false;
        }
        else
          return false;
      }
      else
      {
        if (taskAsync != null)
        {
          if (!UnsubcribeQueryAsyncTask(taskAsync))
            return false;
        }
        else
          return false;
      }

      return true;
    }

    /**
      * Logoff
      *
      * Logs off the specified session (workstation, terminal or RAS)
      * The session parameter can be taken from Session.SessionKeyName
      *
      **/
    public bool Logoff(string session)
    {
      return _Connection.ExecuteNoData(string.Format("LOGOFF \"{0}\"", session));
    }
    public TaskAsync LogoffAsync(String[] sessions)
    {
      return LogoffAnySessionAsync(sessions);
    }

    /// <summary>
    /// Logoff the specific User Session
    /// </summary>
    /// <param name="session">
    /// Session.UniversalKeyName
    ///</param>
    /// <returns>
    /// Returns true if logoff was successful, return false otherwise
    /// </returns>
    public bool Logoff(Session session)
    {
      // UniversalKeyName may carry a type suffix ("key,type"), which LogoffAnySession checks.
      return LogoffAnySession(session.UniversalKeyName);
    }
    public TaskAsync LogoffAsync(List<Session> sessions)
    {

      string[] sessionsToLogoff = new string[sessions.Count];
      for (int i = 0; i < sessionsToLogoff.Length; i++)
        sessionsToLogoff[i] = sessions[i].UniversalKeyName;
      return LogoffAnySessionAsync(sessionsToLogoff);
    }
    public bool LogoffIis(string session)
    {
        bool bIsOldVersion = ServerCommandSetVersion.Major < 8;
        if (bIsOldVersion) throw new UserException("This method is not supported in UserLock services older than 8 version.");

        return _Connection.ExecuteNoData(string.Format("LOGOFFIIS \"{0}\"", session));
    }
    public bool LogoffIis(IisSession session)
    {
        return LogoffIis(session.KeyName);
    }





    /**
      * Lock
      *
      * Locks the specified session (workstation, terminal only)
      * The session parameter can be taken from Session.SessionKeyName
      *
      **/



    public bool Lock(string session)
    {
        return _Connection.ExecuteNoData(string.Format("LOCK \"{0}\"", session));
    }
    public TaskAsync LockAsync(String[] sessions)
    {
      return LockAnySessionAsync(sessions);
    }

    /// <summary>
    /// Locks the specific User Session
    /// </summary>
    /// <param name="session">
    /// Session.UniversalKeyName
    ///</param>
    /// <returns>
    /// Returns true if the user session was locked, return false otherwise
    /// </returns>
    public bool Lock(Session session)
    {
      return LockAnySession(session.UniversalKeyName);
    }
    public TaskAsync LockAsync(List<Session> sessions)
    {

      string[] sessionIds = new string[sessions.Count];
      // Uses KeyName, not UniversalKeyName, so each key gets the Interactive type when the command
      // is built.
      for (int i = 0; i < sessionIds.Length; i++)
        sessionIds[i] = sessions[i].KeyName;
      return LockAnySessionAsync(sessionIds);
    }


    /**
      * Reset
      *
      * Dismisses the cached process of the specified session
      * The session parameter can be taken from Session.SessionKeyName
      *
      * Some sessions can be locked or logged off again after
      * executing this command depending on the system
      * configuration.
      *
      **/
    public bool Reset(string session)
    {
      return _Connection.ExecuteNoData(string.Format("RESET SESSION \"{0}\"", session));
    }
    public bool ResetRas(string session)
    {
        return _Connection.ExecuteNoData(string.Format("RESET RASSESSION \"{0}\"", session));
    }
    public bool ResetIis(string session)
    {
       return _Connection.ExecuteNoData(string.Format("RESET IISSESSION \"{0}\"", session));
    }
    /// <summary>
    /// Chooses the reset command by session type. Any other type returns false without contacting
    /// the server.
    /// </summary>
    private bool Reset(string sessionKeyName, SessionType  sessionType)
    {
      switch (sessionType)
      {
        case SessionType.Workstation:
        case SessionType.Terminal:
          return Reset(sessionKeyName);
        case SessionType.RAS:
          return ResetRas(sessionKeyName);
        case SessionType.IIS:
          return ResetIis(sessionKeyName);
      }
      return false;
    }

    /// <summary>
    /// Reset the Session
    /// </summary>
    /// <param name="session">
    /// Session.UniversalKeyName
    ///</param>
    /// <returns>
    /// Returns true if Session was reset, return false otherwise
    /// </returns>
    public bool Reset(Session session)
    {
      // Passes KeyName and the type separately, not the combined universal key.
      return Reset(session.KeyName, session.SessionType);
    }
    public TaskAsync ResetAsync(List<Session> sessions)
    {

      string[] sessionIds = new string[sessions.Count];
      for (int i = 0; i < sessionIds.Length; i++)
        sessionIds[i] = sessions[i].UniversalKeyName;
      return ResetAnySessionAsync(sessionIds);
    }
    /**
      * SendPopup
      *
      * Shows a message to the user of the specified session (workstation, terminal only)
      * The session parameter can be taken from Session.SessionKeyName
      *
      **/

    public bool SendPopup(string session, string message)
    {
      return SendPopup(session, message, string.Empty);
    }
    public TaskAsync SendPopupAsync(String[] sessions, String message)
    {
      return SendPopupAnySessionAsync(sessions, message, string.Empty);
    }
    /// <summary>
    /// Message and title are encoded as parameter arguments. An empty title is left out of the
    /// command, not sent as an empty string.
    /// </summary>
    public bool SendPopup(string session, string message, string title)
    {
      if (string.IsNullOrEmpty(title))
        return _Connection.ExecuteNoData(string.Format("SENDPOPUP \"{0}\" {1}", session, UlConnection.EncodeParameterArgument(message)));
      else
        return _Connection.ExecuteNoData(string.Format("SENDPOPUP \"{0}\" {1} {2}", session, UlConnection.EncodeParameterArgument(message), UlConnection.EncodeParameterArgument(title)));
    }
    public TaskAsync SendPopupAsync(String[] sessions, String message, String title)
    {
      return SendPopupAnySessionAsync(sessions, message, title);
    }

    public bool SendPopup(Session session, string message)
    {
      return SendPopup(session, message, string.Empty);
    }
    public TaskAsync SendPopupAsync(List<Session> sessions, String message)
    {
      return SendPopupAsync(sessions, message, string.Empty);
    }
    public bool SendPopup(Session session, string message, string title)
    {
      // Only session types with an Interactive bit can receive pop-ups. The list overloads skip
      // the other types without error, while this single-session overload throws.
      if ((session.SessionType & SessionType.Interactive) != 0)
        return SendPopup(session.KeyName, message, title);
      else
        throw new UserException(Resources.OperationNotSupported);
    }
    public TaskAsync SendPopupAsync(List<Session> sessions, String message, String title)
    {
      List<String> sessionIds = new List<String>();
      for (int i = 0; i < sessions.Count; i++)
      {
        if ((sessions[i].SessionType & SessionType.Interactive) != 0)
          sessionIds.Add(sessions[i].KeyName);
      }
      return SendPopupAnySessionAsync(sessionIds.ToArray(), message, title);
    }

    public void SendPopupToUser(string userName, string message)
    {
      SendPopupToUser(userName, message, string.Empty);
    }
    public TaskAsync SendPopupAsyncToUsers(String[] userNames, String message)
    {
      return SendPopupAsyncToUsers(userNames, message, string.Empty);
    }
    public void SendPopupToUser(string userName, string message, string title)
    {
      // Each call asks the server for the user's sessions, and an unknown user throws. A failure
      // on one session does not stop the others.
      ReportedUser user = GetReportedUser(userName);

      foreach (Session session in user.UserSessions)
        SendPopup(session, message, title);
    }
    public TaskAsync SendPopupAsyncToUsers(String[] userNames, String message, String title)
    {
      List<Session> sessions = new List<Session>();
      foreach (String userName in userNames)
      {
        ReportedUser user = GetReportedUser(userName);
        sessions.AddRange(user.UserSessions);
      }

      return SendPopupAsync(sessions, message, title);
    }

    public void SendPopupToMachine(string machineName, string message)
    {
      SendPopupToMachine(machineName, message, string.Empty);
    }
    public TaskAsync SendPopupAsyncToMachines(String[] machineNames, String message)
    {
      return SendPopupAsyncToMachines(machineNames, message, string.Empty);
    }
    public void SendPopupToMachine(string machineName, string message, string title)
    {
      ReportedMachine machine = GetReportedMachine(machineName);
      
      foreach (MachineSession session in machine.MachineSessions)
        SendPopup(session, message, title);
    }
    public TaskAsync SendPopupAsyncToMachines(String[] machineNames, String message, String title)
    {
      List<Session> sessions = new List<Session>();
      foreach (String machineName in machineNames)
      {
        ReportedMachine machine = GetReportedMachine(machineName);
        sessions.AddRange(machine.MachineSessions);
      }

      // Uses KeyName without a type, so every key is sent as Interactive, including RAS and IIS
      // rows.
      String[] sessionIds = new String[sessions.Count];
      for (int i = 0; i < sessionIds.Length; i++)
      {
        sessionIds[i] = sessions[i].KeyName;
      }
      return SendPopupAnySessionAsync(sessionIds, message, title);
    }

    public void SendPopupToGroup(string protectedGroupName, string message)
    {
      SendPopupToGroup(protectedGroupName, message, string.Empty);
    }
    public TaskAsync SendPopupAsyncToGroups(String[] protectedGroupNames, String message)
    {
      return SendPopupAsyncToGroups(protectedGroupNames, message, string.Empty);
    }
    public void SendPopupToGroup(string protectedGroupName, string message, string title)
    {
      // Properties are not needed, only the membership, so nothing beyond the account itself is
      // fetched.
      ProtectedAccount pa = GetProtectedAccount(protectedGroupName, ProtectedAccountBase.AccountPropertyList.CFG_PROP_PA_PROPERTY_INFO_NONE);
      string[] userNames = pa.GetMembers();
      foreach (string userName in userNames)
        SendPopupToUser(userName, message, title);
    }
    public TaskAsync SendPopupAsyncToGroups(String[] protectedGroupNames, String message, String title)
    {
      List<String> users = new List<string>();
      foreach (String protectedGroupName in protectedGroupNames)
      {
        ProtectedAccount pa = GetProtectedAccount(protectedGroupName, ProtectedAccountBase.AccountPropertyList.CFG_PROP_PA_PROPERTY_INFO_NONE);
        users.AddRange(pa.GetMembers());
      }

      return SendPopupAsyncToUsers(users.ToArray(), message, title);
    }

    /// <summary>
    /// A key of the form "key,type" is refused when the type has no Interactive bit. A key without
    /// a comma is sent as it is. A non-numeric type throws FormatException.
    /// </summary>
    public bool LogoffAnySession(string session)
    {
      String[] results = session.Split(new Char[] {','});

      if (results.Length >= 2)
      {
        int iSessionType = Convert.ToInt32(results[1]);
        if ((iSessionType & (int)SessionType.Interactive) == 0)
          throw new UserException(Resources.OperationNotSupported);
        else
          return Logoff(results[0]);
      }
      else
        return Logoff(session);
    }

    /// <summary>
    /// Logoff the specific User Sessions
    /// </summary>
    /// <param name="sessions">
    /// A list of Session.UniversalKeyName
    /// </param>
    /// <returns>
    /// Returns a TaskAsync that you have to use to see if the task is complete.
    /// </returns>
    public TaskAsync LogoffAnySessionAsync(String[] sessions)
    {
      bool bIsOldVersion = ServerCommandSetVersion.Major < 8;
      if (bIsOldVersion) throw new UserException("Asynchronous operations are not supported in UserLock services older than 8 version.");
      
      // Wire form is LOGOFFASYNC "count" "key,type" .... Example: {"k1", "k2,8"} becomes
      // LOGOFFASYNC "2" "k1,<Interactive>" "k2,8". The type is appended only to keys without a
      // comma. A key with two or more commas is left out, but the count still includes it.
      String toLogoffAnySessions = "LOGOFFASYNC \"" + sessions.Length + "\"";

      foreach (String session in sessions)
      {
        String[] sessionInfo = session.Split(new Char[] { ',' });
        if (sessionInfo.Length == 1)
          toLogoffAnySessions += " \"" + session + "," + ((int)SessionType.Interactive) + "\"";
        else if (sessionInfo.Length == 2)
          toLogoffAnySessions += " \"" + session + "\"";
      }
      return new TaskAsync(_Connection.GetString(toLogoffAnySessions), TaskAsync.TaskAsyncType.SessionTask);
    }

    public bool LockAnySession(string session)
    {
      String[] results = session.Split(new Char[] { ',' });

      if (results.Length >= 2)
      {
        int iSessionType = Convert.ToInt32(results[1]);
        if ((iSessionType & (int)SessionType.Interactive) == 0)
          throw new UserException(Resources.OperationNotSupported);
        else
          return Lock(results[0]);
      }
      else
        return Lock(session);
    }


    /// <summary>
    /// Locks the specified user sessions
    /// </summary>
    /// <param name="sessions">
    /// A list of Session.UniversalKeyName
    ///</param>
    /// <returns>
    /// Returns a TaskAsync that you have to use to see if the task is complete.
    /// </returns>
    public TaskAsync LockAnySessionAsync(String[] sessions)
    {
      bool bIsOldVersion = ServerCommandSetVersion.Major < 8;
      if (bIsOldVersion) throw new UserException("Asynchronous operations are not supported in UserLock services older than 8 version.");
      
      String toLockAnySessions = "LOCKASYNC \"" + sessions.Length + "\"";

      foreach (String session in sessions)
      {
        String[] sessionInfo = session.Split(new Char[] { ',' });
        if (sessionInfo.Length == 1)
          toLockAnySessions += " \"" + session + "," + ((int)SessionType.Interactive) + "\"";
        else if (sessionInfo.Length == 2)
          toLockAnySessions += " \"" + session + "\"";
      }

      return new TaskAsync(_Connection.GetString(toLockAnySessions), TaskAsync.TaskAsyncType.SessionTask);
    }
    
    public bool ResetAnySession(string session)
    { 
      String[] results = session.Split(new Char[] { ',' });

      // Only an exact "key,type" form picks the typed reset. Anything else is treated as an
      // interactive session key.
      if (results.Length == 2)
      {
        return Reset(results[0], (SessionType)Convert.ToInt32(results[1]));
      }
      return Reset(session);
    }
    /// <summary>
    /// Resets the specified user sessions
    /// </summary>
    /// <param name="sessions">
    ///  A list of Session.UniversalKeyName
    ///</param>
    /// <returns>
    ///  Returns a TaskAsync that you have to use to see if the task is complete.
    /// </returns>
    public TaskAsync ResetAnySessionAsync(String[] sessions)
    {
      bool bIsOldVersion = ServerCommandSetVersion.Major < 8;
      if (bIsOldVersion) throw new UserException("Asynchronous operations are not supported in UserLock services older than 8 version.");

      String toResetAnySessions = "RESETASYNC \"" + sessions.Length + "\"";

      foreach (String session in sessions)
      {
        String[] sessionInfo = session.Split(new Char[] { ',' });
        if (sessionInfo.Length == 1)
          toResetAnySessions += " \"" + session + "," + ((int)SessionType.Interactive) + "\"";
        else if (sessionInfo.Length == 2)
          toResetAnySessions += " \"" + session + "\"";
      }
      
      return new TaskAsync(_Connection.GetString(toResetAnySessions), TaskAsync.TaskAsyncType.SessionTask);
    }

    public bool SendPopupAnySession(string session, string message, string title)
    {
      String[] results = session.Split(new Char[] { ',' });

      if (results.Length >= 2)
      {
        int iSessionType = Convert.ToInt32(results[1]);
        if ((iSessionType & (int)SessionType.Interactive) == 0)
          throw new UserException(Resources.OperationNotSupported);
        else
          return SendPopup(results[0], message, title);
      }
      return SendPopup(session, message, title);
    }
    /// <summary>
    /// Sends a message to the specified user sessions
    /// </summary>
    /// <param name="sessions">
    /// A list of Session.UniversalKeyName
    /// </param>
    /// <param name="message">
    /// The message to send.
    ///</param>
    /// <param name="title">
    /// The message's title to show.
    ///</param>
    /// <returns>
    /// Returns a TaskAsync that you have to use to see if the task is complete.
    /// </returns>
    public TaskAsync SendPopupAnySessionAsync(String[] sessions, String message, String title)
    {
      bool bIsOldVersion = ServerCommandSetVersion.Major < 8;
      if (bIsOldVersion) throw new UserException("Asynchronous operations are not supported in UserLock services older than 8 version.");
      
      String toSendPopupAnySessions = "SENDPOPUPASYNC \"" + sessions.Length + "\"";

      foreach (String session in sessions)
      {
        String[] sessionInfo = session.Split(new Char[] { ',' });
        if (sessionInfo.Length == 1)
          toSendPopupAnySessions += " \"" + session + "," + ((int)SessionType.Interactive) + "\"";
        else if (sessionInfo.Length == 2)
          toSendPopupAnySessions += " \"" + session + "\"";
      }
     
      // Message and title come after the keys. The title is omitted when empty, just as in the
      // single-session SendPopup.
      toSendPopupAnySessions += " " + UlConnection.EncodeParameterArgument(message);
      if (!string.IsNullOrEmpty(title))
        toSendPopupAnySessions += " " + UlConnection.EncodeParameterArgument(title);

      return new TaskAsync(_Connection.GetString(toSendPopupAnySessions), TaskAsync.TaskAsyncType.SessionTask);
    }

    /**
      * InstallAgent
      *
      * Install the agent to the specified computer
      *
      * The machine parameter can be taken from MachineState.KeyName
      *
      * This is an asynchronous operation. Use AgentDistribution and check
      * MachineState.LastAgentStatus
      *
      **/
    public bool InstallAnyAgent(string agent)
    {
      // "machine" alone means the Desktop agent, while "machine,type" chooses the agent kind. A
      // key with more than one comma returns false without contacting the server.
      String[] results = agent.Split(new Char[] { ',' });
      if (results.Length == 1)
        return InstallAgent(agent);
      else if (results.Length == 2)
        return InstallAgent(results[0], (AgentType)Convert.ToInt32(results[1]));
      return false;
    }
    /// <summary>
    /// Instantly installs the agent on the given machines. 
    /// </summary>
    /// <param name="agents">
    /// Array of machines keyname
    ///</param>
    /// <returns>
    /// Returns a TaskAsync that you have to use to see if the task is complete.
    /// </returns>
    public TaskAsync InstallAnyAgentAsync(String[] agents)
    {
      bool bIsOldVersion = ServerCommandSetVersion.Major < 8;
      if (bIsOldVersion) throw new UserException("Asynchronous operations are not supported in UserLock services older than 8 version.");
      
      String toInstallAnyAgent = "DEPLOYASYNC \"" + agents.Length + "\"";

      foreach (String agent in agents)
      {
        String[] agentInfo = agent.Split(new Char[] { ',' });
        // Keys without a type get the Desktop agent type. As with the session commands, a key with
        // extra commas is dropped while the count keeps it.
        if (agentInfo.Length == 1)
          toInstallAnyAgent += " \"" + agent + "," + ((int)AgentType.Desktop) + "\"";
        else if (agentInfo.Length == 2)
          toInstallAnyAgent += " \"" + agent + "\"";
      }

      return new TaskAsync(_Connection.GetString(toInstallAnyAgent), TaskAsync.TaskAsyncType.MachineTask);
    }

    /// <summary>
    /// Instantly uninstalls the agent from the given machine.
    /// </summary>
    /// <param name="agent">
    /// MachineState.KeyName
    ///</param>
    /// <returns>
    /// Returns true if agent was uninstalled, return false otherwise
    /// </returns>
    public bool UninstallAnyAgent(string agent)
    {
      String[] results = agent.Split(new Char[] { ',' });
      if (results.Length == 1)
        return UninstallAgent(agent);
      else if (results.Length == 2)
        return UninstallAgent(results[0], (AgentType)Convert.ToInt32(results[1]));
      return false;
    }
    /// <summary>
    /// Instantly uninstalls the agent from the given machines. 
    /// </summary>
    /// <param name="agents">
    /// Array of machines keyname
    ///</param>
    /// <returns>
    /// Returns a TaskAsync that you have to use to see if the task is complete.
    /// </returns>
    public TaskAsync UninstallAnyAgentAsync(String[] agents)
    {
      bool bIsOldVersion = ServerCommandSetVersion.Major < 8;
      if (bIsOldVersion) throw new UserException("Asynchronous operations are not supported in UserLock services older than 8 version.");
      
      String toUninstallAnyAgent = "UNDEPLOYASYNC \"" + agents.Length + "\"";

      foreach (String agent in agents)
      {
        String[] agentInfo = agent.Split(new Char[] { ',' });
        if (agentInfo.Length == 1)
          toUninstallAnyAgent += " \"" + agent + "," + ((int)AgentType.Desktop) + "\"";
        else if (agentInfo.Length == 2)
          toUninstallAnyAgent += " \"" + agent + "\"";
      }

      return new TaskAsync(_Connection.GetString(toUninstallAnyAgent), TaskAsync.TaskAsyncType.MachineTask);
    }

    private bool InstallAgent(string machineName, AgentType agentType)
    {
      switch (agentType)
      {
        case AgentType.Desktop:
          return InstallAgent(machineName);
        case AgentType.RRAS:
          return InstallRrasAgent(machineName);
        case AgentType.IAS:
          return InstallIasAgent(machineName);
        case AgentType.IIS:
          return InstallIisAgent(machineName);
      }
      return false;
    }
    public bool InstallAgent(MachineState machineState)
    {
        String s = machineState.MachineName;
        AgentType at = machineState.AgentType;
      return InstallAgent(s, at);
    }
    public TaskAsync InstallAgentAsync(List<MachineState> machineStates)
    {
      String[] machinesIds = new String[machineStates.Count];
      for (int i = 0; i < machinesIds.Length; i++)
        machinesIds[i] = machineStates[i].KeyName;
      return InstallAnyAgentAsync(machinesIds);
    }


    public bool InstallAgent(string computer)
    {
      return _Connection.ExecuteNoData(string.Format("DEPLOY \"{0}\"", computer));
    }
    public bool InstallRrasAgent(string computer)
    {
      return _Connection.ExecuteNoData(string.Format("RRASDEPLOY \"{0}\"", computer));
    }
    public bool InstallIasAgent(string computer)
    {
      return _Connection.ExecuteNoData(string.Format("IASDEPLOY \"{0}\"", computer));
    }
    public bool InstallIisAgent(string computer)
    {
        return _Connection.ExecuteNoData(string.Format("IISDEPLOY \"{0}\"", computer));
    }
    /**
      * UninstallAgent
      *
      * Uninstall the agent from the specified computer
      *
      * The machine parameter can be taken from MachineState.KeyName
      *
      * This is an asynchronous operation. Use AgentDistribution and check
      * MachineState.LastAgentStatus
      *
      **/
    private bool UninstallAgent(string machineName, AgentType agentType)
    {
      switch (agentType)
      {
        case AgentType.Desktop:
          return UninstallAgent(machineName);
        case AgentType.RRAS:
          return UninstallRrasAgent(machineName);
        case AgentType.IAS:
          return UninstallIasAgent(machineName);
        case AgentType.IIS:
          return UninstallIisAgent(machineName);
      }
      return false;
    }
    public bool UninstallAgent(MachineState machineState)
    {
      return UninstallAgent(machineState.MachineName, machineState.AgentType);
    }
    public TaskAsync UninstallAgentAsync(List<MachineState> machineStates)
    {
      String[] machinesIds = new String[machineStates.Count];
      for (int i = 0; i < machinesIds.Length; i++)
        machinesIds[i] = machineStates[i].KeyName;
      return UninstallAnyAgentAsync(machinesIds);
    }
    public bool UninstallAgent(string computer)
    {
      return _Connection.ExecuteNoData(string.Format("UNDEPLOY \"{0}\"", computer));
    }
    public bool UninstallRrasAgent(string computer)
    {
      return _Connection.ExecuteNoData(string.Format("RRASUNDEPLOY \"{0}\"", computer));
    }
    public bool UninstallIasAgent(string computer)
    {
      return _Connection.ExecuteNoData(string.Format("IASUNDEPLOY \"{0}\"", computer));
    }
    public bool UninstallIisAgent(string computer)
    {
        return _Connection.ExecuteNoData(string.Format("IISUNDEPLOY \"{0}\"", computer));
    }

    /**
      * Reboot
      *
      * Execute a reboot in the specified computer
      *
      * The machine parameter can be taken from MachineState.KeyName
      *
      **/
    public bool Reboot(string computer)
    {
      // Only the part before the first comma is used, so both machine names and "machine,type"
      // keys are accepted.
      String[] results = computer.Split(new Char[] {','});
      return _Connection.ExecuteNoData(string.Format("REBOOT \"{0}\"", results[0]));
    }
    /// <summary>
    /// Instantly reboots the specified machines 
    /// </summary>
    /// <param name="computers">
    /// Array of machines keyname
    ///</param>
    /// <returns>
    /// Returns a TaskAsync that you have to use to see if the task is complete.
    /// </returns>
    public TaskAsync RebootAsync(String[] computers)
    {
      bool bIsOldVersion = ServerCommandSetVersion.Major < 8;
      if (bIsOldVersion) throw new UserException("Asynchronous operations are not supported in UserLock services older than 8 version.");
      
      String toRebootComputers = "REBOOTASYNC \"" + computers.Length + "\"";

      foreach (String computer in computers)
      {
        String[] computerInfo = computer.Split(new Char[] { ',' });
        toRebootComputers += " \"" + computerInfo[0] + "\"";
      }

      return new TaskAsync(_Connection.GetString(toRebootComputers), TaskAsync.TaskAsyncType.MachineTask);
    }
    public bool Reboot(MachineState machineState)
    {
      return Reboot(machineState.MachineName);
    }
    public TaskAsync RebootAsync(List<MachineState> machineStates)
    {
      String[] machinesIds = new String[machineStates.Count];
      for (int i = 0; i < machinesIds.Length; i++)
        machinesIds[i] = machineStates[i].MachineName;
      return RebootAsync(machinesIds);
    }

    /**
      * WakeUp
      *
      * Execute a Wake Up to the specified computer
      *
      * The machine parameter can be taken from MachineState.KeyName
      *
      **/
    public bool WakeUp(string computer)
    {
      bool bIsOldVersion = ServerCommandSetVersion.Major < 8;
      if (bIsOldVersion) throw new UserException("WakeUp is not supported in UserLock services older than 8 version.");

      String[] results = computer.Split(new Char[] { ',' });
      return _Connection.ExecuteNoData(string.Format("WAKEUP \"{0}\"", results[0]));
    }
    /// <summary>
    /// Instantly wakes up the specified machines 
    /// </summary>
    /// <param name="computers">
    /// Array of machines keyname
    ///</param>
    /// <returns>
    /// Returns a TaskAsync that you have to use to see if the task is complete.
    /// </returns>
    public TaskAsync WakeUpAsync(String[] computers)
    {
      bool bIsOldVersion = ServerCommandSetVersion.Major < 8;
      if (bIsOldVersion) throw new UserException("Asynchronous operations are not supported in UserLock services older than 8 version.");
      
      String toWakeUpComputers = "WAKEUPASYNC \"" + computers.Length + "\"";

      foreach (String computer in computers)
      {
        String[] computerInfo = computer.Split(new Char[] { ',' });
        toWakeUpComputers += " \"" + computerInfo[0] + "\"";
      }
      return new TaskAsync(_Connection.GetString(toWakeUpComputers), TaskAsync.TaskAsyncType.MachineTask);
    }
    public bool WakeUp(MachineState machineState)
    {
      return WakeUp(machineState.MachineName);
    }
    public TaskAsync WakeUpAsync(List<MachineState> machineStates)
    {
      String[] machinesIds = new String[machineStates.Count];
      for (int i = 0; i < machinesIds.Length; i++)
        machinesIds[i] = machineStates[i].MachineName;
      return WakeUpAsync(machinesIds);
    }

    /**
      * Shutdown
      *
      * Execute a shutdown in the specified computer
      *
      * The machine parameter can be taken from MachineState.KeyName
      *
      **/
    public bool Shutdown(string computer)
    { 
      return Shutdown(computer, ExecutionMode.Default, NotifyMode.Default, double.NaN, ForceMode.Default, string.Empty);
    }
    /// <summary>
    /// Instantly shutdowns the specified machines 
    /// </summary>
    /// <param name="computers">
    /// Array of machines keyname
    ///</param>
    /// <returns>
    /// Returns a TaskAsync that you have to use to see if the task is complete.
    /// </returns>
    public TaskAsync ShutdownAsync(String[] computers)
    {
      return ShutdownAsync(computers, ExecutionMode.Default, NotifyMode.Default, double.NaN, ForceMode.Default, string.Empty);
    }

     public bool Shutdown(string computer, ExecutionMode executionMode, ForceMode forceMode, string message)
    {
      return Shutdown(computer, executionMode, NotifyMode.Default, double.NaN, forceMode, message);
    }
     public TaskAsync ShutdownAsync(String[] computers, ExecutionMode executionMode, ForceMode forceMode, string message)
     {
       return ShutdownAsync(computers, executionMode, NotifyMode.Default, double.NaN, forceMode, message);
     }

     public bool Shutdown(string computer, double timeOut, string message)
     {
       return Shutdown(computer, ExecutionMode.Default, NotifyMode.Default, timeOut, ForceMode.Default, message);
     }
     public TaskAsync ShutdownAsync(String[] computers, double timeOut, string message)
     {
       return ShutdownAsync(computers, ExecutionMode.Default, NotifyMode.Default, timeOut, ForceMode.Default, message);
     }

    public bool Shutdown(string computer, ExecutionMode executionMode, NotifyMode notifyMode, double timeOut, ForceMode forceMode, string message)
    {
      String[] results = computer.Split(new Char[] { ',' });
      // Argument order on the wire is machine, timeout, notify, execution, force, message. Default
      // enum values and a NaN timeout are sent as "", which leaves them to the server.
      // timeOut.ToString() uses the current culture. Double quotes in the message become spaces,
      // so it stays a single quoted argument.
      return _Connection.ExecuteNoData(string.Format("SHUTDOWN \"{0}\" \"{1}\" \"{2}\" \"{3}\" \"{4}\" \"{5}\"", results[0], double.IsNaN(timeOut) ? string.Empty : timeOut.ToString(), notifyMode == NotifyMode.Default ? string.Empty : ((int)notifyMode).ToString(), executionMode == ExecutionMode.Default ? string.Empty : ((int)executionMode).ToString(), forceMode == ForceMode.Default ? string.Empty : ((int)forceMode).ToString(), message.Replace('"', ' ')));
    }
    /// <summary>
    /// Instantly shutdowns the specified machines 
    /// </summary>
    /// <param name="computers">
    /// Array of machines keyname
    ///</param>
    /// <param name="executionMode">
    /// execution mode.
    ///</param>
    /// <param name="notifyMode">
    /// notification mode.
    ///</param>
    /// <param name="timeOut">
    /// a time out
    ///</param>
    /// <param name="forceMode">
    /// Force mode.
    ///</param>
    /// <param name="message">
    /// A message.
    ///</param>
    /// <returns>
    /// Returns a TaskAsync that you have to use to see if the task is complete.
    /// </returns>
    public TaskAsync ShutdownAsync(String[] computers, ExecutionMode executionMode, NotifyMode notifyMode, double timeOut, ForceMode forceMode, string message)
    {
      bool bIsOldVersion = ServerCommandSetVersion.Major < 8;
      if (bIsOldVersion) throw new UserException("Asynchronous operations are not supported in UserLock services older than 8 version.");

      String toShutdownComputers = "SHUTDOWNASYNC \"" + computers.Length + "\"";

      foreach (String computer in computers)
      {
        String[] computerInfo = computer.Split(new Char[] { ',' });
        toShutdownComputers += " \"" + computerInfo[0] + "\"";
      }
      // Shared options come after all machine names, in the same order and format as in the
      // single-machine SHUTDOWN.
      toShutdownComputers += " \"" + (double.IsNaN(timeOut) ? string.Empty : timeOut.ToString()) + "\"";
      toShutdownComputers += " \"" + (notifyMode == NotifyMode.Default ? string.Empty : ((int)notifyMode).ToString()) + "\"";
      toShutdownComputers += " \"" + (executionMode == ExecutionMode.Default ? string.Empty : ((int)executionMode).ToString()) + "\"";
      toShutdownComputers += " \"" + (forceMode == ForceMode.Default ? string.Empty : ((int)forceMode).ToString()) + "\"";
      toShutdownComputers += " \"" + message.Replace('"', ' ') + "\"";
      return new TaskAsync(_Connection.GetString(toShutdownComputers), TaskAsync.TaskAsyncType.MachineTask);
    }
    
    public bool Shutdown(MachineState machineState)
    {
      return Shutdown(machineState.MachineName);
    }
    public TaskAsync ShutdownAsync(List<MachineState> machineStates)
    {
      String[] machinesIds = new String[machineStates.Count];
      for (int i = 0; i < machinesIds.Length; i++)
        machinesIds[i] = machineStates[i].MachineName;
      return ShutdownAsync(machinesIds);
    }
    public TaskAsync ShutdownAsync(List<MachineState> machineStates, ExecutionMode executionMode, NotifyMode notifyMode, double timeOut, ForceMode forceMode, string message)
    {
      String[] machinesIds = new String[machineStates.Count];
      for (int i = 0; i < machinesIds.Length; i++)
        machinesIds[i] = machineStates[i].MachineName;
      return ShutdownAsync(machinesIds, executionMode, notifyMode, timeOut, forceMode, message);
    }

    
    public string GetEnforceSync()
    {
        string cmd = "SYNC NOW";
        string strOut = String.Empty;
        strOut = Connection.Execute(cmd);
        return strOut;
    }

    public string GetEnforceSessionSync()
    {
      bool bIsOldVersion = ServerCommandSetVersion.Major < 8;
      if (bIsOldVersion) throw new UserException("Session synchronization is not supported in UserLock services older than 8 version.");

      string cmd = "SYNCSESSIONS";
      string strOut = String.Empty;
      strOut = Connection.Execute(cmd);
      return strOut;
    }
    public bool CreateTable()
    {
      return Connection.ExecuteNoData("LOGS CREATETABLE");
    }
    public bool CreateTimeIndex()
    {
      return Connection.ExecuteNoData("LOGS CREATETIMEINDEX");
    }
    public bool DeleteTimeIndex()
    {
      return Connection.ExecuteNoData("LOGS DELETETIMEINDEX");
    }
    public bool ExecuteSqlCommand(string command)
    {
      return Connection.ExecuteNoData(string.Format("LOGS EXECUTE \"{0}\"", command));
    }
    public bool CompactDatabase()
    {
      return Connection.ExecuteNoData("LOGS COMPACTDATABASE");
    }
    public bool CleanOldLogons(int days)
    {
      // Example: 30 gives the moment 30 days before now, including the time of day, not midnight.
      return CleanOldLogons(DateTime.Now.AddDays(-Convert.ToDouble(days)));
    }
    public bool CleanOldLogons(DateTime limitDate)
    {
      // The OADate is formatted with the invariant culture, so the decimal separator is always '.'.
      return Connection.ExecuteNoData(string.Format("LOGS CLEAN_OLD_LOGONS {0}", limitDate.ToOADate().ToString(CultureInfo.InvariantCulture)));
    }
    public bool CleanAllLogons()
    {
      return ExecuteSqlCommand("DELETE FROM UserLogonEvents");
    }

    public void UnblockAUser(String accountName)
    {
     if (!string.IsNullOrEmpty(accountName))
      {
        List<ProtectedAccount> lpa = this.ProtectedAccounts.FindAll(p => p.AccountName == accountName);

        foreach (ProtectedAccount pa in lpa)
        {
          pa.IsLockedByUserlock = false;
          pa.SetInfo(ProtectedAccountBase.AccountPropertyList.CFG_PROP_PA_PROPERTY_BLOCKEDBY_USERLOCK);
        }
      }
    }
    /// <summary>
    /// Blocks every protected account with this AccountName. If no permanent account exists, one is
    /// created when createPermanentPA is set. Without one, only temporary accounts that have
    /// already started are changed. The sessions are logged off when asked, or when the server's
    /// LogoffExceedingSessions property is on.
    /// </summary>
    public void BlockAUser(String accountName, bool createPermanentPA, String message, bool closeAllSessions)
    {
      List<ProtectedAccount> lpaToAlterish = new List<ProtectedAccount>();
      ProtectedAccountTemporary temporaryPa = null;
     
      if (!string.IsNullOrEmpty(accountName))
      {
        List<ProtectedAccount> lpaNormal = this.ProtectedAccounts.FindAll(p => p.AccountName == accountName && p.IsTemporary == false);
        bool existsNormalPA = lpaNormal != null && lpaNormal.Count > 0;

        if(!existsNormalPA)
          if (createPermanentPA)
            this.AddProtectedAccount(accountName, ProtectedAccountType.User);

        // Checked after the optional creation, but used only when no permanent account exists and
        // none was requested.
        bool existsTemporaryPa = ExistingActiveTemporaryProtectedAccount(accountName);

        List<ProtectedAccount> lpa = this.ProtectedAccounts.FindAll(p => p.AccountName == accountName);

        if (existsNormalPA || createPermanentPA)
          lpaToAlterish = lpa;
        else if (existsTemporaryPa)
        {
          foreach (ProtectedAccount pa in lpa)
          {
            // This branch is reached only when no permanent account has the name, so every match
            // is temporary and the cast holds. The two conditions together reduce to StartDate <=
            // now, so accounts that have already ended are blocked as well.
            temporaryPa = (ProtectedAccountTemporary)pa;
            if ((temporaryPa.StartDate <= DateTime.Now && temporaryPa.EndDate >= DateTime.Now) || (temporaryPa.StartDate <= DateTime.Now && temporaryPa.EndDate < DateTime.Now))
              lpaToAlterish.Add(pa);
          }
        }
        
        foreach (ProtectedAccount pa in lpaToAlterish)
        {
          pa.IsLockedByUserlock = true;
          // A blank message keeps any message already set, rather than clearing it.
          if (!string.IsNullOrWhiteSpace(message))
            pa.LockedByUserlockMsg = message;
          // Only the blocked flag and message property group is written to the server.
          pa.SetInfo(ProtectedAccountBase.AccountPropertyList.CFG_PROP_PA_PROPERTY_BLOCKEDBY_USERLOCK);
        }

        if (!closeAllSessions && this.Properties.LogoffExceedingSessions)
          closeAllSessions = true;

        if(closeAllSessions)
          CloseAllSessionAfterBlocking(accountName);
      }
    }
    
    public bool ExistingActiveTemporaryProtectedAccount(String protectedAccountName)
    {
      bool existingActiveTemporaryProtectedAccount = false;
      ProtectedAccountTemporary temporaryPa = null;
      if (!string.IsNullOrEmpty(protectedAccountName))
      {
        List<ProtectedAccount> lpa = this.ProtectedAccounts.FindAll(p => p.AccountName == protectedAccountName && p.IsTemporary);
        foreach (ProtectedAccount pa in lpa)
        {
          temporaryPa = (ProtectedAccountTemporary)pa;
          if (temporaryPa.StartDate <= DateTime.Now && temporaryPa.EndDate >= DateTime.Now)
          {
            existingActiveTemporaryProtectedAccount = true;
            break;
          }
        }
      }

      return existingActiveTemporaryProtectedAccount;
    }

    public void CloseAllSessionAfterBlocking(String protectedAccountName)
    {
      if (!string.IsNullOrWhiteSpace(protectedAccountName))
      {
        int i = 0;
        // Matched on the exact, case-sensitive session Name from the merged view. The logoff is
        // started asynchronously, and its result is not awaited.
        List<ReportedUserSession> lUsList = AllUserSessions.FindAll(us => (us.Name) == protectedAccountName);
        if (lUsList != null && lUsList.Count > 0)
        {
          String[] sessions = new String[lUsList.Count];

          foreach (ReportedUserSession us in lUsList)
          {
            sessions[i] = us.SessionUniversalKeyName;
            i++;
          }
          LogoffAsync(sessions);
        }
      }
    }

    /// <summary>
    /// Decodes only the listed escapes, leaving all others as they are. "%25" is decoded last, so
    /// an escaped percent does not start a second decode. Example: "%2529" becomes "%29", not ")".
    /// Input with no '%' is returned unchanged.
    /// </summary>
    public static void UrlDecode(ref String sToDecode)
    {
      if (string.IsNullOrEmpty(sToDecode) || !sToDecode.Contains("%"))
        return;
      
      //ANSI REPLACES!

      sToDecode = sToDecode.Replace("%29", ")");
      sToDecode = sToDecode.Replace("%28", "(");
      sToDecode = sToDecode.Replace("%2F", "/");
      sToDecode = sToDecode.Replace("%3B", ";");
      sToDecode = sToDecode.Replace("%2A", "*");
      sToDecode = sToDecode.Replace("%5C", "\\"); 
      sToDecode = sToDecode.Replace("%3A", ":");
      sToDecode = sToDecode.Replace("%25", "%");
      sToDecode = sToDecode.Replace("%2C", ",");
    }

    public static String UrlDecode(String sToDecodeSource)
    {
      String ret = sToDecodeSource;
      UrlDecode(ref ret);
      return ret;
    }

    public override String ToString()
    {
        return this.DisplayName;
    }
    /// <summary>
    /// run dispose() before release if sensitive data where user
    /// </summary>
    public void PrepareForRelease()
    {
      _Properties = null;
      _ProtectedAccounts = null;
      _AgentDistributionProperties = null;
      _Messages = null;

    }

    /// <summary>
    /// Shared by Dispose and the finalizer. The null check makes a second call do nothing.
    /// </summary>
    private void Release()
    {
      if (_Connection != null)
      {
        _Connection.Dispose();
        _Connection = null;
      }
    }

    /// <summary>
    /// Drops the cached server-side objects before closing the connection, and suppresses the
    /// finalizer because Release has already run.
    /// </summary>
    public void Dispose()
    {
      PrepareForRelease();
      Release();
      GC.SuppressFinalize(this);
    }
	  ~UserLockServer()
	  {
      Release();
	  }
  }
}
