/*
 * Tests of the web console that work like a browser: each test reads a page over HTTP through a
 * Browser, answers that page's form with named fields, and checks the HTML it gets back. Most
 * tests also read the server's own state through a new UserLockServer(".") to prove an action
 * reached it. Tests that change a setting read its value first and post or set it back at the end,
 * because the host is shared by every test in the class. The tests marked "InABrowser" write a
 * scripted HTML page into the served root, open it in headless Chromium and compare the text it
 * logs after "RESULT ".
 */
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using ObtaTia.UserLockLibrary;
using Xunit;

namespace Security.Tests.WebAdmin
{
    /// <summary>
    /// The web console (018) served by .ci/web against the stand-in server: each job requests its page
    /// from the running application, posts its forms like a browser and reads the answer; the
    /// stand-in's state after an action is read back through the page (and the server API).
    /// </summary>
    public class WebAdminTests : IClassFixture<WebAdminHost>
    {
        /// <summary>
        /// Row actions and report generation post to this page; its answer is then driven row by
        /// row through Browser.Callback.
        /// </summary>
        const string Popup = "PopupInstall.aspx";
        /// <summary>
        /// xUnit creates one WebAdminHost for the whole class, so the server and the files under
        /// its Root are shared by every test here, and a setting a test leaves changed is seen by
        /// the tests that run after it.
        /// </summary>
        readonly WebAdminHost host;

        /// <summary>
        /// xUnit passes in the shared fixture; the constructor keeps it and does nothing else.
        /// </summary>
        public WebAdminTests(WebAdminHost host)
        {
            this.host = host;
        }

        [Fact]
        public void ChooseServer_LeadsToTheServerPageWithItsFourCharts()
        {
            // A plain Browser, unlike Browser.OnLocalServer, starts with no server chosen, so the
            // site root answers with the server chooser.
            var browser = new Browser(host);
            string chooser = browser.Get("");
            Assert.Contains("serverConnectChoice1", chooser);
            // Posting the connect button's field name with its caption tells the form which button
            // was clicked, as a browser does.
            string page = browser.Post("Server/ServerPage.aspx", chooser, Browser.Name(chooser, "ServerConnectionButton"), "Connect");
            // The label must show the local server's display name exactly as the library reports
            // it, closed by the next tag.
            Assert.Contains("ServerNameLabel\">" + new UserLockServer(".").DisplayName + "<", page);
            // Each chart is inlined as a base64 PNG data URI, so exactly four such sources means
            // the four charts were drawn.
            Assert.Equal(4, Regex.Matches(page, "src=\"data:image/png;base64,").Count);
            // The choice is kept: the next visit goes straight to the server page.
            Assert.Contains("ServerNameLabel", browser.Get(""));
        }

        [Fact]
        public void ServerConfiguration_AppliesTestsSmtpCreatesTablesAndListsPermissions()
        {
            // Starts on the local server, so the pages below open directly instead of showing the
            // chooser.
            var browser = Browser.OnLocalServer(host);
            string page = browser.Get("Server/ServerConfiguration.aspx");
            // The port in force is kept so that it can be posted back once the test is done.
            string port = Browser.Value(page, "textEditPort");
            // Browser.Button gives the field name of the Apply button; posting it with its caption
            // submits the form with 2526 in the port box.
            browser.Post("Server/ServerConfiguration.aspx", page, Browser.Button(page, "Apply"), "Apply", Browser.Name(page, "textEditPort"), "2526");
            // The page is loaded again, so the check reads what was saved and not the value that
            // was just posted.
            page = browser.Get("Server/ServerConfiguration.aspx");
            Assert.Equal("2526", Browser.Value(page, "textEditPort"));
            // Posts the saved port back, then checks that the server itself reports that port,
            // which proves Apply reaches the server and restores the setting in one step.
            page = browser.Post("Server/ServerConfiguration.aspx", page, Browser.Button(page, "Apply"), "Apply", Browser.Name(page, "textEditPort"), port);
            Assert.Equal(port, new UserLockServer(".").Properties.SmtpPort.ToString());

            // The test button's field carries the address to test; the second field is its "$B0"
            // sub-name, posted with "...".
            string test = Browser.Name(page, "buttonEditTest");
            page = browser.Post("Server/ServerConfiguration.aspx", page, test, "admin@example.com", test + "$B0", "...");
            // The result label must mention the tested address.
            Assert.Matches("labelControlResult\">[^<]*admin@example.com", page);

            // Create tables first asks for confirmation; the next post answers Yes in the confirm
            // box of the error pop-up.
            page = browser.Post("Server/ServerConfiguration.aspx", page, Browser.Name(page, "EditCreateTablesButton"), "Create");
            page = browser.Post("Server/ServerConfiguration.aspx", page, "ctl00$ErrorPopup$ConfirmYes", "Yes");
            // Either the OK or the error pop-up is accepted, as long as its text names the
            // UserLogonEvents table.
            Assert.Matches("(OkPopupContent|ErrorPopupContent)\">[^<]*UserLogonEvents", page);
            // The permissions table must hold a row whose second cell is "All UserLock rights",
            // with text in the cell before it.
            Assert.Matches("/>[^<]+</td><td>All UserLock rights</td><td>", page);
        }

