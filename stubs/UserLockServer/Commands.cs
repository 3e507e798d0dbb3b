// Stand-in for the command interpreter of the product's server (the Windows service behind the pipe
// "userlock\admin"): parses one text request and answers it the way the client code of 012 reads
// it ("OK: "/"KO: " replies, lists after an "OK:" line, OLE-automation dates, CTime hex dates).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;

namespace UserLockServer
{
    partial class Commands
    {
        readonly Store _S;
        readonly Database _Db;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        const int AllRights = 0xFFF;

        public Commands(Store store)
        {
            _S = store;
            _Db = new Database(store);
            if (string.IsNullOrEmpty(_S.Dacl))
                _S.Dacl = DefaultDacl();
            CountSessions();
        }

        #region replies and arguments

        static string Ok(object value) { return "OK: " + Convert.ToString(value, Inv); }
        static string Ko(string message) { return "KO: " + message; }
        /// <summary>List reply read by UlConnection.GetStringList: line 0 is dropped, then one item a line.</summary>
        static string List(IEnumerable<string> items) { return "OK: " + items.Count() + "\n" + string.Join("\n", items); }
        static string Oa(DateTime d) { return d == DateTime.MinValue ? "0" : d.ToOADate().ToString("R", Inv); }
        /// <summary>CTime (Unix seconds, UTC) in hexadecimal, 0 = never.</summary>
        static string Hex(DateTime d) { return d == DateTime.MinValue ? "0" : ((long)(d.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds).ToString("X", Inv); }
        /// <summary>The escapes UserLockServer.UrlDecode undoes.</summary>
        static string Enc(string s)
        {
            return (s ?? "").Replace("%", "%25").Replace(";", "%3B").Replace(":", "%3A").Replace(",", "%2C").Replace("(", "%28").Replace(")", "%29")
                .Replace("\r", " ").Replace("\n", " ");
        }

        /// <summary>Splits like CommandLineToArgvW: quotes group, backslashes escape quotes, "" is an empty argument.</summary>
        public static List<string> Tokenize(string s)
        {
            var list = new List<string>();
            int i = 0;
            while (true)
            {
                while (i < s.Length && char.IsWhiteSpace(s[i]))
                    i++;
                if (i >= s.Length)
                    break;
                var sb = new StringBuilder();
                bool quoted = false;
                while (i < s.Length && (quoted || !char.IsWhiteSpace(s[i])))
                {
                    if (s[i] == '\\')
                    {
                        int n = 0;
                        while (i < s.Length && s[i] == '\\')
                        {
                            n++;
                            i++;
                        }
                        if (i < s.Length && s[i] == '"')
                        {
                            sb.Append('\\', n / 2);
                            if (n % 2 == 1)
                            {
                                sb.Append('"');
                                i++;
                            }
                        }
                        else
                            sb.Append('\\', n);
                        continue;
                    }
                    if (s[i] == '"')
                        quoted = !quoted;
                    else
                        sb.Append(s[i]);
                    i++;
                }
                list.Add(sb.ToString());
            }
            return list;
        }

        static string Join(List<string> t, int from, int to) { return string.Join(" ", t.Skip(from).Take(Math.Max(0, to - from))).ToUpperInvariant(); }

        static List<string> SplitValue(string prop, string value)
        {
            var name = prop.ToUpperInvariant();
            if (Store.CsvLists.Contains(name))
                return value.Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
            return value.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
        }

        static bool IsList(string prop)
        {
            var name = prop.ToUpperInvariant();
            return Store.LineLists.Contains(name) || Store.CsvLists.Contains(name);
        }

        #endregion

        public string Execute(string request)
        {
            var t = Tokenize(request);
            if (t.Count == 0)
                return Ko("Empty command");
            lock (_S.Sync)
            {
                var reply = Dispatch(t, request);
                CountSessions();
                return reply;
            }
        }

        string Dispatch(List<string> t, string request)
        {
            switch (t[0].ToUpperInvariant())
            {
                case "COMMANDSET": return Ok("1,9.0");
                case "VERSION": return "UserLock server stand-in 9.0.0 on " + _S.MachineName;
                case "SERVERMODE": return Ok(Prop("SERVERMODE", "PRIMARY"));
                case "CHECKRIGHTS": return Ok(CallerRights());
                case "HELO": return Ok(string.Format("HELO {0}, you are connected to {1} as ({2}\\{3})", t.Count > 1 ? t[1] : "", _S.MachineName, _S.Domain, Environment.UserName));
                case "QUIT": return Ok("Bye");
                case "SERVER": return ServerCommand(t);
                case "BACKUPSERVER": return Ok(string.IsNullOrEmpty(Prop("BACKUP_SERVER", "")) ? "0\n" : "1\n" + Prop("BACKUP_SERVER", ""));
                case "GETCONNECTIONSTRING": return Ok(_Db.ConnectionString);
                case "GETCONNECTIONSTRING_WITHOUTPASSWORD": return Ok(_Db.WithoutPassword);
                case "GETDATABASEPASSWORD": return Ok(_Db.Password);
                case "LICENSE": return License(t);
                case "SIMULATESESSION": return Simulate(t);
                case "SMTP": return Smtp(t);
                case "STATISTIC": return Statistic(t.Count > 1 ? t[1].ToUpperInvariant() : "");
                case "REPORTSESSIONS": return ReportSessions(t.Count > 1 ? t[1].ToUpperInvariant() : "");
                case "RASREPORT": return UserReport(Codes.Ras, null);
                case "IISREPORT": return UserReport(Codes.Iis, null);
                case "REPORT": return Report(t);
                case "REPORTMACHINES": return ReportMachines(t);
                case "TIMEQUOTASCOUNTS": return TimeQuotasCounts(t);
                case "DECREASECONSUMEDTIME": return DecreaseConsumedTime(t);
                case "LISTEX": return List(_S.Accounts.Select(ListExLine));
                case "LIST": return "OK: " + _S.Accounts.Count + "\n" + string.Join("\n", _S.Accounts.Select(a => a.Name)) + "\n";
                case "GET": return AccountGet(t, false);
                case "GETEFFECTIVERESTRICTIONS": return AccountGet(t, true);
                case "SET": return AccountSet(t);
                case "ADD": return AccountAdd(t);
                case "DELETE": return AccountDelete(t);
                case "LOGOFF":
                case "LOGOFFIIS":
                case "LOCK":
                case "SENDPOPUP": return SessionAction(t[0].ToUpperInvariant(), t.Count > 1 ? t[1] : "", t.Skip(2).ToList());
                case "RESET": return SessionAction("RESET", t.Count > 2 ? t[2] : "", null);
                case "LOGOFFASYNC":
                case "LOCKASYNC":
                case "RESETASYNC":
                case "SENDPOPUPASYNC":
                case "DEPLOYASYNC":
                case "UNDEPLOYASYNC":
                case "REBOOTASYNC":
                case "WAKEUPASYNC":
                case "SHUTDOWNASYNC": return StartTask(t);
                case "QUERYASYNCSESS":
                case "QUERYASYNCAG": return QueryTask(t);
                case "UNSUBSCRIBEQUERYASYNCSESS":
                case "UNSUBSCRIBEQUERYASYNCAG": return UnsubscribeTask(t);
                case "CANCELASYNCSESS":
                case "CANCELASYNCAG": return CancelTask(t);
                case "DEPLOYER": return DeployerCommand(t);
                case "DEPLOY":
                case "RRASDEPLOY":
                case "IASDEPLOY":
                case "IISDEPLOY":
                case "UNDEPLOY":
                case "RRASUNDEPLOY":
                case "IASUNDEPLOY":
                case "IISUNDEPLOY":
                case "REBOOT":
                case "WAKEUP":
                case "SHUTDOWN": return ComputerAction(t[0].ToUpperInvariant(), t.Count > 1 ? t[1] : "", t.Skip(2).ToList());
                case "TSAGENTCFG": return TsAgentCfg(t);
                case "SYNC": return Sync(t);
                case "SYNCSESSIONS": return Ko("This server has no backup server to synchronize sessions with");
                case "RIGHTS": return Rights(t);
                case "MESSAGE": return Message(t);
                case "LOGS": return _Db.Logs(t, request);
            }
            return Ko("Unknown command " + t[0]);
        }

        #region server properties

        string Prop(string name, string def)
        {
            string v;
            return _S.Server.TryGetValue(name, out v) ? v : def;
        }

        /// <summary>Rights of the caller: the allow masks minus the deny masks of the entries that match him.</summary>
        int CallerRights()
        {
            int allow = 0, deny = 0;
            foreach (CommonAce ace in new RawAcl(FromHex(_S.Dacl), 0))
            {
                var sid = ace.SecurityIdentifier.Value;
                // The caller runs on this machine: he is taken as a member of Administrators, Everyone and Users.
                if (sid != "S-1-5-32-544" && sid != "S-1-1-0" && sid != "S-1-5-11" && sid != "S-1-5-32-545" && sid != CallerSid())
                    continue;
                if (ace.AceQualifier == AceQualifier.AccessAllowed)
                    allow |= ace.AccessMask & AllRights;
                else
                    deny |= ace.AccessMask & AllRights;
            }
            return allow & ~deny;
        }

        string CallerSid()
        {
            var u = _S.FindUser(Environment.UserName);
            return u != null ? u.Sid : "";
        }

        static byte[] FromHex(string hex)
        {
            var b = new byte[hex.Length / 2];
            for (int i = 0; i < b.Length; i++)
                b[i] = byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber);
            return b;
        }

