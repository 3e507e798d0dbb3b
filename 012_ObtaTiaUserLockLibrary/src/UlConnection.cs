/*
 * Sends text commands over the UserLockPipe base and turns replies of the form "OK: payload" or
 * "KO: message" into booleans, numbers, strings, string lists and dates, keeping the text after
 * the four-character prefix. Execute holds the instance lock and times and logs each command. If a
 * command throws, Execute closes, reconnects to the same server with empty credentials and retries
 * once. IsResultOk keeps _LastMessage, which LastMessage exposes. Connect clears the cached server
 * mode and rights; AccountName is read once by a HELO command and cached.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;
using ObtaTia.Base;
using ObtaTia.DocumentLibrary;

namespace ObtaTia.UserLockLibrary {
    public class UlConnection : UserLockPipe {
        /// <summary>
        /// Text after the prefix of the last reply checked by IsResultOk, or the whole reply when
        /// it starts with neither OK nor KO; Execute sets "Command not executed!" before each send.
        /// </summary>
        string _LastMessage;
        bool _Connected;
        /// <summary>
        /// Raised from Execute only when the reconnect after a failed command throws, just before
        /// that exception is rethrown.
        /// </summary>
        public OnDisconnectEvent OnDisconnected;
        public delegate void OnDisconnectEvent(Exception ex);

        public bool ExecuteNoData(string command) {
            return IsResultOk(Execute(command));
        }

        public bool ExecuteWithMessage(string command, out string message) {
            return IsResultOk(Execute(command), out message);
        }

        /// <summary>
        /// Tests if the response is "OK"
        /// </summary>
        public static bool IsOk(string s) {
            // Stricter than IsResultOk: a multi-line reply starting "OK:\n" is not OK here, so the
            // typed getters that use this test treat such replies as failures.
            return s.StartsWith("OK: ");
        }

        public string LastMessage {
            get { return _LastMessage; }
        }

        /// <summary>
        /// Tests if the response is "OK", storing the rest of the string in the LastMessage property
        /// </summary>
        public bool IsResultOk(string s, out string message) {
            // For example "KO: denied" returns false with message "denied".
            bool isOk = IsResultOk(s);
            message = _LastMessage;
            return isOk;
        }

        public bool IsResultOk(string s) {
            // Both accepted prefixes are four characters long, so Substring(4) strips either;
            // "OK:\nA\nB" leaves "A\nB" in LastMessage.
            var isOk = s.StartsWith("OK: ") || s.StartsWith("OK:\n");
            if (!isOk) {
                if (s.StartsWith("KO: ")) {
                    _LastMessage = s.Substring(4);
                } else {
                    // No OK, NO KO, Error!
                    _LastMessage = s;
                }
            } else {
                _LastMessage = s.Substring(4);
            }
            return isOk;
        }

        public override void Close() {
            // base.Close runs only after a Connect that returned, so repeated Close calls reach it
            // once.
            if (_Connected) {
                base.Close();
            }
            _Connected = false;
        }

        public bool Connected {
            get { return _Connected; }
        }

        public override void Connect(string szServerName, string szUserName, string szDomain, string szPassword) {
            // Same monitor as Execute, so connects and commands are serialized; Execute calls
            // Connect while holding it, which works because the monitor is re-entrant for the same
            // thread.
            lock (this) {
                _Connected = false;
                _RightsAsked = false;
                _ServerType = ServerMode.Invalid;
                base.Connect(szServerName, szUserName, szDomain, szPassword);
                // Set only when base.Connect returns without throwing; on an exception the flag
                // stays false.
                _Connected = true;
            }
        }

        ServerMode _ServerType = ServerMode.Invalid;

        public override string Execute(string szCommand) {
            lock (this) {
                _LastMessage = "Command not executed!";
                DateTime start = DateTime.Now;
                string result = null;
                try {
                    TraceLog.WriteLine(System.Diagnostics.TraceEventType.Verbose, "Sending {0} command", szCommand);
                    result = base.Execute(szCommand);
                    if (!IsOk(result)) {
                        TraceLog.TraceError(string.Format("{0} {1}", szCommand, result));
                    }
                } catch (ThreadAbortException) {
                    throw;
                } catch (Exception) {

                    // Any other failure: drop the connection, reconnect to ServerName and send the
                    // command once more; an exception from that retry is not caught.
                    Close();
                    // A failed QUIT is not retried and returns null before the timing log.
                    if (szCommand.ToUpper() == "QUIT")
                        return null;
                    try {
                        Connect(ServerName);
                    } catch (Exception exception) {
                        if (OnDisconnected != null)
                            OnDisconnected(exception);
                        throw;
                    }
                    if (Connected)
                        result = base.Execute(szCommand);
                }
                var elapsed = (DateTime.Now - start);
                // Commands slower than half a second are logged at Information level; others only
                // when verbose logging is on.
                var isInteresting = elapsed.TotalSeconds > 0.5;
                if (isInteresting || TraceLog.VerboseLog)
                    TraceLog.WriteLine(isInteresting ? System.Diagnostics.TraceEventType.Information : System.Diagnostics.TraceEventType.Verbose, 
                               "Command {0} was executed in {1} and returned {2} chars", szCommand, elapsed, result.Length);
                return result;
            }
        }

        public override string ServerName {
            get { return base.ServerName; }
        }

        public string ServerVersion {
            get { return Execute("VERSION"); }
        }

        public void Connect(string serverName) {
            // Passes empty user, domain and password to the four-argument Connect.
            Connect(serverName, string.Empty, string.Empty, string.Empty);
        }

        bool _RightsAsked;

        public bool SetBool(string baseCommand, string propertyName, bool value) {
            return ExecuteNoData(string.Format("{0} {1} {2}", baseCommand, propertyName, (value ? "1" : "0")));
        }

        public bool SetInt(string baseCommand, string propertyName, int value) {
            return ExecuteNoData(string.Format("{0} {1} {2}", baseCommand, propertyName, value));
        }

        public bool SetUInt(string baseCommand, string propertyName, uint value) {
            return ExecuteNoData(string.Format("{0} {1} {2}", baseCommand, propertyName, value));
        }

        public bool SetStringList(string baseCommand, string propertyName, IList<string> list) {
            // Entries are joined as given; they do not go through EncodeParameterArgument.
            var sm = new StringMerger();
            foreach (var s in list)
                sm.MergeWithComa(s);
            // A empty list is evaluated incorrectlty on the server 
            // convert it into one single empty string with the value "" and not leave nothing (which is evaluated an error)
            if (list.Count == 0)
                sm.MergeWithComa(@"""""");
            return ExecuteNoData(string.Format("{0} {1} {2}", baseCommand, propertyName, sm));
        }

        public void GetBool(string baseCommand, string properyName, ref bool value) {
            value = GetBool(baseCommand, properyName);
        }

        public bool GetBool(string baseCommand, string propertyName) {
            return GetBool(string.Format("{0} {1}", baseCommand, propertyName));
        }

        public void GetBool(string request, ref bool value) {
            string s = Execute(request);
            
            // The value is left unchanged when the reply is not OK; only a payload of 1 gives
            // true, and a non-numeric payload makes Convert.ToInt32 throw.
            if (IsOk(s))
                value = Convert.ToInt32(s.Substring(4)) == 1;
        }

        public bool GetBool(string request) {
            bool result = false;
            GetBool(request, ref result);
            return result;
        }

        public int GetInt(string baseCommand, string propertyName) {
            return GetInt(string.Format("{0} {1}", baseCommand, propertyName));
        }

        public int GetInt(string sRequest) {
            string s = Execute(sRequest);
            if (IsOk(s))
                return Convert.ToInt32(s.Substring(4));
            // -3 is the result for any reply that is not OK.
            return -3;
        }

        public void GetInt(string request, ref int iRef) {
            iRef = GetInt(request);
        }

        public uint GetUInt(string baseCommand, string propertyName) {
            return GetUInt(string.Format("{0} {1}", baseCommand, propertyName));
        }

        public uint GetUInt(string sRequest) {
            string s = Execute(sRequest);
            if (IsOk(s))
                return Convert.ToUInt32(s.Substring(4));
            // 0 is the result for any reply that is not OK.
            return 0u;
        }

        public void GetUInt(string request, ref uint iRef) {
            iRef = GetUInt(request);
        }

        public string GetString(string sRequest) {
            string s = Execute(sRequest);
            // Uses IsResultOk, so LastMessage is updated and "OK:\n" replies are accepted here,
            // unlike GetString with a ref argument.
            if (IsResultOk(s)) {
                return s.Substring(4);
            } else {
                return string.Empty;
            }
        }

        public bool GetStringList(string request, ref List<string> list) {
            string theResult = Execute(request);
            if (IsResultOk(theResult)) {
                // The list is cleared only on success; after a failed reply it keeps its old
                // contents.
                list.Clear();
                var splitName = theResult.Split('\n');
                // Index 0 is skipped as the header line and empty lines are dropped:
                // "OK:\nx\n\ny\n" gives ["x", "y"].
                for (int i = 1; i < splitName.Length; i++) {
                    if (!string.IsNullOrEmpty(splitName[i]))
                        list.Add(splitName[i]);
                }
                return true;
            }
            return false;
        }

        public List<string> GetStringList(string request) {
            var list = new List<string>();
            var result = GetStringList(request, ref list);
            // Null marks a failed reply, while an OK reply with no lines gives an empty list.
            if (!result)
                return null;
            return list;

        }

        public List<string> GetStringList(string baseCommand, string propertyName) {
            return GetStringList(string.Format("{0} {1}", baseCommand, propertyName));
        }


        public void GetString(string sRequest, ref string sRef) {
            string s = Execute(sRequest);
            // sRef keeps its old value when the reply is not OK.
            if (IsOk(s)) {
                sRef = s.Substring(4);
            }
        }

        public void GetString(string baseCommand, string propertyName, ref string sRef) {
            GetString(string.Format("{0} {1}", baseCommand, propertyName), ref sRef);
        }

        public string GetString(string baseCommand, string propertyName) {
            return GetString(string.Format("{0} {1}", baseCommand, propertyName));
        }

        public static string EncodeParameterArgument(string original) {
            if (string.IsNullOrEmpty(original))
                return @"""""";
            // Each double quote and the run of n backslashes before it becomes 2n+1 backslashes
            // and the quote, so a"b becomes a\"b.
            string value = Regex.Replace(original, @"(\\*)" + "\"", @"$1\$0");
            // Only values containing whitespace are wrapped in quotes, with trailing backslashes
            // doubled so they don't escape the closing quote: a b\ becomes "a b\\".
            value = Regex.Replace(value, @"^(.*\s.*?)(\\*)$", "\"$1$2$2\"", RegexOptions.Singleline);
            return value;
        }

        public bool SetString(string request, string value) {
            return ExecuteNoData(string.Format("{0} {1}", request, EncodeParameterArgument(value)));
        }

        public bool SetString(string baseCommand, string propertyName, string value) {
            return SetString(string.Format("{0} {1}", baseCommand, propertyName), value);
        }

        public void GetDateTime(string sRequest, out DateTime datetime) {
            datetime = DateTime.MinValue;
            string result = Execute(sRequest);
            if (IsOk(result)) {
                // The payload is an OLE Automation date read with invariant culture: the whole
                // part counts days and the fraction is the time of day, so .5 is noon.
                double idate = Convert.ToDouble(result.Substring(4), NumberFormatInfo.InvariantInfo);
                datetime = DateTime.FromOADate(idate);
            }
        }

        public void GetDateTime(string baseCommand, string propertyName, ref DateTime datetime) {
            // The ref argument is overwritten even on failure, then with DateTime.MinValue.
            GetDateTime(string.Format("{0} {1}", baseCommand, propertyName), out datetime);
        }

        public void SetToUserLockServer<T>(List<T> list, bool bAdd, string sProtectedAccountName) where T : BaseListedItem {
            int iCount = (int)list.Count;
            for (int iIndex = 0; iIndex < iCount; iIndex++) {
                T item = list[iIndex];
                // Each item sends its own commands over this connection, in list order.
                item.SetToUserLockServer(this, bAdd, sProtectedAccountName);
            }
        }

        public ServerMode ServerType {
            get {
                // Cached until the next Connect; if the reply maps to Invalid, SERVERMODE is asked
                // again on the next read.
                if (_ServerType == ServerMode.Invalid)
                    _ServerType = ServerProperties.ServerModeFromString(GetString("SERVERMODE"));
                return _ServerType;
            }
        }

        UserLockRights _Rights;
        public UserLockRights Rights {
            get {
                // Cached after the first OK reply; a failed CHECKRIGHTS grants no rights and is asked again.
                if (!_RightsAsked) {
                    string s = Execute("CHECKRIGHTS");
                    _Rights = (UserLockRights)0;
                    if (s != null && IsOk(s)) {
                        // The reply payload is the rights bit mask as a decimal integer.
                        _Rights = (UserLockRights)Convert.ToInt32(s.Substring(4));
                        _RightsAsked = true;
                    }
                }
                return _Rights;
            }
        }


        public bool IsAllowed(UserLockRights rightToTest) {
            // True when any bit of rightToTest is granted, so a combined mask passes if only one
            // of its rights is held.
            return (Rights & rightToTest) != 0;
        }


        string _AccountName;
        public string AccountName {
            get {
                // The empty string is cached before asking, so a failed or unparsable HELO is not
                // repeated.
                if (_AccountName == null) {
                    _AccountName = string.Empty;
                    string message;
                    if (ExecuteWithMessage("HELO " + UserLockServer.LocalMachineName, out message)) {
                        // The name is the text between a single pair of parentheses in the reply:
                        // "x (abc) y" gives "abc"; any other shape leaves it empty.
                        var s1 = message.Split('(');
                        if (s1.Length == 2) {
                            var s2 = s1[1].Split(')');
                            if (s2.Length == 2)
                                _AccountName = s2[0];
                        }
                    }
                }
                return _AccountName;
            }
        }
    }
}
