// Stand-in for the state kept by the product's server (the Windows service that commands the agents
// on the workstations): computers with their agents, users, interactive/RAS/IIS sessions, protected
// accounts, messages, server and agent-distribution properties. Everything lives in memory; the
// start state is read from UserLockServer.xml next to the program (or the file given on the command
// line).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace UserLockServer
{
    /// <summary>Numbers the client code gives to its enums (012 SessionType, AgentType, ...).</summary>
    static class Codes
    {
        // SessionType bits
        public const int Workstation = 1, Terminal = 2, Interactive = 3, Ras = 4, Iis = 16;
        // AgentType (Computer.Agents is indexed by AgentType)
        public const int Desktop = 0, Rras = 1, Ias = 2, IisAgent = 3;
        // AgentStatus, in the order the statistics array of the client uses
        public const int NotInstalled = 0, Installed = 1, Unknown = 2, Installing = 3, Upgrading = 5;
        // UserStatus
        public const int StUnknown = 0, StUnprotected = 1, StProtected = 2;
        // ProtectedAccountType
        public const int User = 1, Group = 2, Ou = 3;
        // MachineState.ServerLevel flags
        public const int RoleWorkstation = 1, RoleServer = 2, RoleDC = 4, RoleRras = 8, RoleIas = 16, RoleUnknown = -1;

        public static readonly string[] AgentNames = { "Desktop", "RRAS", "IAS", "IIS" };
        public static readonly string[] StatusNames = { "NotInstalled", "Installed", "Unknown", "Installing", "Uninstalling", "Upgrading" };

        /// <summary>Session type from its number or from one of the names 012's SessionType gives each value.</summary>
        public static int SessionTypeFromName(string s)
        {
            int n;
            s = (s ?? "").Trim().ToUpperInvariant();
            if (int.TryParse(s, out n))
                return n;
            foreach (var alias in Aliases)
                if (alias.Value.Split(',').Contains(s))
                    return alias.Key;
            return Workstation;
        }

        static readonly Dictionary<int, string> Aliases = new Dictionary<int, string> {
            { Terminal, "EXCLUDENONAUTHORITHIED,REMOTEDESKTOP,FULLSESSION,LOGOFFWITHOUTLOGON,LOGONDENIEDWINDOWS,REMOTE,SERVER,TERMINAL" },
            { Interactive, "NONAUTHORITHIED,ADMIN,USERLOCK,APPLOCK,COMPLETED,ACTIVEORLOCKED,INTERACTIVE" },
            { Ras, "RAS,BATCH,APP,ALERT" },
            { 8, "MOBILEDEVICE,CITRIX,NETWORK" },
            { Iis, "IIS,SESSION,PROXY,MONITORCLIENT,THREETIERPRESENTATION" },
        };
    }

    class Agent
    {
        public int Status = Codes.NotInstalled;
        public string Version = "";
        public DateTime LastCheck, LastSuccess, LastActivity;
        public int LastCheckStatus;          // 0 = reachable, 53 = network path not found (unavailable)
        public string ErrorReason = "";      // why the agent's last connection failed, empty if it did not
    }

    class Computer
    {
        public string Name, Ip = "", Mac = "", Ou = "";
        public int Roles = Codes.RoleWorkstation;
        public bool Available = true;
        public bool Asleep;                   // shut down; WAKEUP brings it back
        public Agent[] Agents = { new Agent(), new Agent(), new Agent(), new Agent() };
        public Agent Agent(int agentType) { return Agents[agentType]; }
    }

    class User
    {
        public string Name, Domain, FullName = "", Ou = "", Sid;
        public List<string> Groups = new List<string>();
        public int Status = Codes.StUnknown;  // Unknown = computed from protection
        public uint Triggers;
        public DateTime LastLogon, LastLogoff;
        public string LastLogonComputer = "", LastLogoffComputer = "";
        // consumed seconds per session type (index 0 workstation, 1 terminal, 2 RAS, 3 IIS) and period D,W,M,Q,S,Y
        public long[,] Consumed = new long[4, 6];
        public string FullAccount { get { return Domain + "\\" + Name; } }
    }

    class Session
    {
        public string Key;
        public int Type = Codes.Workstation;
        public User User;
        public string Computer, ClientName = "", ClientIp = "", InitialAccessIp = "", Port = "";
        public DateTime Logon, LastActivity;
        public int State;                     // 0 active, 1 locked, 2 disconnected
        public int SessionId, SubSessionId;
        public bool InitialAccessPoint = true;
        public List<string> Popups = new List<string>();
    }

    class Account
    {
        public string Name;                   // the identifier the client sends ("name" or "name_Temporary_...")
        public int Type = Codes.User;
        public Dictionary<string, string> Props = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, List<string>> Lists = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        public string BaseName
        {
            get { return IsTemporary ? Name.Substring(0, Name.Length - 40) : Name; }
        }

        public bool IsTemporary
        {
            get { return Name.Length > 40 && string.Compare(Name.Substring(Name.Length - 40, 11), "_Temporary_", true) == 0; }
        }

        public bool InPeriod(DateTime when)
        {
            if (!IsTemporary)
                return true;
            DateTime start, end;
            var suffix = Name.Substring(Name.Length - 40);
            if (!DateTime.TryParseExact(suffix.Substring(11, 14), "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out start) ||
                !DateTime.TryParseExact(suffix.Substring(26, 14), "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out end))
                return false;
            return when >= start && when <= end;
        }

        public string Get(string prop, string def = "")
        {
            string v;
            return Props.TryGetValue(prop, out v) ? v : def;
        }

        public int GetInt(string prop, int def)
        {
            int v;
            return int.TryParse(Get(prop, ""), out v) ? v : def;
        }

        public List<string> List(string prop)
        {
            List<string> l;
            return Lists.TryGetValue(prop, out l) ? l : new List<string>();
        }
    }

    /// <summary>
    /// All state lives in memory and is rebuilt from the XML file on each start, so changes made
    /// through commands are lost when the program exits, unlike the real server, which keeps its
    /// configuration across restarts.
    /// </summary>
    class Store
    {
        public readonly object Sync = new object();
        public string MachineName = Environment.MachineName;
        public string Domain = Environment.MachineName.ToUpperInvariant();
        public List<Computer> Computers = new List<Computer>();
        public List<User> Users = new List<User>();
        public List<Session> Sessions = new List<Session>();
        public List<Account> Accounts = new List<Account>();
        public List<string> Groups = new List<string>();
        public SortedDictionary<string, string> Messages = new SortedDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, string> Server = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, string> Deployer = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, List<string>> Lists = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        public string Dacl = "";
        public int NextSessionId = 1;

        /// <summary>Default values of an account created by ADD; -2 = not configured.</summary>
        public static readonly string[,] AccountDefaults = {
            { "LOGINS", "-2" }, { "LOGINS WORKSTATION", "-2" }, { "LOGINS TERMINAL", "-2" }, { "CONCURRENT_CLIENTS", "-2" },
            { "RASLOGINS LOGINS", "-2" }, { "IISCONFIG LOGINS", "-2" }, { "MAX_SESSION_LENGTH", "-2" }, { "HOURS COUNTDOWN", "-2" },
            { "HOURS MAX_INACTIVITY", "-2" }, { "LOGINS GROUP", "-2" }, { "LOGINS GROUP_WORKSTATION", "-2" }, { "LOGINS GROUP_TERMINAL", "-2" },
            { "RASLOGINS GROUP_RASLOGINS", "-2" }, { "IISCONFIG GROUP_IISLOGINS", "-2" }, { "SUBAUTH_ZONE_RESTRICTION", "0" },
            { "DISPLAY_WELCOME_MESSAGE", "-2" }, { "ALLOW_LOGOFF_PREVIOUS", "-2" }, { "ONLY_ONE_ACTIVE_SESSION", "-2" },
            { "WORKSTATIONS EXCEPT", "-2" }, { "HOURS EXCEPT", "-2" }, { "HOURS ACTION", "-2" },
            { "ENABLED_POPUP_NOTIFS", "-2" }, { "ENABLED_EMAIL_NOTIFS", "-2" }, { "ENABLED_SAME_CRED_NOTIFS", "-2" }, { "IS_ACCOUNT_LOCKED", "0" },
            { "HOURS TIMEQUOTAS_ENABLED", "1" }, { "SUBAUTH_APPLY_COMPUTER_RESTRICTIONS", "0" }, { "SUBAUTH_DENY_LOGON_FROM_ANOTHER", "0" },
            { "SUBAUTH_DENY_LOGON_TO_ANOTHER", "0" }, { "POPUP_RECIPIENT", "" }, { "EMAIL_RECIPIENT", "" }, { "MSG_ACCOUNT_LOCKED", "" },
        };

        /// <summary>Account list properties: the first set arrives as lines, the second as a comma list.</summary>
        public static readonly string[] LineLists = { "CUSTOMSESSIONLIMITS", "WORKSTATIONS CUSTOMSESSIONWORKSTATIONS", "WORKSTATIONS CUSTOMSESSIONIPS",
            "WORKSTATIONS CUSTOMSESSIONOUS", "HOURS CUSTOMSESSIONHOURS", "HOURS TIMEQUOTAS" };
        public static readonly string[] CsvLists = { "POPUP_NOTIFS", "EMAIL_NOTIFS", "SAME_CRED_NOTIFS", "NOT_COUNTED_COMPUTERS",
            "COMPUTERS_INCLUDED", "COMPUTERS_EXCLUDED", "COMPUTERS_EXCLUDED_AUTO" };

        public static Store Load(string file)
        {
            var s = new Store();
            var root = XDocument.Load(file).Root;
            Func<XElement, string, string, string> a = (e, n, d) => (string)e.Attribute(n) ?? d;
            Func<string, string> host = n => n == "." ? s.MachineName : n.ToUpperInvariant();
            foreach (var e in root.Elements("Group"))
                s.Groups.Add(a(e, "name", ""));
            foreach (var e in root.Elements("Computer"))
            {
                var c = new Computer { Name = host(a(e, "name", ".")), Ip = a(e, "ip", ""), Mac = a(e, "mac", ""), Ou = a(e, "ou", "") };
                if (a(e, "name", "") == ".")
                    c.Ip = LocalIp();
                c.Roles = 0;
                foreach (var r in a(e, "roles", "workstation").Split(',').Select(x => x.Trim()))
                    c.Roles |= r == "server" ? Codes.RoleServer : r == "dc" ? Codes.RoleDC | Codes.RoleServer : r == "rras" ? Codes.RoleRras | Codes.RoleServer
                        : r == "ias" ? Codes.RoleIas | Codes.RoleServer : r == "unknown" ? Codes.RoleUnknown : Codes.RoleWorkstation;
                c.Available = a(e, "available", "true") == "true";
                foreach (var ag in e.Elements("Agent"))
                {
                    var t = Array.IndexOf(Codes.AgentNames, a(ag, "type", "Desktop"));
                    var agent = c.Agent(t < 0 ? Codes.Desktop : t);
                    agent.Status = Math.Max(0, Array.IndexOf(Codes.StatusNames, a(ag, "status", "Installed")));
                    agent.Version = a(ag, "version", "");
                    agent.LastCheck = agent.LastSuccess = agent.LastActivity = DateTime.Now.AddMinutes(-double.Parse(a(ag, "minutesAgo", "5"), CultureInfo.InvariantCulture));
                }
                if (!c.Available)
                    foreach (var ag in c.Agents)
                    {
                        ag.LastCheckStatus = 53;
                        ag.ErrorReason = "The network path was not found.";
                    }
                s.Computers.Add(c);
            }
            foreach (var e in root.Elements("User"))
            {
                var name = a(e, "name", "");
                if (name == "$USER")
                    name = Environment.UserName;
                var u = new User { Name = name, Domain = s.Domain, FullName = a(e, "fullName", name), Ou = a(e, "ou", "") };
                u.Sid = "S-1-5-21-1004336348-1177238915-682003330-" + (1001 + s.Users.Count);
                u.Groups.AddRange(a(e, "groups", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(g => g.Trim()));
                u.Status = int.Parse(a(e, "status", "0"));
                s.Users.Add(u);
            }
            foreach (var e in root.Elements("Session"))
            {
                var u = s.FindUser(a(e, "user", "") == "$USER" ? Environment.UserName : a(e, "user", ""));
                var c = s.FindComputer(host(a(e, "computer", ".")));
                if (u == null || c == null)
                    continue;
                var ago = double.Parse(a(e, "minutesAgo", "30"), CultureInfo.InvariantCulture);
                var ses = s.OpenSession(u, c.Name, Codes.SessionTypeFromName(a(e, "type", "Workstation")), a(e, "client", ""), a(e, "ip", c.Ip), DateTime.Now.AddMinutes(-ago));
                ses.State = int.Parse(a(e, "state", "0"));
                ses.Port = a(e, "port", "");
                ses.LastActivity = DateTime.Now.AddMinutes(-double.Parse(a(e, "idleMinutes", "1"), CultureInfo.InvariantCulture));
            }
            foreach (var e in root.Elements("Account"))
            {
                var acc = s.NewAccount(a(e, "name", ""), (int)Enum.Parse(typeof(AccountKind), a(e, "type", "USER"), true));
                foreach (var p in e.Elements("Property"))
                    acc.Props[a(p, "name", "")] = a(p, "value", p.Value);
                foreach (var l in e.Elements("List"))
                    acc.Lists[a(l, "name", "")] = l.Elements("Item").Select(i => i.Value).ToList();
            }
            foreach (var e in root.Elements("Message"))
                s.Messages[a(e, "id", "")] = e.Value.Trim();
            foreach (var e in root.Elements("Server"))
                s.Server[a(e, "name", "")] = a(e, "value", e.Value);
            foreach (var e in root.Elements("Deployer"))
                s.Deployer[a(e, "name", "")] = a(e, "value", e.Value);
            foreach (var e in root.Elements("List"))
                s.Lists[a(e, "name", "")] = e.Elements("Item").Select(i => i.Value).ToList();
            return s;
        }

        enum AccountKind { User = 1, Group = 2, Ou = 3 }

        static string LocalIp()
        {
            try
            {
                foreach (var ip in System.Net.Dns.GetHostAddresses(Environment.MachineName))
                    if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        return ip.ToString();
            }
            catch (Exception)
            {
            }
            return "127.0.0.1";
        }

        public Computer FindComputer(string name)
        {
            name = (name ?? "").Split(',')[0].Trim();
            if (name == ".")
                name = MachineName;
            return Computers.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Finds a user by "name", "DOMAIN\name" or SID.</summary>
        public User FindUser(string name)
        {
            name = (name ?? "").Trim();
            var bare = name.Contains("\\") ? name.Substring(name.IndexOf('\\') + 1) : name;
            return Users.FirstOrDefault(u => string.Equals(u.Name, bare, StringComparison.OrdinalIgnoreCase) || u.Sid == name)
                ?? Users.FirstOrDefault(u => string.Equals(u.FullName, name, StringComparison.OrdinalIgnoreCase));
        }

        public Session FindSession(string key)
        {
            key = (key ?? "").Trim();
            var k = key.Split(',')[0];
            return Sessions.FirstOrDefault(s => string.Equals(s.Key, k, StringComparison.OrdinalIgnoreCase));
        }

        public Session OpenSession(User u, string computer, int type, string client, string ip, DateTime logon)
        {
            var id = NextSessionId++;
            var s = new Session {
                Key = (computer + "\\" + id).ToUpperInvariant(), Type = type, User = u, Computer = computer, ClientName = client,
                ClientIp = ip, InitialAccessIp = ip, Logon = logon, LastActivity = logon, SessionId = id,
                SubSessionId = Sessions.Count(x => x.User == u && x.Computer == computer)
            };
            Sessions.Add(s);
            u.LastLogon = logon;
            u.LastLogonComputer = computer;
            return s;
        }

        public void CloseSession(Session s)
        {
            Sessions.Remove(s);
            s.User.LastLogoff = DateTime.Now;
            s.User.LastLogoffComputer = s.Computer;
            var seconds = (long)(DateTime.Now - s.Logon).TotalSeconds;
            var slot = s.Type == Codes.Terminal ? 1 : s.Type == Codes.Ras ? 2 : s.Type == Codes.Iis ? 3 : 0;
            for (int p = 0; p < 6; p++)
                s.User.Consumed[slot, p] += seconds;
        }

        /// <summary>By identifier, SID, "DOMAIN\name", or the "user|group|gp|ou,name[,domain]" form.</summary>
        public Account FindAccount(string id)
        {
            id = (id ?? "").Trim();
            var found = Accounts.FirstOrDefault(x => string.Equals(x.Name, id, StringComparison.OrdinalIgnoreCase))
                ?? Accounts.FirstOrDefault(x => string.Equals(AccountSid(x) + x.Name.Substring(x.BaseName.Length), id, StringComparison.OrdinalIgnoreCase));
            if (found != null || id.Length == 0)
                return found;
            var type = Codes.User;
            var name = id;
            var comma = id.IndexOf(',');
            if (comma > 0)
            {
                var kind = id.Substring(0, comma).ToLowerInvariant();
                type = kind == "user" ? Codes.User : kind == "group" || kind == "gp" ? Codes.Group : kind == "ou" ? Codes.Ou : 0;
                if (type == 0)
                    return null;
                name = id.Substring(comma + 1);
                if (type != Codes.Ou && name.Contains(","))
                    name = name.Substring(0, name.IndexOf(','));
            }
            else if (!id.Contains("\\"))
                return null;
            return Accounts.FirstOrDefault(x => x.Type == type && !x.IsTemporary && string.Equals(Bare(x.Name), Bare(name), StringComparison.OrdinalIgnoreCase));
        }

        public Account NewAccount(string name, int type)
        {
            var acc = new Account { Name = name, Type = type };
            for (int i = 0; i < AccountDefaults.GetLength(0); i++)
                acc.Props[AccountDefaults[i, 0]] = AccountDefaults[i, 1];
            foreach (var l in LineLists.Concat(CsvLists))
                acc.Lists[l] = new List<string>();
            Accounts.Add(acc);
            return acc;
        }

        /// <summary>Name part of an account id without "gp,"/"ou," prefix and domain.</summary>
        public static string Bare(string id)
        {
            if (id.StartsWith("gp,", StringComparison.OrdinalIgnoreCase) || id.StartsWith("ou,", StringComparison.OrdinalIgnoreCase))
                id = id.Substring(3);
            if (id.Contains("\\"))
                id = id.Substring(id.IndexOf('\\') + 1);
            return id;
        }

        public string AccountSid(Account acc)
        {
            var bare = Bare(acc.BaseName);
            if (acc.Type == Codes.User)
            {
                var u = FindUser(bare);
                if (u != null)
                    return u.Sid;
            }
            if (acc.Type == Codes.Ou)
                return "";
            return "S-1-5-21-1004336348-1177238915-682003330-" + (5000 + (uint)bare.ToUpperInvariant().GetHashCode() % 4000);
        }

        /// <summary>Users an account applies to: the user itself, the members of a group, the users of an OU.</summary>
        public List<User> Members(Account acc)
        {
            var bare = Bare(acc.BaseName);
            if (acc.Type == Codes.User)
                return Users.Where(u => string.Equals(u.Name, bare, StringComparison.OrdinalIgnoreCase)).ToList();
            if (acc.Type == Codes.Group)
                return Users.Where(u => u.Groups.Any(g => string.Equals(g, bare, StringComparison.OrdinalIgnoreCase))).ToList();
            return Users.Where(u => u.Ou.Length > 0 && (string.Equals(u.Ou, bare, StringComparison.OrdinalIgnoreCase) ||
                u.Ou.EndsWith("," + bare, StringComparison.OrdinalIgnoreCase))).ToList();
        }

        /// <summary>Accounts in force for a user now: own account first, then groups, then OUs.</summary>
        public List<Account> Applying(User u)
        {
            return Accounts.Where(x => x.InPeriod(DateTime.Now) && Members(x).Contains(u)).OrderBy(x => x.Type).ToList();
        }

        public int StatusOf(User u)
        {
            if (u.Status != Codes.StUnknown)
                return u.Status;
            return Applying(u).Count > 0 ? Codes.StProtected : Codes.StUnprotected;
        }
    }
}
