/*
 * Seeds and removes the database rows the report tests query. The constructor sets up the
 * application globals, creates the event tables through a server object for the local machine and
 * takes its connection string. It then inserts logon events and a status change for a user whose
 * name is random per instance. Execute and Scalar bind values by position through ODBC, and Insert
 * builds one logon-event row on top of Execute. NewFolder hands out temp folders kept in a static
 * list, which Dispose deletes along with the user's rows.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using ObtaTia.DocumentLibrary;
using ObtaTia.UserLockLibrary;

namespace Security.Tests.ReportsTests
{
    /// <summary>
    /// Events of one test user in the event database of the stand-in server (MariaDB through
    /// ODBC): two interactive sessions, a refused logon, a RAS session and a status change, all in
    /// the last hours. They are deleted again on Dispose.
    /// </summary>
    public sealed class EventRows : IDisposable
    {
        public readonly string ConnectionString;
        /// <summary>
        /// "rpt" plus 8 hex digits of a Guid, for example rpt3f9a0c12, so each fixture instance has
        /// rows of its own.
        /// </summary>
        public readonly string User = "rpt" + Guid.NewGuid().ToString("N").Substring(0, 8);
        public const string Domain = "RPTDOM";
        public const string Computer1 = "RPT-PC1";
        public const string Computer2 = "RPT-PC2";
        public const string RasPort = "VPN7";
        /// <summary>
        /// Truncated to the hour: at 14:37 this is 14:00 today, and every event is placed whole or
        /// half hours before it.
        /// </summary>
        public readonly DateTime Now = DateTime.Now.Date.AddHours(DateTime.Now.Hour);

        public EventRows()
        {
            StandInServer.Ensure();
            Global.ApplicationName = "UserLock";
            Global.InitCulture();
            Global.InitApplicationDataFolder();
            Global.InitCommonApplicationDataFolder(true);
            // As the console's Program does: designed reports do not query on their own.
            ObtaTia.DocumentLibrary.DatabaseHelper.QueryDataSetBase.Manual = true;
            using (var server = new UserLockServer("."))
            {
                // The tables must exist before the connection string is used for the inserts
                // below.
                server.CreateTable();
                ConnectionString = server.GetConnectionString();
            }
            // Rows on RPT-PC1 at -5 and -4 hours and on RPT-PC2 at -3 and -1 hours; the report
            // tests expect both computers in the history and a peak of one.
            Insert(Now.AddHours(-5), 1, Computer1, "101", null, null);
            Insert(Now.AddHours(-4), 0, Computer1, "101", null, null);
            Insert(Now.AddHours(-3), 1, Computer2, "102", null, null);
            Insert(Now.AddHours(-1), 0, Computer2, "102", null, null);
            Insert(Now.AddHours(-2), 4, Computer1, "104", null, null);
            Insert(Now.AddHours(-4), 201, "RAS-SRV", "103", null, null);
            // Only this RAS row carries a port, client address, two sizes and 1800 seconds, which
            // the RAS statistics report shows as 00:30:00.
            Insert(Now.AddHours(-3.5), 200, "RAS-SRV", "103", RasPort, "1800");
            Execute("INSERT INTO UserStatus (EventTime, UserAccount, UserFullName, UserDomain, Status, OldStatus, Triggers, OldTriggers) VALUES (?, ?, ?, ?, ?, ?, ?, ?)",
                Now.AddHours(-2), User, "Report Tester", Domain, 1, 0, 1, 0);
        }

        /// <summary>
        /// ComputerSession joins computer and session id, e.g. RPT-PC1#101; with a null port the
        /// four RAS columns stay null. The user parameter adds rows for another account, which
        /// Dispose does not remove.
        /// </summary>
        internal void Insert(DateTime time, int type, string computer, string sessionId, string port, string seconds, string user = null)
        {
            Execute("INSERT INTO UserLogonEvents (EventTime, EventType, UserAccount, UserDomain, UserFullName, ComputerName, ClientName, ClientAddress, " +
                "ComputerSession, SessionId, SubSessionId, LogonInfo, Param1, Param2, Param3, Param4, Param5) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                time, type, user ?? User, Domain, "Report Tester", computer, "RPT-CLIENT", "10.9.8.7", computer + "#" + sessionId, sessionId, 0, null,
                port, port == null ? null : "192.168.50.7", port == null ? null : "1048576", port == null ? null : "2097152", seconds);
        }

        /// <summary>
        /// Opens its own connection per call. ODBC binds "?" placeholders by position, so the names
        /// p0, p1 and so on only need to differ; null becomes DBNull.Value to store SQL NULL.
        /// Returns the affected row count.
        /// </summary>
        public int Execute(string sql, params object[] args)
        {
            using (var connection = new OdbcConnection(ConnectionString))
            using (var command = new OdbcCommand(sql, connection))
            {
                connection.Open();
                foreach (object arg in args)
                    command.Parameters.AddWithValue("p" + command.Parameters.Count, arg ?? DBNull.Value);
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Binds parameters the same way as Execute and returns the first column of the first row.
        /// </summary>
        public object Scalar(string sql, params object[] args)
        {
            using (var connection = new OdbcConnection(ConnectionString))
            using (var command = new OdbcCommand(sql, connection))
            {
                connection.Open();
                foreach (object arg in args)
                    command.Parameters.AddWithValue("p" + command.Parameters.Count, arg ?? DBNull.Value);
                return command.ExecuteScalar();
            }
        }

        /// <summary>A fresh folder for the generated files.</summary>
        public static string NewFolder()
        {
            // A random 8-hex-digit suffix under the temp path keeps concurrent tests apart.
            string folder = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            lock (Folders)
                Folders.Add(folder);
            return folder;
        }

        /// <summary>
        /// Static, so shared by every fixture instance; the lock guards it because test classes may
        /// run in parallel.
        /// </summary>
        static readonly List<string> Folders = new List<string>();

        public void Dispose()
        {
            lock (Folders)
            {
                // Each folder is deleted recursively with everything generated into it, then the
                // list is emptied.
                foreach (string folder in Folders)
                    Directory.Delete(folder, true);
                Folders.Clear();
            }
            // Matches User exactly, so rows added under other names must be deleted by the test
            // that added them.
            Execute("DELETE FROM UserLogonEvents WHERE UserAccount = ?", User);
            Execute("DELETE FROM UserStatus WHERE UserAccount = ?", User);
        }
    }
}
