/*
 * Drives the server node's Properties sheet against the stub server, one test per page. Each test
 * opens the sheet, expands a page by its section type, reads or edits controls, then checks the
 * server's own values through the checker connection. The helpers are shared: OpenProperties
 * selects the node and runs Properties, Page and Pages walk the sheet's navigation bar, and
 * SetMode and RestoreMode switch the server mode. UI steps run inside console.Run and assertions
 * run after it returns. Any test that changes a server setting reads it first and writes it back
 * in a finally block, so later tests start from the original values.
 */
using System;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using ObtaTia.ConfigurationItems;
using ObtaTia.DocumentLibrary.DocumentForms;
using Xunit;

namespace Security.Tests.ConsoleServersAndAccounts
{
    /// <summary>
    /// The Properties sheet of the server node (ServerPropertiesConfig in a PropertyForm). The
    /// stand-in has no licence: saving a primary or console server goes through the licence step of
    /// ServerProperties.SetInfo, which refuses after the pages before it are written.
    /// </summary>
    public class ServerPropertiesTests
    {
        /// <summary>
        /// Callers run this inside console.Run. The 500 ms pump gives the sheet time to open before
        /// Document looks for it. If no sheet is found, the assertion message lists the dialogs the
        /// console recorded.
        /// </summary>
        static PropertyForm OpenProperties(ConsoleHost console)
        {
            ConsoleHost.Select(ConsoleHost.ServerNode);
            ConsoleHost.Action("Properties");
            ConsoleHost.Pump(500);
            var sheet = console.Document<PropertyForm>();
            Assert.True(sheet != null, "No property sheet: " + string.Join("\n", console.Dialogs));
            return sheet;
        }

        /// <summary>The page holding a section of this type, expanded as a click on its header would.</summary>
        static Control Page(Form sheet, string sectionType)
        {
            // Each navigation bar group holds one section control. Groups with no container or an
            // empty container are skipped, and the type name of the first control is matched, so
            // "InformationSection" finds the group whose container holds an InformationSection.
            foreach (NavBarGroup group in ConsoleHost.All<NavBarControl>(sheet).First().Groups)
                if (group.ControlContainer != null && group.ControlContainer.Controls.Count > 0
                    && group.ControlContainer.Controls[0].GetType().Name == sectionType)
                {
                    // The group is expanded and the form is pumped for 200 ms before the page
                    // control is returned, so callers read the page after it has handled the
                    // expansion.
                    group.Expanded = true;
                    ConsoleHost.Pump(200);
                    return group.ControlContainer.Controls[0];
                }
            // Throwing rather than returning null makes a missing page fail the test with the
            // section type in the message.
            throw new InvalidOperationException("no page " + sectionType);
        }

        /// <summary>
        /// Unlike Page, this assumes every group has a container with at least one control. It
        /// returns the section type names in the bar's order, which the tests compare against the
        /// expected pages.
        /// </summary>
        static string[] Pages(Form sheet)
        {
            return ConsoleHost.All<NavBarControl>(sheet).First().Groups.Cast<NavBarGroup>()
                .Select(g => g.ControlContainer.Controls[0].GetType().Name).ToArray();
        }

        /// <summary>Switches the stand-in's mode and reconnects the console's server node.</summary>
        internal static void SetMode(ConsoleHost console, string mode)
        {
            // The mode change must succeed on the checker's own connection. Reconnect then makes
            // the console reread the server. RenewChecker follows, so the checker matches the mode
            // the console now sees.
            Assert.True(console.Checker.Connection.SetString("SERVER SET", "SERVERMODE", mode));
            console.Run(() =>
            {
                ConsoleHost.Select(ConsoleHost.ServerNode);
                ConsoleHost.Action("Reconnect");
            });
            console.RenewChecker();
        }

        /// <summary>The stand-in back in its primary mode.</summary>
        internal static void RestoreMode(ConsoleHost console)
        {
            // This is not asserted because it runs in finally blocks. The mode is written directly
            // without a console reconnect, and the console is disposed when the using block ends.
            console.Checker.Connection.SetString("SERVER SET", "SERVERMODE", "PRIMARY");
        }

