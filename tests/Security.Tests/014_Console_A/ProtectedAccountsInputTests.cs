using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Security.Tests.Console_A
{
    /// <summary>Keys typed in the accounts grid's filter row.</summary>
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
                    grid.CurrentCell = grid.Rows[0].Cells[grid.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == "Account name").Index];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "jd";
                    // Return, as the message loop hands it to the cell's editor.
                    var key = System.Windows.Forms.Message.Create(grid.EditingControl.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero);
                    grid.EditingControl.PreProcessMessage(ref key);
                    ConsoleHost.Pump(300);
                    return Rows(view).Select(a => a.AccountName).ToList();
                });
                Assert.Equal(new[] { "jdoe" }, names);
                console.AssertNoErrors();
            }
        }
    }
}
