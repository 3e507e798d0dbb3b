/*
 * Drives the console's User sessions node on the local UserLock server through ConsoleHost and
 * ConsoleActions, and checks what it shows and does against what the server itself reports. Server
 * opens a new UserLockServer connection for each read, after StandInServer.Ensure has made sure
 * something answers on the admin pipe. Find, Workstation and Account build on Server to read a
 * session, a consumed time or a protected account before and after an action. Act ticks the
 * matching rows, runs a named action and returns its progress lines. Tests that change server
 * rights, mode, protection or options put them back in finally blocks or through CommonOptions,
 * and tests that use up a session need a restarted server.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.ConfigurationSections;
using ObtaTia.UserLockLibrary.DocumentConfigurations;
using ObtaTia.UserLockLibrary.DocumentForms;
using ObtaTia.UserLockLibrary.Forms;
using Security.Tests.ConsoleServersAndAccounts;
using Xunit;

namespace Security.Tests.ConsoleSessionsAndAgents
{
    /// <summary>
    /// The "User sessions" node of the local server in the console window, against the stand-in
    /// server. Sessions these tests use up (the stand-in cannot open new ones): cwhite's RAS
    /// session on RAS-01 (logged off) and bmartin's orphaned session on WKS-004 (reset); jdoe's
    /// session on WKS-001 ends locked, asmith's consumed time is decreased by a minute and reset
    /// for the day, dlee is blocked and unblocked (his protection removed again).
    /// </summary>
    public class UserSessionsTests
    {
        /// <summary>
        /// The connection to "." lives only while read runs and is disposed as soon as it returns,
        /// so each call sees the server's state at that moment.
        /// </summary>
        internal static T Server<T>(Func<UserLockServer, T> read)
        {
            StandInServer.Ensure();
            using (var server = new UserLockServer("."))
                return read(server);
        }

        /// <summary>
        /// Skips rows whose Session is null and takes the first session of the user that match
        /// accepts. It returns null when none matches, which the tests use to check that a session
        /// has gone.
        /// </summary>
        static Session Find(string user, Func<Session, bool> match)
        {
            return Server(s => s.AllUserSessions.Where(r => r.UserName == user && r.Session != null).Select(r => r.Session).FirstOrDefault(match));
        }

        [Fact]
        public void Sessions_AreListedByUsers_AndByMachines()
        {
            using (var console = new ConsoleHost())
            {
                var shown = console.Run(() =>
                {
                    // In the default view each row is a ReportedUserSession. After the switch to
                    // the machine view the rows are ReportedMachineSession, which is why the two
                    // reads cast differently.
                    var control = ConsoleActions.Open("UserSessions");
                    var byUsers = Enumerable.Range(0, ConsoleActions.SessionsView(control).RowCount)
                        .Select(i => ((ReportedUserSession)ConsoleActions.SessionsView(control).GetRow(i)).UserName).Distinct().ToList();
                    ConsoleHost.Action("View by machines");
                    var byMachines = Enumerable.Range(0, ConsoleActions.SessionsView(control).RowCount)
                        .Select(i => ((ReportedMachineSession)ConsoleActions.SessionsView(control).GetRow(i)).MachineName).Distinct().ToList();
                    return new { byUsers, byMachines };
                });
                // Both sides are made distinct and sorted, so only the set of names is compared,
                // not the grid order or how many sessions each user has.
                Assert.Equal(Server(s => s.AllUserSessions.Select(r => r.UserName).Distinct().OrderBy(n => n).ToList()), shown.byUsers.OrderBy(n => n));
                Assert.Equal(Server(s => s.MachineSessions.Select(r => r.MachineName).Distinct().OrderBy(n => n).ToList()), shown.byMachines.OrderBy(n => n));
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void Filters_ShowActiveSessions_AndSessionsOfUnavailableComputers()
        {
            using (var console = new ConsoleHost())
            {
                var shown = console.Run(() =>
                {
                    var control = ConsoleActions.Open("UserSessions");
                    ConsoleHost.Action("Only the active sessions");
                    var active = ConsoleActions.SessionRows(control);
                    ConsoleHost.Action("Only the sessions on unavailable computers");
                    var orphaned = ConsoleActions.SessionRows(control);
                    return new { active, orphaned };
                });
                // NotEmpty comes first because Assert.All would pass on an empty list.
                Assert.NotEmpty(shown.active);
                Assert.All(shown.active, s => Assert.False(s.IsLockedOrDisconnected));
                Assert.Equal(Server(s => s.UserSessionsActiveSessionsOnly.Count), shown.active.Count);
                // Unavailable-computer sessions are compared by KeyName, sorted on both sides,
                // because the grid order need not follow the server's.
                Assert.Equal(Server(s => s.UserSessionsComputerUnavailableOnly.Select(r => r.Session.KeyName).OrderBy(k => k).ToList()),
                    shown.orphaned.Select(s => s.KeyName).OrderBy(k => k));
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void UnavailableComputersFilter_StaysAfterARefresh_OnAStandaloneServer()
        {
            using (var console = new ConsoleHost())
            {
                try
                {
                    // The mode is put back in the finally block even when an assert fails, so the
                    // tests that follow see the server's usual mode.
                    ServerPropertiesTests.SetMode(console, "STANDALONE_TS");
                    int rows = console.Run(() =>
                    {
                        var control = ConsoleActions.Open("UserSessions");
                        ConsoleHost.Action("Only the sessions on unavailable computers");
                        // The refresh runs after the filter is chosen. The row count read
                        // afterwards must still equal the server's filtered count, so a refresh
                        // that dropped the filter would show every session and fail.
                        ConsoleHost.Action("Refresh");
                        return ConsoleActions.SessionsView(control).RowCount;
                    });
                    Assert.Equal(Server(s => s.UserSessionsComputerUnavailableOnly.Count), rows);
                    console.AssertNoErrors();
                }
                finally
                {
                    ServerPropertiesTests.RestoreMode(console);
                }
            }
        }

        /// <summary>Ticks the sessions, runs the action and gives the lines of its progress window.</summary>
        static System.Collections.Generic.List<string[]> Act(ConsoleHost console, string action, Func<Session, bool> match)
        {
            // Runs on the console's thread. NotEmpty fails the test when match ticks no row, so
            // the action never runs on an empty selection. Each returned line is one progress
            // entry: the tests read the outcome at index 1 and a failure's reason at index 2.
            return console.Run(() =>
            {
                var control = ConsoleActions.Open("UserSessions");
                Assert.NotEmpty(ConsoleActions.TickSessions(control, match));
                ConsoleHost.Action(action);
                return ConsoleActions.Progress(console);
            });
        }

        [Fact]
        public void Logoff_ClosesTheSelectedSession()
        {
            // The session is looked up before the logoff because the logoff uses it up: on a
            // second run none is found, and the message asks for a server restart.
            var session = Find("cwhite", s => s.ComputerName == "RAS-01");
            Assert.True(session != null, "cwhite's RAS session is gone: restart the stand-in server");
            using (var console = new ConsoleHost())
            {
                var lines = Act(console, "Logoff", s => s.KeyName == session.KeyName);
                Assert.Equal("Success", lines.Single()[1]);
                // The KeyName taken beforehand identifies exactly this session, so null afterwards
                // means it was closed.
                Assert.Null(Find("cwhite", s => s.KeyName == session.KeyName));
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void Lock_LocksTheSelectedSession()
        {
            using (var console = new ConsoleHost())
            {
                var lines = Act(console, "Lock", s => s.ComputerName == "WKS-001" && s.UserName == "jdoe");
                Assert.Equal("Success", lines.Single()[1]);
                Assert.True(Find("jdoe", s => s.ComputerName == "WKS-001").IsLockedOrDisconnected);
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void Reset_RemovesTheOrphanedSession()
        {
            var session = Find("bmartin", s => s.ComputerName == "WKS-004");
            Assert.True(session != null, "bmartin's session on WKS-004 is gone: restart the stand-in server");
            using (var console = new ConsoleHost())
            {
                var lines = Act(console, "Reset", s => s.KeyName == session.KeyName);
                Assert.Equal("Success", lines.Single()[1]);
                Assert.Null(Find("bmartin", s => s.KeyName == session.KeyName));
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void SendPopup_ReachesInteractiveSessionsOnly()
        {
            using (var console = new ConsoleHost())
            {
                // Answer is registered before Act runs, so the popup dialog is filled in and
                // confirmed when the action opens it.
                console.Answer<SendPopupForm>(f =>
                {
                    ConsoleHost.Find<Control>(f, "PopupMessage").Text = "Please save your work";
                    ConsoleHost.Click(f, "Ok");
                });
                // The user's own workstation session, and asmith's IIS session that takes no popup.
                var lines = Act(console, "Send a popup", s => (s.SessionType == SessionType.Workstation && string.Equals(s.ComputerName, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                    || (s.UserName == "asmith" && s.SessionType == SessionType.IIS));
                // There is one progress line per ticked session. Exactly two lines means the match
                // hit one session of each kind, and only the IIS one may fail, with the reason
                // given.
                Assert.Equal(2, lines.Count);
                Assert.Contains(lines, l => l[1] == "Success");
                Assert.Contains(lines, l => l[1] == "Failed" && l[2] == "Only interactive sessions can receive a message");
                console.AssertNoErrors();
            }
        }

        static ConsumedTime Workstation(string user)
        {
            // First throws when the user has no Workstation entry. Each call uses a new
            // connection, so two calls give two separate readings.
            return Server(s => s.GetUserQuotaStatus(user).First(c => c.SessionType == SessionType.Workstation));
        }

        [Fact]
        public void ConsumedTime_IsDecreased_AndReset()
        {
            using (var console = new ConsoleHost())
            {
                // Read before the decrease, so the change in Week can be measured.
                var before = Workstation("asmith");
                console.Answer<DecreaseConsumedTimeForm>(f =>
                {
                    // Typed one key at a time, through texts that are no time yet.
                    foreach (int length in Enumerable.Range(1, 8))
                        ConsoleHost.Find<Control>(f, "timeEditTime").Text = "00:01:00".Substring(0, length);
                    ConsoleHost.Click(f, "Ok");
                });
                // Answers Yes to the confirmation the decrease asks for.
                console.AnswerMessage("Yes");
                console.Run(() =>
                {
                    ConsoleActions.FocusUser(ConsoleActions.Open("UserSessions"), "asmith");
                    ConsoleHost.Action("Display the consumed time");
                    // Gives the consumed-time document time to load before its grid is read.
                    ConsoleHost.Pump(1000);
                    var quotas = (DevExpress.XtraGrid.Views.Grid.GridView)ConsoleActions.Field(console.Document<TimeQuotasStatusForm>(), "gridViewUserQuotas");
                    // The action works on the focused cell, so the Workstation row and the Week
                    // column are focused before it runs.
                    quotas.FocusedRowHandle = Enumerable.Range(0, quotas.RowCount).First(i => (string)quotas.GetRowCellValue(i, "colSessionsType") == "Workstation");
                    quotas.FocusedColumn = quotas.Columns["colWeek"];
                    ConsoleHost.Pump(200);
                    ConsoleHost.Action("Decrease the consumed time");
                });
                var decreased = Workstation("asmith");
                // A decrease of 00:01:00 should lower Week by 60 seconds. Values down to 40 are
                // accepted, so up to 20 seconds consumed between the two readings still pass.
                Assert.InRange((before.Week - decreased.Week).TotalSeconds, 40, 60);

                console.AnswerMessage("Yes");
                console.Run(() =>
                {
                    // The consumed-time form opened by the first Run is reused. This time the Day
                    // column is focused, so the reset targets the day.
                    var quotas = (DevExpress.XtraGrid.Views.Grid.GridView)ConsoleActions.Field(console.Document<TimeQuotasStatusForm>(), "gridViewUserQuotas");
                    ConsoleHost.Pump(500);
                    quotas.FocusedRowHandle = Enumerable.Range(0, quotas.RowCount).First(i => (string)quotas.GetRowCellValue(i, "colSessionsType") == "Workstation");
                    quotas.FocusedColumn = quotas.Columns["colDay"];
                    ConsoleHost.Pump(200);
                    ConsoleHost.Action("Reset this time");
                });
                var reset = Workstation("asmith");
                // Under 30 seconds counts as reset, which leaves room for time consumed after the
                // reset.
                Assert.True(reset.Day.TotalSeconds < 30, "day not reset: " + reset.Day);
                // Week may only have grown since the decrease, which shows that resetting the day
                // left the weekly total alone.
                Assert.True(reset.Week >= decreased.Week, "week changed by the reset of the day");
                console.AssertNoErrors();
            }
        }

        /// <summary>
        /// Returns null when the user is not a protected account. GetInfo runs only on a found
        /// account, so its block state and message are loaded while the connection is still open.
        /// </summary>
        static ProtectedAccount Account(UserLockServer server, string name)
        {
            var account = server.ProtectedAccounts.Find(p => p.Name == name);
            if (account != null)
                account.GetInfo();
            return account;
        }

        [Fact]
        public void BlockAndUnblock_AUserFromHisRow()
        {
            // Records whether dlee was protected before the test, so the finally block removes
            // only a protection this test created.
            bool wasProtected = Server(s => Account(s, "dlee") != null);
            try
            {
                using (var console = new ConsoleHost())
                {
                    console.Answer<BlockUserActionForm>(f =>
                    {
                        ConsoleHost.Find<Control>(f, "memoEditMessage").Text = "Blocked from the user sessions";
                        ConsoleHost.Find<DevExpress.XtraEditors.CheckEdit>(f, "checkEditWaitingSignout").Checked = true;
                        ConsoleHost.Click(f, "Block");
                    });
                    console.Run(() =>
                    {
                        ConsoleActions.FocusUser(ConsoleActions.Open("UserSessions"), "dlee");
                        ConsoleHost.Action("Block the user");
                    });
                    var blocked = Server(s => Account(s, "dlee"));
                    Assert.True(blocked.IsLockedByUserlock);
                    Assert.Equal("Blocked from the user sessions", blocked.LockedByUserlockMsg);

                    console.Answer<UnblockUserActionForm>(f => ConsoleHost.Click(f, "Unblock the user"));
                    console.Run(() =>
                    {
                        // ConfigForm.CurrentControl is the sessions view still open from the block
                        // step, so the unblock works on the same view.
                        ConsoleActions.FocusUser(ConfigForm.CurrentControl, "dlee");
                        ConsoleHost.Action("Unblock the user");
                    });
                    Assert.False(Server(s => Account(s, "dlee")).IsLockedByUserlock);
                    console.AssertNoErrors();
                }
            }
            finally
            {
                // The removal uses its own connection, and an account that is already missing
                // counts as done.
                if (!wasProtected)
                    Server(s => { var a = s.ProtectedAccounts.Find(p => p.Name == "dlee"); return a == null || s.DeleteProtectedAccount(a); });
            }
        }

        [Fact]
        public void BlockUser_IsDisabled_ForAReadOnlyOperatorOfProtectedAccounts()
        {
            using (var console = new ConsoleHost())
            {
                // The current rights string is kept so it can be written back unchanged in the
                // finally block, whatever the test does.
                string dacl = console.Checker.Connection.GetString("RIGHTS GET");
                try
                {
                    // The caller (an administrator) keeps every right but the full one on protected accounts.
                    var acl = new DiscretionaryAcl(false, false, 1);
                    // AllAccess with the ProtectedAccounts bits cleared, granted with no
                    // inheritance.
                    acl.AddAccess(AccessControlType.Allow, new SecurityIdentifier("S-1-5-32-544"), (int)(UserLockRights.AllAccess & ~UserLockRights.ProtectedAccounts), InheritanceFlags.None, PropagationFlags.None);
                    var bytes = new byte[acl.BinaryLength];
                    acl.GetBinaryForm(bytes, 0);
                    // The binary ACL is sent as lowercase hex, two digits per byte, and the server
                    // must accept it.
                    Assert.True(console.Checker.Connection.SetString("RIGHTS SET", string.Concat(bytes.Select(b => b.ToString("x2")))));
                    bool enabled = console.Run(() =>
                    {
                        ConsoleHost.Select(ConsoleHost.ServerNode);
                        // Reconnecting makes the console read the changed rights before the
                        // sessions node is opened.
                        ConsoleHost.Action("Reconnect");
                        ConsoleActions.FocusUser(ConsoleActions.Open("UserSessions"), "jdoe");
                        // Single fails when the action panel holds no Block the user item, or more
                        // than one.
                        return ActionPanelHelper.NavBarControl.Groups.Cast<DevExpress.XtraNavBar.NavBarGroup>().SelectMany(g => g.ItemLinks.Cast<DevExpress.XtraNavBar.NavBarItemLink>())
                            .Single(l => l.Item.Caption == "Block the user").Item.Enabled;
                    });
                    Assert.False(enabled);
                }
                finally
                {
                    console.Checker.Connection.SetString("RIGHTS SET", dacl);
                }
            }
        }

        [Fact]
        public void ComputerCommand_FromOptions_RunsOnTheSessionsComputer()
        {
            // A folder named with a new GUID, so the command's output cannot clash with files from
            // earlier runs.
            string marker = Path.Combine(Path.GetTempPath(), "Console_B_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(marker);
            // CommonOptions is disposed after the console: it restores Default.xml and clears the
            // cached commands.
            using (var options = new CommonOptions())
            using (var console = new ConsoleHost())
            {
                // Add > New on the computer commands page.
                console.Answer<OptionsForm>(f => f.BeginInvoke((MethodInvoker)(() =>
                {
                    var menu = (DevExpress.XtraBars.PopupMenu)ConsoleHost.Find<DevExpress.XtraEditors.DropDownButton>(f, "dropDownButtonAdd").DropDownControl;
                    var link = menu.ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>().Single(l => l.Item.Caption == ObtaTia.UserLockLibrary.Properties.Resources.Command_New);
                    link.Item.PerformClick(link);
                    ConsoleHost.Click(f, "Ok");
                })));
                console.Answer<CommandForm>(f =>
                {
                    f.CommandName = "Mark computer";
                    f.Executable = "touch";
                    // With {ComputerName} taken from the ticked session, the command should create
                    // a file named WKS-001 in the marker folder.
                    f.Arguments = marker + "/{ComputerName}";
                    ConsoleHost.Click(f, "Ok");
                });
                console.Run(() =>
                {
                    // Opening the options through the menu triggers both handlers above, which add
                    // the command before any session is ticked.
                    ToolsTests.Menu(console, "barButtonItemOptions");
                    ConsoleActions.TickSessions(ConsoleActions.Open("UserSessions"), s => s.ComputerName == "WKS-001");
                    ConsoleHost.Action("Mark computer");
                });
                // Polls up to 50 times at 100 ms, about five seconds, because the file may appear
                // after the action has returned.
                for (int i = 0; i < 50 && !File.Exists(Path.Combine(marker, "WKS-001")); i++)
                    System.Threading.Thread.Sleep(100);
                Assert.True(File.Exists(Path.Combine(marker, "WKS-001")), "the command did not run");
                console.AssertNoErrors();
            }
            // Reached only when the asserts pass; a failed run leaves the folder behind.
            Directory.Delete(marker, true);
        }
    }

    /// <summary>
    /// Keeps the common options file (Options: email settings, report logo, computer commands) as
    /// it was before a test, and the commands the console read from it.
    /// </summary>
    sealed class CommonOptions : IDisposable
    {
        /// <summary>
        /// Full path of Default.xml in the common application data folder, with separators for the
        /// current platform.
        /// </summary>
        readonly string _File;
        /// <summary>
        /// The file's content before the test, or null when the file did not exist, which tells
        /// Dispose to delete rather than rewrite.
        /// </summary>
        readonly string _Saved;

        public CommonOptions()
        {
            // The application name is set before the common data folder is initialised and its
            // path is read.
            Global.ApplicationName = "UserLock";
            Global.InitCommonApplicationDataFolder(true);
            // The path is built with a backslash and then mapped to the platform's separator, so
            // it also works where the separator is a slash.
            _File = (Global.CommonApplicationDataFolder + "\\Default.xml").Replace('\\', Path.DirectorySeparatorChar);
            _Saved = File.Exists(_File) ? File.ReadAllText(_File) : null;
        }

        public string Text
        {
            // Empty when the file does not exist.
            get { return File.Exists(_File) ? File.ReadAllText(_File) : ""; }
        }

        public void Dispose()
        {
            // Puts the file back as it was before the static command cache is cleared below.
            if (_Saved == null)
                File.Delete(_File);
            else
                File.WriteAllText(_File, _Saved);
            // The console reads the commands from the file once: read again next time.
            typeof(CommandSection).GetField("_Commands", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
        }
    }
}
