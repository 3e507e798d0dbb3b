using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.Controls;
using ObtaTia.UserLockLibrary.Forms;
using ObtaTia.UserLockLibrary.ConfigurationSections.ProtectedAccount;
using Xunit;

namespace Security.Tests.ConsoleServersAndAccounts
{
    /// <summary>
    /// The "Protected accounts" node of the server (ProtectedAccountsControl) and the dialogs and
    /// sheets of its actions. The accounts these tests protect (asmith, the Support group, OUs
    /// named ConsoleA) are removed again.
    /// </summary>
    public partial class ProtectedAccountsTests
    {
        /// <summary>
        /// The user account most tests protect, and the distinguished name of the OU the wizard and
        /// clone tests create.
        /// </summary>
        const string User = "asmith";
        const string Ou = "OU=ConsoleA,DC=example,DC=local";

        /// <summary>
        /// Selecting the server's ProtectedAccounts child pumps for half a second, so the list
        /// control is shown. Single throws unless exactly one grid lies under
        /// ConfigForm.CurrentControl.
        /// </summary>
        internal static GridView OpenAccounts()
        {
            ConsoleHost.Select(ConsoleHost.ServerChild("ProtectedAccounts"));
            return (GridView)ConsoleHost.All<GridControl>(ConfigForm.CurrentControl).Single().MainView;
        }

        static List<ProtectedAccount> Rows(GridView view)
        {
            // Walks the visible positions 0..RowCount-1 through their row handles, so the result
            // follows the grid's current filter and sort order.
            return Enumerable.Range(0, view.RowCount).Select(i => (ProtectedAccount)view.GetRow(view.GetVisibleRowHandle(i))).ToList();
        }

        /// <summary>Selects the account's row alone, as a click on it does.</summary>
        internal static void SelectRow(GridView view, Func<ProtectedAccount, bool> match)
        {
            // First throws when no visible row matches. The selection is cleared first, so this
            // row is the only one selected afterwards, whatever was selected before.
            int handle = Enumerable.Range(0, view.RowCount).Select(i => view.GetVisibleRowHandle(i)).First(h => match((ProtectedAccount)view.GetRow(h)));
            view.ClearSelection();
            view.FocusedRowHandle = handle;
            view.SelectRow(handle);
            // Lets the console handle the selection change, so the action panel matches the new
            // row before the next Action call.
            ConsoleHost.Pump(300);
        }

        internal static void SelectRow(GridView view, string accountName)
        {
            // A temporary account can carry the same account name as the permanent one. Only the
            // permanent row is taken.
            SelectRow(view, a => a.AccountName == accountName && !a.IsTemporary);
        }

        /// <summary>
        /// Protects the account through the checker connection (none: leaves it unprotected) and
        /// removes it and its temporary accounts at the end.
        /// </summary>
        sealed class Protected : IDisposable
        {
            /// <summary>
            /// The checker connection through which the account is added and removed.
            /// </summary>
            readonly UserLockServer _Server;
            readonly string _Name;

            public Protected(UserLockServer server, string name, ProtectedAccountType type)
            {
                _Server = server;
                _Name = name;
                // Removing any leftovers of the name first means the test starts from a known
                // state. With None nothing is added afterwards, so the guard only cleans up what
                // the console creates.
                Dispose();
                // The server's last message becomes the failure text when the add is refused.
                if (type != ProtectedAccountType.None)
                    Assert.True(server.AddProtectedAccount(name, type), server.Connection.LastMessage);
            }

            public void Dispose()
            {
                // Works on a list copied before the first delete. An account matches by account
                // name, by identifier, or by an identifier starting with the name plus
                // "_Temporary_". Temporary accounts are deleted by name and date range, permanent
                // ones by the account object.
                foreach (ProtectedAccount account in _Server.ProtectedAccounts.ToList())
                    if (account.AccountName == _Name || account.Identifier == _Name || account.Identifier.StartsWith(_Name + "_Temporary_"))
                    {
                        if (account.IsTemporary)
                            _Server.DeleteTemporaryProtectedAccount(account.AccountName, ((ProtectedAccountTemporary)account).StartDate, ((ProtectedAccountTemporary)account).EndDate);
                        else
                            _Server.DeleteProtectedAccount(account);
                    }
                // Refreshes the checker's cached list, so a later read of ProtectedAccounts no
                // longer shows the deleted accounts.
                _Server.Refresh(ServerDataElement.ProtectedAccounts);
            }
        }

        static bool Exists(ConsoleHost console, string name)
        {
            // The console changed the server over its own connection, so the checker's list is
            // refreshed before it is searched.
            console.Checker.Refresh(ServerDataElement.ProtectedAccounts);
            return console.Checker.ProtectedAccounts.Any(a => a.AccountName == name || a.Identifier == name);
        }

