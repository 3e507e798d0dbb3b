/*
 * Runs a console diagnostic against one server, given on the command line or "." by default, and
 * writes a text report through Trace. Diagnostics connects, reports machine, license, session and
 * database facts, and compares sessions between the primary and backup servers. On primary servers
 * it also groups the agent distribution. It then starts PowerShell to export protected accounts,
 * server configuration and agent distribution configuration to XML files under the common Logs
 * folder. Main must set up the application name, data folders, log file and console listener
 * before Diagnostics runs, and opens that Logs folder afterwards.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Diagnostics;
using System.Collections.Generic;
using ObtaTia.Base;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.DocumentConfigurations.DatabaseManager;
using ObtaTia.UserLockLibrary;

namespace UserLockDiag
{
    /// <summary>
    /// Entry point and report builder; all state is local to the two static methods, apart from the
    /// static Global and Trace settings made in Main.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Builds the whole report for serverName in a fixed order: system info, connection check,
        /// agent groupings (primary only), license, min/max session counts, session statistics,
        /// database facts and recent errors, primary/backup session comparison, and finally the
        /// PowerShell XML export. A failed connection returns early, so nothing after that point
        /// runs, including the export.
        /// </summary>
        private static void Diagnostics(string serverName)
        {
            // Any exception from any step ends the remaining steps; the catch logs only its
            // message and returns normally, so Main still opens the log folder and reports "Done".
            try
            {
                Trace.WriteLine(string.Format("Initiating diagnostic for the UserLock server {0}", serverName));
                Trace.WriteLine(string.Empty);

                Trace.WriteLine("System information:");
                // OSVersion.ToString() gives the platform and version numbers in one string, for
                // example "Microsoft Windows NT 10.0.19045.0".
                Trace.WriteLine(string.Format("Computer name = {0} Windows version = {1}", Environment.MachineName, Environment.OSVersion.ToString()));

                // The admin executable is looked for beside this tool's own executable; when it is
                // absent the version line is simply left out of the report.
                string UserLockAminFilePath = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "UserLockAdmin.exe");
                if (File.Exists(UserLockAminFilePath))
                {
                    var versionInfo = FileVersionInfo.GetVersionInfo(UserLockAminFilePath);
                    Trace.WriteLine(string.Format("UserLock version = {0}", versionInfo.FileVersion));
                }

                Trace.WriteLine(string.Empty);

                // The using block disposes the connection on every exit path, including the early
                // return below.
                using (var SyncServerA = new UserLockServer(serverName))
                {
                    // ConnectionException is read only when Connected is false, so the message
                    // reported is the one that caused the failed connection.
                    if (!SyncServerA.Connected)
                    {
                        // Returning here leaves the whole method, so neither the later report
                        // sections nor the PowerShell export run for a server that cannot be
                        // reached.
                        Trace.WriteLine(string.Format("Unable to connect to the  server {0}. Error: {1}", serverName, SyncServerA.ConnectionException.Message));
                        return;
                    }

                    Trace.WriteLine(string.Empty);
                    bool adminCredentialsStatus = SyncServerA.AdminCredentialsStatus;
                    Trace.WriteLine(string.Format("Admin credentials status: {0}", adminCredentialsStatus));
                    Trace.WriteLine(string.Empty);
                    // The six agent groupings below are produced only when this server reports
                    // itself as Primary; backup servers go straight to the license section.
                    if (SyncServerA.ServerType == ServerMode.Primary)
                    {
                        Trace.WriteLine("\nClient connections errors");

                        // Counts desktop agents per last connection error reason. GroupBy keeps
                        // keys in the order they are first met, so rows are not sorted: reasons
                        // "A", "B", "A" give "A 2" then "B 1".
                        var clientDiagnostics = from machine in SyncServerA.AgentDistribution
                                                where
                                                    machine.AgentType == AgentType.Desktop
                                                group machine.MachineName by machine.LastConnectionErrorReasonString into g
                                                select new
                                                    {
                                                        LastConnectionErrorReason = g.Key,
                                                        Count = g.Count()
                                                    };

                        foreach (var result in clientDiagnostics)
                        {
                            // {0,-20} left-aligns the key in 20 characters and {1,5} right-aligns
                            // the count in 5; longer keys are not cut, they just push the count to
                            // the right.
                            Trace.WriteLine(string.Format("{0,-20} {1,5}", result.LastConnectionErrorReason, result.Count));
                        }

                        Trace.WriteLine(string.Empty);

                        Trace.WriteLine("Agent activity");

                        // Same counting, keyed by the grouped last-activity value of each desktop
                        // agent; the element and the key are the same value, so only the count
                        // matters.
                        var machineDiagnostics = from machine in SyncServerA.AgentDistribution
                                                 where
                                                     machine.AgentType == AgentType.Desktop
                                                 group machine.LastAgentActivityGrouped by machine.LastAgentActivityGrouped into g
                                                 select new
                                                     {
                                                         LastAgentActivityGrouped = g.Key,
                                                         Count = g.Count()
                                                     };

                        foreach (var result in machineDiagnostics)
                        {
                            Trace.WriteLine(string.Format("{0,-20} {1,5}", result.LastAgentActivityGrouped, result.Count));
                        }

                        Trace.WriteLine(string.Empty);

                        Trace.WriteLine("\nLast check time");

                        // Counts desktop agents per grouped last check time value.
                        var lastCheckDiagnostics = from machine in SyncServerA.AgentDistribution
                                                   where
                                                       machine.AgentType == AgentType.Desktop
                                                   group machine by machine.LastCheckTimeGrouped into g
                                                   select new
                                                       {
                                                           LastCheckTimeGrouped = g.Key,
                                                           Count = g.Count()
                                                       };

                        foreach (var result in lastCheckDiagnostics)
                        {
                            Trace.WriteLine(string.Format("{0,-20} {1,5}", result.LastCheckTimeGrouped, result.Count));
                        }

                        Trace.WriteLine(string.Empty);

                        Trace.WriteLine("Last successful check time");

                        // Counts desktop agents per grouped last successful check value.
                        var lastSuccessCheckDiagnostics = from machine in SyncServerA.AgentDistribution
                                                          where
                                                              machine.AgentType == AgentType.Desktop
                                                          group machine by machine.LastSuccessGrouped into g
                                                          select new
                                                              {
                                                                  LastSuccessGrouped = g.Key,
                                                                  Count = g.Count()
                                                              };

                        foreach (var result in lastSuccessCheckDiagnostics)
                        {
                            Trace.WriteLine(string.Format("{0,-20} {1,5}", result.LastSuccessGrouped, result.Count));
                        }

                        Trace.WriteLine(string.Empty);

                        Trace.WriteLine("Types of installed agents");

                        // Unlike the groupings above, this one is not limited to desktop agents:
                        // every installed agent is counted by its type, and the most common type
                        // is listed first.
                        var agentTypesDiagnostics = from machine in SyncServerA.AgentDistribution
                                                    where
                                                        machine.AgentStatus == AgentStatus.Installed
                                                    group machine.AgentType by machine.AgentType into g
                                                    orderby g.Count() descending
                                                    select new
                                                        {
                                                            AgentTypesGrouped = g.Key,
                                                            Count = g.Count()
                                                        };

                        foreach (var result in agentTypesDiagnostics)
                        {
                            Trace.WriteLine(string.Format("{0,-20} {1,5}", result.AgentTypesGrouped, result.Count));
                        }

                        Trace.WriteLine(string.Empty);

                        Trace.WriteLine("Desktop agent versions");

                        // Desktop agents that are installed, counted per version, largest count
                        // first; for example 40 on one version and 3 on another print in that
                        // order.
                        var agentVersionDiagnostics = from machine in SyncServerA.AgentDistribution
                                                      where
                                                          machine.AgentType == AgentType.Desktop && machine.AgentStatus == AgentStatus.Installed
                                                      group machine.AgentVersion by machine.AgentVersion into g
                                                      orderby g.Count() descending
                                                      select new
                                                          {
                                                              AgentVersionGrouped = g.Key,
                                                              Count = g.Count()
                                                          };

                        foreach (var result in agentVersionDiagnostics)
                        {
                            Trace.WriteLine(string.Format("{0,-20} {1,5}", result.AgentVersionGrouped, result.Count));
                        }
                    }

                    Trace.WriteLine(string.Empty);
                    // Prints sessions in use over the maximum, for example "License 42/100".
                    Trace.WriteLine(string.Format("License {0}/{1}", SyncServerA.TotalSessionCount, SyncServerA.MaxSessionCount));
                    Trace.WriteLine(string.Empty);

                    // A null MinMaxSessionCounts skips the whole table, because every row below
                    // dereferences it.
                    if (SyncServerA.MinMaxSessionCounts == null)
                    {
                        Trace.WriteLine("No min and max session counts for this UserLock server (surely an old version).");
                    }
                    else
                    {
                        #region Min and max session counts

                        Trace.WriteLine("Min and max session counts for this UserLock server:");
                        // Header row: a 6-wide left-aligned label followed by seven 9-wide period
                        // columns.
                        string FormatByTimePeriod = "{0,-6} {1,9} {2,9} {3,9} {4,9} {5,9} {6,9} {7,9}";
                        Trace.WriteLine(string.Format(FormatByTimePeriod, "Type", "Day", "Week", "Month", "Quarter", "Semester", "Year", "UserLock"));
                        // Sub-header and data rows use 15 slots: the label plus a Min of width 3
                        // and a Max of width 5 for each period. 3 + 1 space + 5 = 9, so each pair
                        // sits exactly under its 9-wide period heading.
                        FormatByTimePeriod = "{0,-6} {1,3} {2,5} {3,3} {4,5} {5,3} {6,5} {7,3} {8,5} {9,3} {10,5} {11,3} {12,5} {13,3} {14,5}";
                        Trace.WriteLine(string.Format(FormatByTimePeriod, "", "Min", "Max", "Min", "Max", "Min", "Max", "Min", "Max", "Min", "Max", "Min", "Max", "Min", "Max"));
                        // Each data row passes Min then Max for Day, Week, Month, Quarter,
                        // Semester, Year and SinceUserLockInstallion, in the same order as the
                        // header columns; changing one row's order would misalign only that row.
                        Trace.WriteLine(
                            string.Format(
                                FormatByTimePeriod,
                                "Int",
                                SyncServerA.MinMaxSessionCounts.Interactive.Day.Min, SyncServerA.MinMaxSessionCounts.Interactive.Day.Max,
                                SyncServerA.MinMaxSessionCounts.Interactive.Week.Min, SyncServerA.MinMaxSessionCounts.Interactive.Week.Max,
                                SyncServerA.MinMaxSessionCounts.Interactive.Month.Min, SyncServerA.MinMaxSessionCounts.Interactive.Month.Max,
                                SyncServerA.MinMaxSessionCounts.Interactive.Quarter.Min, SyncServerA.MinMaxSessionCounts.Interactive.Quarter.Max,
                                SyncServerA.MinMaxSessionCounts.Interactive.Semester.Min, SyncServerA.MinMaxSessionCounts.Interactive.Semester.Max,
                                SyncServerA.MinMaxSessionCounts.Interactive.Year.Min, SyncServerA.MinMaxSessionCounts.Interactive.Year.Max,
                                SyncServerA.MinMaxSessionCounts.Interactive.SinceUserLockInstallion.Min, SyncServerA.MinMaxSessionCounts.Interactive.SinceUserLockInstallion.Max)
                        );
                        // Same layout, filled from the WiFiVPN counts.
                        Trace.WriteLine(
                            string.Format(
                                FormatByTimePeriod,
                                "RAS",
                                SyncServerA.MinMaxSessionCounts.WiFiVPN.Day.Min, SyncServerA.MinMaxSessionCounts.WiFiVPN.Day.Max,
                                SyncServerA.MinMaxSessionCounts.WiFiVPN.Week.Min, SyncServerA.MinMaxSessionCounts.WiFiVPN.Week.Max,
                                SyncServerA.MinMaxSessionCounts.WiFiVPN.Month.Min, SyncServerA.MinMaxSessionCounts.WiFiVPN.Month.Max,
                                SyncServerA.MinMaxSessionCounts.WiFiVPN.Quarter.Min, SyncServerA.MinMaxSessionCounts.WiFiVPN.Quarter.Max,
                                SyncServerA.MinMaxSessionCounts.WiFiVPN.Semester.Min, SyncServerA.MinMaxSessionCounts.WiFiVPN.Semester.Max,
                                SyncServerA.MinMaxSessionCounts.WiFiVPN.Year.Min, SyncServerA.MinMaxSessionCounts.WiFiVPN.Year.Max,
                                SyncServerA.MinMaxSessionCounts.WiFiVPN.SinceUserLockInstallion.Min, SyncServerA.MinMaxSessionCounts.WiFiVPN.SinceUserLockInstallion.Max)
                            );
                        // Same layout, filled from the Iis counts.
                        Trace.WriteLine(
                            string.Format(
                                FormatByTimePeriod,
                                "IIS",
                                SyncServerA.MinMaxSessionCounts.Iis.Day.Min, SyncServerA.MinMaxSessionCounts.Iis.Day.Max,
                                SyncServerA.MinMaxSessionCounts.Iis.Week.Min, SyncServerA.MinMaxSessionCounts.Iis.Week.Max,
                                SyncServerA.MinMaxSessionCounts.Iis.Month.Min, SyncServerA.MinMaxSessionCounts.Iis.Month.Max,
                                SyncServerA.MinMaxSessionCounts.Iis.Quarter.Min, SyncServerA.MinMaxSessionCounts.Iis.Quarter.Max,
                                SyncServerA.MinMaxSessionCounts.Iis.Semester.Min, SyncServerA.MinMaxSessionCounts.Iis.Semester.Max,
                                SyncServerA.MinMaxSessionCounts.Iis.Year.Min, SyncServerA.MinMaxSessionCounts.Iis.Year.Max,
                                SyncServerA.MinMaxSessionCounts.Iis.SinceUserLockInstallion.Min, SyncServerA.MinMaxSessionCounts.Iis.SinceUserLockInstallion.Max)
                        );
                        // Same layout, filled from the Total counts.
                        Trace.WriteLine(
                            string.Format(
                                FormatByTimePeriod,
                                "Total",
                                SyncServerA.MinMaxSessionCounts.Total.Day.Min, SyncServerA.MinMaxSessionCounts.Total.Day.Max,
                                SyncServerA.MinMaxSessionCounts.Total.Week.Min, SyncServerA.MinMaxSessionCounts.Total.Week.Max,
                                SyncServerA.MinMaxSessionCounts.Total.Month.Min, SyncServerA.MinMaxSessionCounts.Total.Month.Max,
                                SyncServerA.MinMaxSessionCounts.Total.Quarter.Min, SyncServerA.MinMaxSessionCounts.Total.Quarter.Max,
                                SyncServerA.MinMaxSessionCounts.Total.Semester.Min, SyncServerA.MinMaxSessionCounts.Total.Semester.Max,
                                SyncServerA.MinMaxSessionCounts.Total.Year.Min, SyncServerA.MinMaxSessionCounts.Total.Year.Max,
                                SyncServerA.MinMaxSessionCounts.Total.SinceUserLockInstallion.Min, SyncServerA.MinMaxSessionCounts.Total.SinceUserLockInstallion.Max)
                        );

                        #endregion
                    }

                    Trace.WriteLine(string.Empty);
                    Trace.WriteLine("Session statistics");

                    foreach (var statistic in SyncServerA.SessionStatistics)
                    {
                        // The "0%" custom format multiplies by 100 and rounds to a whole percent,
                        // so a Percent of 0.256 prints as "26%", right-aligned in 10 characters.
                        Trace.WriteLine(string.Format("{0,-20} {1,6} {2,10:0%}", statistic.StatisticName, statistic.Count, statistic.Percent));
                    }

                    Trace.WriteLine(string.Empty);

                    // The connection is opened with the server's own connection string and the
                    // ODBC provider name; conn is disposed at the end of this block, before the
                    // session comparison starts.
                    using (var conn = new DbConnectionEx(SyncServerA.GetConnectionString(), "System.Data.Odbc"))
                    {
                        Trace.WriteLine(string.Format("Database implementation: {0}", conn.DbImplementation));

                        // Stays 0 when no file path can be found, so the report then shows 0 MB
                        // instead of failing.
                        long databaseSize = 0;
                        // The size is measured only for the MsAccess implementation, whose
                        // database is a file whose path can be read out of the connection string;
                        // other implementations get no size line at all.
                        if (conn.DbImplementation == SqlGenerator.DbImplementation.MsAccess)
                        {
                            string databasePath = string.Empty;
                            // The path lives under a different key for each provider: the DBQ
                            // entry for ODBC strings, the Data Source entry for OLE DB strings.
                            if (conn.DatabaseProvider == "System.Data.Odbc")
                            {
                                var con = new OdbcConnectionStringBuilder(SyncServerA.GetConnectionString());
                                // The as-cast yields null rather than throwing when the entry is
                                // not a string; the check below treats null like an empty path.
                                databasePath = con["DBQ"] as string;
                            }
                            else if (conn.DatabaseProvider == "System.Data.OleDb")
                            {
                                var con = new OleDbConnectionStringBuilder(SyncServerA.GetConnectionString());
                                databasePath = con.DataSource;
                            }

                            // Both a missing path and a path to a file that does not exist leave
                            // the size at 0.
                            if (!string.IsNullOrEmpty(databasePath) && File.Exists(databasePath))
                            {
                                databaseSize = new FileInfo(databasePath).Length;
                            }

                            // Bytes are divided twice by 1024 in floating point, so 1,572,864
                            // bytes prints as 1.5 MB.
                            Trace.WriteLine(string.Format("The size of the database is: {0} MB", databaseSize / 1024.0 / 1024.0));
                        }

                        TraceLog.TraceInformation("Getting database information (Make take a while)");
                        // Returns the record count, the oldest and newest event and their span
                        // through out variables for the UserLogonEvents table; the message above
                        // warns that this can be slow.
                        EventCleanerConfigBase.GetDatabaseInformation(conn, "UserLogonEvents", out var numberOfRecords, out var oldestEvent, out var newestevent, out var eventSpan);
                        TraceLog.TraceInformation(
                            string.Format("Database information retrieved\r\nNumber of records: {0} Oldest event: {1} Newest event: {2} Number of days: {3}", numberOfRecords, oldestEvent, newestevent, eventSpan));

                        Trace.WriteLine(string.Empty);
                        Trace.WriteLine("Agent/server communication errors");

                        // Selects error rows whose EventTime is after midnight 30 days before
                        // today; the date literal is written by SqlGenerator in the syntax of the
                        // detected database implementation.
                        var fillDataTable = new FillDataTable(conn, $"SELECT * FROM UserLogonEvents WHERE ErrorId IS NOT NULL AND EventTime > {SqlGenerator.GetSqlTime(DateTime.Today.AddDays(-30), conn.DbImplementation)}");
                        // Projects each row to the four columns the report uses, with the column
                        // types read through Field<T>.
                        var data = from row in fillDataTable.AsEnumerable()
                            select new
                            {
                                   EventTime = row.Field<DateTime>("EventTime"),
                                   ComputerName = row.Field<string>("ComputerName"),
                                   ErrorId = row.Field<string>("ErrorId"),
                                   LastError = row.Field<int>("LastError")
                                };

                        // Rows sharing computer, error id and last error become one line with
                        // their count and first and last times, and lines are sorted newest first.
                        // For example, three errors from one computer with the same ids collapse
                        // into one line with Count 3.
                        var filteredData = from error in data
                                    group error by string.Format("{0} {1} {2}", error.ComputerName, error.ErrorId, error.LastError)
                                    into g
                                    let max = g.FirstOrDefault()
                                    where max != null
                                    select new
                                    {
                                        ComputerName = max.ComputerName,
                                        ErrorId = max.ErrorId,
                                        LastError = max.LastError,
                                        Count = g.Count(),
                                        MinDate = g.Min(f => f.EventTime),
                                        MaxDate = g.Max(f => f.EventTime)
                                    }
                                    into group1
                                    orderby group1.MaxDate descending 
                                    select group1;


                        foreach (var group in filteredData)
                        {
                            // Prints computer, count, error id, last error, then the earliest and
                            // latest event time of the group.
                            Trace.WriteLine(string.Format("{0,-16} {1,5} {2,10} {3,10}  {4,20} {5,20}", group.ComputerName, group.Count, group.ErrorId, group.LastError, group.MinDate, group.MaxDate));
                        }
                    }

                    // Names and session lists start empty or null; the comparison below runs only
                    // if both lists get filled.
                    var primaryServerName = string.Empty;
                    var backupServerName = string.Empty;

                    List<Session> primarySessions = null;
                    List<Session> backupSessions = null;

                    // On a backup server its own sessions are the backup side, and the primary is
                    // reached through the SyncServer property.
                    if (SyncServerA.ServerType == ServerMode.Backup)
                    {
                        backupSessions = SyncServerA.AllSessions;
                        backupServerName = SyncServerA.DisplayName;

                        using (var syncServerPrimary = new UserLockServer(SyncServerA.Properties.SyncServer))
                        {
                            if (syncServerPrimary.Connected)
                            {
                                // Sessions are compared only when both servers report the same
                                // command set version; otherwise a message is written and the
                                // primary list stays null.
                                if (SyncServerA.ServerCommandSetVersion == syncServerPrimary.ServerCommandSetVersion)
                                {
                                    primaryServerName = syncServerPrimary.DisplayName;
                                    primarySessions = syncServerPrimary.AllSessions;
                                }
                                else
                                {
                                    Trace.WriteLine("The primary server and the backup server don't run the same version of UserLock! Discarding session state synchronization diagnostic.");
                                }
                            }
                            else
                            {
                                // A failed connection to the partner server is reported but does
                                // not stop the tool; the comparison is simply skipped.
                                Trace.WriteLine(string.Format("Unable to connect to the primary server {0}. Error: {1}", SyncServerA.Properties.SyncServer, syncServerPrimary.ConnectionException.Message));
                            }
                        }
                    }
                    else if (SyncServerA.ServerType == ServerMode.Primary)
                    {
                        primaryServerName = SyncServerA.DisplayName;
                        primarySessions = SyncServerA.AllSessions;
                        using (var syncServerBackup = new UserLockServer(SyncServerA.BackupServer))
                        {
                            if (syncServerBackup.Connected)
                            {
                                if (SyncServerA.ServerCommandSetVersion == syncServerBackup.ServerCommandSetVersion)
                                {
                                    backupServerName = syncServerBackup.DisplayName;
                                    backupSessions = syncServerBackup.AllSessions;
                                }
                                else
                                {
                                    Trace.WriteLine("The primary server and the backup server don't run the same version of UserLock! Discarding session state synchronization diagnostic.");
                                }
                            }
                            else
                            {
                                Trace.WriteLine(string.Format("Unable to connect to the backup server {0}. Error: {1}", SyncServerA.BackupServer, syncServerBackup.ConnectionException.Message));
                            }
                        }
                    }

                    // Comparison needs both lists; either one missing from the branches above
                    // leaves this section out of the report.
                    if (primarySessions != null && backupSessions != null)
                    {
                        Trace.WriteLine(string.Empty);
                        Trace.WriteLine(string.Format("Session synchronization status between {0} and {1}", primaryServerName, backupServerName));

                        // Backup sessions whose UniversalKeyName has no match on the primary. The
                        // Any inside the filter compares each backup session with every primary
                        // session, so 500 and 400 sessions cost up to 200,000 comparisons.
                        var sessionsNotOnPrimaryServer = from backupSession in backupSessions
                            where !primarySessions.Any(primarySession => primarySession.UniversalKeyName == backupSession.UniversalKeyName)
                            select backupSession;

                        // Mirror of the query above: primary sessions with no key match on the
                        // backup.
                        var sessionsNotOnBackupServer = from remoteSession in primarySessions
                            where !backupSessions.Any(localSession => remoteSession.UniversalKeyName == localSession.UniversalKeyName)
                            select remoteSession;

                        // Pairs sessions with the same UniversalKeyName; should a key occur more
                        // than once on a side, each combination becomes its own pair.
                        var sessionsOnBothServers = from backupSession in backupSessions
                            join primarySession in primarySessions on backupSession.UniversalKeyName equals primarySession.UniversalKeyName
                            select new
                                       {
                                           BackupSession = backupSession,
                                           PrimarySession = primarySession
                                       };


                        // These queries are deferred, so Count() and the foreach each run the
                        // query again.
                        Trace.WriteLine(string.Format("Sessions missing on the primary server: {0}", sessionsNotOnPrimaryServer.Count()));
                        foreach (var session in sessionsNotOnPrimaryServer)
                        {
                            Trace.WriteLine(string.Format(
                                "{0} {1} {2} {3} {4} {5}", 
                                session.UniversalKeyName,
                                session.ClientName,
                                session.ClientIp,
                                session.UserName,
                                session.LogonDate,
                                session.LastActivity));
                        }

                        Trace.WriteLine(string.Format("Sessions missing on the backup server: {0}", sessionsNotOnBackupServer.Count()));
                        foreach (var session in sessionsNotOnBackupServer)
                        {
                            Trace.WriteLine(string.Format(
                                "{0} {1} {2} {3} {4} {5}",
                                session.UniversalKeyName,
                                session.ClientName,
                                session.ClientIp,
                                session.UserName,
                                session.LogonDate,
                                session.LastActivity));
                        }

                        Trace.WriteLine(string.Format("Sessions on both servers: {0}", sessionsOnBothServers.Count()));
                        foreach (var session in sessionsOnBothServers)
                        {
                            // Difference between the two last activity times, primary minus
                            // backup; its sign does not matter to the check below.
                            var ticksDiff = session.PrimarySession.LastActivity - session.BackupSession.LastActivity;

                            // A gap of more than one second either way counts as out of sync: 0.8
                            // s passes, 1.2 s or -1.2 s is reported. The else-if chain reports
                            // only the first differing field per session, so a session with both a
                            // time gap and another name shows only the time gap.
                            if (ticksDiff > new TimeSpan(0, 0, 1) || ticksDiff < new TimeSpan(0, 0, -1))
                            {
                                Trace.WriteLine(string.Format("Session {0} is out of sync! Backup: {1} Primary: {2}", session.BackupSession.UniversalKeyName, session.BackupSession.LastActivity, session.PrimarySession.LastActivity));
                            }
                            else if (session.PrimarySession.ClientName != session.BackupSession.ClientName)
                            {
                                Trace.WriteLine(string.Format("Session {0} has an out of sync ClientName! Backup: {1} Primary: {2}", session.BackupSession.UniversalKeyName, session.BackupSession.ClientName, session.PrimarySession.ClientName));
                            }
                            else if (session.PrimarySession.ClientIp != session.BackupSession.ClientIp)
                            {
                                Trace.WriteLine(string.Format("Session {0} has an out of sync ClientIp! Backup: {1} Primary: {2}", session.BackupSession.UniversalKeyName, session.BackupSession.ClientIp, session.PrimarySession.ClientIp));
                            }
                            else if (session.PrimarySession.UserName != session.BackupSession.UserName)
                            {
                                Trace.WriteLine(string.Format("Session {0} has an out of sync UserName! Backup: {1} Primary: {2}", session.BackupSession.UniversalKeyName, session.BackupSession.UserName, session.PrimarySession.UserName));
                            }
                            else if (session.PrimarySession is InteractiveSession)
                            {
                                var primarySession = (InteractiveSession)session.PrimarySession;
                                // The backup session is cast as well, as it was paired with the
                                // primary one by the same key.
                                var backupSession = (InteractiveSession)session.BackupSession;

                                if (primarySession.SubSessionId != backupSession.SubSessionId)
                                {
                                    Trace.WriteLine(string.Format("Session {0} has an out of sync SubSessionId! Backup: {1} Primary: {2}", backupSession.UniversalKeyName, backupSession.SubSessionId, primarySession.SubSessionId));
                                }
                                else if (primarySession.IsLockedOrDisconnected != backupSession.IsLockedOrDisconnected)
                                {
                                    Trace.WriteLine(string.Format("Session {0} has an out of sync locked state! Backup: {1} Primary: {2}", backupSession.UniversalKeyName, backupSession.IsLockedOrDisconnected, primarySession.IsLockedOrDisconnected));
                                }
                            }
                        }
                    }
                }

                // This export step runs after the server connection above has been disposed, and
                // only if that connection succeeded.
                var info = new ProcessStartInfo("powershell.exe");
                // Two layouts are accepted: a single DLL beside the executable, which wins if
                // present, or a module folder containing the DLL.
                string modulePath = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "Modules\\UserLockPowerShell");
                string mergedModulePath = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "UserLockPowerShell.dll");
                if (File.Exists(mergedModulePath))
                {
                    modulePath = mergedModulePath;
                }
                else if (!File.Exists(Path.Combine(modulePath, "UserLockPowerShell.dll")))
                {
                    // Without the module powershell will take forever to end so we don't start it at all in this case
                    return;
                }

                // Only host name characters may reach the command line
                string safeServerName = new string((serverName ?? string.Empty).Where(ch => char.IsLetterOrDigit(ch) || ch == '.' || ch == '-' || ch == '_' || ch == ':').ToArray());

                // {{ and }} become literal braces in the script and "" becomes a single quote
                // character in the verbatim string. Slot 0 is the module path, 1 the filtered
                // server name, 2 and 3 the failure and success messages, 4 the name shown on
                // failure ("." is replaced by the local machine name), and 5 to 7 the three XML
                // files under the common Logs folder. The script sets the global server name
                // variable before calling Get-UserLockServer, then exports one object set per file
                // with Export-Clixml at depth 1.
                info.Arguments = string.Format(@"-NoProfile -ExecutionPolicy RemoteSigned -Command ""&
{{
    Import-Module '{0}';
    Set-Variable 'UserLockServerName' '{1}' -Scope Global;
    Set-Variable 'UserLockServer' (Get-UserLockServer) -Scope Global;
    if ($UserLockServer.Connected)
    {{
            Write-Host ""{3} $UserLockServer.DisplayName""
    }}
    else
    {{
        Write-Host ""{2} {4}""
    }};
    Get-UserLockProtectedAccount|Export-Clixml {5} -Depth 1;
    Get-UserLockServerConfiguration|Export-Clixml {6} -Depth 1;
    Get-UserLockAgentDistributionConfiguration|Export-Clixml {7} -Depth 1
}}""", // the -Command quote is closed: Mono splits the command line like a POSIX shell
                    modulePath, 
                    safeServerName, 
                    "Unable to connect to the server", 
                    "Connected to the server", 
                    serverName == "." ? UserLockServer.LocalMachineName : safeServerName,
                    Path.Combine(Global.CommonApplicationDataFolder, @"Logs\ProtectedAccounts.xml"),
                    Path.Combine(Global.CommonApplicationDataFolder, @"Logs\ServerProperties.xml"),
                    Path.Combine(Global.CommonApplicationDataFolder, @"Logs\AgentDistributionProperties.xml"));
                // Strips the line breaks of the verbatim script so it is passed as a single
                // command line argument string.
                info.Arguments = info.Arguments.Replace(Environment.NewLine, string.Empty);
                // The executable is started directly, not through the shell.
                info.UseShellExecute = false;
                // PowerShell runs in the user's profile folder taken from the USERPROFILE
                // variable.
                info.WorkingDirectory = Environment.GetEnvironmentVariable("USERPROFILE");

                using (var proc = new Process())
                {
                    proc.StartInfo = info;
                    proc.Start();
                    // Blocks until PowerShell exits, so the XML files are written before Main
                    // opens the log folder.
                    proc.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                TraceLog.TraceError(ex.Message);
            }
        }

        private static void Main(string[] args)
        {
            // Written straight to the console before the trace setup, so it does not go to the log
            // file.
            Console.WriteLine("UserLock diagnostic tool");
            try
            {
                // The title announces a long run; it is changed to "Done" or "Failed" when the run
                // ends.
                Console.Title = "UserLock diagnostics (may take a while)";
                // Name, folders and log file are set before Diagnostics, which writes its XML
                // output under CommonApplicationDataFolder\Logs, the same folder opened below.
                Global.ApplicationName = "UserLock";
                Global.InitApplicationDataFolder();
                Global.InitCommonApplicationDataFolder(true);
                // The log path is given relative to the data folder, under Logs\Diagnostics.
                Global.InitLogFile(true, @"Logs\Diagnostics", true);
                // Adds the console as a trace listener, so each Trace.WriteLine in Diagnostics is
                // shown on screen as it is written.
                Trace.Listeners.Add(new ConsoleTraceListener());
                // Only the first argument is used; with no argument the server name is ".", which
                // the PowerShell step maps to the local machine name in its failure message.
                Diagnostics(args.Length > 0 ? args[0] : ".");

                // Open log folder
                using (Process logFolderPath = new Process())
                {
                    // Only FileName is set, to a folder path; opening it depends on the process
                    // being started through the shell, which shows the folder in a file window.
                    logFolderPath.StartInfo.FileName = Path.Combine(Global.CommonApplicationDataFolder, "Logs"); // Path of file or folder to be opened
                    // The Process object is disposed right after Start; that does not close the
                    // window it opened.
                    logFolderPath.Start();
                }

                Console.Title = "UserLock diagnostics (Done)";
                // The current color is saved and restored around the highlighted message so later
                // output keeps the user's color.
                ConsoleColor foregroundColorSave = Console.ForegroundColor;
                Console.ForegroundColor = ConsoleColor.Yellow;
                // Tells the user which log and XML files to send in for analysis.
                Console.WriteLine("\nPlease send the files ServiceLog.txt, Diagnostics.txt, ServerProperties.xml, ProtectedAccounts.xml and AgentDistributionProperties.xml to support@helpdesk.example for analyzis if needed.");
                Console.ForegroundColor = foregroundColorSave;
                Console.WriteLine("Press any key to continue");

            }
            catch (Exception ex)
            {
                // Any exception from the setup, the Diagnostics call or opening the folder is
                // shown in full, stack trace included, and the title marks the run as failed.
                Console.Title = "UserLock diagnostics (Failed)";
                Console.WriteLine("\nAn exception occured: {0}\n\nPress any key to continue", ex.ToString());
            }

            // Waits for a key on both the success and the failure path so the console window stays
            // open for reading.
            Console.ReadKey();
        }
    }

}