        [Fact]
        public void ProtectedAccounts_AddsDeletesAndAppliesProperties()
        {
            var browser = Browser.OnLocalServer(host);
            const string list = "ProtectedAccount/ProtectedAccountDefault.aspx";
            string page = browser.Get(list);
            // The grid's hidden keys field is named after the grid, so removing "$DXKeys" gives
            // the grid's own name, which the postbacks below use as their event target; for
            // example "a$ProtectedAccountGridView$DXKeys" gives "a$ProtectedAccountGridView".
            string grid = Browser.Name(page, "ProtectedAccountGridView$DXKeys").Replace("$DXKeys", "");
            // jdoe must already be listed; later steps and tests rely on that account.
            Assert.Contains(">jdoe<", page);
            // ADDNEWROW opens the new-row editor, and its page supplies the name of the account
            // name box used in the next post.
            page = browser.Post(list, page, "__EVENTTARGET", grid, "__EVENTARGUMENT", "ADDNEWROW");
            // UPDATEEDIT commits the new row; the answer is not read here, because the server's
            // own list is checked instead.
            browser.Post(list, page, "__EVENTTARGET", grid, "__EVENTARGUMENT", "UPDATEEDIT", Browser.Name(page, "AccountNameTextBox"), "cwhite");
            Assert.Contains(new UserLockServer(".").ProtectedAccounts.Cast<ProtectedAccount>(), a => a.AccountName == "cwhite");
            // A fresh GET proves the new account is listed after a reload, not only in the answer
            // to the post.
            page = browser.Get(list);
            Assert.Contains(">cwhite<", page);
            // DELETEROW takes the row key after the bar, here the account name, which also removes
            // the account added above.
            page = browser.Post(list, page, "__EVENTTARGET", grid, "__EVENTARGUMENT", "DELETEROW|cwhite");
            Assert.DoesNotContain(">cwhite<", browser.Get(list));

            // The Properties button posts to Properties.aspx with the account name as the event
            // argument, so the page opens for that account.
            page = browser.Post("ProtectedAccount/Properties.aspx", page, "__EVENTTARGET", Browser.Name(page, "ASPxButtonDisplayProperties"), "__EVENTARGUMENT", "jdoe");
            Assert.Contains("Properties of jdoe", page);
            // The allowed session count and the overtime action are read before the change: the
            // first so it can be restored, the second to prove it is left alone.
            string logins = Browser.Value(page, "textEditAllowedInteractiveSessions");
            var overtime = Jdoe().ExpirationAction;
            // "on" is what a browser sends for a ticked checkbox; the limit is ticked and set to
            // 7.
            page = browser.Post("ProtectedAccount/Properties.aspx", page, Browser.Button(page, "Apply"), "Apply",
                Browser.Name(page, "checkEditAllowedInteractiveSessions"), "on", Browser.Name(page, "textEditAllowedInteractiveSessions"), "7");
            // Cells strips the cell attributes so that the row can be matched as plain markup: the
            // account's second column must now read 7.
            Assert.Contains(">jdoe</td><td>7<", Cells(browser.Get(list)));
            // The overtime action, left untouched, is kept.
            Assert.Equal(overtime, Jdoe().ExpirationAction);
            // Posts the saved count back to restore jdoe for the other tests.
            browser.Post("ProtectedAccount/Properties.aspx", page, Browser.Button(page, "Apply"), "Apply",
                Browser.Name(page, "checkEditAllowedInteractiveSessions"), "on", Browser.Name(page, "textEditAllowedInteractiveSessions"), logins);
        }

        /// <summary>
        /// Reads jdoe fresh from the server on every call; First throws if the account is missing,
        /// which fails the calling test.
        /// </summary>
        static ProtectedAccount Jdoe()
        {
            return new UserLockServer(".").ProtectedAccounts.Cast<ProtectedAccount>().First(a => a.AccountName == "jdoe");
        }

        [Fact]
        public void Messages_AreListedAndEdited()
        {
            var browser = Browser.OnLocalServer(host);
            const string path = "Message/MessagesDefault.aspx";
            string page = browser.Get(path);
            string grid = Browser.Name(page, "MessageGridView$DXKeys").Replace("$DXKeys", "");
            // The stored welcome text is kept, both to check the list and to post it back at the
            // end.
            string before = new UserLockServer(".").Messages.First(m => m.MessageId == "CUSTOM_MESSAGE_WELCOME").Value;
            // The list shows the message HTML-encoded, so the stored text is encoded the same way
            // before it is searched for.
            Assert.Contains(WebUtilityEncode(before), page);
            // STARTEDIT with the message id opens that row's editor, which holds the
            // NewMessageValue memo.
            page = browser.Post(path, page, "__EVENTTARGET", grid, "__EVENTARGUMENT", "STARTEDIT|CUSTOM_MESSAGE_WELCOME");
            string memo = Browser.Name(page, "NewMessageValue");
            // The editor must start out holding the stored text unchanged.
            Assert.Equal(before, Browser.Form(page)[memo]);
            // UPDATEEDIT saves the memo, and the answer must show the new text in a cell of its
            // own.
            page = browser.Post(path, page, "__EVENTTARGET", grid, "__EVENTARGUMENT", "UPDATEEDIT", memo, "Welcome from the web console");
            Assert.Contains(">Welcome from the web console<", Cells(page));
            // The editor is opened again before the old text is posted back, because an update
            // closes it.
            page = browser.Post(path, page, "__EVENTTARGET", grid, "__EVENTARGUMENT", "STARTEDIT|CUSTOM_MESSAGE_WELCOME");
            browser.Post(path, page, "__EVENTTARGET", grid, "__EVENTARGUMENT", "UPDATEEDIT", memo, before);
        }

