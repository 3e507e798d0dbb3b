// Stand-in for the event-database part of the product's server: hands out the ODBC connection string
// of the event database on this machine (env USERLOCK_ODBC, else appSettings "OdbcConnectionString",
// else the local MariaDB), answers the LOGS commands (CREATETABLE creates UserLogonEvents and
// UserStatus with the columns the reports read) and writes the logon/logoff events of the sessions
// the consoles close, through System.Data.Odbc.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Odbc;
using System.Globalization;
using System.Linq;

namespace UserLockServer
{
    /// <summary>
    /// Each operation opens its own ODBC connection from the connection string fixed in the
    /// constructor and disposes it before returning. The password helpers parse that string with
    /// OdbcConnectionStringBuilder under either the Password or PWD key. Logs maps the subcommand
    /// to SQL and always answers with an "OK:" or "KO:" text, turning any exception into "KO:" plus
    /// its message. WriteLogoff runs only when the server setting LOGS is "1" and the
    /// UserLogonEvents table exists. It then inserts the session's logon row unless one already
    /// matches its key, type and logon time, and adds a logoff row whose type is one less (for
    /// example 201 then 200). Times are cut to whole seconds, so the lookup matches rows written
    /// earlier.
    /// </summary>
    class Database
    {
        const string DefaultConnectionString = "Driver={MariaDB Unicode};Server=localhost;Database=userlock;User=userlock;Password=userlock;Option=3;";
        static readonly string[] PasswordKeys = { "Password", "PWD" };

        static readonly string[] Tables = {
            "CREATE TABLE UserLogonEvents (EventTime DATETIME NOT NULL, EventType INT NOT NULL, UserAccount VARCHAR(255), UserDomain VARCHAR(255), " +
            "UserFullName VARCHAR(255), ComputerName VARCHAR(255), ClientName VARCHAR(255), ClientAddress VARCHAR(64), ComputerSession VARCHAR(255), " +
            "SessionId VARCHAR(64), SubSessionId INT, LogonInfo INT, Param1 VARCHAR(255), Param2 VARCHAR(255), Param3 VARCHAR(255), " +
            "Param4 VARCHAR(255), Param5 VARCHAR(255), ErrorId VARCHAR(64), LastError INT)",
            "CREATE TABLE UserStatus (EventTime DATETIME NOT NULL, UserAccount VARCHAR(255), UserFullName VARCHAR(255), UserDomain VARCHAR(255), " +
            "Status INT, OldStatus INT, Triggers INT, OldTriggers INT)" };

        readonly Store _S;
        string _ConnectionString;

        public Database(Store store)
        {
            _S = store;
            _ConnectionString = Environment.GetEnvironmentVariable("USERLOCK_ODBC");
            if (string.IsNullOrEmpty(_ConnectionString))
                _ConnectionString = ConfigurationManager.AppSettings["OdbcConnectionString"];
            if (string.IsNullOrEmpty(_ConnectionString))
                _ConnectionString = DefaultConnectionString;
        }

        public string ConnectionString { get { return _ConnectionString; } }

        public string Password
        {
            get
            {
                var b = new OdbcConnectionStringBuilder(_ConnectionString);
                object v;
                foreach (var k in PasswordKeys)
                    if (b.TryGetValue(k, out v))
                        return Convert.ToString(v);
                return "";
            }
        }

        public string WithoutPassword
        {
            get
            {
                var b = new OdbcConnectionStringBuilder(_ConnectionString);
                foreach (var k in PasswordKeys)
                    if (b.ContainsKey(k))
                        b[k] = "********";
                return b.ConnectionString;
            }
        }

        /// <summary>A string without password keeps the password already known.</summary>
        public void SetConnectionString(string value)
        {
            var password = Password;
            _ConnectionString = value;
            if (Password.Length == 0 && password.Length > 0)
                SetPassword(password);
        }

        public void SetPassword(string password)
        {
            var b = new OdbcConnectionStringBuilder(_ConnectionString);
            var key = PasswordKeys.FirstOrDefault(k => b.ContainsKey(k)) ?? "Password";
            b[key] = password;
            _ConnectionString = b.ConnectionString;
        }

        OdbcConnection Open()
        {
            var c = new OdbcConnection(_ConnectionString);
            c.Open();
            return c;
        }

        static bool Exists(OdbcConnection c, string table)
        {
            try
            {
                using (var cmd = new OdbcCommand("SELECT COUNT(*) FROM " + table + " WHERE 1 = 0", c))
                    cmd.ExecuteScalar();
                return true;
            }
            catch (OdbcException)
            {
                return false;
            }
        }