        static string DefaultDacl()
        {
            var dacl = new DiscretionaryAcl(false, false, 2);
            dacl.AddAccess(AccessControlType.Allow, new SecurityIdentifier("S-1-5-32-544"), AllRights, InheritanceFlags.None, PropagationFlags.None);
            var bytes = new byte[dacl.BinaryLength];
            dacl.GetBinaryForm(bytes, 0);
            return string.Concat(bytes.Select(x => x.ToString("x2")));
        }

        string Rights(List<string> t)
        {
            var sub = t.Count > 1 ? t[1].ToUpperInvariant() : "";
            if (sub == "GET")
                return Ok(_S.Dacl);
            if (sub == "SET" && t.Count > 2)
            {
                try
                {
                    new RawAcl(FromHex(t[2]), 0);
                }
                catch (Exception ex)
                {
                    return Ko("Invalid access control list: " + ex.Message);
                }
                _S.Dacl = t[2].ToLowerInvariant();
                return Ok("Permissions saved");
            }
            if (sub == "REAUTHENTICATE_ADMIN")
                return AdminStatus();
            return Ko("Unknown RIGHTS command");
        }

        string AdminStatus()
        {
            var account = Prop("ADMIN_ACCOUNT", "");
            if (account.Length == 0)
                return Ko("No administrator account is configured");
            if (_S.FindUser(account) == null && account != Environment.UserName)
                return Ko("The account " + account + " is unknown");
            return Ok("The administrator account " + Prop("ADMIN_DOMAIN", _S.Domain) + "\\" + account + " is valid");
        }