        [Fact]
        public void UserSessions_ByUsersAndMachines_LockThroughThePopupAndHistoryReport()
        {
            var browser = Browser.OnLocalServer(host);
            const string path = "UserSessions/UserSessionDefault.aspx";
            string page = browser.Get(path);
            // An unlocked workstation session on a reachable computer is picked, so the lock has
            // something to act on.
            ReportedUserSession session = new UserLockServer(".").AllUserSessions
                .First(s => s.SessionType == SessionType.Workstation && !s.IsLockedOrDisconnected && s.ComputerAvailable);
            // Each row's selection checkbox carries the session key as its value.
            Assert.Contains("value=\"" + session.SessionUniversalKeyName + "\"", page);
            // The radio's event target is its group name with the last part swapped; for example
            // "a$ViewBy" becomes "a$ViewByMachinesRadio". The group field carries the same choice.
            string machines = browser.Post(path, page, "__EVENTTARGET", Browser.Name(page, "ViewBy").Replace("ViewBy", "ViewByMachinesRadio"),
                Browser.Name(page, "ViewBy"), "ViewByMachinesRadio");
            Assert.Contains("UserSessionsByMachines1", machines);

            // The session key is posted as the grid selection with the Lock button; the pop-up
            // page lists the chosen sessions as rows starting at row0.
            string popup = browser.Post(Popup, page, Browser.Name(page, "UserSessionGridView$DXSel"), session.SessionUniversalKeyName,
                Browser.Name(page, "LockButton"), "Lock");
            Assert.Contains("row0", popup);
            // Calling back row 0 carries out the lock, and its answer must report it done.
            Assert.Contains("lock done", browser.Callback(popup, "0"));
            // The server must now see that same session as locked or disconnected.
            Assert.Contains(new UserLockServer(".").AllUserSessions, s => s.SessionUniversalKeyName == session.SessionUniversalKeyName && s.IsLockedOrDisconnected);

            // The history button posts the session's user name; calling back row 0 generates the
            // report.
            popup = browser.Post(Popup, page, "__EVENTTARGET", Browser.Name(page, "ASPxButtonDisplayHistory"), "__EVENTARGUMENT", session.UserName);
            Assert.Contains("/Data/HistoryReport1_.pdf", browser.Callback(popup, "0"));
            // The report is written under the host's Data folder, the same path the callback
            // answered with.
            Assert.True(File.Exists(Path.Combine(host.Root, "Data", "HistoryReport1_.pdf")));
        }

        [Fact]
        public void ConsumedTime_ResetsTheDayOfASessionType()
        {
            var browser = Browser.OnLocalServer(host);
            string sessions = browser.Get("UserSessions/UserSessionDefault.aspx");
            const string path = "UserSessions/TimeQuotasStatusDefault.aspx";
            // What the Quotas button of jdoe's row posts.
            Assert.Contains("WebForm_DoPostback(null,\\&quot;jdoe\\&quot;,\\&quot;/" + path, sessions);
            // The post is made with an empty event target and jdoe as the argument, matching what
            // the button's script was shown to send.
            string page = browser.Post(path, sessions, "__EVENTTARGET", "", "__EVENTARGUMENT", "jdoe");
            Assert.Contains("Consumed time of jdoe", page);
            Assert.Contains("Effective time quotas", page);
            // As above, the grid's name is its keys field name without "$DXKeys".
            string grid = Browser.Name(page, "ConsumedTimeGridView$DXKeys").Replace("$DXKeys", "");
            // STARTEDIT opens the Workstation row; UPDATEEDIT then posts it with the day reset and
            // the confirmation both ticked.
            page = browser.Post(path, page, "__EVENTTARGET", grid, "__EVENTARGUMENT", "STARTEDIT|Workstation");
            page = browser.Post(path, page, "__EVENTTARGET", grid, "__EVENTARGUMENT", "UPDATEEDIT",
                Browser.Name(page, "checkEditDay"), "on", Browser.Name(page, "checkBoxConfirm"), "on");
            // The Workstation row's consumed time must start with 0:00:0 once its day is reset.
            Assert.Contains(">Workstation</td><td>0:00:0", Cells(page));
            // The server must agree, with less than one minute left in the day's consumed time.
            Assert.True(new UserLockServer(".").GetUserQuotaStatus("jdoe").First(c => c.SessionType == SessionType.Workstation).Day.TotalMinutes < 1);
        }

        [Fact]
        public void AgentDistribution_InstallsUninstallsSwitchesAutomaticModeAndAppliesProperties()
        {
            var browser = Browser.OnLocalServer(host);
            const string path = "AgentDistribution/Default.aspx";
            string page = browser.Get(path);
            Assert.Contains(">WKS-003<", Cells(page));
            // The name of the grid's selection field, through which the machine is chosen for
            // install and uninstall.
            string selection = Browser.Name(page, "AgentDistributionGrid$DXSel");
            // WKS-003 is posted as the selection with the Install button; calling back row 0 runs
            // the deployment.
            string popup = browser.Post(Popup, page, selection, "WKS-003,0", Browser.Name(page, "InstallAgentButton"), "Install");
            Assert.Contains("deploy done on WKS-003", browser.Callback(popup, "0"));
            // After a reload the machine's row must read Desktop and Installed.
            Assert.Contains(">WKS-003</td><td>Desktop</td><td>Installed<", Cells(browser.Get(path)));
            // Uninstalling the same machine puts it back the way it was for the other tests.
            popup = browser.Post(Popup, page, selection, "WKS-003,0", Browser.Name(page, "UninstallAgentButton"), "Uninstall");
            Assert.Contains("undeploy done on WKS-003", browser.Callback(popup, "0"));

            // The mode is switched twice, and each switch is checked on the server, so the mode
            // ends as it started.
            bool automatic = new UserLockServer(".").AgentDistributionProperties.AutoMode;
            page = browser.Post(path, page, Browser.Name(page, "AutomaticModeButton"), "Switch");
            Assert.NotEqual(automatic, new UserLockServer(".").AgentDistributionProperties.AutoMode);
            page = browser.Post(path, page, Browser.Name(page, "AutomaticModeButton"), "Switch");
            Assert.Equal(automatic, new UserLockServer(".").AgentDistributionProperties.AutoMode);

            // The Properties button posts to the properties page; the reboot time-out is kept so
            // that it can be restored.
            page = browser.Post("AgentDistribution/Properties.aspx", page, Browser.Name(page, "PropertiesButton"), "Properties");
            string timeout = Browser.Value(page, "textEditRebootTimeOut");
            // Applying 7 must reach the server, and the saved value is posted back afterwards.
            page = browser.Post("AgentDistribution/Properties.aspx", page, Browser.Button(page, "Apply"), "Apply", Browser.Name(page, "textEditRebootTimeOut"), "7");
            Assert.Equal(7, new UserLockServer(".").AgentDistributionProperties.RebootTimeOut);
            browser.Post("AgentDistribution/Properties.aspx", page, Browser.Button(page, "Apply"), "Apply", Browser.Name(page, "textEditRebootTimeOut"), timeout);
        }