        static int NonQuery(OdbcConnection c, string sql, params object[] args)
        {
            using (var cmd = new OdbcCommand(sql, c))
            {
                foreach (var a in args)
                    cmd.Parameters.AddWithValue("p" + cmd.Parameters.Count, a ?? DBNull.Value);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>LOGS CREATETABLE | CREATETIMEINDEX | DELETETIMEINDEX | COMPACTDATABASE | EXECUTE "sql" |
        /// CLEAN_OLD_LOGONS oadate | RECONNECTDATABASE.</summary>
        public string Logs(List<string> t, string request)
        {
            var sub = t.Count > 1 ? t[1].ToUpperInvariant() : "";
            try
            {
                switch (sub)
                {
                    case "RECONNECTDATABASE":
                        using (Open())
                            return "OK: Connected to the database";
                    case "CREATETABLE":
                        using (var c = Open())
                        {
                            var created = new List<string>();
                            foreach (var ddl in Tables)
                            {
                                var name = ddl.Split(' ')[2];
                                if (Exists(c, name))
                                    continue;
                                NonQuery(c, ddl);
                                created.Add(name);
                            }
                            return created.Count == 0 ? "OK: The tables UserLogonEvents and UserStatus already exist"
                                : "OK: Table(s) " + string.Join(", ", created) + " created";
                        }
                    case "CREATETIMEINDEX":
                        using (var c = Open())
                            NonQuery(c, "CREATE INDEX IX_UserLogonEvents_EventTime ON UserLogonEvents (EventTime)");
                        return "OK: Index created";
                    case "DELETETIMEINDEX":
                        using (var c = Open())
                            NonQuery(c, "DROP INDEX IX_UserLogonEvents_EventTime ON UserLogonEvents");
                        return "OK: Index deleted";
                    case "COMPACTDATABASE":
                        using (var c = Open())
                        {
                            NonQuery(c, "OPTIMIZE TABLE UserLogonEvents");
                            NonQuery(c, "OPTIMIZE TABLE UserStatus");
                        }
                        return "OK: Database compacted";
                    case "EXECUTE":
                        // The client sends the statement between quotes, unescaped.
                        var sql = request.Substring(request.IndexOf("EXECUTE", StringComparison.OrdinalIgnoreCase) + 7).Trim();
                        if (sql.Length > 1 && sql[0] == '"' && sql[sql.Length - 1] == '"')
                            sql = sql.Substring(1, sql.Length - 2);
                        using (var c = Open())
                            return "OK: " + NonQuery(c, sql) + " row(s) affected";
                    case "CLEAN_OLD_LOGONS":
                        double oa;
                        if (t.Count < 3 || !(double.TryParse(t[2], NumberStyles.Float, CultureInfo.CurrentCulture, out oa) ||
                                             double.TryParse(t[2].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out oa)))
                            return "KO: Invalid date";
                        using (var c = Open())
                            return "OK: " + NonQuery(c, "DELETE FROM UserLogonEvents WHERE EventTime < ?", DateTime.FromOADate(oa)) + " event(s) deleted";
                }
            }
            catch (Exception ex)
            {
                return "KO: " + ex.Message;
            }
            return "KO: Unknown LOGS command";
        }

        /// <summary>Writes the logon event of a session (if not written yet) and its logoff event, when logging is on.</summary>
        public void WriteLogoff(Session s)
        {
            string logs;
            if (!_S.Server.TryGetValue("LOGS", out logs) || logs != "1")
                return;
            int logon = s.Type == Codes.Ras ? 201 : s.Type == Codes.Iis ? 101 : 1;
            try
            {
                using (var c = Open())
                {
                    if (!Exists(c, "UserLogonEvents"))
                        return;
                    using (var cmd = new OdbcCommand("SELECT COUNT(*) FROM UserLogonEvents WHERE ComputerSession = ? AND EventType = ? AND EventTime = ?", c))
                    {
                        cmd.Parameters.AddWithValue("p0", s.Key);
                        cmd.Parameters.AddWithValue("p1", logon);
                        cmd.Parameters.AddWithValue("p2", Seconds(s.Logon));
                        if (Convert.ToInt32(cmd.ExecuteScalar()) == 0)
                            Insert(c, s, logon, s.Logon);
                    }
                    Insert(c, s, logon - 1, DateTime.Now);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Event not written: " + ex.Message);
            }
        }

        static DateTime Seconds(DateTime d)
        {
            return new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, d.Second);
        }

        void Insert(OdbcConnection c, Session s, int type, DateTime when)
        {
            var seconds = ((long)(DateTime.Now - s.Logon).TotalSeconds).ToString(CultureInfo.InvariantCulture);
            NonQuery(c, "INSERT INTO UserLogonEvents (EventTime, EventType, UserAccount, UserDomain, UserFullName, ComputerName, ClientName, " +
                "ClientAddress, ComputerSession, SessionId, SubSessionId, Param1, Param2, Param3, Param4, Param5) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                Seconds(when), type, s.User.Name, s.User.Domain, s.User.FullName,
                s.Computer, s.ClientName, s.ClientIp, s.Key, s.SessionId.ToString(CultureInfo.InvariantCulture), s.SubSessionId,
                s.Type == Codes.Ras ? s.Port : null, s.Type == Codes.Ras ? s.ClientIp : null, s.Type == Codes.Ras ? "0" : null, s.Type == Codes.Ras ? "0" : null,
                s.Type == Codes.Ras && type == 200 ? seconds : null);
        }
    }
}