        /// <summary>SERVER GET/SET name [value]; a few properties are computed from the state.</summary>
        string ServerCommand(List<string> t)
        {
            var sub = t.Count > 1 ? t[1].ToUpperInvariant() : "";
            if (sub == "ADMIN_CREDENTIALS_STATUS")
                return AdminStatus();
            if (sub == "CHECK_CREDENTIALS")
            {
                if (t.Count < 5)
                    return Ko("Missing credentials");
                var known = _S.FindUser(t[2]) != null || t[2] == Environment.UserName;
                var domainOk = t[3].Length == 0 || string.Equals(t[3], _S.Domain, StringComparison.OrdinalIgnoreCase) || t[3] == ".";
                if (!known || !domainOk)
                    return Ko("Unknown user name or bad password");
                return t[4].Length > 0 ? Ok("Credentials are valid") : Ko("Unknown user name or bad password");
            }
            if (sub == "GET" && t.Count > 2)
            {
                var name = Join(t, 2, t.Count);
                switch (name)
                {
                    case "DISPLAYNAME": return Ok(Prop("DISPLAYNAME", _S.MachineName));
                    case "COUNTOFSESSIONS": return Ok(_S.Sessions.Count);
                    case "LICENSE_KEY": return Ok("");
                    case "LICENSE_MAXUSERS": return Ok(0);
                    case "LICENSE_EXPIRATION":
                    case "LICENSE_MAINT_EXP": return Ok(0);
                    case "MIN_MAX_SESSION_COUNTS": return Ok(MinMaxSessionCounts());
                    case "SERVICEVERSION": return Ok("9.0.0");
                    case "LOCATIONMAPCOUNT": return Ok(0);
                    case "PROTECTEDZONE": return Ok(_S.Domain);
                    case "LOGS_CONNECTIONSTRING": return Ok(_Db.WithoutPassword);
                    case "DATABASE_PASSWORD": return Ok(_Db.Password);
                    case "SMTP_PASSWORD":
                    case "ADMIN_PASSWORD": return Ko("Write-only property");
                    case "NOT_COUNTED_COMPUTERS": return List(ListOf(_S.Lists, name));
                    case "CUSTOMSESSIONLIMITS":
                    case "POPUP_NOTIFS":
                    case "EMAIL_NOTIFS": return List(ListOf(_S.Lists, name));
                }
                string v;
                return _S.Server.TryGetValue(name, out v) ? Ok(v) : Ko("Unknown property " + name);
            }
            if (sub == "SET" && t.Count > 3)
            {
                var name = Join(t, 2, t.Count - 1);
                var value = t[t.Count - 1];
                switch (name)
                {
                    case "DISPLAYNAME":
                    case "COUNTOFSESSIONS":
                    case "MIN_MAX_SESSION_COUNTS":
                    case "SERVICEVERSION":
                    case "LOCATIONMAPCOUNT":
                    case "PROTECTEDZONE": return Ko("Read-only property " + name);
                    case "LICENSE_KEY":
                    case "LICENSE_MAXUSERS":
                    case "LICENSE_EXPIRATION":
                    case "LICENSE_MAINT_EXP": return Ko("No licence can be set on this server");
                    case "LOGS_CONNECTIONSTRING": _Db.SetConnectionString(value); return Ok("Saved");
                    case "DATABASE_PASSWORD": _Db.SetPassword(value); return Ok("Saved");
                    case "NOT_COUNTED_COMPUTERS":
                    case "CUSTOMSESSIONLIMITS":
                    case "POPUP_NOTIFS":
                    case "EMAIL_NOTIFS": _S.Lists[name] = SplitValue(name, value); return Ok("Saved");
                }
                if (!_S.Server.ContainsKey(name) && name != "SMTP_PASSWORD" && name != "ADMIN_PASSWORD")
                    return Ko("Unknown property " + name);
                _S.Server[name] = value;
                return Ok("Saved");
            }
            return Ko("Unknown SERVER command");
        }