        [Fact]
        public void Reports_GenerateTheirPdfIntoData()
        {
            var browser = Browser.OnLocalServer(host);
            // Every report page is generated the same way, and each must answer with its own file
            // in Data.
            foreach (string report in new[] { "HistoryReport", "StatisticReport", "SessionEvolutionReport", "RasSessionHistoryReport",
                "RasSessionStatisticsReport", "RasSessionStatisticsEvolutionReport", "DashboardReport" })
            {
                string page = browser.Get("Reports/" + report + ".aspx");
                string popup = browser.Post(Popup, page, Browser.Name(page, "GenerateButton1$ASPxButtonGenerate"), "Generate");
                // The answer is "0|r" followed by the file's path; for example HistoryReport gives
                // "0|r/Data/HistoryReport1_.pdf".
                Assert.Equal("0|r/Data/" + report + "1_.pdf", browser.Callback(popup, "0"));
                byte[] pdf = browser.Download("Data/" + report + "1_.pdf", null);
                // A PDF file begins with the ASCII bytes "%PDF".
                Assert.Equal("%PDF", Encoding.ASCII.GetString(pdf, 0, 4));
            }
        }

        [Fact]
        public void GridExportAndOptions_WriteTheListFilterAndPageIt()
        {
            var browser = Browser.OnLocalServer(host);
            const string path = "AgentDistribution/Default.aspx";
            string page = browser.Get(path);
            // The page-size combo box's name is used to derive the export menu's name, because
            // both sit under the same prefix; for example "a$GridviewOptions1$NbItemsComboBox"
            // becomes "a$ExportList1$ASPxMenuExport".
            string sizes = Browser.Name(page, "NbItemsComboBox");
            string menu = sizes.Replace("GridviewOptions1$NbItemsComboBox", "ExportList1$ASPxMenuExport");
            // The expected first characters of each export item, in menu order, read byte by byte.
            string[] starts = { "\u00EF\u00BB\u00BFMachine name", "%PDF", "{\\rtf1", "\u00D0\u00CF\u0011\u00E0" };
            for (int i = 0; i < 4; i++)
            {
                // A fresh form is built for each item, so every download carries only its own
                // event argument.
                var form = Browser.Form(page);
                form["__EVENTTARGET"] = menu;
                // The argument "0/i" picks item i under the menu's first item.
                form["__EVENTARGUMENT"] = "0/" + i;
                // ISO-8859-1 turns each byte into exactly one character, so binary headers compare
                // byte for byte.
                Assert.StartsWith(starts[i], Encoding.GetEncoding("ISO-8859-1").GetString(browser.Download(path, form)));
            }

            // Choosing "All" in the page-size box shows every row on one page.
            page = browser.Post(path, page, "__EVENTTARGET", sizes, sizes, "All");
            // Each row has one selection checkbox, so their count must equal the number of
            // machines on the server.
            Assert.Equal(new UserLockServer(".").AgentDistribution.Count, Regex.Matches(page, "data-dxsel=\"1\"").Count);
            // The filter row is shown first, so its "$DXFR1" box exists for the next post.
            page = browser.Post(path, page, Browser.Name(page, "ShowFilterButton"), "Filter");
            string grid = Browser.Name(page, "AgentDistributionGrid$DXSel").Replace("$DXSel", "");
            // APPLYFILTER filters on "WKS-00" typed into the first filter box.
            page = browser.Post(path, page, "__EVENTTARGET", grid, "__EVENTARGUMENT", "APPLYFILTER", grid + "$DXFR1", "WKS-00");
            // The rows left must equal the server's count of machine names starting with "WKS-00".
            Assert.Equal(new UserLockServer(".").AgentDistribution.Count(m => m.MachineName.StartsWith("WKS-00")), Regex.Matches(page, "data-dxsel=\"1\"").Count);
        }

        [Fact]
        public void ProtectedAccountSections_AddAComputerAndATimeQuotaThroughTheirPopupForms()
        {
            var browser = Browser.OnLocalServer(host);
            const string list = "ProtectedAccount/ProtectedAccountDefault.aspx", properties = "ProtectedAccount/Properties.aspx";
            string page = browser.Get(list);
            string accounts = Browser.Name(page, "ProtectedAccountGridView$DXKeys").Replace("$DXKeys", "");
            // Creates the account dlee and opens its properties, so the test works on an account
            // of its own.
            page = browser.Post(list, page, "__EVENTTARGET", accounts, "__EVENTARGUMENT", "ADDNEWROW");
            page = browser.Post(list, page, "__EVENTTARGET", accounts, "__EVENTARGUMENT", "UPDATEEDIT", Browser.Name(page, "AccountNameTextBox"), "dlee");
            page = browser.Post(properties, page, "__EVENTTARGET", Browser.Name(page, "ASPxButtonDisplayProperties"), "__EVENTARGUMENT", "dlee");

            // The computers grid is handled like the others: ADDNEWROW, then UPDATEEDIT with
            // WKS-009 and only Terminal ticked.
            string computers = Browser.Name(page, "GridWorkstation$DXKeys").Replace("$DXKeys", "");
            page = browser.Post(properties, page, "__EVENTTARGET", computers, "__EVENTARGUMENT", "ADDNEWROW");
            page = browser.Post(properties, page, "__EVENTTARGET", computers, "__EVENTARGUMENT", "UPDATEEDIT",
                Browser.Name(page, "ComputerNameTextBox"), "WKS-009", Browser.Name(page, "SessionTypesEditControlComputer$TerminalCheckBox"), "on");
            // The time quota is added the same way: weekly, 3 hours, Workstation only.
            string quotas = Browser.Name(page, "GridViewTimeQuotas$DXKeys").Replace("$DXKeys", "");
            page = browser.Post(properties, page, "__EVENTTARGET", quotas, "__EVENTARGUMENT", "ADDNEWROW");
            page = browser.Post(properties, page, "__EVENTTARGET", quotas, "__EVENTARGUMENT", "UPDATEEDIT", Browser.Name(page, "comboBoxPeriodicity"), "Week",
                Browser.Name(page, "spinEditHour"), "3", Browser.Name(page, "SessionTypesEditControlQuota$WorkstationCheckBox"), "on");
            // The server is read only after Apply on the properties page.
            browser.Post(properties, page, Browser.Button(page, "Apply"), "Apply");

            ProtectedAccount account = new UserLockServer(".").GetProtectedAccount("dlee");
            // Checking equality with Terminal alone proves that only the ticked session type was
            // saved.
            Assert.Contains(account.Computers, c => c.ComputerName == "WKS-009" && c.SessionTypes == SessionType.Terminal);
            // Three hours are stored as a weekly quota that reads "3:00".
            Assert.Contains(account.TimeQuotas, q => q.Periodicity == TimeQuota.Period.Week && q.MinutesFormated == "3:00" && q.SessionTypes == SessionType.Workstation);
            // The list page is loaded again because the last page read is the properties page, and
            // dlee is deleted from it.
            page = browser.Get(list);
            browser.Post(list, page, "__EVENTTARGET", accounts, "__EVENTARGUMENT", "DELETEROW|dlee");
        }