        [Fact]
        public void PrimaryServer_ShowsItsPagesAndInformation()
        {
            using (var console = new ConsoleHost())
            {
                // The anonymous object carries the caption, the page list and every label text on
                // the Information page out of Run, so the asserts run after the UI work ends.
                var shown = console.Run(() =>
                {
                    var sheet = OpenProperties(console);
                    var info = Page(sheet, "InformationSection");
                    return new { sheet.Text, Pages = Pages(sheet), Info = ConsoleHost.All<LabelControl>(info).Select(l => l.Text).ToList() };
                });
                Assert.Equal("Properties of " + console.Checker.DisplayName, shown.Text);
                // Assert.Equal compares the arrays element by element, so this is both the set and
                // the order of a primary server's pages.
                Assert.Equal(new[] { "InformationSection", "ServerPropertiesGeneralSection", "UserStatusSection", "EmailSettingGeneralSection",
                    "LicenceGeneralSection", "ServerPropertiesLogsSection", "AdminAccountSection", "ServerPropertiesSecuritySection" }, shown.Pages);
                Assert.Contains("Primary", shown.Info);
                // The Information page must show the service version exactly as the server reports
                // it on the same connection.
                Assert.Contains(console.Checker.Connection.GetString("SERVER GET", "SERVICEVERSION"), shown.Info);
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void General_IsSavedBackThenTheLicenceStepRefuses()
        {
            using (var console = new ConsoleHost())
            {
                // The starting value is kept for the finally block, and the check box is flipped
                // below. The check after Apply therefore works whatever the start value was: if it
                // was false, true is expected.
                var before = console.Checker.Connection.GetBool("SERVER GET", "WAKEUP_WHEN_NEEDED");
                try
                {
                    console.Run(() =>
                    {
                        var sheet = OpenProperties(console);
                        var wakeUp = ConsoleHost.Find<CheckBoxConfig>(Page(sheet, "ServerPropertiesGeneralSection"), "checkBoxConfigWakeupWhenNeeded");
                        wakeUp.Checked = !wakeUp.Checked;
                        // Apply writes the pages in order. The General value must reach the server
                        // even though an error is recorded afterwards, which the two asserts below
                        // check together.
                        ConsoleHost.Action("Apply");
                    });
                    Assert.Equal(!before, console.Checker.Connection.GetBool("SERVER GET", "WAKEUP_WHEN_NEEDED"));
                    // The maintenance check of the licence step stays in force.
                    Assert.Contains("The maintenance of this license key has expired", string.Join("\n", console.Errors));
                }
                finally
                {
                    console.Checker.Connection.SetBool("SERVER SET", "WAKEUP_WHEN_NEEDED", before);
                }
            }
        }

        [Fact]
        public void EmailSettings_TestSendsAMailThroughTheServer()
        {
            using (var console = new ConsoleHost())
            {
                // Eight hex characters of a GUID make the recipient unique per run, so mail files
                // left from earlier runs cannot match the search below.
                string recipient = "console-a-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";
                var result = console.Run(() =>
                {
                    var page = Page(OpenProperties(console), "EmailSettingGeneralSection");
                    var test = ConsoleHost.Find<ButtonEdit>(page, "buttonEditTest");
                    test.Text = recipient;
                    ConsoleHost.Pump(100);
                    // The single WinForms Button inside the button edit is clicked to send the
                    // test mail. The 500 ms pump lets the result label update before it is read.
                    ConsoleHost.All<Button>(test).Single().PerformClick();
                    ConsoleHost.Pump(500);
                    return ConsoleHost.Find<LabelControl>(page, "labelControlResult").Text;
                });
                Assert.StartsWith("A test mail was sent to " + recipient, result);
                // The sink writes the mail to its maildir as it receives it.
                for (int i = 0; i < 50 && !MailFiles().Any(f => File.ReadAllText(f).Contains("To: " + recipient)); i++)
                    System.Threading.Thread.Sleep(100);
                // Checked again as an assertion, so a timeout fails the test instead of passing
                // silently.
                Assert.Contains(MailFiles(), f => File.ReadAllText(f).Contains("To: " + recipient));
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void EmailSettings_AnEmptyPortIsNotAppliedAndTheOtherSettingsAreSaved()
        {
            using (var console = new ConsoleHost())
            {
                // Both values are saved first. Only From is written back in finally, because the
                // test expects the port to stay unchanged.
                int port = console.Checker.Connection.GetInt("SERVER GET", "SMTP_PORT");
                string from = console.Checker.Connection.GetString("SERVER GET", "SMTP_FROM");
                try
                {
                    console.Run(() =>
                    {
                        var page = Page(OpenProperties(console), "EmailSettingGeneralSection");
                        // An empty port field must not be written: the assert below expects the
                        // old port, while the From field saved by the same Apply must change.
                        ConsoleHost.Find<TextEdit>(page, "textEditPort").Text = "";
                        ConsoleHost.Find<TextEdit>(page, "textEditFrom").Text = "console-a-port@example.com";
                        ConsoleHost.Action("Apply");
                    });
                    Assert.Equal("console-a-port@example.com", console.Checker.Connection.GetString("SERVER GET", "SMTP_FROM"));
                    Assert.Equal(port, console.Checker.Connection.GetInt("SERVER GET", "SMTP_PORT"));
                }
                finally
                {
                    console.Checker.Connection.SetString("SERVER SET", "SMTP_FROM", from);
                }
            }
        }

        /// <summary>
        /// Climbs from the test binary's folder to the folder holding Security.sln, then lists the
        /// files in .tools/mail/new, where the mail sink writes received messages.
        /// </summary>
        static string[] MailFiles()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Security.sln")))
                dir = Path.GetDirectoryName(dir);
            return Directory.GetFiles(Path.Combine(dir, ".tools", "mail", "new"));
        }

        [Fact]
        public void Licence_ShowsTheKeyTheStandInRefuses()
        {
            using (var console = new ConsoleHost())
            {
                var shown = console.Run(() =>
                {
                    var page = Page(OpenProperties(console), "LicenceGeneralSection");
                    // Typing a key only triggers the page's check of it. Nothing is applied, so
                    // the server's stored key stays empty, as the last assert confirms.
                    ConsoleHost.Find<TextEdit>(page, "textEditLicenceKey").Text = "CONSOLE-A-TEST-KEY";
                    ConsoleHost.Pump(200);
                    return new
                    {
                        Users = ConsoleHost.Find<LabelControl>(page, "labelControlUsers").Text,
                        Status = ConsoleHost.Find<PictureEdit>(page, "pictureEditLicense").ToolTip,
                    };
                });
                // A key the server does not accept shows two dashes for users and a refusal in the
                // picture's tooltip.
                Assert.Equal("--", shown.Users);
                Assert.Equal("This key is not valid on this server", shown.Status);
                Assert.Equal("", console.Checker.GetLicenseKey());
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void Logs_CreateTablesMakesTheEventTables()
        {
            using (var console = new ConsoleHost())
            {
                // The Yes answer is queued before Run, so the message box raised by the
                // create-tables button is answered when it appears.
                console.AnswerMessage("Yes");
                var message = console.Run(() =>
                {
                    var page = Page(OpenProperties(console), "ServerPropertiesLogsSection");
                    ConsoleHost.Find<SimpleButton>(page, "simpleButtonCreateTables").PerformClick();
                    ConsoleHost.Pump(500);
                    // The page reports what it created in this text box, and the text must name
                    // UserLogonEvents.
                    return ConsoleHost.Find<TextEdit>(page, "textEditCreateTable").Text;
                });
                Assert.Contains("UserLogonEvents", message);
                // A direct ODBC query on the checker's connection string shows that each table
                // exists: a COUNT on a missing table throws. A row count of zero or more is
                // therefore enough.
                using (var db = new OdbcConnection(console.Checker.GetConnectionString()))
                {
                    db.Open();
                    foreach (var table in new[] { "UserLogonEvents", "UserStatus" })
                        using (var count = new OdbcCommand("SELECT COUNT(*) FROM " + table, db))
                            Assert.True(Convert.ToInt32(count.ExecuteScalar()) >= 0);
                }
                console.AssertNoErrors();
            }
        }

        [Fact]
        public void ConsoleServer_ShowsTheTerminalServerPage()
        {
            using (var console = new ConsoleHost())
            {
                // The agent configuration bits are read before the mode changes. The lock check
                // box must match the bit with value 32.
                int bits = console.Checker.Connection.GetInt("TSAGENTCFG GET");
                try
                {
                    // In STANDALONE_TS mode the sheet must show the terminal server page and leave
                    // out the synchronisation and admin account pages.
                    SetMode(console, "STANDALONE_TS");
                    var shown = console.Run(() =>
                    {
                        var sheet = OpenProperties(console);
                        var page = Page(sheet, "ServerPropertiesTerminalServerSection");
                        return new { Pages = Pages(sheet), Lock = ConsoleHost.Find<CheckEdit>(page, "checkEditTsScreenSaverAsLock").Checked };
                    });
                    Assert.Contains("ServerPropertiesTerminalServerSection", shown.Pages);
                    Assert.DoesNotContain("ServerPropertiesSynchronisationSection", shown.Pages);
                    Assert.DoesNotContain("AdminAccountSection", shown.Pages);
                    // For example, bits of 33 include 32, so the box must be checked; bits of 1
                    // leave it clear.
                    Assert.Equal((bits & 32) != 0, shown.Lock);
                }
                finally
                {
                    RestoreMode(console);
                }
            }
        }

        [Fact]
        public void BackupServer_SynchronisationAndLogsAreSavedBack()
        {
            using (var console = new ConsoleHost())
            {
                // The sync timeout and the GMT log flag are saved before the mode switch. The
                // finally block writes them back after restoring PRIMARY, so other tests see the
                // server's original settings.
                int timeout = console.Checker.Connection.GetInt("SYNC GET ", "TIMEOUT");
                bool gmt = console.Checker.Connection.GetBool("SERVER GET", "LOGS_GMTDATABASE");
                try
                {
                    SetMode(console, "BACKUP");
                    var shown = console.Run(() =>
                    {
                        var sheet = OpenProperties(console);
                        var pages = Pages(sheet);
                        var sync = Page(sheet, "ServerPropertiesSynchronisationSection");
                        ConsoleHost.Find<CheckEdit>(sync, "checkEditSyncDatabaseEvery").Checked = true;
                        // The 17 typed here must come back as the sync TIMEOUT value after Ok.
                        ConsoleHost.Find<TextEdit>(sync, "textEditSyncDatabaseEveryMinutes").Text = "17";
                        // The connection test runs with no synchronisation server set, so its
                        // progress panel shows the message asserted below.
                        ConsoleHost.Find<SimpleButton>(sync, "buttonTestCnx").PerformClick();
                        ConsoleHost.Pump(300);
                        var test = ConsoleHost.Find<DevExpress.XtraWaitForm.ProgressPanel>(sync, "progressPanelTestCnx").Description;
                        var logs = Page(sheet, "ServerPropertiesLogsSection");
                        var greenwich = ConsoleHost.Find<CheckEdit>(logs, "checkEditGreenwich");
                        greenwich.Checked = !greenwich.Checked;
                        // Ok saves every page and closes the sheet. The sheet must no longer be an
                        // MDI child of the main form, and no error may be recorded.
                        ConsoleHost.Action("Ok");
                        return new { Pages = pages, Test = test, Open = console.Form.MdiChildren.Contains(sheet) };
                    });
                    Assert.Contains("ServerPropertiesSynchronisationSection", shown.Pages);
                    Assert.Equal("No synchronization server is configured", shown.Test);
                    Assert.False(shown.Open);
                    Assert.Equal(17, console.Checker.Connection.GetInt("SYNC GET ", "TIMEOUT"));
                    Assert.Equal(!gmt, console.Checker.Connection.GetBool("SERVER GET", "LOGS_GMTDATABASE"));
                    console.AssertNoErrors();
                }
                finally
                {
                    RestoreMode(console);
                    console.Checker.Connection.SetInt("SYNC SET ", "TIMEOUT", timeout);
                    console.Checker.Connection.SetBool("SERVER SET", "LOGS_GMTDATABASE", gmt);
                }
            }
        }

        [Fact]
        public void Security_ListsThePermissionsOfTheServer()
        {
            using (var console = new ConsoleHost())
            {
                var accounts = console.Run(() =>
                {
                    var page = Page(OpenProperties(console), "ServerPropertiesSecuritySection");
                    return ConsoleHost.Find<ImageListBoxControl>(page, "imageListBoxControlGroupUser").Items.Cast<object>()
                        .Select(i => i.ToString()).ToList();
                });
                // The expected list comes from the server's own permission collection, in its
                // order, so the page must list each permission's text in that order. NotEmpty
                // stops two empty lists from passing.
                var expected = console.Checker.Properties.Permissions.Cast<ObtaTia.UserLockLibrary.Permission>().Select(p => p.ToString()).ToList();
                Assert.NotEmpty(expected);
                Assert.Equal(expected, accounts);
                // The stand-in's default entry, S-1-5-32-544, shows by its name.
                Assert.Contains("ADMINISTRATORS", accounts);
                console.AssertNoErrors();
            }
        }
    }
}