        /// <summary>Drives the protection wizard: account type, name, then Finish.</summary>
        static void RunWizard(Form wizard, int type, string name)
        {
            // A type of -1 keeps the type the wizard opened with, and a null name keeps its search
            // text. The temporary-account test relies on both, because the wizard is prefilled
            // from the selected row.
            if (type >= 0)
                ConsoleHost.Find<RadioGroup>(wizard, "radioGroupAcccountType").SelectedIndex = type;
            ConsoleHost.Pump(100);
            // Click returns false when no enabled, visible button has the text, so a wizard stuck
            // on a page fails here instead of hanging.
            Assert.True(ConsoleHost.Click(wizard, "Next >"));
            ConsoleHost.Pump(200);
            if (name != null)
                ConsoleHost.Find<TextEdit>(wizard, "textEditSearch").Text = name;
            Assert.True(ConsoleHost.Click(wizard, "Next >"));
            ConsoleHost.Pump(200);
            Assert.True(ConsoleHost.Click(wizard, "Finish"));
        }

        [Fact]
        public void List_ShowsTheAccountsAndItsFiltersSelectThem()
        {
            using (var console = new ConsoleHost())
            using (new Protected(console.Checker, User, ProtectedAccountType.User))
            {
                // The temporary account runs from three to four days ahead, so it is not active
                // today. It therefore counts under the inactive filter.
                DateTime start = DateTime.Today.AddDays(3), end = DateTime.Today.AddDays(4);
                Assert.True(console.Checker.AddTemporaryProtectedAccount(User, start, end, ProtectedAccountType.User));
                console.Checker.Refresh(ServerDataElement.ProtectedAccounts);
                // The sorted identifiers that the checker sees, compared with the console's rows,
                // whose order is ignored.
                var expected = console.Checker.ProtectedAccounts.Select(a => a.Identifier).OrderBy(n => n).ToList();

                var counts = console.Run(() =>
                {
                    var view = OpenAccounts();
                    var all = Rows(view).Select(a => a.Identifier).OrderBy(n => n).ToList();
                    var filtered = new Dictionary<string, int>();
                    // The filters are applied in turn and RowCount is read after each one. "All
                    // the accounts" comes last, so the grid is left unfiltered.
                    foreach (var filter in new[] { "Only the permanent accounts", "Only the temporary accounts",
                        "Only the active temporary accounts", "Only the inactive temporary accounts", "All the accounts" })
                    {
                        ConsoleHost.Action(filter);
                        filtered[filter] = view.RowCount;
                    }
                    return new { All = all, Filtered = filtered };
                });
                Assert.Equal(expected, counts.All);
                int temporary = console.Checker.ProtectedAccounts.Count(a => a.IsTemporary);
                // Permanent rows are the total minus the temporary ones: with 5 accounts of which
                // 1 is temporary, the filter must show 4.
                Assert.Equal(expected.Count - temporary, counts.Filtered["Only the permanent accounts"]);
                Assert.Equal(temporary, counts.Filtered["Only the temporary accounts"]);
                // The exact inactive count is not asserted. It only has to include the account
                // added above.
                Assert.True(counts.Filtered["Only the inactive temporary accounts"] >= 1);
                Assert.Equal(expected.Count, counts.Filtered["All the accounts"]);
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void Wizard_ProtectsAUserAGroupAndAnOrganizationalUnit()
        {
            // Three guards with None: they clear leftovers of the user, the group and the OU, and
            // remove what the wizard adds once the test ends.
            using (var console = new ConsoleHost())
            using (new Protected(console.Checker, User, ProtectedAccountType.None))
            using (new Protected(console.Checker, "Support", ProtectedAccountType.None))
            using (new Protected(console.Checker, Ou, ProtectedAccountType.None))
            {
                var rows = console.Run(() =>
                {
                    var view = OpenAccounts();
                    var types = new[] { ProtectedAccountType.User, ProtectedAccountType.Group, ProtectedAccountType.Ou };
                    var names = new[] { User, "Support", Ou };
                    for (int i = 0; i < 3; i++)
                    {
                        // A copy of the loop index for the closure. It is the radio index of the
                        // account type and also picks the name at the same position: 0 user, 1
                        // group, 2 OU.
                        int type = i;
                        console.Answer<ObtaTia.UserLockLibrary.Wizard.ProtectedAccountWizardForm>(w => RunWizard(w, type, names[type]));
                        // The "Protect a new account" button of the action panel.
                        var button = ConsoleHost.All<ButtonControl>(ActionPanelHelper.NavBarControl).Single();
                        // The action panel holds one ButtonControl wrapping a SimpleButton.
                        // Clicking it opens the wizard modally, and the answer queued just above
                        // completes it inside that modal loop.
                        ConsoleHost.All<SimpleButton>(button).Single().PerformClick();
                        ConsoleHost.Pump(500);
                    }
                    // The list is opened again after the three additions, so the rows reflect what
                    // the wizard saved.
                    return Rows(OpenAccounts()).Select(a => a.Identifier).ToList();
                });
                Assert.True(Exists(console, User));
                Assert.True(Exists(console, "Support"));
                Assert.True(Exists(console, Ou));
                // A name alone does not prove the type, so the stored type of Support is checked
                // to be Group.
                Assert.Equal(ProtectedAccountType.Group, console.Checker.ProtectedAccounts.Single(a => a.AccountName == "Support").Type);
                Assert.Contains(Ou, rows);
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void NewTemporaryAccount_IsAddedForTheSelectedAccount()
        {
            using (var console = new ConsoleHost())
            using (new Protected(console.Checker, User, ProtectedAccountType.User))
            {
                // Queued before Run, because the "New temporary account" action opens the wizard
                // modally. The wizard keeps its prefilled type and name, and Finish is clicked.
                console.Answer<ObtaTia.UserLockLibrary.Wizard.ProtectedAccountWizardForm>(w => RunWizard(w, -1, null));
                console.Run(() =>
                {
                    SelectRow(OpenAccounts(), User);
                    ConsoleHost.Action("New temporary account");
                });
                console.Checker.Refresh(ServerDataElement.ProtectedAccounts);
                var temporary = console.Checker.ProtectedAccounts.OfType<ProtectedAccountTemporary>().Single(a => a.AccountName == User);
                // The wizard's default period is checked: starting tomorrow and ending a week
                // later, that is today + 1 and today + 8 days.
                Assert.Equal(DateTime.Today.AddDays(1), temporary.StartDate);
                Assert.Equal(DateTime.Today.AddDays(8), temporary.EndDate);
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void Clone_CopiesTheSettingsToANewAccount()
        {
            using (var console = new ConsoleHost())
            using (new Protected(console.Checker, Ou, ProtectedAccountType.None))
            {
                // The MAX_SESSION_LENGTH of the source OU is read before cloning, so the copy can
                // be compared with it afterwards.
                int length = console.Checker.Connection.GetInt("GET \"OU=Support,DC=example,DC=local\"", "MAX_SESSION_LENGTH");
                console.Answer<OuForm>(f =>
                {
                    // The OU dialog of the clone action is told the new target OU and confirmed.
                    f.SelectedOu = Ou;
                    Assert.True(ConsoleHost.Click(f, "Ok"));
                });
                console.Run(() =>
                {
                    // The source row is matched by identifier, because an OU row is known by its
                    // distinguished name.
                    SelectRow(OpenAccounts(), a => a.Identifier == "OU=Support,DC=example,DC=local");
                    ConsoleHost.Action("Clone the account");
                });
                Assert.True(Exists(console, Ou));
                // The clone must carry the same session length as its source.
                Assert.Equal(length, console.Checker.Connection.GetInt("GET \"" + Ou + "\"", "MAX_SESSION_LENGTH"));
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void DisplayMembers_ListsTheMembersOfTheGroup()
        {
            using (var console = new ConsoleHost())
            {
                var shown = console.Run(() =>
                {
                    SelectRow(OpenAccounts(), "Sales");
                    ConsoleHost.Action("Display the members");
                    ConsoleHost.Pump(500);
                    // The members view opens as a new MDI document, taken here as the last child.
                    var document = console.Form.MdiChildren.Last();
                    var view = (GridView)ConsoleHost.All<GridControl>(document).Single().MainView;
                    // The text of the first column of every visible row, compared with the group's
                    // members regardless of order.
                    return Enumerable.Range(0, view.RowCount).Select(i => Convert.ToString(view.GetRowCellValue(view.GetVisibleRowHandle(i), view.Columns[0]))).ToList();
                });
                // The members reported by the checker's own account object. NotEmpty keeps the
                // comparison from passing on two empty lists.
                var members = console.Checker.ProtectedAccounts.Single(a => a.AccountName == "Sales").GetMembers();
                Assert.NotEmpty(members);
                Assert.Equal(members.OrderBy(m => m), shown.OrderBy(m => m));
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void EffectiveRestrictions_ShowsWhatAppliesToTheUser()
        {
            using (var console = new ConsoleHost())
            {
                var rows = console.Run(() =>
                {
                    SelectRow(OpenAccounts(), "jdoe");
                    ConsoleHost.Action("Display the effective restrictions");
                    ConsoleHost.Pump(500);
                    var form = console.Document<ObtaTia.UserLockLibrary.DocumentForms.EffectiveRestrictionForm>();
                    // The form keeps its rows in a private _DataSet field, read through
                    // reflection. Each row is flattened to its cells joined by " | ", so a
                    // restriction name and its displayed value can be matched as text.
                    var data = (System.Data.DataSet)form.GetType().GetField("_DataSet", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                    return data.Tables.Cast<System.Data.DataTable>().SelectMany(t => t.Rows.Cast<System.Data.DataRow>())
                        .Select(r => string.Join(" | ", r.ItemArray)).ToList();
                });
                // The stored limits of jdoe. The rows must show them as "Limited to N", e.g.
                // "Limited to 2" for a stored 2.
                int workstations = console.Checker.Connection.GetInt("GET \"jdoe\"", "LOGINS WORKSTATION");
                int logins = console.Checker.Connection.GetInt("GET \"jdoe\"", "LOGINS");
                Assert.True(rows.Any(r => r.Contains("NbConcurrentWorkstations") && r.EndsWith("Limited to " + workstations)), string.Join("\n", rows));
                Assert.True(rows.Any(r => r.Contains("| NbConcurrentLogins |") && r.EndsWith("Limited to " + logins)), string.Join("\n", rows));
                // Limits left undefined are not shown.
                Assert.DoesNotContain(rows, r => r.Contains("RasNbConcurrent"));
                // Restrictions inherited from the group are listed under a heading that names
                // SALES.
                Assert.True(rows.Any(r => r.Contains("Group restrictions (from SALES)")), string.Join("\n", rows));
                console.AssertNoErrors();
            }
        }

        /// <summary>Sets a limit editor pair (combo "value" entry and its number).</summary>
        static void SetLimit(Control page, string name, int value)
        {
            // Both editors share the suffix: "MaxSessionLength" finds comboBoxEditMaxSessionLength
            // and textEditMaxSessionLength. Index 2 is the combo entry that takes a number, and
            // the number goes into the text editor.
            ConsoleHost.Find<ComboBoxEdit>(page, "comboBoxEdit" + name).SelectedIndex = 2;
            ConsoleHost.Find<TextEdit>(page, "textEdit" + name).Text = value.ToString();
        }

        static Control Page(Form sheet, string sectionType)
        {
            // Each nav bar group of the sheet hosts one section control, recognised by its type
            // name. The group is expanded and pumped, so its section is laid out before the test
            // edits it. An unknown section throws with its name.
            foreach (NavBarGroup group in ConsoleHost.All<NavBarControl>(sheet).First().Groups)
                if (group.ControlContainer.Controls[0].GetType().Name == sectionType)
                {
                    group.Expanded = true;
                    ConsoleHost.Pump(200);
                    return group.ControlContainer.Controls[0];
                }
            throw new InvalidOperationException("no page " + sectionType);
        }

        static string[] Pages(Form sheet)
        {
            // Section type names in the order of the sheet's groups, so tests can assert which
            // pages a sheet has and in what order.
            return ConsoleHost.All<NavBarControl>(sheet).First().Groups.Cast<NavBarGroup>()
                .Select(g => g.ControlContainer.Controls[0].GetType().Name).ToArray();
        }

        static void ClickOk(Form f)
        {
            // Some dialogs caption the button "OK" and others "Ok". Either is accepted.
            Assert.True(ConsoleHost.Click(f, "OK") || ConsoleHost.Click(f, "Ok"), "no OK in " + f.Text);
        }

        [Fact]
        public void Properties_OfAUserAreSavedBack()
        {
            using (var console = new ConsoleHost())
            using (new Protected(console.Checker, User, ProtectedAccountType.User))
            {
                // Two answers are queued: one for the workstation dialog that "Add name" opens,
                // and one for the time quota dialog that "Add quotas" opens. Each supplies its
                // value and confirms.
                console.Answer<WorkstationForm>(f =>
                {
                    f.SelectedName = "WKS-CONSOLEA";
                    ClickOk(f);
                });
                console.Answer<TimeQuotaForm>(f =>
                {
                    f.TimeQuotaDisplay = new TimeQuota(TimeQuota.Period.Day, 60, SessionType.Workstation);
                    ClickOk(f);
                });
                var pages = console.Run(() =>
                {
                    SelectRow(OpenAccounts(), User);
                    ConsoleHost.Action("Properties");
                    var sheet = console.Document<PropertyForm>();
                    // The page list is taken before any edit, while the sheet is freshly opened.
                    var shown = Pages(sheet);
                    SetLimit(Page(sheet, "ProtectedAccountGeneralSection"), "AllowedWorkstationSessions", 3);
                    var notifications = Page(sheet, "NotificationsSection");
                    // Index 1 turns popup notifications on, checked below as ENABLED_POPUP_NOTIFS
                    // true.
                    ConsoleHost.Find<ComboBoxEdit>(notifications, "comboBoxEditEnabledPopupNotifs").SelectedIndex = 1;
                    ConsoleHost.Find<TextEdit>(notifications, "textEditPopupRecipient").Text = "helpdesk";
                    var workstations = Page(sheet, "WorkstationsSection");
                    // "Only the following" computers, then one added.
                    ConsoleHost.Find<ComboBoxEdit>(workstations, "comboBoxEditLoggedOn").SelectedIndex = 0;
                    var addName = ConsoleHost.Find<SimpleButton>(workstations, "simpleButtonAddName");
                    addName.PerformClick();
                    ConsoleHost.Pump(300);
                    var wsView = (GridView)ConsoleHost.All<GridControl>(workstations).First().MainView;
                    // Checked inside the UI run, with the button state and the dialogs seen so
                    // far, so a workstation dialog that never came up can be told apart from one
                    // that added nothing.
                    Assert.True(wsView.RowCount == 1, "workstation rows " + wsView.RowCount + " enabled=" + addName.Enabled + " visible=" + addName.Visible + " dialogs: " + string.Join("\n", console.Dialogs));
                    SetLimit(Page(sheet, "HoursSection"), "MaxSessionLength", 90);
                    var quotas = Page(sheet, "TimeQuotasSection");
                    ConsoleHost.Find<ComboBoxEdit>(quotas, "comboBoxEditEnabledTimeQuotas").SelectedIndex = 1;
                    ConsoleHost.Find<SimpleButton>(quotas, "simpleButtonAddQuotas").PerformClick();
                    ConsoleHost.Pump(200);
                    // The sheet's "Ok" action saves every edited section. The asserts after Run
                    // read the results back from the server.
                    ConsoleHost.Action("Ok");
                    return shown;
                });
                Assert.Equal(new[] { "ProtectedAccountGeneralSection", "NotificationsSection", "WorkstationsSection", "HoursSection", "TimeQuotasSection" }, pages);
                var get = "GET \"" + User + "\"";
                Assert.Equal(3, console.Checker.Connection.GetInt(get, "LOGINS WORKSTATION"));
                Assert.True(console.Checker.Connection.GetBool(get, "ENABLED_POPUP_NOTIFS"));
                Assert.Equal("helpdesk", console.Checker.Connection.GetString(get, "POPUP_RECIPIENT"));
                // 0 matches the "Only the following" entry chosen above. StartsWith is used
                // because the stored entry may carry more after the name.
                Assert.Equal(0, console.Checker.Connection.GetInt(get, "WORKSTATIONS EXCEPT"));
                Assert.Contains(console.Checker.Connection.GetStringList(get, "WORKSTATIONS CUSTOMSESSIONWORKSTATIONS"), w => w.StartsWith("WKS-CONSOLEA"));
                Assert.Equal(90, console.Checker.Connection.GetInt(get, "MAX_SESSION_LENGTH"));
                Assert.True(console.Checker.Connection.GetBool(get, "HOURS TIMEQUOTAS_ENABLED"));
                Assert.NotEmpty(console.Checker.Connection.GetStringList(get, "HOURS TIMEQUOTAS"));
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void Properties_OfTwoUsersKeepTheirDifferingHoursTypes()
        {
            using (var console = new ConsoleHost())
            using (new Protected(console.Checker, User, ProtectedAccountType.User))
            using (new Protected(console.Checker, "bmartin", ProtectedAccountType.User))
            {
                // The two users are given different HOURS EXCEPT values, 1 and -2, before one
                // sheet is opened for both.
                Assert.True(console.Checker.Connection.SetInt("SET \"" + User + "\"", "HOURS EXCEPT", 1));
                Assert.True(console.Checker.Connection.SetInt("SET \"bmartin\"", "HOURS EXCEPT", -2));
                // The same hours row for both, so the shared grid is not empty.
                foreach (var name in new[] { User, "bmartin" })
                    Assert.True(console.Checker.Connection.SetString("SET \"" + name + "\"", "HOURS CUSTOMSESSIONHOURS", "360:1140:31:1"));
                console.Run(() =>
                {
                    var view = OpenAccounts();
                    // bmartin is selected alone, then asmith is added to the selection without
                    // clearing it, so Properties opens one sheet for the two accounts.
                    SelectRow(view, "bmartin");
                    view.SelectRow(Enumerable.Range(0, view.RowCount).Select(i => view.GetVisibleRowHandle(i))
                        .First(h => ((ProtectedAccount)view.GetRow(h)).AccountName == User));
                    ConsoleHost.Pump(300);
                    ConsoleHost.Action("Properties");
                    // Only the session length is changed on the shared sheet. The asserts check
                    // that it reached bmartin and that each user's HOURS EXCEPT stayed as stored
                    // instead of one value being written to both.
                    SetLimit(Page(console.Document<PropertyForm>(), "HoursSection"), "MaxSessionLength", 90);
                    ConsoleHost.Action("Ok");
                });
                Assert.Equal(90, console.Checker.Connection.GetInt("GET \"bmartin\"", "MAX_SESSION_LENGTH"));
                Assert.Equal(1, console.Checker.Connection.GetInt("GET \"" + User + "\"", "HOURS EXCEPT"));
                Assert.Equal(-2, console.Checker.Connection.GetInt("GET \"bmartin\"", "HOURS EXCEPT"));
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void Properties_CancelInTheEventsListRestoresTheSavedEvents()
        {
            using (var console = new ConsoleHost())
            using (new Protected(console.Checker, User, ProtectedAccountType.User))
            {
                var events = console.Run(() =>
                {
                    SelectRow(OpenAccounts(), User);
                    ConsoleHost.Action("Properties");
                    var notifications = Page(console.Document<PropertyForm>(), "NotificationsSection");
                    var list = ConsoleHost.Find<EventSessionNewControl>(notifications, "eventSessionControlPopupNotifications");
                    // A copy of the events shown before the popup is opened, for comparison after
                    // Cancel.
                    var saved = list.GetNotifications().ToList();
                    // The popup's content leaves the list while it is shown.
                    var popup = ConsoleHost.All<PopupContainerControl>(list).Single();
                    ConsoleHost.All<PopupContainerEdit>(list).Single().ShowPopup();
                    ConsoleHost.Pump(200);
                    // Every box in the popup is ticked, so a Cancel that kept any change would
                    // make the two lists differ.
                    foreach (var check in ConsoleHost.All<CheckEdit>(popup))
                        check.Checked = true;
                    Assert.True(ConsoleHost.Click(popup, "Cancel"));
                    ConsoleHost.Pump(200);
                    return new { Saved = saved, Shown = list.GetNotifications().ToList() };
                });
                Assert.Equal(events.Saved, events.Shown);
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void Properties_ATimeQuotaAddedAndEditedTo30HoursIsSavedBack()
        {
            using (var console = new ConsoleHost())
            using (new Protected(console.Checker, User, ProtectedAccountType.User))
            {
                var get = "GET \"" + User + "\"";
                // The first answer serves the dialog of "Add quotas" (period index 1, workstation
                // sessions, 6:00). The second serves the dialog of "Edit quotas" and changes the
                // time to 30:00. A dialog takes the first queued answer that matches its type, so
                // the order of the two calls decides which dialog gets which.
                console.Answer<TimeQuotaForm>(f =>
                {
                    ConsoleHost.Find<ObtaTia.ConfigurationItems.CheckComboConfig>(f, "checkComboConfigPeriod").SelectedIndex = 1;
                    ConsoleHost.Find<SessionTypeControl>(f, "sessionTypeControl").SessionTypeSelectedItems = SessionType.Workstation;
                    ConsoleHost.Find<TimeEdit>(f, "timeEditTimeQuota").Text = "6:00";
                    ClickOk(f);
                });
                console.Answer<TimeQuotaForm>(f =>
                {
                    ConsoleHost.Find<TimeEdit>(f, "timeEditTimeQuota").Text = "30:00";
                    ClickOk(f);
                });
                console.Run(() =>
                {
                    SelectRow(OpenAccounts(), User);
                    ConsoleHost.Action("Properties");
                    var quotas = Page(console.Document<PropertyForm>(), "TimeQuotasSection");
                    ConsoleHost.Find<ComboBoxEdit>(quotas, "comboBoxEditEnabledTimeQuotas").SelectedIndex = 1;
                    ConsoleHost.Find<SimpleButton>(quotas, "simpleButtonAddQuotas").PerformClick();
                    ConsoleHost.Pump(200);
                    ((GridView)ConsoleHost.All<GridControl>(quotas).Single().MainView).SelectRow(0);
                    ConsoleHost.Find<SimpleButton>(quotas, "simpleButtonEditQuotas").PerformClick();
                    ConsoleHost.Pump(200);
                    ConsoleHost.Action("Ok");
                });
                // Thirty hours are stored as 1800 minutes. The single stored row shows that the
                // edit replaced the added quota instead of adding a second one.
                Assert.Equal(new[] { "1:1800:" + (int)SessionType.Workstation }, console.Checker.Connection.GetStringList(get, "HOURS TIMEQUOTAS"));
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void Properties_AnHoursRowEditedTo8To19IsSavedBack()
        {
            using (var console = new ConsoleHost())
            using (new Protected(console.Checker, User, ProtectedAccountType.User))
            {
                var get = "GET \"" + User + "\"";
                // A stored row 06:00-19:00, Monday to Friday, interactive sessions.
                Assert.True(console.Checker.Connection.SetString("SET \"" + User + "\"", "HOURS CUSTOMSESSIONHOURS", "360:1140:31:1"));
                // Captured inside the dialog, so the test can check which start time the stored
                // row was shown with.
                TimeSpan shown = TimeSpan.Zero;
                console.Answer<HoursForm>(f =>
                {
                    shown = ConsoleHost.Find<TimeEdit>(f, "timeEditBegin").Time.TimeOfDay;
                    // The begin and end of the row are moved to 8:00 and 19:00 of today, and
                    // Sunday is ticked.
                    ConsoleHost.Find<TimeEdit>(f, "timeEditBegin").EditValue = DateTime.Today.AddHours(8);
                    ConsoleHost.Find<TimeEdit>(f, "timeEditEnd").EditValue = DateTime.Today.AddHours(19);
                    ConsoleHost.Find<CheckedComboBoxEdit>(f, "checkedComboBoxEditDaysWeek").Properties.Items
                        .Cast<DevExpress.XtraEditors.Controls.CheckedListBoxItem>().Single(d => d.Description == "Sunday").CheckState = CheckState.Checked;
                    ClickOk(f);
                });
                console.Run(() =>
                {
                    SelectRow(OpenAccounts(), User);
                    ConsoleHost.Action("Properties");
                    var hours = Page(console.Document<PropertyForm>(), "HoursSection");
                    // Hours allowed only at the listed times: the grid and its Edit button are enabled.
                    ConsoleHost.Find<ComboBoxEdit>(hours, "comboBoxEditTypePermission").SelectedIndex = 0;
                    ((GridView)ConsoleHost.Find<GridControl>(hours, "gridControlHours").MainView).SelectRow(0);
                    ConsoleHost.Find<SimpleButton>(hours, "simpleButtonEditHours").PerformClick();
                    ConsoleHost.Pump(200);
                    ConsoleHost.Action("Ok");
                });
                // The stored 360 minutes must be shown as 6:00. After the edit, 8:00 is 480
                // minutes and 19:00 is 1140.
                Assert.Equal(TimeSpan.FromHours(6), shown);
                // Sunday (64) ticked beside Monday to Friday (31).
                Assert.Equal(new[] { "480:1140:95:1" }, console.Checker.Connection.GetStringList(get, "HOURS CUSTOMSESSIONHOURS"));
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void Properties_OfAGroupSaveItsGroupLimits()
        {
            using (var console = new ConsoleHost())
            using (new Protected(console.Checker, "Support", ProtectedAccountType.Group))
            {
                var pages = console.Run(() =>
                {
                    // The type is matched as well as the name, so only the group row named Support
                    // is taken.
                    SelectRow(OpenAccounts(), a => a.AccountName == "Support" && a.Type == ProtectedAccountType.Group);
                    ConsoleHost.Action("Properties");
                    var sheet = console.Document<PropertyForm>();
                    var shown = Pages(sheet);
                    // The group section's interactive-session limit is stored as LOGINS GROUP,
                    // asserted as 4 below.
                    SetLimit(Page(sheet, "GroupSection"), "GroupAllowedInteractiveSessions", 4);
                    ConsoleHost.Action("Ok");
                    return shown;
                });
                Assert.Contains("GroupSection", pages);
                Assert.Equal(4, console.Checker.Connection.GetInt("GET \"Support\"", "LOGINS GROUP"));
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void BlockAndUnblock_TheSelectedUser()
        {
            using (var console = new ConsoleHost())
            using (new Protected(console.Checker, User, ProtectedAccountType.User))
            {
                var get = "GET \"" + User + "\"";
                // A temporary sibling is blocked too; its notification settings stay as they are.
                DateTime start = DateTime.Today.AddDays(3), end = DateTime.Today.AddDays(4);
                Assert.True(console.Checker.AddTemporaryProtectedAccount(User, start, end, ProtectedAccountType.User));
                // The temporary account is addressed by the name ComputeTemporaryName builds from
                // the user and its dates, the same dates used to add it.
                var getTemporary = "GET \"" + ProtectedAccountTemporary.ComputeTemporaryName(User, start, end) + "\"";
                Func<List<bool>> notifications = () => new[] { "ENABLED_POPUP_NOTIFS", "ENABLED_EMAIL_NOTIFS", "ENABLED_SAME_CRED_NOTIFS" }
                    .Select(n => console.Checker.Connection.GetBool(getTemporary, n)).ToList();
                // The temporary sibling's three notification flags are read before blocking and
                // compared after unblocking.
                var before = notifications();
                console.Answer<BlockUserActionForm>(f =>
                {
                    ConsoleHost.Find<MemoEdit>(f, "memoEditMessage").Text = "Blocked by Console_A";
                    // Its sessions end when the user signs out (none closed now).
                    ConsoleHost.Find<CheckEdit>(f, "checkEditWaitingSignout").Checked = true;
                    Assert.True(ConsoleHost.Click(f, "Block"));
                });
                var blockedPages = console.Run(() =>
                {
                    var view = OpenAccounts();
                    SelectRow(view, User);
                    ConsoleHost.Action("Block the user");
                    // The list is opened again and the row reselected before Properties is used on
                    // the blocked user.
                    SelectRow(OpenAccounts(), User);
                    ConsoleHost.Action("Properties");
                    return Pages(console.Document<PropertyForm>());
                });
                Assert.True(console.Checker.Connection.GetBool(get, "IS_ACCOUNT_LOCKED"));
                Assert.Equal("Blocked by Console_A", console.Checker.Connection.GetString(get, "MSG_ACCOUNT_LOCKED"));
                // A blocked user's sheet opens on its Information page.
                Assert.Equal("InformationSection", blockedPages[0]);

                // The unblock dialog's button is found by the product's own resource text.
                console.Answer<UnblockUserActionForm>(f => Assert.True(ConsoleHost.Click(f, ObtaTia.UserLockLibrary.Properties.Resources.UnblockUser)));
                console.Run(() =>
                {
                    SelectRow(OpenAccounts(), User);
                    ConsoleHost.Action("Unblock the user");
                });
                Assert.False(console.Checker.Connection.GetBool(get, "IS_ACCOUNT_LOCKED"));
                Assert.Equal(before, notifications());
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void BackupServer_AnotherSelectedAccountReplacesTheSelectionGroup()
        {
            using (var console = new ConsoleHost())
            {
                // The finally block restores the server's mode even when an assertion or the
                // console fails.
                try
                {
                    ServerPropertiesTests.SetMode(console, "BACKUP");
                    var groups = console.Run(() =>
                    {
                        var view = OpenAccounts();
                        SelectRow(view, "Sales");
                        // The second SelectRow clears the selection first, so the first
                        // non-temporary account other than Sales replaces Sales.
                        SelectRow(view, Rows(view).First(a => a.AccountName != "Sales" && !a.IsTemporary).AccountName);
                        // The captions are taken while the second account is selected, before the
                        // tree moves back to the server node.
                        var captions = ActionPanelHelper.NavBarControl.Groups.Cast<NavBarGroup>().Select(g => g.Caption).ToList();
                        // Leaving the list with an account selected.
                        ConsoleHost.Select(ConsoleHost.ServerNode);
                        return captions;
                    });
                    // View, filters, Print and the one selection group: a backup server has no creation group.
                    Assert.Equal(4, groups.Count);
                    // No group caption may still carry Sales after another account replaced it.
                    Assert.DoesNotContain("Sales", groups);
                    console.AssertNoErrors();
                }
                finally
                {
                    ServerPropertiesTests.RestoreMode(console);
                }
            }
        }

        [Fact]
        public void Delete_RemovesTheSelectedAccount()
        {
            using (var console = new ConsoleHost())
            using (new Protected(console.Checker, User, ProtectedAccountType.User))
            {
                // Queued before Run: the delete confirmation is a message box, answered with its
                // "Yes" button.
                console.AnswerMessage("Yes");
                var rows = console.Run(() =>
                {
                    SelectRow(OpenAccounts(), User);
                    ConsoleHost.Action("Delete");
                    // The list is opened again after the delete, so the rows come from the
                    // console's refreshed view.
                    return Rows(OpenAccounts()).Select(a => a.AccountName).ToList();
                });
                Assert.False(Exists(console, User));
                Assert.DoesNotContain(User, rows);
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void PrintMembers_WithLandscapeTicked_ComesOutLandscape()
        {
            using (var console = new ConsoleHost())
            {
                // Ticks Landscape in the print settings and accepts them through the dialog's
                // accept button.
                console.Answer<ObtaTia.DocumentLibrary.Forms.PrintConfigForm>(f =>
                {
                    f.Landscape = true;
                    f.AcceptButton.PerformClick();
                });
                bool landscape = console.Run(() =>
                {
                    SelectRow(OpenAccounts(), "Sales");
                    ConsoleHost.Action("Display the members");
                    ConsoleHost.Action("Print");
                    // LoadedReport waits up to a minute for the report's title to stop saying it
                    // is loading, then reads the printed report's orientation.
                    return console.LoadedReport().Report.Landscape;
                });
                Assert.True(landscape);
                console.AssertNoErrors();
            }
        }
    }
}
