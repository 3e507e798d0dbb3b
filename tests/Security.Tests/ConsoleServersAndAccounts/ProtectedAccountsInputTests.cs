/*
 * Drives the protected-accounts list through simulated keyboard input and checks the result on the
 * server and in the console. Each test opens its own ConsoleHost and does all UI work inside the
 * delegate passed to console.Run. The test then asserts on what that delegate returns, or reads
 * the server through console.Checker. The first test filters the grid by sending Return to the
 * filter row's cell editor. The second types a session limit digit by digit and reads it back from
 * the server. The third closes a property sheet with Cancel and checks that the action panel and
 * the document's own bars are back as they were.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.UserLockLibrary;
using Xunit;

namespace Security.Tests.ConsoleServersAndAccounts
{
    /// <summary>
    /// Keys typed in the accounts grid's filter row and in an account's property sheet, and the
    /// action panel once the sheet is closed.
    /// </summary>
    public partial class ProtectedAccountsTests
    {
        [Fact]
        public void Return_InTheFilterRow_FiltersTheAccounts()
        {
            using (var console = new ConsoleHost())
            {
                var names = console.Run(() =>
                {
                    var view = OpenAccounts();
                    ConsoleHost.Action("Enable the auto filter");
                    var grid = ConsoleHost.All<DataGridView>(view.GridControl).Single();
                    // The filter cell is in the first row, which here acts as the filter row,
                    // under the column whose header reads "Account name". The column is found by
                    // its header text, so a reordered grid still puts the text in the right place.
                    grid.CurrentCell = grid.Rows[0].Cells[grid.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == "Account name").Index];
                    // The editor has to be open before its control can take text; otherwise
                    // EditingControl is null on the next line.
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "jd";
                    // Return, as the message loop hands it to the cell's editor.
                    var key = System.Windows.Forms.Message.Create(grid.EditingControl.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero);
                    grid.EditingControl.PreProcessMessage(ref key);
                    ConsoleHost.Pump(300);
                    // The names are read after the pause, so they reflect the filter as applied:
                    // only names matching "jd" are expected to remain.
                    return Rows(view).Select(a => a.AccountName).ToList();
                });
                Assert.Equal(new[] { "jdoe" }, names);
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void Limit_TypedIntoAnEmptyBox_KeepsEveryDigit()
        {
            using (var console = new ConsoleHost())
            using (new Protected(console.Checker, User, ProtectedAccountType.User))
            {
                console.Run(() =>
                {
                    SelectRow(OpenAccounts(), User);
                    ConsoleHost.Action("Properties");
                    var page = Page(console.Document<PropertyForm>(), "ProtectedAccountGeneralSection");
                    // Entry 2 of the limit combo is the one that takes a typed number; the text
                    // box is then focused so typing lands in it.
                    ConsoleHost.Find<ComboBoxEdit>(page, "comboBoxEditAllowedTerminalSessions").SelectedIndex = 2;
                    ConsoleHost.Find<TextEdit>(page, "textEditAllowedTerminalSessions").Focus();
                    ConsoleHost.Pump(100);
                    // One key at a time, into the box that has the focus.
                    foreach (string digit in new[] { "1", "2" })
                    {
                        // Setting SelectedText on whichever box has the focus inserts at the
                        // caret, much as a keystroke does. Typing "1" then "2" must give 12, not 2
                        // and not 1.
                        ConsoleHost.All<TextBoxBase>(console.Form).Single(c => c.Focused).SelectedText = digit;
                        ConsoleHost.Pump(100);
                    }
                    ConsoleHost.Action("Ok");
                });
                Assert.Equal(12, console.Checker.Connection.GetInt("GET \"" + User + "\"", "LOGINS TERMINAL"));
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void ClosedSheet_LeavesThePanelToTheDocumentNowActive()
        {
            using (var console = new ConsoleHost())
            {
                // The bars the document shows in itself, those not merged into the main window's.
                Func<int> bars = () => ConsoleHost.All<BarDockControl>(console.Document<ConfigForm>()).Sum(d => d.Controls.Count);
                var shown = console.Run(() =>
                {
                    SelectRow(OpenAccounts(), "Sales");
                    int before = bars();
                    ConsoleHost.Action("Properties");
                    ConsoleHost.Action("Cancel");
                    // The panel's actions and both bar counts are taken inside Run, while the UI
                    // is still live, and returned for the assertions outside.
                    return new { Actions = ConsoleHost.Actions(), Bars = new[] { before, bars() } };
                });
                Assert.DoesNotContain("Cancel", shown.Actions);
                // The list's own "Enable the auto filter" action being back shows that the panel
                // belongs to the accounts document again.
                Assert.Contains("Enable the auto filter", shown.Actions);
                Assert.Equal(shown.Bars[0], shown.Bars[1]);
            }
        }
    }
}