        [Fact]
        public void ServerConfiguration_ShowsAndKeepsTheExceedingSessionsOrder()
        {
            var browser = Browser.OnLocalServer(host);
            const string path = "Server/ServerConfiguration.aspx";
            string page = browser.Get(path);
            // The exceeding-sessions order is a field posted by name; 1 is applied, read back
            // after a reload, and then 0 is applied.
            string order = Browser.Name(page, "checkComboConfigExceedingSessionsOrder");
            browser.Post(path, page, Browser.Button(page, "Apply"), "Apply", order, "1");
            page = browser.Get(path);
            // Browser.Form reads the field's value from the reloaded page.
            Assert.Equal("1", Browser.Form(page)[order]);
            browser.Post(path, page, Browser.Button(page, "Apply"), "Apply", order, "0");
        }

        [Fact]
        public void UserSessions_InABrowserTheRowActionsFollowTheTicksAndEachRowIsCalledBackOnce()
        {
            // Up to two workstation or terminal sessions are taken; their keys are what the script
            // ticks.
            string[] keys = new UserLockServer(".").AllUserSessions.Where(s => s.SessionType == SessionType.Workstation || s.SessionType == SessionType.Terminal)
                .Select(s => s.SessionUniversalKeyName).Take(2).ToArray();
            // The script page is written into the served root, so it shares an origin with the
            // console and can reach into the pages in its frame.
            File.WriteAllText(Path.Combine(host.Root, "ticks.html"), TicksPage);
            // The keys are joined with "|" and escaped into the query string, which the script
            // splits again.
            string result = Chromium(host.Url + "ticks.html?" + System.Uri.EscapeDataString(string.Join("|", keys)));
            // The script's list starts with "0" and adds each further callback, so "sent 0,1 "
            // means one more callback, for row 1.
            Assert.StartsWith("sent 0,1 ", result);
            // The pop-up page's text must report the popup sent twice, once for each ticked row.
            Assert.Equal(2, Regex.Matches(result, "sendpopup done").Count);
        }

        /// <summary>Ticks the sessions named in its query on the sessions page and sends them a popup; logs
        /// whether the button followed the ticks, else the rows the popup page called back for.</summary>
        const string TicksPage = @"<iframe id=""f""></iframe><script>
document.cookie = 'ULWebCook=ServerName=.; path=/';
var f = document.getElementById('f'), keys = decodeURIComponent(location.search.substring(1)).split('|');
f.onload = function () {
  var w = f.contentWindow, d = f.contentDocument, button = d.querySelector('[id$=SendPopupButton]');
  if (button) {
    var before = button.disabled;
    keys.forEach(function (k) { d.querySelector('input[value=""' + k.replace(/\\/g, '\\\\') + '""]').click(); });
    if (!before || button.disabled) return console.log('RESULT button ' + before + ' ' + button.disabled);
    w.ulNewWindow = function () { };
    button.click();
    d.querySelector('[id$=ButtonOk]').click();
  } else {
    var send = w.ASPxCallback1.SendCallback, sent = ['0'];
    w.ASPxCallback1.SendCallback = function (p) { sent.push(p); send(p); };
    w.setTimeout(function () { console.log('RESULT sent ' + sent + ' ' + d.body.innerText.replace(/\s+/g, ' ')); }, 3000);
  }
};
f.src = 'UserSessions/UserSessionDefault.aspx';
</script>";

        [Fact]
        public void PropertyWindow_InABrowserOkSavesTheTypedValues()
        {
            // The properties object is kept, so that the finally block can write the old time-out
            // back through the library.
            AgentDistributionProperties properties = new UserLockServer(".").AgentDistributionProperties;
            int timeout = properties.RebootTimeOut;
            File.WriteAllText(Path.Combine(host.Root, "ok.html"), OkPage);
            try
            {
                // Adding 240 makes the typed value differ from the current one, so a saved value
                // cannot pass by chance.
                Assert.Equal("closed", Chromium(host.Url + "ok.html?" + (timeout + 240)));
                Assert.Equal(timeout + 240, new UserLockServer(".").AgentDistributionProperties.RebootTimeOut);
            }
            finally
            {
                // Runs even when an assertion fails, so the shared server gets its time-out back.
                properties.RebootTimeOut = timeout;
                properties.SetInfo();
            }
        }

