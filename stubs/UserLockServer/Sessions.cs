// Stand-in for the session and agent part of the product's server: session reports (REPORTSESSIONS,
// REPORT, RASREPORT, IISREPORT), statistics, session actions (LOGOFF/LOCK/RESET/SENDPOPUP), agent
// distribution (DEPLOYER, DEPLOY/UNDEPLOY, REBOOT/SHUTDOWN/WAKEUP) and the asynchronous tasks that
// run these actions item by item (…ASYNC, QUERYASYNC…, UNSUBSCRIBEQUERYASYNC…, CANCELASYNC…).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace UserLockServer
{
    partial class Commands
    {
        #region reports

        bool ComputerAvailable(Session s)
        {
            var c = _S.FindComputer(s.Computer);
            return c == null || c.Available;
        }

        /// <summary>A REPORTSESSIONS line (read by Session.InitSession): kind, key, user, full name,
        /// computer, client, client IP, logon, last activity (OLE dates), locked, initial IP, initial
        /// access point, then session id and sub-session id (interactive) or port (RAS, IIS).</summary>
        string SessionLine(Session s)
        {
            var last = s.Type == Codes.Ras || s.Type == Codes.Iis ? Enc(s.Port) : s.SubSessionId.ToString(Inv);
            return string.Join(";", s.Type.ToString(Inv), s.Key, Enc(s.User.Name), Enc(s.User.FullName), Enc(s.Computer), Enc(s.ClientName),
                s.ClientIp, Oa(s.Logon), Oa(s.LastActivity), s.State.ToString(Inv), s.InitialAccessIp, s.InitialAccessPoint ? "1" : "0",
                s.SessionId.ToString(Inv), last);
        }

        /// <summary>A session inside a report line (read by Session.InitReportedSession):
        /// key;type;user;computer;client;locked;computer available, its own separators escaped.</summary>
        string ReportedSession(Session s)
        {
            return string.Join(";", s.Key, s.Type.ToString(Inv), Enc(s.User.Name), Enc(s.Computer), Enc(s.ClientName),
                s.State.ToString(Inv), ComputerAvailable(s) ? "1" : "0");
        }

        string ReportSessions(string kind)
        {
            var type = kind == "RAS" ? Codes.Ras : kind == "IIS" ? Codes.Iis : Codes.Interactive;
            return List(_S.Sessions.Where(s => (s.Type & type) != 0).Select(SessionLine));
        }

        /// <summary>A user line (ReportedUser, ReportedRasUser, ReportedIisUser): name:sessions:last logon
        /// computer:logon:last logoff computer:logoff (CTime hex):full name:status:triggers:canonical name:OU.</summary>
        string UserLine(User u, int types)
        {
            var sessions = string.Join(",", _S.Sessions.Where(s => s.User == u && (s.Type & types) != 0).Select(ReportedSession));
            return string.Join(":", Enc(u.Name), sessions, Enc(u.LastLogonComputer), Hex(u.LastLogon), Enc(u.LastLogoffComputer), Hex(u.LastLogoff),
                Enc(u.FullName), _S.StatusOf(u).ToString(Inv), u.Triggers.ToString(Inv),
                Enc(_S.Domain.ToLowerInvariant() + "/" + (u.Ou.Length > 0 ? u.Ou.Split(',')[0].Substring(3) : "Users") + "/" + u.FullName), Enc(u.Ou));
        }

        /// <summary>RASREPORT / IISREPORT / REPORT [user name]: the users (RAS, IIS: those with such
        /// sessions), after a header line.</summary>
        string UserReport(int types, string only)
        {
            IEnumerable<User> users = _S.Users;
            if (types != Codes.Interactive)
                users = users.Where(u => _S.Sessions.Any(s => s.User == u && (s.Type & types) != 0));
            if (only != null)
            {
                var u = _S.FindUser(only);
                if (u == null)
                    return Ko("User " + only + " not found");
                users = new[] { u };
            }
            var lines = users.Select(u => UserLine(u, types)).ToList();
            return "OK: " + lines.Count + " users\n" + string.Join("\n", lines);
        }

        string Report(List<string> t)
        {
            if (t.Count > 1 && t[1].ToUpperInvariant() == "USER")
                return UserReport(Codes.Interactive, t.Count > 2 ? string.Join(" ", t.Skip(2)) : "");
            return UserReport(Codes.Interactive, null);
        }

        /// <summary>A REPORTMACHINES line (ReportedMachine): name:sessions:session count:last user:last
        /// logon:last activity (CTime hex):available:workstation:OU:building:room.</summary>
        string MachineLine(Computer c, int types, bool withSessions)
        {
            var sessions = _S.Sessions.Where(s => string.Equals(s.Computer, c.Name, StringComparison.OrdinalIgnoreCase) && (s.Type & types) != 0).ToList();
            var last = sessions.OrderByDescending(s => s.LastActivity).FirstOrDefault();
            return string.Join(":", Enc(c.Name), withSessions ? string.Join(",", sessions.Select(ReportedSession)) : "", sessions.Count.ToString(Inv),
                last != null ? Enc(last.User.Name) : "", Hex(sessions.Count > 0 ? sessions.Max(s => s.Logon) : DateTime.MinValue),
                Hex(last != null ? last.LastActivity : DateTime.MinValue), c.Available ? "1" : "0", c.Roles != Codes.RoleUnknown && (c.Roles & Codes.RoleServer) == 0 ? "1" : "0",
                Enc(c.Ou), "", "");
        }

        /// <summary>REPORTMACHINES [SIMPLE | SIMPLEEX | RAS | IIS]: every computer (RAS, IIS: those with
        /// such sessions); SIMPLE leaves out the sessions and keeps their count.</summary>
        string ReportMachines(List<string> t)
        {
            var kind = t.Count > 1 ? t[1].ToUpperInvariant() : "";
            var types = kind == "RAS" ? Codes.Ras : kind == "IIS" ? Codes.Iis : Codes.Interactive;
            var computers = types == Codes.Interactive ? _S.Computers
                : _S.Computers.Where(c => _S.Sessions.Any(s => (s.Type & types) != 0 && string.Equals(s.Computer, c.Name, StringComparison.OrdinalIgnoreCase))).ToList();
            return List(computers.Select(c => MachineLine(c, types, kind != "SIMPLE")));
        }

        #endregion

        #region statistics

        string Statistic(string what)
        {
            var lines = new List<string>();
            Action<string, int> add = (n, v) => lines.Add(n + ":" + v.ToString(Inv));
            switch (what)
            {
                case "SESSIONS":
                    Func<int, bool, int> count = (type, locked) => _S.Sessions.Count(s => s.Type == type && ComputerAvailable(s) && (s.State != 0) == locked);
                    add("LockedWorkstation", count(Codes.Workstation, true));
                    add("ActiveWorkstation", count(Codes.Workstation, false));
                    add("LockedTerminal", count(Codes.Terminal, true));
                    add("ActiveTerminal", count(Codes.Terminal, false));
                    add("RAS", _S.Sessions.Count(s => s.Type == Codes.Ras));
                    add("IIS", _S.Sessions.Count(s => s.Type == Codes.Iis));
                    add("Orphaned", _S.Sessions.Count(s => (s.Type & Codes.Interactive) != 0 && !ComputerAvailable(s)));
                    break;
                case "USERSESSIONS":
                    add("ZeroSession", _S.Users.Count(u => _S.Sessions.Count(s => s.User == u) == 0));
                    add("OneSession", _S.Users.Count(u => _S.Sessions.Count(s => s.User == u) == 1));
                    add("MoreThanOneSession", _S.Users.Count(u => _S.Sessions.Count(s => s.User == u) > 1));
                    break;
                case "USERSTATUS":
                    var names = new[] { "", "UnProtected", "Protected", "Inactive", "New", "Risk", "HighRisk" };
                    for (int st = 1; st < names.Length; st++)
                        add(names[st], _S.Users.Count(u => _S.StatusOf(u) == st));
                    break;
                case "MACHINESESSIONS":
                    Func<Computer, int> n = c => _S.Sessions.Count(s => (s.Type & Codes.Interactive) != 0 && string.Equals(s.Computer, c.Name, StringComparison.OrdinalIgnoreCase));
                    add("Machines without sessions", _S.Computers.Count(c => n(c) == 0));
                    add("Machines with one session", _S.Computers.Count(c => n(c) == 1));
                    add("Machines with more than one session", _S.Computers.Count(c => n(c) > 1));
                    break;
                case "AGENTDISTRIBUTION":
                    for (int st = 0; st < Codes.StatusNames.Length; st++)
                        add(st.ToString(Inv), _S.Computers.Count(c => c.Agent(Codes.Desktop).Status == st));
                    break;
                case "AGENTTYPES":
                    add("NotInstalled", _S.Computers.Count(c => c.Agents.All(a => a.Status == Codes.NotInstalled)));
                    for (int k = Codes.Desktop; k <= Codes.IisAgent; k++)
                        add(Codes.AgentNames[k], _S.Computers.Count(c => Running(c.Agent(k))));
                    add("Unknown", _S.Computers.Count(c => c.Agent(Codes.Desktop).Status == Codes.Unknown));
                    break;
                case "MACHINES":
                    add("Desktop", _S.Computers.Count(c => c.Roles != Codes.RoleUnknown && (c.Roles & Codes.RoleServer) == 0));
                    add("DC", _S.Computers.Count(c => c.Roles != Codes.RoleUnknown && (c.Roles & Codes.RoleDC) != 0));
                    for (int k = Codes.Rras; k <= Codes.IisAgent; k++)
                        add(Codes.AgentNames[k], _S.Computers.Count(c => c.Agent(k).Status != Codes.NotInstalled));
                    add("Unknown", _S.Computers.Count(c => c.Roles == Codes.RoleUnknown));
                    break;
                case "PROTECTEDACCOUNTS":
                    for (int type = 1; type <= 3; type++)
                        add(type.ToString(Inv), _S.Accounts.Count(a => a.Type == type));
                    break;
                default:
                    return Ko("Unknown statistic " + what);
            }
            return List(lines);
        }

        static bool Running(Agent a)
        {
            return a.Status == Codes.Installed || a.Status == Codes.Installing || a.Status == Codes.Upgrading;
        }

        #endregion

        #region session actions

        /// <summary>LOGOFF/LOGOFFIIS/LOCK/RESET/SENDPOPUP on one session key; returns null when done, else the reason.</summary>
        string DoSession(string verb, string key, List<string> args)
        {
            var s = _S.FindSession(key);
            if (s == null)
                return "The session " + key + " does not exist";
            var interactive = (s.Type & Codes.Interactive) != 0;
            switch (verb)
            {
                case "LOGOFF":
                case "LOGOFFIIS":
                    if (interactive && !ComputerAvailable(s))
                        return "The computer " + s.Computer + " is not available";
                    // Logging off here only writes the logoff record and drops the session from
                    // memory. No computer is contacted, unlike the real server, which ends the
                    // user's session on that computer. This holds for interactive, RAS and IIS
                    // sessions alike.
                    Close(s);
                    break;
                case "LOCK":
                    if (!interactive)
                        return "Only interactive sessions can be locked";
                    if (!ComputerAvailable(s))
                        return "The computer " + s.Computer + " is not available";
                    // Locking only sets the stored state to 1, so later reports show the session
                    // as locked. No workstation is actually locked, unlike the real server, which
                    // has the agent lock it.
                    s.State = 1;
                    break;
                case "RESET":
                    _S.Sessions.Remove(s);
                    break;
                case "SENDPOPUP":
                    if (!interactive)
                        return "Only interactive sessions can receive a message";
                    if (!ComputerAvailable(s))
                        return "The computer " + s.Computer + " is not available";
                    var text = (args.Count > 1 && args[1].Length > 0 ? args[1] + ": " : "") + (args.Count > 0 ? args[0] : "");
                    // The message is only kept in the session's Popups list and printed to this
                    // program's console, unlike the real server, which shows it inside the user's
                    // session.
                    s.Popups.Add(text);
                    Console.WriteLine("Popup to {0} on {1}: {2}", s.User.Name, s.Computer, text);
                    break;
            }
            return null;
        }

        void Close(Session s)
        {
            _Db.WriteLogoff(s);
            _S.CloseSession(s);
        }

        string SessionAction(string verb, string key, List<string> args)
        {
            var error = DoSession(verb, key, args ?? new List<string>());
            return error == null ? Ok(string.Format("{0} done on session {1}", verb.ToLowerInvariant(), key)) : Ko(error);
        }

        #endregion

        #region agents and computers

        /// <summary>A DEPLOYER GET STATUS line (MachineState): name;status;last check status;last check;
        /// last success;last activity (OLE dates);roles;version;server;OU;building;room;MAC;error reason (text).</summary>
        string MachineStateLine(Computer c, int agentType)
        {
            var a = c.Agent(agentType);
            return string.Join(";", Enc(c.Name), a.Status.ToString(Inv), a.LastCheckStatus.ToString(Inv), Oa(a.LastCheck), Oa(a.LastSuccess),
                Oa(a.LastActivity), c.Roles.ToString(Inv), Enc(a.Version), c.Roles != Codes.RoleUnknown && (c.Roles & Codes.RoleServer) != 0 ? "1" : "0",
                Enc(c.Ou), "", "", c.Mac, Enc(a.ErrorReason));
        }

        string DeployerCommand(List<string> t)
        {
            var sub = t.Count > 1 ? t[1].ToUpperInvariant() : "";
            var name = t.Count > 2 ? t[2].ToUpperInvariant() : "";
            if (sub == "GET" && name == "STATUS")
            {
                var only = t.Count > 3 ? t[3].ToUpperInvariant() : "";
                var type = only == "RRASONLY" ? Codes.Rras : only == "IASONLY" ? Codes.Ias : only == "IISONLY" ? Codes.IisAgent : Codes.Desktop;
                var role = type == Codes.Rras ? Codes.RoleRras : type == Codes.Ias ? Codes.RoleIas : 0;
                var computers = type == Codes.Desktop ? _S.Computers
                    : _S.Computers.Where(c => c.Agent(type).Status != Codes.NotInstalled || (c.Roles != Codes.RoleUnknown && (c.Roles & role) != 0));
                return List(computers.Select(c => MachineStateLine(c, type)));
            }
            if (sub == "GET" && name.Length > 0)
            {
                if (IsList(name))
                    return List(ListOf(_S.Lists, name));
                string v;
                return _S.Deployer.TryGetValue(name, out v) ? Ok(v) : Ko("Unknown property " + name);
            }
            if (sub == "SET" && t.Count > 3)
            {
                if (IsList(name))
                {
                    _S.Lists[name] = SplitValue(name, string.Join(" ", t.Skip(3)));
                    return Ok("Saved");
                }
                if (!_S.Deployer.ContainsKey(name))
                    return Ko("Unknown property " + name);
                _S.Deployer[name] = t[3];
                return Ok("Saved");
            }
            return Ko("Unknown DEPLOYER command");
        }

        /// <summary>One agent or power action on one computer; null when done, else the reason.</summary>
        string DoComputer(string verb, string item, List<string> args)
        {
            var parts = item.Split(',');
            var c = _S.FindComputer(parts[0]);
            if (c == null)
                return "The computer " + parts[0] + " is unknown";
            var type = Codes.Desktop;
            if (verb.StartsWith("RRAS")) type = Codes.Rras;
            else if (verb.StartsWith("IAS")) type = Codes.Ias;
            else if (verb.StartsWith("IIS")) type = Codes.IisAgent;
            else if (parts.Length > 1) int.TryParse(parts[1], out type);
            if (type < Codes.Desktop || type > Codes.IisAgent)
                return "Unknown agent type " + parts[1];
            var agent = c.Agent(type);
            var action = verb.Replace("ASYNC", "");
            if (action == "WAKEUP")
            {
                if (c.Available)
                    return "The computer " + c.Name + " is already running";
                if (!c.Asleep)
                    return "The computer " + c.Name + " cannot be woken up";
                // Waking a computer only clears Asleep and makes it available again; nothing is
                // sent over the network, unlike the real server, which has to reach the sleeping
                // computer. It works only on computers that a SHUTDOWN in this stub put to sleep.
                c.Asleep = false;
                SetAvailable(c, true);
                return null;
            }
            if (!c.Available)
            {
                agent.LastCheckStatus = 53;
                agent.ErrorReason = "The network path was not found.";
                return "The network path was not found (" + c.Name + ")";
            }
            agent.LastCheck = agent.LastSuccess = DateTime.Now;
            agent.LastCheckStatus = 0;
            switch (action.Replace("RRAS", "").Replace("IAS", "").Replace("IIS", ""))
            {
                case "DEPLOY":
                    if (agent.Status == Codes.Installed)
                        return "The " + Codes.AgentNames[type] + " agent is already installed on " + c.Name;
                    // Deploying marks the agent installed at once with a fixed version string and
                    // copies nothing to the computer, unlike the real server, which installs the
                    // agent there.
                    agent.Status = Codes.Installed;
                    agent.Version = "9.0.0";
                    agent.LastActivity = DateTime.Now;
                    break;
                case "UNDEPLOY":
                    if (agent.Status == Codes.NotInstalled)
                        return "No " + Codes.AgentNames[type] + " agent is installed on " + c.Name;
                    // Undeploying only resets the stored status and version; nothing is removed
                    // from the computer, unlike the real server.
                    agent.Status = Codes.NotInstalled;
                    agent.Version = "";
                    break;
                case "REBOOT":
                    // Rebooting only closes the interactive sessions recorded for this computer.
                    // The computer stays available and nothing is restarted, unlike a real reboot.
                    foreach (var s in _S.Sessions.Where(s => (s.Type & Codes.Interactive) != 0 && s.Computer == c.Name).ToList())
                        Close(s);
                    break;
                case "SHUTDOWN":
                    foreach (var s in _S.Sessions.Where(s => (s.Type & Codes.Interactive) != 0 && s.Computer == c.Name).ToList())
                        Close(s);
                    // Shutting down closes the sessions and marks the computer asleep and
                    // unavailable, except the machine this program runs on, which is never marked.
                    // No computer is actually powered off.
                    if (c.Name != _S.MachineName)
                    {
                        c.Asleep = true;
                        SetAvailable(c, false);
                    }
                    break;
            }
            return null;
        }

        static void SetAvailable(Computer c, bool available)
        {
            c.Available = available;
            foreach (var a in c.Agents)
            {
                a.LastCheckStatus = available ? 0 : 53;
                a.ErrorReason = available ? "" : "The network path was not found.";
                a.LastCheck = DateTime.Now;
            }
        }

        string ComputerAction(string verb, string item, List<string> args)
        {
            var error = DoComputer(verb, item, args);
            return error == null ? Ok(string.Format("{0} done on {1}", verb.ToLowerInvariant(), item)) : Ko(error);
        }

        #endregion

        #region asynchronous tasks

        class AsyncTask
        {
            public int Id;
            public bool Machine;
            public int Total;
            public bool Finished, Cancelled;
            public List<string> Results = new List<string>();
            public int Delivered;
        }

        static int _NextTask = 1;
        readonly Dictionary<int, AsyncTask> _Tasks = new Dictionary<int, AsyncTask>();

        /// <summary>VERB "count" "item"... [trailing arguments]: answers the task id at once, then does
        /// one item after the other on a worker thread, each giving "OK: item: details" or "KO: item: details".</summary>
        string StartTask(List<string> t)
        {
            var verb = t[0].ToUpperInvariant();
            int count;
            if (t.Count < 2 || !int.TryParse(t[1], out count) || count < 0)
                return Ko("Missing item count");
            var machine = !(verb == "LOGOFFASYNC" || verb == "LOCKASYNC" || verb == "RESETASYNC" || verb == "SENDPOPUPASYNC");
            // Trailing arguments: popup message [title]; shutdown timeout notify exec force message.
            var trailing = verb == "SENDPOPUPASYNC" ? Math.Min(2, Math.Max(0, t.Count - 2 - count)) : verb == "SHUTDOWNASYNC" ? 5 : 0;
            var items = t.Skip(2).Take(t.Count - 2 - trailing).ToList();
            var args = t.Skip(t.Count - trailing).ToList();
            var task = new AsyncTask { Id = _NextTask++, Machine = machine, Total = items.Count };
            _Tasks[task.Id] = task;
            var thread = new Thread(() =>
            {
                foreach (var item in items)
                {
                    Thread.Sleep(300);
                    lock (_S.Sync)
                    {
                        if (task.Cancelled)
                        {
                            task.Results.Add("KO: " + item + ": The task was cancelled");
                            continue;
                        }
                        var error = machine ? DoComputer(verb, item, args) : DoSession(verb.Replace("ASYNC", ""), item, args);
                        task.Results.Add(error == null ? "OK: " + item + ": " + verb.Replace("ASYNC", "").ToLowerInvariant() + " done" : "KO: " + item + ": " + error);
                    }
                }
                lock (_S.Sync)
                    task.Finished = true;
            }) { IsBackground = true };
            thread.Start();
            return Ok("Task identifier " + task.Id);
        }

        AsyncTask FindTask(List<string> t)
        {
            int id;
            AsyncTask task;
            return t.Count > 1 && int.TryParse(t[1], out id) && _Tasks.TryGetValue(id, out task) && task.Machine == t[0].ToUpperInvariant().EndsWith("AG") ? task : null;
        }

        /// <summary>First line OK/KO for the task, then the results not yet delivered. A finished task
        /// is forgotten once a query has nothing new for it, so the next query says it is unknown.</summary>
        string QueryTask(List<string> t)
        {
            var task = FindTask(t);
            if (task == null)
                return Ko("Unknown task");
            var fresh = task.Results.Skip(task.Delivered).ToList();
            task.Delivered = task.Results.Count;
            if (fresh.Count == 0 && task.Finished)
                _Tasks.Remove(task.Id);
            var head = string.Format("OK: Task {0} {1}, {2} of {3} items done", task.Id, task.Finished ? "finished" : task.Cancelled ? "cancelled" : "running", task.Results.Count, task.Total);
            return fresh.Count == 0 ? head : head + "\n" + string.Join("\n", fresh);
        }

        string UnsubscribeTask(List<string> t)
        {
            var task = FindTask(t);
            if (task == null)
                return Ko("Unknown task");
            _Tasks.Remove(task.Id);
            return Ok("Unsubscribed from task " + task.Id);
        }

        string CancelTask(List<string> t)
        {
            var task = FindTask(t);
            if (task == null)
                return Ko("Unknown task");
            if (task.Finished)
                return Ko("The task " + task.Id + " is already finished");
            task.Cancelled = true;
            return Ok("Task " + task.Id + " cancelled");
        }

        #endregion
    }
}
