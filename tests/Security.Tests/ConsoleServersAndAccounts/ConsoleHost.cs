using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList.Nodes;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.UserLockAdmin;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.DocumentConfigurations;

namespace Security.Tests.ConsoleServersAndAccounts
{
    /// <summary>
    /// The admin console as it is started: 011's Program.Main (no argument) sets it up and runs its
    /// MainForm, here on a UI thread of its own, with the user settings file listing the local
    /// server in an application data folder apart. The tests act through its tree, action panel
    /// and dialogs, answering the dialogs they expect.
    /// </summary>
    public sealed class ConsoleHost : IDisposable
    {
        readonly List<Func<Form, bool>> _Answers = new List<Func<Form, bool>>();
        readonly List<Exception> _AnswerErrors = new List<Exception>();
        readonly HashSet<Form> _Seen = new HashSet<Form>();
        readonly Thread _Thread;
        readonly string _ConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        MainForm _Form;

        /// <summary>Text of every dialog that came up (caption: message or controls).</summary>
        public readonly List<string> Dialogs = new List<string>();

        /// <summary>A connection of its own to the stand-in server, to check the effects.</summary>
        public UserLockServer Checker { get; private set; }

        public Form Form { get { return _Form; } }

        public ConsoleHost(string serverList = ".")
        {
            StandInServer.Ensure();
            // Laid down by the product's installer: the folder of the scheduled tasks, which the
            // Scheduler node lists (focus lands there when the server node above it is removed).
            Directory.CreateDirectory(TaskSchedulerHelper.GetFolder());
            // The user settings of the test window live apart from the user's own console: under
            // Mono the application data folder is XDG_CONFIG_HOME.
            _DataFolder = Path.Combine(Path.GetTempPath(), "Console_A_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(_DataFolder, "ObtaTia", "UserLock"));
            File.WriteAllText(Path.Combine(_DataFolder, "ObtaTia", "UserLock", "Default.xml"),
                "<Configuration><UserLockServers><ServerList>" + serverList + "</ServerList></UserLockServers></Configuration>");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _DataFolder);
            var before = Global.MainForm;
            var started = new ManualResetEvent(false);
            EventHandler shown = null;
            shown = (s, e) =>
            {
                // The main window is up once its message loop is idle.
                if (Global.MainForm == before)
                    return;
                Application.Idle -= shown;
                _Form = (MainForm)Global.MainForm;
                started.Set();
            };
            _Thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => AnswerDialogs();
                timer.Start();
                Application.Idle += shown;
                System.Diagnostics.Trace.Listeners.Add(new System.Diagnostics.TextWriterTraceListener(_Trace));
                typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
                timer.Dispose();
                started.Set();
            });
            _Thread.IsBackground = true;
            _Thread.SetApartmentState(ApartmentState.STA);
            _Thread.Start();
            if (!started.WaitOne(TimeSpan.FromSeconds(60)) || _Form == null)
            {
                Dispose();
                throw new InvalidOperationException("The console did not start; dialogs: " + string.Join("\n", Dialogs));
            }
            Run(() =>
            {
                // Mono's WinForms posts the completions of background workers (the database section's
                // connection test) to the thread of the process's first control: this window's thread.
                var invoker = new Control();
                invoker.CreateControl();
                typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, invoker);
                Pump(300);
                // The actions panel may come back auto-hidden from a saved layout: pinned open.
                for (Control c = ActionPanelHelper.NavBarControl; c != null; c = c.Parent)
                {
                    var dock = c as DockPanel;
                    if (dock != null && dock.Visibility != DockVisibility.Visible)
                        dock.Visibility = DockVisibility.Visible;
                }
                Pump(200);
            });
            Checker = new UserLockServer(".");
        }

        /// <summary>A new checker connection, after the console made a new connection of its own.</summary>
        public void RenewChecker()
        {
            Checker.Dispose();
            Checker = new UserLockServer(".");
        }

        /// <summary>Runs on the console's UI thread; fails when it has not ended within two minutes.</summary>
        public void Run(Action action)
        {
            Run<object>(() =>
            {
                action();
                return null;
            });
        }

        public T Run<T>(Func<T> func)
        {
            var call = _Form.BeginInvoke(func);
            if (!call.AsyncWaitHandle.WaitOne(TimeSpan.FromMinutes(2)))
                throw new TimeoutException("The console did not finish; open windows: " +
                    string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " '" + f.Text + "'")) +
                    "\nDialogs: " + string.Join("\n", Dialogs));
            var result = (T)_Form.EndInvoke(call);
            if (_AnswerErrors.Count > 0)
                throw new InvalidOperationException("A dialog was not answered as expected", _AnswerErrors[0]);
            return result;
        }

        /// <summary>Answers the next dialog of type T (on the UI thread, inside its modal loop).</summary>
        public void Answer<T>(Action<T> answer) where T : Form
        {
            lock (_Answers)
                _Answers.Add(f =>
                {
                    var t = f as T;
                    if (t == null)
                        return false;
                    answer(t);
                    return true;
                });
        }

        /// <summary>Answers the next message box by its button.</summary>
        public void AnswerMessage(string button)
        {
            lock (_Answers)
                _Answers.Add(f => f.GetType().Name == "MessageBoxForm" && Click(f, button));
        }

        void AnswerDialogs()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Modal || !f.Visible || _Seen.Contains(f))
                    continue;
                _Seen.Add(f);
                Dialogs.Add(f.Text + ": " + Describe(f));
                Func<Form, bool> answer;
                try
                {
                    lock (_Answers)
                        answer = _Answers.FirstOrDefault(a => a(f));
                }
                catch (Exception ex)
                {
                    // A failed answer: recorded for Run to throw, the dialog dismissed below.
                    _AnswerErrors.Add(ex);
                    lock (_Answers)
                        _Answers.Clear();
                    answer = null;
                }
                if (answer != null)
                {
                    lock (_Answers)
                        _Answers.Remove(answer);
                    continue;
                }
                if (!f.Visible)
                    continue;
                // Not expected: closed as the user would dismiss it.
                var button = f.CancelButton ?? f.AcceptButton;
                if (button != null)
                    button.PerformClick();
                else
                    f.Close();
            }
        }

        /// <summary>The message of a message box, or the texts of a dialog's controls.</summary>
        static string Describe(Form f)
        {
            var message = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (message != null)
                return (string)message.GetValue(f);
            return string.Join(" | ", All<Control>(f).Where(c => !string.IsNullOrEmpty(c.Text)).Select(c => c.Text));
        }

        readonly StringWriter _Trace = new StringWriter();
        readonly List<System.Diagnostics.TraceListener> _ListenersBefore = System.Diagnostics.Trace.Listeners.Cast<System.Diagnostics.TraceListener>().ToList();
        readonly string _DataFolder;

        /// <summary>
        /// The error boxes Global.DisplayException showed (its error and database error texts), with what was traced
        /// (the exceptions behind them).
        /// </summary>
        public IEnumerable<string> Errors
        {
            get
            {
                var boxes = new[] { ObtaTia.DocumentLibrary.Properties.Resources.ErrorOccured, ObtaTia.DocumentLibrary.Properties.Resources.GenericDatabaseError }
                    .Select(text => text.Substring(0, text.IndexOf("{0}")));
                var errors = Dialogs.Where(d => boxes.Any(d.Contains)).ToList();
                if (errors.Count > 0)
                    errors.Add(_Trace.ToString());
                return errors;
            }
        }

        /// <summary>Fails with the traced exceptions when an error box came up.</summary>
        public void AssertNoErrors()
        {
            var errors = Errors.ToList();
            Xunit.Assert.True(errors.Count == 0, string.Join("\n", errors));
        }

        public static void Pump(int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static List<T> All<T>(Control root) where T : Control
        {
            var found = new List<T>();
            Walk(root, c =>
            {
                if (c is T)
                    found.Add((T)c);
            });
            return found;
        }

        static void Walk(Control c, Action<Control> action)
        {
            action(c);
            foreach (Control child in c.Controls)
                Walk(child, action);
        }

        /// <summary>The control of this name under root.</summary>
        public static T Find<T>(Control root, string name) where T : Control
        {
            var found = root.Controls.Find(name, true);
            Assert(found.Length > 0, "no control " + name);
            return (T)found[0];
        }

        /// <summary>Clicks the enabled, visible button with this text.</summary>
        public static bool Click(Control root, string text)
        {
            var button = All<Control>(root).FirstOrDefault(c => c is IButtonControl && c.Visible && c.Enabled && c.Text.Replace("&", "") == text);
            if (button == null)
                return false;
            ((IButtonControl)button).PerformClick();
            return true;
        }

        /// <summary>Clicks the enabled link with this caption in the action panel.</summary>
        public static void Action(string caption)
        {
            foreach (NavBarGroup group in ActionPanelHelper.NavBarControl.Groups)
                foreach (NavBarItemLink link in group.ItemLinks)
                    if (link.Item.Caption == caption && link.Item.Enabled)
                    {
                        typeof(NavBarItem).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link.Item, new object[] { link });
                        Pump(300);
                        return;
                    }
            throw new InvalidOperationException("No action \"" + caption + "\" in " + Actions());
        }

        public static string Actions()
        {
            return string.Join("; ", ActionPanelHelper.NavBarControl.Groups.Cast<NavBarGroup>()
                .Select(g => g.Caption + ": " + string.Join(", ", g.ItemLinks.Cast<NavBarItemLink>().Select(l => l.Item.Caption))));
        }

        /// <summary>Selects the tree node of this key as a click would.</summary>
        public static TreeListNode Select(string key)
        {
            var node = DocumentTreeHelper.FindNode(key);
            Assert(node != null, "no tree node " + key);
            return Select(node);
        }

        public static TreeListNode Select(TreeListNode node)
        {
            node.TreeList.FocusedNode = node;
            Pump(500);
            return node;
        }

        public static TreeListNode ServerNode
        {
            get
            {
                var servers = DocumentTreeHelper.FindNode(typeof(ServersConfig).FullName);
                return servers.Nodes.Count > 0 ? servers.Nodes[0] : null;
            }
        }

        /// <summary>The child of the server node for this component (e.g. "ProtectedAccounts").</summary>
        public static TreeListNode ServerChild(string component)
        {
            foreach (TreeListNode node in ServerNode.Nodes)
                if (((string)node.GetValue("Key")).EndsWith("_" + component))
                    return node;
            throw new InvalidOperationException("no " + component + " under the server");
        }

        /// <summary>The MDI document opened last of this type.</summary>
        public T Document<T>() where T : Form
        {
            return _Form.MdiChildren.OfType<T>().LastOrDefault();
        }

        /// <summary>The report opened last, once its title no longer says it is loading (at most a minute).</summary>
        public ReportForm LoadedReport()
        {
            var end = DateTime.Now.AddMinutes(1);
            while ((Document<ReportForm>() == null || Document<ReportForm>().Text.EndsWith(ObtaTia.DocumentLibrary.Properties.Resources.Loading)) && DateTime.Now < end)
                Pump(100);
            return Document<ReportForm>();
        }

        static void Assert(bool condition, string message)
        {
            if (!condition)
                throw new InvalidOperationException(message);
        }

        public void Dispose()
        {
            try
            {
                if (Checker != null)
                    Checker.Dispose();
            }
            catch (Exception) { }
            try
            {
                // Disposed, not closed: closing would write its dock layout to the user's registry.
                _Form.BeginInvoke(new Action(() =>
                {
                    _Form.Dispose();
                    Application.ExitThread();
                }));
                _Thread.Join(TimeSpan.FromSeconds(20));
            }
            catch (Exception) { }
            try
            {
                // The log file and the trace of this window.
                foreach (System.Diagnostics.TraceListener listener in System.Diagnostics.Trace.Listeners.Cast<System.Diagnostics.TraceListener>().Except(_ListenersBefore).ToList())
                {
                    System.Diagnostics.Trace.Listeners.Remove(listener);
                    listener.Dispose();
                }
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _ConfigHome);
                Directory.Delete(_DataFolder, true);
            }
            catch (Exception) { }
        }
    }
}
