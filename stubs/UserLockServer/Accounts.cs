// Stand-in for the protected-account part of the product's server: LISTEX/LIST, GET/SET of account
// properties, ADD/DELETE, effective restrictions (GETEFFECTIVERESTRICTIONS), time quota counters and
// the logon simulation (SimulateSession), all worked out from the accounts held in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UserLockServer
{
    partial class Commands
    {
        static readonly string[] TypeNames = { "", "USER", "GROUP", "OU" };

        /// <summary>
        /// One LISTEX line, in the field order ProtectedAccount(UserLockServer, string) reads. A
        /// notification flag goes as the state GET gives it: -2 not configured (flag not 1), 0 disabled
        /// (flag 1, empty list), 1 enabled.
        /// </summary>
        string ListExLine(Account a)
        {
            Func<string, string> p = n => a.Get(n, "0");
            Func<string, string> e = n => a.Get(n) != "1" ? "-2" : a.List(n.Substring(8)).Count > 0 ? "1" : "0";
            return string.Join(";", new[] {
                a.Name, FullAccountName(a), Enc(FullName(a)), _S.AccountSid(a), Enc(CanonicalName(a)), a.Type.ToString(Inv),
                p("LOGINS"), p("LOGINS WORKSTATION"), p("LOGINS TERMINAL"), p("RASLOGINS LOGINS"), p("IISCONFIG LOGINS"),
                p("DISPLAY_WELCOME_MESSAGE"), p("ALLOW_LOGOFF_PREVIOUS"),
                Enc(a.Get("POPUP_RECIPIENT")), "0", "0", "0", Enc(a.Get("EMAIL_RECIPIENT")), "0", "0", "0",
                p("MAX_SESSION_LENGTH"), p("HOURS ACTION"), p("HOURS COUNTDOWN"), p("HOURS EXCEPT"), p("HOURS MAX_INACTIVITY"), p("WORKSTATIONS EXCEPT"),
                p("HOURS TIMEQUOTAS_ENABLED"), p("ONLY_ONE_ACTIVE_SESSION"), e("ENABLED_SAME_CRED_NOTIFS"), e("ENABLED_POPUP_NOTIFS"),
                e("ENABLED_EMAIL_NOTIFS"), p("CONCURRENT_CLIENTS"), p("IS_ACCOUNT_LOCKED"),
                a.Get("MSG_ACCOUNT_LOCKED").Replace(";", ",").Replace("\r", " ").Replace("\n", " ") });
        }

        string FullAccountName(Account a)
        {
            return a.Type == Codes.Ou ? Store.Bare(a.BaseName) : _S.Domain + "\\" + Store.Bare(a.BaseName);
        }

        string FullName(Account a)
        {
            var bare = Store.Bare(a.BaseName);
            if (a.Type == Codes.User)
            {
                var u = _S.FindUser(bare);
                return u != null ? u.FullName : bare;
            }
            if (a.Type == Codes.Ou)
                return bare.Split(',')[0].Replace("OU=", "").Replace("ou=", "");
            return bare;
        }

        /// <summary>domain/OU path/name, the form of an AD canonical name.</summary>
        string CanonicalName(Account a)
        {
            var bare = Store.Bare(a.BaseName);
            var ou = a.Type == Codes.Ou ? bare : a.Type == Codes.User && _S.FindUser(bare) != null ? _S.FindUser(bare).Ou : "";
            var path = string.Join("/", ou.Split(',').Where(x => x.Trim().StartsWith("OU=", StringComparison.OrdinalIgnoreCase))
                .Select(x => x.Trim().Substring(3)).Reverse());
            var name = a.Type == Codes.Ou ? "" : "/" + FullName(a);
            return _S.Domain.ToLowerInvariant() + (path.Length > 0 ? "/" + path : a.Type == Codes.Ou ? "" : "/Users") + name;
        }

        /// <summary>GET "id" prop, or GETEFFECTIVERESTRICTIONS "id" prop: the value in force for a user.</summary>
        string AccountGet(List<string> t, bool effective)
        {
            if (t.Count < 3)
                return Ko("Missing account or property");
            var prop = Join(t, 2, t.Count);
            if (effective)
                return EffectiveGet(t[1], prop);
            var a = _S.FindAccount(t[1]);
            if (a == null)
                return Ko(string.Format("The account {0} is not protected", t[1]));
            switch (prop)
            {
                case "TYPE": return Ok(TypeNames[a.Type]);
                case "SID": return Ok(_S.AccountSid(a));
                case "ACCOUNTNAME": return Ok(a.BaseName);
                case "FULLNAME": return Ok(FullName(a));
                case "FULLACCOUNTNAME": return Ok(FullAccountName(a));
                case "ADNAME": return Ok(CanonicalName(a));
                case "MEMBERS": return List(_S.Members(a).Select(u => u.Name));
            }
            if (IsList(prop))
                return List(a.List(prop));
            string v;
            return a.Props.TryGetValue(prop, out v) ? Ok(v) : Ko("Unknown property " + prop);
        }

        string AccountSet(List<string> t)
        {
            if (t.Count < 4)
                return Ko("Missing account, property or value");
            var a = _S.FindAccount(t[1]);
            if (a == null)
                return Ko(string.Format("The account {0} is not protected", t[1]));
            var prop = Join(t, 2, t.Count - 1);
            var value = t[t.Count - 1];
            if (new[] { "TYPE", "SID", "ACCOUNTNAME", "FULLNAME", "FULLACCOUNTNAME", "ADNAME", "MEMBERS" }.Contains(prop))
                return Ko("Read-only property " + prop);
            if (IsList(prop))
            {
                a.Lists[prop] = SplitValue(prop, value);
                return Ok("Saved");
            }
            if (!a.Props.ContainsKey(prop))
                return Ko("Unknown property " + prop);
            int n;
            if (a.Props[prop].Length > 0 && !prop.Contains("RECIPIENT") && !prop.StartsWith("MSG") && !int.TryParse(value, out n))
                return Ko(string.Format("Invalid value {0} for {1}", value, prop));
            a.Props[prop] = value;
            if (prop == "IS_ACCOUNT_LOCKED")
                Console.WriteLine("Account {0} {1}", a.Name, value == "1" ? "blocked" : "unblocked");
            return Ok("Saved");
        }

        /// <summary>ADD USER|GROUP|OU "name": the name may carry the temporary suffix.</summary>
        string AccountAdd(List<string> t)
        {
            if (t.Count < 3)
                return Ko("Missing type or name");
            var type = Array.IndexOf(TypeNames, t[1].ToUpperInvariant());
            if (type < 1)
                return Ko("Unknown account type " + t[1]);
            var name = t[2].Trim();
            if (name.Length == 0)
                return Ko("Empty account name");
            // A SID of a known user or group protects that account, under its name.
            var sid = new Account { Name = name }.BaseName;
            var known = type == Codes.User ? _S.Users.Where(u => u.Sid == sid).Select(u => u.Name).FirstOrDefault()
                : _S.Groups.FirstOrDefault(g => type == Codes.Group && _S.AccountSid(new Account { Name = g, Type = type }) == sid);
            if (known != null)
                name = known + name.Substring(sid.Length);
            if (_S.FindAccount(name) != null)
                return Ko(string.Format("The account {0} is already protected", name));
            var probe = new Account { Name = name, Type = type };
            var bare = Store.Bare(probe.BaseName);
            if (type == Codes.User && _S.FindUser(bare) == null)
                return Ko(string.Format("The user {0} does not exist", bare));
            if (type == Codes.Group && !_S.Groups.Any(g => string.Equals(g, bare, StringComparison.OrdinalIgnoreCase)))
                return Ko(string.Format("The group {0} does not exist", bare));
            if (probe.IsTemporary && !ValidSuffix(name))
                return Ko("Invalid temporary account dates");
            _S.NewAccount(name, type);
            return Ok(string.Format("The {0} {1} is protected", TypeNames[type].ToLowerInvariant(), name));
        }

        static bool ValidSuffix(string name)
        {
            DateTime start, end;
            var suffix = name.Substring(name.Length - 40);
            return DateTime.TryParseExact(suffix.Substring(11, 14), "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out start) &&
                DateTime.TryParseExact(suffix.Substring(26, 14), "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out end) &&
                end >= start;
        }

        string AccountDelete(List<string> t)
        {
            if (t.Count < 3)
                return Ko("Missing type or name");
            var a = _S.FindAccount(t[2]);
            if (a == null || !string.Equals(TypeNames[a.Type], t[1], StringComparison.OrdinalIgnoreCase))
                return Ko(string.Format("The {0} {1} is not protected", t[1].ToLowerInvariant(), t[2]));
            _S.Accounts.Remove(a);
            return Ok(string.Format("The {0} {1} is no longer protected", t[1].ToLowerInvariant(), t[2]));
        }

        #region effective restrictions

        /// <summary>The user an id names: a protected user account, a user name or a SID.</summary>
        User Subject(string id)
        {
            var a = _S.FindAccount(id);
            if (a != null && a.Type == Codes.User)
                return _S.FindUser(Store.Bare(a.BaseName));
            return _S.FindUser(Store.Bare(id));
        }

        string EffectiveGet(string id, string prop)
        {
            var u = Subject(id);
            var account = _S.FindAccount(id);
            if (u == null && account == null)
                return Ko(string.Format("The account {0} is unknown", id));
            var applying = u != null ? _S.Applying(u) : new List<Account> { account };
            switch (prop)
            {
                case "TYPE": return Ok(u != null ? "USER" : TypeNames[account.Type]);
                case "SID": return Ok(u != null ? u.Sid : _S.AccountSid(account));
                case "ACCOUNTNAME": return Ok(u != null ? u.Name : account.BaseName);
                case "FULLNAME": return Ok(u != null ? u.FullName : FullName(account));
                case "FULLACCOUNTNAME": return Ok(u != null ? u.FullAccount : FullAccountName(account));
                case "ADNAME": return Ok(account != null ? CanonicalName(account) : _S.Domain.ToLowerInvariant() + "/Users/" + u.FullName);
                case "EFFECTIVE_ISLOCKEDBYUSERLOCK": return Ok(applying.Any(a => a.Type == Codes.User && a.Get("IS_ACCOUNT_LOCKED") == "1") ? "True" : "False");
                case "EFFECTIVE_LOCKEDBYUSERLOCKMSG":
                    var locked = applying.FirstOrDefault(a => a.Type == Codes.User && a.Get("IS_ACCOUNT_LOCKED") == "1");
                    return Ok(locked != null ? locked.Get("MSG_ACCOUNT_LOCKED") : "");
                case "EFFECTIVE_CLIENTRESTRICTIONS":
                    return Ok(string.Join("\n", applying.Where(a => a.List("WORKSTATIONS CUSTOMSESSIONWORKSTATIONS").Count + a.List("WORKSTATIONS CUSTOMSESSIONIPS").Count + a.List("WORKSTATIONS CUSTOMSESSIONOUS").Count > 0)
                        .Select(a => string.Join(",", Enc(a.Name), a.Get("WORKSTATIONS EXCEPT") == "1" ? "True" : "False",
                            string.Join(";", a.List("WORKSTATIONS CUSTOMSESSIONWORKSTATIONS")), string.Join(";", a.List("WORKSTATIONS CUSTOMSESSIONIPS")),
                            Enc(string.Join(";", a.List("WORKSTATIONS CUSTOMSESSIONOUS")))))));
                case "HOURS EFFECTIVE_TIMEFRAMES":
                    return Ok(string.Join("\n", applying.Where(a => a.List("HOURS CUSTOMSESSIONHOURS").Count > 0)
                        .Select(a => Enc(a.Name) + "," + (a.Get("HOURS EXCEPT") == "1" ? "True" : "False") + "," + string.Join(",", a.List("HOURS CUSTOMSESSIONHOURS")))));
                case "HOURS EFFECTIVE_TIMEQUOTAS": return Ok(EffectiveQuotas(applying));
                case "EFFECTIVE_GROUPRESTRICTIONS":
                    var groups = applying.Where(a => a.Type != Codes.User).ToList();
                    if (groups.Count == 0)
                        return Ok("");
                    Func<string, string> line = p => string.Join(",", groups.Where(g => g.GetInt(p, -2) >= 0).Select(g => Enc(g.Name) + ";" + g.Get(p)));
                    return Ok(string.Join("\n", line("LOGINS GROUP_WORKSTATION"), line("LOGINS GROUP_TERMINAL"), line("LOGINS GROUP"),
                        line("RASLOGINS GROUP_RASLOGINS"), line("IISCONFIG GROUP_IISLOGINS")));
            }
            // Plain properties: the first account in force that configures it (own account, then groups, then OUs).
            if (IsList(prop))
            {
                var withList = applying.FirstOrDefault(a => a.List(prop).Count > 0);
                return List(withList != null ? withList.List(prop) : new List<string>());
            }
            string value = null;
            foreach (var a in applying)
            {
                string v;
                if (a.Props.TryGetValue(prop, out v) && v != "-2" && (value == null || v.Length > 0))
                {
                    value = v;
                    break;
                }
            }
            if (value == null)
            {
                for (int i = 0; i < Store.AccountDefaults.GetLength(0) && value == null; i++)
                    if (Store.AccountDefaults[i, 0] == prop)
                        value = Store.AccountDefaults[i, 1];
                if (value == null)
                    return Ko("Unknown property " + prop);
            }
            return Ok(value);
        }

        string EffectiveQuotas(List<Account> applying)
        {
            return string.Join("\n", applying.Where(a => a.Get("HOURS TIMEQUOTAS_ENABLED", "1") == "1" && a.List("HOURS TIMEQUOTAS").Count > 0)
                .Select(a => Enc(a.Name) + "," + string.Join(",", a.List("HOURS TIMEQUOTAS"))));
        }

        #endregion

        #region time quotas

        static readonly int[] QuotaSessionTypes = { Codes.Workstation, Codes.Terminal, Codes.Ras, Codes.Iis };

        /// <summary>TIMEQUOTASCOUNTS "user": the quotas in force, then the consumed seconds per session type and period.</summary>
        string TimeQuotasCounts(List<string> t)
        {
            var u = t.Count > 1 ? Subject(t[1]) : null;
            if (u == null)
                return Ko("Unknown user " + (t.Count > 1 ? t[1] : ""));
            var quotas = EffectiveQuotas(_S.Applying(u));
            var sb = new System.Text.StringBuilder("OK: Time quotas are:\n");
            if (quotas.Length > 0)
                sb.Append(quotas).Append('\n');
            sb.Append("Time counts are:\nST, D, W, M, Q, S, Y");
            for (int k = 0; k < 4; k++)
            {
                var open = _S.Sessions.Where(s => s.User == u && s.Type == QuotaSessionTypes[k]).Sum(s => (long)(DateTime.Now - s.Logon).TotalSeconds);
                sb.Append('\n').Append(QuotaSessionTypes[k].ToString(Inv));
                for (int p = 0; p < 6; p++)
                    sb.Append(',').Append(Math.Max(0, u.Consumed[k, p] + open).ToString(Inv));
            }
            return sb.ToString();
        }

        /// <summary>DECREASECONSUMEDTIME "user" minutes sessionTypes periods; -1 minutes resets.</summary>
        string DecreaseConsumedTime(List<string> t)
        {
            int minutes, types, periods;
            if (t.Count < 5 || !int.TryParse(t[2], out minutes) || !int.TryParse(t[3], out types) || !int.TryParse(t[4], out periods))
                return Ko("Invalid arguments");
            var u = Subject(t[1]);
            if (u == null)
                return Ko("Unknown user " + t[1]);
            for (int k = 0; k < 4; k++)
            {
                if ((types & QuotaSessionTypes[k]) == 0)
                    continue;
                var open = _S.Sessions.Where(s => s.User == u && s.Type == QuotaSessionTypes[k]).Sum(s => (long)(DateTime.Now - s.Logon).TotalSeconds);
                for (int p = 0; p < 6; p++)
                    if ((periods & (1 << p)) != 0)
                        u.Consumed[k, p] = minutes < 0 ? -open : u.Consumed[k, p] - minutes * 60L;
            }
            return Ok("Consumed time updated");
        }

        #endregion

        #region logon simulation

        /// <summary>SimulateSession "account" "computer" "client" "ips" "SessionType" "OADate": would the logon be allowed?</summary>
        string Simulate(List<string> t)
        {
            if (t.Count < 7)
                return Ko("0 Missing arguments");
            var u = Subject(t[1]);
            if (u == null)
                return Ko("0 Unknown user " + t[1]);
            var type = Codes.SessionTypeFromName(t[5]);
            double oa;
            var when = double.TryParse(t[6], NumberStyles.Float, CultureInfo.GetCultureInfo("en-US"), out oa) && oa > 1 ? DateTime.FromOADate(oa) : DateTime.Now;
            var computer = t[2].Length > 0 ? t[2] : _S.MachineName;
            var reason = Refusal(u, computer, type, when);
            return reason == null ? Ok("1 Session can open") : Ko("0 " + reason);
        }

        /// <summary>The first restriction in force that refuses the logon, or null.</summary>
        string Refusal(User u, string computer, int type, DateTime when)
        {
            var applying = _S.Accounts.Where(a => a.InPeriod(when) && _S.Members(a).Contains(u)).OrderBy(a => a.Type).ToList();
            var locked = applying.FirstOrDefault(a => a.Type == Codes.User && a.Get("IS_ACCOUNT_LOCKED") == "1");
            if (locked != null)
                return "The account is blocked: " + locked.Get("MSG_ACCOUNT_LOCKED");
            var own = _S.Sessions.Where(s => s.User == u).ToList();
            Func<string, int> limit = p => applying.Select(a => a.GetInt(p, -2)).Where(v => v >= 0).DefaultIfEmpty(-1).First();
            var total = limit("LOGINS");
            if (total >= 0 && own.Count >= total)
                return string.Format("The user already has {0} sessions (limit {1})", own.Count, total);
            var kind = type == Codes.Terminal ? "LOGINS TERMINAL" : type == Codes.Ras ? "RASLOGINS LOGINS" : type == Codes.Iis ? "IISCONFIG LOGINS" : "LOGINS WORKSTATION";
            var max = limit(kind);
            if (max >= 0 && own.Count(s => s.Type == type) >= max)
                return string.Format("The user already has {0} sessions of this type (limit {1})", own.Count(s => s.Type == type), max);
            foreach (var a in applying)
            {
                var frames = a.List("HOURS CUSTOMSESSIONHOURS").Select(f => f.Split(':')).Where(f => f.Length == 4).ToList();
                if (frames.Count > 0 && a.Get("HOURS EXCEPT") != "-2")
                {
                    var day = 1 << (((int)when.DayOfWeek + 6) % 7);
                    var minute = when.Hour * 60 + when.Minute;
                    var inFrame = frames.Any(f => (int.Parse(f[3]) & type) != 0 && (int.Parse(f[2]) & day) != 0 && minute >= int.Parse(f[0]) && minute < int.Parse(f[1]));
                    if (inFrame == (a.Get("HOURS EXCEPT") == "1"))
                        return "Logon is not allowed at this time by " + a.Name;
                }
                var computers = a.List("WORKSTATIONS CUSTOMSESSIONWORKSTATIONS").Select(w => w.Split(':')).ToList();
                if (computers.Count > 0 && a.Get("WORKSTATIONS EXCEPT") != "-2")
                {
                    var listed = computers.Any(w => string.Equals(w[0], computer, StringComparison.OrdinalIgnoreCase) && (w.Length < 2 || (int.Parse(w[1]) & type) != 0));
                    if (listed == (a.Get("WORKSTATIONS EXCEPT") == "1"))
                        return "Logon is not allowed from " + computer + " by " + a.Name;
                }
            }
            return null;
        }

        #endregion
    }
}