        /// <summary>Opens the agents' properties in a window, types its query as the reboot time-out and clicks
        /// OK; logs once the window has closed.</summary>
        const string OkPage = @"<script>
document.cookie = 'ULWebCook=ServerName=.; path=/';
var w = window.open('AgentDistribution/Properties.aspx', 'properties'), typed = false, timer = setInterval(function () {
  if (w.closed) return clearInterval(timer), console.log('RESULT closed');
  var d = w.document, box = d.querySelector('[id$=textEditRebootTimeOut]');
  if (typed || !box || d.readyState != 'complete') return;
  typed = true;
  box.value = location.search.substring(1);
  d.querySelector('input[value=OK][onclick*=OkCallback]').click();
}, 250);
</script>";

        [Fact]
        public void PropertyWindow_InABrowserOkClosesTheWindowAndRefreshesTheGridOfItsOpener()
        {
            File.WriteAllText(Path.Combine(host.Root, "opener.html"), OpenerPage);
            // The script logs whether the window had the page in the frame as its opener, and
            // whether the frame reloaded exactly once after OK.
            Assert.Equal("opener true, closed, grid refreshed", Chromium(host.Url + "opener.html"));
        }

        /// <summary>Clicks the Properties button of jdoe's row on the protected accounts page, then OK in the
        /// window it opens; logs whether that window had an opener, closed, and the accounts page reloaded.</summary>
        const string OpenerPage = @"<iframe id=""f""></iframe><script>
document.cookie = 'ULWebCook=ServerName=.; path=/';
var f = document.getElementById('f'), loads = 0, popup = null, hadOpener;
f.onload = function () {
  if (++loads > 1) return;
  var w = f.contentWindow, open = w.open;
  w.open = function () { return popup = open.apply(w, arguments); };
  f.contentDocument.querySelector('input[value=Properties][onclick*=jdoe]').click();
  setTimeout(function () { if (!popup) console.log('RESULT no window'); }, 5000);
};
var timer = setInterval(function () {
  if (!popup) return;
  if (popup.closed) { clearInterval(timer); return setTimeout(function () { console.log('RESULT opener ' + hadOpener + ', closed, ' + (loads == 2 ? 'grid refreshed' : loads + ' loads')); }, 2000); }
  var d = popup.document;
  if (hadOpener !== undefined || !d.querySelector('[id$=textEditAllowedInteractiveSessions]') || d.readyState != 'complete') return;
  hadOpener = popup.opener == f.contentWindow;
  setTimeout(function () { d.querySelector('input[value=OK][onclick*=OkCallback]').click(); }, 1000);
}, 250);
f.src = 'ProtectedAccount/ProtectedAccountDefault.aspx';
</script>";

        [Fact]
        public void UserSessions_InABrowserARefusedRowShowsItsReasonAndTheNextRowsAreLocked()
        {
            // The IIS session comes first, and its lock is refused; two workstation or terminal
            // sessions that are already locked follow.
            var server = new UserLockServer(".");
            string[] keys = new[] { server.AllUserSessions.First(s => s.SessionType == SessionType.IIS).SessionUniversalKeyName }
                .Concat(server.AllUserSessions.Where(s => (s.SessionType == SessionType.Workstation || s.SessionType == SessionType.Terminal)
                    && s.ComputerAvailable && s.IsLockedOrDisconnected).Select(s => s.SessionUniversalKeyName).Take(2)).ToArray();
            File.WriteAllText(Path.Combine(host.Root, "refused.html"), RefusedPage);
            string result = Chromium(host.Url + "refused.html?" + System.Uri.EscapeDataString(string.Join("|", keys)));
            // The log must begin with the IIS row's key and the reason for the refusal.
            Assert.StartsWith(keys[0] + " This operation is not supported for this kind of session.", result);
            // Sessions locked already (nothing left to undo): the server's answer shows each got its command.
            Assert.Equal(2, Regex.Matches(result, "lock done on session").Count);
        }

        /// <summary>Sorts the sessions page by type (descending: the IIS session first), ticks the sessions
        /// named in its query and locks them; logs the rows of the popup page once each row has answered.</summary>
        const string RefusedPage = @"<iframe id=""f""></iframe><script>
document.cookie = 'ULWebCook=ServerName=.; path=/';
var f = document.getElementById('f'), loads = 0, keys = decodeURIComponent(location.search.substring(1)).split('|');
f.onload = function () {
  var w = f.contentWindow, d = f.contentDocument;
  if (++loads < 3) return [].filter.call(d.querySelectorAll('a'), function (a) { return a.innerText.indexOf('Session type') == 0; })[0].click();
  if (loads == 3) {
    keys.forEach(function (k) { d.querySelector('input[value=""' + k.replace(/\\/g, '\\\\') + '""]').click(); });
    w.ulNewWindow = function () { };
    return d.querySelector('[id$=LockButton]').click();
  }
  var t = 0, timer = w.setInterval(function () {
    var text = d.querySelector('[id$=Panel1]').innerText.replace(/\s+/g, ' ').trim();
    if (++t < 60 && (text.match(/lock done/g) || []).length < 2) return;
    w.clearInterval(timer);
    console.log('RESULT ' + text);
  }, 250);
};
f.src = 'UserSessions/UserSessionDefault.aspx';
</script>";

