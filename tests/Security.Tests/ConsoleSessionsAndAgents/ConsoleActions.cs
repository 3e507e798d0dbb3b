using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.DatabaseManager;
using Security.Tests.ConsoleServersAndAccounts;

namespace Security.Tests.ConsoleSessionsAndAgents
{
    /// <summary>
    /// What the tests of the user sessions and agent distribution nodes do in the console window
    /// (the ConsoleHost of ConsoleServersAndAccounts): open a server's node, tick rows as the user
    /// does, read the progress window of an operation. All of it runs on the console's UI thread.
    /// </summary>
    static class ConsoleActions
    {
        /// <summary>Selects the server's child node (e.g. "UserSessions") and returns its control.</summary>
        public static Control Open(string component)
        {
            ConsoleHost.Select(ConsoleHost.ServerChild(component));
            return ConfigForm.CurrentControl;
        }

        public static object Field(object o, string name)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return f.GetValue(o);
                var p = t.GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (p != null)
                    return p.GetValue(o, null);
            }
            throw new InvalidOperationException("no member " + name + " in " + o.GetType().Name);
        }

        /// <summary>The grid the user sessions control shows (by users or by machines).</summary>
        public static GridView SessionsView(Control sessions)
        {
            return (GridView)Field(sessions, "CurrentGridView");
        }

        /// <summary>The session of each row of the user sessions grid (null: a user or computer without one).</summary>
        public static List<Session> SessionRows(Control sessions)
        {
            var view = SessionsView(sessions);
            return Enumerable.Range(0, view.RowCount).Select(i => (Session)Field(view.GetRow(i), "Session")).ToList();
        }

        /// <summary>Ticks the check box of the rows whose session matches, as the user does.</summary>
        public static List<Session> TickSessions(Control sessions, Func<Session, bool> match)
        {
            var view = SessionsView(sessions);
            var check = (GridColumn)Field(sessions, view.Name == "gridViewUserSessions" ? "gridColumnCheckSession" : "gridColumnCheckMachineSession");
            var ticked = new List<Session>();
            for (int i = 0; i < view.RowCount; i++)
            {
                var session = (Session)Field(view.GetRow(i), "Session");
                if (session != null && match(session))
                {
                    view.SetRowCellValue(i, check, true);
                    ticked.Add(session);
                }
            }
            ConsoleHost.Pump(200);
            return ticked;
        }

        /// <summary>Focuses the first row of the user sessions grid for this user.</summary>
        public static void FocusUser(Control sessions, string userName)
        {
            var view = SessionsView(sessions);
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).First(i => ((ReportedUserSession)view.GetRow(i)).UserName == userName);
            ConsoleHost.Pump(300);
        }

        /// <summary>Selects (only) the rows of these computers in the agent distribution grid.</summary>
        public static void SelectComputers(Control agents, params string[] names)
        {
            var view = (GridView)Field(agents, "gridViewAgentDistribution");
            view.ClearSelection();
            for (int i = 0; i < view.RowCount; i++)
            {
                var machine = (MachineState)view.GetRow(i);
                if (names.Contains(machine.MachineName) && machine.AgentType == AgentType.Desktop)
                {
                    view.FocusedRowHandle = i;
                    view.SelectRow(i);
                }
            }
            ConsoleHost.Pump(300);
        }

        /// <summary>
        /// Waits for the progress window of the last operation to complete and gives its lines:
        /// name, status and error, as the server reported each item.
        /// </summary>
        public static List<string[]> Progress(ConsoleHost console)
        {
            var form = console.Document<UserLockAsyncProgressForm>();
            if (form == null)
                throw new InvalidOperationException("No progress window; dialogs: " + string.Join("; ", console.Dialogs));
            for (int i = 0; i < 100 && !form.Text.EndsWith("Completed"); i++)
                ConsoleHost.Pump(100);
            var list = ConsoleHost.All<ListView>(form).Single();
            var lines = list.Items.Cast<ListViewItem>().Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToList();
            form.Close();
            ConsoleHost.Pump(200);
            return lines;
        }
    }
}