        static List<string> ListOf(Dictionary<string, List<string>> lists, string name)
        {
            List<string> l;
            return lists.TryGetValue(name, out l) ? l : new List<string>();
        }

        string License(List<string> t)
        {
            var sub = t.Count > 1 ? t[1].ToUpperInvariant() : "GET";
            if (sub == "TEST")
                return "KO: This key is not valid on this server\n1";
            if (sub == "SET")
                return t.Count < 3 || t[2].Length == 0 || t[2].ToUpperInvariant() == "REMOVE" ? Ok("No licence key is installed") : Ko("This key is not valid on this server");
            if (sub == "GET" && t.Count == 2)
                return Ok("");
            return Ok(0);
        }

        /// <summary>Four lines (interactive, Wi-Fi/VPN, IIS, total), each min,max for the day, week, month,
        /// quarter, semester and year in progress and since the installation: the counts seen in each
        /// period, the count in force when it began included (none before the first session seen).</summary>
        string MinMaxSessionCounts()
        {
            var today = DateTime.Today;
            var month = new DateTime(today.Year, today.Month, 1);
            var starts = new[] { today, today.AddDays(-(((int)today.DayOfWeek - (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 7) % 7)),
                month, month.AddMonths(-((today.Month - 1) % 3)), month.AddMonths(-((today.Month - 1) % 6)), month.AddMonths(1 - today.Month), DateTime.MinValue };
            return string.Join("\n", Enumerable.Range(0, 4).Select(i => string.Join(",", starts.Select(start =>
            {
                var before = _Seen.LastOrDefault(x => x.Key <= start).Value;
                var seen = _Seen.Where(x => x.Key > start).Select(x => x.Value[i]).Concat(new[] { before == null ? 0 : before[i] }).ToList();
                return seen.Min() + "," + seen.Max();
            }))));
        }

        /// <summary>The session counts (interactive, Wi-Fi/VPN, IIS, total) each time they changed; the
        /// sessions of the start state from their logon on.</summary>
        readonly List<KeyValuePair<DateTime, int[]>> _Seen = new List<KeyValuePair<DateTime, int[]>>();

        void CountSessions()
        {
            Func<IEnumerable<Session>, int[]> count = ss => new[] { ss.Count(x => (x.Type & Codes.Interactive) != 0), ss.Count(x => x.Type == Codes.Ras),
                ss.Count(x => x.Type == Codes.Iis), ss.Count() };
            if (_Seen.Count == 0)
                foreach (var s in _S.Sessions.OrderBy(x => x.Logon))
                    _Seen.Add(new KeyValuePair<DateTime, int[]>(s.Logon, count(_S.Sessions.Where(x => x.Logon <= s.Logon))));
            var now = count(_S.Sessions);
            if (_Seen.Count == 0 || !_Seen[_Seen.Count - 1].Value.SequenceEqual(now))
                _Seen.Add(new KeyValuePair<DateTime, int[]>(DateTime.Now, now));
        }

        string TsAgentCfg(List<string> t)
        {
            var sub = t.Count > 1 ? t[1].ToUpperInvariant() : "";
            if (sub == "GET")
                return Ok(Prop("TSAGENTCFG", "0"));
            if (sub == "SET" && t.Count > 2)
            {
                int v;
                if (!int.TryParse(t[2], out v))
                    return Ko("Invalid value");
                if (v != -2)
                    _S.Server["TSAGENTCFG"] = v.ToString(Inv);
                return Ok("Saved");
            }
            return Ko("Unknown TSAGENTCFG command");
        }

        string Sync(List<string> t)
        {
            var sub = t.Count > 1 ? t[1].ToUpperInvariant() : "";
            var name = t.Count > 2 ? t[2].ToUpperInvariant() : "";
            switch (sub)
            {
                case "GET":
                    if (name == "SERVER")
                        return Ok(Prop("SYNC_SERVER", ""));
                    return Ok(Prop("SYNC_" + name, "0"));
                case "SET":
                    if (t.Count < 4)
                        return Ko("Missing value");
                    _S.Server["SYNC_" + name] = t[3];
                    return Ok("Saved");
                case "SIZE": return Ok(_S.Sessions.Count);
                case "LAST": return Ok(Oa(DateTime.MinValue));
                case "TEST":
                case "NOW":
                    var partner = Prop("SYNC_SERVER", "");
                    return partner.Length == 0 ? Ko("No synchronization server is configured") : Ko("The server " + partner + " cannot be reached");
            }
            return Ko("Unknown SYNC command");
        }

        #endregion

        #region mail

        /// <summary>SMTP TEST "recipient" "text": sends the text with 002's SmtpMailClient to the configured SMTP server.</summary>
        string Smtp(List<string> t)
        {
            var sub = t.Count > 1 ? t[1].ToUpperInvariant() : "";
            if (sub != "TEST")
                return Ko("Unknown SMTP command");
            if (t.Count < 3 || t[2].Trim().Length == 0)
                return Ko("No recipient given");
            var server = Prop("SMTP_SERVER", "");
            if (server.Length == 0)
                server = "localhost";
            int port;
            var env = Environment.GetEnvironmentVariable("USERLOCK_SMTP_PORT");
            if (!int.TryParse(env, out port) && !int.TryParse(Prop("SMTP_PORT", "25"), out port))
                port = 25;
            var from = Prop("SMTP_FROM", "");
            if (from.Length == 0)
                from = "userlock@" + _S.MachineName.ToLowerInvariant();
            int auth;
            int.TryParse(Prop("SMTP_AUTHENTICATION", "0"), out auth);
            try
            {
                new ComNetLib.SmtpMailClient().SendMail(t[2], null, null, from, "UserLock notification test", t.Count > 3 ? t[3] : "",
                    server, port, auth, Prop("SMTP_ACCOUNT", ""), Prop("SMTP_PASSWORD", ""), Prop("SMTP_USESSL", "0") == "1");
            }
            catch (Exception ex)
            {
                return Ko(string.Format("The test mail could not be sent through {0}:{1}: {2}", server, port, ex.Message));
            }
            return Ok(string.Format("A test mail was sent to {0} through {1}:{2}", t[2], server, port));
        }

        #endregion

        #region messages

        /// <summary>MESSAGE LIST | MESSAGE GET id | MESSAGE SET id value.</summary>
        string Message(List<string> t)
        {
            var sub = t.Count > 1 ? t[1].ToUpperInvariant() : "LIST";
            if (sub == "LIST" || (sub == "GET" && t.Count == 2))
                return List(_S.Messages.Keys);
            string v;
            if (sub == "GET")
                return _S.Messages.TryGetValue(t[2], out v) ? Ok(v) : Ko("Unknown message " + t[2]);
            if (sub == "SET" && t.Count > 3)
            {
                if (!_S.Messages.ContainsKey(t[2]))
                    return Ko("Unknown message " + t[2]);
                if (Prop("SERVERMODE", "PRIMARY") != "PRIMARY")
                    return Ko("Messages can only be changed on the primary server");
                _S.Messages[t[2]] = t[3];
                return Ok("Saved");
            }
            return Ko("Unknown MESSAGE command");
        }

        #endregion
    }
}