        /// <summary>What the page opened in headless Chromium logs after "RESULT " (null if nothing within a minute);
        /// its scripts may open windows without a click.</summary>
        string Chromium(string url)
        {
            // Runs chromium found on the PATH. The stderr logging flag makes console messages
            // appear there, pop-up blocking is off so scripts can open windows, and the profile is
            // kept under the host's root.
            var start = new ProcessStartInfo("chromium", "--headless --no-sandbox --disable-gpu --disable-quic --no-first-run --disable-background-networking --disable-component-update --disable-sync --disable-popup-blocking --enable-logging=stderr --v=0 --user-data-dir="
                + Path.Combine(host.Root, "chromium") + " " + url) { UseShellExecute = false, RedirectStandardError = true };
            // The timer kills the browser after 60 seconds; that closes stderr, so ReadLine
            // returns null and the method returns null.
            using (Process chromium = Process.Start(start))
            using (new Timer(_ => Kill(chromium), null, 60000, Timeout.Infinite))
            {
                string line;
                // Reads stderr until a line holds a quoted message starting with "RESULT ", or
                // until the stream ends.
                while ((line = chromium.StandardError.ReadLine()) != null && !line.Contains("\"RESULT ")) { }
                // The browser is killed as soon as the result is read, so it is not left running.
                Kill(chromium);
                // Returns what the message holds after "RESULT ", up to the closing quote before
                // ", source"; for a line holding "RESULT closed", source, this gives "closed".
                return line == null ? null : Regex.Match(line, "\"RESULT (.*)\", source").Groups[1].Value;
            }
        }

        /// <summary>
        /// Both the timer and the reading loop call this; Process.Kill throws
        /// InvalidOperationException once the process has exited, and that case is ignored.
        /// </summary>
        static void Kill(Process process)
        {
            try
            {
                // Kill is given the process whether or not it is still running, so the exception
                // below is the expected case when it has already ended.
                process.Kill();
            }
            catch (System.InvalidOperationException)
            {
            }
        }

        [Fact]
        public void SessionEvolutionReport_DrawsTheChartOfItsDefaultGrouping()
        {
            // The report is generated while the EventRows object is alive, and the object is
            // disposed at the end of the block.
            using (new ReportsTests.EventRows())
            {
                var browser = Browser.OnLocalServer(host);
                string page = browser.Get("Reports/SessionEvolutionReport.aspx");
                string popup = browser.Post(Popup, page, Browser.Name(page, "GenerateButton1$ASPxButtonGenerate"), "Generate");
                // Row 0's callback generates the PDF; its answer is not checked here.
                browser.Callback(popup, "0");
                // The first page is one RGB picture: its header and configuration take a seventh of it,
                // the chart drawn from the events as much again.
                byte[] pdf = browser.Download("Data/SessionEvolutionReport1_.pdf", null);
                // Finds the first image stream: its dictionary gives the compressed /Length, and
                // the match ends after the "stream" keyword and its line end.
                Match image = Regex.Match(Encoding.GetEncoding("ISO-8859-1").GetString(pdf), "/Length (\\d+)/Filter/FlateDecode/Width[^>]*>>\\s*stream\r?\n");
                var pixels = new MemoryStream();
                // FlateDecode data is zlib, which has a two-byte header before the deflate data;
                // that header is skipped and Length minus 2 bytes are inflated. For /Length 1000,
                // 998 bytes are read. DeflateStream stops at the final block, before the trailing
                // checksum.
                using (var inflate = new DeflateStream(new MemoryStream(pdf, image.Index + image.Length + 2, int.Parse(image.Groups[1].Value) - 2), CompressionMode.Decompress))
                    inflate.CopyTo(pixels);
                byte[] rgb = pixels.ToArray();
                // Three bytes make one pixel; any pixel whose channels sum to less than 765 (pure
                // white) counts as drawn.
                int inked = Enumerable.Range(0, rgb.Length / 3).Count(i => rgb[3 * i] + rgb[3 * i + 1] + rgb[3 * i + 2] < 765);
                // More than a quarter of the pixels must be drawn; for 400000 pixels that means
                // more than 100000.
                Assert.True(inked > rgb.Length / 3 / 4, inked + " of " + rgb.Length / 3 + " pixels drawn");
            }
        }

        [Fact]
        public void ProtectedAccountProperties_APopupFormKeepsItsListsAndChoicesAfterAFailedCheck()
        {
            var browser = Browser.OnLocalServer(host);
            const string properties = "ProtectedAccount/Properties.aspx";
            string list = browser.Get("ProtectedAccount/ProtectedAccountDefault.aspx");
            string page = browser.Post(properties, list, "__EVENTTARGET", Browser.Name(list, "ASPxButtonDisplayProperties"), "__EVENTARGUMENT", "jdoe");
            string hours = Browser.Name(page, "gridControlHours$DXKeys").Replace("$DXKeys", "");
            page = browser.Post(properties, page, "__EVENTTARGET", hours, "__EVENTARGUMENT", "ADDNEWROW");
            // The number of choices in the begin-hours box is taken before the failing check, to
            // compare it after.
            int options = Options(page, "beginHoursComboBox");
            // Saving with no day ticked must fail with a message, and the box must still list the
            // same number of choices.
            page = browser.Post(properties, page, "__EVENTTARGET", hours, "__EVENTARGUMENT", "UPDATEEDIT");
            Assert.Contains("Select at least one day.", page);
            Assert.Equal(options, Options(page, "beginHoursComboBox"));

            // The properties page is opened again from the list for a fresh form before the quota
            // case.
            page = browser.Post(properties, list, "__EVENTTARGET", Browser.Name(list, "ASPxButtonDisplayProperties"), "__EVENTARGUMENT", "jdoe");
            string quotas = Browser.Name(page, "GridViewTimeQuotas$DXKeys").Replace("$DXKeys", "");
            page = browser.Post(properties, page, "__EVENTTARGET", quotas, "__EVENTARGUMENT", "ADDNEWROW");
            // The quota is posted with no session type ticked, so the check fails, but the chosen
            // periodicity and hour must survive.
            page = browser.Post(properties, page, "__EVENTTARGET", quotas, "__EVENTARGUMENT", "UPDATEEDIT",
                Browser.Name(page, "comboBoxPeriodicity"), "Week", Browser.Name(page, "spinEditHour"), "3");
            Assert.Contains("Select at least one session type.", page);
            Assert.Equal("Week", Browser.Form(page)[Browser.Name(page, "comboBoxPeriodicity")]);
            Assert.Equal("3", Browser.Value(page, "spinEditHour"));
        }

