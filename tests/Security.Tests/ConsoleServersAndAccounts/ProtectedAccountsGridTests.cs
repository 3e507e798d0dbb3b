/*
 * Drives the protected accounts screen through a ConsoleHost and checks what the console shows and
 * what reaches the server. It covers find and auto filter rows, the display text of limit codes,
 * the wizard's buttons, property sheets of accounts that have temporary accounts, and the printed
 * data grid. Each test works inside Run and reads results back through the checker and its
 * connection. Accounts a test creates are scoped by a Protected using block, or by adding
 * temporary accounts for that test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraReports.Native;
using ObtaTia.ConfigurationItems;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.Controls;
using ObtaTia.UserLockLibrary.Forms;
using Xunit;

namespace Security.Tests.ConsoleServersAndAccounts
{
    /// <summary>
    /// The accounts grid, the protection wizard, the property sheet of an account that has a
    /// temporary account and the dialog decreasing consumed time, as the console shows them.
    /// </summary>
    public partial class ProtectedAccountsTests
    {
        [Fact]
        public void FindBox_FiltersTheAccounts()
        {
            using (var console = new ConsoleHost())
            {
                var names = console.Run(() =>
                {
                    var view = OpenAccounts();
                    // The lower-case text must still find the Sales account, while the row count
                    // must drop below the checker's total, so the filter removed rows.
                    view.FindFilterText = "sales";
                    return Rows(view).Select(a => a.AccountName).ToList();
                });
                Assert.Contains("Sales", names);
                Assert.True(names.Count < console.Checker.ProtectedAccounts.Count);
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void Selection_UnderTheFilterRow_ReachesTheSelectedAccount()
        {
            using (var console = new ConsoleHost())
            {
                var selected = console.Run(() =>
                {
                    var view = OpenAccounts();
                    ConsoleHost.Action("Enable the auto filter");
                    var grid = ConsoleHost.All<DataGridView>(view.GridControl).Single();
                    // The filter row is the first row shown; the user's selection takes it in.
                    grid.ClearSelection();
                    grid.Rows[0].Selected = true;
                    // Row 0 is the filter row, so an account's grid row is one past its index in
                    // Rows. Both rows are selected, and the sheet must receive only Sales.
                    grid.Rows[1 + Rows(view).FindIndex(a => a.AccountName == "Sales")].Selected = true;
                    ConsoleHost.Action("Properties");
                    // The sheet's property object is the list of selected accounts it was opened
                    // for.
                    return ((List<ProtectedAccount>)console.Document<PropertyForm>().DocumentConfig.PropertyObject).Select(a => a.AccountName).ToList();
                });
                Assert.Equal(new[] { "Sales" }, selected);
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void Grid_ShowsTheLimitCodesAsText()
        {
            using (var console = new ConsoleHost())
            {
                var text = console.Run(() =>
                {
                    var view = OpenAccounts();
                    int handle = view.GetVisibleRowHandle(Rows(view).FindIndex(a => a.AccountName == "Sales"));
                    return view.GetRowCellDisplayText(handle, view.Columns.ColumnByFieldName("NbConcurrentTerminals"));
                });
                // The stored value for Sales is -2, and the grid cell must show the NotDefined
                // text instead of the number.
                Assert.Equal(-2, console.Checker.ProtectedAccounts.Single(a => a.AccountName == "Sales").NbConcurrentTerminals);
                Assert.Equal(ObtaTia.UserLockLibrary.Properties.Resources.NotDefined, text);
            }
        }

        [Fact]
        public void Wizard_ShowsItsButtonsInsideTheDialog()
        {
            using (var console = new ConsoleHost())
            {
                bool inside = false;
                console.Answer<ObtaTia.UserLockLibrary.Wizard.ProtectedAccountWizardForm>(w =>
                {
                    var next = ConsoleHost.All<Control>(w).First(c => c is IButtonControl && c.Text == "Next >");
                    // The Next button's screen rectangle is converted into the wizard's client
                    // coordinates and must fit inside its client area.
                    inside = w.ClientRectangle.Contains(w.RectangleToClient(next.RectangleToScreen(next.ClientRectangle)));
                    Assert.True(ConsoleHost.Click(w, "Cancel"));
                });
                console.Run(() =>
                {
                    OpenAccounts();
                    // Single requires exactly one ButtonControl on the action panel, holding
                    // exactly one SimpleButton, the one that opens the wizard.
                    var button = ConsoleHost.All<ButtonControl>(ActionPanelHelper.NavBarControl).Single();
                    ConsoleHost.All<SimpleButton>(button).Single().PerformClick();
                    ConsoleHost.Pump(500);
                });
                Assert.True(inside);
            }
        }

        [Fact]
        public void Properties_OfAnAccountWithATemporaryAccountAreSaved()
        {
            using (var console = new ConsoleHost())
            using (new Protected(console.Checker, User, ProtectedAccountType.User))
            {
                // The temporary account starts in three days, so it exists alongside the permanent
                // one without being active.
                Assert.True(console.Checker.AddTemporaryProtectedAccount(User, DateTime.Today.AddDays(3), DateTime.Today.AddDays(4), ProtectedAccountType.User));
                var path = console.Run(() =>
                {
                    SelectRow(OpenAccounts(), User);
                    ConsoleHost.Action("Properties");
                    SetLimit(Page(console.Document<PropertyForm>(), "ProtectedAccountGeneralSection"), "AllowedWorkstationSessions", 3);
                    ConsoleHost.Action("Ok");
                    // The path bar, with the sheet closed.
                    return BarManagerHelper.BarManager.Bars["NavigationReport"].ItemLinks.Select(l => l.Item.Caption).ToList();
                });
                // The limit is read back over the connection under the user's name, so OK must
                // have saved the permanent account's setting.
                Assert.Equal(3, console.Checker.Connection.GetInt("GET \"" + User + "\"", "LOGINS WORKSTATION"));
                // After OK closes the sheet, the path bar must still lead back to the accounts
                // screen.
                Assert.Contains("Protected accounts", path);
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void Properties_OfATemporaryAccountSaveItsPeriodAndALimitTogether()
        {
            using (var console = new ConsoleHost())
            using (new Protected(console.Checker, User, ProtectedAccountType.User))
            {
                DateTime end = DateTime.Today.AddDays(4);
                Assert.True(console.Checker.AddTemporaryProtectedAccount(User, DateTime.Today.AddDays(3), end, ProtectedAccountType.User));
                console.Run(() =>
                {
                    // The temporary row is chosen, not the permanent one with the same name.
                    SelectRow(OpenAccounts(), a => a.AccountName == User && a.IsTemporary);
                    ConsoleHost.Action("Properties");
                    var sheet = console.Document<PropertyForm>();
                    ConsoleHost.Find<DateTimeConfig>(Page(sheet, "TemporarySection"), "dateTimeConfigEnd").DateTime = end.AddDays(1);
                    SetLimit(Page(sheet, "ProtectedAccountGeneralSection"), "AllowedWorkstationSessions", 5);
                    ConsoleHost.Action("Apply");
                });
                // The checker's copy is refreshed so that the saved end date is read from the
                // server.
                console.Checker.Refresh(ServerDataElement.ProtectedAccounts);
                var saved = console.Checker.ProtectedAccounts.OfType<ProtectedAccountTemporary>().Single(a => a.AccountName == User);
                Assert.Equal(end.AddDays(1), saved.EndDate);
                // The limit is read under the temporary account's identifier. Apply must save it
                // together with the new end date.
                Assert.Equal(5, console.Checker.Connection.GetInt("GET \"" + saved.Identifier + "\"", "LOGINS WORKSTATION"));
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void PrintDataGrid_RowsHoldTheirWrappedTextAndTheFooterNamesTheTable()
        {
            using (var console = new ConsoleHost())
            {
                var printed = console.Run(() =>
                {
                    OpenAccounts();
                    ConsoleHost.Action("Print the data grid");
                    var form = console.LoadedReport();
                    ReportDocument document = form.Report.Document;
                    var bricks = document.Pages.SelectMany(p => p.Bricks).Where(b => b.HasText).ToList();
                    // Each cell drawn at 150 pixels per inch, as the PDF is: its wrapped text stays inside it.
                    var cut = new List<string>();
                    using (var bitmap = new Bitmap(1, 1))
                    using (var g = Graphics.FromImage(bitmap))
                    {
                        // Fonts are sized in World units at 100 per inch, since points times
                        // 100/72 turns 9 points into 12.5 units. The 1.5 scale then gives 150
                        // pixels per inch.
                        g.ScaleTransform(1.5F, 1.5F);
                        foreach (ReportBrick brick in bricks.Where(b => !b.IsPageBand))
                            using (var font = new Font(brick.Font.FontFamily, brick.Font.SizeInPoints * 100F / 72F, brick.Font.Style, GraphicsUnit.World))
                            using (var format = new StringFormat(brick.WordWrap ? 0 : StringFormatFlags.NoWrap))
                            {
                                RectangleF content = brick.Padding.Deflate(brick.Bounds);
                                // The text is measured at the cell's inner width with no height
                                // limit. More than one unit beyond the inner height means wrapped
                                // lines fall outside the cell.
                                if (g.MeasureString(brick.Text, font, new SizeF(content.Width, 100000F), format).Height > content.Height + 1)
                                    cut.Add(brick.Text);
                            }
                    }
                    return new { Cut = cut, Footer = bricks.Where(b => b.IsPageBand).Select(b => b.Text).ToList(), form.DocumentConfig.Title, Text = string.Join("\n", bricks.Select(b => b.Text)) };
                });
                Assert.NotEmpty(console.Checker.ProtectedAccounts);
                foreach (var account in console.Checker.ProtectedAccounts)
                    Assert.Contains(account.DisplayAccountName, printed.Text);
                Assert.Empty(printed.Cut);
                // The page band must name the document's title and not show the placeholder "Short
                // description".
                Assert.Contains(printed.Title, printed.Footer);
                Assert.DoesNotContain("Short description", printed.Footer);
                console.AssertNoErrors();
            }
        }
    }
}