        static int Options(string page, string id)
        {
            // Takes the first select element whose id contains the given id (Singleline lets the
            // match span lines, and .*? stops at the first closing tag) and counts its options;
            // with no such select the match is empty and the count is 0.
            return Regex.Matches(Regex.Match(page, "<select[^>]*id=\"[^\"]*" + id + "\".*?</select>", RegexOptions.Singleline).Value, "<option").Count;
        }

        [Fact]
        public void ProtectedAccountProperties_TheSessionLimitBoxesShowTheirCaptions()
        {
            var browser = Browser.OnLocalServer(host);
            string list = browser.Get("ProtectedAccount/ProtectedAccountDefault.aspx");
            string page = browser.Post("ProtectedAccount/Properties.aspx", list, "__EVENTTARGET", Browser.Name(list, "ASPxButtonDisplayProperties"), "__EVENTARGUMENT", "jdoe");
            // Each session limit box must carry its caption; the Iis box is captioned "IIS
            // sessions".
            foreach (string type in new[] { "Interactive", "Workstation", "Terminal", "RAS", "Iis" })
                Assert.Matches("checkEditAllowed" + type + "Sessions\">" + (type == "Iis" ? "IIS" : type) + " sessions<", page);
        }

        [Fact]
        public void UserSessions_ARefusedLockAnswersTheCodesMessageAsACallbackError()
        {
            var browser = Browser.OnLocalServer(host);
            // The IIS session is used because locking it is refused.
            string iis = new UserLockServer(".").AllUserSessions.First(s => s.SessionType == SessionType.IIS).SessionUniversalKeyName;
            string page = browser.Get("UserSessions/UserSessionDefault.aspx");
            string popup = browser.Post(Popup, page, Browser.Name(page, "UserSessionGridView$DXSel"), iis, Browser.Name(page, "LockButton"), "Lock");
            // Mono's answer ("0|"), then the control's error mark and the message alone.
            Assert.Equal("0|eThis operation is not supported for this kind of session.", browser.Callback(popup, "0"));
        }

        [Fact]
        public void NavigationTree_WritesItsExpandGlyphWhateverTheCharset()
        {
            // The expand glyph must be written as a numeric entity, and never as the raw
            // character.
            string page = Browser.OnLocalServer(host).Get("Server/ServerPage.aspx");
            Assert.Contains(">&#8722;</a>", page);
            Assert.DoesNotContain("\u2212", page);
        }

        [Fact]
        public void ProtectedAccounts_InABrowserPropertiesFollowsTheTicks()
        {
            File.WriteAllText(Path.Combine(host.Root, "properties.html"), PropertiesPage);
            // Expected: enabled with one tick, opening jdoe, then disabled with two ticks.
            Assert.Equal("true jdoe false", Chromium(host.Url + "properties.html"));
        }

        /// <summary>Ticks jdoe on the protected accounts page, then a second account: logs whether Properties
        /// is enabled and the account it opens, then whether it is enabled with two ticks.</summary>
        const string PropertiesPage = @"<iframe id=""f""></iframe><script>
document.cookie = 'ULWebCook=ServerName=.; path=/';
var f = document.getElementById('f');
f.onload = function () {
  var w = f.contentWindow, d = f.contentDocument, button = d.querySelector('[id$=PropertiesButton]');
  var boxes = d.querySelectorAll('input[data-dxsel=""1""]:not([value=""jdoe""])');
  d.querySelector('input[data-dxsel=""1""][value=""jdoe""]').click();
  var one = !button.disabled + ' ' + w.ulSelectedAccount();
  boxes[0].click();
  console.log('RESULT ' + one + ' ' + !button.disabled);
};
f.src = 'ProtectedAccount/ProtectedAccountDefault.aspx';
</script>";

        [Fact]
        public void ChooseServer_InABrowserAWrongNameShowsThePopupAgainWithTheMessage()
        {
            File.WriteAllText(Path.Combine(host.Root, "choose.html"), ChoosePage);
            // The pop-up must show again, with a message that starts "Unable to connect: " and
            // names the host.
            Assert.Matches("^true Unable to connect: .*nosuchhost", Chromium(host.Url + "choose.html"));
        }

        /// <summary>Chooses the server "nosuchhost" in the master's pop-up, then logs whether the pop-up
        /// shows after the answer, and its message.</summary>
        const string ChoosePage = @"<iframe id=""f""></iframe><script>
document.cookie = 'ULWebCook=ServerName=.; path=/';
var f = document.getElementById('f'), chosen = false;
f.onload = function () {
  var w = f.contentWindow, d = f.contentDocument;
  if (chosen) return console.log('RESULT ' + w.ServerConnectionPopup.IsVisible() + ' ' + d.querySelector('[id$=ServerConnectionLabel]').innerText);
  chosen = true;
  w.ServerConnectionPopup.Show();
  d.querySelector('[id$=serverConnectChoice2]').click();
  d.querySelector('[id$=ServerConnectionInput]').value = 'nosuchhost';
  d.querySelector('[id$=ServerConnectionButton]').click();
};
f.src = 'Server/ServerPage.aspx';
</script>";

        /// <summary>The page with the attributes of its table cells removed (the borders and colours the
        /// grid events set).</summary>
        static string Cells(string page)
        {
            // Removes every attribute from each opening cell tag; for example <td
            // class="x">jdoe</td> becomes <td>jdoe</td>.
            return Regex.Replace(page, "<td[^>]*>", "<td>");
        }

        static string WebUtilityEncode(string text)
        {
            // HTML-encodes the text, so stored text holding &, < or quotes is compared in its
            // encoded form, the way the page writes it.
            return System.Net.WebUtility.HtmlEncode(text);
        }
    }
}
